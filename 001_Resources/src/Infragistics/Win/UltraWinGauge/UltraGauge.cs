namespace Infragistics.Win.UltraWinGauge
{
	#region Using directives

	using Infragistics.Shared;
	using Infragistics.UltraGauge.Resources;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;





	#endregion // Using directives

	// <summary>
	// The UltraGauge control.
	// </summary>
	[
	LicenseProviderAttribute( typeof( Infragistics.Shared.UltraLicenseProvider ) ),
	ToolboxBitmap( typeof( UltraGauge ) ),
	LocalizedDescription("LD_UltraGauge"),
	Designer( "Infragistics.UltraGauge.Design.UltraWinGaugeDesigner, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )
	]
	[Infragistics.Shared.UltraLicense( "UltraGauge" )]
	#region UltraGauge : System.Windows.Forms.Control, Infragistics.UltraGauge.Resources.IGaugeComponent, ISupportPresetSerialization, Infragistics.Shared.IUltraLicensedComponent
	public class UltraGauge : System.Windows.Forms.Control, Infragistics.UltraGauge.Resources.IGaugeComponent, ISupportPresetSerialization, Infragistics.Shared.IUltraLicensedComponent
    {
        private static readonly object EVENT_PRIMITIVEMOUSEMOVE = new object();
        private static readonly object EVENT_PRIMITIVEMOUSEENTER = new object();
        private static readonly object EVENT_PRIMITIVEMOUSELEAVE = new object();
        private static readonly object EVENT_PRIMITIVEMOUSEDOWN = new object();
        private static readonly object EVENT_PRIMITIVEMOUSEUP = new object();
        private static readonly object EVENT_PRIMITIVECLICK = new object();
        private static readonly object EVENT_PRIMITIVEDOUBLECLICK = new object();

		private static readonly object EVENT_RENDERLABEL = new object();

        private static readonly object EVENT_RANGEENTER = new object();
        private static readonly object EVENT_RANGELEAVE = new object();

        private static readonly object EVENT_MARKERVALUECHANGED = new object();

		private GaugeCollection _Gauges;
		private GaugeEffectCollection		_Effects;
		private GaugeAnnotationCollection	_Annotations;

		private SmoothingMode		_SmoothingMode;
		private TextRenderingHint	_TextRenderingHint;

		private UltraGaugeCore _GaugeCore;
		private XmlDocument _FilterDocument;

		private string _Version;


		/// <summary>
		/// Switch this over to a collection when multiscreen support is needed. Until then this can just keep itself updated as it is rendered.
		/// </summary>
		private PrimitiveCollection _SceneGraph;
		private Primitive _DraggingPrimitive;

		UltraLicense _License;

		private DesignInteraction		_DesignInteraction;


		#region Constructor
		// <summary>
		// Creates a new instance of the <see cref="UltraGauge"/> class.
		// </summary>
		public UltraGauge(  )
		{
			try
			{
				this._License = System.ComponentModel.LicenseManager.Validate( typeof( UltraGauge ), this ) as UltraLicense;	
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

            this._SceneGraph = new PrimitiveCollection(this);

			this._DesignInteraction = new DesignInteraction(this);

			this._Gauges = new GaugeCollection( this );
			this._Effects = new GaugeEffectCollection( this );
			this._Annotations = new GaugeAnnotationCollection( this );

			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			
			this._GaugeCore = new UltraGaugeCore(this);
		}
		#endregion
		#region SetControlStyle
		// <summary>
		// Replacement for the SetStyle method that is available on 1.1 and 2.0
		// </summary>
		// <param name="style">Specifies the ControLStyles</param>
		// <param name="value">Specifies the value to be set.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetControlStyle( ControlStyles style, bool value )
		{
			this.SetStyle( style, value );
		}
		#endregion

        #region IGaugeComponent Members

        void IGaugeComponent.Invalidate()
        {
            this.Invalidate();
        }

        ISite IGaugeComponent.Site
        {
            get { return this.Site; }
        }

		#endregion

		#region DefaultSize
		// <summary>
		// Return the default size of the control
		// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size(250,250);
			}
		}
		#endregion // DefaultSize

		#region Gauges
		// <summary>
		// Returns the collection of <see cref="Gauge"/> objects that the UltraGauge uses to render.
		// </summary>
		// <returns>A GaugeCollection object that contains the Gauges.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("SR_UltraGauge_Gauges"),
		PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual GaugeCollection Gauges
		{
			get { return this._Gauges; }
		}

		// ----------------------------------------------------------------------------------
		[ EditorBrowsable(EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeGauges()
		{
			return this.Gauges.ShouldSerialize();
		}

		// ----------------------------------------------------------------------------------
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetGauges()
		{
			this.Gauges.Reset();
		}

		#endregion // Gauges

		#region Effects
		// <summary>
		// Returns the collection of <see cref="GaugeEffect"/> objects that are interpreted when the UltraGauge renders.
		// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("SR_UltraGauge_Effects"),
		PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual GaugeEffectCollection Effects
		{
			get { return this._Effects; }
		}

		// ----------------------------------------------------------------------------------
		[ EditorBrowsable(EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeEffects()
		{
			return this.Effects.ShouldSerialize();
		}

		// ----------------------------------------------------------------------------------
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetEffects()
		{
			this.Effects.Reset();
		}

		#endregion // Effects

		#region Annotations
		// <summary>
		// Returns the collection of <see cref="GaugeAnnotation"/> objects that are interpreted when the UltraGauge renders.
		// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		LocalizedDescription("SR_UltraGauge_Annotations"),
		PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual GaugeAnnotationCollection Annotations
		{
			get { return this._Annotations; }
		}

		// ----------------------------------------------------------------------------------
		[ EditorBrowsable(EditorBrowsableState.Never )]
		protected virtual bool ShouldSerializeAnnotations()
		{
			return this.Annotations.ShouldSerialize();
		}

		// ----------------------------------------------------------------------------------
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetAnnotations()
		{
			this.Annotations.Reset();
		}

		#endregion // Annotations

		#region OnPaint
		// <summary>
		// Raises the Paint event.
		// </summary>
		// <param name="e">A PaintEventArgs that contains the event data.</param>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			
			if ( this.Gauges == null )
				return;

			if ( null == e.Graphics )
				return;

			lock (this.SceneGraph)
			{
				// clear the scenegraph
				this.SceneGraph.Clear();

				IntPtr newHdc = IntPtr.Zero;
				Graphics graphics = null;
				try
				{
					newHdc = e.Graphics.GetHdc();
					graphics = System.Drawing.Graphics.FromHdc(newHdc);
					this.GaugeCore.Render( graphics, this.Size, this.SceneGraph );
				}
				catch (AccessViolationException)
				{

				}
				catch ( InvalidOperationException)
				{
	
				}
				finally
				{
					if (newHdc != IntPtr.Zero)
					{
						e.Graphics.ReleaseHdc(newHdc);
					}
					if (graphics != null)
					{
						graphics.Dispose();
					}
				}
			}
		}
		#endregion // OnPaint
 	
		#region SmoothingMode
		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Gets or sets the SmoothingMode property which specifies the smoothing mode for the gauge.
		// </summary>
		// <value>
		// <para>
		//	This property can be set to one of the following SmoothingMode enumeration values:
		//	<list type="table">
		//	<listheader>
		//	<term>SmoothingMode Setting</term>
		//	<description>Description</description>
		//	</listheader>
		//	<item>
		//	<term>AntiAlias</term>
		//	<description>Specifies an antialiased rendering.</description>
		//	</item>
		//	<item>
		//	<term>Default</term>
		//	<description>Specifies the default mode.</description>
		//	</item>
		//	<item>
		//	<term>HighQuality</term>
		//	<description>Specifies a high quality, low speed rendering.</description>
		//	</item>
		//	<item>
		//	<term>HighSpeed</term>
		//	<description>Specifies a high speed, low quality rendering.</description>
		//	</item>
		//	<item>
		//	<term>Invalid</term>
		//	<description>Specifies an invalid mode.</description>
		//	</item>
		//	<item>
		//	<term>None</term>
		//	<description>Specifies no antialiasing.</description>
		//	</item>
		//	</list>
		// </para>
		// <para>
		//	It defaults to a SmoothingMode of Default.
		// </para>
		// </value>
		[DefaultValue(SmoothingMode.Default),LocalizedDescription("SR_UltraGauge_SmoothingMode")]
		public virtual SmoothingMode SmoothingMode
		{
			get { return this._SmoothingMode; }
			set
			{
				if (value == SmoothingMode.Invalid) throw new ArgumentOutOfRangeException();
				this._SmoothingMode = value;
				this.Invalidate();
			}
		}
		#endregion SmoothingMode

		#region TextRenderingHint
		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Gets or sets the TextRenderingHint property which specifies the rendering mode for the gauge. It defaults to a value of SystemDefault.
		// </summary>
		// <value>
		// <para>
		//	This property can be set to one of the following TextRenderingHint enumeration values:
		//	<list type="table">
		//	<listheader>
		//	<term>TextRenderingHint Setting</term>
		//	<description>Description</description>
		//	</listheader>
		//	<item>
		//	<term>AntiAlias</term>
		//	<description>Glyph displays with antialiased edges..</description>
		//	</item>
		//	<item>
		//	<term>AntiAliasGridFit</term>
		//	<description>Glyph displays with antialiasing and hinting.</description>
		//	</item>
		//	<item>
		//	<term>ClearTypeGridFit</term>
		//	<description>Glyph displays in ClearType format with hinting.</description>
		//	</item>
		//	<item>
		//	<term>SingleBitPerPixel</term>
		//	<description>Glyph displays in monochrome with no antialiasing.</description>
		//	</item>
		//	<item>
		//	<term>SingleBitPerPixelGridFit</term>
		//	<description>Glyph displays in monochrome using hinting but no antialiasing.</description>
		//	</item>
		//	<item>
		//	<term>SystemDefault</term>
		//	<description>Glyph is drawn using the default system rendering mode.</description>
		//	</item>
		//	</list>
		// </para>
		// </value>
		[LocalizedDescription("SR_UltraGauge_TextRenderingHint"),DefaultValue(TextRenderingHint.SystemDefault)]
		public virtual TextRenderingHint TextRenderingHint
		{
			get { return this._TextRenderingHint; }
			set { this._TextRenderingHint = value; }
		}
		#endregion TextRenderingHint

		#region SavePreset()

		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Serializes the Private Inner Properties of the UltraGauge to an XML file.
		// </summary>
		// <param name="filePath">The output XML file's pathname. If the file already exists it will be overwritten.</param>
		// <param name="name">The preset's name.</param>
		// <param name="description">An optional text description of the preset.</param>
		// <param name="presetType">The type of the preset.</param>
		public virtual void SavePreset( string filePath, string name, string description, PresetType presetType )
		{
			Serializer.SavePreset( this, filePath, name, description, presetType );
		}


		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Serializes the Private Inner Properties of the UltraGauge to a Stream in XML format.
		// </summary>
		// <param name="writer">The output writer for writing the data to.</param>
		// <param name="name">The preset's name.</param>
		// <param name="description">An optional text description of the preset.</param>
		// <param name="presetType">The type of the preset.</param>
		public virtual void SavePreset( System.IO.TextWriter writer, string name, string description, PresetType presetType )
		{
			Serializer.SavePreset( this, writer, name, description, presetType );
		}


		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Serializes the Private Inner Properties of the UltraGauge to a Stream in XML format.
		// </summary>
		// <param name="stream">The output stream.</param>
		// <param name="name">The preset's name.</param>
		// <param name="description">An optional text description of the preset.</param>
		// <param name="presetType">The type of the preset.</param>
		public virtual void SavePreset( System.IO.Stream stream, string name, string description, PresetType presetType )
		{
			Serializer.SavePreset( this, stream, name, description, presetType );
		}
		#endregion // SavePreset()

		#region LoadPreset()
		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Loads the UltraGauge's property values frome an XML file.
		// </summary>
		// <param name="filePath">The XML file containing the property values.</param>
		// <param name="reset">Specifies whether the Inner Properties should be reset before loading them.</param>
		/// <remarks>
		///  <para class="note">
		///  <b>Note: </b>Properties will only be loaded if the values in the file are different from the current ones. Therefore, if 
		///  you List two controls with the same values, one of them will not fire the property changed events when the preset is loaded.
		///  </para>
		/// </remarks>
		public virtual void LoadPreset( string filePath, bool reset )
		{
			Serializer.LoadPreset( this, filePath, reset );
		}

		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Loads the Private Inner Properties from a Stream that contains XML. 
		// </summary>
		// <param name="stream">The stream containing XML.</param>
		// <param name="reset">Specifies whether the Inner Properties should be reset before loading them.</param>
		/// <remarks>
		///  <para class="note">
		///  <b>Note: </b>Properties will only be loaded if the values in the file are different from the current ones. Therefore, if 
		///  you List two controls with the same values, one of them will not fire the property changed events when the preset is loaded.
		///  </para>
		/// </remarks>
		public void LoadPreset( System.IO.Stream stream, bool reset )
		{
			Serializer.LoadPreset( this, stream, reset );
		}

		// .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  .  . 
		// <summary>
		// Loads the UltraGauge's property values from a reader that contains XML.
		// </summary>
		// <param name="reader">
		// The reader containing the property values.
		// </param>
		// <param name="reset">
		// Specifies whether the Inner Properties should be reset before loading them.
		// </param>
		/// <remarks>
		///  <para class="note">
		///  <b>Note: </b>Properties will only be loaded if the values in the file are different from the current ones. Therefore, if 
		///  you List two controls with the same values, one of them will not fire the property changed events when the preset is loaded.
		///  </para>
		/// </remarks>
		public void LoadPreset( System.IO.TextReader reader, bool reset )
		{
			Serializer.LoadPreset( this, reader, reset );
		}

		#endregion // LoadPreset()

		#region SaveTo

		/// <summary>
		/// Rendering the gauge control to a file
		/// </summary>
		/// <param name="filePath">File to rendering the gauge control to</param>
		/// <param name="imageType">Type of iamge</param>
		/// <param name="size">Size of the rendered gauge</param>
		// <remarks>
		// <para class="body"><b>Note:</b> The control will be rendered in a Bitmap with a pixel format of 32bpp</para>
		// </remarks>
		public virtual void SaveTo(string filePath, GaugeImageType imageType, Size size)
		{
			using (FileStream fs = File.Create(filePath))
			{
				this.SaveTo( fs, imageType, size );
				fs.Close();
			}
		}

		/// <summary>
		/// Rendering the gauge control to a <see cref="Stream"/>
		/// </summary>
		/// <param name="stream">Stream to rendering the gauge control to</param>
		/// <param name="imageType">Type of iamge</param>
		/// <param name="size">Size of the rendered gauge</param>
		// <remarks>
		// <para class="body"><b>Note:</b> The control will be rendered in a Bitmap with a pixel format of 32bpp</para>
		// </remarks>
		public virtual void SaveTo(Stream stream, GaugeImageType imageType, Size size)
		{
			using (Bitmap bmp = new Bitmap(size.Width, size.Height))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				if (!this.BackColor.IsEmpty && this.BackColor != Color.Transparent)
				{
					g.Clear(this.BackColor);
				}

				this.GaugeCore.Render(g, size, new PrimitiveCollection(this));
				bmp.Save(stream, Platform.GetImageFormat(imageType));
			}
		}

		#endregion // SaveTo

		private UltraGaugeCore GaugeCore
		{
			get { return this._GaugeCore; }
		}

        #region ISupportPresetSerialization Members

        XmlDocument ISupportPresetSerialization.FilterDocument
        {
            get
            {
				if ( this._FilterDocument != null )
					return _FilterDocument;

				using ( Stream s = typeof( UltraGauge ).Assembly.GetManifestResourceStream( "Infragistics.Win.UltraWinGauge.UltraGaugePresetMask.xml" ) )
				{
					if ( null == s )
					{
						return null;
					}

                    XmlTextReader reader = new XmlTextReader(s);
                    this._FilterDocument = new XmlDocument();
					this._FilterDocument.Load( reader );
					reader.Close();
					
					s.Close();
				}
				return _FilterDocument;
			}		
		}
        #endregion

		#region Version

		/// <summary>
		/// Gets a value indicating the version of building the Infragistics components
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public virtual string Version
		{
			get { return _Version; }
		}

		#endregion //Version

		#region SceneGraph

		private PrimitiveCollection SceneGraph
		{
			get { return this._SceneGraph; }
		}

		#endregion SceneGraph

        #region OnMouseMove

        protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			Point point = new Point(e.X, e.Y);

			ProcessState(point, MouseEvent.MouseMove, e);

			if (this.DraggingPrimitive != null)
			{
				RadialGaugeNeedle needle = this.DraggingPrimitive.Element as RadialGaugeNeedle;

				if (needle != null)
				{
					if (needle.Scale != null)
					{
						object val = needle.Scale.MapInverse(point);

						if (val != null)
						{
							needle.Value = val;
						}
					}
				}
			}

		}

		#endregion // OnMouseMove

		#region OnMouseDown
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown (e);

			ProcessState(new Point(e.X, e.Y), MouseEvent.MouseDown, e);
		}
		#endregion // OnMouseDown

		#region OnMouseUp
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp (e);
			ProcessState(new Point(e.X, e.Y), MouseEvent.MouseUp, e);
			this.DraggingPrimitive = null;
		}
		#endregion // OnMouseUp

		#region OnMouseClick
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick (e);
			ProcessState(new Point(e.X, e.Y), MouseEvent.Click, e);
		}
		#endregion // OnMouseClick

		#region OnMouseDoubleClick
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick (e);
            ProcessState(new Point(e.X, e.Y), MouseEvent.DoubleClick, e);
		}
		#endregion // OnMouseDoubleClick

		#region ProcessState
		private void ProcessState( Point point, MouseEvent mouseEvent, MouseEventArgs mouseEventArgs )
		{
			// Iterate over the primitives in the scene graph. Because later primitives obscure earlier ones, we iterate in reverse order.
			PrimitiveCollection reversed = PrimitiveCollection.Reverse( this.SceneGraph );
			foreach ( Primitive primitive in reversed )
			{
				// Instantiate our event args once. It's better to create one instance than to create it four times.
				GaugePrimitiveMouseEventArgs e = new GaugePrimitiveMouseEventArgs( primitive, mouseEventArgs );

				// Determine if this point is over this primitive.
				bool overPrimitive = primitive.HitTest( point );

				switch ( mouseEvent )
				{
					case(MouseEvent.MouseMove):
						if ( overPrimitive ) // Point is inside the primitive
						{
							if ( primitive.IsMouseOver == false )
							{
								primitive.SetMouseOver( true );

								this.OnPrimitiveMouseEnter( e );
							}

							this.OnPrimitiveMouseMove( e );
						}
						else // Point is outside the primitive, so the mouse is not over it
						{
							if ( primitive.IsMouseOver == true )
							{
								primitive.SetMouseOver( false );

								this.OnPrimitiveMouseLeave( e );
							}
						}
						break;

					case(MouseEvent.MouseDown):
						if ( overPrimitive && primitive.IsMouseDown == false ) // Point is inside the primitive and the mouse was not down over this primitive.
						{
							primitive.SetMouseDown( true );

							this.OnPrimitiveMouseDown( e );
						}
						break;

					case(MouseEvent.MouseUp):
						primitive.SetMouseDown( false );
						if ( overPrimitive ) // Point is inside the primitive
						{
							this.OnPrimitiveMouseUp( e );
						}
						break;

					case(MouseEvent.Click):
						primitive.SetMouseDown( false );
						if ( overPrimitive ) // Point is inside the primitive
						{
							this.OnPrimitiveClick( e );
						}
						break;

					case(MouseEvent.DoubleClick):
						primitive.SetMouseDown( false );
						if ( overPrimitive ) // Point is inside the primitive
						{
							this.OnPrimitiveDoubleClick( e );
						}
						break;
				}
			}
		}
		#endregion // ProcessState

		#region Event Accessors

		#region PrimitiveMouseMove

		/// <summary>
		/// Event triggered when the mouse moves over any <see cref="Primitive"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveMouseMove")]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseMove
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVEMOUSEMOVE, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEMOVE, value ); }
		}
		#endregion // PrimitiveMouseMove

		#region PrimitiveMouseEnter

		/// <summary>
		/// Event triggered when the mouse enters any <see cref="Primitive"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveMouseEnter")]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseEnter
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVEMOUSEENTER, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEENTER, value ); }
		}
		#endregion // PrimitiveMouseEnter

		#region PrimitiveMouseLeave

		/// <summary>
		/// Event triggered when the mouse leaves any <see cref="Primitive"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveMouseLeave")]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseLeave
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVEMOUSELEAVE, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSELEAVE, value ); }
		}
		#endregion // PrimitiveMouseLeave

		#region PrimitiveMouseDown

		/// <summary>
		/// Event triggered when the mouse button is pressed over any <see cref="Primitive"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveMouseDown")]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseDown
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVEMOUSEDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEDOWN, value ); }
		} 
		#endregion // PrimitiveMouseDown

        #region PrimitiveMouseUp

		/// <summary>
		/// Event triggered when the mouse button is released over any <see cref="Primitive"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveMouseUp")]
		public event GaugePrimitiveMouseEventHandler PrimitiveMouseUp
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVEMOUSEUP, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVEMOUSEUP, value ); }
		}
		#endregion // PrimitiveMouseUp

		#region PrimitiveClick

		/// <summary>
		/// Event triggered when any <see cref="Primitive"/> is clicked using the mouse.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveClick")]
		public event GaugePrimitiveMouseEventHandler PrimitiveClick
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVECLICK, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVECLICK, value ); }
		}
		#endregion // PrimitiveClick

		#region PrimitiveDoubleClick

		/// <summary>
		/// Event triggered when any <see cref="Primitive"/> is double clicked using the mouse.
		/// </summary>
		[LocalizedDescription("SR_UltraGaugePrimitiveDoubleClick")]
		public event GaugePrimitiveMouseEventHandler PrimitiveDoubleClick
		{
			add    { this.Events.AddHandler   ( EVENT_PRIMITIVEDOUBLECLICK, value ); }
			remove { this.Events.RemoveHandler( EVENT_PRIMITIVEDOUBLECLICK, value ); }
		}
		#endregion // PrimitiveDoubleClick

		#endregion // Event Accessors

		#region Event Triggers

		#region OnPrimitiveMouseMove
		/// <summary>
		/// Invoked when the mouse moves over any <see cref="Primitive"/>.
		/// </summary>
		protected virtual void OnPrimitiveMouseMove( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVEMOUSEMOVE];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion // OnPrimitiveMouseMove

		#region OnPrimitiveMouseEnter
		/// <summary>
		/// Invoked when the mouse enters any <see cref="Primitive"/>.
		/// </summary>
		protected virtual void OnPrimitiveMouseEnter( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVEMOUSEENTER];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion // OnPrimitiveMouseEnter

		#region OnPrimitiveMouseLeave
		/// <summary>
		/// Invoked when the mouse leaves any <see cref="Primitive"/>.
		/// </summary>
		protected virtual void OnPrimitiveMouseLeave( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVEMOUSELEAVE];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion // OnPrimitiveMouseLeave

		#region OnPrimitiveMouseDown
		/// <summary>
		/// Invoked when the mouse button is pressed over any <see cref="Primitive"/>.
		/// </summary>
		protected virtual void OnPrimitiveMouseDown( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVEMOUSEDOWN];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );

			RadialGaugeNeedle needle = e.Primitive.Element as RadialGaugeNeedle;
			if ( needle != null )
			{
				if ( needle.AllowDrag == true && this.DraggingPrimitive == null )
				{
					this.DraggingPrimitive = e.Primitive;
				}
			}
		}

		private Primitive DraggingPrimitive
		{
			get{ return this._DraggingPrimitive; }
			set{ this._DraggingPrimitive = value; }
		}

		#endregion // OnPrimitiveMouseDown

		#region OnPrimitiveMouseUp
		/// <summary>
		/// Invoked when the mouse button is released over any <see cref="Primitive"/>.
		/// </summary>
		protected virtual void OnPrimitiveMouseUp( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVEMOUSEUP];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion // OnPrimitiveMouseUp

		#region OnPrimitiveClick
		/// <summary>
		/// Invoked when any <see cref="Primitive"/> is clicked using the mouse.
		/// </summary>
		protected virtual void OnPrimitiveClick( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVECLICK];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion // OnPrimitiveClick

		#region OnPrimitiveDoubleClick
		/// <summary>
		/// Invoked when any <see cref="Primitive"/> is double clicked using the mouse.
		/// </summary>
		protected virtual void OnPrimitiveDoubleClick( GaugePrimitiveMouseEventArgs e )
		{
			GaugePrimitiveMouseEventHandler eventDelegate = ( GaugePrimitiveMouseEventHandler ) this.Events[EVENT_PRIMITIVEDOUBLECLICK];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion // OnPrimitiveDoubleClick
		#endregion // Event Triggers

        #region RenderLabel

		#region Event Accessors

		/// <summary>
		/// Event that can trigger user code prior to rendering a <see cref="Primitive"/>. This can be used for example to handle requests to have custom textual content rendered within labels.
		/// </summary>
		[LocalizedDescription("SR_UltraGauge_RenderLabel")]
		public event RenderLabelEventHandler RenderLabel
		{
			add    { this.Events.AddHandler   ( EVENT_RENDERLABEL, value ); }
			remove { this.Events.RemoveHandler( EVENT_RENDERLABEL, value ); }
		}

		#endregion // Event Accessors

		#region Event Triggers

        #region IGaugeComponent Members

        void IGaugeComponent.OnRenderLabel(RenderLabelEventArgs e)
        {
            this.OnRenderLabel( e );
        }

        #endregion

		/// <summary>
		/// Invoked prior to rendering a <see cref="Primitive"/>. This can be used for example to handle requests to have custom textual content rendered within labels
		/// </summary>
		/// <param name="e">A <see cref="RenderLabelEventArgs"/> that contains the event data.</param>
		protected virtual void OnRenderLabel( RenderLabelEventArgs e )
		{
			RenderLabelEventHandler eventDelegate = ( RenderLabelEventHandler ) this.Events[EVENT_RENDERLABEL];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		#endregion // Event Triggers

        #endregion // RenderLabel

		#region Hide non-intended properties

		/// <summary>
		/// Returns/Sets the text associated with the control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override string Text
		{
			get{ return base.Text; }
			set{ base.Text = value; }
		}

		/// <summary>
		/// Gets or sets the font of the text displayed by the control.
		/// </summary>
		/// <value>
		///	<para>The Font to apply to the text displayed by the control. The default is the value of the DefaultFont property.</para>
		/// </value>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether text displayed by the control is displayed from right to left.
		/// </summary>
		/// <value>
		///	<para>One of the <see cref="RightToLeft"/> values. The default is <see cref="RightToLeft.No"/>.</para>
		/// </value>
		[ Browsable(false),EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }

			set
			{

				base.RightToLeft = value;
			}
		}

		#endregion // Hide non-intended properties

        #region IUltraLicensedComponent Members

		UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this._License; }
		}

		#endregion

		#region UltraLicenseTargetEmbedOrMargin Members

		bool IGaugeComponent.DesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // UltraLicenseTargetEmbedOrMargin Members

		#region Dispose
		/// <summary>
		/// Releases all unmanaged resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);

			if( this._License != null )
			{
				this._License.Dispose();
				this._License = null;
			}
		}
		#endregion // Dispose


		#region DesignInteraction

		/// <summary>
		/// Gets or sets the object that handles design-time interaction with the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)         ,
		 PersistenceMode( PersistenceMode.InnerProperty ),
		 Browsable(false)
		]
		public virtual DesignInteraction DesignInteraction
		{
			get { return this._DesignInteraction; }
			set { this._DesignInteraction = value; }
		}

		/// <summary>
		/// Method that indicates whether the value of the specified
		/// property has changed and if so it should be serialized according to the changes
		/// made at design time. This method is called by the PropertyGrid
		/// to determine whether to persist the property in code gen.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeDesignInteraction()
		{
			return false;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetDesignInteraction()
		{
			this.DesignInteraction.Reset();
		}

		#endregion //DesignInteraction

		#region Range event
		
		/// <summary>
		/// Invokes the 'RangeEnter' event.
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected internal virtual void OnRangeEnter( RangeEventArgs e )
		{
			RangeEventHandler eventDelegate = (RangeEventHandler)this.Events[EVENT_RANGEENTER];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Invokes the 'RangeLeave' event.
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected internal virtual void OnRangeLeave( RangeEventArgs e )
		{
			RangeEventHandler eventDelegate = (RangeEventHandler)this.Events[EVENT_RANGELEAVE];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Event triggered when mouse enters a <see cref="LinearGaugeRange"/> or <see cref="LinearGaugeRange"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGauge_RangeEnter")]
		public event RangeEventHandler RangeEnter
		{
			add    { this.Events.AddHandler   ( EVENT_RANGEENTER, value ); }
			remove { this.Events.RemoveHandler( EVENT_RANGEENTER, value ); }
		}

		/// <summary>
		/// Event triggered when mouse leaves a <see cref="LinearGaugeRange"/> or <see cref="LinearGaugeRange"/>.
		/// </summary>
		[LocalizedDescription("SR_UltraGauge_RangeLeave")]
		public event RangeEventHandler RangeLeave
		{
			add    { this.Events.AddHandler   ( EVENT_RANGELEAVE, value ); }
			remove { this.Events.RemoveHandler( EVENT_RANGELEAVE, value ); }
		}

		#endregion //Range event

		#region MarkerValueChanged

		void IGaugeComponent.OnMarkerValueChanged(MarkerEventArgs e)
		{
			this.OnMarkerValueChanged( e );
		}

		/// <summary>
		/// Event triggered when a <see cref="LinearGaugeMarker"/> or a <see cref="RadialGaugeMarker"/>'s 
		/// Value property is changed at runtime.
		/// </summary>
		public event MarkerEventHandler MarkerValueChanged
		{
			add    { this.Events.AddHandler   ( EVENT_MARKERVALUECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_MARKERVALUECHANGED, value ); }
		}

		/// <summary>
		/// Invokes the 'MarkerValueChanged' event.
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected internal virtual void OnMarkerValueChanged(MarkerEventArgs  e)
		{
			MarkerEventHandler eventDelegate = (MarkerEventHandler)this.Events[EVENT_MARKERVALUECHANGED];

			// If there are event listeners
			if ( eventDelegate != null )
				eventDelegate( this, e );
		}

		#endregion //MarkerValueChanged

		#region GetExclusivePointForMarker

		/// <summary>
		/// Gets a point that is exclusively reserved for the specified marker.
		/// </summary>
		/// <param name="marker">Marker.</param>
		/// <returns>Point that is exclusively reserved for the marker or Point.Empty if no such point could be found.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual System.Drawing.Point GetExclusivePointForMarker( RadialGaugeMarker marker )
		{
			List<Primitive> exclusivePrimitives = new List<Primitive>( );

			Primitive markerPrimitive = this.GetPrimitiveForElement( marker );

			int markerPrimitiveIndex = this.SceneGraph.IndexOf( markerPrimitive );

			// Loop through all of the markers and add primitives of the ones drawn after the
			// specified marker to the exclusivePrimitives array.
			for ( int i = 0; i < this.Gauges.Count; i++ )
			{
				RadialGauge gauge = this.Gauges[i] as RadialGauge;
				if ( null == gauge )
					continue;

				for ( int j = 0; j < gauge.Scales.Count; j++ )
				{
					for ( int k = 0; k < gauge.Scales[j].Markers.Count; k++ )
					{
						if ( marker == gauge.Scales[j].Markers[k] )
							continue;

						Primitive primitive = this.GetPrimitiveForElement( gauge.Scales[j].Markers[k] );

						if ( this.SceneGraph.IndexOf( primitive ) > markerPrimitiveIndex )
							exclusivePrimitives.Add( primitive );
					}
				}
			}

			using ( GraphicsPath path = new GraphicsPath( ) )
			{
				Polygon polygon = markerPrimitive as Polygon;
				if ( null != polygon )
					path.AddPolygon( polygon.Points );

				RectangleF bounds = path.GetBounds( );
				if ( bounds.Width <= 0 || bounds.Height <= 0 )
					return Point.Empty;

				using ( System.Drawing.Region region = new Region( path ) )
				{
					for ( int i = 0; i < exclusivePrimitives.Count; i++ )
					{
						Primitive primitive = exclusivePrimitives[i];
						using ( GraphicsPath p = new GraphicsPath( ) )
						{
							polygon = primitive as Polygon;
							if ( null != polygon )
								p.AddPolygon( polygon.Points );

							region.Exclude( p );
						}
					}

					using ( Graphics g = Graphics.FromHwnd( this.Handle ) )
					{
						Rectangle regionBounds = Rectangle.Truncate( region.GetBounds( g ) );

						// Loop through all of the points inside the rectangle region's bounds and
						// check to see if the point is inside the complement of the exclusive
						// region.
						for ( int i = regionBounds.Left; i < regionBounds.Right; i++ )
						{
							for ( int j = regionBounds.Top; j < regionBounds.Bottom; j++ )
							{
								if ( region.IsVisible( i, j, g ) )
									return new Point( i, j );
							}
						}
					}
				}
			}

			return Point.Empty;
		}

		private Primitive GetPrimitiveForElement( GaugeAppearanceObject element )
		{
			for ( int i = 0; i < this.SceneGraph.Count; i++ )
			{
				if ( this.SceneGraph[i].Element == element )
				{
					return this.SceneGraph[i];
				}
			}
			return null;
		}

		#endregion //GetExclusivePointForMarker

		#region MouseEvent

		private enum MouseEvent
		{
			MouseDown = 0,
			MouseUp = 1,
			MouseMove = 2,
			Click = 3,
			DoubleClick = 4,
		}

		#endregion // MouseEvent
	}
	#endregion
}
