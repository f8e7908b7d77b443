namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using Infragistics.Shared;
	using Infragistics.Win;
	using System.Drawing;
	using Infragistics.Win.UltraWinGrid;
	using System.ComponentModel;
    using Infragistics.Win.AppStyling;
    

	#region ColumnChooserGrid

	/// <summary>
	/// Specialized <see cref="UltraGrid"/> for the display of available <see cref="UltraGridColumn"/>s in the <see cref="UltraGridColumnChooser"/>.
	/// </summary>
	[ToolboxItem(false)]
	public class ColumnChooserGrid : UltraGrid
	{
		#region Constructor

		/// <summary>
		/// <see cref="ColumnChooserGrid"/> constructor
		/// </summary>
		public ColumnChooserGrid()
		{		
		}

		#endregion //Constructor
	}

	#endregion //ColumnChooserGrid

	#region ColumnChooserGridCreationFilter

	/// <summary>
	/// UIElement creation filter for an <see cref="UltraGridColumnChooser"/>.
	/// </summary>
	internal class ColumnChooserGridCreationFilter : Infragistics.Win.IUIElementCreationFilter
	{
		private UltraGridColumnChooser  ultraGridColumnChooser;
		private GridHeaderElement       extractedGridHeaderElem;
		

		internal ColumnChooserGridCreationFilter( UltraGridColumnChooser ultraGridColumnChooser )
		{
			this.ultraGridColumnChooser = ultraGridColumnChooser;
		}

		#region IUIElementCreationFilter Members
		
		/// <summary>
		/// Called before child elements are created for the specified parent.
		/// </summary>
		/// <param name="parent">The <see cref="UIElement"/> whose child elements are about to be created.</param>
		public virtual bool BeforeCreateChildElements(  UIElement parent )
		{
			if ( ( parent is UltraGridUIElement ) && this.ultraGridColumnChooser != null )
				this.ultraGridColumnChooser.VerifyInitialized();
			
			RowCellAreaUIElement rowMapElem = parent as RowCellAreaUIElement;
			
			if ( null != rowMapElem )
			{
				this.extractedGridHeaderElem = (ColumnChooserGridCreationFilter.GridHeaderElement)GridUtils.ExtractExistingElement( rowMapElem.ChildElements, typeof( ColumnChooserGridCreationFilter.GridHeaderElement ), true );
			}

			return false;
		}

		private GridHeaderElement CreateNewGridHeaderElement( UIElement parent, HeaderBase header )
		{
			GridHeaderElement gridHeaderElem = null;

			if ( null != extractedGridHeaderElem &&
				false == extractedGridHeaderElem.Disposed &&
				parent == extractedGridHeaderElem.Parent &&
				extractedGridHeaderElem.Header == header )
			{
				gridHeaderElem = extractedGridHeaderElem;
				extractedGridHeaderElem = null;
			}

			if ( null == gridHeaderElem )
				gridHeaderElem = new GridHeaderElement( parent, header );

			return gridHeaderElem;
		}
		/// <summary>
		/// Called after child elements have been created for the specified parent.
		/// </summary>
		/// <param name="parent">The <see cref="UIElement"/> whose child elements were created.</param>
		public virtual void AfterCreateChildElements(	UIElement parent )
		{
			RowCellAreaUIElement rowMapElem = parent as RowCellAreaUIElement;

			if ( null != rowMapElem )
			{
				int count = rowMapElem.ChildElements.Count;
				for (int i = count-1; i >= 0; i--)
				{
					CellUIElement cell = rowMapElem.ChildElements[i] as CellUIElement;
					if ( null != cell && null != cell.Column && "Value" == cell.Column.Key )
					{
						Rectangle elementRect = cell.Rect;
						rowMapElem.ChildElements.RemoveAt(i);
                        UIElement  headerElement      = null;

						UltraGridRow row = rowMapElem.Row;
						UltraGridCell valueCell = row.Cells["Value"];
						UltraGridCell visibleCell = row.Cells.Exists("Visible") ? row.Cells["Visible"] : null;
						object wrapped = UltraGridColumnChooser.ColumnBandHolder.GetWrappedValue( valueCell );

						UltraGridColumn wrappedColumn = wrapped as UltraGridColumn;

						if (null != wrappedColumn )
						{
							headerElement = CreateNewGridHeaderElement( rowMapElem, wrappedColumn.Header);
							
							headerElement.Enabled = Activation.Disabled != valueCell.ActivationResolved;
						}
						else
						{
							UltraGridBand wrappedBand = wrapped as UltraGridBand;

							if ( null != wrappedBand )
							{						
								headerElement = CreateNewGridHeaderElement( rowMapElem, wrappedBand.Header );
							
								headerElement.Enabled = false;

								// Band rows can be hidden when there are no column chooser columns in the band.
								// When that happens, we don't want to show the header row otherwise the empty
								// header row will remain.
								//
								if ( null != visibleCell && visibleCell.InternalHidden )
								{
									rowMapElem.ChildElements.Clear( );
									elementRect = rowMapElem.Rect;
								}
							}
						}

						if(null != headerElement)
						{						
							headerElement.Rect = elementRect;							
							rowMapElem.ChildElements.Add( headerElement );							
						}
						break;
					}
				}
			}
		}

		#endregion

		#region GridHeaderElement

		private class GridHeaderElement : HeaderUIElement
		{
			#region Private Members
			private HeaderBase      sourceGridHeader;
			#endregion //Private Members

			#region Constructor
			internal GridHeaderElement( UIElement parent, HeaderBase sourceGridHeader )
						: base( parent, sourceGridHeader )
			{
				this.sourceGridHeader = sourceGridHeader;
			}
			#endregion //Constructor		
	
			#region InitAppearance
			
			/// <summary>
			/// Initializes the appearance of the element.
			/// </summary>
			/// <param name="appData">Structure in which the current appearance should be stored.</param>
			/// <param name="flags">Indicates which propertys are being requested.</param>
			/// <remarks>
			/// <p><b>Note:</b> There may be multiple properties being requested so individual propert settings in the AppearanceData should be checked in BoolPropFlags property.</p>
			/// </remarks>
			/// <seealso cref="UIElement.InitAppearance"/>
			/// <seealso cref="AppearanceData"/>
			/// <seealso cref="UIElement.GetAppearanceData"/>
			protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
			{
				// Give column chooser grid headers the same appearance as the active row
				// when its row is active.
				//
				HeaderBase header = this.Header;

				if ( header != null )
				{
					UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true );
					UltraGridCell cell = row == null ? null : row.Cells[ "Value" ];

					if ( header.Column != null &&
					   row != null &&
					   row.IsActiveRow &&
					   !this.IsMouseDownOverElem &&
					   HeaderStyle.Standard != this.HeaderStyle )
					{
						// Resolve active row appearance here and merge that into the 
						// outgoing appearance.
						//
						AppearanceData activeRowAppData = new AppearanceData( );
						AppearancePropFlags activeRowFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

						row.ResolveCellAppearance(
							cell.Column,
							ref activeRowAppData,
							ref activeRowFlags,
							false,
							true,
							ForceActive.None,
							false,
							false,
							false,
							false );

						// merge selected row appearance into outgoing appearance data structure
						//
						AppearanceData.Merge( ref appData, ref activeRowAppData, ref flags );
					}

					// Do not center the header text in the column caption headers. It doesn't look consistent
					// with the row selector headers as they have images that are centered by default.
					//
					appData.TextHAlign = HAlign.Left;
					flags &= ~AppearancePropFlags.TextHAlign;

					if ( header is BandHeader )
					{
						// Bold the band headers.
						//
						appData.FontData.Bold = DefaultableBoolean.True;
						flags &= ~AppearancePropFlags.FontBold;
					}
				}

				base.InitAppearance( ref appData, ref flags );
			}
			#endregion //InitAppearance

			#region PositionChildElements

			/// <summary>
			/// Positions the child elements.
			/// </summary>
			protected override void PositionChildElements()
			{
				HeaderBase header = this.Header;

				if ( null == header )
					return;

				base.PositionChildElements();

				TextUIElementBase textElem = null;
				ImageUIElementBase imageElem = null;

				// walk the child elements in reverse order so we can remove them
				UIElement child;
				for (int i = this.ChildElements.Count - 1; 0 <= i; i-- )
				{
					child = this.ChildElements[i];

					TextUIElementBase childAsTextUIElementBase = child as TextUIElementBase;
					ImageUIElementBase childAsImageUIElementBase = child as ImageUIElementBase;

					if ( null != childAsTextUIElementBase )
						textElem = childAsTextUIElementBase;
					else if ( null != childAsImageUIElementBase )
						imageElem = childAsImageUIElementBase;
					else 
						this.ChildElements.RemoveAt( i );
				}

				Rectangle rect = this.RectInsideBorders;

				if ( null != textElem )
				{
					textElem.TextOrientation = null;

					// Display the column chooser caption instead of caption.
					//
					ColumnHeader colHeader = this.Header as ColumnHeader;
					if ( null != colHeader )
					{
						UltraGridColumn col = colHeader.Column;
						if ( null != col )
							textElem.Text = col.ColumnChooserCaptionResolved;
					}

					// move the text element so that it all fits on one line
					if ( null != imageElem )
					{
						Rectangle imageRect = imageElem.Rect;

						// We do not want to allow the image and the text area portions of the column chooser
						// grid header to overlap as it can result in image being clipped.
						{
							Rectangle textRect = textElem.Rect;
							if ( textRect.X > imageRect.X )
							{
								textRect.X = imageRect.Right;
								textRect.Width = rect.Right - textRect.X;
							}
							else
							{
								textRect.Width = imageRect.X - textRect.X;
							}
							textElem.Rect = textRect;
						}
					}
					else
						textElem.Rect = rect;
				}
			}
			#endregion // PositionChildElements

			#region IsMouseDownOverElem
			private bool IsMouseDownOverElem
			{
				get
				{
					return HasCapture;
				}
			}
			#endregion // IsMouseDownOverElem

			#region OnMouseDown
			/// <summary>
			/// Called when a mouse down event is received.
			/// </summary>
			/// <param name="e">MouseEventArgs </param>
			/// <param name="adjustableArea">Flag indicating if mouse is over adjustable area.</param>
			/// <param name="captureMouseForElement"><see cref="UIElement"/> on which to capture mouse down events.</param>
			/// <returns>True if the current element should be deactivated.</returns>
			protected override bool OnMouseDown(  System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
			{
				UltraGridRow activeRow = (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true );

				// Select the active row.
				//
				if ( null != activeRow )
					activeRow.Activate( );

				// Clear the selected columns.
				//
				UltraGrid grid = null == this.Header ? null : this.Header.Band.Layout.Grid as UltraGrid;
				if ( null != grid )
				{
					grid.ClearSelectedColumns();
				}

				// Bypass the OnMouseDown if the element is disabled.
				//
				if ( this.Enabled )
					return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

				return true;
			}
			#endregion // OnMouseDown

			#region OnMouseUp
			/// <summary>
			/// Called when a mouse up event is received.
			/// </summary>
			/// <param name="e">A MouseEventArgs that contains the current mouse position and change in position from the last event.</param>
			protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
			{
				this.sortClickPending = false;

				bool retVal = base.OnMouseUp( e );

				// dirty the ui so the drawing is forced
				//
				UltraGridRow row = (UltraGridRow)this.GetContext( typeof( UltraGridRow ), true );
				if ( row != null && row.IsActiveRow && !row.Layout.Disposed )
				{
					row.Layout.DirtyGridElement();
				}

				return retVal;
			}
			#endregion //OnMouseUp

			#region OnDoubleClick
			/// <summary>
			/// Called when a double click event is received.
			/// </summary>
			/// <param name="adjustableArea">Flag indicating if mouse is over adjustable area.</param>
			protected override void OnDoubleClick(bool adjustableArea)
			{
				if ( this.sourceGridHeader is ColumnHeader )
				{
					UltraGridColumn col = this.sourceGridHeader.Column;
					if ( null != col && this.Enabled )
					{
						// We don't want to call cell activation checks when toggling the hidden
						// state of the columns in the column chooser.
						//
						col.Layout.Grid.ColumnChooser_SetHidden( col, !col.Hidden );
					}
				}
				else if ( this.sourceGridHeader is BandHeader )
				{
					bool enabled = false;

					RowCellAreaUIElement rowCellAreaElem = (RowCellAreaUIElement)this.GetAncestor( typeof( RowCellAreaUIElement ) );
					if ( null != rowCellAreaElem && null != rowCellAreaElem.Row && rowCellAreaElem.Row.Cells.Exists( "Visible" ) )
					{
						CellUIElementBase cellElem = (CellUIElementBase)rowCellAreaElem.GetDescendant( typeof( CellUIElementBase ), rowCellAreaElem.Row.Cells[ "Visible" ] );

						// If the cell is disabled, don't make the band hideable.
						//
						enabled = null != cellElem && cellElem.Enabled && null != cellElem.FindEmbeddableUIElement( );
					}

					UltraGridBand band = this.sourceGridHeader.Band;
					if ( enabled && null != band )
					{
						// We don't want to call cell activation checks when toggling the hidden
						// state of the bands in the column chooser.
						//
						band.Layout.Grid.ColumnChooser_SetHidden( band, ! band.Hidden );
					}
				}
			}
			#endregion //OnDoubleClick
		
			#region Adjustable
			/// <summary>
			/// Returns true if the UI element represents an element that can be adjusted by the user.
			/// </summary>
			/// <value>
			/// <p>Returns true if the UI element represents an element that can be adjusted by the user. Base <see cref="UIElement"/> class always returns false.</p>
			/// <p class="body">For example any <see cref="HeaderUIElement"/> or <see cref="ColScrollRegionSplitBarUIElement"/> object will override this returning true if it has adjustable areas.</p>
			/// </value>
			/// <seealso cref="OnMouseDown"/>
			public override bool Adjustable
			{
				get
				{
					return false;
				}
			}
			#endregion // Adjustable

			#region IsColumnChooserHeader
			internal override bool IsColumnChooserHeader
			{
				get
				{
					return true;
				}
			}
			#endregion //IsColumnChooserHeader

			// Disabled headers in the column chooser are drawn in the disabled state.
			//
			protected override UIElementButtonState HeaderState
			{
				get
				{
					if ( ! this.Enabled )
						return UIElementButtonState.Disabled;

					return base.HeaderState;
				}
			}
		}
		#endregion // GridHeaderElement
	}
	#endregion //ColumnChooserGridCreationFilter

	#region ColumnChooserGridDrawFilter


	/// <summary>
	/// UIElement draw filter for an <see cref="UltraGridColumnChooser"/>.
	/// </summary>
	internal class ColumnChooserGridDrawFilter : Infragistics.Win.IUIElementDrawFilter
	{
		private UltraGridColumnChooser ultraGridColumnChooser;


		internal ColumnChooserGridDrawFilter( UltraGridColumnChooser ultraGridColumnChooser )
		
		{
			GridUtils.ValidateNull( ultraGridColumnChooser );

			this.ultraGridColumnChooser			= ultraGridColumnChooser;
		
		}


		#region IUIElementDrawFilter Members

		/// <summary>
		/// Called immediately before an element draws itself.
		/// </summary>
		/// <param name="drawParams">Struct containing information used to draw the element.</param>
		/// <returns>A <see cref="DrawPhase"/> value indicating which phases of child draw operations the <see cref="IUIElementDrawFilter"/> object should receive.</returns>
		public DrawPhase GetPhasesToFilter(  ref UIElementDrawParams drawParams )
		{
			if ( drawParams.Element is UltraGridUIElement )
				return DrawPhase.AfterDrawBackColor;

			return DrawPhase.None;
		}        
        
		/// <summary>
		/// Called when this drawing phase is about to be performed.
		/// </summary>
		/// <param name="drawPhase">The phase of the drawing operation</param>
		/// <param name="drawParams">Struct containing information used to draw the element.</param>
		/// <seealso cref="GetPhasesToFilter"/>
		/// <returns>True if all default drawing for the phase should be skipped.</returns>
		public bool DrawElement(  DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			UIElement element = drawParams.Element;

			if ( DrawPhase.AfterDrawBackColor == drawPhase 
				 && element is UltraGridUIElement 
				 && this.ultraGridColumnChooser.drawAsActive )
			{
				drawParams.AppearanceData.BorderColor = Color.Red;
				
				// We want to draw a double border, not a single one.
				//
				Rectangle outerRect = element.Rect;
				
				drawParams.DrawBorders( UIElementBorderStyle.Solid,
										System.Windows.Forms.Border3DSide.All,
										outerRect );

				outerRect.Inflate( -1, -1 );
				
				drawParams.DrawBorders( UIElementBorderStyle.Solid,
										System.Windows.Forms.Border3DSide.All,
										outerRect );
			}

			return false;
		}

		#endregion 
	}
	#endregion //ColumnChooserGridDrawFilter

	#region ColumnChooserButtonUIElement
	/// <summary>
	/// UIElement for the column chooser button.
	/// </summary>
	public class ColumnChooserButtonUIElement : ImageAndTextButtonUIElement
	{
		#region Constants
		internal const int DEFAULT_COLUMN_CHOOSER_BUTTON_SIZE = 18; 
		#endregion //Constants

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		public ColumnChooserButtonUIElement( UIElement parent ) 
			: base( parent )
		{
			this.ElementClick += new Infragistics.Win.UIElementEventHandler( this.ButtonClicked );			
		}
	
		#endregion //Constructor
		
		#region InitAppearance
			
		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appData">Structure in which the current appearance should be stored.</param>
		/// <param name="flags">Indicates which propertys are being requested.</param>
		/// <remarks>
		/// <p><b>Note:</b> There may be multiple properties being requested so individual propert settings in the AppearanceData should be checked in BoolPropFlags property.</p>
		/// </remarks>
		/// <seealso cref="UIElement.InitAppearance"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="UIElement.GetAppearanceData"/>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			
			UltraGridBand band = Band;

			if( band != null )
			{					
				band.ResolveRowSelectorHeaderAppearance( ref appData, ref flags, false, false );

				base.InitAppearance( ref appData, ref flags );				
						
				if ( ( flags & AppearancePropFlags.Image ) != 0 )
				{
					appData.Image = band.Layout.ColumnChooserButtonImageFromResource;

					// remove appearance info
					//
					flags ^= AppearancePropFlags.Image;
				}
				
				// Set the alingment here
				GridUtils.ResolveAlignments(ref appData, 
					ref flags,
					HAlign.Center, VAlign.Middle, 
					HAlign.Center, VAlign.Middle);
			}
		}
		#endregion	//InitAppearance

		#region Band

		/// <summary>
		/// The <see cref="UltraGridBand" /> that owns the element
		/// </summary>
		public UltraGridBand Band
		{
			get{ return (UltraGridBand)this.GetContext( typeof( UltraGridBand ), true );	}
		}		
		#endregion //Band

		#region PositionChildElements


		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraGridBand band = this.Band;

			// We want to use the image and text placement of the column chooser button.
			this.UseTextPlacement = false;

			this.Style = band.GetButtonStyleResolved( StyleUtils.Role.ColumnChooserButton, StyleUtils.CachedProperty.ButtonStyleColumnChooserButton );
			
			// Get the resolved image instead of image from the resource.
			//
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.Image;
			this.InitAppearance( ref appData, ref flags );
			this.Image = appData.GetImage( band.Layout.Grid.ImageList );
            
            this.ScaleImage = ScaleImage.OnlyWhenNeeded;

			// put our child elements in place
			base.PositionChildElements();

			// set tooltip text
			string toolTipText = SR.GetString( "ColumnChooserButtonToolTip" );
			this.ToolTipItem = (IToolTipItem)GridUtils.CreateToolTipItem( toolTipText, this.ToolTipItem );


		}
		#endregion //PositionChildElements

		#region ButtonClicked


		private void ButtonClicked(  object sender, UIElementEventArgs e )
		{
			UltraGridBand band = this.Band;
            UltraGridBase gb = band == null ? null : band.Layout.Grid;
            if ( gb != null )
                gb.ShowColumnChooser( band, true );
		}
		#endregion

		// Unwire the event handler.
		//
		#region OnDispose

		/// <summary>
		/// Called when the associated UIElement is disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			this.ElementClick -= new UIElementEventHandler( this.ButtonClicked );
		}
		#endregion // OnDispose

		#region UIRole
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinGrid.StyleUtils.Role"/>.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.Band, StyleUtils.Role.ColumnChooserButton); }
		}
		#endregion

	}
	#endregion //ColumnChooserButtonUIElement

	#region ColumnChooserSourceGridFilter class

	/// <summary>
	/// A <see cref="TypeConverter"/> class for UltraGrid's ColumnChooserSourceGrid property. It
	/// returns any <see cref="UltraGrid"/>s but doesn't return the UltraGridColumnChooser's created implementation
	/// <see cref="ColumnChooserGrid"/>.
	/// </summary>
	public class ColumnChooserSourceGridFilter : ComponentConverter
	{
		/// <summary>
		/// Creates a new instance of the ColumnChooserSourceGridFilter class.
		/// </summary>
		/// <param name="type">The type this converter is for.</param>
		public ColumnChooserSourceGridFilter( Type type ) : base( type )
		{
		}

		
		/// <summary>
		/// Returns whether this object value can be converted to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">A <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="value">The object to test for covertability.</param>
		/// <returns>True if this converter can convert the object to the specified type, false otherwise.</returns>
		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
		{
			// The list of constituents shouldn't include the instance of ColumnChooserGrid because
			// it interferes with the designer.
			//
			UltraGrid ultraGrid = value as UltraGrid;
			if ( null != ultraGrid && ultraGrid.Parent is UltraGridColumnChooser )
				return false;

			return base.IsValueAllowed( context, value );
		}

	
	}
	#endregion // ColumnChooserSourceGridFilter class
}
