using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.CommonControls
{
	#region AutoScrollContainerPanel

	/// <summary>
	/// A scrolling panel that holds the child controls of an Infragistics control (its <see cref="Owner"/>). While
	/// the owner draws its own scroll bars (it has a scroll bar look), the panel hides the native scroll bars and
	/// keeps the owner's scroll bar elements in step with its scroll position.
	/// </summary>
	internal class AutoScrollContainerPanel : Panel, IAutoScrollContainerPanelUnsafe
	{
		#region Member Variables

		private IAutoScrollControl owner;
		private AutoScrollContainerPanelUnsafeHelper helper;
		private ScrollBarInfo horizontalScrollBarInfo;
		private ScrollBarInfo verticalScrollBarInfo;
		private bool dirtyOnNextScrollMessage;

		#endregion // Member Variables

		#region Constructor

		internal AutoScrollContainerPanel( IAutoScrollControl owner )
		{
			this.owner = owner;
			this.helper = new AutoScrollContainerPanelUnsafeHelper( this, this );
		}

		#endregion // Constructor

		#region Properties

		#region CreateParams

		/// <summary>
		/// Leaves the native scroll bar styles out while the owner draws the scroll bars.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				if ( this.ShouldInterceptAdjustFormScrollbars )
					this.helper.UpdateCreateParams( cp );

				return cp;
			}
		}

		#endregion // CreateParams

		#region DirtyOnNextScrollMessage

		internal bool DirtyOnNextScrollMessage
		{
			get { return this.dirtyOnNextScrollMessage; }
			set { this.dirtyOnNextScrollMessage = value; }
		}

		#endregion // DirtyOnNextScrollMessage

		#region HScrollInternal / VScrollInternal

		internal bool HScrollInternal
		{
			get { return this.HScroll; }
			set { this.HScroll = value; }
		}

		internal bool VScrollInternal
		{
			get { return this.VScroll; }
			set { this.VScroll = value; }
		}

		#endregion // HScrollInternal / VScrollInternal

		#region InternalDesignMode

		internal bool InternalDesignMode
		{
			get { return this.DesignMode || ( this.owner.Control.Site != null && this.owner.Control.Site.DesignMode ); }
		}

		#endregion // InternalDesignMode

		#region IsHorizontalScrollbarVisible / IsVerticalScrollbarVisible

		internal bool IsHorizontalScrollbarVisible
		{
			get { return this.AutoScroll && this.HScroll; }
		}

		internal bool IsVerticalScrollbarVisible
		{
			get { return this.AutoScroll && this.VScroll; }
		}

		#endregion // IsHorizontalScrollbarVisible / IsVerticalScrollbarVisible

		#region Owner

		internal IAutoScrollControl Owner
		{
			get { return this.owner; }
		}

		#endregion // Owner

		#region ShouldInterceptAdjustFormScrollbars

		// The owner draws the scroll bars of the panel when it scrolls and has a scroll bar look.
		internal bool ShouldInterceptAdjustFormScrollbars
		{
			get { return this.AutoScroll && this.owner.HasScrollBarLook && !this.InternalDesignMode; }
		}

		#endregion // ShouldInterceptAdjustFormScrollbars

		#endregion // Properties

		#region Methods

		#region AdjustFormScrollbars

		/// <summary>
		/// Adjusts the scroll range through the helper, which keeps the owner's scroll bars in step.
		/// </summary>
		protected override void AdjustFormScrollbars( bool displayScrollbars )
		{
			this.helper.AdjustFormScrollbars( displayScrollbars );
		}

		#endregion // AdjustFormScrollbars

		#region DirtyOwnerElement

		internal void DirtyOwnerElement()
		{
			this.owner.DirtyControlElement();
		}

		#endregion // DirtyOwnerElement

		#region GetHorizontalScrollbarInfo / GetVerticalScrollbarInfo

		// The scroll bar of the owner for the horizontal scroll range of the panel, with its current values.
		internal ScrollBarInfo GetHorizontalScrollbarInfo()
		{
			if ( this.horizontalScrollBarInfo == null )
			{
				this.horizontalScrollBarInfo = new ScrollBarInfo( this.owner.Control, Orientation.Horizontal, null );
				this.horizontalScrollBarInfo.Scroll += new ScrollEventHandler( this.OnHorizontalScroll );
			}

			this.horizontalScrollBarInfo.ScrollBarLook = this.owner.ScrollBarLook;
			this.helper.InitializeScrollInfo( false, this.horizontalScrollBarInfo );

			return this.horizontalScrollBarInfo;
		}

		// The scroll bar of the owner for the vertical scroll range of the panel, with its current values.
		internal ScrollBarInfo GetVerticalScrollbarInfo()
		{
			if ( this.verticalScrollBarInfo == null )
			{
				this.verticalScrollBarInfo = new ScrollBarInfo( this.owner.Control, Orientation.Vertical, null );
				this.verticalScrollBarInfo.Scroll += new ScrollEventHandler( this.OnVerticalScroll );
			}

			this.verticalScrollBarInfo.ScrollBarLook = this.owner.ScrollBarLook;
			this.helper.InitializeScrollInfo( true, this.verticalScrollBarInfo );

			return this.verticalScrollBarInfo;
		}

		private void OnHorizontalScroll( object sender, ScrollEventArgs e )
		{
			this.helper.UpdateScrollInfo( e, false, this.horizontalScrollBarInfo );
		}

		private void OnVerticalScroll( object sender, ScrollEventArgs e )
		{
			this.helper.UpdateScrollInfo( e, true, this.verticalScrollBarInfo );
		}

		#endregion // GetHorizontalScrollbarInfo / GetVerticalScrollbarInfo

		#region ScrollToControl

		/// <summary>
		/// Scrolls a control into view through the helper, which redraws the owner's scroll bars.
		/// </summary>
		protected override Point ScrollToControl( Control activeControl )
		{
			return this.helper.ScrollToControl( activeControl );
		}

		#endregion // ScrollToControl

		#region WndProc

		/// <summary>
		/// While the owner draws the scroll bars, the scroll and frame messages go through the helper.
		/// </summary>
		protected override void WndProc( ref Message m )
		{
			if ( this.ShouldInterceptAdjustFormScrollbars )
				this.helper.WndProc( ref m );
			else
				base.WndProc( ref m );
		}

		#endregion // WndProc

		#endregion // Methods

		#region IAutoScrollContainerPanelUnsafe

		void IAutoScrollContainerPanelUnsafe.InternalAdjustFormScrollbars( bool enable )
		{
			base.AdjustFormScrollbars( enable );
		}

		Point IAutoScrollContainerPanelUnsafe.InternalScrollToControl( Control activeControl )
		{
			return base.ScrollToControl( activeControl );
		}

		void IAutoScrollContainerPanelUnsafe.InternalWndProc( ref Message m )
		{
			base.WndProc( ref m );
		}

		#endregion // IAutoScrollContainerPanelUnsafe
	}

	#endregion // AutoScrollContainerPanel

	#region HorizontalScrollBarUIElement

	/// <summary>
	/// The horizontal scroll bar an <see cref="AutoScrollControlUIElement"/> draws for its container panel.
	/// </summary>
	public class HorizontalScrollBarUIElement : ScrollBarUIElement
	{
		/// <summary>
		/// Initializes the scroll bar on the scroll information of the panel.
		/// </summary>
		public HorizontalScrollBarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}

		internal void Initialize( ScrollBarInfo scrollInfo )
		{
			this.Reset( scrollInfo );
		}
	}

	#endregion // HorizontalScrollBarUIElement

	#region VeritcalScrollBarUIElement

	/// <summary>
	/// The vertical scroll bar an <see cref="AutoScrollControlUIElement"/> draws for its container panel.
	/// </summary>
	public class VeritcalScrollBarUIElement : ScrollBarUIElement
	{
		/// <summary>
		/// Initializes the scroll bar on the scroll information of the panel.
		/// </summary>
		public VeritcalScrollBarUIElement( UIElement parent, ScrollBarInfo scrollInfo ) : base( parent, scrollInfo )
		{
		}

		internal void Initialize( ScrollBarInfo scrollInfo )
		{
			this.Reset( scrollInfo );
		}
	}

	#endregion // VeritcalScrollBarUIElement
}
