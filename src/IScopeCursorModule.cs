/*
 * Declares a chart's list of cursors, plus switches for which cursors and time readouts are shown
 * and whether values are given as deltas.
 */
using System.Collections.Generic;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a cursor module.
    /// </summary>
    public interface IScopeCursorModule
    {
        /// <summary>
        /// Each entry brings its own style and sort priority through IScopeCursor.
        /// </summary>
        List<IScopeCursor> Cursors
        {
            get;
            set;
        }

        bool ShowSelectedOnly
        {
            get;
            set;
        }

        bool AbsTimeVisible
        {
            get;
            set;
        }

        bool RecordTimeVisible
        {
            get;
            set;
        }

        bool ChartTimeVisible
        {
            get;
            set;
        }

        bool DeltaValues
        {
            get;
            set;
        }
    }
}
