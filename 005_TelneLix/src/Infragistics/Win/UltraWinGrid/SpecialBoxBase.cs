using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings the boxes a layout shows outside its rows have in common (the <see cref="GroupByBox"/>
	/// above the rows and the <see cref="AddNewBox"/> below them): whether the box is shown, its prompt,
	/// its appearance and border and the connector lines between its buttons.
	/// </summary>
	[Serializable]
	public abstract class SpecialBoxBase : SubObjectBase
	{
		#region Member Variables

		private UltraGridLayout layout;
		private AppearanceHolder appearanceHolder;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Color buttonConnectorColor = Color.Empty;
		private UIElementBorderStyle buttonConnectorStyle = UIElementBorderStyle.Default;
		private bool hidden;
		private string prompt;

		#endregion // Member Variables

		#region Constructors

		internal SpecialBoxBase( UltraGridLayout layout )
		{
			this.layout = layout;
			this.hidden = this.DefaultHidden;
		}

		/// <summary>
		/// Used by the runtime when deserializing the box: reads the settings all boxes share.
		/// </summary>
		protected SpecialBoxBase( SerializationInfo info, StreamingContext context )
		{
			this.hidden = this.DefaultHidden;

			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						if ( null != this.appearanceHolder )
							this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "BorderStyle":
						this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyle );
						break;
					case "ButtonConnectorColor":
						this.buttonConnectorColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.buttonConnectorColor );
						break;
					case "ButtonConnectorStyle":
						this.buttonConnectorStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.buttonConnectorStyle );
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "Prompt":
						this.prompt = (string)Utils.DeserializeProperty( entry, typeof( string ), this.prompt );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Layout

		/// <summary>
		/// The layout the box belongs to.
		/// </summary>
		internal UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		/// <summary>
		/// Attaches a deserialized box to its layout.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;

			if ( null != layout )
				this.OnInitLayout();
		}

		/// <summary>
		/// Called when the box has its layout: its appearances resolve against the layout's appearances.
		/// </summary>
		internal virtual void OnInitLayout()
		{
			if ( null != this.appearanceHolder && null != this.layout )
				this.appearanceHolder.Collection = this.layout.Appearances;
		}

		#endregion // Layout

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of the box.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.layout )
					this.appearanceHolder.Collection = this.layout.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder ||
					!this.appearanceHolder.HasAppearance ||
					this.appearanceHolder.Appearance != value )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.layout )
						this.appearanceHolder.Collection = this.layout.Appearances;

					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance, null );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> has been set.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> needs to be persisted.
		/// </summary>
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/>.
		/// </summary>
		public void ResetAppearance()
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();
		}

		#endregion // Appearance

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of the box.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_BorderStyle" )]
		[LocalizedCategory( "LC_Display" )]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value != this.borderStyle )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

					this.borderStyle = value;

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BorderStyle"/> needs to be persisted.
		/// </summary>
		public bool ShouldSerializeBorderStyle()
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>
		/// Resets the <see cref="BorderStyle"/>.
		/// </summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyle

		#region ButtonConnectorColor

		/// <summary>
		/// Returns or sets the color of the lines that connect the buttons in the box.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_ButtonConnectorColor" )]
		[LocalizedCategory( "LC_Appearance" )]
		public Color ButtonConnectorColor
		{
			get
			{
				return this.buttonConnectorColor;
			}
			set
			{
				if ( value != this.buttonConnectorColor )
				{
					this.buttonConnectorColor = value;

					this.NotifyPropChange( PropertyIds.ButtonConnectorColor );
				}
			}
		}

		/// <summary>
		/// The connector color to draw with: the set one, else the dark shadow color of the system.
		/// </summary>
		internal Color ButtonConnectorColorResolved
		{
			get
			{
				return this.buttonConnectorColor.IsEmpty ? SystemColors.ControlDarkDark : this.buttonConnectorColor;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonConnectorColor"/> needs to be persisted.
		/// </summary>
		public bool ShouldSerializeButtonConnectorColor()
		{
			return !this.buttonConnectorColor.IsEmpty;
		}

		/// <summary>
		/// Resets the <see cref="ButtonConnectorColor"/>.
		/// </summary>
		public void ResetButtonConnectorColor()
		{
			this.ButtonConnectorColor = Color.Empty;
		}

		#endregion // ButtonConnectorColor

		#region ButtonConnectorStyle

		/// <summary>
		/// Returns or sets the border style of the lines that connect the buttons in the box.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_ButtonConnectorStyle" )]
		[LocalizedCategory( "LC_Display" )]
		public UIElementBorderStyle ButtonConnectorStyle
		{
			get
			{
				return this.buttonConnectorStyle;
			}
			set
			{
				if ( value != this.buttonConnectorStyle )
				{
					GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

					this.buttonConnectorStyle = value;

					this.NotifyPropChange( PropertyIds.ButtonConnectorStyle );
				}
			}
		}

		/// <summary>
		/// The connector border style to draw with: the set one, else a solid line.
		/// </summary>
		internal UIElementBorderStyle ButtonConnectorStyleResolved
		{
			get
			{
				return UIElementBorderStyle.Default == this.buttonConnectorStyle ? UIElementBorderStyle.Solid : this.buttonConnectorStyle;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonConnectorStyle"/> needs to be persisted.
		/// </summary>
		public bool ShouldSerializeButtonConnectorStyle()
		{
			return UIElementBorderStyle.Default != this.buttonConnectorStyle;
		}

		/// <summary>
		/// Resets the <see cref="ButtonConnectorStyle"/>.
		/// </summary>
		public void ResetButtonConnectorStyle()
		{
			this.ButtonConnectorStyle = UIElementBorderStyle.Default;
		}

		#endregion // ButtonConnectorStyle

		#region Hidden

		/// <summary>
		/// Returns or sets whether the box is hidden.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_Hidden" )]
		[LocalizedCategory( "LC_Display" )]
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( value != this.hidden )
				{
					this.hidden = value;

					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		/// <summary>
		/// Whether a box of this kind is hidden unless told otherwise.
		/// </summary>
		internal abstract bool DefaultHidden { get; }

		/// <summary>
		/// Returns true if <see cref="Hidden"/> needs to be persisted.
		/// </summary>
		public bool ShouldSerializeHidden()
		{
			return this.DefaultHidden != this.hidden;
		}

		/// <summary>
		/// Resets <see cref="Hidden"/> to the default of the kind of box.
		/// </summary>
		public void ResetHidden()
		{
			this.Hidden = this.DefaultHidden;
		}

		#endregion // Hidden

		#region Prompt

		/// <summary>
		/// Returns or sets the text the box shows; when not set the box shows the default prompt of its kind.
		/// </summary>
		[LocalizedDescription( "LD_SpecialBoxBase_P_Prompt" )]
		[LocalizedCategory( "LC_Display" )]
		public string Prompt
		{
			get
			{
				return null != this.prompt && this.prompt.Length > 0 ? this.prompt : this.DefaultPrompt;
			}
			set
			{
				if ( value != this.prompt )
				{
					this.prompt = value;

					this.NotifyPropChange( PropertyIds.Prompt );
				}
			}
		}

		/// <summary>
		/// The prompt a box of this kind shows when none is set.
		/// </summary>
		internal abstract string DefaultPrompt { get; }

		/// <summary>
		/// Returns true if the <see cref="Prompt"/> needs to be persisted.
		/// </summary>
		public bool ShouldSerializePrompt()
		{
			return null != this.prompt && this.prompt.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="Prompt"/> to the default prompt.
		/// </summary>
		public void ResetPrompt()
		{
			this.Prompt = null;
		}

		/// <summary>
		/// The size the prompt text takes with the prompt's appearance.
		/// </summary>
		internal Size PromptSize
		{
			get
			{
				string text = this.Prompt;

				if ( null == this.layout || null == text || 0 == text.Length )
					return Size.Empty;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				this.InternalResolvePromptAppearance( ref appData, ref flags );

				return this.layout.CalculateFontSize( ref appData, text );
			}
		}

		/// <summary>
		/// Resolves the appearance of the prompt; the prompt looks like the box unless the box says otherwise.
		/// </summary>
		internal virtual void InternalResolvePromptAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.ResolveAppearance( ref appData, ref flags );
		}

		#endregion // Prompt

		#region ResolveAppearance

		/// <summary>
		/// Resolves all properties of the appearance of the box.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData )
		{
			this.ResolveAppearance( ref appData, AppearancePropFlags.AllRenderAndCursor );
		}

		/// <summary>
		/// Resolves the requested properties of the appearance of the box.
		/// </summary>
		public void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps );
		}

		/// <summary>
		/// Resolves the requested properties from the box's role in the application style, its own appearance
		/// and then the layout; the resolved properties are removed from <paramref name="requestedProps"/>.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( SpecialBoxBase ), requestedProps );

			if ( null != this.layout )
			{
				StyleUtils.Role role = this is GroupByBox ? StyleUtils.Role.GroupByBox : StyleUtils.Role.AddNewBox;
				context.Role = StyleUtils.GetRole( this.layout, role, out context.ResolutionOrder );
			}

			if ( null != context.Role && context.ResolutionOrder.UseStyleBefore )
				StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

			if ( this.HasAppearance && context.ResolutionOrder.UseControlInfo )
				this.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

			if ( null != context.Role && context.ResolutionOrder.UseStyleAfter )
				StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

			// The area of a box is drawn in the dark shade of the control color unless set otherwise.
			//
			if ( 0 != ( AppearancePropFlags.BackColor & context.UnresolvedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = SystemColors.ControlDark;
				context.UnresolvedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( null != this.layout )
				this.layout.ResolveAppearance( ref appData, ref context );

			requestedProps = context.UnresolvedProps;
		}

		#endregion // ResolveAppearance

		#region OnSubObjectPropChangedHelper

		/// <summary>
		/// Passes on a change of the box's own appearance; returns false if the change came from another
		/// sub-object, which the derived box then handles.
		/// </summary>
		internal bool OnSubObjectPropChangedHelper( PropChangeInfo propChange )
		{
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return true;
			}

			return false;
		}

		#endregion // OnSubObjectPropChangedHelper

		#region InitializeFrom, ShouldSerialize, Reset

		/// <summary>
		/// Takes over the settings of another box.
		/// </summary>
		internal virtual void InitializeFrom( SpecialBoxBase source, PropertyCategories propertyCategories )
		{
			if ( 0 == ( PropertyCategories.General & propertyCategories ) || null == source )
				return;

			if ( source.HasAppearance )
			{
				AppearanceBase appearance = this.Appearance;
				this.appearanceHolder.InitializeFrom( source.appearanceHolder );
			}
			else if ( null != this.appearanceHolder )
				this.appearanceHolder.Reset();

			this.BorderStyle = source.borderStyle;
			this.ButtonConnectorColor = source.buttonConnectorColor;
			this.ButtonConnectorStyle = source.buttonConnectorStyle;
			this.Hidden = source.hidden;
			this.Prompt = source.prompt;

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;
		}

		/// <summary>
		/// Returns true if any setting of the box needs to be persisted.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeAppearance() ||
				this.ShouldSerializeBorderStyle() ||
				this.ShouldSerializeButtonConnectorColor() ||
				this.ShouldSerializeButtonConnectorStyle() ||
				this.ShouldSerializeHidden() ||
				this.ShouldSerializePrompt() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resets the settings of the box to their defaults.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAppearance();
			this.ResetBorderStyle();
			this.ResetButtonConnectorColor();
			this.ResetButtonConnectorStyle();
			this.ResetHidden();
			this.ResetPrompt();
			this.ResetTag();
		}

		#endregion // InitializeFrom, ShouldSerialize, Reset

		#region GetObjectData

		/// <summary>
		/// Adds the settings all boxes share to the serialized data of a box.
		/// </summary>
		protected void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeBorderStyle() )
				Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.ShouldSerializeButtonConnectorColor() )
				Utils.SerializeProperty( info, "ButtonConnectorColor", this.buttonConnectorColor );

			if ( this.ShouldSerializeButtonConnectorStyle() )
				Utils.SerializeProperty( info, "ButtonConnectorStyle", this.buttonConnectorStyle );

			if ( this.ShouldSerializeHidden() )
				Utils.SerializeProperty( info, "Hidden", this.hidden );

			if ( this.ShouldSerializePrompt() )
				Utils.SerializeProperty( info, "Prompt", this.prompt );

			this.SerializeTag( info );
		}

		#endregion // GetObjectData

		#region OnDispose

		/// <summary>
		/// Unhooks the box from its appearance.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion // OnDispose
	}
}
