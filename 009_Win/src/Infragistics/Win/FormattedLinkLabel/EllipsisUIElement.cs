namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// An EllipsisUIElement displays an ellipsis character to designate the text is trimmed.
	/// </summary>
	public class EllipsisUIElement : UIElement
	{
		internal	const	string		ELLIPSIS = "…";

		private PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo;

		/// <summary>
		/// Constructor. Basic initialization only is done. Ellipsis elements will be 
		/// instantiated and initialized by the TextSectionUIElement.
		/// </summary>
		public EllipsisUIElement(UIElement parent) : base(parent)
		{
		}

		internal void Initialize(PositionElementsInfo.ElementTextTrimmingInfo trimmingInfo)
		{
			this.trimmingInfo = trimmingInfo;
		}

		protected override void InitAppearance(ref AppearanceData appData,
			ref AppearancePropFlags flags)
		{
			// use the appearance of the section that holds the ellipsis
			if (trimmingInfo != null && trimmingInfo.nodeElem is SectionUIElement)
			{
				SectionUIElement elem	= trimmingInfo.nodeElem as SectionUIElement;
				NodeBase node			= elem.Node;
				if (node != null)
				{
					node.ResolveAppearance(ref appData, ref flags, elem);
				}
			}
		}


		/// <summary>
		/// Draws the content area rectangle
		/// </summary>
		/// <param name="drawParams">The draw parameters</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// get the uiinfo from the parent FormattedText
			FormattedTextUIElement formattedTextUIElem
				= (FormattedTextUIElement)this.GetAncestor(typeof(FormattedTextUIElement));
			FormattedTextUIStateInfo uiInfo
				= (formattedTextUIElem == null) ? null :formattedTextUIElem.UIStateInfo;
			if (uiInfo != null)
			{
				// the three dots!
				TextSectionUIElement.DrawTextHelper(ref drawParams, uiInfo, ELLIPSIS, this.RectInsideBorders);
			}
		}

		// don't draw a backcolor
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
	}
}
