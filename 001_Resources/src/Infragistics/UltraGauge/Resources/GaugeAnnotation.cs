namespace Infragistics.UltraGauge.Resources
{
	using System.ComponentModel;

	/// <summary>
	/// Represents a visual object that can be displayed by the <see cref="UltraWinGauge.UltraGauge"/>.
	/// </summary>
	public abstract class GaugeAnnotation : GaugeCollectionObject
	{
		#region Private Vars

		private bool _Visible = true;
		#endregion

		#region Constructors
		/// <summary>
		///  Creates a GaugeAnnotation.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected GaugeAnnotation(IGaugeComponent gaugeComponent)
			:base(gaugeComponent)
		{}
        #endregion

		#region Properties

		#region Visible
		/// <summary>
		/// Gets or sets a value determining whether the annotation will be displayed.
		/// </summary>
		[LocalizedDescription("SR_GaugeAnnotation_Visible")]
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get{ return _Visible; }
			set
			{
				_Visible = value;

				this.Invalidate();
			}
		}

		#endregion Visible

		#endregion // Properties

		#region Methods
			#region Protected/private

				#region ShouldSerialize
				internal override bool ShouldSerialize()
				{
					return base.ShouldSerialize() || _Visible != true;
				}
				#endregion
				#region Render
        /// <summary>
        /// Renders the annotation.
        /// </summary>
				/// <param name="scene">The primitive collection in which the annotation is added</param>
				/// <param name="sourceRect">The bounds of the target collection</param>
        public abstract void Render(PrimitiveCollection scene, System.Drawing.Rectangle sourceRect);

				#endregion //Render

			#endregion
		#endregion // Methods
	}
}
