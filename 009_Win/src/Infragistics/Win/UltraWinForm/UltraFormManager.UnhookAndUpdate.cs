/*
 * Works out default appearances for the form's caption buttons, tracks the active MDI child form,
 * turns child-control redraw off and on, keeps the dock areas' enabled and visible state in step
 * with the manager, and undoes the event hooks the manager placed on forms, user controls and the
 * designer's change service. It also sets the form's window region, either rounded or square, and
 * rebuilds the cached system-menu images. The appearance resolver works on a bit set of requested
 * properties. Each branch fills a property and then clears its bit, so anything already cleared
 * counts as resolved. The region code shares the regionSet flag between its reset path and its set
 * paths. The hook and unhook methods clear the fields they use, so running them twice is harmless.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinForm
{
	public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{
		// Properties that are cleared at the end of the final phase since the painter draws them itself.
		private const AppearancePropFlags CaptionButtonPainterDrawnProps = (AppearancePropFlags)0x3E00008L;

		/// <summary>
		/// Fills appearance defaults for one resolution phase of a caption button. Each default is
		/// applied only when its bit is still in requestedProps, and most also require the property
		/// not to be set already. Once written, the bit is cleared so that later phases treat the
		/// property as resolved. Vista buttons in the ToolOwner phase, and ribbon buttons in an
		/// active state with ribbon context, are handed whole to ButtonUIElementBase resolvers and
		/// return early. All other cases fall through to the per-phase switch, which uses the
		/// MSColors table, the Office2007 table or the XP colors.
		/// </summary>
		private void ResolveCaptionButtonAppearancePhaseDefaults( ref UltraFormManager.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// If the button style is specified then apply the color scheme
			//
			if ( phaseInfo.ButtonStyle == UIElementButtonStyle.WindowsVistaButton &&
					phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner )
			{
				// The Vista resolver takes the pressed and active flags from the phase info. The
				// return skips the switch below, so none of the MSColors defaults apply to this
				// case.
				ButtonUIElementBase.ResolveWindowsVistaButtonAppearance( ref appearance, ref requestedProps, true, phaseInfo.DrawAsPressed, false, false, phaseInfo.DrawAsActive );
				return;
			}
			
			// Only the Office2007 and Scenic ribbon styles take the ribbon path. Every other style
			// goes straight to the switch.
			bool isRibbonButton = phaseInfo.ButtonStyle == UIElementButtonStyle.Office2007RibbonButton ||
				phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton;
			
			if ( isRibbonButton )
			{
				// Any phase not listed below, such as Pressed or Final, leaves this false. A
				// ribbon button in that phase then falls through to the generic switch instead of
				// the ribbon resolvers.
				bool isActiveState = false;
				{
					switch ( phaseInfo.Phase )
					{
						case AppearanceResolutionPhase.ToolOwner:
							isActiveState = phaseInfo.IsActiveTool;
							break;
						case AppearanceResolutionPhase.HotTrack:
							isActiveState = true;
							break;
						case AppearanceResolutionPhase.Tool:
							isActiveState = true;
							break;
					}
				}

				// The ribbon resolvers need the mouse and state-button flags, which only the
				// ribbon info context carries. Without it, even an active ribbon button uses the
				// generic defaults.
				if ( isActiveState &&
					phaseInfo.Context is UltraFormManager.ResolveAppearanceRibbonButtonInfo )
				{
					UltraFormManager.ResolveAppearanceRibbonButtonInfo ribbonPhaseInfo = (UltraFormManager.ResolveAppearanceRibbonButtonInfo)phaseInfo.Context;

					// Office2007 ribbon buttons always get the bright glass gradient. Scenic
					// buttons switch to the plain one while held down under the mouse or while a
					// state button is down.
					bool shouldUseBrightHighlightColor = true;
					if ( phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
					{
						if ( ribbonPhaseInfo.IsMouseDown && ribbonPhaseInfo.IsMouseOver )			shouldUseBrightHighlightColor = false;
						else if ( ribbonPhaseInfo.IsStateButton && ribbonPhaseInfo.IsStateButtonDown )	shouldUseBrightHighlightColor = false;
					}					

					GradientStyle gradientStyle = shouldUseBrightHighlightColor ?
						GradientStyle.GlassTop50Bright :
						GradientStyle.GlassTop50;

					// In high contrast, an idle ribbon button (no mouse down, no hover, not a
					// state button) gets ControlText as its fore color. Clearing the bit before
					// the resolver runs keeps the resolver from replacing that color.
					if ( !ribbonPhaseInfo.IsMouseDown && !ribbonPhaseInfo.IsStateButton && !ribbonPhaseInfo.IsStateButtonDown && !ribbonPhaseInfo.IsMouseOver && ( Utilities.IsHighContrast && 0 != ( AppearancePropFlags.ForeColor & requestedProps ) ) )
					{						
						appearance.ForeColor = SystemColors.ControlText;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					

					// Both resolvers receive the same state flags and gradient. Only the colour
					// scheme they apply differs by style.
					if ( phaseInfo.ButtonStyle == UIElementButtonStyle.ScenicRibbonButton )
						ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( ref appearance, ref requestedProps,
							true, ribbonPhaseInfo.IsMouseDown, ribbonPhaseInfo.IsStateButton,
							ribbonPhaseInfo.IsStateButtonDown, ribbonPhaseInfo.IsMouseOver, gradientStyle );
					else
						ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance( ref appearance, ref requestedProps,
							true, ribbonPhaseInfo.IsMouseDown, ribbonPhaseInfo.IsStateButton,
							ribbonPhaseInfo.IsStateButtonDown, ribbonPhaseInfo.IsMouseOver, gradientStyle );
					

					return;
				}
			}
		
			// MSColors can be null. Each branch that reads the table checks it first, and the
			// OfficeXP and Final branches have fallbacks that do not need it.
			MicrosoftColorTable	msColors	= this.MSColors;   
		
			switch (phaseInfo.Phase)
			{
				// Hot tracking gives a vertical gradient from the light to the dark not-pressed
				// highlight colour. Each property is set only when it is requested and not already
				// set.
				case AppearanceResolutionPhase.HotTrack:
					if ( msColors != null )
					{
						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							appearance.BackColor = msColors.HighlightNotPressedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							appearance.BackColor2 = msColors.HighlightNotPressedGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}
					break;
				// The Pressed phase picks the highlight-pressed gradient pair when the button is
				// also drawn active, and the plain pressed pair otherwise.
				case AppearanceResolutionPhase.Pressed:
					if ( msColors != null )
					{
						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( phaseInfo.DrawAsActive )
								appearance.BackColor = msColors.HighlightPressedGradientLight;
							else
								appearance.BackColor = msColors.PressedGradientLight;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) &&
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
						{
							if ( phaseInfo.DrawAsActive )
								appearance.BackColor2 = msColors.HighlightPressedGradientDark;
							else
								appearance.BackColor2 = msColors.PressedGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.Vertical;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						// Vista toolbar buttons also get both mouse-down border colours, taken
						// from the shared Vista table rather than from msColors.
						if ( phaseInfo.ButtonStyle == UIElementButtonStyle.WindowsVistaToolbarButton )
						{
							if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )					
							{
								appearance.BorderColor = WindowsVistaColorTable.Colors.ToolBorderMouseDown;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
							if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )					
							{
								appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
								requestedProps &= ~AppearancePropFlags.BorderColor2;
							}
						}
					}

					// This runs even when msColors is null, but it only takes effect if BackColor
					// is still requested. If msColors is non-null and set the back color above,
					// the bit is already cleared and this block is skipped.
					if ( this.StyleResolved == UltraFormStyle.OfficeXP && 
						0 != ( requestedProps & AppearancePropFlags.BackColor ) && 
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						if ( phaseInfo.DrawAsActive )
							appearance.BackColor = Shared.XPItemColor.HighlightMouseOver;
						else
							appearance.BackColor = Shared.XPItemColor.HighlightStateToolPressed;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					break;
				// The Tool phase acts only for an active button in a non-Office2000 style. These
				// writes do not check HasPropertyBeenSet, so they replace back color, gradient and
				// border values that were set before.
				case AppearanceResolutionPhase.Tool:
					if ( phaseInfo.DrawAsActive && this.IsNonOffice2000Style )
					{
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
						{
							appearance.BackColor = Shared.XPItemColor.HighlightMouseOver;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
						{
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}

						if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
						{
							if ( msColors != null )
							{
								// Pressed takes precedence over plain active when choosing the
								// border colour from msColors. Without a table, the XP highlight
								// border is used instead.
								if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed )
									appearance.BorderColor = msColors.ToolBorderMouseDown;
								else if ( phaseInfo.DrawAsActive )
									appearance.BorderColor = msColors.ToolBorderHighlight;
								else
									appearance.BorderColor = msColors.ToolBorder;
							}
							else
							{
								appearance.BorderColor = Shared.XPItemColor.HighlightBorder;
							}
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						// Only the Vista table supplies a second border colour. The bit is cleared
						// in every case, so BorderColor2 is treated as resolved here even when
						// nothing was written.
						if ( ( AppearancePropFlags.BorderColor2 & requestedProps ) != 0 )
						{
							if ( msColors is WindowsVistaColorTable )							
							{
								if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed )
									appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderMouseDown2;
								else if ( phaseInfo.DrawAsActive )
									appearance.BorderColor2 = WindowsVistaColorTable.Colors.ToolBorderHighlight2;
							}
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}
					break;

				// ToolOwner sets the text colour from msColors. The WindowsVista style always gets
				// the plain tool fore color, whatever the active and pressed state. The rest of
				// this branch then makes the owner's background transparent, with no gradient,
				// hatch or images.
				case AppearanceResolutionPhase.ToolOwner:
					if ( msColors != null )
					{
						// for officeXP style applied a different forecolor
						//
						if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
						{
							// Pressed-and-active is tested before active alone. A button that is
							// both therefore gets the pressed-highlight fore color.
							if ( phaseInfo.DrawAsActive && phaseInfo.DrawAsPressed && this.StyleResolved != UltraFormStyle.WindowsVista )
								appearance.ForeColor = msColors.ToolHighlightPressedForecolor;
							else if (phaseInfo.DrawAsActive && this.StyleResolved != UltraFormStyle.WindowsVista)
								appearance.ForeColor = msColors.ToolHighlightForecolor;
							else
								appearance.ForeColor = msColors.ToolForecolor;

							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
					}

					// These background resets do not check HasPropertyBeenSet. Any requested
					// background value from earlier is overwritten, so the button draws over a
					// bare owner.
					if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
					{
						appearance.BackColor = Color.Transparent;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BackHatchStyle ) )
					{
						appearance.BackHatchStyle = BackHatchStyle.None;
						requestedProps &= ~AppearancePropFlags.BackHatchStyle;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackground ) )
					{
						appearance.ImageBackground = null;
						requestedProps &= ~AppearancePropFlags.ImageBackground;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackgroundDisabled ) )
					{
						appearance.ImageBackgroundDisabled = null;
						requestedProps &= ~AppearancePropFlags.ImageBackgroundDisabled;
					}
					break;

				// The Final phase supplies whatever is still requested. It uses separate rules for
				// a maximized MDI child's caption buttons and for the ribbon caption palette used
				// everywhere else.
				case AppearanceResolutionPhase.Final:
					// For a maximized MDI child, OfficeXP gets a lightened default back color, a
					// colour-table style gets transparent, and anything else gets the plain
					// default back color.
					if ( phaseInfo.IsMaximizedMdiChild )
					{
						if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							if ( this.StyleResolved == UltraFormStyle.OfficeXP )
								appearance.BackColor = UltraFormManager.LightenColor( this.DefaultBackColor );							
							else if ( this.MSColors != null )
								appearance.BackColor = Color.Transparent;
							else
								appearance.BackColor = this.DefaultBackColor;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}
					else
					{
						// Pressed is checked before active. For example, a button that is both
						// pressed and hot gets the pressed gradient-dark colour, and an idle one
						// gets transparent.
						if ( 0 < ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) && 
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{							
							if ( phaseInfo.DrawAsPressed )
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientDark;
							else if ( phaseInfo.DrawAsActive )
								appearance.BackColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientDark;
							else
								appearance.BackColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					// BackColor2 uses the ribbon caption palette whether or not the form is a
					// maximized MDI child, unlike BackColor and BorderColor.
					if ( 0 < ( (long)requestedProps & (long)AppearancePropFlags.BackColor2 ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						if ( phaseInfo.DrawAsPressed )
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedGradientLight;
						else if ( phaseInfo.DrawAsActive )
							appearance.BackColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedGradientLight;
						else
							appearance.BackColor2 = Color.Transparent;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// Caption button text falls back to the manager's default fore color in
						// every style.
						appearance.ForeColor = this.DefaultForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					// For a maximized MDI child the border comes from the tool border colour of
					// msColors. With no table it falls back to the default fore color.
					if ( phaseInfo.IsMaximizedMdiChild )
					{
						if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
							!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							if ( msColors != null )
								appearance.BorderColor = msColors.ToolBorder;
							else
								appearance.BorderColor = this.DefaultForeColor;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}
					else
					{
						if ( 0 < ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) &&
							 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
						{
							if ( phaseInfo.DrawAsPressed )
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor;
							else if ( phaseInfo.DrawAsActive )
								appearance.BorderColor = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor;
							else
								appearance.BorderColor = Color.Transparent;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
					}

					// Images and text are centred both ways unless an alignment was already set.
					if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps &= ~AppearancePropFlags.ImageHAlign;
					}

					if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.ImageVAlign;
					}

					if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
					{
						appearance.TextHAlign = HAlign.Center;
						requestedProps &= ~AppearancePropFlags.TextHAlign;
					}

					if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.TextVAlign;
					}

					// With no gradient the idle background would stay unpainted. Pressed or active
					// buttons get the bright glass gradient so that their state colours show.
					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						// Make sure the background is painted when active state
						if ( phaseInfo.DrawAsPressed || phaseInfo.DrawAsActive )
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
						else
							appearance.BackGradientStyle = GradientStyle.None;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					// The second and inner border colours follow the same pressed-over-active
					// order as the outer border. An idle button gets transparent.
					if ( 0 < ( (long)requestedProps & (long)AppearancePropFlags.BorderColor2 ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						if ( phaseInfo.DrawAsPressed )
							appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderColor2;
						else if ( phaseInfo.DrawAsActive )
							appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderColor2;
						else
							appearance.BorderColor2 = Color.Transparent;

						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ( 0 < ( (long)requestedProps & (long)AppearancePropFlags.BorderColor3DBase ) &&
						 !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
					{
						if ( phaseInfo.DrawAsPressed )
							appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonPressedBorderInner;
						else if ( phaseInfo.DrawAsActive )
							appearance.BorderColor3DBase = Office2007ColorTable.Colors.RibbonCaptionButtonHotTrackedBorderInner;
						else
							appearance.BorderColor3DBase = Color.Transparent;

						requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
					}

					// ThemedElementAlpha is forced transparent so the themed element does not show
					// through.
					if ( 0 != ( (long)requestedProps & (long)AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						// XOR clears the bit here because the test above has just confirmed that
						// the bit is set.
						requestedProps ^= AppearancePropFlags.ThemedElementAlpha;
					}
					
					// Reset the properties so that none are used for drawing.  The painter will draw based on the above set
					// properties
					requestedProps &= ~CaptionButtonPainterDrawnProps;
					break;									 
											
			}
		}
	
		/// <summary>
		/// Records the active MDI child of a non-managed form and moves the Layout and Closed
		/// handlers from the previous child to the new one. HookActiveMdiChildEvents runs before
		/// the equality check, so it runs even when the child has not changed. A null childForm
		/// unhooks the old child and clears the field.
		/// </summary>
		private void SetNonManagedActiveMdiChildForm( Form childForm )
		{
			// Hook the activated event of the mdi child form for a nonmanaged form
			// so the form manager will stay in sync with the nonmanaged UIElementManager
			// (this.elementManager).
			this.HookActiveMdiChildEvents(childForm);

			// if the active form hasn't changed - ignore the call
			//
			if ( childForm == this.nonManagedActiveMdiChildForm )
				return;

			// unhook events from the old form
			if ( this.nonManagedActiveMdiChildForm != null )
			{
				// The handlers are removed before the field is replaced, so the old child stops
				// calling into the manager once it is no longer active.
				this.nonManagedActiveMdiChildForm.Layout -= new LayoutEventHandler(this.OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed -= new EventHandler(this.OnMdiChildFormClosed);
			}

			
			
			// keep a refernce to the new active child
			this.nonManagedActiveMdiChildForm = childForm;

			// and hook up new events
			if ( this.nonManagedActiveMdiChildForm != null )
			{
				// The same handler delegates are added here and removed above, so a child that
				// becomes active, then inactive, is left with no handlers from this manager.
				this.nonManagedActiveMdiChildForm.Layout += new LayoutEventHandler(this.OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed += new EventHandler(this.OnMdiChildFormClosed);
			}
					
		}
	

		/// <summary>
		/// Turns redraw on or off for each visible direct child of the form by sending
		/// WM_SETREDRAW. It does not touch the form itself or any nested controls. A
		/// SecurityException stops the work at the point of failure and is swallowed.
		/// </summary>
		private void SetRedraw(bool setRedrawOn)
		{
			if (this.Form == null)
				return;

			try
			{
				foreach(Control control in this.Form.Controls)
				{
					if(control.Visible)
					{
						// Reading Handle forces the native window to be created if it does not
						// exist yet.
						IntPtr controlHandle = control.Handle;
						NativeWindowMethods.SendMessageApi(controlHandle, NativeWindowMethods.WM_SETREDRAW, setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, System.IntPtr.Zero);
					}
				}

				// setRedrawPending is true while redraw is off. It is updated before
				// ProcessPendingInvalidation runs, so that method sees the new state.
				this.setRedrawPending = !setRedrawOn;

				this.ProcessPendingInvalidation();

				if ( setRedrawOn )
				{
					// Turning redraw back on does not repaint by itself. This call invalidates and
					// erases the whole window, frame and all children, and paints them at once.
					NativeWindowMethods.RedrawWindowApi(
						this.Form.Handle,
						IntPtr.Zero,
						IntPtr.Zero,
						( uint )( NativeWindowMethods.RDW.RDW_ERASE | NativeWindowMethods.RDW.RDW_FRAME | NativeWindowMethods.RDW.RDW_INVALIDATE | NativeWindowMethods.RDW.RDW_ALLCHILDREN | NativeWindowMethods.RDW.RDW_INTERNALPAINT | NativeWindowMethods.RDW.RDW_UPDATENOW | NativeWindowMethods.RDW.RDW_ERASENOW ) );
				}
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		/// <summary>
		/// Copies the manager's Enabled value to each of the four dock-area slots that are filled.
		/// It then dirties all elements so they repaint in the new state. Layout is suspended
		/// around the loop and resumed in finally, even if a setter throws.
		/// </summary>
		private void SyncAssociatedObjectsEnabledState()
		{
			if (this.form == null)
				return;

			this.form.SuspendLayout();
			try
			{
				for ( int i = 0; i < 4; i ++ )
				{
					if ( this.dockAreas[i] != null )
						this.dockAreas[i].Enabled = this.Enabled;
				}

				this.DirtyAllElements();
			}
			finally
			{
				this.form.ResumeLayout(true);
			}
		}
		
		/// <summary>
		/// Same pattern as the enabled sync, but it copies Visible. It does not dirty the elements.
		/// </summary>
		internal void SyncAssociatedObjectsVisibleState()
		{
			if (this.form == null)
				return;

			this.form.SuspendLayout();
			try
			{
				for ( int i = 0; i < 4; i ++ )
				{
					if ( this.dockAreas[i] != null )
						this.dockAreas[i].Visible = this.Visible;		
				}
			}
			finally
			{
				this.form.ResumeLayout(true);
			}
		}

		/// <summary>
		/// Removes the four handlers from the hooked active MDI child and forgets it. The null
		/// check makes repeated calls harmless.
		/// </summary>
		private void UnhookActiveMdiChildEvents()
		{
			if ( this.hookedActiveMdiChild == null )
				return;

			this.hookedActiveMdiChild.Resize -= new System.EventHandler( this.OnActiveMdiChildResize );
			this.hookedActiveMdiChild.Disposed -= new System.EventHandler( this.OnActiveMdiChildDisposed );
			this.hookedActiveMdiChild.Closed -= new System.EventHandler( this.OnActiveMdiChildClosed );
			this.hookedActiveMdiChild.TextChanged -= new System.EventHandler( this.OnActiveMdiChildTextChanged );

			this.hookedActiveMdiChild = null;
		}
		
		/// <summary>
		/// The hooked flag is cleared only when the service is found. If GetService returns null,
		/// the flag stays true and a later call can still unhook.
		/// </summary>
		private void UnhookComponentChangeService()
		{
			if (!this.hookedIntoComponentChangeService)
				return;

			IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

			if (changeService != null)
			{
				this.hookedIntoComponentChangeService = false;

				changeService.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
				changeService.ComponentRename -= new ComponentRenameEventHandler(this.OnComponentRename);
				changeService.ComponentAdded -= new ComponentEventHandler(this.OnComponentAdded);
				changeService.ComponentChanged -= new ComponentChangedEventHandler(this.OnComponentChanged);
				changeService.ComponentChanging -= new ComponentChangingEventHandler(this.OnComponentChanging);
			}
		}
		
		/// <summary>
		/// Designer teardown consists only of leaving the component change service.
		/// </summary>
		private void UnhookDesignerEvents()
		{
			// unhook from the componentchangeservice
			this.UnhookComponentChangeService();
		}

		/// <summary>
		/// Detaches each dock area from this manager and empties its slot. Empty slots are skipped.
		/// </summary>
		private void UnhookDockAreas()
		{
			// unhook all the docking areas
			for ( int i = 0; i < 4; i ++ )
			{
				UltraFormDockArea dockArea = this.dockAreas[ i ];

				if ( dockArea != null )
				{
					dockArea.FormManager = null;
					this.dockAreas[ i ] = null;
				}
			}
		}

		/// <summary>
		/// Removes every handler placed on the hooked container, plus the separate ParentChanged
		/// hook. Form-only events are removed only when the container is a Form.
		/// </summary>
		private void UnhookFormEvents()
		{
			// Unhook event
			//
			if ( this.onParentChangedForm != null )
			{
				this.onParentChangedForm.ParentChanged -= new System.EventHandler( this.OnFormParentChanged );
				this.onParentChangedForm = null;
			}

			// The container is read into a local before the MDI parent unhook. The field itself is
			// cleared only at the end.
			ContainerControl theForm = this.hookedContainerControl;
			
			this.UnhookMdiParentEvents();

			if (theForm != null)
			{
				theForm.Layout -= new LayoutEventHandler( this.OnFormLayout );
				theForm.Resize -= new EventHandler(this.OnFormResize);
				theForm.ParentChanged -= new EventHandler( this.OnFormParentChanged );
				theForm.PaddingChanged -= new EventHandler(this.OnFormPaddingChanged);
			}

			// A UserControl container skips this block, so its cached window state is left as it
			// is.
			Form controlAsForm = theForm as Form;
			if (controlAsForm != null)
			{
				controlAsForm.Activated -= new EventHandler(this.OnFormActivated);
				controlAsForm.Closed -= new EventHandler(this.OnFormClosed);
				controlAsForm.Deactivate -= new EventHandler(this.OnFormDeactivate);
				controlAsForm.MdiChildActivate -= new System.EventHandler(this.OnFormMdiChildActivated);
				controlAsForm.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
				controlAsForm.TextChanged -= new EventHandler(this.OnFormTextChanged);

				// The cached window state is reset to Normal so that a form hooked later does not
				// start from this form's state.
				this.cachedFormWindowState = FormWindowState.Normal;
			}

			this.hookedContainerControl = null;
		}

		/// <summary>
		/// Undoes the Load, HandleCreated and MdiChildActivate hooks on the form. MDI parent events
		/// are also released, but only when such a form was hooked.
		/// </summary>
		private void UnhookEndInitForm()
		{
			if (this.hookedEndInitForm != null)
			{
				this.hookedEndInitForm.Load -= new System.EventHandler(this.OnFormLoad);
				this.hookedEndInitForm.HandleCreated -= new System.EventHandler(this.OnFormHandleCreated);
				this.hookedEndInitForm.MdiChildActivate -= new System.EventHandler(this.OnFormMdiChildActivated);
				this.hookedEndInitForm = null;

				this.UnhookMdiParentEvents();
			}
		}

		/// <summary>
		/// The field is cleared even when nothing was hooked.
		/// </summary>
		private void UnhookEndInitUserControl()
		{
			if (this.hookedUserControl != null)
			{
				this.hookedUserControl.Load -= new System.EventHandler(this.OnFormLoad);
				this.hookedUserControl.HandleCreated -= new System.EventHandler(this.OnFormHandleCreated);
			}

			this.hookedUserControl = null;
		}

		/// <summary>
		/// All three events share one handler, and each is removed with a matching delegate.
		/// </summary>
		private void UnhookMdiParentEvents()
		{
			if (this.hookedMdiParent == null)
				return;

			this.hookedMdiParent.MdiChildActivate -= new System.EventHandler(this.OnMdiParentFormActivationChanged);
			this.hookedMdiParent.Activated -= new System.EventHandler(this.OnMdiParentFormActivationChanged);
			this.hookedMdiParent.Deactivate -= new System.EventHandler(this.OnMdiParentFormActivationChanged);

			this.hookedMdiParent = null;
		}
		
		/// <summary>
		/// Any exception from the docking unregister is swallowed, so the rest of the teardown can
		/// go on.
		/// </summary>
		private void UnregisterForm()
		{
			// notify the form that the form manager is no longer
			//
			if (this.form != null)
			{
				try
				{
					// Call helper class to unregister the form
					// mainly to ensure that all outstanding references to 
					// it are removed.
					//
					Infragistics.Win.UltraWinDock.DockingAreaManager.UnregisterDockingAreaParent(this.form);
				}
				catch
				{
				}
			}
		}
	
		/// <summary>
		/// Does nothing while preventSettingRoundedFormRegion is set. The previous
		/// updatingFormRegion value is saved and restored, so a nested call leaves the flag true
		/// for the outer call instead of resetting it to false.
		/// </summary>
		internal void UpdateFormRegion()
		{
			if (this.preventSettingRoundedFormRegion)
				return;

			bool oldFlag = this.updatingFormRegion;

			try
			{
				this.updatingFormRegion = true;
				this.UpdateFormRegionImpl();
			}
			finally
			{
				this.updatingFormRegion = oldFlag;
			}
		}

		/// <summary>
		/// Reapplies the region of the main window after it was temporarily removed
		/// (e.g. while a dock area renders its cached paint).
		/// </summary>
		internal void ReapplyMainWindowFormRegion()
		{
			// This only delegates to UpdateFormRegion, so the prevent flag and the updating flag
			// apply here too.
			this.UpdateFormRegion();
		}

        /// <summary>
        /// Picks between clearing the region, a rounded region and a square region, depending on
        /// display style, window state, glass and border style. regionSet records whether this
        /// manager applied a region, so a later reset only clears a region it set itself.
        /// </summary>
        private void UpdateFormRegionImpl()
        {
			Form theForm = this.form;

			if (theForm == null)
				return;

			// The rounded shape is not wanted for a standard display, a minimized form, a
			// maximized non-top-level form or a form with a glass area.
			bool resetForm = this.currentFormDisplayStyle == UltraWinToolbars.FormDisplayStyle.Standard ||
				theForm.WindowState == FormWindowState.Minimized ||
				( theForm.WindowState == FormWindowState.Maximized && !theForm.TopLevel ) ||
				this.FormStyleSettings.HasGlassArea;

			// A non-themed border always gets a square region, even when resetForm is true,
			// because the reset path below requires this to be false.
			bool useSquareRegion = this.CurrentToolbarFormBorderStyle == UltraWinToolbars.ToolbarFormBorderStyle.NonThemed;

			// if the form doesn't have an effect defined, don't worry about the 
			// form region unless it was previously set and now needed reset
			if ( resetForm && !useSquareRegion )
			{
				// The region is cleared only if this manager set it, so a region set elsewhere is
				// left alone.
				if ( this.regionSet )
				{
					this.regionSet = false;
					theForm.Region = null;
				}

				return;
			}

			Size formSize = theForm.Size;

				Rectangle roundedRect;
				Region roundedRegion;
				int borderWidth;

				// A rounded region is used only for a form that is not a tabbed MDI child and does
				// not have a non-themed border.
				if (!this.IsTabbedMdiChild && !useSquareRegion)
				{
					roundedRect = new Rectangle( 0, 0, formSize.Width, formSize.Height );
					roundedRegion = null;
                
				    // A maximized form is inset by the border width on every side. For example, a
				    // 1000x800 form with a width of 4 gets the rectangle (4, 4, 992, 792).
				    if ( theForm.WindowState == FormWindowState.Maximized )
				    {
						borderWidth = this.RoundedFormBorderWidth;
					    roundedRect.Inflate( -borderWidth, -borderWidth );
					    roundedRegion = new Region( roundedRect );
				    }
				    else if ( this.CurrentFormDisplayStyle == UltraWinToolbars.FormDisplayStyle.StandardWithRibbon )
				    {
					    // With a ribbon, only the top corners are rounded.
					    roundedRegion = Infragistics.Win.UltraWinForm.UltraFormManager.CreateRoundedRegion( roundedRect, Corners.Top, false );
				    }
				    else
				    {
					    roundedRegion = Infragistics.Win.UltraWinForm.UltraFormManager.CreateRoundedRegion( roundedRect, Corners.All, false );
				    }

					try
					{
						// Using try...catch to catch the Security exception since we aren't sure 
						// that we are in FullTrust situation.
						theForm.Region = roundedRegion;

						// regionSet becomes true only after the assignment succeeds. If a
						// SecurityException is thrown, it stays as it was.
						this.regionSet = true;
					}
					catch (System.Security.SecurityException)
					{
					}
				}
				else
				{
                    // set the region to the form client size
                    //
                    Rectangle clientRect = new Rectangle(System.Drawing.Point.Empty, formSize);
                    // Tabbed MDI children and non-themed borders get a plain rectangle, inset the
                    // same way when maximized.
                    Region region = null;

                    // if we are maximized then set the region to the form client
                    // minus the border size since we reduce the form bounds in
                    // that case
                    //
                    if (theForm.WindowState == FormWindowState.Maximized)
                    {
						borderWidth = this.RoundedFormBorderWidth;
						clientRect.Inflate( -borderWidth, -borderWidth );
						region = new Region( clientRect );
                    }
                    else
                        region = new Region(clientRect);

					try
					{
						theForm.Region = region;
						this.regionSet = true;
					}
					catch (System.Security.SecurityException)
					{
					}
                }
        }
		
		/// <summary>
		/// Rebuilds the system-menu image from the form icon when there is no image, when the
		/// window state has changed since it was cached, or when it is marked dirty. The dirty flag
		/// and cached state are updated first. If the icon is null, the old image stays, and no
		/// retry happens until the next change.
		/// </summary>
		private void VerifyControlBoxImage()
		{
			FormWindowState windowState = this.FormWindowState;

			if ( this.controlBoxImage == null ||
				this.systemMenuCachedWindowState != windowState ||
				this.isSystemMenuDirty )
			{
				this.isSystemMenuDirty = false;

				if ( this.systemMenuCachedWindowState != windowState )
					this.systemMenuCachedWindowState = windowState;

				// SystemMenu
				//
				Icon icon = this.form.Icon;

				if ( icon != null )
				{
					// The old image and its stream are released before GetImageFromIcon replaces
					// both fields.
					this.DisposeControlBoxImage();

					UltraFormUtilities.GetImageFromIcon(icon, this.imageSizeSmall, out this.controlBoxImage, out this.controlBoxImageStream);
				}
			}
		}

		// SystemMenu: MdiChildControlBox
		//
		private void VerifyMdiChildControlBoxImage()
		{
			// Disposes first on every call, so an image exists only while the active MDI child is
			// maximized and has an icon.
			this.DisposeMdiChildControlBoxImage();

			Form form = this.Form;

			// can be null because of timing issues
			if (form == null || !form.IsMdiContainer)
				return;

			Form child = form.ActiveMdiChild;

			if (child == null || System.Windows.Forms.FormWindowState.Maximized != child.WindowState )
				return;

			Icon icon = child.Icon;

			if ( icon != null )
			{
				UltraFormUtilities.GetImageFromIcon(icon, this.imageSizeSmall, out this.mdiChildControlBoxImage, out this.mdiChildControlBoxImageStream);
			}
		}

		/// <summary>
		/// ORs the new paint event into the pending flags. Bits accumulate here and are never
		/// cleared by this method.
		/// </summary>
		private void UpdateMdiParentInvalidationFlags( WmPaintEvents paintEvent )
		{
			this.mdiParentInvalidateFlags = this.mdiParentInvalidateFlags | paintEvent;
		}
	}
}
