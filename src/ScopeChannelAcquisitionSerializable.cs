/*
 * Holds the acquisition settings of one scope channel as plain fields behind read/write
 * properties, so they can be copied from any IScopeChannelAcquisition and serialized. The
 * parameterless constructor sets defaults. The other two constructors run it first and then
 * overwrite fields. The interface constructor copies every field from another instance. The symbol
 * constructor fills the fields from a SymbolAcquisitionInfo plus connection settings, and takes
 * oversampling and sample time from a "[T<n>]" marker in the symbol name when one is present.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeChannelAcquisitionSerializable : IScopeChannelAcquisition
    {
        Scope2DataType scope2DataType;
        uint indexGroup;
        uint indexOffset;
        int targetPort;
        uint variableSize;
        string symbolName;
        string symbolComment;
        bool isSymbolBased;
        int fileHandle;
        bool useLocalServer;
        string amsNetIdString;
        uint sampleTime;
        bool disabled;
        uint oversample;
        bool useTaskSampletime;
        bool forceOversampling;
        bool isArray;
        int arrayLength;
        int contextMask;

        /// <summary>
        /// Defaults are the local AMS net id, port 801, sample time 10000, symbol-based access and
        /// no oversampling. contextMask is -1, which has all 32 bits set in two's complement. A
        /// deserializer that builds objects through this constructor keeps these values for any
        /// field missing from its input.
        /// </summary>
        public ScopeChannelAcquisitionSerializable()
            : base()
        {
            // The net id is kept in its string form, so every field of this type is a primitive,
            // an enum or a string.
            this.amsNetIdString = TwinCAT.Ads.AmsNetId.Local.ToString();
            this.scope2DataType = Scope2DataType.BIT;
            this.disabled = false;
            this.fileHandle = 0;
            this.indexGroup = 0;
            this.indexOffset = 0;
            this.isSymbolBased = true;
            this.sampleTime = 10000;
            this.symbolComment = "";
            this.symbolName = "";
            this.targetPort = 801;
            this.useLocalServer = false;
            this.variableSize = 0;
            this.oversample = 0;
            this.useTaskSampletime = false;
            this.forceOversampling = false;
            this.isArray = false;
            this.arrayLength = 0;
            this.contextMask = -1;
        }

        /// <summary>
        /// Overwrites all nineteen fields from iaci, so none of the defaults from the chained
        /// this() survive. A null iaci throws NullReferenceException on the first read.
        /// </summary>
        public ScopeChannelAcquisitionSerializable(IScopeChannelAcquisition iaci)
            : this()
        {
            this.AmsNetIdString = iaci.AmsNetIdString;
            this.DataType = iaci.DataType;
            this.FileHandle = iaci.FileHandle;
            this.IndexGroup = iaci.IndexGroup;
            this.IndexOffset = iaci.IndexOffset;
            this.IsSymbolBased = iaci.IsSymbolBased;
            this.SampleTime = iaci.SampleTime;
            this.SymbolComment = iaci.SymbolComment;
            this.SymbolName = iaci.SymbolName;
            this.TargetPort = iaci.TargetPort;
            this.UseLocalServer = iaci.UseLocalServer;
            this.VariableSize = iaci.VariableSize;
            this.Disabled = iaci.Disabled;
            this.Oversample = iaci.Oversample;
            this.useTaskSampletime = iaci.UseTaskSampletime;
            this.forceOversampling = iaci.ForceOversampling;
            this.isArray = iaci.IsArray;
            this.arrayLength = iaci.ArrayLength;
            this.contextMask = iaci.ContextMask;
            
        }

        /// <summary>
        /// netId, targetPort, useLocalServer, symbolBased and sampleTime come from the caller. Data
        /// type, index group and offset, name, comment, size, array flag and length, and context
        /// mask come from symbol. FileHandle starts at 0 and Disabled at false.
        /// </summary>
        public ScopeChannelAcquisitionSerializable(string netId, int targetPort, SymbolAcquisitionInfo symbol, bool useLocalServer, bool symbolBased, uint sampleTime,bool useTaskSampletime)
            : this()
        {
            this.AmsNetIdString = netId;
            this.DataType = symbol.Scope2Datatype;
            this.FileHandle = 0;
            this.IndexGroup = (uint)symbol.IndexGroup;
            this.IndexOffset = (uint)symbol.IndexOffset;
            this.IsSymbolBased = symbolBased;
            this.SampleTime = sampleTime;            
            this.SymbolComment = symbol.Comment;
            this.SymbolName = symbol.Name;
            this.TargetPort = targetPort;
            this.UseLocalServer = useLocalServer;
            this.VariableSize = (uint)symbol.Size;
            this.Disabled = false;

            // symbolName already holds symbol.Name from the SymbolName assignment above, so this
            // tests the same string that the split below reads. A null name throws here.
            if (symbolName.Contains("[T"))
            {
                // For "MAIN.x[T4]", splitting on "[T" gives "4]" as element 1, and splitting that
                // on ']' gives "4". Only the text after the first "[T", up to the next ']', is
                // read. If that text is not an unsigned integer, uint.Parse throws
                // FormatException.
                string posString = symbol.Name.Split(new string[] { "[T" }, StringSplitOptions.None)[1];
                posString = posString.Split(']')[0];
                Oversample = uint.Parse(posString);
                // In this branch the useTaskSampletime and symbolBased arguments are ignored, and
                // both flags are set to true.
                UseTaskSampletime = true;                
                // This is integer division by the parsed factor: 10000 with factor 4 gives 2500,
                // and with factor 3 gives 3333. A factor of 0 throws DivideByZeroException.
                SampleTime = sampleTime / oversample;
                isSymbolBased = true;
            }
            else
            {
                // With no marker there is no oversampling, the caller's useTaskSampletime applies,
                // and SampleTime stays as passed.
                Oversample = 0;
                this.useTaskSampletime = useTaskSampletime;
            }
            // ForceOversampling starts false for a symbol-built channel, whichever branch ran.
            forceOversampling = false;
            this.isArray = symbol.IsArray;
            this.arrayLength = symbol.ArrayLength;
            this.contextMask = symbol.ContextMask;
        }

        #region IScopeChannelAcquisition Members

        /// <summary>
        /// Every property in this region is a plain store into its field, with no range or null
        /// check.
        /// </summary>
        public Scope2DataType DataType
        {
            get
            {
                return this.scope2DataType;
            }
            set
            {
                this.scope2DataType = value;
            }
        }

        public uint IndexGroup
        {
            get
            {
                return this.indexGroup;
            }
            set
            {
                this.indexGroup = value;
            }
        }

        public uint IndexOffset
        {
            get
            {
                return this.indexOffset;
            }
            set
            {
                this.indexOffset = value;
            }
        }

        public int TargetPort
        {
            get
            {
                return this.targetPort;
            }
            set
            {
                this.targetPort = value;
            }
        }

        public uint VariableSize
        {
            get
            {
                return this.variableSize;
            }
            set
            {
                this.variableSize = value;
            }
        }

        public string SymbolName
        {
            get
            {
                return this.symbolName;
            }
            set
            {
                this.symbolName = value;
            }
        }

        public string SymbolComment
        {
            get
            {
                return this.symbolComment;
            }
            set
            {
                this.symbolComment = value;
            }
        }

        public bool IsSymbolBased
        {
            get
            {
                return this.isSymbolBased;
            }
            set
            {
                this.isSymbolBased = value;
            }
        }

        public int FileHandle
        {
            get
            {
                return this.fileHandle;
            }
            set
            {
                this.fileHandle = value;
            }
        }

        public bool UseLocalServer
        {
            get
            {
                return this.useLocalServer;
            }
            set
            {
                this.useLocalServer = value;
            }
        }

        public string AmsNetIdString
        {
            get
            {
                return this.amsNetIdString;
            }
            set
            {
                this.amsNetIdString = value;
            }
        }

        public uint SampleTime
        {
            get
            {
                return this.sampleTime;
            }
            set
            {
                this.sampleTime = value;
            }
        }

        public bool Disabled
        {
            get
            {
                return this.disabled;
            }
            set
            {
                this.disabled = value;
            }
        }

        /// <summary>
        /// 0 is the value the symbol constructor stores when the name has no "[T" marker.
        /// </summary>
        public uint Oversample
        {
            get
            {
                return this.oversample;
            }
            set
            {
                this.oversample = value;
            }
        }

        public bool UseTaskSampletime
        {
            get
            {
                return this.useTaskSampletime;
            }
            set
            {
                this.useTaskSampletime = value;
            }
        }

        public bool ForceOversampling
        {
            get
            {
                return this.forceOversampling;
            }
            set
            {
                this.forceOversampling = value;
            }
        }

        public bool IsArray
        {
            get
            {
                return this.isArray;
            }
            set
            {
                this.isArray = value;
            }
        }

        public int ArrayLength
        {
            get
            {
                return this.arrayLength;
            }
            set
            {
                this.arrayLength = value;
            }
        }

        public int ContextMask
        {
            get
            {
                return this.contextMask;
            }
            set
            {
                this.contextMask = value;
            }
        }

        #endregion
    }
}
