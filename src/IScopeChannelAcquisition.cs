namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scope channel acquisition.
    /// This interface comprises all the scope client and scope server relevant inforamtions.
    /// </summary>
    public interface IScopeChannelAcquisition
    {
        #region parameters needed on server

        /// <summary>
        /// Gets or sets the type of ADS data the channel reads from PLC.
        /// </summary>
        Scope2DataType DataType
        {
            // The numeric value follows the implicit declaration order of Scope2DataType.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ADS index group.
        /// </summary>
        uint IndexGroup
        {
            // IndexGroup and IndexOffset together address the variable on the ADS device at
            // TargetPort. Both are 32-bit unsigned, like the ADS fields they map to.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ADS index offset.
        /// </summary>
        uint IndexOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the target port of the ADS device.
        /// </summary>
        int TargetPort
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the variable.
        /// </summary>
        uint VariableSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the symbol name of the variable a channel is bound to.
        /// </summary>
        string SymbolName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the symbol comment of the variable a channel is bound to.
        /// </summary>
        string SymbolComment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets weather a channel is bound to a symbol.
        /// </summary>
        bool IsSymbolBased
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index in the file of a reloaded channel.
        /// </summary>
        int FileHandle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets wheather the scope server should use a local server.
        /// </summary>
        bool UseLocalServer
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the net ID of the scope ADS server.
        /// </summary>
        string AmsNetIdString
        {
            // An AMS Net ID is written as six dot-separated numbers from 0 to 255.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sample time of the channel.
        /// </summary>
        uint SampleTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets wheather the channel is disabled for acquisition and display.
        /// </summary>
        bool Disabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the oversample rate of a channel.
        /// </summary>
        uint Oversample
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets wheather a task sampletime should be used.
        /// </summary>
        bool UseTaskSampletime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets wheather a client sampletime is used to force oversampling.
        /// </summary>
        bool ForceOversampling
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets wheather the variable is a symbol array.
        /// </summary>
        bool IsArray
        {
            // IsArray and ArrayLength are separate settings. Nothing here ties them together, so
            // callers keep them consistent.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the array length of a symbol array.
        /// </summary>
        int ArrayLength
        {
            get;
            set;
        }
        int ContextMask
        {
            get;
            set;
        }
        #endregion
    }
}
