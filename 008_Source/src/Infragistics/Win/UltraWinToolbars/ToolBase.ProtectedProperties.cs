using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;

using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase class

	public abstract partial class ToolBase : KeyedSubObjectBase, IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Private Properties

		private RibbonToolSize PreferredSizeOnRibbonResolved
		{
			get
			{
				RibbonToolSize size;

				if ( this.HasInstanceProps && this.instanceProps.ShouldSerializePreferredSizeOnRibbon() )
					size = this.instanceProps.PreferredSizeOnRibbon;
				else if ( this.OwnerIsRibbonGroup && this.OwningRibbonGroup.PreferredToolSize != RibbonToolSize.Default )
					size = this.OwningRibbonGroup.PreferredToolSize;
				else
					size = this.DefaultPreferredSizeOnRibbon;

				if ( RibbonToolSize.Default == size )
					size = RibbonToolSize.Normal;

				RibbonToolSize minimumSizeOnRibbonResolved = this.MinimumSizeOnRibbonResolved;

				if ( minimumSizeOnRibbonResolved != size )
				{
					if ( RibbonToolSize.Large == minimumSizeOnRibbonResolved )
						size = RibbonToolSize.Large;
					else if ( RibbonToolSize.Normal == minimumSizeOnRibbonResolved && RibbonToolSize.ImageOnly == size )
						size = RibbonToolSize.Normal;
				}

				return size;
			}
		}

		private ToolBase ToolWithCustomizeSettings
		{
			get
			{
				// if this tool is attached to another instance tool, get
				// the attached tool's InstanceProps. This recurses up the chain
				// until we get the final attached tool.
				//
				if ( null != this.attachedParentTool )
					return this.attachedParentTool.ToolWithCustomizeSettings;

				// MDI merge tools use the unsynchronized tool.
				//
				if ( this.IsMdiMergeTool )
					return this.UnsynchronizedTool;

				// Only tools on a menu, in the application menu or on a tearaway toolbar
				// get their settings from the tool their InstanceProps belong to.
				if ( !this.OwnerIsMenuInternal && !this.OwnerIsApplicationMenuArea &&
					( !this.OwnerIsToolbar || null == this.OwningToolbar.TearawayToolOwner ) )
				{
					return this;
				}

				// if the tool isn't being displayed then it won't have attached instance props
				//
				if ( null == this.InstanceProps )
					return this;

				return this.InstanceProps.Tool;
			}
		}

		private ToolBase UnsynchronizedTool
		{
			get
			{
				if ( 0 <= this.Index )
					return this.ParentCollection.GetUnsynchronizedTool( this.Index, false );

				if ( 0 <= this.UnCustomizedIndex )
					return this.unCustomizedParentCollection.GetUnsynchronizedTool( this.UnCustomizedIndex, true );

				return this;
			}
		}

		#endregion // Private Properties

		#region Protected Properties

		#region AccessibleChildCount

        /// <summary>
        /// Gets the number of accessible child objects (read-only). Intended for exclusive use by the AccessibleObject class.
        /// </summary>
        /// <value>The number of accessible child objects.</value>
        /// <seealso cref="ToolbarsManager.UseAccessibleObject"/>
        protected internal virtual int AccessibleChildCount
		{
			get
			{
				return 0;
			}
		}

		#endregion AccessibleChildCount

		#region AccessibleChildCountImpl

        internal int AccessibleChildCountInternal { get { return this.AccessibleChildCount; } }

        #endregion // AccessibleChildCountImpl		

        #region AccessibleState

        /// <summary>
        /// Gets the accessible state (read-only). Intended for exclusive use by the AccessibleObject class.
        /// </summary>
        /// <value>The accessible state of the tool.</value>
        /// <remarks>
        /// <para class="body">If the <see cref="ToolbarsManager.UseAccessibleObject"/> property is false, this property will always return System.Windows.Forms.AccessibleStates.None.</para>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.UseAccessibleObject"/>
        protected internal virtual AccessibleStates AccessibleState
        {
            get
            {
                AccessibleStates accessibleStates = AccessibleStates.None;
                if ( !this.VisibleResolved )
                    accessibleStates |= AccessibleStates.Invisible;

                if ( !this.EnabledResolved )
                    accessibleStates |= AccessibleStates.Unavailable;
                else if ( this.VisibleResolved )
                    accessibleStates |= AccessibleStates.Focusable;

				if ( this.IsActiveTool && this.HasFocus )
					accessibleStates |= AccessibleStates.Focused;

                return accessibleStates;
            }
        }

        #endregion // AccessibleState

        #region AccessibleValue

        // Accessible value property. That will make tools such as combos work with accessibility.
        // 
        /// <summary>
        /// Gets or sets the accessible value.
        /// </summary>
        /// <value>The accessible value of the tool.</value>
        protected internal virtual string AccessibleValue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion // AccessibleValue        

        #region CanActivate

        /// <summary>
        /// Returns a Boolean value indicating whether the tool can be activated.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public virtual bool CanActivate
        {
            get
            {
                return this.EnabledResolved;
            }
        }

        #endregion CanActivate

       #region CanAddToQuickAccessToolbar

        /// <summary>
        /// Returns whether the item can be added to the main toolbar
        /// </summary>
        protected internal virtual bool CanAddToQuickAccessToolbar
        {
            get
            {
                return this.AllowMultipleInstancesResolved &&
                    this.IsVisibleOnToolbars &&
                    false == this.IsSpecialTool;
            }
        }

        #endregion // CanAddToQuickAccessToolbar	

        #region CanSetDisplayStyle

        /// <summary>
        /// Returns a Boolean value indicating whether the display style of a tool can be set.
        /// </summary>
        protected internal virtual bool CanSetDisplayStyle
        {
            get
            {
                return false;
            }
        }

        #endregion // CanSetDisplayStyle

        #region CanSetToolWidth

        /// <summary>
        /// Returns a Boolean value indicating whether the width of the tool can be set.
        /// </summary>
        protected internal virtual bool CanSetToolWidth
        {
            get
            {
                return false;
            }
        }

        #endregion // CanSetToolWidth

        #region Control

        /// <summary>
        /// Returns or sets the associated control.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If the IsControlContainer is true, this property can be used to set the control that is
        /// being contained by the tool. When this property is set, an instance of the tool is added
        /// to the <see cref="ToolbarsManager.Tools"/> collection if one doesn't exist and paramerized as per the
        /// settings in <see cref="SharedProps"/> and <see cref="ToolbarBase.ControlContainerToolKeyResolved"/>.
        /// And then subsequently the <see cref="ContainerControlSize"/> and/or <see cref="ToolBase.SpringWidth"/>
        /// properties can be used to control dimensions and resizing of the contained control.
        /// </para>
        /// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public virtual System.Windows.Forms.Control Control
        {
            get
            {
				return null;
            }
            set
            {
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_66" ) );
            }
        }

        #endregion Control

        #region DefaultAccessibleRoleImpl

        internal AccessibleRole DefaultAccessibleRoleInternal { get { return this.DefaultAccessibleRole; } }

        #endregion // DefaultAccessibleRoleImpl		

        #region DefaultActionImpl

        internal string DefaultActionInternal { get { return this.DefaultAction; } }

        #endregion // DefaultActionImpl

        #region DefaultAllowMultipleInstances

        /// <summary>
        /// Gets the default setting for the <see cref="ToolBase.AllowMultipleInstances"/> property
        /// </summary>
        protected internal virtual bool DefaultAllowMultipleInstances
        {
            get { return true; }
        }

        #endregion // DefaultAllowMultipleInstances

        #region DefaultBackColor

        /// <summary>
        /// Returns the default back color for this tool instance.
        /// </summary>
        /// <remarks>
        /// <p class="body">When a tool is a <see cref="StateButtonTool"/>, <see cref="CheckButtonTool"/>, or a <see cref="RadioButtonTool"/> and is in
        /// an in-between state, this value is used to tint the tool instance to provide visual feedback that it's in this state.</p>
        /// </remarks>
		protected internal virtual System.Drawing.Color DefaultBackColor
        {
            get
            {
				if ( ToolbarsManagerInControl.StyleResolved == ToolbarStyle.OfficeXP && null != this.OwningToolbarInternal &&
					!( this.OwningToolbarInternal.IsMainMenuBarInternal ) )
					return UltraToolbarsManager.LightenColor( ToolbarsManagerInControl.DefaultBackColor );
				else if ( null != ToolbarsManagerInControl.MSColors && null != this.OwningToolbarInternal &&
					!( this.OwningToolbarInternal.IsMainMenuBarInternal ) )
					return System.Drawing.Color.Transparent;

				return ToolbarsManagerInControl.DefaultBackColor;
            }
        }

        #endregion // DefaultBackColor

        #region DefaultCaption

        /// <summary>
        /// Gets the default caption for the tool instance.
        /// </summary>
        protected internal virtual string DefaultCaption
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion // DefaultCaption

        #region DefaultForeColor

        /// <summary>
        /// Gets the default fore color for this tool instance.
        /// </summary>
        protected internal virtual System.Drawing.Color DefaultForeColor
        {
            get
            {
                return ToolbarsManagerInControl.DefaultForeColor;
            }
        }

        #endregion // DefaultForeColor

        #region DefaultImage

        /// <summary>
        /// Gets the default image for the tool instance.
        /// </summary>
        protected internal virtual System.Drawing.Image DefaultImage
        {
            get
            {
                return this.ToolbarsManager.GetDefaultButtonBitmap();
            }
        }

        #endregion // DefaultImage

        #region DefaultInstanceDisplaysImageOnMenus

        /// <summary>
        /// Gets the default setting for the <see cref="InstanceProps.DisplaysImageOnMenus"/> property.
        /// </summary>
        protected virtual internal bool DefaultInstanceDisplaysImageOnMenus
        {
            get { return true; }
        }

        #endregion // DefaultInstanceDisplaysImageOnMenus

        #region DefaultInstanceDisplaysImageOnToolbars

        /// <summary>
        /// Gets the default setting for the <see cref="InstanceProps.DisplaysImageOnToolbars"/> property.
        /// </summary>
        protected internal virtual bool DefaultInstanceDisplaysImageOnToolbars
        {
            get { return true; }
        }

        #endregion // DefaultInstanceDisplaysImageOnToolbars

        #region DefaultInstanceDisplaysTextOnMenus

        /// <summary>
        /// Gets the default setting for the <see cref="InstanceProps.DisplaysTextOnMenus"/> property.
        /// </summary>
        protected internal virtual bool DefaultInstanceDisplaysTextOnMenus
        {
            get { return true; }
        }

        #endregion // DefaultInstanceDisplaysTextOnMenus

        #region DefaultInstanceDisplaysTextOnToolbars

        /// <summary>
        /// Gets the default setting for the <see cref="InstanceProps.DisplaysTextOnToolbars"/> property.
        /// </summary>
        protected internal virtual bool DefaultInstanceDisplaysTextOnToolbars
        {
            get { return false; }
        }

        #endregion // DefaultInstanceDisplaysTextOnToolbars

        #region DefaultIsFirstInGroup

        /// <summary>
        /// Gets the default value for the <see cref="ToolBase.IsFirstInGroup"/> property.
        /// </summary>
        protected internal virtual bool DefaultIsFirstInGroup
        {
            get { return false; }
        }

        #endregion // DefaultIsFirstInGroup	

        #region DefaultMergeType

        /// <summary>
        /// Gets the default value for the <see cref="ToolBase.MergeType"/> property.
        /// </summary>
        protected internal virtual MenuMergeType DefaultMergeType
        {
            get { return MenuMergeType.Replace; }
        }

        #endregion // DefaultMergeType

        #region DefaultMinimumSizeOnRibbon

        /// <summary>
        /// Gets the default value for the MinimumSizeOnRibbon property.
        /// </summary>
        protected internal virtual RibbonToolSize DefaultMinimumSizeOnRibbon
        {
            get
            {
                return RibbonToolSize.ImageOnly;
            }
        }

        #endregion // DefaultMinimumSizeOnRibbon

		#region DefaultPreferredSizeOnRibbon

		/// <summary>
		/// Gets the default value for the PreferredSizeOnRibbon property.
		/// </summary>
		protected internal virtual RibbonToolSize DefaultPreferredSizeOnRibbon
		{
			get
			{
				if ( this.HasInstanceProps && this.instanceProps.ShouldSerializeButtonGroup() )
					return RibbonToolSize.ImageOnly;

				return RibbonToolSize.Normal;
			}
		}

		#endregion // DefaultPreferredSizeOnRibbon

        #region DefaultShowInCustomizer

        /// <summary>
        /// Gets the default setting used by the ToolsCollection to
        /// determine if the instance of this tool should be displayed
        /// in the customizer dialog
        /// </summary>
        protected internal virtual bool DefaultShowInCustomizer
        {
            get { return true; }
        }

        #endregion // DefaultShowInCustomizer

		#region DefaultTextHAlign

		/// <summary>
		/// Returns the default horizontal alignment of the text appearing on the tool instance.
		/// </summary>
		protected internal virtual Infragistics.Win.HAlign DefaultTextHAlign
		{
			get
			{
				return Infragistics.Win.HAlign.Center;
			}
		}

		#endregion // DefaultTextHAlign

		#region DefaultToolTipText

		internal virtual string DefaultToolTipText
		{
			get
			{
				return this.CaptionAsToolTip;
			}
		}

		#endregion // DefaultToolTipText

		#region Editor

        /// <summary>
        /// Returns a reference to the <see cref="EmbeddableEditorBase"/> for the tool.
        /// </summary>
        /// <value>Reference to the <see cref="EmbeddableEditorBase"/> for the tool.</value>
        /// <remarks>
        /// <para>if the tool doesn't have an associated editor then null will be returned.</para>
        /// </remarks>
		protected internal virtual EmbeddableEditorBase Editor
		{
			get
			{
                return null;
			}
		}

		#endregion Editor

		#region EditType

		/// <summary>
		/// Gets the data type that the <see cref="EditValue"/> is bound to.
		/// </summary>
        /// <value>Data type that the value of the tool is bound to.</value>
        /// <remarks>
        /// <para class="body">This value is typically implemented to return a concrete type. e.g. a DateTime.
        /// If the tool doesn't contain a value (e.g. ButtonTool) then typeof(string) is returned.
        /// If the tool can hold values of any kind then typeof(object) is returned and the underlying value can
        /// be of any type.</para>
        /// </remarks>
		protected internal virtual System.Type EditType
		{
			get { return typeof( string ); }
		}
		#endregion EditType

		#region EditValue

        /// <summary>
        /// Gets of sets the value associated with a ValueList tool.
        /// </summary>
        protected internal virtual object EditValue 
        { 
            get
            {
				return this.editValue;
            }
            set
            { 
				this.editValue = value;
            }
        }

		#endregion EditValue

		#region Obsolete

		#region InternalSetToolWithContainedControl

		/// <summary>
		/// Obsolete.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual void InternalSetToolWithContainedControl( ToolBase tool )
		{
			throw new NotSupportedException( SR.GetString( "LE_V2_Exception_66" ) );
		}

		#endregion // InternalSetToolWithContainedControl
		#endregion // Obsolete

        #region IsControlContainer

        /// <summary>
        /// Indicates whether this tool is capable of containing a control.
        /// </summary>
        /// <value><b>True</b> if this tool is a control container.</value>
        /// <remarks>
        /// <para class="body">If the value of this property is true, instances of the tool contain controls for display on a toolbar.
        /// While a control may be displayed on the toolbar multiple times only one instance is actually displayed. The control is 
        /// positioned based on the alignment resolved the related <see cref="ToolbarSettings.ControlAlignment"/> property and subsequently
        /// resized based on the value of the <see cref="ContainerControlSize"/> property</para>
        /// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public virtual bool IsControlContainer
		{
			get
			{
				return false;
			}
		}

		#endregion IsControlContainer

        #region IsContainedControlShared

        /// <summary>
        /// Gets a value indicating if the contained control on this tool is shared.
        /// </summary>
        protected internal virtual bool IsContainedControlShared
        {
            get
            {
                return false;
            }
        }

        #endregion // IsContainedControlShared

        #region IsEditValueNullable

        /// <summary>
        /// Returns true if the <see cref="EditValue"/> must be non null.
        /// </summary>
        /// <remarks>
        /// <para class="body">Generally this value is implemented to return true and the tool will throw an exception if a null value is
        /// attempted to be set unless this value returns true.</para>
        /// <para></para>
        /// <para class="note"><b>Note:</b> passing a null value into the EditValue property will result in the <see cref="ToolBase.EditValue"/> property being set to a default value
        /// as specified by the <see cref="ToolBase.EditType"/> property.</para>
        /// </remarks>
        protected internal virtual bool IsEditValueNullable 
        {
            get{ return true; }
        }

        #endregion IsEditValueNullable

        #region IsPressed

        /// <summary>
        /// Gets a value indicating whether the button is being pressed.
        /// </summary>
        protected internal virtual bool IsPressed { get { return false; } }

        #endregion // IsPressed

        #region IsVisibleOnMenus

        /// <summary>
        /// Determines whether the instance of the tool is visible on a menu.
        /// </summary>
        /// <seealso cref="ToolBase.IsVisibleOnToolbars"/>
        protected internal virtual bool IsVisibleOnMenus
        {
            get
            {
                return true;
            }
        }

        #endregion IsVisibleOnMenus

        #region IsVisibleOnRibbonGroup

        /// <summary>
        /// Determines whether the instance of the tool is visible on a ribbon group.
        /// </summary>
        protected internal virtual bool IsVisibleOnRibbonGroup
        {
            get
            {
                return false;
            }
        }

        #endregion // IsVisibleOnRibbonGroup

		#region IsVisibleOnToolbars

        /// <summary>
        /// Determines whether the instance of the tool is visible on a toolbar.
        /// </summary>
        /// <seealso cref="ToolBase.IsVisibleOnMenus"/>
        protected internal virtual bool IsVisibleOnToolbars
        {
            get
            {
                return true;
            }
        }

		#endregion IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars

        /// <summary>
        /// Determines whether the instance of the tool is visible on a vertical toolbar.
        /// </summary>
		protected internal virtual bool IsVisibleOnVerticalToolbars
		{
			get
			{
				return true;
			}
		}

		#endregion // IsVisibleOnVerticalToolbars

		#region PreferredRibbonToolSizeInfo

		/// <summary>
		/// Returns the preferred size of the ribbon tool on the ribbon group
		/// </summary>
		protected internal virtual ToolBase.ToolSizeInfo PreferredRibbonToolSizeInfo
		{
			get
			{
				switch ( this.ToolBeingDisplayed.PreferredSizeOnRibbonResolved )
				{
					case RibbonToolSize.Normal:

						return RibbonToolSizeInfo.Normal;

					case RibbonToolSize.Large:

						return RibbonToolSizeInfo.Large;

					case RibbonToolSize.ImageOnly:

						return RibbonToolSizeInfo.ImageOnly;
				}

				return null;
			}
		}

		#endregion // PreferredRibbonToolSizeInfo

		#region PreferredRibbonToolSizeInfoResolved

		internal ToolBase.ToolSizeInfo PreferredRibbonToolSizeInfoResolved
		{
			get
			{
				ToolBase.ToolSizeInfo toolSizeInfo = this.PreferredRibbonToolSizeInfo;
				if ( RibbonToolSizeInfo.Large.Equals( toolSizeInfo ) &&
					this.HasInstanceProps && this.InstanceProps.ShouldSerializeButtonGroup( ) )
					toolSizeInfo = RibbonToolSizeInfo.Normal;
				return toolSizeInfo;
			}
		}

		#endregion // PreferredRibbonToolSizeInfoResolved

		#region SetToolWithContainedControl

		internal void SetToolWithContainedControl( bool takeControlOwnership, UltraToolbarsDockArea dockArea )
		{
			if ( null == this.UnderlyingTool || !this.UnderlyingTool.IsControlContainer )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_66" ) );

            ToolBase toolAttachedTo = null;
            UltraToolbarsManager tbsMgr = this.ToolbarsManager;
			if ( null == tbsMgr && null != dockArea )
				tbsMgr = dockArea.ToolbarsManager;
			
			if ( null != tbsMgr && tbsMgr.Initializing )
				return;

			if ( null != tbsMgr )
			{
				if ( takeControlOwnership )
					toolAttachedTo = tbsMgr.InternalSetToolWithControlHelper( this, this.SharedProps.RootTool, dockArea );
				else
					toolAttachedTo = tbsMgr.InternalSetToolWithControlHelper( null, this.SharedProps.RootTool, dockArea );
			}

            if ( this.IsContainedControlShared )
                this.InternalSetToolWithContainedControl( toolAttachedTo );
		}

		#endregion // SetToolWithContainedControl

		#region ShouldDisplayToolTip

		/// <summary>
		/// Controls whether tool tips should be displayed on tools.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public virtual bool ShouldDisplayToolTip
		{
			get
			{
				if ( this.OwnerIsMenuInternal )
					return this.OwningMenuInternal.SettingsResolved.ShowToolTipsResolved;
				
				if ( this.OwnerIsToolbarInternal )
					return this.OwningToolbarInternal.ShowToolTipsResolved;

                if (this.OwnerIsRibbonGroup)
                    return this.OwningRibbonGroup.SettingsResolved.ShowToolTips;

				return this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.SettingsResolved.ShowToolTipsResolved;
			}
		}

		#endregion // ShouldDisplayToolTip

        #region ShouldSerializeWidthProperties

        /// <summary>
        /// Returns a Boolean value indicating the width of the tool should be persisted to
        /// and resorted from persistence storage.
        /// </summary>
        protected internal virtual bool ShouldSerializeWidthProperties
        {
            get
            {
                return this.CanSetToolWidth;
            }
        }

        #endregion ShouldSerializeWidthProperties

        #region ToolWithContainedControl

        /// <summary>
        /// Obsolete. Returns the underlying tool specifically for contained controls. If this tool
        /// is shared-mdi merge tool then returns the UnderlyingTool.
        /// </summary>
        protected internal virtual ToolBase ToolWithContainedControl 
        {
            get { return null; }
        }

        #endregion // ToolWithContainedControl

        #endregion Protected Properties

        #region Internal Methods
        #region AttachToUnderlyingTool

        /// <summary>
        /// Sets the property for accessing the tool's settings to 'act upon' this tool itself. Override 
        /// and set the underlying tool for instance tools.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
        public ToolBase AttachToUnderlyingTool( )
        {
            if ( false == this.IsMdiMergeTool )
                return null;

            ToolBase underlyingToolHelper = this.UnderlyingToolRaw;

            if ( null == underlyingToolHelper )
                return null;
            
            ToolBase oldAttachedTo = underlyingToolHelper.InternalAttach( this );

            // Also call InternalAttach on the underlyingTool if different from underlyingToolHelper
            // for completeness.
            //
            if ( null != underlyingTool && underlyingTool != underlyingToolHelper )
                underlyingTool.InternalAttach( this );

            return oldAttachedTo;
        }

        #endregion AttachToUnderlyingTool

        #region BringIntoView

		/// <summary>
		/// Scrolls the ribbon tab, ribbon group, or menu item into view.
		/// </summary>
		public void BringIntoView()
		{
			if (this.OwnerIsRibbonGroup)
				this.OwningRibbonGroup.Ribbon.BringIntoView(this);
			else if (this.OwnerIsMenuInternal)
				this.OwningMenuInternal.BringIntoView(this);
			else if (this.OwnerIsApplicationMenuArea)
				this.OwningApplicationMenuArea.ApplicationMenu.BringIntoView(this);
			else if (this.OwningToolbarInternal is ApplicationMenuFooterToolbar)
				((ApplicationMenuFooterToolbar)this.OwningToolbarInternal).ApplicationMenu.BringIntoView(this);
		}

		#endregion //BringIntoView 

		#region DirtyMetrics

		/// <summary>
        /// Invalidates the underlying data cache so the settings are re-resolved.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void DirtyMetrics()
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManager;

			if ( null != tbsMgr && !tbsMgr.Loading )
			{
				ToolBase thisRootTool = this.SharedProps.RootTool;
				if ( null != thisRootTool && thisRootTool.IsRootTool )
				{
					ToolBase parentRootTool = tbsMgr.GetParentRootTool( thisRootTool );
					if ( parentRootTool != this )
						parentRootTool.SharedProps.BumpMetricsVersion( );
				}
			}

			this.SharedProps.BumpMetricsVersion( );			
		}

		#endregion // DirtyMetrics

		#region HasCustomizations and ResetState

		internal bool HasCustomizations
		{
			get
			{
				// Check all the customization properties. If any of them are set then return true
				//
				return this.ShouldSerializeCustomizedCaption( false ) ||
					this.ShouldSerializeCustomizedDisplayStyle( false ) ||
					this.ShouldSerializeCustomizedImage( false ) ||
					this.ShouldSerializeCustomizedIsFirstInGroup( false ) ||
					this.ShouldSerializeCustomizedRecentlyUsed( false ) ||
					this.ShouldSerializeCustomizedVisible( false );					
			}
		}

        /// <summary>
        /// Resets all customizable properties to their default value
        /// </summary>
		public void ResetState()
		{
			// Reset the customizable properties
			//
			this.CustomizedCaption = null;
			this.CustomizedDisplayStyle = ToolDisplayStyle.Default;
			this.CustomizedIsFirstInGroup = DefaultableBoolean.Default;
			this.CustomizedRecentlyUsed = DefaultableBoolean.Default;
			this.CustomizedVisible = DefaultableBoolean.Default;
			this.CustomizedImage = null;

			// reset customizable properties for the subtools
			PopupMenuTool popupMenuTool = this as PopupMenuTool;
			if (popupMenuTool != null)
				popupMenuTool.Tools.ResetCustomizations();
		}

		#endregion // HasCustomizations and ResetState

		#region Reset

		/// <summary>
		/// Resets the specified tool instance back to its default state.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetInstanceProps();
			this.ResetSharedProps();
			this.ResetTag();
		}

		#endregion Reset

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance of the specified item and copies the corresponding property values into the AppearanceData instance passed in
		/// </summary>
		/// <param name="appearance">AppearanceData instance to cascade the resolved values into</param>
		public void ResolveAppearance( ref Infragistics.Win.AppearanceData appearance )
		{
			// Request all appearance properties.
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x3FFFFFFFFFL;

			this.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance of the specified item based on the specified properties and copies the corresponding property values into the AppearanceData instance passed in
		/// </summary>
		/// <param name="appearance">AppearanceData instance to cascade the resolved values into</param>
		/// <param name="requestedProps">Specifies the properties to resolve</param>
		public void ResolveAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the appearance of the specified item based on the specified properties and copies the corresponding property values into the AppearanceData instance passed in
		/// </summary>
		/// <param name="editArea">Used to specify whether the prop is for the edit area of the element.</param>
		/// <param name="appearance">AppearanceData instance to cascade the resolved values into</param>
		/// <param name="requestedProps">Specifies the properties to resolve</param>
		public void ResolveAppearance( bool editArea, ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( editArea, ref appearance, ref requestedProps,
				this.DrawAsActive, this.IsPressed );
		}

		/// <summary>
		/// Resolves the appearance of the specified item based on the specified properties and copies the corresponding property values into the AppearanceData instance passed in
		/// </summary>
		/// <param name="appearance">AppearanceData instance to cascade the resolved values into</param>
		/// <param name="requestedProps">Specifies the properties to resolve</param>
		/// <param name="drawAsActive">Determines whether the tool should be drawn as if it's active.</param>
		/// <param name="drawAsPressed">Determines whether the tool should be drawn as if it's pressed.</param>
		public void  ResolveAppearance( ref Infragistics.Win.AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Resolves the appearance of the specified item based on the specified properties and copies the corresponding property values into the AppearanceData instance passed in
		/// </summary>
		/// <param name="editArea">Used to specify whether the prop is for the edit area of the element.</param>
		/// <param name="appearance">AppearanceData instance to cascade the resolved values into</param>
		/// <param name="requestedProps">Specifies the properties to resolve</param>
		/// <param name="drawAsActive">Determines whether the tool should be drawn as if it's active.</param>
		/// <param name="drawAsPressed">Determines whether the tool should be drawn as if it's pressed.</param>
		public void  ResolveAppearance( bool editArea, ref Infragistics.Win.AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( editArea, ref appearance, ref requestedProps, drawAsActive, drawAsPressed, null );
		}

		internal void ResolveAppearance( bool editArea, ref Infragistics.Win.AppearanceData appearance,
            ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed,
            object context)
		{
			// if there's no ToolsManager nothing needs to be done
			if ( null == this.ToolbarsManager )
				return;

			// check if this tool is being displayed on a popped-up menu.  If so, we
			// need to have the manager resolve menu appearance for it
			MenuSettings menuSettings = null;
			bool resolveMenuAppearance = false;

			menuSettings = this.OwnerSettings as MenuSettings;
			UltraToolbarBase tb = this.OwnerInternal as UltraToolbarBase;

			// The edit area can update the resolved appearance if the tool is being
			// displayed outside a menu and the manager is not Office2000 style.
			//
			if ( null != menuSettings || (null != tb && null != tb.RootToolbars) )
			{
				if ( null != tb && null == tb.RootToolbars
					&& this.ToolbarsManagerInControl.IsNonOffice2000Style )
				{
					AppearancePropFlags menuRequestedProps = AppearancePropFlags.FontData;

					if ( 0 != (requestedProps & AppearancePropFlags.FontData) )
					{
						menuRequestedProps = AppearancePropFlags.FontData;
						this.ResolveAppearanceHelper( true, false, editArea, ref appearance, ref menuRequestedProps,
                            drawAsActive, drawAsPressed, this.UseLargeImagesOnMenuResolved, context );

						if ( AppearancePropFlags.Empty == menuRequestedProps )
							requestedProps = requestedProps & ~AppearancePropFlags.FontData;
					}
				}
				else
					resolveMenuAppearance = null != menuSettings;
			}

			// Menu Appearance for Application Menu
			// 
			ApplicationMenuArea appMenuArea = this.Owner as ApplicationMenuArea;
			if ( null != appMenuArea )
				resolveMenuAppearance = true;

			if ( AppearancePropFlags.Empty != requestedProps )
			{
				bool useLargeImages;
				if ( resolveMenuAppearance )
					useLargeImages = this.UseLargeImagesOnMenuResolved;
				else if ( null != this.CurrentToolSizeInfo )
					useLargeImages = this.CurrentToolSizeInfo.UseLargeImages;
				else
					useLargeImages = this.UseLargeImagesOnToolbarResolved;

				// Menu Appearance for Application Menu
				if ( null != appMenuArea )
					useLargeImages = appMenuArea.SettingsResolved.UseLargeImagesResolved;

				if ( !resolveMenuAppearance && null != tb
					&& tb.TearawayToolOwnerInternal is PopupMenuTool )
				{
					resolveMenuAppearance = true;
					tb = null;
				}

				this.ResolveAppearanceHelper( resolveMenuAppearance, null != tb, editArea,
                    ref appearance, ref requestedProps, drawAsActive, drawAsPressed,
                    useLargeImages,
                    context );
			}
		}

		#endregion ResolveAppearance

        #region AddMenuItems

        // Overridable in derived classes to add the menu items for a tool.
        //
        internal virtual void AddMenuItems( ToolBase tool, MenuItemsCollection menuItems,
            MenuItemBase[] oldMenuItems )
        {
            MenuItemBase menuItemAdded = null;

            if ( tool.IsToolInEditMode )
                menuItemAdded = MenuAgentBase.ExtractExistingMenuItem( tool, oldMenuItems );

            // If we didn't get the new one, create a menu item for this tool
            //
            if ( null == menuItemAdded )
                menuItemAdded = new ToolMenuItem( tool );

            menuItems.Add( menuItemAdded );
        }

        #endregion // AddMenuItems

        #region CachePositionInOwner

        internal void CachePositionInOwner( )
        {
			this.cachedOwnerIndex = this.Index;
			this.cachedOwnerOccurrence = 0;
			this.cachedOwnerOccurrence = this.OwnerOccurrence;
        }

        #endregion // CachePositionInOwner

        #region CalculateHeightResolved

        internal int CalculateHeightResolved( bool useCalculateLogicalSize )
        {
            // The underlying tool should be what gets the calls to calculate the resize width and height.
            // 
            if ( null != this.UnderlyingTool )
            {
				ToolBase tempUnderlyingTool = null;
				try
				{
					tempUnderlyingTool = this.AttachToUnderlyingTool( );
					ToolBase underlyingTool2 = this.UnderlyingTool;
					if ( underlyingTool2.IsOrientationSwitched
						&& underlyingTool2.CanSetToolWidth )
					{
						int minSpring = 0;
						if(underlyingTool2.SpringWidth > 0) 
							minSpring = underlyingTool2.SpringWidth;
						else if(underlyingTool2.instanceProps != null && underlyingTool2.instanceProps.ShouldSerializeWidth()) 
							minSpring = underlyingTool2.instanceProps.Width;
						else if(underlyingTool2.SharedProps.ShouldSerializeWidth()) 
							minSpring = underlyingTool2.SharedProps.Width;

						if(minSpring > 0) 
							return System.Math.Max( minSpring, underlyingTool2.MinWidthResolved );
					}
					return useCalculateLogicalSize
						? underlyingTool2.CalculateLogicalSizeOfToolInstanceHelper( ).Height
						: 0;
				}
				finally
				{
					if ( null != tempUnderlyingTool )
						tempUnderlyingTool.AttachToUnderlyingTool( );
				}
            }
			return 0;
        }

        #endregion // CalculateHeightResolved

        #region CacheMdiMergeToolPositionInOwner

        internal void CacheMdiMergeToolPositionInOwner()
        {
            if ( !this.IsMdiMergeTool ) 
                return;
            if (this.cachedOwnerIndex < 0)
                this.cachedOwnerIndex = this.Index;
            if (this.cachedOwnerOccurrence == 0)
                this.cachedOwnerOccurrence = this.OwnerOccurrence;
        }

        #endregion CacheMdiMergeToolPositionInOwner	

        #region CacheUnCustomizedInfo

        internal void CacheUnCustomizedInfo( ToolsCollectionBase unCustomizedParentCollection )
        {
            this.unCustomizedParentCollection = unCustomizedParentCollection;
        }

		#endregion // CacheUnCustomizedInfo

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Calculates the size of the tool instance.
		/// </summary>
		/// <returns>Logical size of the tool instance.</returns>
		///  <remarks>
		/// <para class="body">
		/// This method calculates the size of the tool instance by default visual style and default font.
		/// The method does not consider customizations that might have been applied to the tool instance.
		/// </para>
		/// </remarks>
		protected internal virtual Size CalculateLogicalSizeOfToolInstance( )
		{
			return this.DefaultSize;
		}

		internal Size CalculateLogicalSizeOfToolInstanceHelper( )
		{
			Size size = this.CalculateLogicalSizeOfToolInstance( );
			if ( this.IsOrientationSwitched )
				size = new Size( size.Height, size.Width );
			return size;
		}

		internal Size CalculateLogicalSizeOfToolInstanceAsButton( )
		{
			return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );
		}

		#endregion // CalculateLogicalSizeOfToolInstance

		#region CalculateWidthResolved

		internal int CalculateWidthResolved( bool useCalculateLogicalSize )
        {
            // The underlying tool should be what gets the calls to calculate the resize width and height.
            // 
			ToolBase underlyingTool = this.UnderlyingTool;
            if ( null != underlyingTool )
            {
				ToolBase tempUnderlyingTool = null;
				try
				{
					tempUnderlyingTool = this.AttachToUnderlyingTool( );
					if ( !underlyingTool.IsOrientationSwitched
						&& underlyingTool.CanSetToolWidth )
					{
						// See the note in the CalculateHeightResolved method.
						//
						int minSpring = 0;
						if(underlyingTool.SpringWidth > 0) 
							minSpring = underlyingTool.SpringWidth;
						else if(underlyingTool.instanceProps != null && underlyingTool.instanceProps.ShouldSerializeWidth()) 
							minSpring = underlyingTool.instanceProps.Width;
						else if(underlyingTool.SharedProps.ShouldSerializeWidth()) 
							minSpring = underlyingTool.SharedProps.Width;

						if(minSpring > 0) 
							return System.Math.Max( minSpring, underlyingTool.MinWidthResolved );
					}
					return useCalculateLogicalSize 
						? underlyingTool.CalculateLogicalSizeOfToolInstanceHelper( ).Width
						: 0;
				}
				finally
				{
					if ( null != tempUnderlyingTool )
						tempUnderlyingTool.AttachToUnderlyingTool( );
				}
            }
			return 0;
        }

		#endregion // CalculateWidthResolved

		#region CanAddToCollection

		internal virtual bool CanAddToCollection( ToolsCollectionBase tools )
		{
			return true;
		}

		#endregion // CanAddToCollection

		#region ClearUnCustomizedCache

        internal void ClearUnCustomizedCache()
        {
            this.unCustomizedParentCollection = null;
        }

		#endregion // ClearUnCustomizedCache

		#region CloneForMenuInstance

		internal ToolBase CloneForMenuInstance( )
		{
			this.isCloningForMenuInstance = true;

			ToolBase retValue = null;
            
			try
			{
				retValue = this.Clone( true );
				
                retValue.mdiMergeState = this.mdiMergeState;
            }
            finally
			{
				this.isCloningForMenuInstance = false;
			}			

			return retValue;
		}

        #endregion CloneForMenuInstance

		#region CloneForRootTool

		internal ToolBase CloneForRootTool( )
		{
			this.isCloningForRootTool = true;

			ToolBase retValue = null;

			try
			{
				retValue = this.Clone( true );
			}
			finally
			{
				this.isCloningForRootTool = false;
			}

			return retValue;
		}

		#endregion // CloneForRootTool
		
		#region CloneTool

		internal ToolBase CloneTool( )
		{
			this.isCopyingToolSettings = true;
			try
			{
				return this.Clone( true );				
			}
			finally
			{
				this.isCopyingToolSettings = false;
			}
		}

		#endregion // CloneTool

		#region CopyToolSettings

		internal void CopyToolSettings( ToolBase sourceTool )
		{
			this.isCopyingToolSettings = true;

			try
			{
				// If this tool does not have the instance props then we need to use initializefrom
				// instead so we copy over the shared props too.
				// 
				if ( this.IsRootTool || this.OwnerIsNull )
					this.InitializeFrom( sourceTool, false );
				else if ( null != sourceTool && sourceTool.HasInstanceProps )
					this.InstanceProps.InitializeFrom( sourceTool.InstanceProps );
				else if ( this.HasInstanceProps )
					this.ResetInstanceProps( );
			}
			finally
			{
				this.isCopyingToolSettings = false;
			}
		}

		#endregion // CopyToolSettings

		#region CreateMergeInstanceTool

		internal ToolBase CreateMergeInstanceTool( UltraToolbarsManager parentManager,
			ToolsCollectionBase.MergeToolData mergeToolData )
		{
			ToolBase mergeTool = this.CreateMergeToolHelper( parentManager, false );

			if ( null != mergeTool )
			{
				mergeTool.Tag = mergeToolData;

				// If there is no parent tool, the merge tool was created to host
				// the child tool.
				//
				if ( null == mergeToolData.ParentTool )
					mergeTool.MdiMergeState |= MdiMergeState.CreatedInstanceToHostChildTool;

                // Use InstanceProps instead of SharedProps because the MergeType of the instance 
                // is set by the user on the instance that's in the tools collection.
                // 
				if ( mergeToolData.IsToolBeingReplaced )
					mergeTool.InstanceProps.CopyMergeProps( mergeToolData.ParentTool.InstanceProps );
				else
					mergeTool.InstanceProps.CopyMergeProps( mergeToolData.ChildTool.InstanceProps );
			}

			return mergeTool;
		}

		#endregion // CreateMergeInstanceTool

		#region CreateMergeRootTool

		internal ToolBase CreateMergeRootTool( UltraToolbarsManager parentManager )
		{
			ToolBase mergeTool = this.CreateMergeToolHelper( parentManager, true );
			if ( null != mergeTool )
			{
				parentManager.MergedTools.InternalAdd( mergeTool );
				mergeTool.SharedProps.InternalSetRootTool( mergeTool );
			}

			return mergeTool;
		}

		#endregion // CreateMergeRootTool

		#region CreateMergeToolHelper

		internal virtual ToolBase CreateMergeToolHelper( UltraToolbarsManager parentManager, bool createRootTool )
		{
			return new MdiMergePlaceholderTool( this.Key );
		}

		#endregion // CreateMergeToolHelper

		#region DeactivateToolUnlessOwnerHasCapture

		internal void DeactivateToolUnlessOwnerHasCapture( )
		{
			UltraToolbarsManager tbsMgr = this.ToolbarsManager;
			if ( this.OwnerIsToolbarInternal )
			{
				if ( this.OwningToolbarInternal != tbsMgr.ToolbarWithCapture )
					tbsMgr.InternalSetActiveTool( this, false, false );
			}
			else if ( this.OwnerIsRibbonGroup )
			{
				tbsMgr.InternalSetActiveTool( this, false, false );
			}
			else
			{
				tbsMgr.InternalSetActiveTool( this, false, false );
			}
		}

		#endregion // DeactivateToolUnlessOwnerHasCapture

		#region Delete

		internal void Delete( )
		{
			ToolsCollectionBase origParentCollection = this.parentCollection;
			ToolsCollectionBase toolsCollection = origParentCollection;
			ToolBase collectionTool = this;

			if ( null != toolsCollection && toolsCollection.OwnerIsToolbar )
			{
				UltraToolbarBase toolbar = toolsCollection.Owner as UltraToolbarBase;
				if ( null != toolbar.TearawayToolOwnerInternal || toolbar.IsBumpedToolsToolbar )
				{
					collectionTool = this.clonedFromTool;
					if ( null == collectionTool )
						return;

					toolsCollection = collectionTool.parentCollection;
				}
			}
			
			if ( null != toolsCollection && null != collectionTool )
			{
				toolsCollection.Remove( collectionTool );

				// Close the quick customize dropdown if the tool getting deleted is 
				// the last tool from the dropdown.
				// 
				if ( origParentCollection != toolsCollection && origParentCollection.OwnerIsToolbar )
				{
					UltraToolbarBase toolbar = (UltraToolbarBase)origParentCollection.Owner;
					if ( toolbar.IsBumpedToolsToolbar && null != toolbar.MainRootToolbar
						&& null != toolbar.MainRootToolbar.QuickCustomizeTool )
					{
						if ( origParentCollection.Count > 1 )
							toolbar.MainRootToolbar.QuickCustomizeTool.RefreshDropDownContents( );
						else
							toolbar.MainRootToolbar.QuickCustomizeTool.CloseDropDown( );
					}
				}
			}
		}

		#endregion // Delete
		
		#region DirtyOwnerElements

		internal void DirtyOwnerElements( )
		{
			UIElement ownerElement = this.GetOwnerElement( );
			if ( null != ownerElement )
				ownerElement.DirtyChildElements( );
		}

		#endregion // DirtyOwnerElements

		#region DisplayToolTip

		internal void DisplayToolTip( )
		{
			UltraToolbarsManager tbsMgrInControl = this.ToolbarsManagerInControl;
            
			// We don't want to display tooltip while the dropdown of the toolbar list menu agent
            // is displayed. This used to happen when the user clicks the toolbarslist tool
            // (with the right mouse button). 
            //
			if ( null == tbsMgrInControl || tbsMgrInControl.IsToolbarListMenuAgentOpen )
				return;

			// While a combo or some other tool is in edit mode, don't hot-track and display
			// tooltips on other tools.
			// 
			if ( null != tbsMgrInControl.ToolBeingEdited && 
				! tbsMgrInControl.CanHotTrackWhileInEditMode ) 
				return;

			if ( ! this.ShouldDisplayToolTip )
				return;

			UltraToolbarsManager tbsMgr = this.ToolbarsManager;

			if ( ! this.toolTipDisplayed && tbsMgr.ImmediateToolTipDisplayMode )
			{
                tbsMgr.DisplayToolTip(this);
				this.toolTipDisplayed = true;
			}
		}

		#endregion // DisplayToolTip

		#region DrawToolInsertionBar

		internal void DrawToolInsertionBar( UIElement element, ref UIElementDrawParams drawParams )
		{
			UltraToolbarsManager tbsMgrInControl = this.ToolbarsManagerInControl;

			if ( tbsMgrInControl.ShouldDisplayInsertionPoint( this, element ) )
			{
				UltraToolbarsManager.DrawToolDragInsertionPoint( this.UseVerticalInsertionBar,
					tbsMgrInControl.DrawInsertionPointAtFarEnd, element, ref drawParams );
			}
		}

		#endregion
				
		#region EnterEditMode
		
		internal bool EnterEditMode( )
		{
			return this.EnterEditMode( false );
		}

		internal bool EnterEditMode( bool viaMouse )
		{
			return this.EnterEditMode( viaMouse ? EnterEditModeSource.ClickOnEditor : EnterEditModeSource.Unspecified, false, false );
        }

		#region EnterEditMode(EnterEditModeSource,bool,bool)
		internal bool EnterEditMode( EnterEditModeSource source, bool throwExceptions, bool ensureToolIsActive ) 
		{
			if ( null == this.ToolbarsManagerInControl )
				return false;

			// If the tool doesn't allow entering into the edit mode, return false.
			//
			if ( ! this.CanEnterEditMode )
				return false;

			// If its already in edit mode, let it be...
			//
			if ( this.IsToolInEditMode )
				return true;

			// Ensure that the tool is active. This is needed by the popup menu tool
			// and maybe others, to make the tool active before making it enter the edit mode.
			//
			if ( ensureToolIsActive )
			{
				this.VerifyOwnerElements( );

				this.IsActiveTool = true;
				if ( !this.IsActiveTool )
				{
					if ( throwExceptions )
						throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_49" ) );

					return false;
				}
			}

			// Ensure that we have the UIElement which has an associated editor (a combo box or an edit)
			//
			UIElement element = this.UIElement;
			
			if ( throwExceptions && null == element )
				throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_50" ) );

			if ( null != element )
				element = element.GetDescendant( typeof( EmbeddableUIElementBase ) );

			if ( null != element )
			{
				// Retrieve the editor
				//
				EmbeddableEditorBase editor = this.Editor;

				UltraToolbarsManager tbsMgrInControl = this.ToolbarsManagerInControl;

				bool isSharedEditor = tbsMgrInControl.IsSharedToolEditor( editor );
				if ( ! isSharedEditor )
					tbsMgrInControl.HookEditorEvents( editor );

				// Set the ToolEnteringEditMode temporarily on the UltraToolbarsManager so the ToolBeingEdited
				// is still null and we can ensure that we are fully entering the edit mode before setting
				// the ToolBeingEdited property.
				// 
				ToolBase originallyEditedTool = tbsMgrInControl.ToolEnteringEditMode;
				tbsMgrInControl.ToolEnteringEditMode = this;

				bool enteredEditMode = false;
				try
				{
					enteredEditMode = editor.EnterEditMode( element as EmbeddableUIElementBase );
				}
				finally
				{
					tbsMgrInControl.ToolEnteringEditMode = originallyEditedTool;
				}

				if ( !enteredEditMode )
				{
					// we didn't enter the edit mode so make sure that we
					// revert the tools manager state to reflect no tools
					// being edited
					//
					if ( ! isSharedEditor )
						tbsMgrInControl.UnhookEditorEvents( editor );
				}
				else if ( editor.IsInEditMode && editor.SupportsSelectableText && EnterEditModeSource.ClickOnEditor != source )
				{
					// select all the text in the edit area
					//
					editor.SelectionStart = 0;
					editor.SelectionLength = editor.TextLength;
				}

				// If the tool enters the edit mode and we are displayed on a menu, make sure that
				// the editor receives focus so it can receive keyboard.
				//
				if ( enteredEditMode && editor.IsInEditMode && this.OwnerIsMenuInternal && this.OwningMenuInternal.IsOpen )
				{
					MenuAgentBase menuAgent = this.OwningMenuInternal.MenuAgent;
					MenuItemBase menuItem = null == menuAgent ? null : menuAgent.GetMenuItemFromTool( this );
					if ( null != menuItem )
						menuItem.Activate( );
				}

				// Menu Appearance for Application Menu
				// 
				if ( enteredEditMode && editor.IsInEditMode && this.OwnerIsApplicationMenuArea
					&& this.OwningApplicationMenuArea.ApplicationMenu.IsOpen )
				{
					MenuAgentBase menuAgent = this.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;
					MenuItemBase menuItem = null == menuAgent ? null : menuAgent.GetMenuItemFromTool( this );
					if ( null != menuItem )
						menuItem.Activate( );
				}
			}

			return this.IsToolInEditMode;
		}

		#endregion // EnterEditMode(EnterEditModeSource,bool,bool)

		#endregion // EnterEditMode

		#region ExitEditMode
		
		internal bool ExitEditMode( bool forceExit, bool applyChanges )
		{
			if ( ! this.IsToolInEditMode )
				return true;

			UltraToolbarsManager tbsMgr = this.ToolbarsManagerInControl;

			// Ignore the request to exit edit mode in the BeforeExitEditMode event.
			// 
			if ( null != tbsMgr && tbsMgr.IsInBeforeExitEditMode )
			{
				if ( forceExit )
					tbsMgr.IsForceExitRequested = true;
				return false;
			}

			if ( this.Editor.IsDroppedDown )
			{
				if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
				{
					this.Editor.CloseUp();
				}
			}

			// If its no longer in edit mode (for instance, because it was already closed up 
			// before we got to do this), don't do anything.
			//
			if ( ! this.IsToolInEditMode )
				return true;

			// Set a flag on the UltraToolbarsManager that indicates that a tool is exiting
			// edit mode.
			// 
			bool origToolExitingEditMode = false;
			if ( null != tbsMgr )
			{
				origToolExitingEditMode = tbsMgr.IsToolExitingEditMode;
				tbsMgr.IsToolExitingEditMode = true;
			}

			try
			{
				return this.Editor.ExitEditMode( forceExit, applyChanges );
			}
			finally
			{
				// Restore the flag on the UltraToolbarsManager that indicates that a tool is exiting
				// edit mode.
				// 
				if ( null != tbsMgr )
					tbsMgr.IsToolExitingEditMode = origToolExitingEditMode;
			}
		}

		#endregion // ExitEditMode

		#region GetSubObjectPropChangeHandler

		internal SubObjectPropChangeEventHandler GetSubObjectPropChangeHandler( )
		{
			return this.SubObjectPropChangeHandler;
		}

        #endregion // GetSubObjectPropChangeHandler
        #endregion Internal Methods
    }

	#endregion ToolBase class
}
