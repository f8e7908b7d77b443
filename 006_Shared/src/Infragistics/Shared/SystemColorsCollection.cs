/*
 * Provides a ColorsCollectionBase subclass that holds the Windows system colors taken from
 * SystemColors. The FillColors override supplies the entries by passing each color to Add, and the
 * static Default property hands out one lazily built instance shared by every caller.
 */
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Collection class used to hold system colors.
	/// </summary>
	[ComVisible(false)]
	public class SystemColorsCollection : ColorsCollectionBase
	{
		/// <summary>
		/// Backing field for Default; stays null until Default is first read.
		/// </summary>
		private static SystemColorsCollection m_default;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SystemColorsCollection() :
		base()
		{
		}

		/// <summary>
		/// Fills the collection with the system colors. These colors are taken from the
		/// SystemColors class.
		/// </summary>
		protected override void FillColors()
		{
			// Adds twenty-six SystemColors entries, one call per color, in the order written here.
			this.Add( SystemColors.ActiveBorder );
			this.Add( SystemColors.ActiveCaption );
			this.Add( SystemColors.ActiveCaptionText );
			this.Add( SystemColors.AppWorkspace );
			this.Add( SystemColors.Control );
			this.Add( SystemColors.ControlDark );
			this.Add( SystemColors.ControlDarkDark );
			this.Add( SystemColors.ControlLight );
			this.Add( SystemColors.ControlLightLight );
			this.Add( SystemColors.ControlText );
			this.Add( SystemColors.Desktop );
			this.Add( SystemColors.GrayText );
			this.Add( SystemColors.Highlight );
			this.Add( SystemColors.HighlightText );
			this.Add( SystemColors.HotTrack );
			this.Add( SystemColors.InactiveBorder );
			this.Add( SystemColors.InactiveCaption );
			this.Add( SystemColors.InactiveCaptionText );
			this.Add( SystemColors.Info );
			this.Add( SystemColors.InfoText );
			this.Add( SystemColors.Menu );
			this.Add( SystemColors.MenuText );
			this.Add( SystemColors.ScrollBar );
			this.Add( SystemColors.Window );
			this.Add( SystemColors.WindowFrame );
			this.Add( SystemColors.WindowText );
		}

		/// <summary>
		/// Gets a default SystemColorsCollection
		/// </summary>
		public static SystemColorsCollection Default
		{
			get
			{
				// Builds the instance only on the first read; later reads return that same object,
				// so changes made to it are seen through Default everywhere.
				if( m_default == null )
				{
					m_default = new SystemColorsCollection();
				}
				return m_default;
			}
		}
	}
}
