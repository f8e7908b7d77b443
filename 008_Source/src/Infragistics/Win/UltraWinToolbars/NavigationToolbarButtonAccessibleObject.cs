using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Infragistics.Win;
using Infragistics.Shared;



namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationToolbarButtonAccessibleObject

	/// <summary>
	/// Encapsulates a <see cref="NavigationToolbar"/> button.
	/// </summary>
	public class NavigationToolbarButtonAccessibleObject : AccessibleObjectWrapper
	{

		#region Member Variables

		private NavigationToolbarButtonType buttonType;
		private NavigationToolbar toolbar;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationToolbarButtonAccessibleObject"/> class.
		/// </summary>
		/// <param name="toolbar">The parent <see cref="NavigationToolbar"/> object</param>
		/// <param name="buttonType">The type of the button</param>
		public NavigationToolbarButtonAccessibleObject( NavigationToolbar toolbar, NavigationToolbarButtonType buttonType )
		{
			this.toolbar = toolbar;
			this.buttonType = buttonType;
		}
		#endregion Constructor

		#region Bounds

		/// <summary>
		/// Gets the accessible object's bounding rectangle.
		/// </summary>
		public override Rectangle Bounds
		{
			get
			{
				Rectangle bounds = Rectangle.Empty;
				UIElement mainElement = this.toolbar.UIElement;

				if ( mainElement == null )
					return bounds;

				UIElement relevantElement = null;

				// Locate the appropriate ui element
				//
				switch ( this.buttonType )
				{
					case NavigationToolbarButtonType.Back:
					case NavigationToolbarButtonType.Forward:
						relevantElement = mainElement.GetDescendant( typeof( NavigationToolbarButtonUIElement ), this.buttonType );
						break;
					case NavigationToolbarButtonType.RecentHistory:
						relevantElement = mainElement.GetDescendant( typeof( NavigationToolbarRecentHistoryButtonUIElement ) );
						break;
				}

				// If found, then generate the rectangle
				//
				if ( null != relevantElement 
					&& null != this.MarshallingControl )
				{
					bounds = this.MarshallingControl.RectangleToScreen( relevantElement.Rect );
				}

				return bounds;
			}
		}
		#endregion Bounds

		#region DefaultAction

		/// <summary>
		/// Gets a string that describes the default action of the object. If not defined returns null.
		/// </summary>
		public override string DefaultAction
		{
			get
			{
				switch ( this.buttonType )
				{
					case NavigationToolbarButtonType.Back:
					case NavigationToolbarButtonType.Forward:
						return SR.GetString( "DefaultAction_ButtonTool_On_Toolbar" );
					case NavigationToolbarButtonType.RecentHistory:
						return this.toolbar.IsRecentHistoryMenuShown
							? SR.GetString( "DefaultAction_Popup_Opened" )
							: SR.GetString( "DefaultAction_Popup_Closed" );
					default:
						return base.DefaultAction;
				}

			}
		}
		#endregion Defaultaction

		#region GetChild

		/// <summary>
		/// Returns the Accessible Object at the specified index.
		/// </summary>
		/// <param name="index">The child object index.</param>
		/// <returns>The Accessible Object at the specified index.</returns>
		public override AccessibleObject GetChild( int index )
		{
			return null;
		}
		#endregion GetChild

		#region GetChildCount

		/// <summary>
		/// Returns the number of child objects contained within the object.
		/// </summary>
		/// <returns>The child object count.</returns>
		public override int GetChildCount()
		{
			return 0;
		}
		#endregion GetChildCount

		#region Marshalling

		/// <summary>
		/// Returns the control that this ui element is associated with.
		/// </summary>
		/// <returns>The container the toolbars manager docks within.</returns>
		protected override Control GetMarshallingControl()
		{
			UltraToolbarsManager manager = this.toolbar.ToolbarsManager;

			if ( null == manager )
				return null;

			// Return the dockwithincontainer since thats the object we'll be
			// using as the wrapper's owningcontrol
			//
			return manager.DockWithinContainer;
		}
		#endregion Marshalling

		#region Name
		/// <summary>
		/// Gets the name of the accessible object.
		/// </summary>
		public override string Name
		{
			get
			{
				// prioritize a user-defined name over supplying an internal one
				//
				string name = base.Name;

				if ( null != name && name.Length > 0 )
					return name;

				switch ( this.buttonType )
				{
					case NavigationToolbarButtonType.Back:
						return SR.GetString( "AccessibleName_NavigationToolbarBackButton" );
					case NavigationToolbarButtonType.Forward:
						return SR.GetString( "AccessibleName_NavigationToolbarForwardButton" );
					case NavigationToolbarButtonType.RecentHistory:
						return SR.GetString( "AccessibleName_NavigationToolbarRecentHistoryButton" );
				}

				return null;
			}

			set
			{
				base.Name = value;
			}
		}
		#endregion Name

		#region Navigate
		/// <summary>
		/// Navigates to another accessible object.
		/// </summary>
		/// <param name="navdir">One of the AccessibleNavigation values.</param>
		/// <returns>An AccessibleObject relative to the current object.</returns>
		public override AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			switch ( navdir )
			{
				case AccessibleNavigation.Right:
				case AccessibleNavigation.Next:
				{
					// Go to sibling item
					//
					switch ( this.buttonType )
					{
						case NavigationToolbarButtonType.Back:
							return this.toolbar.ForwardButtonAccessibleObject;
						case NavigationToolbarButtonType.Forward:
							return this.toolbar.RecentHistoryButtonAccessibleObject;
						case NavigationToolbarButtonType.RecentHistory:
						{
							return ( this.toolbar.Tools.Count > 0 ) ? this.toolbar.Tools[ 0 ].AccessibilityObject : null;
						}
					}
					break;
				}
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Previous:
				{
					// Go to sibling item
					//
					switch ( this.buttonType )
					{
						case NavigationToolbarButtonType.Back:
							return null;
						case NavigationToolbarButtonType.Forward:
							return this.toolbar.BackButtonAccessibleObject;
						case NavigationToolbarButtonType.RecentHistory:
							return this.toolbar.ForwardButtonAccessibleObject;
					}
					break;
				}

				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					// Toolbar does not have child controls
					//
					return null;
			}

			return this.toolbar.Navigate( navdir );
		}
		#endregion Navigate

		#region Parent

		/// <summary>
		/// Gets the parent of the accessible object.
		/// </summary>
		public override AccessibleObject Parent
		{
			get
			{
				return this.toolbar.AccessibilityObject;
			}
		}
		#endregion Parent

		#region Role

		/// <summary>
		/// Gets the role of this accessible object.
		/// </summary>
		public override AccessibleRole Role
		{
			get
			{
				return this.buttonType == NavigationToolbarButtonType.RecentHistory
					? System.Windows.Forms.AccessibleRole.ButtonMenu
					: AccessibleRole.PushButton;
			}
		}
		#endregion Role

	}
	#endregion NavigationToolbarButtonAccessibleObject
}
