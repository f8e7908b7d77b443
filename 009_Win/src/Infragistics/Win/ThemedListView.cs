namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the parts for the LISTVIEW class
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class can be used to draw the individual parts of an element whose <see cref="UIElement.ThemeName"/> 
	/// is "LISTVIEW". 
	/// </para>
	/// <para class="noteAlso">
	/// See Also <seealso cref="ThemedElement"/>, <seealso cref="ThemedElement.Elements"/>, <seealso cref="UIElement.ThemeName"/>
	/// </para>
	/// </remarks>
	public class ThemedListView : ThemeItemBase
	{
		#region Constructors

		internal ThemedListView( ) : base( "LISTVIEW" )
		{		
		}

		#endregion // Constructors

		#region Methods

		/// <summary>
		/// The color of group header lines.
		/// If you use custom themes, you need to set this property since it is not theme dependent.
		/// The default is the color that would be used with msstyles NormalColor theme.
		/// </summary>
		public System.Drawing.Color GroupHeaderLineColor
		{
			get 
			{ 
				string name = XPThemes.CurrentMsThemeName;

				switch ( name )
				{
					case "NormalColor":		return System.Drawing.Color.FromArgb( 61, 149, 255 );
					case "HomeStead":			return System.Drawing.Color.FromArgb( 198, 210, 162 );
					case "Metallic":			return System.Drawing.Color.FromArgb( 200, 200, 200 );
				}

				// For both olive and royale themes.
				// 
				return System.Drawing.Color.FromArgb( 166, 202, 240 );
			}
		}

		#endregion // Methods
	}
}
