/*
 * Turns the gauge's Text into scene-graph primitives that look like a segmented display, with
 * seven or fourteen segments per cell. FillSceneGraph takes '.' and ':' out of the text,
 * right-aligns or trims the rest to Digits cells, shrinks the render bounds by InnerMargin, and
 * splits the width into equal cells separated by DigitSpacing. Each cell goes to RenderDigit7 or
 * RenderDigit14. These look up a flag mask from GetSevenSegments or GetFourteenSegments and emit
 * one polygon per segment, painted with FontBrushElement when its flag is set and with
 * UnlitBrushElement otherwise. Dots and colons are then drawn as ellipses in the gaps between
 * cells. Property setters call Invalidate after changing state that this layout reads.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win;

using System.ComponentModel;
using Infragistics.Win.UltraWinGauge;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// The SegmentedDigitalGauge class represents a gauge which renders digit by digit as configured on either a 7- or 14-segment underlying scale.
    /// </summary>
    /// <remarks>
    /// <p class="body">The gauge may be rendered aggregately i.e. using different brush elements for lit and unlit segments. Additionally, dots may be rendered as a part of a digit using the decimal point and colon.</p>
    /// <p class="note"><b>Note:</b> This gauge user-interface element derives from the <see cref="DigitalGauge"/> class, inheriting many members from it and its base classes. To avoid redundancy, inherited members might not appear below or might not show inherited documentation. 
    /// Please check DigitalGauge's members to get the full list of inherited members and getting details about them.
    /// </p>
    /// </remarks>	
    public class SegmentedDigitalGauge : DigitalGauge
    {

        /// <summary>
        /// The segmented digital gauge may be rendered with 7 segments.
        /// </summary>
        [Flags]
        enum SevenSegmentPositions
        {
            /// <summary>
            /// Each member is a separate power of two, so a character's shape is a bitwise OR of
            /// members and a segment is tested with (mask &amp; member) == member. None has no bits
            /// and describes a cell where every segment is drawn unlit.
            /// </summary>
            None = 0,

            TopLeft = 1,

            BottomLeft = 2,

            TopCenter = 4,

            MiddleCenter = 8,

            BottomCenter = 16,

            TopRight = 32,

            BottomRight = 64,

        }

        /// <summary>
        /// The segmented digital gauge may be rendered with 14 segments.
        /// </summary>
        [Flags]
        enum FourteenSegmentPositions
        {
            /// <summary>
            /// Same scheme as the seven-segment flags, with fourteen single bits from 1 to 8192.
            /// Any character without a mapping gets None, so all fourteen polygons of its cell use
            /// the unlit brush.
            /// </summary>
            None = 0,

            Top = 1,

            RightTopDiagonal = 2,

            RightTop = 4,

            RightBottom = 8,

            RightBottomDiagonal = 16,

            Bottom = 32,

            LeftBottomDiagonal = 64,

            LeftBottom = 128,

            LeftTop = 256,

            LeftTopDiagonal = 512,

            CenterTop = 1024,

            CenterBottom = 2048,

            CenterLeft = 4096,

            CenterRight = 8192,

        }

        /// <summary>
        /// Layout fractions of a seven-segment cell. Vertically, three thin bars of 0.075 and two
        /// tall bars of 0.3875 add up to exactly 1.0. Horizontally, two thin bars of 0.1 and one
        /// long bar of 0.8 also add up to 1.0, so the bars tile the cell edge to edge.
        /// </summary>
        const double SMALL_VERTICAL_OF_SEVEN_SEGMENT = 0.075;
        const double LARGE_VERTICAL_OF_SEVEN_SEGMENT = 0.3875;
        const double SMALL_HORIZONTAL_OF_SEVEN_SEGMENT = 0.1;
        const double LARGE_HORIZONTAL_OF_SEVEN_SEGMENT = 0.8; 
        /// <summary>
        /// Share of a bar's length taken by each pointed end. For a 32-pixel bar, 0.2 gives a
        /// 6.4-pixel taper at each end.
        /// </summary>
        const double SEGMENT_POINT_LENGTH = 0.2;
        /// <summary>
        /// Fourteen-segment stroke thickness as a fraction of the cell: a sixth of its width for
        /// vertical strokes and a twelfth of its height for horizontal ones. The second value also
        /// sizes dots in fourteen-segment mode.
        /// </summary>
        const double SMALL_HORIZONTAL_OF_FOURTEEN_SEGMENT = 1.0 / 6;
        const double SMALL_VERTICAL_OF_FOURTEEN_SEGMENT = 1.0 / 12;

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentedDigitalGauge"/> class.
        /// </summary>
        public SegmentedDigitalGauge( )
			: this( null )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentedDigitalGauge"/> class for the given gauge component.
        /// </summary>
        /// <param name="gaugeComponent">The component that owns the gauge.</param>
        protected internal SegmentedDigitalGauge( IGaugeComponent gaugeComponent )
            : base( gaugeComponent )
        {
        }

        /// <summary>
        /// Backing store for the unlit brush. UnlitBrushElement reads and writes only its first
        /// entry, while this collection is what the designer persists as content.
        /// </summary>
        private BrushElementCollection _UnlitBrushElements = new BrushElementCollection( );

        /// <summary>
        /// Returns or sets the <see cref="BrushElement"/> object used for unlit parts of the
        /// <see cref="SegmentedDigitalGauge"/>.
        /// </summary>
        [LocalizedDescription( "SR_SegmentedDigitalGauge_UnlitBrushElement" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual BrushElement UnlitBrushElement
        {
            get
            {
                // Only index 0 is used for rendering; any later entries in the collection are
                // ignored by the segment painters.
                if ( this.UnlitBrushElements != null && this.UnlitBrushElements.Count > 0 )
                {
                    return this.UnlitBrushElements[ 0 ];
                }

                // when no brush is set return null so we don't break existing logic
                // were null is a valid value and is checked against
                return null;
            }
            set
            {
                // Clearing first keeps the collection at exactly one entry, so the getter returns
                // what was just set. A null value is stored as that entry too and reads back as
                // null.
                this.UnlitBrushElements.Clear( );
                this.UnlitBrushElements.Add( value );

                if ( value != null )
                {
                    // Binds the brush to the same component the gauge belongs to; this is skipped
                    // when the value is null.
                    value.SetComponent( this.GaugeComponent );
                }

                // Calling Invalidate after the change lets the new unlit brush take effect on the
                // next scene build.
                this.Invalidate( );
            }
        }

        /// <summary>
        /// Hidden from the property grid and from IntelliSense. This is the persisted form of
        /// UnlitBrushElement, written as inner content rather than as an attribute.
        /// </summary>
        [Browsable( false )]
        [PersistenceMode( PersistenceMode.InnerProperty )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public BrushElementCollection UnlitBrushElements
        {
            get
            {
                return this._UnlitBrushElements;
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeUnlitBrushElements()
		{
			// Follows the ShouldSerialize naming pattern that designer serialization looks for.
			// The collection is written only when it reports something to save.
			return this._UnlitBrushElements != null && this._UnlitBrushElements.ShouldSerialize();
		}

        /// <summary>
        /// Defaults to 2 pixels on every side, the same value as the DefaultValue attribute below,
        /// so the designer treats that value as unchanged.
        /// </summary>
        private Margin _InnerMargin = new Margin( 2, 2, 2, 2 );

        /// <summary>
        /// Returns or sets the offset of the <see cref="DigitalGauge"/> within its <see cref="UIElement.RenderBounds"/> rectangle.
        /// </summary>
        [LocalizedDescription( "SR_SegmentedDigitalGauge_InnerMargin" )]
        [DefaultValue( typeof( Margin ), "2, 2, 2, 2, Pixels" )]
        public virtual Margin InnerMargin
        {
            get
            {
                return this._InnerMargin;
            }
            set
            {
                // Null is accepted here; FillSceneGraph then uses the full render bounds with no
                // inset.
                this._InnerMargin = value;
                this.Invalidate( );
            }
        }

        /// <summary>
        /// String form of InnerMargin for attribute persistence. It is round-tripped through
        /// Margin.MarginConverter, and a null margin reads as a null string.
        /// </summary>
        [Browsable( false )]
        [PersistenceMode( PersistenceMode.Attribute )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue( typeof ( Margin ), "2, 2, 2, 2, Pixels" )]
        public virtual string InnerMarginString
        {
            get
            {
                if ( this.InnerMargin == null )
                {
                    return null;
                }

                // The converter result is cast with as, so the getter returns null rather than
                // throwing if the conversion does not produce a string.
                return new Margin.MarginConverter( ).ConvertTo( this.InnerMargin, typeof ( string ) ) as string;
            }
            set
            {
                // The converter result is also cast with as here, so a conversion result that is
                // not a Margin sets InnerMargin to null.
                this.InnerMargin = new Margin.MarginConverter( ).ConvertFrom( value ) as Margin;
            }
        }

        /// <summary>
        /// Selects whether RenderDigit7 or RenderDigit14 draws each cell, and which thin-bar
        /// fraction FillSceneGraph uses to size dots.
        /// </summary>
        SegmentMode _Mode;

        /// <summary>
        /// Returns or sets a value indicating on the type of underlying scale: either  seven or fourteen segments.
        /// </summary>
        [LocalizedDescription( "SR_SegmentedDigitalGauge_Mode" )]
        [DefaultValue( SegmentMode.SevenSegment )]
        public virtual SegmentMode Mode
        {
            get 
            {
                return this._Mode;
            }
            set 
            {
                this._Mode = value;
                this.Invalidate( );
            }
        }

        /// <summary>
        /// (Infrastructure) For a given '<see cref="PrimitiveCollection"/> object representing a scene graph, returns the collection of instructions on how to draw the gauge.
        /// </summary>
        /// <exclude />
        public override void FillSceneGraph(Infragistics.UltraGauge.Resources.PrimitiveCollection scene)
        {
            // Base primitives are added first, so the segments and dots come after them in the
            // scene collection.
            base.FillSceneGraph(scene);

            // Stops before any layout when there are no cells. This also keeps the later division
            // by Digits from dividing by zero.
            if ( this.Digits <= 0 )
            {
                return;
            }

            // A null Text is treated as empty, which produces Digits blank cells with every
            // segment unlit.
            string text = this.Text == null ? "" : this.Text;

            // Dots and colons take no cell of their own. They are removed here and placed later in
            // the gaps between cells.
            char[] charSource = text.Replace( ".", "" ).Replace( ":", "" ).ToCharArray( );
            ArrayList list = new ArrayList( charSource );
            // With too many characters, leading ones are dropped so the rightmost Digits remain;
            // for example, '12345' on 3 digits shows '345'.
            while ( list.Count > this.Digits )
            {
                list.RemoveAt( 0 );
            }
            // With too few characters, spaces are inserted on the left, which right-aligns the
            // text. A space maps to no segments and draws an all-unlit cell.
            while ( list.Count < this.Digits )
            {
                list.Insert( 0, ' ' );
            }
            // chars now holds exactly Digits entries, one per cell, left to right.
            char[] chars = ( char[] )list.ToArray( typeof( char ) );

            Rectangle r;

            // A null InnerMargin uses the full render bounds unchanged.
            if ( this.InnerMargin == null )
            {
                r = this.RenderBounds;
            }
            else if ( this.InnerMargin.Measure == Measure.Percent )
            {
                // Percent margins are scaled by one hundredth of each dimension. For example, a
                // 200-pixel-wide bound with Left 5 gives xunit 2 and a 10-pixel left inset; Right
                // is scaled the same way and subtracted from the width.
                double xunit = this.RenderBounds.Width / 100.0;
                double yunit = this.RenderBounds.Height / 100.0;
                double left = this.InnerMargin.Left * xunit;
                double top = this.InnerMargin.Top * yunit;
                r = this.RenderBounds = new Rectangle(
                    ( int )( this.RenderBounds.Left + left ),
                    ( int )( this.RenderBounds.Top + top ),
                    ( int )( this.RenderBounds.Width - left - this.InnerMargin.Right * xunit ),
                    ( int )( this.RenderBounds.Height - top - this.InnerMargin.Bottom * yunit )
                );
            }
            else
            {
                // Otherwise the margin values are applied as pixel offsets. For example, 2,2,2,2
                // on a 100x40 bound gives a 96x36 rectangle moved 2 pixels right and down.
                r = new Rectangle(
                    ( int )( this.RenderBounds.Left + this.InnerMargin.Left ),
                    ( int )( this.RenderBounds.Top + this.InnerMargin.Top ),
                    ( int )( this.RenderBounds.Width - this.InnerMargin.Left - this.InnerMargin.Right ),
                    ( int )( this.RenderBounds.Height - this.InnerMargin.Top - this.InnerMargin.Bottom )
                );
            }

            // DigitSpacing is the gap between neighbouring cells. There are Digits - 1 gaps, and
            // the width left over is split evenly among the cells. With r.Width 100, Digits 4 and
            // spacing 4: total is 88, width is 22, and cells start at offsets 0, 26, 52 and 78.
            // The remainder of the integer division stays unused at the right edge.
            int size = ( int )this.DigitSpacing;
            int total = r.Width - size * ( this.Digits - 1 );
            int width = total / this.Digits;

            // vykreslit cislice
            for ( int i = 0; i < chars.Length; i++ )
            {
                // Cell i starts after i cells and i gaps and spans the full height of r.
                Rectangle bounds = new Rectangle( r.Left + i * width + size * i, r.Top, width, r.Height );
                // A Mode outside the two known values draws no cells, though dots are still drawn
                // below.
                switch ( this.Mode )
                {
                    case SegmentMode.SevenSegment:
                        this.RenderDigit7( scene, bounds, chars[ i ] );
                        break;

                    case SegmentMode.FourteenSegment:
                        this.RenderDigit14( scene, bounds, chars[ i ] );
                        break;
                }
            }

            // Dot height follows the thin-bar thickness of the active mode, e.g. 6 pixels for an
            // 80-pixel-high rectangle in seven-segment mode. An unrecognised mode falls back to
            // the seven-segment fraction.
            int dotSize;

            switch ( this.Mode )
            {
                case SegmentMode.FourteenSegment:
                    dotSize = ( int )( r.Height * SMALL_VERTICAL_OF_FOURTEEN_SEGMENT );
                    break;

                case SegmentMode.SevenSegment:
                default:
                    dotSize = ( int )( r.Height * SMALL_VERTICAL_OF_SEVEN_SEGMENT );
                    break;
            }

            // pravou zarovnat text
            string renderText = text;
            // renderText keeps the dots and colons. It is padded on the left with one space per
            // missing cell, so its non-dot characters are counted the same way the padded cells
            // are.
            for ( int i = charSource.Length; i < this.Digits; i++ )
            {
                renderText = ' ' + renderText;
            }
            // When the stripped text is longer than Digits, one trailing character of renderText
            // is removed for each excess character.
            for ( int i = this.Digits; i < charSource.Length; i++ )
            {
                renderText = renderText.Substring( 0, renderText.Length - 1 );
            }

            // vykreslit tecky a dvojtecky
            int counter = 0;
            // counter is the number of non-dot characters already passed, which is the index of
            // the next cell. Dots and colons do not advance it.
            for ( int i = 0; i < renderText.Length; i++ )
            {
                switch ( renderText[ i ] )
                {
                    case '.':
                        // The dot fills the spacing gap just left of cell counter and rests on the
                        // bottom edge of r. For ' 12.5' on 4 cells with width w and gap s, the '.'
                        // is reached with counter 3, so x = r.Left + 3w + 2s, immediately after
                        // cell 2. With DigitSpacing 0 the ellipse has zero width.
                        RenderDot( scene, new Rectangle( r.Left + counter * width + size * counter - size, r.Top + r.Height - dotSize, size, dotSize ) );
                        break;

                    case ':':
                        // A colon puts two dots in the same gap. Both are centred on the vertical
                        // middle of r and shifted 2 * dotSize up and down from it.
                        int top = ( int )( r.Top + r.Height / 2.0 - dotSize / 2.0 );
                        RenderDot( scene, new Rectangle( r.Left + counter * width + size * counter - size, top - 2 * dotSize, size, dotSize ) );
                        RenderDot( scene, new Rectangle( r.Left + counter * width + size * counter - size, top + 2 * dotSize, size, dotSize ) );
                        break;

                    default:
                        // Any other character, including a padding space, stands for one cell and
                        // moves the next dot position one cell to the right.
                        ++counter;
                        break;
                }
            }
        }

        /// <summary>
        /// Updates collection of graphics elements.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="bounds"></param>
        private void RenderDot( PrimitiveCollection scene, Rectangle bounds )
        {
            // Each dot is a separate ellipse filled with the lit-segment brush, so dots are always
            // drawn lit and never use UnlitBrushElement.
            Ellipse ellipse = new Ellipse();
            ellipse.Bounds = bounds;
            ellipse.BrushElement = this.FontBrushElement;
            ellipse.Element = this;
            scene.Add( ellipse );
        }

        /// <summary>
        /// Returns a value that indicates which segment are visible for specified char in seven segments mode.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private SevenSegmentPositions GetSevenSegments(char c)
        {
            // Lowercasing lets each letter use a single case. Only the digits 0 to 9 and '-' have
            // shapes here; every other character, space included, returns None.
            c = Char.ToLower(c);
            switch (c)
            {
                case '0':
                    // Each case ORs together the lit segments. For example, 8 sets all seven bits
                    // and 1 sets only the two right-hand bars.
                    return SevenSegmentPositions.TopLeft | SevenSegmentPositions.BottomLeft | SevenSegmentPositions.TopCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '1':
                    return SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '2':
                    return SevenSegmentPositions.BottomLeft | SevenSegmentPositions.TopCenter | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.TopRight;

                case '3':
                    return SevenSegmentPositions.TopCenter | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '4':
                    return SevenSegmentPositions.TopLeft | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '5':
                    return SevenSegmentPositions.TopLeft | SevenSegmentPositions.TopCenter | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.BottomRight;

                case '6':
                    return SevenSegmentPositions.TopLeft | SevenSegmentPositions.BottomLeft | SevenSegmentPositions.TopCenter | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.BottomRight;

                case '7':
                    return SevenSegmentPositions.TopCenter | SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '8':
                    return SevenSegmentPositions.TopLeft | SevenSegmentPositions.BottomLeft | SevenSegmentPositions.TopCenter | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '9':
                    return SevenSegmentPositions.TopLeft | SevenSegmentPositions.TopCenter | SevenSegmentPositions.MiddleCenter | SevenSegmentPositions.BottomCenter | SevenSegmentPositions.TopRight | SevenSegmentPositions.BottomRight;

                case '-':
                    return SevenSegmentPositions.MiddleCenter;

                default:
                    return SevenSegmentPositions.None;
            }
        }

        /// <summary>
        /// Returns a value that indicates which segments are visible for specified character in fourteen segments mode.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private FourteenSegmentPositions GetFourteenSegments(char c)
        {
            // Lowercased so that 'A' and 'a' share a shape. Letters, digits and a set of symbols
            // have masks; anything else yields None and an all-unlit cell.
            c = Char.ToLower(c);
            switch (c)
            {
                case 'a':
                    // These masks only decide which polygons RenderDigit14 paints with the lit
                    // brush. The polygon geometry is fixed in RenderDigit14 and does not depend on
                    // the character.
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 'b':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.CenterTop | FourteenSegmentPositions.CenterBottom | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 'c':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'd':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.CenterTop | FourteenSegmentPositions.CenterBottom;

                case 'e':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 'f':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft;

                case 'g':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterRight;

                case 'h':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 'i':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.CenterTop | FourteenSegmentPositions.CenterBottom;

                case 'j':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom;

                case 'k':
                    return FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft;

                case 'l':
                    return FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'm':
                    return FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.LeftTopDiagonal;

                case 'n':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.LeftTopDiagonal;

                case 'o':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'p':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 'q':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'r':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 's':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 't':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.CenterTop | FourteenSegmentPositions.CenterBottom;

                case 'u':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'v':
                    return FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.LeftBottomDiagonal | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'w':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftBottomDiagonal | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case 'x':
                    return FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftBottomDiagonal | FourteenSegmentPositions.LeftTopDiagonal;

                case 'y':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterBottom | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case 'z':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottomDiagonal;

                case '0':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottomDiagonal | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop;

                case '1':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom;

                case '2':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '3':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '4':
                    return FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '5':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '6':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '7':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom;

                case '8':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftBottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '9':
                    return FourteenSegmentPositions.Top | FourteenSegmentPositions.RightTop | FourteenSegmentPositions.RightBottom | FourteenSegmentPositions.Bottom | FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '+':
                    return FourteenSegmentPositions.CenterTop | FourteenSegmentPositions.CenterBottom | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '-':
                    return FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '*':
                    return FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftBottomDiagonal | FourteenSegmentPositions.LeftTopDiagonal | FourteenSegmentPositions.CenterTop | FourteenSegmentPositions.CenterBottom | FourteenSegmentPositions.CenterLeft | FourteenSegmentPositions.CenterRight;

                case '/':
                    return FourteenSegmentPositions.RightTopDiagonal | FourteenSegmentPositions.LeftBottomDiagonal;

                case '\\':
                    return FourteenSegmentPositions.RightBottomDiagonal | FourteenSegmentPositions.LeftTopDiagonal;

                case '"':
                    return FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.CenterTop;

                case '_':
                    return FourteenSegmentPositions.Bottom;

                case '^':
                    return FourteenSegmentPositions.LeftTop | FourteenSegmentPositions.LeftTopDiagonal;

                case '<':
                    return FourteenSegmentPositions.RightTopDiagonal;

                case '>':
                    return FourteenSegmentPositions.LeftBottomDiagonal | FourteenSegmentPositions.LeftTopDiagonal;

                default:
                    return FourteenSegmentPositions.None;
            }
        }

        /// <summary>
        /// Updates the instructions for gauge rendering - <see cref="PrimitiveCollection"/> of <see cref="Primitive"/> objects.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="horizontal"></param>
        /// <param name="digitBounds"></param>
        /// <param name="lit"></param>
        private void RenderSegment7(PrimitiveCollection scene, int left, int top, int width, int height, bool horizontal, Rectangle digitBounds, bool lit)
        {
            // Builds a hexagon with pointed ends inside the box given by left, top, width and
            // height, with the first point repeated to close the outline. The box is lengthened at
            // both ends so that the segment meets its neighbours at the cell's corners.
            Polygon polygon = new Polygon();

            if (horizontal)
            {
                // For a horizontal bar, the tapers are 0.2 of its length and the points sit at the
                // bar's vertical middle. Each end is extended by half the thickness of a vertical
                // bar, which is half of 0.1 of the cell width. For a 32-wide bar in a 40-wide
                // cell: size is 6.4 and graft is 2, so the bar spans 36 pixels starting 2 pixels
                // left of left.
                float size = ( float )( SEGMENT_POINT_LENGTH * width );
                float top1 = ( float )( top + height / 2.0 );
                float graft = ( float )( SMALL_HORIZONTAL_OF_SEVEN_SEGMENT * digitBounds.Width * 0.5 );
                float left1 = left - graft;
                float width1 = width + graft * 2;

                polygon.Points = new PointF[] {
                    new PointF( left1, top1 ),
                    new PointF( left1 + size, top ),
                    new PointF( left1 + width1 - size, top ),
                    new PointF( left1 + width1, top1 ),
                    new PointF( left1 + width1 - size, top + height ),
                    new PointF( left1 + size, top + height ),
                    new PointF( left1, top1 )
                };
            }
            else
            {
                // A vertical bar mirrors this. Its tapers are 0.2 of its height, and each end
                // grows by half a horizontal bar's thickness. With height 31 in an 80-high cell,
                // graft is 3, so the bar spans 37 pixels starting at top - 3, with size 6.2.
                float size = ( float )( SEGMENT_POINT_LENGTH * height );
                float left1 = ( float )( left + width / 2.0 );
                float graft = ( float )( SMALL_VERTICAL_OF_SEVEN_SEGMENT * digitBounds.Height * 0.5 );
                float top1 = top - graft;
                float height1 = height + graft * 2;

                polygon.Points = new PointF[] {
                    new PointF( left1, top1 ),
                    new PointF( left, top1 + size ),
                    new PointF( left, top1 + height1 - size ),
                    new PointF( left1, top1 + height1 ),
                    new PointF( left + width, top1 + height1 - size ),
                    new PointF( left + width, top1 + size ),
                    new PointF( left1, top1 )
                };
            }

            // Every segment is emitted whether lit or not; only the brush differs. A cell
            // therefore always adds seven polygons to the scene.
            if ( lit )
            {
                polygon.BrushElement = this.FontBrushElement;
            }
            else
            {
                polygon.BrushElement = this.UnlitBrushElement;
            }

            polygon.Element = this;

            scene.Add( polygon );
        }

        /// <summary>
        /// Updates instructions for a fourteen-segment gauge rendering.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="points"></param>
        /// <param name="lit"></param>
        private void RenderSegment14( PrimitiveCollection scene, PointF[] points, bool lit )
        {
            // The points come ready-made from RenderDigit14; this method only chooses the brush
            // and adds the polygon to the scene.
            Polygon polygon = new Polygon( points );

            polygon.Element = this;

            if ( lit )
            {
                polygon.BrushElement = this.FontBrushElement;
            }
            else
            {
                polygon.BrushElement = this.UnlitBrushElement;
            }

            scene.Add( polygon );
        }

        /// <summary>
        /// Builds a 14-segment digit by calling methods <see cref="RenderSegment14"/> .
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="bounds"></param>
        /// <param name="digit"></param>
        private void RenderDigit14( PrimitiveCollection scene, Rectangle bounds, char digit )
        {
            // Stroke thickness and the reference lines below are computed once per cell and shared
            // by all fourteen polygons, which are always emitted whatever the mask.
            FourteenSegmentPositions segments = this.GetFourteenSegments( digit );
            int width = ( int )( bounds.Width * SMALL_HORIZONTAL_OF_FOURTEEN_SEGMENT );
            int height = ( int )( bounds.Height * SMALL_VERTICAL_OF_FOURTEEN_SEGMENT );
            // iw is half a stroke width. It bevels the diagonals where they meet the inner corners
            // and the central band.
            int iw = width / 2;

            // left1 and right1 are the inner edges of the side strokes. top1 and bottom1 are the
            // inner edges of the top and bottom strokes. center2 and bottom3 bound the middle
            // band, center1 and right3 bound the central column, and center and cenCenter mark the
            // midpoint. For a 60x120 cell at the origin: width 10, height 10, iw 5, left1 10,
            // right1 50, top1 10, bottom1 110, center2 55, bottom3 65, center1 25, right3 35,
            // center 60, cenCenter 30.
            int left1 = bounds.Left + width;
            int top1 = bounds.Top + height;
            int right1 = bounds.Right - width;
            int center2 = ( int )( bounds.Top + bounds.Height / 2.0 - height / 2.0 );
            int bottom3 = center2 + height;
            int center1 = ( int )( bounds.Left + bounds.Width / 2.0 - width / 2.0 );
            int right3 = center1 + width;
            int bottom1 = bounds.Bottom - height;
            int center = ( int )( bounds.Top + bounds.Height / 2.0 );
            // The outer strokes are trapezoids mitred from the cell corners to these inner lines.
            // The diagonals run between the inner corners and the central column, and the four
            // centre strokes meet at (cenCenter, center). Each call tests its own flag against the
            // mask.
            int cenCenter = ( int )( bounds.Left + bounds.Width / 2.0 );

            // top
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Left, bounds.Top ),
                new PointF( bounds.Right, bounds.Top ),
                new PointF( right1, top1 ),
                new PointF( left1, top1 ),
                new PointF( bounds.Left, bounds.Top )
            }, ( segments & FourteenSegmentPositions.Top ) == FourteenSegmentPositions.Top );

            // right top diagonal
            this.RenderSegment14( scene, new PointF[] {
                new PointF( right3, center2 - height ),
                new PointF( right1 - iw, top1 ),
                new PointF( right1, top1 ),
                new PointF( right1, top1 + height ),
                new PointF( right3 + iw, center2 ),
                new PointF( right3, center2 ),
                new PointF( right3, center2 - height ),
            }, ( segments & FourteenSegmentPositions.RightTopDiagonal ) == FourteenSegmentPositions.RightTopDiagonal );

            // right top
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Right, bounds.Top ),
                new PointF( bounds.Right, center ),
                new PointF( right1, center2 ),
                new PointF( right1, top1 ),
            }, ( segments & FourteenSegmentPositions.RightTop ) == FourteenSegmentPositions.RightTop );

            // right bottom
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Right, center ),
                new PointF( bounds.Right, bounds.Bottom ),
                new PointF( right1, bottom1 ),
                new PointF( right1, bottom3 ),
                new PointF( bounds.Right, center ),
            }, ( segments & FourteenSegmentPositions.RightBottom ) == FourteenSegmentPositions.RightBottom );

            // right bottom diagonal
            this.RenderSegment14( scene, new PointF[] {
                new PointF( right3, bottom3 + height ),
                new PointF( right1 - iw, bottom1 ),
                new PointF( right1, bottom1 ),
                new PointF( right1, bottom1 - height ),
                new PointF( right3 + iw, bottom3 ),
                new PointF( right3, bottom3 ),
                new PointF( right3, bottom3 + height ),
            }, ( segments & FourteenSegmentPositions.RightBottomDiagonal ) == FourteenSegmentPositions.RightBottomDiagonal );

            // bottom
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Left, bounds.Bottom ),
                new PointF( bounds.Right, bounds.Bottom ),
                new PointF( right1, bottom1 ),
                new PointF( left1, bottom1 ),
                new PointF( bounds.Left, bounds.Bottom ),
            }, ( segments & FourteenSegmentPositions.Bottom ) == FourteenSegmentPositions.Bottom );

            // left bottom diagonal
            this.RenderSegment14( scene, new PointF[] {
                new PointF( center1, bottom3 + height ),
                new PointF( left1 + iw, bottom1 ),
                new PointF( left1, bottom1 ),
                new PointF( left1, bottom1 - height ),
                new PointF( center1 - iw, bottom3 ),
                new PointF( center1, bottom3 ),
                new PointF( center1, bottom3 + height )
            }, ( segments & FourteenSegmentPositions.LeftBottomDiagonal ) == FourteenSegmentPositions.LeftBottomDiagonal );

            // left bottom
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Left, center ),
                new PointF( bounds.Left, bounds.Bottom ),
                new PointF( left1, bottom1 ),
                new PointF( left1, bottom3 ),
                new PointF( bounds.Left, center )
            }, ( segments & FourteenSegmentPositions.LeftBottom ) == FourteenSegmentPositions.LeftBottom );

            // left top
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Left, bounds.Top ),
                new PointF( bounds.Left, center ),
                new PointF( left1, center2 ),
                new PointF( left1, top1 ),
                new PointF( bounds.Left, bounds.Top )
            }, ( segments & FourteenSegmentPositions.LeftTop ) == FourteenSegmentPositions.LeftTop );

            // left top diagonal
            this.RenderSegment14( scene, new PointF[] {
                new PointF( center1, center2 - height ),
                new PointF( left1 + iw, top1 ),
                new PointF( left1, top1 ),
                new PointF( left1, top1 + height ),
                new PointF( center1 - iw, center2 ),
                new PointF( center1, center2 ),
                new PointF( center1, center2 - height )
            }, ( segments & FourteenSegmentPositions.LeftTopDiagonal ) == FourteenSegmentPositions.LeftTopDiagonal );

            // center top
            this.RenderSegment14( scene, new PointF[] {
                new PointF( center1, top1 ),
                new PointF( right3, top1 ),
                new PointF( right3, center2 ),
                new PointF( cenCenter, center ),
                new PointF( center1, center2 ),
                new PointF( center1, top1 )
            }, ( segments & FourteenSegmentPositions.CenterTop ) == FourteenSegmentPositions.CenterTop );

            // center bottom
            this.RenderSegment14( scene, new PointF[] {
                new PointF( center1, bottom1 ),
                new PointF( right3, bottom1 ),
                new PointF( right3, bottom3 ),
                new PointF( cenCenter, center ),
                new PointF( center1, bottom3 ),
                new PointF( center1, bottom1 )
            }, ( segments & FourteenSegmentPositions.CenterBottom ) == FourteenSegmentPositions.CenterBottom );

            // center left
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Left, center ),
                new PointF( left1, center2 ),
                new PointF( center1, center2 ),
                new PointF( cenCenter, center ),
                new PointF( center1, bottom3 ),
                new PointF( left1, bottom3 ),
                new PointF( bounds.Left, center )
            }, ( segments & FourteenSegmentPositions.CenterLeft ) == FourteenSegmentPositions.CenterLeft );

            // center right
            this.RenderSegment14( scene, new PointF[] {
                new PointF( bounds.Right, center ),
                new PointF( right1, center2 ),
                new PointF( right3, center2 ),
                new PointF( cenCenter, center ),
                new PointF( right3, bottom3 ),
                new PointF( right1, bottom3 ),
                new PointF( bounds.Right, center )
            }, ( segments & FourteenSegmentPositions.CenterRight ) == FourteenSegmentPositions.CenterRight );
        }

        /// <summary>
        /// Builds a 7-segment digit by calling methods <see cref="RenderSegment7"/>.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="bounds"></param>
        /// <param name="digit"></param>
        void RenderDigit7(PrimitiveCollection scene, Rectangle bounds, char digit)
        {
            // Cell layout uses the seven-segment fractions. Vertical bars sit in the columns at
            // left1 and left3, horizontal bars start at left2, and top1 to top5 alternate thin and
            // tall rows. For a 40x80 cell: smallWidth 4, largeWidth 32, smallHeight 6 and
            // largeHeight 31, giving left2 4, left3 36, top2 6, top3 37, top4 43 and top5 74, so
            // the bottom bar ends at 80.
            SevenSegmentPositions segments = this.GetSevenSegments(digit);
            int smallWidth = ( int )( bounds.Width * SMALL_HORIZONTAL_OF_SEVEN_SEGMENT );
            int largeWidth = ( int )( bounds.Width * LARGE_HORIZONTAL_OF_SEVEN_SEGMENT );
            int smallHeight = ( int )( bounds.Height * SMALL_VERTICAL_OF_SEVEN_SEGMENT );
            int largeHeight = ( int )( bounds.Height * LARGE_VERTICAL_OF_SEVEN_SEGMENT );
            int left1 = bounds.Left;
            int left2 = bounds.Left + smallWidth;
            int left3 = bounds.Left + smallWidth + largeWidth;

            int top1 = bounds.Top;
            int top2 = bounds.Top + smallHeight;
            int top3 = bounds.Top + smallHeight + largeHeight;
            int top4 = bounds.Top + 2 * smallHeight + largeHeight;
            int top5 = bounds.Top + 2 * smallHeight + 2 * largeHeight;

            // Vertical bars take the thin width and the tall height. Truncating to int can leave a
            // few pixels unused at the right and bottom of a cell.
            this.RenderSegment7( scene, left1, top2, smallWidth, largeHeight, false, bounds, ( segments & SevenSegmentPositions.TopLeft ) == SevenSegmentPositions.TopLeft );
            this.RenderSegment7( scene, left3, top2, smallWidth, largeHeight, false, bounds, ( segments & SevenSegmentPositions.TopRight ) == SevenSegmentPositions.TopRight );

            // Horizontal bars at top1, top3 and top5 take the long width and the thin height. The
            // graft in RenderSegment7 stretches them over the vertical columns.
            this.RenderSegment7( scene, left2, top1, largeWidth, smallHeight, true, bounds, ( segments & SevenSegmentPositions.TopCenter ) == SevenSegmentPositions.TopCenter );
            this.RenderSegment7( scene, left2, top3, largeWidth, smallHeight, true, bounds, ( segments & SevenSegmentPositions.MiddleCenter ) == SevenSegmentPositions.MiddleCenter );
            this.RenderSegment7( scene, left2, top5, largeWidth, smallHeight, true, bounds, ( segments & SevenSegmentPositions.BottomCenter ) == SevenSegmentPositions.BottomCenter );

            this.RenderSegment7( scene, left1, top4, smallWidth, largeHeight, false, bounds, ( segments & SevenSegmentPositions.BottomLeft ) == SevenSegmentPositions.BottomLeft );
            this.RenderSegment7( scene, left3, top4, smallWidth, largeHeight, false, bounds, ( segments & SevenSegmentPositions.BottomRight ) == SevenSegmentPositions.BottomRight );
        }

        /// <summary>
        /// Creates a new copy of the <see cref="SegmentedDigitalGauge"/>.
        /// </summary>
        public SegmentedDigitalGauge Clone( )
        {
			// Builds a fresh gauge and copies state property by property. BrushElement and
			// FontBrushElement are assigned as they are, while Margin, StrokeElement, InnerMargin
			// and the unlit brush go through their own Clone or OnClone.
			SegmentedDigitalGauge newObject = new SegmentedDigitalGauge();

            newObject.Bounds = this.Bounds;
            newObject.BoundsMeasure = this.BoundsMeasure;
            if ( this.BrushElement != null )
            {
                newObject.BrushElement = this.BrushElement;
            }
            if ( this.FontBrushElement != null )
            {
                newObject.FontBrushElement = this.FontBrushElement;
            }
            newObject.Digits = this.Digits;
            // The copy is attached to the same gauge component as the source.
            newObject.SetComponent( this.GaugeComponent );
            newObject.Key = this.Key;
            if ( this.Margin != null )
            {
                newObject.Margin = this.Margin.Clone( );
            }
            newObject.RenderBounds = this.RenderBounds;
            if ( this.StrokeElement != null )
            {
                newObject.StrokeElement = this.StrokeElement.Clone( );
            }
            newObject.Text = this.Text;
            // A null InnerMargin stays null in the copy, so the copy also renders without inset.
            newObject.InnerMargin = this.InnerMargin == null ? null : this.InnerMargin.Clone( );
            newObject.Visible = this.Visible;
            newObject.Mode = this.Mode;
            if ( this.UnlitBrushElement != null )
            {
                // OnClone's result is cast with as, and assigning it through UnlitBrushElement
                // binds it to the copy's component.
                newObject.UnlitBrushElement = this.UnlitBrushElement.OnClone() as BrushElement;
            }
            newObject.CornerExtent = this.CornerExtent;
            newObject.Square = this.Square;

            return newObject;
        }


        /// <exclude/>
        protected internal override GaugeCollectionObject OnClone()
        {
            // Collection-level cloning entry point; it delegates to the typed Clone above.
            return Clone();
        }


        /// <summary>
        /// Returns a string that represents the <see cref="SegmentedDigitalGauge"/> object.
        /// </summary>
        public override string ToString()
        {
            // Uses the localized type name, followed by ': ' and the Key only when Key is non-null
            // and non-empty; for example, a key of 'speed' appends ': speed'.
            string s = SR.GetString("SR_Segmented_Digital_Gauge");
            if (this.Key != null && this.Key.Length > 0)
            {
                s += ": " + this.Key;
            }

            return s;
        }

    } // Infragistics.UltraGauge.Resources.SegmentedDigitalGauge

} // Infragistics.UltraGauge.Resources.
