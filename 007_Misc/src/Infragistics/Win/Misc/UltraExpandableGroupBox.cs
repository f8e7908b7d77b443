using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraExpandableGroupBox

	/// <summary>
	/// A group box whose content area collapses to its header and expands again, by a click on its
	/// header or its expansion indicator, or through <see cref="Expanded"/>.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraExpandableGroupBox : UltraGroupBox
	{
		#region Member Variables

		private bool expanded = true;
		private int expandedExtent;
		private GroupBoxExpansionIndicator expansionIndicator = GroupBoxExpansionIndicator.Default;
		private GroupBoxHeaderClickAction headerClickAction = GroupBoxHeaderClickAction.Default;
		private bool showFocus = true;
		private Image expandedIndicatorImage;
		private Image collapsedIndicatorImage;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraExpandableGroupBox"/>; it takes the focus so that its header can be toggled.
		/// </summary>
		public UltraExpandableGroupBox()
		{
			this.SetStyle( ControlStyles.Selectable, true );
			this.TabStop = true;
		}

		#endregion // Constructor

		#region Properties

		#region Expanded

		/// <summary>
		/// Returns or sets whether the content area is shown; a collapsed group box shrinks to its header.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraExpandableGroupBox_P_Expanded" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if ( this.expanded == value )
					return;

				bool horizontal = this.HeaderIsHorizontal;
				int nonClient = horizontal ? this.Height - this.ClientSize.Height : this.Width - this.ClientSize.Width;

				if ( !value )
				{
					this.expandedExtent = horizontal ? this.Height : this.Width;

					UltraGroupBoxUIElement element = this.UIElement;
					element.Rect = this.ClientRectangle;
					element.VerifyChildElements();

					Rectangle header = element.Header.Rect;
					int extent = ( horizontal ? header.Height : header.Width ) + this.BorderWidth * 2 + nonClient;

					this.expanded = false;

					if ( horizontal )
						this.Height = extent;
					else
						this.Width = extent;
				}
				else
				{
					this.expanded = true;

					if ( this.expandedExtent > 0 )
					{
						if ( horizontal )
							this.Height = this.expandedExtent;
						else
							this.Width = this.expandedExtent;
					}
				}

				foreach ( Control child in this.Controls )
					child.Visible = this.expanded;

				this.NotifyPropChange( GroupBoxPropertyIds.Expanded );
			}
		}

		internal override bool IsExpanded
		{
			get { return this.expanded; }
		}

		#endregion // Expanded

		#region ExpansionIndicator

		/// <summary>
		/// Returns or sets on which end of the header the expansion indicator is shown, or that none is shown.
		/// </summary>
		[DefaultValue( GroupBoxExpansionIndicator.Default )]
		[LocalizedDescription( "LD_UltraExpandableGroupBox_P_ExpansionIndicator" )]
		[LocalizedCategory( "LC_Appearance" )]
		public GroupBoxExpansionIndicator ExpansionIndicator
		{
			get { return this.expansionIndicator; }
			set
			{
				if ( this.expansionIndicator != value )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxExpansionIndicator ), value );

					this.expansionIndicator = value;
					this.NotifyPropChange( GroupBoxPropertyIds.ExpansionIndicator );
				}
			}
		}

		internal GroupBoxExpansionIndicator ExpansionIndicatorResolved
		{
			get
			{
				return (GroupBoxExpansionIndicator)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.GroupBoxExpansionIndicator,
					this.expansionIndicator, GroupBoxExpansionIndicator.Default, GroupBoxExpansionIndicator.Near );
			}
		}

		internal override bool HasExpansionIndicator
		{
			get { return this.ExpansionIndicatorResolved != GroupBoxExpansionIndicator.None; }
		}

		#endregion // ExpansionIndicator

		#region ExpansionIndicatorImage

		// The image of the application style for the current state, if it names one.
		private Image CustomExpansionIndicatorImage
		{
			get
			{
				StyleUtils.CachedProperty prop = this.expanded
					? StyleUtils.CachedProperty.ExpansionIndicatorExpanded
					: StyleUtils.CachedProperty.ExpansionIndicatorCollapsed;

				return StyleUtils.CachePropertyValue( this, prop, null, null, null ) as Image;
			}
		}

		internal bool ExpansionIndicatorImageIsCustom
		{
			get { return this.CustomExpansionIndicatorImage != null; }
		}

		internal bool ExpansionIndicatorUsesEmbeddedChevronBitmap
		{
			get
			{
				switch ( this.ViewStyleResolved )
				{
					case GroupBoxViewStyle.Office2003:
					case GroupBoxViewStyle.VisualStudio2005:
					case GroupBoxViewStyle.Office2007:
						return !this.ExpansionIndicatorImageIsCustom;
					default:
						return false;
				}
			}
		}

		// The custom image, else a black on white glyph (the header maps black to the caption color and
		// white to transparent): a chevron in the bar view styles, a plus or minus box otherwise.
		internal Image ExpansionIndicatorImage
		{
			get
			{
				Image custom = this.CustomExpansionIndicatorImage;

				if ( custom != null )
					return custom;

				if ( this.expanded )
				{
					if ( this.expandedIndicatorImage == null )
						this.expandedIndicatorImage = this.CreateIndicatorGlyph( true );

					return this.expandedIndicatorImage;
				}

				if ( this.collapsedIndicatorImage == null )
					this.collapsedIndicatorImage = this.CreateIndicatorGlyph( false );

				return this.collapsedIndicatorImage;
			}
		}

		#endregion // ExpansionIndicatorImage

		#region HasCaptionText

		internal bool HasCaptionText
		{
			get { return !string.IsNullOrEmpty( this.Text ); }
		}

		#endregion // HasCaptionText

		#region HeaderClickAction

		/// <summary>
		/// Returns or sets what a click on the header does.
		/// </summary>
		[DefaultValue( GroupBoxHeaderClickAction.Default )]
		[LocalizedDescription( "LD_UltraExpandableGroupBox_P_HeaderClickAction" )]
		[LocalizedCategory( "LC_Behavior" )]
		public GroupBoxHeaderClickAction HeaderClickAction
		{
			get { return this.headerClickAction; }
			set
			{
				if ( this.headerClickAction != value )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( GroupBoxHeaderClickAction ), value );

					this.headerClickAction = value;
					this.NotifyPropChange( GroupBoxPropertyIds.HeaderClickAction );
				}
			}
		}

		internal GroupBoxHeaderClickAction HeaderClickActionResolved
		{
			get
			{
				return this.headerClickAction == GroupBoxHeaderClickAction.Default
					? GroupBoxHeaderClickAction.ToggleExpansion
					: this.headerClickAction;
			}
		}

		#endregion // HeaderClickAction

		#region ShowFocus

		/// <summary>
		/// Returns or sets whether the expansion indicator shows a focus rectangle while the group box has the focus.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "LD_UltraExpandableGroupBox_P_ShowFocus" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool ShowFocus
		{
			get { return this.showFocus; }
			set
			{
				if ( this.showFocus != value )
				{
					this.showFocus = value;
					this.NotifyPropChange( GroupBoxPropertyIds.ShowFocus );
				}
			}
		}

		#endregion // ShowFocus

		#region UseHotTrackingResolved

		internal bool UseHotTrackingResolved
		{
			get
			{
				DefaultableBoolean value = (DefaultableBoolean)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.UseHotTracking,
					DefaultableBoolean.Default, DefaultableBoolean.Default, DefaultableBoolean.True );

				return value != DefaultableBoolean.False;
			}
		}

		#endregion // UseHotTrackingResolved

		#endregion // Properties

		#region Methods

		#region CreateIndicatorGlyph

		private Image CreateIndicatorGlyph( bool expandedState )
		{
			Size size = this.ExpansionIndicatorSize;
			Bitmap bitmap = new Bitmap( size.Width - 6, size.Height - 6 );

			using ( Graphics g = Graphics.FromImage( bitmap ) )
			{
				g.Clear( Color.White );

				int w = bitmap.Width - 1;
				int h = bitmap.Height - 1;
				int midX = w / 2;
				int midY = h / 2;

				if ( this.ExpansionIndicatorUsesEmbeddedChevronBitmap )
				{
					// two chevrons pointing up when expanded, down when collapsed
					for ( int offset = 0; offset <= 4; offset += 4 )
					{
						int tipY = expandedState ? offset + 1 : h - 1 - offset;
						int wingY = expandedState ? tipY + 2 : tipY - 2;

						g.DrawLine( Pens.Black, midX - 3, wingY, midX, tipY );
						g.DrawLine( Pens.Black, midX, tipY, midX + 3, wingY );
					}
				}
				else
				{
					g.DrawRectangle( Pens.Black, 0, 0, w, h );
					g.DrawLine( Pens.Black, 2, midY, w - 2, midY );

					if ( !expandedState )
						g.DrawLine( Pens.Black, midX, 2, midX, h - 2 );
				}
			}

			return bitmap;
		}

		#endregion // CreateIndicatorGlyph

		#region Dispose

		/// <summary>
		/// Releases the glyphs of the expansion indicator.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.expandedIndicatorImage != null )
					this.expandedIndicatorImage.Dispose();

				if ( this.collapsedIndicatorImage != null )
					this.collapsedIndicatorImage.Dispose();

				this.expandedIndicatorImage = null;
				this.collapsedIndicatorImage = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region GiveFocus

		// Moves the focus to the group box; a click on the header toggles it only when it could take the focus.
		internal bool GiveFocus()
		{
			if ( !this.ContainsFocus && this.CanFocus )
				this.Focus();

			return this.ContainsFocus;
		}

		#endregion // GiveFocus

		#endregion // Methods
	}

	#endregion // UltraExpandableGroupBox
}
