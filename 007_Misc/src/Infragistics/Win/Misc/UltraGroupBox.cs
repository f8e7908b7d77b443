/*
 * Draws a container with a caption header and a border around the area that holds its child
 * controls. It works out the header position, border style and view style from its own properties,
 * the application style and fallbacks that depend on the resolved view style. DisplayRectangle
 * asks the UIElement tree for the header and content-area rectangles, then cuts away the border,
 * the header and Padding to place the children. Property, text and style changes all funnel into
 * DirtyControlElement, which does nothing between BeginInit and EndInit. The two appearance
 * holders are created on first use and share one change handler.
 * GroupBoxContentAreaBackgroundUIElement paints the content background from the content-area role
 * and the group box appearance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraGroupBox

	/// <summary>
	/// A container with a header showing its <see cref="Control.Text"/> and a border around the area
	/// that holds its child controls. Header position, border and view style resolve from the properties
	/// of the control and its application style.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraGroupBox" )]
	public class UltraGroupBox : UltraControlBase, ISupportInitialize, IUltraLicensedComponent
	{
		#region Member Variables

		/// <summary>
		/// Created on first read of UIElement; ControlUIElement returns this same instance.
		/// </summary>
		private UltraGroupBoxUIElement controlElement;
		/// <summary>
		/// Both holders stay null until their property is read or set; HasAppearance and
		/// HasHeaderAppearance test them without creating one.
		/// </summary>
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder headerAppearanceHolder;
		/// <summary>
		/// One cached delegate is subscribed to both holders and unsubscribed from them in Dispose;
		/// OnSubObjectPropChanged tells the two holders apart by the change source.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		/// <summary>
		/// Default here means the value is resolved later; BorderStyleResolved and
		/// ViewStyleResolved supply the value actually used.
		/// </summary>
		private GroupBoxBorderStyle borderStyle = GroupBoxBorderStyle.Default;
		private GroupBoxViewStyle viewStyle = GroupBoxViewStyle.Default;
		private bool useMnemonic = true;
		private bool wrapText = true;
		/// <summary>
		/// True between BeginInit and EndInit; while it is set, DirtyControlElement returns at
		/// once, so designer-generated setters do not lay out the control once per property.
		/// </summary>
		private bool initializing;

		/// <summary>
		/// Set in the constructor by Utilities.ValidateLicense and exposed only through the
		/// explicit IUltraLicensedComponent.License.
		/// </summary>
		private UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGroupBox"/>.
		/// </summary>
		public UltraGroupBox()
		{
			// verify the UltraGroupBox license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraGroupBox ), this );

			// A plain group box is not selectable and not a tab stop; UltraExpandableGroupBox
			// turns both back on so its header can be toggled. ResizeRedraw makes every resize
			// repaint the whole control.
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.TabStop = false;
		}

		#endregion // Constructor

		#region Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of the group box.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates the holder. Internal code that only needs to know
				// whether an appearance exists checks HasAppearance instead.
				if ( this.appearanceHolder == null )
					this.appearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// GroupBoxUtil.ShouldUseNewAppearance decides whether the value counts as a
				// change. A holder is created only when it does, and only then is a property
				// change raised.
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.appearanceHolder, value ) )
				{
					if ( this.appearanceHolder == null )
						this.appearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( GroupBoxPropertyIds.Appearance );
				}
			}
		}

		internal bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		#endregion // Appearance

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border drawn around the content area of the group box.
		/// </summary>
		[DefaultValue( GroupBoxBorderStyle.Default )]
		[LocalizedDescription( "LD_UltraGroupBox_P_BorderStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle != value )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxBorderStyle ), value );

					this.borderStyle = value;
					this.NotifyPropChange( GroupBoxPropertyIds.BorderStyle );
				}
			}
		}

		internal GroupBoxBorderStyle BorderStyleResolved
		{
			get
			{
				// The fallback border depends on the resolved view style: Rounded for XP,
				// RectangularSolid for the three bar styles, and Rectangular3D for every other
				// style.
				GroupBoxBorderStyle defaultStyle;

				switch ( this.ViewStyleResolved )
				{
					case GroupBoxViewStyle.XP:
						defaultStyle = GroupBoxBorderStyle.Rounded;
						break;
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
					case GroupBoxViewStyle.Office2007:
						defaultStyle = GroupBoxBorderStyle.RectangularSolid;
						break;
					default:
						defaultStyle = GroupBoxBorderStyle.Rectangular3D;
						break;
				}

				// Receives the control's own setting, the value that means unset, and the
				// view-style fallback computed above. OnAppStyleChanged clears these cached values
				// when the application style changes.
				return (GroupBoxBorderStyle)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxBorderStyle,
					this.borderStyle, GroupBoxBorderStyle.Default, defaultStyle );
			}
		}

		#endregion // BorderStyle

		#region Border shape

		/// <summary>
		/// The border style families are Header, Parallel and Rectangular; Rounded and None belong
		/// to none of the three, so all three tests return false for them.
		/// </summary>
		internal bool BordersAreHeaderOnly
		{
			get
			{
				GroupBoxBorderStyle style = this.BorderStyleResolved;

				return style == GroupBoxBorderStyle.Header3D
					|| style == GroupBoxBorderStyle.HeaderDoubleSolid
					|| style == GroupBoxBorderStyle.HeaderSolid;
			}
		}

		internal bool BordersAreParallel
		{
			get
			{
				GroupBoxBorderStyle style = this.BorderStyleResolved;

				return style == GroupBoxBorderStyle.Parallel3D
					|| style == GroupBoxBorderStyle.ParallelDoubleSolid
					|| style == GroupBoxBorderStyle.ParallelSolid;
			}
		}

		internal bool BordersAreRectangular
		{
			get
			{
				GroupBoxBorderStyle style = this.BorderStyleResolved;

				return style == GroupBoxBorderStyle.Rectangular3D
					|| style == GroupBoxBorderStyle.RectangularDoubleSolid
					|| style == GroupBoxBorderStyle.RectangularInset
					|| style == GroupBoxBorderStyle.RectangularRaised
					|| style == GroupBoxBorderStyle.RectangularSolid;
			}
		}

		// The thickness of the border lines: none, one line for the solid styles, two for the 3D and double styles.
		internal int BorderWidth
		{
			get
			{
				// For example, RectangularSolid gives 1 and RectangularDoubleSolid gives 2.
				// DisplayRectangle insets by this value on every side, and a collapsed
				// UltraExpandableGroupBox adds it twice: a 20-pixel header with a 2-pixel border
				// and no non-client area collapses to 24.
				switch ( this.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.None:
						return 0;
					case GroupBoxBorderStyle.HeaderSolid:
					case GroupBoxBorderStyle.ParallelSolid:
					case GroupBoxBorderStyle.RectangularSolid:
					case GroupBoxBorderStyle.Rounded:
						return 1;
					default:
						return 2;
				}
			}
		}

		#endregion // Border shape

		#region CaptionAlignmentResolved

		internal GroupBoxCaptionAlignment CaptionAlignmentResolved
		{
			get
			{
				// No public property feeds this value, so only the application style can change
				// the caption alignment; Near is the fallback.
				return (GroupBoxCaptionAlignment)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxCaptionAlignment,
					GroupBoxCaptionAlignment.Default, GroupBoxCaptionAlignment.Default, GroupBoxCaptionAlignment.Near );
			}
		}

		#endregion // CaptionAlignmentResolved

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		#endregion // ControlUIElement

		#region DisplayRectangle

		/// <summary>
		/// Returns the area inside the border and beside the header, in which the child controls are placed.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				UltraGroupBoxUIElement element = this.UIElement;

				// The element is resized to the current client area before VerifyChildElements.
				// Without this, the header and content rectangles would still reflect the previous
				// size.
				if ( element.Rect != this.ClientRectangle )
					element.Rect = this.ClientRectangle;

				element.VerifyChildElements();

				Rectangle rect = element.ContentArea.Rect;
				Rectangle header = element.Header.Rect;
				int border = this.BorderWidth;

				// Worked example: with a content area of (0,0,200,100) and a border of 2, this
				// step gives left 2, top 2, right 198, bottom 98.
				rect.Inflate( -border, -border );

				// A zero-sized header skips the header cut. Only the first matching side is
				// applied, and only if the header actually overlaps the rectangle.
				if ( header.Width > 0 && header.Height > 0 )
				{
					// Continuing the example with a top header whose bottom is 20, the top moves
					// from 2 to 20, giving (2,20)-(198,98).
					if ( this.HeaderIsOnTop && header.Bottom > rect.Top )
						rect = Rectangle.FromLTRB( rect.Left, header.Bottom, rect.Right, rect.Bottom );
					else if ( this.HeaderIsOnBottom && header.Top < rect.Bottom )
						rect = Rectangle.FromLTRB( rect.Left, rect.Top, rect.Right, header.Top );
					else if ( this.HeaderIsOnLeft && header.Right > rect.Left )
						rect = Rectangle.FromLTRB( header.Right, rect.Top, rect.Right, rect.Bottom );
					else if ( this.HeaderIsOnRight && header.Left < rect.Right )
						rect = Rectangle.FromLTRB( rect.Left, rect.Top, header.Left, rect.Bottom );
				}

				// With Padding 3 on all sides, the example becomes (5,23)-(195,95).
				Padding padding = this.Padding;

				// Math.Max keeps right at or past left and bottom at or past top. Padding wider
				// than the space left yields a zero width or height rather than a negative one.
				rect = Rectangle.FromLTRB( rect.Left + padding.Left, rect.Top + padding.Top,
					Math.Max( rect.Left + padding.Left, rect.Right - padding.Right ),
					Math.Max( rect.Top + padding.Top, rect.Bottom - padding.Bottom ) );

				return rect;
			}
		}

		#endregion // DisplayRectangle

		#region Expansion indicator

		/// <summary>
		/// False for the base group box; UltraExpandableGroupBox overrides it according to its
		/// resolved ExpansionIndicator.
		/// </summary>
		internal virtual bool HasExpansionIndicator
		{
			get { return false; }
		}

		internal int ExpansionIndicatorOffsetFromBorder
		{
			get { return GroupBoxUtil.GapBetweenBorderAndExpansionIndicator; }
		}

		internal int ExpansionIndicatorOffsetFromCaption
		{
			get { return 3; }
		}

		/// <summary>
		/// A fixed 15 by 15 size. UltraExpandableGroupBox draws its built-in glyph 6 pixels
		/// smaller, so 9 by 9.
		/// </summary>
		internal Size ExpansionIndicatorSize
		{
			get { return new Size( 15, 15 ); }
		}

		#endregion // Expansion indicator

		#region HeaderAppearance

		/// <summary>
		/// Returns or sets the appearance of the header of the group box.
		/// </summary>
		[LocalizedDescription( "LD_UltraGroupBox_P_HeaderAppearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if ( this.headerAppearanceHolder == null )
					this.headerAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

				return this.headerAppearanceHolder.Appearance;
			}
			set
			{
				if ( GroupBoxUtil.ShouldUseNewAppearance( this.headerAppearanceHolder, value ) )
				{
					if ( this.headerAppearanceHolder == null )
						this.headerAppearanceHolder = GroupBoxUtil.CreateAppearanceHolder( this.SubObjectPropChangeHandler );

					this.headerAppearanceHolder.Appearance = value;
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderAppearance );
				}
			}
		}

		internal bool HasHeaderAppearance
		{
			get { return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance; }
		}

		#endregion // HeaderAppearance

		#region HeaderBorderStyleResolved

		internal UIElementBorderStyle HeaderBorderStyleResolved
		{
			get
			{
				// The header gets a Solid border by default only when it is a bar that is not
				// inside the border, that is, on or outside the border in one of the bar view
				// styles.
				UIElementBorderStyle defaultStyle = this.HeaderSpansEntireContentArea && !this.HeaderIsInsideBorder
					? UIElementBorderStyle.Solid
					: UIElementBorderStyle.None;

				return (UIElementBorderStyle)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.HeaderBorderStyle,
					UIElementBorderStyle.Default, UIElementBorderStyle.Default, defaultStyle );
			}
		}

		#endregion // HeaderBorderStyleResolved

		#region Header position

		internal GroupBoxHeaderPosition HeaderPositionResolved
		{
			get
			{
				GroupBoxHeaderPosition defaultPosition;

				// The bar view styles place the header as a bar at the top inside the border;
				// every other style puts the caption at the top on the border line.
				switch ( this.ViewStyleResolved )
				{
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
					case GroupBoxViewStyle.Office2007:
						defaultPosition = GroupBoxHeaderPosition.TopInsideBorder;
						break;
					default:
						defaultPosition = GroupBoxHeaderPosition.TopOnBorder;
						break;
				}

				return (GroupBoxHeaderPosition)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxHeaderPosition,
					GroupBoxHeaderPosition.Default, GroupBoxHeaderPosition.Default, defaultPosition );
			}
		}

		/// <summary>
		/// Each side has three placements (on, inside and outside the border), and each side test
		/// accepts all three of them.
		/// </summary>
		internal bool HeaderIsOnTop
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;

				return position == GroupBoxHeaderPosition.TopOnBorder
					|| position == GroupBoxHeaderPosition.TopInsideBorder
					|| position == GroupBoxHeaderPosition.TopOutsideBorder;
			}
		}

		internal bool HeaderIsOnBottom
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;

				return position == GroupBoxHeaderPosition.BottomOnBorder
					|| position == GroupBoxHeaderPosition.BottomInsideBorder
					|| position == GroupBoxHeaderPosition.BottomOutsideBorder;
			}
		}

		internal bool HeaderIsOnLeft
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;

				return position == GroupBoxHeaderPosition.LeftOnBorder
					|| position == GroupBoxHeaderPosition.LeftInsideBorder
					|| position == GroupBoxHeaderPosition.LeftOutsideBorder;
			}
		}

		internal bool HeaderIsOnRight
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;

				return position == GroupBoxHeaderPosition.RightOnBorder
					|| position == GroupBoxHeaderPosition.RightInsideBorder
					|| position == GroupBoxHeaderPosition.RightOutsideBorder;
			}
		}

		/// <summary>
		/// UltraExpandableGroupBox uses this to choose whether collapsing changes Height (top or
		/// bottom header) or Width (left or right header).
		/// </summary>
		internal bool HeaderIsHorizontal
		{
			get { return this.HeaderIsOnTop || this.HeaderIsOnBottom; }
		}

		internal bool HeaderIsVertical
		{
			get { return !this.HeaderIsHorizontal; }
		}

		internal bool HeaderIsOnBorder
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;

				return position == GroupBoxHeaderPosition.TopOnBorder
					|| position == GroupBoxHeaderPosition.BottomOnBorder
					|| position == GroupBoxHeaderPosition.LeftOnBorder
					|| position == GroupBoxHeaderPosition.RightOnBorder;
			}
		}

		internal bool HeaderIsInsideBorder
		{
			get
			{
				GroupBoxHeaderPosition position = this.HeaderPositionResolved;

				return position == GroupBoxHeaderPosition.TopInsideBorder
					|| position == GroupBoxHeaderPosition.BottomInsideBorder
					|| position == GroupBoxHeaderPosition.LeftInsideBorder
					|| position == GroupBoxHeaderPosition.RightInsideBorder;
			}
		}

		/// <summary>
		/// Any resolved position that is neither on nor inside the border counts as outside.
		/// </summary>
		internal bool HeaderIsOutsideBorder
		{
			get { return !this.HeaderIsOnBorder && !this.HeaderIsInsideBorder; }
		}

		// The header is a bar as wide as the content area (inside the border, or in the bar view styles)
		// rather than a caption breaking the border line.
		internal bool HeaderSpansEntireContentArea
		{
			get
			{
				// A header inside the border is always a full bar, whatever the view style.
				if ( this.HeaderIsInsideBorder )
					return true;

				switch ( this.ViewStyleResolved )
				{
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
					case GroupBoxViewStyle.Office2007:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Small pixel offsets used when the header is laid out; a header inside a non-rectangular
		/// border is moved one pixel further in.
		/// </summary>
		internal int HeaderInsideBorderOffset
		{
			get { return this.BordersAreRectangular ? 0 : 1; }
		}

		internal int HeaderOutsideBorderOffset
		{
			get { return 2; }
		}

		internal int InsideHeaderCaptionPadding
		{
			get { return this.HeaderSpansEntireContentArea ? 2 : 0; }
		}

		internal int OutsideHeaderSpacing
		{
			get { return this.HeaderSpansEntireContentArea ? 0 : 1; }
		}

		#endregion // Header position

		#region IsDesignMode

		/// <summary>
		/// Exposes the protected DesignMode to other types in the assembly.
		/// </summary>
		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // IsDesignMode

		#region IsExpanded

		/// <summary>
		/// Always true here; UltraExpandableGroupBox returns its own state. ResolveHeaderAppearance
		/// adds the Expanded role state from this value.
		/// </summary>
		internal virtual bool IsExpanded
		{
			get { return true; }
		}

		#endregion // IsExpanded

		#region SubObjectPropChangeHandler

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // SubObjectPropChangeHandler

		#region UIElement

		/// <summary>
		/// Returns the main element of the group box.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGroupBoxUIElement UIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraGroupBoxUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // UIElement

		#region UseMnemonic

		/// <summary>
		/// Returns or sets whether an ampersand in the caption underlines the next character instead of being shown.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraGroupBox_P_UseMnemonic" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool UseMnemonic
		{
			get { return this.useMnemonic; }
			set
			{
				if ( this.useMnemonic != value )
				{
					this.useMnemonic = value;
					this.NotifyPropChange( GroupBoxPropertyIds.UseMnemonic );
				}
			}
		}

		#endregion // UseMnemonic

		#region VerticalTextOrientationUnresolved

		internal GroupBoxVerticalTextOrientation VerticalTextOrientationUnresolved
		{
			get
			{
				// Every argument is Default, so the result stays Default unless the application
				// style names an orientation.
				return (GroupBoxVerticalTextOrientation)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxVerticalTextOrientation,
					GroupBoxVerticalTextOrientation.Default, GroupBoxVerticalTextOrientation.Default, GroupBoxVerticalTextOrientation.Default );
			}
		}

		#endregion // VerticalTextOrientationUnresolved

		#region ViewStyle

		/// <summary>
		/// Returns or sets the look of the group box.
		/// </summary>
		[DefaultValue( GroupBoxViewStyle.Default )]
		[LocalizedDescription( "LD_UltraGroupBox_P_ViewStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public GroupBoxViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				if ( this.viewStyle != value )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxViewStyle ), value );

					this.viewStyle = value;
					this.NotifyPropChange( GroupBoxPropertyIds.ViewStyle );
				}
			}
		}

		internal GroupBoxViewStyle ViewStyleResolved
		{
			get
			{
				// Resolution order is the control's own setting, then a non-Default
				// GroupBoxViewStyle from the application style, then Office2000. For example,
				// Default with no style value gives Office2000, which leads to a Rectangular3D
				// border and a TopOnBorder header.
				if ( this.viewStyle != GroupBoxViewStyle.Default )
					return this.viewStyle;

				object styleViewStyle = StyleUtils.GetGroupBoxViewStyle( this, StyleUtils.CachedProperty.GroupBoxViewStyle );

				if ( styleViewStyle is GroupBoxViewStyle && (GroupBoxViewStyle)styleViewStyle != GroupBoxViewStyle.Default )
					return (GroupBoxViewStyle)styleViewStyle;

				return GroupBoxViewStyle.Office2000;
			}
		}

		#endregion // ViewStyle

		#region WrapText

		/// <summary>
		/// Returns or sets whether a caption too long for the header wraps onto further lines.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraGroupBox_P_WrapText" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				if ( this.wrapText != value )
				{
					this.wrapText = value;
					this.NotifyPropChange( GroupBoxPropertyIds.WrapText );
				}
			}
		}

		#endregion // WrapText

		#endregion // Properties

		#region Methods

		#region CreateComponentRole

		/// <summary>
		/// Creates the role through which the group box takes its look from the application style.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			// The component type is chosen from the runtime type, so an UltraExpandableGroupBox
			// takes its style settings under its own type.
			return new MiscControlRole( this, this is UltraExpandableGroupBox
				? StyleUtils.ComponentType.UltraExpandableGroupBox
				: StyleUtils.ComponentType.UltraGroupBox );
		}

		#endregion // CreateComponentRole

		#region DirtyControlElement

		internal void DirtyControlElement()
		{
			if ( this.initializing )
				return;

			// Marks the header and content elements for rebuilding, then runs layout so child
			// controls are placed in the new DisplayRectangle, then repaints.
			this.UIElement.DirtyChildElements();
			this.PerformLayout();
			this.Invalidate();
		}

		#endregion // DirtyControlElement

		#region Dispose

		/// <summary>
		/// Releases the appearances of the group box.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.appearanceHolder != null )
				{
					// Each holder is unsubscribed before it is reset and dropped, so later changes
					// on that holder no longer reach this control.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

				if ( this.headerAppearanceHolder != null )
				{
					this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.headerAppearanceHolder.Reset();
					this.headerAppearanceHolder = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region ISupportInitialize

		/// <summary>
		/// Starts the initialization of the group box: its element is not rebuilt until <see cref="EndInit"/>.
		/// </summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>
		/// Ends the initialization of the group box and lays it out with its final settings.
		/// </summary>
		public void EndInit()
		{
			// The flag is cleared before DirtyControlElement; otherwise that call would return
			// without doing anything.
			this.initializing = false;
			this.DirtyControlElement();
		}

		#endregion // ISupportInitialize

		#region OnAppStyleChanged

		internal void OnAppStyleChanged()
		{
			// Clears the cached resolved values so that properties such as BorderStyleResolved
			// read the new application style, then lays out and redraws.
			StyleUtils.DirtyCachedPropertyVals( this );
			this.DirtyControlElement();
		}

		#endregion // OnAppStyleChanged

		#region OnPropertyChanged

		/// <summary>
		/// Lays out and redraws the group box when one of its properties changes.
		/// </summary>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			// The element is dirtied before the base raises the change, so handlers already see
			// the new layout state.
			this.DirtyControlElement();

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region OnResize

		/// <summary>
		/// Places the header and content area for the new size.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			// Only invalidates the element layout; the repaint comes from ResizeRedraw, which is
			// set in the constructor.
			this.UIElement.DirtyChildElements();

			base.OnResize( e );
		}

		#endregion // OnResize

		#region OnSubObjectPropChanged

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A change whose source is the header holder's root appearance is reported as
			// HeaderAppearance; every other source, including the main holder, is reported as
			// Appearance.
			if ( this.headerAppearanceHolder != null && propChange.Source == this.headerAppearanceHolder.RootAppearance )
				this.NotifyPropChange( GroupBoxPropertyIds.HeaderAppearance, propChange );
			else
				this.NotifyPropChange( GroupBoxPropertyIds.Appearance, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnTextChanged

		/// <summary>
		/// Sizes the header for the new caption.
		/// </summary>
		protected override void OnTextChanged( EventArgs e )
		{
			this.DirtyControlElement();

			base.OnTextChanged( e );
		}

		#endregion // OnTextChanged

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Passes null when no appearance has been set, so resolving never creates a holder
			// just by reading Appearance.
			StyleUtils.ResolveAppearance( this, this.HasAppearance ? this.Appearance : null,
				StyleUtils.Role.UltraGroupBox, RoleState.Normal, ref appData, ref flags );
		}

		internal void ResolveContentAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			StyleUtils.ResolveAppearance( this, null, StyleUtils.Role.UltraGroupBoxContentArea,
				RoleState.Normal, ref appData, ref flags );
		}

		internal void ResolveHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// The role state combines Normal or Disabled with Expanded, so an enabled, expanded
			// header resolves as Normal plus Expanded.
			RoleState state = this.Enabled ? RoleState.Normal : RoleState.Disabled;

			if ( this.IsExpanded )
				state |= RoleState.Expanded;

			StyleUtils.ResolveAppearance( this, this.HasHeaderAppearance ? this.HeaderAppearance : null,
				StyleUtils.GetSpecificRole( this, StyleUtils.Role.UltraGroupBoxHeader ), state, ref appData, ref flags );

			// A caption on the border leaves the border line visible beside it.
			if ( !this.HeaderSpansEntireContentArea
				&& ( flags & AppearancePropFlags.BackColor ) != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// This applies only when BackColor is still requested and neither the appearance
				// nor the style has set it. Clearing the flag marks BackColor as resolved to
				// transparent.
				appData.BackColor = Color.Transparent;
				flags &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion // ResolveAppearance

		#region ShouldHonorHeaderTextHAlign

		// The text alignment of the header appearance places the caption only in a header that spans the
		// content area; a caption on the border is placed by the caption alignment.
		internal bool ShouldHonorHeaderTextHAlign( ref AppearanceData appData )
		{
			// Returns false for an on-border caption even when TextHAlign is set, and false for a
			// bar header whose appearance leaves TextHAlign unset.
			return this.HeaderSpansEntireContentArea && appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign );
		}

		#endregion // ShouldHonorHeaderTextHAlign

		#endregion // Methods
	}

	#endregion // UltraGroupBox

	#region GroupBoxContentAreaBackgroundUIElement

	/// <summary>
	/// Draws the background of the content area of an <see cref="UltraGroupBox"/> inside its border.
	/// </summary>
	public class GroupBoxContentAreaBackgroundUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new <see cref="GroupBoxContentAreaBackgroundUIElement"/>.
		/// </summary>
		public GroupBoxContentAreaBackgroundUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Resolves the background from the content area role and the appearance of the group box
		/// (the content area element itself is drawn transparent).
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolves nothing unless the parent element is a GroupBoxContentAreaUIElement with a
			// group box.
			GroupBoxContentAreaUIElement contentArea = this.Parent as GroupBoxContentAreaUIElement;
			UltraGroupBox groupBox = contentArea != null ? contentArea.GroupBox : null;

			if ( groupBox == null )
				return;

			// The content-area role is resolved first, then the group box's own appearance, both
			// into the same appearance data.
			groupBox.ResolveContentAreaAppearance( ref appearance, ref requestedProps );
			groupBox.ResolveAppearance( ref appearance, ref requestedProps );

			// If neither source set BackColor and it is still requested, the control's BackColor
			// is used and the flag is cleared.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = groupBox.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
	}

	#endregion // GroupBoxContentAreaBackgroundUIElement
}
