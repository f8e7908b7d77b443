using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.FormattedLinkLabel
{
	internal class FormattedTextEditorOwnerInfoBase : EditorButtonControlBase.EditorButtonOwnerInfo
	{
		#region Data Members

		protected UltraFormattedTextEditorBase control;

		#endregion Data Members

		#region Constructor 

		internal FormattedTextEditorOwnerInfoBase ( UltraFormattedTextEditorBase control ) : base( control )
		{
			if ( control == null )
			{
				throw new System.ArgumentNullException();
			}

			this.control = control;
		}

		#endregion Constructor 

		#region Internal

		internal UltraFormattedTextEditorBase Control { get { return this.control; } }

		#endregion Internal

		#region Overriden Methods

		public override bool GetPadding( object ownerContext, out Size padding )
		{
			padding = this.Control.Padding;
			return true;
		}

		public override object GetValue( object ownerContext )
		{
			// Don't use the Value property, because when this is bound to a DataTable
			// with a column whose type is TimeSpan, it will attempt to convert the
			// formatted value to a TimeSpan when we want it converted to a string.
			return this.Control.GetCachedParsedValue();
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			switch ( area )
			{
				// When the display style is calced to UltraComboEditor, the action area won't be resolved,
				// so we need to call ResolveAppearance for the Text elements too. 
				case EmbeddableEditorArea.Text:
				case EmbeddableEditorArea.Action:
					this.Control.ResolveAppearance( ref appearance, ref requestedProps );
					return true;

				case EmbeddableEditorArea.Custom:
					if ( customArea != null )
					{
						return this.Control.ResolveCustomAreaAppearance( ref appearance, ref requestedProps, customArea );
					}
					break;
			}
            return false;
		}

		public override System.Drawing.Color GetImageTransparentColor( object ownerContext )
		{
			return this.Control.ImageTransparentColorResolved;
		}

		public override System.Windows.Forms.ImageList GetImageList( object ownerContext )
		{
			return this.Control.ImageList;
		}

		public override bool EnterEditModeOnClick( object ownerContext )
		{
            return false;
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = this.Control.BorderStyleResolved;
			return true;
		}

		public override bool WrapText( object ownerContext )
		{
			return this.Control.WrapText;
		}

		public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
            e.EatMessage = true;
		}

		public override TextRenderingMode GetTextRenderingMode(object ownerContext)
		{
			return ((UltraControlBase)this.Control).TextRenderingMode;
		}

		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			return false;
		}

		public override ScrollBarLook GetScrollBarLook( object ownerContext )
		{
			if ( this.Control.HasScrollbarLook == false )
				return null;

			return this.Control.ScrollBarLook;
		}

		public override bool SuppressEnterLeaveInvalidation( object ownerContext )
		{
			// This will prevent the Editor from getting an Invalidate
			// when it enters / exits, which means that the 
			// UltraPanel will not be drawn when this is inside an UltraPanel
			return true;
		}
		#endregion Overriden Methods
	}

	#region FormattedLinkLabelOwnerInfo class
	internal class FormattedLinkLabelOwnerInfo : FormattedTextEditorOwnerInfoBase
	{
		internal FormattedLinkLabelOwnerInfo( UltraFormattedLinkLabel linkLabelControl ) :
			base ( linkLabelControl )
		{
		}

		internal UltraFormattedLinkLabel LinkLabel { get { return (UltraFormattedLinkLabel)this.control; } }

		public override bool AlwaysRaiseEditorButtonEvents( object ownerContext )
		{
			return true;
		}

		public override bool IsHotTrackingEnabled( object ownerContext )
		{
			// hot tracking is always disabled for UltraFormattedLinkLabel
			return false;
		}
	}
	#endregion FormattedLinkLabelOwnerInfo class

	#region FormattedTextEditorOwnerInfo class
	internal class FormattedTextEditorOwnerInfo : FormattedTextEditorOwnerInfoBase
	{
		internal FormattedTextEditorOwnerInfo( UltraFormattedTextEditor control ) :
			base ( control )
		{
		}

		internal UltraFormattedTextEditor FormattedTextEditor { get { return (UltraFormattedTextEditor)this.control; } }

		public override bool IsReadOnly( object ownerContext )
		{
			return this.FormattedTextEditor.ReadOnly;
		}

		public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
			EmbeddableEditorBase editor = this.Control.Editor;

			// The focus needs to move to the editor as soon as the mouse is clicked, not next 
			// time there is a left click on the control.
			if ( this.DesignMode == false )
			{
				if ( editor.IsInEditMode == false && embeddableElem.Editor == editor )
					editor.EnterEditMode( embeddableElem );

				if ( editor.IsInEditMode == true && this.Control.ContainsFocus == false )
					this.Control.Focus();
			}

			e.EatMessage = true;
		}

		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			return this.FormattedTextEditor.DisplayStyleResolved;
		}

		public override IUltraSpellChecker GetSpellChecker( object ownerContext )
		{
			IUltraSpellChecker resolved = this.FormattedTextEditor.SpellChecker;
			return resolved != null ? resolved : base.GetSpellChecker( ownerContext );
		}

		public override bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return this.FormattedTextEditor.AlwaysInEditMode;
		}

		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			if ( this.DesignMode == true )
				return DefaultableBoolean.True;

			if ( this.control.Enabled == false )
				return DefaultableBoolean.False;

			return base.DrawAsActive( ownerContext );
		}
	}
	#endregion FormattedTextEditorOwnerInfo class
}
