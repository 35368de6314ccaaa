/*
 * Declares the Y axis settings. It shares the colour, tick, grid and subgrid members of the X axis
 * style and adds an enabled switch, automatic or fixed scaling via AxisMin and AxisMax,
 * logarithmic display, cursor value display and name display.
 */
namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scope Y axis style.
    /// </summary>
    public interface IScopeYAxisStyle
    {
        bool Enabled
        {
            get;
            set;
        }

        int ColorValue
        {
            get;
            set;
        }

        bool UseGrid
        {
            get;
            set;
        }

        int Ticks
        {
            get;
            set;
        }

        /// <summary>
        /// LineWidth is an int here, while the channel style declares its line width as a float.
        /// </summary>
        int LineWidth
        {
            get;
            set;
        }

        bool AutoScale
        {
            get;
            set;
        }

        double AxisMin
        {
            get;
            set;
        }

        double AxisMax
        {
            get;
            set;
        }

        /// <summary>
        /// A switch with the same name also exists per channel on IScopeChannelStyle.
        /// </summary>
        bool ShowCursorValue
        {
            get;
            set;
        }

        int GridColorValue
        {
            get;
            set;
        }

        int GridLineWidth
        {
            get;
            set;
        }

        bool UseSubGrid
        {
            get;
            set;
        }

        int SubDivisions
        {
            get;
            set;
        }

        bool Logarithmic
        {
            get;
            set;
        }

		string Comment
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
