namespace Infragistics.Win.UltraWinGrid
{
    #region Using directives
    
    using System;
    using System.Collections.Generic;
    using Infragistics;
    using Infragistics.Shared;
    using Infragistics.Win;
    using System.Diagnostics;
    using Infragistics.Win.Layout;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.UltraWinGrid.Serialization;
	
	#endregion // Using directives

    #region SummaryFooterUIElement
    
	/// <summary>
	/// Summary Footer UI Element
	/// </summary>
    /// <remarks>
    /// <para class="body">UIElement used to display Summary Footer.</para>
    /// </remarks>
    public class SummaryFooterUIElement : UIElement
    {
		#region Data Members

		private SummaryDisplayAreaContext summaryDisplayAreaContext;

		#endregion // Data Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="rows">RowsCollection that the SummaryFooter corresponds to</param>
		public SummaryFooterUIElement( UIElement parent, RowsCollection rows )
			: this( parent, rows, SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed )
		{
		}

		internal SummaryFooterUIElement( UIElement parent, RowsCollection rows, SummaryDisplayAreaContext summaryDisplayAreaContext ) : base( parent )
		{
			this.Initialize( rows, summaryDisplayAreaContext );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="rows">RowsCollection that the SummaryFooter corresponds to</param>
		/// <param name="summaryDisplayArea">Region to display the summary footer</param>
		public SummaryFooterUIElement( UIElement parent, RowsCollection rows, SummaryDisplayAreas summaryDisplayArea )
			: this( parent, rows, new SummaryDisplayAreaContext( summaryDisplayArea ) )
		{
		}

		/// <summary>
		/// Used to actually set the data and ui element specific initialization
		/// </summary>
		/// <param name="rows">RowsCollection that the SummaryFooter corresponds to</param>
		/// <param name="summaryDisplayArea">Region to display the summary footer</param>
		public void Initialize( RowsCollection rows, SummaryDisplayAreas summaryDisplayArea )
		{
			this.Initialize( rows, new SummaryDisplayAreaContext( summaryDisplayArea ) );
		}

		internal void Initialize( RowsCollection rows, SummaryDisplayAreaContext summaryDisplayAreaContext )
		{
			if ( rows == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_342"), Shared.SR.GetString("LE_ArgumentNullException_343") );

			this.PrimaryContext = rows;

			GridUtils.ValidateNull( summaryDisplayAreaContext );
			this.summaryDisplayAreaContext = summaryDisplayAreaContext;

			this.clipSelfRect = Rectangle.Empty;
		}

		#endregion // Constructor

		#region Properties

			#region Public Properties

				#region Rows

		/// <summary>
		/// The RowsCollection which the SummaryFooter corresponds to
		/// </summary>
		public RowsCollection Rows
		{
			get
			{
				return (RowsCollection)base.PrimaryContext;
			}
		}

				#endregion //Rows

			#endregion //Public Properties	
			
			#region Private Properties

				#region SummaryValues

		internal SummaryValuesCollection SummaryValues
		{
			get
			{
				RowsCollection rows = this.Rows;

				if ( null == rows )
					return null;

				return rows.SummaryValues;
			}
		}

				#endregion //SummaryValues

				#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return this.summaryDisplayAreaContext;
			}
		}

				#endregion // SummaryDisplayAreaContext

			#endregion //Private Properties

		#endregion // Properties

		#region Base class overrides

		#region GetContext

		/// <summary>
		/// Returns the object of the type specified
		/// </summary>
		/// <param name="type">The type of object that should be returned</param>
		/// <param name="checkParentElementContexts">If true (default), will return the first object that matched the required type
		/// in the ancestors list. Otherwise, it will return only the object owned by this element. For performance reasons,
		/// it will traverse the ancestors list only if non-null object is sought (because all owned objects are not null during this
		/// method call).</param>
		/// <returns>First object of the type specified</returns>
		/// <remarks>
		/// <para class="body">Searches both itself (i.e. the <see cref="UIElement.PrimaryContext"/> object) 
		/// and all its ancestors for an object of the type specified. If an object of the type specified 
		/// is found, it is returned. Otherwise, null is returned.</para>
		/// </remarks>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( typeof( SummaryValuesCollection ) == type )
			{
				if ( null == this.Rows )
					return null;
				return this.Rows.SummaryValues;
			}

			if ( typeof( SummaryDisplayAreaContext ) == type && null != this.SummaryDisplayAreaContext )
				return this.SummaryDisplayAreaContext;
			
			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion // GetContext

		#region ContinueDescendantSearch

