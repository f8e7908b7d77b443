using System;
using System.Drawing;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// The top level UIElement for a 'UltraPrintPreviewControlBase'.
	/// </summary>
	public class UltraPrintPreviewControlUIElement : ControlUIElementBase
	{
		private Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement	vertScrollBarElement;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement	horzScrollBarElement;
		private PreviewPageAreaUIElement				pageAreaElement;
		private ScrollbarIntersectionUIElement			scrollBarIntersectionElement;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="control">PrintPreviewControlBase of which the ControlUIElement is being created.</param>
		public UltraPrintPreviewControlUIElement
			(UltraPrintPreviewControlBase control)
            : base((System.Windows.Forms.Control)control, (IUltraControl)control)
		{

		}

		#region Properties

		#region VerticalScrollBar

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement VerticalScrollBar
		{
			get
			{
				if (this.vertScrollBarElement == null)
				{
					this.vertScrollBarElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, this.PreviewControl.Metrics.VerticalScrollInfo);
				}

				return this.vertScrollBarElement;
			}
		}

		#endregion VerticalScrollBar

		#region HorizontalScrollBar

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement HorizontalScrollBar
		{
			get
			{
				if (this.horzScrollBarElement == null)
				{
					this.horzScrollBarElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement(this, this.PreviewControl.Metrics.HorizontalScrollInfo);
				}

				return this.horzScrollBarElement;
			}
		}

		#endregion HorizontalScrollBar

		#region PreviewControl

		private UltraPrintPreviewControlBase PreviewControl
		{
			get{ return this.Control as UltraPrintPreviewControlBase; }
		}

		#endregion PreviewControl

		#region PageAreaElement

		private PreviewPageAreaUIElement PageAreaElement
		{
			get
			{
				if (this.pageAreaElement == null)
				{
					this.pageAreaElement = new PreviewPageAreaUIElement(this);
				}

				return this.pageAreaElement;
			}
		}

		#endregion PageAreaElement

		#region ScrollBarIntersectionElement

		private ScrollbarIntersectionUIElement ScrollbarIntersectionElement
		{
			get
			{
				if (this.scrollBarIntersectionElement == null)
				{
					this.scrollBarIntersectionElement = new ScrollbarIntersectionUIElement(this);
				}

				return this.scrollBarIntersectionElement;
			}
		}

		#endregion ScrollBarIntersectionElement

		#region BorderStyle

		/// <summary>
		///  Object's border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                return this.PreviewControl.BorderStyleResolved;
			}

			set
			{
				this.PreviewControl.Settings.BorderStyle = value;
			}
		}

		#endregion BorderStyle

		#endregion Properties

		#region Base Class Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle usableRect = this.RectInsideBorders;
			UltraPrintPreviewControlBase previewControl = this.PreviewControl;

			this.ChildElements.Clear();

			bool vertBarVisible			= previewControl.IsVerticalScrollBarVisible;
			bool horzBarVisible			= previewControl.IsHorizontalScrollBarVisible;
			bool doBothBarsAreVisible	= vertBarVisible && horzBarVisible;

			int verbBarWidth	= previewControl.VerticalScrollBarWidth;
			int horzBarHeight	= previewControl.HorizontalScrollBarHeight;

			// position the vert scrollbar 
			//
			if ( vertBarVisible )
			{
				Rectangle vertScrollbarRect = new Rectangle(
					usableRect.Right - verbBarWidth, usableRect.Y,
					verbBarWidth, usableRect.Height - (doBothBarsAreVisible ? horzBarHeight : 0) );

                this.VerticalScrollBar.Rect = vertScrollbarRect;

				this.ChildElements.Add( this.VerticalScrollBar );

				if (doBothBarsAreVisible)
				{
					Rectangle scrollBarIntersectionRect = new Rectangle(
						usableRect.Right - verbBarWidth, usableRect.Bottom - horzBarHeight, 
						verbBarWidth, horzBarHeight );

					this.ScrollbarIntersectionElement.Rect = scrollBarIntersectionRect;
					this.ChildElements.Add( this.ScrollbarIntersectionElement );
				}

				usableRect.Width -= verbBarWidth;
			}

			// position the horz scrollbar
			//
			if ( horzBarVisible )
			{
				Rectangle horzScrollbarRect = new Rectangle(
					usableRect.Left, usableRect.Bottom - horzBarHeight, 
					usableRect.Width, horzBarHeight );

                this.HorizontalScrollBar.Rect = horzScrollbarRect;

				this.ChildElements.Add( this.HorizontalScrollBar );

				usableRect.Height -= horzBarHeight;
			}

			// the usable rect might have been shrunk if a scrollbar
			// was visible. Make sure it has a valid height & width
			//
			if ( usableRect.Width <= 0 ||
				usableRect.Height <= 0 )
			{
				// no room
				return;
			}

			// give page area the rest.
			//
			this.PageAreaElement.Rect = usableRect;
			this.ChildElements.Add( this.PageAreaElement );
		}

		#endregion PositionChildElements

		#region OnPreMouseDown

		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// try focusing the control
			//
			if ( !this.PreviewControl.IsDesignMode && 
				this.PreviewControl.CanFocus &&
				this.PreviewControl.CanSelect &&
				!this.PreviewControl.Focused && 
				this.PreviewControl.Settings.AcceptsFocus)
			{
				try
				{
                    if (Infragistics.Shared.DisposableObject.HasSamePublicKey(this.PreviewControl.GetType()))
						Infragistics.Win.Misc.Utilities.FocusControl(this.PreviewControl);
					else
						this.PreviewControl.Focus();
				}
				catch ( System.Security.SecurityException )
				{
				}
			}

            return false;
		}

		#endregion OnPreMouseDown

		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// We don't derive this object from UltraControlUIElement, so we need to do this explicitly.
			this.PreviewControl.ResolveMainElemAppearance( ref appearance, ref requestedProps );

			base.InitAppearance(ref appearance, ref requestedProps);

			// Use ControlDark as a hook so that the appearance
			// can customize or stick with the defaults. 
			// We should really be testing to see if the forecolor
			// was the default but the UIElements don't allow us to 
			// lookup an empty appearance from the contained elements.
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, 
				AppearancePropFlags.BorderColor3DBase) && 
				appearance.BackColor == System.Drawing.SystemColors.ControlDark )
			{
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion InitAppearance

		#region CurrentAppearanceState

		protected override long CurrentState 
		{ 
			get{ return this.Control is UltraPrintPreviewControl 
				  ? (long)((UltraPrintPreviewControl)this.Control).CurrentState
				  : this.Control is UltraPrintPreviewThumbnail
				  ? (long)((UltraPrintPreviewThumbnail)this.Control).CurrentState
				  : base.CurrentState; } 
		}

		#endregion CurrentAppearanceState

		#region KeyActionMappings

		/// <summary>
		/// This property needs to be overridden to return the KeyActionMapping
		/// collection for control. The collection returned is the resolved
		/// collection of the KeyActionMappings and any defaults.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{ 
			get
			{
				if ( this.Control is UltraPrintPreviewControl)
					return ((UltraPrintPreviewControl)this.Control).KeyActionMappings;
				if (this.Control is UltraPrintPreviewThumbnail)
					return ((UltraPrintPreviewThumbnail)this.Control).KeyActionMappings;
				return base.KeyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region PerformKeyAction

		/// <summary>
		/// This method is called to perform a specific notificaiton on the control.
		/// </summary>
		/// <param name="actionCode">The specific action to perform.</param>
		/// <param name="shiftKeyDown">Indicates if the shift key was down during the key stroke</param>
		/// <param name="ctlKeyDown">Indicates if the ctrl key was down during the key stroke</param>
		/// <returns>True if the action was canceled.</returns>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The default implementation of this method inspects the conrol's KeyActionMapping 
		/// collection to see if an action is mapped to a key for the control's current. This 
		/// method must then be overridden to perform custom processing of the specified action
		/// should there be application specific extensions of the standard actions.</para>
		/// </remarks>
		protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			if (this.Control is UltraPrintPreviewControl)
				return ((UltraPrintPreviewControl)this.Control).PerformAction((UltraPrintPreviewControlAction)actionCode);
			if (this.Control is UltraPrintPreviewThumbnail)
				return ((UltraPrintPreviewThumbnail)this.Control).PerformAction((UltraPrintPreviewThumbnailAction)actionCode);
			return base.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
		}

		#endregion PerformKeyAction

		public override  Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.Misc.StyleUtils.GetMainRole( this.PreviewControl );
			}
		}

		#endregion Base Class Overrides
	}
}
