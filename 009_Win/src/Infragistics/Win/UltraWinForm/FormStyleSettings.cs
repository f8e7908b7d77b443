using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Microsoft.Win32;
using UIElementDrawParams = Infragistics.Win.UIElementDrawParams;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Provides information about form display properties.
	/// </summary>
	/// <seealso cref="UltraFormManager.FormStyleSettings"/>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FormStyleSettings : SubObjectBaseWithAppearanceManager, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		#region AccessibleObject Related

		#region UltraFormAccessibleObjectContext enum

		/// <summary>
		/// Identifies the kind of accessible object that is created for the form caption.
		/// </summary>
		public enum UltraFormAccessibleObjectContext
		{
			/// <summary>
			/// The form caption area.
			/// </summary>
			CaptionArea = 0,

			/// <summary>
			/// A form caption button.
			/// </summary>
			CaptionButton = 1
		}

		#endregion // UltraFormAccessibleObjectContext enum

		#region UltraFormAreaAccessibleObject class

		/// <summary>
		/// Accessible object for the form area.
		/// </summary>
		public class UltraFormAreaAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Vars

			private FormStyleSettings formStyleSettings;

			#endregion // Member Vars

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="UltraFormAreaAccessibleObject"/>.
			/// </summary>
			public UltraFormAreaAccessibleObject( FormStyleSettings formStyleSettings )
			{
				this.formStyleSettings = formStyleSettings;
			}

			#endregion // Constructor

			#region AccessibleObject Overrides

			#region Bounds

			/// <summary>
			/// Returns the location and size of the accessible object relative to the screen.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.formStyleSettings.UIElement;

					if ( null == element )
						return Rectangle.Empty;

					return element.Control.RectangleToScreen( element.Rect );
				}
			}

			#endregion // Bounds	
	
			#region Description

			/// <summary>
			/// Gets the description string of an accessible object.
			/// </summary>
			public override string Description
			{
				get
				{
					return this.formStyleSettings.AccessibleDescription;
				}
			}

			#endregion // Description	
            
			#region GetChild

			/// <summary>
			/// Retrieves a new AccessibleObject for a child of this object at a specific index.
			/// </summary>
			/// <param name="index">The index of the child from which to retrieve the AccessibleObject.</param>
			/// <returns>A new AccessibleObject for the specified child.</returns>
			public override AccessibleObject GetChild( int index )
			{
				UltraformAccessibleChildItem ribbonAccessibleChildItem = (UltraformAccessibleChildItem)index;

				switch ( ribbonAccessibleChildItem )
				{
					case UltraformAccessibleChildItem.FormCaptionArea:
						return this.formStyleSettings.UltraFormCaptionAreaAccessibilityObject;

					case UltraformAccessibleChildItem.MinimizeButton:
						return this.formStyleSettings.UltraFormCaptionMinimizeButtonAccessibilityObject;

					case UltraformAccessibleChildItem.MaximizeButton:
						return this.formStyleSettings.UltraFormCaptionMaximizeButtonAccessibilityObject;

					case UltraformAccessibleChildItem.CloseButton:
						return this.formStyleSettings.UltraFormCaptionCloseButtonAccessibilityObject;

					default:
						return null;
				}
			}

			#endregion // GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				return 10;
			}

			#endregion // GetChildCount

			#region GetMarshallingControl

			/// <summary>
			/// Returns the control used to marshall method calls when a method is called on an AccessibleObject.
			/// </summary>
			/// <returns>The marshalling control.</returns>
			protected override Control GetMarshallingControl()
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;

				if ( null == formManager )
					return null;

				return formManager.Form;
			}

			#endregion // GetMarshallingControl

			#region Name

			/// <summary>
			/// Gets or sets the name of an accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					return SR.GetString( "AccessibleName_UltraFormArea" );
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>The accessible object navigated to; null, if there is no accessible object in the specified direction.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.FirstChild:
						return this.GetChild( 0 );

					case AccessibleNavigation.LastChild:
					{
						int lastChildIndex = this.GetChildCount() - 2;
						return this.GetChild( lastChildIndex );
					}
				}

				return null;
			}

			#endregion // Navigate

			#region Parent

			/// <summary>
			/// Returns the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					Control container = this.formStyleSettings.CaptionContainer;

					if ( null == container )
						return null;

					return container.AccessibilityObject;
				}
			}

			#endregion // Parent

			#region Role

			/// <summary>
			/// Returns the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PropertyPage;
				}
			}

			#endregion // Role

			#region State

			/// <summary>
			/// Returns the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					state |= AccessibleStates.Invisible;

					return state;
				}
			}

			#endregion // State

			#endregion // AccessibleObject Overrides	
    
			#region Properties

			#region FormStyleSettings

			/// <summary>
			/// Returns the <see cref="FormStyleSettings"/> this accessible object belongs to.
			/// </summary>
			public FormStyleSettings FormStyleSettings
			{
				get
				{
					return this.formStyleSettings;
				}
			}

			#endregion // FormStyleSettings	
    
			#endregion // Properties
		}
   
		#endregion // UltraFormAreaAccessibleObject class

		#region UltraFormCaptionAreaAccessibleObject class

		/// <summary>
		/// Accessible object for the form caption area.
		/// </summary>
		public class UltraFormCaptionAreaAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Vars

			private FormStyleSettings formStyleSettings;

			#endregion // Member Vars

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="UltraFormCaptionAreaAccessibleObject"/>.
			/// </summary>
			public UltraFormCaptionAreaAccessibleObject( FormStyleSettings formStyleSettings )
			{
				this.formStyleSettings = formStyleSettings;
			}

			#endregion // Constructor

			#region AccessibleObject Overrides

			#region Bounds

			/// <summary>
			/// Returns the location and size of the accessible object relative to the screen.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					Control container = formStyleSettings.CaptionContainer;

					if ( null == container )
						return Rectangle.Empty;

					rect = container.RectangleToScreen( rect );
				
					return rect;
				}
			}

			#endregion // Bounds	

			#region GetMarshallingControl

			/// <summary>
			/// Returns the control used to marshall method calls when a method is called 
			/// on an AccessibleObject.
			/// </summary>
			/// <returns>The marshalling control.</returns>
			protected override Control GetMarshallingControl()
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;

				if ( null == formManager )
					return null;

				return formManager.Form;
			}

			#endregion // GetMarshallingControl

			#region Name

			/// <summary>
			/// Gets or sets the name of an accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					return SR.GetString( "AccessibleName_UltraFormCaptionArea" );
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion // Name

			#region Parent

			/// <summary>
			/// Returns the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.formStyleSettings.AccessibilityObject;
				}
			}

			#endregion // Parent

			#region Role

			/// <summary>
			/// Returns the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.TitleBar;
				}
			}

			#endregion // Role

			#region State

			/// <summary>
			/// Returns the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
				
					if ( null == this.UltraFormCaptionAreaUIElement )
						state |= AccessibleStates.Invisible;

					return state;
				}
			}

			#endregion // State
        
			#region Value

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			public override string Value
			{
				get
				{
					string value = base.Value;

					if ( null != value && value.Length > 0 )
						return value;

					Form form = this.formStyleSettings.FormManager.Form;

					// Check for null.
					// 
					if ( null == form )
						return value;

					return form.Text;
				}
				set
				{
					base.Value = value;
				}
			}

			#endregion // Value	

			#endregion // AccessibleObject Overrides	

			#region Properties

			#region UltraFormCaptionAreaUIElement

			private UltraFormCaptionAreaUIElement UltraFormCaptionAreaUIElement
			{
				get
				{
					return this.formStyleSettings.GetUltraFormCaptionAreaUIElement( typeof( UltraFormCaptionAreaUIElement ) ) as UltraFormCaptionAreaUIElement;
				}
			}

			#endregion // UltraFormCaptionAreaUIElement	
    
			#endregion // Properties
		}

		#endregion // UltraFormCaptionAreaAccessibleObject class

		#region UltraFormCaptionButtonAccessibleObject class

		/// <summary>
		/// Accessible object for a form caption button.
		/// </summary>
		public class UltraFormCaptionButtonAccessibleObject : AccessibleObjectWrapper
		{
			#region Member Vars

			private FormStyleSettings formStyleSettings;
			private int buttonType;

			#endregion // Member Vars

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="UltraFormCaptionButtonAccessibleObject"/>.
			/// </summary>
			public UltraFormCaptionButtonAccessibleObject( FormStyleSettings formStyleSettings, int buttonType )
			{
				this.formStyleSettings = formStyleSettings;
				this.buttonType = buttonType;
			}

			#endregion // Constructor

			#region AccessibleObject Overrides

			#region Bounds

			/// <summary>
			/// Returns the location and size of the accessible object relative to the screen.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle rect = Rectangle.Empty;

					UltraFormCaptionButtonUIElement buttonUIElement = this.UltraFormCaptionButtonUIElement;
				
					if ( null != buttonUIElement )
						rect = buttonUIElement.Rect;

					Control container = formStyleSettings.CaptionContainer;

					if ( null == container )
						return Rectangle.Empty;

					rect = container.RectangleToScreen( rect );
				
					return rect;
				}
			}

			#endregion // Bounds	
    
			#region DefaultAction

			/// <summary>
			/// Gets the default action of an accessible object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return SR.GetString( "DefaultAction_UltraFormCaptionButton" );
				}
			}

			#endregion // DefaultAction	

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action associated with this accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.formStyleSettings.OnFormCaptionButtonClicked( this.ButtonId );
			}

			#endregion // DoDefaultAction	
    
			#region GetMarshallingControl

			/// <summary>
			/// Returns the control used to marshall method calls when a method is called on an AccessibleObject.
			/// </summary>
			/// <returns>The marshalling control.</returns>
			protected override Control GetMarshallingControl()
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;

				if ( null == formManager )
					return null;

				return formManager.Form;
			}

			#endregion // GetMarshallingControl	
    
			#region Name

			/// <summary>
			/// Gets or sets the name of an accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					if ( null != name && name.Length > 0 )
						return name;

					switch ( this.ButtonId )
					{
						case SystemButtonId.Close:
							name = SR.GetString( "AccessibleName_UltraFormCaptionButtonClose" );
							break;

						case SystemButtonId.Restore:
							switch ( (SystemButtonId)buttonType )
							{
								case SystemButtonId.Maximize:
									name = SR.GetString( "AccessibleName_UltraFormCaptionButtonRestoreDown" );
									break;
								case SystemButtonId.Minimize:
									name = SR.GetString( "AccessibleName_UltraFormCaptionButtonRestoreUp" );
									break;
							}

							break;

						case SystemButtonId.Minimize:
							name = SR.GetString( "AccessibleName_UltraFormCaptionButtonMinimize" );
							break;

						case SystemButtonId.Maximize:
							name = SR.GetString( "AccessibleName_UltraFormCaptionButtonMaximize" );
							break;

						case SystemButtonId.ContextHelp:
							name = SR.GetString( "AccessibleName_UltraFormCaptionButtonContextHelp" );
							break;
					}
		
					return name;
				}
				set
				{
					base.Name = value;
				}
			}
    
			#endregion // Name	
    
			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns>The accessible object navigated to; null, if there is no accessible object in the specified direction.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						
						switch ( (SystemButtonId)this.buttonType )
						{
							case SystemButtonId.Minimize:
								return this.formStyleSettings.Navigate( UltraformAccessibleChildItem.MinimizeButton, navdir );

							case SystemButtonId.Maximize:
								return this.formStyleSettings.Navigate( UltraformAccessibleChildItem.MaximizeButton, navdir );

							case SystemButtonId.Close:
								return this.formStyleSettings.Navigate( UltraformAccessibleChildItem.CloseButton, navdir );
						}
						
						break;

					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						
						// A caption button has no children.
						return null;
				}

				return null;
			}
    
			#endregion // Navigate	
    
			#region Parent

			/// <summary>
			/// Returns the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.formStyleSettings.AccessibilityObject;
				}
			}

			#endregion // Parent	

			#region Role

			/// <summary>
			/// Returns the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.PushButton;
				}
			}

			#endregion // Role

			#region State

			/// <summary>
			/// Returns the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraFormCaptionButtonUIElement buttonUIElement = this.UltraFormCaptionButtonUIElement;

					if ( null == buttonUIElement )
						state |= AccessibleStates.Invisible;
					else if ( !buttonUIElement.Enabled )
						state |= AccessibleStates.Unavailable;
					
					return state;
				}
			}

			#endregion // State
        
			#endregion // AccessibleObject Overrides	
    
			#region Properties

			#region ButtonId

			internal SystemButtonId ButtonId
			{
				get
				{
					// Map the minimize & maximize buttons to the restore button depending on the window state.
					// 
					switch ( (SystemButtonId)this.buttonType )
					{
						case SystemButtonId.Minimize:
							{
								bool restoring = this.FormWindowState == FormWindowState.Minimized;
								return restoring ? SystemButtonId.Restore : SystemButtonId.Minimize;
							}
						case SystemButtonId.Maximize:
							{
								bool restoring = this.FormWindowState == FormWindowState.Maximized;
								return restoring ? SystemButtonId.Restore : SystemButtonId.Maximize;
							}
						case SystemButtonId.Close:
							return SystemButtonId.Close;
						case SystemButtonId.ContextHelp:
							return SystemButtonId.ContextHelp;
					}
					
					return 0;
				}
			}

			#endregion // ButtonId	
    
			#region FormManager

			private UltraFormManager FormManager
			{
				get
				{
					return this.formStyleSettings.FormManager;
				}
			}

			#endregion // FormManager	
    
			#region Form

			private System.Windows.Forms.Form Form
			{
				get
				{
					UltraFormManager formManager = this.FormManager;

					if ( null == formManager )
						return null;

					return formManager.Form;
				}
			}

			#endregion // Form
    
			#region FormWindowState

			private System.Windows.Forms.FormWindowState FormWindowState
			{
				get
				{
					Form form = this.Form;

					if ( null == form )
						return System.Windows.Forms.FormWindowState.Normal;

					return form.WindowState;
				}
			}

			#endregion // FormWindowState	
    
			#region UltraFormCaptionButtonUIElement

			private UltraFormCaptionButtonUIElement UltraFormCaptionButtonUIElement
			{
				get
				{
					return this.formStyleSettings.GetUltraFormCaptionAreaUIElement( typeof( UltraFormCaptionButtonUIElement ), this.ButtonId ) as UltraFormCaptionButtonUIElement;
				}
			}

			#endregion // UltraFormCaptionButtonUIElement	
    
			#endregion // Properties		
		}

		#endregion // UltraFormCaptionButtonAccessibleObject class	
    
		#endregion // AccessibleObject Related
        
		#region Nested Enums

		/// <summary>
		/// Flags indicating which metrics have been dirtied.
		/// </summary>
		[Flags]
		internal enum UltraFormMetricsFlags
		{
			AppStyling								= 0x00000001,
			StyleChanged							= 0x02000002,
			ImageSize								= 0x00000004,
			ToolbarManagerAppearanceFont			= 0x00000008,
			RibbonGroupToolAppearanceFont			= 0x00000010,
			ApplicationMenuVisibility				= 0x00000020,
			ApplicationMenuButtonSize				= 0x00000040,
			TabFontChanged							= 0x00000080,
			GroupBorderStyle						= 0x02000103,
			TabStyleChanged							= 0x02000302,
			GroupCaptionAppearance					= 0x00000400,
			CaptionContainerResized					= 0x00000800,
			UltraFormMinimizedChanged				= 0x00001000,
			UltraFormCaptionChanged					= 0x00102000,
			QatLocationChanged						= 0x00004000,
			QatSizeChanged							= 0x0228080E,
			Form									= 0x00100000,
			UserPreferenceChanged					= 0x00200000,
			MdiChildMaximizedState					= 0x00400000,
			ContextualTabGroupVisibility			= 0x00800000,
			TabVisibility							= 0x01000000,
			RibbonVisibility						= 0x02000000,
			AllMetrics								= -1,
			TabStyle								= 0x02000002,
			MinTabWidth								= 0x02000002,
			DefaultGroupCaptionSize					= 0x0220040F,
			TabItemAreaHeight						= 0x00000084,
			DialogBoxLauncherStyle					= 0x02000002,
			DialogBoxLauncherSize					= 0x02000002,
			CaptionAreaHeight						= 0x02F868EE,
			GroupToolAreaHeight						= 0x0020001C,
			MaxAvailableTabAreaSize					= 0x01601820,
			TabAreaHeight							= 0x0320179F,
			RibbonHeight							= 0x02F86FFF,
			TabPageBorderStyle						= 0x02000302,
			TabItemAreaHorizontalInset				= 0x02000302,
			TabPageVerticalOverlap					= 0x02000302,
			TabPageHeight							= 0x0220071F,
			FormCaptionButtonStyle					= 0x02000002,
			DefaultGroupCaptionHeightWithBorders	= 0x0220050F,
			CollapsedRibbonGroupButtonStyle			= 0x02000002,
			QatBottomAreaBorderStyle				= 0x02000002,
			QatBottomAreaHeight						= 0x0228480E,
			QatBottomAreaWidthAvailable				= 0x02000802,
			QatTopAreaWidthAvailable				= 0x02B8082E,
			ContextualTabGroupCaptionVisibility		= 0x01601820,
			QatCustomizeToolWidth					= 0x02000002,
			MinimumTabItemExtent					= 0x03000002,
			AutoCollapseState						= 0x00000800,
			TabItemToolbarAvailableWidth			= 0x010008E0,
		}

		#endregion // Nested Enums

		#region Constants

		private const string DefaultCaption = null;

		// Indexes of the appearances maintained by the appearance manager. They correspond to the
		// order of the ids returned by AppearanceManagerPropIds.
		private const int CaptionAreaActiveAppearanceIndex = 0;
		private const int CaptionAreaAppearanceIndex = 1;
		private const int FormBorderAppearanceIndex = 2;
		private const int MaximizedMdiChildFormCaptionAreaAppearanceIndex = 3;

		private const int WM_SYSCOMMAND = 0x0112;
		private const uint MenuStateGrayedOrDisabled = 0x0003;

		#endregion // Constants

		#region Member Vars

		private string caption;
		private string captionInactive;
		private string accessibleDescription;
		private AccessibleObject accessibleObject;

		private AccessibleObject ultraFormCaptionAreaAccessibilityObject;
		private AccessibleObject ultraFormCaptionMinimizeButtonAccessibilityObject;
		private AccessibleObject ultraFormCaptionMaximizeButtonAccessibilityObject;
		private AccessibleObject ultraFormCaptionCloseButtonAccessibilityObject;
		private UltraWinToolbars.FormDisplayStyle formDisplayStyle;
		private UltraFormStyle style;
		private UltraFormStyle cachedResolvedStyle;
		private bool isGlassSupported;

		/// <summary>
		/// The holder array of CaptionButtonsAppearances instances.
		/// </summary>
		private CaptionButtonsAppearances[] captionButtonsAppearancesHolder;

		private UltraFormMetrics metrics;

		// Reference to the UltraFormManager for which this UltraFormStyleSettings instance was created.
		private UltraFormManager formManager;

		/// <summary>
		/// The holder array of CaptionButtonsAppearances instances with the default button appearances.
		/// </summary>
		private static readonly int DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX = 0;

		/// <summary>
		/// The holder array of CaptionButtonsAppearances instances with the regular button appearances.
		/// </summary>
		private static readonly int STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX = 1;

		/// <summary>
		/// The holder array of CaptionButtonsAppearances instances with the maximized mdi child form button appearances.
		/// </summary>
		private static readonly int MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX = 2;

		/// <summary>
		/// The number of properties of CaptionButtonsAppearances type that we maintaint on FormStyleSettings.
		/// </summary>
		private static readonly int CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT = 3;

		// Added support for refreshing the docked area size when caption area size changes.
		//
		private bool refreshingDockAreaSize = false;

		private string lastFormText;

		private int lastCaptionContainerExtent = -1;

		#endregion // Member Vars

		#region Constructor
		
		internal FormStyleSettings( UltraFormManager formManager )
			: base( formManager.Appearances )
		{
			this.formManager = formManager;
		}

		#endregion // Constructor

		#region Deseriaization Constructor

		/// <summary>
		/// Initializes a new <see cref="FormStyleSettings"/>
		/// </summary>
		/// <param name="info">A <b>SerializationInfo</b> object containing the information required to serialize the <b>FormStyleSettings</b>.</param>
		/// <param name="context">A <b>StreamingContext</b> object containing the source and destination of the serialized stream associated with the <b>FormStyleSettings</b>.</param>
		/// <exception cref="ArgumentNullException"> The info parameter is a null reference (Nothing in Visual Basic).</exception>		 
		protected FormStyleSettings( SerializationInfo info, StreamingContext context )
			:
			base( info, context )
		{
			this.lastCaptionContainerExtent = -1;

			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;

					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;

					case "CaptionInactive":
						this.captionInactive = (string)Utils.DeserializeProperty( entry, typeof( string ), this.captionInactive );
						break;

					case "FormDisplayStyle":
						this.formDisplayStyle = (UltraWinToolbars.FormDisplayStyle)Utils.DeserializeProperty( entry, typeof( UltraWinToolbars.FormDisplayStyle ), this.formDisplayStyle );
						break;

					case "IsGlassSupported":
						this.isGlassSupported = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isGlassSupported );
						break;

					case "Style":
						this.style = (UltraFormStyle)Utils.DeserializeProperty( entry, typeof( UltraFormStyle ), this.style );
						break;

					case "DefaultCaptionButtonsAppearances":
						this.CreateCaptionButtonsAppearancesHolderArray( CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT );
						this.captionButtonsAppearancesHolder[ DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX ] = (CaptionButtonsAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonsAppearances ), null );
						break;

					case "CaptionButtonsAppearances":
						this.CreateCaptionButtonsAppearancesHolderArray( CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT );
						this.captionButtonsAppearancesHolder[ STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX ] = (CaptionButtonsAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonsAppearances ), null );
						break;

					case "MaximizedMdiChildFormCaptionButtonsAppearances":
						this.CreateCaptionButtonsAppearancesHolderArray( CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT );
						this.captionButtonsAppearancesHolder[ MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX ] = (CaptionButtonsAppearances)Utils.DeserializeProperty( entry, typeof( CaptionButtonsAppearances ), null );
						break;
				}
			}
		}

		#endregion // Deseriaization Constructor
		
		#region Base Class Overrides

		#region AccessibleDescription
		/// <summary>
		/// Returns/sets the description that will be provided to accessibility aids such as screen readers for visually impaired users.  
		/// </summary>
		[ LocalizedCategory("LC_Accessibility")]
		[ LocalizedDescription("LD_FormStyleSettings_P_AccessibleDescription")]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription; }
			set
			{
				if( value != this.accessibleDescription )
				{
					this.accessibleDescription = value;
					NotifyPropChange( UltraFormManagerPropertyIds.AccessibleDescription );
				}
			}
		}

		/// <summary>
		/// Returns true if AccessibleDescription should be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAccessibleDescription( )
		{	
			return null != this.accessibleDescription && this.accessibleDescription.Length > 0;
		}

		/// <summary>
		/// Resets AccessibleDescription to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription( )
		{
			this.AccessibleDescription = null;
		}

		#endregion // AccessibleDescription	

		#region AccessibilityObject

		/// <summary>
		/// Returns the accessible object that represents the form area.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibleObject )
				{
					if ( null != this.FormManager )
						return this.FormManager.CreateAccessibilityInstance(this);
					else
						this.accessibleObject = ( new FormStyleSettings.UltraFormAreaAccessibleObject( this ) ).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}

		#endregion // AccessibilityObject

		#region Caption

		/// <summary>
		/// The caption that is displayed in the form caption area.
		/// </summary>
		[LocalizedDescription("LD_FormStyleSettings_P_Caption")]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( DefaultCaption ) ]
		[ Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				if ( value != this.caption )
				{
					this.caption = value;

					// Since the caption area adjusts the width of it's caption to contract the content up until
					// minimum caption area width, we need to dirty the UltraFormCaptionChanged metrics flag as
					// well as the CaptionAreaHeight flag.
					// 
					this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged );

					this.NotifyPropChange( FormStyleSettingsPropertyIds.Caption );
				}
			}
		}

		/// <summary>
		/// The caption that is displayed in the form caption area when the form is not the active window.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ DefaultValue( DefaultCaption ) ]
		[ LocalizedDescription("LD_FormStyleSettings_P_CaptionInactive") ]
		[ Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string CaptionInactive
		{
			get
			{
				return this.captionInactive;
			}
			set
			{
				if ( value != this.captionInactive )
				{
					this.captionInactive = value;
					
					// Since the caption area adjusts the width of it's caption to contract the content up until
					// minimum caption area width, we need to dirty the UltraFormCaptionChanged metrics flag as
					// well as the CaptionAreaHeight flag.
					// 
					this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged );

					this.NotifyPropChange( FormStyleSettingsPropertyIds.CaptionInactive );
				}
			}
		}

		/// <summary>
		/// Resolved active caption.
		/// </summary>
		internal string CaptionActiveResolved
		{
			get
			{
				string caption = this.caption;

				if ( null == caption )
					caption = this.captionInactive;

				if ( null == caption )
					caption = this.FormCaption;

				return caption;
			}
		}

		/// <summary>
		/// Resolved inactive caption.
		/// </summary>
		internal string CaptionInactiveResolved
		{
			get
			{
				string caption = this.captionInactive;

				if ( null == caption )
					caption = this.caption;

				if ( null == caption )
					caption = this.FormCaption;

				return caption;
			}
		}

		/// <summary>
		/// The text of this.formManager.Form.
		/// </summary>
		internal string FormCaption
		{
			get
			{
				string formText = string.Empty;

				if ( null != this.formManager && null != this.formManager.Form )
				{
					Form form = this.formManager.Form;

					if ( this.formManager.IsDesignMode && null != form && UltraWinToolbars.FormDisplayStyle.Standard != this.FormDisplayStyle )
					{
						// Use TypeDescriptor instead of reflection because TypeDescriptor will call user's
						// GetProperties implementation on the Form if it implements ICustomTypeDescriptor.
						// 
						PropertyDescriptor textProp = TypeDescriptor.GetProperties( this.formManager.Form )[ "Text" ];
						if ( null != textProp )
							formText = textProp.GetValue( this.formManager.Form ) as string;
					}
					else if ( this.formManager.IsFormRounded && null != form )
					{
						// We don't allow drawing of captions in maximized MDI child forms in 2007 style. In such
						// cases, we only draw the buttons. So in such cases an empty string is returned for the
						// Form caption.
						// 
						if ( !form.IsMdiChild || form.WindowState != FormWindowState.Maximized )
							formText = this.formManager.Form.Text;
					}
				}

				this.lastFormText = formText;
				return formText;
			}
		}

		/// <summary>
		/// The parsed caption to display based on whether the caption is drawn as active.
		/// </summary>
		internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue CurrentCaptionValue
		{
			get
			{
				if ( ! this.DrawCaptionAsActive )
					return this.Metrics.ParsedUltraFormCaptionInactive;

				return this.Metrics.ParsedUltraFormCaption;
			}
		}

		#endregion // Caption

		#region CaptionAreaAppearance

		/// <summary>
		/// Appearance object which determines the appearance of the form caption region.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the UltraFormManager is in Office 2007 mode, this appearance is used to control the appearance of form captions.</p>
		/// <p class="note"><b>Note:</b> If the <see cref="UltraFormAppearance.FontData"/> of <see cref="CaptionAreaAppearance"/> is not set explicitly, the font used for drawing fonts is obtained from the Windows captionFont setting. The height of the form caption scales based on the height of this font. So you should make sure to set the style 'SemiBold' for the font.</p>
		/// </remarks>
		[ LocalizedDescription("LD_FormStyleSettings_P_CaptionAreaAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase CaptionAreaAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( CaptionAreaAppearanceIndex );
			}
			set
			{
				this.AppearanceManager.SetAppearance( CaptionAreaAppearanceIndex, value );
			}
		}

		/// <summary>
		/// Returns true if the 'CaptionAreaAppearance' property has been modified from it's default value.
		/// Usually used by a property persistence mechanism to determine if the value should be serialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCaptionAreaAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( CaptionAreaAppearanceIndex );
			}
		}

		/// <summary>
		/// Called during serialization.
		/// </summary>
		/// <returns>bool - True if object has been marked dirty.</returns>       
		protected internal bool ShouldSerializeCaptionAreaAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( CaptionAreaAppearanceIndex );
		}
		
		/// <summary>
		/// Returns the CaptionAreaAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionAreaAppearance()
		{
			this.AppearanceManager.ResetAppearance( CaptionAreaAppearanceIndex );
		}

		#endregion // CaptionAreaAppearance

		#region CaptionAreaActiveAppearance

		/// <summary>
		/// Appearance object which determines the appearance of the form caption region when the form is the active window.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the UltraFormManager is in Office 2007 mode, this appearance is used to control the appearance of form captions.</p>
		/// <p class="note"><b>Note:</b> If the <see cref="UltraFormAppearance.FontData"/> of <see cref="CaptionAreaActiveAppearance"/> is not set explicitly, the font used for drawing fonts is obtained from the Windows captionFont setting. The height of the form caption scales based on the height of this font. So you should make sure to set the style 'SemiBold' for the font.</p>
		/// </remarks>
		[ LocalizedDescription("LD_FormStyleSettings_P_CaptionAreaActiveAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase CaptionAreaActiveAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( CaptionAreaActiveAppearanceIndex );
			}
			set
			{
				this.AppearanceManager.SetAppearance( CaptionAreaActiveAppearanceIndex, value );
			}
		}

		/// <summary>
		/// Returns true if the 'CaptionAreaActiveAppearance' property has been modified from it's default value.
		/// Usually used by a property persistence mechanism to determine if the value should be serialized.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasCaptionAreaActiveAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( CaptionAreaActiveAppearanceIndex );
			}
		}

		/// <summary>
		/// Called during serialization.
		/// </summary>
		/// <returns>bool - True if object has been marked dirty.</returns>       
		protected internal bool ShouldSerializeCaptionAreaActiveAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( CaptionAreaActiveAppearanceIndex );
		}
		
		/// <summary>
		/// Returns the CaptionAreaActiveAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionAreaActiveAppearance()
		{
			this.AppearanceManager.ResetAppearance( CaptionAreaActiveAppearanceIndex );
		}

		#endregion // CaptionAreaActiveAppearance

		#region CaptionButtonsAppearances

		/// <summary>
		/// Resolves the appearances for when the form is displayed in Office 2007 mode. Appearance properties for individual buttons are resolved using this object and the DefaultCaptionButtonsAppearances object.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can specify appearance properties for individual caption buttons using this object. If this object does not contain specifc appearances for one of the caption buttons, the button appearances will be resolved using the DefaultCaptionButtonsAppearances object.</p>
		/// </remarks>
		/// <example>
		/// You can use the CaptionButtonsAppearances.CloseButtonAppearances property to specify a custom image for the close button:
		/// <code>
		/// Image img = new Bitmap( @"C:\MyCloseButtonImages\MyButtonImage.png" )
		/// this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.Image = img;
		/// </code>
		/// </example>
		/// <seealso cref="CaptionButtonsAppearances"/>
		/// <seealso cref="DefaultCaptionButtonsAppearances"/>
		/// <seealso cref="MaximizedMdiChildFormCaptionButtonsAppearances"/>
		[ LocalizedDescription("LD_FormStyleSettings_P_CaptionButtonsAppearances") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public CaptionButtonsAppearances CaptionButtonsAppearances
		{
			get
			{
				return this.GetCaptionButtonsAppearances( STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX );
			}
		}

		/// <summary>
		/// Returns true if 'CaptionButtonsAppearances' should be persisted during serialization
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCaptionButtonsAppearances
		{
			get
			{
				int index = STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX;
				return this.GetHasCaptionButtonsAppearances( index );
			}
		}

		/// <summary>
		/// Returns true if CaptionButtonsAppearances should be persisted.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeCaptionButtonsAppearances()
		{
			int index = STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX;
			return this.GetShouldSerializeCaptionButtonsAppearances( index );
		}

		/// <summary>
		/// Resets CaptionButtonsAppearances to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionButtonsAppearances()
		{
			int index = STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX;
			this.ResetCaptionButtonsAppearances( index );
		}
		#endregion // CaptionButtonsAppearances

		#region DefaultCaptionButtonsAppearances

		/// <summary>
		/// Resolves the default appearances for when the form is displayed in Office 2007 mode. This is the default appearance for the caption buttons.
		/// </summary>
		/// <remarks>
		/// <p class="body">The properties for individual caption buttons are resolved using the CaptionButtonsAppearances and the DefaultCaptionButtonsAppearances objects. The appearance properties exposed by the DefaultCaptionButtonsAppearances object are overriden by those specified on the CaptionButtonsAppearances object.</p>
		/// </remarks>
		/// <seealso cref="CaptionButtonsAppearances"/>
		/// <seealso cref="DefaultCaptionButtonsAppearances"/>
		/// <seealso cref="MaximizedMdiChildFormCaptionButtonsAppearances"/>
		[ LocalizedDescription("LD_FormStyleSettings_P_DefaultCaptionButtonsAppearances") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public CaptionButtonsAppearances DefaultCaptionButtonsAppearances
		{
			get
			{
				return this.GetCaptionButtonsAppearances( DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX );
			}
		}

		/// <summary>
		/// Returns true if 'DefaultCaptionButtonsAppearances' should be persisted during serialization
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasDefaultCaptionButtonsAppearances
		{
			get
			{
				int index = DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX;
				return this.GetHasCaptionButtonsAppearances( index );
			}
		}

		/// <summary>
		/// Returns true if DefaultCaptionButtonsAppearances should be persisted.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeDefaultCaptionButtonsAppearances()
		{
			int index = DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX;
			return this.GetShouldSerializeCaptionButtonsAppearances( index );
		}

		/// <summary>
		/// Resets DefaultCaptionButtonsAppearances to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultCaptionButtonsAppearances()
		{
			int index = DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX;
			this.ResetCaptionButtonsAppearances( index );
		}

		#endregion // DefaultCaptionButtonsAppearances

		#region MaximizedMdiChildFormCaptionButtonsAppearances
		
		/// <summary>
		/// Resolves the appearances for when the form is a maximized MDI child, displayed in Office 2007 mode. Appearance properties for individual buttons are resolved using this object and the DefaultCaptionButtonsAppearances object.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can specify appearance properties for individual caption buttons using this object. If this object does not contain specifc appearances for one of the caption buttons, the button appearances will be resolved using the DefaultCaptionButtonsAppearances object.</p>
		/// </remarks>
		/// <seealso cref="CaptionButtonsAppearances"/>
		/// <seealso cref="DefaultCaptionButtonsAppearances"/>
		/// <seealso cref="MaximizedMdiChildFormCaptionButtonsAppearances"/>
		[ LocalizedDescription("LD_FormStyleSettings_P_MaximizedMdiChildFormCaptionButtonsAppearances") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public CaptionButtonsAppearances MaximizedMdiChildFormCaptionButtonsAppearances
		{
			get 
			{
				return this.GetCaptionButtonsAppearances( MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX );
			}
		}

		/// <summary>
		/// Returns true if 'MaximizedMdiChildFormCaptionButtonsAppearances' should be persisted during serialization
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasMaximizedMdiChildFormCaptionButtonsAppearances
		{
			get
			{
				int index = MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX;
				return this.GetHasCaptionButtonsAppearances( index );
			}
		}

		/// <summary>
		/// Returns true if MaximizedMdiChildFormCaptionButtonsAppearances should be persisted.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances()
		{
			int index = MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX;
			return this.GetShouldSerializeCaptionButtonsAppearances( index );
		}

		/// <summary>
		/// Resets MaximizedMdiChildFormCaptionButtonsAppearances to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetMaximizedMdiChildFormCaptionButtonsAppearances()
		{
			int index = MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX;
			this.ResetCaptionButtonsAppearances( index );
		}

		#endregion // MaximizedMdiChildFormCaptionButtonsAppearances

        #region MaximizedMdiChildFormCaptionAreaAppearance

        /// <summary>
        /// Gets or sets the Appearance object which determines the appearance of the form caption region when maximized MDI child form is displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">When the UltraFormManager is in Office 2007 mode, this appearance is used to control the appearance of form captions.</p>
        /// <p class="note"><b>Note:</b> If the <see cref="UltraFormAppearance.FontData"/> of <see cref="MaximizedMdiChildFormCaptionAreaAppearance"/> is not set explicitly, the font used for drawing fonts is obtained from the Windows captionFont setting. The height of the form caption scales based on the height of this font. So you should make sure to set the style 'SemiBold' for the font.</p>
        /// </remarks>
        [LocalizedDescription("LD_FormStyleSettings_P_MaximizedMdiChildFormCaptionAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase MaximizedMdiChildFormCaptionAreaAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance( MaximizedMdiChildFormCaptionAreaAppearanceIndex );
            }
            set
            {
                this.AppearanceManager.SetAppearance( MaximizedMdiChildFormCaptionAreaAppearanceIndex, value );
            }
        }

        /// <summary>
        /// Returns true if the 'MaximizedMdiChildFormCaptionAreaAppearance' property has been modified from it's default value.
        /// Usually used by a property persistence mechanism to determine if the value should be serialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasMaximizedMdiChildFormCaptionAreaAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance( MaximizedMdiChildFormCaptionAreaAppearanceIndex );
            }
        }

        /// <summary>
        /// Returns True if <see cref="MaximizedMdiChildFormCaptionAreaAppearance"/> should be serialized
        /// </summary>
        /// <returns>True if object has been marked dirty.</returns>
        protected internal bool ShouldSerializeMaximizedMdiChildFormCaptionAreaAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance( MaximizedMdiChildFormCaptionAreaAppearanceIndex );
        }

        /// <summary>
        /// Resets MaximizedMdiChildFormCaptionAreaAppearance to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximizedMdiChildFormCaptionAreaAppearance()
        {
            this.AppearanceManager.ResetAppearance( MaximizedMdiChildFormCaptionAreaAppearanceIndex );
        }

        #endregion // MaximizedMdiChildFormCaptionAreaAppearance

		#region FormBorderAppearance

        /// <summary>
        /// Gets or sets the Appearance object which determines the appearance of form border area.
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// When the UltraFormManager is in Office 2007 mode, this appearance is used to draw the border around the form.
		/// </p>
		/// </remarks>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_FormStyleSettings_P_FormBorderAppearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase FormBorderAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( FormBorderAppearanceIndex );
			}
			set
			{
				this.AppearanceManager.SetAppearance( FormBorderAppearanceIndex, value );
			}
		}

		/// <summary>
		/// Returns true if the 'FormBorderAppearance' property has been modified from it's default value.
		/// Usually used by a property persistence mechanism to determine if the value should be serialized.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasFormBorderAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( FormBorderAppearanceIndex );
			}
		}

        /// <summary>
        /// Returns True if <see cref="FormBorderAppearance"/> should be serialized
        /// </summary>
        /// <returns>True if object has been marked dirty.</returns>
		protected internal bool ShouldSerializeFormBorderAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance( FormBorderAppearanceIndex );
		}
		
		/// <summary>
		/// Returns the FormBorderAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormBorderAppearance()
		{
			this.AppearanceManager.ResetAppearance( FormBorderAppearanceIndex );
		}

		#endregion // FormBorderAppearance

		#region FormDisplayStyle

		/// <summary>
		/// Determines how the UltraFormManager will render the border of the form as well as the form's system buttons.
		/// </summary>
		/// <seealso cref="UltraFormManager.Style"/>
		[ LocalizedDescription("LD_UltraFormManager_P_FormDisplayStyle") ]
		[ LocalizedCategory("LC_Appearance")]
		public UltraWinToolbars.FormDisplayStyle FormDisplayStyle
		{
			get 
			{ 
				return this.formDisplayStyle;
			}
			set 
			{ 
				if ( value != this.formDisplayStyle ) 
				{
					if ( !Enum.IsDefined( typeof( UltraWinToolbars.FormDisplayStyle ), value ) )
					{
						throw new InvalidEnumArgumentException( "FormDisplayStyle", (int)value, typeof( UltraWinToolbars.FormDisplayStyle ) );
					}

					// Save the state of whether the glass area support is available or not because
					// we want to know if support for glass area was not available prior to this change
					// and is available after the change. This is needed to recreate the window handle
					// because the window handle with WS_THICKFRAME window style doesn't allow for glass
					// area.
					// 
					bool glassSupportBeforeChange = this.HasGlassArea;

					this.formDisplayStyle = value;

				    this.Metrics.Dirty( UltraFormMetricsFlags.CaptionContainerResized );

					if ( null == this.Caption || null == this.CaptionInactive )
					{
						this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged );
					}

					this.ResetCachedResolvedStyle( );

					this.SynchronizeFormBorderStyle( false );

					// If the glass area support is enabled, then we need to recreate the form handle so the 
					// form's window handle is created without the WS_THICKFRAME window style because this
					// window style doesn't allow for glass area.
					// 
					Form form = this.FormManager.Form;
					if ( null != form && form.IsHandleCreated && ( !glassSupportBeforeChange && this.HasGlassArea ) )
					{
						this.RemoveGlass( form.Handle );
						UltraFormManager.ForceRecreateHandle( form );
					}

					this.NotifyPropChange( FormStyleSettingsPropertyIds.FormDisplayStyle );
				}
			}
		}
		
		/// <summary>
		/// Returns true when Value needs to be persisted (ie. does not contain the Default value).
		/// </summary>
		/// <returns>Returns true when Value needs to be persisted (ie. does not contain the Default value).</returns>
		public bool ShouldSerializeFormDisplayStyle()
		{
			return UltraWinToolbars.FormDisplayStyle.Default != this.formDisplayStyle;
		}
		
		/// <summary>
		/// Resets Value back to its Default value.
		/// </summary>
		public void ResetFormDisplayStyle()
		{
			this.FormDisplayStyle = UltraWinToolbars.FormDisplayStyle.Default;
		}

		#endregion // FormDisplayStyle

        #region FormManager

        /// <summary>
        /// Reference to the UltraFormManager instance with which this instance of FormStyleSettings is associated with.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraFormManager FormManager
        {
            get
            {
                return this.formManager;
            }
        }

        #endregion // FormManager

		#region IsGlassSupported

		/// <summary>
		/// Determines whether form is rendered with or without glass area for end users that have composition (aero) turned on.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_FormStyleSettings_P_IsGlassSupported")]
		public bool IsGlassSupported
		{
			get { return isGlassSupported; }
			set
			{
				if ( this.isGlassSupported != value )
				{
					this.isGlassSupported = value;

					// Synchronize the toolbars form border style because glass area support affects the toolbars 
					// form border style.
					// 
					this.FormManager.SynchronizeToolbarFormBorderStyle( );

					if ( this.HasGlassArea )
					{
						Form form = this.FormManager.Form;

						if ( null != form )
						{
							UltraFormManager.ForceRecreateHandle( form );
						}

						this.FormManager.RefreshGlass( );
					}

					this.NotifyPropChange( FormStyleSettingsPropertyIds.IsGlassSupported );
				}
			}
		}		

		/// <summary>
		/// Returns true when Value needs to be persisted (ie. does not contain the Default value).
		/// </summary>
		/// <returns>Returns true when Value needs to be persisted (ie. does not contain the Default value).</returns>
		public bool ShouldSerializeIsGlassSupported()
		{
			return this.isGlassSupported;
		}

		/// <summary>
		/// Resets Value back to its Default value.
		/// </summary>
		public void ResetIsGlassSupported()
		{
			this.IsGlassSupported = false;
		}

		#endregion // IsGlassSupported

		#region StyleResolved

		/// <summary>
		/// Returns the resolved form style.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraFormStyle StyleResolved
		{
			get
			{
				// The resolved style is lazily initialized. Default means it needs to be resolved.
				if ( this.cachedResolvedStyle == UltraFormStyle.Default )
				{
					object cachedStyle;

					if ( !UltraFormStyleUtils.GetCachedPropertyVal( this.FormManager, UltraFormStyleUtils.CustomProperty.Style, out cachedStyle ) )
					{
						UltraFormStyle defaultVal = UltraFormStyle.OfficeXP;

						// add support for getting parent's settings in an MDI scenario
						if ( this.FormManager.MdiParentManagerInternal != null )
							defaultVal = this.FormManager.MdiParentManagerInternal.StyleResolved;
						else if ( this.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.RoundedSizable
							|| this.FormDisplayStyleResolved == UltraWinToolbars.FormDisplayStyle.RoundedFixed )
							defaultVal = UltraFormStyle.Office2007;

						if ( UltraFormStyle.Office2007 == defaultVal && UltraFormStyle.WindowsVista == this.style )
						{
							// If the Style is set to UltraFormStyle.WindowsVista and defaultVal is Office2007, then resolve the
							// WindowsVista to Office2007 and so the style returned will be Office2007.
							// 
							cachedStyle = UltraFormStyleUtils.CachePropertyValue( this.FormManager, UltraFormStyleUtils.CustomProperty.Style,
								UltraFormStyle.Office2007, UltraFormStyle.Default, defaultVal );
						}
						else
						{
							cachedStyle = UltraFormStyleUtils.CachePropertyValue( this.FormManager, UltraFormStyleUtils.CustomProperty.Style,
								this.style, UltraFormStyle.Default, defaultVal );
						}
					}

					this.cachedResolvedStyle = (UltraFormStyle)cachedStyle;

					// If the Style is WindowsVista but FormDisplayStyle is not Standard, then we
					// should treat the Style as Office2007.
					// 
					if ( this.cachedResolvedStyle == UltraFormStyle.WindowsVista 
						&& UltraWinToolbars.FormDisplayStyle.Standard != this.FormDisplayStyleResolved )
					{
						this.cachedResolvedStyle = UltraFormStyle.Office2007;
					}
				}	
	
				return this.cachedResolvedStyle;
			}
		}

		#endregion // StyleResolved

		#region Style

		/// <summary>
		/// Determines how the form caption area will be rendered or displayed. In both modes the form window and system buttons - close, restore, maximize and minimize buttons - will be rendered using the current XP theme.
		/// </summary>
		/// <seealso cref="UltraFormManager.FormDisplayStyle"/>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_FormstyleSettings_P_Style") ]
		public UltraFormStyle Style
		{
			get 
			{ 
				return this.style;
			}
			set 
			{ 
				if ( value != this.style ) 
				{
					if ( !Enum.IsDefined( typeof( UltraFormStyle ), value ) )
					{
						throw new InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_101" ) );
					}

					this.ResetCachedResolvedStyle( );

					this.style = value;

					this.NotifyPropChange( FormStyleSettingsPropertyIds.Style );

					// Synchronize the toolbar form border style because it also depends on the Style.
					// 
					this.FormManager.SynchronizeToolbarFormBorderStyle( );

					this.SynchronizeFormBorderStyle( false );
				}
			}
		}

		/// <summary>
		/// Returns true when Value needs to be persisted (ie. does not contain the Default value).
		/// </summary>
		/// <returns>Returns true when Value needs to be persisted (ie. does not contain the Default value).</returns>
		protected internal bool ShouldSerializeStyle()
		{
			return UltraFormStyle.Default != this.style;
		}		
	
		/// <summary>
		/// Resets Value back to its Default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = UltraFormStyle.Default;
		}

		#endregion // Style

		#endregion // Base Class Overrides

		#region Private/Internal Methods/Properties

		#region Initializing

		private bool Initializing
		{
			get
			{
				if ( null != this.formManager )
					return this.formManager.Initializing;

				return true;
			}
		}

		#endregion // Initializing

        #region IsOnInactiveMdiChild

        private bool IsOnInactiveMdiChild
        {
            get
            {
				Form form = this.FormManager == null ? null : this.FormManager.Form;

                if ( null != form && form.IsMdiChild && null != form.MdiParent )
                    return form.MdiParent.ActiveMdiChild != form;

                return false;
            }
        }

        #endregion // IsOnInactiveMdiChild

        #region CaptionContainer

        // The caption container will be the caption container dock area.
        //
        internal UltraFormDockArea CaptionContainer
		{
			get
			{
				if ( null == this.formManager )
					return null;

                return this.formManager.GetValidDockArea( DockedPosition.Top );
			}
		}

        #endregion // CaptionContainer

        #region DrawCaptionAsActive

        /// <summary>
        /// Specifies whether the form caption should be drawn as active.
        /// </summary>
        internal bool DrawCaptionAsActive
		{
			get
			{
				return null != this.formManager ? this.formManager.DrawCaptionAsActive : false;
			}
		}

        #endregion // DrawCaptionAsActive

        #region FormDisplayStyleResolved

        internal UltraWinToolbars.FormDisplayStyle FormDisplayStyleResolved
		{
			get
			{
				UltraFormManager formManager = this.FormManager;
				if ( !formManager.CanInitializeRoundedForm
					|| !formManager.Visible 
					|| formManager.IsDisposing || formManager.IsDisposed 
					|| formManager.forceStandardDisplayStyle
					// Don't display forms as rounded if the parent form is not being displayed as rounded.
					// 
					|| !formManager.ShouldCreateDockingAreas 
					|| Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard == this.formDisplayStyle )
					return UltraWinToolbars.FormDisplayStyle.Standard;

				UltraFormManager mdiParentFormManager = formManager.ContainersMdiParentFormManager;

                // By default use the parent form's resolved display style.
				//
				if ( formManager.Visible )
				{
				    return Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Default != this.formDisplayStyle 
						? this.formDisplayStyle : 
				        null != mdiParentFormManager && mdiParentFormManager.Visible ?
				            mdiParentFormManager.FormStyleSettings.FormDisplayStyleResolved : 
					        UltraWinToolbars.FormDisplayStyle.RoundedSizable;
				}

				return UltraWinToolbars.FormDisplayStyle.RoundedSizable;
			}
		}

		#endregion // FormDisplayStyleResolved

		#region HasGlassArea

		internal bool HasGlassArea
		{
			get
			{
				if ( this.IsGlassSupportedResolved 
					// Only if the FormDisplayStyle will be rounded does the form have the glass area.
					// 
					&& FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.FormDisplayStyleResolved ) )
					return true;

				return false;
			}
		}

		#endregion // HasGlassArea
		

        #region IsCaptionAreaVisible

		internal bool IsCaptionAreaVisible
		{
			get
			{
				if ( null == this.formManager )
					return false;

				// The form manager is only going to draw a tabbed mdi child when it is a nonclient window area 
				// style or a standard form display style. Since this type of child is never drawn on it's own,
				// it never has a Visible area.
				if ( this.formManager.IsTabbedMdiChild )
					return false;
                
				if ( this.formManager.IsFormRounded )
				{
					System.Windows.Forms.Form form = this.formManager.Form;
					if ( form != null && form.IsMdiChild )
					{
						// We don't allow drawing of captions in maximized MDI child forms in 2007 style. In such
						// cases, we only draw the buttons, which are drawn as part of the MDI client itself.
						return form.WindowState != FormWindowState.Maximized;
					}

					return true;
				}

				return false;
			}
		}

        #endregion // IsCaptionAreaVisible

        #region IsDesignMode

        internal bool IsDesignMode
		{
			get
			{
				return null != this.formManager ? this.formManager.IsDesignMode : false;
			}
		}

		#endregion // IsDesignMode

		
        #region IsGlassSupportedResolved

        // Checks various conditions for determining whether the form is endowed with glass.
        // 
        internal bool IsGlassSupportedResolved
		{
			get
			{
                UltraFormManager formManager = this.FormManager;
				Form form = formManager.Form;

				if ( formManager.IsFormBeingDesigned
					|| !NativeWindowMethods.IsDWMCompositionEnabled 
					|| null == form 
					|| form.IsMdiChild 
					// Don't display glass on fixed border round forms.
					// 
					|| UltraWinToolbars.FormDisplayStyle.RoundedFixed == this.FormDisplayStyleResolved )
					return false;

                // Don't display glass on forms with standard with ribbon display style that have a
                // fixed border.
                // 
                if ( UltraWinToolbars.FormDisplayStyle.StandardWithRibbon == this.FormDisplayStyleResolved )
                {
                    switch ( form.FormBorderStyle )
                    {
                        case FormBorderStyle.FixedSingle:
                        case FormBorderStyle.Fixed3D:
                        case FormBorderStyle.FixedDialog:
                        case FormBorderStyle.FixedToolWindow:
                            return false;
                        case FormBorderStyle.Sizable:
                            break;
                    }
                }

				return this.IsGlassSupported;
			}
		}

        #endregion // IsGlassSupportedResolved

        #region Metrics

        internal UltraFormMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new UltraFormMetrics( this );

				return this.metrics;
			}
		}

		#endregion // Metrics

        #region CaptionContainerExtent

        internal int CaptionContainerExtent
		{
			get
			{
				UltraFormDockArea captionContainer = this.CaptionContainer;
				return null != captionContainer ? captionContainer.ClientAreaRect.Width : 0;
			}
		}

		#endregion // CaptionContainerExtent

		#region RibbonStyle

		internal RibbonStyle RibbonStyle
		{
			get
			{
				if ( null != this.FormManager && UltraFormStyle.ScenicRibbon == this.FormManager.StyleResolved )
					return RibbonStyle.Scenic;

				return RibbonStyle.Fluent;
			}
		}

		#endregion // RibbonStyle

		#region UIElement

		internal UIElement UIElement
		{
			get
			{
				return this.GetUltraFormCaptionAreaUIElement( typeof( UltraFormAreaUIElement ) );
			}
		}

        #endregion // UIElement

        #region UIRole

        internal AppStyling.UIRole UIRole
		{
			get
			{
				return UltraFormStyleUtils.GetRole( this.FormManager, UltraFormStyleUtils.Role.UltraFormArea );
			}
		}

		#endregion // UIRole

		#endregion // Private/Internal Methods/Properties

		#region Public Methods

		#region ShouldSerialize

		/// <summary>
		/// Returns true if FormStyleSettings needs to be persisted (ie. contains properties which have
		/// been modified from their default values).
		/// </summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize( ) ||
				null != this.caption ||
				null != this.captionInactive ||
				this.ShouldSerializeAccessibleDescription( ) ||
				this.ShouldSerializeFormDisplayStyle( ) ||
				this.ShouldSerializeStyle( ) ||
				this.ShouldSerializeIsGlassSupported( ) ||
				this.ShouldSerializeCaptionButtonsAppearances( ) ||
				this.ShouldSerializeDefaultCaptionButtonsAppearances( ) ||
                this.ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances() || 
                this.ShouldSerializeMaximizedMdiChildFormCaptionAreaAppearance();
		}

		#endregion // ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// reset all properties to their default values
			//
			base.Reset();

			this.Caption = null;
			this.CaptionInactive = null;

			// AccessibleDescription
			//
			this.ResetAccessibleDescription();

			this.ResetFormDisplayStyle( );

			this.ResetStyle( );

			this.ResetIsGlassSupported( );

			this.ResetCaptionButtonsAppearances( );
			this.ResetDefaultCaptionButtonsAppearances( );
            this.ResetMaximizedMdiChildFormCaptionButtonsAppearances();
		}
		#endregion // Reset

		#endregion // Public Methods

		#region Internal Methods

		#region CanHotTrack

		internal bool CanHotTrack( )
		{
			UltraFormManager formManager = this.FormManager;
			if ( null == formManager || formManager.IsDesignMode )
				return false;

			if ( !formManager.IsFormActiveInternal )
				return false;

			return true;
		}

		#endregion // CanHotTrack

		
        #region DirtyAllMetrics

        internal void DirtyAllMetrics( )
		{
			this.Metrics.Dirty( UltraFormMetricsFlags.AllMetrics );
		}
		
		#endregion // DirtyAllMetrics	

        #region DirtyCaptionArea

        internal void DirtyCaptionArea( )
        {
            this.Metrics.Dirty( UltraFormMetricsFlags.QatTopAreaWidthAvailable );
        }

        #endregion // DirtyCaptionArea	

        #region DirtyUltraFormCaptionAreaElement

        internal void DirtyUltraFormCaptionAreaElement( )
        {
            UIElement ultraFormCaptionAreaUIElement = this.GetUltraFormCaptionAreaUIElement( typeof( UltraFormCaptionAreaUIElement ) );
            if ( null != ultraFormCaptionAreaUIElement )
                ultraFormCaptionAreaUIElement.DirtyChildElements( true );
        }

        #endregion // DirtyUltraFormCaptionAreaElement

        #region DisplayFormCaptionToolTip

        internal void DisplayFormCaptionToolTip( SystemButtonId id )
        {
			if ( null == this.FormManager || !this.FormManager.ShowToolTipsResolved )
				return;

            Form form = null == this.FormManager ? null : this.FormManager.Form;
            if ( null == form || !form.IsHandleCreated )
                return;   

            string tipText = null;

            try
            {
                IntPtr sysmenHandle = NativeWindowMethods.GetSystemMenuApi( form.Handle, false );
                if ( sysmenHandle != System.IntPtr.Zero )
                {
                    System.Text.StringBuilder buffer = new System.Text.StringBuilder( 100 );
                    int retVal = 0;
                    retVal = NativeWindowMethods.GetMenuStringApi( sysmenHandle, (uint)id, ref buffer, buffer.Capacity, 0 );
                    if ( retVal > 0 )
                    {
                        tipText = buffer.ToString( 0, retVal );
                        
                        // remove the key strokes from the text
                        //
                        int index = tipText.IndexOf( (char)9 );

                        if ( index >= 0 )
                            tipText = tipText.Substring( 0, index );

                        tipText = Win.Utilities.StripMnemonics( tipText );
                    }
                }
            }
            catch {}

            if ( null != tipText )
                formManager.DisplayToolTip( tipText );
        }

        #endregion // DisplayFormCaptionToolTip	
    
        #region GetUltraFormCaptionAreaUIElement

        internal UIElement GetUltraFormCaptionAreaUIElement( Type elementType )
        {
			return this.GetUltraFormCaptionAreaUIElement( elementType, null );
        }


        internal UIElement GetUltraFormCaptionAreaUIElement( Type elementType, object context )
        {
            ControlUIElementBase mainElement = null != this.CaptionContainer ? ((IUltraControlElement)this.CaptionContainer).MainUIElement : null;

            if ( null == mainElement )
                return null;

            if ( null != context )
				return mainElement.GetDescendant( elementType, context );
			else
				return mainElement.GetDescendant( elementType );
        }

        #endregion // GetUltraFormCaptionAreaUIElement

        #region GetCaptionAreaButtons

        internal FormCaptionButtons GetCaptionAreaButtons( bool honorMdiChildActivation, bool isForMaximizedMdiChild )
        {
            Form form = this.FormManager.Form;
			FormCaptionButtons buttons = FormCaptionButtons.None;

            Form parentForm = null != form ? FormManagerUtilities.GetMdiParent( form ) : null;

            // When getting the buttons for a maximized mdi child, use the active mdi child
            // of the mdi container.
            //
            if ( isForMaximizedMdiChild && null != form && form.IsMdiContainer )
            {
                parentForm = form;
                form = form.ActiveMdiChild;
            }

            if ( null != form )
            {
				// Render the window system buttons for regular windows or non-maximized mdi children.
				//
				if ( isForMaximizedMdiChild || null == parentForm || form.WindowState != FormWindowState.Maximized )
				{
					// Show the system buttons only if the HasGlassArea is false. If the form has glass area, to have buttons
					// too would be redundant.
					// 
					if ( this.FormManager.IsFormRounded && ! this.HasGlassArea )
					{
						if ( ! form.ControlBox )
							return buttons;

						if ( honorMdiChildActivation && form.IsMdiChild && null != parentForm 
							&& parentForm.ActiveMdiChild != form )
							return FormCaptionButtons.None;

						buttons |= FormCaptionButtons.Close;

						if ( form.MaximizeBox || form.MinimizeBox )
						{
							if ( form.WindowState == System.Windows.Forms.FormWindowState.Maximized )
								buttons |= FormCaptionButtons.Restore;
							else
								buttons |= FormCaptionButtons.Maximize;

							if ( form.WindowState == System.Windows.Forms.FormWindowState.Minimized )
								buttons |= FormCaptionButtons.Restore;
							else
								buttons |= FormCaptionButtons.Minimize;
						}
						// For floating tool windows and tool windows
						//
						else if ( form.HelpButton )
							buttons |= FormCaptionButtons.ContextHelp;
					}
				}
			}

            return buttons;
        }

        #endregion // GetCaptionAreaButtons	

		
        #region Initialize

        internal void Initialize( UltraFormManager formManager )
		{
			this.formManager = formManager;

			if ( null != this.formManager )
			{
				base.Initialize( formManager.Appearances );

				this.Metrics.Dirty( UltraFormMetricsFlags.AllMetrics );
			}
		}

		#endregion // Initialize

		#region IsSystemMenuVisibleInCaption

		internal bool IsSystemMenuVisibleInCaption( bool honorMdiChildActivation )
		{
			if ( null != this.formManager && this.formManager.IsFormRounded )
			{
				Form form = this.formManager.Form;

				if ( null == form || !form.ShowIcon )
					return false;

				if ( this.IsOnInactiveMdiChild )
					return false;

				if ( !form.ControlBox )
					return false;

				return true;
			}

			return false;
		}

		#endregion // IsSystemMenuVisibleInCaption	


        #region MergeMdiChild

        internal void MergeMdiChild()
        {
            this.DirtyAllMetrics();
        }

        #endregion // MergeMdiChild
        
        #region OnFormCaptionButtonClicked

        internal void OnFormCaptionButtonClicked( SystemButtonId id )
        {
            Form form = this.FormManager.Form;
            if ( null == form || (!form.TopLevel && null == form.MdiParent ) || !form.IsHandleCreated )
                return;

			try 
			{
				NativeWindowMethods.PostMessageApi( 
					new System.Runtime.InteropServices.HandleRef( form, form.Handle ),
					WM_SYSCOMMAND, new IntPtr( (int)id ), IntPtr.Zero );
			}
			catch ( Exception ) 
			{
				// If posting the system command fails, manually do what the system buttons do.
				// 
				switch ( id )
				{
					case SystemButtonId.Close:
						form.Close( );
						break;
					case SystemButtonId.Restore:
						form.WindowState = FormWindowState.Normal;
						break;
					case SystemButtonId.Maximize:
						form.WindowState = FormWindowState.Maximized;
						break;
					case SystemButtonId.Minimize:
						form.WindowState = FormWindowState.Minimized;
						break;
				}
			}
        }

        #endregion // OnFormCaptionButtonClicked	

        #region OnFormCaptionChanged

        // Called when active form's text changes. This needs to dirty the caption metrics flags
        // so the form caption area displays the new form text.
        //
        internal void OnFormCaptionChanged( )
        {
            this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged );
            this.DirtyUltraFormCaptionAreaElement( );
        }

        #endregion // OnFormCaptionChanged	

        #region OnFormWindowStateChanged

        internal void OnFormWindowStateChanged( )
        {
			this.Metrics.Dirty( UltraFormMetricsFlags.QatTopAreaWidthAvailable );
        }

        #endregion // OnFormWindowStateChanged	
    
		#region OnMdiChildMaximizedStateChanged

		// When a mdi child form gets maximized, we need to dirty the form caption metrics to make
		// allowance for the form caption of the maximized mdi child form.
		//
		internal void OnMdiChildMaximizedStateChanged( )
		{
			this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged | UltraFormMetricsFlags.MdiChildMaximizedState );
			this.DirtyUltraFormCaptionAreaElement( );

			Control ico = this.CaptionContainer;
			if ( null != ico && ico.IsHandleCreated )
			{
				try 
				{
					ico.BeginInvoke( new MethodInvoker( this.VerifyFormCaption ) );
				}
				catch {}
			}
		}
		
		#endregion // OnMdiChildMaximizedStateChanged		
	
		#region IsFormCaptionButtonEnabled

		internal bool IsFormCaptionButtonEnabled( SystemButtonId id )
		{
			bool enabled = false;
			
			Form form = this.FormManager.Form;

			if ( null != form )
			{
				if ( form.TopLevel || form.IsMdiChild )
				{
					switch ( id )
					{
						case SystemButtonId.Close:
							enabled = form.ControlBox;
							break;

						case SystemButtonId.Restore:
							if ( form.WindowState == FormWindowState.Minimized )
								enabled = form.MinimizeBox;
							else if ( form.WindowState == FormWindowState.Maximized )
								enabled = form.MaximizeBox;
							break;

						case SystemButtonId.Minimize:
							enabled = form.MinimizeBox;
							break;

						case SystemButtonId.Maximize:
							enabled = form.MaximizeBox;
							break;

						case SystemButtonId.ContextHelp:
							enabled = form.HelpButton;
							break;
					}

					if ( enabled && id != SystemButtonId.ContextHelp )
					{
						// If the menu item for the button is disabled then set enabled to false.
						//
						try
						{
                            IntPtr sysMenuHandle = NativeWindowMethods.GetSystemMenuApi( form.Handle, false );

							uint menuState = NativeWindowMethods.GetMenuStateApi( 
								sysMenuHandle, (uint)id, (uint)0 );

							if ( menuState == uint.MaxValue )
								enabled = false;
							else if ( (menuState & MenuStateGrayedOrDisabled ) != 0 )
								enabled = false;
						}
							// Call to GetSystemMenuApi will throw a security exception for non full trust.
							//
						catch( System.Security.SecurityException ) {  }
					}
				}
			}

			return enabled;
		}

		#endregion // IsFormCaptionButtonEnabled	
    
		#region OnCaptionContainerResized

		internal void OnCaptionContainerResized( )
		{
			if ( this.refreshingDockAreaSize )
				return;

			int captionContainerExtent = this.CaptionContainerExtent;
			if ( captionContainerExtent != this.lastCaptionContainerExtent )
			{
				this.lastCaptionContainerExtent = captionContainerExtent;

				this.Metrics.Dirty( UltraFormMetricsFlags.CaptionContainerResized );
				this.Metrics.Dirty( UltraFormMetricsFlags.CaptionAreaHeight );				
			}
		}

		#endregion // OnCaptionContainerResized	
    
		#region PreventMouseInputNotification

		internal bool PreventMouseInputNotification( UIElementInputType inputType )
		{
			switch ( inputType )
			{
				case UIElementInputType.MouseMove:
				case UIElementInputType.MouseEnterLeave:
					if ( ! this.IsDesignMode && ! this.FormManager.IsInResize && !this.CanHotTrack( ) )
						return true;
					break;
			}

			return false;
		}

		#endregion // PreventMouseInputNotification

		#region ProcessManagerPropertyChange

		internal void ProcessManagerPropertyChange( PropChangeInfo pci )
		{
			if ( null == this.formManager )
				return;
			
			if ( pci.PropId.Equals( UltraFormManagerPropertyIds.FormStyleSettings ) )
				return;

			if ( !( pci.PropId is UltraFormManagerPropertyIds ) )
				return;

			bool isUpdating = this.formManager.IsUpdating;
		}

		#endregion // ProcessManagerPropertyChange

		#region ResetCachedResolvedStyle

		/// <summary>
		/// Resets the cached resolved object as well as calls ResetCachedVals on the UltraFormManager with which
		/// the property resolution is made.
		/// </summary>
		internal void ResetCachedResolvedStyle()
		{
			UltraFormStyleUtils.DirtyCachedPropertyVals( this.FormManager );

			this.cachedResolvedStyle = UltraFormStyle.Default;
		}
		
		#endregion // ResetCachedResolvedStyle	

		#region ResolveCaptionAreaAppearance

		internal void ResolveCaptionAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveCaptionAreaAppearance( this.DrawCaptionAsActive, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves the AppearanceData object using the FormStyleSettings' CaptionAreaAppearance and CaptionAreaActiveAppearance.
		/// </summary>
		/// <param name="isActive">Whether to resolve the appearance for the active caption.</param>
		/// <param name="appearance">An AppearanceData object that gets init. by the property's resolve method to reflect the resolved value.</param>
		/// <param name="requestedProps">Set of property flag that specify which properties need to be resolved.</param>
		internal void ResolveCaptionAreaAppearance( bool isActive, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.formManager != null )
			{
				if ( this.formManager.CurrentFormDisplayStyle == UltraWinToolbars.FormDisplayStyle.StandardWithRibbon )
					requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;

				this.ResolveCaptionAreaAppearance(
					isActive,
					this.HasGlassArea,
					ref appearance,
					ref requestedProps );
				return;
			}

			this.ResolveCaptionAreaAppearance(
					isActive,
					false,
					ref appearance,
					ref requestedProps );
		}

		internal void ResolveCaptionAreaAppearance( bool isActive, bool resolveAsGlass, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder = UltraFormStyleUtils.GetResolutionOrder( this.FormManager );
			Infragistics.Win.AppStyling.UIRole uiRole = UltraFormStyleUtils.GetRole( this.FormManager, UltraFormStyleUtils.Role.UltraFormCaptionArea, out resOrder );
			
			#region Resolve Colors

			AppearancePropFlags colors = AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientStyle;
			AppearancePropFlags colorsPrevRequestedProps = requestedProps & colors;

			// if the glass will be drawn even on the caption area, then don't honor
			// colors set at by the application or the style.
			//
			if ( resolveAsGlass )
				requestedProps = requestedProps ^ colors;

			if ( isActive )
			{
				// The order to resolve the appearances is dictated by the UseControlInfo, UseStyleBefore, and UseStyleAfter settings
				if ( resOrder.UseStyleBefore && uiRole != null )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				if ( resOrder.UseControlInfo && this.FormManager.FormStyleSettings.HasCaptionAreaActiveAppearance )
					this.FormManager.FormStyleSettings.CaptionAreaActiveAppearance.MergeData( ref appearance, ref requestedProps );

				if ( resOrder.UseStyleAfter && uiRole != null )
					uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );
			}

			// The order to resolve the appearances is dictated by the UseControlInfo, UseStyleBefore, and UseStyleAfter settings
			if ( resOrder.UseStyleBefore && uiRole != null )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( resOrder.UseControlInfo && this.FormManager.FormStyleSettings.HasCaptionAreaAppearance)
				this.FormManager.FormStyleSettings.CaptionAreaAppearance.MergeData( ref appearance, ref requestedProps );

			if ( resOrder.UseStyleAfter && uiRole != null )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// restore any colors that the application has set and we prevented
			// above because the style prefers the glass to be drawn
			//
			if ( resolveAsGlass )
				requestedProps = requestedProps | colorsPrevRequestedProps;

			#region Back Compat Code [obsolete]

			// Center the caption text unless the form manager isn't visible or the style is scenic ribbon.
			// 
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != AppearancePropFlags.Default )
			{
				if ( this.FormManager.Visible && RibbonStyle.Scenic != this.RibbonStyle )
					appearance.TextHAlign = HAlign.Center;
				else
					appearance.TextHAlign = HAlign.Left;			

				if ( AppearancePropFlags.Default != ( requestedProps & AppearancePropFlags.TextHAlign ) )
					requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != AppearancePropFlags.Default )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextTrimming ) != AppearancePropFlags.Default )
			{
				appearance.TextTrimming = TextTrimming.EllipsisCharacter;
				requestedProps = requestedProps ^ AppearancePropFlags.TextTrimming;
			}

			Font captionFont = this.Metrics.CaptionFont;
			if ( null != captionFont )
			{
				if ( 0 != ( ( (long) AppearancePropFlags.FontSize ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
				{
					appearance.FontData.SizeInPoints = captionFont.SizeInPoints;
					requestedProps = requestedProps & ~AppearancePropFlags.FontSize;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.FontName ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontName ) )
				{
					appearance.FontData.Name = captionFont.Name;
					requestedProps = requestedProps & ~AppearancePropFlags.FontName;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.FontBold ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					if ( captionFont.Bold )
						appearance.FontData.Bold = DefaultableBoolean.True;
					else
						appearance.FontData.Bold = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.FontItalic ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) )
				{
					if ( captionFont.Italic )
						appearance.FontData.Italic = DefaultableBoolean.True;
					else
						appearance.FontData.Italic = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontItalic;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.FontUnderline ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
				{
					if ( captionFont.Underline )
						appearance.FontData.Underline = DefaultableBoolean.True;
					else
						appearance.FontData.Underline = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontUnderline;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.FontStrikeout ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) )
				{
					if ( captionFont.Strikeout )
						appearance.FontData.Strikeout = DefaultableBoolean.True;
					else
						appearance.FontData.Strikeout = DefaultableBoolean.False;

					requestedProps = requestedProps & ~AppearancePropFlags.FontStrikeout;
				}
			}			

			if ( resolveAsGlass )
			{
				if ( 0 != ( ( (long) AppearancePropFlags.BackColor ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = System.Drawing.Color.Transparent;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.BackGradientStyle ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
					NativeWindowMethods.IsDWMCompositionEnabled &&
					appearance.BackColor == System.Drawing.Color.Transparent )
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if ( 0 != ( ( (long) AppearancePropFlags.ForeColor ) & (long) requestedProps ) &&
					!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					Version osVersion = System.Environment.OSVersion.Version;
					bool isWindowsVistaOS = osVersion.Major > 6
						|| (osVersion.Major == 6 && osVersion.Minor >= 1);

					// Choose the caption font color for a maximized form depending on the OS version.
					//
					if ( null != this.FormManager && null != this.FormManager.Form
						&& System.Windows.Forms.FormWindowState.Maximized == this.FormManager.Form.WindowState ) 
					{
						if ( isWindowsVistaOS )
							appearance.ForeColor = System.Drawing.Color.Black;
						else
							appearance.ForeColor = System.Drawing.Color.White;
					}
					else
					{
						// Use SystemColors.ActiveCaptionText instead of black for scenic style.
						// 
						System.Drawing.Color tempColor;
						if ( RibbonStyle.Scenic == this.RibbonStyle )
							tempColor = System.Drawing.SystemColors.ActiveCaptionText;
						else
							tempColor = System.Drawing.Color.Black;

						if ( ! isActive && ! isWindowsVistaOS && RibbonStyle.Scenic != this.RibbonStyle )
							tempColor = DrawUtility.CombineRgbColors( 
								tempColor, 0.6m, 
								Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m );

						appearance.ForeColor = tempColor;
					}
                    
					requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
				}
			}

			switch ( this.FormManager.CurrentToolbarFormBorderStyle )
			{
				case UltraWinToolbars.ToolbarFormBorderStyle.None:
					break;

				case UltraWinToolbars.ToolbarFormBorderStyle.Office2007:
				{
					if ( ( ( (long)AppearancePropFlags.BackColor ) & (long)requestedProps ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						System.Drawing.Color backColor =
							Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientDark;

						if ( false == isActive )
						{
							if ( Utilities.IsHighContrast )
								backColor = System.Drawing.SystemColors.InactiveCaption;
							else
								backColor = DrawUtility.CombineRgbColors( backColor,
									0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m );
						}

						appearance.BackColor = backColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( ( (long)AppearancePropFlags.BackColor2 ) & (long)requestedProps ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						System.Drawing.Color backColor2 =
							Office2007ColorTable.Colors.RibbonCaptionAreaBackColorGradientLight;
						
						if ( false == isActive )
							backColor2 = DrawUtility.CombineRgbColors( 
								backColor2, 
								0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m );

						appearance.BackColor2 = backColor2;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( ( (long) AppearancePropFlags.BackGradientStyle ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && ! Utilities.IsHighContrast )
					{
						appearance.BackGradientStyle = GradientStyle.GlassTop20;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( ( (long) AppearancePropFlags.ForeColor ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						System.Drawing.Color foreColor =
							Office2007ColorTable.Colors.RibbonCaptionAreaForeColor;
						
						if ( false == isActive )
						{
							if ( Utilities.IsHighContrast )
								foreColor = System.Drawing.SystemColors.InactiveCaptionText;
							else
								foreColor = DrawUtility.CombineRgbColors( 
									foreColor, 0.6m, Office2007ColorTable.Colors.RibbonCaptionAreaInactive, 0.4m );
						}

						appearance.ForeColor = foreColor;
						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
				}
				break;
				case UltraWinToolbars.ToolbarFormBorderStyle.Themed:
				{
					if ( 0 != ( ( (long) AppearancePropFlags.ForeColor ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = isActive ? 
							XPThemes.Window.GetThemeSystemColor( SystemColor.ActiveCaptionText )
							: 
							XPThemes.Window.GetThemeSystemColor( SystemColor.InactiveCaptionText );

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
					
					if ( 0 != ( ( (long) AppearancePropFlags.BackColor ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = isActive ? 
							System.Drawing.SystemColors.ActiveCaption
							: 
							System.Drawing.SystemColors.InactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( ( (long) AppearancePropFlags.BackColor2 ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearance.BackColor2 = isActive ? 
							System.Drawing.SystemColors.GradientActiveCaption
							: 
							System.Drawing.SystemColors.GradientInactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
				}
				break;
				case UltraWinToolbars.ToolbarFormBorderStyle.NonThemed:
				{
					if ( 0 != ( ( (long) AppearancePropFlags.BackColor ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = isActive ? 
							System.Drawing.SystemColors.ActiveCaption
							: 
							System.Drawing.SystemColors.InactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ( 0 != ( ( (long) AppearancePropFlags.BackColor2 ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appearance.BackColor2 = isActive ? 
							System.Drawing.SystemColors.GradientActiveCaption
							: 
							System.Drawing.SystemColors.GradientInactiveCaption;

						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != ( ( (long) AppearancePropFlags.BackGradientStyle ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.Horizontal;
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					if ( 0 != ( ( (long) AppearancePropFlags.ForeColor ) & (long) requestedProps ) &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = isActive ? 
							System.Drawing.SystemColors.ActiveCaptionText
							: 
							System.Drawing.SystemColors.InactiveCaptionText;

						requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
					}
				}
				break;

				case UltraWinToolbars.ToolbarFormBorderStyle.ScenicRibbon:
				{
					if ( ( ( (long)AppearancePropFlags.BackColor ) & (long)requestedProps ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonCaptionAreaBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( ( (long)AppearancePropFlags.BackGradientStyle ) & (long)requestedProps ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( ( (long)AppearancePropFlags.ForeColor ) & (long)requestedProps ) > 0 &&
						!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						appearance.ForeColor = 
							ScenicRibbonColorTable.Colors.RibbonCaptionAreaForeColor;
						
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
				}
				break;
			}
			#endregion // Back Compat Code [obsolete]

			#endregion // Resolve Colors
		}

		#endregion // ResolveCaptionAreaAppearance	
    
		#region ResolveUltraFormAreaAppearance

		internal void ResolveUltraFormAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{	
			#region Resolve Colors

			Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder = UltraFormStyleUtils.GetResolutionOrder( this.FormManager );
			Infragistics.Win.AppStyling.UIRole uiRole = UltraFormStyleUtils.GetRole( this.FormManager, UltraFormStyleUtils.Role.UltraFormArea, out resOrder );

			// The order to resolve the appearances is dictated by the UseStyleBefore and UseStyleAfter settings
			if ( resOrder.UseStyleBefore && uiRole != null )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( resOrder.UseStyleAfter && uiRole != null )
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
			}

			#endregion // Resolve Colors
		}

		#endregion // ResolveUltraFormAreaAppearance	
    
		#endregion // Internal Methods	

		#region Private/Internal Methods
		
		#region IsFontDataChange
		
		private static bool IsFontDataChange( PropChangeInfo propChangeInfo )
		{
			if ( null == propChangeInfo )
				return false;

			if ( propChangeInfo.PropId is FontDataPropIds )
				return true;

			if ( propChangeInfo.Source is AppearanceBase && null != propChangeInfo.Trigger )
				return IsFontDataChange( propChangeInfo.Trigger );

			return ( propChangeInfo.PropId is AppearancePropIds )
				&& ( (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData
				|| (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.Appearance );
		}

		#endregion // IsFontDataChange	
    
		#region ProcessPropChange

		// Resets resolved metrics whenever font data changes.
		//
		private void ProcessPropChange( PropChangeInfo propChange )
		{
			if ( null == propChange )
				return;

			if ( ! ( propChange.PropId is FormStyleSettingsPropertyIds ) )
				return;

			FormStyleSettingsPropertyIds id = (FormStyleSettingsPropertyIds)propChange.PropId;

			// If font data changes, dirty cached resolved metrics so they are re-calculated when
			// needed.
			//
			if ( propChange.Source == this.appearances )
			{
				if ( FormStyleSettingsPropertyIds.CaptionAreaAppearance == id
					|| FormStyleSettingsPropertyIds.CaptionAreaActiveAppearance == id
					|| FormStyleSettingsPropertyIds.MaximizedMdiChildFormCaptionAreaAppearance == id
					)
				{
					if ( IsFontDataChange( propChange.Trigger ) )
						this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged );
				}
			}

			this.ProcessPropChange( propChange.Trigger );
		}
		
		#endregion // ProcessPropChange	
    
		#region RefreshDockAreaSize

		private void RefreshDockAreaSize( )
		{
			if ( this.refreshingDockAreaSize )
				return;

			bool tempRefreshing = this.refreshingDockAreaSize;

			try
			{
				this.refreshingDockAreaSize = true;

				UltraFormDockArea captionContainer = this.CaptionContainer;
				if ( null != captionContainer )
					captionContainer.RefreshDockAreaSize( );
			}
			finally
			{
				this.refreshingDockAreaSize = tempRefreshing;
			}
		}

		#endregion // RefreshDockAreaSize	
    
		#region RemoveGlass

		private void RemoveGlass( IntPtr intPtr )
		{
			this.FormManager.RemoveGlass( intPtr );
		}
		
		#endregion // RemoveGlass	

		#region SynchronizeFormBorderStyle

		private void SynchronizeFormBorderStyle( bool initializing )
		{
			this.FormManager.SynchronizeFormBorderStyle( initializing );
		}

		#endregion // SynchronizeFormBorderStyle	
    
		#region VerifyFormCaption

		// Called after calling BeginInvoke from OnMdiChildMaximizedStateChanged. Checks for differences
		// between the known form text and new form text. If the two are different, refreshes the dock area
		// size when the caption area height changed, otherwise dirties the form caption area.
		// 
		private void VerifyFormCaption( )
		{
			string formText = this.lastFormText;
			int oldCaptionAreaHeight = this.Metrics.CaptionAreaHeight;
			if ( formText != this.FormCaption )
			{
				this.Metrics.Dirty( UltraFormMetricsFlags.UltraFormCaptionChanged );

				if ( oldCaptionAreaHeight != this.Metrics.CaptionAreaHeight )
					this.RefreshDockAreaSize( );
				else
					this.DirtyUltraFormCaptionAreaElement( );
            }
		}
		#endregion	// VerifyFormCaption

		#endregion // Private/Internal Methods

		#region Methods

		#region GetObjectData

		/// <summary>
		/// Called during serialization to persist the values of the properties that are non-default.
		/// </summary>
		/// <param name="info">A System.Runtime.Serialization.SerializationInfo object containing the information required to serialize the FormStyleSettings object.</param>
		/// <param name="context">A System.Runtime.Serialization.StreamingContext object containing the source and destination of the serialized stream associated with the FormStyleSettings object.</param>
		/// <exception cref="ArgumentNullException"> The info parameter is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="System.Security.SecurityException">The caller does not have the required permission. </exception>
		[System.Security.Permissions.SecurityPermission( SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeAccessibleDescription( ))
				Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );

			if ( null != this.caption )
				Utils.SerializeProperty( info, "Caption", this.caption );

			if ( null != this.captionInactive )
				Utils.SerializeProperty( info, "CaptionInactive", this.captionInactive );

			if ( this.ShouldSerializeFormDisplayStyle( ) )
				Utils.SerializeProperty( info, "FormDisplayStyle", this.formDisplayStyle );

			if ( this.ShouldSerializeIsGlassSupported( ) )
				Utils.SerializeProperty( info, "IsGlassSupported", this.isGlassSupported );

			if ( this.ShouldSerializeStyle( ) )
				Utils.SerializeProperty( info, "Style", this.style );

			if ( this.ShouldSerializeDefaultCaptionButtonsAppearances( ) )
				Utils.SerializeProperty( info, "DefaultCaptionButtonsAppearances", this.DefaultCaptionButtonsAppearances );

			if ( this.ShouldSerializeCaptionButtonsAppearances( ) )
				Utils.SerializeProperty( info, "CaptionButtonsAppearances", this.CaptionButtonsAppearances );

			if ( this.ShouldSerializeMaximizedMdiChildFormCaptionButtonsAppearances( ) )
				Utils.SerializeProperty( info, "MaximizedMdiChildFormCaptionButtonsAppearances", this.MaximizedMdiChildFormCaptionButtonsAppearances );

		}
		
		#endregion // GetObjectData

		#region OnDeserialization
		/// <summary>
		/// Special OnDeserialization method.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion OnDeserialization

		#region IDeserializationCallback.OnDeserialization

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization( object sender )
		{
			this.OnDeserialization( sender );
		}

		#endregion // IDeserializationCallback.OnDeserialization

		#region ISerializable.GetObjectData

		[System.Security.Permissions.SecurityPermission( SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion

		#endregion // Methods

		#region Protected Overrides
        
		#region AppearanceManagerPropIds

		/// <summary>
		/// Returns the property ids of the appearances maintained by the appearance manager.
		/// </summary>
		protected override System.Enum [] AppearanceManagerPropIds
		{
			get
			{
				return new System.Enum [] {
					FormStyleSettingsPropertyIds.CaptionAreaActiveAppearance,
					FormStyleSettingsPropertyIds.CaptionAreaAppearance,
					FormStyleSettingsPropertyIds.FormBorderAppearance,
                    FormStyleSettingsPropertyIds.MaximizedMdiChildFormCaptionAreaAppearance
				};
			}
		}

		#endregion // AppearanceManagerPropIds	
    
		#region OnDispose

		/// <summary>
		/// Disposes any objects saved in member variables.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearances )
				this.appearances.Dispose( );

			if ( null != this.metrics )
				this.metrics.Dispose( );

			base.OnDispose( );
		}
		
		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object changes.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{			
			// return if disposed so we don't dirty metrics on an already disposed object
			//
			if ( this.Disposed )
				return;

			this.ProcessPropChange( propChange );

			FormStyleSettingsPropertyIds newID;

			if ( this.AppearanceManager == propChange.Source ) 
			{
				newID = (FormStyleSettingsPropertyIds)propChange.PropId;
				propChange = propChange.Trigger;
			}
			else if ( this.HasDefaultCaptionButtonsAppearances
				&& this.DefaultCaptionButtonsAppearances == propChange.Source )
			{
				newID = FormStyleSettingsPropertyIds.DefaultCaptionButtonsAppearances;
				this.DirtyUltraFormCaptionAreaElement( );
			}
			else if ( this.HasCaptionButtonsAppearances
				&& this.CaptionButtonsAppearances == propChange.Source )
			{
				newID = FormStyleSettingsPropertyIds.CaptionButtonsAppearances;
				this.DirtyUltraFormCaptionAreaElement( );
			}
			else if ( this.HasMaximizedMdiChildFormCaptionButtonsAppearances
				&& this.MaximizedMdiChildFormCaptionButtonsAppearances == propChange.Source )
			{
				newID = FormStyleSettingsPropertyIds.MaximizedMdiChildFormCaptionButtonsAppearances;
				this.DirtyUltraFormCaptionAreaElement( );
			}
			else
				newID = (FormStyleSettingsPropertyIds)(-1);
			
			// Notify the propertychange
			this.NotifyPropChange( newID, propChange );
		}
		
		#endregion // OnSubObjectPropChanged

		#endregion // Protected Overrides		
	
		#region ToString
		
		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString( )
		{
			return string.Empty;
		}

		#endregion // ToString	

        #region AppearanceIds
        
		private enum AppearanceIds
		{
			CaptionArea = 0,
			CaptionAreaActive = 1
		}
		
		#endregion // AppearanceIds

        #region UltraFormMetrics class

        internal class UltraFormMetrics
        {
            #region Constants

			internal const int CaptionAreaPaddingTop = 4;
			internal const int ApplicationMenuButtonBottomPadding = 4;
			internal const int ContextualTabCaptionBorderOverlap = 1;
			internal const int CaptionAreaPaddingBottom = 2;
			private const int MinimumCaptionWidth = 5;
			internal const int QatCurveWidthExtent = 12;
			internal const int QatSpaceAfterMenuCircle = 5;
			internal const int QatRightRegionWidth = 9;
			internal const int QatLeftEdgePadding = 2;
			internal const int QatCaptionAreaOverlap = 0;
			internal const int QatTopEdgePadding = 2;
			internal const int QatBottomEdgePadding = 1;
			
			// 1 extra pixel is need when part of the QAT is on the caption area, but the
			// QAT content is empty.  
			internal const int QatTopPreCustomizeToolSpace = 1;
			internal const int QatTopPostCustomizeToolSpace = 2;
			
			internal static Size SystemMenuIconSize
			{
				get
				{
					Size size = SystemInformation.SmallIconSize;
					size.Width += 4;
					size.Height += 4;
					return size;
				}
			}
			
			internal static readonly Size ApplicationMenuButtonSize = new Size( 43, 43 );
			
			internal const int ThemedButtonSpacing = 2;
			internal const int UnthemedSpaceBeforeCloseButton = 2;
			internal const int TabAreaShadowHeight = 1;
			internal const int TabAreaInsetHorizontal = 1;
			internal const int QatSeparatorWidth = 10;
			internal const int CaptionSystemMenuPaddingX = 2;
			internal const int CaptionSystemMenuPaddingY = 2;
			internal const int TabItemAreaPaddingTop = 1;
			internal const int PreQatBottomAreaSpacing = 1;
			#endregion Constants

			#region Member Vars

			private FormStyleSettings formStyleSettings;

			private Size advancedButtonSize;
			private int captionAreaHeight;

			private Size maxAvailableTabAreaSize;
            private UIElementButtonStyle formCaptionButtonStyle;
            private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaption;
			private Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue parsedCaptionInactive;
			private int minimumCaptionAreaWidth;

			private Font captionFont;

			private bool isCalculatingCaptionHeight;

			#endregion // Member Vars

			#region Constructor

			internal UltraFormMetrics( FormStyleSettings formStyleSettings )
			{
				this.advancedButtonSize = Size.Empty;

				this.captionAreaHeight = -1;

                this.maxAvailableTabAreaSize = Size.Empty;
				this.minimumCaptionAreaWidth = -1;

				this.formStyleSettings = formStyleSettings;

				try
				{
					SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( this.SystemEvents_UserPreferenceChanged );
				}
				catch ( System.Security.SecurityException ) {}
			}

			#endregion // Constructor
			
			#region Properties

			#region CaptionAreaHeight
			
			// Uses the height of the largest caption button in addition to any padding, font
			// size, etc... of the caption for determining the caption height.
			//         
			internal int CaptionAreaHeight 
			{ 
				get
				{ 
					if ( this.captionAreaHeight < 0 )
					{
						bool oldIsCalculatingCaptionHeight = this.isCalculatingCaptionHeight;
						
						this.isCalculatingCaptionHeight = true;

						this.captionAreaHeight = this.CalculateCaptionAreaHeight( );

						this.isCalculatingCaptionHeight = oldIsCalculatingCaptionHeight;
					}

					return this.captionAreaHeight; 
				}
			}
			
			#endregion // CaptionAreaHeight

			#region CaptionAreaPaddingBottomResolved
			
			internal int CaptionAreaPaddingBottomResolved
			{
				get
				{
					if ( RibbonStyle.Scenic == this.formStyleSettings.RibbonStyle )
                        return 0;

					return UltraFormMetrics.CaptionAreaPaddingBottom;
				}
			}

			#endregion // CaptionAreaPaddingBottomResolved
	
			#region CaptionAreaPaddingTopResolved
			
			internal int CaptionAreaPaddingTopResolved
			{
				get
				{
					Size frameBorderSize = SystemInformation.FrameBorderSize;
		            
                    return frameBorderSize.Width;
				}
			}

			#endregion // CaptionAreaPaddingTopResolved

			#region CaptionFont
			
			internal System.Drawing.Font CaptionFont
			{
				get
				{
					if ( null == this.captionFont )
						this.captionFont = SystemFonts.CaptionFont;

					return this.captionFont;
				}
			}
			#endregion // CaptionFont

            #region FormCaptionButtonStyle

            internal UIElementButtonStyle FormCaptionButtonStyle
            {
                get
                {
                    if ( UIElementButtonStyle.Default == this.formCaptionButtonStyle )
                    {
                        UltraFormManager formManager = this.formStyleSettings.formManager;
                        if ( null == formManager )
                        {
                            this.formCaptionButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
                        }
						else if ( UltraWinToolbars.FormDisplayStyle.StandardWithRibbon == this.formStyleSettings.FormDisplayStyleResolved )
                        {
							this.formCaptionButtonStyle = UIElementButtonStyle.Button;
                        }
                        else
                        {
							switch ( formManager.StyleResolved )
							{
								case UltraFormStyle.OfficeXP:
									// In OfficeXP style the default button style would render the buttons borderless,
									// which is not what we need for form caption area buttons.
									//
									if ( Utilities.IsHighContrast )
										this.formCaptionButtonStyle = UIElementButtonStyle.VisualStudio2005Button;
									else
										this.formCaptionButtonStyle = UIElementButtonStyle.ImageBackgroundBorderFill;
									break;

								case UltraFormStyle.WindowsVista:
									this.formCaptionButtonStyle = UIElementButtonStyle.WindowsVistaButton;
									break;

								default:
									// Use Button for all other styles
									this.formCaptionButtonStyle = UIElementButtonStyle.Button;
									break;
							}
                        }
                    }

                    return this.formCaptionButtonStyle;
                }
            }
		
			#endregion // FormCaptionButtonStyle

			#region MinimumCaptionAreaWidth

			internal int MinimumCaptionAreaWidth
			{
				get
				{
					if ( this.minimumCaptionAreaWidth < 0 )
					{
						int w = 0;

						// Add the button sizes
						//
						Size buttonsSize = this.GetCaptionButtonsSize( false );			
						w += buttonsSize.Width;

						// Add minimum caption width
						//
						w += UltraFormMetrics.MinimumCaptionWidth;
						this.minimumCaptionAreaWidth = w;
					}

					return this.minimumCaptionAreaWidth;
				}
			}
			#endregion // MinimumCaptionAreaWidth

			#region ParsedUltraFormCaption
			
			internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedUltraFormCaption
			{
				get
				{
					if ( null == this.parsedCaption )
					{
						Exception exc;
						string str = this.formStyleSettings.CaptionActiveResolved;
						this.parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( 
							str, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out exc );

						if ( null != exc )
							this.parsedCaption = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( 
								str, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out exc );
					}

					return this.parsedCaption;
				}
			}
			#endregion //ParsedUltraFormCaption

			#region ParsedUltraFormCaptionInactive
			
			internal Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParsedUltraFormCaptionInactive
			{
				get
				{
					if ( null == this.parsedCaptionInactive )
					{
						Exception exc;
						string str = this.formStyleSettings.CaptionInactiveResolved;
						this.parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( 
							str, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, out exc);

						if ( null != exc )
							this.parsedCaptionInactive = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse( 
								str, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, out exc );
					}

					return this.parsedCaptionInactive;
				}
			}
			#endregion //ParsedUltraFormCaptionInactive

			#region UltraFormAreaAreaHeight

			internal int UltraFormAreaAreaHeight
			{
				get
				{
					// The ultra form area is just the caption area.
					// 
					int height = 0;
					
					height += this.CaptionAreaHeight;

					return height;
				}
			}
			
			#endregion // UltraFormAreaAreaHeight

			#endregion // Properties

			#region Methods

			#region Dirty
			
			internal void Dirty( UltraFormMetricsFlags flags )
			{
				if ( 0 != ( (int)UltraFormMetricsFlags.StyleChanged & (int)flags ) )
				{
					this.advancedButtonSize = Size.Empty;
				}

				if ( 0 != ( (int)UltraFormMetricsFlags.CaptionAreaHeight & (int)flags ) )
					this.captionAreaHeight = -1;

                if ( 0 != ( ( (int)UltraFormMetricsFlags.MaxAvailableTabAreaSize ) & (int)flags ) )
                    this.maxAvailableTabAreaSize = Size.Empty;

				// Now dirty the form caption buttons style
				//
				if ( 0 != ( (int)UltraFormMetricsFlags.StyleChanged & (int)flags ) )
				{
					this.formCaptionButtonStyle = UIElementButtonStyle.Default;
				}

                if ( 0 != ( (int)UltraFormMetricsFlags.UltraFormCaptionChanged & (int)flags ) )
                {
                    this.parsedCaption = null;
					this.parsedCaptionInactive = null;
                }

				if ( this.captionAreaHeight < 0 && null != this.formStyleSettings && null != this.formStyleSettings.FormManager
					// We don't need to refresh the glass while the caption height is being calculated.
					// 
					&& ! this.isCalculatingCaptionHeight )
				{
					this.formStyleSettings.formManager.RefreshGlass( );
				}
			}

			#endregion // Dirty	

			#region Dispose

			// Removes the handler that was added to the SystemEvents.
			//
			internal void Dispose( )
			{
				this.UnhookUserPreferenceChanged( );
			}		

			#endregion // Dispose	

			#region CalculateCaptionAreaHeight

			private int CalculateCaptionAreaHeight( )
			{
				if ( ! this.formStyleSettings.IsCaptionAreaVisible )
					return 0;

				// Get the caption button's height
				int height = this.GetCaptionButtonsSize( false ).Height;

				// Compare with the font height before we start adding padding and so to the height.
				// 							
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				this.formStyleSettings.ResolveCaptionAreaAppearance( true, ref appData, ref flags );

                Control control = this.formStyleSettings.CaptionContainer;
                Graphics g = DrawUtility.GetCachedGraphics( control );

                try
                {
					GdiDrawStringFlags baseGdiFlags = DrawUtility.GetGdiDrawStringFlags( (UltraControlBase)control );
					GdiDrawStringFlags gdiFlags = this.formStyleSettings.GetGdiDrawStringFlagsForCaption( baseGdiFlags );
                    int captHeight1 = control != null ? 
						this.ParsedUltraFormCaption.CalcSize( g, control.Font, ref appData, 0, DefaultableBoolean.False, gdiFlags ).Height : 0;

                    appData = new AppearanceData( );
                    flags = AppearancePropFlags.AllRender;
                    this.formStyleSettings.ResolveCaptionAreaAppearance( false, ref appData, ref flags );

                    int captHeight2 = control != null ? 
						this.ParsedUltraFormCaptionInactive.CalcSize( g, control.Font, ref appData, 0, DefaultableBoolean.False, gdiFlags ).Height : 0;
                    
					height = Math.Max( height, Math.Max( captHeight1, captHeight2 ) );
                }
                finally
                {
                    DrawUtility.ReleaseCachedGraphics( g );
                }

				height += this.CaptionAreaPaddingTopResolved + this.CaptionAreaPaddingBottomResolved;
				height = Math.Max( height, SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height );
				return height;
			}

			#endregion // CalculateCaptionAreaHeight	

			#region GetBorderStyleRegion

			internal static UIElementBorderStyle GetBorderStyleRegion( UIElementButtonStyle buttonStyle )
			{
				switch ( buttonStyle )
				{
					case UIElementButtonStyle.Office2007RibbonButton:
                    case UIElementButtonStyle.ScenicRibbonButton:
                        return UIElementBorderStyle.Rounded1;

                    default:
					    return UIElementBorderStyle.Solid;
				}
			}
			
			#endregion // GetBorderStyleRegion	
    
			#region GetButtonCount
			
			internal static int GetButtonCount( FormCaptionButtons buttons )
			{
				int retVal = 0;

				if ( 0 != ( buttons & FormCaptionButtons.Close ) )
					retVal++;

				if ( 0 != ( buttons & FormCaptionButtons.Maximize ) )
					retVal++;

				if ( 0 != ( buttons & FormCaptionButtons.Minimize ) )
					retVal++;

				if ( 0 != ( buttons & FormCaptionButtons.Restore ) )
					retVal++;

				if ( 0 != ( buttons & FormCaptionButtons.ContextHelp ) )
					retVal++;

				return retVal;
			}
			
			#endregion // GetButtonCount	
    
			#region GetCaptionButtonSize
			
			internal System.Drawing.Size GetCaptionButtonSize( SystemButtonId id )
			{
				UltraFormManager formManager = this.formStyleSettings.FormManager;
				if ( null == formManager )
					return Size.Empty;

				if ( UltraFormStyle.Office2007 == formManager.StyleResolved 
					&& UltraWinToolbars.FormDisplayStyle.StandardWithRibbon != this.formStyleSettings.FormDisplayStyleResolved )
					return new Size( SystemInformation.CaptionButtonSize.Height, SystemInformation.CaptionButtonSize.Height );

				if ( formManager.ThemesActive )
				{
					if ( Environment.OSVersion.Version.Major <= 5 )
						return new Size( SystemInformation.CaptionButtonSize.Height - 4
							, SystemInformation.CaptionButtonSize.Height - 4 );
					else
						return new Size( SystemInformation.CaptionButtonSize.Width - 4
							, SystemInformation.CaptionButtonSize.Height - 4 );
				}
				else
					return new Size( SystemInformation.CaptionButtonSize.Height - 2, 
						SystemInformation.CaptionButtonSize.Height - 4 );
			}

			#endregion // GetCaptionButtonSize	

			#region GetCaptionButtonsSize

			internal System.Drawing.Size GetCaptionButtonsSize( bool honorMdiChildActivation )
			{
				int height = 0;
				int width = 0;

				FormCaptionButtons buttons = this.formStyleSettings.GetCaptionAreaButtons( honorMdiChildActivation, false );
				int numberOfButtons = GetButtonCount( buttons );

				Size buttonSize;
				if ( 0 != ( (int)FormCaptionButtons.Close & (int)buttons ) )
				{
					buttonSize = this.GetCaptionButtonSize( SystemButtonId.Close );
					height = Math.Max( height, buttonSize.Height );
					width += buttonSize.Width;
				}

				if ( 0 != ( (int)FormCaptionButtons.Maximize & (int)buttons ) )
				{
					buttonSize = this.GetCaptionButtonSize( SystemButtonId.Maximize );
					height = Math.Max( height, buttonSize.Height );
					width += buttonSize.Width;
				}

				if ( 0 != ( (int)FormCaptionButtons.Minimize & (int)buttons ) )
				{
					buttonSize = this.GetCaptionButtonSize( SystemButtonId.Minimize );
					height = Math.Max( height, buttonSize.Height );
					width += buttonSize.Width;
				}

				if ( 0 != ( (int)FormCaptionButtons.Restore & (int)buttons ) )
				{
					buttonSize = this.GetCaptionButtonSize( SystemButtonId.Restore );
					height = Math.Max( height, buttonSize.Height );
					width += buttonSize.Width;
				}

				if ( 0 != ( (int)FormCaptionButtons.ContextHelp & (int)buttons ) )
				{
					buttonSize = this.GetCaptionButtonSize( SystemButtonId.ContextHelp );
					height = Math.Max( height, buttonSize.Height );
					width += buttonSize.Width;
				}

				UltraFormManager formManager = this.formStyleSettings.formManager;

				if ( formManager.StyleResolved != UltraFormStyle.Office2007 )
				{
					if ( formManager.ThemesActive )
						width += ( numberOfButtons - 1 ) * UltraFormMetrics.ThemedButtonSpacing;
					else
						width += UltraFormMetrics.UnthemedSpaceBeforeCloseButton;
				}

				return new Size( width, height );
			}
			
			#endregion // GetCaptionButtonsSize	

			#region GetThemedWindowSystemButtonType
			
			internal static ThemedWindow.SystemButtonType GetThemedWindowSystemButtonType( SystemButtonId id )
			{
				switch ( id )
				{
					case SystemButtonId.Minimize: return ThemedWindow.SystemButtonType.Minimize;
					case SystemButtonId.Maximize: return ThemedWindow.SystemButtonType.Maximize;
					case SystemButtonId.Close: return ThemedWindow.SystemButtonType.Close;
					case SystemButtonId.Restore: return ThemedWindow.SystemButtonType.Restore;
					case SystemButtonId.ContextHelp: return ThemedWindow.SystemButtonType.Help;
				}

				return ThemedWindow.SystemButtonType.Close;
			}
			
			#endregion // GetThemedWindowSystemButtonType	

			#region UnhookUserPreferenceChanged

			internal void UnhookUserPreferenceChanged( )
			{
				try
				{
					SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler( this.SystemEvents_UserPreferenceChanged );
				}
				catch ( System.Security.SecurityException ) {}
			}
		
			#endregion // UnhookUserPreferenceChanged	

			#endregion // Methods

			#region Private/Internal Methods

			#region SystemEvents_UserPreferenceChanged
			
			private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
			{
				// The caption font will be recreated later as needed.
				this.captionFont = null;
			}
			
			#endregion // SystemEvents_UserPreferenceChanged

			#endregion // Private/Internal Methods		
		}

		#endregion // UltraFormMetrics

        #region GetGdiDrawStringFlagsForCaption

        internal GdiDrawStringFlags GetGdiDrawStringFlagsForCaption( GdiDrawStringFlags baseFlags )
        {
			if ( null != this.FormManager && this.FormManager.FormStyleSettings.HasGlassArea )
			{
				Form form = this.FormManager.Form;

				if ( null != form )
				{
					bool isWindowsVistaOS;
					Version osVersion = System.Environment.OSVersion.Version;
					if ( osVersion.Major > 6 || 
						( osVersion.Major == 6 && osVersion.Minor >= 1 ) )
					{
						isWindowsVistaOS = true;
					}
					else
					{
						isWindowsVistaOS = FormWindowState.Maximized != form.WindowState;
					}

					if ( isWindowsVistaOS )
						baseFlags = baseFlags | GdiDrawStringFlags.ThemedWithGlow;
				}
			}

			return baseFlags;
        }
        
        #endregion // GetGdiDrawStringFlagsForCaption	

        #region GetCaptionButtonsAppearances

        private CaptionButtonsAppearances GetCaptionButtonsAppearances( int index )
        {
            int propertyCount = this.CaptionButtonsAppearancesPropertyCount;

            if ( index < 0 || propertyCount <= index )
                return null;
            
            this.CreateCaptionButtonsAppearancesHolderArray( propertyCount );

            if ( null == this.captionButtonsAppearancesHolder[ index ] )
            {
                this.captionButtonsAppearancesHolder[ index ] = new CaptionButtonsAppearances( this.FormManager );
                this.captionButtonsAppearancesHolder[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            return this.captionButtonsAppearancesHolder[ index ];
        }

        internal void CreateCaptionButtonsAppearancesHolderArray( int propertyCount )
        {
            if ( null == this.captionButtonsAppearancesHolder )
                this.captionButtonsAppearancesHolder = new CaptionButtonsAppearances[ propertyCount ];
        }

        internal bool GetHasCaptionButtonsAppearances( int index )
        {
            int propertyCount = this.CaptionButtonsAppearancesPropertyCount;

            if ( index < 0 || propertyCount <= index )
                return false;

            if ( null == this.captionButtonsAppearancesHolder )
                return false;

            CaptionButtonsAppearances buttonsAppearances = this.captionButtonsAppearancesHolder[ index ];
            if ( null != buttonsAppearances )
                return buttonsAppearances.HasCloseButtonAppearances || buttonsAppearances.HasContextHelpButtonAppearances || buttonsAppearances.HasDefaultButtonAppearances || buttonsAppearances.HasMaximizeButtonAppearances || buttonsAppearances.HasMinimizeButtonAppearances || buttonsAppearances.HasRestoreButtonAppearances;

            return false;
        }

        internal bool GetShouldSerializeCaptionButtonsAppearances( int index )
        {
            int propertyCount = this.CaptionButtonsAppearancesPropertyCount;

            if ( index < 0 || propertyCount <= index )
                return false;

            if ( this.GetHasCaptionButtonsAppearances( index ) )
                return this.captionButtonsAppearancesHolder[ index ].ShouldSerialize();

            return false;
        }
        
        internal void ResetCaptionButtonsAppearances( int index )
        {
            int propertyCount = this.CaptionButtonsAppearancesPropertyCount;

            if ( index < 0 || propertyCount <= index )
                return;

            if ( this.GetHasCaptionButtonsAppearances( index ) )            
                this.captionButtonsAppearancesHolder[ index ].Reset();
        }

        internal void DisposeCaptionButtonsAppearances( )
        {
            if ( null != this.captionButtonsAppearancesHolder )
            {
                int propertyCount = this.CaptionButtonsAppearancesPropertyCount;
                for ( int i = 0; i < propertyCount; ++i )
                {
                    CaptionButtonsAppearances proxy = this.captionButtonsAppearancesHolder[ i ];
                    if ( null != proxy )
                    {
                        proxy.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        proxy.Dispose( );
                        this.captionButtonsAppearancesHolder[ i ] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of properties of CaptionButtonsAppearances type.
        /// </summary>
        protected internal virtual int CaptionButtonsAppearancesPropertyCount
        {
            get 
			{
				return FormStyleSettings.CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT; 
			}
        }

		#endregion // GetCaptionButtonsAppearances

		#region Navigate

		/// <summary>
		/// Navigates to another accessible object.
		/// </summary>
		/// <param name="ribbonAccessibleChildItem">The child item to navigate from.</param>
		/// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
		/// <returns>The <see cref="AccessibleObject"/> navigated to; null, if there is no accessible object in the specified direction.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		internal AccessibleObject Navigate( UltraformAccessibleChildItem ribbonAccessibleChildItem, AccessibleNavigation navdir )
		{
			int currIndex = (int)ribbonAccessibleChildItem;
			int childCount;

			switch ( navdir )
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
				case AccessibleNavigation.Left:
				case AccessibleNavigation.Right:
				case AccessibleNavigation.FirstChild:
				case AccessibleNavigation.LastChild:
					return null;

				case AccessibleNavigation.Next:

					currIndex++;
					break;

				case AccessibleNavigation.Previous:

					currIndex--;
					break;
			}

			childCount = this.AccessibilityObject.GetChildCount( ) - 1;
			if ( currIndex < 0 || currIndex > childCount )
				return null;

			return this.AccessibilityObject.GetChild( currIndex );
		}

		#endregion // Navigate

		#region UltraFormAccessibleObject

		/// <summary>
		/// Returns the UltraFormCaptionAreaAccessibilityObject.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public AccessibleObject UltraFormCaptionAreaAccessibilityObject
		{
			get
			{
				if ( null == this.ultraFormCaptionAreaAccessibilityObject )
				{
					object context = FormStyleSettings.UltraFormAccessibleObjectContext.CaptionArea;
					this.ultraFormCaptionAreaAccessibilityObject = this.FormManager.CreateAccessibilityInstance( new object [] { context, this } );
				}

				return this.ultraFormCaptionAreaAccessibilityObject;
			}
		}

		/// <summary>
		/// Returns the UltraFormCaptionMinimizeButtonAccessibilityObject.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AccessibleObject UltraFormCaptionMinimizeButtonAccessibilityObject
		{
			get
			{
				if ( null == this.ultraFormCaptionMinimizeButtonAccessibilityObject )
				{
					object [] context = new object [] { FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton, this, (int)SystemButtonId.Minimize };
					this.ultraFormCaptionMinimizeButtonAccessibilityObject = this.FormManager.CreateAccessibilityInstance( context );
				}

				return this.ultraFormCaptionMinimizeButtonAccessibilityObject;
			}
		}

		/// <summary>
		/// Returns the UltraFormCaptionMaximizeButtonAccessibilityObject.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AccessibleObject UltraFormCaptionMaximizeButtonAccessibilityObject
		{
			get
			{
				if ( null == this.ultraFormCaptionMaximizeButtonAccessibilityObject )
				{
					object [] context = new object [] { FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton, this, (int)SystemButtonId.Maximize };
					this.ultraFormCaptionMaximizeButtonAccessibilityObject = this.FormManager.CreateAccessibilityInstance( context );
				}

				return this.ultraFormCaptionMaximizeButtonAccessibilityObject;
			}
		}

		/// <summary>
		/// Returns the UltraFormCaptionCloseButtonAccessibilityObject.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public AccessibleObject UltraFormCaptionCloseButtonAccessibilityObject
		{
			get
			{
				if ( null == this.ultraFormCaptionCloseButtonAccessibilityObject )
				{
					object [] context = new object [] { FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton, this, (int)SystemButtonId.Close };
					this.ultraFormCaptionCloseButtonAccessibilityObject = this.FormManager.CreateAccessibilityInstance( context );
				}

				return this.ultraFormCaptionCloseButtonAccessibilityObject;
			}
		}
		#endregion // UltraFormAccessibleObject	
	}
}
