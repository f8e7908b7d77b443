/*
 * Grid column that shows each cell through a ProgressBarEditor. Most settings read and write that
 * editor, found by casting Editor. The orientation is kept in a column field instead, and the
 * ColumnOwner reports it through IsVertical. The owner also supplies the display format, falling
 * back to whole percentages. ResolveAppearancePhase resolves the Fill area from the cell's
 * progress bar element before the base resolution. InitializeFrom copies every setting from
 * another progress bar column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraDataGridView
{
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraProgressBar.bmp")]
	public class UltraProgressBarEditorColumn : UltraColumnBase
	{
		protected internal new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			private UltraProgressBarEditorColumn UltraProgressBarEditorColumn => Column as UltraProgressBarEditorColumn;

			public ColumnOwner(UltraProgressBarEditorColumn column)
				: base(column)
			{
			}

			public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
			{
				// ownerContext is taken to be the cell, whose inherited style supplies both format
				// and provider. A null or empty Format gives "P0", the standard percent format
				// with no decimal places.
				UltraDataGridViewCell ultraDataGridViewCell = ownerContext as UltraDataGridViewCell;
				if (string.IsNullOrEmpty(ultraDataGridViewCell.InheritedStyle.Format))
				{
					format = "P0";
				}
				else
				{
					format = ultraDataGridViewCell.InheritedStyle.Format;
				}
				provider = ultraDataGridViewCell.InheritedStyle.FormatProvider;
			}

			public override bool IsVertical(object ownerContext)
			{
				// Reads the column's own orientation, so every cell in the column shares it.
				return UltraProgressBarEditorColumn.Orientation == Orientation.Vertical;
			}
		}

		/// <summary>
		/// Read by HasFillAppearance, ShouldSerializeFillAppearance and ResetFillAppearance; while
		/// it is null they report no appearance and do nothing.
		/// </summary>
		private AppearanceHolder fillAppearanceHolder;

		/// <summary>
		/// Held in the column rather than the editor and reported through the owner's IsVertical.
		/// </summary>
		private Orientation orientation;

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraProgressBarEditorColumn_P_FillAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FillAppearance
		{
			get
			{
				return ProgressBarEditor.FillAppearance;
			}
			set
			{
				ProgressBarEditor.FillAppearance = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public bool HasFillAppearance
		{
			get
			{
				if (fillAppearanceHolder != null)
				{
					return fillAppearanceHolder.HasAppearance;
				}
				return false;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeFillAppearance()
		{
			// Serializes only when a holder exists, it reports an appearance, and the holder
			// itself asks to be serialized.
			if (HasFillAppearance)
			{
				return fillAppearanceHolder.ShouldSerialize();
			}
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillAppearance()
		{
			if (HasFillAppearance)
			{
				fillAppearanceHolder.Reset();
			}
		}

		[LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Maximum"), LocalizedCategory("LC_Behavior"), RefreshProperties(RefreshProperties.All), DefaultValue(100)]
		public int Maximum
		{
			get
			{
				return ProgressBarEditor.Maximum;
			}
			set
			{
				if (Maximum != value)
				{
					ProgressBarEditor.Maximum = value;
				}
			}
		}

		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Minimum"), RefreshProperties(RefreshProperties.All), DefaultValue(0)]
		public int Minimum
		{
			get
			{
				return ProgressBarEditor.Minimum;
			}
			set
			{
				if (Minimum != value)
				{
					ProgressBarEditor.Minimum = value;
				}
			}
		}

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Orientation"), DefaultValue(Orientation.Horizontal)]
		public Orientation Orientation
		{
			get
			{
				return orientation;
			}
			set
			{
				if (value != orientation)
				{
					// A value that is not a defined Orientation, such as (Orientation)7, throws
					// InvalidEnumArgumentException before the field or the elements change.
					if (!Enum.IsDefined(typeof(Orientation), value))
					{
						throw new InvalidEnumArgumentException("value", (int)value, typeof(Orientation));
					}
					orientation = value;
					SafeDirtyChildElements();
				}
			}
		}

		[LocalizedCategory("LC_Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedDescription("LD_UltraProgressBarEditorColumn_P_PercentSettings")]
		public PercentSettingsCollection PercentSettings => ProgressBarEditor.PercentSettings;

		[LocalizedCategory("LC_Appearance"), DefaultValue(-1), LocalizedDescription("LD_UltraProgressBarEditorColumn_P_SegmentWidth")]
		public int SegmentWidth
		{
			get
			{
				return ProgressBarEditor.SegmentWidth;
			}
			set
			{
				if (SegmentWidth != value)
				{
					ProgressBarEditor.SegmentWidth = value;
				}
			}
		}

		[LocalizedCategory("LC_Appearance"), DefaultValue(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Default), LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Style")]
		public Infragistics.Win.UltraWinProgressBar.ProgressBarStyle Style
		{
			get
			{
				return ProgressBarEditor.Style;
			}
			set
			{
				if (value != Style)
				{
					// Validated like Orientation, but only after the value is found to differ from
					// the editor's current Style.
					if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle), value))
					{
						throw new InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinProgressBar.ProgressBarStyle));
					}
					ProgressBarEditor.Style = value;
				}
			}
		}

		[LocalizedDescription("LD_UltraProgressBarEditorColumn_P_TextVisible"), LocalizedCategory("LC_Appearance"), DefaultValue(true)]
		public bool TextVisible
		{
			get
			{
				// TextVisible maps to the editor's LabelVisible.
				return ProgressBarEditor.LabelVisible;
			}
			set
			{
				if (TextVisible != value)
				{
					ProgressBarEditor.LabelVisible = value;
				}
			}
		}

		protected internal override Type FormattedValueType => typeof(object);

		/// <summary>
		/// Cast with as; the delegated properties rely on CreateEditor returning a
		/// ProgressBarEditor.
		/// </summary>
		private Infragistics.Win.UltraWinProgressBar.ProgressBarEditor ProgressBarEditor => Editor as Infragistics.Win.UltraWinProgressBar.ProgressBarEditor;

		public UltraProgressBarEditorColumn()
		{
		}

		public UltraProgressBarEditorColumn(IContainer container)
			: base(container)
		{
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return CreateEditorInternal();
		}

		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraProgressBarEditorColumn.ColumnOwner(this);
		}

		protected override void InitializeFrom(UltraColumnBase source)
		{
			base.InitializeFrom(source);
			if (source is UltraProgressBarEditorColumn ultraProgressBarEditorColumn)
			{
				// A clone of the source's appearance is assigned. When the source has none, any
				// appearance here is reset rather than left in place.
				if (ultraProgressBarEditorColumn.HasFillAppearance)
				{
					FillAppearance = (ultraProgressBarEditorColumn.FillAppearance.Clone() as AppearanceBase);
				}
				else if (HasFillAppearance)
				{
					ResetFillAppearance();
				}
				Maximum = ultraProgressBarEditorColumn.Maximum;
				Minimum = ultraProgressBarEditorColumn.Minimum;
				// Copied straight into the field, skipping the enum check and the
				// SafeDirtyChildElements call that the Orientation setter performs.
				orientation = ultraProgressBarEditorColumn.orientation;
				// This column's collection is not cleared before the source's settings are passed
				// to CloneAndAppendContents.
				PercentSettings.CloneAndAppendContents(ultraProgressBarEditorColumn.PercentSettings);
				SegmentWidth = ultraProgressBarEditorColumn.SegmentWidth;
				Style = ultraProgressBarEditorColumn.Style;
				TextVisible = ultraProgressBarEditorColumn.TextVisible;
			}
		}

		/// <summary>
		/// Serializes the collection only when it has at least one entry. ResetPercentSettings uses
		/// the same test, so an empty collection is left untouched.
		/// </summary>
		protected bool ShouldSerializePercentSettings()
		{
			return PercentSettings.Count > 0;
		}

		public void ResetPercentSettings()
		{
			if (ShouldSerializePercentSettings())
			{
				PercentSettings.Clear();
			}
		}

		protected internal override void ResolveAppearancePhase(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase)
		{
			// For the Fill area, the cell's progress bar element is looked up and
			// UltraProgressBar.ResolveFillAppearance sets values first.
			// base.ResolveAppearancePhase still runs afterwards for every area.
			if (area == EmbeddableEditorArea.Fill)
			{
				UltraDataGridViewCell ownerContext2 = ownerContext as UltraDataGridViewCell;
				Infragistics.Win.UltraWinProgressBar.ProgressBarEmbeddableUIElement progressBarUIElement = GetElementFromCell(ownerContext2) as Infragistics.Win.UltraWinProgressBar.ProgressBarEmbeddableUIElement;
				Infragistics.Win.UltraWinProgressBar.UltraProgressBar.ResolveFillAppearance(progressBarUIElement, ref appearance, ref requestedProps);
			}
			base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
		}

		private Infragistics.Win.UltraWinProgressBar.ProgressBarEditor CreateEditorInternal()
		{
			return new Infragistics.Win.UltraWinProgressBar.ProgressBarEditor(Owner);
		}
	}
}
