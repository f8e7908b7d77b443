using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides data for the <b>Click on EmbeddableEditors</b> event.
	/// </summary>
	public class EmbeddableClickEventArgs : EventArgs
	{
		private EmbeddableUIElementBase embeddableElement;
		private bool isButton;
		private EmbeddableElementType elementType;

		/// <summary>
		/// Creates the arguments of a click on the text (isButton false) or on a button (isButton true) of an element;
		/// a click on the text of an element that shows buttons is a click on an editor with buttons.
		/// </summary>
		/// <param name="embeddableElement">The element clicked.</param>
		/// <param name="isButton">True if a button of the element was clicked.</param>
		public EmbeddableClickEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton )
			: this( embeddableElement, isButton ? EmbeddableClickEventArgs.EmbeddableElementType.Button
				: null != embeddableElement && null != embeddableElement.GetDescendant( typeof( ButtonUIElementBase ) )
				? EmbeddableClickEventArgs.EmbeddableElementType.EditorWithButton
				: EmbeddableClickEventArgs.EmbeddableElementType.Text )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableClickEventArgs</b> class.
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElement that triggered the Click event.</param>
		/// <param name="elementType">EmbeddableElementType</param>
		public EmbeddableClickEventArgs( EmbeddableUIElementBase embeddableElement, EmbeddableClickEventArgs.EmbeddableElementType elementType )
		{
			this.embeddableElement = embeddableElement;
			this.elementType = elementType;

			this.isButton = EmbeddableClickEventArgs.EmbeddableElementType.Button == elementType;
		}

		/// <summary>
		/// Gets the EmbeddableUIElement that triggered the Click event.
		/// </summary>
		public EmbeddableUIElementBase EmbeddableElement
		{
			get 
			{
				return this.embeddableElement;
			}
		}

		/// <summary>
		/// Determines whether the EmbeddableUIElement is a button.
		/// </summary>
		public bool IsButton
		{
			get
			{
				return this.isButton;
			}
		}

		/// <summary>
		/// Gets the EmbeddableElementType.
		/// </summary>
		public EmbeddableElementType ElementType
		{
			get
			{
				return this.elementType;
			}
		}

		/// <summary>
		///   <para>Specifies the type of the embeddable element that was clicked.</para>
		/// </summary>
		/// <seealso cref="EmbeddableClickEventArgs.ElementType"/>
		public enum EmbeddableElementType
		{
			/// <summary>The embeddable element is of type text.</summary>
			Text = 0,

			/// <summary>The embeddable element is of type button.</summary>
			Button = 1,

			/// <summary>The embeddable element is of type link.</summary>
			Link = 2,

			/// <summary>The embeddable element is the text area of an editor that shows buttons.</summary>
			EditorWithButton = 3
		}
	}

	/// <summary>
	/// Provides data for the <b>MouseEnter, MouseLeave, MouseMove, MouseUp and MouseDown</b> events.
	/// </summary>
	public class EmbeddableMouseEventArgs : EmbeddableClickEventArgs
	{
		private MouseEventArgs mouseArgs;
		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableMouseEventArgs</b> class.
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElement that triggerd the Enter or Leave mouse event.</param>
		/// <param name="isButton">Indicates whether the element is of type Button.</param>
		/// <param name="mouseArgs">MouseEventArgs</param>
		public EmbeddableMouseEventArgs(EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs) : base(embeddableElement, isButton)
		{
			this.mouseArgs = mouseArgs;
		}

		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableMouseEventArgs</b> class.
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElement that triggerd the Enter or Leave mouse event.</param>
		/// <param name="elementType">EmbeddableElementType</param>
		/// <param name="mouseArgs">MouseEventArgs</param>
		public EmbeddableMouseEventArgs( EmbeddableUIElementBase embeddableElement, EmbeddableClickEventArgs.EmbeddableElementType elementType, MouseEventArgs mouseArgs ) : base( embeddableElement, elementType )
		{
			this.mouseArgs = mouseArgs;
		}
		
		/// <summary>
		/// Gets the MouseEventArgs.
		/// </summary>
		public MouseEventArgs MouseArgs
		{
			get
			{
				return this.mouseArgs;
			}
		}
	}

	/// <summary>
	/// Provides data for the <b>MouseDown</b> event.
	/// </summary>
	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
	{
		private bool eatMessage;
		private bool notifyParentElement;

		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableMouseDownEventArgs</b> class.
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElement that triggerd the Enter or Leave mouse event.</param>
		/// <param name="isButton">Indicates whether the element is of type Button.</param>
		/// <param name="mouseArgs">MouseEventArgs</param>
		/// <param name="eatMessage">Indicates whether the MouseDown messages is processed by the embeddable element only.</param>
		public EmbeddableMouseDownEventArgs(EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs, bool eatMessage) : base(embeddableElement, isButton, mouseArgs)
		{
			this.eatMessage = eatMessage;

			//Since this constructor does not have the 
			//notifyParentElement parameter, default to false.
			this.notifyParentElement = false;
		}

		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableMouseDownEventArgs</b> class.
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElement that triggerd the Enter or Leave mouse event.</param>
		/// <param name="isButton">Indicates whether the element is of type Button.</param>
		/// <param name="mouseArgs">MouseEventArgs</param>
		/// <param name="eatMessage">Indicates whether the MouseDown messages is processed by the embeddable element only.</param>
		/// <param name="notifyParentElement">Indicates whether the EmbeddableUIElement will be activated on MouseDown.</param>
		public EmbeddableMouseDownEventArgs(EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs, bool eatMessage, bool notifyParentElement) : base(embeddableElement, isButton, mouseArgs)
		{
			this.eatMessage = eatMessage;
			this.notifyParentElement = notifyParentElement;
		}
		
		/// <summary>
		/// Initializes a new instance of the <b>EmbeddableMouseDownEventArgs</b> class.
		/// </summary>
		/// <param name="embeddableElement">EmbeddableUIElement that triggerd the Enter or Leave mouse event.</param>
		/// <param name="elementType">EmbeddableElementType</param>
		/// <param name="mouseArgs">MouseEventArgs</param>
		public EmbeddableMouseDownEventArgs( EmbeddableUIElementBase embeddableElement, EmbeddableClickEventArgs.EmbeddableElementType elementType, MouseEventArgs mouseArgs ) : base( embeddableElement, elementType, mouseArgs )
		{
			//Since this constructor does not have the 
			//eatMessage and notifyParentElement parameters, default to false.
			this.eatMessage = false;
			this.notifyParentElement = false;
		}

		/// <summary>
		/// Gets or sets whether the MouseDown message is processed by the embeddable element only.
		/// If the user does not handle the event, the default value for EatMessage is false.
		/// </summary>
		public bool EatMessage
		{
			get
			{
				return this.eatMessage;
			}
			set
			{
				this.eatMessage = value;
			}
		}

		/// <summary>
		///  Gets or sets whether the EmpbeddableUIElement is activated on MouseDown.
		///  If the user does not handle the event, the default value for NotifyParentElement is false.
		/// </summary>
		public bool NotifyParentElement
		{
			get
			{
				return this.notifyParentElement;
			}
			set
			{
				this.notifyParentElement = value;
			}
		}
	}
}