		/// <summary>
		/// Indicates wheither or not to continue from a previous search result. For example if someone calls element.GetDescendant( typeof( ButtonUIElement ), row ) then the ColumnHeaderUIElement should cause the search to stop since cells don't have headers.
		/// </summary>
		/// <param name="type">The type of element being searched for</param>
		/// <param name="contexts">The array of contexts that are considered acceptable matches.</param>
		/// <returns>True if searching should extend to decendants of this element</returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( null != contexts )
			{
				object thisElementPrimaryContext = this.PrimaryContext;
				Type thisElementPrimaryContextType = null == thisElementPrimaryContext ? null : thisElementPrimaryContext.GetType( );

				for ( int i = 0; i < contexts.Length; i++ )
				{
					object context = contexts[i];

					
                    if ( null != context )
					{
                        if ( context is UltraGridRow || context is UltraGridCell )
                            return false;

                        Type contextType = context.GetType();

						if ( typeof( SummaryValuesCollection ) == contextType && context != this.SummaryValues )
							return false;

						if ( thisElementPrimaryContextType == contextType && context != thisElementPrimaryContext )
							return false;
					}
				}
			}
			return true;
		}
		#endregion // ContinueDescendantSearch

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance for a given element
		/// </summary>
		/// <param name="appearance">AppearanceData object to be resolved</param>
		/// <param name="requestedProps">AppearancePropFlags indicating which resolved props are needed</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The SummaryDisplayAreaContext holds the information about which summary area
			// this ui element is associated with.
			//
			SummaryValuesCollection summaryValues = this.SummaryValues;
			if ( null != summaryValues )
				summaryValues.ResolveSummaryFooterAppearance( this.SummaryDisplayAreaContext, ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region BorderStyle

		/// <summary>
		/// Gets border style for this element. Can be overriden and the base class provides information about some comming from proeprties, developers could put in their 
		/// own logic.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Rows.Band.GetBorderStyleSummaryFooterResolved( this.SummaryDisplayAreaContext );
			}
		}

		#endregion // BorderStyle

		#region ClipChildren

		/// <summary>
		/// Override clipping of children.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				if ( this.usingFixedHeaders )
					return true;

				return base.ClipChildren;
			}
		}

		#endregion // ClipChildren

		#region PositionChildElements

		internal bool usingFixedHeaders = false;

		private Rectangle clipSelfRect = Rectangle.Empty;
		internal Rectangle lastClipRect = Rectangle.Empty;

		/// <summary>
		/// Positions the child elements by creating new ones when necessary and deciding to set their rects
		/// </summary>
		protected override void PositionChildElements()
		{
			ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );
			this.usingFixedHeaders = null != csr && null != this.Rows &&
				this.Rows.Band.UseFixedHeadersResolved( csr );
			
			// Take the existing child elements so they can be reused
			//
			UIElementsCollection inheritableChildren = this.childElementsCollection;
			this.childElementsCollection = null;

			RowsCollection rows = this.Rows;
			if ( null == rows )
				return;
			UltraGridBand band = rows.Band;

			if ( ! band.HasSummaries )
				return;

			SummaryValuesCollection rowsSummaryValues = rows.SummaryValues;
			if ( null == rowsSummaryValues )
				return;

			SummarySettingsCollection summaries = band.Summaries;
			bool hasFixedSummariesResolved = summaries.HasFixedSummaries( this.SummaryDisplayAreaContext );
			bool hasFreeFormSummariesResolved = summaries.HasFreeFormSummaries( this.SummaryDisplayAreaContext );

			Rectangle rect = this.RectInsideBorders;
			int captionAreaHeight = rowsSummaryValues.GetCaptionAreaHeight( this.SummaryDisplayAreaContext );
			bool hasCaptionArea = captionAreaHeight > 0;

			// Check if there is a summary footer caption
			if ( hasCaptionArea )
			{
				int captionHeight = captionAreaHeight;

				SummaryFooterCaptionUIElement topElem = 
					(SummaryFooterCaptionUIElement)UIElement.ExtractExistingElement( inheritableChildren, typeof( SummaryFooterCaptionUIElement ), true );

				if ( null == topElem )
					topElem = new SummaryFooterCaptionUIElement( this );

				Rectangle topRect = rect;
				topRect.Height = captionHeight;

				if ( band.Layout.CanMergeAdjacentBorders( this.BorderStyle ) &&
					 band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryFooterCaptionResolved ) )
				{
					int borderThickness = band.Layout.GetBorderThickness( this.BorderStyle );

					rect.Y -= borderThickness;
					rect.Height += borderThickness;

					captionHeight += borderThickness;

					if ( !hasFixedSummariesResolved && !hasFreeFormSummariesResolved )
						captionHeight += borderThickness;

					topRect.Y = rect.Y;
					topRect.Height = captionHeight;
					topRect.X -= borderThickness;
					topRect.Width += 2 * borderThickness;
				}

				rect.Height = rect.Bottom - topRect.Bottom;
				rect.Y = topRect.Bottom;

				// Set the rect
				//
				topElem.Rect = topRect;
				this.ChildElements.Add( (UIElement)topElem );
			}

			// Adjust for the adjacent borders if we can merge them
			//
			if ( band.Layout.CanMergeAdjacentBorders( this.BorderStyle, band.BorderStyleSummaryValueResolved ) )
			{
				int thickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
				rect.X -= thickness;
				rect.Width += 2 * thickness;

				if ( ! hasCaptionArea )
				{
					rect.Y -= thickness;
					rect.Height += thickness;
				}

				// Add border thickness
				//
				rect.Height += thickness;
			}

			if ( hasCaptionArea && band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryFooterCaptionResolved, band.BorderStyleSummaryValueResolved ) )
			{
				int thickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
				rect.Y -= thickness;
				rect.Height += thickness;
			}

			// Now create an element for the top fixed footer
			//
			if ( hasFixedSummariesResolved )
			{
				int fixedFooterAreaHeight = rowsSummaryValues.GetFixedFooterAreaHeight( this.SummaryDisplayAreaContext );

				FixedSummaryAreaUIElement fixedElem = 
					(FixedSummaryAreaUIElement)UIElement.ExtractExistingElement( inheritableChildren, typeof( FixedSummaryAreaUIElement ), true );

				if ( null == fixedElem )
					fixedElem = new FixedSummaryAreaUIElement( this );

				Rectangle fixedRect = rect;
				if ( !hasFreeFormSummariesResolved )
					fixedFooterAreaHeight = rect.Height;
				fixedRect.Height = fixedFooterAreaHeight;

				rect.Height = rect.Bottom - fixedRect.Bottom;
				rect.Y = fixedRect.Bottom;

				// Set the rect
				//
				fixedElem.Rect = fixedRect;
				this.ChildElements.Add( (UIElement)fixedElem );
			}

			// Now create an element for the free form summaries.
			//
			if ( hasFreeFormSummariesResolved )
			{
				FreeFormSummaryAreaUIElement freeFormElem = 
					(FreeFormSummaryAreaUIElement)UIElement.ExtractExistingElement( inheritableChildren, typeof( FreeFormSummaryAreaUIElement ), true );

				if ( null == freeFormElem )
					freeFormElem = new FreeFormSummaryAreaUIElement( this );

				if ( hasFixedSummariesResolved )
				{
					if ( band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved ) )
					{
						int thickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
						rect.Y -= thickness;
						rect.Height += thickness;
					}
				}

				freeFormElem.Rect = rect;
				this.ChildElements.Add( (UIElement)freeFormElem );
			}

			// Clear the old elements that were not reused
			//
			if ( null != inheritableChildren )
				inheritableChildren.Clear( );
			inheritableChildren = null;
		}

		#endregion // PositionChildElements

		#region DrawBackColor

		/// <summary>
		/// Draws background color.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Group-by row summaries don't draw their own background.
			// 
			if ( this.SummaryDisplayAreaContext.IsGroupByRowSummaries )
				return;

			// Call the base class first
			//
			base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#region ClipSelf

		/// <summary>
		/// Summary footer is clipped by some other uielemnt, its ancestor UltraGridUIElementIsClipper.
		/// Conside we are in merged cell border style mode and there is a footer caption. The footer caption
		/// takes the complete width. The summary footer should start right below the footer caption. So it
		/// should be clipped by the head ui elements if they overlap. UltraGridUIElementIsClipper handles
		/// that by clipping the wide summary footer to the visible width.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return !this.clipSelfRect.IsEmpty;
			}
		}

		/// <summary>
		/// Summary footer is clipped by some other uielemnt, its ancestor UltraGridUIElementIsClipper.
		/// Conside we are in merged cell border style mode and there is a footer caption. The footer caption
		/// takes the complete width. The summary footer should start right below the footer caption. So it
		/// should be clipped by the head ui elements if they overlap. UltraGridUIElementIsClipper handles
		/// that by clipping the wide summary footer to the visible width.
		/// </summary>
		public override Region Region
		{
			get
			{
				if ( this.clipSelfRect.IsEmpty )
					return base.Region;

				return new Region( this.clipSelfRect );
			}
		}

		/// <summary>
		/// See base class for notes.
		/// <seealso cref="Infragistics.Win.UIElement.IntersectInvalidRect"/>
		/// </summary>
		/// <param name="invalidRect"></param>
		/// <returns></returns>
		protected override Rectangle IntersectInvalidRect( Rectangle invalidRect )
		{
			if ( !this.clipSelfRect.IsEmpty )
				return Rectangle.Intersect( invalidRect, this.clipSelfRect );

			return base.IntersectInvalidRect( invalidRect );
		}

		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		/// <summary>
		/// Overrridden. Resets clip region.
		/// </summary>
		/// <param name="deltaX"></param>
		/// <param name="deltaY"></param>
		/// <param name="recursive"></param>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			if ( !this.clipSelfRect.IsEmpty )
				this.clipSelfRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
        }

		#endregion // ClipSelf

		#region UIRole

		/// <summary>
		/// Returns the <see cref="AppStyling.UIRole"/> object assocated with this element.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.Rows.Band, StyleUtils.Role.SummaryFooter );
			}
		}

		#endregion // UIRole
			
		#endregion // Base class overrides
    }

    #endregion //SummaryFooterUIElement
	
	/// <summary>
	/// FixedSummaryAreaUIElement class.
	/// </summary>
	public class FixedSummaryAreaUIElement : UIElement
	{
		#region Constructor

		internal FixedSummaryAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Private Properties

				#region Rows

		private RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}

				#endregion //Rows

				#region SummaryValues

		internal SummaryValuesCollection SummaryValues
		{
			get
			{
				return (SummaryValuesCollection)this.GetContext( typeof( SummaryValuesCollection ), true );
			}
		}

				#endregion //SummaryValues

				#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return (SummaryDisplayAreaContext)base.GetContext( typeof( SummaryDisplayAreaContext ) );
			}
		}

				#endregion // SummaryDisplayAreaContext

		#endregion // Private Properties

		#region Base class overrides

				#region InitAppearance

		/// <summary>
		/// Get the appropriate appearance for the element
		/// </summary>
		/// <param name="appearance">Appearance object to be resolved</param>
		/// <param name="requestedProps">Properties needed from resolved appearance</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

				#endregion // InitAppearance

		#region BorderStyle

		/// <summary>
		/// Gets border style for this element. Can be overriden and the base class provides information about some comming from proeprties, developers could put in their 
		/// own logic.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Draws the back area of this element.
		/// Called by DrawElement if DrawElementOverride returned false.
		/// </summary>
		/// <param name="drawParams">A container for objects that contain parameters to ui element Draw methods.</param>
		/// <remarks>This might be called directly by the BorderElement to allowd borders to be drawn outside the rect of their parent</remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements by creating new ones when necessary and deciding to set their rects
		/// </summary>
		protected override void PositionChildElements()
		{
			// Take the existing child elements so they can be reused
			//
			UIElementsCollection inheritableChildren = this.childElementsCollection;
			this.childElementsCollection = null;

			RowsCollection rows = this.Rows;
			if ( null == rows )
				return;
			UltraGridBand band = rows.Band;

			if ( ! band.HasSummaries )
				return;

			SummaryValuesCollection rowsSummaryValues = rows.SummaryValues;
			if ( null == rowsSummaryValues )
				return;

			Rectangle rect = this.RectInsideBorders;

			int summaryLevel = 0;
			while ( true )
			{
				int lineHeight = rowsSummaryValues.GetFixedSummaryLineHeight( this.SummaryDisplayAreaContext, summaryLevel );
				if ( lineHeight <= 0 )
					break;

				FixedSummaryLineUIElement fixedLineElem =
					(FixedSummaryLineUIElement)UIElement.ExtractExistingElement( inheritableChildren, typeof( FixedSummaryLineUIElement ), true );

				if ( null == fixedLineElem )
					fixedLineElem = new FixedSummaryLineUIElement( this, summaryLevel );
				else
					fixedLineElem.Initialize( summaryLevel );

				Rectangle fixedLineRect = rect;
				fixedLineRect.Height = lineHeight;

				// Every line after the first one merges its top border with the bottom
				// border of the previous line.
				bool isFirstLine = 0 == summaryLevel;
				if ( ! isFirstLine && band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved ) )
				{
					int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

					fixedLineRect.Y -= borderThickness;
					fixedLineRect.Height += borderThickness;
				}

				bool isLastLine = rowsSummaryValues.GetFixedSummaryLineHeight( this.SummaryDisplayAreaContext, 1 + summaryLevel ) <= 0;
				if ( isLastLine )
					fixedLineRect.Height = rect.Bottom - fixedLineRect.Top;

				rect.Height = rect.Bottom - fixedLineRect.Bottom;
				rect.Y = fixedLineRect.Bottom;

				// Set the rect
				//
				fixedLineElem.Rect = fixedLineRect;
				this.ChildElements.Add( (UIElement)fixedLineElem );

				summaryLevel++;
			}

			// Clear the old elements that were not reused
			//
			if ( null != inheritableChildren )
				inheritableChildren.Clear( );
			inheritableChildren = null;
		}

		#endregion // PositionChildElements

		#endregion // Base class overrides
	}

    #region FreeFormSummaryAreaUIElement

	/// <summary>
	/// FreeFormSummaryAreaUIElement class.
	/// </summary>
	public class FreeFormSummaryAreaUIElement : UIElement
	{
		#region Constructor

		internal FreeFormSummaryAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region Private Properties

				#region Rows

		private RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}

				#endregion //Rows

				#region SummaryValues

		internal SummaryValuesCollection SummaryValues
		{
			get
			{
				return (SummaryValuesCollection)this.GetContext( typeof( SummaryValuesCollection ), true );
			}
		}

				#endregion //SummaryValues

				#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return (SummaryDisplayAreaContext)base.GetContext( typeof( SummaryDisplayAreaContext ) );
			}
		}

				#endregion // SummaryDisplayAreaContext

		#endregion // Private Properties

		#region Base class overrides

				#region InitAppearance

		/// <summary>
		/// Get the appropriate appearance for the element
		/// </summary>
		/// <param name="appearance">Appearance object to be resolved</param>
		/// <param name="requestedProps">Properties needed from resolved appearance</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

				#endregion // InitAppearance

		#region BorderStyle

		/// <summary>
		/// Gets border style for this element. Can be overriden and the base class provides information about some comming from proeprties, developers could put in their 
		/// own logic.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Draws the back area of this element.
		/// Called by DrawElement if DrawElementOverride returned false.
		/// </summary>
		/// <param name="drawParams">A container for objects that contain parameters to ui element Draw methods.</param>
		/// <remarks>This might be called directly by the BorderElement to allowd borders to be drawn outside the rect of their parent</remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements by creating new ones when necessary and deciding to set their rects
		/// </summary>
		protected override void PositionChildElements()
		{
			// Take the existing child elements so they can be reused
			//
			UIElementsCollection inheritableChildren = this.childElementsCollection;
			this.childElementsCollection = null;

			RowsCollection rows = this.Rows;
			if ( null == rows )
				return;
			UltraGridBand band = rows.Band;

			if ( ! band.HasSummaries )
				return;

			SummaryValuesCollection rowsSummaryValues = rows.SummaryValues;
			if ( null == rowsSummaryValues )
				return;

			Rectangle rect = this.RectInsideBorders;

			int summaryLevel = 0;
			while ( true )
			{
				int lineHeight = rowsSummaryValues.GetFreeFormSummaryLineHeight( this.SummaryDisplayAreaContext, summaryLevel );
				if ( lineHeight <= 0 )
					break;

				FreeFormSummaryLineUIElement freeFormLineElem =
					(FreeFormSummaryLineUIElement)UIElement.ExtractExistingElement( inheritableChildren, typeof( FreeFormSummaryLineUIElement ), true );

				if ( null == freeFormLineElem )
					freeFormLineElem = new FreeFormSummaryLineUIElement( this, summaryLevel );
				else
					freeFormLineElem.Initialize( summaryLevel );

				Rectangle freeFormLineRect = rect;
				freeFormLineRect.Height = lineHeight;

				// Every line after the first one merges its top border with the bottom
				// border of the previous line.
				bool isFirstLine = 0 == summaryLevel;
				if ( ! isFirstLine && band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved ) )
				{
					int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

					freeFormLineRect.Y -= borderThickness;
					freeFormLineRect.Height += borderThickness;
				}

				bool isLastLine = rowsSummaryValues.GetFreeFormSummaryLineHeight( this.SummaryDisplayAreaContext, 1 + summaryLevel ) <= 0;
				if ( isLastLine )
					freeFormLineRect.Height = rect.Bottom - freeFormLineRect.Top;

				rect.Height = rect.Bottom - freeFormLineRect.Bottom;
				rect.Y = freeFormLineRect.Bottom;

				// Set the rect
				//
				freeFormLineElem.Rect = freeFormLineRect;
				this.ChildElements.Add( (UIElement)freeFormLineElem );

				summaryLevel++;
			}

			// Clear the old elements that were not reused
			//
			if ( null != inheritableChildren )
				inheritableChildren.Clear( );
			inheritableChildren = null;
		}

		#endregion // PositionChildElements

		#endregion // Base class overrides
	}

    #endregion // FreeFormSummaryAreaUIElement

    #region FreeFormSummaryLineUIElement

	/// <summary>
	/// FreeFormSummaryLineUIElement class.
	/// </summary>
	public class FreeFormSummaryLineUIElement : UIElement
	{
		#region Data Members

		private int level = -1;

		#endregion // Data Members

		#region Constructors

		internal FreeFormSummaryLineUIElement( UIElement parent, int level ) : base( parent )
		{
			this.Initialize( level );
		}

		internal void Initialize( int level )
		{
			if ( level < 0 )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_148"), level, Shared.SR.GetString("LE_ArgumentOutOfRangeException_344") );

			this.level = level;
		}
		
		#endregion // Constructors

		#region Private Properties

				#region Rows

		private RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}

				#endregion //Rows

				#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return (SummaryDisplayAreaContext)base.GetContext( typeof( SummaryDisplayAreaContext ) );
			}
		}

				#endregion // SummaryDisplayAreaContext

		#endregion // Private Properties

		#region Base class overrides

				#region InitAppearance

		/// <summary>
		/// Get the appropriate appearance for the element
		/// </summary>
		/// <param name="appearance">Appearance object to be resolved</param>
		/// <param name="requestedProps">Properties needed from resolved appearance</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

				#endregion // InitAppearance

		#region BorderStyle

		/// <summary>
		/// Gets border style for this element. Can be overriden and the base class provides information about some comming from proeprties, developers could put in their 
		/// own logic.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Draws the back area of this element.
		/// Called by DrawElement if DrawElementOverride returned false.
		/// </summary>
		/// <param name="drawParams">A container for objects that contain parameters to ui element Draw methods.</param>
		/// <remarks>This might be called directly by the BorderElement to allowd borders to be drawn outside the rect of their parent</remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements by creating new ones when necessary and deciding to set their rects
		/// </summary>
		protected override void PositionChildElements()
		{
			// Take the existing child elements so they can be reused
			//
			UIElementsCollection inheritableChildren = this.childElementsCollection;
			this.childElementsCollection = null;

			RowsCollection rows = this.Rows;
			if ( null == rows )
				return;
			UltraGridBand band = rows.Band;

			if ( ! band.HasSummaries )
				return;

			SummaryValuesCollection rowsSummaryValues = rows.SummaryValues;
			if ( null == rowsSummaryValues )
				return;

			SummarySettingsCollection summaries = band.Summaries;
			List<SummarySettings> freeFormSummaries = new List<SummarySettings>( );
			summaries.GetFreeFormSummariesForLevel( this.SummaryDisplayAreaContext, this.level, freeFormSummaries );
			Rectangle rect = this.RectInsideBorders;
			bool hasAdjacentBorders = band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved );
			int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

			for ( int i = 0; i < freeFormSummaries.Count; i++ )
			{
				SummarySettings ss = freeFormSummaries[i];
				if ( null == ss )
					continue;

				SummaryValue summaryValue = rowsSummaryValues.GetSummaryValueFor( ss );
				if ( null == summaryValue )
					continue;

				Rectangle summaryElemRect = rect;
				summaryElemRect.Width = rect.Width / 3;
				int remainder = rect.Width % 3;

				switch ( ss.SummaryPosition )
				{
					case SummaryPosition.Left:
						break;
					case SummaryPosition.Center:
						{
							summaryElemRect.X += summaryElemRect.Width;
							if ( hasAdjacentBorders )
							{
								summaryElemRect.X -= borderThickness;
								summaryElemRect.Width += borderThickness;
							}
						}
						break;
					case SummaryPosition.Right:
						{
							summaryElemRect.X += 2 * summaryElemRect.Width;
							summaryElemRect.Width += remainder;

							if ( hasAdjacentBorders )
							{
								summaryElemRect.X -= borderThickness;
								summaryElemRect.Width += borderThickness;
							}
						}
						break;
					default:
						continue;
				}

				SummaryValueUIElement elem = 
					(SummaryValueUIElement)UIElement.ExtractExistingElement( inheritableChildren, typeof( SummaryValueUIElement ), true );

				if ( null == elem )
					elem = new SummaryValueUIElement( this, summaryValue );
				else
					elem.Initialize( summaryValue );

				elem.Rect = summaryElemRect;
				this.ChildElements.Add( (UIElement)elem );
			}

			// Clear the old elements that were not reused
			//
			if ( null != inheritableChildren )
				inheritableChildren.Clear( );
			inheritableChildren = null;
		}

		#endregion // PositionChildElements

		#endregion // Base class overrides
	}

    #endregion // FreeFormSummaryLineUIElement

	#region FixedSummaryLineUIElement

	/// <summary>
	/// FixedSummaryLineUIElement.
	/// </summary>
	public class FixedSummaryLineUIElement : UIElement
	{
		#region Data Members

		private int level = -1;
		private List<SummaryValueUIElement> unfixedSummaryValueUIElements = new List<SummaryValueUIElement>( );

		#endregion // Data Members

		#region Constructors

		internal FixedSummaryLineUIElement( UIElement parent, int level ) : base( parent )
		{
			this.Initialize( level );
		}

		internal void Initialize( int level )
		{
			if ( level < 0 )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_148"), level, Shared.SR.GetString("LE_ArgumentOutOfRangeException_344") );

			this.level = level;
		}
		
		#endregion // Constructors

		// The level of the line, which the row layout's summary area positions the summaries of.
		internal int Level
		{
			get { return this.level; }
		}

		#region Private Properties

				#region Rows

		private RowsCollection Rows
		{
			get
			{
				return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
			}
		}

				#endregion //Rows

				#region UsingFixedHeaders

		private bool UsingFixedHeaders
		{
			get
			{
				SummaryFooterUIElement summaryFooterUIElem =
					(SummaryFooterUIElement)this.Parent.GetAncestor( typeof( SummaryFooterUIElement ) );

				return null != summaryFooterUIElem && summaryFooterUIElem.usingFixedHeaders;
			}
		}
			
				#endregion // UsingFixedHeaders

		#endregion // Private Properties

		#region Methods 
		
				#region GetSummaryLocation

		internal void GetSummaryLocation( UltraGridColumn column, out int x, out int width )
		{
			ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );

			x = -1;
			width = -1;
			UltraGridGroup grp = column.GroupResolved;
			if ( null != grp && null != grp.Header )
			{
				HeaderBase grpHeader = grp.Header;

				int preOfs = 0, dummy = 0;

				grpHeader.GetDimensions( PositionDimensions.InsidePreRowSelectors, DimOriginBase.OnScreen, ref preOfs, ref dummy, csr );
				
				Rectangle headerRect = new Rectangle(0, 0, 0, 0);
				headerRect.X = grpHeader.GetOnScreenOrigin( csr, true );

				Rectangle unscrolledHeaderOrigin = new Rectangle( 0, 0, 0, 0 );
				Rectangle scrolledHeaderOrigin = new Rectangle( 0, 0, 0, 0 );
				column.CalculateHeaderRect( ref unscrolledHeaderOrigin, ref scrolledHeaderOrigin );
				x = preOfs + unscrolledHeaderOrigin.X + column.RelativeOrigin;
				width = unscrolledHeaderOrigin.Width;
			}
			else
			{
				column.Header.GetDimensions( PositionDimensions.InsidePreRowSelectors, DimOriginBase.OnScreen, ref x, ref width, csr );
			}

			if ( column.Layout.AutoFitExtendLastColumn )
			{
				if ( ( null != column.Group && column.Band.GroupsDisplayed && column.Group.LastItem && column.LastItemInLevel )
					 || ( column.LastItem ) )
				{
					Rectangle ourRect = this.RectInsideBorders;
					if ( x + width < ourRect.Right )
						width = ourRect.Right - x;
				}
			}
		}

				#endregion // GetSummaryLocation

				#region InternalGetSummaryValueUIElement

		internal SummaryValueUIElement InternalGetSummaryValueUIElement( UIElementsCollection oldElements, SummaryValue summaryValue )
		{
			SummaryValueUIElement elem = 
				(SummaryValueUIElement)UIElement.ExtractExistingElement( oldElements, typeof( SummaryValueUIElement ), true );

			if ( null == elem )
				elem = new SummaryValueUIElement( this, summaryValue );
			else
				elem.Initialize( summaryValue );

			return elem;
		}

				#endregion // InternalGetSummaryValueUIElement

		#endregion // Methods 

		#region Base class overrides

				#region InitAppearance

		/// <summary>
		/// Get the appropriate appearance for the element
		/// </summary>
		/// <param name="appearance">Appearance object to be resolved</param>
		/// <param name="requestedProps">Properties needed from resolved appearance</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

				#endregion // InitAppearance

		#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				return (SummaryDisplayAreaContext)base.GetContext( typeof( SummaryDisplayAreaContext ) );
			}
		}

				#endregion // SummaryDisplayAreaContext

		#region BorderStyle

		/// <summary>
		/// Gets border style for this element. Can be overriden and the base class provides information about some comming from proeprties, developers could put in their 
		/// own logic.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Draws the back area of this element.
		/// Called by DrawElement if DrawElementOverride returned false.
		/// </summary>
		/// <param name="drawParams">A container for objects that contain parameters to ui element Draw methods.</param>
		/// <remarks>This might be called directly by the BorderElement to allowd borders to be drawn outside the rect of their parent</remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements by creating new ones when necessary and deciding to set their rects
		/// </summary>
		protected override void PositionChildElements()
		{
			// Take the existing child elements so they can be reused
			//
			UIElementsCollection inheritableChildren = this.childElementsCollection;
			this.childElementsCollection = null;

			this.unfixedSummaryValueUIElements.Clear( );

			RowsCollection rows = this.Rows;
			if ( null == rows )
				return;
			UltraGridBand band = rows.Band;

			if ( ! band.HasSummaries )
				return;

			SummaryValuesCollection rowsSummaryValues = rows.SummaryValues;
			if ( null == rowsSummaryValues )
				return;

			SummarySettingsCollection summaries = band.Summaries;
			List<SummarySettings> fixedSummaries = new List<SummarySettings>( );
			SummaryDisplayAreaContext summaryDisplayAreaContext = this.SummaryDisplayAreaContext;
			summaries.GetFixedSummariesForLevel( summaryDisplayAreaContext, level, fixedSummaries );
			Rectangle rect = this.RectInsideBorders;
			bool hasAdjacentBorders = band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved );
			int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
			int clipLeft = int.MinValue;
			if ( summaryDisplayAreaContext.IsGroupByRowSummaries )
			{
				GroupByRowUIElement gbrUIElem = (GroupByRowUIElement)this.GetAncestor( typeof( GroupByRowUIElement ) );
				if ( null != gbrUIElem )
					clipLeft = gbrUIElem.groupByRowSummaryFooter_ClipLeft;
			}

			ColScrollRegion csr = null;

			LayoutManagerBase layoutManager = band.UseRowLayoutResolved 
				? band.GetSummaryLayoutManager( summaryDisplayAreaContext ) : null;

			if ( null != layoutManager )
			{
				layoutManager.LayoutContainer( new LayoutContainerSummaryArea( this, inheritableChildren, clipLeft ), null );
			}
			else
			{
				csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ) );

				int left = this.Rect.X;
				if ( null != csr && this.UsingFixedHeaders && band.HasFixedHeaders( csr ) )
				{
					left += band.RowSelectorExtent + band.GetFixedHeadersExtent( csr, false );
					if ( UltraGridSummaryRow.ShouldLeftAlignGroupByRowsFooter( summaryDisplayAreaContext, rows ) )
						left += band.CalcGroupBySummariesIndent( rows );
				}

				bool hasClippedSummaryPositionedInFixedRow = false;
				left = Math.Max( left, clipLeft );

				for ( int i = 0; i < fixedSummaries.Count; i++ )
				{
					SummarySettings ss = fixedSummaries[i];
					if ( null == ss )
						continue;

					SummaryValue summaryValue = rowsSummaryValues.GetSummaryValueFor( ss );
					if ( null == summaryValue )
						continue;

					UltraGridColumn summaryPositionColumn = ss.SummaryPositionColumnResolved;
					if ( null == summaryPositionColumn )
						continue;

					int summaryLeft, summaryWidth;
					this.GetSummaryLocation( summaryPositionColumn, out summaryLeft, out summaryWidth );

					if ( summaryWidth < 0 )
						continue;

					// Clip the summary position column left to the origin of our row.
					int clipAdjustment = 0;
					if ( summaryLeft < rect.X )
					{
						clipAdjustment = rect.X - summaryLeft;

						// 1 px is probably some rounding error I have to take care of so handle that.
						if ( band.UseFixedHeadersResolved( csr ) && clipAdjustment > 2 )
						{
							// What this means is that the space for this cell's header is not 
							// being displayed and hence this condition should not be met.
							Debug.Assert( false, "We are suppose to clip ourselves !" );
							clipAdjustment = 0;
						}
					}

					summaryLeft += clipAdjustment;
					summaryWidth -= clipAdjustment;

					Rectangle summaryElemRect = new Rectangle( summaryLeft, rect.Y, summaryWidth, rect.Height );

					// Add the summary value element in the fixed footer area if the column that it 
					// positioned at is a fixed header or doesn't overlap with any of the fixed headers.
					//
					bool isHeaderFixed = band.IsHeaderFixed( csr, summaryPositionColumn.Header );

					if ( isHeaderFixed || summaryElemRect.Right >= left )
					{
						Rectangle clipSelfRect = Rectangle.Empty;

						if ( ! isHeaderFixed && summaryElemRect.X < left )
						{
							clipSelfRect = summaryElemRect;
							clipSelfRect.X = left;
							clipSelfRect.Width = summaryElemRect.Right - clipSelfRect.X;
								
							hasClippedSummaryPositionedInFixedRow = true;
						}

						SummaryValueUIElement elem = this.InternalGetSummaryValueUIElement( inheritableChildren, summaryValue );

						if ( ! isHeaderFixed )
							this.unfixedSummaryValueUIElements.Add( elem );

						if ( hasAdjacentBorders )
						{
							if ( summaryElemRect.X > this.Rect.X )
							{
								summaryElemRect.X -= borderThickness;
								summaryElemRect.Width += borderThickness;
							}
						}
						else
						{
							if ( summaryElemRect.Right > rect.Right )
								summaryElemRect.Width = rect.Right - summaryElemRect.Left;
							if ( summaryElemRect.Left < rect.Left )
								summaryElemRect.X = rect.Left;
						}

						elem.Rect = summaryElemRect;
						elem.InternalSetClipSelfRegion( clipSelfRect );
						
						this.ChildElements.Add( (UIElement)elem );
					}
				}

				if ( left > this.Rect.X && left < this.Rect.Right )
				{
					if ( hasClippedSummaryPositionedInFixedRow 
						|| ! summaryDisplayAreaContext.IsGroupByRowSummaries )
					{
						RowCellAreaUIElementBase.AddFixedCellSeparatorUIElement( (UIElement)this, band, inheritableChildren, left );
					}
				}
			}

			if ( null != csr )
			{
				HeaderBase[] fixedHeaders = band.GetFixedHeaders( csr, true );
				if ( null != fixedHeaders && fixedHeaders.Length > 0 )
				{
					int fixedHeadersRight = fixedHeaders[0].GetOnScreenOrigin( csr, false );

					for ( int i = 0; i < this.unfixedSummaryValueUIElements.Count; i++ )
					{
						SummaryValueUIElement uiElem = this.unfixedSummaryValueUIElements[i];
						Rectangle uiElemClipSelfRect = uiElem.ClipSelfRect;
						if ( uiElemClipSelfRect.IsEmpty )
							uiElemClipSelfRect = uiElem.ClipRect;

						if ( uiElemClipSelfRect.Left > fixedHeadersRight )
						{
							this.ChildElements.Remove( uiElem );
						}
						else
						{
							int clipWidth = uiElemClipSelfRect.Right - fixedHeadersRight;
							if ( clipWidth > 0 )
							{
								uiElemClipSelfRect.Width -= clipWidth;
								uiElem.InternalSetClipSelfRegion( uiElemClipSelfRect );
							}
						}
					}
				}
			}

			// Clear the old elements that were not reused
			//
			if ( null != inheritableChildren )
				inheritableChildren.Clear( );
			inheritableChildren = null;
		}

		#endregion // PositionChildElements

		#endregion // Base class overrides
	}

	#endregion // FixedSummaryLineUIElement
}
