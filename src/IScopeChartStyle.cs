/*
 * Declares the settings for a chart's look and controls. It covers background and border colours
 * as int values, smoothing, Y-axis zoom and stacking, toolbar and time strip visibility, base
 * time, font sizes, and which toolbar buttons and time labels are enabled.
 */
using System.Drawing;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scope chart.
    /// </summary>
    public interface IScopeChartStyle
    {
        int BackgroundColorValue
        {
            get;
            set;
        }

        int BorderColorValue
        {
            get;
            set;
        }

        bool IsSmooth
        {
            get;
            set;
        }

        int SmoothTime
        {
            get;
            set;
        }

        bool YZoom
        {
            get;
            set;
        }

        bool StackedYAxes
        {
            get;
            set;
        }

        bool VisibleToolstrip
        {
            get;
            set;
        }

        bool VisibleTimestrip
        {
            get;
            set;
        }

        long BaseTime
        {
            get;
            set;
        }

		string Comment
		{
			get;
			set;
		}

        bool ScaleOnZoom
        {
            get;
            set;
        }

        bool AutoStartOnRecord
        {
            get;
            set;
        }

        /// <summary>
        /// System.Drawing is imported for this Size alone.
        /// </summary>
        Size ButtonSize
        {
            get;
            set;
        }

        float ToolStripFontSize
        {
            get;
            set;
        }

        float TimeStripFontSize
        {
            get;
            set;
        }

        /// <summary>
        /// A bitwise combination of ButtonsEnabled flags; for example RunButton with PauseButton is
        /// 1 | 2 = 3, and None (0) is the empty set.
        /// </summary>
        ButtonsEnabled EnabledButtons
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same scheme with TimesEnabled flags, e.g. StartTimeLabel | EndTimeLabel = 1 | 4
        /// = 5.
        /// </summary>
        TimesEnabled EnabledTimeLabels
        {
            get;
            set;
        }

        bool ShowName
        {
            get;
            set;
        }
    }
}
