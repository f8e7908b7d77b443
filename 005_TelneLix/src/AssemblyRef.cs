#pragma warning disable 1591

/// <summary>
/// Constants about this assembly that cannot be obtained by reflection.
/// </summary>
internal class AssemblyRef
{
	/// <summary>
	/// The prefixes of the names of the suite's assemblies whose saved layouts this assembly loads
	/// (the grid's layout files name the assemblies they were saved with).
	/// </summary>
	internal static readonly string[] AllowedAssemblyPrefixes = { "Infragistics", "Infragistics2", "Infragistics4" };
}

#pragma warning restore 1591
