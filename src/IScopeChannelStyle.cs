using System;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scopechannel style.
    /// </summary>
    public interface IScopeChannelStyle
    {
        /// <summary>
        /// Gets or sets the plotting color as an ARGB (Alpha, Red, Green, Blue) color.
        /// </summary>
        int ColorValue
        {
            // ARGB packed into an int with alpha in the top byte, so an opaque color has the sign
            // bit set. For example, opaque red 0xFFFF0000 is stored as -65536.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the line should be solid if visible.
        /// </summary>
        bool SolidLine
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use marks to indicate each sample
        /// in the display.
        /// </summary>
        bool Marks
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the width of the the plotting line for this series. The
        /// value should be positive and non-zero; this property has no effect when
        /// the <see cref="Marks"/> property is true.
        /// </summary>
        float LineWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plotting line for this series
        /// should be drawn with antialiasing. Marks are not affected by this setting.
        /// </summary>
        bool Antialias
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the offset in axis units added to all samples in this series.
        /// Offsetting can be used to vertically separate overlapping series for
        /// better visibility.
        /// </summary>
        double Offset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a 64-bit unsigned mask used to extract individual bits from a
        /// bit field variable bound to this series. One series is created for
        /// each 1 bit in the mask.
        /// </summary>
        UInt64 BitMask
        {
            // Following the rule above, a mask of 0x5 (bits 0 and 2) gives two series and a mask
            // of 0 gives none.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether a cursor label should be drawn on
        /// this series when a cursor is placed in its plotting area.
        /// </summary>
        bool ShowCursorValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this series should be drawn.
        /// </summary>
        bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the plotting color for the marks as an ARGB (Alpha, Red, Green, Blue) color.
        /// </summary>
        int MarkColorValue
        {
            // Uses the same signed ARGB packing as ColorValue.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the diameter of each mark in pixels. The value should
        /// be positive, non-zero, and should not be too large to render; maximum
        /// practical diameter is 25 pixels. This property has no effect when the
        /// <see cref="Marks"/> property is false.
        /// </summary>
        int MarkSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a scale factor which is multiplied on all samples of this
        /// series before display. Applying a scale factor of greater than or less
        /// than one can be thought of as digital amplification and attenuation,
        /// respectively.
        /// </summary>
        double ScaleFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time in ticks that must be added to all samples before
        /// display. For example, a value of -5000000 ticks (1/2 a second) will
        /// delay the trace by 500ms with respect to the horizontal axis. A value
        /// of 5000000 ticks will cause the trace to advance by 500ms.
        /// </summary>
        long TimeShift
        {
            // In ScopeTimes units, 5000000 ticks is Second / 2. A shift of 2 ms is 2 × Millisecond
            // = 20000 ticks.
            get;
            set;
        }

		/// <summary>
		/// Gets or sets message comment for this channel.
		/// </summary>
		string Comment
		{
			get;
			set;
		}

        bool AutoMarks
        {
            get;
            set;
        }
    }


}
