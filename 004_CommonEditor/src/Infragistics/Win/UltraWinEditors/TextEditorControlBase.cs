using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Abstract base class for the editor controls that display and edit their value through an
	/// <see cref="EditorWithText"/>: <see cref="UltraTextEditor"/>, <see cref="UltraComboEditor"/> and
	/// the drop down editor controls derived from <see cref="EditorWithTextDropDownControlBase"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">The control keeps its value as text while it is not in edit mode. When the control
	/// gets the focus its editor enters edit mode and shows a text box; every change the user makes there
	/// comes back through <see cref="OnValueChanged"/>.</p>
	/// </remarks>
	public abstract class TextEditorControlBase : EditorButtonControlBase, ISupportInitialize
	{
		#region Constants

		internal static readonly int defaultTextBasedControlWidth	= 100;
		internal static readonly int defaultTextBasedControlHeight	= 21;
		internal const int defaultMaxLength							= 32767;
		private const int defaultTextPadding						= 4;

		private static readonly object EVENT_VALUECHANGED			= new object();
		private static readonly object EVENT_AFTERENTEREDITMODE		= new object();

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// The main element of the control. Derived classes create it in their constructor.
		/// </summary>
		protected UIElement mainElement;

		// The text of the control while it is not in edit mode.
		internal string textValue;

		// True while the owner asks for the value, e.g. when the editor enters edit mode.
		internal bool isInGetValue;

		internal bool dontEnterEditModeOnFocus;
		internal bool bypassMouseHandlingValue;
		internal bool wasLastValidationCancelled;
		internal bool isInitializing;
		internal AppearanceHolder controlAppearance;

		private EditorWithText controlEditor;
		private EditorWithText providedEditor;
		private EmbeddableEditorOwnerBase owner;
		private AppearanceHolder nullTextAppearance;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private Infragistics.Win.PropertyChangedEventHandler propChangedEventHandler;

		private bool nullable;
		private bool readOnly;
		private bool alwaysInEditMode;
		private bool modified;
		private bool autoSize = true;
		private bool showOverflowIndicator;
		private Image overflowIndicatorImage;
		private string nullText = string.Empty;
		private int maxLength = defaultMaxLength;
		private CharacterCasing characterCasing = CharacterCasing.Normal;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;

		// Selection of the text box when the last validation was cancelled.
		private int cancelledSelectionStart = -1;
		private int cancelledSelectionLength = -1;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TextEditorControlBase"/>.
		/// </summary>
		protected TextEditorControlBase()
		{
			this.SetStyle( ControlStyles.Selectable, true );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when the value of the control changes.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_E_ValueChanged")]
		[LocalizedCategory("LC_Behavior")]
		public event EventHandler ValueChanged
		{
			add { this.Events.AddHandler( EVENT_VALUECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_VALUECHANGED, value ); }
		}

		/// <summary>
		/// Occurs after the editor of the control has entered edit mode.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_E_AfterEnterEditMode")]
		[LocalizedCategory("LC_Action")]
		public event EventHandler AfterEnterEditMode
		{
			add { this.Events.AddHandler( EVENT_AFTERENTEREDITMODE, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERENTEREDITMODE, value ); }
		}

		#endregion // Events

		#region Abstract Members

		/// <summary>
		/// Creates the editor the control displays and edits its value with.
		/// </summary>
		protected abstract EditorWithText CreateEditorWithText();

		/// <summary>
		/// Creates an editor whose default owner is the specified owner. The control hands this
		/// editor to other controls (for example a grid column) through IProvidesEmbeddableEditor.
		/// </summary>
		/// <param name="owner">The default owner of the new editor.</param>
		protected abstract EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner );

		/// <summary>
		/// Creates the owner that supplies the control's settings to its editor.
		/// </summary>
		protected abstract EmbeddableEditorOwnerBase CreateOwner();

		#endregion // Abstract Members

		#region Editors and Owner

		#region ControlEditor

		/// <summary>
		/// The editor the control itself displays and edits its value with.
		/// </summary>
		protected internal EditorWithText ControlEditor
		{
			get
			{
				if ( null == this.controlEditor )
				{
					this.controlEditor = this.CreateEditorWithText();
					this.OnEditorCreated( this.controlEditor, true );

					this.controlEditor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
					this.controlEditor.AfterEnterEditMode += new EventHandler( this.OnEditorAfterEnterEditMode );
					this.controlEditor.BeforeExitEditMode += new BeforeExitEditModeEventHandler( this.OnEditorBeforeExitEditMode );
					this.controlEditor.KeyDown += new KeyEventHandler( this.OnEditorKeyDown );
				}

				return this.controlEditor;
			}
		}

		#endregion // ControlEditor

		#region ProvidedEditor

		/// <summary>
		/// A copy of the control's editor that is handed to other controls, e.g. a grid column whose
		/// EditorComponent is this control. Its default owner is the control's owner so the settings
		/// the other control does not supply come from this control.
		/// </summary>
		protected internal EditorWithText ProvidedEditor
		{
			get
			{
				if ( null == this.providedEditor && !this.Disposing )
				{
					this.providedEditor = this.CreateEditorWithText( this.Owner );
					this.OnEditorCreated( this.providedEditor, false );
				}

				return this.providedEditor;
			}
		}

		#endregion // ProvidedEditor

		#region Owner

		/// <summary>
		/// The owner that supplies the control's settings to its editor.
		/// </summary>
		protected internal EmbeddableEditorOwnerBase Owner
		{
			get
			{
				if ( null == this.owner )
					this.owner = this.CreateOwner();

				return this.owner;
			}
		}

		#endregion // Owner

		#region Editor

		/// <summary>
		/// Returns the editor object used to display and edit the value of the control.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual EmbeddableEditorBase Editor
		{
			get { return this.ControlEditor; }
		}

		#endregion // Editor

		#region EditorButtonControlBase overrides

		/// <summary>
		/// The control's own editor.
		/// </summary>
		protected override EmbeddableEditorButtonBase InternalEditor
		{
			get { return this.ControlEditor; }
		}

		/// <summary>
		/// Indicates whether the control's own editor has been created.
		/// </summary>
		protected override bool HasInternalEditor
		{
			get { return null != this.controlEditor; }
		}

		/// <summary>
		/// The editor handed to other controls.
		/// </summary>
		protected override EmbeddableEditorButtonBase ExternalEditor
		{
			get { return this.ProvidedEditor; }
		}

		/// <summary>
		/// Indicates whether the editor handed to other controls has been created.
		/// </summary>
		protected override bool HasExternalEditor
		{
			get { return null != this.providedEditor; }
		}

		/// <summary>
		/// The owner of the control's editor.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get { return this.Owner; }
		}

		#endregion // EditorButtonControlBase overrides

		#endregion // Editors and Owner

		#region Public Properties

		#region Value

		/// <summary>
		/// Gets or sets the value of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">While the control is not in edit mode the value is its text; an empty text is
		/// returned as null when <see cref="Nullable"/> is true.</p>
		/// </remarks>
		[LocalizedDescription("LD_TextEditorControlBase_P_Value")]
		[LocalizedCategory("LC_Data")]
		[Bindable( true ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual object Value
		{
			get
			{
				string text;

				if ( this.ControlEditor.IsInEditMode && !this.ControlEditor.IsEnteringEditMode && !this.isInGetValue )
					text = this.ControlEditor.CurrentEditText;
				else
					text = this.GetText();

				if ( null == text || text.Length == 0 )
					return this.Nullable ? null : string.Empty;

				return text;
			}
			set
			{
				if ( this.ControlEditor.IsInEditMode )
				{
					// The editor raises ValueChanged which takes over the new text.
					//
					this.ControlEditor.Value = value;
					return;
				}

				string newText = ( null == value || DBNull.Value == value )
					? string.Empty
					: this.ControlEditor.DataValueToText( value, this.Owner, this );

				this.SetTextHelper( newText );

				this.NotifyPropChange( PropertyID.Value );
			}
		}

		#endregion // Value

		#region Text

		/// <summary>
		/// Gets or sets the text of the control.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_Text")]
		[LocalizedCategory("LC_Data")]
		[Bindable( true ), Browsable( true ), EditorBrowsable( EditorBrowsableState.Always )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override string Text
		{
			get
			{
				if ( this.ControlEditor.IsInEditMode && !this.ControlEditor.IsEnteringEditMode )
					return this.ControlEditor.CurrentEditText;

				string text = this.GetText();

				return null != text ? text : string.Empty;
			}
			set
			{
				if ( this.ControlEditor.IsInEditMode )
				{
					this.ControlEditor.Value = value;
					return;
				}

				this.SetTextHelper( null != value ? value : string.Empty );

				this.NotifyPropChange( PropertyID.Text );
			}
		}

		#endregion // Text

		#region Nullable

		/// <summary>
		/// Indicates whether an empty text is returned as a null value.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_Nullable")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public virtual bool Nullable
		{
			get { return this.nullable; }
			set
			{
				if ( this.nullable != value )
				{
					this.nullable = value;
					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}

		#endregion // Nullable

		#region NullText

		/// <summary>
		/// The text displayed while the control has no value.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_NullText")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "" )]
		public string NullText
		{
			get { return this.nullText; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( this.nullText != value )
				{
					this.nullText = value;
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.NullText );
				}
			}
		}

		#endregion // NullText

		#region ReadOnly

		/// <summary>
		/// Indicates whether the user can change the text.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ReadOnly")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool ReadOnly
		{
			get { return this.readOnly; }
			set
			{
				if ( this.readOnly != value )
				{
					this.readOnly = value;

					// The text box takes the setting over when edit mode is entered again.
					//
					if ( this.HasInternalEditor && this.ControlEditor.IsInEditMode )
						this.ControlEditor.TextBox.ReadOnly = value;

					if ( this.Created )
						this.SyncBackColor();

					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.ReadOnly );
				}
			}
		}

		#endregion // ReadOnly

		#region MaxLength

		/// <summary>
		/// The maximum number of characters the user can type.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_MaxLength")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( defaultMaxLength )]
		public int MaxLength
		{
			get { return this.maxLength; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.maxLength != value )
				{
					this.maxLength = value;

					if ( this.HasInternalEditor && this.ControlEditor.IsInEditMode )
						this.ControlEditor.TextBox.MaxLength = value;

					this.NotifyPropChange( PropertyID.MaxLength );
				}
			}
		}

		#endregion // MaxLength

		#region CharacterCasing

		/// <summary>
		/// Determines whether the typed characters are changed to upper or lower case.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_CharacterCasing")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( CharacterCasing.Normal )]
		public CharacterCasing CharacterCasing
		{
			get { return this.characterCasing; }
			set
			{
				if ( this.characterCasing != value )
				{
					this.characterCasing = value;
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.CharacterCasing );
				}
			}
		}

		#endregion // CharacterCasing

		#region AlwaysInEditMode

		/// <summary>
		/// Indicates whether the editor stays in edit mode while the control does not have the focus.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_AlwaysInEditMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool AlwaysInEditMode
		{
			get { return this.alwaysInEditMode; }
			set
			{
				if ( this.alwaysInEditMode != value )
				{
					this.alwaysInEditMode = value;

					if ( value && this.IsHandleCreated && !this.ControlEditor.IsInEditMode )
						this.EnterEditModeHelper( false );
					else if ( !value && this.ControlEditor.IsInEditMode && !this.ContainsFocus )
						this.ControlEditor.ExitEditMode( false, true );

					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.AlwaysInEditMode );
				}
			}
		}

		#endregion // AlwaysInEditMode

		#region AutoSize

		/// <summary>
		/// Determines whether the height of a single line control follows the height of its font.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_AutoSize")]
		[LocalizedCategory("LC_Behavior")]
		[Browsable( true ), DefaultValue( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override bool AutoSize
		{
			get { return this.autoSize; }
			set
			{
				if ( this.autoSize != value )
				{
					this.autoSize = value;
					this.AutoSizeControl();
					this.NotifyPropChange( PropertyID.AutoSize );
				}
			}
		}

		#endregion // AutoSize

		#region Modified

		/// <summary>
		/// Indicates whether the value has been changed since the flag was last cleared.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Modified
		{
			get { return this.modified; }
			set
			{
				if ( this.modified != value )
				{
					this.modified = value;
					this.NotifyPropChange( PropertyID.Modified );
				}
			}
		}

		#endregion // Modified

		#region IsInEditMode

		/// <summary>
		/// Indicates whether the control's editor is in edit mode.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInEditMode
		{
			get { return this.HasInternalEditor && this.ControlEditor.IsInEditMode; }
		}

		#endregion // IsInEditMode

		#region BorderStyle

		/// <summary>
		/// The border style of the control.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( UIElementBorderStyle.Default )]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle != value )
				{
					this.borderStyle = value;
					this.AutoSizeControl();
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}

		#endregion // BorderStyle

		#region DisplayStyle

		/// <summary>
		/// The display style of the control's editor.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( EmbeddableElementDisplayStyle.Default )]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if ( this.displayStyle != value )
				{
					this.displayStyle = value;
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.DisplayStyle );
				}
			}
		}

		#endregion // DisplayStyle

		#region ShowOverflowIndicator

		/// <summary>
		/// Indicates whether an indicator is shown when the text does not fit into the control.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_ShowOverflowIndicator")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
		public bool ShowOverflowIndicator
		{
			get { return this.showOverflowIndicator; }
			set
			{
				if ( this.showOverflowIndicator != value )
				{
					this.showOverflowIndicator = value;
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.ShowOverflowIndicator );
				}
			}
		}

		/// <summary>
		/// The image of the overflow indicator; null for the editor's default image.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_OverflowIndicatorImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( null )]
		public Image OverflowIndicatorImage
		{
			get { return this.overflowIndicatorImage; }
			set
			{
				if ( this.overflowIndicatorImage != value )
				{
					this.overflowIndicatorImage = value;
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.OverflowIndicatorImage );
				}
			}
		}

		#endregion // ShowOverflowIndicator

		#region Appearance

		/// <summary>
		/// The appearance of the control.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.controlAppearance )
				{
					this.controlAppearance = new AppearanceHolder();
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.controlAppearance.Appearance;
			}
			set
			{
				if ( null == this.controlAppearance || !this.controlAppearance.HasAppearance || value != this.controlAppearance.Appearance )
				{
					if ( null == this.controlAppearance )
					{
						this.controlAppearance = new AppearanceHolder();
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Appearance = value;

					this.SyncBackColor();
					this.AutoSizeControl();
					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Appearance"/> object has been created.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get { return null != this.controlAppearance; }
		}

		#endregion // Appearance

		#region NullTextAppearance

		/// <summary>
		/// The appearance of the <see cref="NullText"/>.
		/// </summary>
		[LocalizedDescription("LD_TextEditorControlBase_P_NullTextAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase NullTextAppearance
		{
			get
			{
				if ( null == this.nullTextAppearance )
				{
					this.nullTextAppearance = new AppearanceHolder();
					this.nullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.nullTextAppearance.Appearance;
			}
			set
			{
				if ( null == this.nullTextAppearance || !this.nullTextAppearance.HasAppearance || value != this.nullTextAppearance.Appearance )
				{
					if ( null == this.nullTextAppearance )
					{
						this.nullTextAppearance = new AppearanceHolder();
						this.nullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.nullTextAppearance.Appearance = value;

					this.DirtyMainElement();
					this.NotifyPropChange( PropertyID.NullTextAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="NullTextAppearance"/> object has been created.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNullTextAppearance
		{
			get { return null != this.nullTextAppearance; }
		}

		#endregion // NullTextAppearance

		#endregion // Public Properties

		#region Public Methods

		#region SelectAll

		/// <summary>
		/// Selects the whole text of the control. The control takes the focus when its editor is not in edit mode.
		/// </summary>
		public void SelectAll()
		{
			if ( !this.ControlEditor.IsInEditMode )
				this.Focus();

			if ( !this.ControlEditor.IsInEditMode || !this.ControlEditor.SupportsSelectableText )
				return;

			this.ControlEditor.SelectionStart = 0;
			this.ControlEditor.SelectionLength = this.ControlEditor.TextLength;
		}

		#endregion // SelectAll

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the text area of the control.
		/// </summary>
		/// <param name="appearance">The appearance data to resolve.</param>
		/// <param name="requestedProps">The properties still to resolve.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, false );
		}

		/// <summary>
		/// Resolves the appearance of the text area of the control; the appearance of the null text first when
		/// <paramref name="nullTextArea"/> is true.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool nullTextArea )
		{
			if ( nullTextArea && this.HasNullTextAppearance )
				this.NullTextAppearance.MergeData( ref appearance, ref requestedProps );

			if ( this.ReadOnly )
			{
				UIRole role = StyleUtils.GetMainRole( this );

				if ( null != role && StyleUtils.GetResolutionOrder( this ).UseStyleBefore )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.ReadOnly );
			}

			this.ResolveControlAppearance( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = this.IsMultiline ? VAlign.Top : VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearance

		#endregion // Public Methods

		#region Protected and Internal Members

		#region GetText / SetText

		/// <summary>
		/// Returns the text of the control while it is not in edit mode.
		/// </summary>
		protected virtual string GetText()
		{
			return this.textValue;
		}

		/// <summary>
		/// Stores the text of the control while it is not in edit mode. Raises no events.
		/// </summary>
		internal void SetText( string text )
		{
			this.textValue = text;
		}

		// Stores a new text set from code and raises ValueChanged and TextChanged when it differs.
		private void SetTextHelper( string newText )
		{
			string oldText = this.GetText();

			if ( ( null == oldText ? string.Empty : oldText ) == newText )
				return;

			this.SetText( newText );
			this.FireValueChanged( EventArgs.Empty );
			this.OnTextChanged( EventArgs.Empty );
			this.DirtyMainElement();
		}

		#endregion // GetText / SetText

		#region IsMultiline

		/// <summary>
		/// Indicates whether the control shows more than one line of text.
		/// </summary>
		protected internal virtual bool IsMultiline
		{
			get { return false; }
		}

		/// <summary>
		/// Indicates whether a Tab key typed into a multiline control is inserted into the text.
		/// </summary>
		internal virtual bool GetAcceptsTab()
		{
			return false;
		}

		#endregion // IsMultiline

		#region SpellCheckerErrorMarkerHeight

		/// <summary>
		/// The height reserved below the text for the marker of spelling errors.
		/// </summary>
		protected internal virtual int SpellCheckerErrorMarkerHeight
		{
			get { return 0; }
		}

		#endregion // SpellCheckerErrorMarkerHeight

		#region Resolved Properties

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this ), this.borderStyle, UIElementBorderStyle.Inset );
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

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object val;

				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out val ) )
					val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent );

				return (Color)val;
			}
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal bool BypassMouseHandling
		{
			get { return this.bypassMouseHandlingValue; }
		}

		#endregion // Resolved Properties

		#region GetControlUIElement

		internal UIElement GetControlUIElement()
		{
			return this.ControlUIElement;
		}

		#endregion // GetControlUIElement

		#region InternalIsInputKey

		internal bool InternalIsInputKey( Keys keyData )
		{
			return this.IsInputKey( keyData );
		}

		#endregion // InternalIsInputKey

		#region ResolveControlAppearance

		/// <summary>
		/// Resolves the appearance of the control: its <see cref="Appearance"/> and the colors of the control.
		/// </summary>
		protected internal virtual void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.MergeAppearance( ref appData, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = this.ReadOnly ? SystemColors.Control : SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = SystemColors.WindowFrame;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion // ResolveControlAppearance

		#region MergeAppearance

		/// <summary>
		/// Merges the application style of the control and its <see cref="Appearance"/> into the appearance data.
		/// </summary>
		internal void MergeAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );
			UIRole role = StyleUtils.GetMainRole( this );

			if ( resolutionOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, RoleState.Normal );

			if ( this.HasAppearance && resolutionOrder.UseControlInfo )
				this.Appearance.MergeData( ref appData, ref requestedProps );

			if ( resolutionOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, RoleState.Normal );
		}

		#endregion // MergeAppearance

		#region ResolveRemainingFontSettings

		/// <summary>
		/// Resolves the font and text trimming settings still requested through the control's appearance.
		/// </summary>
		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags flags = requestedProps & ( AppearancePropFlags.FontData | AppearancePropFlags.TextTrimming );

			if ( 0 == flags )
				return;

			this.ResolveControlAppearance( ref appData, ref flags );

			requestedProps &= ~( AppearancePropFlags.FontData | AppearancePropFlags.TextTrimming );
		}

		#endregion // ResolveRemainingFontSettings

		#region SyncBackColor

		/// <summary>
		/// Takes the back color resolved from the application style and the appearance over as the control's BackColor.
		/// </summary>
		internal void SyncBackColor()
		{
			base.BackColor = Utilities.ResolveControlBackColor( StyleUtils.GetMainRole( this ),
				StyleUtils.GetResolutionOrder( this ),
				this.HasAppearance ? this.Appearance : null,
				this.ReadOnly ? SystemColors.Control : SystemColors.Window );
		}

		#endregion // SyncBackColor

		#region OnAppStyleChanged

		internal void OnAppStyleChanged()
		{
			StyleUtils.DirtyCachedPropertyVals( this );
			this.SyncBackColor();
			this.DirtyMainElement();
		}

		#endregion // OnAppStyleChanged

		#region AutoSizeControl

		/// <summary>
		/// Sets the height of a single line control to the height of its font, its borders and the
		/// spelling error marker. Returns true if the height was set.
		/// </summary>
		internal bool AutoSizeControl()
		{
			if ( !this.autoSize || this.IsMultiline || this.isInitializing )
				return false;

			int height = this.CalculateAutoSizeHeight();

			if ( height != this.Height )
				this.SetBounds( this.Left, this.Top, this.Width, height, BoundsSpecified.Height );

			return true;
		}

		private int CalculateAutoSizeHeight()
		{
			Font font = this.Font;
			Font appearanceFont = null;

			if ( this.HasAppearance && this.Appearance.HasFontData )
			{
				appearanceFont = this.Appearance.CreateFont( font );

				if ( null != appearanceFont )
					font = appearanceFont;
			}

			try
			{
				int height = font.Height + defaultTextPadding + this.SpellCheckerErrorMarkerHeight;

				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All, this.mainElement );

				return height + borderWidths.Top + borderWidths.Bottom;
			}
			finally
			{
				if ( null != appearanceFont )
					appearanceFont.Dispose();
			}
		}

		#endregion // AutoSizeControl

		#region DirtyMainElement

		private void DirtyMainElement()
		{
			if ( null != this.mainElement && !this.mainElement.Disposed )
				this.mainElement.DirtyChildElements( this.IsHandleCreated );
		}

		#endregion // DirtyMainElement

		#region Edit Mode

		// Puts the control's editor into edit mode on the editor element of the main element.
		private bool EnterEditModeHelper( bool takeFocus )
		{
			if ( this.DesignMode || null == this.mainElement || this.mainElement.Disposed )
				return false;

			this.mainElement.VerifyChildElements( true );

			EmbeddableUIElementBase element = this.mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( null == element )
				return false;

			return this.ControlEditor.EnterEditMode( element, takeFocus );
		}

		/// <summary>
		/// Restores the selection of the text the user had when the last validation was cancelled.
		/// </summary>
		internal virtual void RestorePreviousSelection()
		{
			if ( this.wasLastValidationCancelled && this.cancelledSelectionStart >= 0 &&
				this.ControlEditor.IsInEditMode && this.ControlEditor.SupportsSelectableText )
			{
				this.ControlEditor.SelectionStart = this.cancelledSelectionStart;
				this.ControlEditor.SelectionLength = this.cancelledSelectionLength;
			}

			this.wasLastValidationCancelled = false;
		}

		#endregion // Edit Mode

		#region Editor Event Handlers

		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			this.OnValueChanged( e );
		}

		private void OnEditorAfterEnterEditMode( object sender, EventArgs e )
		{
			this.OnAfterEnterEditMode( e );
		}

		private void OnEditorBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			this.OnBeforeExitEditMode( e );
		}

		private void OnEditorKeyDown( object sender, KeyEventArgs e )
		{
			this.OnEditorKeyDown( e );
		}

		/// <summary>
		/// Called when the value of the control's editor changes. Takes the text of the editor over and
		/// raises ValueChanged and TextChanged.
		/// </summary>
		protected virtual void OnValueChanged( EventArgs args )
		{
			string oldText = this.GetText();

			if ( this.ControlEditor.IsInEditMode )
				this.SetText( this.ControlEditor.CurrentEditText );

			this.Modified = true;
			this.FireValueChanged( args );

			if ( oldText != this.GetText() )
				this.OnTextChanged( EventArgs.Empty );
		}

		/// <summary>
		/// Called after the control's editor has entered edit mode.
		/// </summary>
		protected virtual void OnAfterEnterEditMode( EventArgs args )
		{
			this.FireAfterEnterEditMode( args );
		}

		/// <summary>
		/// Called before the control's editor exits edit mode. An editor of a control that is always in
		/// edit mode only exits when it is forced to.
		/// </summary>
		protected virtual void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
		{
			if ( this.AlwaysInEditMode && !args.IsForcingExit && !this.Disposing )
				args.Cancel = true;
		}

		/// <summary>
		/// Called when a key is pressed in the text box of the control's editor. Raises the control's
		/// KeyDown event and moves the focus on Tab and Shift+Tab.
		/// </summary>
		protected virtual void OnEditorKeyDown( KeyEventArgs args )
		{
			this.OnKeyDown( args );

			if ( args.Handled )
				return;

			bool isTab = Keys.Tab == args.KeyData || ( Keys.Tab | Keys.Shift ) == args.KeyData;

			if ( !isTab || ( this.IsMultiline && this.GetAcceptsTab() ) )
				return;

			if ( this.ControlEditor.IsInEditMode && !this.AlwaysInEditMode )
				this.ControlEditor.ExitEditMode( false, true );

			this.SetFocusToNextControl( Keys.Tab == args.KeyData );
			args.Handled = true;
		}

		#endregion // Editor Event Handlers

		#region Event Raising

		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		protected internal virtual void FireValueChanged( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[ EVENT_VALUECHANGED ];

			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterEnterEditMode"/> event.
		/// </summary>
		protected internal virtual void FireAfterEnterEditMode( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[ EVENT_AFTERENTEREDITMODE ];

			if ( null != handler )
				handler( this, e );
		}

		#endregion // Event Raising

		#region Sub Object and Property Changes

		/// <summary>
		/// Handler for the SubObjectPropChanged event of the appearances and other sub objects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when a property of a sub object of the control changes.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( !this.Created )
				return;

			if ( null != propChangeInfo.FindPropId( AppearancePropIds.FontData ) )
				this.AutoSizeControl();

			if ( this.HasAppearance && propChangeInfo.Source == this.controlAppearance.RootAppearance )
				this.SyncBackColor();

			this.DirtyMainElement();

			if ( propChangeInfo.PropId is AppearancePropIds )
			{
				if ( this.HasAppearance && propChangeInfo.Source == this.Appearance )
					this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
				else if ( this.HasNullTextAppearance && propChangeInfo.Source == this.NullTextAppearance )
					this.NotifyPropChange( PropertyID.NullTextAppearance, propChangeInfo );
			}
		}

		/// <summary>
		/// Handler for the PropertyChanged event of the control.
		/// </summary>
		protected Infragistics.Win.PropertyChangedEventHandler PropertyChangedHandler
		{
			get
			{
				if ( null == this.propChangedEventHandler )
					this.propChangedEventHandler = new Infragistics.Win.PropertyChangedEventHandler( this.OnPropChanged );

				return this.propChangedEventHandler;
			}
		}

		private void OnPropChanged( object sender, Infragistics.Win.PropertyChangedEventArgs args )
		{
			PropertyID? propId = args.ChangeInfo.PropId as PropertyID?;

			if ( PropertyID.DisplayStyle == propId || PropertyID.BorderStyle == propId || PropertyID.ImageTransparentColor == propId )
				StyleUtils.DirtyCachedPropertyVals( this );

			this.DirtyMainElement();
		}

		#endregion // Sub Object and Property Changes

		#region Mouse Handling

		/// <summary>
		/// Hooks the mouse events of the editor element the main element has created.
		/// </summary>
		internal void HookIntoEditorMouseEvents( EmbeddableUIElementBase element )
		{
			element.MouseDown += new EmbeddableMouseDownEventHandler( this.OnEditorElementMouseDown );
			element.MouseUp += new EmbeddableMouseEventHandler( this.OnEditorElementMouseUp );
		}

		// While the editor element handles a mouse message itself (it enters edit mode and places
		// the caret), the main element leaves that message alone until the mouse button is released.
		private void OnEditorElementMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			this.bypassMouseHandlingValue = !e.EatMessage;
		}

		private void OnEditorElementMouseUp( object sender, EmbeddableMouseEventArgs e )
		{
			this.bypassMouseHandlingValue = false;
		}

		/// <summary>
		/// A new press ends the one the main element left alone, whose release may have gone to
		/// another control (the drop down list, which takes the capture when it drops down).
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.bypassMouseHandlingValue = false;
			base.OnMouseDown( e );
		}

		#endregion // Mouse Handling

		#region Validation

		/// <summary>
		/// Raises the Validating event and remembers whether the validation was cancelled.
		/// </summary>
		protected override void OnValidating( CancelEventArgs e )
		{
			this.OnValidatingHelper( e, true );
		}

		/// <summary>
		/// Remembers whether the validation was cancelled, and the selection of the text at that time;
		/// raises the Validating event first when <paramref name="raiseEvent"/> is true.
		/// </summary>
		internal void OnValidatingHelper( CancelEventArgs e, bool raiseEvent )
		{
			if ( raiseEvent )
				base.OnValidating( e );

			this.wasLastValidationCancelled = e.Cancel;

			if ( e.Cancel && this.ControlEditor.IsInEditMode && this.ControlEditor.SupportsSelectableText )
			{
				this.cancelledSelectionStart = this.ControlEditor.SelectionStart;
				this.cancelledSelectionLength = this.ControlEditor.SelectionLength;
			}
			else
			{
				this.cancelledSelectionStart = -1;
				this.cancelledSelectionLength = -1;
			}
		}

		#endregion // Validation

		#region Static Helpers

		/// <summary>
		/// Returns the form the control is on, or null.
		/// </summary>
		internal static Form GetParentForm( Control control )
		{
			if ( null == control )
				return null;

			try
			{
				return control.FindForm();
			}
			catch ( System.Security.SecurityException )
			{
				return null;
			}
		}

		/// <summary>
		/// Indicates whether the control is placed on a UserControl below its form.
		/// </summary>
		internal static bool IsOnUserControl( Control control )
		{
			for ( Control parent = null != control ? control.Parent : null; null != parent && !( parent is Form ); parent = parent.Parent )
			{
				if ( parent is UserControl )
					return true;
			}

			return false;
		}

		#endregion // Static Helpers

		#endregion // Protected and Internal Members

		#region Base Class Overrides

		#region OnGotFocus

		/// <summary>
		/// Puts the editor into edit mode and gives its text box the focus.
		/// </summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			if ( this.dontEnterEditModeOnFocus )
				return;

			if ( !this.ControlEditor.IsInEditMode )
				this.EnterEditModeHelper( true );

			if ( !this.ControlEditor.IsInEditMode )
				return;

			if ( this.ControlEditor.CanFocus && !this.ControlEditor.Focused && !this.ControlEditor.Focus() )
			{
				this.ControlEditor.ExitEditMode( false, true );
				return;
			}

			this.RestorePreviousSelection();
		}

		#endregion // OnGotFocus

		#region Focused

		/// <summary>
		/// True when the control has the focus, or the text box of its editor has it in edit mode.
		/// </summary>
		public override bool Focused
		{
			get { return base.Focused || ( this.HasInternalEditor && this.ControlEditor.Focused ); }
		}

		#endregion // Focused

		#region OnLeave

		/// <summary>
		/// Takes the editor out of edit mode unless the control is always in edit mode.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			if ( this.HasInternalEditor && this.ControlEditor.IsInEditMode && !this.AlwaysInEditMode )
				this.ControlEditor.ExitEditMode( false, true );

			this.DirtyMainElement();

			base.OnLeave( e );
		}

		#endregion // OnLeave

		#region OnCreateControl

		/// <summary>
		/// Takes the resolved back color over, sizes the control to its font and enters edit mode when the
		/// control is always in edit mode.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.SyncBackColor();
			this.AutoSizeControl();

			if ( this.AlwaysInEditMode && !this.ControlEditor.IsInEditMode )
				this.EnterEditModeHelper( false );
		}

		#endregion // OnCreateControl

		#region OnFontChanged

		/// <summary>
		/// Sizes the control to its new font.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );

			this.AutoSizeControl();
			this.DirtyMainElement();
		}

		#endregion // OnFontChanged

		#region DefaultSize

		/// <summary>
		/// The default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( defaultTextBasedControlWidth, defaultTextBasedControlHeight ); }
		}

		#endregion // DefaultSize

		#region Dispose

		/// <summary>
		/// Releases the editors, the owner and the main element of the control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.controlEditor )
				{
					this.controlEditor.ValueChanged -= new EventHandler( this.OnEditorValueChanged );
					this.controlEditor.AfterEnterEditMode -= new EventHandler( this.OnEditorAfterEnterEditMode );
					this.controlEditor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditorBeforeExitEditMode );
					this.controlEditor.KeyDown -= new KeyEventHandler( this.OnEditorKeyDown );

					if ( this.controlEditor.IsInEditMode )
						this.controlEditor.ExitEditMode( true, false );

					if ( !this.controlEditor.Disposed )
						this.controlEditor.Dispose();
				}

				if ( null != this.providedEditor && !this.providedEditor.Disposed )
					this.providedEditor.Dispose();

				if ( null != this.controlAppearance )
					this.controlAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( null != this.nullTextAppearance )
					this.nullTextAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( null != this.mainElement && !this.mainElement.Disposed )
					this.mainElement.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#endregion // Base Class Overrides

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			this.OnEndInit();
		}

		/// <summary>
		/// Called when the initialization of the control begins; the control does not size itself meanwhile.
		/// </summary>
		protected virtual void OnBeginInit()
		{
			this.isInitializing = true;
		}

		/// <summary>
		/// Called when the initialization of the control is complete; sizes the control to its font.
		/// </summary>
		protected virtual void OnEndInit()
		{
			this.isInitializing = false;
			this.AutoSizeControl();
		}

		#endregion // ISupportInitialize
	}
}
