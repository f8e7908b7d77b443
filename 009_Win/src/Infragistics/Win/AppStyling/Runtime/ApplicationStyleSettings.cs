#region Using directives
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.AppStyling.Runtime
{
	#region Class StyleSetSettings

	/// <summary>
	/// A settings class representing a set of styles in an ApplicationStyleLibrary.
	/// </summary>
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public class StyleSetSettings : KeyedSubObjectBase
	{
		#region Member Variables

		private StyleSetInfo			info;
		private ComponentStyleSettingsCollection	componentStyles;
		private StyleSettingsCollection				styles;
		private ApplicationStyleLibrary	owner;

		private SharedObjectSettingsCollection sharedObjects;

		#endregion // Member Variables

		#region Constructor

			internal StyleSetSettings( ApplicationStyleLibrary owner, StyleSetInfo info )
			: base( info.Name )
		{
			this.owner	= owner;
			this.info	= info;
		}
		#endregion // Constructor

		#region Base Class Overrides

		#region Key


		/// <summary>
		/// Returns or sets the key properties for the indexer. Any value will throw an InvalidOperationException. This member is not relevant for this class.
		/// </summary>
		/// <remarks>
		/// <P class="body">Since the key should not be changed once the parent collection already contains this instance, this property should not be set.  Use the ResetKey method instead to reset the value to null.</P>
		/// </remarks>
		public override string Key
		{
			get
			{
				return base.Key;
			}

			set
			{
				this.info.Name	=
				base.Key		= value;
			}
		}


		/// <summary>
		/// Sets the value of the <see cref="Key"/> back to null so that the default implementation for the indexer is used.
		/// </summary>
		public override void ResetKey()
		{
			// The Name of a StyleSet can't be reset to null.
		}

		#endregion //Key

		#region Tag


		/// <summary>
		/// Returns or sets the user-defined data associated with this instance of the object.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override object Tag
		{
			get
			{
				return base.Tag;
			}

			set
			{
				base.Tag = value;
			}
		}


		#endregion //Tag

		#region ToString

		/// <summary>
		/// Returns the <see cref="Key"/> of this StyleSet
		/// </summary>
		public override string ToString()
		{
			return this.Key;
		}

		#endregion //ToString

		#endregion // Base Class Overrides

		#region Properties

		#region Public Properties

		#region Info

		internal StyleSetInfo Info
		{
			get { return this.info; }
		}

		#endregion
		#region BasedOn
		/// <summary>
		/// Returns/sets the name of the StyleSet from which this StyleSet gets its components styles and values if they
		/// are not set locally.
		/// </summary>
		[ TypeConverter(typeof(BasedOnTypeConverter))]
		[System.ComponentModel.DefaultValue( null )]
		public string BasedOn
		{
			get { return this.info.BasedOn; }
			set { this.info.BasedOn = value; }
		}
		#endregion // BasedOn
		#region ComponentStyles

		/// <summary>
		/// Returns a collection of <see cref="ComponentStyleSettings"/> objects that provide the component styles
		/// in this StyleSet.
		/// </summary>
		public ComponentStyleSettingsCollection ComponentStyles
		{
			get
			{
				if ( null == this.componentStyles )
					this.componentStyles = new ComponentStyleSettingsCollection(this);

				return this.componentStyles;
			}
		}

		/// <summary>
		/// Indicates if the <see cref="ComponentStyles"/> collection should be serialized.
		/// </summary>
		protected bool ShouldSerializeComponentStyles()
		{
			return this.componentStyles != null && this.componentStyles.ShouldSerialize();
		}

		/// <summary>
		/// Removes all the items from the <see cref="ComponentStyles"/> collection.
		/// </summary>
		public void ResetComponentStyles()
		{
			if ( this.componentStyles != null )
				this.componentStyles.Clear();
		}
		#endregion //ComponentStyles
		#region Owner

		/// <summary>
		/// Returns the Library (<see cref="ApplicationStyleLibrary"/>) that contains this StyleSet
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ApplicationStyleLibrary Owner
		{
			get { return this.owner; }
		}
		#endregion // Owner
		#region RoleStyles

		/// <summary>
		/// Returns a collection of <see cref="StyleSettings"/> objects representing styles for specific application roles.
		/// </summary>
		public StyleSettingsCollection RoleStyles
		{
			get
			{
				if ( null == this.styles )
					this.styles = new StyleSettingsCollection(this);

				return this.styles;
			}
		}

		/// <summary>
		/// Indicates if the <see cref="RoleStyles"/> collection should be serialized.
		/// </summary>
		protected bool ShouldSerializeRoleStyles()
		{
			return this.styles != null && this.styles.ShouldSerialize();
		}

		/// <summary>
		/// Removes all the items from the <see cref="RoleStyles"/> collection.
		/// </summary>
		public void ResetRoleStyles()
		{
			if ( this.styles != null )
				this.styles.Clear();
		}

		#endregion // RoleStyles
		#region SharedObjects

		/// <summary>
		/// Returns a collection of <see cref="SharedObjectSettings"/> objects representing settings for shared object styles.
		/// </summary>
		public SharedObjectSettingsCollection SharedObjects
		{
			get
			{
				if ( null == this.sharedObjects )
					this.sharedObjects = new SharedObjectSettingsCollection(this);

				return this.sharedObjects;
			}
		}

		/// <summary>
		/// Indicates if the <see cref="SharedObjects"/> collection should be serialized.
		/// </summary>
		protected bool ShouldSerializeSharedObjects()
		{
			return this.sharedObjects != null && this.sharedObjects.ShouldSerialize();
		}

		/// <summary>
		/// Removes all the items from the <see cref="SharedObjects"/> collection.
		/// </summary>
		public void ResetSharedObjects()
		{
			if ( this.sharedObjects != null )
				this.sharedObjects.Clear();
		}

		#endregion // SharedObjects

		#region Shared Properties

		#region ButtonStyle

		/// <summary>
		/// Returns or sets a value that determines whether UIElement objects that are 'button-like' will be drawn like buttons.
		/// </summary>
		[LocalizedDescription("LD_StyleSetSettings_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.UIElementButtonStyle.Default)]
		public UIElementButtonStyle	ButtonStyle
		{
			get { return this.Info.ButtonStyle; }
			set { this.Info.ButtonStyle = value; }
		}

		#endregion //ButtonStyle

		#region HeaderStyle

		/// <summary>
		/// Returns or sets a value that determines whether column headers will be displayed with XP or standard headers.
		/// </summary>
		[LocalizedDescription("LD_StyleSetSettings_P_HeaderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.HeaderStyle.Default)]
		public HeaderStyle HeaderStyle
		{
			get { return this.Info.HeaderStyle; }
			set { this.Info.HeaderStyle = value; }
		}

		#endregion // HeaderStyle

		#region ResolutionOrder
	
		/// <summary>
		/// Returns or sets a value that determines whether a component's style or a role's style is resolved first
		/// </summary>
		[LocalizedDescription("LD_StyleSetSettings_P_ResolutionOrder")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.Win.AppStyling.ResolutionOrder.Default)]
		public ResolutionOrder ResolutionOrder
		{
			get { return this.Info.ResolutionOrder; }
			set { this.Info.ResolutionOrder = value; }
		}

		#endregion // ResolutionOrder
		#region UseFlatMode

		/// <summary>
		/// Returns or sets a value that determines if the UIElements will be displayed in a flat rather than three-dimensional context. 
		/// </summary>
		[LocalizedDescription("LD_StyleSetSettings_P_UseFlatMode")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.info.UseFlatMode; }
			set { this.info.UseFlatMode = value; }
		}

		#endregion // UseFlatMode

		#region UseOsThemes

		/// <summary>
		/// Returns or sets a value that determines if windows xp-style theme rendering is enabled.
		/// </summary>
		[LocalizedDescription("LD_StyleSetSettings_P_UseOsThemes")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.DefaultableBoolean.Default)]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.info.UseOsThemes; }
			set { this.info.UseOsThemes = value; }
		}

		#endregion // UseOsThemes

		#region ViewStyle
	
		/// <summary>
		/// Returns or sets a value that determines if multiple band layout is used for hierarchical data.
		/// </summary>
		[LocalizedDescription("LD_StyleSetSettings_P_ViewStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.AppStyling.ViewStyle.Default)]
		public ViewStyle ViewStyle
		{
			get { return this.Info.ViewStyle; }
			set { this.Info.ViewStyle = value; }
		}

		#endregion // ViewStyle

		#region CheckBoxGlyphInfo
		/// <summary>
		/// Returns or sets a value that determines the glyph info that will be used when CheckBoxElements are rendered.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>CheckBoxGlyphInfo</b> specifies the glyph that will be displayed when the button is in the unchecked state, checked state and also while the button is in the indeterminate state.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_StyleSetSettings_P_CheckBoxGlyphInfo")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.Win.GlyphInfoBase CheckBoxGlyphInfo
		{
			get { return this.Info.CheckBoxGlyphInfo; }
			set { this.Info.CheckBoxGlyphInfo = value; }
		}

		#endregion // CheckBoxGlyphInfo
		#region RadioButtonGlyphInfo
		/// <summary>
		/// Returns or sets a value that determines the glyph info that will be used when RadioButtonElements are rendered.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>RadioButtonGlyphInfo</b> specifies the glyph that will be displayed when the radio button is in the unchecked state, checked state and also while the button is in the indeterminate state.
		/// </para>
		/// <para class="body">Note: While the button can be put in the indeterminate state, it is up to the developer to determine how a radio button will be put in this state.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_StyleSetSettings_P_RadioButtonGlyphInfo")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.Win.GlyphInfoBase RadioButtonGlyphInfo
		{
			get { return this.Info.RadioButtonGlyphInfo; }
			set { this.Info.RadioButtonGlyphInfo = value; }
		}
		#endregion // RadioButtonGlyphInfo

		#endregion // Shared Properties

		#endregion // Public Properties

		#endregion Properties

		#region Public Methods
		#region AddTargetComponent
		/// <summary>
		/// Adds a name of a role to the collection of roles to which the component style represented by this object object applies.
		/// </summary>
		/// <param name="componentRoleName">Name of a role as registered using <see cref="StyleManager.RegisterRole"/></param>
		public void	AddTargetComponent( string componentRoleName )
		{
			this.Info.AddTargetComponent( componentRoleName );
		}

		#endregion //AddTargetComponent
		#region Flush

		internal void Flush( )
		{
			if ( this.componentStyles != null )
				this.componentStyles.Flush( );

			if ( this.styles != null )
				this.styles.Flush();

			if (this.sharedObjects != null)
				this.sharedObjects.Flush();
		}

		#endregion //Flush
		#region GetTargetComponents

		/// <summary>
		/// Returns an array of the names of the roles to which the component style represented by this object applies.
		/// </summary>
		/// <returns>An array containing the names of the roles as registered</returns>
		public string[]		GetTargetComponents()
		{
			return this.Info.GetTargetComponents();
		}
		#endregion //GetTargetComponents
		#region RemoveAllTargetComponents

		/// <summary>
		/// Removes all the roles from the list of roles to which the component style applies.
		/// </summary>
		public void	RemoveAllTargetComponents()
		{
			this.Info.RemoveAllTargetComponents();
		}
		#endregion //RemoveAllTargetComponents
		#region RemoveTargetComponent

		/// <summary>
		/// Removes the specified role to the collection of roles to which the component style represented by this object applies.
		/// </summary>
		/// <param name="componentRoleName">Name of a component role as registered using <see cref="StyleManager.RegisterRole"/> to unassociated with this component style</param>
		public void	RemoveTargetComponent( string componentRoleName )
		{
			this.Info.RemoveTargetComponent( componentRoleName );
		}

		#endregion //RemoveTargetComponent

		#region ShouldSerialize
		/// <summary>
		/// Returns a boolean indicating if any properties on this object or its subobjects should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.info.ShouldSerialize();
		}

		#endregion // ShouldSerialize

		#endregion Public Methods
		#region Nested Type: BasedOnTypeConverter

		private class BasedOnTypeConverter : TypeConverter
		{
			#region GetStandardValuesSupported

			/// <summary>
			/// Returns whether this converter can provide a list of values (StyleSet Names).
			/// </summary>
			/// <param name="context">Describes the context where the list of values is needed</param>
			/// <returns>True if it can provide a list of values.</returns>
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return context != null && ( context.Instance is StyleSetSettings );
			}
			#endregion // GetStandardValuesSupported

			#region GetStandardValuesExclusive

			/// <summary>
			/// Returns whether the list of StyleSets is exclusive. The exclusive nature of the list doesn't
			/// prevent the property from being set to some arbitrary value.
			/// </summary>
			/// <param name="context">Describes the context where the list of values is needed</param>
			/// <returns>Whether the list is exclusive</returns>
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
			{
				return true; 
			}
			#endregion // GetStandardValuesExclusive

			#region GetStandardValues

			/// <summary>
			/// Returns the names of the styleSets in the library (except the current one) that could
			/// potentially cause a cycle of the styleSets are used as the BasedOn style. Null is also 
			/// included in the list.
			/// </summary>
			/// <param name="context">Describes the context where the list of values is needed</param>
			/// <returns>The names of the style sets that can be used on the current StyleSet object.</returns>
			public override TypeConverter.StandardValuesCollection	GetStandardValues(ITypeDescriptorContext context)
			{
				List<string> list = new List<string>();
				StyleSetSettings styleSet = context != null ? context.Instance as StyleSetSettings : null;
				ApplicationStyleLibrary library = styleSet != null ? styleSet.Owner : null;

				if (styleSet != null && library != null && !styleSet.Disposed)
				{
					for ( int i = 0, count = library.StyleSets.Count; i < count; i++ )
					{
						StyleSetSettings temp = library.StyleSets[i];

						if ( temp != styleSet && library.Info.CanUseBasedOn( styleSet.Info, temp.Key ) )
							list.Add( temp.Key );
					}

					list.Sort( StyleUtilities.StringComparer );
				}

				list.Add( null );

				return new TypeConverter.StandardValuesCollection( list );
			}
			#endregion // GetStandardValues
		}
		#endregion // BasedOnTypeConverter
	}

	#endregion // StyleSetSettings

	#region SharedObjectSettingsCollection Class
	/// <summary>
	/// Represents a keyed collection of <see cref="SharedObjectSettings"/>
	/// </summary>
	[TypeConverter(typeof(ExpandableCollectionConverter))]
	public class SharedObjectSettingsCollection : KeyedSubObjectsCollectionBase
	{
		private StyleSetSettings owner;

		internal SharedObjectSettingsCollection(StyleSetSettings owner )
		{
			this.owner = owner;

			if (owner.Info.GetSharedObjectCount() > 0 )
			{
				IDictionaryEnumerator e = this.owner.Info.GetSharedObjectEnumerator();

				while (e.MoveNext())
					this.Add( (string)e.Key, (SharedObjectStyleInfo)e.Value);
			}
		}

		#region Base class overrides

		/// <summary>
		/// Indicates if empty keys are allowed
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// The initial storage capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 3; }
		}

		/// <summary>
		/// Returns a boolean indicating if the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string containing the type of this instance and the number of items in the collection.</returns>
		public override string ToString()
		{
			return SR.GetString("CollectionCount", this.Count);
		}
		#endregion // Base class overrides 

		#region Properties

		#region Public

		#region Indexer

		/// <summary>
		/// Access to this indexer from the desktop must be accomplished via a cast: (<see cref="SharedObjectSettings"/>).
		/// </summary>
		public SharedObjectSettings this[ int index ]
		{
			get { return this.GetItem( index ) as SharedObjectSettings; }
		}

		/// <summary>
		/// Indexer returns a <see cref="SharedObjectSettings"/> object based on its Key.
		/// </summary>
		/// <param name="key">Key corresponding to the desired <see cref="SharedObjectSettings"/></param>
		/// <remarks>
		/// <p class="body">
		/// Note: This member may not work from WebForms applications.  Please use indexer that takes the integer based index instead.
		/// </p>
		/// </remarks>
		public SharedObjectSettings this[ string key ]
		{
			get { return this.GetItem( key ) as SharedObjectSettings; }
		}
		#endregion //Indexer
		#endregion //Public
	
		#region Internal

		internal StyleSetSettings Owner
		{
			get { return this.owner; }
		}

		#endregion // Internal
		#endregion // Properties

		#region Methods

		#region Add

		/// <summary>
		/// Adds a new SharedObject.
		/// </summary>
		/// <param name="sharedObjectName">Name of the new SharedObject</param>
		/// <returns>The added SharedObject</returns>
		/// <remarks>
		/// <p class="body"><b>Add</b> adds a SharedObject with the specified key to the collection.</p>
		/// </remarks>
		/// <exception cref="InvalidOperationException">A <see cref="SharedObjectSettings"/> object with the same name already exists within the collection</exception>
		public SharedObjectSettings Add( string sharedObjectName )
		{
			// throw if there already is an object with the shared name
			if ( null != Owner.Info.GetSharedObject( sharedObjectName ) )
				throw new InvalidOperationException( SR.GetString("DuplicateApplicationStyleObjectName", "SharedObjectSettings", sharedObjectName ) );

			SharedObjectStyleInfo info = this.Owner.Info.GetSharedObject( sharedObjectName, true, true );

			return this.Add( sharedObjectName, info );
		}

		private SharedObjectSettings Add( string sharedObjectName, SharedObjectStyleInfo info )
		{
			SharedObjectSettings so;

			so = new SharedObjectSettings( this.owner, sharedObjectName, info );

			this.InternalAdd( so );
			return so;
		}

		#endregion Add
		#region Clear


		/// <summary>
		/// Clears the contents of the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">All items are removed from this collection and in applications that use Designers, will remove the corresponding variable declaration from the generated code.</p>
		/// </remarks>
		/// <seealso cref="SharedObjectSettingsCollection.Remove(string)"/>
		/// <seealso cref="SharedObjectSettingsCollection.RemoveAt"/>
		public void Clear( )
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.RemoveAt( i );
		}

		#endregion Clear

		#region Flush
		internal void	Flush()
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
				this[i].Flush();
		}

		#endregion //Flush
		#region GetSharedObject

		/// <summary>
		/// Returns a SharedObject based on the name of the object
		/// </summary>
		/// <param name="name">Name of the component.</param>
		/// <param name="createIfNull">Determines if a new SharedObject should be added if there isn't an existing one with the specified name.</param>
		/// <returns>If an object with the specified name could not be found, then null will be returned. </returns>
		/// <remarks>
		/// <p class="body">If the specified component can not be located in the collection, then null will be returned.</p>
		/// </remarks>
		public SharedObjectSettings GetSharedObject( string name, bool createIfNull )
		{
			int index = this.IndexOf( name );

			if ( index >= 0 )
				return this[index];
			else if ( createIfNull )
				return this.Add( name );
			else
				return null;
		}

		#endregion //GetSharedObject
		#region Remove

		/// <summary>
		/// Removes the SharedObject with the specified key. 
		/// </summary>
		/// <param name="key">The key of the SharedObject to remove.</param>
		/// <remarks>
		/// <p class="body"><b>Remove</b> removes the SharedObject with the specified <b>Key</b> from the collection.</p>
		/// </remarks>
		public void Remove( string key )
		{
			this.RemoveAt( this.IndexOf( key ) );
		}

		/// <summary>
		/// Removes the specified SharedObject from the collection. 
		/// </summary>
		/// <param name="settings">The SharedObject to remove from the collection</param>
		/// <remarks>
		/// <P class="body"><b>Remove</b> removes the specified SharedObject value from the collection.</P>
		/// </remarks>
		public void Remove( SharedObjectSettings settings )
		{
			this.Remove( settings.Key );
		}

		/// <summary>
		/// Removes the SharedObject at the specified index. 
		/// </summary>
		/// <param name="index">An integer value.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> exceeds the index of the final item in the collection</exception>
		/// <remarks>
		/// <p class="body"><b>Remove</b> removes the SharedObject at the specified index from the collection.</p>
		/// </remarks>
		public void RemoveAt( int index )
		{
			if ( index >= this.Count )
				throw new ArgumentOutOfRangeException( );

			SharedObjectSettings so = this[ index ];
			this.Owner.Info.RemoveSharedObject( so.Key );
			this.InternalRemoveAt( index );
		}
		#endregion // Remove

		#region ShouldSerialize
		/// <summary>
		/// Indicates if any item in the collection should be serialized.
		/// </summary>
		/// <returns>True if any item in the collection should be serialized. False, if no items need to be serialized.</returns>
		public bool ShouldSerialize()
		{
			foreach ( SharedObjectSettings soSettings in this )
				if ( soSettings.ShouldSerialize() )
					return true;

			return false;
		}
		#endregion // ShouldSerialize

		#endregion // Methods
	}
	#endregion // SharedObjectSettingsCollection Class

	#region CustomPropertyOwnerSettingsBase Class
	/// <summary>
	/// Common base class for objects that have properties based on resource strings and stored in an <see cref="CustomPropertyManager"/>.
	/// </summary>
	public abstract class CustomPropertyOwnerSettingsBase : KeyedStyleSettingsBase
	{
		#region Member Variables

		private CustomPropertyInfo info;
		private CustomPropertyManager customProps;
		private int loadedAssemblyVersion;

		#endregion Member Variables 

		#region Constructor
		internal CustomPropertyOwnerSettingsBase( StyleSetSettings owner, string name, CustomPropertyInfo info ) 
			: base( owner, name )
		{
			this.info = info;
		}
		#endregion Constructor 
		#region Properties

		#region Public Properties

		#region CustomProperties

		/// <summary>
		/// Returns a reference to a <see cref="CustomPropertyManager"/> used to access/modify any custom properties on this object.
		/// </summary>
		public CustomPropertyManager CustomProperties
		{
			get
			{
				if (this.customProps == null)
				{
					this.customProps = new CustomPropertyManager( this );
					this.customProps.PropertyChanged += new CustomPropertyChangedEventHandler( OnCustomPropertyChanged );
				}

				if ( this.customProps.PropertyCount == 0 && this.loadedAssemblyVersion != StyleManager.LoadedAssemblyVersion)
				{
					this.loadedAssemblyVersion = StyleManager.LoadedAssemblyVersion;
					AppStyleProperty[] defs = this.GetPropertiesDefinitions();

					if ( defs != null )
					{
						this.customProps.Initialize( defs );

						if ( this.info.HasCustomProperties )
						{
							// set the props manually so they don't get marked as modified
							this.customProps.PropertyChanged -= new CustomPropertyChangedEventHandler(OnCustomPropertyChanged);

							for ( int i = 0; i < defs.Length; i++ )
							{
								AppStyleProperty def = defs[i];

								string stringValue;

								if ( this.info.TryGetProperty( def.PropertyName, out stringValue ) )
								{
									// Resolve the converters to handle "owner" converters
									AppStylePropertyConverter converter = def.ConverterResolved;

									try
									{
										object convertedValue = converter.ConvertFromString( def, stringValue );

										this.customProps[def.PropertyName] = convertedValue;
									}
									catch (Exception)
									{
										// just eat the exception
									}
								}
							}

							this.customProps.PropertyChanged += new CustomPropertyChangedEventHandler(OnCustomPropertyChanged);
						}

						this.InitializeColorCategory(true);

						System.ComponentModel.TypeDescriptor.Refresh( this.customProps );

					}
				}

				return this.customProps;
			}
		}


		#endregion CustomProperties

		#endregion Public Properties

		#region Internal Properties

		#region Library

		internal ApplicationStyleLibrary Library
		{
			get { return this.Owner.Owner; }
		}

		#endregion Library

		#endregion Internal Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region Reset
		/// <summary>
		/// Sets all object properties back to their default values. 
		/// </summary>
		/// <remarks>Calls to Reset should be made from the inherited class and then call base.Reset() to reset the base properties</remarks>
		/// <seealso cref="ShouldSerialize"/>
		public virtual void Reset()
		{
			this.CustomProperties.Reset();
		}

		#endregion //Reset

		#region ShouldSerialize
		/// <summary>
		/// Indicates if any of the object's properties should be seriailized.
		/// </summary>
		/// <returns>True if any properties of the object should be serialized. False, if all properties of the object are set to their default values.</returns>
		/// <seealso cref="Reset"/>
		public virtual bool ShouldSerialize()
		{
			this.Flush();

			if ( this.customProps != null && this.customProps.ShouldSerialize() )
			{
				return true;
			}

			return this.info.ShouldSerialize();
		}
		#endregion // ShouldSerialize
		#endregion // Public Methods

		#region Internal Methods

		#region Abstract Methods

		internal abstract AppStyleProperty[] GetPropertiesDefinitions();

		#endregion Abstract Methods

		#region Flush
		internal void Flush( )
		{
			string[] props = this.CustomProperties.GetPropertyNames();

			for (int i = 0; i < props.Length; i++)
			{
				string propName = props[i];

				if ( this.CustomProperties.ShouldSerialize( propName ) )
				{
					try
					{
						string resValueString = this.CustomProperties.GetValueAsString( propName );


						this.info.SetProperty( propName, resValueString );

						ColorCategory category = this.CustomProperties.GetColorCategory( propName );

						this.info.SetColorCategory( propName, category != null ? category.Name : null );
					}
					catch( Exception )
					{
						// eat the exception...
						//
					}
				}
				else
				{
					this.info.RemoveProperty( propName );
				}
			}
		}

		#endregion Flush 

		#endregion Internal Methods

		#region Private Methods

		#region OnCustomPropertyChanged

		private void OnCustomPropertyChanged(object sender, CustomPropertyChangedEventArgs e)
		{
		}
		#endregion

		#region InitializeColorCategory

		internal void InitializeColorCategory()
		{
			this.InitializeColorCategory(false);
		}

		private void InitializeColorCategory( bool reInitialize )
		{
			AppStyleProperty[] defs = this.GetPropertiesDefinitions();

			if ( defs != null )
			{
				for ( int i = 0; i < defs.Length; i++ )
				{
					AppStyleProperty def = defs[i];

					string categoryName =this.info.GetColorCategory( def.PropertyName );
					ColorCategory curCategory = this.CustomProperties.GetColorCategory( def.PropertyName );
					ApplicationStyleLibrary lib = this.Library;

					if ( reInitialize )
					{
						if ( null == curCategory || !curCategory.IsSameColorCategory( categoryName, lib ) )
						{
							curCategory = lib != null ? lib.ColorCategories.GetColorCategory( categoryName ) : null;
							this.customProps.SetColorCategory( def.PropertyName, curCategory );
						}
					}
					else if ( null != curCategory && !curCategory.IsSameColorCategory( curCategory.Name, lib ) )
					{
						this.customProps.SetColorCategory( def.PropertyName, ColorCategory.Default );
					}
				}
			}
		}
		#endregion InitializeColorCategory

		#endregion Private Methods

		#endregion Methods
	}
	#endregion CustomPropertyOwnerSettingsBase Class

	#region SharedObjectSettings Class
	
	/// <summary>
    /// Defines appearance properties for specific UI elements and UI element roles in .NET desktop applications.
	/// </summary>
	/// <seealso cref="SharedObjectSettingsCollection"/>
	public class SharedObjectSettings : CustomPropertyOwnerSettingsBase
	{
		internal SharedObjectSettings( StyleSetSettings owner, string name, SharedObjectStyleInfo info )
			: base( owner, name, info )
		{
		}

		internal override AppStyleProperty[] GetPropertiesDefinitions()
		{
			return StyleManager.GetSharedObjectProperties( this.Key );
		}
	}
	
	#endregion //SharedObjectSettings Class 

	#region ComponentStyleSettingsCollection Class
	/// <summary>
	/// Represents a keyed collection of <see cref="ComponentStyleSettings"/>
	/// </summary>
	[TypeConverter(typeof(ExpandableCollectionConverter))]
	public class ComponentStyleSettingsCollection : KeyedSubObjectsCollectionBase
	{
		private StyleSetSettings owner;

		internal ComponentStyleSettingsCollection(StyleSetSettings owner )
		{
			this.owner = owner;

			if ( owner.Info.GetComponentStyleCount() > 0 )
			{
				IDictionaryEnumerator e = this.owner.Info.GetComponentStyleEnumerator();

				while( e.MoveNext() )
					this.Add( (string)e.Key, (ComponentStyleInfo)e.Value );
			}
		}

		#region Base class overrides

		/// <summary>
		/// Indicates if empty keys are allowed
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get { return false; }
		}

		/// <summary>
		/// The initial storage capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 3; }
		}

		/// <summary>
		/// Returns a boolean indicating if the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string containing the type of this instance and the number of items in the collection.</returns>
		public override string ToString()
		{
			return SR.GetString("CollectionCount", this.Count);
		}
		#endregion // Base class overrides 

		#region Properties

		#region Public

		#region Indexer

		/// <summary>
		/// Access to this indexer from the desktop must be accomplished via conversion.
		/// </summary>
		public ComponentStyleSettings this[ int index ]
		{
			get { return this.GetItem( index ) as ComponentStyleSettings; }
		}

		/// <summary>
		/// Indexer returns a <see cref="ComponentStyleSettings"/> object based on its Key.
		/// </summary>
		/// <param name="key">Key corresponding to the desired <see cref="ComponentStyleSettings"/></param>
		/// <remarks>
		/// <p class="body">
		/// Note: This member may not work from WebForms applications.  Please use indexer that takes the integer based index instead.
		/// </p>
		/// </remarks>
		public ComponentStyleSettings this[ string key ]
		{
			get { return this.GetItem( key ) as ComponentStyleSettings; }
		}
		#endregion //Indexer
		#endregion //Public
	
		#region Internal

		internal StyleSetSettings Owner
		{
			get { return this.owner; }
		}

		#endregion // Internal
		#endregion // Properties

		#region Methods

		#region Add

		/// <summary>
		/// Adds a new ComponentStyle.
		/// </summary>
		/// <param name="componentName">Name of the new ComponentStyle</param>
		/// <returns>The added ComponentStyle</returns>
		/// <remarks>
		/// <p class="body"><b>Add</b> adds a ComponentStyle with the specified key to the collection.</p>
		/// </remarks>
		/// <exception cref="InvalidOperationException">A <see cref="ComponentStyleSettings"/> object with the same name already exists within the collection</exception>
		public ComponentStyleSettings Add( string componentName )
		{
			// throw if there already is an object with the specified name
			if ( null != Owner.Info.GetComponentStyle( componentName ) )
				throw new InvalidOperationException( SR.GetString("DuplicateApplicationStyleObjectName", "ComponentStyleSettings", componentName ) );

			ComponentStyleInfo info = Owner.Info.GetComponentStyle( componentName, true, true );

			return Add( componentName, info );
		}

		private ComponentStyleSettings Add( string componentName, ComponentStyleInfo componentInfo )
		{
			ComponentStyleSettings cs = new ComponentStyleSettings( owner, componentName, componentInfo );
			
			this.InternalAdd( cs );
			return cs;
		}

		#endregion Add
		#region Clear


		/// <summary>
		/// Clears the contents of the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">All items are removed from this collection and in applications that use Designers, will remove the corresponding variable declaration from the generated code.</p>
		/// </remarks>
		/// <seealso cref="ComponentStyleSettingsCollection.Remove(string)"/>
		/// <seealso cref="ComponentStyleSettingsCollection.RemoveAt"/>
		public void Clear( )
		{
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.RemoveAt( i );
		}

		#endregion Clear

		#region Flush
		internal void	Flush()
		{
			for ( int i = 0, count = this.Count; i < count; i++ )
				this[i].Flush();
		}

		#endregion //Flush
		#region GetComponentStyle

		/// <summary>
		/// Returns a ComponentStyle based on the name of the object
		/// </summary>
		/// <param name="name">Name of the component.</param>
		/// <param name="createIfNull">Determines if a new ComponetnStyle object should be added if there isn't an existing ComponentStyle object with
		/// the specified <paramref name="name"/>.</param>
		/// <returns>If an object with the specified name could not be found, then null will be returned. </returns>
		/// <remarks>
		/// <p class="body">If the specified component can not be located in the collection, then null will be returned.</p>
		/// </remarks>
		public ComponentStyleSettings GetComponentStyle( string name, bool createIfNull )
		{
			int index = this.IndexOf( name );

			if ( index >= 0 )
				return this[index];
			else if ( createIfNull )
				return this.Add( name );
			else
				return null;
		}

		#endregion //GetComponentStyle
		#region Remove

		/// <summary>
		/// Removes the ComponentStyle with the specified key. 
		/// </summary>
		/// <param name="key">The key of the ComponentStyle to remove.</param>
		/// <remarks>
		/// <p class="body"><b>Remove</b> removes the ComponentStyle with the specified <b>Key</b> from the collection.</p>
		/// </remarks>
		public void Remove( string key )
		{
			this.RemoveAt( this.IndexOf( key ) );
		}

		/// <summary>
		/// Removes the specified ComponentStyle from the collection. 
		/// </summary>
		/// <param name="settings">The ComponentStyle to remove from the collection</param>
		/// <remarks>
		/// <P class="body"><b>Remove</b> removes the specified ComponentStyle value from the collection.</P>
		/// </remarks>
		public void Remove( ComponentStyleSettings settings )
		{
			this.Remove( settings.Key );
		}

		/// <summary>
		/// Removes the ComponentStyle at the specified index. 
		/// </summary>
		/// <param name="index">An integer value.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="index"/> exceeds the index of the final item in the collection</exception>
		/// <remarks>
		/// <p class="body"><b>Remove</b> removes the ComponentStyle at the specified index from the collection.</p>
		/// </remarks>
		public void RemoveAt( int index )
		{
			if ( index >= this.Count )
				throw new ArgumentOutOfRangeException( );

			ComponentStyleSettings cs = this[ index ];
			this.Owner.Info.RemoveComponentStyle( cs.Key );
			this.InternalRemoveAt( index );
		}
		#endregion // Remove

		#region ShouldSerialize
		/// <summary>
		/// Indicates if any item in the collection should be serialized.
		/// </summary>
		/// <returns>True if any item in the collection should be serialized. False, if no items need to be serialized.</returns>
		public bool ShouldSerialize()
		{
			foreach ( ComponentStyleSettings csSettings in this )
				if ( csSettings.ShouldSerialize() )
					return true;

			return false;
		}
		#endregion // ShouldSerialize

		#endregion // Methods
	}
	#endregion // ComponentStyleSettingsCollection Class

	#region ComponentStyleSettings Class
	/// <summary>
	/// Defines appearance properties for specific UI elements and UI element roles in .NET desktop applications.
	/// </summary>
	/// <seealso cref="ComponentStyleSettingsCollection"/>
	public class ComponentStyleSettings : CustomPropertyOwnerSettingsBase
	{
		#region Member Variables

		private ComponentStyleInfo	info;

		#endregion // Member Variables

		#region Constructor
		internal ComponentStyleSettings( StyleSetSettings owner, string name, ComponentStyleInfo info ) 
		: base( owner, name, info )
		{
			this.info = info;
		}
		#endregion // Constructor

		#region Methods

		#region Internal Methods

		internal override AppStyleProperty[] GetPropertiesDefinitions()
		{
			return StyleManager.GetComponentProperties( this.Key );
		}

		#endregion // Internal Methods


		#region ShouldIncludeProperty

		internal override bool ShouldIncludeProperty(System.ComponentModel.PropertyDescriptor propertyDescriptor, Attribute[] attributes)
		{
			string name = propertyDescriptor.Name;

			switch (name)
			{
				case "HeaderStyle":
				case "ButtonStyle":
				case "ViewStyle":
				case "ResolutionOrder":
				case "UseFlatMode":
				case "UseOsThemes":
				{
					SupportedComponentProperties prop = (SupportedComponentProperties)Enum.Parse(typeof(SupportedComponentProperties), propertyDescriptor.Name, true);
					return StyleManager.IsPropertySupported(this.Key, prop);
				}
			}
			return true;
		}
		#endregion //ShouldIncludeProperty

		#endregion // Methods

		#region Properties

		#region Public Properties

		#region ButtonStyle
		/// <summary>
		/// Returns or sets a value that determines whether UIElement objects that are 'button-like' will be drawn like buttons.
		/// </summary>
		[LocalizedDescription("LD_ComoponentStyleSettings_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.UIElementButtonStyle.Default)]
		public UIElementButtonStyle	ButtonStyle
		{
			get { return this.info.ButtonStyle; }
			set { this.info.ButtonStyle = value; }
		}

		#endregion //ButtonStyle

		#region HeaderStyle

		/// <summary>
		/// Returns or sets a value that determines whether column headers will be displayed with XP or standard headers.
		/// </summary>
		[LocalizedDescription("LD_ComponentStyleSettings_P_HeaderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.HeaderStyle.Default)]
		public HeaderStyle HeaderStyle
		{
			get { return this.info.HeaderStyle; }
			set { this.info.HeaderStyle = value; }
		}

		#endregion // HeaderStyle

		#region ResolutionOrder
		/// <summary>
		/// Returns or sets a value that determines whether a component's style or a role's style is resolved first
		/// </summary>
		[LocalizedDescription("LD_ComponentStyleSettings_P_ResolutionOrder")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.Win.AppStyling.ResolutionOrder.Default)]
		public ResolutionOrder ResolutionOrder
		{
			get { return this.info.ResolutionOrder; }
			set { this.info.ResolutionOrder = value; }
		}

		#endregion // ResolutionOrder

		#region ViewStyle
	
		/// <summary>
		/// Returns or sets a value that determines if multiple band layout is used for hierarchical data.
		/// </summary>
		[LocalizedDescription("LD_ComponentStyleSettings_P_ViewStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.AppStyling.ViewStyle.Default)]
		public ViewStyle ViewStyle
		{
			get { return this.info.ViewStyle; }
			set { this.info.ViewStyle = value; }
		}

		#endregion // ViewStyle
		#region UseFlatMode

		/// <summary>
		/// Returns or sets a value that determines if the UIElements will be displayed in a flat rather than three-dimensional context. 
		/// </summary>
		[LocalizedDescription("LD_ComponentStyleSettings_P_UseFlatMode")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.info.UseFlatMode; }
			set { this.info.UseFlatMode = value; }
		}

		#endregion // UseFlatMode

		#region UseOsThemes

		/// <summary>
		/// Returns or sets a value that determines if windows xp-style theme rendering is enabled.
		/// </summary>
		[LocalizedDescription("LD_ComponentStyleSettings_P_UseOsThemes")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.DefaultableBoolean.Default)]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.info.UseOsThemes; }
			set { this.info.UseOsThemes = value; }
		}

		#endregion // UseOsThemes

		#region CheckBoxGlyphInfo
		/// <summary>
		/// Returns or sets a value that determines the glyph info that will be used when CheckBoxElements are rendered.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>CheckBoxGlyphInfo</b> specifies the glyph that will be displayed when the button is in the unchecked state, checked state and also while the button is in the indeterminate state.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_ComponentStyleSettings_P_CheckBoxGlyphInfo")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.CheckBoxGlyphInfoUITypeEditor, Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.Win.GlyphInfoBase CheckBoxGlyphInfo
		{
			get { return this.info.CheckBoxGlyphInfo; }
			set { this.info.CheckBoxGlyphInfo = value; }
		}

		#endregion // CheckBoxGlyphInfo
		#region RadioButtonGlyphInfo
		/// <summary>
		/// Returns or sets a value that determines the glyph info that will be used when RadioButtonElements are rendered.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>RadioButtonGlyphInfo</b> specifies the glyph that will be displayed when the radio button is in the unchecked state, checked state and also while the button is in the indeterminate state.
		/// </para>
		/// <para class="body">Note: While the button can be put in the indeterminate state, it is up to the developer to determine how a radio button will be put in this state.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_ComponentStyleSettings_P_RadioButtonGlyphInfo")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor("Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Pelvalio.Win.SupportDialogs.v10.2, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.Win.GlyphInfoBase RadioButtonGlyphInfo
		{
			get { return this.info.RadioButtonGlyphInfo; }
			set { this.info.RadioButtonGlyphInfo = value; }
		}
		#endregion // RadioButtonGlyphInfo

		#endregion // Public Properties

		#endregion // Properties

		#region Base class overrides
		/// <summary>
		/// Resets the settings associated with this element to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Calls to Reset should be made from the inherited class and then call base.Reset() to reset the base properties
		/// </p>
		/// </remarks>
		/// <seealso cref="CustomPropertyOwnerSettingsBase.ShouldSerialize"/>
		public override void Reset()
		{
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.HeaderStyle = HeaderStyle.Default;
			this.ResolutionOrder = AppStyling.ResolutionOrder.Default;
			this.ViewStyle = AppStyling.ViewStyle.Default;
			this.UseFlatMode = DefaultableBoolean.Default;
			this.UseOsThemes = DefaultableBoolean.Default;

			base.Reset();
		}

		#endregion Base class overrides


	}
	#endregion //ComponentStyleSettings Class
}
