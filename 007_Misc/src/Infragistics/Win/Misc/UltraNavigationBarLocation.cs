#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
    #region UltraNavigationBarLocation Class

	/// <summary>
	/// A class that represents a location in the navigation bar.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(UltraNavigationBarLocation.UltraNavigationBarLocationTypeConverter))]
	[LocalizedDescription("UltraNavigationBarLocation_ClassDescription")]
	public class UltraNavigationBarLocation : KeyedSubObjectBase, ISerializable, ISubObjectOwner
    {
        #region Class Private Members

        private string text;

        private UltraNavigationBarLocationSettings settings;
        private NavigationBarLocationsCollection locations;

        #endregion // Class Private Members

        #region Other Private Members

        private NavigationBarLocationsCollection parentCollection;

        private string displayText = string.Empty;
        private bool includeTextInFullPath = defaultIncludeTextInFullPath;
        private string toolTipText = string.Empty;
        private bool visible = defaultVisible;

        private int cachedIndex = -1;

        // Cache the button and list item sizes as they are time consuming to calculate
        // over and over.
        //
        private Size cachedButtonTextSize = Size.Empty;
        private Size cachedListItemTextSize = Size.Empty;

        private VersionNumberManager versionNumbers = new VersionNumberManager( );

        private static readonly bool defaultIncludeTextInFullPath = true;
        private static readonly bool defaultVisible = true;
        // 16 pixel minimum text button width.
        //
		private static readonly int minimumTextButtonWidth = 16;
		
        #endregion // Other Private Members

        #region Constructors

        /// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarLocation"/> class.
		/// </summary>
		public UltraNavigationBarLocation( )
		{
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarLocation"/> class.
		/// </summary>
		/// <param name="key"></param>
        public UltraNavigationBarLocation( string key ) : base( key ) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarLocation"/> class.
		/// </summary>
        /// <param name="key">
        /// <para>Assigns a value to the <see cref="UltraNavigationBarLocation.KeyBase"/> property.</para>
        /// </param>
        /// <param name="text">
        /// <para>Corresponds to the <see cref="UltraNavigationBarLocation.Text"/> property of the object.</para>
        /// </param>
        public UltraNavigationBarLocation( string key, string text ) : base( key )
		{
			this.text = text;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected UltraNavigationBarLocation( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "DisplayText":
						this.displayText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.displayText );
						break;
					case "IncludeTextInFullPath":
						this.includeTextInFullPath = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.includeTextInFullPath );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "Locations":
						this.locations = (NavigationBarLocationsCollection)Utils.DeserializeProperty( entry, typeof( NavigationBarLocationsCollection ), this.locations );
						break;
					case "Settings":
						this.settings = (UltraNavigationBarLocationSettings)Utils.DeserializeProperty( entry, typeof( UltraNavigationBarLocationSettings ), this.settings );
						if ( null != this.settings )
							this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
						break;
					case "Tag":
						this.tagValue = Utils.DeserializeProperty( entry, typeof( object ), this.tagValue );
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty( entry, typeof( string ), this.text );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipText );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
				}
			}
		}

        #endregion // Constructors

        #region Public Members

        #region DisplayText

        /// <summary>
		/// Specifies the string that is displayed for the location.
		/// </summary>
		/// <value>
		/// A <see cref="String"/> representing the location's display text.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// If the value of this property is an empty string, then the <see cref="Text"/> property resolved
		/// value is used, and if the value of the Text property is null then the <see cref="UltraNavigationBarLocation.KeyBase"/> 
        /// property value is used.
		/// </para>
		/// </remarks>
        [LocalizedDescription("UltraNavigationBarLocation_P_DisplayText")]
        [ LocalizedCategory( "LC_Behavior" ) ]
		public string DisplayText 
		{
			get { return null != this.displayText ? this.displayText : string.Empty; }
			set 
			{
				if ( value != this.displayText )
				{
					this.displayText = value;

					this.NotifyPropertyChange( NavigationBarPropertyIds.DisplayText );
				}
			}
		}

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeDisplayText( ) 
        {
            return null != this.displayText && this.displayText.Length > 0;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetDisplayText( ) { this.DisplayText = null; }

		/// <summary>
		/// This is the resolved display text of the location.
		/// </summary>
		/// <value>
		/// A <see cref="String"/> representing the string that is displayed to the user for the 
		/// navigation bar location.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Returns the first non-empty value of the <see cref="DisplayText"/> property, "TextResolved"
		/// property and key.
		/// </para>
		/// </remarks>
		/// <seealso cref="DisplayText"/>
		/// <seealso cref="Text"/>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
		public string DisplayTextResolved
		{
			get
			{
				string str = this.DisplayText;
				if ( null != str && str.Length > 0 )
					return str;
				
				str = this.TextResolved;
				if ( null != str && str.Length > 0 )
					return str;

				return this.Key;
			}
		}


        #endregion // DisplayText

        #region DropDownButtonVisibleResolved

        /// <summary>
		/// This is the resolved visibility of the drop down button.
		/// </summary>
		/// <seealso cref="DropDownButtonVisible"/>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public virtual DropDownButtonVisible DropDownButtonVisibleResolved 
        {
            get
            {
				UltraNavigationBar navBar = this.NavigationBar;
				
				UltraNavigationBarLocationSettings locationSettings = this.HasSettings
					? this.settings : null;

				UltraNavigationBarLocationSettings navBarLocations = null != navBar && navBar.HasLocationSettings
					? navBar.LocationSettings : null;

				DropDownButtonVisible lv = locationSettings != null ?
					locationSettings.DropDownButtonVisible : DropDownButtonVisible.Default;

				DropDownButtonVisible nav = navBarLocations != null ?
					navBarLocations.DropDownButtonVisible : DropDownButtonVisible.Default;

				if ( DropDownButtonVisible.Default != lv )
					return lv;

				if ( DropDownButtonVisible.Default != nav )
					return nav;

                if ( ! this.IsRootLocation )
                    return DropDownButtonVisible.IfHasChildren;
                

                return DropDownButtonVisible.Always;
            }
        }

		internal bool HasDropDownButton
		{
			get
			{
				switch ( this.DropDownButtonVisibleResolved )
				{
					case DropDownButtonVisible.IfHasChildren:
						return this.HasLocations;

					case DropDownButtonVisible.Always:
						return true;

					case DropDownButtonVisible.Never:
						return false;

					default:
						return false;
				}
			}
		}

        #endregion // DropDownButtonVisibleResolved

        /// <summary>
        /// Specifies whether the full path (<see cref="GetFullPath"/>) string should include the specified navigation bar location string.
        /// </summary>
        /// <value>
        /// A <see cref="bool"/> indicating whether the full path or navigation path should include the specified location.
        /// </value>
        /// <seealso cref="UltraNavigationBar.PathSeparator"/>
        /// <seealso cref="GetFullPath(FullPathFormat)"/>
        [ LocalizedCategory( "LC_Behavior" ) ]
        [ LocalizedDescription("UltraNavigationBarLocation_P_IncludeTextInFullPath") ]
        public bool IncludeTextInFullPath 
        {
            get { return this.includeTextInFullPath; }
            set 
            {
                if ( value != this.includeTextInFullPath )
                {
                    this.includeTextInFullPath = value;
                    this.NotifyPropertyChange( NavigationBarPropertyIds.IncludeTextInFullPath );
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeIncludeTextInFullPath( ) 
        {
            return defaultIncludeTextInFullPath != this.includeTextInFullPath;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetIncludeTextInFullPath( ) { this.IncludeTextInFullPath = defaultIncludeTextInFullPath; }

		/// <summary>
		/// This is the resolved value based on whether the specified navigation bar and <see cref="TextResolved"/> value.
		/// </summary>
		/// <value>A <see cref="bool"/> indicating whether the location will be taken into consideration
		/// when generating full path.</value>
		/// <seealso cref="TextResolved"/>
		/// <seealso cref="IncludeTextInFullPath"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool IncludeTextInFullPathResolved
        {
            get
            {
                return this.includeTextInFullPath && this.TextResolved.Length > 0;
            }
        }

        #region IsButtonActive

        /// <summary>
        /// Indicates whether the specified navigation bar location's text button is active.
        /// </summary>
		/// <value>A <see cref="bool"/> indicating whether the <see cref="TextButton"/> is active.</value>
		/// <seealso cref="UltraNavigationBar.ActiveLocation"/>
		/// <seealso cref="IsListItemActive"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool IsButtonActive
        {
            get
            {
                LocationUIState state = this.State;
                return LocationUIState.ButtonActive == ( LocationUIState.ButtonActive & state );
            }
        }

        #endregion // IsButtonActive

        #region IsListItemActive

        /// <summary>
        /// Indicates whether the specified navigation bar locaiton's list item is active.
        /// </summary>
		/// <value>A <see cref="bool"/> indicating whether the <see cref="ListItem"/> is active.</value>
		/// <seealso cref="UltraNavigationBar.ActiveLocation"/>
		/// <seealso cref="IsButtonActive"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool IsListItemActive
        {
            get
            {
                LocationUIState state = this.State;
                return LocationUIState.ListItemActive == ( LocationUIState.ListItemActive & state );
            }
        }

        #endregion // IsListItemActive

        #region IsTextButtonHotTracked

        /// <summary>
        /// Indiciates whether the <see cref="TextButton"/> of the location is hot tracked.
        /// </summary>
		/// <seealso cref="IsDropDownButtonHotTracked"/>
		/// <seealso cref="IsListItemHotTracked"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool IsTextButtonHotTracked
        {
            get
            {
                return LocationUIState.TextButtonHotTracked == ( this.State & LocationUIState.TextButtonHotTracked );
            }
        }

        #endregion // IsTextButtonHotTracked

        #region IsDropDownButtonHotTracked

		/// <summary>
		/// Indiciates whether the <see cref="DropDownButton"/> of the location is hot tracked.
		/// </summary>
		/// <seealso cref="IsTextButtonHotTracked"/>
		/// <seealso cref="IsListItemHotTracked"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
		[ Browsable( false ) ]
		public bool IsDropDownButtonHotTracked
		{
			get
			{
				return LocationUIState.DropDownButtonHotTracked == ( this.State & LocationUIState.DropDownButtonHotTracked );
			}
		}

        #endregion // IsDropDownButtonHotTracked

        #region IsListItemHotTracked

		/// <summary>
		/// Indiciates whether the <see cref="ListItem"/> of the location is hot tracked.
		/// </summary>
		/// <seealso cref="IsTextButtonHotTracked"/>
		/// <seealso cref="IsDropDownButtonHotTracked"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
		[ Browsable( false ) ]
		public bool IsListItemHotTracked
		{
			get
			{
				return LocationUIState.ListItemHotTracked == ( this.State & LocationUIState.ListItemHotTracked );
			}
		}

        #endregion // IsListItemHotTracked

        #region IsSelected

        /// <summary>
        /// Indiciates whether the <see cref="ListItem"/> of the location is expanded.
        /// </summary>
        /// <seealso cref="UltraNavigationBar.ExpandedLocation"/>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool IsExpanded
        {
            get
            {
                return LocationUIState.Expanded == ( this.State & LocationUIState.Expanded );
            }
            set 
            { 				
				UltraNavigationBar navBar = this.NavigationBar;

				if ( value && null == navBar )
					throw new Exception( SR.GetString( "UltraNavigationBarLocation_Exception_CannotExpand" ) ); 

                if ( null != navBar )
                    navBar.ExpandedLocation = value ? this : null;
            }
        }

		/// <summary>
		/// Indicates whether the specified location's text button is pressed. 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
		[ Browsable( false ) ]
		public bool IsPressed
		{
			get
			{
				return LocationUIState.Pressed == ( this.State & LocationUIState.Pressed ); 
			}
		}

		/// <summary>
		/// Indiciates whether the <see cref="ListItem"/> of the location is selected.
		/// </summary>
		/// <seealso cref="UltraNavigationBar.SelectedLocation"/>
		/// <seealso cref="UltraNavigationBar.SelectedLocations"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public virtual bool IsSelected
        {
            get
            {
                return LocationUIState.Selected == ( this.State & LocationUIState.Selected );
            }
        }

        #endregion // IsSelected

        #region MaximumTextButtonWidthResolved

        /// <summary>
		/// This is the resolved maximum text button width.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public int MaximumTextButtonWidthResolved
        {
            get
            {
				UltraNavigationBar navBar = this.NavigationBar;

				int mw = this.HasSettings ? this.Settings.MaximumTextButtonWidth : 0;

				// Just like other properties, cascade the 'MaximumTextButtonWidth' to
				// location settings of the nav bar.
				//
				int locMw = 0 == mw && null != navBar && navBar.HasLocationSettings
					? navBar.LocationSettings.MaximumTextButtonWidth : 0;
				mw = Math.Max( mw, locMw );

                mw = mw > 0
                    ? mw
                    // If maximum text button width hasn't been specified, then default it to nav bar
                    // control width.
                    //
                    : ( null != navBar ? navBar.Width : 200 );
				
				return Math.Max( mw, UltraNavigationBarLocation.minimumTextButtonWidth );
            }
        }

        #endregion // MaximumTextButtonWidthResolved

        #region MaximumDropDownItemsResolved

		/// <summary>
		/// This is the resolved maximum drop down items.
		/// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
		public int MaximumDropDownItemsResolved
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				int val = this.HasSettings ? this.Settings.MaximumDropDownItems : -1;
				int locVal = -1 == val && null != navBar && navBar.HasLocationSettings
					? navBar.LocationSettings.MaximumDropDownItems : -1;
				val = Math.Max( val, locVal );

				if ( val > 0 )
					return val;

				if ( 0 == val )
					return this.Locations.VisibleCount;

				return 18;
			}
		}

        #endregion // MaximumDropDownItemsResolved

        #region NavigationBar

        /// <summary>
        /// This is the UltraNavigationBar control to which this location belongs.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public UltraNavigationBar NavigationBar
        {
            get { return this.GetNavigationBar( ); }
        }

		internal virtual UltraNavigationBar GetNavigationBar( )
		{
            for ( UltraNavigationBarLocation loc = this.Parent; null != loc; loc = loc.Parent )
			{
				if ( loc.IsRootLocation )
					return loc.GetNavigationBar( );
			}

			return null;
		}

        #endregion // NavigationBar

        #region SelectedLocation

        /// <summary>
        /// This is the location that corresponds to the current <see cref="SelectedLocation"/> on the navigation bar.
        /// </summary>
        /// <value>The <see cref="UltraNavigationBarLocation"/> object that is in selected state.</value>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public UltraNavigationBarLocation SelectedLocation
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;

				return null == navBar ? null
					: navBar.SelectedLocations.GetSelectedLocation( this );
			}
		}

        #endregion // SelectedLocation

        #region Sub-Locations /* Locations */

		/// <summary>
		/// Collection of sub-locations. Contains the list of locations that this location has as its child members.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationBarLocationsCollection Locations
		{
			get
			{
				if ( null == this.locations )
				{
					this.locations = new NavigationBarLocationsCollection( this );
					((SubObjectBase)this.locations).SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.locations;
			}
		}

		/// <summary>
		/// Indicates whether the location has sub-locations in its <see cref="Locations"/> collection.
		/// </summary>
		/// <seealso cref="Locations"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool HasLocations
        {
            get { return this.Locations.Count >= 1; }
        }

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
        /// </summary>
		/// <seealso cref="Locations"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeLocations( )
        {
            return null != this.locations && this.locations.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
		/// <seealso cref="Locations"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetLocations( )
        {
            this.ResetLocations( false );
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        /// <param name="reInitialize">
        /// <para>When <paramref name="reInitialize"/> is true, the collection is repopulated. If the collection was not authored via the designer, then the UI is not updated.</para>
        /// </param>
		/// <seealso cref="Locations"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetLocations( bool reInitialize )
        {
            if ( null != this.locations )
                this.locations.Reset( reInitialize );
        }

        #endregion // Sub-Locations /* Locations */

        #region Parent

		internal virtual bool IsRootLocation
		{
			get { return false; }
		}

		internal bool IsRootLocationAndSelectedLocation
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				return this.IsRootLocation && null != navBar && navBar.SelectedLocation == this;
			}
		}

		/// <summary>
		/// The parent location of the location instance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
		[ Browsable( false ) ]
		public UltraNavigationBarLocation Parent
		{
			get 
			{ 
				return null == this.parentCollection
					? null : this.parentCollection.Parent;
			}
		}

        #endregion // Parent

        #region ParentCollection

        internal NavigationBarLocationsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		internal void InitParentCollection( NavigationBarLocationsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

        #endregion // ParentCollection

		#region Index

		/// <summary>
		/// <para>This is the index of the location in its parent collection.</para>
		/// </summary>
		/// <remarks>
		/// <br/>
		/// <b>Note:</b> The value of this property could change if the item is removed from the parent collection or a
		/// new item is inserted in the parent collection. This property is just provided for convenience.
		/// </remarks>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ MergableProperty( false ) ]
		public int Index
		{
			get
			{
				NavigationBarLocationsCollection parentCollection = this.parentCollection;

				if ( null != parentCollection )
				{
					// Cache the index and verify cached index against the version number of the
					// parent collection.
					// 
					if ( versionNumbers.ParentCollectionVersion != parentCollection.Version || -1 == cachedIndex )
					{
						versionNumbers.SyncParentCollectionVersion( parentCollection.Version );
						cachedIndex = parentCollection.IndexOf( this );
					}
				}

				return cachedIndex;
			}
		}

		#endregion // Index

		#region Settings

		/// <summary>
		/// The UltraNavigationBarLocation settings associated with the navigation bar location.
		/// </summary>
		[LocalizedDescription("UltraNavigationBarLocation_P_Settings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraNavigationBarLocationSettings Settings
		{
			get 
			{ 
				if ( null == this.settings )
				{				
					this.settings = new UltraNavigationBarLocationSettings( this );
					this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
        /// </summary>
		/// <seealso cref="Settings"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeSettings( ) 
        {
            return null != this.settings && this.settings.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
		/// <seealso cref="Settings"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetSettings( ) 
        {
            if ( null != this.settings )
                this.settings.Reset( );
        }

		internal bool HasSettings
		{
			get { return this.ShouldSerializeSettings( ); }
		}

		#endregion // Settings

		#region Text

		/// <summary>
		/// The string displayed for the item that represents the location instance.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("UltraNavigationBarLocation_P_Text") ]
		public string Text 
		{
			get { return null != this.text ? this.text : string.Empty; }
			set 
			{ 
				if ( value != this.text )
				{
					this.text = value;
					this.NotifyPropertyChange( NavigationBarPropertyIds.Text );
				}
			}
		}

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeText( ) 
        {
            return null != this.text;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetText( ) { this.Text = null; }

		/// <summary>
		/// This is the resolved display text of the location.
		/// </summary>
		/// <value>A string indicating the text of the location.</value>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public string TextResolved
		{
            get
			{				
				return null != this.text
					? this.text : this.Key;
			}
        }

		#endregion // Text

		#region TextButtonDisplayStyleResolved

		/// <summary>
		/// This is the resolved display style.
		/// </summary>
		/// <value>An enum value indicating what will be showing in the text button.</value>
		/// <seealso cref="TextButtonDisplayStyle"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public TextButtonDisplayStyle TextButtonDisplayStyleResolved 
        {
            get 
            {
				UltraNavigationBar navBar = this.NavigationBar;
				
				UltraNavigationBarLocationSettings locationSettings = this.HasSettings
					? this.settings : null;

				UltraNavigationBarLocationSettings navBarLocations = null != navBar && navBar.HasLocationSettings
					? navBar.LocationSettings : null;

				TextButtonDisplayStyle lv = locationSettings != null ?
					locationSettings.TextButtonDisplayStyle : TextButtonDisplayStyle.Default;

				TextButtonDisplayStyle nav = navBarLocations != null ?
					navBarLocations.TextButtonDisplayStyle : TextButtonDisplayStyle.Default;

				if ( TextButtonDisplayStyle.Default != lv )
					return lv;

				if ( TextButtonDisplayStyle.Default != nav )
					return nav;

				// If we got this far, and if the location is the root location and the selected one, then we
				// want to hide the text button unless it has a display text.
				//
				if ( null != navBar )
				{
					bool rootLocation = this.IsRootLocation;
				
					bool isSelectedLocation = navBar.SelectedLocation == this;
				
					bool hasDisplayText = this.DisplayTextResolved.Length > 0;

					if ( rootLocation )
					{
						if ( isSelectedLocation && hasDisplayText )
							return TextButtonDisplayStyle.TextOnly;
				
						return TextButtonDisplayStyle.Hidden;
					}
				}

                // Always default to TextButtonDisplayStyle.TextOnly.
                //
                return TextButtonDisplayStyle.TextOnly;
            }
        }

		internal bool HasTextButton
		{
			get
			{
				bool dummy, dummy2, _hasTextButton;
				this.GetTextButtonInfo( out _hasTextButton, out dummy, out dummy2 );
				return _hasTextButton;
			}
		}

		internal bool HasText
		{
			get
			{
				bool dummy, dummy2, _hasText;
				this.GetTextButtonInfo( out dummy, out _hasText, out dummy2 );
				return _hasText;
			}
		}

		internal bool HasImage
		{
			get
			{
				bool dummy, dummy2, _hasImage;
				this.GetTextButtonInfo( out dummy, out dummy2, out _hasImage );
				return _hasImage;
			}
		}

		internal void GetTextButtonInfo( out bool hasTextButton, out bool hasText, out bool hasImage )
		{
			TextButtonDisplayStyle tbds = this.TextButtonDisplayStyleResolved;
			hasTextButton = TextButtonDisplayStyle.Hidden != tbds;
			hasImage = TextButtonDisplayStyle.ImageAndText == tbds
				|| TextButtonDisplayStyle.ImageOnly == tbds;
			hasText = TextButtonDisplayStyle.ImageAndText == tbds || TextButtonDisplayStyle.TextOnly == tbds;
		}

		#endregion // TextButtonDisplayStyleResolved

		#region ToolTipText

		/// <summary>
		/// Specifies the tip string that is displayed when the mouse hovers over the location instance.
		/// </summary>
		/// <value>
		/// A <see cref="String"/> representing the location's section tooltip text.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// If the value of this property is an empty string, then no tooltip is displayed when the mouse hovers 
		/// over the location instance.
		/// </para>
		/// </remarks>
        [LocalizedDescription("UltraNavigationBarLocation_P_ToolTipText")]
        [LocalizedCategory("LC_Behavior")]
        public string ToolTipText 
        {
            get { return null != this.toolTipText ? this.toolTipText : string.Empty; }
            set 
            {
                if ( value != this.toolTipText ) 
                {
                    this.toolTipText = value;

                    this.NotifyPropertyChange( NavigationBarPropertyIds.ToolTipText );
                }
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
		/// </summary>
		/// <seealso cref="ToolTipText"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeToolTipText() 
        {
            return null != this.toolTipText && this.toolTipText.Length > 0;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
		/// <seealso cref="ToolTipText"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolTipText( ) { this.ToolTipText = null; }

		internal bool HasToolTipText
		{
			get { return this.ShouldSerializeToolTipText( ); }
		}

		#endregion // ToolTipText

		#region VIsible

		/// <summary>
		/// Specifies whether the location is visible.
		/// </summary>
		/// <value>
		/// A <see cref="bool"/> indicating whether the location instance is visible.
		/// </value>
		/// <seealso cref="VisibleResolved"/>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("UltraNavigationBarLocation_P_Visible") ]
		public virtual bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;

					if ( null != this.parentCollection )
						this.parentCollection.ResetVisibleMembers( );

                    // If this location was being displayed and is no longer visible
                    // we need to make sure we're not in that state.
                    //
					UltraNavigationBar navBar = ! this.visible ? this.NavigationBar : null;
                    if (null != navBar)
                        navBar.SelectedLocations.VerifyForVisibility();
                    

					this.NotifyPropertyChange( NavigationBarPropertyIds.Visible );
				}
			}
		}

        /// <summary>
        /// Returns true if the property should be persisted in code gen.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        protected bool ShouldSerializeVisible( ) 
        {
            return defaultVisible != this.visible;
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetVisible( ) { this.Visible = defaultVisible; }

		/// <summary>
		/// Indicates whether the location instance is visible.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public bool VisibleResolved
		{
			get
			{
				for ( UltraNavigationBarLocation curLocation = this; null != curLocation.Parent; 
					curLocation = curLocation.Parent )
				{
					if ( ! curLocation.Visible )
						return false;
				}

				return true;
			}
		}

		#endregion // VIsible

		#region ComparisonStrings

		internal string[] ComparisonStrings
		{
			get
			{
				string textResolved = this.TextResolved;
				textResolved = null != textResolved && textResolved.Length > 0
					? textResolved : this.Key;

				bool hasText = null != textResolved && textResolved.Length > 0;
				bool hasDisplayText = null != this.displayText && this.displayText.Length > 0;

				if ( ! hasText || ! hasDisplayText )
				{
					return ! hasText
						? new string[] { this.displayText } : new string[] { textResolved };
				}

				return new string[] { textResolved, this.displayText };
			}
		}
 
		#endregion // ComparisonStrings

        #region Size

        internal System.Drawing.Size Size
        {
            get
            {
                int iTextButtonWidth, iDropDownButtonWidth; 
                return this.GetButtonSize(out iTextButtonWidth, out iDropDownButtonWidth );
            }
        } 

        #endregion // Size

        #region TextButtonDrawsOuterRightBorder

        internal bool TextButtonDrawsOuterRightBorder
        {
            get
            {
                return ! this.HasDropDownButton;
            }
        }

        #endregion // TextButtonDrawsOuterRightBorder

        #region UIElements

        /// <summary>
		/// This is the UIElement object of the location.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public LocationUIElement UIElement
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				UltraNavigationBarUIElement navBarElement = navBar != null ? navBar.UIElement : null;
				if ( navBarElement == null )
					return null;
				
				return navBarElement.GetDescendant(
					typeof( LocationUIElement ), this ) as LocationUIElement;
			}
		}		

		#endregion // UIElements

        #region State

        /// <summary>
        /// This is the state of the location. State indicates hot tracking, active, selected... states.
        /// </summary>
		/// <seealso cref="UltraNavigationBar.ActiveLocation"/>
		/// <seealso cref="LocationUIState"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public LocationUIState State 
        {
            get
            {
                UltraNavigationBar navBar = this.NavigationBar;
                if ( null == navBar || navBar.IsDesignMode )
                    return LocationUIState.Normal;

                LocationUIState state = LocationUIState.Normal;

                LocationUIElement element = this.UIElement;
                if ( null != element )
                {
                    state |= element.HotTrackingState;
					state |= element.PressedState;
                }
				
                if ( navBar.ActiveLocation == this )
                    state |= null == navBar.ExpandedLocation 
                        ? LocationUIState.ButtonActive : LocationUIState.ListItemActive;
		
                UltraNavigationBarLocation expandedLocation = navBar.ExpandedLocation;

                if ( null != expandedLocation )
                {
                    if ( expandedLocation == this )
                    {
                        state |= LocationUIState.Expanded;
                    }                    
                    else if ( expandedLocation == this.Parent )
                    {
                        LocationListItemUIElement itemElement = LocationExpansionManager.hotTrackingItem;

                        if ( null != itemElement && itemElement.Location == this )
                            state |= LocationUIState.ListItemHotTracked;
                    }
                }

                // Multiple locations can be selected simultaneously.
                //
                if ( navBar.SelectedLocations.IsSelected( this ) )
                    state |= LocationUIState.Selected;

                return state;
            }
        }

        #endregion // State

        #region Level

        /// <summary>
        /// Returns the zero based level of the location in the hierarchy.
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )	]
        [ Browsable( false ) ]
        public int Level
        {
            get
            {
                if ( this.IsRootLocation )
                    return 0;

                // Use ParentCollection instead of Parent, because its faster.
                //
                if ( null == this.parentCollection )
                    return -1;

                int level = 0;
                for ( UltraNavigationBarLocation temp = this; ! temp.IsRootLocation; temp = temp.Parent )
                    level++;

                return level;
            }
        }

        #endregion // Level

        #endregion // Public Members

        #region Internal Methods

        internal virtual bool CanStartWithNetworkPrefix
        {
            get { return false; }
        }

		#region OnRemovedFromCollection

		internal void OnRemovedFromCollection( )
		{
			UltraNavigationBar navBar = this.NavigationBar;

			if ( null != navBar && navBar.ActiveLocation == this )
				navBar.SetActiveLocationHelper( null, true, true );

			this.parentCollection = null;

			this.cachedIndex = -1;
		}

		#endregion // OnRemovedFromCollection

        #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
			if ( propChange.Source == this.settings )
			{
				this.NotifyPropertyChange( NavigationBarPropertyIds.Settings, propChange );
				return;
			}

			if ( propChange.Source == this.locations )
			{
				this.NotifyPropertyChange( NavigationBarPropertyIds.Locations, propChange );
				return;
			}
        }

        #endregion // OnSubObjectPropChanged

		#region OnObjectPropChanged

		protected override void OnObjectPropChanged( PropChangeInfo propChange )
		{
			base.OnObjectPropChanged( propChange );

			if ( null != this.NavigationBar
				&& propChange.PropId is SubObjectBase.NotifyId
				&& SubObjectBase.NotifyId.SubObject == (SubObjectBase.NotifyId)propChange.PropId )
				OnTextRelatedPropertyChanged( true );
		}

		#endregion // OnObjectPropChanged
	
        #region NotifyPropertyChange

        private void NotifyPropertyChange( NavigationBarPropertyIds propId ) 
        {
            this.NotifyPropertyChange( propId, new PropChangeInfo( this, propId, null ) );
        }

		private void NotifyPropertyChange( NavigationBarPropertyIds propId, PropChangeInfo trigger ) 
        {
            switch ( propId ) 
            {
                case NavigationBarPropertyIds.DisplayText:
                case NavigationBarPropertyIds.Settings:
				case NavigationBarPropertyIds.Text:
					OnTextRelatedPropertyChanged( propId == NavigationBarPropertyIds.Text 
						|| propId == NavigationBarPropertyIds.DisplayText );
                    break;				
            }

			base.NotifyPropChange( propId, trigger );			
		}

		private void OnTextRelatedPropertyChanged( bool verifyAgainstPathSeparator )
		{
			UltraNavigationBar navBar = this.NavigationBar;

			if ( verifyAgainstPathSeparator && null != navBar )
				VerifyTextAgainstPathSeparator( navBar );

			versionNumbers.DirtyTextSizeVersions( );				

			if ( null != navBar && this.IsSelected )
				navBar.Metrics.DirtyNavigationPathFullyVisible();
		}

        #endregion // NotifyPropertyChange

        #region OnDispose

        protected override void OnDispose( )
        {
			if ( null != this.settings )
			{
				this.settings.Dispose( );
				this.settings = null;
			}

			if ( null != this.locations )
			{
				this.locations.Dispose( );
				this.locations = null;
			}
            
            base.OnDispose();
        }

        #endregion // OnDispose

        #region GetFullPath

        /// <summary>
        /// Builds the complete path.
        /// </summary>
		/// <param name="format">Determines the format of the path.</param>
        /// <returns>A path that represents the entire path to the current location (including the current or specified location), 
        /// separated by the specified path separator.</returns>
        /// <seealso cref="IncludeTextInFullPath"/>
		/// <seealso cref="UltraNavigationBar.GetLocationFromFullPath"/>
		public string GetFullPath( FullPathFormat format )
        {
            StringBuilder path = new StringBuilder( );

            this.GetFullPathHelper( path, true, FullPathFormat.AllAncestors == format );

            return path.ToString( );
        }

        #endregion // GetFullPath

        #region GetFullPathHelper

        private bool GetFullPathHelper( StringBuilder sb, bool terminalLocation, bool includeAllAncestors )
        {
            if ( ! includeAllAncestors && ! terminalLocation && ! this.IncludeTextInFullPathResolved )
                return false;

            UltraNavigationBar navBar = this.NavigationBar;
            string pathSeparator = terminalLocation
				? string.Empty
                : ( null != navBar ? navBar.PathSeparator : "\\" );

            string text = this.TextResolved;
            string separatedPath = text.Length > 0
                ? string.Format("{0}{1}", text, pathSeparator)
                : string.Empty;
			
			if ( separatedPath.Length > 0 )
                sb.Insert( 0, separatedPath );

            UltraNavigationBarLocation parent = this.Parent;
            return null != parent && parent.GetFullPathHelper( sb, false, includeAllAncestors );
        }

        #endregion // GetFullPathHelper

		#region TextEquals

		internal bool TextEquals( string text )
		{					
			return this == this.LocationFromText( text, false );
		}

		#endregion // TextEquals

		#region LocationFromText

		internal UltraNavigationBarLocation LocationFromText( string text, bool recursive )
		{			
			return this.LocationFromText( text, recursive, true );
		}
		
        private UltraNavigationBarLocation LocationFromText( string text, bool recursive, bool ignoreCase )
        {
			StringComparison stringComparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;

			string[] comparisonStrings = this.ComparisonStrings;
			
			if ( DoAnyStringsMatch( text, comparisonStrings, stringComparison ) )
				return this;
			            
			if ( this.IncludeTextInFullPathResolved )
                return null;

            UltraNavigationBarLocation selectedLocation = null;
            if ( recursive && this.HasLocations )
            {
                NavigationBarLocationsCollection locations = this.Locations;
				for ( int count = locations.Count, i = 0; i < count; i++ )
                {
					UltraNavigationBarLocation childLocation = locations[i];
                    selectedLocation = childLocation.LocationFromText( text, true, ignoreCase );
                    if ( null != selectedLocation )
                        break;
                }
            }

            return selectedLocation;
        }

		#endregion // LocationFromText

		#region DoAnyStringsMatch

		private static bool DoAnyStringsMatch( string text, string[] comparisonStrings, StringComparison stringComparison )
		{
			for ( int i = 0; i < comparisonStrings.Length; i++ )
			{
				string comparisonString = comparisonStrings[i];
				if ( string.Equals( text, comparisonString, stringComparison ) )
					return true;
			}

			return false;
		}

		#endregion // DoAnyStringsMatch

        #region GetButtonSize

		internal Size GetButtonSize( out int textButtonWidth, out int dropDownButtonWidth )
		{
			bool isTextFullyVisible = true;
			return this.GetButtonSize( out textButtonWidth, out dropDownButtonWidth, out isTextFullyVisible );
		}

        internal Size GetButtonSize(out int textButtonWidth, 
			out int dropDownButtonWidth, out bool isTextFullyVisible )
        {
			textButtonWidth = dropDownButtonWidth = 0;
			isTextFullyVisible = false;

            UltraNavigationBar navBar = this.NavigationBar;
            if ( null == navBar )
                return System.Drawing.Size.Empty;

			bool hasTextButton, hasText, hasImage;
			this.GetTextButtonInfo( out hasTextButton, out hasText, out hasImage );

			int versionNumber = this.versionNumbers.ButtonTextSizeVersion;
			int navBarVersion = navBar.versionManager.LocationTextSizeVersion;

			bool recalcText = this.cachedButtonTextSize.IsEmpty || versionNumber != navBarVersion;

			if ( recalcText )
			{
				this.versionNumbers.SyncButtonTextSizeVersion( navBarVersion );
				this.cachedButtonTextSize = navBar.Metrics.GetLocationButtonTextSize( this );
			}
			
			// Text button size.
			//
			Margins buttonTextPadding = NavigationBarMetrics.LocationButtonTextPadding;
			Size tbSize = new Size( this.cachedButtonTextSize.Width + buttonTextPadding.Width, 
				this.cachedButtonTextSize.Height + buttonTextPadding.Height );

			// Image size.
			//
			Size imageSize = navBar.ImageSizeResolved;
			Margins imagePadding = NavigationBarMetrics.LocationButtonImagePadding;
			imageSize.Width += imagePadding.Width;
			imageSize.Height += imagePadding.Height;
			int imageWidthButtonPadding = hasImage ? imageSize.Width : 0;
			
			textButtonWidth = hasText ? tbSize.Width : 0;

			textButtonWidth += imageWidthButtonPadding;

			int maxtbw = this.MaximumTextButtonWidthResolved;
            textButtonWidth = Math.Min( textButtonWidth, maxtbw );
            isTextFullyVisible = 0 == maxtbw || ! ( tbSize.Width > maxtbw );

			dropDownButtonWidth = this.HasDropDownButton ? 11 : 0;

			// Add button borders to the width.
			//
			Size buttonBorders = NavigationBarMetrics.LocationButtonBorders;
			if ( textButtonWidth > 0 )
			{
				textButtonWidth = textButtonWidth + buttonBorders.Width;
				textButtonWidth = textButtonWidth - ( this.TextButtonDrawsOuterRightBorder ? 1 : 0 );
			}

			if ( dropDownButtonWidth > 0 )
				dropDownButtonWidth = dropDownButtonWidth + buttonBorders.Width;

			// Calculate the button size.
			//
            System.Drawing.Size retSize = Size.Empty;
			retSize.Width = textButtonWidth + dropDownButtonWidth;
			// Height is the max of image and text button heights plus the button border heights.
			//
            retSize.Height = Math.Max( imageSize.Height, tbSize.Height );
			retSize.Height += buttonBorders.Height;
            return retSize;
        }

        #endregion // GetButtonSize

        #region GetListItemSize

		internal System.Drawing.Size GetListItemSize( )
		{
			int i;
			return this.GetListItemSize( out i );
		}

        internal System.Drawing.Size GetListItemSize( out int textAreaWidth )
        {
			textAreaWidth = 0;

            UltraNavigationBar navBar = this.NavigationBar;
            if ( null == navBar )
                return System.Drawing.Size.Empty;

			int versionNumber = this.versionNumbers.ListItemTextSizeVersion;
			int navBarVersion = navBar.versionManager.LocationTextSizeVersion;

			bool recalcText = this.cachedListItemTextSize.IsEmpty || versionNumber != navBarVersion;

			if ( recalcText )
			{
				this.versionNumbers.SyncListItemTextSizeVersion( navBarVersion );
				this.cachedListItemTextSize = navBar.Metrics.GetLocationListItemTextSize( this );
			}

			// List item text size.
			//
			Margins liTextPadding = NavigationBarMetrics.LocationListItemTextPadding;
			Size liTextSize = new Size( this.cachedListItemTextSize.Width + liTextPadding.Width, 
				this.cachedListItemTextSize.Height + liTextPadding.Height );

			textAreaWidth = cachedListItemTextSize.Width;

			// Image size.
			//
			Size imageSize = navBar.ImageSizeResolved;
			Margins imagePadding = NavigationBarMetrics.LocationListItemImagePadding;
			imageSize.Width += imagePadding.Width;
			imageSize.Height += imagePadding.Height;

			// Calculate the list item size.
			//
			Margins buttonBorders = NavigationBarMetrics.LocationListItemBorders;
			int spacingBetweenImageAndText = 2;
			Size retSize = Size.Empty;
			retSize.Width = liTextSize.Width + imageSize.Width + spacingBetweenImageAndText;
			retSize.Height = Math.Max( imageSize.Height, liTextSize.Height );
			retSize.Height += buttonBorders.Height;
			return retSize;
        }

        #endregion // GetListItemSize

        #region ShouldSerialize
		
		/// <summary>
		/// Returns true if any properties need to be serialized.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize( )
		{
			return 
				ShouldSerializeDisplayText( )
				|| ShouldSerializeIncludeTextInFullPath( )
				|| ShouldSerializeKey()
				|| ShouldSerializeLocations()
				|| ShouldSerializeSettings()
                || ShouldSerializeTag()
                || ShouldSerializeText()
				|| ShouldSerializeToolTipText()
				|| ShouldSerializeVisible();
		}
		#endregion
		
		#region Reset

		/// <summary>
		/// Resets the location instance to factory defaults.
		/// </summary>
		public void Reset( )
		{
			this.ResetDisplayText( );
			this.ResetIncludeTextInFullPath( );
			this.ResetKey();
			this.ResetLocations( );
			this.ResetSettings( );
			base.ResetTag();
			this.ResetText( );
			this.ResetToolTipText( );
			this.ResetVisible();
		}
		#endregion

		#region DisplayToolTip

		internal void DisplayToolTip( LocationElementKind elementKind, 
			bool isFullyVisible, Point screenLocation )
		{
			UltraNavigationBar navBar = this.NavigationBar;
			if ( null == navBar )
				return;

			string toolTip = string.Empty;

			switch ( elementKind )
			{
				case LocationElementKind.DropDownButton:
				{
					toolTip = ! this.HasTextButton
						? ( this.HasToolTipText ? this.ToolTipText : this.DisplayTextResolved )
						: string.Empty;
				}
					break;

				case LocationElementKind.TextButton:
				case LocationElementKind.ListItem:
				{
					toolTip = this.HasToolTipText
						? this.ToolTipText
						: ( ! isFullyVisible
						? this.DisplayTextResolved
						: string.Empty );
				}
					break;
			}

			LocationToolTipDisplayingEventArgs args = new LocationToolTipDisplayingEventArgs( toolTip, 
				screenLocation, this, elementKind, isFullyVisible );

			navBar.EventManager.FireEvent( UltraNavigationBarEventIds.LocationToolTipDisplaying, args );

			toolTip = args.Cancel ? string.Empty : args.ToolTipText;
			screenLocation = args.ScreenLocation;

			if ( toolTip.Length > 0 )
				navBar.DisplayToolTip( toolTip, screenLocation );
		}

		#endregion // DisplayToolTip

		#region VerifyTextAgainstPathSeparator

		internal void VerifyTextAgainstPathSeparator( UltraNavigationBar navigationBar )
		{
			if ( null == navigationBar )
				return;

			string pathSeparator = navigationBar.PathSeparator;

			string[] values = this.ComparisonStrings;
			for ( int i = 0; i < values.Length; i++ )
			{
				string value = values[i];

				if ( null == value || 0 == value.Length )
					continue;

				int startIndex = 0;
				if ( this.CanStartWithNetworkPrefix && value.StartsWith( "\\\\" ) )
					startIndex += "\\\\".Length;

				if ( value.IndexOf( pathSeparator, startIndex ) >= 0 )
					throw new Exception( SR.GetString( "UltraNavigationBar_Exception_LocationTextCannotContainSeparator" ) );
			}
		}

		#endregion // VerifyTextAgainstPathSeparator

        #endregion // Internal Methods

		#region ISerializable Members

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeDisplayText( ) )
				Utils.SerializeProperty( info, "DisplayText", this.DisplayText );

			if ( this.ShouldSerializeIncludeTextInFullPath( ) )
				Utils.SerializeProperty( info, "IncludeTextInFullPath", this.IncludeTextInFullPath );

			if ( this.ShouldSerializeKey( ) )
				Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeLocations( ) )
				Utils.SerializeProperty( info, "Locations", this.Locations );

			if ( this.ShouldSerializeSettings( ) )
				Utils.SerializeProperty( info, "Settings", this.Settings );

			if ( base.ShouldSerializeTag( ) )
				base.SerializeTag( info );

			if ( this.ShouldSerializeText( ) )
				Utils.SerializeProperty( info, "Text", this.Text );

			if ( this.ShouldSerializeToolTipText( ) )
				Utils.SerializeProperty( info, "ToolTipText", this.ToolTipText );

			if ( this.ShouldSerializeVisible( ) )
				Utils.SerializeProperty( info, "Visible", this.Visible );
		}

		#endregion // ISerializable Members

		#region ISubObjectOwner Members

		UltraNavigationBar ISubObjectOwner.Control
		{
			get { return this.NavigationBar; }
		}

		void ISubObjectOwner.DirtyLocationTextButtonMetrics( )
		{
			this.versionNumbers.DirtyButtonTextSizeVersion( );
		}

		#endregion // ISubObjectOwner Members
	
        #region UltraNavigationBarLocationTypeConverter class

        /// <summary>
        /// Type converter that supplies an instance descriptor used when the location
        /// is persisted in code.
        /// </summary>
        public sealed class UltraNavigationBarLocationTypeConverter : TypeConverter
        {
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType)
            {
                if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
                    return true;

                return base.CanConvertTo (context, destinationType);
            }

            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException("destinationType");

                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                    value is UltraNavigationBarLocation)
                {
                    System.Reflection.ConstructorInfo ci = value.GetType().GetConstructor(new Type[]{});

                    if (ci != null)
                        return new InstanceDescriptor(ci, new object[0], false);
                }

                return base.ConvertTo (context, culture, value, destinationType);    
            }
        }

        #endregion // UltraNavigationBarLocationTypeConverter class

		#region VersionNumberManager Class

		internal class VersionNumberManager
		{
			#region Constants

			private const int dirtyNumber = 0;

			#endregion // Constants
			
			#region Member vars

			private int buttonTextSizeVersion;

			private int listItemTextSizeVersion;

			private int parentCollectionVersion;

			#endregion // Member vars

			#region Methods

			#region DirtyButtonTextSizeVersion

			internal void DirtyButtonTextSizeVersion( )
			{
				this.buttonTextSizeVersion = UltraNavigationBarLocation.VersionNumberManager.dirtyNumber;
			}

			#endregion // DirtyButtonTextSizeVersion

			#region DirtyListItemTextSizeVersion

			internal void DirtyListItemTextSizeVersion( )
			{
				this.listItemTextSizeVersion = UltraNavigationBarLocation.VersionNumberManager.dirtyNumber;
			}

			#endregion // DirtyListItemTextSizeVersion

			#region DirtyParentCollectionVersion

			internal void DirtyParentCollectionVersion( )
			{
				this.parentCollectionVersion = UltraNavigationBarLocation.VersionNumberManager.dirtyNumber;
			}

			#endregion // DirtyParentCollectionVersion

			#region DirtyTextSizeVersions

			internal void DirtyTextSizeVersions( )
			{
				DirtyButtonTextSizeVersion( );
				DirtyListItemTextSizeVersion( );
			}

			#endregion // DirtyTextSizeVersions

			#region SyncButtonTextSizeVersion

			internal void SyncButtonTextSizeVersion( int value )
			{
				this.buttonTextSizeVersion = value;
			}

			#endregion // SyncButtonTextSizeVersion

			#region SyncListItemTextSizeVersion

			internal void SyncListItemTextSizeVersion( int value )
			{
				this.listItemTextSizeVersion = value;
			}

			#endregion // SyncListItemTextSizeVersion
			
			#region SyncParentCollectionVersion

			internal void SyncParentCollectionVersion( int value )
			{
				this.parentCollectionVersion = value;
			}

			#endregion // SyncParentCollectionVersion

			#endregion // Methods

			#region Properties

			#region ButtonTextSizeVersion

			internal int ButtonTextSizeVersion
			{
				get { return this.buttonTextSizeVersion; }
			}

			#endregion // ButtonTextSizeVersion
			
			#region ListItemTextSizeVersion

			internal int ListItemTextSizeVersion
			{
				get { return this.listItemTextSizeVersion; }
			}

			#endregion // ListItemTextSizeVersion

			#region ParentCollectionVersion

			internal int ParentCollectionVersion
			{
				get { return this.parentCollectionVersion; }
			}

			#endregion // ParentCollectionVersion

			#endregion // Properties
		}

		#endregion // VersionNumberManager Class
	}

    #endregion // UltraNavigationBarLocation Class
}
