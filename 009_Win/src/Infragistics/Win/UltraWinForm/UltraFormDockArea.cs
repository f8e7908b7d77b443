using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormDockArea class
	/// <summary>
	/// UltraFormDockArea control.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// Represents the dockable area to the top, left, right or bottom of a form.
	/// </para>
	/// <para class="body">
	/// <b>Note:</b> the UltraFormDockArea cannot work by itself. It can only work when 
	/// it is docked inside an UltraForm.
	/// </para>
	/// </remarks>
	/// <seealso cref="Infragistics.Win.UltraWinForm.DockedPosition"/>
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.DesignerAttribute("Infragistics.Win.UltraWinForm.Design.UltraFormDockAreaDesigner, " + AssemblyRef.Design)]

	public class UltraFormDockArea : UltraControlBase, Infragistics.Win.UltraWinDock.IDockingArea, IUltraControl, ISupportGlass
	{
		#region Member fields

		// cached ultradockareauielement
		private UltraFormDockAreaUIElement mainElement;

		// cached form manager
		private UltraFormManager formManager;

		// flag indicating whether the dock area is the host for a UltraPopupControlContainer's
		// embeddable ui element for a popup menu
		private bool isPopupArea;

		// cached accessible object
		private AccessibleObject accessibleObject;

		// last focused accessible object
		private AccessibleObject lastFocusedAccessibleObject;


		// cached subclasser
		private object subclasser;

		// signifies that the dock area size is currently being updated by the ultraform
		//
		private bool isUpdatingDockAreaSize;

		// cache the fact that the dock area is not the outermost one (i.e. not the one associated with the container form)
		//
		private DefaultableBoolean isOutermostDockArea;

		// Keep track of whether this dock area should include the resize area. This is used in special
		// cases where we defer the _include resize area_ until the form is shown.
		//
		private int initialResizeAreaExtent;

		// when the dock area is transparent, this will contain the region for the caption area
		//		
		private Region transparentRegion;

		// the cached paint
		//
		private Bitmap cachedPaint;
		private int clearCachedPaintSuspendCount;

		// holds requested dockarea size from SetBoundsCore and is also updated by auto-sizing.
		// it shouldn't be used on DockAreaResize since we use the requested size as a starting point for sizing operation 
		// user is performing hence we want to clear this size so the dockarea size will be calculated (FW may also override SetBoundsCore/OnResize calls)
		private Rectangle? newBounds;

		// keeps track of whether this dock area is the UIElement host for the UltraPopupControlContainer
		//
		private bool isControlContainerHostForPopupMenu;

		private DockedPosition dockedPosition = DockedPosition.None;
		private AccessibleEvents accessiblePendingEventId = AccessibleEvents.HelpChange;
		private int accessiblePendingChildId = -2;
		
		private Size requestedDockAreaSize = new Size(-1,-1);

		private Control parentForHiddenContainedControls;

		#endregion //Member fields

		#region Constructor
		
		/// <summary>
		/// UltraFormDockArea constructor
		/// </summary>
		public UltraFormDockArea( ) 
		{
			this.InitControlStyles();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraFormDockArea( Infragistics.Win.UltraWinForm.DockedPosition dockedPosition ) 
		{
			this.InitControlStyles();
			this.Initialize( dockedPosition );
		}

		internal UltraFormDockArea( DockStyle dockStyle )
			: this( dockStyle, false )
		{
		}

		internal UltraFormDockArea( DockStyle dockStyle, bool isControlContainerHostForPopupMenu )  
		{
			this.InitControlStyles();
			this.dockedPosition = DockedPosition.None;
			this.isControlContainerHostForPopupMenu = isControlContainerHostForPopupMenu;
			base.Dock = dockStyle;

			this.isPopupArea = true;
		}

		#endregion //Constructor

		#region OVERRIDES

		#region CreateAccessibilityInstance

		/// <summary>
		/// Retrieves the AccessibilityObject for the control.
		/// </summary>
		/// <returns>Accessibility Object</returns>
		protected override AccessibleObject CreateAccessibilityInstance( )
		{
			if (this.formManager == null)
				return null;

			this.accessibleObject = this.formManager.CreateAccessibilityInstance(this);
			return accessibleObject;
		}
		#endregion // CreateAccessibilityInstance

		#region Dispose

		/// <summary>
		/// Triggers the actual disposal of an Infragistics composite UIElment. This is different from the Dispose in that
		/// it acutally performs additional code to remove this object as an event sink, remove it from all collections
		/// and clear any of its internal cached reference.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// release the cached paint
				//
				this.ClearCachedPaint();

				// clear cached transparent region
				//
                this.ClearTransparentRegion();
            }

            base.Dispose(disposing);
		}
		#endregion // Dispose

		#region Font


		/// <summary>
		/// Not Browsable
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public new System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				// no-op
			}
		}

		#endregion // Font

		#region OnCreateControl

		/// <summary>
		/// Called after the control has been created.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Subclassing is delayed till the window handle is created so it 
			// doesn't cause SecurityPermssion demand on XBAP scenarios.
			// 
			this.CreateSubclasser();
		}

		#endregion // OnCreateControl

		#region OnLocationChanged

		/// <summary>
		/// Called immediately after the control's Location property has changed.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnLocationChanged( EventArgs e )
		{
			DefaultableBoolean prevIsOutermostDockArea = this.isOutermostDockArea;
			this.isOutermostDockArea = DefaultableBoolean.Default;

			base.OnLocationChanged(e);

			// If the status of IsOutermostDockArea changes then redirty all the ui elemens so there
			// is repositionign and resizing of the caption area. 
			// 
			if ( DefaultableBoolean.Default != prevIsOutermostDockArea
				&& this.IsOutermostDockArea != ( DefaultableBoolean.True == prevIsOutermostDockArea )
				&& this.IsHandleCreated  && ! this.Disposing && null != this.formManager && this.formManager.Initialized && this.formManager.IsFormRounded )
			{
				this.BeginInvoke( new MethodInvoker( this.formManager.DirtyAllElements ) );
			}
		}

		#endregion // OnLocationChanged

		#region OnMouseDown

		/// <summary>
		/// Called if the mouse was pressed on the control.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if ( this.formManager == null )
			{
				base.OnMouseDown(e);
				return;
			}
			
			base.OnMouseDown (e);
		}

		#endregion // OnMouseDown

		#region OnPaint

		/// <summary>
		/// Called when the control has been asked to paint itself.
		/// </summary>
		/// <param name="pe">Paint Event Args</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// if we have the cached paint, copy it to the device and be done
			//
			if ( null != this.cachedPaint )
			{
				Graphics g = pe.Graphics;

				g.DrawImageUnscaled( this.cachedPaint, Point.Empty );

				// clear it and invalidate ourselves to repaint
				//
				this.ClearCachedPaint();
				this.Invalidate();
				
				return;
			}

			// Set the dock area colors.
			// 
			this.SetDockAreaColorProps( );

			// paint normally
			//
			base.OnPaint( pe );
		}

		#endregion // OnPaint
		
		#region OnResize
		
		/// <summary>
		/// Called immediately after the user changes the control's size.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize (e);

			// Update the transparent region.
			// 
			ISupportGlass parent = this;
			parent.UpdateTransparentRegion( );
			if ( parent.HasTransparentRegion )
				this.Invalidate( parent.TransparentRegion );

			// The form isn't painted correctly when rounded and resizing via aero snap
			if ( this.formManager != null &&
				this.formManager.IsInResize &&
				this.formManager.IsFormRounded )
				this.Update();
		}

		#endregion // OnResize

		#region SetBoundsCore

		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		/// <param name="x">The new <see cref="UltraControlBase.Left" /> property value of the control.</param>
		/// <param name="y">The new <see cref="UltraControlBase.Top" /> property value of the control.</param>
		/// <param name="width">The new <see cref="UltraControlBase.Width" /> property value of the control.</param>
		/// <param name="height">The new 	<see cref="UltraControlBase.Height" /> property value of the control.</param>
		/// <param name="specified"><see cref="BoundsSpecified" />  Flags that specify which bounds are changed.</param>
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			Rectangle? prevNewBounds = this.newBounds;

			try
			{
				this.newBounds = new Rectangle( x, y, width, height );

				if ((specified & BoundsSpecified.Size) != 0 || specified == BoundsSpecified.None)
				{
					Size currentSizeProposed = new Size( width, height );

					this.RefreshDockAreaSize( ref currentSizeProposed );

					// Reposition upward if the area is being docked at the bottom.
					//
					if ( this.DockedPosition == DockedPosition.Bottom )
					{
						y -= currentSizeProposed.Height - height;
					}
					else if ( this.DockedPosition == DockedPosition.Right )
					{
						x -= currentSizeProposed.Width - width;
					}

					width = currentSizeProposed.Width;
					height = currentSizeProposed.Height;
				}

				base.SetBoundsCore( x, y, width, height, specified );
			}
			finally
			{
				// reset the field to the previous value
				this.newBounds = prevNewBounds;
			}
		}
		#endregion // SetBoundsCore
		
		#region TabIndex
		/// <summary>
		/// Gets or sets the tab order of the control within its container.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		new public int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				throw( new NotSupportedException( SR.GetString("LE_V2_Exception_90") ) );
			}
		}

		#region ShouldSerializeTabIndex

		/// <summary>
		/// Returns a flag indicating if the TabIndex should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabIndex()
		{
			return false;
		}
		#endregion //ShouldSerializeTabIndex
		#endregion // TabIndex

		#region TabStop
		/// <summary>
		/// Indicates whether the user can give the focus to this control using the TAB key.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		new public bool TabStop
		{
			get
			{
				return false;
			}
			set
			{
				throw( new NotSupportedException( SR.GetString("LE_V2_Exception_91") ) );
			}
		}

		#region ShouldSerializeTabStop

		/// <summary>
		/// Returns a flag indicating if the TabStop should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTabStop()
		{
			return false;
		}
		#endregion //ShouldSerializeTabStop

		#endregion // TabStop

		#region Dock

		/// <summary>
		/// Gets or sets a value indicating which dockable area of the form the control is docked to.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Represents the side of the parent container to which a control will be docked. See the
		/// <see cref="System.Windows.Forms.DockStyle"/> enumeration for valid values and more information.
		/// </para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		new public System.Windows.Forms.DockStyle Dock
		{
			get
			{
				return base.Dock;
			}

			set
			{
				throw( new NotSupportedException( SR.GetString("LE_V2_Exception_89")) );
			}
		}

		#endregion //Dock

		#endregion // OVERRIDES

		#region MdiChildMenuBarHeight
		/// <summary>
		/// Returns the height of the menu bar inside of the MDI area.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This property returns the height of the caption strip within a top-left docked area. 
		/// It is normally used when the form is in the middle of a transition and the style 
		/// settings of the form are being updated and the height of the docked area has to be 
		/// calculated. When the logic tries to figure out a dock area's height, it needs to know 
		/// the height of the caption strip and the mdi child windows' captions/menu bars. That's 
		/// when this property is called.
		/// </para>
		/// </remarks>
		internal int MdiChildMenuBarHeight
		{
			get 
			{ 
				return null != this.FormManager ? this.FormManager.MdiChildMenuBarHeight : 14;
			}
		}
		#endregion

		#region ClientAreaRect
		internal Rectangle ClientAreaRect
		{
			get
			{
				Point loc = Point.Empty;
				Size size = this.newBounds != null ? this.newBounds.Value.Size : this.ClientRectangle.Size;
				Rectangle bounds = new Rectangle( loc, size );

				this.AdjustClientRect( ref bounds );

				return bounds;
			}
		}
		#endregion //ClientAreaRect

		#region ControlElement
		internal ControlUIElementBase ControlElement
		{
			get { return this.ControlUIElement; }
		}
		#endregion //ControlElement

		#region ControlUIElement

        #region UIRole

        /// <summary>
        /// Returns the element's <see cref="UIRole"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">The form's <see cref="AppStyling.UIElementBorderStyle">UIRole</see> of the caption based on the Dock style.<br/></p>
        /// <p class="body">This <see cref="UIRole"/> determines the <see cref="AppStyling.AppearanceBase">AppearanceBase</see> as well as the <see cref="AppStyling.UIElementBorderStyle">UIElementBorderStyle</see>
        /// used to render the element.</p>
        /// <p class="body">The role can be specified at the control level through the <see cref="FormStyleSettings"/> or
        /// set on the <see cref="StyleSetName"/> using the <see cref="AppStyling.StyleSetAssociationCollection.AssociateRole"/> method. In addition, the
        /// <see cref="AppStyling.ISupportStyleSet.UIRoleResolving"/> event allows for application specific mapping of the role to the styling information.</p>
        /// </remarks>
		/// <seealso cref="UltraFormManager.UIRole"/>
		/// <seealso cref="UltraFormManager.FormStyleSettings"/>
		/// <seealso cref="UltraFormDockArea.UIRole"/>
		/// <seealso cref="AppStyling.Role"/>
		/// <seealso cref="AppStyling.ControlUIRole"/>
		/// <seealso cref="AppStyling.StyleSetAssociationCollection.AssociateRole"/>
		/// <seealso cref="AppStyling.AppearanceBase"/>
		/// <seealso cref="AppStyling.BorderAppearanceBase"/>
		/// <seealso cref="AppStyling.UIElementBorderStyle"/>
		/// <seealso cref="AppStyling.ISupportStyleSet.UIRoleResolving"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual AppStyling.UIRole UIRole
		{
			get
			{
				UltraFormManager formManager = this.formManager;
				if (formManager == null)
					return null;

				UltraFormStyleUtils.Role role;
				switch (this.dockedPosition)
				{
					case DockedPosition.Top:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaTop;
						break;

					case DockedPosition.Bottom:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaBottom;
						break;

					case DockedPosition.Left:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaLeft;
						break;

					case DockedPosition.Right:
						role = UltraFormStyleUtils.Role.UltraFormDockAreaRight;
						break;

					case DockedPosition.None:
						role = UltraFormStyleUtils.Role.UltraFormDockArea;
						break;

					default:
						role = UltraFormStyleUtils.Role.UltraFormDockArea;
						break;
				}

				return UltraFormStyleUtils.GetRole(formManager, role);
			}
		}

        #endregion //UIRole

        /// <summary>
		/// Gets the control's ui element that encloses all other elements of the control.
		/// </summary>
		/// <remarks>
		/// <para class="body"> All ui elements derrive from the UIElement class. The UIElement class exposes methods and properties that give the direct ability to paint the element
		/// at the specified rectangle, update its rectangle, obtain the element that is under the mouse at a specified point, etc. The UIElement also exposes all events
		/// that a control exposes such as clicking the mouse, mouse entering the field,  getting focus, etc...</para>
		/// <para class="body">The ControlUIElement is the ui element whose rectangle is the same as that of the control and its child ui elements are all ui elements
		/// are children of that element.</para>
		/// </remarks>
		protected override ControlUIElementBase ControlUIElement 
		{
			get
			{
				if ( null == this.mainElement  && formManager != null)
				{
					this.mainElement = new Infragistics.Win.UltraWinForm.UltraFormDockAreaUIElement( this, this.isPopupArea );
				}
				return this.mainElement;
			}
		}
		#endregion ControlUIElement

		#region DesignMode
		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}
		#endregion DesignMode

		#region DockedPosition

		/// <summary>
		/// Returns or sets the docked position of the control with respect to the window.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property returns a value from the <see cref="Infragistics.Win.UltraWinForm.DockedPosition"/> enumeration which indicates the docked position of 
		/// the control with respect to the window or form containing the control.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinForm.DockedPosition"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set 
			{
				this.dockedPosition = value;
				
				this.Initialize(this.dockedPosition);
			}
		}
		/// <summary>
		/// Shall we Serialize the docked location.
		/// </summary>
		protected bool ShouldSerializeDockedLocation()
		{
			return true;
		}
		#endregion DockedPosition

		#region FormManager
		/// <summary>
		/// Returns or sets a value indicating the UltraFormManager that this control is dependent upon.
		/// </summary>
		/// <remarks>
		/// <para class="body"> The UltraFormManager is responsible for reformatting the nonclient area of a form 
		/// in order to include caption buttons, mdi controls, and dockable areas.
		/// All UltraForms are tied to a specific UltraFormManager. Since the UltraFormManager is
		/// dependent upon the UltraForm, the UltraFormManager should be instantiated first.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public UltraFormManager FormManager
		{
			get
			{
				return this.formManager;
			}
			set
			{
				if (null != value && this.formManager != null && this.formManager != value)
					throw( new NotSupportedException( SR.GetString("LE_V2_Exception_92" ) ) );

				this.formManager = value;

				if (this.formManager != null)
				{
					// Set the dock area colors.
					// 
					this.SetDockAreaColorProps( );

					// tell the form manager we've been instantiated
					//
					this.formManager.DockAreaInitialized(this);

					this.RefreshDockAreaSize();
				}
				else
				{
					// release the main element
					//
					if ( null != this.mainElement )
					{
						// dispose it
						//
						this.mainElement.Dispose();
						this.mainElement = null;
					}
				}
			}
		}

		/// <summary>
		/// Shall we Serialize formManager.
		/// </summary>
		protected bool ShouldSerializeFormManager()
		{
			return null != this.formManager;
		}
		#endregion FormManager

		#region InitialResizeAreaExtent
		/// <summary>
		/// Returns & sets the initial resize area extent.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property is used internally and can be ignored.</para>
		/// </remarks>
        [Browsable(false)]
        [DefaultValue(0)]
		public int InitialResizeAreaExtent
		{
			get { return this.initialResizeAreaExtent; }
			set { this.initialResizeAreaExtent = value; }
		}
		#endregion // InitialResizeAreaExtent

        #region IsVertical
        /// <summary>
        /// Returns true if the dock area is docked to the left or right.
        /// </summary>
        public bool IsVertical
        {
            get
            {
                DockedPosition position = this.DockedPosition;
                return position == DockedPosition.Left || position == DockedPosition.Right;
            }
        }
        #endregion //IsVertical

        #region ContainsResizingArea

        internal bool ContainsResizingArea 
        {
            get
            {
                if ( null == this.formManager || ! this.formManager.IsFormRounded || ! this.formManager.ShouldIncludeResizeArea( this.DockedPosition ) )
					return false;

                return ( DockedPosition.Top == this.dockedPosition || DockedPosition.Bottom == this.dockedPosition
                         || DockedPosition.Left == this.dockedPosition || DockedPosition.Right == this.dockedPosition )
						 && this.IsOutermostDockArea;
            }
        }

        #endregion // ContainsResizingArea

		#region IsMdiParentMenuBarInDockArea
		
		// Returns true if the menubar of the MDI parent form will be included in this dock area.
		//
		internal bool IsMdiParentMenuBarInDockArea
        {
            get
            {
                if ( null == this.formManager )
                    return false;

                if ( DockedPosition.Top != this.dockedPosition )
                    return false;

				if ( ! this.formManager.IsFormRounded )
					return false;

				UltraFormManager formManager = this.FormManager;
                return formManager.ActiveMdiChildForm != null 
                    && ! formManager.ActiveMdiChildForm.IsDisposed 
                    && ! formManager.ActiveMdiChildForm.Disposing
                    && FormWindowState.Maximized == formManager.ActiveMdiChildForm.WindowState
                    && ! Utilities.HasVisibleMenuStrip( formManager.Form );
            }
        }
		#endregion //IsMdiParentMenuBarInDockArea

		#region IsOutermostDockArea

		internal bool IsOutermostDockArea
		{
			get 
			{ 
				if ( DefaultableBoolean.Default == this.isOutermostDockArea )
				{
					if ( DockedPosition.None == this.dockedPosition )
						return false;

					if ( null == formManager || ! formManager.Initialized )
						return false;

					Control parent = formManager.Form;
					if ( null == parent || parent.IsDisposed || this.IsDisposed )
						return false;

					int priorityLevel = ((Infragistics.Win.UltraWinDock.IDockingArea)this).PriorityLevel;
					DockStyle dock = this.Dock;

					bool isOutermost = true;

					// We need to also take into account the padding in scrollable controls.
					// 
					if ( parent is ScrollableControl )
					{
						ScrollableControl scrollableControl = (ScrollableControl)parent;

						switch ( dock )
						{
							case DockStyle.Top:
								isOutermost = scrollableControl.DockPadding.Top <= 2;
								break;
							case DockStyle.Left:
								isOutermost = scrollableControl.DockPadding.Left <= 2;
								break;
							case DockStyle.Right:
								isOutermost = scrollableControl.DockPadding.Right <= 2;
								break;
							case DockStyle.Bottom:
								isOutermost = scrollableControl.DockPadding.Bottom <= 2;
								break;
						}
					}

					for ( int i = 0; i < parent.Controls.Count; i++ )
					{
						Control control = parent.Controls[i];
						if ( null == control || ! control.Visible || control.Dock != dock )
							continue;

						int controlPriorityLevel = Infragistics.Win.UltraWinDock.DockingAreaManager.GetPriorityLevel( control );
						if ( controlPriorityLevel <= priorityLevel )
							continue;

						isOutermost = false;
						break;
					}

					this.isOutermostDockArea = isOutermost ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return DefaultableBoolean.True == this.isOutermostDockArea;
			}
		}

		#endregion // IsOutermostDockArea
		
		#region IsUltraFormAreaVisibleInDockArea
		/// <summary>
		/// Determines if the UltraForm area is visible is the Docked area
		/// </summary>
		internal bool IsUltraFormAreaVisibleInDockArea
		{
			get
			{
				return null != this.formManager && DockedPosition.Top == this.DockedPosition && this.formManager.IsFormRounded;
			}
		}
		#endregion // IsUltraFormAreaVisibleInDockArea

		#region ClearCachedPaint

		/// <summary>
		/// Routine for clearing the cached paint
		/// </summary>
		private void ClearCachedPaint()
		{
			// the cached paint is being created (see CachePaint) so it must not be
			// released by the invalidations that rendering it causes
			if ( this.clearCachedPaintSuspendCount > 0 )
				return;

			if ( null != this.cachedPaint )
			{
				this.cachedPaint.Dispose();
				this.cachedPaint = null;
			}
		}
		#endregion ClearCachedPaint

		#region AutoDisposeSuspender

		/// <summary>
		/// Suspends the clearing of the cached paint of a dock area until it is disposed.
		/// </summary>
		private class AutoDisposeSuspender : IDisposable
		{
			private UltraFormDockArea dockArea;

			private AutoDisposeSuspender( UltraFormDockArea dockArea )
			{
				this.dockArea = dockArea;
				this.dockArea.clearCachedPaintSuspendCount++;
			}

			internal static IDisposable Create( UltraFormDockArea dockArea )
			{
				return new AutoDisposeSuspender( dockArea );
			}

			public void Dispose()
			{
				if ( null == this.dockArea )
					return;

				this.dockArea.clearCachedPaintSuspendCount--;
				this.dockArea = null;
			}
		}

		#endregion // AutoDisposeSuspender

		#region ClearTransparentRegion

		private void ClearTransparentRegion()
		{
			if ( null != this.transparentRegion )
			{
				this.transparentRegion.Dispose();
				this.transparentRegion = null;
			}
		}
		#endregion //ClearTransparentRegion



        #region CreateSubclasser

		private void CreateSubclasser( )
		{
			// If we're already subclassed, then no big deal
			//
			if ( null != this.subclasser )
				return;

			if ( this.IsDisposed || this.Disposing || ! this.IsHandleCreated || this.DesignMode )
				return;

			
			try
			{
				PermissionSet ps = new PermissionSet(null);
				ps.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
				ps.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));
				if ( Utilities.CanAssert )
					ps.Assert();
				
				this.CreateSubClasserHelper();
				PermissionSet.RevertAssert();
			}
			catch
			{
				// ignore any exceptions. this is not crutial,  a lot of stuff works even if dock area isn't subclassed
			}
		}

		
		#region DockAreaSubClasser

		[SuppressUnmanagedCodeSecurity, ComVisible(false)]
		private class DockAreaSubClasser : ControlNativeWindow
		{
			private UltraFormDockArea dockArea;
			private bool active;

			internal DockAreaSubClasser(UltraFormDockArea dockArea) : base(dockArea)
			{
				this.dockArea = dockArea;
			}

			public override void Activate()
			{
				this.active = true;
				base.Activate();
			}

			public override void Deactivate()
			{
				this.active = false;
				base.Deactivate();
			}

			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
			protected override void WndProc(ref Message m)
			{
				if (this.active)
				{
					switch (m.Msg)
					{
						case 0x21: // WM_MOUSEACTIVATE
							{
								if( this.dockArea.formManager != null && this.dockArea.formManager.IsFormActiveInternal )
									m.Result = (IntPtr)3; // MA_NOACTIVATEANDEAT;
								else
									base.WndProc(ref m); 
								break;
							}
						case 0x84: // WM_NCHITTEST
							{
								base.WndProc(ref m);

								if ( null != this.dockArea.formManager && DockedPosition.None != this.dockArea.dockedPosition
									&& this.dockArea.formManager.IsFormRounded )
								{
									Point pt = this.dockArea.PointToClient( FormManagerUtilities.PointFromLParam( m.LParam ) );

									UIElement hitElem = ((IUltraControlElement)this.dockArea).MainUIElement.ElementFromPoint( pt, true );

									if ( null != hitElem )
									{
										int hitTestCode = hitElem.GetNonClientHitTestCode( pt );

										if ( 1 /* HTCLIENT */  != hitTestCode )
										{
											Form form = this.dockArea.formManager.Form;

											if ( 2 /* HTCAPTION */ == hitTestCode || 3 /* HTSYSMENU */ == hitTestCode
												|| ( null != form && FormWindowState.Normal == form.WindowState ) )
											{
												// Remember the last NC hit test code and let the mouse message
												// pass through to the underlying window.
												// 
												this.dockArea.formManager.LastNCHitTestCode = hitTestCode;
												m.Result = new IntPtr( -1 ); // HTTRANSPARENT
											}
										}
									}
								}

								break;
							}
						default :
						{
							base.WndProc(ref m);
							break;
						}
					}
				}
				else
				{
					base.WndProc(ref m);
				}
			}
		}
		#endregion // DockAreaSubClasser

		private void CreateSubClasserHelper( )
		{
			this.subclasser = new DockAreaSubClasser(this);
		}
		#endregion // CreateSubclasser
		
		#region InitControlStyles
		/// <summary>
		/// InitControlStyles
		/// </summary>
		private void InitControlStyles() 
		{
			if (null != this.formManager)
				base.Font = this.formManager.MenuFont;
			// Multithreaded drawing does not support transparency
			// however we need to make the control transparent
			// by overriding On paint background, and also we need
			// this bit to use most of our internal drawing classes
			//
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, true);
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);

			base.TabStop = false;

			// Set the dock area colors.
			// 
			this.SetDockAreaColorProps();

			// Applying the AccessibleRole.
			if ( !this.DesignMode )
			{
				if ( this.isPopupArea )
					this.AccessibleRole = AccessibleRole.MenuPopup;
				else
					this.AccessibleRole = AccessibleRole.Grouping;
			}
		}
		#endregion //InitControlStyles

		
		#region GetParentForHiddenContainedControls

		internal Control GetParentForHiddenContainedControls( bool shouldCreate )
		{
			if ( null == this.parentForHiddenContainedControls && shouldCreate )
			{
				this.parentForHiddenContainedControls = new Control( );
				this.parentForHiddenContainedControls.Location = new Point( -10000, -10000 );
				this.parentForHiddenContainedControls.Visible = false;
				this.parentForHiddenContainedControls.Parent = this;
			}

			return this.parentForHiddenContainedControls;
		}

		#endregion // GetParentForHiddenContainedControls

		#region AccessibilityNotifyClientsInternal

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
				return;

			this.AccessibilityNotifyClientsDelayed( accEvent, childID );
		}
		#endregion //AccessibilityNotifyClientsInternal

		#region AccessibilityNotifyClientsDelayed

		private delegate void AccessibilityNotifyClientsDelegate( AccessibleEvents accEvent, int childID );

		private void AccessibilityNotifyClientsDelayed( AccessibleEvents accEvent, int childID )
		{
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
				return;

			if (accEvent == this.accessiblePendingEventId && childID == this.accessiblePendingChildId)
			{
				this.accessiblePendingEventId = AccessibleEvents.HelpChange;
				this.accessiblePendingChildId = -2;
			}

			if (accEvent == AccessibleEvents.Focus)
			{
				AccessibleObject focused = null;
				if (this.accessibleObject != null)
					focused = this.accessibleObject.GetFocused();

				if (this.lastFocusedAccessibleObject != null && this.lastFocusedAccessibleObject == focused)
					return;

				this.lastFocusedAccessibleObject = focused;
			}
			this.AccessibilityNotifyClients(accEvent, childID);
		} 
		#endregion //AccessibilityNotifyClientsDelayed



		#region AdjustClientRect

		internal void AdjustClientRect( ref Rectangle clientBounds )
		{
			UltraFormManager fm = this.FormManager;

			if ( null == fm )
				return;
			
			switch ( this.DockedPosition )
			{
				case DockedPosition.Top:
				case DockedPosition.Bottom:
					RemoveResizeBordersFromRect( ref clientBounds, fm, true, true );
					break;

				case DockedPosition.Left:
					RemoveResizeBordersFromRect( ref clientBounds, fm, true, false );
					break;

				case DockedPosition.Right:
					RemoveResizeBordersFromRect( ref clientBounds, fm, false, true );
					break;
			}
		}

		private static void RemoveResizeBordersFromRect( ref Rectangle clientBounds, UltraFormManager formManager, bool checkLeft, bool checkRight )
		{
			if ( checkLeft )
			{
				UltraFormDockArea leftDockArea = formManager.GetValidDockArea( DockedPosition.Left );
				if ( null != leftDockArea && leftDockArea.ContainsResizingArea )
				{
					clientBounds.X += formManager.RoundedFormBorderWidth;
					clientBounds.Width -= formManager.RoundedFormBorderWidth;
				}
			}

			if ( checkRight )
			{
				UltraFormDockArea rightDockArea = formManager.GetValidDockArea( DockedPosition.Right );
				if ( null != rightDockArea && rightDockArea.ContainsResizingArea )
					clientBounds.Width -= formManager.RoundedFormBorderWidth;
			}
		}
		#endregion // AdjustClientRect

		#region CachePaint
		internal void CachePaint()
		{
            if (!this.IsHandleCreated)
                return;

            // Keep a reference to any existing cached bitmap so it can be disposed
            // once it has been replaced.
            //
            Bitmap oldValue = this.cachedPaint;

            // Prevent the clearing of the cached paint during the paint.
            //
            IDisposable suspendHandle = AutoDisposeSuspender.Create(this);

            try
            {
            Form mainWindow = this.FormManager.Form;

            // Skip caching when the main window uses the composited extended window style.
            //
            if ( null != mainWindow && mainWindow.IsHandleCreated )
            {
                try
                {
                    int styleEx = (int)NativeWindowMethods.GetWindowLong( mainWindow.Handle, -20 /* GWL_EXSTYLE */ );

                    if ( (styleEx & 0x02000000 /* WS_EX_COMPOSITED */) == 0x02000000 )
                        return;
                }
                catch (System.Security.SecurityException)
                {
                    // we don't have the right permissions to read the window style
                }
            }

            if ( this.Size.Width <= 0 || this.Size.Height <= 0 )
                return;

			Bitmap cachedPaint = new Bitmap( this.Size.Width, this.Size.Height );
			// Draw it out, and post a message to ourselves to repaint the area to
			// remove the real region on the desktop
			// Call the version of DrawToBitmap that only renders the client area.
			//
			this.DrawToBitmap( cachedPaint, this.ClientRectangle );

			// remember the cached bitmap
			this.cachedPaint = cachedPaint;

			// unset the main window region
			{
				if (mainWindow != null && mainWindow.IsHandleCreated)
				{
					// DrawToBitmap causes the gdi32 copybits function to be called at various
					// times, and it will fail if we have a clip region set on our main window
					// so we temporarily remove the region, paint the ui to the bitmap, restore
					// the region onto the main window, and then post a message to ourselves to
					// paint the real UI to the window so we get a flicker-free transition
					ISupportGlass parent = this;

                    // Capture the currently visible parent form's region so it can be
                    // reset in the end.
                    //
					Region mainWindowRgn = this.FormManager.Form.Region;

					// Pull down the main form region here if the new one is null or we're not rounding. 
					//
					if ( null != mainWindowRgn || ! parent.HasTransparentRegion || ! this.formManager.IsFormRounded )
						mainWindow.Region = null;
					
					// paint the real UI to the bitmap
					this.DrawToBitmap( cachedPaint, new Rectangle( 0, 0, this.Size.Width, this.Size.Height ) );

					// reapply the form region
					{
                        if ( null != mainWindowRgn )
                        {
						    // cache a reference to the existing form region if it's different
						    if ( !object.ReferenceEquals(mainWindowRgn, mainWindow.Region)  )
							    this.FormManager.ReapplyMainWindowFormRegion( );
                        }
					}
				}
			}

			// dispose the old cached bitmap if any
			if ( null != oldValue )
				oldValue.Dispose();
            }
            finally
            {
                // trigger the disposal of the suspendhandle so we don't have to put it in 
                // a using block.
                //
                if ( suspendHandle != null )
                    suspendHandle.Dispose();
            }
		}
		#endregion CachePaint

		#region ClearParentForHiddenContainedControls
		
		internal void ClearParentForHiddenContainedControls()
		{
			this.parentForHiddenContainedControls = null;
		}

		#endregion // ClearParentForHiddenContainedControls

		#region DirtyChildElements
		internal void DirtyChildElements()
		{
            if (this.IsDisposed || this.Disposing)
				return;

			// dirty the cached paint
			//
			this.ClearCachedPaint();

			// Refresh the dock area size so the nonclient area is updated properly.
			// 
			this.RefreshDockAreaSize( );

			// Set the dock area colors.
			// 
			this.SetDockAreaColorProps( );

			// tell the embeddable ui element to dirty
			//
			this.ControlUIElement.DirtyChildElements();
		}
		#endregion DirtyChildElements


		#region Initialize
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="dockedPosition"></param>
		internal void Initialize( Infragistics.Win.UltraWinForm.DockedPosition dockedPosition )
		{
			this.dockedPosition = dockedPosition;

			switch ( dockedPosition )
			{
				case DockedPosition.Top:
					base.Dock = DockStyle.Top;
					break;
				case DockedPosition.Bottom:
					base.Dock = DockStyle.Bottom;
					break;
				case DockedPosition.Left:
					base.Dock = DockStyle.Left;
					break;
				case DockedPosition.Right:
					base.Dock = DockStyle.Right;
					break;
				default:
					throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_93"), SR.GetString("LE_V2_Exception_94"));
			}
		} 
		#endregion Initialize

		#region InvalidateNonClientAreas
		internal void InvalidateNonClientAreas( )
		{
			if ( null != this.mainElement )
				this.mainElement.InvalidateResizeAreas( );

			if ( this.IsUltraFormAreaVisibleInDockArea )
				this.formManager.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
		}
		#endregion InvalidateNonClientAreas

		#region RefreshDockAreaSize
		/// <summary>
		/// Routine for refreshing the dock area width
		/// </summary>
		internal void RefreshDockAreaSize()
		{
			Size size = this.Size;

			this.RefreshDockAreaSize( ref size );

			bool prevIsUpdatingDockAreaSize = this.isUpdatingDockAreaSize;
			try
			{
				this.isUpdatingDockAreaSize = true;
				this.Size = size;
			}
			finally
			{
				this.isUpdatingDockAreaSize = prevIsUpdatingDockAreaSize;
			}
		}

		// Takes the current size of the dock area and adjusts it.
		// 
		internal void RefreshDockAreaSize( ref Size currentSize )
		{
			// make sure we haven't been disposed
			//
            if ( this.IsDisposed || this.Disposing )
				return;

			UltraFormManager formManager = this.FormManager;

			if ( null != formManager )
			{
				// skip updating if the form manager is being initialized
				//
				if ( formManager.Initializing )
					return;

				if ( FormWindowState.Minimized == formManager.FormWindowState )
					return;
			}

			IDesignerHost host = (IDesignerHost) this.GetService( typeof(IDesignerHost) );
			if( host != null )
			{
				if( host.Loading )
					return;
			}

			if ( this.isUpdatingDockAreaSize && currentSize == this.requestedDockAreaSize )
				return;

			if (this.formManager != null)
				base.Font = this.formManager.MenuFont;

			bool isLeftOrRight = DockedPosition.Left == this.DockedPosition || DockedPosition.Right == this.DockedPosition;

			try
			{
				this.isOutermostDockArea = DefaultableBoolean.Default;

                // Tell the formstyle to hold off making changes which cause 
                // reset since it will invalidate the non client area 
                DrawUtility.BeginGraphicsCaching();

				if ( this.IsUltraFormAreaVisibleInDockArea )
					formManager.FormStyleSettings.OnCaptionContainerResized( );

				int requestedSize = 0;

				// height of the ultraform area
				//
				if ( this.IsUltraFormAreaVisibleInDockArea  )
					requestedSize += formManager.FormStyleSettings.Metrics.UltraFormAreaAreaHeight;
				
				// height of the child mdi menu bar
				//
				if (this.IsMdiParentMenuBarInDockArea )
				    requestedSize += this.MdiChildMenuBarHeight;

				int initialResizeAreaExtent = 0;

				// add the size of the resizing area
				if ( this.ContainsResizingArea )
				{
					if ( isLeftOrRight )
						initialResizeAreaExtent = formManager.RoundedFormBorderWidth;
					else if ( DockedPosition.Bottom == this.DockedPosition && this.formManager.ShouldIncludeResizeArea( DockedPosition.Bottom ) )
						initialResizeAreaExtent = formManager.RoundedFormBorderWidth;
				}
				else if ( null == formManager || (  0 != this.initialResizeAreaExtent && formManager.IsFormRounded && formManager.ShouldIncludeResizeArea( this.DockedPosition ) && this.IsOutermostDockArea ) )
					initialResizeAreaExtent = this.InitialResizeAreaExtent;

				// Cache the value in a member var and use that.
				//
				this.initialResizeAreaExtent = initialResizeAreaExtent;

				requestedSize += initialResizeAreaExtent;
				
				this.requestedDockAreaSize = isLeftOrRight ? new Size( requestedSize, currentSize.Height )
					:  new Size( currentSize.Width, requestedSize );

				// Update the appropriate width or height depending on whether docked left or right and
				// top or bottom respectively.
				// 
				if ( isLeftOrRight )
					currentSize.Width = requestedSize;
				else
					currentSize.Height = requestedSize;
			}
			finally
			{
                // End the caching
                DrawUtility.EndGraphicsCaching();
			}
		}
		#endregion RefreshDockAreaSize

		#region SetDockAreaColorProps

		internal void SetDockAreaColorProps( )
		{
			if ( null == this.formManager )
				return;


			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags resolutionFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

			this.FormManager.ResolveDockAreaAppearance( this, ref appData, ref resolutionFlags );
				
			Color backColor = appData.BackColor;
			if ( backColor.A < 255 && ((ISupportGlass)this).HasTransparentRegion )
				backColor = Color.FromArgb( backColor.R, backColor.G, backColor.B );

			this.BackColor = backColor;
			this.ForeColor = appData.ForeColor;

            // This will ensure that the AlphaBlendMode set on the FormManager is
            // used in the render of the dock area.
			this.AlphaBlendMode = this.formManager.AlphaBlendMode;
		}

		#endregion // SetDockAreaColorProps

		#region Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel Implementation
		
		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				switch ( this.DockedPosition )
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
						return 560;
					default:
						return 530;
				}
			}
		}

		#endregion // Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel Implementation

		#region ISupportGlass Members

		bool ISupportGlass.HasTransparentRegion
		{
			get { return null != this.transparentRegion; }
		}

		Region ISupportGlass.TransparentRegion
		{
			get { return this.transparentRegion; }
		} 
		
		#region UpdateTransparentRegion

		void ISupportGlass.UpdateTransparentRegion( )
		{
			UltraFormManager fm = this.FormManager;
			FormStyleSettings fss = null == fm ? null : fm.FormStyleSettings;
			if ( null == fm || this.DesignMode 
				|| ! NativeWindowMethods.IsDWMCompositionEnabled || ! fss.IsGlassSupported
				|| null == formManager.Form || this.ControlElement == null || this.formManager.Form == null )
			{
				this.ClearTransparentRegion( );
				return;
			}

			Rectangle transparentRgnBounds = Rectangle.Empty;

			Rectangle controlBounds        = this.ControlElement.Control.Bounds;
			
			Infragistics.Win.UltraWinToolbars.FormDisplayStyle formDisplayStyle   = fss.FormDisplayStyleResolved;

			if ( FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( formDisplayStyle ) 
				&& this.Dock == DockStyle.Top )
			{
				int captionAreaHeight = formManager.FormStyleSettings.Metrics.CaptionAreaHeight;
				transparentRgnBounds = new Rectangle( controlBounds.X, controlBounds.Y, controlBounds.Width, captionAreaHeight );
			}
					
			if ( transparentRgnBounds != Rectangle.Empty )
			{
				this.ClearTransparentRegion( );
				transparentRegion = new Region( transparentRgnBounds );
			}
			else
				this.ClearTransparentRegion( ); 
		}

		#endregion // UpdateTransparentRegion

		#endregion // ISupportGlass Members
	}
	#endregion //UltraFormDockArea class
}
