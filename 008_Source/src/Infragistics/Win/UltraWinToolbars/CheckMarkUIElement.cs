/*
 * Draws the check mark box shown beside a checked menu item, with a centred check or option-set
 * image inside it. The owning toolbars manager's resolved style decides the box's border style.
 * That border style in turn decides whether the element clips itself and whether its region is
 * rounded, and the Windows Vista style skips painting the back color and borders. Appearance is
 * resolved by the manager from the owning menu's settings and the active flag that Initialize
 * stores. The image child is created once, on first use, and is re-centred on every layout pass.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region CheckMarkUIElement Class

	/// <summary>
    /// Represents the check mark on menu items that are checked.
	/// </summary>
    public class CheckMarkUIElement : UIElement
	{
		#region Member Variables

        /// <summary>
        /// Set only through Initialize and passed to the manager when resolving appearance; it
        /// stays false unless Initialize is called before appearance is resolved.
        /// </summary>
        private bool isActive;
        /// <summary>
        /// Every style, bitmap, role and appearance query goes through this manager, and the code
        /// never checks it for null.
        /// </summary>
        private UltraToolbarsManager toolbarsManager;
        /// <summary>
        /// Created on first access to ImageElement and reused after that.
        /// </summary>
        private CheckMarkImageUIElement imageElement;

		#endregion Member Variables
		
		#region Constructor

        internal CheckMarkUIElement(UIElement parentElement, UltraToolbarsManager toolbarsManager)
			: base( parentElement )
		{
            this.toolbarsManager = toolbarsManager;
		}

		#endregion Constructor

		#region Properties

		#region BorderSides

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return System.Windows.Forms.Border3DSide.All;
			}
		}

		#endregion BorderSides

        #region BorderStyle

        /// <summary>
        /// Returns the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Vista returns Rounded1 too, so Vista still gets the rounded clip and region even
                // though its back color and borders are not drawn.
                if (this.toolbarsManager.StyleResolved == ToolbarStyle.Office2007 ||
                    this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista ||
                    this.toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon)
                {
                    return UIElementBorderStyle.Rounded1;
                }

                // Any style not matched above ends here: Solid when the manager reports a
                // non-Office2000 style, otherwise InsetSoft.
                if (this.toolbarsManager.IsNonOffice2000Style)
				{
					return UIElementBorderStyle.Solid;
				}
				else
				{
					return UIElementBorderStyle.InsetSoft;
				}
            }
        }
        #endregion //BorderStyle

		#endregion Properties

        #region Base Class Overrides

		#region DrawBackColor

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            // Don't draw the backcolor on Windows Vista.
            //
            if ( ToolbarStyle.WindowsVista == this.toolbarsManager.StyleResolved )
                return;
            
            base.DrawBackColor( ref drawParams );			
		}

		#endregion DrawBackColor

        #region DrawBorders

        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            // Don't draw the borders on Windows Vista.
            //
            if ( ToolbarStyle.WindowsVista == this.toolbarsManager.StyleResolved )
                return;

            base.DrawBorders( ref drawParams );
        }

        #endregion // DrawBorders

        #region ClipSelf

        /// <summary>
        /// ClipSelf
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                // Clipping follows the border style, so whenever BorderStyle resolves to Rounded1,
                // painting is kept inside the rounded shape built by Region.
                if ( UIElementBorderStyle.Rounded1 == this.BorderStyle )
                    return true;
                return base.ClipSelf;
            }
        }

        #endregion // ClipSelf

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            SettingsBase owningMenuSettings = null;

            // The tool comes from the parent's context. If no tool is found, or its owner is
            // neither a menu nor an application menu area, null settings are passed to the
            // manager.
            ToolBase tool = this.Parent.GetContext(typeof(ToolBase)) as ToolBase;
            
            if (tool != null)
            {
                if (tool.OwnerIsMenuInternal)
                    owningMenuSettings = tool.OwningMenuInternal.Settings;
                else if (tool.OwnerIsApplicationMenuArea)
                    owningMenuSettings = tool.OwningApplicationMenuArea.Settings;
            }            

            this.toolbarsManager.ResolveMenuItemCheckMarkAppearance(owningMenuSettings, ref appearance, ref requestedProps, this.isActive );			
		}

		#endregion InitAppearance

        #endregion //Base Class Overrides

        #region Region
        public override System.Drawing.Region Region
        {
            get
            {
                // BorderStyle is read once here because it is worked out from the manager's style
                // on every access.
                UIElementBorderStyle borderStyle = this.BorderStyle;

                if (borderStyle == UIElementBorderStyle.Rounded1)
                {
                    return DrawUtility.CreateBorderRegion(this.Rect, borderStyle);
                }

                return base.Region;
            }
        }
        #endregion //Region	
        #region UIRole
        // We have to do this to allow UIRoles to work.
        //
        /// <summary>
        /// Returns the UIRole associated with the element.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use this to associate a role with an element. Default is Null. Note this cannot be changed unless the element is recreated.</para>
        /// </remarks>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.toolbarsManager, StyleUtils.Role.MenuCheckMark);
            }
        }
        #endregion //UIRole

        #region PositionChildElements
        protected override void PositionChildElements( )
        {
            Rectangle rect = this.Rect;
            Rectangle imageRect = rect;
            imageRect.Size = this.CheckMarkBitmapResolved.Size;
            // The cached image element is removed and added back, so after each layout the element
            // has exactly this one child.
            this.ChildElements.Clear( );
            // Centres the image with integer division. For example, a 20x18 box with a 16x16
            // bitmap gives an offset of (2,1); with a 15-pixel-wide bitmap, (20-15)/2 = 2, so the
            // odd pixel falls on the right.
            imageRect.Offset( ( rect.Width - imageRect.Width ) / 2,
                ( rect.Height - imageRect.Height ) / 2 );
            this.ImageElement.Rect = imageRect;
            this.ChildElements.Add( this.ImageElement );
        }
        #endregion // PositionChildElements

        #region Internal Utilities
        
        private Image CheckMarkBitmapResolved
        {
            get
            {
                // A state button tool that belongs to an option set shows the option-set bitmap;
                // any other tool, or no state button tool at all, uses the plain check mark
                // bitmap.
                StateButtonTool stateTool = this.Parent.GetContext(typeof(StateButtonTool)) as StateButtonTool;

                if (stateTool != null && stateTool.OptionSet != null)
                {
                    return this.toolbarsManager.OptionSetBitmap;
                }

                return this.toolbarsManager.CheckMarkBitmap;
            }
        }

        internal CheckMarkImageUIElement ImageElement
        {
            get
            {
                // The bitmap is resolved only here, when the element is first created.
                if ( null == this.imageElement )
                {
                    this.imageElement =
                        new CheckMarkImageUIElement( this, this.CheckMarkBitmapResolved );
                }
                return this.imageElement;
            }
        }

        internal void Initialize( bool isActive )
        {
            this.isActive = isActive;
        }

		#endregion Internal Utilities
	}

	#endregion CheckMarkUIElement Class
}
