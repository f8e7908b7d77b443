using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Shared;
using ISupportPresets = Infragistics.Win.ISupportPresets;

namespace Infragistics.Win.UltraWinGrid
{
	#region AddNewBox Class

	/// <summary>
	/// A class consisting of properties that determine the layout and display attributes of the AddNewBox in the UltraWinGrid control. 
	/// </summary>
	/// <seealso cref="UltraGridLayout.AddNewBox"/>
	/// <seealso cref="AddNewBox.Style"/>
	/// <seealso cref="AddNewBox.ButtonStyle"/>
	/// <seealso cref="AddNewBox.ButtonAppearance"/>
	[Serializable()]
	[TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))]
	public sealed class AddNewBox : SpecialBoxBase, ISerializable, ISupportPresets
	{
		internal const int ADDNEWBTN_CONNECTOR_LEFT_INDENT    = 8;
		internal const int ADDNEWBTN_CONNECTOR_BOTTOM_INDENT  = 4;
		internal const int ADDNEWBTN_BAND_HEIGHT_OFFSET = 8;
		internal const int ADDNEWBTN_BAND_HEIGHT_OFFSET_COMPACT = 2;
		internal const int ADDNEWBTN_MIN_SPACING_HORZ = 10;
		internal const int ADDNEWBTN_MIN_SPACING_HORZ_COMPACT = 10;
		internal const int ADDNEWBTN_MIN_SPACING_VERT = 6;


		private AddNewBoxStyle  style;

		private UIElementButtonStyle buttonStyle;
		private Infragistics.Win.AppearanceHolder buttonAppearanceHolder;


		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public AddNewBox( UltraGridLayout layout ) : base( layout )
		{
			// initialize our property values
			//
			this.Reset();
			
		}
		#endregion // constructor

		#region	InitializeFrom
		internal override void InitializeFrom( SpecialBoxBase source, PropertyCategories propertyCategories )
		{
			base.InitializeFrom (source, propertyCategories);

			// copy the general properties.
			//
			if ( 0 == ( PropertyCategories.General & propertyCategories ) )
				return;

			AddNewBox src = source as AddNewBox;

			if ( null != src )
			{
				this.Style = src.style; 
				this.ButtonStyle = src.buttonStyle;
				if (null != src.buttonAppearanceHolder && src.buttonAppearanceHolder.HasAppearance)
				{
					// using the public property accessor ensures that the
					// holder will be allocated
					//
#pragma warning disable 219
					AppearanceBase appearance = this.ButtonAppearance;
#pragma warning restore 219

					this.buttonAppearanceHolder.InitializeFrom( src.buttonAppearanceHolder );
				}
				else if (null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance)
				{
					this.buttonAppearanceHolder.Reset();
				}
			}

		}
		#endregion // InitializeFrom

		/// <summary>
		/// Returns true if any properties have been set to a non-default value.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize () ||
				this.ShouldSerializeStyle () ||
				this.ShouldSerializeButtonAppearance () ||
				this.ShouldSerializeButtonStyle();
		}
		/// <summary>
		/// Returns true if <see cref="ButtonAppearance"/> should be serialized.
		/// </summary>
		public bool ShouldSerializeButtonAppearance( )
		{
			return this.HasButtonAppearance &&
				this.buttonAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets properties back to their default values.
		/// </summary>
		/// <seealso cref="ResetStyle"/>
		/// <seealso cref="ResetButtonAppearance"/>
		/// <seealso cref="ResetButtonStyle"/>
		public override void Reset()
		{
			// Call the base class method
			// 
			base.Reset();

			this.ResetStyle ();
			this.ResetButtonAppearance ();
			this.ResetButtonStyle();
		}

		#region OnDispose

		/// <summary>
		/// Called to dispose this object.
		/// </summary>
		protected override void OnDispose( )
		{
			// Reset the AppearanceHolder references and unhook the event handlers.
			//
			if ( null != this.buttonAppearanceHolder )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceHolder.Reset( );
				this.buttonAppearanceHolder = null;
			}

			base.OnDispose();
		}
		#endregion // OnDispose

		#region OnInitLayout

		internal override void OnInitLayout()
		{
			base.OnInitLayout();
			
			if (this.Layout != null && this.buttonAppearanceHolder != null)
				this.buttonAppearanceHolder.Collection = this.Layout.Appearances;
		}

		#endregion //OnInitLayout

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property has been changed on an subobject of this 
		/// object that this object has registered with for changes.
		/// </summary>
		/// <param name="propChange">Object identifying what aspect of the 
		/// subobject has been modified. The Source identifies the subobject that has changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( ! this.OnSubObjectPropChangedHelper( propChange ) )
			{
				this.NotifyPropChange(PropertyIds.AddNewBox, propChange);
				return;
			}

			// Pass on the changes of the button appearance.
			//
			if ( this.HasButtonAppearance && propChange.Source == this.buttonAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.ButtonAppearance, propChange );
		}
		#endregion // OnSubObjectPropChanged
	
	
		#region	Style
		/// <summary>
		/// Returns or sets the Style that will be used when the AddNewBox is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AddNewBoxStyle enumeration allows you to specify if you want the system to decide the best style to use or if you want to explicity say what style you want the AddNewBox to have.</p>
		/// </remarks>
		/// <seealso cref="ShouldSerializeStyle"/>
		/// <seealso cref="ResetStyle"/>
		/// <seealso cref="UltraGridLayout.AddNewBox"/>
		[LocalizedDescription("LD_AddNewBox_P_Style")]
		[LocalizedCategory("LC_Display")]
		public AddNewBoxStyle  Style
		{
			get
			{
				return this.style;
			}
			

			set
			{
				// If this is different then set it and brodcast a PropChanged
				// notification.
				//
				if ( this.style != value )
				{
					// Validate the incoming value for the enum. If it is invalid then
					// throw an exception.
					//
					if ( Enum.IsDefined ( typeof( AddNewBoxStyle ), value ) == false )
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_0") );

					this.style = value;

					this.NotifyPropChange( PropertyIds.AddNewBoxStyle, null );
				}

				this.style = value;
			}
		}
		
		/// <summary>
		/// Returns true if Style should be serialized.
		/// </summary>
		/// <seealso cref="ShouldSerialize"/> <seealso cref="Style"/>
		public bool ShouldSerializeStyle()
		{
			return ( this.Style != AddNewBoxStyle.Full );
		}
	
		/// <summary>
		/// Resets Style to its default value.
		/// </summary>
		public void ResetStyle() 
		{ 
			this.Style = AddNewBoxStyle.Full;
		}
		#endregion	//	Style

		internal override string DefaultPrompt
		{
			get { return Shared.SR.GetString("AddNewBoxDefaultPrompt"); }
		}

		#region ButtonAppearance

		/// <summary>
		/// Returns or sets the appearance for the add row buttons in the AddNewBox.
		/// </summary>
		/// <seealso cref="AddNewBox.ButtonStyle"/>
		/// <seealso cref="HasButtonAppearance"/>
		/// <seealso cref="ResetButtonAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_AddNewBox_P_ButtonAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ButtonAppearance 
		{
			get
			{
				if ( this.buttonAppearanceHolder == null )
				{
					this.buttonAppearanceHolder = new AppearanceHolder( );

					// Since we are creating the appearance holder then hook into its
					// sub-object prop changed notifications
					//
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				
				if ( null != this.Layout )
					this.buttonAppearanceHolder.Collection = this.Layout.Appearances;
				

				return this.buttonAppearanceHolder.Appearance;
			}

			set
			{
				if ( this.buttonAppearanceHolder == null ||
					!this.buttonAppearanceHolder.HasAppearance ||
					this.buttonAppearanceHolder.Appearance != value )
				{
					if ( this.buttonAppearanceHolder == null )
					{
						this.buttonAppearanceHolder = new AppearanceHolder( );

						// Since we are creating the appearance holder then hook into its
						// sub-object prop changed notifications
						//
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

				
					if ( null != this.Layout )
						this.buttonAppearanceHolder.Collection = this.Layout.Appearances;
				

					this.buttonAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.ButtonAppearance, null );
				}
			}
		}
		#endregion ButtonAppearance

		#region ButtonStyle

		/// <summary>
		/// Specifies the AddNewBox button style.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the style of the add row buttons displayed in the AddNewBox.</p>
		/// </remarks>
		/// <seealso cref="AddNewBox.Style"/>
		/// <seealso cref="AddNewBox.ButtonAppearance"/>
		/// <seealso cref="UltraGridLayout.AddNewBox"/>
		[LocalizedDescription("LD_AddNewBox_P_ButtonStyle")]
		[LocalizedCategory("LC_Display")]
		public UIElementButtonStyle ButtonStyle 
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if ( value != this.buttonStyle )
				{
					// Validate the incoming value for the enum. If it is invalid then
					// throw an exception.
					//
					if ( Enum.IsDefined ( typeof( Infragistics.Win.UIElementButtonStyle ), value ) == false )
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_1") );

					this.buttonStyle = value;

					this.NotifyPropChange( PropertyIds.ButtonStyle, null );
				}
			}
		}
		
		/// <summary>
		/// Returns true if ButtonStyle should be serialized.
		/// </summary>
		/// <seealso cref="ShouldSerialize"/> <seealso cref="ButtonStyle"/>
		public bool ShouldSerializeButtonStyle()
		{
			return ( this.ButtonStyle != UIElementButtonStyle.Default );
		}
	
		/// <summary>
		/// Resets ButtonStyle to its default value.
		/// </summary>
		public void ResetButtonStyle() 
		{ 
			this.buttonStyle = UIElementButtonStyle.Default;
		}

		#region GetButtonStyleResolved
		internal UIElementButtonStyle GetButtonStyleResolved(UltraGridBand band)
		{
			object val;
			if (band != null)
			{
				if (!StyleUtils.GetCachedPropertyVal(band, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton, out val))
				{
					UIElementButtonStyle identifier = band.GetButtonStyleResolved(StyleUtils.GetControlAreaRole(band.Layout), StyleUtils.CachedProperty.ButtonStyleLayout);
					val = StyleUtils.CacheButtonStylePropertyValue(band, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton, StyleUtils.Role.AddNewBoxButton, this.ButtonStyle, identifier);
				}
			}
			else
			{
				if (!StyleUtils.GetCachedPropertyVal(this.Layout, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton, out val))
				{
					UIElementButtonStyle identifier = UIElementButtonStyle.Button;
					val = StyleUtils.CacheButtonStylePropertyValue(this.Layout, StyleUtils.CachedProperty.ButtonStyleAddNewBoxButton, StyleUtils.Role.AddNewBoxButton, this.ButtonStyle, identifier);
				}
			}
			return (UIElementButtonStyle)val;
		}
		#endregion //GetButtonStyleResolved

		#endregion ButtonStyle

		#region ButtonHeight

		// Button height for the add row element.
		//
		internal int ButtonHeight
		{
			get
			{
				Size size = this.GetButtonSize( "hgWy" ); 
				return size.Height;
			}
		}

		#endregion // ButtonHeight

		#region GetButtonSize

		// Calculates the size of the add row button for the specified caption.
		//
		internal Size GetButtonSize( string caption )
		{
			Size size = Size.Empty;

			AppearanceData appData = new AppearanceData( );
			this.ResolveButtonAppearance( ref appData, (AppearancePropFlags)0x3E00008L );

			if ( caption.Length > 0 )
				size = this.Layout.CalculateFontSize( ref appData, caption );
			else
				size = this.Layout.CalculateFontSize( ref appData, "WWWWy" );
			
			return size;
		}

		internal int GetButtonWidth( string caption )
		{
			Size size = this.GetButtonSize( caption );
			return size.Width;
		}

		#endregion // GetButtonSize

		#region HasButtonAppearance

		/// <summary>
		/// Returns true if the <see cref="ButtonAppearance"/> property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance;
			}
		}
		#endregion // HasButtonAppearance

		#region ResolveButtonAppearance

		/// <summary>
		/// Resolves all properties of the appearance
		/// </summary>
		/// <param name="appData">AppearanceData instance which holds the appearance properties</param>
		public void ResolveButtonAppearance( ref AppearanceData appData )
		{
			this.ResolveButtonAppearance(ref appData, (AppearancePropFlags)0x3FFFFFFFFFL);
		}

		/// <summary>
		/// Resolves specific properties of the appearance
		/// </summary>
		/// <param name="appData">AppearanceData instance which holds the appearance properties</param>
		/// <param name="requestedProps">Flags that specify which properties are requested to resolve</param>
		public void ResolveButtonAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveButtonAppearance( ref appData, ref requestedProps, true );
		}

		internal void ResolveButtonAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, bool resolveDefaultColors )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( SpecialBoxBase ), requestedProps );
			context.Role = StyleUtils.GetRole( this.Layout, StyleUtils.Role.AddNewBoxButton, out context.ResolutionOrder );
			context.ResolveDefaultColors = resolveDefaultColors;

			if ( context.ResolutionOrder.UseStyleBefore )
				StyleUtils.ResolveAppearance( Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref context );

			if ( null != this.buttonAppearanceHolder && context.ResolutionOrder.UseControlInfo )
				this.ButtonAppearance.MergeData( ref appData, ref context.UnresolvedProps );
				
			if ( context.ResolutionOrder.UseStyleAfter )
				StyleUtils.ResolveAppearance( Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref context );

			if ( resolveDefaultColors )
			{
				// Set up the default back color and image settings if not been set yet.
				//
				if ( ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
					&& ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					appData.BackColor = SystemColors.Control;

				if ( 0 != ( AppearancePropFlags.ImageHAlign & requestedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					appData.ImageHAlign = HAlign.Left;
					
				if ( 0 != ( AppearancePropFlags.ImageVAlign & requestedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					appData.ImageVAlign = VAlign.Middle;
					
				if ( 0 != ( AppearancePropFlags.ImageBackgroundStyle & requestedProps )
					&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
					appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
			}

			requestedProps = context.UnresolvedProps;

			// Resolve only a subset of the remaining properties from the box and the layout.
			// 
			context.UnresolvedProps = context.UnresolvedProps & (AppearancePropFlags)0x3E0000AL;

			this.ResolveAppearance( ref appData, ref context.UnresolvedProps );
			this.Layout.ResolveAppearance( ref appData, ref context ); 

			requestedProps ^= ( requestedProps & (AppearancePropFlags)0x3E0000AL ) ^ context.UnresolvedProps;
		}

		#endregion ResolveButtonAppearance

		#region ResetButtonAppearance

		/// <summary>
		/// Resets the ButtonAppearance property to its default values.
		/// </summary>
		/// <seealso cref="ButtonAppearance"/>
		public void ResetButtonAppearance( )
		{
			if ( null != this.buttonAppearanceHolder )
				this.buttonAppearanceHolder.Reset( );
		}

		#endregion ResetButtonAppearance

		#region Inherited Properties

		#region DefaultHidden

		internal override bool DefaultHidden
		{
			get { return true; }
		}

		#endregion

		#endregion Inherited Properties

		#region ISerializable.GetObjectData

		/// <summary>
		/// ISerializable.GetObjectData
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData( 
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			// call the base class implementation
			this.GetObjectData( info, context );


			if ( this.ShouldSerializeButtonAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ButtonAppearanceHolder", this.buttonAppearanceHolder );

			if ( this.ShouldSerializeStyle() )
				Shared.Serialization.Utils.SerializeProperty( info, "Style", this.Style );

			if ( this.ShouldSerializeButtonStyle())
				Shared.Serialization.Utils.SerializeProperty( info, "ButtonStyle", this.ButtonStyle );
		}

		#endregion

		#region AddNewBox deserialization constructor

		/// <summary>
		/// AddNewBox deserialization constructor
		/// </summary>
		private AddNewBox( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context )
		{
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

				switch( entry.Name )
				{
					case "Style":
						this.Style =
							(AddNewBoxStyle)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( AddNewBoxStyle ),
							this.Style );
						break;

					case "ButtonAppearanceHolder":
						this.buttonAppearanceHolder =
							(AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( AppearanceHolder ),
							null );
						break;

					case "ButtonStyle":
						this.ButtonStyle =
							(UIElementButtonStyle)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( UIElementButtonStyle ),
							this.ButtonStyle );
						break;
				}
			}
		}

		#endregion

		#region ISupportPresets Members

		string[] Infragistics.Win.ISupportPresets.GetPresetProperties( PresetType presetType )
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();

			if ( (presetType & PresetType.Appearance) == PresetType.Appearance )
			{
				names.Add( "Appearance" );
				names.Add( "BorderStyle" );
				names.Add( "ButtonAppearance" );
				names.Add( "ButtonConnectorColor" );
				names.Add( "ButtonConnectorStyle" );
				names.Add( "ButtonStyle" );
				names.Add( "Style" );
			}

			if ( (presetType & PresetType.Layout) == PresetType.Layout )
			{
				names.Add( "Hidden" );
			}

			return names.ToArray();
		}

		string Infragistics.Win.ISupportPresets.GetPresetTargetTypeName()
		{
			return "AddNewBox";
		}

		#endregion
	}

	#endregion	// AddNewBox Class
}
