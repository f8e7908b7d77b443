using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    #region UltraTextEditorUIElement Class
    /// <summary>
    /// UI element for the UltraTextEditor control class.
    /// </summary>
    public class UltraTextEditorUIElement : ControlUIElementBase
    {
        #region Constructor
		/// <summary>
        /// Initializes a new instance of the <see cref="UltraTextEditorUIElement"/> class
		/// </summary>
        /// <param name="ultraTextEditor">The UltraTextEditor object that this is a UIelement for.</param>		
        public UltraTextEditorUIElement(UltraTextEditor ultraTextEditor)
            : base(ultraTextEditor, ultraTextEditor)
        {
        }
        #endregion // Constructor

        #region PositionChildElements
		/// <summary>
		/// Positions the child elements of this UltraTextEditor.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle r = this.RectInsideBorders;

			UltraTextEditor te = this.Control as UltraTextEditor;

			// SSP 5/31/06 BR12877
			// Clear the child elements directly and recreate what we need.
			//
			UIElementsCollection oldCollection = this.childElementsCollection;
			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

            EditorWithTextUIElement oldTextItem = (EditorWithTextUIElement)UIElement.ExtractExistingElement(oldCollection, typeof(EditorWithTextUIElement), true);

			// JAS 9/21/05 BR04418
			bool isNewElement = (null == oldTextItem);
			
            EditorWithTextUIElement textItem = te.ControlEditor.GetEmbeddableElement(this, te.Owner, te, /*target*/
                true, // synch properties
                true, // editorProps
                true, // childElementNeedsSync
                oldTextItem
                ) as EditorWithTextUIElement;

            textItem.Rect = r;

			this.ChildElements.Add(textItem);

			// JAS BR04418 7/9/2005
			// If this is a new element, then hook into the element's mouse events
			//
			if (isNewElement)
				te.HookIntoEditorMouseEvents( textItem );
		}
        #endregion // PositionChildElements

        #region UIRole

        /// <summary>
        /// The UI role for this element. This specifies the UIRole assigned to the associated component.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // MRS 1/25/06 - New Visual Studio 2005 Theme
                // Return the UltraTextEditor role for our component role.
                //
                WinEditorsControlRole role = this.GetComponentRole() as WinEditorsControlRole;

                if (role != null)
                    return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.GetMainRole(role.ComponentType));

                return base.UIRole;
            }
        }
        #endregion // UIRole

		#region Overrides

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance properties specific to this UIElement class type.
		/// </summary>
		/// <remarks>
		/// <p class="body">Classes derived from UIElement override this method to set the <b>appearance</b> that is specific to them. The base method initializes the basic appearance properties that are common to all UIElements (BackColor, ForeColor, etc).</p>
		/// </remarks>
		// SSP 10/28/04 UWE263
		// Redid the way UltraControl appearances work. Changed the InitAppearance method to take in
		// references to AppearanceData and AppearancePropFlags.
		// 
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTextEditor ultraTextEditor = (UltraTextEditor)this.Control;

			// get the appearance from the editor
			//
			ultraTextEditor.ResolveAppearance( ref appearance, ref requestedProps );

			// call the base's initAppearance to allow all core properties to override
			//
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region OnPreMouseDown
		// JAS BR04418 7/9/2005 - This allows the embeddable editor to have access to
		// mouse events before them getting passed off to the text handler logic.
		//
		/// <summary>
		/// Called before the OnMouseDown is called.  This method allows the control and its Ui elements to preempt other mouse handling logic
		/// </summary>
		/// <param name="msgInfo"></param>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			UltraTextEditor control = this.Control as UltraTextEditor;

			if ( null != control && control.BypassMouseHandling )
				return true;

			return base.OnPreMouseDown( ref msgInfo );
		}

		#endregion // OnPreMouseDown

		#region OnMouseUp
		/// <summary>
		/// Called when the mouse button is released within the bounds of the element for which it has been registered. 
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		// JAS BR04418 7/9/2005 
		// Moved the Mouse Up handling to after the elements don't get mouse down handling.
		//
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			UltraTextEditor control = this.Control as UltraTextEditor;
			
			if ( null != control && control.BypassMouseHandling )
				return true;

			return base.OnMouseUp( e );
		}
		#endregion // OnMouseUp

		#endregion // Overrides
		
		#region BorderSides
		/// <summary>
		/// Gets an enum value specifying the <see cref="System.Windows.Forms.Border3DSide"/> for which the border is to be drawn.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			// TM 9/20/02 UWE 2412.  We always want border3DSide.All
			get { return Border3DSide.All; }
		}
		#endregion BorderSides	

		#region Message Related Overrides

		#region OnMouseEnter
		/// <summary>
		/// Invoked when the mouse enters the rect area for the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is invoked whenever the mouse moves into the bounding rect area for the element.</p>
		/// </remarks>
		protected override void OnMouseEnter()
		{
			this.mouseOver = true;

			UltraTextEditor editor = this.Control as UltraTextEditor;
			if ( editor.AlwaysInEditMode )
				this.DirtyChildElements();

			base.OnMouseEnter();
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Invoked when the mouse leaves the rect area for the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is invoked whenever the mouse moves away from the bounding rect area for the element.</p>
		/// </remarks>
		protected override void OnMouseLeave()
		{
			this.mouseOver = false;

			UltraTextEditor editor = this.Control as UltraTextEditor;
			if ( editor.AlwaysInEditMode )
				this.DirtyChildElements();

			base.OnMouseLeave();
		}
		#endregion // OnMouseLeave				

		#endregion // Message Related Overrides

		#region Private members
        private bool mouseOver;
		#endregion

		#region Internal Properties

		#region IsMouseOverElement
		internal bool IsMouseOverElement
		{
			get
			{
				if ( null != this.EmbeddableElement )
					return EmbeddableElement.IsHotTracking;
				else
					return this.mouseOver;
			}
		}		
		#endregion // IsMouseOverElement

		#region EmbeddableElement
			/// <summary>
			/// Internal property for getting the Embeddable UI element child element.
			/// </summary>
			// SSP 1/3/05 - BR08548
			//
			internal EmbeddableUIElementBase EmbeddableElement
			{
				get
				{
					return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
				}				
			}
		#endregion // EmbeddableElement

		#endregion // Internal Properties

		// MRS 4/26/06
		#region DrawBackColor
		/// <summary>
		/// Called from the Draw method.
		/// </summary>
		/// <param name="drawParams">Passed in from the Draw method. Implementations don't need 
		/// to validate this parameter, since the Draw method does its own validation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The default implementation of this method will set the Graphics.Clip property
			// to the content area of the element, then paint the backcolor into the frame.
			// This isn't good in our case, because the Editor will paint the background color
			// in its own way at this point (currently only smooth filled column headers). The
			// result is flickering. If we don't override this method, the content area color
			// will be drawn twice, resulting in some discrepancies and a flicker:
			//
			//  1. Backcolor Opacity
			//  2. Disabled backcolor is not used to paint the background of readonly controls
			//  3. AntiAliasing-style column headers get a smooth gradient from top to bottom
			//     and then a flat bottom edge.
			//  4. ProgressBars draw the FillAppearance//FillColor, then the ProgressBar 
			//     Appearance//BackColor, slightly eliminating the effect of Opacity.
		}
		#endregion // DrawBackColor
    }
    #endregion // UltraTextEditorUIElement Class
}
