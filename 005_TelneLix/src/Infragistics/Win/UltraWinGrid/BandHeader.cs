using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
namespace Infragistics.Win.UltraWinGrid
{
    [Serializable]
    public sealed class BandHeader : HeaderBase, ISerializable
    {
        private UltraGridBand band;

        internal BandHeader(UltraGridBand band)
        {
            this.band = band;
        }

        private BandHeader(SerializationInfo info, StreamingContext context)
        {
            this.visiblePos = -1;
            this.DeserializeHelper(info, context);
        }

        internal void InitBand(UltraGridBand band)
        {
            this.band = band;
            this.InitAppearanceHolder();
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        internal override string DefaultHeaderCaption
        {
            get
            {
                return this.Band.Key;
            }
        }

        internal override int Extent
        {
            get
            {
                return this.Band.GetExtent(BandOrigin.RowSelector);
            }
        }

        internal int GetExtent(ColScrollRegion csr)
        {
            if (csr != null)
            {
                if (csr.ExclusiveColScrollRegion != null)
                {
                    return (csr.GetBandExtent(this.Band) - this.Band.PreRowAreaExtent);
                }
            }
            return this.Extent;
        }

        internal override void InternalSetWidth(int newWidth, bool autofit)
        {
            if (this.FirstItem)
            {
                newWidth -= this.RowSelectorExtent;
            }
            this.Column.SetWidth(newWidth, true, true, true, true, true);
        }

        [Browsable(false)]
        public override UltraGridBand Band
        {
            get { return this.band; }
        }

        internal override int GetActualWidth(bool ignoreDraggingWidth)
        {
            return this.Band.GetActualWidth(ignoreDraggingWidth);
        }

        public override int Height
        {
            get { return this.GetBandHeaderHeight(true); }
        }

        internal int GetBandHeaderHeight()
        {
            return this.GetBandHeaderHeight(false);
        }

        internal int GetBandHeaderHeight(bool ignoreHidden)
        {
            // Only return the height if the band's header is visible or we were told to ignore that setting
            if (ignoreHidden == false)
            {
                // Return the 0 height if the header is not visible
                if (this.Band.HeaderVisible == false)
                    return 0;
            }

            int bandHeaderHeight = 0;
            int textHeight = 0;

            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = (AppearancePropFlags)0x03E00108;

            this.ResolveAppearance(ref appData, flags);

            // Resolve the text orientation so we know if it should be vertical or not
            TextOrientationInfo textOrientation = this.Band.Header.TextOrientationResolved;

            if (textOrientation != null && false == TextOrientationInfo.Horizontal.Equals(textOrientation))
            {
                // If the band is a card view band, the extent is the total height of a card, which is no help here.
                int availableWidth = this.Band.CardView
                    ? 100000 // Just make the available width enough for everything 
                    : this.Band.GetExtent(BandOrigin.RowSelector);

                Size textSize = this.Band.Layout.CalculateFontSize(ref appData, this.Band.Header.Caption, availableWidth, textOrientation);
                textHeight = textSize.Height;
            }
            else
            {
                textHeight = this.Band.Layout.CalculateFontHeight(ref appData);
            }

            Size imageSize = Size.Empty;

            if (appData.Image != null)
            {
                Image image = appData.GetImage( this.Band.Layout.Grid.ImageList );

                if (image != null)
                    imageSize = image.Size;
            }

            bandHeaderHeight = Math.Max(textHeight, imageSize.Height);

            bandHeaderHeight = bandHeaderHeight + (2 * this.Band.HeaderBorderThickness);

            // For a little extra padding.
            bandHeaderHeight = bandHeaderHeight + 4;

            return bandHeaderHeight;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override int VisiblePosition
        {
            get { return base.VisiblePosition; }
            set { throw new NotSupportedException(SR.GetString("LE_NotSupportedException_21")); }
        }

        protected override bool ShouldSerializeVisiblePosition()
        {
            return false;
        }

        internal override SelectChange SelectChangeType
        {
            get { return SelectChange.Band; }
        }

        internal override bool Hidden
        {
            get { return !this.Band.HeaderVisible; }
        }

        internal override bool PivotOnRowScrollRegion
        {
            get { return false; }
        }

        internal override bool PivotOnColScrollRegion
        {
            get { return false; }
        }

        internal override UltraGridColumn GetRelatedVisibleCol(UltraGridColumn column, NavigateType navType, bool includeNonActivateable)
        {
            HeadersCollection headersToUse = this.Band.OrderedHeaders;

            if (headersToUse == null)
                return null;

            UltraGridGroup relatedGroup = column.GroupResolved;

            UltraGridColumn relatedColumn = null;

            // Get the ColScrollRegion which contains the band header
            ColScrollRegion relatedCSR = column.Header.ExclusiveColScrollRegion;

            bool foundCaller = false;

            if (NavigateType.Above == navType || NavigateType.Below == navType ||
                NavigateType.Topmost == navType || NavigateType.Bottommost == navType)
            {
                // Don't do anything for 'above', 'below', 'topmost' and 'bottommost'. Just return the column.
                if (relatedGroup != null)
                    return relatedGroup.Header.GetRelatedVisibleCol(column, navType, includeNonActivateable);

                // If we don't have a group, column is the col
                return column.Header.GetRelatedVisibleCol(column, navType, includeNonActivateable);
            }

            foreach (HeaderBase tmpHeader in headersToUse)
            {
                if (tmpHeader.Hidden)
                    continue;

                // The 'first' and 'last' cols have to be in the same CSR
                if (tmpHeader.ExclusiveColScrollRegion != relatedCSR)
                    continue;

                if ( NavigateType.First == navType &&
                    (
                    null != ( relatedColumn = tmpHeader.GetFirstVisibleCol(includeNonActivateable))) )
                {
                    break;
                }

                if ( NavigateType.Next == navType && foundCaller &&
                    null != ( relatedColumn = tmpHeader.GetFirstVisibleCol(includeNonActivateable)))
                {
                    break;
                }

                if (
                    (relatedGroup != null && relatedGroup.Header == tmpHeader) ||
                    column.Header == tmpHeader
                    )
                {
                    foundCaller = true;

                    if (NavigateType.Next == navType)
                    {
                        if ( null != ( relatedColumn = tmpHeader.GetNextVisibleCol(column, includeNonActivateable)) )
                            break;
                    }
                    else if (NavigateType.Prev == navType)
                    {
                        UltraGridColumn tmpCol;

                        if (null == (tmpCol = tmpHeader.GetPrevVisibleCol(column, includeNonActivateable)))
                            break;

                        relatedColumn = tmpCol;

                        break;
                    }
                }

                if (NavigateType.Last == navType || NavigateType.Prev == navType)
                {
                    UltraGridColumn tmpCol;
                    if (null != (tmpCol = tmpHeader.GetLastVisibleCol(includeNonActivateable)))
                        relatedColumn = tmpCol;
                }
            }

            return relatedColumn;
        }

        internal BandHeader Clone()
        {
            BandHeader newHeader = (BandHeader)this.MemberwiseClone();

            if (null == newHeader)
                return null;

            return newHeader;
        }

        internal override Activation ActivationResolved
        {
            get
            {
                UltraGridBand band = this.Band;

                if (null == band.Header ||
                    false == band.Header.Enabled)
                {
                    return Activation.Disabled;
                }

                return Activation.ActivateOnly;
            }
        }

        internal override ISelectionStrategy SelectionStrategyDefault
        {
            get { return null; }
        }

        internal override bool IsValidDropArea(DropLocationInfo dropLocationInfo, Point point)
        {
            return false;
        }

        internal override void CalcSelectionRange(Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection)
        {
        }

        // A band header has no selection strategy and does not allow swapping, so it is never selected
        // nor offers a swap list.
        internal override void AddToCollection(Selected selected)
        {
            throw new NotSupportedException("BandHeaders can not be selected.");
        }

        internal override void RemoveFromCollection(Selected selected)
        {
            throw new NotSupportedException("BandHeaders can not be selected.");
        }

        internal override void CreateSwapList(ValueList swapDropDown)
        {
            throw new NotSupportedException("BandHeaders can not be swapped.");
        }

        internal override void Swap(HeaderBase swapItem)
        {
            throw new NotSupportedException("BandHeaders can not be swapped.");
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [ Browsable(false) ]
        public override Size SizeResolved
        {
            get 
            {
                UltraGridBand band = this.Band;

                if (null == band)
                    return Size.Empty;

                return new Size( band.GetExtent(BandOrigin.RowSelector), this.Height );
            }
        }

        [Browsable( false )]
        public override bool Fixed
        {
            get
            {
                return base.Fixed;
            }
            set
            {
                throw new NotSupportedException("Fixed property is not supported on BandHeaders.");
            }
        }

        [Browsable( false )]
        public override FixedHeaderIndicator FixedHeaderIndicator
        {
            get
            {
                return base.FixedHeaderIndicator;
            }
            set
            {
                throw new NotSupportedException("FixedHeaderIndicator property is not supported on BandHeaders.");
            }
        }

        public override void ResetFixed()
        {
            // not supported
        }

        public override void ResetFixedHeaderIndicator()
        {
            // not supported
        }

        internal override TextOrientationInfo DefaultTextOrientation
        {
            get { return null; }
        }

        #region BandHeaderAccessibleObject Nested Class


		/// <summary>
		///  Class that encapsulates the accessible functionality of a band header in the UltraWinGrid.
		/// </summary>
        public class BandHeaderAccessibleObject : HeaderBase.HeaderAccessibleObjectBase
        {
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="bandHeader">The BandHeader instance this accessibility object is to represent</param>
			/// <param name="parent">The parent of this accessibility object.</param>
            public BandHeaderAccessibleObject(BandHeader bandHeader, HeadersCollection.HeadersAccessibleObject parent)
				: base(bandHeader, parent)
            {
            }
            
			#region Public Accessibility Related Properties/Methods

			/// <summary>
			/// Returns the bounds of this control on the screen.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					UIElement headerUIElement = this.ParentInternal.UIElement;
					if ( null == headerUIElement )
						return System.Drawing.Rectangle.Empty;

					bool foundMatchedUIElement = false;
					foreach ( UIElement uIELement in headerUIElement.ChildElements )
					{
						if ( null != uIELement &&
							 typeof( BandHeadersUIElement ) != uIELement.GetType( ) &&
							 uIELement.HasContext( this.Header, false ) )
						{
							headerUIElement = uIELement;
							foundMatchedUIElement = true;
							break;
						}
					}

					if ( ! foundMatchedUIElement || null == headerUIElement )
						return System.Drawing.Rectangle.Empty;

					System.Windows.Forms.Control control = headerUIElement.Control;
					return null == control
						? System.Drawing.Rectangle.Empty
						: control.RectangleToScreen( headerUIElement.ClipRect );
				}
			}

			/// <summary>
			/// Called by the system to navigate the accessible objects that reside within this accessible object.
			/// </summary>
			/// <param name="navdir">One of the <see cref="T:System.Windows.Forms.AccessibleNavigation"></see> enumeration values, indicating the direction in which to navigate.</param>
			/// <returns>
			/// Returns the first visible column header when a value of <b>Down</b> or <b>Next</b> is specified as the value of the <paramref name="navdir"/> parameter; otherwise, this method returns a null reference (<b>Nothing</b> in Visual Basic),
			/// </returns>
            public override System.Windows.Forms.AccessibleObject Navigate( System.Windows.Forms.AccessibleNavigation navdir )
            {
                switch (navdir)
                {
                    case System.Windows.Forms.AccessibleNavigation.FirstChild:
					case System.Windows.Forms.AccessibleNavigation.LastChild:
                        return null;
                    default:
                        break;
                }

                switch (navdir)
                {
                    case System.Windows.Forms.AccessibleNavigation.Down:
                    case System.Windows.Forms.AccessibleNavigation.Next:

						UltraGridBand relatedBand = this.Band;
                        if (relatedBand.UseRowLayoutResolved)
							return this.ParentInternal.GetAccessibleObjectFor( relatedBand.LayoutOrderedVisibleColumnHeaders.FirstVisibleHeader );
						else
							return this.ParentInternal.GetAccessibleObjectFor( relatedBand.OrderedHeaders.FirstVisibleHeader );
                        
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            /// <value>One of the <see cref="T:System.Windows.Forms.AccessibleRole"></see> values, indicating the role of this accessible object.</value>
            public override System.Windows.Forms.AccessibleRole Role
            {
                get { return System.Windows.Forms.AccessibleRole.StaticText; }
            }

            /// <summary>
            /// Gets the state of this header.
            /// </summary>
            /// <value>One of the <see cref="T:System.Windows.Forms.AccessibleStates"></see> values, indicating the state of the header.</value>
            public override System.Windows.Forms.AccessibleStates State
            {
                get
                {

                    if (this.HiddenResolved )
                        return System.Windows.Forms.AccessibleStates.Invisible;
                    return System.Windows.Forms.AccessibleStates.ReadOnly;
                }
            }
           
			/// <summary>
			/// Returns the <see cref="UltraGridBand"/> associated with this instance.
			/// </summary>
			public UltraGridBand Band 
			{
				get
				{
					return ((BandHeader)this.Header).Band;
				}
			}
			#endregion //Public Accessibility Related Properties/Methods
        }
        #endregion BandHeaderAccessibleObject Nested Class
    }
}
