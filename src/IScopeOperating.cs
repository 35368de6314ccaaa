namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing scope operating.
    /// </summary>
    public interface IScopeOperating
    {
        /// <summary>
        /// Gets or sets the record time in 100 ns ticks.
        /// </summary>
        long RecordTime
        {
            // For example, one hour is ScopeTimes.Hour = 36000000000 ticks, beyond the int range.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the data file.
        /// </summary>
        string DataFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the scope run mode on server.
        /// </summary>
        RunMode RunMode
        {
            // RunMode is a flags enum, so several start modes may be set at once. StopMode holds
            // exactly one value.
            get;
            set;
        }

        StopMode StopMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the ADS server is allowed to store the data file.
        /// </summary>
        bool ServerUseFileStore
        {
            get;
            set;
        }

		string Comment
		{
			get;
			set;
		}

    }
}
