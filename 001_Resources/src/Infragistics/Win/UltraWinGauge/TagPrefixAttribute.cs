using System;

namespace Infragistics.Win.UltraWinGauge
{

	/// <summary>
	/// TagPrefix Section of the AssemblyInfo
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal sealed class TagPrefixAttribute : Attribute
	{
		string _NamespaceName;
		string _TagPrefix;

		/// <summary>
		/// default constructor
		/// </summary>
		public TagPrefixAttribute(string namespaceName, string tagPrefix) 
		{
			if (namespaceName == null || namespaceName.Length == 0) 
			{
				throw new ArgumentException("namespaceName");
			}

			if (tagPrefix == null || tagPrefix.Length == 0) 
			{
				throw new ArgumentException("tagPrefix");
			}
			_NamespaceName = namespaceName;
			_TagPrefix = tagPrefix;
		}

		/// <summary>
		/// namespace name
		/// </summary>
		public string NamespaceName 
		{
			get 
			{
				return _NamespaceName;
			}
		}

		/// <summary>
		/// UWG Tag prefix
		/// </summary>
		public string TagPrefix 
		{
			get 
			{
				return _TagPrefix;
			}
		}
	}
}
