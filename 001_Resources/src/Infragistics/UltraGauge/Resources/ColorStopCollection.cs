using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of ColorStops
	/// </summary>
    [Editor( "Infragistics.UltraGauge.Resources.Editor.ColorStopCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
	public class ColorStopCollection : GaugeCollectionBase
	{
		#region Private Variables

        private class ColorStopComparer : IComparer
        {

            private static ColorStopComparer _Instance = new ColorStopComparer();

            #region Instance

            public static ColorStopComparer Instance
            {
                get { return ColorStopCollection.ColorStopComparer._Instance; }
            }

            #endregion Instance

            #region IComparer Members

            int IComparer.Compare( object x, object y )
            {
                ColorStop a = x as ColorStop;
                ColorStop b = y as ColorStop;
                if ( x == y || a == null || b == null )
                {
                    return 0;
                }
                else
                {
                    return Math.Sign( a.Stop - b.Stop );
                }
            }

            #endregion IComparer Members
        }
        
        #endregion //Private Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorStopCollection"/> class.
        /// </summary>
        public ColorStopCollection()
            : this(null)
		{
		}
        #endregion //Constructor

        #region Constructor

        protected internal ColorStopCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

        #endregion //Constructor

        #region List Members

		#region this[int index]
		/// <summary>
        /// Gets or sets the <see cref="ColorStop"/> at the specified index.
        /// </summary>
        /// <value>The <see cref="ColorStop"/>.</value>
        public ColorStop this[int index]
        {
            get { return this.GetItem( index ) as ColorStop; }
			set{ this.List[ index ] = value; }
        }
		#endregion //this[int index]

		#region Add

		#region Add( ColorStop colorStop )

		/// <summary>
		/// Adds a colorStop to the collection
		/// </summary>
		/// <param name="colorStop"><see cref="ColorStop"/></param>
		public int Add( ColorStop colorStop )
		{
			return this.AddItem( colorStop );
		}

		#endregion //Add( ColorStop colorStop )

		#region Add( Color color, Single stop )
		
		/// <summary>
		/// Creates a ColorStop from the specified values and adds it to the collection.
		/// </summary>
		/// <param name="color">The color</param>
		/// <param name="stop">The stop</param>
		public int Add( Color color, float stop )
		{
			ColorStop colorStop = new ColorStop();
			colorStop.Color = color;
			colorStop.Stop = stop;
			return this.Add( colorStop );
		}
		#endregion //Add( Color color, Single stop )

		#region Add( Single stop )

		/// <summary>
		/// Adds a new ColorStop with no color and interpolates the color value by finding the ColorStop immediately less and the ColorStop immediately greater.
		/// </summary>
		/// <param name="stop">The stop</param>
		public int Add( float stop )
		{
			ColorStop colorStop = new ColorStop();
			colorStop.Stop = stop;

			this.AddItem( colorStop );

			this.Sort( );

			int index = this.IndexOf( colorStop );
			if ( index == 0 || index == this.Count - 1 )
			{
				return index;
			}

			ColorStop leftColorStop = this[ index - 1 ];
			ColorStop rightColorStop = this[ index + 1 ];

			float intervalStop = rightColorStop.Stop - leftColorStop.Stop;
			float stopPerInterval = ( stop - leftColorStop.Stop ) / intervalStop;
			colorStop.Color = Color.FromArgb(
				(byte)( leftColorStop.Color.R + stopPerInterval * ( rightColorStop.Color.R - leftColorStop.Color.R ) ),
				(byte)( leftColorStop.Color.G + stopPerInterval * ( rightColorStop.Color.G - leftColorStop.Color.G ) ),
				(byte)( leftColorStop.Color.B + stopPerInterval * ( rightColorStop.Color.B - leftColorStop.Color.B ) )
				);

			return index;

		}
		#endregion //Add( color stop )

		#endregion //Add

		#region IndexOf

		/// <summary>
		/// Returns the index of the specified colorStop
		/// </summary>
		/// <param name="colorStop">colorStop</param>
		/// <returns>Index of specified colorStop</returns>
		public Int32 IndexOf( ColorStop colorStop )
		{
			return this.List.IndexOf( colorStop );
		}

		#endregion //IndexOf

		#region Remove

		/// <summary>
		/// Removes the specified colorStop from the collection.
		/// </summary>
		/// <param name="colorStop">colorStop</param>
		public void Remove( ColorStop colorStop )
		{
			this.List.Remove( colorStop );
		}

		#endregion //Remove
		#endregion //List Members
		
		#region Methods

		#region GetColorArray

		/// <summary>
		/// Returns an array of <see cref="Color"/>
		/// </summary>
		/// <returns>An array of <see cref="Color"/> ordered by Stop</returns>
		public virtual Color[] GetColorArray()
		{
			Color[] colors = new Color[ this.Count ];
			for ( int i = 0; i < this.Count; i++ )
				colors[ i ] = this[ i ].Color;
			return colors;
		}

		#endregion //GetColorArray

		#region GetStopArray

		/// <summary>
		/// Returns an array of stops ordered by Stop
		/// </summary>
		/// <returns>An array of stops ordered by Stop</returns>
		public virtual Single[] GetStopArray()
		{
			Single[] stops = new Single[ this.Count ];
			for ( int i = 0; i < this.Count; i++ )
				stops[ i ] = this[ i ].Stop;
			return stops;
		}

		#endregion //GetStopArray

		#region GetColorBlend

		/// <summary>
		/// Returns a new ColorBlend
		/// </summary>
		/// <returns>New ColorBlend optimized for display from this collection.</returns>
		public virtual ColorBlend GetColorBlend()
		{
            ColorStopCollection colorStops = this.Clone() as ColorStopCollection;
			colorStops.Fix( );

			ColorBlend colorBlend = new ColorBlend();
			colorBlend.Colors = colorStops.GetColorArray();
			colorBlend.Positions = colorStops.GetStopArray();
			return colorBlend;
		}

		#endregion //GetColorBlend
		
		#region Fix

		/// <summary>
		/// Sets the first color stop's Stop property to 0 and the last color stop's Stop property to 1f.
		/// </summary>
		public virtual void Fix()
		{
			if ( this.Count < 2 )
				return;

			ColorStop colorStopMin = null;
			ColorStop colorStopMax = null;

			foreach ( ColorStop colorStop in this )
			{
				if ( colorStopMin == null || colorStopMin.Stop > colorStop.Stop )
					colorStopMin = colorStop;

				if ( colorStopMax == null || colorStopMax.Stop < colorStop.Stop )
					colorStopMax = colorStop;
			}

			colorStopMin.Stop = 0;
			colorStopMax.Stop = 1f;
			this.Sort();
		}

		#endregion //Fix

		#region Sort

		/// <summary>
		/// Sorts the collection by its Stop property.
		/// </summary>
		public virtual void Sort()
		{
			this.List.Sort( ColorStopComparer.Instance );
		}

		#endregion //Sort
		
		#region GetTable

		/// <summary>
		/// Returns a table from this collection.
		/// </summary>
		/// <returns>A table from this collection.</returns>
		public virtual DataTable GetTable()
		{
			DataTable table = new DataTable();
			table.Columns.Add( "Color", typeof( Color ) );
			table.Columns.Add( "Stop", typeof( Single ) );
			for ( int i = 0; i < this.Count; i++ )
			{
				table.Rows.Add( new object[]{ this[ i ].Color, this[ i ].Stop } );
			}
			return table;
		}
		#endregion GetTable

		#region FromKey

	/// <summary>
		/// Returns the ColorStop with the specified key.
		/// </summary>
		/// <param name="key">The key</param>
		/// <returns>The ColorStop with the specified key.</returns>
		public virtual ColorStop FromKey( string key )
		{
			return base.FromKey( key ) as ColorStop;
		}

		#endregion //FromKey
		#endregion //Methods
	}
}
