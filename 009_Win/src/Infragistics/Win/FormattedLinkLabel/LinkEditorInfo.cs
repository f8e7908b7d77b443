#region Using directives

using System.Windows.Forms;
using System.Diagnostics;

using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Text;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Class used to track information about the owner of a FormattedLinkEditor
	/// </summary>
	internal class LinkEditorInfo : IFormattedLinkLabelOwner
	{
		// Make sure the initial value is something different than null.
		// 
		private static object INITIAL_VALUE = new object( );
		
		private FormattedLinkEditor linkEditor = null;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;
		
		private object lastValue = INITIAL_VALUE;
		private ParsedFormattedTextValue lastParsedValue;
		private TextRenderingMode lastTextRenderingMode = unchecked( (TextRenderingMode)0x80000000 );

		private TreatValueAs lastTreatValueAs = TreatValueAs.PlainText;

		private WeakReference lastCachedFont = null;

		internal LinkEditorInfo( FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.Initialize( linkEditor, owner, ownerContext );
		}

		internal void Initialize( FormattedLinkEditor linkEditor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.linkEditor = linkEditor;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		internal FormattedLinkEditor Editor
		{
			get { return this.linkEditor; }
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		internal object OwnerContext
		{
			get { return this.ownerContext; }
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, EmbeddableEditorArea.Text, null, null, RoleState.Normal );
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, string customArea, string roleName, RoleState roleState )
		{
			EmbeddableEditorOwnerBase owner = this.Owner;
			object ownerContext = this.OwnerContext;
			
			if ( null == roleName )
			{
				owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps, area, false, customArea );
				return;
			}

			ResolutionOrderInfo orderInfo;
			UIRole role = StyleUtilities.GetRole( owner, ownerContext, roleName, out orderInfo );

			if ( orderInfo.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, roleState );

			if ( orderInfo.UseControlInfo )
				owner.ResolveAppearance( ownerContext, ref appData, ref requestedProps, area, false, customArea );

			if ( orderInfo.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, roleState );
		}

		internal ParsedFormattedTextValue Value
		{
			get { return this.lastParsedValue; }
		}

		// Returns a boolean indicating if the owner's value was re-parsed.
		// 
		internal bool SyncOwnerInfo( bool forceRegetValueFromOwner )
		{
			bool ret = false;

			TextRenderingMode ownerTextRenderingMode = this.owner.GetTextRenderingMode( this.ownerContext );
			if ( this.lastTextRenderingMode != ownerTextRenderingMode )
			{
				this.lastTextRenderingMode = ownerTextRenderingMode;

				// Because the font needs to be regenerated any time the text rendering mode
				// is changed, the font proxy will detect such and will regenerate the base font.
				//
				ret = true;
			}

			// Use the same drill down approach as we do when rendering. This way whatever the owner
			// is deriving the appearance from, we will have correct up-to-date value.
			// 
			AppearanceData propsAppData = new AppearanceData( );
			AppearancePropFlags propsFlags = AppearancePropFlags.FontData;
			this.owner.ResolveAppearance( this.ownerContext, ref propsAppData, ref propsFlags );

			Font font = null;

			Font ownerFont = this.owner.GetControl( this.ownerContext ).Font;

			if ( propsAppData.HasFontData )
			{
				font = propsAppData.CreateFont( ownerFont );
				if ( null != font )
					ownerFont = font;
			}

			if ( ! object.Equals( Utilities.GetWeakReferenceTarget( this.lastCachedFont ) as Font, ownerFont ) )
			{				
				ret = true;
				this.lastCachedFont = new WeakReference( ownerFont );
			}

			// Dispose the font object alloacted by the appearance when we no longer need it.
			if ( null != font )
				font.Dispose();

			FormattedLinkEditor editor = this.linkEditor;
			object ownerValue = this.owner.GetValue( this.ownerContext );
			ownerValue = editor.GetDataFilteredDestinationValue( ownerValue, ConversionDirection.OwnerToEditor, this.owner, this.ownerContext );

			// Re-parse the lastParseValue if beingEdited is false or if forceRegetValueFromOwner is true.
			// Otherwise the lastParsedValue will out-of-sync with the actual editor value. The 
			// FormattedLinkEditor will parse the last parse value when it recieves the focus.
			// 
			if ( ! object.Equals( ownerValue, this.lastValue ) || editor.TreatValueAs != this.lastTreatValueAs || ret ) 
			{
				if ( forceRegetValueFromOwner || ! this.IsBeingEdited )
				{
					ParsedFormattedTextValue parsedValue = editor.ParseValue( ownerValue, this.owner, this.ownerContext );
					this.lastValue = ownerValue;
                    this.lastParsedValue = parsedValue;

					this.lastTreatValueAs = editor.TreatValueAs;

					return true;
				}
			}

			return false;
		}

		internal void ResetCachedValue( )
		{
			this.lastValue = new object( );
			this.lastParsedValue = null;
		}

		internal bool IsBeingEdited
		{
			get
			{
				FormattedLinkEmbeddableUIElement elem = this.Editor.ElementBeingEdited;
				return null != elem && this == elem.LinkEditorInfo;
			}
		}

		internal bool IsBeingEditedAndFocused
		{
			get
			{
				return this.IsBeingEdited && this.IsFocused;
			}
		}

		internal bool IsFocused
		{
			get
			{
				Control control = this.owner.GetControl( this.ownerContext );
				return null != control && control.Focused;
			}
		}

		#region IFormattedLinkLabelOwner Implementation

		void IFormattedLinkLabelOwner.ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			string customArea;
			string role;
			RoleState state;
			info.GetResolveInfo( out customArea, out role, out state );
			this.ResolveAppearance( ref appData, ref info.flags, null != customArea ? EmbeddableEditorArea.Custom : EmbeddableEditorArea.Text, customArea, role, state );
		}

		void IFormattedLinkLabelOwner.OnLinkClicked( NodeAnchor node )
		{
			string linkRef = node.HRef;
			string linkText = node.GetText( true );
			object context = this.Owner.GetExternalContext( this.OwnerContext );
			LinkClickedEventArgs e = new LinkClickedEventArgs( linkRef,
				linkText, context );                

			// Call FormattedLinkEditor.OnLinkClicked
			this.Editor.OnLinkClicked( e );

			LinkEditorInfo.ProcessLinkClickedEvent( e, this.Editor.VisitedLinksManager, this );
		}

		internal static void ProcessLinkClickedEvent( LinkClickedEventArgs e,
			IVisitedLinksManager linksManager, IFormattedLinkLabelOwner owner )
		{
			// Calculate the links depending on the BaseURL
			// use a copy since the we don't wanna overwrite the original object or property
			string linkRef = e.LinkRef;

			// Depending on the BaseURL of the formattedlinklabel
			// calculate the url.
			if ( null != owner )
			{
				string baseURL = owner.BaseURL;

				if (baseURL != null && baseURL.Length > 0)
				{
					Exception error = null;
					Uri uri = FormattedTextUtils.CreateURI(baseURL, linkRef, out error);

					if (error != null)
					{
						// cannot calculate the url based on BaseURL, exit
						return;
					}

					// use the local path for files, the path and query otherwise
					if (null != uri)
						linkRef = uri.IsFile ? uri.LocalPath : uri.PathAndQuery;
				}
			}

			// Add the link to the visited link manager if both EnableVisitedLinksTracking
			// and AddToVisitedLinks are true
			if ( e.AddToVisitedLinks && linksManager != null )
				linksManager.AddToVisitedList( linkRef, e.LinkText, e.Context );

			// Open the link in the default browser(if any) if OpenLink is true
			if ( e.OpenLink )
			{
				try
				{
					System.Diagnostics.Process process = new System.Diagnostics.Process();
					ProcessStartInfo info = process.StartInfo;
					info.UseShellExecute = true;
					info.FileName = linkRef;
					process.Start( );
				}
				catch ( Exception )
				{					
				}
			}
		}

		bool IFormattedLinkLabelOwner.IsLinkVisited( NodeAnchor node )
		{			
			return this.Editor.VisitedLinksManager.IsLinkVisited(
				node.HRef,
				node.GetText(true), 
				this.Owner.GetExternalContext(this.OwnerContext));
		}

		Font IFormattedLinkLabelOwner.BaseFont
		{
			get
			{
				// We can't us the owner.GetFontHandle( this.ownerContext ) because if
				// the base font returned doesn't match the one from the owner, the owner
				// would need to regenerate the handle because we could have re-parsed the
				// text when the context is dropped down which may contain different font
				// properties. In normal (which we are dealing with here) scenarios the context
				// that requires the re-parse would already be dropped down and so we wouldn't
				// have a problem. But from ControlLayout's perspective, it doesn't no that.
				// Another approach, instead of this, would be to call ParseValue when the
				// context is dropped down as well as when the focus is acquired on the editor.

				Control control = this.owner.GetControl( this.ownerContext );

				return control.Font;
			}
		}

		bool IFormattedLinkLabelOwner.IsEnabled
		{
			get
			{
				return this.owner.IsEnabled( this.ownerContext );
			}
		}

		bool IFormattedLinkLabelOwner.AreLinksSupported
		{
			get
			{
				return this.owner.IsActionableAreaSupported( this.ownerContext, EmbeddableEditorOwnerBase.ActionableArea.Link );
			}
		}

		GdiDrawStringFlags IFormattedLinkLabelOwner.GdiDrawStringFlags
		{
			get
			{
				return DrawUtility.GetGdiDrawStringFlags( this.Owner, this.OwnerContext );
			}
		}

		ImageCache IFormattedLinkLabelOwner.ImageCache
		{
			get
			{
				return this.Editor.GetImageCache( this );
			}
		}

		DefaultableBoolean IFormattedLinkLabelOwner.WrapText
		{
			get
			{
				return this.owner.WrapText( this.ownerContext ) ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		string IFormattedLinkLabelOwner.BaseURL
		{
			get
			{
				string baseURL = this.Editor.BaseURL;
				if ( null == baseURL || 0 == baseURL.Length )
					baseURL = FormattedLinkEditor.BaseURLDefault;

				return baseURL;
			}
		}

		#endregion // IFormattedLinkLabelOwner Implementation
	}
}
