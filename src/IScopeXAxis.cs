/*
 * Declares an X axis as a style plus a sort priority.
 */
namespace TwinCAT.Scope2.Communications
{
    public interface IScopeXAxis
    {
        IScopeXAxisStyle Style
        {
            get;
            set;
        }

        int SortPriority
        {
            get;
            set;
        }
    }
}
