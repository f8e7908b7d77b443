#region Using directives
using System;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
#endregion // Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An object that encapsulates the visual appearance of buttons used in the Ultra NavigationBar
	/// </summary>
	/// <seealso cref="ButtonSettings"/>
	/// <seealso cref="ButtonsPanelSettings"/>
	/// <seealso cref="UltraNavigationBarGroupCollapsedSettings"/>
	/// <seealso cref="UltraNavigationBarGroupExpandedSettings"/>
	/// <seealso cref="UltraNavigationBarOverflowButtonsSettings"/>
	/// <seealso cref="UltraNavigationBarViewCollapsedSettings"/>
	[Serializable]
    [ LocalizedDescriptionAttribute("UltraNavigationBarPreviousLocationsSettings_ClassDescription")]
    [ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter))]
    public class UltraNavigationBarPreviousLocationsSettings : ButtonAppearancesBase, ISerializable
    {
        #region Constructor
        /// <summary>
		/// Initializes a new <b>UltraNavigationBarPreviousLocationsSettings</b> instance.
		/// </summary>
		/// <param name="owner">Instance that will own the <see cref="AppearanceBase"/> objects in this collection.</param>
		internal UltraNavigationBarPreviousLocationsSettings( Infragistics.Win.Misc.UltraWinNavigationBar.ISubObjectOwner owner )
            :
            base( owner )
        {
        }
        #endregion //Constructor

        #region Base Class Overrides

        #region AppearancePropId

        internal override NavigationBarPropertyIds AppearancePropId
        {
            get
            {
                return NavigationBarPropertyIds.DropDownButtonAppearance;
            }
        } //AppearancePropId

        #endregion //AppearancePropId

        #region HotTrackAppearancePropId

        internal override NavigationBarPropertyIds HotTrackAppearancePropId
        {
            get
            {
                return NavigationBarPropertyIds.DropDownButtonHotTrackAppearance;
            }
        } //HotTrackAppearancePropId

        #endregion //HotTrackAppearancePropId

        #region PressedAppearancePropId

        internal override NavigationBarPropertyIds PressedAppearancePropId
        {
            get
            {
                return NavigationBarPropertyIds.DropDownButtonPressedAppearance;
            }
        } //PressedAppearancePropId

        #endregion //PressedAppearancePropId

        #endregion //Base Class Overrides

        #region DropDownButtonVisible
        internal const bool defaultDropDownButtonVisible = true;
        private DefaultableBoolean dropDownButtonVisible;

        /// <summary>
        /// Gets/sets visibility of the button that displays the list of previous locations.
        /// </summary>
        /// <value>Defaultable boolean that determines that visibility of the button that
        ///  displays the list of previous locations</value>
        /// <seealso cref="MaximumDropDownItems"/>
        /// <seealso cref="MaximumItems"/>
        [ LocalizedCategory("LC_PreviousLocations") ]
        [ LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonVisible") ]
        public DefaultableBoolean DropDownButtonVisible
        {
            get
            {
                return this.dropDownButtonVisible;
            }

            set
            {
                if (value != this.dropDownButtonVisible)
                {
                    this.dropDownButtonVisible = value;

                    this.NotifyPropChange(NavigationBarPropertyIds.DropDownButtonVisible);
                }
            }
        }

        /// <summary>
        /// Determines if the visibility needs to be serialized (used by Xml/Binary Serialization)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDropDownButtonVisible()
        {
            return this.dropDownButtonVisible != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.DropDownButtonVisible"/> property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownButtonVisible()
        {
            this.DropDownButtonVisible = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved visibility of the drop-down button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool DropDownButtonVisibleResolved
        {
            get
            {
                DefaultableBoolean value = this.DropDownButtonVisible;

                if ( value == DefaultableBoolean.True )
                    return true;

                else if ( value == DefaultableBoolean.False )
                    return false;

                else // DefaultableBoolean.Default
                    return true;
            }
        }
        #endregion //DropDownButtonVisible

        #region MaximumDropDownItems

        internal const int defaultMaximumDropDownItems = 14;
        private int maximumDropDownItems = defaultMaximumDropDownItems;

        /// <summary>
        /// Gets/sets maximum number of items to be displayed in drop-down list.
        /// </summary>
        /// <value>A whole number that specifies the number of items to display in drop-down list that displays the
        /// list of previous locations.</value>
        /// <remarks>
        /// <para class="body">If this property is 0, then there is no limit to the number of previous locations that can be listed by the dropdown.</para>
        /// <para class="body">If there are more than a specified maximum number of items then a scroll bar will be automatically added to the list that will allow the user to scroll through the entire list.</para>
        /// </remarks>
        /// <seealso cref="DropDownButtonVisible"/>
        /// <seealso cref="MaximumItems"/>
        [ LocalizedCategory("LC_PreviousLocations") ]
        [ LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_MaximumDropDownItems") ]
        public int MaximumDropDownItems
        {
            get
            {
                return this.maximumDropDownItems;
            }

            set
            {
                if (value != this.maximumDropDownItems)
                {
                    this.maximumDropDownItems = value;

                    this.NotifyPropChange(NavigationBarPropertyIds.MaximumDropDownItems);
                }
            }
        }

        /// <summary>
        /// Determines if the MaximumDropDownItems needs to be serialized (used by Xml/Binary Serialization)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMaximumDropDownItems()
        {
            return this.maximumDropDownItems != defaultMaximumDropDownItems;
        }

        /// <summary>
        /// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.MaximumDropDownItems"/> property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximumDropDownItems()
        {
            this.MaximumDropDownItems = defaultMaximumDropDownItems;
        }

		/// <summary>
		/// Returns true if the MaximumDropDownItems limits the number of drop-down items to display, otherwise it returns false
		/// </summary>
		internal bool MaximumDropDownItemsLimited
		{
			get { return this.MaximumDropDownItems != 0; }
		} 
        #endregion //MaximumDropDownItems

        #region MaximumItems

        internal const int defaultMaximumItems = 25;
        private int maximumItems = defaultMaximumItems;

        /// <summary>
        /// Gets/sets number of previous locations to be stored ("remembered").
        /// </summary>
        /// <value>A whole number that specifies the number of previous locations to be stored in PreviousLocations collection of navigation bar.</value>
        /// <remarks>
        /// <para class="body">This property is in addition to <see cref="MaximumDropDownItems"/> property. When <see cref="MaximumItems"/> property is different from 0 and <see cref="MaximumDropDownItems"/> property is set to 0 or to value greater than MaximumItems, then the dropdown will contain at most <see cref="MaximumItems"/> number of previous locations.</para>
        /// <para class="body">If this property is 0, then there is no limit to the number of previous locations that can be stored in PreviousLocations collection.</para>
        /// <para class="body">If there are more than the maximum number of items then a scroll bar will be automatically added to the list that will allow the user to scroll through the entire list.</para>
        /// </remarks>
        /// <seealso cref="DropDownButtonVisible"/>
        /// <seealso cref="MaximumDropDownItems"/>
        [ LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_MaximumItems") ]
        [ LocalizedCategory("LC_PreviousLocations") ]
        public int MaximumItems
        {
            get
            {
                return this.maximumItems;
            }

            set
            {
                if (value != this.maximumItems)
                {
                    this.maximumItems = value;

					UltraNavigationBar navigationBar = this.Control;
					NavigationBarPreviousLocationsCollection previousLocations = 
						navigationBar!=null ? navigationBar.PreviousLocations : null;
					if (previousLocations != null && 
						previousLocations.Count > 0)
					{
						previousLocations.VerifyCollectionSize();
					}

                    this.NotifyPropChange(NavigationBarPropertyIds.MaximumItems);
                }
            }
        }

        /// <summary>
        /// Determines if the MaximumItems needs to be serialized (used by Xml/Binary Serialization)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMaximumItems()
        {
            return this.maximumItems != defaultMaximumItems;
        }

        /// <summary>
        /// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.MaximumItems"/> property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximumItems()
        {
            this.MaximumItems = defaultMaximumItems;
        } 

		/// <summary>
		/// Returns true if the MaximumItems limits the number of previous locations to be stored, otherwise it returns false
		/// </summary>
		internal bool MaximumItemsLimited
		{
			get { return this.MaximumItems != 0; }
		} 
        #endregion //MaximumItems

        #region DropDownButtonAppearance

        /// <summary>
		/// Gets/sets the <see cref="AppearanceBase" /> object used to determine the appearance of the 
		/// button that displays the list of previous locations. 
		/// </summary>
		/// <value>
		/// An object that is used to resolve appearance settings of the button that displays the list of previous locations. 
		/// </value>
        /// <seealso cref="DropDownButtonHotTrackAppearance" />
		[LocalizedDescription( "UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonAppearance" )]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase DropDownButtonAppearance
		{
			get
			{
				return this.GetAppearance( BUTTON_APPEARANCE_INDEX );
			}
			set
			{
				bool dirty = this.SetAppearance( BUTTON_APPEARANCE_INDEX, value );

				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be persisted/serialized (used by Xml/Binary Serialization and by the designer to reset)
		/// </summary>
		/// <returns>True if the appearance needs to be serialized, otherwise False</returns>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDropDownButtonAppearance
		{
			get
			{
				return this.GetHasAppearance( BUTTON_APPEARANCE_INDEX );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be serialized (used by Xml/Binary Serialization)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonAppearance()
		{
			return this.GetShouldSerializeAppearance( BUTTON_APPEARANCE_INDEX );
		}

		/// <summary>
		/// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.DropDownButtonAppearance"/> property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAppearance()
		{
			this.ResetAppearance( BUTTON_APPEARANCE_INDEX );
		}

		#endregion // DropDownButtonAppearance

        #region DropDownButtonHotTrackAppearance

        /// <summary>
		/// Gets/sets the <see cref="AppearanceBase" /> object used to determine the appearance of the 
		/// button that displays the list of previous locations when the mouse is over the element. 
		/// </summary>
		/// <value>
		/// An object that is used to resolve appearance settings of the button that displays the list of previous locations when the mouse is over the element. 
		/// </value>
        /// <seealso cref="DropDownButtonAppearance" />
		[LocalizedDescription( "UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonHotTrackAppearance" )]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase DropDownButtonHotTrackAppearance
		{
			get
			{
				return this.GetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX );
			}
			set
			{
				bool dirty = this.SetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX, value );

				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be persisted/serialized (used by Xml/Binary Serialization and by the designer to reset)
		/// </summary>
		/// <returns>True if the appearance needs to be serialized, otherwise False</returns>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDropDownButtonHotTrackAppearance
		{
			get
			{
				return this.GetHasAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be serialized (used by Xml/Binary Serialization)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonHotTrackAppearance()
		{
			return this.GetShouldSerializeAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX );
		}

		/// <summary>
		/// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.DropDownButtonHotTrackAppearance"/> property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonHotTrackAppearance()
		{
			this.ResetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX );
		}

		#endregion // DropDownButtonHotTrackAppearance

        #region DropDownButtonPressedAppearance

		/// <summary>
		/// Gets/sets the <see cref="AppearanceBase" /> object used to determine the appearance of the 
		/// button that displays the list of previous locations when the user clicks on the element. 
		/// </summary>
		/// <value>
		/// An object that is used to resolve appearance settings of the button that displays the list of previous locations when the user clicks on the element. 
		/// </value>
        /// <seealso cref="DropDownButtonAppearance" />
		[LocalizedDescription( "UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonPressedAppearance" )]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase DropDownButtonPressedAppearance
		{
			get
			{
				return this.GetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX );
			}
			set
			{
				bool dirty = this.SetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX, value );

				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be persisted/serialized (used by Xml/Binary Serialization and by the designer to reset)
		/// </summary>
		/// <returns>True if the appearance needs to be serialized, otherwise False</returns>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDropDownButtonPressedAppearance
		{
			get
			{
				return this.GetHasAppearance( BUTTON_PRESSED_APPEARANCE_INDEX );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be serialized (used by Xml/Binary Serialization)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownButtonPressedAppearance()
		{
			return this.GetShouldSerializeAppearance( BUTTON_PRESSED_APPEARANCE_INDEX );
		}

		/// <summary>
		/// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.DropDownButtonPressedAppearance"/> property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonPressedAppearance()
		{
			this.ResetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX );
		}
        #endregion

		#region DropDownListAppearance

        private const int DROPDOWNLISTAPPEARANCE_INDEX = 0;

		private const int MY_APPEARANCE_PROPERTY_COUNT = 1;

		/// <summary>
		/// Gets/sets the <see cref="AppearanceBase" /> object used to determine the appearance 
		/// of the drop-down list displaying previous locations.
		/// </summary>
		[ LocalizedDescription( "UltraNavigationBarPreviousLocationsSettings_P_DropDownListAppearance" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase DropDownListAppearance
		{
			get
			{
				int index = base.AppearancePropertyCount;
				return this.GetAppearance( index );
			}
			set
			{
				int index = base.AppearancePropertyCount;

				bool dirty = this.SetAppearance( index, value );

				if ( dirty )
					this.NotifyPropChange( NavigationBarPropertyIds.DropDownListAppearance );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be persisted/serialized (used by Xml/Binary Serialization and by the designer to reset)
		/// </summary>
		/// <returns>True if the appearance needs to be serialized, otherwise False</returns>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDropDownListAppearance
		{
			get
			{
				int index = base.AppearancePropertyCount;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Determines if the Appearance needs to be serialized (used by Xml/Binary Serialization)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListAppearance()
		{
			int index = base.AppearancePropertyCount;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.DropDownListAppearance"/> property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAppearance()
		{
			int index = base.AppearancePropertyCount;
			this.ResetAppearance( index );
		}

		/// <summary>
		/// Returns the number of appearance properties. Each button has MY_APPEARANCE_PROPERTY_COUNT Appearance properties
		/// </summary>
		protected internal override int AppearancePropertyCount
		{
			get
			{
				return base.AppearancePropertyCount + MY_APPEARANCE_PROPERTY_COUNT;
			}
		}

		#endregion // DropDownListAppearance

        #region DropDownButtonToolTipText

        internal static readonly string defaultDropDownButtonToolTipText = SR.GetString("UltraNavigationBar_PreviousLocationsDropDownButtonToolTipText");
        private string dropDownButtonToolTipText = UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;

        /// <summary>
        /// Gets/sets tool tip for the drop-down button that displays previous locations.
        /// </summary>
        /// <value>Tool tip to display when mouse is over the drop-down button.</value>
        [ LocalizedDescription("UltraNavigationBarPreviousLocationsSettings_P_DropDownButtonToolTipText") ]
        [ LocalizedCategory( "LC_PreviousLocations" ) ]
        public string DropDownButtonToolTipText
        {
            get
            {
                return this.dropDownButtonToolTipText == null ? string.Empty : this.dropDownButtonToolTipText;
            }

            set
            {
                if (value != this.dropDownButtonToolTipText)
                {
                    this.dropDownButtonToolTipText = value;

                    this.NotifyPropChange(NavigationBarPropertyIds.DropDownButtonToolTipText);
                }
            }
        }

        /// <summary>
        /// Determines if the DropDownButtonToolTipText needs to be serialized (used by Xml/Binary Serialization)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeDropDownButtonToolTipText()
        {
            return this.dropDownButtonToolTipText != UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;
        }

        /// <summary>
        /// Called to reset the <see cref="UltraNavigationBarPreviousLocationsSettings.DropDownButtonToolTipText"/> property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownButtonToolTipText()
        {
            this.DropDownButtonToolTipText = UltraNavigationBarPreviousLocationsSettings.defaultDropDownButtonToolTipText;
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        /// <returns>True if tool tip text should be serialized.</returns>
        internal bool HasDropDownButtonToolTipText
        {
            get
            {
                return this.ShouldSerializeDropDownButtonToolTipText();
            }
        } 
        #endregion //DropDownButtonToolTipText

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property setting a child object of this instance has been modified.
		/// </summary>
		/// <param name="propChange">Describes the change that was made.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			base.OnSubObjectPropChanged( propChange );

			NavigationBarPropertyIds result = NavigationBarPropertyIds.Undefined;

            int appearanceIndex = base.AppearancePropertyCount;

            if (this.appearanceHolder != null &&
                this.appearanceHolder[appearanceIndex] != null &&
                propChange.Source == this.appearanceHolder[appearanceIndex].RootAppearance)
            {
                result = NavigationBarPropertyIds.DropDownListAppearance;
            }
			
			if ( result != NavigationBarPropertyIds.Undefined )
				this.NotifyPropChange( result, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Called when this object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}

		#endregion //OnDispose

		#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetHelper();

            this.ResetDropDownButtonToolTipText();
            this.ResetDropDownButtonVisible();
            this.ResetDropDownListAppearance();
            this.ResetMaximumDropDownItems();
            this.ResetMaximumItems();
		}
		#endregion //Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{		
			if (    this.ShouldSerializeHelper()
                ||  this.ShouldSerializeDropDownButtonToolTipText()
                ||  this.ShouldSerializeDropDownButtonVisible()
                ||  this.ShouldSerializeMaximumDropDownItems()
                ||  this.ShouldSerializeMaximumItems()
                ||  this.ShouldSerializeDropDownListAppearance()
                )
				return true;		

			return false;
		}
		#endregion //ShouldSerialize

        #region ISerializable Methods

        #region GetObjectData

        /// <summary>
        /// Implements the GetObjectData method of the ISerializable interface which gets called when the the appearance collection is serialized
        /// </summary>
        /// <param name="info">The SerializationInfo that contains the information</param>
        /// <param name="context">A StreamingContext Structure that indicates the Source/Destination of the stream</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectDataHelper(info, context);

            int index = base.AppearancePropertyCount;

            if (this.ShouldSerializeDropDownListAppearance())
                Utils.SerializeProperty(info, "DropDownListAppearance", this.appearanceHolder[index]);

            if (this.ShouldSerializeDropDownButtonToolTipText())
                Utils.SerializeProperty(info, "DropDownButtonToolTipText", this.dropDownButtonToolTipText);

            if (this.ShouldSerializeDropDownButtonVisible())
                Utils.SerializeProperty(info, "DropDownButtonVisible", this.dropDownButtonVisible);

            if (this.ShouldSerializeMaximumDropDownItems())
                Utils.SerializeProperty(info, "MaximumDropDownItems", this.maximumDropDownItems);

            if (this.ShouldSerializeMaximumItems())
                Utils.SerializeProperty(info, "MaximumItems", this.maximumItems);

        }

        #endregion //GetObjectData

        #region Constructor (deserialization)
        /// <summary>
        /// Called during deserialization to initialize an instance of the UltraNavigationBarPreviousLocationsSettings class
        /// </summary>
        protected UltraNavigationBarPreviousLocationsSettings(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.maximumDropDownItems = defaultMaximumDropDownItems;
            this.maximumItems = defaultMaximumItems;
            this.dropDownButtonToolTipText = defaultDropDownButtonToolTipText;

            int resultAppearanceCount = this.AppearancePropertyCount;

            int index = base.AppearancePropertyCount;

            //  Iterate over the serialization entries
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "DropDownListAppearance":
                        {
                            this.CreateAppearanceHolderArray(resultAppearanceCount);
                            this.appearanceHolder[index] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                            break;
                        }
                    case "DropDownButtonToolTipText":
                        this.dropDownButtonToolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), this.dropDownButtonToolTipText);
                        break;
                    case "DropDownButtonVisible":
                        this.dropDownButtonVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.dropDownButtonVisible);
                        break;
                    case "MaximumDropDownItems":
                        this.maximumDropDownItems = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumDropDownItems);
                        break;
                    case "MaximumItems":
                        this.maximumItems = (int)Utils.DeserializeProperty(entry, typeof(int), this.maximumItems);
                        break;
                    // ignore obsolete properties without throwing an exception.
                    case "Appearance":   // appearance 0
                    case "HotTrackAppearance":  // appearance 1
                    case "PressedAppearance":  // appearance 2
                        break;
                }
            }
        }
        #endregion //Constructor (deserialization)

        #endregion ISerializable Methods
    }
}
