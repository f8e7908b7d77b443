using System;

namespace Infragistics.Shared
{
	#region VersionInfo

	// The version parts from which the design time type names in the attributes of this assembly are built.
	internal static class VersionInfo
	{
		internal const string VersionNumberShort = AssemblyVersion.MajorMinor;
		internal const string DesigntimeAssemblyNameExtension = ".Design";
		internal const string VersionWithRevisionString = AssemblyVersion.Version;
		internal const string PublicKeyString = "7dd5c3163f2cd0cb";
	}

	#endregion // VersionInfo
}

namespace Infragistics.Win.Printing
{
	#region SubObjectExtenderAttribute

	/// <summary>
	/// Names the design time type that extends the property grid entry of a sub object.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public sealed class SubObjectExtenderAttribute : Attribute
	{
		private Type extenderType;

		/// <summary>
		/// Initializes the attribute with the extender type.
		/// </summary>
		public SubObjectExtenderAttribute( Type extenderType )
		{
			this.extenderType = extenderType;
		}

		/// <summary>
		/// Returns the extender type.
		/// </summary>
		public Type ExtenderType
		{
			get { return this.extenderType; }
		}
	}

	#endregion // SubObjectExtenderAttribute

	#region KeyActionMappingsEditorAttribute

	/// <summary>
	/// The controls whose key action mappings the design time key action mappings editor edits.
	/// </summary>
	public enum ControlDisplayType
	{
		/// <summary>The print preview thumbnail.</summary>
		PreviewThumbnail,
	}

	/// <summary>
	/// Tells the design time key action mappings editor which control's actions and states a collection holds.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public sealed class KeyActionMappingsEditorAttribute : Attribute
	{
		private ControlDisplayType displayType;

		/// <summary>
		/// Initializes the attribute for the control type.
		/// </summary>
		public KeyActionMappingsEditorAttribute( ControlDisplayType displayType )
		{
			this.displayType = displayType;
		}

		/// <summary>
		/// Returns the control type.
		/// </summary>
		public ControlDisplayType DisplayType
		{
			get { return this.displayType; }
		}
	}

	#endregion // KeyActionMappingsEditorAttribute

	#region Key action mapping designers

	// The design time extenders named by the SubObjectExtender attributes of the key action mapping classes;
	// the designer host supplies their behaviour.
	internal class PreviewControlKeyActionMappingDesigner
	{
	}

	internal class PreviewControlKeyActionMappingsDesigner
	{
	}

	internal class PreviewThumbnailKeyActionMappingDesigner
	{
	}

	internal class PreviewThumbnailKeyActionMappingsDesigner
	{
	}

	#endregion // Key action mapping designers
}
