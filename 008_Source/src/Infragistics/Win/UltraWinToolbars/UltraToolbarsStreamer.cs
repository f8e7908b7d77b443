/*
 * Carries a toolbars manager's settings through .NET serialization. To save, a streamer is built
 * around a manager with the internal constructor, and GetObjectData hands the SerializationInfo to
 * that manager's SerializationHelper. To load, the formatter calls the private constructor, which
 * walks the stored entries and copies each recognized one, by name, into an internal field. Fields
 * whose entries are absent keep their initializer or type default. The filled fields are internal,
 * so code in the same assembly reads them once deserialization ends.
 */
#region Using directives

using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Used internally to assist with serialization of data.
	/// </summary>
    [Serializable()]
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	public sealed class UltraToolbarsStreamer : ISerializable
	{
		#region Private Members

		/// <summary>
		/// Set only by the internal constructor. A deserialized instance leaves it null, so
		/// serializing that instance again writes no entries.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;

		// since we have converted all of the serializable info into 
		// this base type, holding onto this object beyond this point
		// will keep it from being garbage collected
		internal Infragistics.Win.AppearanceHolder appearanceHolder;
		/// <summary>
		/// Filled from the "DockAreaAppearance" entry. It stays null when the stream has none.
		/// </summary>
		internal Infragistics.Win.AppearanceHolder dockAreaAppearanceHolder;

		// BR13309
		internal Infragistics.Win.AppearanceHolder dockAreaVerticalAppearanceHolder;

		/// <summary>
		/// Reference-type fields like this one are read with a null fallback, so they stay null
		/// when their entry is missing.
		/// </summary>
		internal Infragistics.Win.AppearancesCollection appearances;

		/// <summary>
		/// Fed by two entry names: the boolean "AlwaysShowFullMenus" and the DefaultableBoolean
		/// "AlwaysShowMenusExpanded".
		/// </summary>
		internal Infragistics.Win.DefaultableBoolean alwaysShowMenusExpanded;

		internal int floatingToolbarFadeDelay;
		/// <summary>
		/// Color.Empty remains the value when no "ImageTransparentColor" entry exists.
		/// </summary>
		internal System.Drawing.Color imageTransparentColor = System.Drawing.Color.Empty;
		internal bool lockToolbars;
		/// <summary>
		/// Field initializers run before the deserialization constructor's body. A stream without
		/// "MdiMergeable" therefore leaves this true.
		/// </summary>
		internal bool mdiMergeable = true;
		internal MenuAnimationStyle menuAnimationStyle;
		internal MenuSettings menuSettings;
		internal MergedToolsCollection mergedTools;
		internal OptionSetsCollection optionSets;
		internal Infragistics.Win.DefaultableBoolean rightAlignedMenus;
		internal bool showFontNamesInFont = true;
		/// <summary>
		/// Kept at 5000 unless a "ShowFullMenusDelay" entry replaces it.
		/// </summary>
		internal int showFullMenusDelay = 5000;
		internal Infragistics.Win.DefaultableBoolean showMenuShadows;
		internal bool showQuickCustomizeButton = true;
		internal bool showShortcutsInToolTips;
		internal bool showToolTips = true;

		internal ToolbarStyle style;
		internal ToolbarsCollection toolbars;
		internal RootToolsCollection tools;
		internal bool useLargeImagesOnMenu;
		internal bool useLargeImagesOnToolbar;

		// NAS 6.3
		internal int horizontalToolbarGrabHandleWidth;
		/// <summary>
		/// Read from "HorizontalToolbarGrabHandleAppearance". The matching width comes from a
		/// separate entry, so either can be present without the other.
		/// </summary>
		internal Infragistics.Win.AppearanceHolder horizontalToolbarGrabHandleAppearanceHolder;
		internal int verticalToolbarGrabHandleHeight;
		internal Infragistics.Win.AppearanceHolder verticalToolbarGrabHandleAppearanceHolder;

		/// <summary>
		/// Read from "ToolbarSettings" with a null fallback.
		/// </summary>
		internal ToolbarSettings toolbarSettings;

		// NAS 6.3
		internal RuntimeCustomizationOptions runtimeCustomizationOptions = RuntimeCustomizationOptions.All;

		// NA 2006 Vol 3 - Using ToolTipDisplayStyle
		internal ToolTipDisplayStyle toolTipDisplayStyle;

		// NA 2006 Vol 3 - FormDisplayStyle
		internal FormDisplayStyle formDisplayStyle;

		// NA 2006 Vol 3 - Ribbon
		internal Ribbon ribbon;

		#region NA 2006 Vol 3 - Transition Area

		// NA 2006 Vol 3 - Transition Area
		internal TransitionAreas transitionAreas;

		// A streamer to serialize the state of the MiniToolbar
		internal MiniToolbar miniToolbar;
		/// <summary>
		/// Read from "NavigationToolbar". Like miniToolbar, its current value (null at that point)
		/// is passed as the fallback.
		/// </summary>
		internal NavigationToolbar navigationToolbar;

		#endregion NA 2006 Vol 3 - Transition Area

		// AutoGenerateKeyTips
		internal bool autoGenerateKeyTips = true;

		// BR17617 Office2003 Compat
		private bool office2007UICompatibility = true;

		#endregion Private Members

		// The Office2007UICompatibility setting read from the stream.
		internal bool Office2007UICompatibility
		{
			// Read-only outside this class. It is true unless the stream carried an
			// "Office2007UICompatibility" entry of false.
			get { return this.office2007UICompatibility; }
		}

		#region Constructor

		/// <summary>
		/// Builds a streamer meant for saving. The manager it holds is the one GetObjectData
		/// delegates to.
		/// </summary>
		internal UltraToolbarsStreamer( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// Deserialization constructor, called by the formatter through ISerializable. It is
		/// private because the formatter can reach it by reflection.
		/// </summary>
		private UltraToolbarsStreamer( SerializationInfo info, StreamingContext context ) 
		{
			// Enumerating entries avoids SerializationInfo.GetValue, which throws when a name is
			// absent. Streams that lack newer entries therefore still load.
			SerializationInfoEnumerator en = info.GetEnumerator( );

			while ( en.MoveNext( ) )
			{
				SerializationEntry se = en.Current;

				// Matching is case-sensitive and has no default branch. Entries with unrecognized
				// names are skipped silently.
				switch ( se.Name )
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(AppearanceHolder), null );
						break;
					case "Appearances":
						this.appearances = (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( AppearancesCollection ), null );
						break;

					case "AlwaysShowFullMenus":
						// Maps the older boolean entry onto the tri-state field. For example,
						// stored true becomes DefaultableBoolean.True, while stored false or the
						// false fallback becomes False.
						this.alwaysShowMenusExpanded = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), false )
							? Infragistics.Win.DefaultableBoolean.True 
							: Infragistics.Win.DefaultableBoolean.False;
						break;

					case "AlwaysShowMenusExpanded":
						// The current field value is the fallback here. If both this entry and
						// "AlwaysShowFullMenus" are present, whichever is enumerated later wins.
						this.alwaysShowMenusExpanded = (Infragistics.Win.DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(Infragistics.Win.DefaultableBoolean), this.alwaysShowMenusExpanded );
						break;

					case "DockAreaAppearance":
						this.dockAreaAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(AppearanceHolder), null );
						break;

						// BR13309
					case "DockAreaVerticalAppearance":
						this.dockAreaVerticalAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( AppearanceHolder ), null );
						break;

					case "FloatingToolbarFadeDelay":
						// Value types pass their current field value as the fallback. The
						// initializer or zero survives when the stored value can't be converted.
						this.floatingToolbarFadeDelay = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(int), this.floatingToolbarFadeDelay );
						break;

						// NA 2006 Vol 3 - FormDisplayStyle
					case "FormDisplayStyle":
						this.formDisplayStyle = (FormDisplayStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( FormDisplayStyle ), this.formDisplayStyle );
						break;

						// NAS 6.3
					case "HorizontalToolbarGrabHandleAppearance":
						this.horizontalToolbarGrabHandleAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( AppearanceHolder ), null );
						break;
					case "HorizontalToolbarGrabHandleWidth":
						this.horizontalToolbarGrabHandleWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( int ), this.horizontalToolbarGrabHandleWidth );
						break;

					case "ImageTransparentColor":
						this.imageTransparentColor = (System.Drawing.Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(System.Drawing.Color), this.imageTransparentColor );
						break;

					case "LockToolbars":
						this.lockToolbars = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.lockToolbars );
						break;

					case "MdiMergeable":
						this.mdiMergeable = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.mdiMergeable );
						break;

					case "MenuAnimationStyle":
						this.menuAnimationStyle = (MenuAnimationStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(MenuAnimationStyle), this.menuAnimationStyle );
						break;

					case "MenuSettings":
						this.menuSettings = (MenuSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(MenuSettings), null );
						break;

					case "MergedTools":
						this.mergedTools = (MergedToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(MergedToolsCollection), null );
						break;

					case "OptionSets":
						this.optionSets = (OptionSetsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( OptionSetsCollection ), null );
						break;

						// NA 2006 Vol 3 - Ribbon
					case "Ribbon":
						this.ribbon = (Ribbon)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( Ribbon ), null );
						break;

					case "RightAlignedMenus":
						this.rightAlignedMenus = (Infragistics.Win.DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(Infragistics.Win.DefaultableBoolean), this.rightAlignedMenus );
						break;

						// NAS 6.3
					case "RuntimeCustomizationOptions":
						// The fallback is the initializer RuntimeCustomizationOptions.All.
						this.runtimeCustomizationOptions = (RuntimeCustomizationOptions)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( RuntimeCustomizationOptions ), this.runtimeCustomizationOptions );
						break;

					case "ShowFontNamesInFont":
						this.showFontNamesInFont = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.showFontNamesInFont );
						break;

					case "ShowFullMenusDelay":
						this.showFullMenusDelay = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(int), this.showFullMenusDelay );
						break;

					case "ShowMenuShadows":
						this.showMenuShadows = (Infragistics.Win.DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(Infragistics.Win.DefaultableBoolean), this.showMenuShadows );
						break;

					case "ShowQuickCustomizeButton":
						this.showQuickCustomizeButton = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( bool ), this.showQuickCustomizeButton );
						break;

					case "ShowShortcutsInToolTips":
						this.showShortcutsInToolTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.showShortcutsInToolTips );
						break;

					case "ShowToolTips":
						this.showToolTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.showToolTips );
						break;

					case "Style":
						this.style = (ToolbarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(ToolbarStyle), this.style );
						break;

					case "Toolbars":
						this.toolbars = (ToolbarsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(ToolbarsCollection), null );
						break;

						// NAS 6.3
					case "ToolbarSettings":
						this.toolbarSettings = (ToolbarSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( ToolbarSettings ), null );
						break;

					case "Tools":
						this.tools = (RootToolsCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(RootToolsCollection), null );
						break;

					case "UseLargeImagesOnMenu":
						this.useLargeImagesOnMenu = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.useLargeImagesOnMenu );
						break;

					case "UseLargeImagesOnToolbar":
						this.useLargeImagesOnToolbar = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.useLargeImagesOnToolbar );
						break;

						// NAS 6.3
					case "VerticalToolbarGrabHandleAppearance":
						this.verticalToolbarGrabHandleAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( AppearanceHolder ), null );
						break;
					case "VerticalToolbarGrabHandleHeight":
						this.verticalToolbarGrabHandleHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( int ), this.verticalToolbarGrabHandleHeight );
						break;


						// NA 2006 Vol 3 - Using ToolTipDisplayStyle
					case "ToolTipDisplayStyle":
						this.toolTipDisplayStyle = (ToolTipDisplayStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(ToolTipDisplayStyle), this.toolTipDisplayStyle );
						break;

						#region NA 2006 Vol 3 - Transition Area

						// NA 2006 Vol 3 - Transition Area
					case "TransitionAreas":
						// Unlike most reference-type fields, this one passes its current value
						// rather than a literal null. Nothing has assigned it yet, so that value
						// is null as well.
						this.transitionAreas = (TransitionAreas)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(TransitionAreas), this.transitionAreas );
						break;
					case "AutoGenerateKeyTips":
						this.autoGenerateKeyTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.autoGenerateKeyTips );
						break;
						#endregion //NA 2006 Vol 3 - Transition Area

						#region Office2007UICompatibility
					case "Office2007UICompatibility":
						// This is the only value exposed through a property rather than an
						// internal field.
						this.office2007UICompatibility = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(bool), this.office2007UICompatibility );
						break;
						#endregion Office2007UICompatibility 

					case "MiniToolbar":
						this.miniToolbar = (MiniToolbar)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(MiniToolbar), this.miniToolbar );
						break;
					case "NavigationToolbar":
						this.navigationToolbar = (NavigationToolbar)Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(NavigationToolbar), this.navigationToolbar );
						break;
				}
			}
		}
		#endregion Constructor

		#region ISerializable Members

		/// <summary>
		/// A link demand checks only the immediate caller, which must hold SerializationFormatter
		/// permission before GetObjectData is linked.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// A streamer created by deserialization has no manager, so it returns here and info
			// stays empty.
			if (null == toolbarsManager)
				return;
				
			// The manager writes the entries itself. A value survives a round trip only if the
			// manager writes it under one of the names the constructor matches.
			toolbarsManager.SerializationHelper( info, context );
		}
		#endregion ISerializable Members
	}
}
