/*
 * Supplies one shared color table for the Visual Studio 2005 scheme, created on the first read of
 * Colors. Its own logic maps the Aero theme to the BLUE_THEME index and leaves every other theme
 * to the base class lookup.
 */
using System.Windows.Forms;
using System.Security.Permissions;


namespace Infragistics.Win
{
	#region VisualStudio2005ColorTable Class

	/// <summary>
	/// Defines a color table object that provides the colors of the Visual Studio 2005 color scheme.
	/// </summary>
	public sealed class VisualStudio2005ColorTable : VisualStudioBaseColorTable
	{

	    #region Private Vars

	    /// <summary>
	    /// Index returned for Aero; nothing here assigns it, so it keeps the int default of zero.
	    /// </summary>
	    internal readonly static int BLUE_THEME;

	    private static VisualStudio2005ColorTable colors;

	    #endregion // Private Vars

	    #region Class Constructor

	    static VisualStudio2005ColorTable()
	    {

	    }

	    #endregion

	    #region Constructor

	    /// <summary>
	    /// Private, so instances come only through Colors.
	    /// </summary>
	    private VisualStudio2005ColorTable()
	    {
	    }

	    #endregion

	    #region Private/Internal Methods

	    internal override int GetThemeIndex( MsTheme theme )
	    {
	        switch ( theme )
	        {
	            case MsTheme.Aero:
	                return BLUE_THEME;

	        }
	        // Any theme other than Aero uses the base class's mapping.
	        return base.GetThemeIndex( theme );
	    }

	    #endregion // Private/Internal Methods


	    #region Public Methods

	    #region Colors


	    /// <summary>
	    /// Gets the singleton instance for the class.
	    /// </summary>
	    public static VisualStudio2005ColorTable Colors
	    {
	        get
	        {
	            // Created on the first read, then the same instance is returned on later reads.
	            if ( colors == null )
	            {
	                colors = new VisualStudio2005ColorTable();
	            }

	            return colors;
	        }
	    }

	    #endregion

	    #endregion Public Methods
	}

	#endregion
}
