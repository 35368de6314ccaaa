/*
 * Defines the codes shared by the scope client and server: run and stop modes, reserved index
 * group numbers, server error codes, channel data types, server states, the server port and tick
 * constants. It also holds the enums behind toolbar flags, triggers, product levels, display modes
 * and reports. Enums with explicit values keep those numbers; the others count from zero in
 * declaration order, so reordering or inserting members shifts every later number.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// A flags set whose named values are 2, 4 and 8, so modes combine bitwise, e.g. ClientStart |
    /// ViewOnly = 10; bit 1 has no name here.
    /// </summary>
    [Flags] public enum RunMode : uint
    {
        None = 0,
        ClientStart = 2,
        TrigerStart = 4,
        ViewOnly = 8
    }

    /// <summary>
    /// A plain choice rather than flags: 0 or 1.
    /// </summary>
    public enum StopMode : uint
    {
        AutoStop = 0,
        ClientStop = 1,
    }

    /// <summary>
    /// Values 0x7500 to 0x7521 form one unbroken run of 34 codes; each number is set explicitly, so
    /// moving members in the source changes nothing.
    /// </summary>
    public enum ScopeReservedIndexGroups : uint
    {
        CONNECTSCOPE            = 0x7500,
        ADDSTATUSNOTIFICATION   = 0x7501,
        ADDCHANNEL              = 0x7502,
        ADDSENDGROUP            = 0x7503,
        SETRECORDPROPERTIES     = 0x7504,
        ADDDISPLNOTIFY          = 0x7505,
        STARTRECORD             = 0x7506,
        STARTDISPLAY            = 0x7507,
        STOPDISPLAY             = 0x7508,
        GETDISP                 = 0x7509,
        STOPRECORD              = 0x750A,
        RESET                   = 0x750B,
        DELETESCOPE             = 0x750C,
        PICKDATAVALUE           = 0x750D,
        SAVEDATA                = 0x750E,
        REMOVESENDGROUP         = 0x750F,
        BINDCHANNELTOGROUP      = 0x7510,
        RELCHANNELFROMGROUP     = 0x7511,
        STARTRUN                = 0x7512,

        /// <summary>
        /// These trigger and additional file save codes continue the run at 0x7513.
        /// </summary>
        ADDTRIGGERNOTIFICATION  = 0x7513,
        BINDTRIGGERGROUP        = 0x7514,
        SETTRIGGERACTIONTIME    = 0x7515,
        STARTADDITIONALFILESAVE = 0x7516,
        STOPADDITIONALFILESAVE  = 0x7517,
        SAVEADDITIONALDATA      = 0x7518,
        REMOVEADDITIONALFILESAVE= 0x7519,

        /// <summary>
        /// Server status and settings codes, 0x751A to 0x7521.
        /// </summary>
        READSERVERSTATUS        = 0x751A,
        SERVERRESET             = 0x751B,
        UPDATESERVERSETTINGS    = 0x751C,
        UPDATESERVERTRACING     = 0x751D,
        SCOPESERVERPRODUCTLEVEL = 0x751E,
        SERVERWORKFOLDER        = 0x751F,
        RECONNECTCLIENT         = 0x7520,
        CLIENTLIVECYCLE         = 0x7521
    }

    /// <summary>
    /// NoError is 0 and every other code lies from 0xa1 to 0xcd, just above MinValue at 0xa0, so
    /// any code greater than MinValue falls in the error block.
    /// </summary>
    public enum ScopeServerErrorCode : uint 
    {
        NoError                             = 0x00,
        MinValue                            = 0xa0,
        UnknownError                        = 0xa1,
        ClientNotFound                      = 0xa2,
        UnknownIndication                   = 0xa3,
        RequestTimeout                      = 0xa4,
        SymbolversionChanged                = 0xa5,
        ReadResponseError                   = 0xa6,
        WriteResponseError                  = 0xa7,
        AddDevNotificationResponseError     = 0xa8,
        DelDevNotificationResponseError     = 0xa9,
        ReadStateResponseError              = 0xaa,
        ReadWriteResponseError              = 0xab,
        ServerInqueueOverflow               = 0xac,
        ReadConfirmationError               = 0xad,
        WriteConfirmationError              = 0xae,
        ReadWriteConfirmationError          = 0xaf,
        AddDeviceNotificationConfirmationError = 0xb0,
        DelDeviceNotificationConfirmationError = 0xb1,
        ReadStateConfirmationError          = 0xb2,
        StatusNotificationFailed            = 0xb3,
        TimeoutOnStartRun                   = 0xb4,
        InvalidStopTime                     = 0xb5,
        InvalidDataFile                     = 0xb6,
        FileNotFound                        = 0xb7,
        InvalidConfigFile                   = 0xb8,
        NetIdNotLocal                       = 0xb9,
        SymbolNameNotFound                  = 0xba,
        InvalidDataTypeId                   = 0xbb,
        InvalidConnectionParameter          = 0xbc,
        InvalidSampleTime                   = 0xbd,
        InvalidIndexGroup                   = 0xbe,
        InvalidIndexOffset                  = 0xbf,
        TargetPortNotFound                  = 0xc0,
        ServerOutOffMemory                  = 0xc1,
        WorkfolderNotFound                  = 0xc2,
        TimeoutOnConnectVariable            = 0xc3,
        ArrayTypeIsNotSupported             = 0xc4,
        FileAccessError                     = 0xc5,
        TriggerGroupStillConnected          = 0xc6,
        TargetChannelNotFoundInTriggerGroup = 0xc7,
        SingleTriggerStillConnected         = 0xc8,
        AdditionalRecordNotFound            = 0xc9,
        AdditionalRecordStillExists         = 0xca,
        InvalidLicence                      = 0xcb,
        InvalidProgramLevel                 = 0xcc,
        ReceiveDeviceNotificationError      = 0xcd

    };

    /// <summary>
    /// No explicit values: VOID is 0, BIT 1, INT16 2 and so on up to BIT_ARRAY_8 at 12; INT8 is 5
    /// and UINT8 is 11 because the numbers follow declaration order, not width.
    /// </summary>
    public enum Scope2DataType : uint {
        VOID,
        BIT,
        INT16,
        INT32,
        INT64,
        INT8,
        REAL32,
        REAL64,
        UINT16,
        UINT32,
        UINT64,
        UINT8,
        BIT_ARRAY_8
    }

    /// <summary>
    /// The enumeration representing the state of the scope server.
    /// </summary>
    public enum ScopeServerState : uint {
        INVALID         = 0,
        CONNECTED       = 1,
        RUN             = 2,
        RECORD          = 3,
        REPLY           = 4,
        ROUTERSTOP      = 5,
        OVERLOADSTOP    = 6,
        UNEXPECTEDSTOP  = 7
    }

    public enum ScopeServerConstants : ushort
    {
        /// <summary>
        /// 14001 fits the ushort underlying type, whose maximum is 65535.
        /// </summary>
        PORT = 14001
    }

    /// <summary>
    /// Durations in 100 ns ticks: a microsecond is 10 ticks and each larger unit multiplies up,
    /// e.g. Second = 1000 × Millisecond = 10,000,000 and Minute = 60 × Second = 600,000,000. long
    /// is needed because Hour, at 36,000,000,000, exceeds the int range. A 500 ms span is 500 ×
    /// Millisecond = 5,000,000 ticks.
    /// </summary>
    public struct ScopeTimes
    {
        public const long Microsecond = 10;
        public const long Millisecond = 10000;
        public const long Second = 10000000;
        public const long Minute = 600000000;
        public const long Hour = 36000000000;
        public const long Day = 864000000000;
    }

    /// <summary>
    /// Each member is a single bit, from 1 up to ZoomOutMaxButton at 2^21, so any set of buttons
    /// and splitters is the bitwise OR of its members and None (0) is the empty set.
    /// </summary>
    [Flags] public enum ButtonsEnabled : int 
    {
        None                =   0,
        RunButton           =   1,
        PauseButton         =   2,
        Splitter1           =   4,
        DisplaywidthTextBox =   8,
        Splitter2           =  16,
        ScrollBackBig       =  32,
        ScrollBackSmall     =  64,
        ScrollForwardSmall  = 128,
        ScrollForwardBig    = 256,
        Splitter3           = 512,
        PositionTextBox     =  1024,
        Splitter4           =  2048,
        UndoButton          =  4096,
        RedoButton          =  8192,
        Splitter5           = 16384,
        CursorButton        = 32768,
        PanButton           = 65536,
        PanXYButton         = 131072,
        ZoomButton          = 262144,
        ZoomXYButton        = 524288,
        UnzoomButton        = 1048576,
        ZoomOutMaxButton    = 2097152,
    }

    /// <summary>
    /// Uses the same single-bit scheme for the time strip, from StartTimeLabel at 1 to DateLabel at
    /// 256; e.g. PositionLabel | AbsTimeLabel = 80.
    /// </summary>
    [Flags] public enum TimesEnabled : int 
    {
        None            =   0,
        StartTimeLabel  =   1,
        Splitter1       =   2,
        EndTimeLabel    =   4,
        Splitter2       =   8,
        PositionLabel   =  16,
        Splitter3       =  32,
        AbsTimeLabel    =  64,
        Splitter4       =  128,
        DateLabel       =  256,
    }

    /// <summary>
    /// Implicit values 0, 1 and 2.
    /// </summary>
    public enum ConnectionType
    {
        Default,
        Symobl,
        IdxGrpOff
    }

    public enum TriggerCombineOptions : int 
    {
        AND,
        OR
    }

    public enum TriggerReleaseOptions : int 
    {
        RisingEdge,
        FallingEdge
    }

    /// <summary>
    /// Implicit values from START_RECORD at 0 to EXECUTE_REPORT at 6.
    /// </summary>
    public enum TriggerEventAction : int 
    {
        START_RECORD,
        STOP_RECORD,
        STOP_DISPLAY,
        RESTART_DISPLAY,
        START_SUBSAVE,
        STOP_SUBSAVE,
        EXECUTE_REPORT
    }

    /// <summary>
    /// Each level above NONE is a distinct bit, from 0x1 to 0x80.
    /// </summary>
    public enum Scope2ProductLevel : ushort
    {
        NONE                = 0x0,
        EXPIREDDEMO         = 0x1,
        DEMO                = 0x2,
        LICENSED            = 0x4,
        BASE                = 0x8,
        PROFESSIONAL_TRIAL  = 0x10,
        PROFESSIONAL        = 0x20,
        ULTIMATE_TRIAL      = 0x40,
        ULTIMATE            = 0x80
    }

    /// <summary>
    /// Distinct bits from 0x1 to 0x8, numbered apart from Scope2ProductLevel, e.g. BASE is 0x2 here
    /// but 0x8 there.
    /// </summary>
    public enum ScopeServerProductLevel : ushort
    {
        NONE                = 0x0,
        FREE                = 0x1,
        BASE                = 0x2,
        TC3_SERVER_TRIAL    = 0x4,
        TC3_SERVER          = 0x8
    }

    public enum scopeDisplayModes : int
    {
        XT   = 0,
        XY   = 1,
        XYZ  = 2,
    }

    /// <summary>
    /// Implicit values from NONE at 0 to TC32 at 4.
    /// </summary>
    public enum Iteration : int 
    {
        NONE,
        TC2,
        TC30,
        TC31,
        TC32
    }


    /// <summary>
    /// Both report enums take implicit values 0, 1 and 2.
    /// </summary>
    public enum ReportAction : int 
    {
        PRINT,
        EXPORT,
        EMAIL
    }

    public enum ReportFormat : int 
    {
        PDF,
        WORD,
        EXCEL
    }
}
