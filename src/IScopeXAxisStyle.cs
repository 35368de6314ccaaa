/*
 * Declares the X axis drawing settings. These are the axis colour and line width, a tick count, a
 * main grid with its own colour and width, and an optional subgrid split into a given number of
 * divisions, plus a comment.
 */
namespace TwinCAT.Scope2.Communications
{
    public interface IScopeXAxisStyle
    {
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

        int LineWidth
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

		string Comment
		{
			get;
			set;
		}

	}
}
