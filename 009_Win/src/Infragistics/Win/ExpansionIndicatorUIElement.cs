#region Using directives

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
#endregion

namespace Infragistics.Win
{
	/// <summary>
	/// A ExpansionIndicatorUIElement.
	/// </summary>
	/// <remarks>
	/// <para class="body">This element is an interactive element that is used to 
	/// expand and collapse an associated element or group of elements. As a UIElement
	/// this element is fully participant in all standard api and object model operations 
	/// provided by UIElementsCollection objects and the UIElement classes. It is a good idea 
	/// to familarize one's self with those classes for a fuller understanding of the api and 
	/// methods of accessing this element.</para>
	/// </remarks>
	public class ExpansionIndicatorUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// The preferred size of the indicator.
		/// </summary>
		public const int PreferredIndicatorSize = 9;

		#endregion Constants

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ExpansionIndicatorUIElement"/>
		/// </summary>
        public ExpansionIndicatorUIElement(UIElement parent) : base(parent)
		{}
		#endregion Constructor
        
		#region IsOpen
        /// <summary>
        /// Determines if the indicator is open or closed.
        /// </summary>
		public virtual bool IsOpen 
		{
			get 
			{
				return isOpen;
			}
			
		}
		#endregion
		
		#region Toggle
		/// <summary>
		/// Called when the mouse clicked occurs on the <see cref="ExpansionIndicatorUIElement"/>.
		/// </summary>
		protected virtual void Toggle()
		{
		}
		#endregion Toggle

		#region CanExpand
		/// <summary>
		/// Determines if the <see cref="ExpansionIndicatorUIElement"/> can be expanded or collapsed.
		/// </summary>
		protected virtual bool  CanExpand 
		{
			get
			{
				return true;
			}
		}
		#endregion CanExpand
		
		#region Overridden Methods
		/// <summary>
		/// Prevent borders being drawn if an image is set.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// Get the image
			Image image = drawParams.AppearanceData.GetImage(null);

			// bail out if we have an image
            if ( image != null )
				return;

