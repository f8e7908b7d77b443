namespace Infragistics.UltraGauge.Resources
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using Infragistics.Win.UltraWinGauge;

	/// <summary>
	/// Represents the visual properties of a label.
	/// </summary>
	public class LabelAppearance : GaugeAppearanceObject
	{
		#region Constructors
		/// <summary>
		/// Creates an instance of the LabelAppearance class.
		/// </summary>
		public LabelAppearance()
			:this(null)
		{}
		#endregion // Constructors

		#region Constants
		private const string FORMATSTRING_DEFAULT = "<DATA_VALUE:0>";
		#endregion // Constants

		#region Private members

		private string _FormatString = FORMATSTRING_DEFAULT;
		private Font _Font = Text.FONT_DEFAULT;
		private double _RotationAngle = 0;
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		#endregion //Private members
		#region Constructor

		/// <summary>
		/// Creates an instance of the LabelAppearance class.
		/// </summary>
		/// <param name="gaugeComponent">The <see cref="IGaugeComponent"/> that is associated with the object.</param>
		protected internal LabelAppearance(IGaugeComponent gaugeComponent)
			:base(gaugeComponent)
        {}
		#endregion //Constructor

		#region Public Properties

		#region FormatString

		/// <summary>
		/// Gets or sets a string that can specify how the rendering component will format a depicted value.
		/// </summary>
		/// <remarks>
		/// <p class='body'>The text of the label does not have to directly equal a position value. The format string property 
		/// may be used to specify how the raw value will be used to determine a final display value.  For example, in a 
		/// linear scale with a Format String of "&lt;DATA_VALUE:0&gt;%", the values displayed will be suffixed with a %. This 
		/// also allows a function or expression to be used to affect the display values, such as 
		/// "&lt;DATA_VALUE:000&gt;/&lt;SCALE_OWNER.DATA_VALUE_MAXIMUM:000&gt;".</p>
		/// </remarks>
		[LocalizedDescription("SR_LabelAppearance_FormatString")]
		[DefaultValue(FORMATSTRING_DEFAULT)]
		public virtual string FormatString 
		{ 
			get { return _FormatString; }
			set
			{
				_FormatString = value; 
				this.Invalidate();
			}
		}

		#endregion //FormatString


		#region Font
		/// <summary>
		/// Gets or sets the font that will be used for the annotation.
		/// </summary>
		[LocalizedDescription("SR_LabelAppearance_Font")]
		[DefaultValue(typeof(Font), "Arial, 8pt")]
		public virtual Font Font
		{
			get { return _Font; }
			set
			{
				_Font = value;

				this.Invalidate();
			}
		}
		#endregion Font

		#region BrushElement

		/// <summary>
		/// Gets/sets the brush used for normal color of the annotation.
		/// </summary>
		/// <seealso cref="BrushElements"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];

				return null;
			}
			set
			{
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null)
					value.SetComponent(this.GaugeComponent);

				this.Invalidate();
			}
		}

		#endregion BrushElement 

		#region BrushElements

		/// <summary>
		/// Returns the collection of that the annotation is using.
		/// </summary>
		/// <seealso cref="BrushElement"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BrushElementCollection BrushElements
		{
			get { return _BrushElements; }
		}

		/// <summary>
		/// Returns true if the collection contains a non-null items.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return ( _BrushElements != null) && _BrushElements.ShouldSerialize();
		}

		#endregion //BrushElements	
	
		#region RotationAngle

		/// <summary>
		/// Gets/sets the angle of the label text in degrees.
		/// </summary>
		[LocalizedDescription("SR_LabelAppearance_RotationAngle")]
		[DefaultValue(0d)]
		public virtual double RotationAngle
		{
			get { return _RotationAngle; }
			set 
			{ 
				_RotationAngle = value;

				this.Invalidate();
			}
		}

		#endregion RotationAngle

		#endregion //Public Properties

		#region Methods

		#region Public Methods

		/// <summary>
		/// Returns a copy of the instance.
		/// </summary>
		/// <returns>The object that is the copy of the instance.</returns>
		public virtual LabelAppearance Clone()
		{
			LabelAppearance obj = new LabelAppearance();
			if (this.BrushElement != null)
				obj.BrushElement = this.BrushElement.OnClone() as BrushElement;

			if (this.Font != null)
				obj.Font = this.Font.Clone() as Font;
			obj.FormatString = this.FormatString;
			obj.SetComponent(this.GaugeComponent);
			obj.RotationAngle = this.RotationAngle;
			return obj;
		 }

		#endregion //Public Methods

		#region Internal/Protected Methods

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the object should be serialized.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() 
				|| this.ShouldSerializeBrushElements()
				|| _Font.Name.Equals( "Arial" ) == false
				|| _Font.Size != 8f
				|| _Font.Bold
				|| _Font.Italic
				|| _Font.Strikeout
				|| _Font.Underline
				|| _RotationAngle != 0
				|| _FormatString.Equals( FORMATSTRING_DEFAULT ) == false
				;
		}
		#endregion //ShouldSerialize
		
		#endregion //Internal/Protected Methods
		#endregion //Methods
	}
}
