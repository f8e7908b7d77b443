using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for tools that have editable text capabilities.
	/// </summary>
	[Serializable]
	public abstract class TextEditorToolBase : EditorToolBase
	{
		#region Internal member variable declarations

		internal const int DEFAULT_TEXTBOX_WIDTH = 90;
		internal const int MINIMUM_TEXTBOX_WIDTH = 16;

		private TextEditorToolBaseExtraSharedProps	serializedProps;
		#endregion Internal member variable declarations

		#region Constructors and Destructor

		/// <summary>Constructor</summary>
		/// <param name="key">The key of the tool</param>
		protected TextEditorToolBase( string key ) : base( key ) 
		{ 
		}

        /// <summary>
        /// Called during serialization.
        /// </summary>
        /// <param name="info">Object holding the serialized data.</param>
        /// <param name="context">Deserialization context</param>
        protected TextEditorToolBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "EditAppearance":
                        this.SerializedProps.editAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
                        break;
                    case "Locked":
                        this.SerializedProps.locked = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.SerializedProps.locked);
                        break;
                    case "VerticalDisplayStyle":
                        this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty(entry, typeof(VerticalDisplayStyle), this.SerializedProps.verticalDisplayStyle);
                        break;
                }
            }
        }

		#endregion Constructors and Destructor

		#region Public properties and methods

		#region UsedByRibbon

		#region EditAppearance

		/// <summary>
		/// Determines the appearance of the tool's edit area.
		/// </summary>
		[LocalizedDescription("LD_TextBoxTool_P_EditAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase EditAppearance
		{
			get	{ return this.ExtraSharedProps.EditAppearance; }
			set
			{ 
				this.ExtraSharedProps.EditAppearance = value; 
			}
		}

		/// <summary>
		/// Indicates whether the EditAppearance property is set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasEditAppearance
		{
			get	{ return this.ExtraSharedProps.HasEditAppearance; }
		}
		
		/// <summary>
		/// Determines if the EditAppearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeEditAppearance()
		{ 
			if ( !this.IsRootTool )
				return false;
			return this.ExtraSharedProps.ShouldSerializeEditAppearance(); 
		}
		
		/// <summary>
		/// Resets the EditAppearance to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditAppearance()
		{ 
			this.ExtraSharedProps.ResetEditAppearance(); 
		}
		
		#endregion EditAppearance

		#region Locked

		/// <summary>
		/// Determines whether the tool's value can be changed interactively by the user.
		/// </summary>
		[LocalizedDescription("LD_TextBoxTool_P_Locked")]
		[LocalizedCategory("LC_Behavior")]
		public bool Locked
		{
			get { return this.ExtraSharedProps.Locked; }
			set { this.ExtraSharedProps.Locked = value; }
		}

		/// <summary>
		/// Determines if the Locked should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeLocked() 
		{
			if ( !this.IsRootTool )
				return false;
			return this.ExtraSharedProps.Locked; 
		}

		/// <summary>
		/// Resets the Locked to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLocked()
		{
			this.Locked = false;
		}

		#endregion Locked

        #region SelectionLength
        /// <summary>
        /// Gets/sets the number of characters selected in the editor tool.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionLength
        {
            get { return this.Editor.SelectionLength; }
            set
            {
                if (value != this.Editor.SelectionLength)
                {
                    this.Editor.SelectionLength = value;

                    this.NotifyPropChange(PropertyIds.SelectionLength);
                }
            }
        }
        #endregion //SelectionLength

        #region SelectionStart
        /// <summary>
        /// Gets/sets the start index of the current selection in the editor tool.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectionStart
        {
            get { return this.Editor.SelectionStart; }
            set
            {
                if (value != this.Editor.SelectionStart)
                {
                    this.Editor.SelectionStart = value;

                    this.NotifyPropChange(PropertyIds.SelectionStart);
                }
            }
        }
        #endregion //SelectionStart

        #region SelectedText

        /// <summary>
        /// Gets or sets a string that represents the currently selected text in the editor
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedText
        {
            get { return this.Editor.SelectedText; }
            set
            {
                if (this.Editor.SelectedText != value)
                {
                    this.Editor.SelectedText = value;

                    this.NotifyPropChange(PropertyIds.SelectedText);
                }
            }
        }
        #endregion //SelectedText

        #region VerticalDisplayStyle
        /// <summary>
        /// Gets/sets how the tool and its editor are displayed on a vertical UltraToolbar
        /// </summary>
        /// <remarks>
        ///	<para class="body">
        /// The <b>VerticalDisplayStyle</b> may have one of the following values:
        /// <br/><b>Show As Button</b> - The editor is hidden and the image and tooltip is displayed in a toolbar button.  
        /// <br/><b>Show In Palette</b> - The editor is displayed as a vertical element in the palette. On the floating menu palette only, the editor is displayed on the right side of the image as a horizontal element.
        /// <br/><b>Hide</b> - The tool and editor are not dumped to a vertical toolbar.
        /// </para>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TextBoxTool_P_VerticalDisplayStyle")]
		public VerticalDisplayStyle VerticalDisplayStyle
		{
			get { return this.ExtraSharedProps.VerticalDisplayStyle; }
			set
			{ 
                this.ExtraSharedProps.VerticalDisplayStyle = value;
			}
		}

		/// <summary>
		/// Determines if the VerticalDisplayStyle should be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeVerticalDisplayStyle()
		{
            return this.IsRootTool && this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton;
		}

		/// <summary>
		/// Resets the VerticalDisplayStyle to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVerticalDisplayStyle()
		{
            this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
		}

		#endregion VerticalDisplayStyle

		#region SerializedProps

		private TextEditorToolBaseExtraSharedProps SerializedProps
		{
			get
			{
				if ( this.serializedProps == null )
					this.serializedProps = new TextEditorToolBaseExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion SerializedProps

		#endregion

		#region UsedByPublic

		#region ResetProperties

		/// <summary>
		/// Resets all properties on the ultraTextbox to their default values.
		/// </summary>
		public override void Reset()
		{
			if ( this.IsRootTool )
			{
				this.ResetEditAppearance();
				this.ResetLocked();
				this.ResetVerticalDisplayStyle();
			}

			base.Reset();
		}

		#endregion ResetProperties

		#endregion UsedByPublic

		#endregion Public properties and methods

		#region Protected Properties and methods

        #region CanEditorDisplayVertical
        /// <summary>
        /// Returns true if the type of editor tool can support displaying itself on vertical toolbars.
        /// </summary>
        protected override bool CanEditorDisplayVertical
        {
            get { return false; }
        }
        #endregion CanEditorDisplayVertical

        #region DefaultAccessibleRole
        /// <summary>
        /// Returns the <see cref="AccessibleRole"/> for a tool instance that uses the default behavior
        /// of that tool type.
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get { return AccessibleRole.Text; }
        }
        #endregion //DefaultAccessibleRole

        #region DefaultAction
        /// <summary>
        /// Returns the default action for a tool that uses the default behavior of its Type and was placed
        /// on a toolbar.
        /// </summary>
        protected override string DefaultAction
        {
            // The default behavior for Editor tools is also to do nothing
            get { return null; }
        }
        #endregion //DefaultAction

        #region DefaultImage
        /// <summary>
        /// Returns the image that should be displayed for the tool when it has no explicit 
        /// SharedProps.AppearancesSmall.Image set. Override this property in derived classes so that it 
        /// returns an Image instance that represents what the default image would be for the 
        /// tool. For example, in a closing tool this property would return a very small picture of an X.
        /// If the tool doesn't have a specific image associated with it, return null.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Lazy initialization should be used when returning this
        /// property to avoid the cost of loading the image if perhaps the tool has had an explicit 
        /// SharedProps.AppearancesSmall.Image set for it.</para>
        /// </remarks>
        protected internal override System.Drawing.Image DefaultImage
        {
            get 
            {
                if (this.IsVertical)
                {
                    UltraToolbarsManager manager = this.ToolbarsManager;

                    return manager != null ? manager.GetDefaultVerticalTextboxToolBitmap() : null;
                }

                return base.DefaultImage;
            }
        }
        #endregion //DefaultImage

        #region DefaultSize
        /// <summary>
        /// Returns or sets the default size (width and height) of the tool when it is placed
        /// on a toolbar
        /// </summary>
        /// <value>A <see cref="Size"/> instance</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Size DefaultSize
        {
            get
            {
                // If vertical we use the vertical image.
                //
                if (this.IsVertical)
					return base.DefaultSize;
				return new Size( DEFAULT_TEXTBOX_WIDTH, MINIMUM_TEXTBOX_WIDTH );
			}
		}
		#endregion DefaultSize

		#region DefaultTextHAlign

		/// <summary>
		/// Returns the <see cref="HAlign"/> that should be applied to tool text when it has no explicit alignment set.  This property returns <b>HAlign.Center</b> for <b>TextEditorToolBase</b> classes displayed vertically and <b>HAlign.Left</b> otherwise.
		/// </summary>
		protected internal override Infragistics.Win.HAlign DefaultTextHAlign 
		{ 
			get 
			{
				if (this.IsVertical && !this.CanEditorDisplayVertical)
					return Infragistics.Win.HAlign.Center;

				return Infragistics.Win.HAlign.Left;
			}
		}

		#endregion DefaultTextHAlign

		#region GetObjectData

		/// <summary>
		/// Used internally during deserialization.
		/// </summary>
		/// <param name="info">Object holding the serialized data.</param>
		/// <param name="context">Deserialization context</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

            if ( this.ShouldSerializeEditAppearance() )
                Utils.SerializeProperty( info, "EditAppearance", this.ExtraSharedProps.editAppearanceHolder );

			if ( this.ShouldSerializeLocked() )
                Utils.SerializeProperty( info, "Locked", this.Locked );

			if ( this.ShouldSerializeVerticalDisplayStyle() )
                Utils.SerializeProperty( info, "VerticalDisplayStyle", this.VerticalDisplayStyle );
		}

		#endregion GetObjectData

		#region Initialize

		/// <summary>
		/// Used internally to initialize a tool.
		/// </summary>
		/// <param name="parentCollection"></param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			// make sure the extraSharedProps.appearanceHolder has a valid 
			// collection even though the accessability is determined
			// at the ToolBase.
			//
            if (this.serializedProps != null)
            {
                this.ExtraSharedProps.editAppearanceHolder = this.serializedProps.editAppearanceHolder;
                this.ExtraSharedProps.locked = this.serializedProps.locked;
                this.ExtraSharedProps.verticalDisplayStyle = this.serializedProps.verticalDisplayStyle;

                if ( this.ExtraSharedProps.editAppearanceHolder != null )
                    this.ExtraSharedProps.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

                this.serializedProps = null;
            }

            if ( this.ToolbarsManager != null &&
                 this.ExtraSharedProps.editAppearanceHolder != null )
				this.ExtraSharedProps.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

		}

		#endregion Initialize

		#region InitializeFrom
		
		/// <summary>
		/// Called to initialize the non-shared properties of this tool from another instance.
		/// </summary>
		/// <param name="sourceTool">The tool to use for initialization</param>
		/// <param name="cloneNewInstance">If true, the method was called to initialize from a clone. Otherwise, it was initialized due to its key being assigned by the ToolsCollection. This is important since we need to clone appearances, etc. when that is the case.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
			
			TextEditorToolBase sourceTextTool = sourceTool as TextEditorToolBase;

            // Won't clone if there is no source text tool.
            //
            if (sourceTextTool == null)
                return;
			
			// since we are cloning don't use accessors because we want to avoid
			// creating empty objects
			if ( !cloneNewInstance )
			{
                if (sourceTextTool.ExtraSharedProps.editAppearanceHolder != null)
                    this.ExtraSharedProps.editAppearanceHolder = sourceTextTool.ExtraSharedProps.editAppearanceHolder.Clone();

                this.ExtraSharedProps.locked = sourceTextTool.ExtraSharedProps.Locked;
                this.ExtraSharedProps.verticalDisplayStyle = sourceTextTool.ExtraSharedProps.VerticalDisplayStyle;
			} 
		}
		#endregion InitializeFrom

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Determines if the tool is visible on vertical toolbars, and whether it will show its editor or an image and text.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{ 
                return this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.Hide; 
			}
		}

		#endregion IsVisibleOnVerticalToolbars

		#region MinimumEditorExtent

        /// <summary>
		/// Sets or Gets the minimum width that this editor is set to.
		/// </summary>
		protected override int MinimumEditorExtent
		{
			get { return MINIMUM_TEXTBOX_WIDTH; }
		}
		#endregion MinimumEditorExtent
        
		#region OnSubObjectPropChanged

		/// <summary>
		/// This method will get invoked when a sub object notifies us of a property change.
		/// If a derived class overrides it then the base implementation must be called so that
		/// the appropriate event notification occurs.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            if (this.HasEditAppearance && 
                propChange.Source == this.ExtraSharedProps.editAppearanceHolder.RootAppearance)
			{
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
			}
			else
			{
				base.OnSubObjectPropChanged( propChange );
			}
		}

		#endregion OnSubObjectPropChanged
        
		#region ResolveAppearancePhase

		/// <summary>
		/// Virtual method provided so that derived classes can alter the way appearances cascade down the model
		/// </summary>
        protected override void ResolveAppearancePhase(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// we only have extra stuff in the first phase
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = phaseInfo.ResolutionOrder;

			if (phaseInfo.Phase == 0 &&
				// if this is the edit area, let the derived classes take a crack at it
				//
				!this.IsVertical &&
                phaseInfo.EditArea)
			{
				// if we are supposed to, grab data from our appearances
				//
                if (resolutionOrder.UseControlInfo && this.HasEditAppearance)
					this.EditAppearance.MergeData( ref appearance, ref requestedProps );
					
				// now remove the Image from the list of requested properties because  
				// the base class will cascade down the toolbar manager which is
				// the function we want to get out of now
				//
				requestedProps &= ~AppearancePropFlags.Image;
			}


			// always call the base version of this function
			//
			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion ResolveAppearancePhase
        
		#region ExtraSharedPropsCount

		/// <summary>
		/// Returns the number of extra shared properties created for this constructor
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override int ExtraSharedPropsCount
		{
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion ExtraSharedPropsCount

		#region ExtraSharedProps

		private TextEditorToolBaseExtraSharedProps ExtraSharedProps
		{
			get 
            {
                TextEditorToolBaseExtraSharedProps extraProps = this.GetExtraSharedProps(base.ExtraSharedPropsCount) as TextEditorToolBaseExtraSharedProps;

                if (extraProps == null)
                {
                    if (this.SharedProps.RootTool != null)
                        extraProps = new TextEditorToolBaseExtraSharedProps(this.SharedProps.RootTool as TextEditorToolBase);
                    else
                        extraProps = new TextEditorToolBaseExtraSharedProps(this);
                    extraProps.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    this.SetExtraSharedProps(extraProps, base.ExtraSharedPropsCount);
                }

                return extraProps;
			}
		}

		#region SharedProps

		/// <summary>
		/// Shared properties for TextEditorToolBase.
		/// </summary>
		private class TextEditorToolBaseExtraSharedProps : SubObjectBase
		{
			TextEditorToolBase owningTool;

			internal TextEditorToolBaseExtraSharedProps( TextEditorToolBase owningTool )
			{
				this.owningTool = owningTool;
			}
			
			internal AppearanceHolder		editAppearanceHolder;

			internal bool					locked;
			internal VerticalDisplayStyle	verticalDisplayStyle;

			internal AppearanceBase EditAppearance
			{
				get 
				{ 
					if ( null == editAppearanceHolder )
					{
						editAppearanceHolder = new AppearanceHolder();
						editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( editAppearanceHolder, owningTool.ToolbarsManager );

					return editAppearanceHolder.Appearance;
				}
				set 
				{
					if ( null == editAppearanceHolder || !editAppearanceHolder.HasAppearance || value != editAppearanceHolder.Appearance )
					{
						if ( null == editAppearanceHolder )
						{
							editAppearanceHolder = new AppearanceHolder();
							editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						}

                        ToolbarsManagerUtilities.SetAppearanceHolderCollection( editAppearanceHolder, owningTool.ToolbarsManager );

						editAppearanceHolder.Appearance = value;

                        owningTool.CallNotifyPropChange(PropertyIds.EditAppearance);
					}
				}
			}

			internal bool HasEditAppearance
			{
                get { return this.editAppearanceHolder != null && this.editAppearanceHolder.HasAppearance; }
			}

			internal bool ShouldSerializeEditAppearance()
			{ 
				return this.HasEditAppearance && editAppearanceHolder.ShouldSerialize(); 
			}

			internal void ResetEditAppearance()
			{ 
				if ( this.HasEditAppearance )
				{
					editAppearanceHolder.Reset();

                    owningTool.CallNotifyPropChange(PropertyIds.EditAppearance);
				}				
			}

			internal bool	Locked
			{
				get { return this.locked; }
				set
				{
					if ( value != this.locked )
					{
						this.owningTool.VerifyCanBeModified();
						this.locked = value;
                        owningTool.CallNotifyPropChange(PropertyIds.Locked);
					}
				}
			}

			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get { return this.verticalDisplayStyle; }
				set
				{
					if ( value != this.verticalDisplayStyle )
					{
						this.owningTool.VerifyCanBeModified();
						
						// Check the validity of the enum value
						//            
						if( !System.Enum.IsDefined(typeof(VerticalDisplayStyle), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_51") );

						this.verticalDisplayStyle = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.VerticalDisplayStyle);
					}
				}
			}
			
			// protect these calls in case we are the Null props
			//
			protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
			{
				if ( this.owningTool != null )
					this.owningTool.OnSubObjectPropChanged( propChange );
			}
		}

		#endregion SharedProps

		#endregion ExtraSharedProps

		#endregion Protected Properties and methods
	}	
}
