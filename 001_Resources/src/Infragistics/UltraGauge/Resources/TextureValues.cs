using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Makes the intensity tile of a <see cref="Texture"/> preset that <see cref="TextureBrushElement"/> colours between
	/// its start and end colours: stripes for <see cref="Texture.Horizontal"/> and <see cref="Texture.Vertical"/>, a
	/// smoothed grain, different for every other preset, otherwise.
	/// </summary>
	internal static class TextureValues
	{
		private const int TileSize = 32;

		/// <summary>
		/// Returns the intensities (0 - 255) of the preset's tile, indexed [y, x].
		/// </summary>
		public static byte[,] FromPreset( Texture texture )
		{
			byte[,] values = new byte[TileSize, TileSize];

			if ( texture == Texture.Horizontal || texture == Texture.Vertical )
			{
				for ( int y = 0; y < TileSize; y++ )
					for ( int x = 0; x < TileSize; x++ )
						values[y, x] = ( ( texture == Texture.Horizontal ? y : x ) / 4 ) % 2 == 0 ? (byte)255 : (byte)0;

				return values;
			}

			// random grain seeded by the preset, so each preset has its own tile, then smoothed over
			// its neighbours (wrapping round, so the tile repeats without seams)
			Random random = new Random( (int)texture + 1 );
			int[,] grain = new int[TileSize, TileSize];
			for ( int y = 0; y < TileSize; y++ )
				for ( int x = 0; x < TileSize; x++ )
					grain[y, x] = random.Next( 256 );

			for ( int y = 0; y < TileSize; y++ )
			{
				for ( int x = 0; x < TileSize; x++ )
				{
					int sum = 0;
					for ( int dy = -1; dy <= 1; dy++ )
						for ( int dx = -1; dx <= 1; dx++ )
							sum += grain[( y + dy + TileSize ) % TileSize, ( x + dx + TileSize ) % TileSize];

					values[y, x] = (byte)( sum / 9 );
				}
			}

			return values;
		}
	}
}
