using System;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid.Serialization
{
	/// <summary>
	/// Custom serialization binder for the Infragistics UltraGrid.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		#region BindToType

		/// <summary>
		/// Controls which type we use to serialize and de-serialize. 
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override Type BindToType(string assemblyName, string typeName)
		{
			// don't apply our binding logic if the type we're trying 
			// to resolve is not one of ours.
			//
			if (null == assemblyName || false == assemblyName.StartsWith("Infragistics.Win.UltraWinGrid"))
				return base.BindToType(assemblyName, typeName);

			Type retValue = null;

			try
			{
				// use the full name of this assembly
				//
				assemblyName = typeof(UltraGridBase).Assembly.FullName;
			}
			catch
			{
				assemblyName = "Pelvalio.Win.UltraWinGrid.v10.2";
			}


			// create the Type of the object from the names
			retValue = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			if (null == retValue)
				return base.BindToType(assemblyName, typeName);

			else
				return retValue;
		}

		#endregion BindToType
	}
}
