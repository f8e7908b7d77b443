using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinGauge;
using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Maintains a collection of <see cref="LinearGaugeMarker"/> objects.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.LinearGaugeMarkerCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class LinearGaugeMarkerCollection : GaugeMarkerCollection
	{
		/// <summary>
		/// Creates a new instance of the <see cref="LinearGaugeMarkerCollection"/> class.
		/// </summary>
		public LinearGaugeMarkerCollection() : this ( null )
		{
		}
		

		private LinearGaugeScale _Scale;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGaugeMarkerCollection"/> class.
		/// </summary>
		/// <param name="gaugeComponent">Parent ultragauge.</param>
		protected internal LinearGaugeMarkerCollection( IGaugeComponent gaugeComponent ) : base ( gaugeComponent )
		{
		}

		/// <summary>
		/// Adds the specified <see cref="LinearGaugeMarker"/> to the collection.
		/// </summary>
		/// <param name="marker">The marker to add.</param>
		/// <returns>The index of the designated <see cref="LinearGaugeMarker"/>.</returns>
		public virtual int Add (LinearGaugeMarker marker)
		{
			return this.AddItem( marker );
		}

		/// <summary>
		/// Creates a new <see cref="LinearGaugeMarker"/> object, adds it to the collection and returns a reference to it. The type of marker is determined by the type implemented by the marker inheriting from <see cref="LinearGaugeMarker"/>. 
		/// </summary>
		/// <returns>A new <see cref="LinearGaugeMarker"/> object added to this collection.</returns>
		public virtual LinearGaugeNeedle AddNeedle()
		{
			LinearGaugeNeedle needle = new LinearGaugeNeedle();
			this.Add( needle );
			return needle;
		}

		/// <summary>
		/// Creates a new <see cref="LinearGaugeMarker"/> object, adds it to the collection and returns a reference to it. The type of marker is determined by the type implemented by the marker inheriting from <see cref="LinearGaugeMarker"/>. 
		/// </summary>
		/// <returns>A new <see cref="LinearGaugeMarker"/> object added to this collection.</returns>
		public virtual LinearGaugeBarMarker AddBarMarker()
		{
			LinearGaugeBarMarker barMarker = new LinearGaugeBarMarker();
			this.Add( barMarker );
			return barMarker;
		}

		/// <summary>
		/// Adds the specified <see cref="GaugeCollectionObject"/> to the collection.
		/// </summary>
		/// <param name="obj">The <see cref="GaugeCollectionObject"/> object to add.</param>
		/// <returns>The index of the designated <see cref="GaugeCollectionObject"/>.</returns>
		protected override int AddItem(GaugeCollectionObject obj)
		{
			LinearGaugeMarker marker = obj as LinearGaugeMarker;
			if ( marker != null )
				marker.SetScale ( this.Scale );

			return base.AddItem (obj);
		}

		/// <summary>
		/// Returns the <see cref="LinearGaugeMarker"/> at the specified index.
		/// </summary>
		public LinearGaugeMarker this[int index]
		{ 
			get
			{
				return this.GetItem( index ) as LinearGaugeMarker;
			}
			set
			{
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Returns the parent <see cref="LinearGaugeScale"/>.
		/// </summary>
		[
		Browsable( false )
		]
		public virtual LinearGaugeScale Scale
		{
			get
			{
				return _Scale;
			}
		}

		internal void SetScale( LinearGaugeScale scale )
		{
			_Scale = scale;
			foreach ( LinearGaugeMarker marker in this )
				marker.SetScale( scale );
		}

		/// <summary>
		/// Returns the <see cref="LinearGaugeMarker"/> with the specified key.
		/// If a matching <see cref="LinearGaugeMarker"/> object is not found, returns null.
		/// </summary>
		/// <param name="key">The key of the marker that you are trying to get.</param>
		/// <returns>The first marker that matches the specified key or <b>null</b> if no match is found.</returns>
		public virtual LinearGaugeMarker FromKey( string key )
		{
			return base.FromKey( key ) as LinearGaugeMarker;
		}
	}
}
