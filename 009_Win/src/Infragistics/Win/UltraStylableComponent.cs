using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    /// <summary>
	/// A speicalized version of an UltraComponentBase class that supports 
	/// <see cref="Infragistics.Win.AppStyling.ComponentRole"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">Deriving from this class instead of UltraComponentBase directly will enable you to customize 
	/// the behavior and looks of your components using the new AppStyling framework. <see cref="StyleManager"/> 
	/// is the root of this framework. It provides API for managing 
	/// <see cref="Style"/> <see cref="Library">libraries</see>. 
	/// The style libraries contain style information for controls and how they should render under  
	/// different conditions. Style libraries can be added to StyleManager using the 
	/// <see cref="Infragistics.Win.AppStyling.StyleManager.Load(string,LibraryAccessibility)">Load</see> 
	/// method. API is provided for switching between style libraries as well as for creating completely customized 
	/// style libraries. For rest of the API for styling, please refer to the Namespace level topics. 
	/// </p>
	/// </remarks>
	[ Designer( "Infragistics.Shared.UltraComponentDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof( System.ComponentModel.Design.IDesigner ) ) ]
    public abstract class UltraStylableComponent : UltraComponentBase, ISupportAppStyling
	{

		#region Member Variables

		private ComponentRole componentRole;

        #endregion // Member Variables

		/// <summary>
		/// Initializes a new instance of UltraStylableComponent
		/// </summary>
		protected UltraStylableComponent()
		{
			// When a new instance of a class derived from UltraStylableComponent gets created
			// call StyleManager to verify that the style information for the class is registered.
			// This also verifies that the ResolutionOrder information for each StyleResolver property
			// and its base properties are registered. We do this because later when we ask for
			// the resolution order, we expect the ResolutionOrder information to be present, so
			// if its not present i.e. was introduced after the last assembly reference, then we
			// want [re]set it up.
			//
			StyleManager.VerifyStyleInformationRegistered( this.GetType( ) );
		}

		#region StyleSetName Property

		/// <summary>
		/// Name of the <see cref="Style.StyleSet">StyleSet</see> to use.
		/// </summary>
		/// <remarks>
		/// <p class="body">The StyleSetName property can be used to organize the elements within a style library. A StyleSet represents 
		/// a group of styles within a library for use with a specific type of control (Button, Calendar, Grid, etc) or with a 
		/// specific component (BackColorBrush, FontData, etc). Each StyleSet has its own keyword which must be used to identify and 
		/// override elements that belong to it. The StyleSetName property is set to the name of the StyleSet that should be used for 
		/// resolving the role for this component.
		/// </p>
		/// <p class="body">The full name (keyword) of each element in a StyleSet is made up of the following three parts.</p>
		/// <ul>
		/// <li><i>StyleSet.Name</i> + <i>ComponentRole.Name</i> + <i>Property.Name</i></li>
		/// -OR-
		/// <li><i>StyleSet.Name</i> + <i>UIRole.Name</i> + <i>Property.Name</i></li>
		/// </ul>
		/// <p class="body">where <b>StyleSet.Name</b> is the name of the style-set and <b>Property.Name</b> is the name of the 
		/// property whose resolved value is present in the style-set being specific to the component role or the UI role. Please
		/// refer to help on each of the two to learn more about their hierarchies and keywords.
		/// <see cref="Style.StyleSet"/> is a collection of <see cref="Style.Style">Style</see> instances. A style instance 
		/// contains the <see cref="Style.Style.Value">resolved value</see> for a given StyleProperty. Each style is also
		/// identified by a <see cref="ComponentRoleResolver.StyleKey">StyleKey</see> which is a combination of Style's name 
		/// and its parent's name. For example, a style in a style-set named CalendarBackColor for a calendar property named 
		/// Selected and whose parent is DayOfWeek will have a style key of CalendarBackColor-Calendar-DayOfWeek-Selected. Similarly,
		/// an element in a style-set named CalendarFont for the property named BoldItemsFont and whose parent is a control named 
		/// Calendar will have a keyword of CalendarFont-Calendar-BoldItemsFont.
		/// </p>
		/// <para class="body">An important concept to understand is that the resolution mechanism is property-centric. That is, to 
		/// resolve a property, this framework will search in <i>all</i> <see cref="Style.StyleSet">style-sets</see> in the 
		/// <see cref="Style.Library"/>. This may, at first, sound odd, but the reason we search all style-sets, not just the one 
		/// specified by the StyleSetName, first is to locate all the possible style instances that exist for the given property. 
		/// Consider, for instance, the resolution of a BackColor property on a UltraButton control. BackColor property is defined 
		/// in the base ButtonBase class, thus a UltraButton's BackColor property can be set independent of the UltraButton's 
		/// default BackColor property (which is defined in the UltraButton class.) The UltraButton's appearance can be influenced 
		/// by many properties and all of the possible style instances that define the colors used by those properties reside in 
		/// different style sets. For example, here is a small subset of keywords (not accounting for the parents of each style) 
		/// that can influence the UltraButton's BackColor properties:
		/// </para>
		/// <ul>
		/// <li><i><b>SomeStyleSet-UltraButton-BackColor</b></i></li>
		/// <li><i><b>UltraButtonBackColor-UltraButton-BackColor</b></i></li>
		/// <li><i><b>SomeStyleSet-ButtonInterface-BackColor</b></i></li>
		/// <li><i><b>FormBackColor-UIRole-BackColor</b></i></li>
		/// <li><i><b>SomeStyleSet-Control-BackColor</b></i></li>
		/// <li><i><b>UltraWinTabStyle-UltraTabControl-ButtonsBackColor</b></i></li>
		/// </ul>
		/// <p class="body">Please note that the StyleSetName property is only used in cases styles for a <i>given</i> property 
		/// exists in more than one StyleSet. So, for instance, if the styles for the BackColor property exist only in one 
		/// StyleSet, then the StyleSetName of the component will be irrelevant. A further important point to note is that the framework 
		/// will always favor a style that belongs to the StyleSetName StyleSet. So, for instance, if there are two or more keywords 
		/// (and only two are specified above), then the resolution mechanism will always favor 
		/// <i>SomeStyleSet-UltraButton-BackColor</i> style if present over others. Only if that style is not present, it will search 
		/// for the next highest keyword. In cases where no style exists with a StyleSetName prefix, it will go through the resolution 
		/// algorithm. Please refer to <see cref="ComponentRoleResolver"/>, <see cref="BaseRoleResolver"/>, 
		/// <see cref="ComponentRole"/>, <see cref="StyleManager"/> and <see cref="Library"/> classes for more information on 
		/// the processes that are involved in the resolution.
		/// </p>
		/// </remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraStylableComponent_P_StyleSetName" ) ]
		[ DefaultValue( "" ) ]
		public string StyleSetName
		{
			get
			{
				if ( this.ComponentRole != null )
					return this.ComponentRole.StyleSetName;

				return string.Empty;
			}
			set
			{
				if ( value != this.StyleSetName )
				{
					if ( this.ComponentRole != null )
					{
						this.ComponentRole.StyleSetName = value;

						NotifyPropChange( UltraControlPropIds.StyleSetName );
					}
				}
			}
		}

		#endregion // StyleSetName Property

		#region ComponentRole Property

		/// <summary>
		/// Represents a general specific role that defines the look under different states. For example, calendar header,
		/// calendar button's look when it is in pressed state, etc. In this sense the ComponentRole is more specific
		/// than the <see cref="UIRole"/>. It's specific to the component and not based on the UI element's role
		/// in the application.
		/// </summary>
		/// <remarks>
		/// <p class="body">ComponentRole is similar to the <see cref="UIRole"/> insofar as a ComponentRole 
		/// is a generic role that defines the look of a uielement, under different states, that belongs to a specific component. For 
		/// example the ComponentRole for calendar, calendar day of week, calendar's buttons, etc. The UI 
		/// role for these are CalendarMonth, CalendarDayOfWeek, CalendarButtons, etc. An instance of a ComponentRole is represented 
		/// by the <see cref="ComponentRoleResolver"/> class. A component resolves one or more 
		/// properties, which each have such different UI roles. For example a calendar has about 30 different UI 
		/// roles (CalendarMonth, CalendarYear, etc). A ComponentRoleResolver instance 
		/// however is a point-in-time resolved of the specific properties. This fundamentally enables components 
		/// to be reused across different applications which each can resolve the exact same component 
		/// property to differing styles and RoleResolver. In the case of calendar's day of week element, the UIRole is 
		/// CalendarDayOfWeek. However different applications within the same company may want to resolve that element 
		/// to three possible roles i.e. CalendarDayOfWeekShort, CalendarDayOfWeekMedium or CalendarDayOfWeekLong. The 
		/// resolution algorithm provides just that flexibility.
		/// </p>
		/// <p class="body">
		/// As mentioned above, a UltraCalendar component resolves its appearance for its various elements using over 30 
		/// different UI roles. Within a single application we may only need to style 3 properties 
		/// (CalendarDayOfWeekShort, CalendarDayOfWeekMedium, and CalendarDayOfWeekLong) to give that element a very customized look. 
		/// However, we may not need to customize any of the other elements, such as the UIRole for elements rendering 
		/// calendar's month, which may want to resolve to its defaults standards that other components use throughout the 
		/// application. However, if we want to apply customizations to all the UIRoles for a given component throughout the 
		/// entire application, the ComponentRole provides that to us. For example, rather than specifically setting the 
		/// calendar's day of week elements, we can apply specific customizations for all the elements within the calendar. 
		/// Also, the element on a calendar that is currently bold (a month that has some activity for that day) has a 
		/// different behavior than an element that is not bold. The ComponentRole helps us in expressing behaviour for such 
		/// cases as well. Rather than exhaustively defining properties for all the 30+ UIRoles associated with a UltraCalendar 
		/// control, we need to only define a few ComponentRoleResolver for the UltraCalendar control and thus drastically 
		/// reducing the overheard.
		/// </p>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public ComponentRole ComponentRole
		{
			get
			{
				if ( null == this.componentRole )
					this.componentRole = this.CreateComponentRole( );

				return this.componentRole;
			}
		}

		#endregion // ComponentRole Property

		#region CreateComponentRole

		/// <summary>
		/// Creates a ComponentRole instance for the component. Override this method to provide a component 
		/// specific  ComponentRole.
		/// </summary>
		/// <returns>The ComponentRole for the component, or null.</returns>
		protected virtual ComponentRole CreateComponentRole( )
		{
			return null;
		}

		#endregion // CreateComponentRole

		#region Base Class Overrides
		
			#region UseAppStyling

		/// <summary>
		/// Indicates whether component's role should be resolved using 
		/// style libraries or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">StyleLibrary object model provides a way to have a control's look driven 
		/// independent of it's true behavior. In several cases a given end user application might 
		/// not want to conform to the look and feel customizations to a given control. In such cases 
		/// the UseAppStyling property can be set to False to prevent the control from resolving its look 
		/// from the associated style libraries.
		/// </p>
		/// <seealso cref="ComponentRole.Enabled" />
		/// </remarks>
		[ DefaultValue( true ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_UltraStylableComponent_P_UseAppStyling" ) ]
		public bool UseAppStyling
		{
			get
			{
				return null != this.ComponentRole ? this.ComponentRole.Enabled : true;
			}
			set
			{
				if ( value != this.UseAppStyling )
				{
					if ( null != this.ComponentRole )
					{
						this.ComponentRole.Enabled = value;

						// We need to notify the prop-change because clients might want to 
						// reset the state to default during InitializeLayout in which case
						// we need to notify the prop-changes so the control refreshes.
						// 
						this.NotifyPropChange( UltraControlPropIds.UseAppStyling );
					}
				}
			}
		}

			#endregion // UseAppStyling

		#region StyleLibraryName

		/// <summary>
		/// Indicates which style library from within the StyleManager items collection this component should use.
		/// </summary>
		[ DefaultValue( "" ) ]
		[ LocalizedDescription( "LD_UltraStylableComponent_P_StyleLibraryName" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public string StyleLibraryName
		{
			get
			{
				if ( null != this.ComponentRole )
					return this.ComponentRole.StyleLibraryName;

				return string.Empty;
			}
			set
			{
				if ( value != this.StyleLibraryName )
				{
					if ( null != this.ComponentRole )
					{
						this.ComponentRole.StyleLibraryName = value;
						this.NotifyPropChange( UltraControlPropIds.StyleLibraryName );
					}
				}
			}
		}

		#endregion StyleLibraryName

		#region Dispose

		/// <summary>
		/// Releases the resources used by the component.
		/// </summary>
		/// <param name="disposing">True when called from Dispose.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.componentRole )
					this.componentRole.Dispose( );
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#endregion // Base Class Overrides
	}
}
