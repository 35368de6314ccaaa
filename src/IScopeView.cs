using System;
using System.Collections.Generic;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scope view.
    /// </summary>
    public interface IScopeView
    {
        /// <summary>
        /// Gets or sets the version of the scope view.
        /// </summary>
        string Version
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title of the scope view.
        /// </summary>
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the layout string of the scope view.
        /// </summary>
        string LayoutString
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the operating of the scope view.
        /// </summary>
        IScopeOperating Operating
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the charts of the scope view.
        /// </summary>
        List<IScopeChart> Charts
        {
            // Each chart has its own axes and cursors. Operating and TriggerModule are held once
            // per view and apply to all of its charts.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the trigger module of the scope view.
        /// </summary>
        ITriggerModule TriggerModule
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
