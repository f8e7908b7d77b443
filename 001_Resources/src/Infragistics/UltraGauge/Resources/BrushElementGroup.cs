using System;
using System.ComponentModel;

using Infragistics.Win.UltraWinGauge;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Encapsulates a collection of BrushElements used as a composite brush.
	/// </summary>
	public class BrushElementGroup : BrushElement
	{
		private BrushElementCollection _BrushElements;

		/// <summary>
		/// Creates a new instance of a BrushElementGroup.
		/// </summary>
		public BrushElementGroup() : this( null )
		{
		}

		/// <summary>
		/// Creates a new instance of a BrushElementGroup.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that is the owner of this BrushElementGroup.</param>
		protected internal BrushElementGroup( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			this._BrushElements = new BrushElementCollection( gaugeComponent );
			this.BrushElements.ItemAdded += new GaugeCollectionItemAddedEventHandler( this.BrushElements_ItemAdded );
		}

		private void BrushElements_ItemAdded( object sender, GaugeCollectionItemAddedEventArgs e )
		{
			if ( e.Item == this )
				throw new ArgumentException( "Cannot add a BrushElementGroup to its own BrushElements collection." );
		}
	
		#region Child Properties

		/// <summary>
		/// Gets the BrushElements collection.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		public BrushElementCollection BrushElements
		{
			get
			{
				return this._BrushElements;
			}
		}

		/// <summary>
		/// Returns true if the BrushElements collection should be serialized into the
		/// designer's InitializeComponent method.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBrushElements( )
		{
			return this._BrushElements != null && this._BrushElements.ShouldSerialize( );
		}

		#endregion // Child Properties

		/// <summary>
		/// Retrieves a brush for the specified bounds. A BrushElementGroup
		/// does not produce a single brush and always returns null.
		/// </summary>
		/// <param name="bounds"></param>
		/// <returns></returns>
		public override System.Drawing.Brush GetBrush( RectangleF bounds )
		{
			return null;
		}

		/// <summary>
		/// Clones an instance of a BrushElementGroup.
		/// </summary>
		/// <returns>A clone of this BrushElementGroup.</returns>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clones an instance of a BrushElementGroup.
		/// </summary>
		/// <returns>A clone of this BrushElementGroup.</returns>
		public virtual BrushElementGroup Clone()
		{
			BrushElementGroup group = new BrushElementGroup();

			group.Key = this.Key;

			foreach( BrushElement brush in this.BrushElements )
			{
				group.BrushElements.Add( brush.OnClone() as BrushElement );
			}

			group.SetComponent( this.GaugeComponent );

			return group;
		}

		/// <summary>
		/// Determines whether to perform serialization into the InitializeComponent method for any properties within the composite element arrangement.
		/// </summary>
		/// <returns></returns>
		internal override bool ShouldSerialize()
		{
			return
				base.ShouldSerialize() ||
				this.ShouldSerializeBrushElements();
		}

		/// <summary>
		/// Ensures that the nested properties are linked to the correct component.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );

			// Ensure that the nested BrushElements collection is pointed to the 
			// correct component.
			this.BrushElements.SetComponent( gaugeComponent );
		}
	}
}
