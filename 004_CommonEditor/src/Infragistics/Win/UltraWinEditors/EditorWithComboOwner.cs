using System;

using System.Drawing.Design;

using System.ComponentModel;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;


using Infragistics.Shared;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A non-public implementation of <see cref="IEmbeddableEditorOwner"/> used by text-based editor controls (e.g. <see cref="UltraComboEditor"/>).
	/// </summary>
	public  class EditorWithComboOwner : TextEditorControlOwnerBase
	{
		private UltraComboEditor control;

		private Infragistics.Win.EditorWithCombo embeddableEditor;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWithComboOwner"/> class
		/// </summary>
		/// <param name="control"></param>
		public EditorWithComboOwner( UltraComboEditor control ) : base( control )
		{
			if ( control == null )
				throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_3" ) );

			this.control = control;

			this.embeddableEditor = control.EditorWithCombo;
		}

        /// <summary>
        /// Returns the data type from the embeddable editor.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <returns>a Type object</returns>
        public override Type GetDataType(object ownerContext)
        {
            // Let the value be an object which IDE and Export utilities 
            // can then query for its value and estimate the size.
            //
            return typeof(object);
        }

        /// <summary>
        /// Returns the value of the text box.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <returns>The current value of the control.</returns>
        public override object GetValue(object ownerContext)
        {
            // Let the value be an object which IDE and Export utilities 
            // can then query for its value and estimate the size.
            //
            return control.Value;
        }

        /// <summary>
        /// Returns the <see cref="AppearanceData"/> object for the specified area.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <param name="appearance">The AppearanceData object to be resolved</param>
        /// <param name="requestedProps">The AppearancePropFlags identifying the requested appearance properties</param>
        /// <param name="area">An <see cref="EmbeddableEditorArea"/> value representing the area of the editor whose appearance is being requested</param>
        /// <param name="hotTracking">Indicates whether or not the element requesting the appearance is hottracked</param>
        /// <param name="customArea">A string in case you using custom value for Editor Area.</param>
        /// <returns>True if an appearance was resolved for the specified area</returns>
        /// <remarks>
        /// <para class="note"><b>Note</b>: When using custom areas, both the OwnerArea and the CustomArea properties must be set to a value that is not equal to the default value for that property, as the <see cref="Infragistics.Win.EmbeddableEditorBase.GetAppearanceData1"/> method checks that one of these properties is set in order to use the version of this call that takes in a string parameter.</para>
        /// </remarks>
        public override bool ResolveAppearance(object ownerContext,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            bool retVal = false;

            if (area == EmbeddableEditorArea.Editor)
            {
                control.ResolveAppearance(ref appearance, ref requestedProps, true);

                retVal = true;
            }
                // We need to use a different appearance for the button.
            else if (area == EmbeddableEditorArea.Button)
            {
                control.ResolveButtonAppearance(ref appearance, ref requestedProps);
                retVal = true;
            }
            else if (area == EmbeddableEditorArea.ListItem)
            {
                control.ResolveItemAppearance(ref appearance, ref requestedProps);
                retVal = true;
            }
            else if (area == EmbeddableEditorArea.ButtonArea ||
                area == EmbeddableEditorArea.EditorTextArea)
            {
                control.ResolveAppearance(ref appearance, ref requestedProps);
				retVal = true;
            } 
            // Add support for selected text
            else if ( area == EmbeddableEditorArea.Custom && 
                customArea.Equals("SelectedText") )
            {
                retVal = control.ResolveSelectedTextAppearance(ref appearance, ref requestedProps);
            }

            return retVal;
        }

        /// <summary>
        /// Indicates whether the control should draw focus.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <returns>True if the control should draw focus</returns>
        public override bool ShouldDrawFocus(object ownerContext)
        {
            return control.DropDownStyle == DropDownStyle.DropDownList && !this.embeddableEditor.IsDroppedDown && this.control.Focused;
        }

        /// <summary>
        /// Indicates whether the text must be from the valuelist.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <returns>True if text must be from the value list, false otherwise</returns>
        public override bool MustSelectFromList(object ownerContext)
        {
            return control.DropDownStyle == DropDownStyle.DropDownList;
        }

        /// <summary>
        /// Retrieves the ButtonStyle to be assigned to the object.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <param name="buttonStyle">An out parameter that will be assigned the ButtonStyle of the button. If the method returns true, this must be set to a non-null value.</param>
        /// <returns>True if the implementor sets buttonStyle to a specific value that is not Default. False to indicate use of the default Appearance.</returns>
        public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
        {
            buttonStyle = control.ButtonStyleResolved;
            return true;
        }

        /// <summary>
        /// Indicates how the control should be drawn by comparing the AlwaysInEditMode property to whether or not the control contains focus.
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <returns>DefaultableBoolean.True if the AlwaysInEditMode is true and the control contains focus. DefaultableBoolean.False if AlwaysInEditMode is true and the control does not contains focus. DefaultableBoolean.Default when AlwaysInEditMode is false.</returns>
        public override DefaultableBoolean DrawAsActive(object ownerContext)
        {
            if (this.DesignMode)
                return DefaultableBoolean.True;

            if (false == control.Enabled)
                return DefaultableBoolean.False;

            if ( control.AlwaysInEditMode && control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Office2007 )
            {
                if ( control.ContainsFocus )
                    return DefaultableBoolean.True;

                UltraComboEditorUIElement comboElement = control.UIElement;
                if (comboElement != null)
                    if (comboElement.IsMouseOverElement)
                        return DefaultableBoolean.True;
                    else
                        return DefaultableBoolean.False;
            }

            if ( control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Office2007
                && false == Utilities.IsControlOnActiveForm(control) )
            {
                return DefaultableBoolean.False;
            }

            return DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets the value of the cachedSelectedIndex property
        /// </summary>
        /// <param name="ownerContext">context object from GetEditorContext</param>
        /// <returns>An integer.</returns>
        public override object GetEditorContext(object ownerContext)
        {
            return control.cachedSelectedIndex;
        }

		/// <summary>
		/// An <see cref="Infragistics.Win.EditorCheckedListSettings"/> instance. Indicates a checked list editor operations are enabled.
		/// </summary>
		/// <param name="ownerContext">context object from GetEditorContext</param>
		/// <returns>An <see cref="Infragistics.Win.EditorCheckedListSettings"/> instance or null if the checked list editor operations are disabled.</returns>
		public override Infragistics.Win.EditorCheckedListSettings GetCheckedListSettings( object ownerContext )
		{
			CheckedListSettings settings = control.CheckedListSettings;

			// If the EditorValueSource is set to CheckedItems and the CheckBoxStyle is set to None, 
			// the editor should not be treated as a checked list editor because this could result 
			// in infinite recursion.
			if ( settings.EditorValueSource == EditorWithComboValueSource.CheckedItems &&
				 settings.CheckBoxStyle == CheckStyle.None )
				return null;

			return settings;

		}

		/// <summary>
		/// Returns the ValueList associated with provided ownerContext hosting this editor.
		/// </summary>
		/// <param name="ownerContext">context object from GetEditorContext</param>
		/// <returns>Valuelist associated with the owner context hosting this editor</returns>
		public override Infragistics.Win.IValueList GetValueList( object ownerContext )
		{
			return control.ValueList;

		}

		/// <summary>
		/// Retrieves whether auto-edit feature is supported.
		/// </summary>
		/// <param name="ownerContext">context object from GetEditorContext</param>
		/// <returns>true, if autoedit is supported</returns>
		public override bool GetAutoEdit( object ownerContext )
		{
			// AutoCompleteResolved property returns Append for ComboBoxStyle
			// whose dropdown style is DropDownList. For the embeddable control,
			// use AutoCompleteModeResolved in this method.
			//
			AutoCompleteMode autoComplete = control.AutoCompleteModeResolved;
				
			if ( AutoCompleteMode.Append != autoComplete )
				return false;


			return true;
		}

		/// <summary>
		/// Retrieves AutoCompleteMode of the control.
		/// </summary>
		/// <param name="ownerContext">context object from GetEditorContext</param>
		/// <returns>AutoCompleteMode of the control.</returns>
		public override Infragistics.Win.AutoCompleteMode GetAutoCompleteMode( object ownerContext )
		{
			return control.AutoCompleteModeResolved;
		}

        /// <summary>
        /// Returns the value of the AutoSuggestFilterModeResolved property.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns>AutoSuggestFilterModeResolved</returns>
        public override Infragistics.Win.AutoSuggestFilterMode GetAutoSuggestFilterMode(object ownerContext)
        {
            return control.AutoSuggestFilterModeResolved;
        }

        /// <summary>
        /// Allows the implementor to specify custom input handling
        /// </summary>
        /// <param name="keyData">The key being tested.</param>
        /// <param name="element">The element hosting the embedded editor. Can be null.</param>		
        /// <returns>A boolean indicating whether key is considered to be an input key.</returns>
        public override bool IsKeyMapped(Keys keyData, Infragistics.Win.EmbeddableUIElementBase element)
        {

            if (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift))
            {
                return true;
            }

            return control.InternalIsInputKey(keyData);


        }
		
    }
} // Infragistics.Win.UltraWinEditors
