using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing.Imaging;
using System.Resources;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
    /// A special type of <see cref="ToolBase"/> that the control uses when merging.
    /// </summary>
    [Serializable()]
    public sealed class MdiMergePlaceholderTool : ToolBase, ISerializable
    {
		#region Constructor

		internal MdiMergePlaceholderTool( string key )
			: base( key ) { }

        #endregion // Constructor

        #region Deserialization Constructor

        private MdiMergePlaceholderTool(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion // Deserialization Constructor

        #region ISerializable implementation

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion

		#region Implementation Of Abstract Members

        #region AccessibleChildCount

        internal protected override int AccessibleChildCount  
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool  != null ? underlyingTool.AccessibleChildCountInternal : 0;
			}
		}

		#endregion AccessibleChildCount

		#region Bounds

		/// <summary>
		/// Simply returns the Bounds of the underlying tool that's representing it.
		/// </summary>
		public override System.Drawing.Rectangle Bounds
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.Bounds;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return Rectangle.Empty;
			}
		}

		#endregion Bounds

		#region ButtonStyle

		internal override Infragistics.Win.UIElementButtonStyle ButtonStyle
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (underlyingTool != null)
					return underlyingTool.ButtonStyle;

				return base.ButtonStyle;
			}
		}

		#endregion //ButtonStyle

		#region CalculateLogicalSizeOfToolInstance

		internal protected override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.CalculateLogicalSizeOfToolInstance();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return Size.Empty;
		}

		#endregion CalculateLogicalSizeOfToolInstance

		#region CanActivate

		/// <summary>
		/// Returns the value of CanActivate of the underlying tool, or false if there is none.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool CanActivate
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.CanActivate;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion CanActivate

		#region CanAddToQuickAccessToolbar

        /// <summary>
        /// Indicates if this tool can be added to the quick access toolbar based on the type of tool.
        /// </summary>
		protected internal override bool CanAddToQuickAccessToolbar
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					return underlyingTool.CanAddToQuickAccessToolbar;
				}

				return base.CanAddToQuickAccessToolbar;
			}
		}

		#endregion //CanAddToQuickAccessToolbar	
    
		#region CanSetDisplayStyle

		/// <summary>
		/// Returns the value of CanSetDisplayStyle of the underlying tool, or false if there is none.
		/// </summary>
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.CanSetDisplayStyle;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion CanSetDisplayStyle
 
		#region CanSetToolWidth

		/// <summary>
		/// Returns the value of CanSetToolWidth of the underlying tool, or false if there is none.
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.CanSetToolWidth;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion CanSetToolWidth
 
		#region Clone

		/// <summary>
		/// Returns a copy of the tool.  Implemented to support clone
		/// </summary>
		/// <param name="cloneNewInstance">Sets value that indicates whether a new instance tool should be created.</param>
		/// <returns>A copy of this tool.</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// always return a copy instance
            MdiMergePlaceholderTool retVal = new MdiMergePlaceholderTool(this.Key);

			retVal.InitializeFrom( this, cloneNewInstance );

			// return the new copy
			return retVal;
		}

		#endregion Clone

		#region Control

		/// <summary>
		/// Gets or sets the control associated with this tool if the tool is a control container.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public override Control Control
		{
			get
			{
				// If we have an underlying tool then get the control
				// from the underlying tool. If there is no underlying tool
				// then there is no control.
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.Control;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return null;
			}
			set
			{
				// If we have an underlying tool then set the control
				// on the underlying tool. If there is no underlying tool
				// then just use the standard ToolBase.Control property
				// implementation.
				ToolBase underlyingTool = this.UnderlyingTool;

				if ( null != underlyingTool )
					underlyingTool.Control = value;
				else
					base.Control = value;
			}
		}

		#endregion Control

		#region DeactivateParentContainersOnKeyTipActivate

		internal override bool DeactivateParentContainersOnKeyTipActivate
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (underlyingTool != null)
					return underlyingTool.DeactivateParentContainersOnKeyTipActivate;

				return base.DeactivateParentContainersOnKeyTipActivate;
			}
		}

		#endregion //DeactivateParentContainersOnKeyTipActivate	
    
		#region DefaultAccessibleRole

		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				// Delegate to the underlying tool
				ToolBase underlyingTool = this.UnderlyingTool;
				
				return underlyingTool != null ? underlyingTool.DefaultAccessibleRoleInternal : System.Windows.Forms.AccessibleRole.None;
			}
		}

		#endregion DefaultAccessibleRole

        #region DefaultAction

        protected override string DefaultAction
        {
            get
            {
                ToolBase underlyingTool = this.UnderlyingTool;

                return underlyingTool != null ? underlyingTool.DefaultActionInternal : null;
            }
        }

        #endregion //DefaultAction

        #region DefaultCaption

        /// <summary>
        /// Returns string.Empty if there's no underlying tool, otherwise it returns the underlying
        /// tool's <see cref="ToolBase.DefaultCaption"/>
        /// </summary>
        protected internal override string DefaultCaption
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				
				return underlyingTool != null ? underlyingTool.DefaultCaption : string.Empty;
			}
		}

		#endregion DefaultCaption

		#region DefaultSize

		/// <summary>
		/// Returns the underlying tool's DefaultSize
		/// </summary>
		public override Size DefaultSize
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultSize;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return Size.Empty;
			}
		}

		#endregion DefaultSize

		#region DefaultAllowMultipleInstances

		/// <summary>
		/// Returns true if there is no underlying tool, otherwise delegates to the underlying tool.
		/// </summary>
		protected internal override bool DefaultAllowMultipleInstances
		{
			get 
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool == null || underlyingTool.DefaultAllowMultipleInstances; 
			}
		}

		#endregion DefaultAllowMultipleInstances

		#region DefaultBackColor

		/// <summary>
		/// Simply returns the DefaultBackColor of the underlying tool
		/// </summary>
		protected internal override System.Drawing.Color DefaultBackColor
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultBackColor;;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return base.DefaultBackColor;;
			}
		}

		#endregion DefaultBackColor

		#region DefaultForeColor

		/// <summary>
		/// Simply returns the DefaultForeColor of the underlying tool
		/// </summary>
		protected internal override System.Drawing.Color DefaultForeColor
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultForeColor;;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return base.DefaultForeColor;;
			}
		}

		#endregion DefaultForeColor

		#region DefaultImage

		protected internal override System.Drawing.Image DefaultImage
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.DefaultImage : base.DefaultImage;
			}
		}

		#endregion DefaultImage

		#region DefaultInstanceDisplaysImageOnMenus

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnMenus
		{
			get 
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultInstanceDisplaysImageOnMenus;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion DefaultInstanceDisplaysImageOnMenus

		#region DefaultInstanceDisplaysImageOnToolbars

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultInstanceDisplaysImageOnToolbars;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion DefaultInstanceDisplaysImageOnToolbars

		#region DefaultInstanceDisplaysTextOnMenus

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnMenus
		{
			get 
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultInstanceDisplaysTextOnMenus;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion DefaultInstanceDisplaysTextOnMenus

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get 
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultInstanceDisplaysTextOnToolbars;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion DefaultInstanceDisplaysTextOnToolbars

		#region DefaultIsFirstInGroup

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override bool DefaultIsFirstInGroup
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.DefaultIsFirstInGroup;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return base.DefaultIsFirstInGroup;
			}
		}

		#endregion DefaultIsFirstInGroup

		#region DefaultMinimumSizeOnRibbon

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override RibbonToolSize DefaultMinimumSizeOnRibbon
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.DefaultMinimumSizeOnRibbon : base.DefaultMinimumSizeOnRibbon;
			}
		}

		#endregion DefaultMinimumSizeOnRibbon
		
		#region DefaultPreferredSizeOnRibbon

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override RibbonToolSize DefaultPreferredSizeOnRibbon
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.DefaultPreferredSizeOnRibbon : base.DefaultPreferredSizeOnRibbon;
			}
		}

		#endregion DefaultPreferredSizeOnRibbon

		#region DefaultTextHAlign

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override Infragistics.Win.HAlign DefaultTextHAlign
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.DefaultTextHAlign : base.DefaultTextHAlign;
			}
		}

		#endregion //DefaultTextHAlign

        #region DefaultToolTipText

        internal override string DefaultToolTipText
        {
            get
            {
                ToolBase underlyingTool = this.UnderlyingTool;

                if (underlyingTool != null &&
                    underlyingTool != this) 
                    return underlyingTool.DefaultToolTipText;

                return base.DefaultToolTipText;
            }
        }
        #endregion DefaultToolTipText

		#region DoDefaultAction

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected override void DoDefaultAction()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					underlyingTool.DoDefaultActionInternal();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
		}

		#endregion DoDefaultAction

		#region Editor

		/// <summary>
		/// Gets a reference to the editor associated with this tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows you to access the editor associated with this tool. When this tool
		/// allows a user to modify a value at runtime, the editor contains a value that represents the value the
		/// user has modified this tool to. If this tool has never been activated the this property will return
		/// null.</p>
		/// <p class="note"><b>Note: </b>Accessing this property or invoking the methods off the editor object will not create this tool's editor if the tool has not been activated. The editor object is only created when the tool is activated.</p>
		/// </remarks>
		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				
				return underlyingTool != null ? underlyingTool.Editor : null;
			}
		}

		#endregion Editor

        #region EditType

        /// <summary>
        /// Returns the type of editor (e.g. Multiline versus Numeric)
        /// </summary>
        protected internal override System.Type EditType
        {
            get
            {
                ToolBase underlyingTool = this.UnderlyingTool;

                if (null != underlyingTool)
                    return underlyingTool.EditType;

                return base.EditType;
            }
        }

        #endregion //EditType

		#region EditValue

		/// <summary>
		/// Gets or sets the value represented by this tool if it supports editing.  
		/// </summary>
		protected internal override object EditValue
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.EditValue : null;
			}
			set
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if ( null != underlyingTool )
					underlyingTool.EditValue = value;
				else
					throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_21"));
			}
		}

		#endregion EditValue

		#region GetAccessibleChild

		internal protected override AccessibleObject GetAccessibleChild(int index)
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetAccessibleChildInternal(index);
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetAccessibleChild

		#region GetColorRemapTable
		/// <summary>
		/// Returns the color remap table for the specified image being rendered by the tool
		/// </summary>
		/// <param name="image">object being rendered</param>
		/// <param name="isOnToolbar">when true, remapping is for an image on a toolbar.  Otherwise, its a menu item.</param>
		/// <param name="isHotTracked">when true, the image is in a hot tracked state.</param>
		/// <returns>ColorMap[] array to be used by UIElement when rendering the image.</returns>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable( object image, bool isOnToolbar, bool isHotTracked )
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			return underlyingTool != null ? underlyingTool.GetColorRemapTable(image, isOnToolbar, isHotTracked) : null;
		}
		#endregion GetColorRemapTable

		#region GetImageRect

		/// <summary>
		/// Userd by UIElement when drawing images.
		/// </summary>
		/// <returns>Rectange or Empty.</returns>
		protected internal override System.Drawing.Rectangle GetImageRect()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetImageRect();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return base.GetImageRect( );
		}

		#endregion GetImageRect

        #region GetKeyTipContainer
        internal override IKeyTipContainer GetKeyTipContainer()
        {
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetKeyTipContainer();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return base.GetKeyTipContainer();
        }
        #endregion //GetKeyTipContainer

        #region GetKeyTipLocationInfo
        internal override void GetKeyTipLocationInfo(out Point location, out System.Drawing.ContentAlignment alignment)
        {
            ToolBase underlyingTool = this.UnderlyingTool;

            if (null != underlyingTool)
            {
                ToolBase attachedBase = null;
                try
                {
                    attachedBase = this.AttachToUnderlyingTool();
                    underlyingTool.GetKeyTipLocationInfo(out location, out alignment);
                }
                finally
                {
                    if (null != attachedBase)
                        attachedBase.AttachToUnderlyingTool();
                }
            }

            base.GetKeyTipLocationInfo(out location, out alignment);
        }
        #endregion //GetKeyTipLocationInfo	
    
        #region GetKeyTipProviders
        internal override IKeyTipProvider[] GetKeyTipProviders()
        {
            ToolBase underlyingTool = this.UnderlyingTool;

            if (null != underlyingTool)
            {
                ToolBase attachedBase = null;
                try
                {
                    attachedBase = this.AttachToUnderlyingTool();
                    return underlyingTool.GetKeyTipProviders();
                }
                finally
                {
                    if (null != attachedBase)
                        attachedBase.AttachToUnderlyingTool();
                }
            }
            else
                return base.GetKeyTipProviders();
        }
        #endregion //GetKeyTipProviders	

		#region GetLargerToolSizeInfo
		/// <summary>
		/// Returns the toolsizeinfo of the next larger size.
		/// </summary>
		/// <param name="toolSizeInfo">specifies the current size</param>
		/// <returns>A new <see cref="ToolSizeInfo"/> that represents a size larger than the supplied toolSizeInfo.</returns>
		protected internal override ToolBase.ToolSizeInfo GetLargerToolSizeInfo( ToolBase.ToolSizeInfo toolSizeInfo )
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetLargerToolSizeInfo( toolSizeInfo );
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}
		#endregion GetLargerToolSizeInfo

		#region GetMenuUIElement

		/// <summary>
		/// Returns an instance of the menu element representing the tool
		/// instance.  This method is called by ToolItemsUIElement.PositionChildElements.  Instance classes/subclasses
		/// should overload it.
		/// </summary>
		/// <param name="tool">Tool to be used when creating the ui element.</param>
		/// <param name="parentElement">ui element to be the parent of the new menu item element</param>
		/// <param name="menuItemContext">MenuItemUIElement will call this method repeatedly using the same menuItemContext for each instance on a menu that has MultipleInstances.  It may reference or set any one of a set of protected fields which are set by the MenuItemUIElement and reset prior to each call to GetItemUIElement.  MenuItemContext can be safely ignored for instance types which do not set MultipleInstanceCount to a value other than 0 or 1.  IMPORTANT: Do not reference these protected fields outside of the overloaded GetMenuUIElement method since they will have been reset an will no longer be valid.  If you need a copy of one, copy it inside your overloaded method and return it from there.  The fields which you may use are of protected type MenuItemUIElementInstanceContext and are called InstanceValues and ToolItemContext.</param>
		/// <returns>Returns a reference to an instance of the menu element type.  Implementor should be sure to use EqualityUsing(tool, MenuToolContext) so that each instance of the tool returns a menu UIElement with different context.  For example, a UiToolInstanceIcon implemenation might overlaod GetMenuUIElement and check MenuToolContext against itself, and return a MenuItemUIElement containing a copy of UiToolInstanceText if MenuToolContext is not itself, and MenuItemUIElement containing a copy of UiToolInstanceIcon if MenuToolContext IS itself.</returns>
		protected internal override UIElement GetMenuUIElement( ToolBase tool, UIElement parentElement, object menuItemContext )
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetMenuUIElement(tool, parentElement, menuItemContext );
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetMenuUIElement

		#region GetMenuUIElementType

		/// <summary>
		/// Should be overloaded by instance types to report the type of UIElement that they return from their GetMenuUIElement implementations.
		/// </summary>
		/// <returns>Type of UIElement.</returns>
		protected internal override System.Type GetMenuUIElementType()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetMenuUIElementType();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetMenuUIElementType

		#region GetRibbonToolUIElement

		/// <summary>
		/// Returns an instance of the PopupToolUIElement representing this tool
		/// </summary>
		/// <param name="tool">Tool to be used when creating the ui element.</param>
		/// <param name="parentElement">ui element to be the parent of the new popup item element</param>
		/// <param name="previousElement">ui element for the tool appearing before this one.</param>
		/// <param name="drawAsActive">Determines whether the element draws itself in the active appearance or not</param>
		/// <param name="drawAsPressed">Determines whether the element draws itself in the pressed appearance or not</param>
		/// <returns>
		/// Returns an instance of the PopupToolUIElement type to be positioned by the RibbonToolItemTextUIElement.
		/// </returns>
		protected internal override UIElement GetRibbonToolUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			UIElement previousElement, 
			bool drawAsActive, 
			bool drawAsPressed)
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetRibbonToolUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetRibbonToolUIElement

		#region GetRibbonToolUIElementType

		/// <summary>
		/// Should be overloaded by instance types to report the type of UIElement that they return from their GetToolbarUIElement implementations.
		/// </summary>
		/// <returns>Type of UIElement.</returns>
		protected internal override System.Type GetRibbonToolUIElementType()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetRibbonToolUIElementType();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetRibbonToolUIElementType

		#region GetSmallerToolSizeInfo

		/// <summary>
		/// Returns the toolsizeinfo of the next smaller size.
		/// </summary>
		/// <param name="toolSizeInfo">specifies the current size</param>
		/// <returns>A new <see cref="ToolSizeInfo"/> that represents a size smaller than the supplied toolSizeInfo or null if one doesn't exist.</returns>
		protected internal override ToolBase.ToolSizeInfo GetSmallerToolSizeInfo( ToolBase.ToolSizeInfo toolSizeInfo )
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetSmallerToolSizeInfo( toolSizeInfo );
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetSmallerToolSizeInfo

		#region GetToolbarUIElement

		/// <summary>
		/// Returns an instance of the PopupToolUIElement representing this tool
		/// </summary>
		/// <param name="tool">Tool to be used when creating the ui element.</param>
		/// <param name="parentElement">ui element to be the parent of the new popup item element</param>
		/// <param name="previousElement">ui element for the tool appearing before this one.</param>
		/// <param name="drawAsActive">Determines whether the element draws itself in the active appearance or not</param>
		/// <param name="drawAsPressed">Determines whether the element draws itself in the pressed appearance or not</param>
		/// <returns>
		/// Returns an instance of the PopupToolUIElement type to be positioned by the ToolbarUIElement.
		/// </returns>
		protected internal override UIElement GetToolbarUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			UIElement previousElement, 
			bool drawAsActive, 
			bool drawAsPressed)
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetToolbarUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
			

		}

		#endregion GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// Should be overloaded by instance types to report the type of UIElement that they return from their GetToolbarUIElement implementations.
		/// </summary>
		/// <returns>Type of UIElement.</returns>
		protected internal override System.Type GetToolbarUIElementType()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetToolbarUIElementType();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion GetToolbarUIElementType

        #region GetVerticalToolbarUIElement

		/// <summary>
		/// Returns an instance of the PopupToolUIElement representing this tool
		/// </summary>
		/// <param name="tool">Tool to be used when creating the ui element.</param>
		/// <param name="parentElement">ui element to be the parent of the new popup item element</param>
		/// <param name="previousElement">ui element for the tool appearing before this one.</param>
		/// <param name="drawAsActive">Determines whether the element draws itself in the active appearance or not</param>
		/// <param name="drawAsPressed">Determines whether the element draws itself in the pressed appearance or not</param>
		/// <returns>
		/// Returns an instance of the PopupToolUIElement type to be positioned by the VerticalToolbarUIElement.
		/// </returns>
		protected internal override UIElement GetVerticalToolbarUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			UIElement previousElement,
			bool drawAsActive,
			bool drawAsPressed)
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetVerticalToolbarUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}

		#endregion // GetVerticalToolbarUIElement
		
		#region GetVerticalToolbarUIElementType

		/// <summary>
		/// Should be overloaded by instance types to report the type of UIElement that they return from their GetToolbarUIElement implementations.
		/// </summary>
		/// <returns>Type of UIElement.</returns>
		protected internal override System.Type GetVerticalToolbarUIElementType()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.GetVerticalToolbarUIElementType();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return null;
		}
		#endregion GetVerticalToolbarUIElementType

		#region InternalSetToolWithContainedControl

		/// <summary>
		/// Sets the value of the cached tool with contained control.
		/// </summary>
		/// <param name="tool"></param>
		protected internal override void InternalSetToolWithContainedControl(ToolBase tool)
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (underlyingTool != null)
				underlyingTool.InternalSetToolWithContainedControl(tool);
			else
				base.InternalSetToolWithContainedControl(tool);
		}

		#endregion InternalSetToolWithContainedControl

		#region IsControlContainer

		/// <summary>
		/// True if the tool is a control container. In that case the Control property must be set.
		/// </summary>
		public override bool IsControlContainer
		{
			// If we have an underlying tool then get the property
			// from the underlying tool. If there is no underlying tool
			// then the tool is not a control container.
			get 
			{ 
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null && underlyingTool.IsControlContainer;
			}
		}

		#endregion IsControlContainer

		#region IsContainedControlShared

		protected internal override bool IsContainedControlShared
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.IsContainedControlShared : base.IsContainedControlShared;
			}
		}

		#endregion IsContainedControlShared

		#region IsEditValueNullable
		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		protected internal override bool IsEditValueNullable
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.IsEditValueNullable : base.IsEditValueNullable;
			}
		}
		#endregion IsEditValueNullable

		#region IsLabelHeader

		internal override bool IsLabelHeader
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null ? underlyingTool.IsLabelHeader : base.IsLabelHeader;
			}
		}

		#endregion IsLabelHeader

        #region IsMdiMergeTool
        internal override bool IsMdiMergeTool
        {
            get
            {
                return true;
            }
        }
        #endregion //IsMdiMergeTool	

		#region IsPressed

		/// <summary>
		/// If the tool is a button this property indicates whether
		/// the button is pressed.
		/// </summary>
		protected internal override bool IsPressed
		{
			// If we have an underlying tool then get the property
			// from the underlying tool. If there is no underlying tool
			// then the tool is not pressed.
			get { 
				ToolBase underlyingTool = this.UnderlyingTool;
				return underlyingTool != null && underlyingTool.IsPressed;
			}
		}

		#endregion IsPressed

		#region IsVisibleOnMenus

		/// <summary>
		/// gets or sets whether the tool appears on menus
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.IsVisibleOnMenus;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return false;
			}
		}

		#endregion IsVisibleOnMenus

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Indicates whether the tool can appear on a ribbon group.  Custom tools can override this property to allow them to appear on a ribbon group.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				return underlyingTool != null ? underlyingTool.IsVisibleOnRibbonGroup : base.IsVisibleOnRibbonGroup;
			}
		}

		#endregion IsVisibleOnRibbonGroup

		#region IsVisibleOnToolbar
		/// <summary>
		/// Indicates whether this tool instance 
		/// is visible on the toolbar passed in on 
		/// the toolbar parameter.
		/// </summary>
		/// <param name="toolbar">Instance of UltraToolbar or RibbonTabItem.</param>
		/// <returns>True or False</returns>
		internal override bool IsVisibleOnToolbar( UltraToolbarBase toolbar )
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool && underlyingTool != this)
				return underlyingTool.IsVisibleOnToolbar(toolbar);

			return base.IsVisibleOnToolbar (toolbar);
		}
		#endregion

		#region IsVisibleOnToolbars

		/// <summary>
		/// gets or sets whether the tool appears on toolbars
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				return underlyingTool != null ? underlyingTool.IsVisibleOnToolbars : base.IsVisibleOnToolbars;
			}
		}

		#endregion IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// gets or sets whether the tool appears on vertical toolbars
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				return underlyingTool != null ? underlyingTool.IsVisibleOnVerticalToolbars : base.IsVisibleOnVerticalToolbars;
			}
		}

		#endregion IsVisibleOnVerticalToolbars 
       
        #region KeyTipResolvedInternal

        internal override string KeyTipResolvedInternal
        {
            get
            {
                if (!this.IsOnQat)
                {
                    ToolBase underlyingTool = this.UnderlyingTool;

                    if (null != underlyingTool)
                    {
                        ToolBase attachedBase = null;
                        try
                        {
                            attachedBase = this.AttachToUnderlyingTool();
                            return underlyingTool.KeyTipResolvedInternal;
                        }
                        finally
                        {
                            if (null != attachedBase)
                                attachedBase.AttachToUnderlyingTool();
                        }
                    }
                }

                return base.KeyTipResolvedInternal;
            }
        }
        #endregion //KeyTipResolvedInternal	
    
		#region Navigate

		/// <summary>
		/// Delegates to the underlying tool
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		protected override AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.NavigateInternal(navdir);
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return base.Navigate (navdir);
		}

		#endregion Navigate

		#region OnActivate

		/// <summary>
		/// Delegate to the underlying tool
		/// </summary>
		protected internal override void OnActivate()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					underlyingTool.OnActivate();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
		}

		#endregion OnActivate

		#region OnCustomizeModeBegin

		/// <summary>
		/// Occurs when the customization becomes active. Use this instead of the Manager's OnBeginCustomizeMode since the underlying tool will not fire an OnBeginCustomizeMode.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					underlyingTool.OnCustomizeModeBegin();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
		}

		#endregion OnCustomizeModeBegin

		#region OnCustomizeModeEnd

		/// <summary>
		/// Occurs when the customization dialog has closed. Use this instead of the Manager's OnEndCustomizeMode since the underlying tool will not fire an OnEndCustomizeMode.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					underlyingTool.OnCustomizeModeEnd();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
		}

		#endregion OnCustomizeModeEnd

		#region OnEnterKeyPressed

		/// <summary>
		/// Delegate to the underlying tool
		/// </summary>
		/// <returns></returns>
		protected internal override bool OnEnterKeyPressed()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					return underlyingTool.OnEnterKeyPressed();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}
			else
				return false;
		}

		#endregion OnEnterKeyPressed

        #region OnKeyTipActivate
        internal override bool OnKeyTipActivate()
        {
            ToolBase underlyingTool = this.UnderlyingTool;

            if (null != underlyingTool)
            {
                ToolBase attachedBase = null;
                try
                {
                    attachedBase = this.AttachToUnderlyingTool();
                    return underlyingTool.OnKeyTipActivate();
                }
                finally
                {
                    if (null != attachedBase)
                        attachedBase.AttachToUnderlyingTool();
                }
            }

            return base.OnKeyTipActivate();
        }
        #endregion //OnKeyTipActivate	

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a notification is received from a subobject such as the underlying tool whose PropChangeNotifcation 
		/// is directed to our supplied 'owner' (ISupportPropChanged) object
		/// when our notificationsHandler is license for PropChange notification.
		/// </summary>
		/// <param name="propChange">An instance of the PropChangeInfo class that describes the changes that were made.</param>
		/// <remarks>
		/// <p class="note"><b>Note:</b> OnSubObjectPropChanged is called by the Infragistics environment.</p>
		/// <p class="body">The primary purpose for notifcation from a subobject is to consolidate events within
		/// collections so that a single ListChanged notifcation may be raised by a collection object on behalf of all
		/// of its subitems. This makes it easier for data-bound client objects to take the appropriate action;
		/// otherwise, they must subscribe to the notifcation events of all subitems, promoting substantial code bloat
		/// in the client, additional references to the items, and an inability to engage (and disengage) in
		/// notification in a fluid way.</p>
		/// </remarks>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// fire off the property changed event.
			// This will cause the tool to invalidate.
			this.NotifyPropChange(PropertyIds.Tool, propChange);
		}

		#endregion OnSubObjectPropChanged

		#region OnVisibleChanged

		/// <summary>
		/// Relays Visible notfication to UnderlyingTool.
		/// </summary>
		protected internal override void OnVisibleChanged()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				ToolBase attachedBase = null;
				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					underlyingTool.OnVisibleChanged();
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}
			}

		}

		#endregion //OnVisibleChanged

		#region PreferredRibbonToolSizeInfo

		/// <summary>
		/// Delegates to the UnderlyingTool
		/// </summary>
		protected internal override ToolBase.ToolSizeInfo PreferredRibbonToolSizeInfo
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.PreferredRibbonToolSizeInfo;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return base.PreferredRibbonToolSizeInfo;
			}
		}

		#endregion PreferredRibbonToolSizeInfo

		#region ResolveEditorAppearance
		protected internal override bool ResolveEditorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			ToolBase attachedBase = null;

			try
			{
				attachedBase = this.AttachToUnderlyingTool();

				ToolBase underlyingTool = this.UnderlyingTool;
				
				if (null != underlyingTool)
				{
					return underlyingTool.ResolveEditorAppearance(ref appearance, ref requestedProps, area, hotTracking, customArea);
				}

				return base.ResolveEditorAppearance(ref appearance, ref requestedProps, area, hotTracking, customArea);
			}
			finally
			{
				if (null != attachedBase)
					attachedBase.AttachToUnderlyingTool();
			}
		}
		#endregion //ResolveEditorAppearance	
    
        #region ShouldDisplayToolTip

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool ShouldDisplayToolTip
        {
            get
            {
                ToolBase underlyingTool = this.UnderlyingTool;
                return underlyingTool != null
                       ? underlyingTool.ShouldDisplayToolTip
                       : base.ShouldDisplayToolTip;
            }
        }

        #endregion //ShouldDisplayToolTip		

        #region ToolWithContainedControl

        protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				ToolBase underlyingTool = this.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedBase = null;
					try
					{
						attachedBase = this.AttachToUnderlyingTool();
						return underlyingTool.ToolWithContainedControl;
					}
					finally
					{
						if (null != attachedBase)
							attachedBase.AttachToUnderlyingTool();
					}
				}
				else
					return null;
			}
		}

		#endregion ToolWithContainedControl

		#region UIRoleForEditArea
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AppStyling.UIRole UIRoleForEditArea
		{
			get
			{
				ToolBase attachedBase = null;

				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					ToolBase underlyingTool = this.UnderlyingTool;

					if (null != underlyingTool)
						return underlyingTool.UIRoleForEditArea;
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}

				return null;
			}
		}
		#endregion //UIRoleForEditArea	
    
		#region UIRoleOnMenus
		public override AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				ToolBase attachedBase = null;

				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					ToolBase underlyingTool = this.UnderlyingTool;

					if (null != underlyingTool)
						return underlyingTool.UIRoleOnMenus;
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}

				return null;
			}
		}
		#endregion //UIRoleOnMenus	

		#region UIRoleOnRibbonGroups
		public override AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				ToolBase attachedBase = null;

				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					ToolBase underlyingTool = this.UnderlyingTool;

					if (null != underlyingTool)
						return underlyingTool.UIRoleOnRibbonGroups;
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}

				return null;
			}
		}

		#endregion //UIRoleOnRibbonGroups	
    
		#region UIRoleOnToolbars
		public override AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				ToolBase attachedBase = null;

				try
				{
					attachedBase = this.AttachToUnderlyingTool();
					ToolBase underlyingTool = this.UnderlyingTool;

					if (null != underlyingTool)
						return underlyingTool.UIRoleOnToolbars;
				}
				finally
				{
					if (null != attachedBase)
						attachedBase.AttachToUnderlyingTool();
				}

				return null;
			}
		}
		#endregion //UIRoleOnToolbars	
    
		#endregion // Implementation Of Abstract Members        
	}
}
