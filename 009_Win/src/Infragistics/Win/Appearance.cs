using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Data;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
    /// <summary>
    /// An object that encapsulates all of the formatting properties for display an object. 
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>Appearance</b> object acts as a container for appearance-related attributes like color, 
    /// font, image and styles that can be applied to a variety of UI-related interface elements.</p>
    /// </remarks>
    [System.ComponentModel.TypeConverter(typeof(Appearance.AppearanceTypeConverter))]
    [System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.Design.SubObjectCodeDomSerializer`1[Infragistics.Win.Appearance], Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Serializable()]
    public class Appearance : AppearanceBase, ISerializable, IDeserializationCallback
    {
		#region Private Members

		/// <summary>
		/// The appearance data that holds the property values of this appearance.
		/// </summary>
		protected AppearanceData dataValue;
		private bool fontPropChangeHooked;
		private FontData hookedFontData;
		private StyleResource resource;

        #endregion //Private Members

        #region PropChangeBase implementation

		/// <summary>
		/// Returns the instance of the AppearanceData.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override AppearanceData Data { get { return this.dataValue.Clone();} }
        #endregion PropChangeBase implementation

        #region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public Appearance()
		{
			this.dataValue.Owner = this;
		}

        /// <summary>
        /// Constructs a default Appearance from a reference to an <see cref="AppearanceData"/> struct.
        /// </summary>
        /// <param name="sourceData">The AppearanceData from which to create an Appearance.</param>
        public Appearance(ref AppearanceData sourceData)
        {
            // We need to clone the appearance data because we don't want this appearance to share 
            // the same instance of a FontData instance as the source data.
            // 
            this.dataValue = sourceData.Clone();

            this.dataValue.Owner = this;
        }

        /// <summary>
        /// Initializes a new instance of an Appearance with the specified key
        /// </summary>
        /// <param name="key">The unique key used to identify the appearance within a collection</param>
        public Appearance( string key ) : base(key)
        {
			// mark that this is the owner of the memory for datavalue and provide
			// a reference to itself
			this.dataValue.Owner = this;
        }

		/// <summary>
		/// Initializes a new instance of an Appearance with the specified key and id
		/// </summary>
		/// <param name="key">The unique key used to identify the appearance within a collection</param>
		/// <param name="id">The id used to identify the appearance within a collection</param>
		public Appearance(string key, int id) : base(key, id)
		{
			// mark that this is the owner of the memory for datavalue and provide
			// a reference to itself
			this.dataValue.Owner = this;
		}

		/// <summary>
		/// Initializes a new instance of another Appearance object.
		/// </summary>
		/// <param name="id">The id used to identify the appearance within a collection.</param>
		public Appearance( int id ) : base( id )
		{
			// mark that this is the owner of the memory for datavalue and provide
			// a reference to itself
			this.dataValue.Owner = this;
		}

        #endregion Constructors

        #region Clone

        /// <summary>
        /// Returns whether or not this appearance should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool ShouldSerialize()
        {
            if (this.dataValue.NonDefaultSettings != AppearancePropFlags.None || this.ShouldSerializeFontData() 
				|| (this.resource != null && this.resource.ShouldSerialize()))
                return true;

            return base.ShouldSerializeTag( );
        }

		/// <summary>
		/// Invoked when a sub-object notifies its owner of a property change.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Ignore prop change if source isn't FontData
			if ( this.dataValue.HasFontDataBeenCreated &&
				 propChange.Source == this.dataValue.FontData )
			{
				this.NotifyPropChange( AppearancePropIds.FontData, propChange );
			}
		}

		/// <summary>
		/// Called (by the AppearanceData) once the FontData of the appearance exists: hooks its property
		/// changes so that they are passed on as changes of the FontData of the appearance.
		/// </summary>
		internal void OnFontDataCreated( )
		{
			FontData fontData = this.dataValue.FontData;

			if ( fontData == this.hookedFontData )
				return;

			if ( null != this.hookedFontData )
				this.hookedFontData.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.hookedFontData = fontData;

			if ( null != fontData )
				fontData.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

        /// <summary>
        /// Clones this instance
        /// </summary>
        public override object Clone()
        {
            return this.Clone(false);
        }

		internal Appearance Clone( bool copyId )
		{
			Appearance t = new Appearance();

			t.dataValue = this.dataValue.Clone();
												   
			if ( null != this.resource )
				t.resource = this.resource.Clone();

			if ( this.dataValue.HasFontData )
				t.Initialize( t, this.FontData.Clone() );
			else
				t.Initialize( t, null );

			t.Key = Key;

			// Copy over the Tag as well.
			// 
			t.tagValue = this.Tag;

			if ( copyId )
				t.internalIDValue = this.internalIDValue;

			return t;            
		}

		private void Initialize( Appearance owner, FontData fontData )
		{		
			this.dataValue.InternalSetOwner( owner );			
			this.dataValue.InitializeFontData( fontData );
		}
		
        #endregion Clone

        #region Serialization
        
		#region Deserialization Constructor

		/// <summary>
        /// Initializes a new instance of the <see cref="Appearance"/> class with serialized data
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data</param>
        /// <param name="context">The StreamingContext that contains the source and destination of the serialized stream</param>
        protected Appearance( SerializationInfo info, StreamingContext context )
        {
			this.dataValue.Owner = this;

			foreach (SerializationEntry entry in info)
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "AlphaLevel":
						this.AlphaLevel = (short)Utils.DeserializeProperty(entry, typeof(short), this.AlphaLevel);
						break;
					case "BackColor":
						this.BackColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BackColor);
						break;
					case "BackColor2":
						this.BackColor2 = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BackColor2);
						break;
					case "BackColorDisabled":
						this.BackColorDisabled = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BackColorDisabled);
						break;
					case "BackColorDisabled2":
						this.BackColorDisabled2 = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BackColorDisabled2);
						break;
					case "BackColorAlpha":
						this.BackColorAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.BackColorAlpha);
						break;
					case "BackHatchStyle": 
						this.BackHatchStyle = (BackHatchStyle)Utils.DeserializeProperty(entry, typeof(BackHatchStyle), this.BackHatchStyle );
						break;
					case "BackGradientAlignment": 
						this.BackGradientAlignment = (GradientAlignment)Utils.DeserializeProperty(entry, typeof(GradientAlignment), this.BackGradientAlignment ); 
						break;
					case "BackGradientStyle": 
						this.BackGradientStyle = (GradientStyle)Utils.DeserializeProperty(entry, typeof(GradientStyle), this.BackGradientStyle );
						break;
					case "BorderAlpha":
						this.BorderAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.BorderAlpha);
						break;
					case "BorderColor":
						this.BorderColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BorderColor);
						break;
					case "BorderColor2":
						this.BorderColor2 = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BorderColor2);
						break;
					case "BorderColor3DBase":
						this.BorderColor3DBase = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.BorderColor3DBase);
						break;
					case "Cursor":
						this.Cursor = (Cursor)Utils.DeserializeProperty(entry, typeof(Cursor), this.Cursor );
						break;
					case "FontData":
						this.dataValue.DeserializeFontData( (FontData)Utils.DeserializeProperty(entry, typeof(FontData), null ) );
						break;
					case "ForeColor":
						this.ForeColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.ForeColor);
						break;
					case "ForeColorDisabled":
						this.ForeColorDisabled = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.ForeColorDisabled);
						break;
					case "ForegroundAlpha":
						this.ForegroundAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.ForegroundAlpha);
						break;
					case "Id": 
						this.internalIDValue = (int)Utils.DeserializeProperty(entry, typeof(int), this.internalIDValue);
						break;
					case "Image":
						this.Image = Utils.DeserializeObjectProperty(entry);
						break;
					case "ImageAlpha":
						this.ImageAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.ImageAlpha);
						break;
					case "ImageBackground":
						this.ImageBackground = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.ImageBackground);
						break;
					case "ImageBackgroundDisabled":
						this.ImageBackgroundDisabled = (Image)Utils.DeserializeProperty(entry, typeof(Image), this.ImageBackground);
						break;
					case "ImageBackgroundAlpha" :
						this.ImageBackgroundAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.ImageBackgroundAlpha);
						break;
					case "ImageBackgroundOrigin":
						this.ImageBackgroundOrigin = (ImageBackgroundOrigin)Utils.DeserializeProperty(entry, typeof(ImageBackgroundOrigin), this.ImageBackgroundOrigin);
						break;
					case "ImageBackgroundStyle":
						this.ImageBackgroundStyle = (ImageBackgroundStyle)Utils.DeserializeProperty(entry, typeof(ImageBackgroundStyle), this.ImageBackgroundStyle);
						break;
					case "ImageBackgroundStretchMargins":
						this.ImageBackgroundStretchMargins = (ImageBackgroundStretchMargins)Utils.DeserializeProperty(entry, typeof(ImageBackgroundStretchMargins), this.ImageBackgroundStretchMargins);
						break;
					case "ImageHAlign":
						this.ImageHAlign = (HAlign)Utils.DeserializeProperty(entry, typeof(HAlign), this.ImageHAlign);
						break;
					case "ImageVAlign":
						this.ImageVAlign = (VAlign)Utils.DeserializeProperty(entry, typeof(VAlign), this.ImageVAlign);
						break;
					case "TextTrimming":
						this.TextTrimming = (TextTrimming)Utils.DeserializeProperty(entry, typeof(TextTrimming), this.TextTrimming);
						break;
					case "TextHAlign":
						this.TextHAlign = (HAlign)Utils.DeserializeProperty(entry, typeof(HAlign), this.TextHAlign);
						break;
					case "TextVAlign":
						this.TextVAlign = (VAlign)Utils.DeserializeProperty(entry, typeof(VAlign), this.TextVAlign);
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "ThemedElementAlpha":
						this.ThemedElementAlpha = (Alpha)Utils.DeserializeProperty(entry, typeof(Alpha), this.ThemedElementAlpha);
						break;
					case "StyleLibraryName":
						this.StyleLibraryName = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "StyleResourceName":
						this.StyleResourceName = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;

					default:
						break;
				}
			}
		}

		#endregion // Deserialization Constructor

        #region ISerializable.GetObjectData

		/// <summary>
		/// Implements the <see cref="ISerializable"/> interface and returns the data needed to serialize the Appearance instance.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data</param>
		/// <param name="context">The StreamingContext that contains the source and destination of the serialized stream</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			if (this.ShouldSerializeAlphaLevel())
				Utils.SerializeProperty(info, "AlphaLevel", this.AlphaLevel);

			if (this.ShouldSerializeBackColor())
				Utils.SerializeProperty(info, "BackColor", this.BackColor);

			if (this.ShouldSerializeBackColor2())
				Utils.SerializeProperty(info, "BackColor2", this.BackColor2);

			if (this.ShouldSerializeBackColorDisabled())
				Utils.SerializeProperty(info, "BackColorDisabled", this.BackColorDisabled);

			if (this.ShouldSerializeBackColorDisabled2())
				Utils.SerializeProperty(info, "BackColorDisabled2", this.BackColorDisabled2);

			if (this.ShouldSerializeBackColorAlpha())
				Utils.SerializeProperty(info, "BackColorAlpha", this.BackColorAlpha);

			if (this.ShouldSerializeBackHatchStyle())
				Utils.SerializeProperty(info, "BackHatchStyle", this.BackHatchStyle);

			if (this.ShouldSerializeBackGradientAlignment())
				Utils.SerializeProperty(info, "BackGradientAlignment", this.BackGradientAlignment);

			if (this.ShouldSerializeBackGradientStyle())
				Utils.SerializeProperty(info, "BackGradientStyle", this.BackGradientStyle);

			if (this.ShouldSerializeBorderAlpha())
				Utils.SerializeProperty(info, "BorderAlpha", this.BorderAlpha);

			if (this.ShouldSerializeBorderColor())
				Utils.SerializeProperty(info, "BorderColor", this.BorderColor);

			if (this.ShouldSerializeBorderColor2())
				Utils.SerializeProperty(info, "BorderColor2", this.BorderColor2);

			if (this.ShouldSerializeBorderColor3DBase())
				Utils.SerializeProperty(info, "BorderColor3DBase", this.BorderColor3DBase);

			if (this.ShouldSerializeCursor())
				Utils.SerializeProperty(info, "Cursor", this.Cursor);

			if (this.ShouldSerializeFontData())
				Utils.SerializeProperty(info, "FontData", this.FontData);

			if (this.ShouldSerializeForeColor())
				Utils.SerializeProperty(info, "ForeColor", this.ForeColor);

			if (this.ShouldSerializeForeColorDisabled())
				Utils.SerializeProperty(info, "ForeColorDisabled", this.ForeColorDisabled);

			if (this.ShouldSerializeForegroundAlpha())
				Utils.SerializeProperty(info, "ForegroundAlpha", this.ForegroundAlpha);

			if (this.ShouldSerializeImage())
				Utils.SerializeObjectProperty(info, "Image", this.Image);

			if (this.ShouldSerializeImageAlpha())
				Utils.SerializeProperty(info, "ImageAlpha", this.ImageAlpha);

			if (this.ShouldSerializeImageBackground())
				Utils.SerializeProperty(info, "ImageBackground", this.ImageBackground);

			if (this.ShouldSerializeImageBackgroundAlpha())
				Utils.SerializeProperty(info, "ImageBackgroundAlpha", this.ImageBackgroundAlpha);

			if (this.ShouldSerializeImageBackgroundOrigin())
				Utils.SerializeProperty(info, "ImageBackgroundOrigin", this.ImageBackgroundOrigin);

			if (this.ShouldSerializeImageBackgroundStyle())
				Utils.SerializeProperty(info, "ImageBackgroundStyle", this.ImageBackgroundStyle);

			if (this.ShouldSerializeImageBackgroundStretchMargins())
				Utils.SerializeProperty(info, "ImageBackgroundStretchMargins", this.ImageBackgroundStretchMargins);

			if (this.ShouldSerializeImageBackgroundDisabled())
				Utils.SerializeProperty(info, "ImageBackgroundDisabled", this.ImageBackgroundDisabled);

			if (this.ShouldSerializeImageHAlign())
				Utils.SerializeProperty(info, "ImageHAlign", this.ImageHAlign);

			if (this.ShouldSerializeImageVAlign())
				Utils.SerializeProperty(info, "ImageVAlign", this.ImageVAlign);

			if (this.ShouldSerializeTextTrimming())
				Utils.SerializeProperty(info, "TextTrimming", this.TextTrimming);

			if (this.ShouldSerializeTextHAlign())
				Utils.SerializeProperty(info, "TextHAlign", this.TextHAlign);

			if (this.ShouldSerializeTextVAlign())
				Utils.SerializeProperty(info, "TextVAlign", this.TextVAlign);

			this.SerializeTag(info);

			if (this.ShouldSerializeThemedElementAlpha())
				Utils.SerializeProperty(info, "ThemedElementAlpha", this.ThemedElementAlpha);

			if (null != this.resource)
			{
				if (this.ShouldSerializeStyleLibraryName())
					Utils.SerializeProperty(info, "StyleLibraryName", this.resource.LibraryName);

				if (this.ShouldSerializeStyleResourceName())
					Utils.SerializeProperty(info, "StyleResourceName", this.resource.ResourceName);
			}

			Utils.SerializeProperty(info, "Id", this.internalIDValue);

			this.GetObjectData(info, context);
		}
		#endregion // ISerializable.GetObjectData

        #endregion Serialization
	
        #region private members

		#region IndexInCollection

        // The index of this appearance in its collection, or in the collection
        // of its holder.
        internal int IndexInCollection
        {
            get
            {
				if ( null != this.Collection )
					return this.Collection.IndexOf( this );
				else if ( null != this.Holder && null != this.Holder.Collection )
					return this.Holder.Collection.IndexOf( this );

				return -1;
            }
        }
		
		#endregion IndexInCollection
        #endregion Private Members
        #region Public Members

        /// <summary>
        /// Returns a string representation of the Appearance object.
        /// </summary>
        public override string ToString()
        {
			StringBuilder strBuilder = new StringBuilder();

			bool appendNonDefaultPropertyCount = false;

			// We only want to include the non-default property count 
			// if this is associated with the Appearances collection.
			// So cache the index prior because we will need to check 
			// if it is >= 0.
			//
			string strKey = this.Key;
			int index = this.IndexInCollection;

            // now include the key if it is not zero length
            //
			if ( index >= 0 )
			{
				appendNonDefaultPropertyCount = true;

				if ( null != strKey && 0 < strKey.Length )
				{
					strBuilder.Append( "Key: \"" );
					strBuilder.Append( strKey );
					strBuilder.Append( "\"" );
				}
				else
				{
					strBuilder.Append( "Key: \"\"" );
				}
			}

            // now append the number of additional non-default properties
            //
            this.dataValue.AppendNonDefaultPropertyCount(strBuilder, appendNonDefaultPropertyCount);

            return strBuilder.ToString();
		}

		#endregion Public Members
		#region Internal Members

		internal new AppearancesCollection Collection
		{
			get
			{
				return this.PrimaryCollection as AppearancesCollection;
			}
			set
			{
				this.PrimaryCollection = value;

				// Have this appearance automatically assign a unique internal ID if 
				// it doesn't already have one.
				//
				if ( null != value && 0 == this.internalIDValue )
					internalIDValue = value.GetUniqueAppearanceID();
			}
		}

		/// <summary>
		/// Merges the appearance data with the specified target data, based on whether the proper properties have been set.
		/// </summary>
		/// <param name="target">Properties will be set to the merged value. This struct must be passed by reference because it
		/// could contain fields of type Image, which are managed references and have no native equivalent.</param>
		/// <param name="requestedProps">Indicates which properties should be merged and the unmerged properties will be turned off
		/// in the flags bitmask.</param>
		public override void MergeData( ref AppearanceData target, ref AppearancePropFlags requestedProps )
		{
			// this needs to be done in a specific order. First this appearances values, then
			// the resource..
			AppearanceData.Merge( ref target, ref this.dataValue, ref requestedProps );

			if ( null != this.resource )
				this.resource.MergeAppearance( ref target, ref requestedProps );
		}

		#endregion Internal Members

		#region public members

        /// <summary>
        /// Resets all non-default properties it has been set to a non-default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override void Reset()
        {
            // The AppearanceData struct maintains the non-default flags 
            // so we just need to reset it.
            //
            this.dataValue = new AppearanceData();
            this.dataValue.Owner = this;
            if ( null != this.resource )
            {
                this.resource.Dispose();
                this.resource = null;
            }
            this.NotifyPropChange( AppearancePropIds.Appearance );
        }

		/// <summary>
		/// Background color of the control - Gets or sets the value.
		/// </summary>
		public override Color BackColor
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBackColor() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BackColor, this.dataValue.BackColor );
				}
				else
				{
					return this.dataValue.BackColor; 
				}
			}
			set 
			{
                this.dataValue.BackColor = value;
			}
		}

		/// <summary>
		/// Second background color of the control - Gets or sets the value.
		/// </summary>
		public override Color BackColor2
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBackColor2() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BackColor2, this.dataValue.BackColor2 );
				}
				else
				{
					return this.dataValue.BackColor2; 
				}
			}
			set 
			{
                this.dataValue.BackColor2 = value;
			}
		}

		/// <summary>
		/// Background color of the disabled control - Gets or sets the value.
		/// </summary>
		public override Color BackColorDisabled
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBackColorDisabled() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BackColorDisabled, this.dataValue.BackColorDisabled );
				}
				else
				{
					return this.dataValue.BackColorDisabled; 
				}
			}
			set 
			{
                this.dataValue.BackColorDisabled = value;
			}
		}

		/// <summary>
		/// Second disabled background color of the control - Gets or sets the value.
		/// </summary>
		public override Color BackColorDisabled2
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBackColorDisabled2() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BackColorDisabled2, this.dataValue.BackColorDisabled2 );
				}
				else
				{
					return this.dataValue.BackColorDisabled2; 
				}
			}
			set 
			{
                this.dataValue.BackColorDisabled2 = value;
			}
		}

		/// <summary>
		/// Transparency of the BackColor drawn in the element base - gets or sets the value.
		/// </summary>
		public override Alpha BackColorAlpha
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeBackColorAlpha() )
				{
					return (Alpha) this.resource.GetPropertyValue( AppearancePropFlags.BackColorAlpha, this.dataValue.BackColorAlpha );
				}
				else
				{
					return this.dataValue.BackColorAlpha; 
				}
			}
			set 
			{                
                // make sure it's not an invalid alpha level
                //
                if (!Enum.IsDefined(typeof(Alpha), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.BackColorAlpha = value;
			}
		}

		/// <summary>
		/// Background hatching style - Gets or sets the background hatch style.
		/// </summary>
        public override BackHatchStyle BackHatchStyle
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeBackHatchStyle() )
				{
					return (BackHatchStyle) this.resource.GetPropertyValue( AppearancePropFlags.BackHatchStyle, this.dataValue.BackHatchStyle );
				}
				else
				{
					return this.dataValue.BackHatchStyle; 
				}
			}
			set 
			{
                // make sure it's not an invalid background hatch style
                //
                if (!Enum.IsDefined(typeof(BackHatchStyle), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.BackHatchStyle = value;
			}
		}

		/// <summary>
		/// The alignment of the 2 toned gradient background
		/// </summary>
		public override GradientAlignment BackGradientAlignment
		{
			get 
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBackGradientAlignment() )
				{
					return (GradientAlignment) this.resource.GetPropertyValue( AppearancePropFlags.BackGradientAlignment, this.dataValue.BackGradientAlignment );
				}
				else
				{
					return this.dataValue.BackGradientAlignment; 
				}
			}
			set
			{ 
				// make sure it's not an invalid background gradient alignment
				//
				if (!System.Enum.IsDefined(typeof(GradientAlignment), value))
					throw new System.ArgumentException();

                this.dataValue.BackGradientAlignment = value;
			}
		}

		/// <summary>
		/// The style of the 2 toned gradient background
		/// </summary>
		public override GradientStyle BackGradientStyle
		{
			get 
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBackGradientStyle() )
				{
					return (GradientStyle) this.resource.GetPropertyValue( AppearancePropFlags.BackGradientStyle, this.dataValue.BackGradientStyle );
				}
				else
				{
					return this.dataValue.BackGradientStyle; 
				}
			}
			set
			{                 
                // make sure it's not an invalid background gradient style
                //
                if (!System.Enum.IsDefined(typeof(GradientStyle), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.BackGradientStyle = value;
			}
		}

		/// <summary>
		/// Foreground color - Gets or sets the value.
		/// </summary>
		public override Color ForeColor
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeForeColor() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.ForeColor, this.dataValue.ForeColor );
				}
				else
				{
					return this.dataValue.ForeColor; 
				}
			}
			set 
			{
                this.dataValue.ForeColor = value;
			}
		}

		/// <summary>
		/// Foreground color of the disabled control - Gets or sets the value.
		/// </summary>
		public override Color ForeColorDisabled
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeForeColorDisabled() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.ForeColorDisabled, this.dataValue.ForeColorDisabled );
				}
				else
				{
					return this.dataValue.ForeColorDisabled; 
				}
			}
			set 
			{
                this.dataValue.ForeColorDisabled = value;
			}
		}

		/// <summary>
		/// Transparency of the ForeColor drawn in the element - gets or sets the value.
		/// </summary>
		public override Alpha ForegroundAlpha
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeForegroundAlpha() )
				{
					return (Alpha) this.resource.GetPropertyValue( AppearancePropFlags.ForegroundAlpha, this.dataValue.ForegroundAlpha );
				}
				else
				{
					return this.dataValue.ForegroundAlpha; 
				}
			}
			set 
			{
                // make sure it's not an invalid alpha level
                //
                if (!Enum.IsDefined(typeof(Alpha), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ForegroundAlpha = value;
			}
		}

		/// <summary>
		/// Border color of the control - gets or sets the value.
		/// </summary>
		public override Color BorderColor
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBorderColor() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BorderColor, this.dataValue.BorderColor );
				}
				else
				{
					return this.dataValue.BorderColor; 
				}
			}
			set 
			{
                this.dataValue.BorderColor = value;
			}
		}

		/// <summary>
		/// Second border color of the control.  Only used for 3D fake borders - gets or sets the value.
		/// </summary>
		public override Color BorderColor2
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBorderColor2() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BorderColor2, this.dataValue.BorderColor2 );
				}
				else
				{
					return this.dataValue.BorderColor2; 
				}
			}
			set 
			{
                this.dataValue.BorderColor2 = value; 
			}
		}

		/// <summary>
		/// Border color used for almost 3D fake borders - gets or sets the value.
		/// </summary>
		public override Color BorderColor3DBase
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBorderColor3DBase() )
				{
					return (Color) this.resource.GetPropertyValue( AppearancePropFlags.BorderColor3DBase, this.dataValue.BorderColor3DBase );
				}
				else
				{
					return this.dataValue.BorderColor3DBase; 
				}
			}
			set 
			{
                this.dataValue.BorderColor3DBase = value;
			}
		}

		/// <summary>
		/// Transparency of the border - gets or sets the value.
		/// </summary>
		public override Alpha BorderAlpha
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeBorderAlpha() )
				{
					return (Alpha) this.resource.GetPropertyValue( AppearancePropFlags.BorderAlpha, this.dataValue.BorderAlpha );
				}
				else
				{
					return this.dataValue.BorderAlpha; 
				}
			}
			set 
			{
				// make sure it's not an invalid alpha level
				//
				if ( !Enum.IsDefined( typeof( Alpha ), value ) )
					throw new System.ArgumentException();

                this.dataValue.BorderAlpha = value;
            }
        }

        /// <summary>
        /// Determines how text that exceeds the bounding rectangle of an element will be trimmed.
        /// </summary>
        public override TextTrimming TextTrimming
        {
            get
            {
                if (null != this.resource && false == this.ShouldSerializeTextTrimming())
                {
                    return (TextTrimming)this.resource.GetPropertyValue(AppearancePropFlags.TextTrimming, this.dataValue.TextTrimming);
                }
                else
                {
                    return this.dataValue.TextTrimming;
                }
            }
            set
            {
                if (!Enum.IsDefined(typeof(TextTrimming), value))
                    throw new System.ArgumentException();

                this.dataValue.TextTrimming = value;
            }
        }

		/// <summary>
		/// Horizontal alignment of text - gets or sets the horizontal alignment of text in the control.
		/// </summary>
		public override HAlign TextHAlign
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeTextHAlign() )
				{
					return (HAlign) this.resource.GetPropertyValue( AppearancePropFlags.TextHAlign, this.dataValue.TextHAlign );
				}
				else
				{
					return this.dataValue.TextHAlign; 
				}
			}
			set 
			{ 
                // make sure it's not an invalid horz alignment
                //
                if (!Enum.IsDefined(typeof(HAlign), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.TextHAlign = value;
			}
		}

		/// <summary>
		/// Vertical alignment of text  - gets or sets the vertical alignment of text in the control.
		/// </summary>
		public override VAlign TextVAlign
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeTextVAlign() )
				{
					return (VAlign) this.resource.GetPropertyValue( AppearancePropFlags.TextVAlign, this.dataValue.TextVAlign );
				}
				else
				{
					return this.dataValue.TextVAlign; 
				}
			}
			set 
			{
                // make sure it's not an invalid vert alignment
                //
                if (!Enum.IsDefined(typeof(VAlign), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.TextVAlign = value;
			}
		}
		/// <summary>
		///   Horizontal alignment of the image - gets or sets the horizontal alignment of the Image.
		/// </summary>
		public override HAlign ImageHAlign
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageHAlign() )
				{
					return (HAlign) this.resource.GetPropertyValue( AppearancePropFlags.ImageHAlign, this.dataValue.ImageHAlign );
				}
				else
				{
					return this.dataValue.ImageHAlign; 
				}
			}
			set 
			{ 
                // make sure it's not an invalid horz alignment
                //
                if (!Enum.IsDefined(typeof(HAlign), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ImageHAlign = value;
			}
		}

		/// <summary>
		///   Vertical alignment of image - gets or sets the vertical alignment of the Image.
		/// </summary>
		public override VAlign ImageVAlign
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageVAlign() )
				{
					return (VAlign) this.resource.GetPropertyValue( AppearancePropFlags.ImageVAlign, this.dataValue.ImageVAlign );
				}
				else
				{
					return this.dataValue.ImageVAlign; 
				}
			}
			set 
			{
                // make sure it's not an invalid vert alignment
                //
                if (!Enum.IsDefined(typeof(VAlign), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ImageVAlign = value;
			}
		}

		/// <summary>
		/// Holds font values.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]  
		public override FontData FontData { get { return this.dataValue.FontData; } }

		/// <summary>
		/// Returns true if the font data has been created and should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override bool ShouldSerializeFontData()
		{
			return this.dataValue.HasFontData;
		}

		/// <summary>
		/// Resets the font data to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetFontData() 
		{ 
			this.dataValue.ResetFontData();
		}

		/// <summary>
		/// Retrieves or sets the cursor the user sees when placing the cursor over the control.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeCursor() )
				{
					return (Cursor) this.resource.GetPropertyValue( AppearancePropFlags.Cursor, this.dataValue.Cursor );
				}
				else
				{
					return this.dataValue.Cursor; 
				}
			}
			set
			{
                this.dataValue.Cursor = value;
			}
		}

		/// <summary>
		/// An object for the associated graphic which overlays the background.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Set the Image property to an int to use an image from an ImageList.</p>
		/// </remarks>
		[TypeConverter(typeof(AppearanceImageTypeConverter))]
		[Editor(typeof(Design.AppearanceImageEditor),typeof(UITypeEditor))]
		public override object Image
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImage() )
				{
					return this.resource.GetPropertyValue( AppearancePropFlags.Image, this.dataValue.Image );
				}
				else
				{
					return this.dataValue.Image; 
				}
			}
			set 
			{
                this.dataValue.Image = value;
			}
		}

		// Returns the actual image and not the instance from a resource.
		internal override object ImageInternal
		{
			get
			{
				return this.dataValue.Image;
			}
		}

		/// <summary>
		/// Returns the Image reference as an Image instance.
		/// </summary>
		/// <param name="imageList">The ImageList to use to convert an int to an Image if the Image property holds an int value.</param>
		public override System.Drawing.Image GetImage(System.Windows.Forms.ImageList imageList)
		{
            return AppearanceData.GetImageFromImageList(this.Image, imageList);
	   }       

		/// <summary>
		/// Transparency of the image - gets or sets the value.
		/// </summary>
		public override Alpha ImageAlpha
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageAlpha() )
				{
					return (Alpha) this.resource.GetPropertyValue( AppearancePropFlags.ImageAlpha, this.dataValue.ImageAlpha );
				}
				else
				{
					return this.dataValue.ImageAlpha; 
				}
			}
			set 
			{
                // make sure it's not an invalid alpha level
                //
                if (!Enum.IsDefined(typeof(Alpha), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ImageAlpha = value;
			}
		}

		/// <summary>
		/// Background image of the control - gets or sets the value.
		/// </summary>
		public override Image ImageBackground
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageBackground() )
				{
					return (Image) this.resource.GetPropertyValue( AppearancePropFlags.ImageBackground, this.dataValue.ImageBackground );
				}
				else
				{
					return this.dataValue.ImageBackground; 
				}
			}
			set 
			{
                this.dataValue.ImageBackground = value;
			}
		}

		/// <summary>
		/// Transparency of the background image - gets or sets the value.
		/// </summary>
		public override Alpha ImageBackgroundAlpha
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageBackgroundAlpha() )
				{
					return (Alpha) this.resource.GetPropertyValue( AppearancePropFlags.ImageBackgroundAlpha, this.dataValue.ImageBackgroundAlpha );
				}
				else
				{
					return this.dataValue.ImageBackgroundAlpha; 
				}
			}
			set 
			{
                // make sure it's not an invalid alpha level
                //
                if (!Enum.IsDefined(typeof(Alpha), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ImageBackgroundAlpha = value;
			}
		}

		/// <summary>
		/// Origin of the background image - gets or sets the value.
		/// </summary>
		public override ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageBackgroundOrigin() )
				{
					return (ImageBackgroundOrigin) this.resource.GetPropertyValue( AppearancePropFlags.ImageBackgroundOrigin, this.dataValue.ImageBackgroundOrigin );
				}
				else
				{
					return this.dataValue.ImageBackgroundOrigin; 
				}
			}
			set 
			{
                // make sure it's not an invalid origin
                //
                if (!Enum.IsDefined(typeof(ImageBackgroundOrigin), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ImageBackgroundOrigin = value;
			}
		}

		/// <summary>
		/// Style of the background image - gets or sets the value.
		/// </summary>
		public override ImageBackgroundStyle ImageBackgroundStyle
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageBackgroundStyle() )
				{
					return (ImageBackgroundStyle) this.resource.GetPropertyValue( AppearancePropFlags.ImageBackgroundStyle, this.dataValue.ImageBackgroundStyle );
				}
				else
				{
					return this.dataValue.ImageBackgroundStyle; 
				}
			}
			set 
			{
                // make sure it's not an invalid style
                //
                if (!Enum.IsDefined(typeof(ImageBackgroundStyle), value))
                    throw new System.ArgumentException();				
                
                this.dataValue.ImageBackgroundStyle = value;
			}
		}

		/// <summary>
		/// Alpha level is used to alpha all the elements an appearance has been applied to. (Normal (255) - Faded (0)).
		/// </summary>
		[Editor(typeof(Design.AlphaLevelEditor),typeof(UITypeEditor))]
		public override short AlphaLevel
		{
			get
			{ 
				if ( null != this.resource && false == this.ShouldSerializeAlphaLevel() )
				{
					return (short) this.resource.GetPropertyValue( AppearancePropFlags.AlphaLevel, this.dataValue.AlphaLevel );
				}
				else
				{
					return this.dataValue.AlphaLevel; 
				}
			}
			set 
			{
                this.dataValue.AlphaLevel = value;
			}
		}

		/// <summary>
		/// The transparency of the overall element that the appearance is associated with.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the Alpha enumeration to specify the transparency value.</p>
		/// </remarks>
        public override Alpha ThemedElementAlpha
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeThemedElementAlpha() )
				{
					return (Alpha) this.resource.GetPropertyValue( AppearancePropFlags.ThemedElementAlpha, this.dataValue.ThemedElementAlpha );
				}
				else
				{
					return this.dataValue.ThemedElementAlpha; 
				}
			}
			set
			{
				if (!Enum.IsDefined(typeof(Alpha), value))
					throw new System.ArgumentException();
				
				this.dataValue.ThemedElementAlpha = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FontData"/> has been initialized.
		/// </summary>
		public override bool HasFontData
		{
			get
			{ 
				if ( false == this.dataValue.HasFontData )
				{
					if ( null != this.resource )
						return this.resource.HavePropertiesBeenSet( AppearancePropFlags.FontData );
					else
						return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Returns true if a specific property has been assigned a non-default value.
		/// </summary>
		/// <param name="requestedProp">enum value of the property to check</param>
		/// <remarks>This method returns boolean value indicating whether a particular property had been modified from default value, based on the requestedProp value passed in.</remarks>
		public override bool HasPropertyBeenSet(AppearancePropFlags requestedProp)
		{
			// if the property hasn't been set on this appearance, check the resource
			//
			if ( false == this.dataValue.HasPropertyBeenSet( requestedProp ) )
			{
				if ( null != this.resource )
					return this.resource.HavePropertiesBeenSet( requestedProp );
				else
					return false;
			}

			return true;
		}
        #endregion
        /// <summary>
		/// Returns true if all the<paramref name="propertiesToCheck"/> properties have been set the the appearance.
        /// </summary>
        /// <param name="propertiesToCheck">Flags that indicates which properties to check.</param>
        /// <returns>True if all the specified properties have been set.</returns>
        public override bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck )
        {
			// Should return true only if all  properties have been set.
			// 
            if ( ! this.dataValue.HavePropertiesBeenSet( propertiesToCheck ) )
			{
                if ( null != this.resource )
                    return this.resource.HavePropertiesBeenSet( propertiesToCheck );
				else
					return false;
			}

            return true;
        }

		#region Font Creation

		/// <summary>
		/// Returns a font whose size is derived from the appearance
		/// </summary>
		/// <param name="baseFont">Optional default font to apply if appearance's font has not been initialized or if the size is unspecified.</param>
		/// <param name="scalingFactor">Scaling factor</param>
		/// <returns>A Font instance representing this appearance.</returns>
		public override Font CreateFont( Font baseFont, float scalingFactor )
		{
			// if the resource is set and the font data is set, have it handle
			// creating the font to properly handle font name resolution
			if ( null != resource && resource.HavePropertiesBeenSet( AppearancePropFlags.FontData ) )
				return resource.CreateFont( baseFont, scalingFactor, this );

			return this.dataValue.CreateFont( baseFont, scalingFactor );	
		}


		/// <summary>
		/// Returns a font whose size is derived from the appearance
		/// </summary>
		/// <param name="baseFont">Optional default font to apply if appearance's font has not been initialized or if the size is unspecified.</param>
		/// <returns>A Font instance representing this appearance.</returns>
        public override Font CreateFont(Font baseFont)
		{
			// if the resource is set and the font data is set, have it handle
			// creating the font to properly handle font name resolution
			if ( null != resource && resource.HavePropertiesBeenSet( AppearancePropFlags.FontData ) )
				return resource.CreateFont( baseFont, 1.0F, this );

			return this.dataValue.CreateFont( baseFont );
		}
		#endregion

		#region ISerializable Members
        void IDeserializationCallback.OnDeserialization(object sender)
        {
			if (this.HasFontData)
				this.OnFontDataCreated();

			this.OnDeserialization(sender);
		}
		#endregion

		#region Protected Members

        /// <summary>
        /// Implements the <see cref="ISerializable"/> interface and returns the data needed to serialize the Appearance instance.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains the source and destination of the serialized stream</param>
        [SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// Invoked after deserialization has completed.
		/// </summary>
		/// <param name="sender">The object responsible for raising the DeserializationCallback event.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		
		#endregion Protected Members

		#region ImageBackgroundStretchMargins

		/// <summary>
		/// Returns or sets the value of the ImageBackgroundStretchMargins
		/// </summary>
		public override ImageBackgroundStretchMargins ImageBackgroundStretchMargins
		{
			get
			{
				if ( null != this.resource && false == this.ShouldSerializeImageBackgroundStretchMargins() )
				{
					return (ImageBackgroundStretchMargins)this.resource.GetPropertyValue( AppearancePropFlags.ImageBackgroundStretchMargins, this.dataValue.ImageBackgroundStretchMargins );
				}
				else
				{
					return this.dataValue.ImageBackgroundStretchMargins; 
				}
			}
			set
			{
				this.dataValue.ImageBackgroundStretchMargins = value;
			}
		}
		#endregion //ImageBackgroundStretchMargins		

		#region NonDefaultSettings

		/// <summary>
		/// Returns the set of non-default properties currently set on this Appearance instance as an AppearancePropFlags bitmask.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AppearancePropFlags NonDefaultSettings { get { return this.dataValue.NonDefaultSettings; } }

		#endregion //NonDefaultSettings

		#region ImageBackgroundDisabled

		/// <summary>
		/// Background image displayed when the control is disabled.
		/// </summary>
		public override Image ImageBackgroundDisabled
		{
			get
			{
				if (null != this.resource && false == this.ShouldSerializeImageBackgroundDisabled())
				{
					return (Image)this.resource.GetPropertyValue(AppearancePropFlags.ImageBackgroundDisabled, this.dataValue.ImageBackgroundDisabled);
				}
				else
				{
					return this.dataValue.ImageBackgroundDisabled;
				}
			}
			set
			{
				this.dataValue.ImageBackgroundDisabled = value;
			}
		}

		#endregion //ImageBackgroundDisabled

		#region GetImageBackground

		/// <summary>
		/// Returns the appearance's effective background image.
		/// </summary>
		/// <param name="enabled">Indicates the enabled/disabled state when returning the image background. If no background has been designated, this property is ignored.</param>
		/// <returns>The background image of the appearance.</returns>
		public override Image GetImageBackground(bool enabled)
		{
			return AppearanceData.GetImageBackground(enabled, this.ImageBackground, this.ImageBackgroundDisabled);
		}

		#endregion //GetImageBackground

		#region StyleLibraryName

		/// <summary>
		/// Specifies the name of the style library used to resolve this appearance in cases where its resource name has
		/// been specified.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value persisted is that of <see cref="Infragistics.Win.AppStyling.StyleResource.LibraryName"/> from the appearance's <see cref="Resource"/> instance.</p>
		/// </remarks>
		public override string StyleLibraryName
		{
			get
			{
				if ( null == this.resource )
				{
					return null;
				}
				else
				{
					return this.resource.LibraryName;
				}
			}
			set
			{
				if ( value != this.StyleLibraryName )
				{
					if ( null == this.resource )
					{
                        this.resource = new StyleResource();
					}

					this.resource.LibraryName = value;

					this.NotifyPropChange( AppearancePropIds.StyleLibraryName );
				}
			}
		}

		#endregion //StyleLibraryName

		#region StyleResourceName

		/// <summary>
		///  Specifies the name of the <see cref="Infragistics.Win.AppStyling.StyleResource"/> that represents this appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value persisted is that of <see cref="Infragistics.Win.AppStyling.StyleResource.ResourceName"/> from the appearance's <see cref="Resource"/> instance.</p>
		/// </remarks>
		public override string StyleResourceName
		{
			get
			{
				if ( null == this.resource )
					return null;

				return this.resource.ResourceName;
			}
			set
			{
				if ( value != this.StyleResourceName )
				{
					if ( null == this.resource )
					{
                        this.resource = new StyleResource();
					}

					this.resource.ResourceName = value;

					this.NotifyPropChange( AppearancePropIds.StyleResourceName );
				}
			}
		}

		#endregion //StyleResourceName

		#region Resource

		internal StyleResource Resource { get { return this.resource; } }

		#endregion //Resource	

		#region Type Converters

		#region AppearanceTypeConverter

		/// <summary>
		/// Specialized type converter that is used for property editing.
		/// </summary>
		public sealed class AppearanceTypeConverter : ExpandableObjectConverter
		{
			#region CanConvertTo
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type
			/// </summary>
			/// <param name="context">An optional ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}
			#endregion //CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Converts the given object to another type.
			/// </summary>
			/// <param name="context">An optional ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">An optional CultureInfo object.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to. This cannot be null, or an ArgumentNullException will be thrown.</param>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_0") );

				// generate code from an appearance
				//
				if ( destinationType == typeof( InstanceDescriptor ) && value is Appearance )
				{
					Appearance appearance = (Appearance)value;

					ConstructorInfo info = null;
                    bool hasKey = ( null != appearance.Key && appearance.Key.Length > 0 );
                    bool hasID = ( appearance.internalIDValue != 0 );
                     
                    if( hasID && hasKey )
                        info = value.GetType().GetConstructor( new Type[]{ typeof(string), typeof(int) } );
                    else if ( hasID )
                        info = value.GetType().GetConstructor( new Type[]{ typeof(int) } );
                    else if ( hasKey )
                        info = value.GetType().GetConstructor( new Type[]{ typeof(string) } );
                    else
                        info = value.GetType().GetConstructor( new Type[]{} );

					if ( null != info )
                    {
                        if( hasID && hasKey )
                            return new InstanceDescriptor( info, new object[]{ appearance.Key, appearance.InternalID }, false );
                        if( hasID )
                            return new InstanceDescriptor( info, new object[]{ appearance.InternalID }, false );
                        if( hasKey )
                            return new InstanceDescriptor( info, new object[]{ appearance.Key }, false );
                        else
                            return new InstanceDescriptor( info, new object[]{}, false );
                    }
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
			#endregion //ConvertTo
		}
		#endregion //AppearanceTypeConverter

		#region AppearanceImageTypeConverter

		/// <summary>
		/// AppearanceImageTypeConverter is a custom type converter that is used for designtime persistance and ITypeDescriptor support.
		/// </summary>
		public sealed class AppearanceImageTypeConverter : ImageConverter
		{
			#region CanConvertTo
			/// <summary>
			/// Determines whether the current type converter can convert an object to the specified type.
			/// </summary>
			/// <param name="context">An optional ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">The destination System.Type to evaluate.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( string ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}
			#endregion //CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Converts the specified value to the specified destination type.
			/// </summary>
			/// <param name="context">An optional ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">An optional CultureInfo object.</param>
			/// <param name="value">The object instance to evaluate.</param>
			/// <param name="destinationType">The destination System.Type to evaluate.</param>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_0") );

				if ( destinationType == typeof( string ) )
				{
					if ( null == value )
						return SR.GetString("AppearanceImageConverter_None");

					if ( value is int )
						return SR.GetString("AppearanceImageConverter_ImagelistIndexLiteral", value.ToString());

					if ( value is Image )
						return ((Image)value).GetType().Name;

					if ( value is string )
						return (string)value;
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
			#endregion //ConvertTo
		}

		#endregion //AppearanceImageTypeConverter

		#region AppearanceCursorConverter

		/// <summary>
		/// Represents a custom type converter that handles cursors in the designtime that 
		/// are persisted with the wrong Endian value.
		/// </summary>
        public class AppearanceCursorConverter : CursorConverter
		{
			#region ConvertFrom

			/// <summary>
			/// Converts the designtime value for the Appearance's cursor to the appropriate
			/// cursor or set it to null if the designtime value is empty.
			/// </summary>
			/// <param name="context">An optional ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">An optional CultureInfo object.</param>
			/// <param name="value">The value the designer is trying to persist.</param>
			/// <returns>Either the cursor object or null if the value is empty.</returns>
			public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, object value)
			{
				if ( value is string )
				{
					string stringValue = ((string)value).Trim();
					
					if ( stringValue.Length == 0 )
						return null;
				}
				
				return base.ConvertFrom (context, culture, value);
			}

			#endregion //ConvertFrom
		}
		#endregion //AppearanceCursorConverter

		#endregion //Type Converters
    }
}
