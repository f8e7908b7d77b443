/*
 * Resolves AppearanceData for each part of the navigation bar: the control area, location buttons,
 * text buttons, drop-down buttons and list items, action buttons, the previous-locations button
 * and both drop-down lists. Most parts walk fixed phases from the most state-specific (Pressed)
 * down to the ultimate defaults (Final). Within a phase, app-styling role values, the part's own
 * and control-wide appearances and color-scheme defaults are merged in the order the
 * resolution-order info gives, and a merge fills only properties still flagged in requestedProps,
 * so earlier sources win. All methods share one AppStylingInfo, which each public entry point
 * re-initializes for its own styling role before any phase reads it, so a nested resolve call
 * replaces the role.
 */
#region Using directives
using System;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling; 
#endregion

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	#region NavigationBarAppearanceManager Class

	/// <summary>
	/// One instance serves the navigation bar passed to its constructor. It reads that bar's
	/// appearances, settings, state, color scheme and image manager on each call and keeps no
	/// resolved values between calls.
	/// </summary>
	internal class NavigationBarAppearanceManager 
	{
		#region Private/Internal Vars

		/// <summary>
		/// The bar whose appearances, settings, State, DefaultColors and ImageManager every resolve
		/// call reads; it is set once in the constructor.
		/// </summary>
		private UltraNavigationBar navigationBar;
		
		/// <summary>
		/// Shared, mutable styling context. Every public resolve method calls Initialize on it with
		/// its own role, and the phase methods read its flags and UIRole, so it must be initialized
		/// before any phase method runs.
		/// </summary>
		private AppStylingInfo appStylingInfo;

		/// <summary>
		/// Gradient used by the pressed and hot-track defaults for location buttons, action buttons
		/// and the previous-locations button.
		/// </summary>
		private static readonly GradientStyle ButtonBackGradientStyle = GradientStyle.GlassTop50Bright;
		/// <summary>
		/// Gradient used instead of the button gradient for list items in the pressed and hot-track
		/// defaults.
		/// </summary>
		private static readonly GradientStyle ListItemBackGradientStyle = GradientStyle.Vertical;
		#endregion

		#region Constructor

		// Added ability to act as agent for appearance resolution
		//
		internal NavigationBarAppearanceManager(UltraNavigationBar navigationBar)
		{
			this.navigationBar	= navigationBar;
			// The component role is cast with as; this single AppStylingInfo object is then reused
			// and re-initialized for every styling role below.
			this.appStylingInfo	= new AppStylingInfo(this.navigationBar.ComponentRole as UltraNavigationBarRole);
		}
		#endregion

		#region ResolveControlAppearance

		/// <summary>
		/// Resolves the control area from the bar's current State, with ultimate defaults.
		/// </summary>
		public void ResolveControlAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps)
		{
			this.ResolveControlAppearance(ref appData, ref requestedProps, this.navigationBar.State, true);
		}

		/// <summary>
		/// Same as above for a caller-supplied state, still with ultimate defaults.
		/// </summary>
		public void ResolveControlAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			ControlUIState state)
		{
			this.ResolveControlAppearance(ref appData, ref requestedProps, state, true);
		}

		public void ResolveControlAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			ControlUIState state,
			bool provideUltimateDefaults)
		{

			// Points the shared styling info at the control-area role, because the phase method
			// below reads its flags and UIRole.
			this.appStylingInfo.Initialize(UltraNavigationBarApplicationStylingRole.NavigationBarControlArea);

			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;

			// Walks the phases in enum order, Pressed through Final. Because a merge fills only
			// properties still requested, a phase that runs earlier takes precedence over the ones
			// after it.
			for (int p	=	(int)AppearanceResolutionPhase.First;
               p		<=	(int)AppearanceResolutionPhase.Last;
               p++)
			{
				if (AppearancePropFlags.None	==	requestedProps)
				{
					return;    // Exiting if all requested properties have been resolved so far
				}

				phase = (AppearanceResolutionPhase)p;

				// These flags depend only on state, so each pass of the loop computes the same
				// values.
				bool editModeState		 = 0 != 
							  (state	&	ControlUIState.EditMode);

				bool hotTrackState		 = 0 !=
							  (state	&	ControlUIState.HotTracked);

				// EditMode and HotTracked run only when state carries that flag; e.g. a state with
				// HotTracked but not EditMode runs HotTracked, Normal, Control and Final, in that
				// order.
				if (phase == AppearanceResolutionPhase.EditMode &&
					!editModeState)
					continue;

				if (phase == AppearanceResolutionPhase.HotTracked &&
					!hotTrackState)
					continue;

				// The control area has no active, pressed or selected look, so these phases are
				// never resolved here.
				if (phase == AppearanceResolutionPhase.Active ||
					phase == AppearanceResolutionPhase.Pressed ||
					phase == AppearanceResolutionPhase.Selected)
					continue;
                
				// With provideUltimateDefaults false, only styling and explicit appearances
				// contribute, and properties they leave unresolved stay flagged in requestedProps
				// for the caller.
				if (false == provideUltimateDefaults	&&
					phase     == AppearanceResolutionPhase.Final)
				{
					continue;
				}

				this.ResolveControlAppearancePhase(phase, ref appData, ref requestedProps, state);
			}
		}

		/// <summary>
		/// Resolves one phase for the control area. The order within a phase is app styling when
		/// ordered before, then the bar's own appearance when control info is used, then app
		/// styling when ordered after, then color-scheme defaults in the phases that have them.
		/// </summary>
		private void ResolveControlAppearancePhase(
			AppearanceResolutionPhase phase, 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			ControlUIState state)
		{
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;

			bool useControlInfo			= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore		= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole	= this.appStylingInfo.UIRole;

			AppearanceData sourceData = new AppearanceData();
            AppearanceBase appearanceBase = null;

			// Get the color schemes for the different elements
			VistaColorScheme._Control controlCS				=	 this.navigationBar.DefaultColors.Control;

			switch (phase)
			{
				#region AppearanceResolutionPhase.HotTracked

				// The hot-tracked control area's only default is the scheme's HotTrackBackColor,
				// so its other properties fall through to later phases.
				case AppearanceResolutionPhase.HotTracked:
				{
					roleState	= Infragistics.Win.AppStyling.RoleState.HotTracked;
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					if (useControlInfo)
					{
						// appearanceBase stays null when the bar has no hot-track appearance, so
						// the null check below skips the merge.
						if (this.navigationBar.HasHotTrackAppearance)
						{
							appearanceBase	= this.navigationBar.HotTrackAppearance;
						}
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Provide the ultimate defaults
					//
					sourceData.BackColor		= controlCS.HotTrackBackColor;

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					break;
				}
				#endregion  //end HotTracked
					
				#region AppearanceResolutionPhase.EditMode

				// Edit mode defaults to left-aligned text on a Window background; because this
				// phase runs before Final, these values replace Final's centered text and scheme
				// BackColor.
				case AppearanceResolutionPhase.EditMode:
				{
					roleState	= RoleState.EditMode;
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					if (useControlInfo)
					{
						if (this.navigationBar.HasEditModeAppearance)
						{
							appearanceBase	= this.navigationBar.EditModeAppearance;
						}
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Provide the ultimate defaults
					//
					sourceData.TextHAlign		= HAlign.Left;
					sourceData.BackColor		= SystemColors.Window;

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);

					break;
				}
				#endregion //EditMode

				#region AppearanceResolutionPhase.Normal
				// Normal has no defaults of its own; anything it leaves unresolved goes on to
				// Final.
				case AppearanceResolutionPhase.Normal:
				{
					roleState	= Infragistics.Win.AppStyling.RoleState.Normal;
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					if (useControlInfo)
					{
						if (this.navigationBar.HasAppearance)
						{
							appearanceBase	= this.navigationBar.Appearance;
						}
						if( appearanceBase != null )
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					break;
				}
				#endregion //Normal
				
				#region AppearanceResolutionPhase.Final

				// Final runs only when ultimate defaults are requested and supplies the remaining
				// properties from the scheme and system colors; e.g. BackColor comes from the
				// scheme's control BackColor unless an earlier phase set it.
				case AppearanceResolutionPhase.Final:
				{
					sourceData.BackColor					=	controlCS.BackColor;
					sourceData.BackColor2					=	Color.Transparent;
					sourceData.BackGradientStyle			=	GradientStyle.None;
					sourceData.BorderAlpha					=	Alpha.Opaque;
					sourceData.BorderColor					=	Color.White;
					sourceData.BorderColor2					=	Color.Black;
					sourceData.TextHAlign					=	HAlign.Center;
					sourceData.TextVAlign					=	VAlign.Middle;
					sourceData.ImageHAlign					=	HAlign.Left;
					sourceData.ImageVAlign					=	VAlign.Middle;
					sourceData.ForeColor					=	SystemColors.WindowText;

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					break;
				}

				#endregion //Final

				// Unused
				case AppearanceResolutionPhase.Active:
					// Active never gets here, because the loop skips it before calling this
					// method.
					break;				
					
				// Unused
				case AppearanceResolutionPhase.Control:
					// The Control phase adds nothing for the control area itself, so its
					// properties pass on to Final.
					break;
			}
		}
		#endregion //ResolveControlAppearance

		#region ResolveLocationAppearance

		/// <summary>
		/// Location resolution with ultimate defaults and without measurement mode.
		/// </summary>
		public void ResolveLocationAppearance(
			UltraNavigationBarLocation location,
			LocationElementKind context,
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			LocationUIState state)
		{
			this.ResolveLocationAppearance(location, context, ref appData, ref requestedProps, state, true, false);
		}

		/// <summary>
		/// Lets the caller leave out the Final defaults; measurement mode stays off.
		/// </summary>
		public void ResolveLocationAppearance(
			UltraNavigationBarLocation location,
			LocationElementKind context,
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			LocationUIState state,
			bool provideUltimateDefaults)
		{
			this.ResolveLocationAppearance(location, context, ref appData, ref requestedProps, state, provideUltimateDefaults, false);
		}

		/// <summary>
		/// Resolves one location part. The context picks both the styling role and the phases that
		/// apply. When resolveForMeasurement is set, per-location appearances are ignored and bold
		/// and underline are forced before any source runs.
		/// </summary>
		public void ResolveLocationAppearance(
			UltraNavigationBarLocation location,
			LocationElementKind context,
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			LocationUIState state,
			bool provideUltimateDefaults,
			bool resolveForMeasurement)
		{
			// The font-size request is recorded before the loop clears its flag. Drop-down buttons
			// are excluded, so their size is never widened by the check after the loop.
			bool wasFontSizeSpecified = LocationElementKind.DropDownButton != context && 
				 0 != (requestedProps & AppearancePropFlags.FontSize);
			
			// BR30354 - Fit puts hierarchical root location underlined in measuring mode
			if (resolveForMeasurement)
			{
				// With no location, only the control-wide location settings, styling and defaults
				// supply values during measurement.
				location = null;
				// Setting Bold and Underline and clearing their flags keeps every later source
				// from overriding them, so the text is measured in that style.
				appData.FontData.Bold = DefaultableBoolean.True;
				requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				appData.FontData.Underline = DefaultableBoolean.True;
				requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
			}

			// Maps the context to a styling role; any context other than drop-down button, list
			// item or text button gets the location-button role.
			UltraNavigationBarApplicationStylingRole role = LocationElementKind.DropDownButton == context ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton :
						LocationElementKind.ListItem       == context ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem:
						LocationElementKind.TextButton     == context ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton :
													UltraNavigationBarApplicationStylingRole.NavigationBarLocationButton;

			// Must run before the loop, because every phase reads the shared styling info.
			this.appStylingInfo.Initialize(role);
			
			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;

			for (int p	=	(int)AppearanceResolutionPhase.First;
				p		<=	(int)AppearanceResolutionPhase.Last;
				p++)
			{
				if (AppearancePropFlags.None	==	requestedProps)
				{
					break;    // Exiting if all requested properties have been resolved so far
				}

				phase = (AppearanceResolutionPhase)p;

				// For List Items, the pressed appearance will not be applicable, so we must
				// skip it.  For TextButtons and DropDownButtons, the Selected appearance is,
				// therefore, not applicable, so it must be skipped.
				//
				if (context == LocationElementKind.ListItem)
				{
					if (phase == AppearanceResolutionPhase.Pressed)
						continue;
				}
				else if (phase == AppearanceResolutionPhase.Selected)
					continue;

				// As for the control area, Final is skipped without ultimate defaults; the same
				// flag is also passed down and controls the per-phase defaults.
				if (false == provideUltimateDefaults	&&
					phase     == AppearanceResolutionPhase.Final)
				{
					continue;
				}

				this.ResolveLocationAppearancePhase(location, phase, context, ref appData, ref requestedProps, state, provideUltimateDefaults);
			}

			// Runs after all phases so the widened size replaces whatever size the phases
			// resolved; e.g. a normal size of 9pt and a hot-track size of 12pt leave 12pt, so the
			// part's height does not change with its state.
			if (wasFontSizeSpecified)
			{
				// When the font of a location exceeds the height of the current font, the height
				// of the location must be adjusted accordingly, otherwise the images being set on
				// the locations could be clipped by the location.
				//
				this.VerifyLocationAppearanceForFontSize(ref appData, context);

				// The FontSize flag is cleared only here, because
				// VerifyLocationAppearanceForFontSize writes SizeInPoints straight into appData
				// without touching the flags.
				requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
			}
		}

		/// <summary>
		/// Resolves one phase for a location part. It first derives context-dependent state flags:
		/// text and drop-down hot-tracking and button activity count only for non-list parts, while
		/// selection, list hot-tracking and list activity count only for list items. A phase then
		/// merges the location's own appearance, styling ordered before, the control-wide location
		/// settings, styling ordered after and finally defaults. Any phase may return early and
		/// leave requestedProps to the later phases.
		/// </summary>
		private void ResolveLocationAppearancePhase(
			UltraNavigationBarLocation location, 
			AppearanceResolutionPhase phase,
			LocationElementKind context,
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, 
			LocationUIState state,
			bool provideUltimateDefaults)
		{
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;

			bool useControlInfo			= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore		= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole	= this.appStylingInfo.UIRole;

			bool isTextButtonHotTracked = context != LocationElementKind.ListItem && 
						 	  0 !=
							  (state	&	LocationUIState.TextButtonHotTracked);

			bool isDropDownButtonHotTracked= context != LocationElementKind.ListItem &&
							   0 !=
							  (state	&	LocationUIState.DropDownButtonHotTracked);

			bool isListItemSelected	 = context == LocationElementKind.ListItem &&
							  0 !=
							  (state	&	LocationUIState.Selected);

			bool isListItem			 = context == LocationElementKind.ListItem;


			bool isListItemHotTracked= isListItem &&
							  0 !=
							  (state	&	LocationUIState.ListItemHotTracked);

			bool isButtonActive		 = false == isListItem &&
							  0 !=
							  (state	&	LocationUIState.ButtonActive);

			bool isListItemActive	 = isListItem &&
							  0 !=
							  (state	&	LocationUIState.ListItemActive);

			bool isActive			 = isButtonActive || isListItemActive;

			// Expanded counts as pressed, so an expanded drop-down keeps its pressed look and the
			// HotTracked phase returns at once for it.
			bool isExpanded			 = 0 !=
							  (state	&	LocationUIState.Expanded);

			bool isPressed			 = isExpanded ||
							  0 !=
							  (state	&	LocationUIState.Pressed);

			bool explicitRequestForImage			= false;
			bool isDropDownButton	 = context == LocationElementKind.DropDownButton;

			AppearanceData sourceData = new AppearanceData();
            AppearanceBase appearanceBase = null;

			// Get the color schemes for the navigation bar elements
			//
			VistaColorScheme._LocationButton	locationButtonCS	=	this.navigationBar.DefaultColors.LocationButton;
			VistaColorScheme._LocationListItem	locationListItemCS	=	this.navigationBar.DefaultColors.LocationListItem;

			// Control-wide location settings, or null when the bar has none; every use checks for
			// null.
			UltraNavigationBarLocationSettings navLocationSettings = this.navigationBar.HasLocationSettings 
				? this.navigationBar.LocationSettings : null;

			switch (phase)
			{
				#region AppearanceResolutionPhase.Pressed

				case AppearanceResolutionPhase.Pressed:
				{
					bool wasImageSpecifiedPressed;
					// An expanded drop-down button first takes the styling role's Expanded state,
					// ahead of all pressed sources, so expanded values win over pressed ones.
					if (isExpanded && LocationElementKind.DropDownButton == context)
					{
						roleState	= RoleState.Expanded;
						if (appStylingBefore || appStylingAfter)
						{
							// Expanded styling is applied once, whether it is ordered before or
							// after, and no control appearance is consulted for that state.
							ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
						}
					}
				            
					// Parts that are not pressed stop here. Since isPressed includes isExpanded,
					// an expanded drop-down always goes on.
					if (!isPressed)
					{
						return;
					}

					roleState	= RoleState.Pressed;

					// Added explicit request for properties to support the appStylingBefore
					// vs. appStylingAfter since they might not be pertinent to text button or
					// list item appearances.
					//
					wasImageSpecifiedPressed = isDropDownButton && 0 != (requestedProps & AppearancePropFlags.Image);

					if (isDropDownButton)
					{
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}
					// Apply the location's appearance setting
					//
					if (useControlInfo)
					{
						if (null != location)
						{
							// Builds the appearance from the specified phase
							//
							appearanceBase = AppearanceFromPhase(location, phase);
							if (null != appearanceBase)
							{
								appearanceBase.MergeData(ref appData, ref requestedProps);
							}
						}
					}

					if (isDropDownButton)
					{
						if (wasImageSpecifiedPressed)
						{
							requestedProps = requestedProps | AppearancePropFlags.Image;
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Read again after styling, because the before pass may already have resolved
					// the image; the flag is then hidden again from the control-wide pressed
					// appearance.
					wasImageSpecifiedPressed		= isDropDownButton && 0 != (requestedProps & AppearancePropFlags.Image);

					if (isDropDownButton)
					{
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navLocationSettings && navLocationSettings.HasPressedAppearance)
						{
							appearanceBase = navLocationSettings.PressedAppearance;
						}
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					if (isDropDownButton)
					{
						if (wasImageSpecifiedPressed)
						{
							requestedProps = requestedProps | AppearancePropFlags.Image;
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Pressed defaults come from the location-button scheme for every context;
					// list items differ only in the gradient style.
					if (provideUltimateDefaults)
					{
						// Provide the ultimate defaults
						//
						sourceData.BackColor		= locationButtonCS.PressedBackGradientLight;
						sourceData.BackColor2		= locationButtonCS.PressedBackGradientDark;
						sourceData.BorderColor		= locationButtonCS.PressedBorderColorOuter;
						sourceData.BorderColor2		= locationButtonCS.PressedBorderColorOuter;
						sourceData.BackGradientStyle= isListItem ? ListItemBackGradientStyle : ButtonBackGradientStyle;

						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}

					break;
				}
				#endregion //Pressed

				#region AppearanceResolutionPhase.HotTracked

				case AppearanceResolutionPhase.HotTracked:
				{
					// Text buttons are only hot tracked by half when the drop down button
					// is hot tracked but the text button itself is not
					//
					bool requiresHotTracking = LocationElementKind.TextButton == context &&
											 false		 != isDropDownButtonHotTracked &&
											 false		 == isTextButtonHotTracked;

					bool requiresHotTracking2 = isTextButtonHotTracked ||
												false	!= isDropDownButtonHotTracked ||
											    false	!= isListItemHotTracked;
						
					// If nothing is hot-tracked, or the part is expanded, the phase ends and any
					// expanded look from the Pressed phase stands.
					if (isExpanded	||
						(false == requiresHotTracking2))
					{
						return;
					}
					
					
					// Text buttons get no hot-track phase here, so past this point the context is
					// a drop-down button, a location button or a list item.
					if (LocationElementKind.TextButton == context)
					{
						return;
					}

					roleState	= RoleState.HotTracked;

					// Added explicit request for properties to support the appStylingBefore
					// vs. appStylingAfter since they might not be pertinent to text button or
					// list item appearances.
					//
					explicitRequestForImage	= isDropDownButton &&
											  0 != (requestedProps & AppearancePropFlags.Image);

					if (isDropDownButton)
					{
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}
					

					// Apply the location's appearance setting
					//
					if (useControlInfo)
					{
						if (null != location)
						{
							// Builds the appearance from the specified phase
							//
							appearanceBase	=	AppearanceFromPhase(location, phase);
							if (null != appearanceBase)
							{
								appearanceBase.MergeData(ref appData, ref requestedProps);
							}
						}
					}

					if (isDropDownButton)
					{
						if (explicitRequestForImage)
						{
							requestedProps = requestedProps | AppearancePropFlags.Image;
						}
					}
					
					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					explicitRequestForImage		= (isDropDownButton) &&
												  0 != (requestedProps & AppearancePropFlags.Image);

					if (isDropDownButton)
					{
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						// Use the settings from the settings property instead.
						//
						if (null != navLocationSettings && navLocationSettings.HasHotTrackAppearance)
						{
							appearanceBase = navLocationSettings.HotTrackAppearance;
						}
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					if (isDropDownButton)
					{
						if (explicitRequestForImage)
						{
							requestedProps = requestedProps | AppearancePropFlags.Image;
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					if (provideUltimateDefaults)
					{
						bool isRootLocation			=	null != location &&
														location.IsRootLocation;

						bool listItemRootHotTrack	=	true == isRootLocation &&
														LocationElementKind.TextButton == context;

						// With defaults on, a pressed part keeps the pressed colors merged in the
						// earlier phase and gets no hot-track colors.
						if (isPressed ||
							listItemRootHotTrack)
							return;

						// Fills the back, border and gradient defaults from the list-item or
						// button scheme.
						ProvideHotTrackingUltimateDefaults(requiresHotTracking, isListItem, locationButtonCS, locationListItemCS, ref appData, ref sourceData, ref requestedProps);
					}

					break;
				}
				#endregion //HotTracked

				#region AppearanceResolutionPhase.Active

				case AppearanceResolutionPhase.Active:
				{
					// Only an active button (non-list contexts) or an active list item goes on.
					if (false == isActive)
					{  
						return;
					}

					// Unlike Pressed and HotTracked, this phase does not hide the Image flag, so
					// the location's active appearance can also supply a drop-down button's image.
					roleState	= RoleState.Active;


					// Apply the location's appearance setting
					//
					if (useControlInfo)
					{
						if (null != location)
						{
							// Builds the appearance from the specified phase
							//
							appearanceBase	=	AppearanceFromPhase(location, phase);
							if (null != appearanceBase)
							{
								appearanceBase.MergeData(ref appData, ref requestedProps);
							}
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navLocationSettings && navLocationSettings.HasActiveAppearance)
						{
							appearanceBase = navLocationSettings.ActiveAppearance;
						}
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Active reuses the full hot-track colors as its default, but only when
					// neither button half is hot-tracked, so a hot-tracked part never gets its
					// colors from this phase.
					if (provideUltimateDefaults				 && 
						false == isTextButtonHotTracked      &&
						false == isDropDownButtonHotTracked)
					{
						ProvideHotTrackingUltimateDefaults(false, isListItem, locationButtonCS, locationListItemCS, ref appData, ref sourceData, ref requestedProps);
					}

					break;
				}
				#endregion //Active

				#region AppearanceResolutionPhase.Selected

				case AppearanceResolutionPhase.Selected:
				{
					// Only list items apply the selected phase of appearance resolution
					//
					if (false == isListItemSelected)
					{   
						return;
					}

					// Reached only for a selected list item; the loop already skips this phase for
					// every other context.
					roleState	= RoleState.Selected;
					
					// Apply the location's appearance setting
					//
					if (useControlInfo)
					{
						if (null != location)
						{
							// Builds the appearance from the specified phase
							//
							appearanceBase	=	AppearanceFromPhase(location, phase);
							if (null != appearanceBase)
							{
								appearanceBase.MergeData(ref appData, ref requestedProps);
							}
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						// Use the settings from the settings property instead.
						//
						if (null != navLocationSettings && navLocationSettings.HasSelectedAppearance)
						{
							appearanceBase = navLocationSettings.SelectedAppearance;
						}
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}


					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					if (provideUltimateDefaults)
					{
						// The selected appearance is bold by default.
						//
						sourceData.FontData.Bold	= DefaultableBoolean.True;

						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //Selected
	
				#region AppearanceResolutionPhase.Normal

				case AppearanceResolutionPhase.Normal:
				{
					// Normal always runs and never returns early. It has no defaults of its own,
					// so what remains goes on to Control and Final.
					roleState			= RoleState.Normal;

					// Added explicit request for properties to support the appStylingBefore
					// vs. appStylingAfter since they might not be pertinent to text button or
					// list item appearances.
					//
					explicitRequestForImage	=	isDropDownButton &&
													0 != (requestedProps & AppearancePropFlags.Image);

					if (isDropDownButton)
					{
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}

					// Apply the location's appearance setting
					//
					if (useControlInfo)
					{
						if (null != location)
						{
							// Builds the appearance from the specified phase
							//
							appearanceBase	=	AppearanceFromPhase(location, phase);
							if (null != appearanceBase)
							{
								appearanceBase.MergeData(ref appData, ref requestedProps);
							}
						}
					}

					if (isDropDownButton)
					{
						if (explicitRequestForImage)
						{
							requestedProps = requestedProps | AppearancePropFlags.Image;
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					explicitRequestForImage	=	isDropDownButton &&
												0 != (requestedProps & AppearancePropFlags.Image);

					if (isDropDownButton)
					{
						requestedProps = requestedProps & ~AppearancePropFlags.Image;
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						// Use the settings from the settings property instead.
						//
						if (null != navLocationSettings && navLocationSettings.HasAppearance)
						{
							appearanceBase = navLocationSettings.Appearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					if (isDropDownButton)
					{
						if (explicitRequestForImage)
						{
							requestedProps = requestedProps | AppearancePropFlags.Image;
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);

					break;
				}
				#endregion //Normal
				
				#region AppearanceResolutionPhase.Control

				case AppearanceResolutionPhase.Control:
				{
					// Resolves a fixed set of control-level properties into the still empty
					// sourceData, using the bar's current state, so a location inherits
					// control-area values for whatever it still requests.
					AppearancePropFlags controlProps = (AppearancePropFlags)65536010;

					// This call re-initializes the shared styling info to the control-area role;
					// the Final phase that follows does not read it.
					this.ResolveControlAppearance(ref sourceData, ref controlProps, this.navigationBar.State);

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);

					break;
				}
				#endregion //Control

				#region AppearanceResolutionPhase.Final
			
				case AppearanceResolutionPhase.Final:
				{
					// Provide the ultimate defaults (if the props haven't already been set)
					//
					if (true == provideUltimateDefaults)
					{
						// Final defaults: transparent fills and borders except a white second
						// border on non-list parts, and centered text except on list items, which
						// are left-aligned.
						sourceData.ForeColor		= SystemColors.WindowText;
						sourceData.BackColor		= Color.Transparent;
						sourceData.BackColor2		= Color.Transparent;
						sourceData.BorderColor		= Color.Transparent;
						sourceData.BorderColor2		= isListItem ? Color.Transparent : Color.White;
						sourceData.BackGradientStyle= GradientStyle.None;
						sourceData.TextHAlign		= isListItem? HAlign.Left : HAlign.Center;
						sourceData.TextVAlign		= VAlign.Middle;
						sourceData.TextTrimming		= TextTrimming.EllipsisCharacter;
						sourceData.ImageHAlign		= HAlign.Left;
						sourceData.ImageVAlign		= VAlign.Middle;

						// List items default to the folder bitmap from the bar's image manager.
						if (isListItem)
						{
							// Show default images on list items since they represent locations
							// and there is no other way to indicate a location's icon.
							//
							sourceData.Image		= this.navigationBar.ImageManager.GetBitmap(ImageName.Folder);
						}

						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //Final
			}
		}

		/// <summary>
		/// Fills hot-track back, border and gradient defaults from the list-item or button scheme
		/// and merges them. When hotTrackHalf is set, it then converts the resolved colors to their
		/// monochrome hot-track variants. sourceAppData is passed by reference, so the caller's
		/// scratch data receives these values.
		/// </summary>
		private static void ProvideHotTrackingUltimateDefaults(
			bool hotTrackHalf, 
			bool isListItem,
			VistaColorScheme._LocationButton buttonColorScheme, 
			VistaColorScheme._LocationListItem listItemColorScheme, 
			ref AppearanceData appData, 
			ref AppearanceData sourceAppData, 
			ref AppearancePropFlags requestedProps)
		{
			sourceAppData.BackColor		= isListItem? listItemColorScheme.HotTrackBackGradientLight : buttonColorScheme.HotTrackBackGradientLight;
			sourceAppData.BackColor2		= isListItem? listItemColorScheme.HotTrackBackGradientDark : buttonColorScheme.HotTrackBackGradientDark;
			sourceAppData.BorderColor	= isListItem? listItemColorScheme.HotTrackBorderColorOuter : buttonColorScheme.HotTrackBorderColorOuter;

			if (isListItem)
			{
				// Only list items get a second border color, derived from their outer hot-track
				// border color.
				sourceAppData.BorderColor2 = 
					VistaColorScheme._LocationListItem.GetHotTrackBorderColorInner(listItemColorScheme.HotTrackBorderColorOuter);
			}

			sourceAppData.BackGradientStyle = isListItem? NavigationBarAppearanceManager.ListItemBackGradientStyle : NavigationBarAppearanceManager.ButtonBackGradientStyle;

			AppearanceData.Merge(ref appData, ref sourceAppData, ref requestedProps);

			// The conversion applies to whatever color appData now holds, whether it came from
			// this merge or an earlier source; e.g. a back color set by an explicit hot-track
			// appearance is converted too.
			if (hotTrackHalf)
			{
				if (appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appData.BackColor	= VistaColorScheme._LocationButton.GetMonochromeHotTrackBackgroundColor(appData.BackColor);
				}

				if (appData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					appData.BackColor2	= VistaColorScheme._LocationButton.GetMonochromeHotTrackBackgroundColor(appData.BackColor2);
				}

				if (appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					appData.BorderColor	= VistaColorScheme._LocationButton.GetMonochromeHotTrackBorderColor(appData.BorderColor);
				}
			}
		}
		#endregion

		#region ResolveBorderedAreaElementAppearance

		/// <summary>
		/// Resolves an area with a border. Styling for the given role is applied first; then a
		/// text-button look is resolved without a location, and its second border color becomes the
		/// area's border color.
		/// </summary>
		public void ResolveBorderedAreaElementAppearance(UltraNavigationBarApplicationStylingRole roleId, 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps)
		{
			this.appStylingInfo.Initialize(roleId);

			Infragistics.Win.AppStyling.UIRole role			= this.appStylingInfo.UIRole;
			Infragistics.Win.AppStyling.RoleState roleState	= Infragistics.Win.AppStyling.RoleState.Normal;

			if (this.appStylingInfo.AppStylingBefore ||
				this.appStylingInfo.AppStylingAfter)
			{
				// This must run before the nested location call below, which re-initializes the
				// shared styling info to the text-button role.
				ApplicationStylingUtilities.ResolveAppearance(role, roleState, ref appData, ref requestedProps);
			}

			// Resolve the empty region area appearances
			AppearanceData canvasData = new AppearanceData();
			canvasData.BackColor = Color.Transparent;

			AppearancePropFlags doNotApplyGradient = (AppearancePropFlags)0x1000000000;

			// A null location and the Normal state mean that only control-wide location settings,
			// styling and defaults contribute.
			this.ResolveLocationAppearance(null, LocationElementKind.TextButton, ref canvasData, ref doNotApplyGradient, LocationUIState.Normal);

			// Moves the resolved second border color to the primary border and clears the second
			// one.
			canvasData.BorderColor	= canvasData.BorderColor2;
			canvasData.BorderColor2	= Color.Transparent;

			AppearanceData.Merge(ref appData, ref canvasData, ref requestedProps);

		}
		#endregion //ResolveBorderedAreaElementAppearance

		#region ResolveLocationsDropDownListAppearance

		/// <summary>
		/// Resolves the locations drop-down list in one pass: styling ordered before, the list
		/// appearance of the control-wide location settings, styling ordered after, then a scheme
		/// back color with a border derived from it.
		/// </summary>
		public void ResolveLocationsDropDownListAppearance(UltraNavigationBarLocation parentLocation, 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps)
		{
			const UltraNavigationBarApplicationStylingRole appStylingRole = UltraNavigationBarApplicationStylingRole.NavigationBarLocationsDropDownList;  
			this.appStylingInfo.Initialize(appStylingRole);

			Infragistics.Win.AppStyling.RoleState roleState					= Infragistics.Win.AppStyling.RoleState.Normal;

			bool useControlInfo			= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore		= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole	= this.appStylingInfo.UIRole;

			AppearanceData sourceData = new AppearanceData();
            AppearanceBase appearanceBase = null;


			// Resolve appearance <before>
			//
			if (appStylingBefore)
			{
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
			}

			if (useControlInfo)
			{
				// Apply the NavigationBars's theme appearance settings from control. 
				if (this.navigationBar.HasLocationSettings &&
					this.navigationBar.LocationSettings.HasLocationsDropDownListAppearance)
				{
					appearanceBase = this.navigationBar.LocationSettings.LocationsDropDownListAppearance;
				}

				if (null != appearanceBase)
				{
					appearanceBase.MergeData(ref appData, ref requestedProps);
				}
			}

			// Resolve appearance <after>
			//
			if (appStylingAfter)
			{
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
			}

			// Merge the color Scheme's Appearance
			sourceData.BackColor = VistaColorScheme._LocationsDropDownList.LocationsListDropDownBackColor;
			// The border is derived from the scheme's default back color, not from any back color
			// resolved earlier.
			sourceData.BorderColor = VistaColorScheme._LocationsDropDownList.GetBorderColor(sourceData.BackColor);
			AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
		}
		#endregion //ResolveLocationsDropDownListAppearance

		#region ResolveActionButtonAppearance

		/// <summary>
		/// Action-button resolution with ultimate defaults.
		/// </summary>
		public void ResolveActionButtonAppearance(UltraNavigationBarActionButton actionButton,
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state)
		{
			this.ResolveActionButtonAppearance(actionButton, ref appData, ref requestedProps, state, true);
		}

		public void ResolveActionButtonAppearance(UltraNavigationBarActionButton actionButton,
			ref AppearanceData appData,
			ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state,
			bool provideUltimateDefaults)
		{
			const UltraNavigationBarApplicationStylingRole appStylingRole = UltraNavigationBarApplicationStylingRole.NavigationBarActionButton;
			this.appStylingInfo.Initialize(appStylingRole);

			AppearanceResolutionPhase phase = AppearanceResolutionPhase.None;

			// Only Pressed, HotTracked, Active, Normal, Control and Final reach the phase method,
			// and Active and Control do nothing there.
			for (int p	=	(int)AppearanceResolutionPhase.First;
				p		<=	(int)AppearanceResolutionPhase.Last;
				p++)
			{
				if (AppearancePropFlags.None	==	requestedProps)
				{
					return;    // Exiting if all requested properties have been resolved so far
				}

				phase = (AppearanceResolutionPhase)p;

				if (phase == AppearanceResolutionPhase.Active ||
					phase == AppearanceResolutionPhase.HotTracked ||
					phase == AppearanceResolutionPhase.Pressed ||
					phase == AppearanceResolutionPhase.Normal ||
					phase == AppearanceResolutionPhase.Control ||
					phase == AppearanceResolutionPhase.Final)
				{
					if (false == provideUltimateDefaults	&&
						phase     == AppearanceResolutionPhase.Final)
					{
						continue;
					}

					this.ResolveActionButtonAppearancePhase(actionButton, phase, ref appData, ref requestedProps, state, provideUltimateDefaults);
				}
			}
		}

		/// <summary>
		/// Resolves one action-button phase: the button's own settings, styling ordered before, the
		/// bar's ActionButtonSettings, styling ordered after, then defaults taken from the
		/// previous-locations scheme.
		/// </summary>
		private void ResolveActionButtonAppearancePhase(
			UltraNavigationBarActionButton actionButton,
			AppearanceResolutionPhase phase,
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state,
			bool provideUltimateDefaults)
		{
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
			bool useControlInfo			= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore		= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole	= this.appStylingInfo.UIRole;

			AppearanceData sourceData = new AppearanceData();
			AppearanceBase appearanceBase = null;

			// Get the color schemes for the different elements
			//
			VistaColorScheme._PreviousLocations previousLocationsCS		= this.navigationBar.DefaultColors.PreviousLocations;
			VistaColorScheme._Control			controlCS				= this.navigationBar.DefaultColors.Control;

			bool isHotTracked = (state       & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			bool isPressed = (state & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

			UltraNavigationBarButtonAppearances navButtonSettings = this.navigationBar.HasActionButtonSettings 
				? this.navigationBar.ActionButtonSettings : null;

			switch (phase)
			{
				#region AppearanceResolutionPhase.Pressed

				case AppearanceResolutionPhase.Pressed:
				{
					if (!isPressed)
					{
						return;
					}

					roleState	= RoleState.Pressed;

					// The button's own appearance is merged before styling ordered before, and the
					// bar-wide settings follow the styling.
					if (useControlInfo && null != actionButton)
					{
						// Builds the appearance from the specified phase
						//
						appearanceBase = AppearanceFromPhase(actionButton, phase);
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navButtonSettings && navButtonSettings.HasPressedAppearance)
						{
							appearanceBase = navButtonSettings.PressedAppearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Pressed defaults borrow the previous-locations drop-down button colors, and
					// both borders use the same outer pressed color.
					if (provideUltimateDefaults)
					{
						// We only need to override the backcolor, gradientstyle and bordercolors
						sourceData.BackColor		= previousLocationsCS.DropDownButtonPressedBackColorLight;
						sourceData.BackColor2		= previousLocationsCS.DropDownButtonPressedBackColorDark;
						sourceData.BorderColor		= previousLocationsCS.DropDownButtonBorderColorOuterPressed;
						sourceData.BorderColor2		= previousLocationsCS.DropDownButtonBorderColorOuterPressed;	
						sourceData.BackGradientStyle = NavigationBarAppearanceManager.ButtonBackGradientStyle;
					
						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //Pressed

				#region AppearanceResolutionPhase.HotTracked

				case AppearanceResolutionPhase.HotTracked:
				{
					if (!isHotTracked)
					{
						return;
					}

					roleState	= RoleState.HotTracked;

					// Apply the location's appearance setting
					//
					if (useControlInfo && null != actionButton)
					{
						// Builds the appearance from the specified phase
						//
						appearanceBase	=	AppearanceFromPhase(actionButton, phase);
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navButtonSettings && navButtonSettings.HasHotTrackAppearance)
						{
							appearanceBase = navButtonSettings.HotTrackAppearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					if (provideUltimateDefaults)
					{
						// A pressed button keeps the pressed defaults already merged in the
						// Pressed phase.
						if (isPressed)
							return;

						// Only need to override the Backcolor, gradientstyle and bordercolor
						sourceData.BackColor		= previousLocationsCS.DropDownButtonHotTrackBackColorLight;
						sourceData.BackColor2		= previousLocationsCS.DropDownButtonHotTrackBackColorDark;
						sourceData.BorderColor		= previousLocationsCS.DropDownButtonBorderColorOuterPressed;
						sourceData.BackGradientStyle = NavigationBarAppearanceManager.ButtonBackGradientStyle;
												
						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}

					break;
				}
				#endregion //HotTracked

				#region AppearanceResolutionPhase.Normal

				// Resolve appearance <normal>
				//  - note that the DropDownButton appearance only uses the BackColor, BackColor2 and BackGradientStyle
				//    duing operation when the button not hot tracked but pressed and left unchanged otherwise.
				//
				case AppearanceResolutionPhase.Normal:
				{
					roleState = RoleState.Normal; 

					// Apply the location's appearance setting
					//
					if (useControlInfo && null != actionButton)
					{
						// Builds the appearance from the specified phase
						//
						appearanceBase	=	AppearanceFromPhase(actionButton, phase);
						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navButtonSettings && navButtonSettings.HasAppearance)
						{
							appearanceBase = navButtonSettings.Appearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);

					break;
				}
				#endregion //Normal

				#region AppearanceResolutionPhase.Final

				case AppearanceResolutionPhase.Final:
				{
					if (provideUltimateDefaults)
					{
						sourceData.ForeColor				=	SystemColors.WindowText;
						sourceData.BackColor				=	Color.Transparent;
						sourceData.BackColor2				=	Color.Transparent;

						// Final borrows the control area's resolved BorderColor2 to derive its own
						// border; e.g. if the control resolves no BorderColor2,
						// SystemColors.ControlDark is passed to GetMiddleBorderColorDark instead.
						// The nested call re-initializes the shared styling info, which nothing in
						// this phase reads afterward.
						AppearanceData controlData = new AppearanceData();
						AppearancePropFlags controlProps	=	(AppearancePropFlags)0x1000000000;

						this.ResolveControlAppearance(ref controlData,	ref controlProps);
						Color tempColor;

						tempColor							=	false == controlData.BorderColor2.IsEmpty ?
																controlData.BorderColor2: 
																SystemColors.ControlDark;

						tempColor							=	VistaColorScheme._Control.GetMiddleBorderColorDark(tempColor);
						sourceData.BorderColor				=	tempColor;
						sourceData.BorderColor2				=	Color.White;
						sourceData.BackGradientStyle		=	GradientStyle.None;
						sourceData.ImageHAlign				=	HAlign.Left;
						sourceData.ImageVAlign				=	VAlign.Middle;

						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //Final

				// Unused
				//
				case AppearanceResolutionPhase.Selected:
					break;
					
				// Unused
				//
				case AppearanceResolutionPhase.EditMode:
					break;

				// Unused
				//
				case AppearanceResolutionPhase.Active:
					break;

				// Unused
				//
				case AppearanceResolutionPhase.Control:
					break;
			}
		}	
		#endregion //ResolveActionButtonAppearance

		#region ResolvePreviousLocationsDropDownButtonAppearance

		/// <summary>
		/// Previous-locations button resolution with ultimate defaults.
		/// </summary>
		public void ResolvePreviousLocationsDropDownButtonAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state,
			ControlUIState controlState)
		{
			this.ResolvePreviousLocationsDropDownButtonAppearance(ref appData, ref requestedProps, state, controlState, true);
		}

		/// <summary>
		/// Runs the phases in a fixed order: Pressed, HotTracked, Normal, Control, then Final when
		/// defaults are requested. There is no early exit as in the loops, so every phase runs even
		/// after all properties are resolved.
		/// </summary>
		public void ResolvePreviousLocationsDropDownButtonAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state,
			ControlUIState controlState,
			bool provideUltimateDefaults)
		{
			const UltraNavigationBarApplicationStylingRole appStylingRole = UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownButton;
			this.appStylingInfo.Initialize(appStylingRole);

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(
				AppearanceResolutionPhase.Pressed, 
				ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(
				AppearanceResolutionPhase.HotTracked, 
				ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(
				AppearanceResolutionPhase.Normal, 
				ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);

			this.ResolvePreviousLocationsDropDownButtonAppearancePhase(
				AppearanceResolutionPhase.Control, 
				ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);

			if (provideUltimateDefaults)
			{
				this.ResolvePreviousLocationsDropDownButtonAppearancePhase(
					AppearanceResolutionPhase.Final, 
					ref appData, ref requestedProps, state, controlState, provideUltimateDefaults);
			}
		}

		/// <summary>
		/// Resolves one phase for the previous-locations button: styling ordered before, the bar's
		/// PreviousLocationsSettings appearance for that state, styling ordered after, then scheme
		/// defaults.
		/// </summary>
		private void ResolvePreviousLocationsDropDownButtonAppearancePhase(
			AppearanceResolutionPhase phase,
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			NavigationBarButtonUIState state,
			ControlUIState controlState,
			bool provideUltimateDefaults)
		{
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.RoleState.Normal;
			bool useControlInfo			= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore		= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole	= this.appStylingInfo.UIRole;

			AppearanceData sourceData = new AppearanceData();
			AppearanceBase appearanceBase = null;

			// Get the color schemes for the different elements
			//
			VistaColorScheme._PreviousLocations previousLocationsCS		= this.navigationBar.DefaultColors.PreviousLocations;

			bool isHotTracked = (state       & NavigationBarButtonUIState.HotTracked) == NavigationBarButtonUIState.HotTracked;
			bool isPressed    = (state       & NavigationBarButtonUIState.Pressed) == NavigationBarButtonUIState.Pressed;

			UltraNavigationBarPreviousLocationsSettings navPreviousLocationSettings = this.navigationBar.HasPreviousLocationsSettings 
				? this.navigationBar.PreviousLocationsSettings : null;

			switch (phase)
			{
				#region AppearanceResolutionPhase.Pressed

				case AppearanceResolutionPhase.Pressed:
				{
					if (!isPressed)
					{
						return;
					}
				    
					roleState	= RoleState.Pressed;

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navPreviousLocationSettings && navPreviousLocationSettings.HasDropDownButtonPressedAppearance)
						{
							appearanceBase = navPreviousLocationSettings.DropDownButtonPressedAppearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}


					if (provideUltimateDefaults)
					{
						// We only need to override the backcolor, gradientstyle and bordercolors
						sourceData.BackColor		= previousLocationsCS.DropDownButtonPressedBackColorLight;
						sourceData.BackColor2		= previousLocationsCS.DropDownButtonPressedBackColorDark;
						sourceData.BorderColor		= previousLocationsCS.DropDownButtonBorderColorOuterPressed;
						sourceData.BorderColor2		= previousLocationsCS.DropDownButtonBorderColorOuterPressed;	
						sourceData.BackGradientStyle = NavigationBarAppearanceManager.ButtonBackGradientStyle;
					
						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //Pressed

				#region AppearanceResolutionPhase.HotTracked

				case AppearanceResolutionPhase.HotTracked:
				{
					if (!isHotTracked)
					{
						return;
					}

					roleState	= RoleState.HotTracked;

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navPreviousLocationSettings && 
							navPreviousLocationSettings.HasDropDownButtonHotTrackAppearance)
						{
							appearanceBase = navPreviousLocationSettings.DropDownButtonHotTrackAppearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}


					// Unlike the action button, hot-track defaults are applied even when the
					// button is pressed. Since Pressed runs first, a pressed and hot-tracked
					// button keeps the pressed colors and borders and gains only the hot-track
					// ForeColor.
					if (provideUltimateDefaults)
					{
						sourceData.BackColor		= previousLocationsCS.DropDownButtonHotTrackBackColorLight;
						sourceData.BackColor2		= previousLocationsCS.DropDownButtonHotTrackBackColorDark;
						sourceData.BorderColor		= previousLocationsCS.DropDownButtonBorderColorOuterHotTracked;
						sourceData.BorderColor2		= Color.White;
						sourceData.BackGradientStyle = NavigationBarAppearanceManager.ButtonBackGradientStyle;
						sourceData.ForeColor		= previousLocationsCS.DropDownButtonForeColor;

						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //HotTracked

				#region AppearanceResolutionPhase.Normal

				case AppearanceResolutionPhase.Normal:
				{
					roleState = Infragistics.Win.AppStyling.RoleState.Normal;

					// Resolve appearance <before>
					//
					if (appStylingBefore)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					// Apply the location's theme appearance settings from control. 
					if (useControlInfo)
					{
						if (null != navPreviousLocationSettings && 
							navPreviousLocationSettings.HasDropDownButtonAppearance)
						{
							appearanceBase = navPreviousLocationSettings.DropDownButtonAppearance;
						}

						if (null != appearanceBase)
						{
							appearanceBase.MergeData(ref appData, ref requestedProps);
						}
					}

					// Resolve appearance <after>
					//
					if (appStylingAfter)
					{
						ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
					}

					break;
				}
				#endregion //Normal
				
				#region AppearanceResolutionPhase.Control

				case AppearanceResolutionPhase.Control:
				{
					// The same control-level inheritance as for locations; this call
					// re-initializes the shared styling info, which Final does not read.
					AppearancePropFlags controlProps = 
										(AppearancePropFlags)65536010;
					this.ResolveControlAppearance(ref sourceData, ref controlProps, this.navigationBar.State);

					AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					break;
				}
				#endregion //Control

				#region AppearanceResolutionPhase.Final
			
				case AppearanceResolutionPhase.Final:
				{
					if (provideUltimateDefaults)
					{
						sourceData.ForeColor				= SystemColors.WindowText;
						sourceData.BackColor				= Color.Transparent;
						sourceData.BackColor2				= Color.Transparent;
						sourceData.BorderColor				= Color.Transparent;
						sourceData.BorderColor2				= Color.White;
						sourceData.BackGradientStyle		= GradientStyle.None;
						sourceData.TextHAlign				= HAlign.Center;
						sourceData.TextVAlign				= VAlign.Middle;
						sourceData.ImageHAlign				= HAlign.Left;
						sourceData.ImageVAlign				= VAlign.Middle;

						AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
					}
					break;
				}
				#endregion //Final

				// Unused
				//
				case AppearanceResolutionPhase.Selected:
					break;
					
				// Unused
				//
				case AppearanceResolutionPhase.EditMode:
					break;

				// Unused
				//
				case AppearanceResolutionPhase.Active:
					break;
			}
		}
		#endregion //ResolvePreviousLocationsDropDownButtonAppearance

		#region ResolvePreviousLocationsDropDownListAppearance
		
		/// <summary>
		/// Resolves the previous-locations drop-down list in one pass and ends with Window and
		/// WindowText defaults.
		/// </summary>
		public void ResolvePreviousLocationsDropDownListAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps)
		{
			const UltraNavigationBarApplicationStylingRole appStylingRole = UltraNavigationBarApplicationStylingRole.NavigationBarPreviousLocationsDropDownList;
			this.appStylingInfo.Initialize(appStylingRole);

			Infragistics.Win.AppStyling.RoleState roleState					= Infragistics.Win.AppStyling.RoleState.Normal;

			bool useControlInfo			= this.appStylingInfo.UseControlInfo;
			bool appStylingBefore		= this.appStylingInfo.AppStylingBefore;
			bool appStylingAfter		= this.appStylingInfo.AppStylingAfter;
			Infragistics.Win.AppStyling.UIRole uiRole	= this.appStylingInfo.UIRole;

			AppearanceData sourceData = new AppearanceData();
            AppearanceBase appearanceBase = null;
			UltraNavigationBarPreviousLocationsSettings navPreviousLocationSettings = this.navigationBar.HasPreviousLocationsSettings 
				? this.navigationBar.PreviousLocationsSettings : null;

			// Resolve appearance <before>
			//
			if (appStylingBefore)
			{
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
			}

			if (useControlInfo)
			{
				// Apply the color scheme's settings from control. 
				if (null != navPreviousLocationSettings && navPreviousLocationSettings.HasDropDownListAppearance)
				{
					appearanceBase = navPreviousLocationSettings.DropDownListAppearance;
				}

				if (null != appearanceBase)
				{
					appearanceBase.MergeData(ref appData, ref requestedProps);
				}
			}

			// Resolve appearance <after>
			//
			if (appStylingAfter)
			{
				ApplicationStylingUtilities.ResolveAppearance(uiRole, roleState, ref appData, ref requestedProps);
			}

			sourceData.BackColor		 = SystemColors.Window;
			sourceData.ForeColor		 = SystemColors.WindowText;


			// We only need to check to see if the values have been applied. We have to apply
			// the values due to the hottracking logic that is implemented within
			// the Appearance Manager.
			//
			AppearanceData.Merge(ref appData, ref sourceData, ref requestedProps);
		}
		#endregion //ResolvePreviousLocationsDropDownListAppearance	
	
		#region AppearanceFromPhase
		// Builds the appearance from the specified phase
		//
		internal static AppearanceBase AppearanceFromPhase(UltraNavigationBarLocation location, AppearanceResolutionPhase phase)
		{
			// Returns the location's own appearance for Active, Selected, HotTracked, Pressed or
			// Normal. It returns null when the location is null, has no settings or lacks that
			// appearance, and for any other phase.
			if (null == location ||
				false == location.HasSettings)
			{
				return null;
			}

			UltraNavigationBarLocationSettings settings = location.Settings;
			if (null == settings)
				return null;

			AppearanceBase appearanceBase = null;
			switch (phase)
			{
				case AppearanceResolutionPhase.Active:
					appearanceBase = settings.HasActiveAppearance ? settings.ActiveAppearance : null;
					break;
				case AppearanceResolutionPhase.Selected:
					appearanceBase = settings.HasSelectedAppearance ? settings.SelectedAppearance : null;
					break;
				case AppearanceResolutionPhase.HotTracked:
					appearanceBase = settings.HasHotTrackAppearance ? settings.HotTrackAppearance : null;
					break;
				case AppearanceResolutionPhase.Pressed:
					appearanceBase = settings.HasPressedAppearance ? settings.PressedAppearance : null;
					break;
				case AppearanceResolutionPhase.Normal:
					appearanceBase = settings.HasAppearance ? settings.Appearance : null;
					break;
			}
			return appearanceBase;
		}

		/// <summary>
		/// Action-button counterpart: only HotTracked, Pressed and Normal map to an appearance, and
		/// every other phase yields null.
		/// </summary>
		internal static AppearanceBase AppearanceFromPhase(UltraNavigationBarActionButton actionButton, AppearanceResolutionPhase phase)
		{
			if (null == actionButton ||
				false == actionButton.HasSettings)
			{
				return null;
			}

			UltraNavigationBarButtonAppearances settings = actionButton.Settings;
			if (null == settings)
				return null;

			AppearanceBase appearanceBase = null;
			switch (phase)
			{
				case AppearanceResolutionPhase.HotTracked:
					appearanceBase = settings.HasHotTrackAppearance ? settings.HotTrackAppearance : null;
					break;
				case AppearanceResolutionPhase.Pressed:
					appearanceBase = settings.HasPressedAppearance ? settings.PressedAppearance : null;
					break;
				case AppearanceResolutionPhase.Normal:
					appearanceBase = settings.HasAppearance ? settings.Appearance : null;
					break;
			}
			return appearanceBase;
		}
		#endregion //AppearanceFromPhase

		#region VerifyLocationAppearanceForFontSize

		/// <summary>
		/// Raises appearanceData's font size to the largest size this context resolves across its
		/// states. Each state is resolved on fresh data with only FontSize requested, with no
		/// location and no defaults. Hot-tracked, active and normal are always resolved, pressed
		/// only for non-list parts and selected only for list items; Math.Max keeps the starting
		/// size as the floor.
		/// </summary>
		public void VerifyLocationAppearanceForFontSize(ref AppearanceData appearanceData, LocationElementKind context)
		{
			float maxFontSizeInPoints = appearanceData.FontData.SizeInPoints;

			// Any context other than a text button gets the list-item role.
			UltraNavigationBarApplicationStylingRole role = LocationElementKind.TextButton	== context ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton : 
															UltraNavigationBarApplicationStylingRole.NavigationBarLocationListItem;
			this.appStylingInfo.Initialize(role);

			bool isListItem = LocationElementKind.ListItem == context;

			AppearanceData data = new AppearanceData();
			AppearancePropFlags propFlags = AppearancePropFlags.FontSize;
			LocationUIState state = LocationUIState.TextButtonHotTracked;

			this.ResolveLocationAppearancePhase(
				null,										// UltraNavigationBarLocation
				AppearanceResolutionPhase.HotTracked,		// phase
				context,									// LocationElementKind
				ref data,
				ref propFlags,
				state,
				false); 

			maxFontSizeInPoints = Math.Max(data.FontData.SizeInPoints, maxFontSizeInPoints);

			// A second unique state for textbuttons and dropdownbuttons
			// identifies the active state
			//
			state = isListItem ? LocationUIState.ListItemActive : LocationUIState.ButtonActive;

			data = new AppearanceData();
			propFlags = AppearancePropFlags.FontSize;

			this.ResolveLocationAppearancePhase(
				null,								// UltraNavigationBarLocation
				AppearanceResolutionPhase.Active,		// phase
				context,							// LocationElementKind
				ref data,
				ref propFlags,
				state,
				false/*providUltimateDefaults*/);

			maxFontSizeInPoints = Math.Max(data.FontData.SizeInPoints, maxFontSizeInPoints);

			if (!isListItem)
			{
				data = new AppearanceData();
				propFlags = AppearancePropFlags.FontSize;

				this.ResolveLocationAppearancePhase(
					null,									// UltraNavigationBarLocation
					AppearanceResolutionPhase.Pressed,		// phase
					context,								// LocationElementKind
					ref data,
					ref propFlags,
					LocationUIState.Pressed,
					false/*provideUltimateDefaults*/);

				maxFontSizeInPoints = Math.Max(data.FontData.SizeInPoints, maxFontSizeInPoints);
			}

			data = new AppearanceData();
			propFlags = AppearancePropFlags.FontSize;

			this.ResolveLocationAppearancePhase(
				null,									// UltraNavigationBarLocation
				AppearanceResolutionPhase.Normal,		// phase
				context,								// LocationElementKind
				ref data,
				ref propFlags,
				LocationUIState.Normal,
				false/*provideUltimateDefaults*/);

			maxFontSizeInPoints = Math.Max(data.FontData.SizeInPoints, maxFontSizeInPoints);

			if (isListItem)
			{
				data = new AppearanceData();
				propFlags = AppearancePropFlags.FontSize;

				this.ResolveLocationAppearancePhase(
					null,										// UltraNavigationBarLocation
					AppearanceResolutionPhase.Selected,			// phase
					context,									// LocationElementKind
					ref data,
					ref propFlags,
					LocationUIState.Selected,
					false/*provideUltimateDefaults*/);

				maxFontSizeInPoints = Math.Max(data.FontData.SizeInPoints, maxFontSizeInPoints);
			}

			// Written directly without changing requestedProps; ResolveLocationAppearance clears
			// the FontSize flag after this returns.
			appearanceData.FontData.SizeInPoints = maxFontSizeInPoints;
		}
		#endregion //VerifyLocationAppearanceForFontSize

		#region GetLocationDropDownButtonForegroundAppearanceData
		/// <summary>
		/// Resolves a location drop-down button's foreground and falls back to a built-in arrow
		/// bitmap when no source supplies an image; imageName reports which bitmap was used, or
		/// Undefined when an image was resolved.
		/// </summary>
		public AppearanceData GetLocationDropDownButtonForegroundAppearanceData(UltraNavigationBarLocation location, 
		LocationUIState state,
            out ImageName imageName)
		{
			imageName = ImageName.Undefined;
			const UltraNavigationBarApplicationStylingRole appStylingRole = UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton;	
			
			this.appStylingInfo.Initialize(appStylingRole);
			AppearanceData appData = new AppearanceData();
			
			// Always require the forecolor and image from the appearance process
			//
			AppearancePropFlags newPropFlags = (AppearancePropFlags)258;
				
			// Root locations use a chevron when the navigation path is not fully visible.
			//
			bool isRootLocation = null != location && location.IsRootLocation &&
								  false == this.navigationBar.Metrics.NavigationPathFullyVisible;
				 
			bool isPressed = (state     & LocationUIState.Pressed) == LocationUIState.Pressed;
			// In this context the Image flag is hidden from the location and settings appearances
			// during the pressed, hot-track and normal phases.
			this.ResolveLocationAppearance(location, LocationElementKind.DropDownButton, ref appData, ref newPropFlags, state);

			// Get the appearance from the image manager if not specified by the client/color scheme
			//
			if ( !(appData.Image is System.Drawing.Image) )
			{
				// The chevron takes priority over the pressed arrow: a root location whose path is
				// only partly visible gets ChevronDown even when pressed; otherwise a pressed
				// button gets TriangleUp and an unpressed one TriangleDown.
				imageName = 
					true == isRootLocation	? ImageName.ChevronDown :
					true == isPressed		? ImageName.TriangleUp : ImageName.TriangleDown;

				appData.Image = navigationBar.ImageManager.GetBitmap(imageName);
			}

			return appData;
		}
		#endregion //GetLocationDropDownButtonForegroundAppearanceData	

		#region GetPreviousLocationsDropDownButtonForegroundAppearanceData
		/// <summary>
		/// Foreground for the previous-locations button, with the same kind of fallback: the
		/// minimize bitmap in edit mode, otherwise the expanded-area arrow.
		/// </summary>
		public AppearanceData GetPreviousLocationsDropDownButtonForegroundAppearanceData(NavigationBarButtonUIState state, ControlUIState controlState, out ImageName imageName)
		{
			imageName = ImageName.Undefined;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags  newPropFlags = (AppearancePropFlags)258;
				
			bool isEditMode = (controlState & ControlUIState.EditMode) == ControlUIState.EditMode;

			this.ResolvePreviousLocationsDropDownButtonAppearance(ref appData, ref newPropFlags, state, controlState);

			// Get the appearance from the image manager if not specified by the client/color scheme
			//
			if ( false == (appData.Image is System.Drawing.Image) )
			{
				imageName = isEditMode ? ImageName.EditModeMinimizeSelectedExpandedArea : ImageName.ExpandedAreaArrow;
				appData.Image = this.navigationBar.ImageManager.GetBitmap(imageName);
			}

			return appData;
		}
		#endregion //GetPreviousLocationsDropDownButtonForegroundAppearanceData
		
		#region ResolveSelectedLocationImageForAppStyling

		/// <summary>
		/// Applies the selected-location image-area styling role at most once: the before pass when
		/// it is asked for and styling is ordered before, otherwise the after pass when it is asked
		/// for and styling is ordered after.
		/// </summary>
		public void ResolveSelectedLocationImageForAppStyling(
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			bool before, 
			bool after)
		{
			const UltraNavigationBarApplicationStylingRole appStylingRole = UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea;

			AppStylingInfo backup = this.appStylingInfo;
			this.appStylingInfo.Initialize(appStylingRole);

			if (before && true == this.appStylingInfo.AppStylingBefore)
			{
				ApplicationStylingUtilities.ResolveAppearance(this.appStylingInfo.UIRole, Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref requestedProps);
			}
			else if (after && true == this.appStylingInfo.AppStylingAfter)
			{
				ApplicationStylingUtilities.ResolveAppearance(this.appStylingInfo.UIRole, Infragistics.Win.AppStyling.RoleState.Normal, ref appData, ref requestedProps);
			}

			this.appStylingInfo = backup;
		}

		#endregion //ResolveSelectedLocationImageForAppStyling

		#region AppStylingInfo Class

		/// <summary>
		/// Per-role styling context. Initialize records the role and reads the component role's
		/// resolution order: whether styling applies before control values, whether control values
		/// are used at all, and whether styling applies after.
		/// </summary>
		public class AppStylingInfo
		{
			private UltraNavigationBarRole componentRole;
			private UltraNavigationBarApplicationStylingRole roleID;
			private bool appStylingBefore;
			private bool useControlInfo;
			private bool appStylingAfter;

			/// <summary>
			/// Keeps only the component role; Initialize must run before any flag or UIRole is
			/// read.
			/// </summary>
			public AppStylingInfo(UltraNavigationBarRole componentRole)
			{
				this.componentRole = componentRole;
			}

			public void Initialize(UltraNavigationBarApplicationStylingRole roleID)
			{
				this.roleID = roleID;

				// The resolution order is read again on every Initialize, so a change to it takes
				// effect on the next resolve call.
				ResolutionOrderInfo orderInfo	= this.componentRole.GetResolutionOrderInfo();
				this.appStylingBefore			= orderInfo.UseStyleBefore;
				this.useControlInfo				= orderInfo.UseControlInfo;
				this.appStylingAfter			= orderInfo.UseStyleAfter;
			}

			public bool AppStylingBefore
			{
				get { return this.appStylingBefore; }
			}

			public bool UseControlInfo
			{
				get { return this.useControlInfo; }
			}

			public bool AppStylingAfter
			{
				get { return this.appStylingAfter; }
			}

			public UltraNavigationBarRole ComponentRole
			{
				get { return this.componentRole; }
			}

			public Infragistics.Win.AppStyling.UIRole UIRole
			{
				// Looked up from the component role on every read, using the role id stored by the
				// last Initialize.
				get { return this.componentRole.GetRole(UltraNavigationBarRoleInfo.ToInteger(this.roleID)); }
			}
		}

		#endregion //AppStylingInfo Class

		#region NavigationBarAppearanceManager.AppearanceResolutionPhase

		/// <summary>
		/// Phase values are consecutive from Pressed through Final, and the loops run from First to
		/// Last, so declaration order is precedence order; e.g. Pressed (1) is merged before Normal
		/// (6) and Final (8). A new phase must lie within that range for the loops to visit it.
		/// </summary>
		internal enum AppearanceResolutionPhase
		{
			None	= 0x0,
			First	= 0x1,
			Pressed	= 0x1,
			Selected = Pressed + 1,
			EditMode = Selected + 1,
			HotTracked = EditMode + 1,
			Active = HotTracked + 1,
			Normal = Active + 1,
			Control = Normal + 1,
			Final = Control + 1,
			Last = Final
		}
 
		#endregion //NavigationBarAppearanceManager.AppearanceResolutionPhase
	}
	#endregion NavigationBarAppearanceManager Class

}
