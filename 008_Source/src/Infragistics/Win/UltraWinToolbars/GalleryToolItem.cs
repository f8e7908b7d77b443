using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// An item in a <see cref="GalleryToolItemGroup"/>.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Gallery Item: {Key}")]
    [TypeConverter(typeof(GalleryToolItem.GalleryToolItemConverter))]
    public class GalleryToolItem
        : KeyedSubObjectBase,
        System.Runtime.Serialization.ISerializable,
        System.Runtime.Serialization.IDeserializationCallback
    {
        #region Nested Types

        /// <summary>
        /// Accessibility wrapper for a <see cref="GalleryToolItem"/>.
        /// </summary>
        public class GalleryToolItemAccessibleObject : AccessibleObjectWrapper
        {
            #region Member Variables

            GalleryToolItem item;
            PopupGalleryTool galleryInstance;
            GalleryToolItemGroup group;
            GalleryArea itemLocation;

            #endregion // Member Variables

            #region Constructor

            /// <summary>
            /// Initializes a new instance of <see cref="GalleryToolItemAccessibleObject"/>.
            /// </summary>
            /// <param name="item"></param>
            /// <param name="galleryInstance"></param>
            /// <param name="group"></param>
            /// <param name="itemLocation"></param>
            public GalleryToolItemAccessibleObject(
                GalleryToolItem item,
                PopupGalleryTool galleryInstance,
                GalleryToolItemGroup group,
                GalleryArea itemLocation)
            {
                this.item = item;
                this.galleryInstance = galleryInstance;
                this.group = group;
                this.itemLocation = itemLocation;
            }

            #endregion // Constructor

            #region Base class overrides

            #region Bounds

            /// <summary>
            /// See <see cref="AccessibleObject.Bounds"/>.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    UIElement uiElement = this.item.GetUIElement(this.galleryInstance, this.group, this.itemLocation);
                    if (uiElement == null ||
                        uiElement.Control == null)
                        return Rectangle.Empty;

                    return uiElement.Control.RectangleToScreen(uiElement.Rect);
                }
            }

            #endregion // Bounds

            #region CanPerformDefaultAction

            /// <summary>
            /// Returns true. See <see cref="AccessibleObjectWrapper.CanPerformDefaultAction"/> for more information.
            /// </summary>
            protected override bool CanPerformDefaultAction
            {
                get
                {
                    return true;
                }
            }

            #endregion // CanPerformDefaultAction

            #region DefaultAction

            /// <summary>
            /// See <see cref="AccessibleObject.DefaultAction"/>.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    ItemStyle itemStyle = this.galleryInstance.ItemStyle;
                    switch (itemStyle)
                    {
                        case ItemStyle.Button:
                            return SR.GetString("GalleryItemButtonDefaultAction");

                        case ItemStyle.StateButton:
                            return SR.GetString("GalleryItemStateButtonDefaultAction");

                        default:
                            return null;
                    }
                }
            }

            #endregion // DefaultAction

            #region Description

            /// <summary>
            /// See <see cref="AccessibleObject.Description"/>.
            /// </summary>
            public override string Description
            {
                get
                {
                    string description = this.item.AccessibleDescription;
                    if (description != null &&
                        description.Length > 0)
                        return description;

                    description = this.item.ToolTipText;
                    if (description != null &&
                        description.Length > 0)
                        return description;

                    return this.item.Title;
                }
            }

            #endregion // Description

            #region DoDefaultAction

            /// <summary>
            /// See <see cref="AccessibleObject.DoDefaultAction"/>.
            /// </summary>
            public override void DoDefaultAction()
            {
                this.galleryInstance.ClickItem(this.item, this.group, this.itemLocation);
            }

            #endregion // DoDefaultAction

            #region GetChild

            /// <summary>
            /// Returns null.
            /// </summary>
            /// <param name="index">The index of the child that should be returned.</param>
            /// <returns>Null.</returns>
            public override AccessibleObject GetChild(int index)
            {
                return null;
            }

            #endregion // GetChild

            #region GetChildCount

            /// <summary>
            /// Returns 0.
            /// </summary>
            /// <returns>0</returns>
            public override int GetChildCount()
            {
                return 0;
            }

            #endregion // GetChildCount

            #region GetFocused

            /// <summary>
            /// See <see cref="AccessibleObject.GetFocused"/>.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                if ((this.State & AccessibleStates.Focused) != 0)
                    return this.AccessibleObject;

                return null;
            }

            #endregion // GetFocused

            #region GetMarshallingControl

            /// <summary>
            /// See <see cref="AccessibleObjectWrapper.GetMarshallingControl"/>.
            /// </summary>
            /// <returns></returns>
            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager toolbarsManager = this.galleryInstance.ToolbarsManagerInControl;
                if (toolbarsManager == null)
                    return null;

                return toolbarsManager.DockWithinContainer;
            }

            #endregion // GetMarshallingControl

            #region GetSelected

            /// <summary>
            /// Returns the results of <see cref="GetFocused"/>.
            /// </summary>
            /// <returns></returns>
            public override AccessibleObject GetSelected()
            {
                return this.GetFocused();
            }

            #endregion // GetSelected

            #region Name

            /// <summary>
            /// See <see cref="AccessibleObject.Name"/>.
            /// </summary>
            public override string Name
            {
                get
                {
                    // if custom name is not provided - use name resolved by the item
					string name = base.Name;
					if (name != null && name.Length > 0)
						return name;

					return this.item.AccessibleNameResolved;
                }
                set
                {
                    base.Name = value;
                }
            }

            #endregion // Name

            #region Navigate

            /// <summary>
            /// See <see cref="AccessibleObject.Navigate"/>.
            /// </summary>
            /// <param name="navdir"></param>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Only the previewed items can be navigated if the Dropdown is closed.
                if (this.itemLocation == GalleryArea.DropDown &&
                    this.galleryInstance.IsOpen == false)
                    return null;

                switch (navdir)
                {
                    case AccessibleNavigation.Down:
                        return this.Navigate(NavigationAction.Down);

                    case AccessibleNavigation.Left:
                        return this.Navigate(NavigationAction.Left);

                    case AccessibleNavigation.Right:
                        return this.Navigate(NavigationAction.Right);

                    case AccessibleNavigation.Up:
                        return this.Navigate(NavigationAction.Up);

                    case AccessibleNavigation.Next:
                        {
                            return this.item.GetNextItem(this.galleryInstance, this.group, this.itemLocation);
                        }
                    case AccessibleNavigation.Previous:
                        {
                            AccessibleObject previous = this.item.GetPreviousItem(this.galleryInstance, this.group, this.itemLocation);
                            if (previous != null)
                                return previous;

                            if (this.galleryInstance.ShowFilterBarResolved)
                                return this.galleryInstance.FilterBarAccessibleObject;

                            return null;
                        }
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        {
                            // There aren't any child items
                            return null;
                        }
                    default:
                        return null;
                }
            }

            AccessibleObject Navigate(NavigationAction navDir)
            {
                object relative = this.galleryInstance.TryNavigate(new ItemLocationInfo(this.item, this.galleryInstance, this.group, this.itemLocation), navDir, false);
                if (relative == null)
                    return this.AccessibleObject;

                if (relative is GalleryToolItemGroupFilter)
                    return this.galleryInstance.FilterBarAccessibleObject;

                ItemLocationInfo relativeItemLocation = relative as ItemLocationInfo;
                if (relativeItemLocation != null)    // Must be an item
                    return relativeItemLocation.Item.AccessibleObjects.GetAccessibleObject(
                        relativeItemLocation.GalleryInstance, relativeItemLocation.Group, relativeItemLocation.ItemLocation);

                return null;
            }

            #endregion // Navigate

            #region Parent

            /// <summary>
            /// See <see cref="AccessibleObject.Parent"/>.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    return this.galleryInstance.GetAccessibleObject(this.itemLocation);
                }
            }

            #endregion // Parent

            #region Role

            /// <summary>
            /// See <see cref="AccessibleObject.Role"/>.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.ListItem;
                }
            }

            #endregion // Role

            #region Select

            /// <summary>
            /// See <see cref="AccessibleObject.Select"/>.
            /// </summary>
            /// <param name="flags"></param>
            public override void Select(AccessibleSelection flags)
            {
                if ((flags & (
                    AccessibleSelection.TakeFocus |
                    AccessibleSelection.TakeSelection |
                    AccessibleSelection.ExtendSelection |
                    AccessibleSelection.AddSelection)) != 0)
                {
                    switch (this.itemLocation)
                    {
                        case GalleryArea.DropDown:
                            {
                                if (this.galleryInstance.IsOpen == false)
                                    return;

                                this.galleryInstance.MenuAgent.CloseOpenSubmenuTools(null, false);

                                if (this.galleryInstance.CanActivateItem(this.item, this.group, this.itemLocation))
                                {
                                    this.group.SetActiveItem(this.item, this.galleryInstance, this.itemLocation);
                                    this.galleryInstance.DropDownItemAreaUIElement.DirtyChildElements();
                                }

                                break;
                            }
                        case GalleryArea.Preview:
                            {
                                if (this.galleryInstance.CanActivateItem(this.item, this.group, this.itemLocation))
                                {
                                    this.group.SetActiveItem(this.item, this.galleryInstance, this.itemLocation);
                                    this.galleryInstance.PreviewUIElement.DirtyChildElements();
                                }
                                break;
                            }
                    }

                }
                else if ((flags & AccessibleSelection.RemoveSelection) != 0)
                {
                    this.galleryInstance.ClearActiveItem(false, this.itemLocation);
                }
            }

            #endregion // Select

            #region State

            /// <summary>
            /// See <see cref="AccessibleObject.State"/>.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    state |= AccessibleStates.Focusable;

                    bool active, pressed, selected;
                    this.item.GetStateFlags(this.galleryInstance, this.group, this.itemLocation, false, out active, out pressed, out selected);

                    if (active)
                        state |= AccessibleStates.Focused;

                    if (pressed)
                        state |= AccessibleStates.Pressed;

                    if (selected)
                        state |= AccessibleStates.Checked;

                    return state;
                }
            }

            #endregion // State

            #endregion // Base class overrides
        }

        /// <summary>
        /// A dictionary of <see cref="GalleryToolItemAccessibleObject"/> objects. The key is the instance of the
        /// <see cref="PopupGalleryTool"/> the corresponding accessibility object is associated with.
        /// </summary>
        internal class GalleryToolItemAccessibleObjectDictionary
        {
            #region Member Variables

            GalleryToolItem item;

            Hashtable previewItems;
            Hashtable dropDownItems;

            #endregion // Member Variables

            #region Constructor

            /// <summary>
            /// Initializes a new instance of <see cref="GalleryToolItemAccessibleObjectDictionary"/>.
            /// </summary>
            /// <param name="item"></param>
            public GalleryToolItemAccessibleObjectDictionary(GalleryToolItem item)
            {
                this.item = item;
            }
            #endregion // Constructor

            #region Methods

            #region GetAccessibleObject

            public AccessibleObject GetAccessibleObject(PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation)
            {
                switch (itemLocation)
                {
                    case GalleryArea.DropDown:
                        {
                            Hashtable items = this.GetDropDownItems(galleryInstance);
                            if (items.ContainsKey(group))
                                return (AccessibleObject)items[group];

                            AccessibleObject newInstance = this.item.CreateAccessibleObject(galleryInstance, group, itemLocation);
                            items.Add(group, newInstance);

                            return newInstance;
                        }
                    case GalleryArea.Preview:
                        {
                            if (this.PreviewItems.ContainsKey(galleryInstance))
                                return (AccessibleObject)this.PreviewItems[galleryInstance];

                            AccessibleObject newInstance = this.item.CreateAccessibleObject(galleryInstance, null, itemLocation);
                            this.PreviewItems.Add(galleryInstance, newInstance);

                            return newInstance;
                        }
                }

                return null;
            }

            #endregion // GetAccessibleObject

            #region GetDropDownItems

            Hashtable GetDropDownItems(PopupGalleryTool galleryInstance)
            {
                if (this.DropDownItems.ContainsKey(galleryInstance))
                    return (Hashtable)this.DropDownItems[galleryInstance];

                Hashtable table = new Hashtable();
                this.DropDownItems.Add(galleryInstance, table);

                return table;
            }

            #endregion // GetDropDownItems

            #endregion // Methods

            #region Properties

            #region DropDownItems

            Hashtable DropDownItems
            {
                get
                {
                    if (this.dropDownItems == null)
                        this.dropDownItems = new Hashtable();

                    return this.dropDownItems;
                }
            }

            #endregion // DropDownItems

            #region PreviewItems

            Hashtable PreviewItems
            {
                get
                {
                    if (this.previewItems == null)
                        this.previewItems = new Hashtable();

                    return this.previewItems;
                }
            }

            #endregion // PreviewItems

            #endregion // Properties
        }

        /// <summary>
        /// A class used to convert GalleryToolItem instances to C# code.
        /// </summary>
        public class GalleryToolItemConverter : ExpandableObjectConverter
        {
            #region CanConvertTo

            /// <summary>
            /// Returns whether this converter can convert the object to the specified type. See <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/> for more information.
            /// </summary>
            /// <param name="context">Type descriptor context (see <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/>)</param>
            /// <param name="destinationType">Type to which the object should be converted</param>
            /// <returns>Returns true if the object can be converted to the specified type; false otherwise.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            #endregion // CanConvertTo

            #region ConvertTo

            /// <summary>
            /// Converts the object to the specified type. See <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, object, Type)"/> for more information.
            /// </summary>
            /// <param name="context">Type descriptor context (see <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, object, Type)"/>)</param>
            /// <param name="culture">Culture info (see <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, object, Type)"/>)</param>
            /// <param name="value">Object to convert.</param>
            /// <param name="destinationType">Type to which the object should be converted</param>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    ConstructorInfo ctor = typeof(GalleryToolItem).GetConstructor(new Type[] { typeof(string), typeof(string) });
                    GalleryToolItem item = (GalleryToolItem)value;
                    return new InstanceDescriptor(ctor, new object[] { item.Key, item.title }, false);
                }
                else
                    return base.ConvertTo(context, culture, value, destinationType);
            }

            #endregion // ConvertTo
        }

        internal class ItemLocationInfo
        {
            GalleryToolItem item;
            PopupGalleryTool galleryInstance;
            GalleryToolItemGroup group;
            GalleryArea itemLocation;

            public ItemLocationInfo(GalleryToolItem item, PopupGalleryTool galleryInstance,
                GalleryToolItemGroup group, GalleryArea itemLocation)
            {
                this.item = item;
                this.galleryInstance = galleryInstance;
                this.group = group;
                this.itemLocation = itemLocation;
            }

            public PopupGalleryTool GalleryInstance { get { return this.galleryInstance; } }

            public GalleryToolItemGroup Group { get { return this.group; } }

            public GalleryToolItem Item { get { return this.item; } }

            public GalleryArea ItemLocation { get { return this.itemLocation; } }
        }

        #endregion // Nested Types

        #region Constants

        private const string defaultAccessibleName = null;
        private const string defaultAccessibleDescription = null;
        private const int defaultColumnSpan = 1;
        private const string defaultDescription = "";
        private const string defaultTitle = null;
        private const string defaultToolTipText = "";
        private const string defaultToolTipTextFormatted = "";
        private const string defaultToolTipTitle = "";

        internal const int IMAGEAREA_BORDERWIDTH = 2;
        internal const int ITEM_BORDERWIDTH = 2;

        // Appearance properties resolved when measuring an item.
        private const AppearancePropFlags itemSizeRequestedProps = (AppearancePropFlags)65012168;

        #endregion Constants

        #region Member Variables

        string accessibleName;
        string accessibleDescription;
        bool isActive;
        bool isSelected;
        int columnSpan = defaultColumnSpan;
        string description = defaultDescription;
        GalleryToolItemSettings settings;
        string title;
        string toolTipText = defaultToolTipText;
        string toolTipTextFormatted = defaultToolTipTextFormatted;
        string toolTipTitle = defaultToolTipTitle;

        GalleryToolItem.GalleryToolItemAccessibleObjectDictionary accessibleObjects;

        int cachedIndex = -1;

        private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue formattedDescription;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="GalleryToolItem"/>.
        /// </summary>
        internal GalleryToolItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="GalleryToolItem"/>.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        public GalleryToolItem(string key)
            : this(key, key)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="GalleryToolItem"/>.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="title">The title of the item.</param>
        public GalleryToolItem(string key, string title): base(key)
        {  
            this.title = title;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GalleryToolItem"/> class with serialized data.
        /// </summary>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        protected GalleryToolItem(SerializationInfo info, StreamingContext context)			
		{
			SerializationEntry entry;

			SerializationInfoEnumerator siEnum = info.GetEnumerator();
			
			while (siEnum.MoveNext())
			{
				entry = siEnum.Current;
				
				switch (entry.Name)
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty( entry, typeof(string), GalleryToolItem.defaultAccessibleDescription );
						break;
					case "AccessibleName":
						this.accessibleName = (string)Utils.DeserializeProperty( entry, typeof(string), GalleryToolItem.defaultAccessibleName );
						break;
					case "ColumnSpan":
						this.columnSpan = (int)Utils.DeserializeProperty( entry, typeof(int), GalleryToolItem.defaultColumnSpan );
						break;
					case "Description":
						this.description = (string)Utils.DeserializeProperty( entry, typeof(string), GalleryToolItem.defaultDescription );

						this.formattedDescription = ToolbarsManagerUtilities.ParseFormattedText( this.description, false );

						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof(string), this.Key );
						break;
					case "Settings":
						this.settings = (GalleryToolItemSettings)Utils.DeserializeProperty( entry, typeof(GalleryToolItemSettings), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "Title":
						this.title = (string)Utils.DeserializeProperty( entry, typeof(string), this.title );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof(string), this.toolTipText );
						break;
					case "ToolTipTextFormatted":
						this.toolTipTextFormatted = (string)Utils.DeserializeProperty( entry, typeof(string), this.toolTipTextFormatted );
						break;
					case "ToolTipTitle":
						this.toolTipTitle = (string)Utils.DeserializeProperty( entry, typeof(string), this.toolTipTitle );
						break;
				}
			}
		}


		/// <summary>
		/// Populates the provided <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization. Cannot be null</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
    	}

		/// <summary>
		/// Method that is called back when deserialization of the object is complete
		/// </summary>
		/// <param name="sender">Represents the source of the event.</param>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( null != this.settings )
			{
				this.settings.Initialize( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.OnDeserialization( sender );
		}

		#endregion // Constructor

		#region Base class overrides

			#region OnDispose

		/// <summary>
		/// Performs cleanup associated with this object. Releases all used resources.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.settings != null )
			{
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
				this.settings = null;
			}

			base.OnDispose();
		}

			#endregion // OnDispose

			#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property of a sub object has been changed.
		/// </summary>
		/// <param name="propChange">Reference to the PropChangeInfo object which specifies the source of change and other related info.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if (this.settings == propChange.Source)
				this.NotifyPropChange( PropertyIds.Settings, propChange );
		}

			#endregion // OnSubObjectPropChanged

			#region ShouldSerializeKey

		/// <summary>
		/// Returns false. See <see cref="ISerializable"/> for more information.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey()
		{
			return false;
		}

			#endregion // ShouldSerializeKey

			#region ToString

        /// <summary>
        /// Returns a string made of the title and the key of the item.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			bool displayHyphen = false;

			string title = this.title;
			if ( title != null && title.Length > 0 )
			{
				builder.Append(title);
				displayHyphen = true;
			}

			string key = this.Key;
			if ( key != null && key.Length > 0 )
			{
				if ( displayHyphen )
					builder.Append(" - [");
				else
					builder.Append("[");

				builder.Append(this.Key);
				builder.Append("]");
			}
			else
				builder.Append(" ");

			return builder.ToString();
		}

			#endregion // ToString

		#endregion // Base class overrides

		#region Methods

			#region Public Methods

				#region BringIntoView

		/// <summary>
		/// Brings the specified gallery tool item (specified by the <paramref name="itemLocation"/> paramter) into view.
		/// </summary>
		/// <param name="galleryInstance">Gallery instance. Can not be null.</param>
		/// <param name="owningGroup">Owning tool item group. Only used if the <paramref name="itemLocation"/> is <see cref="GalleryArea.DropDown"/>.</param>
		/// <param name="itemLocation">Specifies whether the item is in the drop down or the preview.</param>
		public void BringIntoView( PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup, GalleryArea itemLocation )
		{
			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					this.BringIntoViewInDropDown( galleryInstance, owningGroup );
					break;

				case GalleryArea.Preview:
					this.BringIntoViewInPreview( galleryInstance );
					break;

				default:
					throw new ArgumentException( SR.GetString("InvalidGalleryArea"), "itemLocation" );
			}
		}

				#endregion // BringIntoView

				#region GetUIElement

		/// <summary>
		/// Returns the ui element representing the item.
		/// </summary>
		/// <param name="galleryInstance">Gallery instance. Must not be null.</param>
		/// <param name="owningGroup">Owning tool item group. Applies only if the <paramref name="itemLocation"/> is <see cref="GalleryArea.DropDown"/>.</param>
		/// <param name="itemLocation">Specifies whether the item ui element is to be returned the the drop down or preview area.</param>
		/// <returns>Returns UIElement instance corresponding to the item.</returns>
		public UIElement GetUIElement(
			PopupGalleryTool galleryInstance,
			GalleryToolItemGroup owningGroup,
			GalleryArea itemLocation )
		{
			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					return this.GetUIElementInDropDown(galleryInstance, owningGroup);

				case GalleryArea.Preview:
					return this.GetUIElementInPreview(galleryInstance);

				default:
					throw new ArgumentException( SR.GetString("InvalidGalleryArea"), "itemLocation" );
			}
		}

				#endregion // GetUIElement

			#endregion // Public Methods

			#region Internal Methods

				#region CalculateCellSizeRequired

		internal Size CalculateCellSizeRequired( GalleryToolItemGroup owningGroup, bool showText )
		{
			Size itemSize = this.CalculateItemSizeRequired( owningGroup, showText );

			// If it's not using more than 1 column, just return the calculated size.
			// 
			int columnSpan = this.columnSpan;
			if ( 1 == columnSpan )
				return itemSize;

			int width = itemSize.Width;

			// First remove the paddings.
			// 
			width -= GalleryTool.ItemPadding.Width * (columnSpan - 1);

			// Now adjust the width.
			// 
			width = ( width - 1 ) / columnSpan + 1;	

			return new Size( width, itemSize.Height );
		}

				#endregion // CalculateCellSizeRequired

				#region GetStateFlags

		internal void GetStateFlags(
			PopupGalleryTool galleryInstance,
			GalleryToolItemGroup group,
			GalleryArea itemLocation,
			bool mouseDownAndHasntLeft,
			out bool active, out bool pressed, out bool selected )
		{
			active = this.IsActive(galleryInstance, group, itemLocation);

			UltraToolbarsManager toolbarsManager = galleryInstance.ToolbarsManager;
			if ( null == toolbarsManager || toolbarsManager.Customizing || false == galleryInstance.CanHotTrackItems )
				active = false;
			if ( active && GalleryArea.Preview == itemLocation && galleryInstance.OwnerIsRibbonGroup && 
				! galleryInstance.OwningRibbonGroup.CanHotTrack )
				active = false;

			pressed = active ? mouseDownAndHasntLeft : false;
			selected = this.IsSelected;
		}

				#endregion // GetStateFlags

			#endregion // Internal Methods

			#region Protected Methods

				#region ResolveAppearance

		/// <summary>
		/// Resolves the appearances.
		/// </summary>
		/// <param name="appearance">Appearance to resolve in.</param>
		/// <param name="requestedProps">Appearance properties to be resolved.</param>
		/// <param name="itemUIRole">UI role to resolve the appearance from.</param>
		/// <param name="owningGroup">Owning group.</param>
		/// <param name="drawAsSelected">Whether to draw as selected.</param>
		/// <param name="drawAsPressed">Whether to draw as pressed.</param>
		/// <param name="drawAsActive">Whether to draw as active.</param>
		protected internal virtual void ResolveAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemUIRole,
			GalleryToolItemGroup owningGroup,
			bool drawAsSelected,
			bool drawAsPressed,
			bool drawAsActive )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo roi =
				StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );

			if ( drawAsActive )
			{
				if ( drawAsSelected )
					this.ResolveHotTrackSelectedAppearance( ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi );
			}

			if ( drawAsPressed )
				this.ResolvePressedAppearance( ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi );

			if ( drawAsSelected )
				this.ResolveSelectedAppearance( ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi );

			if ( drawAsActive )
				this.ResolveHotTrackAppearance( ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi );

			this.ResolveAppearance( ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi );
		}

				#endregion // ResolveAppearace

				#region ResolveImageHighlightAppearance

		internal void ResolveImageHighlightAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole imageHightlightRole,
			GalleryToolItemGroup owningGroup,
			bool drawAsSelected )
		{
			if ( drawAsSelected )
			{
				// Do the resolution order.
				// 
				Infragistics.Win.AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );

				if ( roi.UseStyleBefore )
				{
					if ( null != imageHightlightRole )
						imageHightlightRole.ResolveAppearance( ref appearance, ref requestedProps , Infragistics.Win.AppStyling.RoleState.Normal );
				}

				if ( roi.UseControlInfo )
				{
					if ( this.Settings.HasImageHighlightAppearance )
						this.Settings.ImageHighlightAppearance.MergeData( ref appearance, ref requestedProps );
					if ( null != owningGroup && owningGroup.ItemSettings.HasImageHighlightAppearance )
						owningGroup.ItemSettings.ImageHighlightAppearance.MergeData( ref appearance, ref requestedProps );
					if ( this.GalleryTool.ItemSettings.HasImageHighlightAppearance )
						this.GalleryTool.ItemSettings.ImageHighlightAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( roi.UseStyleAfter )
				{
					if ( null != imageHightlightRole )
						imageHightlightRole.ResolveAppearance( ref appearance, ref requestedProps , Infragistics.Win.AppStyling.RoleState.Normal );
				}

				if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
				{
					appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemImageHighlightBackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
				{
					appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemImageHighlightBorderColor;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
			else
			{
				if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
				{
					appearance.BorderColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
		}

				#endregion // ResolveImageHighlightAppearance

				#region SetIsActiveInternal
		internal void SetIsActiveInternal( bool value )
		{
			this.isActive = value;
		}
				#endregion // SetIsActiveInternal

				#region SetIsSelectedInternal
		
		internal void SetIsSelectedInternal( bool value )
		{
			this.isSelected = value;
		}
				#endregion // SetIsSelectedInternal

				#region VerifyNotOwned

		internal void VerifyNotOwned()
		{
			if ( null != this.ParentCollection )
				throw new InvalidOperationException( "This item is already owned by another collection." );
		}

				#endregion // VerifyNotOwned			

			#endregion // Protected Methods

			#region Protected Virtual Methods

				#region Clone

		/// <summary>
		/// Creates and clones this instance of <see cref="GalleryToolItem"/>.
		/// </summary>
		/// <returns>A new object that is a clone of this instance.</returns>
		protected internal virtual GalleryToolItem Clone()
		{
			GalleryToolItem newItem = new GalleryToolItem( this.Key, this.title );
			newItem.InitializeFrom( this );

			return newItem;
		}

				#endregion // Clone

				#region CreateAccessibleObject

		/// <summary>
		/// Creates the accessible object.
		/// </summary>
		/// <param name="galleryInstance">The gallery containing this item</param>
		/// <param name="group">The group containing the item or null if shown in the preview area</param>
		/// <param name="itemLocation">Whether the item is in the preview aea or the drop down</param>
		/// <returns>An accessibility wrapper for the item</returns>
		protected virtual AccessibleObject CreateAccessibleObject(
			PopupGalleryTool galleryInstance,
			GalleryToolItemGroup group,
			GalleryArea itemLocation )
		{
			return new GalleryToolItemAccessibleObject( this, galleryInstance, group, itemLocation).AccessibleObject;
		}

				#endregion // CreateAccessibleObject

				#region GetObjectData

		/// <summary>
		/// Used to serialize the gallery tool item such as using <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.SaveAsBinary(System.IO.Stream)"/>
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/></param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAccessibleDescription())
				Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

			if ( this.ShouldSerializeAccessibleName() )
				Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

			if ( this.ShouldSerializeColumnSpan())
				Utils.SerializeProperty(info, "ColumnSpan", this.columnSpan);

			if ( this.ShouldSerializeDescription() )
				Utils.SerializeProperty(info, "Description", this.description);

			if ( base.ShouldSerializeKey() )
				Utils.SerializeProperty(info, "Key", this.Key);

			if ( null != this.settings && this.settings.ShouldSerialize() )
				Utils.SerializeProperty(info, "Settings", this.settings);

			base.SerializeTag(info);

			if ( this.ShouldSerializeTitle() )
				Utils.SerializeProperty(info, "Title", this.title);

			if ( this.ShouldSerializeToolTipText() )
				Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);

			if ( this.ShouldSerializeToolTipTextFormatted() )
				Utils.SerializeProperty(info, "ToolTipTextFormatted", this.toolTipTextFormatted);

			if ( this.ShouldSerializeToolTipTitle() )
				Utils.SerializeProperty(info, "ToolTipTitle", this.toolTipTitle);
		}

				#endregion // GetObjectData

                #region InitializeFrom

        /// <summary>
        /// Initializes the properties of the object using the instance passed.
        /// </summary>
        /// <param name="item"></param>
        protected virtual void InitializeFrom( GalleryToolItem item )
		{
			this.accessibleDescription = item.accessibleDescription;
			this.accessibleName = item.accessibleName;
			this.columnSpan = item.columnSpan;
			this.description = item.description;

			this.formattedDescription = item.formattedDescription;

			this.isSelected = item.isSelected;

			if ( null != item.settings )
			{
				this.settings = item.settings.Clone( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			this.title = item.title;
			this.toolTipText = item.toolTipText;
			this.toolTipTextFormatted = item.toolTipTextFormatted;
			this.toolTipTitle = item.toolTipTitle;
		}

                #endregion // InitializeFrom

                #region OnDeserialization

				/// <summary>
				/// Method that is called back when deserialization of the object is complete. Override it to provide any
				/// custom activity.
				/// </summary>
				/// <param name="sender">Represents the source of the event.</param>
				protected virtual void OnDeserialization( object sender )
				{
				}

				#endregion // OnDeserialization

			#endregion // Protected Virtual Methods

			#region Private Methods

				#region BringIntoViewInPreview

		private void BringIntoViewInPreview( PopupGalleryTool galleryInstance )
		{
			if ( false == galleryInstance.IsPreviewVisible )
				throw new InvalidOperationException(SR.GetString("CantBringIntoViewIfPreviewHidden"));

			galleryInstance.BringIntoView();

			galleryInstance.PreviewInfo.BringIntoView( this );
		}

				#endregion // BringIntoViewInPreview

				#region BringIntoViewInDropDown

		private void BringIntoViewInDropDown( PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup )
		{
			if ( false == galleryInstance.IsOpen )
				throw new InvalidOperationException(SR.GetString("CantBringIntoViewIfDropDownClosed"));

			if ( null == owningGroup )
			{
				if ( galleryInstance.Groups.Count > 0 )
					throw new ArgumentException(SR.GetString("OwningGroupNeededWhenGalleryHasGroups"), "owningGroup");

				owningGroup = galleryInstance.DefaultGroup;
			}

			UIElement dropDownItemAreaUIElement = galleryInstance.DropDownItemAreaUIElement;
			if ( null == dropDownItemAreaUIElement )
				return;

			PopupGalleryGroupAreaUIElement groupArea = 
				(PopupGalleryGroupAreaUIElement)dropDownItemAreaUIElement.GetDescendant( typeof( PopupGalleryGroupAreaUIElement ) );
			if ( null == groupArea )
				return;

			galleryInstance.MenuAgent.ActivateMenuItem( galleryInstance.ItemAreaMenuItem );

			groupArea.ScrollIntoView( owningGroup, owningGroup.GetVirtualLocation( this ).Y );
		}

				#endregion // BringIntoViewInDropDown

				#region GetNextItem

		private AccessibleObject GetNextItem( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
		{
			return this.GetRelativeItem(galleryInstance, group, itemLocation, true);
		}

				#endregion // GetNextItem

				#region GetPreviousItem

		private AccessibleObject GetPreviousItem( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
		{
			return this.GetRelativeItem(galleryInstance, group, itemLocation, false);
		}

				#endregion // GetPreviousItem

				#region GetRelativeItem

		private AccessibleObject GetRelativeItem( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation, bool forward )
		{
			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					return this.GetRelativeItemInDropDown(galleryInstance, group, forward);
				case GalleryArea.Preview:
					return this.GetRelativeItemInPreview(galleryInstance, forward);
			}

			return null;
		}

				#endregion // GetRelativeItem

				#region GetRelativeItemInDropDown

		private AccessibleObject GetRelativeItemInDropDown(PopupGalleryTool galleryInstance, GalleryToolItemGroup group, bool forward)
		{
			if ( false == galleryInstance.IsOpen )
				return null;

			int dir = forward ? +1 : -1;
			int previousIndex = group.Items.IndexOf( this ) + dir;
			GalleryToolItem nextItem;
			if ( 0 <= previousIndex && previousIndex < group.Items.Count )
				nextItem = group.Items[previousIndex];
			else
			{
				List<GalleryToolItemGroup> visibleGroups = galleryInstance.GetAllVisibleGroups();

				int groupIndex = visibleGroups.IndexOf( group ) + dir;
				while ( groupIndex >= 0 && groupIndex < visibleGroups.Count && visibleGroups[groupIndex].Items.Count == 0 )
					groupIndex += dir;

				if ( groupIndex < 0 || visibleGroups.Count <= groupIndex )
					return null;

				group = visibleGroups[groupIndex];
				nextItem = group.Items[ forward ? 0 : group.Items.Count - 1 ];
			}

			return nextItem.AccessibleObjects.GetAccessibleObject( galleryInstance, group, GalleryArea.DropDown );
		}

				#endregion // GetRelativeItemInDropDown

				#region GetRelativeItemInPreview

		private AccessibleObject GetRelativeItemInPreview(PopupGalleryTool galleryInstance, bool forward)
		{
			if ( false == galleryInstance.IsOpen )
				return null;

			int dir = forward ? +1 : -1;
			int previousIndex = galleryInstance.PreviewInfo.Items.IndexOf( this ) + dir;
			if ( previousIndex < 0 || galleryInstance.PreviewInfo.Items.Count <= previousIndex )
				return null;
			
			GalleryToolItem item = galleryInstance.PreviewInfo.Items[previousIndex];

			return item.AccessibleObjects.GetAccessibleObject( galleryInstance, null, GalleryArea.Preview );
		}

				#endregion // GetRelativeItemInPreview

				#region GetUIElementInPreview

		private UIElement GetUIElementInPreview( PopupGalleryTool galleryInstance )
		{
			UIElement previewAreaUIElement = galleryInstance.PreviewUIElement;
			if ( null == previewAreaUIElement )
				return null;

			return previewAreaUIElement.GetDescendant( typeof( GalleryPreviewItemUIElement ), this );
		}

				#endregion // GetUIElementInPreview

				#region GetUIElementInDropDown

		private UIElement GetUIElementInDropDown(PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup)
		{
			UIElement dropDownItemAreaUIElement = galleryInstance.DropDownItemAreaUIElement;
			if ( null == dropDownItemAreaUIElement )
				return null;

			if ( null != owningGroup )
			{
				dropDownItemAreaUIElement = dropDownItemAreaUIElement.GetDescendant( typeof( PopupGalleryGroupUIElement ), owningGroup );
				if ( null == dropDownItemAreaUIElement )
					return null;
			}

			return dropDownItemAreaUIElement.GetDescendant( typeof( PopupGalleryItemUIElement ), this );
		}

				#endregion // GetUIElementInDropDown

				#region CalculateImageAreaSizeRequired

		private Size CalculateImageAreaSizeRequired( GalleryToolItemGroup owningGroup, ref AppearanceData appearance )
		{
			Size imageAreaSize = GalleryToolItemSettings.ResolveImageAreaSize( this.GalleryTool, owningGroup, this );

			if ( null != appearance.Image )
			{
				if ( imageAreaSize.IsEmpty )
				{
					Image image = null;
					if ( this.GalleryTool.UseLargeImagesInItems )
						image = appearance.GetImage( this.GalleryTool.ToolbarsManager.ImageListLarge );
					else
						image = appearance.GetImage( this.GalleryTool.ToolbarsManager.ImageListSmall );

					if ( null != image )
					{
						imageAreaSize = image.Size;

						// Add the border.
						int borderWidth = GalleryToolItem.IMAGEAREA_BORDERWIDTH;
						imageAreaSize.Width += 2 * borderWidth;
						imageAreaSize.Height += 2 * borderWidth;
					}
				}

				return imageAreaSize;
			}

			return imageAreaSize;
		}

				#endregion // CalculateImageAreaSizeRequired

				#region CalculateItemSizeRequired

		private Size CalculateItemSizeRequired( GalleryToolItemGroup owningGroup, bool showText )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedPropsToResolve = GalleryToolItem.itemSizeRequestedProps;

			if ( null != owningGroup )
				this.ResolveAppearance( ref appearance, ref requestedPropsToResolve, this.DropDownUIRole, owningGroup,
					false, false, false );
			else
				this.ResolveAppearance( ref appearance, ref requestedPropsToResolve, this.PreviewUIRole, owningGroup,
					false, false, false );

			Size imageAreaSize = this.CalculateImageAreaSizeRequired( owningGroup, ref appearance );

			Size titleSize;
			if ( showText )
				titleSize = this.CalculateTextSizeRequired( ref appearance );
			else
				titleSize = Size.Empty;

			TextPlacement textPlacement = GalleryToolItemSettings.ResolveTextPlacement( this.GalleryTool, owningGroup, this );

			Size size = new Size();
			switch (textPlacement)
			{
				case TextPlacement.AboveImage:
				case TextPlacement.BelowImage:
					size.Width = Math.Max(imageAreaSize.Width, titleSize.Width);
					size.Height = imageAreaSize.Height + titleSize.Height;
					break;

				case TextPlacement.LeftOfImage:
				case TextPlacement.RightOfImage:
				default:
					size.Width = imageAreaSize.Width + titleSize.Width;
					size.Height = Math.Max(imageAreaSize.Height, titleSize.Height);
					break;
			}

			if (size.Width < 1)
				size.Width = 1;

			if (size.Height < 1)
				size.Height = 1;

			// Add the border.
			int borderWidth = GalleryToolItem.ITEM_BORDERWIDTH;
			size.Width += 2 * borderWidth;
			size.Height += 2 * borderWidth;

			return size;
		}

				#endregion // CalculateItemSizeRequired

				#region CalculateTextSizeRequired

		private Size CalculateTextSizeRequired( ref AppearanceData appearance )
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

			Size titleSize = toolbarsManager.MeasureString( ref appearance, null, this.title );

			// Now take care of ascender/descender height.
			int heightSize = toolbarsManager.MeasureString( ref appearance, null, "Wj" ).Height;
			titleSize.Height = Math.Max( titleSize.Height, heightSize );

			if ( null == this.title || 0 == this.title.Length )
				titleSize = Size.Empty;

			if ( null != this.formattedDescription )
			{
				Control validDockArea = toolbarsManager.GetValidDockArea( DockedPosition.Top );
				if ( null == validDockArea )
					validDockArea = toolbarsManager.DockWithinContainer;

				AppearanceData descAppearance = appearance.Clone( );
				descAppearance.FontData.Bold = DefaultableBoolean.True;
				Size descSize = this.formattedDescription.CalcSize( validDockArea, ref descAppearance, 0 );

				titleSize.Width = Math.Max( titleSize.Width, descSize.Width );
				titleSize.Height += descSize.Height;
			}

			return titleSize;
		}

				#endregion // CalculateTextSizeRequired

				#region MergeItemSettingsAppearance

		private static void MergeItemSettingsAppearance( 
					GalleryToolItemSettings itemSettings, 
					ref AppearanceData appearance,
					ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasAppearance )
				itemSettings.Appearance.MergeData( ref appearance, ref requestedProps );
		}

				#endregion // MergeItemSettingsAppearance

				#region MergeItemSettingsHotTrackAppearance

		private static void MergeItemSettingsHotTrackAppearance( 
					GalleryToolItemSettings itemSettings, 
					ref AppearanceData appearance,
					ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasHotTrackAppearance )
				itemSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
		}

				#endregion // MergeItemSettingsHotTrackAppearance

				#region MergeItemSettingsHotTrackSelectedAppearance

		private static void MergeItemSettingsHotTrackSelectedAppearance( 
					GalleryToolItemSettings itemSettings, 
					ref AppearanceData appearance,
					ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasHotTrackSelectedAppearance )
				itemSettings.HotTrackSelectedAppearance.MergeData( ref appearance, ref requestedProps );
		}

				#endregion // MergeItemSettingsHotTrackSelectedAppearance

				#region MergeItemSettingsPressedAppearance

		private static void MergeItemSettingsPressedAppearance( 
					GalleryToolItemSettings itemSettings, 
					ref AppearanceData appearance,
					ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasPressedAppearance )
				itemSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );
		}

				#endregion // MergeItemSettingsPressedAppearance

				#region MergeItemSettingsSelectedAppearance

		private static void MergeItemSettingsSelectedAppearance( 
					GalleryToolItemSettings itemSettings, 
					ref AppearanceData appearance,
					ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasSelectedAppearance )
				itemSettings.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
		}

				#endregion // MergeItemSettingsSelectedAppearance

				#region ResolveAppearance
		private void ResolveAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemUIRole,
			GalleryToolItemGroup owningGroup,
			ref Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			// Do the resolution order.
			// This is the first time resolving. Apply items before (priority is to) the tool 
			// settings and after the the internal defaults.
			// 
			if ( roi.UseStyleBefore && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( roi.UseControlInfo )
			{
				MergeItemSettingsAppearance( this.Settings, ref appearance, ref requestedProps );
				if ( null != owningGroup )
					MergeItemSettingsAppearance( owningGroup.ItemSettings, ref appearance, ref requestedProps );
				MergeItemSettingsAppearance( this.GalleryTool.ItemSettings, ref appearance, ref requestedProps );
			}

			// Because this is not first time resolving any properties that are not
			// set will fall back on the Normal state and ignore this.
			// 
			if ( roi.UseStyleAfter && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			UIElementButtonStyle buttonStyle = this.GalleryTool.ButtonStyle;
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( AppearancePropFlags.FontData & requestedProps ) )
			{
				appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontData;
			}

			if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryItemForeColor;
				else
					appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryItemForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( AppearancePropFlags.ImageHAlign & requestedProps ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( AppearancePropFlags.ImageVAlign & requestedProps ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != ( AppearancePropFlags.TextTrimming & requestedProps ) )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}

				#endregion ResolveAppearance

				#region ResolveHotTrackAppearance
		private void ResolveHotTrackAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemUIRole,
			GalleryToolItemGroup owningGroup,
			ref Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			// Do the resolution order.
			// This is the first time resolving. Apply items before (priority is to) the tool 
			// settings and after the the internal defaults.
			// 
			if ( roi.UseStyleBefore && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

			if ( roi.UseControlInfo )
			{
				MergeItemSettingsHotTrackAppearance( this.Settings, ref appearance, ref requestedProps );
				if ( null != owningGroup )
					MergeItemSettingsHotTrackAppearance( owningGroup.ItemSettings, ref appearance, ref requestedProps );
				MergeItemSettingsHotTrackAppearance( this.GalleryTool.ItemSettings, ref appearance, ref requestedProps );
			}

			// Because this is not first time resolving any properties that are not
			// set will fall back on the Normal state and ignore this.
			// 
			if ( roi.UseStyleAfter && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

			UIElementButtonStyle buttonStyle = this.GalleryTool.ButtonStyle;
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedGradientDark;
				else
					appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedGradientDark;
			
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedGradientLight;
				else
					appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedGradientLight;

				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.VerticalBump;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
			
			if ( 0 != (AppearancePropFlags.BorderColor & requestedProps) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
				else
					appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
			
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

				#endregion // ResolveHotTrackAppearance

				#region ResolveHotTrackSelectedAppearance
		private void ResolveHotTrackSelectedAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemUIRole,
			GalleryToolItemGroup owningGroup,
			ref Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			// Do the resolution order.
			// This is the first time resolving. Apply items before (priority is to) the tool 
			// settings and after the the internal defaults.
			// 
			if ( roi.UseStyleBefore && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTrackedSelected );

			if ( roi.UseControlInfo )
			{
				MergeItemSettingsHotTrackSelectedAppearance( this.Settings, ref appearance, ref requestedProps );
				if ( null != owningGroup )
					MergeItemSettingsHotTrackSelectedAppearance( owningGroup.ItemSettings, ref appearance, ref requestedProps );
				MergeItemSettingsHotTrackSelectedAppearance( this.GalleryTool.ItemSettings, ref appearance, ref requestedProps );
			}


			// Because this is not first time resolving any properties that are not
			// set will fall back on the Normal state and ignore this.
			// 
			if ( roi.UseStyleAfter && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTrackedSelected );

			UIElementButtonStyle buttonStyle = this.GalleryTool.ButtonStyle;
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientDark;
				else
				appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientLight;
				else
					appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientLight;

				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar && 
				0 != (AppearancePropFlags.BorderColor & requestedProps) )
			{
				appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedSelectedBorderColor;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

				#endregion // ResolveHotTrackSelectedAppearance

				#region ResolvePressedAppearance

		private void ResolvePressedAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemUIRole,
			GalleryToolItemGroup owningGroup,
			ref Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			// Do the resolution order.
			// This is the first time resolving. Apply items before (priority is to) the tool 
			// settings and after the the internal defaults.
			// 
			if ( roi.UseStyleBefore && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed );

			if ( roi.UseControlInfo )
			{
				MergeItemSettingsPressedAppearance( this.Settings, ref appearance, ref requestedProps );
				if ( null != owningGroup )
					MergeItemSettingsPressedAppearance( owningGroup.ItemSettings, ref appearance, ref requestedProps );
				MergeItemSettingsPressedAppearance( this.GalleryTool.ItemSettings, ref appearance, ref requestedProps );
			}

			// Because this is not first time resolving any properties that are not
			// set will fall back on the Normal state and ignore this.
			// 
			if ( roi.UseStyleAfter && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed );

			UIElementButtonStyle buttonStyle = this.GalleryTool.ButtonStyle;
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemPressedGradientDark;
				else
					appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemPressedGradientDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemPressedGradientLight;
				else
					appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemPressedGradientLight;

				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar && 0 != (AppearancePropFlags.BorderColor & requestedProps) )
			{
				appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemPressedBorderColor;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

				#endregion // ResolvePressedAppearance

				#region ResolveSelectedAppearance

		private void ResolveSelectedAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			Infragistics.Win.AppStyling.UIRole itemUIRole,
			GalleryToolItemGroup owningGroup,
			ref Infragistics.Win.AppStyling.ResolutionOrderInfo roi )
		{
			// Do the resolution order.
			// This is the first time resolving. Apply items before (priority is to) the tool 
			// settings and after the the internal defaults.
			// 
			if ( roi.UseStyleBefore && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected );

			if ( roi.UseControlInfo )
			{
				MergeItemSettingsSelectedAppearance( this.Settings, ref appearance, ref requestedProps );
				if ( null != owningGroup )
					MergeItemSettingsSelectedAppearance( owningGroup.ItemSettings, ref appearance, ref requestedProps );
				MergeItemSettingsSelectedAppearance( this.GalleryTool.ItemSettings, ref appearance, ref requestedProps );
			}

			// Because this is not first time resolving any properties that are not
			// set will fall back on the Normal state and ignore this.
			// 
			if ( roi.UseStyleAfter && null != itemUIRole )
				itemUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected );

			UIElementButtonStyle buttonStyle = this.GalleryTool.ButtonStyle;
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemSelectedGradientDark;
				else
					appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemSelectedGradientDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( AppearancePropFlags.BackColor2 & requestedProps ) )
			{
				if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar )
					appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemSelectedGradientLight;
				else
					appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemSelectedGradientLight;

				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != ( AppearancePropFlags.BackGradientStyle & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.Vertical;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( buttonStyle == UIElementButtonStyle.OfficeCompressedToolbar && 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
			{
				appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemSelectedBorderColor;

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

				#endregion // ResolveSelectedAppearance

			#endregion // Private Methods

		#endregion // Methods

		#region Properties

			#region Public Properties

				#region AccessibleDescription

		/// <summary>
		/// Returns or sets the accessible description. See <see cref="AccessibleObject.Description"/> for more information.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>AccessibleDescription</b> property returns or sets the description of the item used 
		/// by accessibility software, such as screen readers, to aid visually impaired users.
		/// </para>
		/// </remarks>
        /// <seealso cref="AccessibleName"/>
		[LocalizedDescription("LD_GalleryToolItem_P_AccessibleDescription")]
		[LocalizedCategory("LC_Accessibility")]
		public string AccessibleDescription
		{
			get
			{
				return this.accessibleDescription;
			}
			set
			{
				if ( this.accessibleDescription != value )
				{
					this.accessibleDescription = value;

					NotifyPropChange( PropertyIds.AccessibleDescription );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeAccessibleDescription()
		{
			return ( this.AccessibleDescription != GalleryToolItem.defaultAccessibleDescription );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = GalleryToolItem.defaultAccessibleDescription;
		}

				#endregion // AccessibleDescription

				#region AccessibleName

		/// <summary>
		/// Returns or sets the accessible name. See <see cref="AccessibleObject.Name"/> for more information.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The <b>AccessibleName</b> property returns or sets the name of the item used by 
		/// accessibility software, such as screen readers, to aid visually impaired users.
		/// </para>
		/// </remarks>
		/// <seealso cref="AccessibleDescription"/>
		[LocalizedDescription("LD_GalleryToolItem_P_AccessibleName")]
		[LocalizedCategory("LC_Accessibility")]
		public string AccessibleName
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				if ( this.accessibleName != value )
				{
					this.accessibleName = value;

					NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeAccessibleName()
		{
			return ( this.AccessibleName != GalleryToolItem.defaultAccessibleName );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName()
		{
			this.AccessibleName = GalleryToolItem.defaultAccessibleName;
		}

				#endregion // AccessibleName

				#region ColumnSpan

		/// <summary>
		/// Specifies then number of columns the the gallery item will span.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ColumnSpan</b> specifies the number of columns that the gallery item will occupy.
		/// It can be used to override <see cref="GalleryToolItemGroup.ItemColumnWidth"/> Default value
		/// is 1.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_GalleryToolItem_P_ColumnSpan")]
		[LocalizedCategory("LC_Behavior")]
		public int ColumnSpan
		{
			get
			{
				return this.columnSpan;
			}
			set
			{
				if ( this.columnSpan != value )
				{
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( "value", value, SR.GetString("ColumnSpanMustBePositive") );

					this.columnSpan = value;

					NotifyPropChange( PropertyIds.ColumnSpan );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeColumnSpan()
		{
			return ( this.ColumnSpan != GalleryToolItem.defaultColumnSpan );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnSpan()
		{
			this.ColumnSpan = GalleryToolItem.defaultColumnSpan;
		}

				#endregion ColumnSpan

				#region Description

		/// <summary>
		/// Descriptive text associated with the item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>Description</b> is descriptive text that is displayed next to the image or 
		/// the title of the item. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_GalleryToolItem_P_Description")]
		[LocalizedCategory("LC_Data")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))] 
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				if ( this.description != value )
				{
					this.formattedDescription = ToolbarsManagerUtilities.ParseFormattedText( value, true );

					this.description = value;

					NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeDescription()
		{
			return ( this.Description != GalleryToolItem.defaultDescription );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDescription()
		{
			this.Description = GalleryToolItem.defaultDescription;
		}

				#endregion // Description

				#region Index

		internal int Index
		{
			get
			{
				GalleryToolItemCollection items = this.ParentCollection;

				if ( null == items )
					return -1;

				if ( this.cachedIndex < 0 || this.cachedIndex >= items.Count || this != items[this.cachedIndex] )
					this.cachedIndex = items.IndexOf(this);

				return this.cachedIndex;
			}
		}

				#endregion // Index
		
				#region IsSelected

		/// <summary>
		/// True if the item is selected.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>IsSelected</b> determines if the item is selected. This is a read only property. To select
		/// the item only in the drop down area, see <see cref="GalleryToolItemGroup.SelectedItemInDropDownArea"/>.
		/// To select the item only in the preview area use <see cref="PopupGalleryTool.SelectItem(GalleryToolItem)"/>.
		/// Item can be actually selected both in the drop down area and the preview area at the same time.
		/// </para>
		/// </remarks>
		/// <seealso cref="GalleryToolItemGroup.SelectedItemInDropDownArea"/> <seealso cref="PopupGalleryTool.SelectItem(GalleryToolItem)"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSelected
		{
			get
			{
				return this.isSelected;
			}
		}

				#endregion // IsSelected

				#region ParentCollection

        /// <summary>
        /// The collection that this item belongs to.
        /// </summary>
        /// <seealso cref="GalleryToolItemCollection"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GalleryToolItemCollection ParentCollection
		{
			get
			{
				return this.PrimaryCollection as GalleryToolItemCollection;
			}
		}

				#endregion // ParentCollection

				#region Settings

		/// <summary>
		/// Returns an instance of <see cref="GalleryToolItemSettings"/> containing display and behavior
		/// settings of the item.
		/// </summary>
		[LocalizedDescription("LD_GalleryToolItem_P_Settings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemSettings Settings
		{
			get
			{
				if ( null == this.settings )
				{
					this.settings = new GalleryToolItemSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSettings()
		{
			return null != this.settings && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets to default value.
		/// </summary>
		public void ResetSettings()
		{
			if ( null != this.settings )
				this.settings.Reset();
		}

				#endregion // Settings

				#region Title

		/// <summary>
		/// Returns or sets the title (or caption) associated with the item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>Title</b> is the caption displayed which generally describes to the user the nature
		/// of the item.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_GalleryToolItem_P_Title")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				if ( this.title != value )
				{
					this.title = value;

					NotifyPropChange( PropertyIds.Title );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeTitle()
		{
			return ( this.Title != GalleryToolItem.defaultTitle );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitle()
		{
			this.Title = GalleryToolItem.defaultTitle;
		}

				#endregion // Title

				#region ToolTipText

		/// <summary>
		/// Returns or sets the tool tip text associated with the item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ToolTipText</b> is the text for the ToolTip that is displayed for item.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_GalleryToolItem_P_ToolTipText")]
		[LocalizedCategory("LC_Data")]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if ( this.toolTipText != value )
				{
					this.toolTipText = value;

					NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeToolTipText()
		{
			return ( this.ToolTipText != GalleryToolItem.defaultToolTipText );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipText()
		{
			this.ToolTipText = GalleryToolItem.defaultToolTipText;
		}

				#endregion // ToolTipText

				#region ToolTipTextFormatted

		/// <summary>
		/// Returns or sets the formtted tool tip text associated with the item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ToolTipTextFormatted</b> is a formatted text that is displayed for the tool tip for the item.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_GalleryToolItem_P_ToolTipTextFormatted")]
		[LocalizedCategory("LC_Data")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ToolTipTextFormatted
		{
			get
			{
				return this.toolTipTextFormatted;
			}
			set
			{
				if ( this.toolTipTextFormatted != value )
				{
					this.toolTipTextFormatted = value;

					NotifyPropChange( PropertyIds.ToolTipTextFormatted );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeToolTipTextFormatted()
		{
			return ( this.ToolTipTextFormatted != GalleryToolItem.defaultToolTipTextFormatted );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipTextFormatted()
		{
			this.ToolTipTextFormatted = GalleryToolItem.defaultToolTipTextFormatted;
		}

				#endregion // ToolTipTextFormatted

				#region ToolTipTitle

		/// <summary>
		/// Specifies the title of the tool tip associated with the item.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ToolTipTitle</b> specifies the title that is displayed for the tool tip 
		/// associated with the item.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_GalleryToolItem_P_ToolTipTitle")]
		[LocalizedCategory("LC_Data")]
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}
			set
			{
				if ( this.toolTipTitle != value )
				{
					this.toolTipTitle = value;

					NotifyPropChange( PropertyIds.ToolTipTitle );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the property's value.
		/// </summary>
		protected bool ShouldSerializeToolTipTitle()
		{
			return ( this.ToolTipTitle != GalleryToolItem.defaultToolTipTitle );
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipTitle()
		{
			this.ToolTipTitle = GalleryToolItem.defaultToolTipTitle;
		}

				#endregion // ToolTipTitle

			#endregion // Public Properties

			#region Internal Properties

				#region AccessibleNameResolved

		internal string AccessibleNameResolved
		{
			get
			{
				string name = this.AccessibleName;
				if (name != null &&
					name.Length > 0)
					return name;

				return this.Title;
			}
		}

				#endregion // AccessibleNameResolved

				#region AccessibleObjects

		internal GalleryToolItemAccessibleObjectDictionary AccessibleObjects
		{
			get
			{
				if (this.accessibleObjects == null)
					this.accessibleObjects = new GalleryToolItemAccessibleObjectDictionary( this );

				return this.accessibleObjects;
			}
		}

				#endregion // AccessibleObjects

				#region DropDownUIRole

		internal Infragistics.Win.AppStyling.UIRole DropDownUIRole 
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null != toolbarsManager )
					return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.PopupGalleryItem );

				return null;
			}
		}

				#endregion // DropDownUIRole

				#region FormattedDescription

		internal ParsedFormattedTextValue FormattedDescription
		{
			get
			{
				return this.formattedDescription;
			}
		}

				#endregion // FormattedDescription

				#region IsActive

		internal bool IsActive(
			PopupGalleryTool galleryInstance,
			GalleryToolItemGroup group,
			GalleryArea itemLocation )
		{
			if ( false == this.isActive )
				return false;

			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					return galleryInstance.GroupWithActiveItem == group;

				case GalleryArea.Preview:
					return true;
			}

			return this.isActive;
		}

				#endregion // IsActive

				#region GalleryTool

		internal PopupGalleryTool GalleryTool
		{
			get
			{
				return this.ParentCollection.GalleryTool;
			}
		}

				#endregion // GalleryTool

				#region PreviewUIRole

		internal Infragistics.Win.AppStyling.UIRole PreviewUIRole 
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
				if ( null != toolbarsManager )
					return StyleUtils.GetRole( toolbarsManager, StyleUtils.Role.PopupGalleryItemPreview );

				return null;
			}
		}

				#endregion // PreviewUIRole

			#endregion // Internal Properties

			#region Private Properties

				#region ToolbarsManager

		private UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.GalleryTool.ToolbarsManager;
			}
		}

				#endregion // ToolbarsManager

			#endregion // Private Properties

		#endregion // Properties
	}
}
