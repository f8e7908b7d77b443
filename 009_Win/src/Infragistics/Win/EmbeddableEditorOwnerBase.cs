using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinSpellChecker;
using System.Runtime.CompilerServices;

using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;



namespace Infragistics.Win
{
	/// <summary>
	/// Class used to support the editors used in controls like UltraDatTimeEditor
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		// Although we have moved to a StyleManager cache of critical properties, I wanted
		// to duplicate the edit component's implementation for now to minimize "breaking"
		// edit components that developers may have already written
		private Infragistics.Win.AppStyling.ComponentRole lastComponentRole;
		private StylePropertyCache cache;
		private int lastComponentRoleVersion;

		#region StyleProps

		// Cached properties
		//
		private const int STYLE_PROP_DISPLAYSTYLE = 0;
		private const int STYLE_PROP_COUNT = 1;

		#endregion //StyleProps

		/// <summary>
		/// Initializes the owner and its style property cache
		/// </summary>
		protected EmbeddableEditorOwnerBase()
		{
			this.cache = new StylePropertyCache(STYLE_PROP_COUNT);
		}

		/// <summary>
		/// Returns true if the owner is in design mode
		/// </summary>
		public abstract bool DesignMode
		{
			get;
		}

		/// <summary>
		/// Returns the editor value
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public abstract object GetValue(object ownerContext);

		/// <summary>
		/// Returns the embeddable editor
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public abstract EmbeddableEditorBase GetEditor(object ownerContext);

		/// <summary>
		/// Returns the embeddable element of the editor
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public abstract EmbeddableUIElementBase GetEditorElement(object ownerContext);

		/// <summary>
		/// Returns true if the editor should enter edit mode when clicked
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool EnterEditModeOnClick(object ownerContext)
		{
			return true;
		}

		/// <summary>
		/// Returns the containing control that we use to create the appearance context and to 
		/// supply printing specitifc info.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public virtual Control GetControl(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetControl(ownerContext);

