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
				return Binder.VerifyLayoutType(base.BindToType(assemblyName, typeName), typeName);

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
				return Binder.VerifyLayoutType(base.BindToType(assemblyName, typeName), typeName);

			else
				return Binder.VerifyLayoutType(retValue, typeName);
		}

		#endregion BindToType

		#region VerifyLayoutType

		// A layout holds only the objects of the grid, Win and Shared assemblies and the plain values, 
		// enums, drawing types (colors, sizes, fonts, images) and cursors they keep; no other type is 
		// created from a layout stream.
		//
		private static Type VerifyLayoutType(Type type, string typeName)
		{
			Type elementType = null != type && type.IsArray ? type.GetElementType() : type;

			if (null != elementType &&
				(elementType.IsEnum || Infragistics.Shared.Serialization.Utils.IsSimpleType(elementType) ||
				elementType == typeof(Guid) || elementType.FullName == "System.UnitySerializationHolder" ||
				elementType.Assembly == typeof(UltraGridBase).Assembly ||
				elementType.Assembly == typeof(Infragistics.Win.Appearance).Assembly ||
				elementType.Assembly == typeof(Infragistics.Shared.SubObjectBase).Assembly ||
				(elementType.Assembly == typeof(System.Drawing.Color).Assembly && elementType.Namespace == "System.Drawing") ||
				elementType == typeof(System.Windows.Forms.Cursor)))
				return type;

			throw new System.Runtime.Serialization.SerializationException(typeName);
		}

		#endregion VerifyLayoutType
	}
}
