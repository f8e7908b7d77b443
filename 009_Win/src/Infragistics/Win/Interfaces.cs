using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Implemented by lists whose items can be checked.
	/// </summary>
	public interface ICheckedItemList
	{
		/// <summary>
		/// Gets or sets the checked values.
		/// </summary>
		IList Value { get; set; }

		/// <summary>
		/// Returns the check box style.
		/// </summary>
		CheckStyle CheckBoxStyle { get; }

		/// <summary>
		/// Returns the text for the specified values.
		/// </summary>
		string GetText( IList values, string listSeparator );

		/// <summary>
		/// Returns the check state of the item at the specified index.
		/// </summary>
		CheckState GetCheckState( int index );

		/// <summary>
		/// Sets the check state of the item at the specified index.
		/// </summary>
		void SetCheckState( int index, CheckState checkState );

		/// <summary>
		/// Raised when the check state of an item changes.
		/// </summary>
		event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;
	}

	internal interface IColorPickerChildControl
	{
		bool ProcessKey( Keys keyData );

		ColorPickerControlSelectionCommittedDelegate SelectionCommittedDelegate { get; set; }
	}

	/// <summary>
	/// A condition that a value can be matched against.
	/// </summary>
	public interface ICondition : ICloneable
	{
		/// <summary>
		/// Returns whether the value matches the condition.
		/// </summary>
		bool Matches( object value, IConditionContextProvider contextProvider );

		/// <summary>
		/// Raised when a property of the condition changes.
		/// </summary>
		event EventHandler PropertyChanged;
	}

	/// <summary>
	/// Provides the context for evaluating a condition.
	/// </summary>
	public interface IConditionContextProvider
	{
		/// <summary>
		/// The context.
		/// </summary>
		object Context { get; }
	}

	internal interface IControlElementEventProcessor
	{
		List<WeakReference> ControlUIElements { get; }

		bool HasControlUIElements { get; }
	}

	internal interface IDrawCache
	{
		Pen GetPen( DrawCache.PenType penType, Color color );
		Color GetNearestForeColor( Color color );
		Color GetNearestBackColor( Color color );
		Brush GetBackBrush( Color color );
		Pen CreatePen( Color color );
		HatchBrush GetHatchBrush( HatchStyle style, Color color1, Color color2 );
		ColorRenderMode ColorRenderMode { get; }
	}

	/// <summary>
	/// Implemented by owners of a drop down resize handle.
	/// </summary>
	public interface IDropDownResizeHandleOwner
	{
		/// <summary>
		/// The resolved style of the resize handle.
		/// </summary>
		DropDownResizeHandleStyle DropDownResizeHandleStyleResolved { get; }

		/// <summary>
		/// The appearance of the resize handle.
		/// </summary>
		AppearanceBase DropDownResizeHandleAppearance { get; set; }

		/// <summary>
		/// The preferred size of the drop down.
		/// </summary>
		Size PreferredDropDownSize { get; set; }

		/// <summary>
		/// Resolves the appearance of the resize handle.
		/// </summary>
		void ResolveDropDownResizeHandleAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags appearancePropFlags );

		/// <summary>
		/// Fires the event raised before a drop down resize starts.
		/// </summary>
		void FireBeforeDropDownResizeStart();

		/// <summary>
		/// Fires the event raised after a drop down is resized.
		/// </summary>
		void FireAfterDropDownResize();
	}

	/// <summary>
	/// Provides the type being edited.
	/// </summary>
	public interface IEditType
	{
		/// <summary>
		/// The type being edited.
		/// </summary>
		Type EditType { get; }
	}

	/// <summary>
	/// Implemented by elements that support glass.
	/// </summary>
	public interface IElementSupportsGlass
	{
		/// <summary>
		/// Whether text should be drawn with a glow.
		/// </summary>
		bool ShouldDrawTextWithGlow { get; }
	}

	/// <summary>
	/// Implemented by embedded controls.
	/// </summary>
	public interface IEmbeddedControl
	{
		/// <summary>
		/// The element that owns the control.
		/// </summary>
		UIElement OwningElement { get; }
	}

	/// <summary>
	/// A value list whose items can be filtered.
	/// </summary>
	[TypeConverter( typeof( IValueListTypeConverter ) )]
	public interface IFilterableValueList : IValueList
	{
		/// <summary>
		/// Returns whether the item at the specified index is visible.
		/// </summary>
		bool IsItemVisible( int index );

		/// <summary>
		/// Applies a filter based on the specified value.
		/// </summary>
		int ApplyFilter( object value, AutoSuggestFilterMode filterMode );

		/// <summary>
		/// Removes the filter.
		/// </summary>
		void RemoveFilter();
	}

	/// <summary>
	/// Implemented by objects that handle user preference changes.
	/// </summary>
	public interface IHandleUserPreferenceChanged
	{
		/// <summary>
		/// Invoked when a user preference changes.
		/// </summary>
		void OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e );
	}
}
