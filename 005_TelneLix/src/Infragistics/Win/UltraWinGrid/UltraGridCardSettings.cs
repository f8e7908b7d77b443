using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings of the cards a band shows when its CardView is on.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class UltraGridCardSettings : SubObjectBase, ISerializable
	{
		private CardStyle style = CardStyle.MergedLabels;
		private bool showCaption = true;
		private string captionField = null;
		private int captionLines = 1;
		private int labelWidth = 0;
		private int width = 0;
		private int maxCardAreaCols = 0;
		private int maxCardAreaRows = 0;
		private bool autoFit = false;
		private bool allowLabelSizing = true;
		private bool allowSizing = true;

		/// <summary>
		/// Creates card settings with the default values.
		/// </summary>
		public UltraGridCardSettings()
		{
		}

		/// <summary>
		/// Used by the runtime when deserializing the card settings.
		/// </summary>
		protected UltraGridCardSettings( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Style":
						this.style = (CardStyle)Utils.DeserializeProperty( entry, typeof( CardStyle ), this.style );
						break;
					case "ShowCaption":
						this.showCaption = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showCaption );
						break;
					case "CaptionField":
						this.captionField = (string)Utils.DeserializeProperty( entry, typeof( string ), this.captionField );
						break;
					case "CaptionLines":
						this.captionLines = (int)Utils.DeserializeProperty( entry, typeof( int ), this.captionLines );
						break;
					case "LabelWidth":
						this.labelWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.labelWidth );
						break;
					case "Width":
						this.width = (int)Utils.DeserializeProperty( entry, typeof( int ), this.width );
						break;
					case "MaxCardAreaCols":
						this.maxCardAreaCols = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxCardAreaCols );
						break;
					case "MaxCardAreaRows":
						this.maxCardAreaRows = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxCardAreaRows );
						break;
					case "AutoFit":
						this.autoFit = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.autoFit );
						break;
					case "AllowLabelSizing":
						this.allowLabelSizing = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowLabelSizing );
						break;
					case "AllowSizing":
						this.allowSizing = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowSizing );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		/// <summary>
		/// The card style in effect: Standard shows the labels the standard way.
		/// </summary>
		internal CardStyle StyleResolved
		{
			get
			{
				return CardStyle.Standard == this.style ? CardStyle.StandardLabels : this.style;
			}
		}

		/// <summary>
		/// Returns true if any setting needs to be persisted.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeStyle() ||
				this.ShouldSerializeShowCaption() ||
				this.ShouldSerializeCaptionField() ||
				this.ShouldSerializeCaptionLines() ||
				this.ShouldSerializeLabelWidth() ||
				this.ShouldSerializeWidth() ||
				this.ShouldSerializeMaxCardAreaCols() ||
				this.ShouldSerializeMaxCardAreaRows() ||
				this.ShouldSerializeAutoFit() ||
				this.ShouldSerializeAllowLabelSizing() ||
				this.ShouldSerializeAllowSizing() ||
				this.ShouldSerializeTag();
		}

		/// <summary>
		/// Resets all the settings.
		/// </summary>
		public void Reset()
		{
			this.style = CardStyle.MergedLabels;
			this.showCaption = true;
			this.captionField = null;
			this.captionLines = 1;
			this.labelWidth = 0;
			this.width = 0;
			this.maxCardAreaCols = 0;
			this.maxCardAreaRows = 0;
			this.autoFit = false;
			this.allowLabelSizing = true;
			this.allowSizing = true;
			this.ResetTag();
			this.NotifyPropChange( PropertyIds.CardSettings );
		}

		/// <summary>
		/// Takes over the settings of the source.
		/// </summary>
		internal void InitializeFrom( UltraGridCardSettings source )
		{
			this.style = source.style;
			this.showCaption = source.showCaption;
			this.captionField = source.captionField;
			this.captionLines = source.captionLines;
			this.labelWidth = source.labelWidth;
			this.width = source.width;
			this.maxCardAreaCols = source.maxCardAreaCols;
			this.maxCardAreaRows = source.maxCardAreaRows;
			this.autoFit = source.autoFit;
			this.allowLabelSizing = source.allowLabelSizing;
			this.allowSizing = source.allowSizing;
			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;
			this.NotifyPropChange( PropertyIds.CardSettings );
		}

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeStyle() )
				Utils.SerializeProperty( info, "Style", this.style );
			if ( this.ShouldSerializeShowCaption() )
				Utils.SerializeProperty( info, "ShowCaption", this.showCaption );
			if ( this.ShouldSerializeCaptionField() )
				Utils.SerializeProperty( info, "CaptionField", this.captionField );
			if ( this.ShouldSerializeCaptionLines() )
				Utils.SerializeProperty( info, "CaptionLines", this.captionLines );
			if ( this.ShouldSerializeLabelWidth() )
				Utils.SerializeProperty( info, "LabelWidth", this.labelWidth );
			if ( this.ShouldSerializeWidth() )
				Utils.SerializeProperty( info, "Width", this.width );
			if ( this.ShouldSerializeMaxCardAreaCols() )
				Utils.SerializeProperty( info, "MaxCardAreaCols", this.maxCardAreaCols );
			if ( this.ShouldSerializeMaxCardAreaRows() )
				Utils.SerializeProperty( info, "MaxCardAreaRows", this.maxCardAreaRows );
			if ( this.ShouldSerializeAutoFit() )
				Utils.SerializeProperty( info, "AutoFit", this.autoFit );
			if ( this.ShouldSerializeAllowLabelSizing() )
				Utils.SerializeProperty( info, "AllowLabelSizing", this.allowLabelSizing );
			if ( this.ShouldSerializeAllowSizing() )
				Utils.SerializeProperty( info, "AllowSizing", this.allowSizing );
			this.SerializeTag( info );
		}

		#region Style

		/// <summary>
		/// Gets or sets the card setting for Style.
		/// </summary>
		public CardStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					GridUtils.ValidateEnum( typeof( CardStyle ), value );
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		/// <summary>
		/// Returns true if Style is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeStyle()
		{
			return this.style != CardStyle.MergedLabels;
		}

		/// <summary>
		/// Resets Style to its default value.
		/// </summary>
		public void ResetStyle()
		{
			this.Style = CardStyle.MergedLabels;
		}

		#endregion // Style

		#region ShowCaption

		/// <summary>
		/// Gets or sets the card setting for ShowCaption.
		/// </summary>
		public bool ShowCaption
		{
			get
			{
				return this.showCaption;
			}
			set
			{
				if ( value != this.showCaption )
				{
					this.showCaption = value;
					this.NotifyPropChange( PropertyIds.ShowCaption );
				}
			}
		}

		/// <summary>
		/// Returns true if ShowCaption is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeShowCaption()
		{
			return this.showCaption != true;
		}

		/// <summary>
		/// Resets ShowCaption to its default value.
		/// </summary>
		public void ResetShowCaption()
		{
			this.ShowCaption = true;
		}

		#endregion // ShowCaption

		#region CaptionField

		/// <summary>
		/// Gets or sets the card setting for CaptionField.
		/// </summary>
		public string CaptionField
		{
			get
			{
				return this.captionField;
			}
			set
			{
				if ( !object.Equals( value, this.captionField ) )
				{
					this.captionField = value;
					this.NotifyPropChange( PropertyIds.CaptionField );
				}
			}
		}

		/// <summary>
		/// Returns true if CaptionField is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCaptionField()
		{
			return !object.Equals( this.captionField, null );
		}

		/// <summary>
		/// Resets CaptionField to its default value.
		/// </summary>
		public void ResetCaptionField()
		{
			this.CaptionField = null;
		}

		#endregion // CaptionField

		#region CaptionLines

		/// <summary>
		/// Gets or sets the card setting for CaptionLines.
		/// </summary>
		public int CaptionLines
		{
			get
			{
				return this.captionLines;
			}
			set
			{
				if ( value != this.captionLines )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "CaptionLines", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.captionLines = value;
					this.NotifyPropChange( PropertyIds.CaptionLines );
				}
			}
		}

		/// <summary>
		/// Returns true if CaptionLines is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeCaptionLines()
		{
			return this.captionLines != 1;
		}

		/// <summary>
		/// Resets CaptionLines to its default value.
		/// </summary>
		public void ResetCaptionLines()
		{
			this.CaptionLines = 1;
		}

		#endregion // CaptionLines

		#region LabelWidth

		/// <summary>
		/// Gets or sets the card setting for LabelWidth.
		/// </summary>
		public int LabelWidth
		{
			get
			{
				return this.labelWidth;
			}
			set
			{
				if ( value != this.labelWidth )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "LabelWidth", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.labelWidth = value;
					this.NotifyPropChange( PropertyIds.LabelWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if LabelWidth is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeLabelWidth()
		{
			return this.labelWidth != 0;
		}

		/// <summary>
		/// Resets LabelWidth to its default value.
		/// </summary>
		public void ResetLabelWidth()
		{
			this.LabelWidth = 0;
		}

		#endregion // LabelWidth

		#region Width

		/// <summary>
		/// Gets or sets the card setting for Width.
		/// </summary>
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				if ( value != this.width )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "Width", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.width = value;
					this.NotifyPropChange( PropertyIds.Width );
				}
			}
		}

		/// <summary>
		/// Returns true if Width is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeWidth()
		{
			return this.width != 0;
		}

		/// <summary>
		/// Resets Width to its default value.
		/// </summary>
		public void ResetWidth()
		{
			this.Width = 0;
		}

		#endregion // Width

		#region MaxCardAreaCols

		/// <summary>
		/// Gets or sets the card setting for MaxCardAreaCols.
		/// </summary>
		public int MaxCardAreaCols
		{
			get
			{
				return this.maxCardAreaCols;
			}
			set
			{
				if ( value != this.maxCardAreaCols )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "MaxCardAreaCols", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.maxCardAreaCols = value;
					this.NotifyPropChange( PropertyIds.MaxCardAreaCols );
				}
			}
		}

		/// <summary>
		/// Returns true if MaxCardAreaCols is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaxCardAreaCols()
		{
			return this.maxCardAreaCols != 0;
		}

		/// <summary>
		/// Resets MaxCardAreaCols to its default value.
		/// </summary>
		public void ResetMaxCardAreaCols()
		{
			this.MaxCardAreaCols = 0;
		}

		#endregion // MaxCardAreaCols

		#region MaxCardAreaRows

		/// <summary>
		/// Gets or sets the card setting for MaxCardAreaRows.
		/// </summary>
		public int MaxCardAreaRows
		{
			get
			{
				return this.maxCardAreaRows;
			}
			set
			{
				if ( value != this.maxCardAreaRows )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( "MaxCardAreaRows", value, SR.GetString( "LER_ArgumentOutOfRangeException_NegativeValue" ) );
					this.maxCardAreaRows = value;
					this.NotifyPropChange( PropertyIds.MaxCardAreaRows );
				}
			}
		}

		/// <summary>
		/// Returns true if MaxCardAreaRows is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeMaxCardAreaRows()
		{
			return this.maxCardAreaRows != 0;
		}

		/// <summary>
		/// Resets MaxCardAreaRows to its default value.
		/// </summary>
		public void ResetMaxCardAreaRows()
		{
			this.MaxCardAreaRows = 0;
		}

		#endregion // MaxCardAreaRows

		#region AutoFit

		/// <summary>
		/// Gets or sets the card setting for AutoFit.
		/// </summary>
		public bool AutoFit
		{
			get
			{
				return this.autoFit;
			}
			set
			{
				if ( value != this.autoFit )
				{
					this.autoFit = value;
					this.NotifyPropChange( PropertyIds.AutoFit );
				}
			}
		}

		/// <summary>
		/// Returns true if AutoFit is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAutoFit()
		{
			return this.autoFit != false;
		}

		/// <summary>
		/// Resets AutoFit to its default value.
		/// </summary>
		public void ResetAutoFit()
		{
			this.AutoFit = false;
		}

		#endregion // AutoFit

		#region AllowLabelSizing

		/// <summary>
		/// Gets or sets the card setting for AllowLabelSizing.
		/// </summary>
		public bool AllowLabelSizing
		{
			get
			{
				return this.allowLabelSizing;
			}
			set
			{
				if ( value != this.allowLabelSizing )
				{
					this.allowLabelSizing = value;
					this.NotifyPropChange( PropertyIds.AllowLabelSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowLabelSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowLabelSizing()
		{
			return this.allowLabelSizing != true;
		}

		/// <summary>
		/// Resets AllowLabelSizing to its default value.
		/// </summary>
		public void ResetAllowLabelSizing()
		{
			this.AllowLabelSizing = true;
		}

		#endregion // AllowLabelSizing

		#region AllowSizing

		/// <summary>
		/// Gets or sets the card setting for AllowSizing.
		/// </summary>
		public bool AllowSizing
		{
			get
			{
				return this.allowSizing;
			}
			set
			{
				if ( value != this.allowSizing )
				{
					this.allowSizing = value;
					this.NotifyPropChange( PropertyIds.AllowSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if AllowSizing is set to a non-default value.
		/// </summary>
		internal bool ShouldSerializeAllowSizing()
		{
			return this.allowSizing != true;
		}

		/// <summary>
		/// Resets AllowSizing to its default value.
		/// </summary>
		public void ResetAllowSizing()
		{
			this.AllowSizing = true;
		}

		#endregion // AllowSizing

	}
}
