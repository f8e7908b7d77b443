using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.FormattedLinkLabel
{
    #region SectionUIElement Class
    /// <summary>
	/// Base class for section UI elements. A section UI element is one that can appear in the root-level block
	/// collection.
	/// </summary>
	public class SectionUIElement : UIElement
	{
        #region Private Vars

        private NodeBase		node				= null;
		private DefaultableBoolean shouldDrawBackColor = DefaultableBoolean.Default;

		/// <summary>
        /// Line number of the element.
        /// </summary>
        private int				lineNumber;

		/// <summary>
		/// Portion of the element that is selected. The coordinates for this rect are relative
		/// to the origin of the element.
		/// </summary>
		private Rectangle		selectedPortion = Rectangle.Empty;

		/// <summary>
		/// Text Range for this element.
		/// </summary>
		private FormattedTextEditInfo.Range caretRange = FormattedTextEditInfo.Range.Empty;

        #endregion //Private Vars

        #region Constructor

        /// <summary>
		/// Initializes a new <see cref="SectionUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element to which the new instance is parented.</param>
		public SectionUIElement( UIElement parent ) : base(parent)
		{
		}

        #endregion //Constructor

        #region Node

        internal NodeBase Node
		{
			get { return this.node; }
		}

        #endregion //Node

        #region FormattedTextElem

        /// <summary>
		/// Gets the topmost <see cref="FormattedTextUIElement"/> element in this element's heirarchy.
		/// </summary>
		internal FormattedTextUIElement	FormattedTextElem
		{
			get
			{
				for (UIElement parent = this; parent != null; parent = parent.Parent)
				{
					if (parent is FormattedTextUIElement)
						return parent as FormattedTextUIElement;
				}

				return null;
			}
		}

        #endregion //FormattedTextElem

        #region ParentSectionElem

        internal SectionUIElement ParentSectionElem
		{
			get
			{
				for (UIElement parent = this.parentElement; parent != null; parent = parent.Parent)
				{
					if (parent is SectionUIElement)
						return parent as SectionUIElement;
				}

				return null;
			}
		}

        #endregion //ParentSectionElem

        #region UIStateInfo

        internal virtual FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				FormattedTextUIElement elem = this.FormattedTextElem;

				return elem != null ? elem.UIStateInfo : null;
			}
		}

        #endregion //UIStateInfo

        #region Initialize

        internal void Initialize(NodeBase node)
		{
			this.node = node;
			this.PrimaryContext = this.node;

			ResetEditInfo();

			this.shouldDrawBackColor = DefaultableBoolean.Default;
		}

        #endregion //Initialize

        #region ResetEditInfo

        internal void ResetEditInfo()
		{
			this.selectedPortion = Rectangle.Empty;
            ResetLineNumber();
		}

        #endregion //ResetEditInfo

        #region ResetSelectedPortion

        internal void ResetSelectedPortion()
		{
			this.selectedPortion = Rectangle.Empty;
		}

        #endregion //ResetSelectedPortion

        #region InitializeEditInfo

        internal virtual void InitializeEditInfo(PositionElementsCache cache)
		{
			// Make sure not to use the editinfo cached in the FormattedTextUIElement
			// which may be different than the one currently being used when we're
			// dealing with an editor.
			FormattedTextEditInfo editInfo = cache.EditInfo;

			NodeBase node = this.Node;
			if (node != null && editInfo != null)
			{
				this.selectedPortion = Rectangle.Empty;

				// Find the intersection of the current selection and this element's range
				FormattedTextEditInfo.Range selectionRange = editInfo.CurrentSelection;
				FormattedTextEditInfo.Range textRange = editInfo.CaretInfoCache.GetCaretRange(node);
                
				if (selectionRange.IntersectsWith(textRange) && !editInfo.HideSelection)
				{
					// Now make the selection range relative to this element's start position
					selectionRange.Offset(-textRange.Start);

					// Now trim the selection range to fit within this element's caret range
					selectionRange.Intersect(this.CaretRange);

					this.selectedPortion = GetSelectionRect(cache, selectionRange);
				}
			}
		}

        #endregion //InitializeEditInfo 
    
        #region GetSelectedRectHelper

        internal Rectangle GetSelectedRectHelper()
		{
			Rectangle rect = this.selectedPortion;

			if (!rect.IsEmpty)
			{
				Rectangle originRect = this.Rect;
				rect.Offset(originRect.Location);
			}

			return rect;
		}

        #endregion //GetSelectedRectHelper

        #region CaretRange

        internal FormattedTextEditInfo.Range CaretRange
		{							
			get { return this.caretRange; }
			set { this.caretRange = value; }
		}

        #endregion //CaretRange

        #region GetCaretPositionFromPoint

        internal virtual int GetCaretPositionFromPoint(PositionElementsCache cache, Point location)
		{
			// First, see if a child determines the position
			if (this.HasChildElements)
			{
				SectionUIElement elem;

				// try for the closest element to the left.					
				elem = FormattedTextEditInfo.GetClosestSectionElemToLeft(this.ChildElements, location);

				if (elem == null)
					elem = FormattedTextEditInfo.GetClosestSectionElemToRight(this.ChildElements, location);

				if (elem == null)
					elem = FormattedTextEditInfo.GetClosestSectionElemAbove(this.ChildElements, location);

				if (elem == null)
					elem = FormattedTextEditInfo.GetClosestSectionElemBelow(this.ChildElements, location);

				if (elem != null)
				{
					int pos = elem.GetCaretPositionFromPoint(cache, location);
					if (pos >= 0)
						return pos;
				}
			}

			// If not, then use the midpoint of the element
			FormattedTextEditInfo.Range caretRange = this.CaretRange;
			if (!caretRange.IsEmpty)
			{
				NodeBase node = this.Node;
				if (node != null)
				{
					int pos = 0;

					Rectangle rect = this.Rect;
					if (location.X > rect.X + (rect.Width / 2))
						pos++;

					pos = AdjustForDisallowedPositions(pos, this.DisallowCaretPositions, this.CaretRange);

					if (pos >= 0)
						pos += this.CaretRange.Start + cache.EditInfo.GetNodeCaretStartPosition(node);

					return pos;
				}
			}

			// No position could be determined
			return -1;
		}

        #endregion //GetCaretPositionFromPoint

        #region AdjustForDisallowedPositions

        internal static int AdjustForDisallowedPositions(int pos, FormattedTextEditInfo.Range disallowedPositions, FormattedTextEditInfo.Range validRange)
		{
			if (disallowedPositions.Contains(pos))
			{
				pos = disallowedPositions.Start - 1;

                if (!validRange.Contains(pos))
					pos = disallowedPositions.End;

				if (!validRange.Contains(pos))
					pos = -1;
			}

			return pos;
		}

        #endregion //AdjustForDisallowedPositions

        #region GetCaretRect

        internal Rectangle GetCaretRect(PositionElementsCache cache, int caretPosition)
		{
			Rectangle selectionRect, caretRect;
			this.GetCaretAndSelectionRects(cache, FormattedTextEditInfo.Range.Empty, caretPosition, out selectionRect, out caretRect);

			return caretRect;
		}	        

        #endregion //GetCaretRect
		
		#region GetSelectionRect

		internal Rectangle GetSelectionRect(PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange)
		{
			Rectangle selectionRect, caretRect;
			this.GetCaretAndSelectionRects(cache, selectionRange, -1, out selectionRect, out caretRect);

			return selectionRect;
		}	        

        #endregion //GetSelectionRect

        #region GetCaretAndSelectionRects

		internal virtual void GetCaretAndSelectionRects(PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange, int caretPosition, out Rectangle selectionRect, out Rectangle caretRect)
		{
			selectionRect = Rectangle.Empty;
			caretRect = Rectangle.Empty;

			FormattedTextEditInfo editInfo = cache.EditInfo;
			Rectangle rect = this.Rect;
			FormattedTextEditInfo.Range range = this.CaretRange;

			if (editInfo == null || range.IsEmpty)
				return;

			// First determine if we're being asked about this element
			if (range.Equals(selectionRange))
				selectionRect = new Rectangle(0, 0, rect.Width, rect.Height);

			// Now ask question about the cursor position - if there is a cursor position
			if (caretPosition >= 0 && !this.DisallowCaretPositions.Contains(caretPosition))
			{
				if (caretPosition == range.Start)
					caretRect = new Rectangle(0, 0, 1, rect.Height);
				else if (caretPosition <= range.End)
					caretRect = new Rectangle(rect.Width, 0, 1, rect.Height);
			}
		}	 
        #endregion //GetCaretAndSelectionRects

        #region DisallowCaretPositions

        internal virtual FormattedTextEditInfo.Range DisallowCaretPositions
		{
			get { return FormattedTextEditInfo.Range.Empty; }
		}

        #endregion //DisallowCaretPositions

        #region ShouldDrawSelectedBackColor

        internal virtual bool ShouldDrawSelectedBackColor
		{
			get { return true; }
		}

		#endregion //ShouldDrawSelectedBackColor

		#region DrawSelectedRectHelper

		internal void DrawSelectedRectHelper(ref UIElementDrawParams drawParams, bool semiTransparent)
		{
			// Fill the selected rect if we have one
			Rectangle rect = this.GetSelectedRectHelper();

			if (!rect.IsEmpty)
			{
				drawParams.AppearanceData.BackColor = SystemColors.Highlight;

				if (semiTransparent)
				{
					drawParams.AppearanceData.BackColorAlpha = Alpha.UseAlphaLevel;
					drawParams.AppearanceData.AlphaLevel = 150;
				}

				drawParams.DrawBackColor(rect);
			}
		}

        #endregion //DrawSelectedRectHelper

        #region LineNumber

        internal int LineNumber
        {
            get
            {
                return lineNumber;
            }
            set
            {
                lineNumber = value;
            }
        }

        #endregion //LineNumber

        #region ResetLineNumber

        internal void ResetLineNumber()
        {
            lineNumber = 0;
        }

        #endregion //ResetLineNumber

        #region ShouldDrawBackColor

        internal bool ShouldDrawBackColor
		{
			get
			{
				// If the value hasn't been cached, check it on demand
				if (this.shouldDrawBackColor == DefaultableBoolean.Default)
				{
					AppearancePropFlags sectionFlags = AppearancePropFlags.BackColor
													  | AppearancePropFlags.ImageBackground
													  | AppearancePropFlags.BackColor2
													  | AppearancePropFlags.BackGradientStyle
													  | AppearancePropFlags.BackHatchStyle;
		
					AppearancePropFlags flags = sectionFlags;

					NodeBase sectionNode = this.Node;
					SectionUIElement parentSectionElem = this.ParentSectionElem;
					NodeBase parentNode = parentSectionElem != null ? parentSectionElem.Node : null;
					AppearanceData appData = new AppearanceData();

				
					sectionNode.ResolveAppearance( ref appData, ref flags, this, parentNode );
				
					// If the flags haven't changed, then the section has nothing set
					this.shouldDrawBackColor = (flags != sectionFlags) ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return DefaultableBoolean.True == this.shouldDrawBackColor;
			}
		}

        #endregion //ShouldDrawBackColor

        #region InternalSetShouldDrawBackColor

        internal void InternalSetShouldDrawBackColor( DefaultableBoolean val )
		{
			this.shouldDrawBackColor = val;
		}

        #endregion //InternalSetShouldDrawBackColor

        #region InitAppearance

        /// <summary>
		/// Called when an element needs to initialize the appearance it will use when drawing itself and its children.
		/// </summary>
		/// <param name="appData">The structure that needs to be populated.</param>
		/// <param name="flags">A flagged enumeration identifying which appearance properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			NodeBase node = this.Node;

			if (node != null)
				node.ResolveAppearance(ref appData, ref flags, this);
		}

        #endregion //InitAppearance

		#region Overrides

		#region BorderSides
		
		/// <summary>
        /// Returns or sets a combination of flags indicating the sides of the element that a border should be drawn on.
        /// </summary>
		public override Border3DSide BorderSides
		{
			get { return StyleInfo.ToBorder3DSide(Node.BorderSidesResolved); }
			set { base.BorderSides = value; }
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.UIElementBorderStyle"/> used to draw the element's border.
        /// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return Node.BorderStyleResolved; }
			set { base.BorderStyle = value; }
		}
		
		#endregion BorderStyle

		#region DrawBackColor
		
		/// <summary>
        /// Draws the element's background color.
        /// </summary>
        /// <param name="drawParams">A structure that contains information about the element being drawn.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if ( this.ShouldDrawBackColor )
				base.DrawBackColor(ref drawParams);

            if ( this.ShouldDrawSelectedBackColor )
				DrawSelectedRectHelper(ref drawParams, false);
		}
		
		#endregion DrawBackColor
        
		#region DrawImageBackground
		
		/// <summary>
		/// Render the image background for this element
		/// </summary>
		/// <param name="drawParams">Parameter block providing information on how to draw for the element</param>
		/// <remarks>
		/// <p class="body">Deriving from this method implies that your element will draw a user settable background image.
		/// The implementation of this method provided by the base element resolves the Appearance of the element and if
		/// the ImageBackground property of that Appearance is non-null it will draw a background image based on the image
		/// and the ImageBackgroundStyle property of the resolved Appearance.
		/// </p>
		/// <p class="body">When implementing a derived method you should either implement the rendering of the background
		/// image yourself or call back into the base method.
		/// </p>
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// do nothing
		}
		
		#endregion DrawImageBackground

        #region PositionChildElements

        /// <summary>
        /// Positions any child elements of the current element
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is invoked whenever the elements positioning logic is restarted.</para>
        /// </remarks>
        protected override void PositionChildElements()
        {
            NodeToolTipItem.SetToolTipItem(this);
        }

        #endregion //PositionChildElements

        #region UIRole
	
        /// <summary>
        /// The UIRole that provides the color scheme used when drawing this section ui elem. Providing an implementation of this callback 
        /// allows a derived section ui elem class to provide more specialized color scheme resolution.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                NodeBase node = this.Node;

                // If the section is an anchor (or is contained within an anchor), then just return the link role.
                if ( null != node && null != node.GetAncestor( typeof( NodeAnchor ) ) )
                    return this.GetUIRole( "Link" );

                return base.UIRole;
            }
        }

        #endregion //UIRole

		#endregion Overrides
    }

    #endregion // SectionUIElement Class
}
