/*
 * Non-sortable grid column that draws each cell through an EmbeddableImageRenderer. Its six
 * appearance properties keep no state in the column: each reads and writes the renderer found by
 * casting Editor, and each setter then calls SafeDirtyChildElements. InitializeEditor turns the
 * border shadow off after the base setup. InitializeFrom copies all six settings from another
 * image renderer column through those same setters.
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
using Infragistics.Win.Design;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraDataGridView
{
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraPictureBox.bmp")]
	public class UltraImageRendererColumn : UltraColumnBase
	{
		protected internal new class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			public ColumnOwner(UltraImageRendererColumn column)
				: base(column)
			{
			}
		}

		[LocalizedCategory("LC_Appearance"), DefaultValue(typeof(Color), null), LocalizedDescription("LD_UltraImageRendererColumn_P_BorderShadowColor")]
		public Color BorderShadowColor
		{
			get
			{
				return EmbeddableImageRenderer.BorderShadowColor;
			}
			set
			{
				EmbeddableImageRenderer.BorderShadowColor = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedDescription("LD_UltraImageRendererColumn_P_BorderShadowDepth"), LocalizedCategory("LC_Appearance"), DefaultValue((byte)5)]
		public byte BorderShadowDepth
		{
			get
			{
				return EmbeddableImageRenderer.BorderShadowDepth;
			}
			set
			{
				EmbeddableImageRenderer.BorderShadowDepth = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedCategory("LC_Appearance"), DefaultValue(null), LocalizedDescription("LD_UltraImageRendererColumn_P_DefaultImage")]
		public Image DefaultImage
		{
			get
			{
				return EmbeddableImageRenderer.DefaultImage;
			}
			set
			{
				EmbeddableImageRenderer.DefaultImage = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedCategory("LC_Appearance"), DefaultValue(false), LocalizedDescription("LD_UltraImageRendererColumn_P_DrawBorderShadow")]
		public bool DrawBorderShadow
		{
			get
			{
				return EmbeddableImageRenderer.DrawBorderShadow;
			}
			set
			{
				EmbeddableImageRenderer.DrawBorderShadow = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedCategory("LC_Appearance"), DefaultValue(true), LocalizedDescription("LD_UltraImageRendererColumn_P_MaintainAspectRatio")]
		public bool MaintainAspectRatio
		{
			get
			{
				return EmbeddableImageRenderer.MaintainAspectRatio;
			}
			set
			{
				EmbeddableImageRenderer.MaintainAspectRatio = value;
				SafeDirtyChildElements();
			}
		}

		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraImageRendererColumn_P_ScaleImage"), DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImage
		{
			get
			{
				return EmbeddableImageRenderer.ScaleImage;
			}
			set
			{
				EmbeddableImageRenderer.ScaleImage = value;
				SafeDirtyChildElements();
			}
		}

		/// <summary>
		/// Cast with as; every delegated property relies on CreateEditor returning an
		/// EmbeddableImageRenderer.
		/// </summary>
		private EmbeddableImageRenderer EmbeddableImageRenderer => Editor as EmbeddableImageRenderer;

		/// <summary>
		/// Overrides the base default so the column starts out not sortable.
		/// </summary>
		protected override DataGridViewColumnSortMode DefaultSortMode => DataGridViewColumnSortMode.NotSortable;

		/// <summary>
		/// The formatted value type is object, so a cell's formatted value is not limited to a
		/// string.
		/// </summary>
		protected internal override Type FormattedValueType => typeof(object);

		public UltraImageRendererColumn()
		{
		}

		public UltraImageRendererColumn(IContainer container)
			: base(container)
		{
		}

		protected override EmbeddableEditorBase CreateEditor()
		{
			return new EmbeddableImageRenderer(Owner);
		}

		protected override void InitializeEditor()
		{
			base.InitializeEditor();
			// Runs after base.InitializeEditor so the shadow starts off whatever the base setup
			// left, matching the DefaultValue(false) on DrawBorderShadow.
			EmbeddableImageRenderer.DrawBorderShadow = false;
		}

		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			// The nested ColumnOwner adds nothing to the base owner beyond taking an image
			// renderer column.
			return new ColumnOwner(this);
		}

		protected override void InitializeFrom(UltraColumnBase source)
		{
			// Copies through the public setters, so each of the six assignments also calls
			// SafeDirtyChildElements. A source of any other column type gets only the base copy.
			base.InitializeFrom(source);
			if (source is UltraImageRendererColumn ultraImageRendererColumn)
			{
				BorderShadowColor = ultraImageRendererColumn.BorderShadowColor;
				BorderShadowDepth = ultraImageRendererColumn.BorderShadowDepth;
				DefaultImage = ultraImageRendererColumn.DefaultImage;
				DrawBorderShadow = ultraImageRendererColumn.DrawBorderShadow;
				MaintainAspectRatio = ultraImageRendererColumn.MaintainAspectRatio;
				ScaleImage = ultraImageRendererColumn.ScaleImage;
			}
		}
	}
}
