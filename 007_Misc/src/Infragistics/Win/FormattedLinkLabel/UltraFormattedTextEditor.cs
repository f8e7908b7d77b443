using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region UltraFormattedTextEditor

	/// <summary>
	/// An editor of formatted text with links: it takes the focus, can be made read only or kept in
	/// edit mode, and checks its spelling with a <see cref="SpellChecker"/>.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraFormattedTextEditor : UltraFormattedTextEditorBase
	{
		#region Member Variables

		private bool readOnly;
		private bool alwaysInEditMode;
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;
		private IUltraSpellChecker spellChecker;

		#endregion // Member Variables

		#region Properties

		#region AlwaysInEditMode

		/// <summary>
		/// Returns or sets whether the editor stays in edit mode when it does not have the focus.
		/// </summary>
		[DefaultValue( false )]
		[LocalizedDescription( "LD_UltraFormattedTextEditor_P_AlwaysInEditMode" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool AlwaysInEditMode
		{
			get { return this.alwaysInEditMode; }
			set
			{
				if ( this.alwaysInEditMode != value )
				{
					this.alwaysInEditMode = value;
					this.DirtyElement();
				}
			}
		}

		#endregion // AlwaysInEditMode

		#region DisplayStyle

		/// <summary>
		/// Returns or sets the look of the editor; Default takes it from the application style.
		/// </summary>
		[DefaultValue( EmbeddableElementDisplayStyle.Default )]
		[LocalizedDescription( "LD_UltraFormattedTextEditor_P_DisplayStyle" )]
		[LocalizedCategory( "LC_Appearance" )]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if ( this.displayStyle != value )
				{
					this.displayStyle = value;
					StyleUtils.DirtyCachedPropertyVals( this );
					this.DirtyElement();
				}
			}
		}

		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{
				object cachedVal;

				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.DisplayStyle, out cachedVal ) )
				{
					cachedVal = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.DisplayStyle,
						Infragistics.Win.AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ),
						this.displayStyle, EmbeddableElementDisplayStyle.Default, EmbeddableElementDisplayStyle.Standard );
				}

				return (EmbeddableElementDisplayStyle)cachedVal;
			}
		}

		#endregion // DisplayStyle

		#region ReadOnly

		/// <summary>
		/// Returns or sets whether the text can be changed by the user.
		/// </summary>
		[DefaultValue( false )]
		[LocalizedDescription( "LD_UltraFormattedTextEditor_P_ReadOnly" )]
		[LocalizedCategory( "LC_Behavior" )]
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set
			{
				if ( this.readOnly != value )
				{
					this.readOnly = value;
					this.NotifyPropChange( PropertyIds.ReadOnly );
					this.DirtyElement();
				}
			}
		}

		internal override bool IsReadOnly
		{
			get { return this.readOnly; }
		}

		#endregion // ReadOnly

		#region SpellChecker

		/// <summary>
		/// Returns or sets the spell checker that checks the text of the editor.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraFormattedTextEditor_P_SpellChecker" )]
		[LocalizedCategory( "LC_Behavior" )]
		public IUltraSpellChecker SpellChecker
		{
			get { return this.spellChecker; }
			set { this.spellChecker = value; }
		}

		#endregion // SpellChecker

		#endregion // Properties

		#region Methods

		#region CreateControlUIElement

		internal override FormattedTextEditorControlUIElementBase CreateControlUIElement()
		{
			return new FormattedTextEditorControlUIElement( this );
		}

		#endregion // CreateControlUIElement

		#region CreateEditorOwner

		/// <summary>
		/// Creates the owner through which the embedded editor reads the settings of the editor control.
		/// </summary>
		protected override EmbeddableEditorOwnerBase CreateEditorOwner()
		{
			return new FormattedTextEditorOwnerInfo( this );
		}

		#endregion // CreateEditorOwner

		#endregion // Methods
	}

	#endregion // UltraFormattedTextEditor
}
