namespace Infragistics.Win.UltraWinForm {
    using System;
    using System.ComponentModel;
    using System.Security.Permissions;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Reflection;
    using System.Resources;

    using System.Windows.Forms.VisualStyles;

    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;		
    
    using Infragistics.Win;
    using Infragistics.Win.Printing;

    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.Layout;
    
    using Infragistics.Win.UltraWinToolbars;

    public partial class UltraFormManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IUltraLicensedComponent, ISupportInitialize, IHandleUserPreferenceChanged
    {
        private partial class FormSubClasser : NativeWindow
        {			
            #region Native Window Subclass methods

            public bool ShouldFixSizeOnNextWindowPosChanging
            {
                [ReflectionPermission(SecurityAction.Assert, Flags = ReflectionPermissionFlag.MemberAccess)]
                get
                {
                    if ( this.correctFormSizeInWindowPosChangingCount > 0 )
					{
						// when the form is loaded and we are loaded on a base class we need
						// to readjust the size since all forms start up at 100x100 and then
						// are resized based on the client size, borders etc of the form being
						// created prior to the OnLoad event being fired.
                        this.correctFormSizeInWindowPosChangingCount--;
                        return true;
                    }

                    if ( this.performAutoScaleBaseSizeCheckCount > 0 )
                    {
                        this.performAutoScaleBaseSizeCheckCount--;

                        // If the form can't be auto scaled first time around then keep trying
                        // until it succeeds.
                        //
                        try
                        {
                            FieldInfo autoScaleBaseFieldInfo = typeof( Form ).GetField( "autoScaleBaseSize", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly );
                            Size sizeValue = (Size)autoScaleBaseFieldInfo.GetValue( this.form );
                            if ( !sizeValue.IsEmpty)
                                return true;
                        }
                        catch
                        {
                        }
                    }

                    return false;
                }
            }

            private bool DesignMode
            {
                get
                {
                    ISite site = this.form.Site;
                    return null != site ? site.DesignMode : false;
                }
            }

            private Type FormBaseType
            {
                get
                {
                    ISite site = this.form.Site;
                    Type formType = this.form.GetType( );

                    return null != site && site.DesignMode ? formType : formType.BaseType;
                }
            }

            private bool IsManagerDefinedOnBaseForm
            {
                get
                {
                    return this.formManager.formBaseType != this.FormBaseType;
                }
            }

            private bool FormHasMenu
            {
                get
                {
                    if ( !this.form.TopLevel )
                        return false;

                    Menu menu = this.form.Menu;

                    return null != menu && menu.MenuItems.Count > 0;
                }
            }

            private bool IsDesignerLoading
            {
                get
                {
                    IDesignerHost designerHost = this.DesignerHost;
                    return null != designerHost && designerHost.Loading;
                }
            }
            #endregion	//Native Window Subclass methods
        }
        #region DockAreaAccessibleObject
        ///<summary>
        ///<para class="body">Represents a <see cref="UltraFormDockArea"/> as accessible object.</para>
        ///</summary>
        public class DockAreaAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            private UltraFormDockArea		dockArea;

            ///<summary>
            ///<para class="body"> Initializes a new instance of the <see cref="DockAreaAccessibleObject"/> class for the specified dock area.</para>
            ///</summary>
            ///<param name="dockArea">Instance of dock area.</param>
            public DockAreaAccessibleObject( UltraFormDockArea dockArea ) : base( dockArea )
            {
                this.dockArea = dockArea;
            }
            ///<summary>
            ///<para class="body">Gets the bounds of the accessible object, in screen coordinates.</para>
            ///</summary>
            ///<value>
            ///<para class="body">A Rectangle that represents the bounds of the accessible object, in screen coordinates.</para>
            ///</value>
            public override Rectangle Bounds
            {
                get
                {
                    return base.Bounds;
                }
            }

            ///<summary>
            ///<para class="body">Gets the default action of the dock area.</para>
            ///</summary>
            ///<value>
            ///<para class="body"> A string that describes the default action.</para>
            ///</value>
            public override string DefaultAction
            {
                get
                {
                    return base.DefaultAction;
                }
            }
            ///<summary>
            ///<para class="body">Performs the default action associated with the dock area.</para>
            ///</summary>
            public override void DoDefaultAction()
            {
            }

            ///<summary>
            ///<para class="body"> Retrieves an accessible object of UI manager.</para>
            ///</summary>
            ///<param name="index">The zero-based index of the child accessible object to retrieve.</param>
            public override AccessibleObject GetChild( int index )
            {
                try
                {
                    if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
                    {
                        if ( index == 0 )
                            return this.dockArea.FormManager.FormStyleSettings.AccessibilityObject;
                        else
                            index--;
                    }
                    return base.GetChild( index );
                }
                catch ( Exception )
                {
                    return null;
                }
            }

            ///<summary>
            ///<para class="body"> Gets the number of children belonging to an accessible object.</para>
            ///</summary>
            public override int GetChildCount()
            {
                int result = 0;

                if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
                    result++; // for embeadable accessibility obj

                result += base.GetChildCount();

                return result;
            }


