using System;
using System.Collections.Generic;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a chart.
    /// </summary>
    public interface IScopeChart
    {
        /// <summary>
        /// Gets or sets the chart name.
        /// </summary>
        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        Guid GUID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the chart style.
        /// </summary>
        IScopeChartStyle Style
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the x axis.
        /// </summary>
        IScopeXAxis XAxis
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the y axes.
        /// </summary>
        List<IScopeYAxis> YAxes
        {
            // A chart can hold several y-axes. Channels are reached through these axes, not
            // through the chart.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cursor module.
        /// </summary>
        IScopeCursorModule CursorModule
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the chart operating settings.
        /// </summary>
        IScopeChartOperating Operating
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the chart display mode.
        /// </summary>
        scopeDisplayModes ChartType
        {
            // Chooses XT, XY or XYZ from scopeDisplayModes (0, 1 or 2).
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
