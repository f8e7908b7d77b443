using System;
using System.ComponentModel;
using Infragistics.Win;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Provides settings of <see cref="UltraNavigationBarLocation"/> objects.
	/// </summary>
	[Serializable]
	[ LocalizedDescription("UltraNavigationBarLocationSettings_ClassDescription") ]
	[ TypeConverter( typeof(ExpandableObjectConverter) ) ]
	public class UltraNavigationBarLocationSettings : UltraNavigationBarButtonAppearances, ISerializable
	{
		#region appearance indices

		private const int ACTIVEAPPEARANCE_INDEX				=  0;
		private const int SELECTEDAPPEARANCE_INDEX				=  1;
		private const int LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX	=  2;

		//count of appearance properties introduced by this class
		private const int MY_APPEARANCE_PROPERTY_COUNT			=  3; 
		#endregion //appearance indices

		#region Defaults
		internal const int defaultMaximumDropDownItems = -1;
		#endregion //Defaults

		#region Private vars
		private int maximumTextButtonWidth;
		private int maximumDropDownItems = UltraNavigationBarLocationSettings.defaultMaximumDropDownItems;
		private TextButtonDisplayStyle textButtonDisplayStyle;
		private DropDownButtonVisible dropDownButtonVisible;
		#endregion //Private vars

		internal UltraNavigationBarLocationSettings( ISubObjectOwner owner ) : base( owner ) {}

		#region Appearance Properties

		/// <summary>
		/// Gets or sets the appearance object that can be used to control the appearance of the button that displays the name of this location when this location is the active one.
		/// </summary>
		/// <remarks>
		/// <p class="body">The button that holds the name of this location is displayed over the many other visible parts of the location that form the descriptive area of the location.By
		/// using this property you can control the appearance of that button when that location is the active one.Change notifications are sent from this type in order to support notification-based
		/// features, like for instance using this type in <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/> and bind many properties at the same time.</p>
		/// <seealso cref="SelectedAppearance"/> <seealso cref="LocationsDropDownListAppearance"/>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_ActiveAppearance") ]
		public AppearanceBase ActiveAppearance
		{
			get
			{
				int _offset = base.AppearancePropertyCount;
				return this.GetAppearance( _offset + ACTIVEAPPEARANCE_INDEX );
			}
			set
			{
				int _offset = base.AppearancePropertyCount;
				if( this.SetAppearance(_offset + ACTIVEAPPEARANCE_INDEX, value) )
					this.NotifyPropChange( NavigationBarPropertyIds.ActiveAppearance  );
			}
		}				

				
		/// <summary>
		/// Gets a value indicating whether this object provides a non-default Appearance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActiveAppearance
		{
			get
			{
				int _offset = base.AppearancePropertyCount;
				return this.GetHasAppearance( _offset + UltraNavigationBarLocationSettings.ACTIVEAPPEARANCE_INDEX );
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize the Appearance property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeActiveAppearance()
		{
			int _offset = base.AppearancePropertyCount;
			return this.GetShouldSerializeAppearance( _offset + UltraNavigationBarLocationSettings.ACTIVEAPPEARANCE_INDEX );
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetActiveAppearance()
		{
			int _offset = base.AppearancePropertyCount;
			this.ResetAppearance( _offset + UltraNavigationBarLocationSettings.ACTIVEAPPEARANCE_INDEX );
		}				

		/// <summary>
		/// Gets or sets the appearance object that can be used to control the appearance of the
		/// button that displays the name of this location when this location is selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///		The button that holds the name of this location is displayed over the many other visible parts of the location
		///		that form the descriptive area of the location.By using this property you can control the appearance of that
		///		button when that location is selected.Change notifications are sent from this type in order to support
		///		notification-based features, like for instance using this type in <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
		///		and bind many properties at the same time.
		///	</p>
		/// <seealso cref="ActiveAppearance"/> <seealso cref="LocationsDropDownListAppearance"/>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_SelectedAppearance") ]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				int _offset = base.AppearancePropertyCount;
				return this.GetAppearance( _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX );
			}
			set
			{
				int _offset = base.AppearancePropertyCount;
				if( this.SetAppearance(_offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX, value) )
					this.NotifyPropChange( NavigationBarPropertyIds.SelectedAppearance );
			}
		}				

		/// <summary>
		/// Gets a value indicating whether this object provides a non-default Appearance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppearance
		{
			get
			{
				int _offset = base.AppearancePropertyCount;
				return this.GetHasAppearance( _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX );
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize the Appearance property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeSelectedAppearance()
		{
			int _offset = base.AppearancePropertyCount;
			return this.GetShouldSerializeAppearance( _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX );
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetSelectedAppearance()
		{
			int _offset = base.AppearancePropertyCount;
			this.ResetAppearance( _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX );
		}	

		/// <summary>
		/// Gets or sets the appearance object that can be used to control the appearance
		/// of the button that displays the name of this location in the locations drop down list.
		/// </summary>
		/// <remarks>
		/// <p class="body">The button that holds the name of this location is displayed over the many other visible parts of the location that form the descriptive
		/// area of the location.By using this property you can control the appearance of that button when this location is selected in the locations drop down
		/// list.Change notifications are sent from this type in order to support notification-based features, like for instance using this type in <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/>
		/// and bind many properties at the same time.</p>
		/// <seealso cref="ActiveAppearance"/> <seealso cref="SelectedAppearance"/>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_LocationsDropDownListAppearance") ]
		public AppearanceBase LocationsDropDownListAppearance
		{
			get
			{
				int _offset = base.AppearancePropertyCount;
				return this.GetAppearance( _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX );
			}
			set
			{
				int _offset = base.AppearancePropertyCount;
				if( this.SetAppearance(_offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX, value) )
					this.NotifyPropChange( NavigationBarPropertyIds.LocationsDropDownListAppearance );
			}
		}				

		/// <summary>
		/// Gets a value indicating whether this object provides a non-default Appearance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasLocationsDropDownListAppearance
		{
			get
			{
				int _offset = base.AppearancePropertyCount;
				return this.GetHasAppearance( _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX );
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize the Appearance property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeLocationsDropDownListAppearance()
		{
			int _offset = base.AppearancePropertyCount;
			return this.GetShouldSerializeAppearance( _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX );
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetLocationsDropDownListAppearance()
		{
			int _offset = base.AppearancePropertyCount;
			this.ResetAppearance( _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX );
		}				
		#endregion //Appearance Properties
		
		#region AppearancePropertyCount

		/// <summary>
		/// Returns the number of appearance properties.
		/// </summary>
		protected internal override int AppearancePropertyCount
		{
			get
			{
				return base.AppearancePropertyCount + UltraNavigationBarLocationSettings.MY_APPEARANCE_PROPERTY_COUNT;
			}
		}
		#endregion //AppearancePropertyCount

		#region MaximumTextButtonWidth
		
		/// <summary>
		/// Gets or sets the value that can be used to constrain the width of the text buttons.
		/// </summary>
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_MaximumTextButtonWidth") ]
		[ LocalizedCategory("LC_Behavior") ]
		public int MaximumTextButtonWidth
		{
			get
			{
				return this.maximumTextButtonWidth;
			}
			set
			{
				if( value != this.maximumTextButtonWidth )
				{
					if( value < 0 )
						throw new ArgumentOutOfRangeException();

					this.maximumTextButtonWidth = value;

	                this.Owner.DirtyLocationTextButtonMetrics();

					this.NotifyPropChange( NavigationBarPropertyIds.MaximumTextButtonWidth );
				}
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize this property.This property is not meant to be used directly in code.
		/// Use the corresponding base property if you need to find out its value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMaximumTextButtonWidth()
		{
			return this.maximumTextButtonWidth > 0;
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMaximumTextButtonWidth()
		{
			this.MaximumTextButtonWidth = 0;
		}
		#endregion //MaximumTextButtonWidth      

		#region MaximumDropDownItems
		
		/// <summary>
		/// Gets or sets the maximum number of drop down items to be displayed in the drop down list.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">MaximumDropDownItems cannot be less than -1.</exception>
		/// <remarks>
		/// <p class="body">
		///		Because a drop down list is displayed anchored from the drop down button, as the drop down button is near the edge
		///		of the screen, the number of items that will be displayed in the drop down list are based on the location of the drop down button.
		///		If you would like to control the number of items displayed, set this property to a positive value.
		///		The scroll buttons will also be added if necessary.
		/// </p>
		/// </remarks>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_MaximumDropDownItems") ]
		public int MaximumDropDownItems
		{
			get
			{
				return this.maximumDropDownItems;
			}
			set
			{
				if( value != this.maximumDropDownItems )
				{
					if( value < -1 )
						throw new ArgumentOutOfRangeException("value", SR.GetString("UltraNavigationBarLocationSettings_Exception_MaximumDropDownItems") );

					this.maximumDropDownItems = value;

					this.NotifyPropChange( NavigationBarPropertyIds.MaximumDropDownItems );
				}
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize this property.This property is not meant to be used directly in code.
		/// Use the corresponding base property if you need to find out its value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMaximumDropDownItems()
		{
			return this.maximumDropDownItems > UltraNavigationBarLocationSettings.defaultMaximumDropDownItems;
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMaximumDropDownItems()
		{
			this.MaximumDropDownItems = UltraNavigationBarLocationSettings.defaultMaximumDropDownItems;
		}
		#endregion //MaximumDropDownItems
		
		#region TextButtonDisplayStyle

		/// <summary>
		/// Gets or sets a value that determines the display style of the button that holds the text of this location.
		/// </summary>
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_TextButtonDisplayStyle") ]
		[ LocalizedCategory("LC_Behavior") ] 
		public TextButtonDisplayStyle TextButtonDisplayStyle
		{
			get { return this.textButtonDisplayStyle; }
			set
			{
				if( value != this.textButtonDisplayStyle )
				{
					this.textButtonDisplayStyle = value;
					this.NotifyPropChange( NavigationBarPropertyIds.TextButtonDisplayStyle );
				}
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize this property.This property is not meant to be used directly in code.
		/// Use the corresponding base property if you need to find out its value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeTextButtonDisplayStyle()
		{
			return this.textButtonDisplayStyle != TextButtonDisplayStyle.Default;
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetTextButtonDisplayStyle()
		{
			this.TextButtonDisplayStyle = TextButtonDisplayStyle.Default;
		}
		#endregion //TextButtonDisplayStyle      

		#region DropDownButtonVisible

		/// <summary>
		/// Gets or sets a value that determines the visibility of drop down buttons that drop location or root location's drop down list.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Drop down buttons might be displayed depending on the values of this property, header configuration of 
		/// a location and the value of the <see cref="ScrollArrowDisplayStyles"/> property.
		/// </p>
		/// <seealso cref="ScrollArrowDisplayStyles"/> <seealso cref="UltraNavigationBar.ScrollArrowDisplayStyles"/>
		/// </remarks>
		[ LocalizedDescription("UltraNavigationBarLocationSettings_P_DropDownButtonVisible") ]
		[ LocalizedCategory("LC_Behavior") ]
		public DropDownButtonVisible DropDownButtonVisible
		{
			get
			{
				if( this.Owner as UltraNavigationBarRootLocation != null	)
					return DropDownButtonVisible.Always;
				
				return this.dropDownButtonVisible;
			}
			set
			{
				if( value != this.dropDownButtonVisible )
				{
					if( this.Owner as UltraNavigationBarRootLocation != null	&&
						value != DropDownButtonVisible.Always )
						throw new NotSupportedException(SR.GetString("UltraNavigationBarRootLocation_Exception_CannotSetDropDownButtonVisible"));

					this.dropDownButtonVisible = value;
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownButtonVisible );
				}
			}
		}
		/// <summary>
		/// Used internally by designers to determine who to serialize this property.This property is not meant to be used directly in code.
		/// Use the corresponding base property if you need to find out its value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeDropDownButtonVisible()
		{
			return this.dropDownButtonVisible != DropDownButtonVisible.Default;
		}
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDropDownButtonVisible()
		{
			this.DropDownButtonVisible = DropDownButtonVisible.Default;
		}
		#endregion //DropDownButtonVisible      

		#region Base overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Handles changes to the appearance objects.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(  PropChangeInfo propChange )
		{
			base.OnSubObjectPropChanged( propChange );

			NavigationBarPropertyIds propId = NavigationBarPropertyIds.Undefined;

			//these offsets take into account the number of appearances that the base class introduces
			int _offset = base.AppearancePropertyCount;
			int activeAppearanceOffset = _offset + UltraNavigationBarLocationSettings.ACTIVEAPPEARANCE_INDEX;
			int selectedAppearanceOffset = _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX;
			int listAppearanceOffset = _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;

			if( this.appearanceHolder != null )
			{
				if( this.appearanceHolder[activeAppearanceOffset] != null	&& 
					propChange.Source == this.appearanceHolder[activeAppearanceOffset].RootAppearance )
					propId = NavigationBarPropertyIds.ActiveAppearance;

				else if( this.appearanceHolder[selectedAppearanceOffset] != null	&& 
					propChange.Source == this.appearanceHolder[selectedAppearanceOffset].RootAppearance )
					propId = NavigationBarPropertyIds.SelectedAppearance;

				else if( this.appearanceHolder[listAppearanceOffset] != null	&& 
					propChange.Source == this.appearanceHolder[listAppearanceOffset].RootAppearance )
					propId = NavigationBarPropertyIds.LocationsDropDownListAppearance;
			}

			if( propId !=  NavigationBarPropertyIds.Undefined )
				this.NotifyPropChange( propId, propChange );
		}

		#endregion //OnSubObjectPropChanged

		#region OnDispose
		/// <summary>
		/// Invoked when the object is about to be disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}
		#endregion //OnDispose

		#region Reset
		
		/// <summary>
		/// Resets all of the properties on this object to their default values.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetHelper();
			this.ResetActiveAppearance();
			this.ResetSelectedAppearance();
			this.ResetLocationsDropDownListAppearance();
			this.ResetMaximumDropDownItems();
			this.ResetMaximumTextButtonWidth();
			this.ResetTag();
			this.ResetDropDownButtonVisible();
			this.ResetTextButtonDisplayStyle();
		}
		#endregion //Reset			

		#region ShouldSerialize
		/// <summary>
		/// Indicates whether any properties on this object are dirty.
		/// </summary>
		/// <returns>A boolean indicating whether properties are dirty.</returns>
		public virtual bool ShouldSerialize()
		{
			return  ShouldSerializeHelper() ||

					//appearance properties
					this.ShouldSerializeActiveAppearance()				||
					this.ShouldSerializeSelectedAppearance()			||
					this.ShouldSerializeLocationsDropDownListAppearance()	||

					this.ShouldSerializeMaximumDropDownItems()	||
					this.ShouldSerializeMaximumTextButtonWidth()||
					this.ShouldSerializeDropDownButtonVisible() ||
					this.ShouldSerializeTextButtonDisplayStyle()||
					this.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize

		#region GetObjectData
		/// <summary>
		/// Implements <see cref="ISerializable"/> interface.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			//these offsets take into account the number of appearances that the base class introduces
			int _offset = base.AppearancePropertyCount;
			int activeAppearanceOffset = _offset + UltraNavigationBarLocationSettings.ACTIVEAPPEARANCE_INDEX;
			int selectedAppearanceOffset = _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX;
			int listAppearanceOffset = _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;

			if( this.ShouldSerializeActiveAppearance() )
				Utils.SerializeProperty( info, "ActiveAppearance", this.appearanceHolder[activeAppearanceOffset] );
			
			if( this.ShouldSerializeSelectedAppearance() )
				Utils.SerializeProperty( info, "SelectedAppearance", this.appearanceHolder[selectedAppearanceOffset] );
			
			if( this.ShouldSerializeLocationsDropDownListAppearance() )
				Utils.SerializeProperty( info, "LocationsDropDownListAppearance", this.appearanceHolder[listAppearanceOffset] );
			
			if( this.ShouldSerializeMaximumTextButtonWidth() )
				Utils.SerializeProperty( info, "MaximumTextButtonWidth", this.MaximumTextButtonWidth );

			if( this.ShouldSerializeMaximumDropDownItems() )
				Utils.SerializeProperty( info, "MaximumDropDownItems", this.MaximumDropDownItems );

			if( this.ShouldSerializeTextButtonDisplayStyle() )
				Utils.SerializeProperty( info, "TextButtonDisplayStyle", this.TextButtonDisplayStyle );
			
			if( this.ShouldSerializeDropDownButtonVisible() )
				Utils.SerializeProperty( info, "DropDownButtonVisible", this.DropDownButtonVisible );

			this.SerializeTag( info );
		}
		#endregion //GetObjectData
		#endregion // Base overrides

		#region Constructor

		/// <summary>
		/// ISerializable constructor.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected UltraNavigationBarLocationSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			int appearanceCount = this.AppearancePropertyCount;

			//these offsets take into account the number of appearances that the base class introduces
			int _offset = base.AppearancePropertyCount;
			int activeAppearanceOffset = _offset + UltraNavigationBarLocationSettings.ACTIVEAPPEARANCE_INDEX;
			int selectedAppearanceOffset = _offset + UltraNavigationBarLocationSettings.SELECTEDAPPEARANCE_INDEX;
			int listAppearanceOffset = _offset + UltraNavigationBarLocationSettings.LOCATIONSDROPDOWNLISTAPPEARANCE_INDEX;

			foreach (SerializationEntry e in info)
			{
				// value based on property name
				switch( e.Name )
				{
					case "ActiveAppearance":
						// intialize appearance holder if needed
						this.CreateAppearanceHolderArray(appearanceCount);
						this.appearanceHolder[activeAppearanceOffset]				= (AppearanceHolder)Utils.DeserializeProperty( e, typeof(AppearanceHolder), null );
						break;

					case "SelectedAppearance":
						// intialize appearance holder if needed
						this.CreateAppearanceHolderArray(appearanceCount);
						this.appearanceHolder[selectedAppearanceOffset]				= (AppearanceHolder)Utils.DeserializeProperty( e, typeof(AppearanceHolder), null );
						break;
					case "LocationsDropDownListAppearance":
						// intialize appearance holder if needed
						this.CreateAppearanceHolderArray(appearanceCount);
						this.appearanceHolder[listAppearanceOffset]					= (AppearanceHolder)Utils.DeserializeProperty( e, typeof(AppearanceHolder), null );
						break;
					case "MaximumTextButtonWidth":
						this.maximumTextButtonWidth									= (int)Utils.DeserializeProperty( e, typeof(int), this.maximumTextButtonWidth );
						break;
					case "MaximumDropDownItems":
						this.maximumDropDownItems									= (int)Utils.DeserializeProperty( e, typeof(int), this.maximumDropDownItems );
						break;
					case "TextButtonDisplayStyle":
						this.textButtonDisplayStyle									= (TextButtonDisplayStyle)Utils.DeserializeProperty( e, typeof(TextButtonDisplayStyle), this.textButtonDisplayStyle );
						break;
					case "DropDownButtonVisible":
						this.dropDownButtonVisible									= (DropDownButtonVisible)Utils.DeserializeProperty( e, typeof(DropDownButtonVisible), this.dropDownButtonVisible );
						break;
					case "Tag":
						this.DeserializeTag( e );
						break;
				}
			}
		}
		#endregion //Constructor
	}
}