            ///<summary>
            ///<para class="body">This method is not relevant for this object.</para>
            ///</summary>
            ///<returns>Null</returns>
            public override AccessibleObject GetFocused() { return null; }


            ///<summary>
            ///<para class="body"> This method is not relevant for this object.</para>
            ///</summary>
            ///<returns>Null</returns>
            public override AccessibleObject GetSelected() { return null; }

            ///<summary>
            ///<para class="body"> Retrieves the object at the specified screen coordinates.</para>
            ///</summary>
            ///<param name="x">The horizontal screen coordinate.</param>
            ///<param name="y">The vertical screen coordinate.</param>
            ///<returns>Current <see cref="DockAreaAccessibleObject"/>.</returns>
            public override AccessibleObject HitTest( int x, int y )
            {
                return base.HitTest( x, y );
            }

            ///<summary>
            ///<para class="body"> Gets or sets the name of the accessible object.</para>
            ///</summary>
            ///<value>
            ///<para class="body">The name of the accessible object. The default is null.</para>
            ///</value>
            public override string Name
            {
                get
                {
                    string result = base.Name;
                    if ( null != result && result.Length > 0 )
                        return result;
                    result = null;
                    switch ( this.dockArea.DockedPosition )
                    {
                        case DockedPosition.Top:
                            result = SR.GetString("AccessibleName_DockTop");
                            break;
                        case DockedPosition.Bottom:
                            result = SR.GetString("AccessibleName_DockBottom");
                            break;
                        case DockedPosition.Left:
                            result = SR.GetString("AccessibleName_DockLeft");
                            break;
                        case DockedPosition.Right:
                            result = SR.GetString("AccessibleName_DockRight");
                            break;
					}
                    return result;
                }
                set
                {
                    base.Name = value;
                }
            }
            ///<summary>
            ///<para class="body"> Navigates to another accessible object.</para>
            ///</summary>
            ///<param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            public override AccessibleObject Navigate( AccessibleNavigation navdir )
            {
                switch ( navdir )
                {
                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        int children = this.GetChildCount();
                        if ( children == 0 ) return null;
                        if ( navdir == AccessibleNavigation.FirstChild )
                            return this.GetChild( 0 );
                        else
                        {
                            int index = children - 1;
                            return this.GetChild( index );
                        }
                    default:
                        return null;
                }
            }

            ///<summary>
            ///<para class="body">This method is not implemented for this object.</para>
            ///</summary>
            ///<param name="flags">One of the <see cref="AccessibleSelection"/> values. </param>
            public override void Select( AccessibleSelection flags )
            {
            }

            ///<summary>
            ///<para class="body">Gets the state of the dock area.</para>
            ///</summary>
            ///<value>
            ///<para class="body">One of the <see cref="AccessibleStates"/> values.</para>
            ///</value>
            public override AccessibleStates State
            {
                get
                {
                    return AccessibleStates.None;
                }
            }
            ///<summary>
            ///<para class="body">Gets the <see cref="UltraFormDockArea"/> associated with the object.</para>
            ///</summary>
            ///<value>
            ///<para class="body">Instance of the <see cref="UltraFormDockArea"/>.</para>
            ///</value>
            public UltraFormDockArea DockArea
            {
                get
                {
                    return dockArea;
                }
            }
        }
        #endregion DockAreaAccessibleObject

        #region LoadEventWatcher class
         class LoadEventWatcher : IDisposable
        {
            private System.Windows.Forms.Form form;
            private bool wasloadFired;
            System.Windows.Forms.UserControl userControl;

            public LoadEventWatcher( UltraFormManager manager )
            {
                this.form = manager.Form;

                if ( null != this.form )
                {
                    this.form.Load += new EventHandler( OnLoad );
                    return;
                }

                this.userControl = manager.FindContainer( ) as UserControl;
                if ( this.userControl != null )
                    this.userControl.Load += new EventHandler( this.OnLoad );
            }

            void IDisposable.Dispose( )
            {
				if ( null != this.form )
					this.form.Load -= new EventHandler( this.OnLoad );

                if ( this.userControl != null )
                    this.userControl.Load -= new EventHandler( this.OnLoad );
            }

            private void OnLoad( object sender, EventArgs e )
            {
                this.wasloadFired = true;
            }

            public bool WasLoadFired
            {
                get
                {
                    return this.wasloadFired;
                }
            }
        }
        #endregion //LoadEventWatcher class

        #region ResolveAppearancePhaseInfo

        internal enum AppearanceResolutionPhase
        {
            Initial,
            HotTrack,
            Pressed,
            Tool,
            ToolOwner,
            Final,
        }

        private struct ResolveAppearancePhaseInfo
        {
            private AppearanceResolutionPhase phase;
            private UIRole uiRole;
            private UIRole ownerUIRole;
            private bool drawAsActive;
            private bool drawAsPressed;
            private bool isActiveTool;
            private UIElementButtonStyle buttonStyle;
            private object context;
            private bool isMaximizedMdiChild;
            private SystemButtonId menuId;