			base.DrawBorders( ref drawParams );
		}


		/// <summary>
		/// Called to draw the image portion of the UIElement
		/// </summary>
		/// <param name="drawParams">An object that encapsulates parameters for drawing UIElements</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			// Get the image
			Image image = drawParams.AppearanceData.GetImage(null);
			if ( image != null )
				// Draw the image. We can't just set it since the ExpandIndicator is
				// a borderstyle instead of an image.
				drawParams.DrawImage( image, this.Rect, false, (ImageAttributes)null );
		}


		/// <summary>
		/// Called to draw the themed portion of the <see cref="ExpansionIndicatorUIElement"/>.
		/// </summary>
		/// <param name="drawParams">An object that encapsulates parameters for drawing UIElements</param>
		/// <returns>True if the element was drawn. False if the element was not handled by theme and should be drawn by the caller</returns>
		/// <remarks>
		/// <para class="body">The drawing operation will be clipped to the required region for this element as well 
		/// as to the required area to be rendered (&lt;see member=&quot;UIElementDrawParams.InvalidRect&quot;/&gt;). Note that &lt;see member=&quot;UIElementDrawParams.DrawBackColor&quot;/&gt; 
		/// can also be used to fill the region clipped to the required region. </para>
		/// </remarks>
		protected override bool  DrawTheme(ref UIElementDrawParams drawParams)
		{
			Rectangle drawParamsR = Rect;

			// Get the image
			Image image = drawParams.AppearanceData.GetImage(null);

			// bail out if we have an image
			if ( image != null )
				return false;

			return XPThemes.TreeView.DrawExpansionIndicator( this.IsOpen, ref drawParams, drawParamsR, drawParams.InvalidRect );
		}

		/// <summary>
		/// Called to draw the foreground text and image portion of the <see cref="ExpansionIndicatorUIElement"/>.
		/// </summary>
		/// <param name="drawParams">An object that encapsulates parameters for drawing UIElements</param>
		/// <remarks>
		/// <para class="body">The drawing operation will be clipped to the required region for this element as well 
		/// as to the required area to be rendered (&lt;see member=&quot;UIElementDrawParams.InvalidRect&quot;/&gt;). Note that &lt;see member=&quot;UIElementDrawParams.DrawBackColor&quot;/&gt; 
		/// can also be used to fill the region clipped to the required region. </para>
		/// </remarks>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Get the image
			Image image = drawParams.AppearanceData.GetImage(null);

			// bail out if we have an image
			if ( image != null )
				return;

			// make rectangle that but a 1 pixel border inside of content area
			Rectangle r = this.RectInsideBorders;
			r.Inflate( -1, -1 );

			// get forecolor based on enabled state
			Color color = drawParams.AppearanceData.GetForeColor( this.Enabled );

			// create a pen from out draw cache using the forecolor to be used for drawing the cross or plus
			Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, color );

			// get the graphics
			Graphics graphics = drawParams.Graphics;

			// always draw the horizonal line
			graphics.DrawLine( pen, r.Left, r.Top + r.Height / 2, r.Right - 1, r.Top + r.Height / 2 );

			// if it is closed, draw the vertical line too
			if ( !IsOpen )
				graphics.DrawLine( pen, r.Left + r.Width / 2, r.Top, r.Left + r.Width / 2, r.Bottom - 1 );
		}

		/// <summary>
		/// Called when the left mouse button has been pressed and
		/// the mouse is located over this UIElement
		/// </summary>
		/// <param name="e">Contains information on the event.</param>
		/// <param name="adjustableArea">True if we are in an adjustable area</param>
		/// <param name="captureMouseForElement">UIElement that wants to capture the mouse</param>
		/// <returns>True if we should process the message</returns>
		protected internal override bool OnMouseDown(	System.Windows.Forms.MouseEventArgs e, 
														bool adjustableArea, 
														ref UIElement captureMouseForElement)
		{
			if ( e.Button != MouseButtons.Left )
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			this.isOpen = !this.isOpen;
			this.Toggle( );

			this.Invalidate();

			return false;
		}


		/// <summary>
		/// Called when the the mouse moves over the UIElement
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.isMouseOver = true;

			// Invalidate the rectangle
			this.Invalidate();

			base.OnMouseEnter();
		}


		/// <summary>
		/// Called when the mouse leaves the UIElement
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.isMouseOver = false;

			// Invalidate the rectangle
			this.Invalidate();

			base.OnMouseLeave();
		}

		/// <summary>
		/// Called after a mouse double clicked has occured and the mouse
		/// was last captured by this UIElement.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse is over an adjustable area</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			return;
		}
		#endregion

		#region IsMouseOver
		/// <summary>
		/// Returns whether or not the mouse is over the element.
		/// </summary>
		public bool IsMouseOver
		{
			get
			{
				return isMouseOver;
			}
		}
		#endregion IsMouseOver

		#region Properties

		#region BorderStyle

		/// <summary>
		/// Returns the default border style: <b>UIElementBorderStyle.Solid</b>.
		/// </summary>
		public override UIElementBorderStyle BorderStyle  
		{ 
			get	
			{ 
				UIElementBorderStyle defaultValue = UIElementBorderStyle.Solid;
		
				UIRole role = this.UIRole;
				if ( role != null )
					return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( this, role.BorderStyle, UIElementBorderStyle.Default, UIElementBorderStyle.Default, defaultValue );

				return defaultValue;
			} 
		}
		#endregion //BorderStyle

		#region UIRole
		/// <summary>
		/// Returns the role of the UI element, which can be used for appearance resolution.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="UIRole"/> represents an abstraction of the user interface element and serves as the object for
		/// resolution of appearance information when the <b>ObjectRoleEnabled</b> property of the associated <see cref="Control"/>
		/// has been set to <b>true</b>, otherwise the UIRole property will return a null reference. This property may also return a
		/// null reference when the source of appearance information does not specify a role that pertains to this UIElement instance. Any
		/// changes made to an UIRole instance will directly affect the resolution of appearance information
		/// and will notify the Control object that the user interface has changed. Changes made at this level are
		/// non-persistent so for scenarios dialing up and down appearance information for printing and other
		/// scenarios can take some non-persistent conditions into account when specifying their appearances.</p>
		/// </remarks>
		public override UIRole UIRole 
		{
			get
			{
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, "ExpansionIndicator");
                
				return this.roleCache.Role;
			}
		}
		#endregion UIRole

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called to initalize the <see cref="AppearanceData"/> structure with the appropriate
		/// settings when the <b>Appearance</b> object needs to be resolved. If the object does not have an <b>Appearance</b>, 
		/// or the <b>Appearance</b> object uses the <b>ThemeFlags</b> to cause resolution to continue up the chain
		/// of objects, this method will be called. Override this method to provide the 
		/// default rendering characteristics for the object.</p>
		/// </remarks>
		/// <param name="appearance">The appearance that should be initialized.</param>
		/// <param name="requestedProps">The properties that should be initialized.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UIRole role = this.UIRole;
			ResolutionOrderInfo resInfo = ComponentRole.GetResolutionOrderInfo( this.GetComponentRole( ) );

			if ( resInfo.UseStyleBefore || resInfo.UseStyleAfter )
			{
				if ( role != null )
					role.ResolveAppearance(ref appearance, ref requestedProps, this.IsOpen ? RoleState.Expanded : RoleState.Collapsed);
			}
		}
		#endregion //InitAppearance

		#endregion

		#region Fields

		private bool isOpen = false;
		private UIRoleCache roleCache;
		private bool isMouseOver;

		#endregion Fields
	}
}
