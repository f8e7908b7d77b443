using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Globalization;

using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An object that specifies attributes of the UltraDateTimeEditor.
	/// </summary>
	public class DateTimeEditorOwner : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		#region Private Vars

		private new UltraDateTimeEditor	control;
		private Infragistics.Win.DateTimeEditor embeddableEditor;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DateTimeEditorOwner"/> class.
		/// </summary>
		/// <param name="control">The associated <see cref="UltraDateTimeEditor"/></param>
		public DateTimeEditorOwner(UltraDateTimeEditor control)
			:
			base(control)
		{
			if (control == null)
			{
				throw new System.ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));
			}

			this.control = control;
			this.embeddableEditor = control.DateTimeEditor;
		}

		#endregion //Constructor

		#region Base Class Overrides

		/// <summary>
		/// Returns the <see cref="System.Type"/> of data represented by this object's owner.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data</param>
		/// <returns>
		/// <see cref="System.Type"/> of data used when working with the editor 
		/// associated with this object's owner.
		/// </returns> 
		public override System.Type GetDataType(object ownerContext)
		{
			return typeof( DateTime );
		}

		#region GetFormatInfo

		///<summary>
		///Returns the format string and provider information that should be used when formatting the display text for the current value.
		///</summary>
		///<param name="ownerContext">The owner context.</param>
		///<param name="format">When overridden in a derived class, returns the format use for formatting text.</param>
		///<param name="provider">When overridden in a derived class, returns the format provider for formatting text.</param>
		public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
		{
			format = this.control.FormatString;
			provider = this.control.FormatProvider;
		}
		#endregion // GetFormatInfo

		#region GetPadding

		/// <summary>
		/// Returns the size that the editor elements will use for their padding.
		/// </summary>
		/// <param name="size"> The size of the requested padding</param>
		/// <param name="ownerContext"> Object representing the contextual data</param>
		/// <returns>Returns true if value has been set, returns false if it has not</returns>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetPadding"/>
		public override bool GetPadding(object ownerContext, out Size size) 
		{
			size = new System.Drawing.Size(0, 0);
			return false;
		}

		#endregion // GetPadding

		#region GetValue

		/// <summary>
		/// Returns the value of the data element associated with this owner object.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data</param>
		/// <returns>Value to be used when executing the editor.</returns>
		/// <remarks>The type and content of the value is defined by the owner.</remarks>
		public override object GetValue(object ownerContext)
		{
			return this.control.Value;
		}

		#endregion // GetValue

		#region IsEditorAlwaysInEditMode

		/// <summary>
		/// Determines if the editor is should always be in edit mode or if it 
		/// should revert to display mode on lost focus.
		/// </summary>
		/// <param name="editor">Editor that is requesting the notification</param>
		/// <returns>True if it is always in edit mode.  False if not.</returns>
		public override bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor)
		{
			if(editor == this.control.Editor && this.control.AlwaysInEditMode)
				return true;
			else
				return false;
		}

		#endregion // IsEditorAlwaysInEditMode

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance for the specified area.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data.</param>
		/// <param name="appearance">Reference to an <see cref="AppearanceData"/> object that contains appearance information.</param>
		/// <param name="requestedProps">Appearance properties to be resolved.</param>
		/// <param name="area">Element drawing area</param>
		/// <param name="hotTracking">Indicates whether the associated element is in a hot tracked state.</param>
		/// <param name="customArea">Custom drawing area.</param>
		/// <returns>True if appearance was resolved.</returns>
		/// <remarks>
		/// This method should only resolve the appearance properties needed for 
		/// drawing the specified area.
		/// </remarks>
		public override bool ResolveAppearance(object ownerContext, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea)
		{
			bool retVal = false;

			if (area == EmbeddableEditorArea.DropDown)
			{
				this.control.ResolveDropDownAppearance(ref appearance, ref requestedProps);
				retVal = true;
			}
			else if (area == EmbeddableEditorArea.Button)
			{
				this.control.ResolveButtonAppearance(ref appearance, ref requestedProps);
				retVal = true;
			}
			else if ( area == EmbeddableEditorArea.Text )
			{
				this.control.ResolveAppearance(ref appearance, ref requestedProps);
				retVal = true;
			}

			return retVal;
		}

		#endregion // ResolveAppearance

		#region ShouldDrawFocus

		///<summary>
		/// Returns whether we should draw the dotted focus rects...
		///</summary>
		///<param name="ownerContext">Object representing the contextual data</param>
		///<returns>Boolean value as to whether to draw the rect or not.</returns>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			// This would show duplicate focus rects
			return false;
		}

		#endregion // ShouldDrawFocus

		#region GetMaxValue
		/// <summary>
		/// Returns the maximum value of the element associated with an owner object.
		/// </summary>
		/// <remarks>
		/// This value is used when editing the element to limit the maximum range.
		/// </remarks>
		public override object GetMaxValue(object ownerContext)
		{
			Nullable<DateTime> min = default(Nullable<DateTime>);
			Nullable<DateTime> max = this.control.MaxDate;
			this.VerifyMinMaxDate(ref min, ref max);

			return max.Value;
		}

		#endregion // GetMaxValue

		#region GetMinValue

		/// <summary>
		/// Returns the minimum value of the element associated with an owner object.
		/// </summary>
		/// <remarks>
		/// This value is used when editing the element to limit the minimum range.
		/// </remarks>
		public override object GetMinValue(object ownerContext)
		{
			Nullable<DateTime> min = this.control.MinDate;
			Nullable<DateTime> max = default(Nullable<DateTime>);
			this.VerifyMinMaxDate(ref min, ref max);

			return min.Value;
		}

		#endregion // GetMinValue

		#region IsMultiLine

		/// <summary>
		/// Returns true if the associated editor is multiline, otherwise returns false.
		/// </summary>
		public override bool IsMultiLine(object ownerContext)
		{
			return false;
		}

		#endregion // IsMultiline

		#region IsReadOnly

		/// <summary>
		/// Returns whether the associated control/editor is ReadOnly or not... or
		/// whether the editor can be updated in some fashion... (Like the dropdown
		/// list supporting the comboeditor for instance.)
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data</param>
		/// <returns></returns>
		public override bool IsReadOnly(object ownerContext)
		{
			return this.control.ReadOnly;
		}

		#endregion //IsReadOnly

		#region GetDropDownListOffset

		/// <summary>
		/// Returns the offset the dropdown list should be positioned in relation to the bottom left. This can be used to work around borders you want the dropdown to ignore... or if the bottom edge favors the dropdown.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Drawing.Size GetDropDownListOffset(object ownerContext)
		{
			// Make sure we are in flat mode. Otherwise don't allow the 
			// dropdown to cover the borders
			//
			if (this.control.DisplayStyleResolved != Infragistics.Win.EmbeddableElementDisplayStyle.Flat)
				return Size.Empty;

			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(this.control.BorderStyleResolved, Border3DSide.All, this.control.UIElement);

			// The offset should be based on the left and bottom borders for flat controls.
			// Offset the dropdown by the bottom border.
			// Move the dropdown to cover the left border.
			System.Drawing.Size offset = new System.Drawing.Size(borders.Left * -1, borders.Bottom);

			return offset;
		}

		#endregion //GetDropDownOffset

		#region GetDisplayStyle

		/// <summary>
		/// Returns the display style that should be used when rendering the associated element.
		/// </summary>
		public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			return this.control.DisplayStyleResolved;
		}

		#endregion // GetDisplayStyle

		#region GetButtonStyle

		/// <summary>
		/// Returns the <see cref="UIElementButtonStyle"/> that should be used when rendering the button associated with the editor.
		/// </summary>
		public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			buttonStyle = this.control.ButtonStyleResolved;
			return true;
		}

		#endregion // GetButtonStyle

		#region GetBorderStyle

		/// <summary>
		/// Returns the <see cref="UIElementBorderStyle"/> that should be used when rendering the border for an editor.
		/// </summary>
		public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}

		#endregion // GetBorderStyle

		#region DrawAsActive

		/// <summary>
		/// Returns a Boolean as to whether an embeddable element should be drawn as an active element.
		/// </summary>
		public override DefaultableBoolean DrawAsActive(object ownerContext)
		{
			if ( this.DesignMode )
				return DefaultableBoolean.True;

			if (!this.control.Enabled)
				return DefaultableBoolean.False;


			if (this.control.DateTimeEditor.IsDroppedDown)
				return DefaultableBoolean.True;

			// If we are always in edit mode and we are not flat we 
			// need to be a bit special.
			//
			if (this.control.AlwaysInEditMode &&
				this.control.DisplayStyleResolved != Infragistics.Win.EmbeddableElementDisplayStyle.Flat)
			{
				if ( this.control.ContainsFocus )
					return DefaultableBoolean.True;

				// check the mouse state
				//
				UltraDateTimeEditorUIElement element = this.control.UIElement;

				if ( element != null )
				{
					if ( element.IsMouseOverElement )
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
			}

			if (this.control.DisplayStyleResolved != Infragistics.Win.EmbeddableElementDisplayStyle.Flat && 
				!Utilities.IsControlOnActiveForm(this.control))
				return DefaultableBoolean.False;

			// if we got this far then check the state of the element
			//
			if (this.control.DateTimeEditor.IsInEditMode)
				return DefaultableBoolean.True;

			return DefaultableBoolean.Default;
		}
		#endregion // DrawAsActive

		#region GetMaskInfo

		/// <summary>
		/// Returns the mask information that should be used when displaying the value
		/// and entering information.
		/// </summary>
		public override bool GetMaskInfo(
			object ownerContext, 
			out string mask, 
			out MaskMode dataMode, 
			out MaskMode displayMode, 
			out MaskMode clipMode )
		{
			mask = this.control.MaskInput;

			dataMode = this.control.MaskDataMode;
			displayMode = this.control.MaskDisplayMode;
			clipMode = this.control.MaskClipMode;

			return true;
		}

		#endregion // GetMaskInfo

		#region onEnterEditor

		/// <summary>
		/// Called when an editor is prepared when it's preparing to enter edit mode.
		/// </summary>
		public override void OnEnterEditor(EmbeddableEditorBase editor)
		{
			if(!this.control.DateTimeEditor.IsInEditMode)
			{
				DateTimeEditorUIElement editorElement = 
					this.control.UIElement.GetDescendant(typeof(DateTimeEditorUIElement)) as DateTimeEditorUIElement;

				if(editorElement != null)
					this.control.DateTimeEditor.EnterEditMode((EmbeddableUIElementBase)editorElement);

				control.UIElement.DirtyChildElements(true);
			}
		}
		#endregion //onEnterEditor

		#region onLeaveEditor

		/// <summary>
		/// Called when an editor has finished being edited and is preparing to return to display mode.  If the value associated
		/// with the element selectively causes edit mode... (i.e. updating a list, then this is a good place to reset the flag used
		/// to enable the editor).
		/// </summary>
		public override void OnLeaveEditor(EmbeddableEditorBase editor)
		{
			if ( this.control.DateTimeEditor.IsInEditMode && !this.control.AlwaysInEditMode )
			{
				this.control.DateTimeEditor.ExitEditMode(false, true);

				control.UIElement.DirtyChildElements(true);
			}
		}

		#endregion // onLeaveEditor

		#region IsKeyMapped

		/// <summary>
		/// Indicates if a keymapping is valid for the current element.
		/// </summary>
		public override bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			return control.InternalIsInputKey( keyData );
		}

		#endregion IsKeyMapped

		#region GetImageList

		/// <summary>
		/// Returns the <see cref="ImageList"/> associated with the owner.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data.</param>
		public override ImageList GetImageList(object ownerContext)
		{
			return this.control.ImageList;
		}

		#endregion // GetImageList

		#region GetImageTransparentColor

		/// <summary>
		/// Returns the transparency color used by the <see cref="ImageList"/> associated with the owner.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data.</param>
		public override Color GetImageTransparentColor(object ownerContext)
		{
			return this.control.ImageTransparentColorResolved;
		}
		#endregion //GetImageTransparentColor	

		#region IsNullable

		/// <summary>
		/// Indicates whether the value of the editor's element is nullable.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data.</param>
		/// <returns>true if the value is nullable; false if not.</returns>
		/// <seealso cref="UltraDateTimeEditor.Nullable"/>
		public override bool IsNullable( object ownerContext )
		{
			UltraDateTimeEditor dateTimeEditor = this.control;
			
			return null != dateTimeEditor
				? dateTimeEditor.Nullable
				: base.IsNullable( ownerContext );

		}

		#endregion // IsNullable

		#region GetNullText

		/// <summary>
		/// Returns the text to display when the value of the element is null.
		/// </summary>
		/// <param name="ownerContext">Object representing the contextual data.</param>
		/// <param name="nullText">Returns the text to display if the element's value is null.</param>
		/// <returns>true if nullText was set; false if null should be displayed when null.</returns>
		/// <seealso cref="UltraDateTimeEditor.NullText"/>
		public override bool GetNullText( object ownerContext, out string nullText )
		{
			UltraDateTimeEditor dateTimeEditor = this.control;
			
			if ( null != dateTimeEditor )
			{
				nullText	= dateTimeEditor.NullText;
				return true;
			}
			
			return base.GetNullText( ownerContext, out nullText );
		}

		#endregion // GetNullText

		#region GetPromptChar
		/// <summary>
		/// Returns the character that should be used as a place holder for parts of 
		/// the mask that don't have a value.
		/// </summary>
		/// <param name="ownerContext">Owner context</param>
		/// <param name="promptChar">Returns the prompt character in use</param>
		/// <returns>True if promptChar was set, false if the default should be used</returns>
		public override bool GetPromptChar(object ownerContext, out char promptChar)
		{
			promptChar = this.control.PromptChar;
			return true;
		}
		#endregion //GetPromptChar

		/// <summary>
		/// Retrieves the optional ContextMenu to display for the UltraDateTimeEditor.
		/// </summary>
		/// <param name="ownerContext">The UltraDateTimeEditor</param>
		/// <returns><b>null Nothing</b> if the UltraDateTimeEditor has no ContextMenu specified, otherwise the <see cref="System.Windows.Forms.ContextMenu"/> from the UltraDateTimeEditor.</returns>
		public override ContextMenu GetContextMenu(object ownerContext)
		{
			if (this.control.ContextMenu != null)
				return this.control.ContextMenu;

			return base.GetContextMenu (ownerContext);
		}
		#endregion // Overrides

		internal System.IFormatProvider FormatProviderResolved
		{
			get
			{
				if (null != this.control && 
					null != this.control.FormatProvider)
					return this.control.FormatProvider;
		
				return System.Globalization.CultureInfo.CurrentCulture;
			}
		}

		internal DateTimeFormatInfo DateTimeFormatResolved
		{
			get
			{
				return this.FormatProviderResolved.GetFormat(typeof(DateTimeFormatInfo)) as DateTimeFormatInfo;
			}
		}

		internal void VerifyMinMaxDate(ref Nullable<DateTime> min, ref Nullable<DateTime> max)
		{
			if (min == null && max == null)
				return;

			DateTimeFormatInfo format = this.DateTimeFormatResolved;
			Calendar cal = format != null ? format.Calendar : null;

			if (cal == null)
				return;

			if (min != null && min < cal.MinSupportedDateTime)
				min = cal.MinSupportedDateTime;

			if (max != null && max > cal.MaxSupportedDateTime)
				max = cal.MaxSupportedDateTime;
		}
	}
}
