using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// UI element representing a panel in an UltraStatusBar.
	/// </summary>
	public class PanelUIElement : AdjustableUIElement
	{
		/// <summary>
		/// Default tab stops used by the TextUIElement.
		/// </summary>
		private static readonly float[] DefaultTabStops = new float[] { 20, 20, 20 };

		private ImageAndTextUIElement	imageAndtextElement;
		private MouseEventArgs			lastMouseDown;
		private int						lastDelta = -1;

		/// <summary>
		/// Initializes a new instance of <see cref="PanelUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="panel">The UltraStatusPanel associated with the element.</param>
		public PanelUIElement(UIElement parent, UltraStatusPanel panel)
			: base(parent, true, false)
		{
			if (panel == null) 
				throw new ArgumentNullException();

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Gets the UltraStatusPanel assocaited with this element.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.PrimaryContext as UltraStatusPanel; }
		}

		/// <summary>
		/// Gets the UltraStatusBar associated with this UIElement.
		/// </summary>
		private UltraStatusBar UltraStatusBar
		{
			get { return this.Control as UltraStatusBar; }
		}

		/// <summary>
		/// Gets the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Panel.BorderStyleResolved; }
		}

		/// <summary>
		/// Gets the ImageAndTextUIElement that is used to display text.
		/// </summary>
		private ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if(this.imageAndtextElement == null || this.imageAndtextElement.Disposed)
					this.imageAndtextElement = new ImageAndTextUIElement(this.UltraStatusBar, this);
				else
					this.imageAndtextElement.InitProvider( this.UltraStatusBar );


				return this.imageAndtextElement;
			}
		}

		/// <summary>
		/// Indicates whether the element needs to be notified of mouse hovering.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates whether children should be clipped to the envlope of this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the element is enabled.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// To prevent an element from being enabled, override this method and return false in
		/// situations where the element should be disabled.
		/// </para>
		/// </remarks>
		/// <returns>True if the element is enabled.</returns>
		public override bool Enabled
		{
			get
			{
				UltraStatusPanel panel = this.Panel;
				if (panel != null && !panel.Disposed && panel.Enabled == false)
					return false;
				return base.Enabled;
			}
		}

		/// <summary>
		/// Overridden. Returns whether the element is accessible using the AccessibleObject, AccessibilityObject, etc.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the AccessibleObject for the UIElement.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get { return this.Panel.AccessibilityObject; }
		}


		#region UIRole
		/// <summary>
		/// Overridden. Gets the UIRole associated with this UIElement.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				return this.Panel.UIRole; 
			}
		}
		#endregion //UIRole

		/// <summary>
		/// Updates the underlying panel.
		/// </summary>
		/// <param name="panel">The UltraStatusPanel associated with the element.</param>
		protected internal void Initialize(UltraStatusPanel panel)
		{
			if (panel == null)
				throw new ArgumentNullException();

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Can be overridden by derived elements in order to draw themed backgrounds.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure that contains information about the element and about what is being drawn.</param>
		/// <returns>True if the theme was drawn.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			if (this.UltraStatusBar != null && this.UltraStatusBar.ViewStyleResolved != ViewStyle.Standard)
				return false;

			return XPThemes.StatusBar.DrawStatusBarItem(ThemedStatusBar.StatusBarItem.Pane, ref drawParams, this.Rect, drawParams.InvalidRect);
		}

		/// <summary>
		/// Resolves the appearance that will be used to draw the element.
		/// </summary>
		/// <param name="appearance">AppearanceData structure into which the element should resolve it's appearance based on the requestedProps.</param>
		/// <param name="requestedProps"> An AppearancePropFlags indicating which appearance properties the element is requesting.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.Panel == null)
				return;

			this.Panel.ResolveAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Positions one or more child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			UltraStatusPanel panel = this.Panel;
			if(panel == null || panel.Disposed)
				return;

			Size size = panel.Padding;
			rect.Inflate(-size.Width, -panel.Padding.Height);

			UIElementsCollection old = this.childElementsCollection;

			this.childElementsCollection = null;

			switch (panel.Style)
			{
				case PanelStyle.ControlContainer:
      
					if (panel.Control != null)
						panel.Control.Bounds = rect;

					break;
				case PanelStyle.Button:

      
					PanelButtonUIElement buttonElem = ExtractExistingElement(old, typeof(PanelButtonUIElement), true) as PanelButtonUIElement;

					if(buttonElem == null)
						buttonElem = new PanelButtonUIElement( this.UltraStatusBar, this );

					buttonElem.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
					buttonElem.ButtonType = UIElementButtonType.PushButton;
					buttonElem.Style = this.UltraStatusBar.ButtonStyleButtonPanel;


					buttonElem.Rect = rect;
					this.ChildElements.Add(buttonElem);

					break;
				case PanelStyle.StateButton:

					PanelButtonUIElement stateButtonElem = ExtractExistingElement(old, typeof(PanelButtonUIElement), true) as PanelButtonUIElement;

					if(stateButtonElem == null)
						stateButtonElem = new PanelButtonUIElement( this.UltraStatusBar, this);

					stateButtonElem.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
					stateButtonElem.ButtonType = UIElementButtonType.Toggle;
					stateButtonElem.Style = this.UltraStatusBar.ButtonStyleStateButtonPanel;


					stateButtonElem.InitializeCheckState(panel.Checked);
					stateButtonElem.Rect = rect;
					this.ChildElements.Add(stateButtonElem);
					break;
				case PanelStyle.CharacterPosition:
				case PanelStyle.CursorPosition:
					this.ImageAndTextElement.Rect = rect;
					this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
					this.ImageAndTextElement.TextElement.FirstTabOffset = 20;
					this.ImageAndTextElement.TextElement.TabStops = DefaultTabStops;
					this.ChildElements.Add(this.ImageAndTextElement);
					break;
				case PanelStyle.AutoStatusText:
				case PanelStyle.Date:
				case PanelStyle.Text:
				case PanelStyle.Time:
				case PanelStyle.KeyState:
					this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
					this.ImageAndTextElement.Rect = rect;
					this.ImageAndTextElement.TextElement.FirstTabOffset = -1;
					this.ChildElements.Add(this.ImageAndTextElement);
					break;
				case PanelStyle.Progress:

					ProgressBarUIElement progress = ExtractExistingElement(old, typeof (ProgressBarUIElement), true) as ProgressBarUIElement;

					if (progress == null)
						progress = new ProgressBarUIElement(this, panel.ProgressBarInfo);
					else
						progress.Initialize(panel.ProgressBarInfo);
					
					progress.Rect = rect;
					
					this.ChildElements.Add(progress);
					break;
				case PanelStyle.Marquee:
					if (panel.MarqueeInfo.IsItemVisible)
					{
						this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
						this.ImageAndTextElement.Rect = panel.MarqueeInfo.GetDisplayRectangle(rect);
						this.ChildElements.Add(this.ImageAndTextElement);
					}
					break;
				case PanelStyle.MDIList:

					this.AddMDIButtons(old, rect);

					break;
			}
		}

		/// <summary>
		/// Adds the child UIElements for MDIList-style panels.
		/// </summary>
		private void AddMDIButtons(UIElementsCollection oldElements, Rectangle workRect)
		{
			if (workRect.Width <= 0)
				return;

			Form form = null;

			UltraStatusPanel panel = this.Panel;
			if( panel != null && panel.Control is Form )
				form = panel.Control as Form;
			else
				form = this.UltraStatusBar.ParentForm;

			if (form == null)
				return;

			if (!form.IsMdiContainer)
				return;

			Form[] children = form.MdiChildren;

			if (children == null || children.Length < 1)
				return;

			int count = 0;
			foreach (Form child in children)
			{
				if (child.Visible)
					count++;
			}

			if (count < 1)
				return;

			int width = workRect.Width / count;
			int widthUsed = width == 0 ? workRect.Width : workRect.Width % ( width * count );

			if (width > 100)
			{
				width = 100;
				widthUsed = 0;
			}

			Form activeForm = form.ActiveMdiChild;
			UltraStatusBar statusBar = this.UltraStatusBar;
			foreach (Form child in children)
			{
				if (child.Visible)
				{
					MDIButtonUIElement buttonElem = ExtractExistingElement(oldElements, typeof (MDIButtonUIElement), true) as MDIButtonUIElement;

					if (buttonElem == null)
						buttonElem = new MDIButtonUIElement(activeForm == child, statusBar, this);
					else
						buttonElem.InitializeCheckState(activeForm == child);

					buttonElem.Form = child;
					buttonElem.ImageAndTextElement.TextElement.TrackCharactersRendered = true;

					// make sure that all pixels in the rect are used by distributing
					// leftovers. This number, if non-zero, represents the number of
					// buttons that should be given one extra pixel on their right.
					//
					if (widthUsed > 0)
					{
						buttonElem.Rect = new Rectangle(workRect.Left, workRect.Top, width + 1, workRect.Height);
						widthUsed--;

						workRect.X += width + 1;
						workRect.Width -= width + 1;
					}
					else
					{
						buttonElem.Rect = new Rectangle(workRect.Left, workRect.Top, width, workRect.Height);

						workRect.X += width;
						workRect.Width -= width;
					}

					this.ChildElements.Add(buttonElem);

					if (workRect.Width <= 0)
						break;
				}
			}
		}

		/// <summary>
		/// This method should be overridden by elements that have a tooltip.
		/// </summary>
		protected override void OnMouseHover()
		{	
			base.OnMouseHover();
			this.UltraStatusBar.DisplayPanelToolTip(this.Panel);
		}

		/// <summary>
		/// This method should be overridden by elements that have a tooltip or a highlight.
		/// </summary>
		protected override void OnMouseLeave()
		{
			this.UltraStatusBar.HidePanelToolTip();
			base.OnMouseLeave();
		}

		/// <summary>
		/// Called when a double click has been received on the element.
		/// </summary>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if (statusBar == null || panel == null) 
				return;

			if (adjustableArea && this.Adjustable)
			{
				CancelablePanelEventArgs auto = new CancelablePanelEventArgs(panel);

				statusBar.FireEvent(StatusBarEventIds.BeforeAutoSizePanel, auto);

				if (!auto.Cancel)
				{
					panel.Width = panel.AutoSizeWidth;
					statusBar.FireEvent(StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs(panel));
				}
			}
			else
			{
				panel.ShowCaretPositionDialog();
			}

			if (this.lastMouseDown != null)
				statusBar.FireEvent(
					StatusBarEventIds.PanelDoubleClick, 
					new PanelClickEventArgs(panel, lastMouseDown.Button, lastMouseDown.Clicks, lastMouseDown.X, lastMouseDown.Y));
		}

		/// <summary>
		/// Called from OnMouseDown to determine if the element can go into an adjust mode based on where the mouse 
		/// was clicked in the element.
		/// </summary>
		protected override bool CanStartAdjustment(MouseEventArgs e)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if (statusBar == null || panel == null)
				return false;

			CancelablePanelEventArgs args = new CancelablePanelEventArgs(panel);

			statusBar.FireEvent(StatusBarEventIds.BeforeDragResize, args);

			return !args.Cancel;
		}

		/// <summary>
		/// Indicates whether the resize mode is enabled.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				if (this.UltraStatusBar.ResizeStyle == ResizeStyle.None)
					return false;

				UltraStatusPanel panel = this.Panel;

				if (null == panel)
					return false;

				return this.Panel.SizingMode == PanelSizingMode.Adjustable;
			}
		}

		/// <summary>
		/// Returns the max adjustment ranges for the element. Values returned in the UIElementAdjustmentRangeParams
		/// are relative values in that all positive values indicate to an element that is either to the right or below
		/// the element, and all negative values indicate to an element that is either the left or above the element. 
		/// </summary>
		/// <param name="point">Point where the mouse was clicked on the element.</param>
		/// <param name="range">Receives the adjustment ranges.</param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			base.GetAdjustmentRange(point, out range);
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;
			range.maxDeltaLeft = -(this.Rect.Width - this.Panel.MinWidth);
			range.maxDeltaRight -= range.leftRightAdjustmentBar.Width;
		}

		/// <summary>
		/// Sets the size of the element base on the delta x and y movement of the mouse.
		/// </summary>
		/// <param name="delta">The mouse movement.</param>
		public override void ApplyAdjustment(Point delta)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if (statusBar == null || panel == null)
				return;

			if (statusBar.ResizeStyle != ResizeStyle.Immediate)
				panel.Width += delta.X;

			PanelEventArgs args = new PanelEventArgs(panel);

			statusBar.FireEvent(StatusBarEventIds.AfterDragResize, args);

			if (statusBar.ResizeStyle == ResizeStyle.Immediate)
				return;

			base.ApplyAdjustment(delta);
		}

		/// <summary>
		/// Returns the cursor for an adjustable point.
		/// </summary>
		public override Cursor GetAdjustableCursor(Point point)
		{
			return Cursors.VSplit;
		}

		/// <summary>
		/// Called by virtual method OnElementAdjustment for each processed WM_MOUSEMOVE message that adjustable element 
		/// won't necessarily respond to and that for elements that respond to these messages with premade points may not 
		/// be the same amount as the last point returned.
		/// </summary>
		/// <param name="newDeltaX">New X delta.</param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			base.OnNewDeltaX(newDeltaX);

			if (this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred)
				return;

			if (newDeltaX == this.lastDelta)
				return;

			if (this.lastDelta == -1)
				this.Panel.Width += newDeltaX;
			else
				this.Panel.Width += newDeltaX - this.lastDelta;

			this.lastDelta = newDeltaX;

			this.Parent.DirtyChildElements();
			this.Control.Update();
		}

		/// <summary>
		/// Indicates whether the adjustment bar is drawn while sizing.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get		
			{
				return this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred;
			}
		}

		/// <summary>
		/// Called just before the element enters in element adjustment mode.
		/// </summary>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
			this.lastDelta = -1;

			base.OnElementAdjustmentStart(isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);
		}

		/// <summary>
		/// Notifies the element that a mouse down has occurred on it. The element should return true if it processed the event 
		/// and doesn't want any further processing done on it.
		/// </summary>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastMouseDown = e;
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Notifies the element that a click has occurred on it. 
		/// </summary>
		protected override void OnClick()
		{
			UltraStatusBar statusBar = this.UltraStatusBar;

			if (statusBar != null && this.lastMouseDown != null)
				statusBar.FireEvent(
						StatusBarEventIds.PanelClick, 
						new PanelClickEventArgs(this.Panel, lastMouseDown.Button, lastMouseDown.Clicks, lastMouseDown.X, lastMouseDown.Y));

			base.OnClick();

		}
	}
}
