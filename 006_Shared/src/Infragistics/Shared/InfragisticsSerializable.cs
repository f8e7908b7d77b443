using System;


namespace Infragistics.Shared
{

	/// <summary>
	/// Used to identify whether a non-subobject-base object is serializable or not.
	/// Attached to a class.
	/// </summary>
    [ System.AttributeUsage( AttributeTargets.Class, AllowMultiple=false,
         Inherited=true ) ]
    public sealed class InfragisticsSerializable : Attribute
	{
		private bool serializable;
		
		/// <summary>
		/// Initializes a new instance of InfragisticsSerializable.
		/// </summary>
		/// <param name="serializable">Boolean value indicating whether the object is serializable or not.</param>
		public InfragisticsSerializable( bool serializable )
		{
			this.serializable = serializable;
		}

        /// <summary>
		/// Indicates whether the object is serializable.
		/// </summary>
		public bool Serializable
		{
			get
			{
				return this.serializable;
			}
		}

	}


}
