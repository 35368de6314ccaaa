/*
 * Holds how one Y axis is drawn and scaled as plain fields behind properties for serialization.
 * The fields cover visibility, colour, grid and sub-grid, ticks, line widths, auto or fixed range,
 * the logarithmic flag, comment and name display. The parameterless constructor sets defaults. The
 * interface constructor copies from any IScopeYAxisStyle.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeYAxisStyleSerializable : IScopeYAxisStyle
    {
        bool enabled;
        int colorValue;
        bool useGrid;
        int ticks;
        int lineWidth;
        bool autoScale;
        /// <summary>
        /// The range defaults to -1.0 through 1.0, and the setters do not check that AxisMin stays
        /// below AxisMax.
        /// </summary>
        double axisMin;
        double axisMax;
        /// <summary>
        /// ScaleFactor stays 0 on a new instance. IScopeYAxisStyle has no ScaleFactor, so a copy
        /// takes it only from another ScopeYAxisStyleSerializable.
        /// </summary>
        float scaleFactor;
        /// <summary>
        /// Backs ShowCursorValue. Field-based serialization records it under this field name.
        /// </summary>
        bool shwowCursorValue;
        int gridColorValue;
        int gridLineWidth;
        bool useSubGrid;
        int subDivisions;
        bool logarithmic;
        string comment;
        bool showName;

        public ScopeYAxisStyleSerializable()
        {
            this.enabled = true;
            this.autoScale = true;
            this.axisMax = 1.0;
            this.axisMin = -1.0;
            // The axis and grid colours default to the ARGB value of Color.Black; Color.FromArgb
            // turns it back into a colour.
            this.colorValue = System.Drawing.Color.Black.ToArgb();
            this.lineWidth = 1;
            this.shwowCursorValue = true;
            // The defaults are 10 ticks and, below, 5 sub-divisions. Neither setter rejects zero
            // or negative counts.
            this.ticks = 10;
            this.useGrid = true;
            this.gridColorValue = System.Drawing.Color.Black.ToArgb();
            this.gridLineWidth = 1;
            // UseSubGrid, SubDivisions and Logarithmic are set through their properties, which
            // store the value just as a direct field assignment does.
            this.UseSubGrid = false;
            this.SubDivisions = 5;
            this.Logarithmic = false;
            this.comment = "";
            this.showName = false;
        }

        /// <summary>
        /// This constructor does not chain to this(), so any field it leaves unset keeps the CLR
        /// default.
        /// </summary>
        public ScopeYAxisStyleSerializable(IScopeYAxisStyle istyle)
        {
            // Sets sixteen of the seventeen fields from istyle, all except scaleFactor. A null
            // istyle throws NullReferenceException.
            this.Enabled = istyle.Enabled;
            this.AutoScale = istyle.AutoScale;
            this.AxisMax = istyle.AxisMax;
            this.AxisMin = istyle.AxisMin;
            this.ColorValue = istyle.ColorValue;
            this.LineWidth = istyle.LineWidth;
            this.ShowCursorValue = istyle.ShowCursorValue;
            this.ticks = istyle.Ticks;
            this.UseGrid = istyle.UseGrid;
            this.GridColorValue = istyle.GridColorValue;
            this.GridLineWidth = istyle.GridLineWidth;
            this.UseSubGrid = istyle.UseSubGrid;
            this.SubDivisions = istyle.SubDivisions;
            this.Logarithmic = istyle.Logarithmic;
            this.Comment = istyle.Comment;
            this.showName = istyle.ShowName;
            // The 'is' test also passes for any subclass of ScopeYAxisStyleSerializable, so such a
            // source passes on its ScaleFactor too.
            if (istyle is ScopeYAxisStyleSerializable)
                this.ScaleFactor = ((ScopeYAxisStyleSerializable)istyle).ScaleFactor;
        }

        #region IScopeYAxisStyle Members

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public int ColorValue
        {
            get
            {
                return colorValue;
            }
            set
            {
                colorValue = value;
            }
        }

        public bool UseGrid
        {
            get
            {
                return useGrid;
            }
            set
            {
                useGrid = value;
            }
        }

        public int Ticks
        {
            get
            {
                return ticks;
            }
            set
            {
                ticks = value;
            }
        }

        public int LineWidth
        {
            get
            {
                return lineWidth;
            }
            set
            {
                lineWidth = value;
            }
        }

        /// <summary>
        /// AutoScale is stored apart from AxisMin and AxisMax, so setting one leaves the others
        /// unchanged.
        /// </summary>
        public bool AutoScale
        {
            get
            {
                return autoScale;
            }
            set
            {
                autoScale = value;
            }
        }

        public double AxisMin
        {
            get
            {
                return axisMin;
            }
            set
            {
                axisMin = value;
            }
        }

        public double AxisMax
        {
            get
            {
                return axisMax;
            }
            set
            {
                axisMax = value;
            }
        }

        /// <summary>
        /// ScaleFactor is a float while the axis range is double, so a value kept here holds only
        /// about seven significant digits.
        /// </summary>
        public float ScaleFactor
         {
             get
             {
                return scaleFactor;
             }
             set
             {
                scaleFactor = value;
             }
         }

        public bool ShowCursorValue
        {
            get
            {
                return shwowCursorValue;
            }
            set
            {
                shwowCursorValue = value;
            }
        }

        public int GridColorValue
        {
            get
            {
                return gridColorValue;
            }
            set
            {
                gridColorValue = value;
            }
        }

        public int GridLineWidth
        {
            get
            {
                return gridLineWidth;
            }
            set
            {
                gridLineWidth = value;
            }
        }

        public bool UseSubGrid
        {
            get
            {
                return useSubGrid;
            }
            set
            {
                useSubGrid = value;
            }
        }

        public int SubDivisions
        {
            get
            {
                return subDivisions;
            }
            set
            {
                subDivisions = value;
            }
        }


        /// <summary>
        /// Stored without any link to the range values; setting it leaves AxisMin and AxisMax as
        /// they were.
        /// </summary>
        public bool Logarithmic
        {
            get
            {
                return logarithmic;
            }
            set
            {
                logarithmic = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;

            }
            set
            {
                comment = value;
            }
        }

        public bool ShowName
        {
            get
            {
                return showName;
            }
            set
            {
                showName = value;
            }
        }
        #endregion
    }
}
