using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of brush elements
	/// </summary>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.BrushElementCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
	public class BrushElementCollection : GaugeCollectionBase
	{
		#region Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="BrushElementCollection"/> class.
        /// </summary>
        public BrushElementCollection()
            : this(null)
		{
		}

		protected internal BrushElementCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}
		#endregion //Constructor

		#region Methods

		#region Add( BrushElement brushElement )

		/// <summary>
		/// Adds the specified existing <see cref="BrushElement"/> to the collection.
		/// </summary>
		/// <param name="brushElement">The existing <see cref="BrushElement"/> to add.</param>
		public virtual int Add( BrushElement brushElement )
		{
			return this.AddItem( brushElement );
		}

		#endregion //Add( BrushElement brushElement )

		#region this[ int index ]

		/// <summary>
		/// Gets or sets the <see cref="BrushElement"/> at the specified index.
		/// </summary>
		/// <value>The <see cref="BrushElement"/>.</value>
        public BrushElement this[ int index ]
        {
            get { return this.GetItem( index ) as BrushElement; }
			set{ this.SetItem( index, value ); }
        }

		#endregion //this[ int ]

		#region FromKey

		/// <summary>
		/// Gets the <see cref="BrushElement"/> with the specified key.
		/// </summary>
		/// <param name="key">Case insensitive value.</param>
		/// <returns>The <see cref="BrushElement"/> with the specified key from this collection.</returns>
		public virtual BrushElement FromKey( String key )
		{
			return base.FromKey( key ) as BrushElement;
		}

		#endregion //FromKey
		#endregion //Methods

	}
}
