using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.Printing
{

	/// <summary>
	/// Object representing a section of the page
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PageSection : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Variables

		private Border3DSide borderSides = Border3DSide.All;
		private Infragistics.Win.UIElementBorderStyle borderStyle;
		private Infragistics.Win.AppearanceHolder appearanceHolder;
		private Margins padding;
		private Margins margins;

		private UltraPrintDocument document;
		#endregion Private Variables
		#region Constructor
		/// <summary>
		/// Constructor for the PageSection object
		/// </summary>
		/// <param name="document">Reference back to parent UltraPrintDocument</param>
		public PageSection( UltraPrintDocument document )
		{
			if ( document == null )
			{
				throw new ArgumentNullException( "document" );
			}

			this.document = document;
		}
		#endregion Constructor
		#region Serialization Support


		/// <summary>
		/// Constructor used when deserializing pagesection
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected PageSection( SerializationInfo info, StreamingContext context )
		{
			SerializationEntry serEntry;
			SerializationInfoEnumerator sie = info.GetEnumerator();

			while ( sie.MoveNext() )
			{
				serEntry = sie.Current;
				switch ( serEntry.Name )
				{
					case "Margins":
						margins = (Margins)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( Margins ), null );
						break;
					case "Padding":
						padding = (Margins)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( Margins ), null );
						break;
					case "BorderSides":
						borderSides = (Border3DSide)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof(Border3DSide), borderSides );
						break;
					case "BorderStyle":
						borderStyle = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof(Infragistics.Win.UIElementBorderStyle), borderStyle );
						break;
					case "Tag":
						this.DeserializeTag( serEntry );
						break;

					case "Appearance":
						appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( AppearanceHolder ), null );

						break;
				}
			}
		}

		#endregion Serialization Support
		#region Appearance
		/// <summary>
		/// A reference to an appearance that can be used to
		/// control the formatting of the page section area
		/// </summary>
		[LocalizedDescription("LD_PageSection_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public AppearanceBase Appearance
		{
			get
			{
				if( this.appearanceHolder == null )
					this.CreateAppearanceHolder(ref this.appearanceHolder);
				return this.appearanceHolder.Appearance;
			}
			set
			{
				this.SetAppearanceHolder( ref this.appearanceHolder, value );
				
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns whether this PageSection has an Appearance object ( read-only ).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				if (this.appearanceHolder != null)
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if the Appearance property should be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			if (this.appearanceHolder != null)
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the Appearance property.
		/// </summary>
		public void ResetAppearance() 
		{	
			if ( this.HasAppearance )
			{
				appearanceHolder.Reset();	
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance );
			}
		}
		#endregion Appearance

		/// <summary>
		/// Style of border that should be drawn around the border
		/// </summary>
		/// <remarks>See UIElementBorderStyle enumeration<seealso cref="Infragistics.Win.UIElementBorderStyle"/></remarks>
		[LocalizedDescription("LD_PageSection_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.UIElementBorderStyle.Default)]
		public Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value == this.borderStyle )
					return;

				// Changing the border resizes the page section area, which requires
				// a recalculation of the pages.
				if ( Document != null )
					Document.VerifyPageSectionSizeChangeSupported();

				this.borderStyle = value;

				this.NotifyPropChange( UltraPrintDocumentPropertyIds.BorderStyle );
			}
		}

		
		/// <summary>
		/// 3D border widths of the border.
		/// </summary>
		/// <remarks>
		/// <seealso cref="System.Windows.Forms.Border3DSide"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Border3DSide.All)]
		[LocalizedDescription("LD_PageSection_P_BorderSides")]
		public Border3DSide BorderSides
		{
			get	{ return this.borderSides; }

			set
			{
				if ( value == this.borderSides )
					return;

				// Changing the border resizes the page section area, which requires
				// a recalculation of the pages.
				if ( Document != null )
					Document.VerifyPageSectionSizeChangeSupported();

				this.borderSides = value;

				this.NotifyPropChange( UltraPrintDocumentPropertyIds.BorderSides );
			}
		}

		#region Padding
		/// <summary>
		/// Space between the inner perimeter of the border and the outer perimeter of the content area.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_PageSection_P_Padding")]
		public Margins Padding
		{
			get
			{
				if ( null == this.padding )
				{
					this.padding = new Margins(0,0,0,0,false);
					this.padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.padding;
			}
		}

		/// <summary>
		/// Indicates whether the padding object has been allocated.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasPadding
		{
			get{ return null != this.padding; }
		}

		/// <summary>
		/// Checks if Padding should be serialized. Called by property grid at design-time.
		/// </summary>
		/// <returns>True if the property should be serialized. False otherwise.</returns>
		protected bool ShouldSerializePadding()
		{
			if ( null != this.padding )
				return this.padding.ShouldSerialize();
			return false;
		}

		/// <summary>
		/// Resets the Padding property.
		/// </summary>
		public void ResetPadding()
		{
			if ( this.padding != null )
				this.padding.Reset();
		}
		#endregion

		/// <summary>
		/// Returns a reference to the UltraPrintDocument that was used to create this PageSection
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraPrintDocument Document
		{
			get { return this.document; }
		}

		#region Margins
		/// <summary>
		/// Space beyond edge of border to leave blank.
		/// </summary>
		/// <remarks>Use this property to adjust the area within the page section boundaries where header, footer and watermark text will be printed.</remarks>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_PageSection_P_Margins")]
		public Margins Margins
		{
			get
			{
				if ( null == this.margins )
				{
					this.margins = new Margins(0,0,0,0,false);
					this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.margins;
			}
		}

		/// <summary>
		/// Indicates whether the margins object has been allocated.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasMargins
		{
			get{ return null != this.margins; }
		}

		/// <summary>
		/// Checks if Margins should be serialized. Called by property grid at design-time.
		/// </summary>
		/// <returns>True if the property should be serialized. False otherwise.</returns>
		protected bool ShouldSerializeMargins()
		{
			if ( margins != null )
				return margins.ShouldSerialize();
			return false;

		}

		/// <summary>
		/// Resets the Margins property.
		/// </summary>
		public void ResetMargins()
		{
			if ( null != this.margins )
				this.margins.Reset();
		}
		#endregion Margins

		#region CreateAppearanceHolder

		/// <summary>
		/// Creates a new AppearanceHolder object.
		/// </summary>
		/// <param name="appearanceHolder">Appearance holder to create.</param>
		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (appearanceHolder == null) 
			{ 
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion CreateAppearanceHolder

		#region SetAppearanceHolder

		/// <summary>
		/// Sets the appearance of an AppearanceHolder.
		/// </summary>
		/// <param name="appearanceHolder">The AppearanceHolder.</param>
		/// <param name="value">The value of the new appearance the appearance holder is going to hold.</param>
		private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceBase value )
		{
			if ( ( null == appearanceHolder ) || ( !appearanceHolder.HasAppearance ) ||
				value != appearanceHolder.Appearance )
			{
				if ( null == appearanceHolder )
				{
					this.CreateAppearanceHolder( ref appearanceHolder );
				}

				appearanceHolder.Appearance = value;
			}
		}

		#endregion // SetAppearanceHolder

		/// <summary>
		/// Hook for anybody who wants to know when this sub object's props have changed.
		/// Derived classes should override this method to track changes occurring in the
		/// sub object and let their parent know of that change by calling NotifyPropChange
		/// method thus propagating it through its parent chain.
		/// </summary>
		/// <param name="propChangeInfo">PropChangeInfo contains information about 
		/// change including any sub object properties that might be affected by this change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{ 
			// whenever the appearance holder's root appearance gets modified, notify
			// the parent of the change
			//
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance, propChangeInfo);
			}
			else if ( propChangeInfo.Source == this.padding )
			{
				// Changing the padding resizes the page section area, which requires
				// a recalculation of the pages.
                if (Document != null)
				    Document.VerifyPageSectionSizeChangeSupported();

				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Padding, propChangeInfo);
			}
			else if ( propChangeInfo.Source == this.margins )
			{
				// Changing the margins resizes the page section area, which requires
				// a recalculation of the pages.
                if (Document != null)
                    Document.VerifyPageSectionSizeChangeSupported();

				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Margins, propChangeInfo);
			}
			else
				base.OnSubObjectPropChanged (propChangeInfo);
		}



		/// <summary>
		/// Prints the section in the given client rectangle.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="sectionRect"></param>
		/// <param name="clientRect"></param>
		public virtual void PrintSection( Graphics g, Rectangle sectionRect, Rectangle clientRect )
		{
			Infragistics.Win.AppearanceBase appearance = this.HasAppearance ? this.Appearance : null;

			if ( null != this.margins )
				sectionRect = this.margins.AdjustRect( sectionRect, false );

            PrintBackgroundHelper( appearance, g, sectionRect, clientRect );

		}



		/// <summary>
		/// Used to internally print the background based on the passed
		/// in appearance object. The specified workrect is modified
		/// to make room for the borders that were printed and is also
		/// returned.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="g"></param>
		/// <param name="workRect"></param>
		/// <param name="parentClientRect"></param>
		private Rectangle PrintBackgroundHelper( AppearanceBase appearance, Graphics g, Rectangle workRect, Rectangle parentClientRect )
		{
			// sanity check.
			//
			if ( this.Document == null )
				return workRect;

			AppearanceData appearanceData = ( appearance == null ) ? new AppearanceData() : appearance.Data;
			AlphaBlendMode alphaBlendMode = AlphaBlendMode.Disabled;

			// first draw the background color.
			//
			if ( appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{

				Rectangle backgroundRect;

				switch ( appearanceData.BackGradientAlignment )
				{
					case GradientAlignment.Form:
					case GradientAlignment.Container:
					case GradientAlignment.Client:

						// These background types require a client rect for the
						// area of the control
						backgroundRect = parentClientRect;
						break;

					default:

						backgroundRect = workRect;
						break;
				}

				// Form, container and client options are not used with the print document.
				//
				appearanceData.BackGradientAlignment = GradientAlignment.Element;

				DrawUtility.DrawBackColor( null, g, ref appearanceData, 
					backgroundRect, workRect, true, alphaBlendMode, this.Document.PrintColorStyle );
				
			}

			// now look for a border to be printed.
			//
			if ( this.BorderStyle != UIElementBorderStyle.None
				&& this.BorderStyle != UIElementBorderStyle.Default )
			{
				// ensure that Border colors are not Color.Empty by temporarily
				// using the system colors if none have been set.
				//
				if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearanceData.BorderColor = SystemColors.WindowFrame;
				}

				// ensure that at least the 3D border color is valid
				//
				if ( !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
				{
					appearanceData.BorderColor3DBase = SystemColors.Control;
				}

				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyle, this.BorderSides, null );

				

				DrawUtility.DrawBorders( g, this.BorderStyle, this.BorderSides, 
					ref appearanceData, alphaBlendMode, workRect, 
					workRect, this.document.PrintColorStyle );

				// adjust the rectangle for our last border
				// 
				workRect.X += borderWidths.Left;
				workRect.Width -= ( borderWidths.Left + borderWidths.Right );
				workRect.Y += borderWidths.Top;
				workRect.Height -= ( borderWidths.Top + borderWidths.Bottom );

			}

			// Print the Image background if specified
			//
			if ( appearanceData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				Rectangle origin;

				switch ( appearanceData.ImageBackgroundOrigin )
				{
					case ImageBackgroundOrigin.Form:
					case ImageBackgroundOrigin.Container:
					case ImageBackgroundOrigin.Client:

						// These origins require the client rect of the control
						//
						origin = parentClientRect;
						break;

					default:

						origin = workRect;
						break;
				}

				// Form, container and client options are not used with the print document.
				//
				appearanceData.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;
				
				DrawUtility.DrawImageBackground( g, ref appearanceData, alphaBlendMode, workRect, 
					null, origin, (ImageAttributes)null, this.Document.PrintColorStyle, true );
			}


			return workRect;
		}



		/// <summary>
		/// Returns true if this pagesection should be serialized.  Override to add more properties to the criteria.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			if ( Border3DSide.All != this.borderSides || this.borderStyle != Infragistics.Win.UIElementBorderStyle.Default || 
				ShouldSerializeAppearance() ||
				this.ShouldSerializePadding() ||
				this.ShouldSerializeMargins() )
			{
				return true;
			}

			if ( this.ShouldSerializeTag() )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the properties of the page section to their default values.
		/// </summary>
		public virtual void Reset()
		{
			BorderSides = Border3DSide.All;
			this.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
			this.ResetAppearance( );
			this.ResetPadding();
			this.ResetMargins();
			this.ResetTag();
		}

		/// <summary>
		/// Returns a human readable string describing this object.
		/// </summary>
		public override string ToString()
		{
			return "Page Section";
		}

		
		/// <summary>
		/// Retrieves the current client rectangle 
		/// </summary>
		/// <param name="sectionRect"></param>
		/// <param name="area"></param>
		/// <returns></returns>
		internal Rectangle GetSectionArea( Rectangle sectionRect, PageSectionArea area )
		{
			if ( area == PageSectionArea.Total )
				return sectionRect;

			if ( this.margins != null )
				sectionRect = this.margins.AdjustRect( sectionRect, false );
			
			if ( area == PageSectionArea.WithinMargins )
				return sectionRect;

			if ( this.borderStyle != UIElementBorderStyle.None &&
				this.borderStyle != UIElementBorderStyle.Default &&
				this.borderSides != 0 )
			{
				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyle, this.BorderSides, null );
			
				sectionRect.X += borderWidths.Left;
				sectionRect.Width -= ( borderWidths.Left + borderWidths.Right );
				sectionRect.Y += borderWidths.Top;
				sectionRect.Height -= ( borderWidths.Top + borderWidths.Bottom );
			}

			if ( area == PageSectionArea.WithinBorders )
				return sectionRect;

			if ( this.padding != null )
				sectionRect = this.padding.AdjustRect( sectionRect, false );

			return sectionRect;
		}



		/// <summary>
		/// Resolves current appearance state.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

            if (this.Document != null && this.Document.HasAppearance)
                this.Document.Appearance.MergeData(ref appearance, ref requestedProps);
		}



		#region ISerializable Members

		/// <summary>
		/// Serializes the specified instance of the PageSection class.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Allow the overrides to serialize additional data.
		}

		/// <summary>
		/// Called by event handlers set by overrides after this class is done with deserialization
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		/// <summary>
		/// Initializes the page section with the settings of another page section
		/// </summary>
		/// <param name="source">Source page section to copy the settings from</param>
		public virtual void InitializeFrom( PageSection source )
		{
			// start with a reset
			this.Reset();

			// if the other one's null just leave this one at its default values
			if ( source == null )
				return;

			// we might be copying just 1 of them so make sure we allocate the other
			if ( this.HasAppearance || source.HasAppearance )
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// initialize from the source holder if it's been allocated - otherwise reset
				if ( source.HasAppearance )
					this.appearanceHolder.InitializeFrom( source.appearanceHolder );
				else
					this.appearanceHolder.Reset( );
			}

			
			if ( this.HasPadding || source.HasPadding )
			{
				// get rid of anything we might already have
				this.Padding.Reset( );

				// we need to copy everything or leave it like our default if it's not allocated
				if ( source.HasPadding )
				{
					this.Padding.Left   = source.Padding.Left;
					this.Padding.Top    = source.Padding.Top;
					this.Padding.Right  = source.Padding.Right;
					this.Padding.Bottom = source.Padding.Bottom;
					this.Padding.Tag	= source.Padding.Tag;
				}
			}

			if ( this.HasMargins || source.HasMargins )
			{
				// get rid of anything we might already have
				this.Margins.Reset( );

				// we need to copy everything or leave it like our default
				// if it haven't been allocated
				if ( source.HasMargins )
				{
                    this.Margins.Left = source.Margins.Left;
					this.Margins.Top = source.Margins.Top;
					this.Margins.Right = source.Margins.Right;
					this.Margins.Bottom = source.Margins.Bottom;
					this.Margins.Tag = source.Margins.Tag;
				}
			}

			// copy simple values over
			this.borderSides	= source.borderSides;
			this.borderStyle	= source.borderStyle;
			this.tagValue		= source.tagValue;
		}

		/// <summary>
		/// Called when an object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose( );
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeMargins() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Margins", this.Margins );

			if ( this.ShouldSerializePadding() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Padding", this.Padding );

			if ( this.BorderSides != Border3DSide.All )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "BorderSides", this.BorderSides );

			if ( this.BorderStyle != Infragistics.Win.UIElementBorderStyle.Default )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "BorderStyle", this.BorderStyle );

			if ( this.ShouldSerializeAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );

			this.GetObjectData( info, context );
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( margins != null )
				margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			if ( padding != null )
				padding.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.OnDeserialization( sender );
		}

		#endregion
	}
}
