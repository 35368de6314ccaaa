/*
 * Holds a pair of 32-bit unsigned numbers, a group and an offset, set either through the
 * properties or through one of the constructors.
 */
namespace TwinCAT.Scope2.Communications
{
    #region class IndexGroupOffset
    public class IndexGroupOffset
    {
        private uint indexGroup;
        public uint IndexGroup
        {
            get { return indexGroup; }
            set { indexGroup = value; }
        }

        private uint indexOffset;
        public uint IndexOffset
        {
            get { return indexOffset; }
            set { indexOffset = value; }
        }

        #region constructors

        public IndexGroupOffset(){}

        public IndexGroupOffset(uint grp, uint off) 
        {
            indexGroup = grp;
            indexOffset = off;
        }

        /// <summary>
        /// Casting keeps only the low 32 bits in the default unchecked context, so -1 becomes
        /// 4294967295.
        /// </summary>
        public IndexGroupOffset(long grp, long off)
            : this((uint)grp, (uint)off)
        {
        }
        #endregion //constructors
    }
    #endregion //class IndexGroupOffset
}
