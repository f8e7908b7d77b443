/*
 * Stands in for an empty menu entry and keeps the toolbars manager it was given, with the
 * EmptyMenuItem as its primary context. Drawing adds a tool-drag insertion point when the manager
 * wants one shown on this element. Appearance comes from the menu item, but image settings are
 * dropped. For customization it always reports that it belongs to a menu rather than a toolbar,
 * and takes its owner from the menu item.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	public class EmptyMenuItemUIElement : UIElement, IProvideToolCustomizeInfo
	{
		#region Fields

		private UltraToolbarsManager toolbarsManager;

		#endregion //Fields

		#region Constructors

		internal EmptyMenuItemUIElement( UIElement parent, 
			UltraToolbarsManager toolbarsManager, EmptyMenuItem emptyMenuItem )
			: base( parent )
		{
			this.toolbarsManager = toolbarsManager;
			// MenuItem reads this context back, so appearance resolution and Owner both depend on
			// it being an EmptyMenuItem.
			base.PrimaryContext = emptyMenuItem;
		}

		#endregion //Constructors

		#region Overridden Methods

		#region DrawForeground

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			base.DrawForeground( ref drawParams );

			// Passing a null tool with this element asks the manager whether a drag would insert
			// here. The marker is drawn after the base foreground so it sits on top.
			if ( this.ToolbarsManager.ShouldDisplayInsertionPoint( null, this ) )
			{
				UltraToolbarsManager.DrawToolDragInsertionPoint(
					true, this.ToolbarsManager.DrawInsertionPointAtFarEnd, this, ref drawParams );
			}
		}

		#endregion //DrawForeground

		#region InitAppearance

		protected override void InitAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// Clearing the image flags after resolution stops any later step from resolving an
			// image for this element.
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );

			// Unset image related properties.
			//
			requestedProps &= ~( AppearancePropFlags.ImageBackground |
				AppearancePropFlags.ImageBackgroundAlpha |
				AppearancePropFlags.ImageBackgroundStyle |
				AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign |
				AppearancePropFlags.Image );
		}

		#endregion //InitAppearance

		#endregion //Overridden Methods

		#region Properties

		#region Public Properties

		#region ToolbarsManager

		/// <summary>
		/// The <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager"/> that this element is associated with.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		} 

		#endregion //ToolbarsManager 

		#endregion //Public Properties 

		#region Internal Properties

		/// <summary>
		/// The as cast yields null if the context was replaced by something other than an
		/// EmptyMenuItem.
		/// </summary>
		internal EmptyMenuItem MenuItem { get { return this.PrimaryContext as EmptyMenuItem; } }

		#endregion //Internal Properties

		#endregion //Properties

		#region Methods

		#region Internal
		
		/// <summary>
		/// Re-points an existing element at another item so it can be reused instead of recreated.
		/// </summary>
		internal void InitializeElement( EmptyMenuItem emptyMenuItem )
		{
			base.PrimaryContext = emptyMenuItem;
		}
		#endregion //Internal

		#endregion //Methods

		#region IProvideToolCustomizeInfo Members

		bool IProvideToolCustomizeInfo.OwnerIsMenu
		{
			get { return true; }
		}

		bool IProvideToolCustomizeInfo.OwnerIsToolbar
		{
			get { return false; }
		}

		PopupMenuTool IProvideToolCustomizeInfo.OwningMenu
		{
			// The cast reaches the explicit Owner member; the result is null when the owner is not
			// a PopupMenuTool.
			get { return ( (IProvideToolCustomizeInfo)this ).Owner as PopupMenuTool; }
		}

		UltraToolbar IProvideToolCustomizeInfo.OwningToolbar
		{
			get { return null; }
		}

		UIElement IProvideToolCustomizeInfo.UIElement
		{
			get { return this; }
		}

		object IProvideToolCustomizeInfo.Owner
		{
			get { return this.MenuItem.Owner; }
		}

		#endregion //IProvideToolCustomizeInfo Members
	}
}
