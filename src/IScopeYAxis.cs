using System.Collections.Generic;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scopeyaxis.
    /// </summary>
    public interface IScopeYAxis
    {
        /// <summary>
        /// Gets or sets the name ot the scopeyauxis.
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the style of the scopeYaxis.
        /// </summary>
        IScopeYAxisStyle Style
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the channels bound to the yaxis.
        /// </summary>
        List<IScopeChannel> Channels
        {
            // The only place channels are held in this model: view, then charts, then YAxes, then
            // Channels.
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