			return null;
		}

		/// <summary>
		/// Returns the data type of the editor
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public virtual Type GetDataType(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetDataType(ownerContext);

			return typeof(string);
		}

		/// <summary>
		/// Returns the data mask for the value
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="format">The display format</param>
		/// <param name="provider">The format provider</param>
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				defaultOwner.GetFormatInfo(ownerContext, out format, out provider);
			else
			{
				format = null;
				provider = null;
			}
		}

		/// <summary>
		/// Returns true if the editor should be enabled for keyboard and mouse input. Also affects 
		/// the drawing look of the editor
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public virtual bool IsEnabled(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsEnabled(ownerContext);

			return true;
		}

		/// <summary>
		/// Returns true if the editor should allow null values appear. If false, then an alert will be issued 
		/// 
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public virtual bool IsNullable(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsNullable(ownerContext);

			return true;
		}

		/// <summary>
		/// Resolves the appearance to use when displaying in a particular mode
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance">An output parameter that contains the appearance to use</param>
		/// <param name="requestedProps"></param>
		/// <returns>True if appearance was resolved</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			return ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null);
		}

		/// <summary>
		/// Resolves the appearance to use when displaying in a particular mode
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="appearance">An output parameter that contains the appearance to use</param>
		/// <param name="requestedProps">Flags specifying which properties need values</param>
		/// <param name="hotTracking"></param>
		/// <returns>True if appearance was resolved</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
		{
			return ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, hotTracking, null);
		}

		/// <summary>
		/// Resolves the appearance to use when displaying in a particular mode
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="appearance">An output parameter that contains the appearance to use</param>
		/// <param name="requestedProps">Flags specifying which properties need values</param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <returns>True if appearance was resolved</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking)
		{
			return ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, null);
		}


		/// <summary>
		/// Resolves the appearance to use when displaying in a particular mode
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="appearance">An output parameter that contains the appearance to use</param>
		/// <param name="requestedProps">Flags specifying which properties need values</param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <returns>True if appearance was resolved</returns>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);

			return false;
		}

		/// <summary>
		/// Resolves the appearance to use when displaying in a particular mode
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance">An output parameter that contains the appearance to use</param>
		/// <param name="requestedProps"></param>
		/// <returns>True if appearance was resolved</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area)
		{
			return ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, false, null);
		}

		/// <summary>
		/// Returns true if the editor is dispalying such that focus rectangle should be drawn.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool ShouldDrawFocus(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.ShouldDrawFocus(ownerContext);

			return false;
		}

		/// <summary>
		/// Defaults to true. Determines if the owner wants mouse wheel messages
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns></returns>
		public virtual bool CanProcessMouseWheel(object ownerContext)
		{
			return true;
		}


		/// <summary>
		/// Returns the character casing for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual CharacterCasing GetCharacterCasing(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetCharacterCasing(ownerContext);

			return CharacterCasing.Normal;
		}

		/// <summary>
		/// Deals with returning the mask info
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="mask"></param>
		/// <param name="dataMode"></param>
		/// <param name="displayMode"></param>
		/// <param name="clipMode"></param>
		/// <returns></returns>
		public virtual bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetMaskInfo(ownerContext, out mask, out dataMode, out displayMode, out clipMode);

			mask = null;
			dataMode = displayMode = clipMode = MaskMode.Raw;
			return false;
		}

		/// <summary>
		/// Returns the max length for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="maxLength"></param>
		/// <returns></returns>
		public virtual bool GetMaxLength(object ownerContext, out int maxLength)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetMaxLength(ownerContext, out maxLength);

			maxLength = 0;
			return false;
		}

		/// <summary>
		/// Returns the maximum number of lines
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="maxLines"></param>
		/// <returns></returns>
		public virtual bool GetMaxLines(object ownerContext, out int maxLines)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetMaxLines(ownerContext, out maxLines);

			maxLines = 0;
			return false;
		}

		/// <summary>
		/// Returns the max value that the editor can use
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual object GetMaxValue(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetMaxValue(ownerContext);

			return null;
		}

		/// <summary>
		/// Returns the min value that the editor can use
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual object GetMinValue(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetMinValue(ownerContext);

			return null;
		}


		/// <summary>
		/// Returns the null text for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="nullText"></param>
		/// <returns></returns>
		public virtual bool GetNullText(object ownerContext, out string nullText)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetNullText(ownerContext, out nullText);

			nullText = string.Empty;
			return false;
		}


		/// <summary>
		/// Returns the pad character for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="padChar"></param>
		/// <returns></returns>
		public virtual bool GetPadChar(object ownerContext, out char padChar)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetPadChar(ownerContext, out padChar);

			padChar = '\0';
			return false;
		}

		/// <summary>
		/// Returns the prompt character for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="promptChar"></param>
		/// <returns></returns>
		public virtual bool GetPromptChar(object ownerContext, out char promptChar)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetPromptChar(ownerContext, out promptChar);

			promptChar = '\0';
			return false;
		}

		/// <summary>
		/// Returns the password character for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="passwordChar"></param>
		/// <returns></returns>
		public virtual bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetPasswordChar(ownerContext, out passwordChar);

			passwordChar = '\0';
			return false;
		}

		/// <summary>
		/// Returns the spell checker to use for word checking
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual IUltraSpellChecker GetSpellChecker(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetSpellChecker(ownerContext);

			return null;
		}

		/// <summary>
		/// Returns the value list to use
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual IValueList GetValueList(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetValueList(ownerContext);

			return null;
		}


		/// <summary>
		/// Returns true if the editor should always be in edit mode
		/// </summary>
		/// <returns></returns>
		public virtual bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor)
		{
			return false;
		}

		/// <summary>
		/// Checks to see if an owner has a given key mapped
		/// </summary>
		/// <param name="keyData"></param>
		/// <param name="element"></param>
		/// <returns></returns>
		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			return false;
		}


		/// <summary>
		/// Returns true if the editor handles multiline text
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool IsMultiLine(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsMultiLine(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns true if the editor needs to drawn text vertically
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool IsVertical(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsVertical(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns true if the embeddable editor should prevent editing and behave as read-only
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool IsReadOnly(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsReadOnly(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns true if the value of the editor must accept values from a list
		/// </summary>
		/// <returns></returns>
		public virtual bool MustSelectFromList(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.MustSelectFromList(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns true if the editor displays only values from the value list
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool MustDisplayFromList(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.MustDisplayFromList(ownerContext);

			// If it must be selected from a list, it must also be
			// displayed from the list
			if (!this.MustSelectFromList(ownerContext))
				return false;

			return true;
		}

		/// <summary>
		/// Returns true if the editor should ensure that the current value is in the list provided by the GetValueList method
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool EnsureValueIsInList(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.EnsureValueIsInList(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns true if the text needs to wrap
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool WrapText(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.WrapText(ownerContext);

			return this.IsMultiLine(ownerContext);
		}

		/// <summary>
		/// Returns the additional offset to use when displaying a drop list UI
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual Size GetDropDownListOffset(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetDropDownListOffset(ownerContext);

			return Size.Empty;
		}

		/// <summary>
		/// Returns the additional width to use when displaying a drop list UI
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual int GetDropDownListAdditionalWidth(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetDropDownListAdditionalWidth(ownerContext);

			return 0;
		}

		/// <summary>
		/// Returns an the object that will cause value changed events to be raised by the host
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual object GetExternalContext(object ownerContext)
		{
			return ownerContext;
		}

		/// <summary>
		/// Returns the ImageList to use to get picture list images
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ImageList GetImageList(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetImageList(ownerContext);

			return null;
		}

		/// <summary>
		/// Returns the ValueListsCollection to get valuelists by key
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ValueListsCollection GetValueListsCollection(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetValueListsCollection(ownerContext);

			return null;
		}

		/// <summary>
		/// Returns the width/height for the pictures in a picture list
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="sizeOfImages"></param>
		/// <returns>Returns true if this has values</returns>
		public virtual bool GetSizeOfImages(object ownerContext, out Size sizeOfImages)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetSizeOfImages(ownerContext, out sizeOfImages);

			sizeOfImages = Size.Empty;

			return false;
		}

		/// <summary>
		/// Returns an UIElementBorderStyle specifying the border style of the editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="borderStyle"></param>
		/// <returns></returns>
		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetBorderStyle(ownerContext, out borderStyle);

			borderStyle = UIElementBorderStyle.Default;
			return false;
		}

		/// <summary>
		/// Returns a UIElementButtonStyle value specifying the button style of the editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="buttonStyle"></param>
		/// <returns></returns>
		public virtual bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetButtonStyle(ownerContext, out buttonStyle);

			buttonStyle = UIElementButtonStyle.Default;
			return false;
		}

		/// <summary>
		/// Returns the EmbeddableElementDisplayStyle value that specifies the display style of the embeddable editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetDisplayStyle(ownerContext);


			ComponentRole componentRole = this.GetComponentRole(ownerContext);

			if (null != componentRole)
			{
				int roleVersion = (null == componentRole) ? 0 : componentRole.StyleManager.StyleVersion;

				// Recalculate and cache the value when...
				// 1) Nothing has been cached yet
				// 2) On a version mismatch
				// 3) On a role mismatch
				//
				object cachedValue = null;
				if (!this.cache.GetCachedProperty(STYLE_PROP_DISPLAYSTYLE, out cachedValue) ||
					componentRole != this.lastComponentRole ||
					roleVersion != this.lastComponentRoleVersion)
				{
					lastComponentRole = componentRole;
					lastComponentRoleVersion = roleVersion;

					// Cache roles based on whether the edit view style is being used or not
					// We'll do this through using our guaranteed downcastable EmbeddableElementDisplayStyle
					//
					cachedValue = (EmbeddableElementDisplayStyle)StyleUtilities.CalculateResolvedValue(
						componentRole,
						StyleUtilities.ViewStyleToEditorDisplayStyle(componentRole),
						EmbeddableElementDisplayStyle.Default,
						EmbeddableElementDisplayStyle.Default,
						EmbeddableElementDisplayStyle.Standard
						);
				
					cache.CachePropertyValue(STYLE_PROP_DISPLAYSTYLE, cachedValue);
				}

				// Cast our value back to what we expect and return it
				cachedValue = (EmbeddableElementDisplayStyle)cachedValue;
				return (EmbeddableElementDisplayStyle)cachedValue;
			}
			
			return EmbeddableElementDisplayStyle.Standard;
		}

		/// <summary>
		/// Determines whether or not the editor uses hot tracking
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool IsHotTrackingEnabled(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.IsHotTrackingEnabled(ownerContext);

			return true;
		}

		/// <summary>
		/// Returns true,false or use default for whether the editor should draw as active
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual DefaultableBoolean DrawAsActive(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.DrawAsActive(ownerContext);

			return DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns true of the value in the editor should be automatically selected when the 
		/// text box receives focus
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool GetAutoEdit(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.GetAutoEdit(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns the auto complete mode of the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual AutoCompleteMode GetAutoCompleteMode(object ownerContext)
		{
			AutoCompleteMode autoCompleteMode = AutoCompleteMode.Default;

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				autoCompleteMode = defaultOwner.GetAutoCompleteMode(ownerContext);

			// Ensure we don't mis-interpret Default as a user-defined value
			// If AutoEdit is true, then we should use our AutoAppend mode
			if (autoCompleteMode == AutoCompleteMode.Default)
			{
				if (this.GetAutoEdit(ownerContext))
					return AutoCompleteMode.Append;
				else
					return AutoCompleteMode.None;
			}

			return autoCompleteMode;
		}

		/// <summary>
		/// Determines what the AutoSuggest filter behavior will be
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual AutoSuggestFilterMode GetAutoSuggestFilterMode(object ownerContext)
		{
			AutoSuggestFilterMode autoSuggestFilterMode = AutoSuggestFilterMode.Default;

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				autoSuggestFilterMode = defaultOwner.GetAutoSuggestFilterMode(ownerContext);

			// Ensure that this value gets changed to something user-usable.  Default
			// means the mode has not been set explicitly, so fall back to
			// filtering on the start of the text
			if (autoSuggestFilterMode == AutoSuggestFilterMode.Default)
				return AutoSuggestFilterMode.StartsWith;

			return autoSuggestFilterMode;
		}
		/// <summary>
		/// Returns the padding to use when displayin text
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="padding">The padding to use</param>
		/// <returns>True if we have something to give back</returns>
		public virtual bool GetPadding(object ownerContext, out Size padding)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.GetPadding(ownerContext, out padding);

			
			padding = Size.Empty;

			return false;
		}

		/// <summary>
		/// Called when an embeddable editor is entered
		/// </summary>
		/// <param name="editor"></param>
		public virtual void OnEnterEditor(EmbeddableEditorBase editor)
		{
		}

		/// <summary>
		/// Called when an embeddable editor is left
		/// </summary>
		/// <param name="editor"></param>
		public virtual void OnLeaveEditor(EmbeddableEditorBase editor)
		{
		}

		/// <summary>
		/// Called when an embeddable editor's win gets focus
		/// </summary>
		/// <param name="editor"></param>
		public virtual void OnEditorGotFocus(EmbeddableEditorBase editor)
		{
		}
		/// <summary>
		/// Called when an embeddable editor's win loses focus
		/// </summary>
		/// <param name="editor"></param>
		public virtual void OnEditorLostFocus(EmbeddableEditorBase editor)
		{
		}

		/// <summary>
		/// Called when mouse down occurs
		/// </summary>
		/// <param name="embeddableElem">EmbeddableUIElementBase instance</param>
		/// <param name="e">EmbeddableMouseDownEventArgs instance</param>
		public virtual void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
		}

		/// <summary>
		/// Called when mouse up occurs
		/// </summary>
		/// <param name="embeddableElem">EmbeddableUIElementBase instance</param>
		/// <param name="e">EmbeddableMouseEventArgs instance</param>
		public virtual void OnEditorMouseUp(EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e)
		{
		}

		/// <summary>
		/// Called when double click occurs
		/// </summary>
		/// <param name="embeddableElem">EmbeddableUIElementBase instance</param>
		/// <param name="e">EmbeddableClickEventArgs instance</param>
		public virtual void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
		{
		}

		/// <summary>
		/// Called before an editor enters edit mode
		/// </summary>
		/// <param name="editor"></param>
		/// <param name="element"></param>
		/// <returns></returns>
		protected internal virtual bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
		{
			return true;
		}

		/// <summary>
		/// Return the value that determine whether editor should show overflow indicator or toolTip if the data doesn't fit ui element area
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="showOverflowIndicator"></param>
		/// <param name="showToolTip"></param>
		/// <param name="indicatorImage"></param>
		public virtual void ShouldShowOverflowIndicator(object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out System.Drawing.Image indicatorImage)
		{
			showOverflowIndicator = false;
			showToolTip = false;
			indicatorImage = null;
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
			{
				defaultOwner.ShouldShowOverflowIndicator(ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage);
			}
		}

		/// <summary>
		/// Returns a ValueConstraint instance that specifies editor.Value formatted 
		/// given the expected data type and format specification
		/// </summary>
		/// <param name="ownerContext">Context for owner instance</param>
		/// <returns>ValueConstraint instance</returns>
		public virtual ValueConstraint GetConstraints(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.GetConstraints(ownerContext);

			return null;
		}

		/// <summary>
		/// Returns true if the owner provides a GlyphInfo
		/// </summary>
		/// <param name="glyphType"></param>
		/// <param name="ownerContext"></param>
		/// <param name="glyphInfo"></param>
		/// <returns></returns>
		public virtual bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo)
		{
			// Get the component role
			ComponentRole componentRole = this.GetComponentRole(ownerContext);

			// Get the resolution order info to prevent recalculating the property resolution order
			//
			ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(componentRole);

			// The property resolution order is StyleBefore,ControlInfo,StyleAfter
			if (order.UseStyleBefore)
			{
				switch (glyphType)
				{
					case GlyphType.CheckBox:
						glyphInfo = componentRole.CheckBoxGlyphInfo;
						break;
					case GlyphType.RadioButton:
						glyphInfo = componentRole.RadioButtonGlyphInfo;
						break;
					default:
						glyphInfo = null;
						break;
				}
				if (null != glyphInfo)
					return true;
			}

			if (order.UseControlInfo)
			{
				EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

				if (defaultOwner != null)
				{
					if (defaultOwner.GetGlyphInfo(glyphType, ownerContext, out glyphInfo))
						return true;
				}

				// Provide access to new glyphs by line style
				EmbeddableElementDisplayStyle displayStyle = this.GetDisplayStyle(ownerContext);
				if (displayStyle == EmbeddableElementDisplayStyle.Office2007)
				{
					switch (glyphType)
					{
						case GlyphType.CheckBox:
							glyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
							return true;

						case GlyphType.RadioButton:
							glyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
							return true;
					}
				}
				else if (displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
				{
					switch (glyphType)
					{
						case GlyphType.CheckBox:
							glyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
							return true;

						case GlyphType.RadioButton:
							glyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
							return true;
					}
				}
			}

			if (order.UseStyleAfter)
			{
				switch (glyphType)
				{
					case GlyphType.CheckBox:
						glyphInfo = componentRole.CheckBoxGlyphInfo;
						break;
					case GlyphType.RadioButton:
						glyphInfo = componentRole.RadioButtonGlyphInfo;
						break;
					default:
						glyphInfo = null;
						break;
				}
				if (null != glyphInfo)
					return true;
			}

			glyphInfo = null;
			return false;
		}

		/// <summary>
		/// Resolves the default appearance to use when displaying in a particular mode
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance">An output parameter that contains the appearance to use</param>
		/// <param name="requestedProps"></param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <returns>True if appearance was resolved</returns>
		public virtual bool ResolveDefaultAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.ResolveDefaultAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);

			return false;
		}

		/// <summary>
		/// Return true is click event is handled
		/// </summary>
		/// <param name="embeddableElem"></param>
		/// <param name="e"></param>
		public virtual bool OnEditorClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Allows the owner class to raise a KeyDown event to the ultragrid
		/// </summary>
		/// <param name="e">ExKeyEventArgs object </param>
		public void RaiseKeyDown(KeyEventArgs e)
		{
			if (this.KeyDown != null)
				this.KeyDown( this, e);
		}

		/// <summary>
		/// Allows the owner class to raise a KeyUp event to the ultragrid
		/// </summary>
		/// <param name="e">ExKeyEventArgs object </param>
		public void RaiseKeyUp(KeyEventArgs e)
		{
			if (this.KeyUp != null)
				this.KeyUp(this, e);
		}

		/// <summary>
		/// Allows the owner class to raise a KeyPress event to the ultragrid
		/// </summary>
		/// <param name="e">ExKeyPressEventArgs object </param>
		public void RaiseKeyPress(KeyPressEventArgs e)
		{
			if (this.KeyPress != null)
				this.KeyPress(this, e);
		}


		/// <summary>
		/// Returns the transparent color for images
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual Color GetImageTransparentColor(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetImageTransparentColor(ownerContext);

			return Color.Transparent;
		}

		/// <summary>
		/// This property enables you to obtain the shortcut menu associated with a 
		/// particular ultra editor. If the value of this property is null, then 
		/// no shortcut is associated with the embeddable editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ContextMenu GetContextMenu(object ownerContext)
		{
#pragma warning disable 618
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetContextMenu(ownerContext);

			return null;
#pragma warning restore 618
		}

		/// <summary>
		/// This property enables you to obtain the shortcut menu associated with a 
		/// particular ultra editor. If the value of this property is null, then 
		/// no shortcut is associated with the embeddable editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ContextMenuStrip GetContextMenuStrip(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetContextMenuStrip(ownerContext);

			Control c = this.GetControl(ownerContext);
			if(c != null)
				return c.ContextMenuStrip;

			return null;
		}

		/// <summary>
		/// Returns true if the edit area can sized based on the text it is displaying
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="autoSizeEdit"></param>
		/// <param name="startSize"></param>
		/// <param name="maxSize"></param>
		/// <returns></returns>
		public virtual bool GetAutoSizeEditInfo(object ownerContext, out bool autoSizeEdit, out Size startSize, out Size maxSize)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetAutoSizeEditInfo(ownerContext, out autoSizeEdit, out startSize, out maxSize);

			autoSizeEdit = false;
			startSize = Size.Empty;
			maxSize = Size.Empty;

			return false;
		}

		/// <summary>
		/// Returns true if there is some extended info to configure the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public virtual bool GetExtendedInfo(object ownerContext, ref object info)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetExtendedInfo(ownerContext, ref info);

			info = null;
			return false;
		}

		/// <summary>
		/// Returns true if the default editor cursor should be used
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool UseDefaultEditorCursor(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.UseDefaultEditorCursor(ownerContext);

			return true;
		}


		/// <summary>
		/// Returns the text box ScrollBars setting
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ScrollBars GetTextBoxScrollBars(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetTextBoxScrollBars(ownerContext);

			return ScrollBars.None;
		}

		/// <summary>
		/// Returns an editor context for the owner context
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual object GetEditorContext(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetEditorContext(ownerContext);

			return null;
		}

		/// <summary>
		/// Sets an editor context for the owner context
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="editorContext"></param>
		public virtual void SetEditorContext(object ownerContext, object editorContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				defaultOwner.SetEditorContext(ownerContext, editorContext);
		}

		
		/// <summary>
		/// Indicate whether we should prefix hotkey with &amp; in the Caption and Text
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool ShowHotkeyPrefix(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.ShowHotkeyPrefix(ownerContext);

			return false;
		}

		/// <summary>
		/// Gets whether the Ink button should be displayed on screen.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ShowInkButton GetShowInkButton(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetShowInkButton(ownerContext);

			return ShowInkButton.Default;
		}

		/// <summary>
		/// Sends the specified notification to the host's parent window.
		/// </summary>
		/// <param name="ownerContext">The host owner context.</param>
		/// <param name="eventId">The event id.</param>
		public virtual void AccessibilityNotifyClients( object ownerContext,  AccessibleEvents eventId)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				defaultOwner.AccessibilityNotifyClients(ownerContext, eventId);
		}

		/// <summary>
		/// Returns a graphics object
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual Graphics GetCachedGraphics(object ownerContext)
		{
			Control c = this.GetControl(ownerContext);
			return DrawUtility.GetCachedGraphics(c);
		}
        

		/// <summary>
		/// Called when the cached graphics object returned by GetCachedGraphics is retrieved
		/// </summary>
		/// <param name="g"></param>
		public virtual void ReleaseCachedGraphics(Graphics g)
		{
			DrawUtility.ReleaseCachedGraphics(g);
		}


		/// <summary>
		/// Returns true if the owner is currently printing
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual bool IsPrinting(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsPrinting(ownerContext);

			return false;
		}

		/// <summary>
		/// Returns the text rendering mode
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual TextRenderingMode GetTextRenderingMode(object ownerContext)
		{
			// Use the TextRenderingMode on the control. 
			UltraControlBase cntrl = this.GetControl(ownerContext) as UltraControlBase;
			if (cntrl != null)
			{
				TextRenderingMode textRenderingMode = cntrl.TextRenderingMode;
				if (textRenderingMode != TextRenderingMode.Default)
					return textRenderingMode;
			}

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetTextRenderingMode(ownerContext);

			return TextRenderingMode.Default;
		}

		/// <summary>
		/// Returns a value that indicates whether a particular action area should be interactive.
		/// </summary>
		/// <param name="ownerContext">The context for the owner.</param>
		/// <param name="area">Indicates the actionable area</param>
		/// <returns>False if the control should not interact with user mouse movements in a manner suggesting that the control
		/// will take an action if the area is clicked</returns>
		public virtual bool IsActionableAreaSupported(object ownerContext, ActionableArea area)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.IsActionableAreaSupported(ownerContext, area);

			return true;
		}

		/// <summary>
		/// Returns the Appearance Component governing look and feel.
		/// </summary>
		/// <param name="ownerContext"></param>
		public virtual Infragistics.Win.AppStyling.ComponentRole GetComponentRole(object ownerContext)
		{
			Control c = this.GetControl(ownerContext);
			if ( c is UltraControlBase )
				return ((UltraControlBase)c).ComponentRole;

			return null;
		}

		/// <summary>
		/// Returns the scrollbar Look the editor owner provides, null if there's none. 
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext)
		{
			return null;
		}

		/// <summary>
		/// Gets a vaule that indicates whether the editor will fire editor button events even when disabled or readonly.
		/// </summary>
		/// <returns></returns>
		public virtual bool AlwaysRaiseEditorButtonEvents(object ownerContext)
		{
			return false;
		}

		/// <summary>
		/// Returns the scrollbar view style to use by the editors that use scroll bars.
		/// </summary>
		/// <returns></returns>
		public virtual ScrollBarViewStyle GetScrollBarViewStyle( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetScrollBarViewStyle(ownerContext);

			EmbeddableElementDisplayStyle editorDisplayStyle = this.GetDisplayStyle(ownerContext);
			switch (editorDisplayStyle)
			{
				// High contrast mode falls back to the standard view style
				case EmbeddableElementDisplayStyle.Office2007:
					return Infragistics.Win.Utilities.IsHighContrast
						? ScrollBarViewStyle.Standard
						: ScrollBarViewStyle.Outlook2007;

				case EmbeddableElementDisplayStyle.WindowsVista:
					return Infragistics.Win.Utilities.IsHighContrast
						? ScrollBarViewStyle.Standard
						: ScrollBarViewStyle.WindowsVista;

				case EmbeddableElementDisplayStyle.ScenicRibbon:
					return Infragistics.Win.Utilities.IsHighContrast
						? ScrollBarViewStyle.Standard
						: ScrollBarViewStyle.ScenicRibbon;

				default:
					return ScrollBarViewStyle.Standard;
			}
		}

		/// <summary>
		/// Returns true if the editor should not post/invalidate the entire editor on control enter and control leave.
		/// </summary>
		public virtual bool SuppressEnterLeaveInvalidation(object ownerContext)
		{
			return false;
		}

		/// <summary>
		/// Returns true to allow the editor to use accelerator keys that are not visible in the UI.
		/// </summary>
		public virtual bool ShowKeyboardCues(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.ShowKeyboardCues(ownerContext);

			return true;
		}

		/// <summary>
		/// Gets the type converter to be used to convert a value that is 
		/// coming from the editor to the data type provided by the datasource.
		/// (E.g. in case of UltraDataSource the type converter provided by the
		/// corresponding UltraDataColumn will be used.)
		/// </summary>
		/// <param name="ownerContext">The context for the owner.</param>
		/// <returns>The type converter instance.</returns>
		public virtual TypeConverter GetTypeConverter(object ownerContext, out bool ignoreTypeConverters)
		{
			ignoreTypeConverters = false;

			Type type = this.GetDataType(ownerContext);

			if (null != type)
				return TypeDescriptor.GetConverter(type);

			return null;
		}

		/// <summary>
		/// Returns the checked list information
		/// </summary>
		/// <remarks>
		/// This method provides a consolidated interface for all properties governing a manner in which the user can select or unselect data in the editor.
		/// </remarks>
		/// <param name="ownerContext"></param>
		/// <returns>A set of options for the editor that deal with drawing and processing user actions as it relates to selecting and unselecting editor data.</returns>
		public virtual EditorCheckedListSettings GetCheckedListSettings( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);
			if (defaultOwner != null)
				return defaultOwner.GetCheckedListSettings( ownerContext );

			return null;
		}

		#region Event helpers/private stuff

		/// <summary>
		/// This event fires when a key is pressed while focus is in the control. 
		/// The KeyPress event is also raised when the user holds down a key until 
		/// the key begins to repeat. To handle non-character keys (for example, 
		/// ENTER or TAB), use the System.Windows.Forms.Control.KeyDown or 
		/// System.Windows.Forms.Control.KeyUp events.
		/// </summary>
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// This event fires when a key is pressed while focus is in the control. 
		/// The KeyPress event is also raised when the user holds down a key until 
		/// the key begins to repeat. To handle non-character keys (for example, 
		/// ENTER or TAB), use the System.Windows.Forms.Control.KeyDown or 
		/// System.Windows.Forms.Control.KeyUp events.
		/// </summary>
		public event KeyPressEventHandler KeyPress;


		/// <summary>
		/// This event fires when a key is pressed while focus is in the control. 
		/// The KeyPress event is also raised when the user holds down a key until 
		/// the key begins to repeat. To handle non-character keys (for example, 
		/// ENTER or TAB), use the System.Windows.Forms.Control.KeyDown or 
		/// System.Windows.Forms.Control.KeyUp events.
		/// </summary>
		public event KeyEventHandler KeyUp;
		#endregion //Event helpers/private stuff
		#region ActionableArea Enum
		/// <summary>
		/// Indicates an area for context-sensitive responses
		/// </summary>
		public enum ActionableArea
		{
			/// <summary>
			/// Indicates that the area is an http link
			/// </summary>
			Link
		}
		#endregion //ActionableArea Enum

		#region GetDefaultOwner
		private EmbeddableEditorOwnerBase GetDefaultOwner(object ownerContext)
		{
			EmbeddableEditorBase editor = this.GetEditor(ownerContext);
			if (editor != null && editor.DefaultOwner != null && editor.DefaultOwner != this)
				return editor.DefaultOwner;
			return null;
		}
		#endregion //GetDefaultOwner

		/// <summary>
		/// Returns the IME mode for the editor
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public virtual ImeMode GetImeMode(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.GetImeMode(ownerContext);

			return ImeMode.Inherit;
		}
	}
}
