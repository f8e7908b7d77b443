using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The main element of an <see cref="EditorWithTextDropDownControlBase"/>: it holds the embeddable
	/// element of the control's editor (text area and drop down button).
	/// </summary>
	public class EditorWithTextDropDownControlUIElementBase : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EditorWithTextDropDownControlUIElementBase"/>.
		/// </summary>
		/// <param name="control">The control the element belongs to.</param>
		public EditorWithTextDropDownControlUIElementBase( EditorWithTextDropDownControlBase control )
			: base( control, control )
		{
		}

		#endregion // Constructor

		#region PositionChildElements

		/// <summary>
		/// Creates the embeddable element of the control's editor and gives it the area inside the borders.
		/// </summary>
		protected override void PositionChildElements()
		{
			EditorWithTextDropDownControlBase control = (EditorWithTextDropDownControlBase)this.Control;

			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			EmbeddableUIElementBase oldElement = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( oldElements, typeof( EmbeddableUIElementBase ), true );

			EmbeddableUIElementBase element = control.ControlEditor.GetEmbeddableElement( this, control.Owner, control, true, true, true, oldElement );

			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );

			if ( element != oldElement )
				control.HookIntoEditorMouseEvents( element );
		}

		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance from the control.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			( (EditorWithTextDropDownControlBase)this.Control ).ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region Mouse Handling

		/// <summary>
		/// Leaves a mouse message the editor element handles itself alone.
		/// </summary>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			EditorWithTextDropDownControlBase control = this.Control as EditorWithTextDropDownControlBase;

			if ( null != control && control.BypassMouseHandling )
				return true;

			return base.OnPreMouseDown( ref msgInfo );
		}

		/// <summary>
		/// Leaves a mouse message the editor element handles itself alone.
		/// </summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			EditorWithTextDropDownControlBase control = this.Control as EditorWithTextDropDownControlBase;

			if ( null != control && control.BypassMouseHandling )
				return true;

			return base.OnMouseUp( e );
		}

		#endregion // Mouse Handling

		#region BorderSides

		/// <summary>
		/// The borders are drawn on all sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		#endregion // BorderSides
	}
}
