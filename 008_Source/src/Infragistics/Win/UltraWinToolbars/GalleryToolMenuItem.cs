using Infragistics.Shared;


using Infragistics.Win;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;



using System.Windows.Forms.Design;



namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryToolMenuItem Class

	/// <summary>
	/// Represents a wrapper for a gallery tool that displays on a menu.
	/// </summary>
	internal class GalleryToolMenuItem : MenuItemBase
	{
		#region Member Variables

		private PopupGalleryTool	galleryTool;
		private Size				size = Size.Empty;
		private int                 scrollValue;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryToolMenuItem"/> class.
		/// </summary>
		/// <param name="galleryTool">The gallery tool represented by this menu item.</param>
		public GalleryToolMenuItem( PopupGalleryTool galleryTool )
		{
			this.galleryTool = galleryTool;
		} 

		#endregion //Constructors

		#region Base Class Overrides

			#region Activate

				protected internal override void Activate()
				{
					base.Activate();

					// Let the toolbars manager do some activation things in a common place.
					//
					this.ToolbarsManager.InternalSetActiveTool( this.GalleryTool, true, true );

					// If the gallery has no active item, try to navigate to one.
					//
					if ( null == this.GalleryTool.ActiveItem )
						this.GalleryTool.MenuAgent.TryNavigate();
				} 

			#endregion //Activate	
   
			#region AllowResize

				protected internal override bool AllowResize
				{
					get 
					{
						return this.GalleryTool.HasVisibleItems();
					}
				}

			#endregion //AllowResize

			#region CreateAccessibilityInstance

				/// <summary>
				/// Used to create an AccessibleObject for UI Automation
				/// </summary>
				protected internal override AccessibleObject CreateAccessibilityInstance()
				{
					return new GalleryToolMenuItemAccessibleObject(this).AccessibleObject;
				} 

			#endregion //CreateAccessibilityInstance

			#region Deactivate

				protected internal override void Deactivate()
				{
					// if the tool is active, deactivate it
					if ( this.GalleryTool.IsActiveTool )
						this.GalleryTool.IsActiveTool = false;

					// We cannot wait to clear the items until after the base implementation.
					//
					this.GalleryTool.ClearActiveItem( true, GalleryArea.DropDown );

					// call the base
					base.Deactivate();
				} 

			#endregion Deactivate

			#region DrawAsActive

				protected internal override bool DrawAsActive
				{
					get 
					{
						return this.MenuAgent.ActiveMenuItem == this;
					}
				}

			#endregion //DrawAsActive

			#region DropDown

				/// <summary>
				/// Overridden to do nothing; the gallery is not dropped down from this menu item.
				/// </summary>
				/// <param name="owningControl">The control at which <paramref name="point"/> is relative</param>
				/// <param name="point">The point at which to position the menu in client coordinates relative to the specified control.</param>
				/// <param name="exclusionRect">A rectangle that can be be used to avoid overlapping when positioning the submenu. The location of the rectangle is relative to the specified control.</param>
				/// <param name="dropDownPosition">The position to display the tools dropdown relative to this menu.</param>
				/// <param name="delay">Whether the dropdown is delayed.</param>
				/// <param name="closeIfAlreadyOpen">Specifies whether close the dropdown for this menu if it's already open.</param>
				/// <param name="alignRight">Aligns the dropdown menu to the right so that its right edge is positioned on the specified point.</param>
				/// <param name="autocloseDropdown">Indicates if this submenu should automatically close as soon as the mouse is moved to another item.</param>
				protected internal override void DropDown( Control owningControl,
														   Point point,
														   Rectangle exclusionRect,
														   DropDownPosition dropDownPosition,
														   bool delay, 
														   bool closeIfAlreadyOpen,
														   bool alignRight,
														   bool autocloseDropdown)
				{
				}

			#endregion //DropDown

			#region GetMenuUIElement

				protected override UIElement GetMenuUIElement( UIElement parentElement, UIElement previousElement )
				{
					// if we don't have a previous element or it isn't a PopupGalleryMenuItemUIElement, create one
					//
					if ( null == previousElement || previousElement.GetType() != typeof( PopupGalleryMenuItemUIElement ) )
					{
						return new PopupGalleryMenuItemUIElement( parentElement, this );
					}
					else
					{
						// if there is a previous element, we should reinitialize it
						//
						( (PopupGalleryMenuItemUIElement)previousElement).InitializeElement( this, parentElement );

						return previousElement;
					}

				}
			#endregion //GetMenuUIElement

			#region GetMenuUIElementType

				protected internal override Type GetMenuUIElementType()
				{
					return typeof( PopupGalleryMenuItemUIElement );
				}

			#endregion //GetMenuUIElementType
				
			#region GetRequiredHeight

	        internal override int GetRequiredHeight(int itemWidth)
	        {
	            if (size.IsEmpty == false)
	                return size.Height;

	            int remainingWidth = itemWidth;

	            if (this.GalleryTool.AllowResizeDropDown)
	                remainingWidth -= SystemInformation.VerticalScrollBarWidth;

	            return this.GalleryTool.GetMinimumHeight(remainingWidth);
	        }

				#endregion //GetRequiredHeight
				
			#region IsBeingCustomized

				protected internal override bool IsBeingCustomized
				{
					get
					{
						if ( null == this.ToolbarsManager )
							return false;

						return this.ToolbarsManager.CustomizingTool(this.Tool);
					}
					set
					{
						if ( value == true && null != this.ToolbarsManager )
							this.ToolbarsManager.ToolBeingCustomized = this.Tool;
					}
				}

			#endregion //IsBeingCustomized

			#region IsSameMenuItem

				internal override bool IsSameMenuItem(MenuItemBase menuItem)
				{
					GalleryToolMenuItem otherGalleryMenuItem = menuItem as GalleryToolMenuItem;

					// true if both MenuItemGalleryTools are non-null and are representing the same GalleryTool
					//
					if( otherGalleryMenuItem != null &&
						this.galleryTool != null &&
						otherGalleryMenuItem.galleryTool != null &&
						otherGalleryMenuItem.galleryTool.IsSameLogicalTool( this.galleryTool ) )
						return true;

					// otherwise true only if the other item is a gallery menu item referencing the same GalleryTool instance
					return ( otherGalleryMenuItem != null && this.galleryTool == otherGalleryMenuItem.galleryTool);
				}

			#endregion //IsSameMenuItem
						   
			#region MaximumSize

				protected internal override System.Drawing.Size MaximumSize
				{
					get
					{
						return this.GalleryTool.MaximumItemAreaSize;
					}
				}

			#endregion //MaximumSize

			#region MinimumSize

				protected internal override System.Drawing.Size MinimumSize
				{
					get
					{
						return this.GalleryTool.MinimumItemAreaSize;
					}
				}

			#endregion //MinimumSize

			#region PreferredMinimumSize

				protected internal override System.Drawing.Size PreferredMinimumSize
				{
					get
					{
						return this.GalleryTool.PreferredMinimumItemAreaSize;
					}
				}

			#endregion //PreferredMinimumSize

			#region PreferredSize

				protected internal override System.Drawing.Size PreferredSize
				{
					get
					{
						return this.CachedSize;
					}
				}

			#endregion //PreferredSize

			#region ResetCachedSize

				internal override void ResetCachedSize()
				{
					this.size = Size.Empty;
					base.ResetCachedSize();
				}

			#endregion //ResetCachedSize

			#region ResizeWhenPartial
	
				internal override bool ResizeWhenPartial
				{
					get { return true; }
				}

			#endregion //ResizeWhenPartial

			#region ResolveAppearance

				/// <summary>
				/// Resolves the properties of an appearance for this item
				/// </summary>
				/// <param name="appearance">The appearance to resolve (ref)</param>
				/// <param name="requestedProps">The properties requested to be resolved</param>
				/// <param name="drawAsActive">Indicates whether the menu item should be considered active</param>
				protected internal override void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive )
				{
					this.galleryTool.ResolveAppearance( ref appearance, ref requestedProps, drawAsActive, this.DrawAsPressed );
				}

			#endregion //ResolveAppearance

            #region SetSizeInternal

                internal override void SetSizeInternal(Size newSize)
                {
	                this.size = newSize;
	                base.SetSizeInternal(newSize);
                } 
            #endregion
			
			#region Size

				protected internal override System.Drawing.Size Size
				{
					get
					{
						// if the size is empty, return the preferred size of the item area
						if ( this.size == Size.Empty )
							return this.GalleryTool.PreferredItemAreaSize;

						return this.size;
					}
				}

			#endregion //Size

			#region Tool

				protected internal override ToolBase Tool
				{
					get { return this.GalleryTool; }
				}

			#endregion //Tool

			#region ToolbarsManager

				internal override UltraToolbarsManager ToolbarsManager
				{
					get { return this.GalleryTool.ToolbarsManagerInControl; }
				}

			#endregion //ToolbarsManager

		    #region ShowPartially
		    internal override bool ShowPartially
		    {
		        get { return true; }
		    }
		    #endregion //ShowPartially
		    
		    #region SupportsTrailingSeparators
			internal override bool SupportsTrailingSeparators
	        {
		        get { return false; }
	        }
			#endregion //SupportsTrailingSeparators
			
			#region UIRole
			public override Infragistics.Win.AppStyling.UIRole UIRole
		    {
		        get
		        {
		            if (this.galleryTool != null)
		                return this.galleryTool.UIRoleOnMenus;

		            return null;
		        }
		    }
			#endregion UIRole 
	    #endregion //Base Class Overrides

		#region Properties

			#region GalleryTool

				internal PopupGalleryTool GalleryTool
				{
					get { return this.galleryTool; }
				}

			#endregion //GalleryTool

		    #region ScrollValue

		        internal int ScrollValue
		        {
		            get { return this.scrollValue; }
		            set { this.scrollValue = value; }
		        }
		    #endregion //ScrollValue
	    #endregion //Properties

		#region Methods

			#region GetPageDownItem

				internal GalleryToolItem.ItemLocationInfo GetPageDownItem( GalleryToolItemGroup groupWithItem, int row )
				{
					PopupGalleryGroupAreaUIElement groupArea = (PopupGalleryGroupAreaUIElement)this.UIElement.GetDescendant(
														typeof(PopupGalleryGroupAreaUIElement) );

					// if the groups area isn't available, just return null
					if ( null == groupArea )
						return null;

					return groupArea.GetPageDownItem( groupWithItem, row );
				} 

			#endregion //GetPageDownItem

			#region GetPageUpItem

				internal GalleryToolItem.ItemLocationInfo GetPageUpItem( GalleryToolItemGroup groupWithItem, int row )
				{
					PopupGalleryGroupAreaUIElement groupArea = (PopupGalleryGroupAreaUIElement)this.UIElement.GetDescendant(
														typeof(PopupGalleryGroupAreaUIElement) );

					// if the groups area isn't available, just return null
					if ( null == groupArea )
						return null;

					return groupArea.GetPageUpItem( groupWithItem, row );
				} 

			#endregion //GetPageUpItem

		#endregion //Methods

		#region GalleryToolMenuItemAccessibleObject

		internal class GalleryToolMenuItemAccessibleObject : MenuItemAccessibleObject
		{
			private GalleryToolMenuItem menuItem;
			private PopupGalleryTool	gallery;

			#region Constructor

			public GalleryToolMenuItemAccessibleObject( GalleryToolMenuItem menuItem ) : base( menuItem )
			{
				this.menuItem	= menuItem;
				this.gallery	= this.menuItem.GalleryTool;
			}

			#endregion //Constructor

			#region AccessibleObject Overrides

			/// <summary>
			/// Returns accessible object by index
			/// </summary>
			public override AccessibleObject GetChild( int index )
			{
				if ( ! this.gallery.IsOpen )
					return null;

				// If FilterBar is visible
				if ( this.gallery.ShowFilterBarResolved )
				{
					if ( index == 0 )
						return this.gallery.FilterBarAccessibleObject;

					index--;
				}
				 				
				GalleryToolItemGroup groupWithItem = null;
				GalleryToolItem		 item = null;
				
				// Find item with specified index
				foreach ( GalleryToolItemGroup group in this.gallery.GetAllVisibleGroups() )
				{
					if ( index < group.Items.Count )
					{
						groupWithItem = group;
						item = group.Items[index];
						break;
					}

					index -= group.Items.Count;
				}

				// Return item AccessibleObject
				return this.GetAccessibleObjectForItem( item, groupWithItem );
			}

			/// <summary>
			/// Returns count of items + filterbar if it's visible.
			/// </summary>
			public override int GetChildCount()
			{
				if ( ! this.gallery.IsOpen )
					return 0;

				int childCount = 0;

				// If FilterBar is visible
				if ( this.gallery.ShowFilterBarResolved )
					childCount++;

				// Add the item count of each visible group
				foreach ( GalleryToolItemGroup group in this.gallery.GetAllVisibleGroups() )
					childCount += group.Items.Count;

				// Return child count
				return childCount;
			}

			public override AccessibleObject GetFocused()
			{
				if ( this.gallery.ShowFilterBarResolved && this.gallery.IsFilterBarActive )
					return this.gallery.FilterBarAccessibleObject;
              
				return this.GetAccessibleObjectForItem( this.gallery.ActiveItem, this.gallery.GroupWithActiveItem );
			}

			public override AccessibleObject GetSelected()
			{
				return this.GetFocused();
			}

			/// <summary>
			/// Returns item from point.
			/// </summary>
			/// <param name="x">X coord</param>
			/// <param name="y">Y coord</param>
			public override AccessibleObject HitTest( int x, int y )
			{
				UIElement rootUIElement = this.menuItem.UIElement;

				if ( null == rootUIElement )
					return null; 
				
				// Convert screen coords to popup coords				
				Point relativPoint = rootUIElement.Control.PointToClient( new Point( x, y ) );
							
				// Get UIElement from point
				UIElement hitUIElement = rootUIElement.ElementFromPoint( relativPoint );

				if ( null == hitUIElement )
					return null;

				if ( null != hitUIElement.GetAncestor( typeof( PopupGalleryFilterBarUIElement ) ) )
					return this.gallery.FilterBarAccessibleObject;

				GalleryToolItem			item = (GalleryToolItem)hitUIElement.GetContext( typeof( GalleryToolItem ) );
				GalleryToolItemGroup	groupWithItem = (GalleryToolItemGroup)hitUIElement.GetContext( typeof( GalleryToolItemGroup ) );

				if ( null == item )
					return base.HitTest( x, y );

				return this.GetAccessibleObjectForItem( item, groupWithItem );
			}

			/// <summary>
			/// Returns string that represents the menu item shortcut, such as the key sequence for KeyUp or KeyDown.
			/// </summary>
			public override string KeyboardShortcut
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// method navigates through accesibles.
			/// </summary>
			/// <param name="navdir">Direction of navigtion.</param>
			/// <returns>accessible object.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{				
				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
					{
						foreach( GalleryToolItemGroup group in this.gallery.GetAllVisibleGroups() )
						{
							if( group.Items.Count > 0 )
								return this.GetAccessibleObjectForItem( group.Items[0], group );
						}
						break;
					}
					case AccessibleNavigation.LastChild:
					{
						List< GalleryToolItemGroup > groups = this.gallery.GetAllVisibleGroups();

						for ( int i = groups.Count - 1; i >= 0; i-- )
						{
							GalleryToolItemGroup group = groups[ i ];

							if ( group.Items.Count > 0 )
								return this.GetAccessibleObjectForItem( group.Items[group.Items.Count - 1], group );
						}
						break;
					}
					default:
					{
						return base.Navigate( navdir );
					}
				}
                
				if ( this.gallery.ShowFilterBarResolved )
					return this.gallery.FilterBarAccessibleObject;

				return base.Navigate( navdir );
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.List; }
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			/// <param name="flags">Selection flags.</param>
			public override void Select( AccessibleSelection flags )
			{
			}

			#endregion //AccessibleObject Overrides
                       
			#region Methods

			/// <summary>
			/// Returns AccessibleObject by item and group
			/// </summary>
			private AccessibleObject GetAccessibleObjectForItem( GalleryToolItem	item,
															  GalleryToolItemGroup	groupWithItem )
			{
				if ( null == item )
					return null;
			
				return item.AccessibleObjects.GetAccessibleObject( this.gallery, groupWithItem, GalleryArea.DropDown );
			}

			#endregion // Methods

		}

		#endregion //GalleryToolMenuItemAccessibleObject
	}

	#endregion //GalleryToolMenuItem Class
}
