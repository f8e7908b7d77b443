#region Using directives
using System;

using System.ComponentModel;

using System.Drawing;
using Infragistics.Shared;

using Infragistics.Win;

using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
#endregion	// Using directives


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Base class for displaying controls on a toolbar.
    /// </summary>
    public abstract class PopupControlContainerToolBase : TearawayToolBase
    {
        private AppearanceHolder serializedPopupAppearanceHolder;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key">The 'key' name of the tool.</param>
        protected PopupControlContainerToolBase(string key)
            : base(key)
        {
        }
        #endregion //Constructor

        #region Deserialization Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PopupControlContainerToolBase"/> class that is serialized.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the instance.</param>
        /// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream.</param>
        protected PopupControlContainerToolBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
					// Since this property gets bubbled to the root when the tool has
					// a root (in serializedPopupAppearanceHolder), we need to serialize
					// it along with the other shared props
					
					case "PopupAppearance":
						this.serializedPopupAppearanceHolder = Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.serializedPopupAppearanceHolder) as AppearanceHolder;
						break;
                }
            }
        }
        #endregion //Deserialization Constructor

        #region Base Class Overrides

		#region CalculateLogicalSizeOfToolInstance
        /// <summary>
        /// Called when the tool instance requires its size to be calculated.
        /// The value returned from this method is saved in <see cref="ToolBase.LogicalSizeOfToolInstance"/>.
        /// </summary>
        protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
        {
            if (this.ShowAsDropDownControl && OwningToolbarInternal.TearawayToolOwnerInternal != null)
            {
                Size size;
                if (null != this.Control)
                {
                    if (this.IsVertical)
                    {
                        size = this.Control.Size;
                        return new Size(size.Height, this.Control.Size.Width);
                    }
                    else
                        return this.Control.Size;
                }
                else
                {
                    return this.DefaultSize;
                }

            }

            return base.CalculateLogicalSizeOfToolInstance();
        }
        #endregion //CalculateLogicalSizeOfToolInstance

        #region CreateMenuAgent
        [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
        internal override MenuAgentBase CreateMenuAgent()
        {
            return new PopupControlContainerAgent(this.ToolBeingDisplayed);
        }
        #endregion CreateMenuAgent

        #region DefaultDropDownArrowStyle
        /// <summary>
        /// Gets the default value for the <see cref="ToolBase.DropDownArrowStyleResolved"/> property.
        /// </summary>
        /// <remarks>
        /// <p class="body">Derived classes that wish to provide a different default for the <b>DropDownArrowStyleResolved</b> 
        /// property should overrdie this property.</p>
        /// </remarks>
        protected override DropDownArrowStyle DefaultDropDownArrowStyle
        {
            get
            {
                return DropDownArrowStyle.Segmented;
            }
        }
        #endregion //DefaultDropDownArrowStyle

		#region GetObjectData
        /// <summary>
        /// Called when an object is to be serialized.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the instance.</param>
        /// <param name="context">A <see cref="StreamingContext"/> object containing the source and destination of the serialized stream.</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (this.ShouldSerializePopupAppearance())
			{
				// Since this property gets bubbled to the root when the tool has
				// a root (in serializedPopupAppearanceHolder), we need to serialize
				// it along with the other shared props
				//
				Utils.SerializeProperty(info, "PopupAppearance", this.ExtraSharedProps.popupAppearanceHolder);
			}
		}
        #endregion //GetObjectData

		#region GetToolbarUIElement
        /// <summary>
        /// Gets the cached UI element for the tool.
        /// </summary>
        /// <param name="tool">Tool for which the element should be created</param>
        /// <param name="parentElement">Parent UIElement</param>
        /// <param name="previousElement">UIElement that may be reused.</param>
        /// <param name="drawAsActive">True if the element should be drawn as active.</param>
        /// <param name="drawAsPressed">True if the element should be drawn as pressed.</param>
        /// <returns>
        /// A <see cref="Infragistics.Win.UIElement"/> that was created or reused to display the tool
        /// on the specified parent element.
        /// </returns>
        protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            if (this.ShowAsDropDownControl)
            {
                ControlContainerUIElement element = null;

                ControlContainerUIElement previousControlContainerElement = previousElement as ControlContainerUIElement;

                if ((null != previousControlContainerElement) &&
                    (previousControlContainerElement.GetType() == typeof(ControlContainerUIElement))
                    )
                {
                    element = previousControlContainerElement;

                    // Call the InitializeElement method.
                    element.InitializeElement(tool, this.Control);
                }
                else
                {
                    element = new ControlContainerUIElement(parentElement, tool, this.Control);
                }

                return element;
            }

            return base.GetToolbarUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
        }
        #endregion GetToolbarUIElement

		#region GetToolbarUIElementType
        /// <summary>
        /// Gets the type used to create the ui element for the tool.
        /// </summary>
        /// <returns>The type used to create ui element for this tool.</returns>
        /// <seealso cref="ToolBase.GetToolbarUIElement"/>
        protected internal override Type GetToolbarUIElementType()
        {
            if (this.ShowAsDropDownControl)
                return typeof(ControlContainerUIElement);

            return base.GetToolbarUIElementType();
        }
        #endregion //GetToolbarUIElementType

		#region Initialize
        /// <summary>
        /// Called when a tool is added to a collection. This method must be called before the tool
        /// can be used and should be overridden by derived classes when additional initialization is
        /// required.
        /// </summary>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
			base.Initialize(parentCollection);

            if (null != this.serializedPopupAppearanceHolder)
            {
				this.ExtraSharedProps.popupAppearanceHolder = this.serializedPopupAppearanceHolder;
                this.ExtraSharedProps.popupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                this.serializedPopupAppearanceHolder = null;
            }

            UltraToolbarsManager manager = this.ToolbarsManager;

            if (manager != null && this.ExtraSharedProps.popupAppearanceHolder != null)
                this.ExtraSharedProps.popupAppearanceHolder.Collection = manager.Appearances;
        }
        #endregion //Initialize

		#region IsControlContainer

        /// <summary>
        /// Gets a value indicating whether the tool can contain and host a control or not.
        /// </summary>
		public override bool IsControlContainer
		{
			get { return true; }
		}

        #endregion//IsControlContainer

        #region OnPopupToolbarCreated
        /// <summary>
        /// Called when the popup <see cref="UltraToolbar"/> has been created.
        /// </summary>
        protected override void OnPopupToolbarCreated()
        {
			// Docking popup toolbars is not allowed.
			//
			this.PopupToolbar.Settings.AllowDockTop     = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockBottom	= DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockLeft    = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockRight	= DefaultableBoolean.False;
        }
        #endregion OnPopupToolbarCreated

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when the property of a sub object has changed.
        /// </summary>
        /// <param name="propChange"><see cref="PropChangeInfo"/> object whose 'Trigger' property provides the that initiated the change notification.</param>
        /// <remarks>
        /// Appearance objects represent the object that often bubble their properties up through a chain of objects, 
        /// and if these objects are shared, the chain could eventually go all the way up to a shared object that is part of a collection.
        /// Call the parent implementation to continue notifications of the change.
        /// </remarks>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if (this.HasPopupAppearance && propChange.Source == this.ExtraSharedProps.popupAppearanceHolder.RootAppearance)
                this.NotifyPropChange(PropertyIds.PopupAppearance, propChange);
            else
                base.OnSubObjectPropChanged(propChange);
        }

        #endregion //OnSubObjectPropChanged

		#region OnTearawayToolbarCreated

		/// <summary>
		/// Called when the tearaway <see cref="UltraToolbar"/> has been created.
		/// </summary>
		protected override void OnTearawayToolbarCreated() 
		{
			// Docking tearaway toolbars is not allowed.
			//
			this.TearawayToolbar.Settings.AllowDockTop      = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockBottom   = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockLeft     = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockRight    = DefaultableBoolean.False;
		}
		#endregion OnTearawayToolbarCreated

		#region SyncControlAfterLoad
		internal override void SyncControlAfterLoad()
		{
			// this means that the tool is not a tool with the control
			if ( null == this.ToolWithContainedControl )
				this.ToolbarsManager.InternalSetToolWithControlHelper( null, this, null );

			base.SyncControlAfterLoad();
		}
		#endregion //SyncControlAfterLoad

		#endregion //Base Class Overrides

		#region Properties

			#region Public Properties

				#region PopupAppearance

        /// <summary>
        /// Returns an <see cref="Infragistics.Win.AppearanceBase"/> object used to format the user interface elements of
        /// the tools' control when it is dropped down.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_PopupControlContainerToolBase_P_PopupAppearance")]			
        public Infragistics.Win.AppearanceBase PopupAppearance
        {
            get
            {
                return this.ExtraSharedProps.PopupAppearance;
            }

            set
            {
                this.ExtraSharedProps.PopupAppearance = value;
            }
        }
				#endregion //PopupAppearance

				#region HasPopupAppearance

        /// <summary>
        /// Gets a value indicating if the tools has an <see cref="PopupAppearance"/> instance associated with it.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <see cref="PopupAppearance"/> property to get a reference to the Appearance instance who's properties may be set. Once an Appearance instance has been created, then this property will return true. If the Appearance instance is no longer required, call the <see cref="ResetPopupAppearance"/> method.</p>
        /// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasPopupAppearance
        {
            get 
            {
                return this.ExtraSharedProps.HasPopupAppearance; 
            }
        }
        #endregion //HasPopupAppearance	
	
			#endregion //Public Properties 

			#region Private Properties

				#region ShowAsDropDownControl
		private bool ShowAsDropDownControl
		{
			get
			{
				if ( this.OwnerIsToolbarInternal )
				{
					ToolBase toolOwner = this.OwningToolbarInternal.TearawayToolOwnerInternal;

					// Don't show contained popup controls from within popup menus because
					// the viewport for popup menus is only as big as its contents which are
					// currently open (some won't be open). Therefore it will dynamically size.
					//
					if ( null != toolOwner )
					{
						if ( toolOwner is PopupMenuTool )
							return false;

						if ( this.OwningToolbarInternal.ToolbarType == ToolbarType.Tearaway ||
						    toolOwner.OwnerIsToolbarsManager ||
							toolOwner is MdiMergePlaceholderTool  )
							
							return true;

						if ( this.IsSameLogicalTool( toolOwner ) )
							return true;
					}
				}

				return false;
			}
		}
				#endregion //ShowAsDropDownControl
			#endregion //Private Properties

		#endregion //Properties
	
		#region Methods
			#region Public Methods
				#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetPopupAppearance();
		}
				#endregion //Reset

				#region ResetPopupAppearance

        /// <summary>
        /// Removes an <see cref="Infragistics.Win.AppearanceBase"/> instance from the <see cref="PopupAppearance"/> property
        /// that causes the <see cref="Infragistics.Win.AppearanceHolder"/> to besome uninitialized.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]			
        public void ResetPopupAppearance()
        {
            this.ExtraSharedProps.ResetPopupAppearance();
        }

				#endregion //ResetPopupAppearance
			#endregion //Public Methods

			#region Internal Methods

				#region ShouldSerializePopupAppearance
		/// <summary>
		/// Method used to determine if the 'PopupAppearance' property needs to be serialized.
		/// Used internally and by the Designers.
		/// </summary>
		protected bool ShouldSerializePopupAppearance()
		{
			// Since we override the property to return the reference shared by
			// derived tools, we need to ensure that the root tool exists in order
			// to serialize the property
            if (this.IsRootTool && this.ExtraSharedProps.ShouldSerializePopupAppearance() )
				return true;
			
			return false;
		}
				#endregion //ShouldSerializePopupAppearance
			#endregion //Internal Methods	
		#endregion //Methods
	
		#region SharedProps

		#region ExtraSharedPropsCount
		/// <summary>
		/// Returns the number of extra shared props. These are props 
		/// defined on the base of the object hierarchy.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount { get { return base.ExtraSharedPropsCount + 1; } }
		#endregion ExtraSharedPropsCount

		#region PopupControlContainerToolBaseSharedProps

		private PopupControlContainerToolBaseSharedProps ExtraSharedProps
		{
			get
			{
                PopupControlContainerToolBaseSharedProps extraProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as PopupControlContainerToolBaseSharedProps;
				if ( null == extraProps )
				{
					if ( null != this.SharedProps.RootTool)
						extraProps = new PopupControlContainerToolBaseSharedProps(this.SharedProps.RootTool as PopupControlContainerToolBase);
					else
						extraProps = new PopupControlContainerToolBaseSharedProps(this);

					this.SetExtraSharedProps(extraProps, base.ExtraSharedPropsCount);
				}

				return extraProps;
			}
		}

		/// <summary>
		/// Contains shared properties of the tool.
		/// </summary>
        private class PopupControlContainerToolBaseSharedProps : SubObjectBase
		{
			private PopupControlContainerToolBase owningTool;

            internal AppearanceHolder popupAppearanceHolder;

            internal PopupControlContainerToolBaseSharedProps(PopupControlContainerToolBase owningTool)
			{
				this.owningTool = owningTool;
			}

            internal AppearanceBase PopupAppearance
            {
                get
                {
                    if ( null == this.popupAppearanceHolder )
                    {
                        this.popupAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
                        this.popupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.popupAppearanceHolder, this.owningTool.ToolbarsManager );

					return this.popupAppearanceHolder.Appearance; 
				}

				set
				{
					if ( null == this.popupAppearanceHolder || 
						 ! this.popupAppearanceHolder.HasAppearance ||
						 value != this.popupAppearanceHolder.Appearance )
					{
						if ( null == this.popupAppearanceHolder )
						{
                            this.popupAppearanceHolder = new Infragistics.Win.AppearanceHolder();
                            this.popupAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						}

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.popupAppearanceHolder, this.owningTool.ToolbarsManager );

						this.popupAppearanceHolder.Appearance = value; 

						this.owningTool.CallNotifyPropChange( PropertyIds.PopupAppearance );
					}
				}
			}

			#region PopupAppearance

			internal bool HasPopupAppearance
			{
				get { return ( null != this.popupAppearanceHolder && this.popupAppearanceHolder.HasAppearance ); }
			}

            internal bool ShouldSerializePopupAppearance()
            {
                return this.HasPopupAppearance && this.popupAppearanceHolder.ShouldSerialize();
            }

            internal void ResetPopupAppearance()
            {
                if ( this.HasPopupAppearance )
                {
                    this.popupAppearanceHolder.Reset();
					this.owningTool.CallNotifyPropChange( PropertyIds.PopupAppearance );
                }
            }

			#endregion

        }
		#endregion // PopupControlContainerToolBaseSharedProps

		#endregion // SharedProps
	}
}
