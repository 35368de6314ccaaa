/*
 * Holds a single chart setting, the display width, in serializable form. The parameterless
 * constructor sets it to 100000000, and the copy constructor takes it from any
 * IScopeChartOperating.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeChartOperatingSerializable : IScopeChartOperating
    {
        long displayWidth;

        public ScopeChartOperatingSerializable()
        {
            this.displayWidth = 100000000;
        }

        public ScopeChartOperatingSerializable(IScopeChartOperating iops)
        {
            this.DisplayWidth = iops.DisplayWidth;
        }

        #region IScopeChartOperating Members

        public long DisplayWidth
        {
            get
            {
                return this.displayWidth;
            }
            set
            {
                this.displayWidth = value;
            }
        }

        #endregion
    }
}
