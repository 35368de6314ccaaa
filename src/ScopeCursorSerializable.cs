/*
 * Holds one cursor's sort priority and style in serializable form. The style is exposed as the
 * concrete ScopeCursorStyleSerializable for serialization and, explicitly and under XmlIgnore, as
 * IScopeCursorStyle, whose setter stores a new copy. The copy constructor goes through that
 * setter, so the new cursor owns its style.
 */
using System;
using System.Xml.Serialization;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeCursorSerializable : IScopeCursor
    {
        ScopeCursorStyleSerializable style;
        int sortPriority;

        /// <summary>
        /// Sort priority -1 is the default here as in the channel, trigger group and trigger set
        /// types.
        /// </summary>
        public ScopeCursorSerializable()
        {            
            this.style = new ScopeCursorStyleSerializable();
            this.sortPriority = -1;
        }

        public ScopeCursorSerializable(IScopeCursor icur)
            : this()
        {
            ((IScopeCursor)this).Style = icur.Style;
            this.SortPriority = icur.SortPriority;
        }

        #region IScopeCursor Members

        public ScopeCursorStyleSerializable Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }
		
        [XmlIgnore]
        IScopeCursorStyle IScopeCursor.Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = new ScopeCursorStyleSerializable(value);
            }
        }

        public int SortPriority
        {
            get
            {
                return this.sortPriority;
            }
            set
            {
                this.sortPriority = value;
            }
        }
        #endregion
    }


}
