/*
 * Maps prefixed names such as "Office2003." plus a property name to the Color properties of
 * several built-in color tables, which the static constructor finds by reflection and stores in a
 * case-insensitive dictionary. Each entry keeps a named Color carrying its key as the original,
 * plus the PropertyInfo to read. Actual reads that property from the matching table and caches the
 * result until a shared version counter changes. System color preference changes and Office 2007
 * scheme changes bump the counter, so cached values are recomputed lazily on their next read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Represents a named color whose actual value is resolved from one of the built-in color tables.
	/// </summary>
	public class NamedColor
	{
		#region Private\Internal members

		/// <summary>
		/// Each prefix both groups keys for GetColors and picks the table instance CalcActualColor
		/// reads from.
		/// </summary>
		private const string XpColorPrefix				= "OfficeXp.";
		private const string Office2003ColorPrefix		= "Office2003.";
		private const string VS2005ColorPrefix			= "VS2005.";
		private const string Office2007ColorPrefix		= "Office2007.";
		private const string WindowsVistaColorPrefix	= "WindowsVista.";

		private System.Drawing.Color	original;
		private System.Drawing.Color	actual;
		/// <summary>
		/// Starts at 0 while CurrentColorVersion starts at 1, so the first read of Actual always
		/// computes a value.
		/// </summary>
		private int						version;
		private System.Reflection.PropertyInfo	property;

		/// <summary>
		/// Shared invalidation counter for every entry; it is only ever incremented, through
		/// Interlocked.
		/// </summary>
		private static int	CurrentColorVersion			= 1;
		private static Dictionary<string, NamedColor> colors;
		/// <summary>
		/// Lock object used by CalcActualColor so reflection reads against the tables do not run
		/// concurrently.
		/// </summary>
		private static readonly		string	ColorsLock	= "NamedColors";
		#endregion //Private\Internal members

		#region Class Constructor

		static NamedColor()
		{
			// If subscribing to system events fails, the error is swallowed; system color changes
			// then no longer invalidate cached colors, though Office 2007 scheme changes still do.
			try
			{
				InitUserPreferenceChanged();
			}
			catch
			{
			}

			Infragistics.Win.Office2007ColorTable.ColorSchemeChanged += new EventHandler(OnOffice2007SchemeChanged);

			// Keys compare case-insensitively, so "office2003.X" and "Office2003.X" find the same
			// entry; Dictionary.Add throws if two keys collide.
			colors = new Dictionary<string, NamedColor>(25, StringComparer.CurrentCultureIgnoreCase);
			AddColors(colors, typeof(Infragistics.Shared.XPItemColor), XpColorPrefix,
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			AddColors(colors, typeof(VisualStudio2005ColorTable), VS2005ColorPrefix,
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			AddColors(colors, typeof(Office2003ColorTable), Office2003ColorPrefix,
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			AddColors(colors, typeof(Office2007ColorTable), Office2007ColorPrefix,
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			AddColors(colors, typeof(WindowsVistaColorTable), WindowsVistaColorPrefix,
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);


		}
		#endregion //Class Constructor
		
		#region Constructor

		private NamedColor(System.Drawing.Color original, System.Reflection.PropertyInfo property)
		{
			this.original = original;
			this.property = property;
		}
		#endregion //Constructor

		#region Public\Internal properties

		internal System.Drawing.Color Actual
		{
			get
			{
				// Lazy refresh: after a color change moves the counter from 1 to 2, an entry still
				// at version 1 recomputes once and then serves the cached value.
				if (this.version != CurrentColorVersion)
				{
					this.version = CurrentColorVersion;
					this.actual = this.CalcActualColor();
				}
				return this.actual;
			}
		}


		/// <summary>
		/// Returns original (design-time) color.
		/// </summary>
		internal System.Drawing.Color Original
		{
			get
			{
				return this.original;
			}
		}
			
		private static Dictionary<string, NamedColor> Colors
		{
			get
			{
				return colors;
			}
		}

		#endregion //Public\Internal properties

		#region Public\Internal methods

		/// <summary>
		/// Returns the color from the original (typically child) named color.
		/// </summary>
		/// <param name="namedColor"></param>
		/// <returns>The color from the original (typically child) named color.</returns>
		public static System.Drawing.Color GetActualColor( System.Drawing.Color namedColor )
		{
			// Only a Color created by name whose name is a registered key gets resolved; any other
			// color is returned unchanged.
			if ( namedColor.IsNamedColor && NamedColor.IsCustomColor( namedColor.Name ) )
				return NamedColor.GetCurrentColor( namedColor );
			
			return namedColor;
		}

		/// <summary>
		/// Returns a set of named colors.
		/// </summary>
		public static System.Drawing.Color[] GetColors(NamedColorGroup colors)
		{
			Utilities.VerifyEnumIsValid(colors, "colors");
			string prefix;

			// Each group maps to the prefix that AddColors used when registering that table's
			// properties.
			switch (colors)
			{
				case NamedColorGroup.OfficeXp:
					prefix = XpColorPrefix;
					break;
				case NamedColorGroup.Office2003:
					prefix = Office2003ColorPrefix;
					break;
				case NamedColorGroup.VisualStudio2005:
					prefix = VS2005ColorPrefix;
					break;
				case NamedColorGroup.Office2007:
					prefix = Office2007ColorPrefix;
					break;
				case NamedColorGroup.WindowsVista:
					prefix = WindowsVistaColorPrefix;
					break;
				default:
					prefix = null;
					break;
			}

			return CopyToArray(prefix);
		}


		/// <summary>
		/// Returns a named color given the color name.
		/// </summary>
		/// <param name="colorName">The name of the custom color.</param>
		/// <returns>Resolved <see cref="System.Drawing.Color"/>.</returns>
		/// <remarks>If a color is not found, Color.Empty returned.</remarks>
		public static System.Drawing.Color GetColor( string colorName )
		{
			// Returns the unresolved named Color carrying the key, not its current value; pass it
			// to GetActualColor to resolve it.
			if ( NamedColor.IsCustomColor( colorName ) )
				return System.Drawing.Color.FromName( colorName );
			
			return System.Drawing.Color.Empty;
		}

		internal static System.Drawing.Color GetCurrentColor( System.Drawing.Color namedColor )
		{
			return NamedColor.GetCurrentColor( namedColor.Name );
		}

		internal static System.Drawing.Color GetCurrentColor( string colorName )
		{
			NamedColor namedColor;
			// The null check is needed because Dictionary throws on a null key; unknown names
			// yield Color.Empty.
			if (colorName != null && Colors.TryGetValue(colorName, out namedColor))
				return namedColor.Actual;

			return System.Drawing.Color.Empty;
		}

		// Indicates if the specifed named color has a resolver.
		internal static bool IsCustomColor( string colorName )
		{
			return colorName != null && Colors.ContainsKey( colorName );
		}

		internal static NamedColor GetNamedColor(string colorName)
		{
			NamedColor stockColor;
			// Leaves stockColor null when the name is not registered.
			Colors.TryGetValue(colorName, out stockColor);

			return stockColor;
		}
		#endregion //Public\Internal methods

		#region Private methods

		private static System.Drawing.Color[] CopyToArray(string prefix)
		{
			Dictionary<string, NamedColor>.KeyCollection keys = Colors.Keys;
			List<System.Drawing.Color> colors = new List<System.Drawing.Color>();
			foreach (string s in keys)
			{
				// Keys were built as prefix plus property name, so this picks exactly one group's
				// entries.
				if (s.StartsWith(prefix))
				{
					colors.Add(Colors[s].Original);
				}
			}

			// Sorting by name gives a stable order independent of dictionary enumeration order.
			colors.Sort(new ColorComparer());

			return colors.ToArray();
		}

		private static void AddColors(Dictionary<string, NamedColor> table, Type colorClassType, 
			string prefix, System.Reflection.BindingFlags flags)
		{
			// OfficeXp colors are read as static properties, the other tables as instance
			// properties, as selected by the flags the static constructor passes.
			System.Reflection.PropertyInfo[] propsUnsorted = colorClassType.GetProperties(flags);
			System.Reflection.PropertyInfo[] props = propsUnsorted;
			props = propsUnsorted;

			foreach(System.Reflection.PropertyInfo prop in props)
			{
				// Only properties of type Color are registered; other property types are ignored.
				if (prop.PropertyType == typeof(System.Drawing.Color))
				{
					string name = prefix + prop.Name;
					table.Add(name,  
						new NamedColor(System.Drawing.Color.FromName(name), prop));
				}
			}
		}

		private static void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			// Only the Color category invalidates caches; other preference changes leave them
			// intact.
			if (e.Category == Microsoft.Win32.UserPreferenceCategory.Color)
				System.Threading.Interlocked.Increment(ref CurrentColorVersion);
		}

		private static void InitUserPreferenceChanged()
		{
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
		}

		private System.Drawing.Color CalcActualColor()
		{
			lock (ColorsLock)
			{
				// No prefix begins another prefix, so at most one branch matches.
				if (this.original.Name.StartsWith(Office2003ColorPrefix))
					return (System.Drawing.Color)this.property.GetValue(Office2003ColorTable.Colors, Type.EmptyTypes);

				if (this.original.Name.StartsWith(VS2005ColorPrefix))
					return (System.Drawing.Color)this.property.GetValue(VisualStudio2005ColorTable.Colors, Type.EmptyTypes);

				// OfficeXp properties are static, so no target instance is passed.
				if (this.original.Name.StartsWith(XpColorPrefix))
					return (System.Drawing.Color)this.property.GetValue(null, Type.EmptyTypes);

				if (this.original.Name.StartsWith(Office2007ColorPrefix))
					return (System.Drawing.Color)this.property.GetValue(Office2007ColorTable.Colors, Type.EmptyTypes);

				if (this.original.Name.StartsWith(WindowsVistaColorPrefix))
					return (System.Drawing.Color)this.property.GetValue(WindowsVistaColorTable.Colors, Type.EmptyTypes);

				// Reached only if the original name carries none of the known prefixes.
				return System.Drawing.Color.Empty;
			}
		}

		private static void OnOffice2007SchemeChanged(object sender, EventArgs e)
		{
			System.Threading.Interlocked.Increment(ref CurrentColorVersion);
		}
		#endregion //Private methods

		#region Base class overrides
		/// <summary>
		/// Returns a string representation of the NamedColor instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.original.ToString();

		}

		/// <summary>
		/// Compares this instance to another instance.
		/// </summary>
		/// <param name="obj">The object to compare this instance to.</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Two instances are equal when their original named colors are equal, and those
			// originals carry the key name.
			if (object.ReferenceEquals(this, obj))
				return true;

			NamedColor other = obj as NamedColor;

			if (other != null)
				return other.original == this.original;

			return false ;
		}

		/// <summary>
		/// Returns a hash code for the instance.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashes the same value Equals compares, keeping the two consistent.
			return this.original.GetHashCode();
		}

		/// <summary>
		/// Converts a NamedColor to a specified type.
		/// </summary>
		public static explicit operator System.Drawing.Color(NamedColor colorRef)
		{
			// The explicit cast yields the resolved current value; a null reference converts to
			// Color.Empty.
			if (colorRef != null)
				return colorRef.Actual;

			return System.Drawing.Color.Empty;
		}
		#endregion //Base class overrides

		#region ColorComparer class

		private class ColorComparer : IComparer<System.Drawing.Color>
		{

			#region IComparer<Color> Members

			int IComparer<System.Drawing.Color>.Compare(System.Drawing.Color x, System.Drawing.Color y)
			{
				// Colors that are equal compare as 0; all others are ordered by name, which for
				// registered colors is the full prefixed key.
				if (x == y)
					return 0;

				return x.Name.CompareTo(y.Name);
			}

			#endregion
		}
		#endregion //ColorComparer class
	}
}
