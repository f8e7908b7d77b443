using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    #region UltraOptionSetControlOwnerInfo Class

	/// <summary>
    /// Provides services to embeddable editors that are used within the UltraOptionSet control.
	/// </summary>
    public class UltraOptionSetControlOwnerInfo : EmbeddableEditorOwnerBase
    {
        #region Private Variables

        private UltraOptionSet ultraOptionSet;

        #endregion // Private Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="optionSet">The UltraOptionSet that owns the embeddable editor.</param>
        public UltraOptionSetControlOwnerInfo(UltraOptionSet optionSet)
        {
            this.ultraOptionSet = optionSet;
        }
        #endregion // Constructor

        #region Base Class Overloads

        /// <summary>
        /// Indicates if the owner control is in design mode.
        /// </summary>
        public override bool DesignMode
        {
            get
            {
                return this.UltraOptionSet.IsDesignMode;
            }
        }

        /// <summary>
        /// Returns a value list associated with the owner.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
        /// <returns>An IValueList instance.</returns>
        public override IValueList GetValueList(object ownerContext)
        {
            return this.UltraOptionSet.ValueList;
        }

        /// <summary>
        /// Returns the control associated with the owner.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
        /// <returns>A control</returns>
        public override Control GetControl(object ownerContext)
        {
            return this.UltraOptionSet;
        }

        /// <summary>
        /// Returns the data type for the specified owner.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		/// <returns>A Type object.</returns>
        public override Type GetDataType(object ownerContext)
        {
            // Can't return null since it will attempt to use default object view info.
            return typeof(object);
        }

        /// <summary>
        /// Returns the format to use when editing or displaying numeric or datetime values.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		/// <param name="format">A format specifier string</param>
		/// <param name="provider">An IFormatProvider object.</param>
        public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
        {
            format = null;
            provider = null;
        }

        /// <summary>
        /// Returns the current value associated with the owner's editor.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		/// <returns>The value associated with the editor.</returns>
        public override object GetValue(object ownerContext)
        {
            if ( !this.UltraOptionSet.OptionSetEditor.IsInEditMode || 
                this.UltraOptionSet.OptionSetEditor.IsEnteringEditMode )
            {
                int selectedIndex = this.UltraOptionSet.ValueList.SelectedIndex;

                return selectedIndex == -1
                    ? null
                    : this.UltraOptionSet.ValueList.ValueListItems[selectedIndex].DataValue;
            }
            else
                return this.UltraOptionSet.OptionSetEditor.Value;
        }

        /// <summary>
        /// Determines if the editor associated with the owner is enabled.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		/// <returns>The value associated with the editor.</returns>
        public override bool IsEnabled(object ownerContext)
        {
            return this.UltraOptionSet.Enabled;
        }

        /// <summary>
        /// Determines if the editor buttons are nullable.
        /// </summary>
        public override bool IsNullable(object ownerContext)
        {
            return true;
        }

        /// <summary>
        /// Determines if the control has focus.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
        /// <returns>True if the control has focus; otherwise false.</returns>
		public override bool ShouldDrawFocus(object ownerContext)
        {
            return this.GetControl(ownerContext).Focused;
        }

		/// <summary>
		/// Determines if the '&amp;' character is treated as a display mnemonic prefix
		/// </summary>
		public override bool ShowHotkeyPrefix(object ownerContext)
		{
			return this.UltraOptionSet.UseMnemonics;
		}

        /// <summary>
        /// Resolves the appearance to be used by the editor associated with the owner.
        /// </summary>
        /// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
        /// <param name="appearance">The AppearanceData structure to modify</param>
        /// <param name="requestedProps">The AppearancePropFlags to resolve</param>
		/// <param name="area">The area for which the appearance should be resolved</param>
		/// <param name="hotTracking">Specifies if the area is hot tracking.</param>
		/// <param name="customArea">The specific custom area if applicable (e.g. SubLabel)</param>
		/// <returns>True if the appearance was successfully resolved.</returns>
        public override bool ResolveAppearance(object ownerContext,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea)
        {
            if (area == EmbeddableEditorArea.Custom && customArea == "ItemAppearance")
            {
                this.UltraOptionSet.ResolveItemAppearance(ref appearance, ref requestedProps);
            }
            else
            {
                this.UltraOptionSet.ResolveAppearance(ref appearance, ref requestedProps);
            }

			return true;
        }

		/// <summary>
		/// Returns information about the glyph to be resolved.
		/// </summary>
		/// <param name="glyphType">The type of glyph to be displayed</param>
		/// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		/// <param name="glyphInfo">Information about the glyph.</param>
		/// <returns>True if glyph info was returned.</returns>
		public override bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo)
		{
			// are they requesting the image settings?
			if (glyphType == GlyphType.RadioButton)
			{
				// return the option set's resolved image info.
				glyphInfo = this.UltraOptionSet.GlyphInfoResolved;
				return glyphInfo != null;
			}

			return base.GetGlyphInfo (glyphType, ownerContext, out glyphInfo);
		}

		/// <summary>
		/// Determines if hot keys are displayed.
		/// </summary>
		/// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		public override bool ShowKeyboardCues(object ownerContext)
		{
			if (this.UltraOptionSet != null)
				return this.UltraOptionSet.ShouldShowKeyboardCues;

			return base.ShowKeyboardCues(ownerContext);
		}
        #endregion //Base Class Overloads

		#region Properties

        #region UltraOptionSet

        /// <summary>
        /// Returns the UltraOptionSet instance to which the owner is associated.
        /// </summary>
        private UltraOptionSet UltraOptionSet
        {
            get
            {
                return this.ultraOptionSet;
            }
        }
        #endregion //UltraOptionSet

        #endregion //Properties

		#region IEditorOwnerInfoWithEditor Members

		/// <summary>
		/// Called to return the embeddable editor associated with the owner instance.
		/// </summary>
		/// <param name="ownerContext">The context of the owner (e.g. EditorWithCombo)</param>
		/// <returns>Returns the embeddable editor</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.UltraOptionSet.Editor;
		}

		/// <summary>
		/// Returns the color that should be treated as transparent.
		/// </summary>
		/// <param name="ownerContext">The context of the owner in which the editor is being used</param>
		/// <returns>The resolved image transparent color</returns>
		public override Color GetImageTransparentColor(object ownerContext)
		{
			return this.UltraOptionSet.ImageTransparentColorResolved;
		}

		/// <summary>
		/// Returns the embeddable element associated with the editor.
		/// </summary>
		/// <param name="ownerContext">The context of the owner in which the editor is being used</param>
		/// <returns>The embeddable element associated with the editor.</returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			UIElement mainElement = ((IUltraControlElement)this.ultraOptionSet).MainUIElement;

			return mainElement != null ?
				mainElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase : null;
		}

		#region AccessibilityNotifyClients
		/// <summary>
		/// Notifies that an accessibility event has occured
		/// </summary>
		/// <param name="ownerContext">The context of the owner in which the editor is being used</param>
		/// <param name="eventId">The accessibility event that occurred.</param>
		public override void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
		{
			this.ultraOptionSet.OnEditorAccessibleEventOccurred(eventId);
		}
		#endregion //AccessibilityNotifyClients
		#endregion // IEditorOwnerInfoWithEditor Members
    }
	#endregion //UltraOptionSetControlOwnerInfo Class
}
