using System;

using Infragistics.Shared;

using Infragistics.Win;


namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Base class for the <see cref="TextEditorControlBase"/> control's owner object.
	/// </summary>
	public abstract class TextEditorControlOwnerBase : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		#region Private Members

		private TextEditorControlBase control;
		private EditorWithText editor;

		#endregion // Private Members

        #region Constructor
        
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">The control which owns this instance.</param>
		/// <exception cref="ArgumentException">The control parameter cannot be null.</exception>
		protected TextEditorControlOwnerBase(TextEditorControlBase control)
            : base (control)
        {
            // We require a control. 
            //
            if(control == null)
            {
                throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));
            }

            this.control = control;

            this.editor = control.ControlEditor;
        }

		#endregion // Constructor

		#region Override Methods

		#region TextEditorControlOwnerBase



		#region GetDataType


        /// <summary>
		/// Returns System.String.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Type GetDataType( object ownerContext )
		{
			return typeof( string );
		}

		#endregion // GetDataType

		#region GetPadding
		/// <summary>
		/// Returns the absolute padding for the element
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="size"></param>
		/// <returns>Returns false; the size is set to zero.</returns>
		public override bool GetPadding( object ownerContext, out System.Drawing.Size size )
		{
			size = new System.Drawing.Size( 0, 0 );
			return false;
		}
		#endregion 

		#region GetValue

		/// <summary>
		/// Provides access to the value of the owner context.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <returns>Returns the value for the current linking provider context object.</returns>
		public override object GetValue( object ownerContext )
		{
			try
			{
				control.isInGetValue = true;
				return control.Value;
			}
			finally
			{
				control.isInGetValue = false;
			}

		}

		#endregion // GetValue

		#region IsNullable

		/// <summary>
		/// Indicates if the context's value is nullable.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <returns>Returns true if the value is nullable.</returns>
		public override bool IsNullable( object ownerContext )
		{
			return control.Nullable;
		}
		#endregion // IsNullable

		#region ResolveAppearance

		/// <summary>
        /// Resolves the appearance for the editor embeddable element.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <param name="appearance">The AppearanceData to merge into.</param>
        /// <param name="requestedProps">The requested properties to satisfy.</param>
        /// <param name="area">An EmbeddableEditorArea value to determine the area that the appearance is being resolved for.</param>
        /// <param name="hotTracking">Indicates that the resolution is for hot tracking.</param>
        /// <param name="customArea">A custom area that the provider object has provided.</param>
        /// <returns>Returns true if the value and text appearance or text appearance was resolved.</returns>
		public override bool ResolveAppearance( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
        {
			bool handled = false;

			if ( area == EmbeddableEditorArea.NullText )
			{
				if ( control.HasNullTextAppearance )
					control.NullTextAppearance.MergeData (ref appearance, ref requestedProps);

				handled = true;
			}
			else if ( area == EmbeddableEditorArea.Text)
			{
				control.ResolveAppearance(ref appearance, ref requestedProps );
				handled = true;
			}

			return handled;
        }

		#endregion // ResolveAppearance

		#region ShouldDrawFocus


		/// <summary>
		/// Returns false.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			return false;
		}




		#endregion // ShouldDrawFocus

		#region GetCharacterCasing

		/// <summary>
		/// Returns the control's casing property.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <returns>returns the control's CharacterCasing property</returns>
		public override System.Windows.Forms.CharacterCasing GetCharacterCasing( object ownerContext )
		{
			return control.CharacterCasing;
		}
		#endregion GetCharacterCasing

		#region GetMaxLength

		/// <summary>
		/// Returns the control's MaxLength.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <param name="maxLength">An int that represents the length of the text.</param>
		/// <returns>returns true if the value is valid.</returns>
		public override bool GetMaxLength(object ownerContext, out int maxLength)
		{
			maxLength = control.MaxLength;

			return true;
		}

		#endregion GetMaxLength

		#region GetMaxValue

		/// <summary>
		/// Returns null.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override object GetMaxValue( object ownerContext )
		{
			return null;
		}

		#endregion // GetMaxValue

		#region GetMinValue

		/// <summary>
		/// Returns null.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override object GetMinValue( object ownerContext )
		{
			return null;
		}

		#endregion // GetMinValue

		#region GetNullText

		/// <summary>
		/// Gets the text to display if the value is null.
		/// </summary>
		/// <param name="ownerContext">Owner object that provides the given instance of the element with information.</param>
		/// <param name="nullText">The text to display when the value is null.</param>
		/// <returns>True if the nullText was retreived.</returns>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			nullText = control.NullText;
			return true;
		}

		#endregion // GetNullText

		#region GetPasswordChar


		/// <summary>
		/// Returns true with a null password character.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="passwordChar"></param>
		/// <returns></returns>
		public override bool GetPasswordChar( object ownerContext, out char passwordChar )
		{
			passwordChar = '\0';
			return true;
		}

		#endregion // GetPasswordChar

		#region IsMultiLine


		/// <summary>
		/// Returns control.IsMultiline.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsMultiLine( object ownerContext )
		{
			return control.IsMultiline;
		}




		#endregion // IsMultiLine

		#region IsReadOnly


		/// <summary>
		/// Returns control.ReadOnly.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsReadOnly( object ownerContext )
		{
			return control.ReadOnly;
		}




		#endregion // IsReadOnly

		#region WrapText


		/// <summary>
		/// Returns false.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool WrapText( object ownerContext )
		{
			return false;
		}




		#endregion // WrapText

		#region GetBorderStyle

		/// <summary>
        /// Returns the border style for the inner border style of the control.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
        /// <param name="borderStyle">The UIElementBorderStyle that will be returned by this method.</param>
        /// <returns>Returns true if the value was returned successfully.</returns>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.control.BorderStyleResolved;
			
			return true;
		}
		#endregion GetBorderStyle

		#region GetDisplayStyle

		/// <summary>
		/// Returns the Display style for the element for multi-line editors and display elements.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
        /// <returns>Returns the <see cref="Infragistics.Win.EmbeddableElementDisplayStyle"/> to as the resolved display style</returns>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return control.DisplayStyleResolved;
		}

		#endregion GetDisplayStyle

		#region GetImageList

		/// <summary>
		/// Returns the ImageList for the control.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <returns>Returns an ImageList to use.</returns>
		public override System.Windows.Forms.ImageList GetImageList( object ownerContext )
		{
			return control.ImageList;
		}
		#endregion GetImageList
		

		#region GetContextMenu

		/// <summary>
		/// Returns the ContextMenu for the exteral control.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <returns></returns>
		public override System.Windows.Forms.ContextMenu GetContextMenu( object ownerContext )
		{
			return this.control.ContextMenu;
		}	

		#endregion GetContextMenu

		#region GetImageTransparentColor

		/// <summary>
		/// Returns the TransparentColor for the control.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <returns></returns>
		public override System.Drawing.Color GetImageTransparentColor( object ownerContext )
		{
			return control.ImageTransparentColorResolved;
		}

		#endregion GetImageTransparentColor

		#region IsEditorAlwaysInEditMode

		/// <summary>
		/// Returns true if the editor specified is the editor oweed by the control and  AlwaysInEditMode is true.
		/// </summary>
		/// <param name="editor">An editor object that is checked if it's the editor that this owner context is responsible for.</param>
		/// <returns>If the editor is the editor this owner owns and AlwaysInEditMode is true then it returns true.</returns>
		public override bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor)
		{
			if (editor == control.ControlEditor && control.AlwaysInEditMode)
				return true;

			return false;
		}

		#endregion

		#region ShowOverflowIndicator




		/// <summary>
		/// Indicates whether the embeddable editor should display an overflow indicator when the content doesn't fit properly.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <param name="showOverflowIndicator">Returns true if an overflow indicator should be display.</param>
		/// <param name="showToolTip">Returns true if the a tooltip should be displayed.</param>
		/// <param name="indicatorImage">Returns the image to draw.</param>
		public override void ShouldShowOverflowIndicator( object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out System.Drawing.Image indicatorImage)
		{
			showOverflowIndicator = control.ShowOverflowIndicator;
			showToolTip = true;
			indicatorImage = control.OverflowIndicatorImage;
		}

		#endregion // ShowOverflowIndicator

		#endregion // TextEditorControlOwnerBase			

		#endregion // Override Methods
	}

	#region EditorWithTextDropDownControlOwnerBase

	/// <summary>
	/// Base class for the <see cref="EditorWithTextDropDownControlBase"/> control's owner object.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// This class functions as the Owner object of the EditorWithTextDropDownControlBase.
    /// Its methods are called by the various EmbeddableUIElementBase derived objects, 
    /// such as DropDownButtonUIElement, to retrieve relevant information used during their respective Draw and InitAppearance processes.  
    /// </para>
    /// </remarks>
    public class EditorWithTextDropDownControlOwnerBase : TextEditorControlOwnerBase
	{
		#region Private Members

		private EditorWithTextDropDownControlBase control;

		private EditorWithText embeddableEditor;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">The control which owns this instance.</param>
		/// <exception cref="ArgumentException">The control parameter cannot be null.</exception>
		public EditorWithTextDropDownControlOwnerBase( EditorWithTextDropDownControlBase control ) 
            : base(control)
		{
			if ( null == control )
			{
                throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );
            }

			this.control = control;

			this.embeddableEditor = control.ControlEditor;
		}
		#endregion // Constructor


		#region Override Methods

		#region EditorWithTextDropDownControlOwnerBase

		#region GetDataType

		/// <summary>
		/// Returns typeof( object )
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Type GetDataType( object ownerContext )
		{
			return typeof( object );
		}

		#endregion // GetDataType

		#region ResolveAppearance




		/// <summary>
        /// Resolves the appearance for the editor embeddable element.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <param name="appearance">The AppearanceData to merge into.</param>
        /// <param name="requestedProps">The requested properties to satisfy.</param>
        /// <param name="area">An EmbeddableEditorArea value to determine the area that the appearance is being resolved for.</param>
        /// <param name="hotTracking">Indicates that the resolution is for hot tracking.</param>
        /// <param name="customArea">A custom area that the provider object has provided.</param>
        /// <returns>Returns true if the value and text appearance or text appearance was resolved.</returns>
		public override bool ResolveAppearance( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea )
        {
			bool handled = false;

			if ( area == EmbeddableEditorArea.NullText )
			{
				control.ResolveAppearance( ref appearance, 
					ref requestedProps, true );

				handled = true;
			}
			else if ( area == EmbeddableEditorArea.Button )
			{
				control.ResolveButtonAppearance( ref appearance, ref requestedProps  );

				handled = true;
			}
			else if ( area == EmbeddableEditorArea.Text)
			{
				control.ResolveAppearance( ref appearance, 
					ref requestedProps );

				handled = true;
			}


			return handled;
        }

		#endregion // ResolveAppearance

		#region ShouldDrawFocus



		/// <summary>
		/// Overridden. Called to determine if the element should draw focus.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			return                control.DropDownStyle == DropDownStyle.DropDownList
							   && !embeddableEditor.IsDroppedDown
							   && control.Focused;
		}
		#endregion // ShouldDrawFocus



		#region GetButtonStyle

		/// <summary>
        /// Returns the button style being used for the combo dropdown button.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
		/// <param name="buttonStyle">A <see cref="UIElementButtonStyle"/> to return.</param>
		/// <returns>Returns true is the method is implemented, otherwise false (default).</returns>
		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			buttonStyle = this.control.ButtonStyleResolved;
			return true;
		}
		#endregion GetButtonStyle



		#region DrawAsActive




		/// <summary>
        /// Determines whether the control should be drawn as active or not.
		/// </summary>
		/// <param name="ownerContext">The owner of an EmbeddableUIElement. This object supplies relivant information to each element.</param>
        /// <returns>Returns <see cref="Infragistics.Win.DefaultableBoolean.True"/> for active, <see cref="Infragistics.Win.DefaultableBoolean.False"/> for inactive or <see cref="Infragistics.Win.DefaultableBoolean.Default"/> otherwise.</returns>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			if ( this.DesignMode )
				return Infragistics.Win.DefaultableBoolean.True;

			if ( ! control.Enabled )
				return Infragistics.Win.DefaultableBoolean.False;

			if ( control.AlwaysInEditMode 
				&& EmbeddableElementDisplayStyle.Standard != control.DisplayStyleResolved )
			{
				if ( control.ContainsFocus )
					return Infragistics.Win.DefaultableBoolean.True;

				UltraComboEditorUIElement ceui = control.GetControlUIElement( ) as UltraComboEditorUIElement;

				if ( null != ceui )
				{
					if ( ceui.IsMouseOverElement )
						return Infragistics.Win.DefaultableBoolean.True;

					return Infragistics.Win.DefaultableBoolean.False;
				}
			}

			TextEditorControlBase.GetParentForm( control );

			if ( EmbeddableElementDisplayStyle.Standard != control.DisplayStyleResolved 
				&& ! Utilities.IsControlOnActiveForm( control ) )
					
				return Infragistics.Win.DefaultableBoolean.False;

			return Infragistics.Win.DefaultableBoolean.Default;
		}
		#endregion DrawAsActive		

		#region IsKeyMapped

		/// <summary>
		/// Indicates if the keyData in unavailable to other controls because it's beeing used by the control to perform an action.
		/// </summary>
		/// <param name="keyData">Key value - one of the System.Windows.Forms.Keys values</param>
		/// <param name="element">UIElement that is returning the hit test information.</param>
		/// <returns></returns>
		public override bool IsKeyMapped( System.Windows.Forms.Keys keyData, EmbeddableUIElementBase element )
		{
			if ( keyData == System.Windows.Forms.Keys.Tab ||
				keyData == ( System.Windows.Forms.Keys.Tab | System.Windows.Forms.Keys.Shift ) )
				return true;

			// Call the helper method in the control to determine.
			//
			return control.InternalIsInputKey( keyData );
		}
		#endregion IsKeyMapped


		#endregion // EditorWithTextDropDownControlOwnerBase		

		#endregion // Override Methods
	}
	#endregion // EditorWithTextDropDownControlOwnerBase

}
