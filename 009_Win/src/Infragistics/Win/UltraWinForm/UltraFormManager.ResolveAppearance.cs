using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Security;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Lifetime;
using System.Security.Principal;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Reflection.Emit;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager Class

	/// <summary>
	/// A component that is used to customize the appearance of office 2007 styling and provides docked areas for the form it is set to. 
	/// </summary>
    public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region Properties

        #region FormDisplayStyle

		/// <summary>
		/// Applies the resolved display style to the form, and does nothing when it already matches
		/// currentFormDisplayStyle. That field changes only through SetCurrentFormDisplayStyle
		/// inside the switch below, so a call that fails or is skipped leaves the style pending for
		/// a later call. The method picks a target form, suspends its layout, applies the style,
		/// and restores the size if the style took effect. Afterwards it always resumes layout,
		/// synchronizes the toolbar border style and invalidates the overlay.
		/// </summary>
		internal void SynchronizeFormBorderStyle(bool initializing)
		{
			if (this.form == null) return;
			if (!this.CanInitializeRoundedForm) return;

            // Once a style has been applied, repeated calls with the same resolved style return
            // here without touching the form.
            FormDisplayStyle displayStyle = this.FormStyleSettings.FormDisplayStyleResolved;
            if (displayStyle == this.currentFormDisplayStyle)
                return;

            // Determine the form that has the focus
            Form focusedForm;
            
            // When going back to Standard, the target is the form recorded when a non-standard
            // style was last applied. It is held through a WeakReference, so if that form was
            // never recorded or has been collected, Target is null and the method returns at the
            // handle check. Any other style targets the managed form.
            if (displayStyle == FormDisplayStyle.Standard)
            {
                focusedForm = this.formDisplayStyleForm == null ? null : this.formDisplayStyleForm.Target as Form;
            }
            else
            {
                focusedForm = this.form;
            }

            // A window handle is required because the subclasser and glass removal below work on
            // the native window.
            if (focusedForm == null || !focusedForm.IsHandleCreated)
                return;

            bool preserveClientSize;
            // This is true only at runtime when moving from one non-standard style to another. For
            // example, RoundedSizable to OfficeAqua gives true, so no size is restored.
            // RoundedSizable to Standard gives false, and so does Standard to RoundedFixed,
            // because the current style is Standard.
            if (!this.IsDesignMode && this.currentFormDisplayStyle != FormDisplayStyle.Standard)
            {
                preserveClientSize = displayStyle != FormDisplayStyle.Standard;
            }
            else
            {
                preserveClientSize = false;
            }
            
            // Preserve the ClientSize as when hide the Top caption, ClientSize changes
            Size oldSize = focusedForm.ClientSize;

            // Paired with ResumeLayout(true) near the end. Every path reaches that call, because
            // exceptions inside both switch branches are caught, so the padding and style changes
            // produce a single layout pass.
            focusedForm.SuspendLayout();

			switch ( displayStyle )
			{
				case FormDisplayStyle.WindowsVista:
				case FormDisplayStyle.OfficeAqua:
				case FormDisplayStyle.RoundedSizable:
				case FormDisplayStyle.RoundedFixed:
				case FormDisplayStyle.Standard:
					// Both branches build the same set: unmanaged code rights plus safe top-level
					// window rights.
					PermissionSet pset = new PermissionSet( null );
					pset.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
					pset.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

					try
					{
                        // If verification throws, the catch skips the rest of this case.
                        // currentFormDisplayStyle stays unchanged, so the size restore below is
                        // skipped too.
                        FormManagerUtilities.VerifyPermission(pset);

                        // The custom-glass decision is passed as skipActivation. When custom glass
                        // rendering applies, an existing subclasser is not activated here; the
                        // parameterless call after the refreshes activates it.
                        CheckIfFormSubclasserNeeded(FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(displayStyle));

						// The subclasser is null when the style resolves to Standard and none
						// existed, or when creating it failed. In either case nothing is recorded,
						// and the style is not marked as applied.
						if ( null != this.formSubClasser )
						{
							// Set form's padding to zero so that user's properties don't interfere
							// with those set by the UltraFormManager.
							//
							focusedForm.Padding = Padding.Empty;

							// Keep track of the control that the form style is applied to
							// so that if the user changes the focus we can reapply 
							// formstyle to the new focussed control
							//
							this.formDisplayStyleForm = new WeakReference( focusedForm );

							// The new style is recorded before the region, the elements, the
							// status bar and the sibling components are refreshed.
							this.SetCurrentFormDisplayStyle( displayStyle );
							this.UpdateFormRegion();
							this.DirtyAllElements( );
							this.RefreshStatusBar( );
							this.RefreshPreferredViewStyleOnSiblingComponents();
                            // This second check runs without skipActivation. It activates an
                            // existing subclasser for a non-standard style, or deactivates it when
                            // the style is Standard.
                            CheckIfFormSubclasserNeeded();
						}
					}
					catch ( Exception )
					{
					}
					
					break;
				case FormDisplayStyle.ScenicRibbon:
				case FormDisplayStyle.StandardWithRibbon:
					// During initialization the ribbon styles are left pending. The current style
					// is not updated, so a later call with initializing false applies them.
					if ( ! initializing )
					{
						pset = new PermissionSet( null );
						pset.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
						pset.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

						try
						{
							// A failing Demand throws into the catch, which leaves the current
							// style unchanged.
							pset.Assert();
							pset.Demand();
							// Ribbon styles are not Standard, so this creates the subclasser or
							// activates the existing one.
							CheckIfFormSubclasserNeeded();
							// Clearing the recorded form means a later switch to Standard finds no
							// target and returns at the handle check.
							this.formDisplayStyleForm = null;
							this.SetCurrentFormDisplayStyle( displayStyle );
							this.UpdateFormRegion();
							this.DirtyAllElements( );
							this.RefreshStatusBar( );
                            this.RemoveGlass(focusedForm.Handle);
						}
						catch ( Exception )
						{
						}
					}
					break;
			}

			// This is true only when one of the switch branches actually applied the style.
			if ( this.currentFormDisplayStyle == displayStyle )
			{
                if (!preserveClientSize)
                {
                    // For Standard, the captured client size is reapplied as ClientSize. For the
                    // other styles, the same captured value is assigned to the outer Size.
                    if (displayStyle == FormDisplayStyle.Standard)
                    {
                        focusedForm.ClientSize = oldSize;
                    }
                    else
                    {
                        focusedForm.Size = oldSize;
                    }
                }
			}

			focusedForm.ResumeLayout( true );

			// These two calls run whether or not the style was applied in this call.
			this.SynchronizeToolbarFormBorderStyle();

            this.InvalidateOverlayControl();
		}
        #endregion //FormDisplayStyle

        #endregion Properties

        #region Methods

        #region Public

        #region ResolveAppearance

        /// <summary>
        /// Resolves appearance sttributes based on appearance information.
        /// </summary>
        /// <param name="appearance">Struct containing appearance object (AppearanceData)</param>
        /// <param name="requestedProps">Properties being requested (AppearancePropFlags)</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Passing a null role skips both role passes, so only the default back and fore colors
            // below can be filled.
            this.ResolveAppearance(null, ref appearance, ref requestedProps);
        }
 
        /// <summary>
        /// First the role resolves, in the order given by the resolution info, then
        /// DefaultBackColor and DefaultForeColor fill what is still missing. Each property that
        /// gets filled has its flag cleared from requestedProps, which tells callers and later
        /// resolvers it is done.
        /// </summary>
        internal void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo styleInfo = UltraFormStyleUtils.GetResolutionOrder(this);

			// Both passes use the same role in the Normal state; the resolution info decides
			// whether it runs before, after, or both.
			if (role != null && styleInfo.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (role != null && styleInfo.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);


            // set back or fore color if they are not set
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // Example: with BackColor|ForeColor requested and neither set, both get the
                // defaults and both flags are cleared, leaving requestedProps without them. A
                // property already set keeps its value, and its flag stays as it was.
                appearance.BackColor = this.DefaultBackColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            // set fore color
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = this.DefaultForeColor;
                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
            }                
        }
        #endregion //ResolveAppearance
  
        #region ResolveControlBoxAppearance

        /// <summary>
        /// Fills only properties that are requested and not already set: a transparent back color,
        /// and ControlBoxImage as the background image. Each filled flag is cleared.
        /// </summary>
        internal void ResolveControlBoxAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearanceData.BackColor = Color.Transparent;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ImageBackground) != 0 &&
                !appearanceData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
            {
                appearanceData.ImageBackground = this.ControlBoxImage;
                requestedProps = requestedProps & ~AppearancePropFlags.ImageBackground;
            }
        }

        #endregion //ResolveControlBoxAppearance

        #region ResolveDockAreaAppearance

        internal void ResolveDockAreaAppearance(UltraFormDockArea dockArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// The dock area supplies its own role and docked position. Both are passed to the
			// helper, which does the resolving.
			UIRole role = dockArea.UIRole;
			
            this.ResolveDockAreaAppearanceHelper(role, dockArea.DockedPosition, ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Resolution order: the style-before role, then the form style appearances, then the
        /// style-after role, then MSColors gradient defaults. Last comes the general
        /// ResolveAppearance with the same role, which can run the role again and fills
        /// DefaultBackColor and DefaultForeColor. The dockedPosition parameter is not read here.
        /// </summary>
        private void ResolveDockAreaAppearanceHelper(UIRole role, DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo styleInfo = UltraFormStyleUtils.GetResolutionOrder(this);

            if (styleInfo.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (styleInfo.UseControlInfo)
			{
				// Only these four color flags are offered to the form border and caption
				// appearances. BackGradientAlignment and non-color properties are not merged from
				// them.
				AppearancePropFlags colorProps = AppearancePropFlags.BackColor |
												AppearancePropFlags.BackColor2 |
												AppearancePropFlags.BackGradientStyle |
												AppearancePropFlags.BackHatchStyle;

				// The color flags are split off into colorPropsTemp for the merges. Whatever
				// remains in colorPropsTemp afterwards is OR-ed back. Example: with
				// BackColor|ForeColor requested, colorPropsTemp is BackColor and requestedProps is
				// ForeColor during the merges.
				AppearancePropFlags colorPropsTemp = colorProps & requestedProps;
				requestedProps = requestedProps & ~colorProps;

                if (this.FormStyleSettings.HasFormBorderAppearance)
                    this.FormStyleSettings.FormBorderAppearance.MergeData(ref appearance, ref colorPropsTemp);

                // The active caption appearance is merged before the plain caption appearance, so
                // while the caption draws as active it gets the first chance at each color.
                if (this.DrawCaptionAsActive && this.FormStyleSettings.HasCaptionAreaActiveAppearance)
                    this.FormStyleSettings.CaptionAreaActiveAppearance.MergeData(ref appearance, ref colorPropsTemp);

                if (this.FormStyleSettings.HasCaptionAreaAppearance)
                    this.FormStyleSettings.CaptionAreaAppearance.MergeData(ref appearance, ref colorPropsTemp);

                requestedProps = requestedProps | colorPropsTemp;
			}

            if (styleInfo.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// set back or fore color if they are not set
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
				null != MSColors )
			{
				appearance.BackColor = MSColors.DockAreaGradientDark;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			// set back2 color if not set
			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
				null != MSColors )
			{
				appearance.BackColor2 = MSColors.DockAreaGradientLight;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

            // set gradient style
			if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
				null != MSColors )
			{
				// The defaults are DockAreaGradientDark to DockAreaGradientLight, with a
				// horizontal gradient aligned to the form.
				appearance.BackGradientStyle = GradientStyle.Horizontal;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }

			// set gradient alignment
			if ( ( requestedProps & AppearancePropFlags.BackGradientAlignment ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) && 
				null != MSColors )
			{
				appearance.BackGradientAlignment = GradientAlignment.Form;
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientAlignment;
			}

            // The final pass with the same role fills any back or fore color still missing.
            this.ResolveAppearance( role, ref appearance, ref requestedProps );
        }
        #endregion //ResolveDockAreaAppearance

        #region ResolveCaptionButtonAppearance

        /// <summary>
        /// Resolves caption button appearance in a fixed order of phases: Initial, Pressed (only
        /// when drawAsPressed), HotTrack (only when drawAsActive), Tool, ToolOwner and Final. Each
        /// phase runs only while flags remain, so an earlier phase wins over a later one for every
        /// property it fills.
        /// </summary>
        internal void ResolveCaptionButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, 
                            bool drawAsActive, bool drawAsPressed, bool isActiveTool, bool isMaximizedMdiChild, 
                            UIElementButtonStyle buttonStyle, int menuID, Object context)
        {
            // With nothing requested, the method returns without looking up a role.
            if ( requestedProps == 0 )
                return;

            // Initialize the role
            ResolutionOrderInfo resolutionOrder;
            if ( null == role )
            {
                // When no role is given, the base role of the component role is used. The
                // resolution order returned through out is not used further.
                role = Infragistics.Win.AppStyling.StyleUtilities.GetRole( this.ComponentRole, "Base", out resolutionOrder );
            }

            UIRole toolOwnerRole = null;
            ResolveAppearancePhaseInfo phaseParams = new ResolveAppearancePhaseInfo( role, toolOwnerRole, drawAsActive, drawAsPressed,
                isActiveTool, isMaximizedMdiChild, (SystemButtonId)menuID, buttonStyle, context );

            // Font size shouldn't differ for different states.
            AppearancePropFlags fontSizeFlag = requestedProps & AppearancePropFlags.FontSize;
            // FontSize is withheld from the Initial through Tool phases, so a state-specific
            // appearance cannot change the size. It is restored before ToolOwner. Example:
            // ForeColor|FontSize gives ForeColor to the first four phases, and ToolOwner sees
            // FontSize plus whatever is still unresolved.
            requestedProps = requestedProps & ~AppearancePropFlags.FontSize;

            // Initial Resolution.
            //
            if ( 0 != requestedProps )
            {
                phaseParams.SetPhase( AppearanceResolutionPhase.Initial );
                this.ResolveCaptionButtonAppearancePhase( ref phaseParams, ref appearance, ref requestedProps );
            }

            //------------------------------------------------------
            // Pressed appearance

            // if it's pressed set its appearance
            //
            if ( drawAsPressed && 0 != requestedProps )
            {
                phaseParams.SetPhase( AppearanceResolutionPhase.Pressed );
                this.ResolveCaptionButtonAppearancePhase( ref phaseParams, ref appearance, ref requestedProps );
            }

            //------------------------------------------------------
            //

            // Then resolve the hottrack appearance settings
            if ( drawAsActive && 0 != requestedProps )
            {
                phaseParams.SetPhase( AppearanceResolutionPhase.HotTrack );
                this.ResolveCaptionButtonAppearancePhase( ref phaseParams, ref appearance, ref requestedProps );
            }

            
            // Then resolve the tool appearance settings
            if ( 0 != requestedProps )
            {
                phaseParams.SetPhase( AppearanceResolutionPhase.Tool );
                this.ResolveCaptionButtonAppearancePhase( ref phaseParams, ref appearance, ref requestedProps );
            }

            // Restore font size requested property.
            //
            requestedProps = requestedProps | fontSizeFlag;

            // ToolOwner appearance
            //
            if ( 0 != requestedProps )
            {
                phaseParams.SetPhase( AppearanceResolutionPhase.ToolOwner );
                this.ResolveCaptionButtonAppearancePhase( ref phaseParams, ref appearance, ref requestedProps );
            }


            //------------------------------------------------------
            // Final Resolution.
            //
            if ( 0 != requestedProps )
            {
                phaseParams.SetPhase( AppearanceResolutionPhase.Final );
                this.ResolveCaptionButtonAppearancePhase( ref phaseParams, ref appearance, ref requestedProps );
            }
        }

        #endregion //ResolveCaptionButtonAppearance

        #region RestoreMenus

        /// <summary>
        /// Reattaches the parent menu that was detached when an MDI child became maximized. It also
        /// resets the cached child state to Normal and disposes the control box image.
        /// </summary>
        internal void RestoreMenus()
        {
            if (this.cachedParentMenu != IntPtr.Zero)
            {
                try
                {
                    this.lastRestoredParentMenu = this.cachedParentMenu;

                    // Exceptions are discarded. cachedParentMenu is cleared afterwards either way,
                    // so each cached menu is restored at most once.
                    NativeWindowMethods.SetMenuApi(this.FindContainer().Handle, this.cachedParentMenu);

                    // Dirty the children so the system menu config info can be checked again.
                    this.DirtyChildElements();
                }
                catch (Exception)
                {
                }

                this.cachedParentMenu = IntPtr.Zero;
            }

            // After this reset, the next check sees a change in state whenever the active child is
            // not Normal.
            this.cachedMdiChildWindowState = FormWindowState.Normal;

            // Dispose control box Image.
            //
            this.DisposeControlBoxImage();
        }

        #endregion //RestoreMenus
        
        #region ShouldIncludeResizeArea
        
        /// <summary>
        /// Utility method for checking if the form full screen (in which case the resize area isn't shown)
        /// </summary>
        internal bool ShouldIncludeResizeArea(DockedPosition position)
        {
            // The resize area is left out only for the bottom area of a maximized form that is not
            // an MDI child and whose bounds fill the screen. For example, Bottom with a maximized
            // top-level full-screen form gives false, and any other position gives true.
            if (position != DockedPosition.Bottom)
                return true;

            if (this.FormWindowState != FormWindowState.Maximized)
                return true;

            Form owner = this.Form;

            if (owner == null)
                return true;

            // The FormWindowState.Maximized state is always for a maximized mdi child form so
            // don't apply the full screen check to it.
            if ( owner.IsMdiChild )
                return true;

            return !IsFullScreen(owner.Bounds);
        }

        #endregion //ShouldIncludeResizeArea 

		#region RefreshGlass

        /// <summary>
        /// During initialization or loading the refresh is deferred by setting
        /// delayedRefreshGlassRequired instead. Otherwise it needs a form with a created handle.
        /// </summary>
        internal void RefreshGlass( )
        {
            if ( this.Initializing || this.Loading )
            {
                this.delayedRefreshGlassRequired = true;
                return;
            }

            Form form = this.Form;
            if ( null != form && form.IsHandleCreated )
            {
                // When glass is not supported, glass is removed whatever the style. When it is
                // supported, the display style decides whether glass is extended into the caption
                // or removed.
                if ( this.FormStyleSettings.IsGlassSupportedResolved )
                {
                    if ( FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.FormStyleSettings.FormDisplayStyleResolved ) )
                        this.ExtendGlassIntoCaption( form.Handle );
                    else
                        this.RemoveGlass( form.Handle );
                }
                else
                {
                    this.RemoveGlass( form.Handle );
                }

                // The form region is updated after every glass change.
                this.UpdateFormRegion( );
            }
        }
		#endregion // RefreshGlass

		#region CloseForm
		/// <summary>
		/// Closes the form set to the UltraFormManager.
		/// </summary>
		internal void CloseForm( )
		{
			// Without a form this does nothing.
			if ( null != this.Form )
				this.Form.Close( );
		}
		#endregion //CloseForm
        
        #region ResolveMdiParentMainMenuBarAppearance
        
            /// <summary>
            /// Resolves mdi parent <see cref="AppearancePropFlags">appearance properties</see> of 
            /// <see cref="MainMenuBar"/> tools.
            /// </summary>
            public void ResolveMdiParentMainMenuBarAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
            {
                // Resolves the MDI parent menu bar appearance. The menu bar role resolves first,
                // then, when control info is used, the maximized MDI child caption appearance and
                // the toolbar settings. The style-after pass follows, and the toolbar defaults
                // fill what remains.
                UIRole role = null;

                ResolutionOrderInfo styleInfo = UltraFormStyleUtils.GetResolutionOrder( this );

                role = UltraFormStyleUtils.GetRole( this, UltraFormStyleUtils.Role.UltraFormMdiParentMenuBar );

                if ( styleInfo.UseStyleBefore )
                    role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

                if ( styleInfo.UseStyleBefore )
                    role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

                if ( styleInfo.UseControlInfo )
                {
					// The caption appearance is merged only when form style settings exist and
					// hold a maximized MDI child caption area appearance.
					if (this.HasFormStyleSettings && this.FormStyleSettings.HasMaximizedMdiChildFormCaptionAreaAppearance)
						this.FormStyleSettings.MaximizedMdiChildFormCaptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

                    this.ResolveToolbarAppearanceManagerSettings( ref appearance, ref requestedProps );
                }

                if ( styleInfo.UseStyleAfter )
                    role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

                // The defaults run last, whatever the resolution order, so only still-requested,
                // unset properties get style-based values.
                this.ResolveToolbarAppearanceDefaults( ref appearance, ref requestedProps );
            }

        #endregion // ResolveMdiParentMainMenuBarAppearance
        
        #region ResolveToolbarAppearanceManagerSettings	
    
        internal void ResolveToolbarAppearanceManagerSettings( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
        }
        #endregion // ResolveToolbarAppearanceManagerSettings

		#region ResolveToolbarAppearanceDefaults
		
		/// <summary>
		/// The defaults depend on the resolved style. WindowsVista gives MainMenuBarGradientDark to
		/// Light, GlassTop37Bright, Element alignment and a white fore color. ScenicRibbon reverses
		/// the colors (Light to Dark) with a Vertical gradient and Element alignment. Any other
		/// style gives Dark to Light, Horizontal and Client alignment.
		/// </summary>
		internal void ResolveToolbarAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Return the defaults according to the style being resolved. If MSColors is null,
			// fall back to the default back color.
			UltraFormStyle style = this.StyleResolved;
			ResolutionOrderInfo styleInfo = UltraFormStyleUtils.GetResolutionOrder(this);

			// ShouldSerializeBackColor
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
			{
				// Without MSColors, BackColor falls back to DefaultBackColor, and the other
				// gradient properties stay requested.
				if (null != this.MSColors)
				{
					if (style == UltraFormStyle.ScenicRibbon)
					{
						appearance.BackColor = this.MSColors.MainMenuBarGradientLight;
					}
					else
					{
						appearance.BackColor = this.MSColors.MainMenuBarGradientDark;
					}
				}
				else
				{
					appearance.BackColor = this.DefaultBackColor;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;

				// ShouldSerializeBorderColor3DBase
				if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ))
				{
					appearance.BorderColor3DBase = this.DefaultBackColor;
					requestedProps = requestedProps & ~(AppearancePropFlags.BorderColor3DBase);
				}
			}


			// ShouldSerializeBackColor2
			if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
				null != this.MSColors)
			{
				if (style == UltraFormStyle.ScenicRibbon)
				{
					appearance.BackColor2 = this.MSColors.MainMenuBarGradientDark;
				}
				else
				{
					appearance.BackColor2 = this.MSColors.MainMenuBarGradientLight;

				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
			}

			// ShouldSerializeBackGradientStyle
			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
				null != this.MSColors)
			{
				if (style == UltraFormStyle.WindowsVista)
				{
					appearance.BackGradientStyle = GradientStyle.GlassTop37Bright;
				}
				else if (style == UltraFormStyle.ScenicRibbon)
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
				}
				else
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			// ShouldSerializeBackGradientAlignment
			if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) &&
				null != this.MSColors)
			{
				if (style == UltraFormStyle.WindowsVista ||
					style == UltraFormStyle.ScenicRibbon)
				{
					appearance.BackGradientAlignment = GradientAlignment.Element;
				}
				else
				{
					appearance.BackGradientAlignment = GradientAlignment.Client;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientAlignment;
			}



			// ShouldSerializeForeColor
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
			{
				// ForeColor is filled whether or not MSColors exists.
				if (style == UltraFormStyle.WindowsVista)
				{
					appearance.ForeColor = Color.White;
				}
				else
				{
					appearance.ForeColor = this.DefaultForeColor;
				}

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion // ResolveToolbarAppearanceDefaults
		
        #region VerifyActiveMdiChildHasChanged
        /// <summary>
        /// Acts only when the managed form is an MDI container. If the previous child is still
        /// alive and still active, the child window state is rechecked. If no child is active, the
        /// recheck restores menus. A switch to a different non-null child does nothing here.
        /// </summary>
        internal void VerifyActiveMdiChildHasChanged(Form previousActiveMdiChild)
        {
            Form form = this.Form;
            if (form != null &&
                form.IsMdiContainer)
            {
                Form currentActiveMdiChild = form.ActiveMdiChild;

                if (previousActiveMdiChild != null &&
                    !previousActiveMdiChild.IsDisposed &&
                    !previousActiveMdiChild.Disposing &&
                    form.ActiveMdiChild == previousActiveMdiChild)					
                {
                    this.CheckMdiChildWindowState();
					return;
				}

                if (currentActiveMdiChild == null)
                    this.CheckMdiChildWindowState();
            }
		}
		#endregion //VerifyActiveMdiChildHasChanged

        #region CreateAccessibilityInstance

        /// <summary>
        /// Returns an AccessibleObject implementation for this component.
        /// </summary>
        protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
        {
            // Dispatches on the related object: a dock area, form style settings, or an object
            // array. The array holds a context value at index 0 and the settings at index 1, plus
            // an int at index 2 for a caption button. Anything unmatched returns null.
            UltraFormDockArea dockArea = relatedObject as UltraFormDockArea;

            if (dockArea != null)
                return new DockAreaAccessibleObject(dockArea);

            if (relatedObject is FormStyleSettings)
            {
                return new FormStyleSettings.UltraFormAreaAccessibleObject(relatedObject as FormStyleSettings).AccessibleObject;
            }

            if (relatedObject is Object[])
            {
                Object[] relatedArray = relatedObject as Object[];

                if (relatedArray[0] is FormStyleSettings.UltraFormAccessibleObjectContext)
                {
                    FormStyleSettings.UltraFormAccessibleObjectContext context =
                        (FormStyleSettings.UltraFormAccessibleObjectContext)relatedArray[0];

                    switch (context)
                    {
                        case FormStyleSettings.UltraFormAccessibleObjectContext.CaptionArea:
                            return new FormStyleSettings.UltraFormCaptionAreaAccessibleObject(relatedArray[1] as FormStyleSettings).AccessibleObject;
                        case FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton:
                            return new FormStyleSettings.UltraFormCaptionButtonAccessibleObject(relatedArray[1] as FormStyleSettings,
                                (int)relatedArray[2]).AccessibleObject;
                    }
                }
            }

            return null;
        }

        #endregion CreateAccessibilityInstance
        
        #endregion // Public

        #region Protected

		#region FormWindowState

        /// <summary>
        /// Reports Normal when no form is set, so callers need no null check.
        /// </summary>
        protected internal virtual FormWindowState FormWindowState
        {
			get
			{
                if (this.form == null)
                    return FormWindowState.Normal;

                return this.form.WindowState;
			}
        }

		#endregion //FormWindowState
        #endregion // Protected

        #region Private

        #region OnBeginInit
        /// <summary>
		/// This method is called when the control or design component is initialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the designer. When a control and design component is placed on a Windows Forms Designer form, the designer, during initialization of the form at runtime, emits code to set the Site property on the design component or control, emits code to set up each of the control and design component's properties, and finally calls the BeginInit of the controls and design components on the form. Once all properties are set and BeginInit has been called on all the controls and design components, EndInit is called on all of the controls and design components.</p>
		/// </remarks>
		protected virtual void OnBeginInit()
		{
			
		}
		#endregion //OnBeginInit
    
		#region OnEndInit

		/// <summary>
		/// This method is called when the control or design component is initialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the designer. When a control and design component is placed on a Windows Forms Designer form, the designer, during initialization of the form at runtime, emits code to set the Site property on the design component or control, emits code to set up each of the control and design component's properties, and finally calls the BeginInit of the controls and design components on the form. Once all properties are set and BeginInit has been called on all the controls and design components, EndInit is called on all of the controls and design components.</p>
		/// </remarks>
		protected virtual void OnEndInit()
		{
		}

        #endregion //OnEndInit

        #region CheckForFillControl

        // If a control is added or removed from a dock area recheck if the
        // fill control has changed, otherwise the dock areas are sized incorrectly.
        private void CheckForFillControl(Control containerControl)
        {
            // Verify that we are in design mode, the control has been initialized, and that we have a valid designer
            if (this.DesignMode && this.Initialized)
            {
                // This runs only in design mode after initialization, and it forwards the check to
                // the designer only if that designer implements IFormManagerDesigner.
                IDesignerHost designerHost = this.DesignerHost;

                if (designerHost == null)
                    return;

                // Get the IFormManagerDesigner
                object designer = designerHost.GetDesigner(this);

                if (!(designer is IFormManagerDesigner))
                    return;

                ((IFormManagerDesigner)designer).CheckForFillControl(containerControl);
            }
        }
        #endregion //CheckForFillControl

        #region CheckIfMdiClientSubclasserNeeded

        /// <summary>
        /// Four cases. Not needed and no subclasser: return. Needed and one exists: return. Not
        /// needed but one exists: deactivate. Needed and none exists: create. It is needed only at
        /// runtime for this manager's own MDI container form, when that form is alive and has a
        /// handle.
        /// </summary>
        private void CheckIfMdiClientSubclasserNeeded(Form form)
        {
            bool shouldActivateMdiClientSubclasser = false;

            if (form != null && 
                object.ReferenceEquals(form, this.form) && 
                form.IsMdiContainer && 
                !form.Disposing && 
                !form.IsDisposed && 
                form.IsHandleCreated && 
                !this.DesignMode )
            {
                shouldActivateMdiClientSubclasser = true;
            }

            if ( !shouldActivateMdiClientSubclasser )
            {
                if ( null == this.mdiClientSubClasser )
                {
                    // Nothing is needed.
                    // 
                    return;
                }
            }
            else if ( null != this.mdiClientSubClasser )
            {
                return;
            }

            try
            {
                PermissionSet pset = new PermissionSet( null );
                pset.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
                pset.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

                // The permission set is asserted only when Utilities.CanAssert allows it. Any
                // exception is discarded.
                if (Utilities.CanAssert)
                {
                    pset.Assert();
                }

                if (!shouldActivateMdiClientSubclasser)
                {
                    this.DeactivateMdiSubClassers();
                }
                else
                {
                    this.CreateMdiSubClassers(form);
                }
                PermissionSet.RevertAssert();
            }
            catch (Exception)
            {
            }
        }

        #endregion //CheckIfMdiClientSubclasserNeeded

        #region CheckIfFormSubclasserNeeded
        
        private void CheckIfFormSubclasserNeeded()
        {
            this.CheckIfFormSubclasserNeeded(false);
        }

			/// <summary>
			/// A subclasser is needed when a form exists and the style is not Standard. An existing
			/// FormSubClasser is activated unless skipActivation is set, and then the method
			/// returns. If one exists but the style is Standard, it is deactivated. Otherwise a new
			/// one is created under an asserted permission set, and exceptions are discarded.
			/// </summary>
			internal void CheckIfFormSubclasserNeeded( bool skipActivation )
			{
				bool shouldActivateFormSubClasser = false;

                if (this.form != null &&
					this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard)
				{
					shouldActivateFormSubClasser = true;
				}

				if ( ! shouldActivateFormSubClasser )
				{
					if ( null == this.formSubClasser )
					{
                        // Nothing is needed.
                        // 
                        return;
					}
				}
				else
				{
                    FormSubClasser fsc = this.formSubClasser as FormSubClasser;
                    if ( null != fsc )
                    {
                        if ( ! skipActivation )
                            fsc.Activate( );
                        return;
                    }
				}

				try
				{
					PermissionSet pset = new PermissionSet( null );
					pset.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
					pset.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );

					pset.Assert( );
				
					if ( ! shouldActivateFormSubClasser )
					{
						this.DeactivateFormSubClasser( );
					}
					else
					{
						this.CreateFormSubClasser( );
					}

                    System.Security.PermissionSet.RevertAssert();
				}
				catch ( Exception )
				{
				}
			}

		#endregion //CheckIfFormSubclasserNeeded

        #region CheckMdiChildWindowState

        /// <summary>
        /// Tracks the active MDI child's window state. With no active child, or a form that is not
        /// rounded, menus are restored. An unchanged state does nothing. Changes into or out of
        /// Maximized notify the form style settings. A maximized child also has the parent's menu
        /// cached and detached, and RestoreMenus reattaches it later.
        /// </summary>
        private void CheckMdiChildWindowState()
        {
            Form activeChildWindow = this.ActiveMdiChildForm;

            if (activeChildWindow == null || !this.IsFormRounded)
            {
                this.RestoreMenus();
                this.DirtyChildElements();
                return;
            }

            if (activeChildWindow.WindowState == this.cachedMdiChildWindowState)
                return;

            if (this.formStyleSettings != null)
            {
                if (this.cachedMdiChildWindowState == FormWindowState.Maximized ||
                    activeChildWindow.WindowState == FormWindowState.Maximized)
                {
                    this.formStyleSettings.OnMdiChildMaximizedStateChanged();
                }
            }

            this.cachedMdiChildWindowState = activeChildWindow.WindowState;

            // RestoreMenus resets the cached state to Normal, so the state is cached again after
            // it. Example: Maximized to Minimized notifies the settings, caches Minimized,
            // RestoreMenus sets Normal, and the line after it sets Minimized back.
            if (activeChildWindow.WindowState != FormWindowState.Maximized)
            {
                this.RestoreMenus();
                this.cachedMdiChildWindowState = activeChildWindow.WindowState;
                return;
            }

            try
            {
                // The control box image is verified only when the child has a system menu.
                IntPtr menu = NativeWindowMethods.GetSystemMenuApi(activeChildWindow.Handle, false);

                if (menu != IntPtr.Zero)
                {
                    this.VerifyMdiChildControlBoxImage();
                    this.DirtyChildElements();
                }

				Form parent = this.Form;

				if (parent.Handle != IntPtr.Zero)
				{
					this.cachedParentMenu = NativeWindowMethods.GetMenuApi(parent.Handle);
					if (this.cachedParentMenu != IntPtr.Zero)
					{
                        // While a system command is being processed, don't redraw the
                        // non-client area.
                        // 
                        if ( ! this.processingSysCommand )
                            NativeWindowMethods.SendMessageApi( parent.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.FALSE, IntPtr.Zero );

                        NativeWindowMethods.SetMenuApi( parent.Handle, IntPtr.Zero );

                        if ( ! this.processingSysCommand )
                        {
                            NativeWindowMethods.SendMessageApi( parent.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero );

                            NativeWindowMethods.RedrawWindowApi( parent.Handle, IntPtr.Zero, IntPtr.Zero,
                                NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_INTERNALPAINT | NativeWindowMethods.RDW_ERASENOW );
                        }
					}
				}
			}
			catch (Exception)
			{
			}
		}
        #endregion //CheckMdiChildWindowState

        #region ClearBitmapCache

        /// <summary>
        /// Walks the fixed number of cache slots, disposing each bitmap, closing its stream and
        /// clearing the slot. When disposing is false, the close, restore, minimize, maximize and
        /// context help slots are kept. When it is true, every slot is cleared.
        /// </summary>
        private void ClearBitmapCache(bool disposing)
        {
            const int cachedBitmapCount = 34;

            for (int i = 0; i < cachedBitmapCount; i++)
            {
                if (!disposing &&
                    (i == (int)CachedBitmapIndex.CloseWindow ||
                    i == (int)CachedBitmapIndex.RestoreWindow ||
                    i == (int)CachedBitmapIndex.MinimizeWindow ||
                    i == (int)CachedBitmapIndex.MaximizeWindow ||
                    i == (int)CachedBitmapIndex.ContextHelp))
                     continue;

                if (this.cachedBitmaps[i] != null)
                {
                    this.cachedBitmaps[i].Dispose();
                    this.cachedBitmaps[i] = null;
                }
                if (this.cachedBitmapStreams[i] != null)
                {
                    this.cachedBitmapStreams[i].Close();
                    this.cachedBitmapStreams[i] = null;
                }
            }
        }
        #endregion //ClearBitmapCache

        #region ClearMaximizedMdiChildren

        private void ClearMaximizedMdiChildren()
        {
            if (this.maximizedMdiChildren == null)
                return;

            // The keys are copied to a list first, so removing forms during the loop does not
            // invalidate the dictionary enumerator.
            List < Form > maximizedMdiChildForms = new List<Form>(this.maximizedMdiChildren.Keys);

            foreach(Form maximizedMdiChildForm in maximizedMdiChildForms)
            {
                this.RemoveMaximizedMdiChildForm(maximizedMdiChildForm);
            }

            this.maximizedMdiChildren = null;
        }
        #endregion //ClearMaximizedMdiChildren

        #region CorrectSize

        /// <summary>
        /// Acts only if the active child is tracked as maximized. The child is untracked, and the
        /// child's parent gets a WM_SIZE message with its current size packed into lParam. A
        /// SecurityException from the send is ignored.
        /// </summary>
        private void CorrectMaximizedMdiChildSize(Form mdiParent)
        {
            if (this.maximizedMdiChildren == null)
                return;

            Form child = mdiParent.ActiveMdiChild;

            if (child == null || !this.maximizedMdiChildren.ContainsKey(child))
                return;

            this.RemoveMaximizedMdiChildForm(child);

            Control parent = FormManagerUtilities.GetParent(child);

            if (parent == null)
                return;

            try 
            {
                NativeWindowMethods.SendMessageApi(parent.Handle, NativeWindowMethods.WM_SIZE, IntPtr.Zero, NativeWindowMethods.EncodeSize(parent.Size));
            }
            catch (SecurityException)
            {
            }
        }
        #endregion //CorrectSize

        #region CreateNCClientSuclasser

        private void CreateFormSubClasser()
        {
            Form form = this.form;

            if (form != null)
            {
                // Reading form.Handle creates the window handle if needed. The new subclasser
                // replaces any reference held before.
                this.formSubClasser = new FormSubClasser(this, form, form.Handle);
            }
        }
        #endregion //CreateNCClientSuclasser	

        #region CreateMdiSubClassers

        private void CreateMdiSubClassers(Form form)
        {
            // Only the first MdiClient among the form's controls gets a subclasser. The parent
            // subclasser is created only once a client subclasser exists, so a form without an
            // MdiClient gets neither.
            if ( null == this.mdiClientSubClasser )
            {
                foreach ( Control child in form.Controls ) 
                {
                    if ( child is MdiClient ) 
                    {
						this.mdiClientSubClasser = new MdiClientSubClasser( this, child as MdiClient );
                        break;
                    }
                }
            }

            if ( null != this.mdiClientSubClasser && null == this.mdiParentSubClasser )
            {
				this.mdiParentSubClasser = new MdiParentSubClasser( this, form );
            }
        }

        #endregion // CreateMdiSubClassers

        #region DeactivateFormSubClasser

        private void DeactivateFormSubClasser()
        {
            this.DeactivateFormSubClasser(false);
        }

        /// <summary>
        /// Only a FormSubClasser instance is deactivated. The parameterless overload passes delay
        /// as false.
        /// </summary>
        private void DeactivateFormSubClasser(bool delay)
        {
            FormSubClasser fsc = this.formSubClasser as FormSubClasser;

            if (null != fsc)
            {
                fsc.Deactivate(delay);
            }				
        }
        #endregion //DeactivateFormSubClasser
        
        #endregion // Private

        #endregion // Methods
    }

	#endregion // UltraFormManager Class
}
