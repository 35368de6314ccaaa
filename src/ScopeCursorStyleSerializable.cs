/*
 * Holds how a cursor is drawn as plain properties for serialization: colour as an ARGB int, width,
 * an orientation flag, a name and a comment.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeCursorStyleSerializable : IScopeCursorStyle
    {
        int colorValue;
        int width;
        bool orientation;
        string name;
        string comment;

        public ScopeCursorStyleSerializable()
        {
            // This is the ARGB value of Color.Red; Color.FromArgb turns it back into a colour.
            this.colorValue = System.Drawing.Color.Red.ToArgb();
            this.name = "Cursor";
            this.orientation = true;
            this.width = 1;
            this.comment = "";
        }

        /// <summary>
        /// Does not chain to this(), but it assigns all five fields from istyle, so no default is
        /// needed. A null istyle throws NullReferenceException.
        /// </summary>
        public ScopeCursorStyleSerializable(IScopeCursorStyle istyle)
        {
            this.ColorValue = istyle.ColorValue;
            this.Name = istyle.Name;
            this.Orientation = istyle.Orientation;
            this.Width = istyle.Width;
            this.Comment = istyle.Comment;
        }

        #region IScopeCursorStyle Members

        public int ColorValue
        {
            get
            {
                return this.colorValue;
            }
            set
            {
                this.colorValue = value;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        public bool Orientation
        {
            get
            {
                return this.orientation;
            }
            set
            {
                this.orientation = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }
        #endregion
    }


}
