/*
 * Holds how one channel is drawn as plain fields behind properties, so it can be serialized:
 * colours, line and marks, offset, scale factor, time shift, bit mask and visibility. Colours are
 * kept as ARGB integers from Color.ToArgb, not as Color values. The parameterless constructor sets
 * drawing defaults. The copy constructor overwrites every field from any IScopeChannelStyle.
 */
using System;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeChannelStyleSerializable : IScopeChannelStyle
    {
        /// <summary>
        /// Holds a packed ARGB value from Color.ToArgb; Color.FromArgb turns it back into a colour.
        /// markColorValue uses the same encoding.
        /// </summary>
        int colorValue;
        bool solidLine;
        bool marks;
        float lineWidth;
        bool antialias;
        double offset;
        ulong bitMask;
        bool showCursorValue;
        bool visible;
        int markColorValue;
        int markSize;
        long timeShift;
        double scaleFactor;
        string comment;
        bool autoMarks;

        public ScopeChannelStyleSerializable()
        {
            this.antialias = true;
            // This literal has fifteen hex F digits, so it sets the low 60 bits and leaves the top
            // 4 bits clear.
            this.bitMask = 0xFFFFFFFFFFFFFFF;
            // Line and mark colours both default to the ARGB value of Color.Blue.
            this.colorValue = System.Drawing.Color.Blue.ToArgb();
            this.lineWidth = 1.0f;
            this.marks = false;
            this.offset = 0.0;
            this.showCursorValue = true;
            this.solidLine = true;
            this.visible = true;
            this.markColorValue = System.Drawing.Color.Blue.ToArgb();
            this.markSize = 3;
            this.scaleFactor = 1.0;
            this.timeShift = 0;
            this.comment = "";
            this.autoMarks = false;
        }

        /// <summary>
        /// Chains this() and then replaces all fifteen fields, so no default survives. A null
        /// istyle throws NullReferenceException on the first read.
        /// </summary>
        public ScopeChannelStyleSerializable(IScopeChannelStyle istyle)
            : this()
        {
            this.Antialias = istyle.Antialias;
            this.BitMask = istyle.BitMask;
            this.ColorValue = istyle.ColorValue;
            this.LineWidth = istyle.LineWidth;
            this.Marks = istyle.Marks;
            this.Offset = istyle.Offset;
            this.ShowCursorValue = istyle.ShowCursorValue;
            this.SolidLine = istyle.SolidLine;
            this.Visible = istyle.Visible;
            this.MarkColorValue = istyle.MarkColorValue;
            this.MarkSize = istyle.MarkSize;
            this.TimeShift = istyle.TimeShift;
            this.ScaleFactor = istyle.ScaleFactor;
            this.Comment = istyle.Comment;
            this.AutoMarks = istyle.AutoMarks;
        }

        #region IScopeChannelStyle Members

        /// <summary>
        /// The properties store values as given. LineWidth, MarkSize, ScaleFactor and the others
        /// accept zero or negative values without a check.
        /// </summary>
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

        public bool SolidLine
        {
            get
            {
                return this.solidLine;
            }
            set
            {
                this.solidLine = value;
            }
        }

        public bool Marks
        {
            get
            {
                return this.marks;
            }
            set
            {
                this.marks = value;
            }
        }

        public float LineWidth
        {
            get
            {
                return this.lineWidth;
            }
            set
            {
                this.lineWidth = value;
            }
        }

        public bool Antialias
        {
            get
            {
                return this.antialias;
            }
            set
            {
                this.antialias = value;
            }
        }

        public double Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }

        public ulong BitMask
        {
            get
            {
                return this.bitMask;
            }
            set
            {
                this.bitMask = value;
            }
        }

        public bool ShowCursorValue
        {
            get
            {
                return this.showCursorValue;
            }
            set
            {
                this.showCursorValue = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }

        public int MarkColorValue
        {
            get
            {
                return this.markColorValue;
            }
            set
            {
                this.markColorValue = value;
            }
        }

        public int MarkSize
        {
            get
            {
                return this.markSize;
            }
            set
            {
                this.markSize = value;
            }
        }

        public long TimeShift
        {
            get
            {
                return this.timeShift;
            }
            set
            {
                this.timeShift = value;
            }
        }

        public double ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }
            set
            {
                this.scaleFactor = value;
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

        public bool AutoMarks
        {
            get
            {
                return this.autoMarks;
            }
            set
            {
                this.autoMarks = value;
            }
        }
        #endregion
    }
}
