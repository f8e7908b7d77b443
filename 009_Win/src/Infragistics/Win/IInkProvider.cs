using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Implemented by classes that provide Pen Input / Handwriting Recognition services.
	/// </summary>
	/// <seealso cref="UltraPenInputPanel.InkProvider"/>
	public interface IInkProvider
	{
		#region Methods

		#region GetInkEditorPopupButtonSize

		/// <summary>
		/// Returns the suggested size of the pop up button.
		/// </summary>
		/// <param name="maximumSize">The maximum size for the button. The actual size of the button will 
		/// be contrained within this size.</param>
		Size GetInkEditorPopupButtonSize( Size maximumSize );

		#endregion // GetInkEditorPopupButtonSize

		#region GetInkEditorPopupButtonUIElement

		/// <summary>
		/// Retruns an instance of the InkEditorPopupButtonUIElement provided by this provider.
		/// </summary>
		/// <param name="parentElement">The parent UIElement</param>
		/// <param name="previousElement">The element that is sibling to the element returned 
		/// from this method.</param>
		InkEditorPopupButtonUIElement GetInkEditorPopupButtonUIElement( UIElement parentElement, UIElement previousElement );

		#endregion // GetInkEditorPopupButtonUIElement

		#region CloseInputPanel

		/// <summary>
		/// Called to hide the Ink input panel.
		/// </summary>
		/// <param name="applyChanges">Boolean indicating whether the changes should be applied.</param>
		void CloseUltraPenInputPanel( bool applyChanges );

		#endregion // CloseInputPanel

		#region PopupInputPanel

		/// <summary>
		/// Called to display the Ink input panel.
		/// </summary>
		void PopupUltraPenInputPanel( InkEditorPopupButtonUIElement inkEditorPopupButtonElement );	

		#endregion // PopupInputPanel

		#endregion // Methods

		#region Properties

		#region CurrentEditor

		/// <summary>
		/// The editor for which the ink input panel is shown.
		/// </summary>
		EmbeddableEditorBase CurrentEditor
		{
			get;
		}

		#endregion // CurrentEditor

		#region IsInputPanelPoppedUp

		/// <summary>
		/// Returns a boolean indicating whether the ink input panel is displayed.
		/// </summary>
		bool IsUltraPenInputPanelPoppedUp
		{
			get;
		}

		#endregion // IsInputPanelPoppedUp

		#region IsInkRecognitionAvailable

		/// <summary>
		/// Indicates whether ink recognition is available.
		/// </summary>
		bool IsInkRecognitionAvailable
		{
			get;
		}
		#endregion // IsInkRecognitionAvailable

		#region IsVisible

		/// <summary>
		/// Indicates whether the ink pop up button is visible.
		/// </summary>
		bool IsVisible
		{
			get;
		}
		#endregion // IsVisible

		#region ShowInkButton

		/// <summary>
		/// Indicates whether the ink pop up button should be shown.
		/// </summary>
		ShowInkButton ShowInkButton
		{
			get;
		} 
		#endregion // ShowInkButton

		#endregion // Properties
	}
}
