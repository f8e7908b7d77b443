using System;

namespace Infragistics.Win
{
	#region EditorDataFilterConvertArgs

	/// <summary>
	/// The arguments passed to <see cref="IEditorDataFilter.Convert"/>: the value to convert, the direction of the 
	/// conversion and the editor it is for. The filter sets <see cref="Handled"/> when it converted the value and
	/// <see cref="IsValid"/> to false when the value is not valid.
	/// </summary>
	public class EditorDataFilterConvertArgs : EventArgs
	{
		#region Member Variables

		private ConversionDirection direction;
		private object value;
		private Type destinationType;
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;
		private bool handled;
		private bool isValid = true;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the arguments of a conversion.
		/// </summary>
		public EditorDataFilterConvertArgs( ConversionDirection direction, object value, Type destinationType,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.direction = direction;
			this.value = value;
			this.destinationType = destinationType;
			this.editor = editor;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>The direction of the conversion.</summary>
		public ConversionDirection Direction { get { return this.direction; } }

		/// <summary>The value to convert.</summary>
		public object Value { get { return this.value; } }

		/// <summary>The type the value is converted to.</summary>
		public Type DestinationType { get { return this.destinationType; } }

		/// <summary>The editor the conversion is for.</summary>
		public EmbeddableEditorBase Editor { get { return this.editor; } }

		/// <summary>The owner of the editor.</summary>
		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		/// <summary>The owner context of the editor.</summary>
		public object OwnerContext { get { return this.ownerContext; } }

		/// <summary>Set to true by the filter when it converted the value; otherwise the editor converts it.</summary>
		public bool Handled { get { return this.handled; } set { this.handled = value; } }

		/// <summary>Set to false by the filter when the value is not valid.</summary>
		public bool IsValid { get { return this.isValid; } set { this.isValid = value; } }

		#endregion // Properties
	}

	#endregion // EditorDataFilterConvertArgs

	#region DataFilterException

	/// <summary>
	/// Thrown when the <see cref="IEditorDataFilter"/> of an editor fails.
	/// </summary>
	public class DataFilterException : Exception
	{
		/// <summary>
		/// Creates the exception with the exception the filter threw.
		/// </summary>
		public DataFilterException( string message, Exception innerException )
			: base( message, innerException )
		{
		}
	}

	#endregion // DataFilterException
}
