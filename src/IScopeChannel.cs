namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a channel.
    /// </summary>
    public interface IScopeChannel
    {
        /// <summary>
        /// Gets or sets the name used in the controls on the client.
        /// </summary>
        string Name
        {
            get;
            set;
        }
        
        /// <summary>
        /// Indentification handle to indicate the channel and handle.
        /// </summary>
        int IdentHandle
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the acquisition of the channel.
        /// </summary>
        IScopeChannelAcquisition Acquisition
        {
            // Acquisition carries the settings in its server-side region. Style holds the display
            // settings only.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the style of the channel.
        /// </summary>
        IScopeChannelStyle Style
        {
            get;
            set;
        }

        /// <summary>
        /// Sort priority.
        /// </summary>
        int SortPriority
        {
            get;
            set;
        }
    }


}
