using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	#region NumericEditorOwnerBase Class

	/// <summary>
	/// Numeric editor's owner object used to get contextual information such as 
	/// appearance, value constraints etc for the control.
	/// <i>This class is provided as a public interface and is not intended to be
	/// instantiated by the user.</i>
	/// </summary>
	public class NumericEditorOwnerBase : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		#region Member Variables

		/// <summary>
		/// The numeric editor control.
		/// </summary>
		protected UltraNumericEditorBase control = null;

		/// <summary>
		/// The embeddable editor
		/// </summary>
		protected EditorWithMask embeddableEditor = null;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public NumericEditorOwnerBase( UltraNumericEditorBase control ) : base( control )
		{
			if ( null == control )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_3" ) );

			this.control = control;
			this.embeddableEditor = control.EditorWithMask;
		}
		#endregion // Constructor

		#region Overridden Methods

		#region GetDataType

		/// <summary>
		/// Returns the data type of the underlying object.
		/// </summary>
		/// <param name="ownerContext">Owner context</param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">
		/// Owners return a type for the underlying object, so that embeddable editors
		/// can know the type of the underlying object. This information enables the editor 
		/// to determine what ValueConstraint/Mask/EditorValueSource object to use. 
		/// </p>
		/// </remarks>
		public override Type GetDataType( object ownerContext )
		{
			return typeof( int );
		}
		#endregion // GetDataType

		#region GetFormatInfo

		/// <summary>
		/// Returns format string and format provider that should be used with the editor's value.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <param name="format">[out] Format string</param>
		/// <param name="provider">[out] Format provider</param>
		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = this.control.FormatString;
			provider = control.FormatProvider;
		}
		#endregion // GetFormatInfo

		#region GetPadding

		/// <summary>
		/// Returns intrinsic size of the elements that will be positioned in the editor's button editor uielements.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <param name="size">[out] the padding</param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">The padding represents padding between the left and the right and also the top and the bottom of 
		/// the ui element rectangle and the client area rectangle of the ui element where the text will be drawn. 
		/// The client area rectangle of the ui element will be adjusted by the padding before the background is 
		/// drawn and also before text area and the embedded editors to make the text editor element.</p>
		/// </remarks>
		public override bool GetPadding( object ownerContext, out Size size )
		{
			size = new Size( 0, 0 );
			return false;
		}
		#endregion // GetPadding

		#region GetValue

		/// <summary>
		/// Returns the underlying value of the editor.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		public override object GetValue( object ownerContext )
		{
            return this.control.InternalValue;
		}
		#endregion // GetValue

		#region IsEditorAlwaysInEditMode

		/// <summary>
		/// Called by the editor to find out if the editor should always stay in edit mode.
		/// </summary>
		/// <param name="editor">Editor in question</param>
		/// <returns>Returns true if the owner context wants the editor to always stay in edit mode.</returns>
		public override bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			if ( editor == this.control.Editor && control.AlwaysInEditMode )
				return true;

			return false;
		}
		#endregion // IsEditorAlwaysInEditMode

		#region IsNullable

		/// <summary>
		/// Returns whether the editor is allowed to null out the underlying object.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		/// <remarks> 
		/// This method returns whether the underlying object can be null, which is
		/// different than whether it's currently null. This method is called by the
		/// editor to determine whether a null is allowed, e.g. to determine whether
		/// it should throw an exception when converting from a null. 
		/// </remarks>
		public override bool IsNullable( object ownerContext )
		{
			return true;
		}
		#endregion // IsNullable

		#region ResolveAppearance
		
		/// <summary>
		/// Resolves the appearance for the specific area in the editor
		/// </summary>
		/// <param name="ownerContext">Owner's context which was supplied when 
		/// instantiating the editor</param>
		/// <param name="appearance">Appearance to be resolved</param>
		/// <param name="requestedProps">Requested Properties</param>
		/// <param name="area">Area for which to resolve the appearance</param>
		/// <param name="hotTracking">Whether the mouse is hot tracking the area. 
		/// This can be used to resolve appearance for hot tracking for buttons</param>
		/// <param name="customArea">A user can create an arbitrary area in owner's uielements 
		/// and when that area is encountered by the button editor ui element, it will call
		/// ResolveCustomEditorArea method of the owner. It will pass back the area and its own
		/// element in the CustomArea element of the <see cref="EmbeddableButtonEditorUIElement"/>.</param>
		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			bool resolved = false;

			if ( EmbeddableEditorArea.Button == area )
			{
				control.ResolveButtonAppearance( ref appearance, ref requestedProps );
				resolved = true;
			}
			else if ( EmbeddableEditorArea.Editor == area || EmbeddableEditorArea.Text == area )
			{
				control.ResolveAppearance( ref appearance, ref requestedProps );
				resolved = true;
			}

			return resolved;
		}
		#endregion // ResolveAppearance

		#region ShouldDrawFocus
		
		/// <summary>
		/// Called by the editor to determine if it should draw focus indicator around the edit area.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			return false;
		}
		#endregion // ShouldDrawFocus

		#region GetMaxValue

		/// <summary>
		/// Returns the maximum value that the underlying object can be assigned.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		/// <remarks> 
		/// This property is similar to UltraNumericEditorBase.MaxValue. 
		/// </remarks>
		public override object GetMaxValue( object ownerContext )
		{
			return this.control.InternalMaxValue;
		}
		#endregion // GetMaxValue

		#region GetMinValue

		/// <summary>
		/// Returns the minimum value that the underlying object can be assigned.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		/// <remarks> 
		/// This property is similar to UltraNumericEditorBase.MinValue. 
		/// </remarks>
		public override object GetMinValue( object ownerContext )
		{
			// Return MinValue only if it was explicitly set.
			//
			if ( !this.control.isMinValueExplicitlySet )
				return null;

			return this.control.InternalMinValue;
		}
		#endregion // GetMinValue

		#region IsReadOnly

		/// <summary>
		/// Returns whether the underlying object is read-only.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		public override bool IsReadOnly( object ownerContext )
		{
			return this.control.ReadOnly;
		}
		#endregion // IsReadOnly

		#region GetPromptChar

		/// <summary>
		/// Returns the character to be used as mask input prompt. Masked editors will return this character for
		/// unfilled mask literals and constraint literals.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <param name="promptChar">Character to be used as mask input prompt</param>
		/// <returns>Returns true if promptChar is valid false otherwise.</returns>
		public override bool GetPromptChar( object ownerContext, out char promptChar )
		{
			promptChar = this.control.PromptChar;
			return true;
		}
		#endregion // GetPromptChar
		
		#region GetDisplayStyle
		
		/// <summary>
		/// Returns the EmbeddableElementDisplayStyle property to determine the UI aspect of how
		/// the control is preseneted, such as whether it should show a border or how rows or columns
		/// are presented. 
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return this.control.DisplayStyleResolved;
		}
		#endregion // GetDisplayStyle

		#region GetButtonStyle
		
		/// <summary>
		/// Determines what buttons will look like. See UIElementButtonStyle enum. 
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <param name="buttonStyle">[out] Button style</param>
		/// <returns></returns>
		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			buttonStyle = this.control.ButtonStyleResolved;
			return true;
		}
		#endregion // GetButtonStyle

		#region GetBorderStyle

		/// <summary>
		/// Determines what control's border will look like.
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <param name="borderStyle">[out] Border style</param>
		/// <returns></returns>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}
		#endregion // GetBorderStyle

		#region DrawAsActive
		
		/// <summary>
		/// Determines whether the owner wants the editor to be drawned as active.
		/// </summary>
		/// <param name="ownerContext">Owner's context which was supplied when 
		/// instantiating the editor</param>
		/// <returns>True will draw the edit area as active, False will draw the 
		/// edit area as inactive and Default will use the default logic of drawing
		/// as active if it has focus.</returns>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			if ( this.DesignMode || control.Focused )
				return DefaultableBoolean.True;

			if ( ! this.control.Enabled )
				return DefaultableBoolean.False;

			// If always in edit mode is true then draw the control as active if the mouse
			// is over the control.
			//
			if ( control.AlwaysInEditMode && EmbeddableElementDisplayStyle.VisualStudio2005 != this.control.DisplayStyleResolved )
			{
				if ( control.ContainsFocus )
					return DefaultableBoolean.True;

				// Check if the mouse is over the control and if so then draw it as active.
				//
				UltraNumericEditorUIElement mainElement = control.UIElement;
				if ( null != mainElement )
				{
					if ( mainElement.IsMouseOverElement )
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
			}

			TextEditorControlBase.GetParentForm( this.control );

			if ( this.control.DisplayStyleResolved != EmbeddableElementDisplayStyle.VisualStudio2005 &&
				!Utilities.IsControlOnActiveForm( control ) )
				return DefaultableBoolean.False;

			return DefaultableBoolean.Default;
		}
		#endregion // DrawAsActive

		#region GetMaskInfo
		/// <summary>
		/// Returns the mask information. The owner can return a null mask depending upon its context. Returns value of False 
		/// if mask information cannot be provided.
		/// </summary>
		/// <param name="mask">[out] Mask to use</param>
		/// <param name="dataMode">[out] Default MaskDataMode</param>
		/// <param name="displayMode">[out] Default MaskDisplayMode</param>
		/// <param name="clipMode">[out] Default MaskClipMode</param>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		/// <remarks> 
		/// <p class="body">
		/// This method returns false if mask information cannot be provided. Owners
		/// like the editor will ask for mask information every time it needs it. What
		/// this allows is for the owner to set the mask info and have the editor always
		/// be able to access that information. And vice versa, it this method returns false,
		/// editors will know that they should get the mask information from the editor (if 
		/// needed, which generalyl it's not).
		/// </p>
		/// </remarks>
		public override bool GetMaskInfo( object ownerContext, out string mask, 
			out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = this.control.MaskInput;
			dataMode = this.control.MaskDataMode;
			displayMode = this.control.MaskDisplayMode;
			clipMode = this.control.MaskClipMode;
			return true;
		}
		#endregion // GetMaskInfo

		#region OnEnterEditor

		/// <summary>
		/// Called when the embeddable editor calls to enter the edit mode.
		/// </summary>
		/// <param name="editor">Editor</param>
		public override void OnEnterEditor( EmbeddableEditorBase editor )
		{
			if ( ! this.control.Editor.IsInEditMode )
			{
				EditorWithMaskEmbeddableUIElement editorElement =
					this.control.UIElement.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) 
					as EditorWithMaskEmbeddableUIElement;

				if ( null != editorElement )
					this.control.Editor.EnterEditMode( editorElement );

				this.control.UIElement.DirtyChildElements( true );
			}
		}
		#endregion // OnEnterEditor

		#region OnLeaveEditor

		/// <summary>
		/// Called when the embeddable editor calls to exit the edit mode.
		/// </summary>
		/// <param name="editor">Editor</param>
		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			if ( this.control.Editor.IsInEditMode && ! this.control.AlwaysInEditMode )
			{
				this.control.Editor.ExitEditMode( false, true );
				this.control.UIElement.DirtyChildElements( true );
			}
		}
		#endregion // OnLeaveEditor

		#region IsKeyMapped

		/// <summary>
		/// Called to give the owner opportunity to provide custom key mappings for the global ui element.
		/// </summary>
		/// <param name="keyData"></param>
		/// <param name="element"></param>
		/// <returns>Returns true if specified key maps.</returns>
		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			return false;
		}
		#endregion // IsKeyMapped

		#region GetImageList

		/// <summary>
		/// Returns a reference to a System.Windows.Forms.ImageList control. 
		/// </summary>
		/// <param name="ownerContext">Owner's context which was supplied when 
		/// instantiating the editor</param>
		/// <returns>A System.Windows.Forms.ImageList control. If this method returns
		/// null then editors are not allowed to display images. </returns>
		/// <remarks>
		/// <para class="body">Editors will typically query the owner object to see if they can
		/// display images. If return value is null then no images can be displayed and no space will
		/// be reserved for displaying the imagelist. By default this method returns the editor's ImageList
		/// attribute which is by default null, therefore indicating that no image list has been specified.</para></remarks>
		public override ImageList GetImageList( object ownerContext )
		{
			return this.control.ImageList;
		}

		/// <summary>
		/// Gets the transparent color for the image list for the embeddable editor
		/// </summary>
		/// <param name="ownerContext">Owner's context</param>
		/// <returns></returns>
		public override Color GetImageTransparentColor( object ownerContext )
		{
			return this.control.ImageTransparentColorResolved;
		}
		#endregion GetImageList

		#endregion // Overridden Methods
	}
	#endregion // NumericEditorOwnerBase Class

}
