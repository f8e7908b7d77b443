using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinValidator
{
	#region ValidatorUtilities

	/// <summary>
	/// Helpers of the <see cref="UltraValidator"/>: emptiness of values, the editor and value of a control,
	/// change notification of a validated property and the placement of the error image.
	/// </summary>
	internal static class ValidatorUtilities
	{
		#region ErrorImageGap

		// The space between a control and its error image.
		private const int ErrorImageGap = 3;

		#endregion // ErrorImageGap

		#region GetControlEditor

		internal static EmbeddableEditorBase GetControlEditor( Control control )
		{
			IProvidesEmbeddableEditor provider = control as IProvidesEmbeddableEditor;

			return provider != null ? provider.Editor : null;
		}

		#endregion // GetControlEditor

		#region GetErrorImageBounds

		// The error image sits beside the right edge of the control, centered on it vertically.
		internal static Point GetErrorImageBounds( UltraValidator validator, Rectangle controlBounds )
		{
			Size size = validator.ErrorImageSizeResolved;

			return new Point( controlBounds.Right + ErrorImageGap,
				controlBounds.Top + ( controlBounds.Height - size.Height ) / 2 );
		}

		#endregion // GetErrorImageBounds

		#region GetForm

		internal static Form GetForm( Control control )
		{
			return control != null ? control.FindForm() : null;
		}

		#endregion // GetForm

		#region GetOwnerValue

		// The value of an editor control: the edited value while in edit mode, else the value its owner holds.
		internal static bool GetOwnerValue( Control control, out object value )
		{
			value = null;

			EmbeddableEditorBase editor = GetControlEditor( control );

			if ( editor == null )
				return false;

			if ( editor.IsInEditMode )
			{
				if ( !editor.IsValid )
					return false;

				value = editor.Value;
				return true;
			}

			EmbeddableEditorOwnerBase owner = editor.DefaultOwner;

			if ( owner == null )
				return false;

			value = owner.GetValue( null );
			return true;
		}

		#endregion // GetOwnerValue

		#region GetSizeMode

		// An image larger than the error image area is shrunk to it, a smaller one is centered in it.
		internal static PictureBoxSizeMode GetSizeMode( Size size, Image image )
		{
			if ( image == null )
				return PictureBoxSizeMode.Normal;

			if ( image.Width > size.Width || image.Height > size.Height )
				return PictureBoxSizeMode.Zoom;

			return PictureBoxSizeMode.CenterImage;
		}

		#endregion // GetSizeMode

		#region HookPropertyChanged

		// Adds or removes a handler of the change of the named property of the control.
		internal static void HookPropertyChanged( Control control, string propName, bool hook, Delegate handler )
		{
			if ( control == null || string.IsNullOrEmpty( propName ) )
				return;

			PropertyDescriptor property = TypeDescriptor.GetProperties( control )[ propName ];
			EventHandler eventHandler = handler as EventHandler;

			if ( property == null || eventHandler == null || !property.SupportsChangeEvents )
				return;

			if ( hook )
				property.AddValueChanged( control, eventHandler );
			else
				property.RemoveValueChanged( control, eventHandler );
		}

		#endregion // HookPropertyChanged

		#region IsNullOrEmpty

		internal static bool IsNullOrEmpty( object value, EmptyValueCriteria criteria )
		{
			if ( value == null || value is DBNull )
				return true;

			switch ( criteria )
			{
				case EmptyValueCriteria.Null:
					return false;

				case EmptyValueCriteria.NullOrMinValue:
					if ( value is DateTime )
						return (DateTime)value == DateTime.MinValue;
					if ( value is int )
						return (int)value == int.MinValue;
					if ( value is long )
						return (long)value == long.MinValue;
					if ( value is decimal )
						return (decimal)value == decimal.MinValue;
					if ( value is double )
						return (double)value == double.MinValue;
					return value is string && ( (string)value ).Length == 0;

				default:
					return value is string && ( (string)value ).Length == 0;
			}
		}

		#endregion // IsNullOrEmpty
	}

	#endregion // ValidatorUtilities
}
