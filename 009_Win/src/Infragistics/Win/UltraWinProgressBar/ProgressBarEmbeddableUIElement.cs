/*
 * Hosts a progress bar inside an embeddable editor's owner area. It places one
 * ProgressBarUIElement over the region inside its borders and answers that element's
 * IProgressBarInfoEx queries itself. Most settings are forwarded to a ProgressEditorInfo that is
 * cached for the current owner, context and editor, and rebuilt when any of them changes. The
 * bar's value and border style instead come straight from the owner on each read, and the value is
 * coerced to an int with fallbacks that yield 0.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Embeddable element that displays a <see cref="ProgressBarEditor"/> inside its owner.
	/// </summary>
	public class ProgressBarEmbeddableUIElement : EmbeddableUIElementBase, IProgressBarInfoEx
	{
		/// <summary>
		/// Lazily created child that draws the bar; see ProgressElement.
		/// </summary>
		private ProgressBarUIElement progressElement;
		/// <summary>
		/// Cache behind ProgressInfo, null until the first read.
		/// </summary>
		private ProgressBarEditor.ProgressEditorInfo progressInfo;

		#region Constructor
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="editor">The editor displayed by this element.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="includeEditElements">Whether to reserve space for edit elements.</param>
		/// <param name="reserveSpaceForEditElements">Whether space is reserved for edit elements.</param>
		/// <param name="drawOuterBorders">Whether the outer borders are drawn.</param>
		/// <param name="isToolTip">Whether the element is shown in a tooltip.</param>
		public ProgressBarEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, 
			EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, 
			bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip ) : 
			base(parentElement, owner, editor, ownerContext, includeEditElements, 
			reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		#endregion //Constructor

		#region Private Properties

		private IProgressBarInfoEx ProgressInfo
		{
			get
			{
				// These are reference comparisons. If this element is reused for a different owner
				// context, such as another row, the cached info is stale and a new one is built
				// for the current owner, context and editor.
				if ( this.progressInfo == null ||
					this.progressInfo.OwnerContext != this.OwnerContext ||
					this.progressInfo.Owner != this.Owner ||
					this.progressInfo.Editor != this.Editor )
				{
					this.progressInfo = new ProgressBarEditor.ProgressEditorInfo( this.Owner, this.OwnerContext, this.Editor, null );
				}

				return this.progressInfo;
			}
		}

		#endregion //Private Properties

		#region IProgressBarInfo Members

		int IProgressBarInfo.SegmentWidth 
		{
			get { return ProgressInfo.SegmentWidth; }
		}

		System.IFormatProvider Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.FormatInfo
		{
			get { return ProgressInfo.FormatInfo; }
		}

		AppearanceBase Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.Appearance 
		{
			// Always null here, so no appearance object is exposed; appearance values are still
			// resolved through ResolveAppearance, which uses the cached info.
			get { return null; }
		}

		AppearanceBase IProgressBarInfo.FillAppearance 
		{
			get { return this.ProgressInfo.FillAppearance; }
		}

		/// <summary>
		/// Coerces an owner value to int by trying each step in turn: null or DBNull gives 0, a
		/// boxed int is unboxed, an IConvertible goes through Convert.ToInt32, otherwise an unbox
		/// to decimal, then the int TypeConverter. An exception moves on to the next step, and if
		/// every step fails the result is 0. For example, 7.6 rounds to 8, while "abc" fails both
		/// Convert and the converter and yields 0 rather than throwing.
		/// </summary>
		private static int ConvertObjectToInt( object value )
		{
			// Added null and DBNull check
			if ( value == null || System.Convert.IsDBNull(value) )
				return 0;

			// Added a check for a direct type-conversion
			//
			if (value is int)
				return (int)value;

			System.ComponentModel.TypeConverter tc;
			try
			{
				if (value is IConvertible)
					return System.Convert.ToInt32(value);

				decimal dValue = (decimal)value;
				return decimal.ToInt32( dValue );
			}
			catch {}

			try
			{
				tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(int));
				return (int)tc.ConvertFrom(value);
			}
			catch
			{
			}				
				
			return 0;
		}

		int IProgressBarInfo.Minimum 
		{
			get { return this.ProgressInfo.Minimum; }
		}

		int IProgressBarInfo.Maximum 
		{
			get { return this.ProgressInfo.Maximum; }
		}

		int IProgressBarInfo.Value 
		{
			get
			{
				// Read fresh from the owner on every call rather than from the cached info; with
				// no owner the value stays null and converts to 0.
				object intValue = null;
				if ( this.Owner != null )
					intValue = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

				return ConvertObjectToInt( intValue );
			}
		}

		string IProgressBarInfo.Label 
		{
			get { return this.ProgressInfo.Label; }
		}

		string IProgressBarInfo.PercentFormat 
		{
			get { return this.ProgressInfo.PercentFormat; }
		}

		bool IProgressBarInfo.ShowLabel 
		{
			get { return this.ProgressInfo.ShowLabel; }
		}

		System.Windows.Forms.Orientation IProgressBarInfo.Orientation 
		{
			get { return this.ProgressInfo.Orientation; }
		}

		UIElementBorderStyle IProgressBarInfo.BorderStyle 
		{
			get 
			{
				UIElementBorderStyle borderStyle;
				// Outer borders come from the owner, and only when this element draws outer
				// borders and GetBorderStyle reports a style; in every other case the bar has no
				// border.
				if ( this.DrawOuterBorders &&
					this.Owner != null &&
					this.Owner.GetBorderStyle( this.OwnerContext, out borderStyle ) )
				{
					return borderStyle;
				}

				return UIElementBorderStyle.None;
			}
		}

		ProgressBarStyle IProgressBarInfo.Style 
		{
			get { return this.ProgressInfo.Style; }
		}

		void IProgressBarInfo.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			this.ProgressInfo.ResolveAppearance( ref appearance, ref requestedProps );
		}
					
		void IProgressBarInfo.ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ProgressInfo.ResolveFillAppearance( ref appearance, ref requestedProps );
		}

		PercentSettingsCollection IProgressBarInfoEx.PercentSettings
		{
			get { return this.ProgressInfo.PercentSettings; }
		}

		UIRole IProgressBarInfo.UIRole
		{
			get { return this.ProgressInfo.UIRole; }
		}

		UIRole IProgressBarInfo.UIRoleFillArea
		{
			get { return this.ProgressInfo.UIRoleFillArea; }
		}

		ResolutionOrder IProgressBarInfo.ResolutionOrder
		{
			get { return this.ProgressInfo.ResolutionOrder; }
		}

		#endregion IProgressBarInfo Interface Implementation
	
		#region PositionChildElements
		/// <summary>
		/// Called to reinitialize the rectangle dimensions and position of child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Cleared and re-added so the single bar child always covers the current inner
			// rectangle after a size or border change.
			this.ChildElements.Clear();

			Rectangle borderRect = this.RectInsideBorders;

			this.ProgressElement.Rect = borderRect;

			this.ChildElements.Add( this.ProgressElement );					
		}

		#endregion //PositionChildElements

		#region ProgressElement

		private ProgressBarUIElement ProgressElement
		{
			get 
			{
				// A disposed child is replaced with a new one rather than being positioned and
				// re-added.
				if ( null == this.progressElement ||
					this.progressElement.Disposed )
				{
					// The element passes itself for both constructor arguments.
					this.progressElement = new ProgressBarUIElement( this, this );
				}
				return this.progressElement;
			}
		}

		#endregion ProgressElement

		#region DrawsFocusRect

		/// <summary>
		/// Indicates whether the control draws itself when it gets focus.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// Without an owner, no focus rectangle is drawn.
				return null != this.Owner ?
					this.Owner.ShouldDrawFocus( this.OwnerContext ) :
					false;
			}
		}

		#endregion DrawsFocusRect
	}
}
