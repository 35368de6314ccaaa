namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// Interface for a single trigger set wich can be part of a trigger group
    /// </summary>
    public interface ITriggerSet
    {
        /// <summary>
        /// Gets or sets the trigger combine option
        /// </summary>
        TriggerCombineOptions CombineOption
        {
            // AND is 0 and OR is 1, in declaration order.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the triggerset title
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the trigger release option
        /// </summary>
        TriggerReleaseOptions ReleaseOption
        {
            // RisingEdge is 0 and FallingEdge is 1.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the trigger threshold
        /// </summary>
        double Threshold
        {
            // A double, whatever the Scope2DataType of the connected channel, including BIT and
            // INT64 channels.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the flag indicationg wheather the triggerset is enabled
        /// </summary>
        bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index of the channel which will be triggered
        /// </summary>
        int ConnectedChannelHandle
        {
            get;
            set;
        }

        /// <summary>
        /// Sort priority
        /// </summary>
        int SortPriority
        {
            get;
            set;
        }
    }
}
