using System;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using System.Drawing;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a text element.
	/// </summary>
	/// <remarks>
	/// <p class="body">The text area is the primary region in a desktop alert in which a <see cref="DesktopAlertLinkType.Text"/> link element is positioned.</p>
	/// </remarks>
	public class TextAreaUIElement : DesktopAlertUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TextAreaUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		public TextAreaUIElement(UIElement parentElement) : base(parentElement) 
		{
		}
		#endregion //Constructor

		#region Base Class Overrides
		#region InitAppearance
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
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			UltraDesktopAlertWindow window = this.DesktopAlertControl;

			if (desktopAlert != null && window != null)
				desktopAlert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Text, ref appearance, ref requestedProps, FormattedTextUIState.Normal);
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Creates/positions the child elements of this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called when the <see cref="UIElement.RecreateChildElements()">RecreateChildElements</see> is called explicitly against this 
		/// element to re-build its child elements or when there are RecreateChildElementsState key-value-pairs in the element's contexts that denote something 
		/// in the context has changed. It's also called implicitly when the element is dirtied. A good place to create child elements is in the derived 
		/// element's InitializeChildElementsCollection method which gets called automatically when this method is called.</p>
		/// <seealso cref="UIElement.PositionChildElements()"/>
		/// <seealso cref="InitializeChildElementsCollection"/>
		/// </remarks>
		protected override void PositionChildElements()
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

			if (windowInfo == null)
				return;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			Rectangle bounds;

			bounds = this.RectInsideBorders;
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			DesktopAlertMetricsBase metrics = this.WindowInfo.Metrics;
			Margins insets = null;
			
			metrics.GetTextAreaSize(out insets);

			Rectangle rect = bounds;
			DesktopAlertUtilities.DeflateRect(ref rect, insets);

			LinkUIElement linkElement = null;

			linkElement = UIElement.ExtractExistingElement(oldElements, typeof(LinkUIElement), true) as LinkUIElement;

			if (linkElement == null)
				linkElement = new LinkUIElement(this, DesktopAlertLinkType.Text);
			else
				linkElement.Initialize(DesktopAlertLinkType.Text);
			
			linkElement.Rect = rect;
			this.ChildElements.Add(linkElement);
		}
		#endregion //PositionChildElements
		#endregion //Base Class Overrides
	}
}
