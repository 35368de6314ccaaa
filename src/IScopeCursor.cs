namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface represent a scopecursor.
    /// </summary>
    public interface IScopeCursor
    {
        /// <summary>
        /// The cursor's color, width, orientation and name live in Style. This type only adds
        /// SortPriority.
        /// </summary>
        IScopeCursorStyle Style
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
