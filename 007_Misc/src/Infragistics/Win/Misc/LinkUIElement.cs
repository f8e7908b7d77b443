using System;
using System.Runtime.InteropServices;
using System.Drawing;
using Infragistics.Win.Misc;
using Infragistics.Win.FormattedLinkLabel;
using Misc=Infragistics.Win.Misc;

using Infragistics.Win.AppStyling;
using Micro=Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a link in a desktop alert.
	/// </summary>
	/// <remarks>
	/// <p class="body">A link is an element to display text that supports a number of formatting options. Clicking the text block in the link can fire an event. 
	/// Each link block can contain a number of runs of formatted text.</p>
	/// <p class="body">The formatted text tags are:</p>
	/// <ul>
	/// <li>&lt;c&gt; - colorized text e.g. <c #FFFFFF>some white text</c></li>
	/// <li>&lt;b&gt; - bold text e.g. <b>some bold text</b></li>
	/// <li>&lt;i&gt; - italic text e.g. <i>some italic text</i></li>
	/// <li>&lt;u&gt; - underline text e.g. <u>some underlined text</u></li>
	/// <li>&lt;s&gt; - strikeout text e.g. <s>some strikeout text</s></li>
	/// <li>&lt;link [arg]&gt; - hyperlink - i.e. an inline link to which an argument can be specified. e.g. &lt;link Link0&gt;&lt;u&gt;underlined link&lt;/u&gt;&lt;/link&gt; </li>
	/// </ul>
	/// <p class="body">Initially, the link element's <see cref="FormattedLinkLabel.FormattedTextUIElement.Value"/> will contain the string from the appropriate resolved text property e.g. <see cref="UltraWinDesktopAlert.UltraDesktopAlert.CaptionResolved"/> 
	/// and thus can contain embedded tags as described above. In addition, you can determine from this string if it contains any links using <see cref="FormattedLinkLabel.ParsedFormattedTextValue.ContainsLink"/> and the link
	/// that is being clicked using <see cref="LinkClickedEventArgs.LinkId"/>.</p>
	/// </remarks>
	public class LinkUIElement : FormattedTextUIElement, IToolTipItem
	{
		#region Member Variables

		private Misc.DesktopAlertLinkType linkType;
		private static LinkUIElement hotTrackingElement;
		private FormattedTextLinkStatus linkStatus;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">Immediate parent element.</param>
		/// <param name="linkType">Type of link being represented.</param>
		public LinkUIElement(UIElement parentElement, DesktopAlertLinkType linkType) : base(parentElement) 
		{
			this.Initialize(linkType);
		}
		
		#endregion //Constructor
		
		#region Methods

		/// <summary>
		/// Called by the constructor to initialize the element or re-initialize it for use by a different piece of data.
		/// </summary>
		/// <param name="linkType">Type of link being represented.</param>
		public void Initialize(DesktopAlertLinkType linkType)
		{
			this.linkType = linkType;
			this.PrimaryContext = this.linkType;
			string resolvedText = string.Empty;
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			switch (this.linkType)
			{
				case DesktopAlertLinkType.Caption:
					resolvedText = windowInfo.CaptionResolved;
					break;
				case DesktopAlertLinkType.Text:
					resolvedText = windowInfo.TextResolved;
					break;
				case DesktopAlertLinkType.Footer:
					resolvedText = windowInfo.FooterTextResolved;
					break;
			}

			this.linkStatus = FormattedTextLinkStatus.NoLink;

			try
			{
				// parse the text into a formatted text value which will determine its link status
				ParsedFormattedTextValue value = new ParsedFormattedTextValue(resolvedText);
				this.Value = value;

				// determine the link status
				this.linkStatus = value.IsLink ? FormattedTextLinkStatus.IsLink : (value.ContainsLink ? FormattedTextLinkStatus.HasLink : FormattedTextLinkStatus.NoLink);
			}
			catch
			{
			}
		}
		#endregion //Methods

		#region Properties

		#region Public

		#region LinkType

		/// <summary>
		/// Returns the type of link being displayed.
		/// </summary>
		public DesktopAlertLinkType LinkType
		{
			get { return this.linkType; }
		}
		#endregion //LinkType

		#endregion //Public

		#region Private/Internal
		#region AssociatedLinkElement

		private LinkUIElement AssociatedLinkElement
		{
			get
			{
				// only office 2007 style has caption and text as linked
				Misc.UltraDesktopAlert alert = this.DesktopAlert;

				if (alert == null || false == this.IsOffice2007Style)
					return null;

				Misc.DesktopAlertLinkType associatedLink = Misc.DesktopAlertLinkType.None;

				// since the caption and text are linked, determine the other link type based
				// on the link type we are representing
				switch (this.linkType)
				{
					case Misc.DesktopAlertLinkType.Caption:
						associatedLink = Misc.DesktopAlertLinkType.Text;
						break;
					case Misc.DesktopAlertLinkType.Text:
						associatedLink = Misc.DesktopAlertLinkType.Caption;
						break;
				}

				UltraDesktopAlertWindowUIElement windowUI = this.ControlElement as UltraDesktopAlertWindowUIElement;

				if (associatedLink == Misc.DesktopAlertLinkType.None || windowUI == null)
					return null;

				return windowUI.GetLinkElement(associatedLink);
			}
		}
		#endregion //AssociatedLinkElement

		#region IsHotTracking

		/// <summary>
		/// Gets a value indicating whether this element is hot tracking.
		/// </summary>
		public bool IsHotTracking
		{
			get 
			{
				if (hotTrackingElement == this)
					return true;

				LinkUIElement linkElement = this.AssociatedLinkElement;

				// for cases where we style the spans, they will technically
				// be a single link element but still appear distinct to the 
				// end-user so we should dispay as hot tracking when the other 
				// part is being hot tracked
				if (linkElement != null && hotTrackingElement == linkElement)
					return true;

				return false; 
			}
		}
		#endregion //IsHotTracking
		
		#region DesktopAlert
		/// <summary>
		/// Returns the <see cref="Misc.UltraDesktopAlert"/> component.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get
			{
				UltraDesktopAlertWindow control = this.DesktopAlertControl;

				if (control == null)
					return null;

				return control.DesktopAlert;
			}
		}
		#endregion //DesktopAlert

		#region DesktopAlertControl

		internal UltraDesktopAlertWindow DesktopAlertControl
		{
			get
			{
				return this.Control as UltraDesktopAlertWindow;
			}
		}
		#endregion //DesktopAlertControl

		#region WindowInfo
		/// <summary>
		/// Returns a UltraDesktopAlertWindowInfo reprsenting the window being displayed.
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get
			{
				UltraDesktopAlertWindow window = this.DesktopAlertControl;

				if (window == null)
					return null;

				return window.WindowInfo;
			}
		}
		#endregion //WindowInfo
		#endregion //Private/Internal

		#region Base Class Overrides
		#region ToolTipItem

		/// <summary>
		/// Specifies the <see cref="IToolTipItem"/> for tooltip resolution.  
		/// </summary>
		public override IToolTipItem ToolTipItem
		{
			get
			{
				return this;
			}
			set
			{
			}
		}
		#endregion //ToolTipItem

		#region UIRole
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> assigned to this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns null if no <see cref="Infragistics.Win.AppStyling.StyleUtilities.Role"/> is resolved for the control 
		/// or if no role is resolved for the role identifier for this element</p>
		/// </remarks>
		public override UIRole UIRole
		{
			get
			{
				Misc.UltraDesktopAlert alert = this.DesktopAlert;
				var role = alert != null
					? alert.ComponentRole as Misc.UltraWinDesktopAlert.UltraDesktopAlertRole
					: null;
				Misc.UltraWinDesktopAlert.UltraDesktopAlertApplicationStylingRole roleId = Misc.UltraWinDesktopAlert.UltraDesktopAlertRole.ToRoleId(this.LinkType);
				return role != null
					// the ToRoleId method will translate the link type enumeration
					// into the corresponding UIRole enum value
					? role.GetRole(Misc.UltraWinDesktopAlert.UltraDesktopAlertRoleInfo.ToInteger(roleId))
					: null;
			}
		}
		#endregion //UIRole

		#endregion //Base Class Overrides

		#region IsOffice2007Style

		internal bool IsOffice2007Style
		{
			get
			{
				Misc.UltraWinDesktopAlert.UltraDesktopAlertResolvedPropertyCache cache = this.WindowInfo?.DesktopAlertPropertyCache;

				if ( null == cache )
					return true;

				return cache.IsOffice2007Style;
			}
		}
		#endregion //IsOffice2007Style

		#endregion //Properties

		#region Base Class Overrides

		/// <summary>
		/// Initializes the appearance to be used to render the element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> instance that should be modified.</param>
		/// <param name="requestedProps">Determines what properties are requested for resolution. Initially, this reference will specify all of the appearance values that are being requested. If your element is able to resolve any of the properties then reset the flag to indicate that the property doesn't need to be resolved any further.</param>
		/// <remarks>
		/// <p class="body">By convention, the parameters are initialized to make it easier to resolve the appearance value. In particular, the appearance's Context is initialized to IUIElementCreationFilter, the Flags to be AlwaysResolve and the RequestedProps to the list of desired properties being resolved (AllRenderingProps). This way it is sufficient to call appearance.MergedAppearance(appearanceToMerge.Data, requestedProps). Note, however that this is not a requirement.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			InitAppearanceHelper(ref appearance, ref requestedProps, string.Empty);
			// resolve the border info
			base.InitAppearance(ref appearance, ref requestedProps);

			requestedProps &= ~(AppearancePropFlags.BorderColorInner | 
					AppearancePropFlags.BorderAlphaLevel | 
					AppearancePropFlags.BorderAlphaLevel2 | 
					AppearancePropFlags.BorderColor2 | 
					AppearancePropFlags.BorderColorInner2 | 
					AppearancePropFlags.BorderColor3DBase);
		}

		/// <summary>
		/// Initializes a new AppearanceData structure for rendering the custom element. 
		/// </summary>
		/// <param name="appearance">Appearance object whose properties need to be resolved.</param>
		/// <param name="requestedProps">Determines what properties are requested for resolution. Initially, this reference will specify all of the appearance values that are being requested. If your element is able to resolve any of the properties then reset the flag to indicate that the property doesn't need to be resolved any further.</param>
		/// <param name="customArea">Specifies a custom area or "region" to which this element belongs. The <see cref="UIElement.HasCustomArea">HasCustomArea</see> and <see cref="UIElement.GetCustomAreaAppearance()">GetCustomAreaAppearance</see> methods can be used to determine/add a custom area for descendants of this element.</param>
		/// <remarks>
		/// <p class="body">By convention, the parameters are initialized to make it easier to resolve the appearance value. In particular, the appearance's Context is initialized to IUIElementCreationFilter, the Flags to be AlwaysResolve and the RequestedProps to the list of desired properties being resolved (AllRenderingProps). This way it is sufficient to call appearance.MergedAppearance(appearanceToMerge.Data, requestedProps). Note, however that this is not a requirement.</p>
		/// </remarks>
		protected override void InitCustomAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, string customArea)
		{
			InitAppearanceHelper(ref appearance, ref requestedProps, customArea);
			base.InitCustomAppearance(ref appearance, ref requestedProps, customArea);
		}

		private void InitAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, string customArea)
		{
			UltraDesktopAlert alert = this.DesktopAlert;
			UltraDesktopAlertWindow control = this.DesktopAlertControl;

			if (alert != null && control != null)
			{
				FormattedTextUIState uiState = this.IsHotTracking ? FormattedTextUIState.HotTracked : FormattedTextUIState.Normal;
				alert.AppearanceManager.ResolveFormattedTextAppearance(LinkType, this.linkStatus, ref appearance, ref requestedProps, uiState);
			}
		}

		/// <summary>
		/// Invoked when the mouse moves into the element's rectangle.
		/// </summary>
		protected override void OnMouseEnter()
		{
			hotTrackingElement = this;
			base.OnMouseEnter ();

			this.Invalidate();

			LinkUIElement linkElement = this.AssociatedLinkElement;

			if (linkElement != null)
				linkElement.Invalidate();
		}
		
		/// <summary>
		/// Invoked when the mouse moves out the of the element's rectangle.
		/// </summary>
		protected override void OnMouseLeave()
		{
			hotTrackingElement = null;
			base.OnMouseLeave ();

			this.Invalidate();

			LinkUIElement linkElement = this.AssociatedLinkElement;

			if (linkElement != null)
				linkElement.Invalidate();
		}

		/// <summary>
		/// Invoked when retrieving a context by type from an element.
		/// </summary>
		/// <param name="type">The <see cref="System.Type"/> of the object being requested.</param>
		/// <param name="checkParentElementContexts">If true and the type cannot be found in the contexts of this element, the parent element's contexts will be checked.</param>
		/// <returns>Null if the context type could not be found or if the owner does not support contexts.</returns>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if (type == typeof(Misc.DesktopAlertLinkType))
				return this.LinkType;

			return base.GetContext (type, checkParentElementContexts);
		}

		/// <summary>
		/// Invoked when link on the element has been clicked.
		/// </summary>
		/// <param name="e">Contains the <see cref="LinkClickedEventArgs.LinkId"/> of the link clicked.</param>
		protected override void OnLinkClicked(LinkClickedEventArgs e)
		{
			UltraDesktopAlert alert = this.DesktopAlert;

			if (alert != null)
				alert.OnLinkClick(this.LinkType, this.WindowInfo, e);

			base.OnLinkClicked (e);
		}
		#endregion //Base Class Overrides
		
		#region IToolTipItem Members

		ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
		{
			bool isOffice2007Style = this.IsOffice2007Style;
			string toolTip = string.Empty;

			string styleName = isOffice2007Style
				? Infragistics.Win.Misc.DesktopAlertStyle.Office2007.ToString()
				: Infragistics.Win.Misc.DesktopAlertStyle.WindowsLiveMessenger.ToString();

			switch (this.linkType)
			{
				case DesktopAlertLinkType.Caption:
					toolTip = Infragistics.Shared.SR.GetString(string.Format("DesktopAlertLinkUIElement_Caption_ToolTipText_{0}", styleName));
					break;
				case DesktopAlertLinkType.Text:
					toolTip = Infragistics.Shared.SR.GetString(string.Format("DesktopAlertLinkUIElement_Text_ToolTipText_{0}", styleName));
					break;
				case DesktopAlertLinkType.Footer:
					toolTip = Infragistics.Shared.SR.GetString(string.Format("DesktopAlertLinkUIElement_Footer_ToolTipText_{0}", styleName));
					break;
			}

			toolTipInfo.ToolTipText = toolTip;
			toolTipInfo.DisplayStyle = isOffice2007Style ? ToolTipDisplayStyle.Office2007 : ToolTipDisplayStyle.Default;

			return toolTipInfo;
		}

		#endregion
	}
}
