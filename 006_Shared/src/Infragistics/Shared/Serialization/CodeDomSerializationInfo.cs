using System;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Object used to pass information to a CodeDomSerializer that implements IInfragisticsSerializer.
	/// </summary>
	public class CodeDomSerializationInfo
	{
		private IDesignerSerializationManager manager = null;
		private bool handled = false;
		private object codeObject = null;
		private object serializer = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="manager">IDesignerSerializationManager instances.</param>
		/// <param name="serializer">CodeDomSerializer instance.</param>
		public CodeDomSerializationInfo( IDesignerSerializationManager manager, object serializer )
		{
			this.manager = manager;
			this.serializer = serializer;
		}

		/// <summary>
		/// Returns the IDesignerSerializationManager.
		/// </summary>
		public IDesignerSerializationManager SerializationManager
		{
			get
			{
				return this.manager;
			}
		}

		/// <summary>
		/// Returns the CodeDomSerializer.
		/// </summary>
		public object Serializer
		{
			get
			{
				return this.serializer;
			}
		}

		/// <summary>
		/// Gets and sets whether the requested code snippet is handled.
		/// </summary>
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}

		/// <summary>
		/// Returns/Sets the CodeDom object.
		/// </summary>
		public object CodeObject
		{
			get
			{
				return this.codeObject;
			}
			set
			{
				this.codeObject = value;
			}
		}
	}
}
