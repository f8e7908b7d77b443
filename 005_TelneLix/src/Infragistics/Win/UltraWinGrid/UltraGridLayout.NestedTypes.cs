using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridLayout Class

	/// <summary>
	/// Class which defines the overall layout of the grid and holds the layout collections.
	/// </summary>
    public partial class UltraGridLayout : Infragistics.Shared.KeyedSubObjectBase, ICloneable, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, IImageListProvider, ISupportPresets
    {
        /// <summary>
        /// The textbox in the Filter row is a real textbox, so wheeling over it does nothing. This 
        /// class allows us to plug in the wheel logic.
        /// </summary>
        private class FilterOperandEditorWithCombo : EditorWithCombo
        {
            internal FilterOperandEditorWithCombo()
            {
            }

            /// <summary>
            /// Called when the current control receives or loses MouseWheel events.
            /// </summary>
            /// <param name="e">A MouseEventArgs that contains the event data.</param>
            protected override void OnTextBoxMouseWheel(MouseEventArgs e)
            {
                EmbeddableUIElementBase embeddableUIElementBase = this.IsInEditMode ? this.ElementBeingEdited : null;

                if (null != embeddableUIElementBase)
                {
                    FilterCellUIElement filterCellUIElement = embeddableUIElementBase.
                        GetAncestor(typeof(FilterCellUIElement)) as FilterCellUIElement;

                    UltraGridFilterCell filterCell = null == filterCellUIElement
                        ? null : filterCellUIElement.Cell as UltraGridFilterCell;

                    if (filterCell != null)
                    {
                        ValueList vl = filterCell.Column.FilterOperatorEditorOwnerInfo.
                            GetValueList(filterCell) as ValueList;

                        if (null != vl && ((IValueList)vl).IsDroppedDown)
                        {
                            vl.ProcessOnMouseWheel(e);
                            return;
                        }
                    }
                }

                base.OnTextBoxMouseWheel(e);
            }
        }

        #region LayoutTypeConverter

        /// <summary>
        /// UltraGridLayout type converter.
        /// </summary>
        public sealed class LayoutTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert an object to a specified type.
            /// </summary>
            /// <param name="context">A format context.</param>
            /// <param name="destinationType">A Type that represents the type to convert the value to.</param>
            /// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof(InstanceDescriptor) )
					return true;

				return base.CanConvertTo(context, destinationType);
			}

            /// <summary>
            /// Converts a value object to the specified type.
            /// </summary>
            /// <param name="context">The format context.</param>
            /// <param name="culture">The current culture.</param>
            /// <param name="value">The value to convert.</param>
            /// <param name="destinationType">The type to convert the object to.</param>
            /// <returns>The object for which the conversion was performed.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));

                if (destinationType == typeof(InstanceDescriptor) && value is UltraGridLayout)
                {
                    UltraGridLayout layout = (UltraGridLayout)value;
                    bool pass = layout.Key != null && layout.Key.Length > 0;
                    ConstructorInfo ci;

                    if (pass)
                    {
                        ci = typeof(UltraGridLayout).GetConstructor(new Type[] { typeof(string) });
                    }
                    else
                    {
                        ci = typeof(UltraGridLayout).GetConstructor(new Type[] { });
                    }

                    if (ci != null)
                    {
                        if (pass)
                        {
                            return new InstanceDescriptor(ci, new object[] { layout.Key }, false);
                        }
                        else
                        {
                            return new InstanceDescriptor(ci, new object[] { }, false);
                        }
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion // LayoutTypeConverter

        #region DisplayLayoutTypeConverter
        /// <summary>
        /// UltraGridDisplayLayout type converter.
        /// </summary>
        public sealed class DisplayLayoutTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns a collection of properties for the type of array specified by the value parameter.
            /// </summary>
            /// <param name="context">A type descriptor through which additional context can be provided.</param>
            /// <param name="value">A value of the object to get the properties for.</param>
            /// <param name="attributes">An array of MemberAttribute objects that describe the properties.</param>
            /// <returns>A PropertyDescriptorCollection with the properties that are exposed for this data type, or null if there are no properties.</returns>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
            {
                PropertyDescriptorCollection propertyDescriptors = 
                    base.GetProperties(context, value, attributes);

                UltraGridLayout layout = value as UltraGridLayout;
                if (null != propertyDescriptors && null != layout &&
                    layout.grid is UltraDropDownBase)
                {
                    // when dealing with the DisplayLayout of a dropdown we don't 
                    // want to show several of the properties. Filter them out
                    //
                    int skipCount = 0;
                    for (int i = 0; i < propertyDescriptors.Count; i++)
                        if (FilterOutProperty(propertyDescriptors[i]))
                            skipCount++;

                    PropertyDescriptor[] newDescriptors = new PropertyDescriptor[propertyDescriptors.Count - skipCount];
                    int destIndex = 0;
                    for (int i = 0; i < propertyDescriptors.Count; i++)
                    {
                        PropertyDescriptor pd = propertyDescriptors[i];
                        if (FilterOutProperty(pd) == false)
                        {
                            newDescriptors[destIndex] = pd;

                            destIndex++;
                        }
                    }

                    return new PropertyDescriptorCollection(newDescriptors);
                }

                return propertyDescriptors;
            }

            private static bool FilterOutProperty(PropertyDescriptor pd)
            {
                switch (pd.DisplayName)
                {
                    case "AddNewBox":
                    case "GroupByBox":
                    case "InterBandSpacing":
                    case "Key":
                    case "MaxColScrollRegions":
                    case "MaxRowScrollRegions":
                    case "RowConnectorColor":
                    case "RowConnectorStyle":
                    case "TabNavigation":
                    case "ValueLists":
                    case "ViewStyle":
                    case "ViewStyleBand":
                        return true;
                }

                return false;
            }
        }
        #endregion

		#region Appearance

		internal enum LayoutAppearanceIndex
		{
			Default = 0,
			Caption = 1,
			SplitterBarHorizontalAppearance = 2,
			SplitterBarVerticalAppearance = 3,
			ScrollbarIntersectionAppearance = 4,
		}

		/// <summary>
		/// Returns or sets the appearance associated with the scrollbar intersection area.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridLayout_P_ScrollbarIntersectionAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollbarIntersectionAppearance
		{
			get 
			{ 
				return this.GetAppearance( LayoutAppearanceIndex.ScrollbarIntersectionAppearance );
			}
			set 
			{ 
				this.SetAppearance( LayoutAppearanceIndex.ScrollbarIntersectionAppearance, value ); 
			}
		}

		/// <summary>
		/// Returns true if the object has an appearance instance assigned for the scrollbar intersection area.
		/// </summary>
		/// <returns>True if the object has an appearance instance assigned for the scrollbar intersection area.</returns>
		protected bool ShouldSerializeScrollbarIntersectionAppearance()
		{
			return this.ShouldSerializeAppearance( LayoutAppearanceIndex.ScrollbarIntersectionAppearance );
		}

		/// <summary>
		/// Resets the associated appearance object to the default value.
		/// </summary>
		public void ResetScrollbarIntersectionAppearance()
		{
			this.ResetAppearance( LayoutAppearanceIndex.ScrollbarIntersectionAppearance );
		}			

		#endregion Appearance

        #region SortedBands

        /// <summary>
        /// Returns collection bands used to display data. Bands
        /// in this collection are sorted by their hierarchy order.
        /// </summary>
        [ Browsable(false) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_UltraGridLayout_P_SortedBands")]
        [LocalizedCategory("LC_Data")]
        public BandsCollection SortedBands
        {
            get
            {
                if (null == this.sortedBands)
                {
                    this.sortedBands = new BandsCollection( this, true ); // the SortedBands collection is a filtered collection of the Bands collection
                    this.BumpSortedBandsVersion();
                }
                return this.sortedBands;
            }
        }

		internal void BumpSortedBandsVersion()
		{
			if (this.sortedBandsVersion == int.MaxValue)
				this.sortedBandsVersion = int.MinValue;
			else
				this.sortedBandsVersion++;
		}
		
		#endregion // SortedBands

		#region IsInSetCellValue

		internal bool IsInSetCellValue
		{
			get { return this.isInSetCellValue; }
			set { this.isInSetCellValue = value; }
		}

		#endregion // IsInSetCellValue

		#region CachedChildBandInfo

		/// <summary>
		/// Encapsulates row specific resolved values.
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Include 1 or more resolved Version properties in each derived class that uses CachedRowInfo.</para>
        /// </remarks>
		internal class CachedChildBandsInfo
			{
			/// <summary>
			/// Scroll Count.
			/// </summary>
			public int ScrollCount
				{
					get { return this.scrollCount; }
					set { this.scrollCount = value; }
				}

			private int scrollCount		   = -1;
		}

		#endregion // CachedChildBandInfo

		#region CachedRowInfo

		/// <summary>
		/// Encapsulates row specific resolved values.
		/// </summary>
        /// <remarks>
		/// <para class="note"><b>Note:</b> Include 1 or more resolved Version properties in each derived class that uses CachedRowInfo.</para>
        /// </remarks>
		internal class CachedRowInfo
			{
			#region BaseHeight

			/// <summary>
			/// Base height.
			/// </summary>
			public int BaseHeight
			{
				get { return this.baseHeight; }
				set { this.baseHeight = value; }
			}

			private int baseHeight          = -1;

			#endregion

			#region RowSpacingBefore

			/// <summary>
			/// RowSpacingBefore
			/// </summary>
			public int RowSpacingBefore
			{
				get { return this.rowSpacingBefore; }
				set { this.rowSpacingBefore = value; }
			}

			/// <summary>
			/// RowSpacing resolved.
			/// </summary>
			private int rowSpacingBefore    = -1;

			#endregion // RowSpacingBefore

			#region RowSpacingAfter

			/// <summary>
			/// RowSpacingAfter
			/// </summary>
			public int RowSpacingAfter
			{
				get { return this.rowSpacingAfter;  }
				set { this.rowSpacingAfter = value; }
			}

			private int rowSpacingAfter     = -1; 

			#endregion // RowSpacingAfter

			#region ScrollCount

			/// <summary>
			/// Scroll Count.
			/// </summary>
			public int ScrollCount
			{
				get { return this.scrollCount; }
				set { this.scrollCount = value; }
			}

			private int scrollCount		   = -1; 

			#endregion // ScrollCount

		}

		#endregion // CachedRowInfo

		#region CachedBandInfo

		/// <summary>
		/// Encapsulates Band specific resolved values.
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Include 1 or more resolved Version properties in each derived class that uses CachedRowInfo.</para>
        /// </remarks>
		internal class CachedBandInfo
		{
			#region HierarchicalLevel

			/// <summary>
			/// HierarchicalLevel.
			/// </summary>
			public int HierarchicalLevel
			{
				get	{ return this.hierarchicalLevel; }
				set	{ this.hierarchicalLevel = value; }
			}

			private int hierarchicalLevel = -1;

			#endregion // HierarchicalLevel

			#region Hidden

            /// <summary>
            /// Hidden.
            /// </summary>
            public System.Nullable<bool> Hidden
			{
				get
                {
                    return this.hidden;
                }

                set { this.hidden = value; }
			}

			private System.Nullable<bool> hidden = null;

			#endregion // Hidden
		}

		#endregion // CachedBandInfo

		#region RowComparerByRelation Class

		private class RowComparerByRelation : IComparer<UltraGridRow>
		{
			internal RowComparerByRelation()
			{
			}

			#region Compare

			/// <summary>
			/// Comparer for Rows by relation order.
			/// </summary>
			public int Compare(UltraGridRow x, UltraGridRow y)
			{
                if ( x == y )
                    return 0;

                if (x == null)
                    return -1;

                if (y == null)
                    return 1;

				return this.CompareHelper(x, y, false);
			}		

			#endregion // Compare
		
			#region Private Methods

            private int CompareHelper(UltraGridRow x, UltraGridRow y, bool sameLevelRowsComparisonOnly)
            {
                int result;

                // first compare ancestors
                //
                UltraGridRow parent1 = x.ParentRow;
                if (parent1 != null)
                {
                    result = CompareHelper(parent1, y, true);
                    if (result != 0)
                        return result;
                }

                UltraGridRow parent2 = y.ParentRow;
                if (parent2 != null)
                {
                    result = CompareHelper(x, parent2, true);
                    if (result != 0)
                        return result;
                }

                // compare hierarchy levels
                int overallHierarchyLevellX = x.OverallHierarchyLevel;
                result = overallHierarchyLevellX.CompareTo(y.OverallHierarchyLevel);

                if (result != 0)
                {
                    if (!sameLevelRowsComparisonOnly)
                        return result;
                    else
                        return 0;
                }

                // finally, compare the indexes
                int xIndex = x.Index;
                return xIndex.CompareTo(y.Index);
            }

            #endregion // Private Methods
		}

		#endregion // RowComparerByRelation class

		#region ListIndexComparer Class

		internal class ListIndexComparer : IComparer<UltraGridRow>
		{
			private int AncestorRowIndexComparer(UltraGridRow row1, UltraGridRow row2 )
			{                
				UltraGridRow parentRow;

				// if we have a parent row, use it to compare the parents of
				// the rows first
				// 
				parentRow = row1.ParentRow;
				if ( null != parentRow )
				{
					// check to make sure the other row has a parent row as well,
					// it should have for this to be valid but just to protect
					// we should do this check
					//
					UltraGridRow otherParentRow = row2.ParentRow;

					if ( null != otherParentRow )
					{
						int result = this.AncestorRowIndexComparer(parentRow, otherParentRow);
						if( result != 0 )
							return result;
					}
				}

				// if the parents are unrelated or the same then we should stop the
				// recursion
				//
				int listIndex1 = row1.ListIndex;
				int listIndex2 = row2.ListIndex;

				// now compare the indices
				//
				if ( listIndex1 < listIndex2 )
					return -1;
				else if ( listIndex1 > listIndex2 )
					return 1;

				return 0;
			}
			
			/// <summary>
			/// Comparer for Rows by relation order.
			/// </summary>
			public int Compare(UltraGridRow row1, UltraGridRow row2)
			{
				// null rows are sorted before any other row
				//
				if ( null == row1 || null == row2 )
					return -1;

				return this.AncestorRowIndexComparer( row1, row2 );
			}		
		}

		#endregion // ListIndexComparer class

        #region SelectionOverlayColor

        /// <summary>
        /// Returns or sets the color to use for highlighting the currently selected cells. The default functionality of the UltraGrid will make the background and foreground color of a selected cell the row's selected background color. The ultrawingrid can further display the selected cells with a highlight opacity.
        /// </summary>
        /// <remarks>Returns or sets the color to use for highlighting the currently selected cells. The default functionality of the UltraGrid will make the background and foreground color of a selected cell the row's selected background color. The ultrawingrid can further display the selected cells with a highlight opacity. Use the alpha channel of this color to control the highlight opacity. A color with alpha value of 0 is fully transparent and a color with alpha 255 is fully opaque. By default this property is set to Empty.</remarks>
        [LocalizedDescription("LD_UltraGridLayout_P_SelectionOverlayColor")]
        public Color SelectionOverlayColor
        {
            get { return this.selectionOverlayColor; }

            set
            {
                if (this.selectionOverlayColor == value)
                    return;

                this.selectionOverlayColor = value;

                // clear cached property values
                StyleUtils.DirtyCachedPropertyVals(this);

                NotifyPropChange(PropertyIds.SelectionOverlayColor);
            }

        }

        internal Color SelectionOverlayColorResolved
        {
            get
            {
                Color resolvedColor = this.SelectionOverlayColor;
                Color tmp;
                if (this.grid != null
                    && this.grid.GetExternalSelectionOverlayColor(out tmp))
                {
                    resolvedColor = tmp;
                }

                object val;

                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SelectionOverlayColor, out val) == false)
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.SelectionOverlayColor, resolvedColor, Color.Empty, Color.Empty);
                }

                Color overlayColor = (Color)val;

                if (overlayColor != Color.Empty && overlayColor.A == 255)
                {
                    overlayColor = Color.FromArgb(21, overlayColor);
                }

                return overlayColor;
            }
        }

        /// <summary>
        /// This method is called by the designer to determine whether the SelectionOverlayColor property should be persisted.
        /// </summary>
        /// <returns>True if the SelectionOverlayColor property should be persisted.</returns>
        protected internal bool ShouldSerializeSelectionOverlayColor()
        {
            return this.selectionOverlayColor != Color.Empty;
        }

        /// <summary>
        /// This method is called by the designer to reset the SelectionOverlayColor property to its default value.
        /// </summary>
        public void ResetSelectionOverlayColor()
        {
            this.SelectionOverlayColor = Color.Empty;
        }

        #endregion // SelectionOverlayColor

        #region SelectionOverlayBorderColor

        /// <summary>
        /// Returns or sets the color to use for the selected cell overlay borders. By default this property is set to Empty.
        /// </summary>
        [LocalizedDescription("LD_UltraGridLayout_P_SelectionOverlayBorderColor")]
        public Color SelectionOverlayBorderColor
        {
            get { return this.selectionOverlayBorderColor; }

            set
            {
                if (this.selectionOverlayBorderColor == value)
                    return;

                this.selectionOverlayBorderColor = value;

                // clear cached property values
                StyleUtils.DirtyCachedPropertyVals(this);

                NotifyPropChange(PropertyIds.SelectionOverlayBorderColor);
            }

        }

        internal Color SelectionOverlayBorderColorResolved
        {
            get
            {
                Color resolvedColor = this.SelectionOverlayBorderColor;
                Color tmp;
                if (this.grid != null
                    && this.grid.GetExternalSelectionOverlayBorderColor(out tmp))
                {
                    resolvedColor = tmp;
                }

                object val;

                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SelectionOverlayBorderColor, out val) == false)
                {
                    Color defaultVal = (this.SelectionOverlayColorResolved != Color.Empty) ? Color.Black : Color.Empty;

                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.SelectionOverlayBorderColor, resolvedColor, Color.Empty, defaultVal);
                }

                return (Color)val;
            }
        }

        /// <summary>
        /// This method is called by the designer to determine whether the SelectionOverlayBorderColor property should be persisted.
        /// </summary>
        /// <returns>True if the SelectionOverlayBorderColor property should be persisted.</returns>
        protected internal bool ShouldSerializeSelectionOverlayBorderColor()
        {
            return this.selectionOverlayBorderColor != Color.Empty;
        }

        /// <summary>
        /// This method is called by the designer to reset the SelectionOverlayBorderColor property to its default value.
        /// </summary>
        public void ResetSelectionOverlayBorderColor()
        {
            this.SelectionOverlayBorderColor = Color.Empty;
        }

        internal bool SelectionOverlayBordersEnabled
        {
            get
            {
                return this.SelectionOverlayBorderColorResolved != Color.Empty;
            }
        }

        #endregion // SelectionOverlayBorderColor

        #region RowSelectorImages

        /// <summary>
        /// Returns or sets an object that defines images that can be displayed for a row/cell in the row/cell selector area.
        /// </summary>
        [LocalizedDescription("LD_UltraGridLayout_P_RowSelectorImages")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RowSelectorImageInfo RowSelectorImages
        {
            get
            {
                if (null == this.rowSelectorImages)
                {
                    this.rowSelectorImages = new RowSelectorImageInfo(this);
                    this.rowSelectorImages.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.rowSelectorImages;
            }
        }

        internal bool HasRowSelectorImages
        {
            get
            {
                return this.rowSelectorImages != null;
            }
        }

        /// <summary>
        /// Returns true if the object has been modifed from its default.
        /// </summary>
        /// <returns>True if the object has been modifed from its default.</returns>
        protected bool ShouldSerializeRowSelectorImages()
        {
            return this.HasRowSelectorImages ? this.rowSelectorImages.ShouldSerialize() : false;
        }

        /// <summary>
        /// Resets the class to its default state.
        /// </summary>
        public void ResetRowSelectorImages()
        {
            if (this.HasRowSelectorImages)
            {
                this.rowSelectorImages.Reset();
            }
        }

        #endregion // RowSelectorImages

        #region SelectionOverlayBorderThickness

        /// <summary>
        /// Returns or sets the thickness of the selected cell overlay borders. By default this property is set to -1.
        /// </summary>
        [LocalizedDescription("LD_UltraGridLayout_P_SelectionOverlayBorderThickness")]
        public int SelectionOverlayBorderThickness
        {
            get { return this.selectionOverlayBorderThickness; }

            set
            {
                if (this.selectionOverlayBorderThickness == value)
                    return;

                this.selectionOverlayBorderThickness = value;

                // clear cached property values
                StyleUtils.DirtyCachedPropertyVals(this);

                NotifyPropChange(PropertyIds.SelectionOverlayBorderThickness);
            }

        }

        internal int SelectionOverlayBorderThicknessResolved
        {
            get
            {
                int resolvedValue = this.SelectionOverlayBorderThickness;
                int tmp;
                if (this.grid != null
                    && this.grid.GetExternalSelectionOverlayBorderThickness(out tmp))
                {
                    resolvedValue = tmp;
                }

                object val;

                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SelectionOverlayBorderThickness, out val) == false)
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.SelectionOverlayBorderThickness, resolvedValue, -1, 3);
                }

                return (int)val;
            }
        }

        /// <summary>
        /// This method is called by the designer to determine whether the SelectionOverlayBorderThickness property should be persisted.
        /// </summary>
        /// <returns>True if the SelectionOverlayBorderThickness property should be persisted.</returns>
        protected internal bool ShouldSerializeSelectionOverlayBorderThickness()
        {
            return this.selectionOverlayBorderThickness != -1;
        }

        /// <summary>
        /// This method is called by the designer to reset the SelectionOverlayBorderThickness property to its default value.
        /// </summary>
        public void ResetSelectionOverlayBorderThickness()
        {
            this.SelectionOverlayBorderThickness = -1;
        }

        #endregion // SelectionOverlayBorderThickness

        #region ActiveAppearancesEnabled

        internal bool ActiveAppearancesEnabledResolved
        {
            get
            {
                if (this.HasOverride &&
                    this.overrideObj.ShouldSerializeActiveAppearancesEnabled())
                {
                    return this.overrideObj.ActiveAppearancesEnabled == DefaultableBoolean.True;
                }

                // if the override does not have a value then assume active appearances should be enabled
                return true;
            }
        }

        #endregion // ActiveAppearancesEnabled

        #region SelectedAppearancesEnabled

        internal bool SelectedAppearancesEnabledResolved
        {
            get
            {
                if (this.HasOverride &&
                    this.overrideObj.ShouldSerializeSelectedAppearancesEnabled())
                {
                    return this.overrideObj.SelectedAppearancesEnabled == DefaultableBoolean.True;
                }

                // if the override does not have a value then assume selected appearances should be enabled
                return true;
            }
        }

        #endregion // SelectedAppearancesEnabled

        #region DefaultSelectedBackColor

        /// <summary>
        /// Returns or sets the fill color for the selected cell. By default this property is set to SystemColors.Highlight.
        /// </summary>
        [LocalizedDescription("LD_UltraGridLayout_P_DefaultSelectedBackColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color DefaultSelectedBackColor
        {
            get { return this.defaultSelectedBackColor; }

            set
            {
                if (this.defaultSelectedBackColor == value)
                    return;

                this.defaultSelectedBackColor = value;

                // clear cached property values
                StyleUtils.DirtyCachedPropertyVals(this);

                this.DirtyGridElement();

                NotifyPropChange(PropertyIds.DefaultSelectedBackColor);
            }

        }

        internal Color DefaultSelectedBackColorResolved
        {
            get
            {
                object val;

                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DefaultSelectedBackColor, out val) == false)
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DefaultSelectedBackColor, this.DefaultSelectedBackColor, SystemColors.Highlight, SystemColors.Highlight);
                }

                return (Color)val;
            }
        }

        /// <summary>
        /// This method is called by the designer to determine whether the DefaultSelectedBackColor property should be persisted.
        /// </summary>
        /// <returns>True if the DefaultSelectedBackColor property should be persisted.</returns>
        protected internal bool ShouldSerializeDefaultSelectedBackColor()
        {
            return this.defaultSelectedBackColor != SystemColors.Highlight;
        }

        /// <summary>
        /// This method is called by the designer to reset the DefaultSelectedBackColor property to its default value.
        /// </summary>
        public void ResetDefaultSelectedBackColor()
        {
            this.DefaultSelectedBackColor = SystemColors.Highlight;
        }

        #endregion // DefaultSelectedBackColor

        #region DefaultSelectedForeColor

        /// <summary>
        /// Returns or sets the foreground color for selected cell. By default this property is set to SystemColors.HighlightText.
        /// </summary>
        [LocalizedDescription("LD_UltraGridLayout_P_DefaultSelectedForeColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color DefaultSelectedForeColor
        {
            get { return this.defaultSelectedForeColor; }

            set
            {
                if (this.defaultSelectedForeColor == value)
                    return;

                this.defaultSelectedForeColor = value;

                // clear cached property values
                StyleUtils.DirtyCachedPropertyVals(this);

                this.DirtyGridElement();

                NotifyPropChange(PropertyIds.DefaultSelectedForeColor);
            }

        }

        internal Color DefaultSelectedForeColorResolved
        {
            get
            {
                object val;

                if (StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DefaultSelectedForeColor, out val) == false)
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DefaultSelectedForeColor, this.DefaultSelectedForeColor, SystemColors.HighlightText, SystemColors.HighlightText);
                }

                return (Color)val;
            }
        }

        /// <summary>
        /// This method is called by the designer to determine whether the DefaultSelectedForeColor property should be persisted.
        /// </summary>
        /// <returns>True if the DefaultSelectedForeColor property should be persisted.</returns>
        protected internal bool ShouldSerializeDefaultSelectedForeColor()
        {
            return this.defaultSelectedForeColor != SystemColors.HighlightText;
        }

        /// <summary>
        /// This method is called by the designer to reset the DefaultSelectedForeColor property to its default value.
        /// </summary>
        public void ResetDefaultSelectedForeColor()
        {
            this.DefaultSelectedForeColor = SystemColors.HighlightText;
        }

        #endregion // DefaultSelectedForeColor

        #region Private/Internal Methods

        // Added an overload so we don't verify child rects for ui elements that aren't visible.
        //
        internal void InternalInitializeUltraGridUIElementRect(bool verify)
        {
            InternalInitializeUltraGridUIElementRect(verify, false);
        }

        internal void InternalInitializeUltraGridUIElementRect( bool verify, bool onlyWhenEmpty )
		{
			UltraGridBase grid = this.Grid;
			
			if ( null != grid )
			{
				UltraGridUIElement gridUI = this.UIElement;

				if ( gridUI != null )
				{
					if ( ! onlyWhenEmpty || gridUI.Rect.IsEmpty )
						gridUI.InternalInitializeRect( verify );
				}
				else
				{
					// If we did not call initialize rect on the grid UIElement, at least
					// initialize child rects so they can be accessed from outside (i.e. 
					// via UIElement property).
					//
					if ( verify )
						this.UIElementInternal.VerifyChildElements( false );
				}
			}
		}

		private void MergeExternalAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, UltraGridOverride.OverrideAppearanceIndex index)
		{
			UltraGridBase grid = this.Grid;
			if (null != grid)
			{
				AppearanceBase appearance = null;
				bool hasAppearance = false;
				switch (index)
				{
					case (UltraGridOverride.OverrideAppearanceIndex.Cell):
						hasAppearance = grid.GetExternalOverrideCellAppearance(null, out appearance);
						break;
					case (UltraGridOverride.OverrideAppearanceIndex.EmptyRows):
						break;
					case (UltraGridOverride.OverrideAppearanceIndex.Header):
						hasAppearance = grid.GetExternalOverrideHeaderAppearance(null, out appearance);
						break;
					case (UltraGridOverride.OverrideAppearanceIndex.Row):
						hasAppearance = grid.GetExternalOverrideRowAppearance(null, out appearance);
						break;
					case (UltraGridOverride.OverrideAppearanceIndex.RowSelector):
						hasAppearance = grid.GetExternalOverrideRowSelectorAppearance(null, out appearance);
						break;
					case (UltraGridOverride.OverrideAppearanceIndex.RowSelectorHeaderAppearance):
						hasAppearance = grid.GetExternalOverrideRowSelectorHeaderAppearance(null, out appearance);
						break;
				}
				if (hasAppearance)
					appearance.MergeData(ref appData, ref flags);

			}
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal UIElement UIElementInternal
		{
			get
			{
				if ( null == this.element && null != this.grid )
					this.element = this.grid.CreateRootElement( this );

				return this.element;
			}
		}

		#endregion Private/Internal Methods	
    }

    #endregion // UltraGridLayout Class
}
