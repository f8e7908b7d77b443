using System;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	#region GroupByButtonUIElement

    /// <summary>
    /// UIElement class to display GroupByButtons
    /// </summary>

	public class GroupByButtonUIElement : Infragistics.Win.HeaderUIElementBase
	{

        internal GroupByButtonUIElement( UIElement parent, GroupByBox.ButtonDefinition buttonDef )
			: base( parent, false, false )
		{
			this.Initialize(buttonDef);
		}

		internal void Initialize(
			GroupByBox.ButtonDefinition buttonDef )
		{
			this.buttonDef = buttonDef;

			this.PrimaryContext = buttonDef.column.Header;
		}

		#region BorderStyle
		/// <summary>
		/// The border style that should be applied to the UIElement
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.GroupByBox.ButtonBorderStyleResolved;
			}

		}

		#endregion BorderStyle

		#region GroupByBox
		internal GroupByBox GroupByBox
		{
			get
			{
				return (GroupByBox)this.Parent.GetContext(typeof(GroupByBox), true);
			}
		}
		#endregion GroupByBox

		#region GetContext
		public override object GetContext(Type type, bool recursive)
		{
			if ( typeof( UltraGridBand ) == type )
			{
                if ( this.buttonDef.column != null )
				    return this.buttonDef.column.Band;
                else if ( this.buttonDef.band != null ) 
                    return this.buttonDef.band;
			}

			if ( typeof( HeaderBase ) == type && null != this.buttonDef.column )
				return this.buttonDef.column.Header;

            if ( typeof( ColumnHeader ) == type && null != this.buttonDef.column )
                return this.buttonDef.column.Header;

			return base.GetContext( type, recursive );
		}
		#endregion GetContext

		#region ContinueDescendantSearch
		/// <summary>
		/// Determines whether this element's descendants should be included in a
		/// descendant search.
		/// </summary>
		/// <param name="type">The search type</param>
		/// <param name="contexts">A list of objects for which contexts searches
		/// have been requested. A descendant will only be returned if its
		/// corresponding object is found in this list.</param>
		/// <returns>True to include this element's descendants in the search
		/// results; otherwise false.</returns>
		/// <remarks>
		/// <para class="body">For example, if the method is being called
		/// on behalf of a search for the HeaderUIElement of a specific
		/// column, the system will pass in a type of HeaderUIElement
		/// and an object whose value is that of the UltraGridColumn in
		/// question. Your implementation should use this information
		/// to determine whether elements being contributed by this
		/// element (or it's descendants, if nested elements return
		/// false from this function) might have the specified object 
		/// in the context list of the specified type.</para>
		/// </remarks>
		protected override bool ContinueDescendantSearch(
			Type type, 
			object[] contexts )
		{
			if ( null != contexts )
			{
				object primaryContext = this.PrimaryContext;

				Type type1 = primaryContext != null ? primaryContext.GetType() : null;

				UltraGridBand searchContextBand = this.buttonDef.column == null ? this.buttonDef.band : this.buttonDef.column.Band;
				
				for (int i = 0; i < contexts.Length; i++)
				{
					object context = contexts[i];
	

					if ( null != context )
					{
						Type type2 = context.GetType();
						if ( type1 == type2	&& context != primaryContext )
							return false;
						if ( searchContextBand != null && context is UltraGridBand && context != searchContextBand )
							return false;
					}
				}
			}

			return true;
		}
		#endregion ContinueDescendantSearch

		

		#region InitAppearance
		/// <summary>
		/// Called before the element is to be drawn, this method gives the element the
		/// opportunity to specify its appearance.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is not called for elements whose <b>Visible</b> property
		/// is false, nor is it called if one of the calling elements sets the <b>SkipChildren</b>
		/// property to true for the drawing phase of the operation. If overridden, this method
		/// should set only those members of the AppearanceData structure for which it has an explicit
		/// value to contribute. It should also accumulate into the AppearancePropFlags enum the value
		/// for each appropriate AppearanceData field for which it is contributing a value. If 
		/// overridden, the base class method should <b>always</b> be called in order to allow nested
		/// UIElement-derived objects the opportunity to contribute to the appearance.
		/// </para>        
		/// </remarks>
		/// <param name="appearance">An Appearance object whose properties 
		/// reflect the resolved appearance attributes of this UltraGridRow. This will never be a 
		/// null reference.</param>
		/// <param name="requestedProps">Members of this enumeration indicate which properties of 
		/// the Appearance object the caller is interested in.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			GroupByBox groupByBox = this.GroupByBox;

			groupByBox.ResolveGroupByButtonAppearance( ref appearance, ref requestedProps, this.buttonDef, false );

			base.InitAppearance (ref appearance, ref requestedProps);

			groupByBox.ResolveGroupByButtonAppearance( ref appearance, ref requestedProps, this.buttonDef, true );

			requestedProps &= ~( AppearancePropFlags.Image |
				AppearancePropFlags.ImageBackground |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign |
				AppearancePropFlags.ImageBackgroundAlpha |
				AppearancePropFlags.ImageBackgroundStyle );
		}
		#endregion InitAppearance

		#region Header
		internal HeaderBase Header
		{
			get
			{
                if ( this.buttonDef.column != null )
				    return this.buttonDef.column.Header;
                return null;
			}
		}
		#endregion Header

		#region PositionChildElements
		/// <summary>
		/// Causes the element to position its child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			
			// we move the existing element out and remember it in case we need one
			// and it happens to be there, we'll just reuse it. This avoids having
			// to create a whole bunch of new objects for each column
			TextUIElement oldTextElement = null;
			SortIndicatorUIElement oldSorttIndicatorElement = null;
			ImageUIElement oldImageElement = null;
            
			if ( this.childElementsCollection != null )
			{
				oldTextElement = (TextUIElement)ExtractExistingElement(
					this.childElementsCollection, typeof(TextUIElement), true );

				oldSorttIndicatorElement = (SortIndicatorUIElement)ExtractExistingElement(
					this.childElementsCollection, typeof(SortIndicatorUIElement), true );

				oldImageElement = (ImageUIElement)ExtractExistingElement(
					this.childElementsCollection, typeof(ImageUIElement), true );


				this.childElementsCollection.Clear();
			}

			
			AppearanceData appData = new AppearanceData();
			this.GroupByBox.ResolveGroupByButtonAppearance( ref appData, 
				AppearancePropFlags.AllRender, 
				this.buttonDef );

            
			// draw the normal text
			if ( null == oldTextElement )
				oldTextElement = new TextUIElement( this, string.Empty );

			Rectangle rect = this.RectInsideBorders;
			Rectangle headerElementRect = this.RectInsideBorders;
			
			// SortIndicatorUIElement
            bool shouldDrawSortIndicator = false;
            
            SortIndicator sortIndicator = this.Header.SortIndicator;

			 switch ( sortIndicator ) 
			{
				case SortIndicator.None: 
					break;
				case SortIndicator.Ascending:
				case SortIndicator.Descending:
					shouldDrawSortIndicator = true;
					
					headerElementRect = rect;
					
					// the SortIndicatorWidth may be too big for the header, so take 10 instead
					headerElementRect.X = rect.Right - 10;
					headerElementRect.Width = 9;

					// decrease the header width to avoid the dropdown area 
					rect.Width = headerElementRect.Left - rect.Left;

					break;
			}

			rect.Inflate(-1, 0);

            // draw the image
            Image image = null;
            Size imageSize = Size.Empty;

            this.GroupByBox.CalcDisplayedImageSize( appData, rect.Height, out image, out imageSize );
   
            if ( null != image )
            {
                if ( null == oldImageElement )
                    oldImageElement = new ImageUIElement( this, image );
                else
                    oldImageElement.Image = image;

                oldImageElement.Scaled = true;

                if ( rect.Width > 2 && imageSize.Width > rect.Width - 2 )
                    imageSize.Width = rect.Width - 2;

                Rectangle imageRect = rect;

                imageRect.Width = imageSize.Width;
                imageRect.Height = imageSize.Height;

                // initially horz align it to the area specified
                DrawUtility.AdjustHAlign( appData.ImageHAlign, ref imageRect, rect );

                // now vert align it to the area specified
                DrawUtility.AdjustVAlign( appData.ImageVAlign, ref imageRect, rect );

                // make sure it's inside by one pixel
				if ( imageRect.Top == rect.Top )
					imageRect.Y = imageRect.Y + 1;
				else if ( imageRect.Bottom == rect.Bottom )
					imageRect.Y = imageRect.Y - 1;


                switch ( appData.ImageHAlign )
                {
                    // if it's centered, then we don't care about the chrome
                    case HAlign.Center:
                        break;

                    // if it's aligned to the right of the rect, move it off the border
                    case HAlign.Right:
                        imageRect.X = imageRect.X - 1;

                        rect.Width = rect.Width - ( imageRect.Width + 1 );
                        break;
                        
                        // otherwise put it to the left, also off the border
                    default:
                        imageRect.X = imageRect.X + 1;

						rect.Width = rect.Width - ( imageRect.Width + 1 );
                        rect.X = rect.X + ( imageRect.Width + 1 );
                        break;
                }

                 oldImageElement.Rect = imageRect;

                this.ChildElements.Add( oldImageElement );
            }
			
			headerElementRect.Y = rect.Top;
			headerElementRect.Height = rect.Height;

			// decrease the header height 
			if ( shouldDrawSortIndicator )
				headerElementRect.Height -= 1;

			if ( shouldDrawSortIndicator )
			{
				if ( null == oldSorttIndicatorElement )
					oldSorttIndicatorElement = new SortIndicatorUIElement( 
						this, this.Header.SortIndicator == SortIndicator.Ascending );
				else
					oldSorttIndicatorElement.InitAscending( this.Header.SortIndicator == SortIndicator.Ascending ); 

				oldSorttIndicatorElement.Rect = headerElementRect;

				this.ChildElements.Add( oldSorttIndicatorElement );
			}
            
			// Finally position the header
			oldTextElement.Rect	= rect;

			oldTextElement.Text = this.buttonDef.Caption;
			this.ChildElements.Add( oldTextElement );
			
		}
		#endregion PositionChildElements


		#region OnCaptureAborted
		/// <summary>
		/// Invoked when the UIElement's CaptureMouseElementZero method is invoked.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			if ( this.EndDragHelper(true) )
			{
			}
			else
				base.OnCaptureAborted ();
		}
		#endregion OnCaptureAborted

		#region WantsMouseHoverNotification
		/// <summary>
		/// Returns true if the element wants to receive hover events.
		/// </summary>
		/// <remarks>
		/// <p class="body">The control will normally only call an element's overridden <b>OnMouseHover</b> method if its 
		/// <b>WantsMouseHoverNotification</b> method returns true. This is done to prevent elements from unnecessarily having 
		/// their state modified (e.g. have their state switched to HotTracking) just because the mouse happens to be hovering over them.</p>
		///	<p class="body">In many cases it's also necessary to also override the OnMouseEnter/Leave methods as well, since a call to the 
		///	OnMouseHover method will only occur if the mouse remains within the same element for a period of time. If the element under the mouse
		/// changes from one element to another one in the UIElements heirarchy, a hover event will not be called for the newly entered element.
		/// The hover event timer is reset every time a new element is entered.</p>
		/// </remarks>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		#endregion //WantsMouseHoverNotification

		#region OnMouseHover
		
		/// <summary>
		/// Called when the mouse is left to hover over the element.
		/// </summary>
       	protected override void OnMouseHover()
		{
			UltraGrid grid = this.GroupByBox.Layout.Grid as UltraGrid;

			if ( grid == null )
				return;

            if ((buttonDef.column != null  && buttonDef.column.Band != null && buttonDef.column.Band.TipStyleHeaderResolved == TipStyle.Hide))
			{
				return;
			}

            string tipText = this.buttonDef.Caption;

            if ( tipText != null )
            {

                // if the button we are about to draw shows a tooltip, 
                // we need to set the tool tip to this value and show it
                //
                Infragistics.Win.ToolTip toolTip = grid.TooltipTool;

                if ( toolTip != null )
                {

                    toolTip.SetMargin( 1, 1, 1, 1 );

                    toolTip.ToolTipText = Infragistics.Shared.SR.GetString( "GroupByButtonToolTip" );
                    
                    toolTip.Show();
                    
                }
            }
		}
		#endregion //OnMouseHover
		#region OnMouseDown
		
		/// <summary>
		/// Called when the mouse is pressed down on the element.
		/// </summary>
		/// <param name="e">MouseEventArgs that describe the current state of 
		/// the mouse (position, button state).</param>
		/// <param name="adjustableArea">True if the UIElement is in an adjustable area; otherwise false. </param>
		/// <param name="captureMouseForElement">Out parameter. New element to set mouse capture for.</param>
		/// <returns>Returns true if the element has performed an operation that would cause it to modify coordinates of other elements,
		/// this causes the system to re-validate the element collection. You should not use this mechanism to implement a resizing operation but
		/// <see cref="UIElement.PerformAutoSize"/> to directly control resizing within a collection. This return value can be used to implement scrolling operations.
		/// </returns>
       	protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
       	{
			// Exit edit mode for the cell in the last active row.
			// 
			UltraGridCell aCell	= this.Header.Column.Layout.ActiveCell;
			if ( null != aCell )
			{
				if ( aCell.IsInEditMode )
					aCell.ExitEditMode();
			}

            lastClickedPoint = new Point( e.X, e.Y );
			
			startDraggig	= false;
			dragging		= false;

            if ( e.Button == MouseButtons.Left  )
            {
                captureMouseForElement = this;
                startDraggig = true;
                return true;
            }
			else 
				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

       	}
		#endregion //OnMouseDown

		#region OnMouseMove
		
		/// <summary>
		/// Called when the mouse moves over the element.
		/// </summary>
		/// <param name="e">MouseEventArgs that describe the current state of the mouse (position, button state).</param>
       	protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
       	{
			Point pos = new Point(e.X, e.Y);
			int dragScrollOffset;

            UltraGrid grid = null;

            if (  this.Header != null
                  && null != this.Header.Band.Layout )
            {
                grid = this.Header.Band.Layout.Grid as UltraGrid;
            }


			if ( null != grid && this.dragging )
			{
				if( grid is ISelectionManager )
				{
					dragScrollOffset	= 200;
					
					if( ((ISelectionManager)grid ).DoesDragNeedScrollHorizontal( pos, ref dragScrollOffset ) )
						((ISelectionManager)grid ).DoDragScrollHorizontal( dragScrollOffset );
				}

				grid.DragMoveHelper( pos );
				
				return;
			}

            if ( this.startDraggig )
            {
                

                if ( this.ActiveThemeMouseTracking )
                {
                    this.Invalidate();
                }
				
				int dx	= pos.X - this.lastClickedPoint.X;
				int dy	= pos.Y - this.lastClickedPoint.Y;

                if ( Math.Sqrt( dx * dx + dy * dy ) > HALF_RATIO && null != grid )
				{
					bool result = false;
					
					if ( this.Header is ColumnHeader )
					{
						ColumnHeader				colHeader;
						UltraGridColumn				column;

						colHeader = (ColumnHeader)this.Header;

						column = this.Header.Column;

						if (column.Band.UseRowLayoutResolved)
						{
							grid.StartGridBagLayoutDrag(this.Header.Column, true);
							
							if (!column.Band.Layout.GroupByBox.HiddenResolved)
								result = colHeader.StartDragNoSelection( true );
						}
						else
							result = colHeader.StartDragNoSelection( true );
					}
					
					if ( result )
					{
						grid.DragMoveHelper( pos );

						this.startDraggig	= false;
						this.dragging		= true;
						return;
					}
				}
            }
			
            base.OnMouseMove(e);
       	}
		#endregion //OnMouseMove

		#region OnMouseUp
		
		/// <summary>
		/// Called when the mouse is released over the element.
		/// </summary>
		/// <param name="e">MouseEventArgs that describe the current state of the mouse (position, button state).</param>
		/// <returns>Returns true if the element has performed an operation that would cause it to modify coordinates of other elements,
		/// this causes the system to re-validate the element collection. You should not use this mechanism to implement a resizing operation but
		/// <see cref="UIElement.PerformAutoSize"/> to directly control resizing within a collection. This return value can be used to implement scrolling operations.
		/// </returns>
        protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            UltraGrid grid = null;
            this.startDraggig = false;

            if (  this.Header != null 
                  && null != this.Header.Band.Layout )
            {
                grid = this.Header.Band.Layout.Grid as UltraGrid;
            }

            if ( this.dragging && null != grid )
            {
                this.dragging = false;
                ((ISelectionManager)grid).OnDragEnd( false );

                if ( this.ActiveThemeMouseTracking )
                {
                    this.Invalidate();
                }


				return true;
            }

			if ( null != this.buttonDef.column && MouseButtons.Left == e.Button )
			{
				UltraGridColumn column = buttonDef.column;

				column.ClickGroupByButton();
			}

            return base.OnMouseUp( e );

       	}
		#endregion //OnMouseUp

		#region OnMouseLeave
		
		/// <summary>
		/// Called when the mouse is leaves the bounds of an element.
		/// </summary>
       	protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			UltraGrid grid = this.GroupByBox.Layout.Grid as UltraGrid;

			if ( grid == null )
				return;

			// If the grid has tooltip  displayed, then hide it.
			// 
			if ( grid.HasTooltipTool )
			{
				Infragistics.Win.ToolTip toolTip = grid.TooltipTool;

				if ( toolTip != null )
					toolTip.Hide();
			}
		}
		#endregion //OnMouseLeave

        #region IsAccessibleElement
        /// <summary>
        /// Indicates whether the element should be exposed via <see cref="Accessibility"/>.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get 
            {
                // we want this element to show up in accessibility
                return true;
            }
        }
        #endregion //IsAccessibleElement

        #region AccessibilityInstance
        /// <summary>
        /// An AccessibleObject that represents the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is only called if the overridden <see cref="IsAccessibleElement"/>
        /// property returns true.</p>
        /// </remarks>
        public override AccessibleObject AccessibilityInstance
        {
            get 
            {
                if (this.accessibleObject == null)
                    this.accessibleObject = this.Header.Band.Layout.Grid.CreateAccessibilityInstance(this);

                return this.accessibleObject;
            }
        }
        #endregion //AccessibilityInstance


		#region HeaderStyle

		protected override HeaderStyle HeaderStyle
		{
			get
			{
				HeaderBase header = this.Header;

                if (null != header)
                {
                    UltraGridColumn column = header.Column;

                    if (null != column && null != column.Band)
                    {
                        return column.Band.HeaderStyleUnresolved;
                    }
                }

				return HeaderStyle.Default;
			}
		}

		#endregion //HeaderStyle

		#region ActiveThemeMouseTracking

		protected override bool ActiveThemeMouseTracking
		{
			get
			{
				switch (this.HeaderStyle)
				{
					case HeaderStyle.Default:
					case HeaderStyle.Standard:
						return false;
					case HeaderStyle.XPThemed:
					case HeaderStyle.WindowsXPCommand:
					case HeaderStyle.Office2007:
						return true;
					default:
						return false;
				}
			}
		}

		#endregion //ActiveThemeMouseTracking

		#region DrawTheme

		/// <summary>
		/// Implements custom drawing for specific durface.
		/// </summary>
		/// <param name="drawParams">Provides information related to the painting operation such as the current orientation, the UIElement being drawn etc...</param>
		/// <returns>True if the element performed custom drawing and no further drawing should be performed; false if the element drawing process should continue.</returns>
		/// <remarks>
		/// <p class="body">If this method is override to perform custom drawing the for the specified surface the the overridden method should first check if the specified surfaces</p>
		/// <p class="body">are part of the <see cref="AppStyling.RoleState"/> returned by the the <see cref="UIElement.Role"/> member.</p>
		/// </remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            if ( this.HeaderStyle == HeaderStyle.WindowsXPCommand )
                return base.DrawTheme( ref drawParams );

            return false;
		}

		#endregion //DrawTheme

		#region RequiresSeparator

		protected override bool RequiresSeparator
		{
			get
			{
				return 0 != ( UIElementButtonState.MouseOver & this.HeaderState );
			}
		}

		#endregion //RequiresSeparator

		#region OnDispose

		/// <summary>
		/// Called when the element is disposed; ends any drag operation in progress.
		/// </summary>
		protected override void OnDispose()
		{
			this.EndDragHelper( true );

			base.OnDispose();
		}

		#endregion //OnDispose

		#region Private Methods
		
		#region EndDragHelper
		private bool EndDragHelper( bool cancelled )
		{
            UltraGrid grid = null;
            this.startDraggig = false;

            if (  this.Header != null 
                  && null != this.Header.Band.Layout )
            {
                grid = this.Header.Band.Layout.Grid as UltraGrid;
            }

			if ( this.dragging && null != grid )
			{
				this.dragging = false;
				((ISelectionManager)grid).OnDragEnd( cancelled );
				return true;
			}

			return false;
                
		}
		#endregion // EndDragHelper

		#endregion

		#region UIRole
		/// <summary>
		/// Returns the UIRole associated with this element.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
                if ( null != this.buttonDef.column )
                    return StyleUtils.GetRole( this.GroupByBox.Layout, StyleUtils.Role.GroupByBoxColumnHeader );
                else if ( null != this.buttonDef.band )
                    return StyleUtils.GetRole( this.buttonDef.band, StyleUtils.Role.GroupByBoxBandLabel );
                else
                    return null;
			}
		}
		#endregion //UIRole

		#region GroupByButtonAccessibleObject

		/// <summary>
		/// Defines the accessibility framework object that represents a <see cref="GroupByButtonUIElement"/>. 
		/// </summary>
		public class GroupByButtonAccessibleObject : UIElementAccessibleObject
		{
			#region Constructor
			/// <summary>
			/// Creates an instance of <b>GroupByButtonAccessibleObject</b>. 
			/// </summary>
			/// <param name="element">UIElement to create accesssibility object for.</param>
			public GroupByButtonAccessibleObject(GroupByButtonUIElement element) : base(element, System.Windows.Forms.AccessibleRole.PushButton)
			{
			}
			#endregion //Constructor

			#region Private Properties

			private GroupByButtonUIElement Button
			{
				get
				{
					return this.UIElement as GroupByButtonUIElement;
				}
			}

			private HeaderBase Header
			{
				get
				{
					return this.Button.Header;
				}
			}

			#endregion //Private Properties

			#region Properties

			/// <summary>
			/// Gets or sets the value of <b>GroupByButtonAccessibleObject</b> name.
			/// </summary>
			/// <value>Returns the name of the <b>GroupByButtonAccessibleObject</b> object.</value>
			public override string Name 
			{
				get
				{
					string name = base.Name;

				
					if (name == null)
					{
						name = this.Header.Caption;

						name = Infragistics.Win.Utilities.StripMnemonics(name);
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Gets the default action for the <b>GroupByButtonAccessibleObject</b>.
			/// </summary>
			/// <value>Returns string that describes the default action for this object.</value>
			public override string DefaultAction
			{
				get 
				{
					if (!this.UIElement.Enabled)
						return null;

                    return Infragistics.Shared.SR.GetString("AccessibleActionPush");
				}
			}



			#endregion //Properties

			#region Methods

			/// <summary>
			/// Performs the default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				if (this.UIElement.Enabled) 
				{
					HeaderBase header = this.Button.Header;

					UltraGridColumn column = header == null ? null : header.Column;

					if (column != null)
						column.ClickGroupByButton();
				}
			}


			#endregion //Methods
		}

		#endregion //GroupByButtonAccessibleObject

		private System.Windows.Forms.AccessibleObject accessibleObject = null;
		
		private const double HALF_RATIO = 4;

        private GroupByBox.ButtonDefinition buttonDef;

        private Point lastClickedPoint = Point.Empty;
        private bool dragging  = false;
		private bool startDraggig      = false;

	}// end of class GroupByButtonUIElement
	#endregion GroupByButtonUIElement
}// end of namespace
