using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// A designer defined class that derives from EmbeddableEditorOwnerBase intended to be used as the Owner of an embedded editor.
	/// </summary>
	public class UltraEditorProxyOwnerBase : EmbeddableEditorOwnerBase
	{
		#region Fileds

		private UltraEditorProxyBase editorProxy;
		
		#endregion  // Fileds
		
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="UltraEditorProxyOwnerBase"/>.
		/// </summary>
		/// <param name="editorProxy">An instance of an <see cref="UltraEditorProxyBase"/> derived class.</param>
		public UltraEditorProxyOwnerBase(UltraEditorProxyBase editorProxy)
		{
			this.editorProxy = editorProxy;
		}

		#endregion  // Constructors

		#region Properties

		#region Public Properties
		// There was way too little info exposed to a consumer, so I'm adding
		// this protected property.
		//
		/// <summary>
		/// Returns the <see cref="UltraEditorProxyBase"/> that this owner was created for.
		/// </summary>
		protected UltraEditorProxyBase EditorProxy
		{
			get { return this.editorProxy; }
		}
		
		/// <summary>
		/// Returns the <see cref="ControlUIElementBase"/> that represents the visual portion of the editor proxy. 
		/// </summary>
		protected ControlUIElementBase ProxyElement
		{
			get
			{
				if (this.EditorProxy == null)
					return null;

				return this.EditorProxy.MainElement;
			}
		}
		#endregion  // Public Properties
		#endregion  // Properties

		#region Overrides
		/// <summary>
		/// Notifies the accessibility clients of the specified event.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="eventId">The accessible event to notify the clients of.</param>
		public override void AccessibilityNotifyClients(object ownerContext, System.Windows.Forms.AccessibleEvents eventId)
		{
			if (this.editorProxy.BaseOwner != null)
				this.editorProxy.BaseOwner.AccessibilityNotifyClients(ownerContext, eventId);

		}

		/// <summary>
		/// Returns True if the owner instance should always raise the EditorButtonClick/EditorSpinButtonClick events even if no default action will be taken.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		public override bool AlwaysRaiseEditorButtonEvents( object ownerContext )
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.AlwaysRaiseEditorButtonEvents( ownerContext );
			
			return base.AlwaysRaiseEditorButtonEvents( ownerContext );
		}

		/// <summary>
		/// Determines if the owner wants to process the mouse wheel.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns><b>True</b> if the owner wants to proces the mouse wheel, otherwise <b>false</b>.</returns>
		public override bool CanProcessMouseWheel( object ownerContext )
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.CanProcessMouseWheel( ownerContext );

			return base.CanProcessMouseWheel( ownerContext );
		}

		/// <summary>
		/// Indicates if the instance of an embedded editor should indicate the active appearance
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the appearance should indicate the active state</returns>
		/// <remarks>
		/// <p><see cref="EmbeddableEditorOwnerBase"/> is designed to be used by a control or component which is not rooted in the uGrid. An example of this would be the <see cref="UltraCalculatorPadEditorOwner"/> which is used by the <see cref="Infragistics.Win.EditorWithCombo.ValueList2"/> class. Because the calulcator dialog, which the editor drops down, is not rooted in the grid it cannot participate in its activation mechanisms. Accordingly, optionally, an owner may choose to pass the decision of whether an appearance should indicate the active state to a control owner. In the example of the calculator, this decision will be passed along to the base editor instance.</p>
		/// <p>The typical implementation would be to check if there is no control, in other words ownerContext is null, then calling the base implementation. If a non-null context is passed, most owners would either just return False or pass the request to a Control, if one exists, that might wish to participate in the decision.
		/// </p>
		/// </remarks>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.DrawAsActive( ownerContext );

			return base.DrawAsActive( ownerContext );
		}
		/// <summary>
		/// Returns True if the control is in design mode.
		/// </summary>
		/// <value>
		/// True if the control is in design mode;otherwise, False.
		/// </value>
		public override bool DesignMode
		{
			get
			{
				return this.editorProxy.IsDesignMode;
			}
		}

		/// <summary>
		/// Called when the editor wants to provide an oppurtunity for the owner to update its contents to contain a matching value.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns><b>True</b> if the owner should update its value; otherwise fales.</returns>
		public override bool EnsureValueIsInList(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.EnsureValueIsInList(ownerContext);

			return base.EnsureValueIsInList( ownerContext );
		}

		/// <summary>
		/// Called when the <see cref="Editor"/> is making a request for the necessary information to enter edit mode when clicked.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if edit mode should be entered when the editor is clicked; otherwise false.</returns>
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.EnterEditModeOnClick( ownerContext );

			return base.EnterEditModeOnClick( ownerContext );
		}

		/// <summary>
		/// Returns whether the owner is allows a drop-down for automatic editing.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if automatic editing may be supported; False otherwise.</returns>
		public override bool GetAutoEdit(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetAutoEdit(ownerContext);

			return base.GetAutoEdit(ownerContext);
		}

		/// <summary>
		/// Called when the Editor needs to determine the AutoSizeEdit state of it's owner.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="autoSizeEdit">A boolean that indicates if the edit needs to Auto size.</param>
		/// <param name="startSize">The initial width and height as determined by the control's related information.</param>
		/// <param name="maxSize">The Max width and height for an auto-sizing control.</param>
		/// <returns>True if AutoSizeEdit is populated, otherwise false.</returns>
		public override bool GetAutoSizeEditInfo( object ownerContext, out bool autoSizeEdit, out System.Drawing.Size startSize, out System.Drawing.Size maxSize )
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetAutoSizeEditInfo( ownerContext, out autoSizeEdit, out startSize, out maxSize );

			return base.GetAutoSizeEditInfo( ownerContext, out autoSizeEdit, out startSize, out maxSize );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the border style of the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="borderStyle">An enumeration indicating the border style.</param>
		/// <returns><b>True</b> if the border style is supported, else false.</returns>
		public override bool GetBorderStyle(object ownerContext, out Infragistics.Win.UIElementBorderStyle borderStyle)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetBorderStyle( ownerContext, out borderStyle );

			return base.GetBorderStyle( ownerContext, out borderStyle );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine what stile of button(s) to display.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="buttonStyle">An enumeration indicating the button style.</param>
		/// <returns><b>True</b> if the button style is supported, else false.</returns>
		public override bool GetButtonStyle(object ownerContext, out Infragistics.Win.UIElementButtonStyle buttonStyle)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetButtonStyle( ownerContext, out buttonStyle );

			return base.GetButtonStyle( ownerContext, out buttonStyle );
		}

		/// <summary>
		/// Returns a cached graphics object from the owner.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The suggested Graphics object used for text measurings.</returns>
		/// <remarks>The owner should return a Graphics object which does not change during the time the Graphics is cached(usually for a short period of time). When caching the Graphics object, certain editors may choose to perform their measurings faster(since it will not have to create new Graphics object each time). The graphics object that this method returns may be cached for a while and reused for a variety of measurings, but the <see cref="EmbeddableEditorBase"/> must make sure that it has called <see cref="EmbeddableEditorOwnerBase.ReleaseCachedGraphics"/> method when that graphics object won't be used anymore. The graphics object is not guaranteed to be the same object passed to <see cref="EmbeddableEditorOwnerBase.ReleaseCachedGraphics"/>.</remarks>
		public override System.Drawing.Graphics GetCachedGraphics(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetCachedGraphics( ownerContext );

			return base.GetCachedGraphics( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the character casing(upper,lower,normal) of the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration indicating the casing of the edit.</returns>
		public override System.Windows.Forms.CharacterCasing GetCharacterCasing(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetCharacterCasing( ownerContext );

			return base.GetCharacterCasing( ownerContext );
		}

		/// <summary>
		/// Returns the <see cref="ComponentRole"/> for the owner.
		/// </summary>
		public override Infragistics.Win.AppStyling.ComponentRole GetComponentRole(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				this.editorProxy.BaseOwner.GetComponentRole( ownerContext );

			return base.GetComponentRole(ownerContext);
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine what, if any, are the value constraints for the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of a ValueContstraint derived class representing specific value constraints.</returns>
		public override Infragistics.Win.ValueConstraint GetConstraints(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetConstraints( ownerContext );

			return base.GetConstraints( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the <see cref="System.Windows.Forms.ContextMenu"/> to associate with the editor control.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of a ContextMenu. The editor will assgin this instance to the editor's ContextMenu property.</returns>
		/// <remarks>The owner must maintain the ownership of the returned instance in case if the editor maintains a reference for a certain amount of time.</remarks>
		public override System.Windows.Forms.ContextMenu GetContextMenu(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetContextMenu( ownerContext );

			return base.GetContextMenu( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the ContextMenuStrip to associate with the editor control.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of a ContextMenuStrip. The editor will assgin this instance to the editor's ContextMenuStrip property.</returns>
		/// <remarks>The owner must maintain the ownership of the returned instance in case if the editor maintains a reference for a certain amount of time.</remarks>
		public override System.Windows.Forms.ContextMenuStrip GetContextMenuStrip(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetContextMenuStrip( ownerContext );

			return base.GetContextMenuStrip( ownerContext );
		}

		/// <summary>
		/// Called by the Editor to get the instance of the class that wants to host the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The <see cref="UltraEditorProxyBase"/> instance that hosts the editor.</returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.editorProxy;
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the data type that it represents.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>A System.Type which represents the data type.</returns>
		/// <remarks>Although an <see cref="EmbeddableEditorBase"/> is loosely typed, many operations require knowing the type of data that one is dealing with. An example is the value lists: the Editor does not allow a value list item value to be set if the data type of the item is incompatible with its own internal type.</remarks>
		public override System.Type GetDataType(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetDataType( ownerContext );

			return base.GetDataType( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the style of element to use.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration of <see cref="EmbeddableElementDisplayStyle"/> which indicates how to expose the embedded editor.</returns>
		/// <remarks>The <b>EmbeddabledUIElement</b> supports three view styles: flat, border and controlled. Depending upon the value from an owner, the embedded editor will expose itself accordingly. If the GetDisplayStyle method is not overriden, the display style will be represented in a flat style.</remarks>
		public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetDisplayStyle( ownerContext );

			return base.GetDisplayStyle( ownerContext );
		}

		/// <summary>
		/// Called when the Editor needs to determine the additional width for the drop down list of it's owner.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The additional width for the drop down list of it's owner.</returns>
		public override int GetDropDownListAdditionalWidth(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetDropDownListAdditionalWidth( ownerContext );

			return base.GetDropDownListAdditionalWidth( ownerContext );
		}

		/// <summary>
		/// Called when the Editor needs to determine the offset from the owner's left and bottom for the drop down list of it's owner.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The offset from the owner's left and bottom for the drop down list of it's owner.</returns>
		public override System.Drawing.Size GetDropDownListOffset(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetDropDownListOffset( ownerContext );

			return base.GetDropDownListOffset( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine what editor instance to use.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of a derived <see cref="EmbeddableEditorBase"/> class.</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.editorProxy.Editor;
		}

		/// <summary>
		/// Called when the embedded editor wishes to retrieve its context data.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The editor context associated with the owner context.</returns>
		public override object GetEditorContext(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetEditorContext( ownerContext );

			return base.GetEditorContext( ownerContext );
		}
		/// <summary>
		/// Returns the embeddable element that represents the editor within the editor proxy.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The embeddable element of the editor proxy, or null if there is none.</returns>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UIElement element = ( (IUltraControlElement)this.editorProxy ).MainUIElement;
			if ( element == null )
				return null;
			return element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine external context.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="info">An object reference to the context.</param>
		/// <returns>True if the external context was specified, otherwise false.</returns>
		public override bool GetExtendedInfo(object ownerContext, ref object info)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetExtendedInfo( ownerContext, ref info );

			return base.GetExtendedInfo( ownerContext, ref info );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the external context.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An object reference to the context.</returns>
		public override object GetExternalContext(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetExternalContext( ownerContext );

			return base.GetExternalContext( ownerContext );
		}

		/// <summary>
		/// Called when then embedded editor wishes to determine the format and provider of text to display.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="format">A string that represents the format to use.</param>
		/// <param name="provider">An object that represents the System.IFormatProvider.</param>
		public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.GetFormatInfo( ownerContext, out format, out provider );
				return;
			}

			base.GetFormatInfo( ownerContext, out format, out provider );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the media element should use an image or glpyh.
		/// </summary>
		/// <param name="glyphType">An enumeration of GlpyhType; specifying the type of glyph being queried.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="glyphInfo">An instance of a derived GlyphInfoBase class.</param>
		/// <returns>True if glyp or image information is returned in the glyphInfo parameter.</returns>
		public override bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out Infragistics.Win.GlyphInfoBase glyphInfo)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );

			return base.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );
		}

		/// <summary>
		/// Called when the editor wants to query the owner for the image list of the associated glpyhs/images.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An ImageList</returns>
		public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetImageList( ownerContext );

			return base.GetImageList( ownerContext );
		}

		/// <summary>
		/// Called when the editor wants to query the owner for the transparency color of the associated glpyhs/images.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The color which is used for transparency. Other Editors provide a <b>Color.Empty</b> result and the result is ignored.</returns>
		public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetImageTransparentColor( ownerContext );

			return base.GetImageTransparentColor( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the IME mode for the editor control.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration</returns>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b>This method can be overriden to cause an embedded editor to expose specific IME behavior.</p>
		/// </remarks>
		public override System.Windows.Forms.ImeMode GetImeMode(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetImeMode( ownerContext );

			return base.GetImeMode( ownerContext );
		}

		/// <summary>
		/// Method used to retrieve the text mask associated with a given owner context of an embeddable editor. 
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="mask">The text mask.</param>
		/// <param name="dataMode">The mask mode used for the data.</param>
		/// <param name="displayMode">The mask mode used for display.</param>
		/// <param name="clipMode">The mask mode used for the clipboard.</param>
		/// <returns>
		/// <p class="code">True</p>if the information was successfully returned; otherwise 
		/// <p class="code">False</p>.
		/// </returns>
		/// <remarks>
		/// <para class="body">The <see cref="IEmbeddableEditor.TextMask"/> contains the actual text mask; the data, display, and clip modes are defined by the <see cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/> object, each one will control the method in which the <see cref="EmbeddableEditorBase.Text"/> property, displayed Text, and a Clipped Text are presented depending on the mode that they been set to.</para>
		/// </remarks>
		public override bool GetMaskInfo(object ownerContext, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode dataMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode displayMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetMaskInfo( ownerContext, out mask, out dataMode, out displayMode, out clipMode );

			return base.GetMaskInfo( ownerContext, out mask, out dataMode, out displayMode, out clipMode );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the maximum number of characters.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="maxLength">An integer specifying the maximum number of characters; or -1.</param>
		/// <returns>True if a valid maxLength value is returned; otherwise false.</returns>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This information only pertains to text data.</p>
		/// </remarks>
		public override bool GetMaxLength(object ownerContext, out int maxLength)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetMaxLength( ownerContext, out maxLength );

			return base.GetMaxLength( ownerContext, out maxLength );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the maximum number of text lines.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="maxLines">The maximum number  of lines or -1.</param>
		/// <returns>True if a valid maxLines value is returned; otherwise false.</returns>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This information only pertains to multi-line text data.</p>
		/// </remarks>
		public override bool GetMaxLines(object ownerContext, out int maxLines)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetMaxLines( ownerContext, out maxLines );

			return base.GetMaxLines( ownerContext, out maxLines );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the maximum value allowed.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>If the max value is supported, an instance of that object, otherwise null.</returns>
		/// <remarks>The Editor asks the owner via this method for the appropriate information. The owner should use knowledge of the underlying data source (and the type of data that it represents) to determine the appropriate value to return. Most data types support a logical max value (ie. Int16 would be Int16.Max). If the intrinsic element connected to the data source doesn't know how to determine the max value, then it should return null. This does not mean that the Text represented can't generate a value that is within the range of the defined data type; rather it just means that a 'max-value' is not predefined by the element or the .Net framework.</remarks>
		public override object GetMaxValue(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetMaxValue( ownerContext );

			return base.GetMaxValue( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the minimum value allowed.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>If the min value is supported, an instance of that object, otherwise null.</returns>
		/// <remarks>The Editor asks the owner via this method for the appropriate information. The owner should use knowledge of the underlying data source (and the type of data that it represents) to determine the appropriate value to return. Most data types support a logical min value (ie. Int16 would be Int16.Min). If the intrinsic element connected to the data source doesn't know how to determine the min value, then it should return null. This does not mean that the Text represented can't generate a value that is within the range of the defined data type; rather it just means that a 'min-value' is not predefined by the element or the .Net framework.</remarks>
		public override object GetMinValue(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetMinValue( ownerContext );

			return base.GetMinValue( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine, provided the Editor.Value is null, what null text to display or provide as data.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="nullText">A string that represent the null text.</param>
		/// <returns>True if the null text information as specified; otherwise false.</returns>
		public override bool GetNullText(object ownerContext, out string nullText)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetNullText( ownerContext, out nullText );

			return base.GetNullText( ownerContext, out nullText );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the character to use for padding 'text' data.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="padChar">The character to use for padding.</param>
		/// <returns>True if the PadChar value is specified; otherwise false.</returns>
		public override bool GetPadChar(object ownerContext, out char padChar)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetPadChar( ownerContext, out padChar );

			return base.GetPadChar( ownerContext, out padChar );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the padding for the associated element.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="padding">A <b>Size</b> object containing horizontal and vertical padding values.</param>
		/// <returns>True if the padding information is provided; otherwise false.</returns>
		public override bool GetPadding(object ownerContext, out System.Drawing.Size padding)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetPadding( ownerContext, out padding );

			return base.GetPadding( ownerContext, out padding );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the password character to use.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="passwordChar">The character to use for the password.</param>
		/// <returns>True if the password character is supported; otherwise false.</returns>
		public override bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetPasswordChar( ownerContext, out passwordChar );

			return base.GetPasswordChar( ownerContext, out passwordChar );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the promp character to use.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="promptChar">The character to use for prompting.</param>
		/// <returns>True if the promt character information is provided; otherwise false.</returns>
		public override bool GetPromptChar(object ownerContext, out char promptChar)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetPromptChar( ownerContext, out promptChar );

			return base.GetPromptChar( ownerContext, out promptChar );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the look/style of the association element scroll bars.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration of ScrollBarLook values.</returns>
		public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetScrollBarLook( ownerContext );

			return base.GetScrollBarLook( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the style of the associated element scroll bars.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration of ScrollBarViewStyle values.</returns>
		public override Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle GetScrollBarViewStyle(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetScrollBarViewStyle( ownerContext );

			return base.GetScrollBarViewStyle( ownerContext );
		}
		/// <summary>
		/// Called when the embedded editor wishes to determine whether or not to show the ink button for an Ink Editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration of ShowInkButton values.</returns>
		public override ShowInkButton GetShowInkButton(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
			   return this.editorProxy.BaseOwner.GetShowInkButton( ownerContext );

			return base.GetShowInkButton( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the sizes of the size of the first embeddable element in the collection.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="sizeOfImages">A name/pair values indicating width and height of the associated element.</param>
		/// <returns>True if valid sizing information is returned; otherwise false.</returns>
		public override bool GetSizeOfImages(object ownerContext, out System.Drawing.Size sizeOfImages)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetSizeOfImages( ownerContext, out sizeOfImages );

			return base.GetSizeOfImages( ownerContext, out sizeOfImages );
		}

		/// <summary>
		/// Returns the spell checker associated with the owner, if any.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of an <see cref="Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker"/>.</returns>
		public override Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker GetSpellChecker(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetSpellChecker( ownerContext );

			return base.GetSpellChecker( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the scroll bar environment for a multi-lined text editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration of ScrollBars</returns>
		public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetTextBoxScrollBars( ownerContext );

			return base.GetTextBoxScrollBars( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the TextRendering Mode.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An enumeration of TextRenderingMode values</returns>
		public override TextRenderingMode GetTextRenderingMode(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetTextRenderingMode( ownerContext );

			return base.GetTextRenderingMode( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the type converter to use versus allowing the base editor implementation to provide a one.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="ignoreTypeConverters">A Boolean indicating if the editor should ignore the default.</param>
		/// <returns>An instance of a class derived from a type converter.</returns>
		/// <remarks>An <see cref="EmbeddableEditorBase"/> is typed by an integral element which is connected to a certain data source. Although no two elements are exactly alike, many will share the same TypeConverter. (Although not generally useful for overridding, this is the mechanism where an EmbeddableEditor can expose itself in unusual ways.)</remarks>
		public override System.ComponentModel.TypeConverter GetTypeConverter(object ownerContext, out bool ignoreTypeConverters)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetTypeConverter( ownerContext, out ignoreTypeConverters );

			return base.GetTypeConverter( ownerContext, out ignoreTypeConverters );
		}
		
		/// <summary>
		/// Called when the embedded editor wishes to determine the value of associated element.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of an object representing the requested object.</returns>
		/// <remarks>This allows a context to determine the value for a specific element; rather than just relying upon the default editor.</remarks>
		public override object GetValue(object ownerContext)
		{
			//We're not going to pass the owner context down to the proxy's EmbeddableEditor instance
			//if the editor context is null - the OwnerContext is always null if the editor instance
			//is not rooted in a grid.  This can in some situations lead to the EmbeddableEditor
			//being queried and having error conditions
			if (ownerContext == null)
				return null;


			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetValue( ownerContext );

			return null;
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine what list of items exists.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of an class that implements the IValueList interface.</returns>
		public override Infragistics.Win.IValueList GetValueList(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetValueList( ownerContext );

			return base.GetValueList( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine what collection of Value lists may be used.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>An instance of the ValueListsCollection class .</returns>
		public override ValueListsCollection GetValueListsCollection(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.GetValueListsCollection( ownerContext );

			return base.GetValueListsCollection( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if components, on the edge of an embedded editor, will support certain actions by the user.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="area">An enumeration of <see cref="EmbeddableEditorBase.ActionableArea"/>.</param>
		/// <returns>True if the specified actionable area is support; otherwise false.</returns>
		/// <remarks>An owner is queried for information through out the entire life of an embeddable editor. The <see cref="EmbeddableEditorOwnerBase.IsActionableAreaSupported"/> method is only valid for an embed editor that supports areas external to the intrinsic element.</remarks>
		public override bool IsActionableAreaSupported(object ownerContext, Infragistics.Win.EmbeddableEditorOwnerBase.ActionableArea area)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsActionableAreaSupported( ownerContext, area );

			return base.IsActionableAreaSupported( ownerContext, area );
		}

		/// <summary>
		/// Called when the embdedded editor wishes to determine if edit mode should be entered when the associated text is clicked in.
		/// </summary>
		/// <param name="editor">The embedded editor instance that is raising the event.</param>
		/// <returns>True if the owner wishes for the editor to automatically enter edit mode; otherwise false.</returns>
		public override bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsEditorAlwaysInEditMode( editor );

			return base.IsEditorAlwaysInEditMode( editor );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the editor is enabled.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the editor is enabled; otherwise false.</returns>
		public override bool IsEnabled(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsEnabled( ownerContext );

			return base.IsEnabled( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the editor should support hot tracking.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the hot tracking is supported; otherwise false.</returns>
		public override bool IsHotTrackingEnabled(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsHotTrackingEnabled( ownerContext );

			return base.IsHotTrackingEnabled( ownerContext );
		}

		/// <summary>
		/// Returns a value indicating whether a given key is mapped to a specified element.
		/// </summary>
		/// <param name="keyData">The keyboard key data.</param>
		/// <param name="element">The UI element to which the key is mapped.</param>
		/// <returns>True if a given key is mapped to a specified element,otherwise False.</returns>
		public override bool IsKeyMapped(System.Windows.Forms.Keys keyData, EmbeddableUIElementBase element)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsKeyMapped( keyData, element );

			return base.IsKeyMapped( keyData, element );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the control should support multi-line input or not.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the edit control supports multiple lines of text; otherwise false.</returns>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This information only pertains to text data.</p>
		/// </remarks>
		public override bool IsMultiLine(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsMultiLine( ownerContext );

			return base.IsMultiLine( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the value can be set to null.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the value can be set to null; otherwise false.</returns>
		public override bool IsNullable(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsNullable( ownerContext );

			return base.IsNullable( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the control is printing.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the control is printing; otherwise false.</returns>
		public override bool IsPrinting(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsPrinting( ownerContext );

			return base.IsPrinting( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the edit control should be made read-only.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the edit should be marked read-only; otherwise false.</returns>
		public override bool IsReadOnly(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsReadOnly( ownerContext );

			return base.IsReadOnly( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the edit control should support verticle or horizontal text representation.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the edit control supports vertical text; otherwise false.</returns>
		/// <remarks>The Vertical property should, generally, be meaningless for a non-text element.</remarks>
		public override bool IsVertical(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.IsVertical( ownerContext );

			return base.IsVertical( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the displayed value must come from the list.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the displayed value must come from the list of items; otherwise false.</returns>
		public override bool MustDisplayFromList(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.MustDisplayFromList( ownerContext );

			return base.MustDisplayFromList( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the user must select the value from the list.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if user must select from a list of items; otherwise false.</returns>
		public override bool MustSelectFromList(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.MustSelectFromList( ownerContext );

			return base.MustSelectFromList( ownerContext );
		}

		#region Event Hooks

		/// <summary>
		/// Called when the embedded editor is about to enter editing mode.  Return true to cancel this action
		/// of the editor.  Canceling can be useful if you want to prevent the user from entering a certain editing area.
		/// </summary>
		/// <param name="editor">The embedded editor instance that is raising the event</param>
		/// <param name="element">The element that raised the Editor to enter edit mode.</param>
		protected internal override bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase element )
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.OnEditorBeforeEnterEditMode( editor, element );

			return base.OnEditorBeforeEnterEditMode( editor, element );
		}

		/// <summary>
		/// Called when an embeddable element as detected a mouse double click.
		/// </summary>
		/// <param name="embeddableElem">THe embeddable element that raised the event.</param>
		/// <param name="e">A <see cref="EmbeddableClickEventArgs"/> instance containing event data.</param>
		public override void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.OnEditorDoubleClick( embeddableElem, e );
				return;
			}

			base.OnEditorDoubleClick( embeddableElem, e );
		}

		/// <summary>
		/// Called when the embedded editor has received the focus.
		/// </summary>
		/// <remarks>
		/// Note: This event will not be raised when the user moves from record to
		/// record in a grid.
		/// </remarks>
		/// <param name="editor">The embedded editor instance that is raising the event</param>
		public override void OnEditorGotFocus( EmbeddableEditorBase editor )
		{
			if (this.editorProxy.BaseOwner != null)
				this.editorProxy.BaseOwner.OnEditorGotFocus( editor );
		}

		/// <summary>
		/// Called when the embedded editor has lost the focus.
		/// </summary>
		/// <remarks>
		/// Note: This event will not be raised when the user moves from record to
		/// record in a grid.
		/// </remarks>
		/// <param name="editor">The embedded editor instance that is raising the event</param>
		public override void OnEditorLostFocus( EmbeddableEditorBase editor )
		{
			if (this.editorProxy.BaseOwner != null)
				this.editorProxy.BaseOwner.OnEditorLostFocus( editor );
		}

		/// <summary>
		/// Called when an embeddable element has detected a mouse down.
		/// </summary>
		/// <param name="embeddableElem">The embeddable element that raised the event.</param>
		/// <param name="e">An <see cref="EmbeddableMouseDownEventArgs"/> instance containing event data.</param>
		public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
			if (this.editorProxy.BaseOwner != null)
				this.editorProxy.BaseOwner.OnEditorMouseDown( embeddableElem, e );
			else
				base.OnEditorMouseDown( embeddableElem, e );

			if ( !this.EditorProxy.ContainsFocus )
				UltraControlBase.FocusHelper( this.EditorProxy );
		}

		/// <summary>
		/// Called when an embddable element has detected a mouse up.
		/// </summary>
		/// <param name="embeddableElem">The embeddable element that raised the event.</param>
		/// <param name="e">An <see cref="EmbeddableMouseEventArgs"/>  instance containing event data.</param>
		public override void OnEditorMouseUp(EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.OnEditorMouseUp( embeddableElem, e );
				return;
			}

			base.OnEditorMouseUp( embeddableElem, e );
		}
		/// <summary>
		/// Called when the embedeed editor has entered edit mode.
		/// </summary>
		/// <param name="editor">The embedded editor instance who raised the event.</param>
		public override void OnEnterEditor(EmbeddableEditorBase editor)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.OnEnterEditor( editor );
				return;
			}

			base.OnEnterEditor( editor );
		}

		/// <summary>
		/// Called when the embedded editor has left edit mode.
		/// </summary>
		/// <param name="editor">The embedded editor instance who raised the event.</param>
		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.OnLeaveEditor( editor );
				return;
			}

			base.OnLeaveEditor( editor );
		}

		#endregion //Event Hooks

		/// <summary>
		/// Releases a previously cached Graphics object.
		/// </summary>
		/// <param name="g">Graphics to release.</param>
		/// <remarks><b>ReleaseCachedGraphics</b> should be called by <see cref="EmbeddableEditorBase"/> after the operations that required the Graphics object have been done.</remarks>
		public override void ReleaseCachedGraphics(System.Drawing.Graphics g)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.ReleaseCachedGraphics( g );
				return;
			}

			base.ReleaseCachedGraphics( g );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the appearance for a specific area in the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="appearance">New data resolved should be applied to this instance.</param>
		/// <param name="requestedProps">New properties that were resolved should be removed from this value. This prevents the editor from querying other owner objects for data.</param>
		/// <param name="area">An enumeration of EmbeddableEditorArea which specifies the expected area.</param>
		/// <param name="hotTracking">Boolean indicating wheter hot tracking is in effect.</param> 
		/// <param name="customArea">String containing the custom area; This parameter is valid only if the area parameter is set to EmbeddableEditorArea.Custom.</param>
		/// <returns>True if the information was resolved.</returns>
		/// <remarks>
		/// <p>This method resolves the appearance data for the editor. The base implementation, ignores the <b>customArea</b> parameter.</p>
		/// </remarks>
		public override bool ResolveAppearance(object ownerContext, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			if (this.editorProxy.BaseOwner != null)
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine the default appearance for a specific area.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="appearance">Appearance data to use.</param>
		/// <param name="requestedProps">The Properties that need to be used.</param>
		/// <param name="area">An instance of an EmbeddableEditorArea specifying which area state to resolve.</param>
		/// <param name="hotTracking">Boolean indicating whether the element is hot tracking.</param>
		/// <param name="customArea">String containing the custom area; This parameter is valid only if the area parameter is set to EmbeddableEditorArea.Custom.</param>
		/// <returns>True if the information was resolved; otherwise false.</returns>
		/// <remarks>
		/// <p>This method resolves the default appearance data for the editor. The base implementation, ignores the <b>customArea</b> parameter.</p>
		/// </remarks>
		public override bool ResolveDefaultAppearance(object ownerContext, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.ResolveDefaultAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );

			return base.ResolveDefaultAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}

		/// <summary>
		/// Called when the embedded editor wishes to assign new context data.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="editorContext">An instance of an object containing context data.</param>
		public override void SetEditorContext(object ownerContext, object editorContext)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.SetEditorContext( ownerContext, editorContext );
				return;
			}

			base.SetEditorContext( ownerContext, editorContext );
		}
		/// <summary>
		/// Called when the embedded editor wishes to determine if the focus rectangle should be drawn.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if the rectangle should be drawn; otherwise false.</returns>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.ShouldDrawFocus( ownerContext );

			return base.ShouldDrawFocus( ownerContext );
		}

		
		/// <summary>
		/// Called when the embedded editor wishes to determine if the overflow indicator should be shown.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="showOverflowIndicator">An output boolean indicating if the overflow indicator should be shown.</param>
		/// <param name="showToolTip">An ouput boolean indicating if a tooltip should also be shown if the overflow indicator is shown.</param>
		/// <param name="indicatorImage">An ouput image to use for the overflow indicator.</param>
		public override void ShouldShowOverflowIndicator(object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out System.Drawing.Image indicatorImage)
		{
			if (this.editorProxy.BaseOwner != null)
			{
				this.editorProxy.BaseOwner.ShouldShowOverflowIndicator( ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage );
				return;
			}

			base.ShouldShowOverflowIndicator( ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage );
		}

		/// <summary>
		/// Returns a value indicating whether the hotkey prefix (&amp;) should be visible.
		/// </summary>
		/// <param name="ownerContext">The owner context which the embeddable editor owner should use to determine the property value.</param>
		/// <returns>True if the editor should show the hotkey prefix as a hotkey prefix; otherwise false.</returns>

		public override bool ShowHotkeyPrefix(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.ShowHotkeyPrefix( ownerContext );

			return base.ShowHotkeyPrefix( ownerContext );
		}

		/// <summary>
		/// Returns a value indicating whether the keyboard cues should be shown.
		/// </summary>
		/// <param name="ownerContext">The owner context which the embeddable editor owner should use to determine the property value.</param>
		/// <returns>True if the editor should show the keyboard cues enabled state; otherwise false.</returns>
		public override bool ShowKeyboardCues(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.ShowKeyboardCues( ownerContext );

			return base.ShowKeyboardCues( ownerContext );
		}

		/// <summary>
		/// Returns true if the enter and leave events of an editor element should be suppressed so that an editor can be invalidated.
		/// </summary>
		/// <param name="ownerContext">The owner context which the embeddable editor owner should use to determine the property value.</param>
		/// <returns>True if the conditional enter leave invalidation is supported; otherwise false.</returns>
		/// <remarks>
		/// The enter and leave events of an editor element are used by to determine when to invalidate the state and appearance of a element. Owners or containers of editors may overridable this to suppress invalidation upon enter and/or leave of element. An example of this may be a grid and its Row object. A grid may use the MouseEnterElement/MouseLeaveElement events of a cell element to determine the a Row should be highlighted. If the Row is suppressing these event. In this case, when the grid is replaying the MouseEnterElement/MouseLeaveElement events to another element that may have been swapped underneath the mouse due to external conditions, the editor can suppress the invalidation so that the tooltip will not work incorrectly.
		/// </remarks>
		public override bool SuppressEnterLeaveInvalidation(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.SuppressEnterLeaveInvalidation( ownerContext );

			return base.SuppressEnterLeaveInvalidation( ownerContext );
		}

		/// <summary>
		/// Determines if the owner of an editor wishes to use its default mouse cursor when over its embeddable element.
		/// </summary>
		/// <param name="ownerContext">The owner context which the embeddable editor owner should use to determine the property value.</param>
		/// <returns>True if the owner of the embeddable editor wishes to use the default mouse cursor when over its embeddable element; otherwise, false.</returns>
		/// <remarks>
		/// In some cases, an editor is hosted inside a control whose functionality may affect, prevent or conflict with the display of certain cursors, particularly when the mouse is either captured or when the editor is in-place edit mode. For such cases, an owner may use this method to determine when mouse cursor APIs should be used when the mouse is hovering over embeddable elements that represent the editor.
		/// </remarks>
		public override bool UseDefaultEditorCursor(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.UseDefaultEditorCursor( ownerContext );

			return base.UseDefaultEditorCursor( ownerContext );
		}

		/// <summary>
		/// Called when the embedded editor wishes to determine if the contents should be wrapped.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>True if text should be wrapped.</returns>
		public override bool WrapText(object ownerContext)
		{
			if (this.editorProxy.BaseOwner != null)
				return this.editorProxy.BaseOwner.WrapText( ownerContext );

			return base.WrapText( ownerContext );
		}
		#endregion  // Overrides
	}
}