            internal ResolveAppearancePhaseInfo(UIRole uiRole, UIRole ownerUIRole, bool drawAsActive, bool drawAsPressed, bool isActiveTool, bool isMaximizedMdiChild, SystemButtonId menuId, UIElementButtonStyle buttonStyle, object context)
            {
                this.phase = AppearanceResolutionPhase.Initial;
                this.drawAsActive = drawAsActive;
                this.drawAsPressed = drawAsPressed;
                this.uiRole = uiRole;
                this.ownerUIRole = ownerUIRole;
                this.isActiveTool = isActiveTool;
                this.isMaximizedMdiChild = isMaximizedMdiChild;
                this.menuId = menuId;
                this.buttonStyle = buttonStyle;
                this.context = context;
            }

            internal void SetPhase(AppearanceResolutionPhase phase) { this.phase = phase; }

            public AppearanceResolutionPhase Phase { get { return this.phase; } }
            public UIRole UIRole { get { return this.uiRole; } }
            public UIRole OwnerUIRole { get { return this.ownerUIRole; } }
            public bool DrawAsActive { get { return this.drawAsActive; } }
            public bool DrawAsPressed { get { return this.drawAsPressed; } }
            public bool IsActiveTool { get { return isActiveTool; } }
            public bool IsMaximizedMdiChild { get { return isMaximizedMdiChild; } }
            public SystemButtonId MenuId { get { return menuId; } }
            public UIElementButtonStyle ButtonStyle { get { return buttonStyle; } }
            internal object Context { get { return context; } }
        }

        #endregion // ResolveAppearancePhaseInfo

        #region ResolveAppearanceRibbonButtonInfo

        internal struct ResolveAppearanceRibbonButtonInfo
        {
            private UIElementButtonType buttonType;
            private UIElementButtonState buttonState;

            internal ResolveAppearanceRibbonButtonInfo(UIElementButtonType buttonType, UIElementButtonState buttonState)
            {
                this.buttonType = buttonType;
                this.buttonState = buttonState;
            }

            public UIElementButtonType ButtonType { get { return this.buttonType; } }
            public bool IsMouseDown { get { return (this.buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown; } }
            public bool IsStateButton { get { return this.ButtonType != UIElementButtonType.PushButton; } }
            public bool IsStateButtonDown { get { return (this.buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown; } }
            public bool IsMouseOver { get { return (this.buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver; } }
        }

        #endregion // ResolveAppearanceRibbonButtonInfo

        #region CachedBitmapIndex

        /// <summary>
        /// Enum for accessing cached system bitmap indexes.
        /// </summary>
        private enum CachedBitmapIndex
        {
            /// <summary>
            /// Index of the cached close window bitmap.
            /// </summary>
            CloseWindow,

            /// <summary>
            /// Index of the cached restore window bitmap.
            /// </summary>
            RestoreWindow,

            /// <summary>
            /// Index of the cached minimize window bitmap.
            /// </summary>
            MinimizeWindow,
			
			/// <summary>
            /// Index of the cached maximize window bitmap.
            /// </summary>
			MaximizeWindow,
            
            // 2007 visual style
            //
            CloseWindow2007Blue,
            MinimizeWindow2007Blue,
            RestoreWindow2007Blue,
            MinimizeWindowMdi2007Blue,
            MaximizeWindow2007Blue,
            MaximizeWindowMdi2007Blue,
            RestoreWindowMdi2007Blue,
            CloseWindowMdi2007Blue,

            CloseWindow2007Black,
            MinimizeWindow2007Black,
            RestoreWindow2007Black,
            MinimizeWindowMdi2007Black,
            MaximizeWindow2007Black,
            MaximizeWindowMdi2007Black,
            RestoreWindowMdi2007Black,
            CloseWindowMdi2007Black,

            CloseWindow2007Silver,
            MinimizeWindow2007Silver,
            RestoreWindow2007Silver,
            MinimizeWindowMdi2007Silver,
            MaximizeWindow2007Silver,
            MaximizeWindowMdi2007Silver,
            RestoreWindowMdi2007Silver,
            CloseWindowMdi2007Silver,
            
            ContextHelp2007Blue,
            ContextHelp2007Black,
            ContextHelp2007Silver,
			ContextHelp = 105, // For ribbon we need to keep this value at the end of the enum.
            MdiCaptionCloseButton = 31,
            MdiCaptionRestoreButton,
            MdiCaptionMinimizeButton,

            /// <summary>
            /// The index value of the first unused element in the enum.
            /// </summary>
            NextIndex,
        }

        #endregion // CachedBitmapIndex

        private delegate void DisposeToolTipDelegate( Infragistics.Win.ToolTip toolTip );

        internal enum MouseAction
        {
            MouseDown,
            MouseUp,
            MouseMove,
            MouseDoubleClick
        }
        private delegate void SynchronizeFormDisplayStyleDelegate( bool initializing );
    }
}
