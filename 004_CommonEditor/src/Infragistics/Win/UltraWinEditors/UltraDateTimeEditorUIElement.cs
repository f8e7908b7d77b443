using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Element that represents the control's functionality.
	/// </summary>
	public class UltraDateTimeEditorUIElement : ControlUIElementBase
	{

		#region Private Variables

		private bool						mouseOver;

		#endregion // Private Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="UltraDateTimeEditorUIElement"/>
		/// </summary>
		/// <param name="ultraDateTimeEditor"></param>
		public UltraDateTimeEditorUIElement(UltraDateTimeEditor ultraDateTimeEditor)
			:base(ultraDateTimeEditor, ultraDateTimeEditor)
		{
		}
		#endregion // Constructor

		#region Base Class Overrides

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this object.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDateTimeEditor editor = this.Control as UltraDateTimeEditor;

			// We don't want to get the initial list during this since the
			// list will be retrieved and we position elements in the api below.
			//
			UIElementsCollection prevChildren = this.childElementsCollection;

			if (null != this.childElementsCollection)
				this.childElementsCollection = null;

			DateTimeEditorUIElement prevEditorElement = (DateTimeEditorUIElement)UIElement.ExtractExistingElement(prevChildren, typeof(DateTimeEditorUIElement), true);

			DateTimeEditorUIElement editorElement = 
				editor.DateTimeEditor.GetEmbeddableElement(this, editor.Owner, editor, true, false, true, prevEditorElement) as DateTimeEditorUIElement;

			editorElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add(editorElement);
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of an element.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> object used to initialize the appearance.</param>
		/// <param name="requestedProps">The flags for the property values that are being requested for the resolution.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDateTimeEditor control = (UltraDateTimeEditor)this.Control;

			control.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region OnPreMouseDown
		/// <summary>
		/// Called when the mouse button is pressed before the default handling is performed.
		/// </summary>
		/// <param name="msgInfo"><see cref="MouseMessageInfo"/> object containing mouse message information.</param>
		/// <returns>True if the message was handled and should not be processed further; false to allow default processing.</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// Put the embedded editor into edit mode if it is not already in edit mode.
			//
			DateTimeEditorUIElement dateTimeEditorElement = 
				this.GetDescendant( typeof( DateTimeEditorUIElement ) ) as DateTimeEditorUIElement;
			
			if ( dateTimeEditorElement!= null  )
			{

				if (!dateTimeEditorElement.Editor.IsInEditMode)
				{
					dateTimeEditorElement.Editor.EnterEditMode( dateTimeEditorElement );
					dateTimeEditorElement.Owner.OnEnterEditor( dateTimeEditorElement.Editor );
				}

			}

			return false;
		}
		#endregion // OnPreMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters this object's rect.  Default implementation calls PositionChildElements.
		/// </summary>
		protected override void OnMouseEnter()
		{
			// Update the cached mouse over flag used for the button state.
			//
			this.mouseOver = true;

			// Dirty the child elements since the buttons will need to 
			// be updated.
			//
			UltraDateTimeEditor dateTimeEditor = this.Control as UltraDateTimeEditor;

			if (
				dateTimeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				dateTimeEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter || 
				dateTimeEditor.AlwaysInEditMode)
			{
				this.DirtyChildElements();
			}

			base.OnMouseEnter();
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves this object's rect.  Default implementation calls PositionChildElements.
		/// </summary>
		protected override void OnMouseLeave()
		{
			// Update the cached mouse over flag used for the button state.
			//
			this.mouseOver = false;

			// Dirty the child elements since the buttons will need to 
			// be updated.
			//
			UltraDateTimeEditor dateTimeEditor = this.Control as UltraDateTimeEditor;

			if (
				dateTimeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				dateTimeEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter ||
				dateTimeEditor.AlwaysInEditMode)
			{
				this.DirtyChildElements();
			}

			base.OnMouseLeave();
		}
		#endregion // OnMouseLeave
		
		#region BorderStyle
		
		/// <summary>
		/// Returns the type of border fo the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		#endregion // BorderStyle

		#region BorderSides
		
		/// <summary>
		/// Specifies borders sides that should be drawn around this control if using a border that supports it.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}
		#endregion // BorderSides

		#region ShouldDisplayDropdown

		internal bool ShouldDisplayDropdown
		{
			get
			{
				UltraDateTimeEditor dateTimeEditor = this.Control as UltraDateTimeEditor;

				if (dateTimeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Always)
					return true;

				if (dateTimeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.Never)
					return false;

				return dateTimeEditor.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter &&
					(this.IsMouseOverElement || dateTimeEditor.DateTimeEditor.IsInEditMode || dateTimeEditor.IsDesignMode);
			}
		}

		#endregion // ShouldDisplayDropdown

		#region ShouldDisplaySpinButtons

		internal bool ShouldDisplaySpinButtons
		{
			get
			{
				UltraDateTimeEditor dateTimeEditor = this.Control as UltraDateTimeEditor;

				if (dateTimeEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.Always)
					return true;

				if (dateTimeEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.Never)
					return false;

				return dateTimeEditor.SpinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter &&
					(this.IsMouseOverElement || dateTimeEditor.DateTimeEditor.IsInEditMode || dateTimeEditor.IsDesignMode);
			}
		}

		#endregion // ShouldDisplaySpinButtons

		#region UIRole

		/// <summary>
		/// Returns the role for this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.GetComponentRole(), StyleUtils.Role.UltraDateTimeEditor); }
		}

		#endregion //UIRole
		#endregion // Base Class Overrides

		#region Private Properties

		#region IsMouseOverElement
		// Determines when the element is hot tracked.
		//
		internal bool IsMouseOverElement
		{
			get
			{
				if (null != this.EmbeddableElement)
					return this.EmbeddableElement.IsHotTracking;

				return this.mouseOver;
			}
		}
		#endregion // IsMouseOverElement

		#region EmbeddableElement
		// Returns the embeddable child element.
		//
		internal EmbeddableUIElementBase EmbeddableElement
		{
			get { return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase; }
		}
		#endregion // EmbeddableElement

		#endregion // Private Properties

		/// <summary>
		/// Draws the background color around borders and other non-client aspects of the this object. Default implementation fills the background with the color of border.
		/// </summary>
		/// <param name="drawParams">A drawparam object that may be used to specify information about how drawing should take place. Stored for performance.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			return;
		}

	}
}
