using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGauge;
using System.Security.Permissions;
namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Used to specify the appearance, colors and transparency level of a graphic area for a <see cref="LinearGaugeBarMarker"/>.
	/// </summary>
	public class LinearGaugeBarMarkerBackground: GaugeAppearanceObject, ICloneable
	{
		private StrokeElement _StrokeElement;
		/// <summary>
		/// Creates a new instance of the <see cref="LinearGaugeBarMarkerBackground"/> class.
		/// </summary>
		public LinearGaugeBarMarkerBackground() : this ( null )
		{
		}
		
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearGaugeBarMarkerBackground"/> class with the specified gauge component.
		/// </summary>
		/// <param name="gaugeComponent">An <see cref="IGaugeComponent"/>.</param>
		protected internal LinearGaugeBarMarkerBackground( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			_StrokeElement = new StrokeElement( gaugeComponent );
		}

		/// <summary>
		/// Returns or sets a <see cref="StrokeElement"/> object which specifies the appearance of the background.
		/// </summary>
		[
		LocalizedDescription("SR_LinearGaugeBarMarkerBackground_StrokeElement"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return _StrokeElement;
			}
			set
			{
				_StrokeElement = value;
				if (value != null) value.SetComponent( this.GaugeComponent );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns true is the StrokeElement property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeStrokeElement()
		{
			return _StrokeElement != null && _StrokeElement.ShouldSerialize();
		}
		

		/// <summary>
		/// Returns or sets a <see cref="BrushElement"/>.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("SR_LinearGaugeBarMarkerBackground_BrushElement")
		]
		public virtual BrushElement BrushElement
		{
			get
			{
				if ( this.BrushElements != null && this.BrushElements.Count > 0 )
					return this.BrushElements[0];
				return null;
			}
			set
			{
				this.BrushElements.Clear();
				this.BrushElements.Add( value );
				if (value != null) value.SetComponent( this.GaugeComponent );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns or sets a <see cref="BrushElement"/>.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never ),
		Browsable( false ),
		PersistenceMode( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public BrushElementCollection BrushElements
		{
			get
			{
				return _BrushElements;
			}
		}

		/// <summary>
		/// Returns true is the <see cref="BrushElements"/> property should be serialized.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public bool ShouldSerializeBrushElements()
		{
			return _BrushElements != null && _BrushElements.ShouldSerialize();
		}


		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		/// <seealso cref="ICloneable"/>		
		public virtual LinearGaugeBarMarkerBackground Clone()
		{
			LinearGaugeBarMarkerBackground result = new LinearGaugeBarMarkerBackground();
			
			result.SetComponent( this.GaugeComponent );
			if ( this.BrushElement != null )
			{
				result.BrushElement = this.BrushElement.OnClone()  as BrushElement;
			}
			if ( this.StrokeElement != null )
			{
				result.StrokeElement = this.StrokeElement.Clone() ;
			}
			return result;
		}

		#region interface ICloneable
		
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion //interface ICloneable

		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize () ||
				this.ShouldSerializeBrushElements () ||
					this.ShouldSerializeStrokeElement () ;
		}

		/// <summary>
		/// Sets the gauge component (and internal objects).
		/// </summary>
		/// <param name="gaugeComponent">Parent surface.</param>
		protected internal override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent (gaugeComponent);
			if (this.BrushElement != null) this.BrushElement.SetComponent (gaugeComponent);
			
			if (this.StrokeElement != null) this.StrokeElement.SetComponent (gaugeComponent);

		}
	}
}
