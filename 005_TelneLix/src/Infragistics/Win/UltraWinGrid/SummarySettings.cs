using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// One summary of a band: what is calculated (<see cref="SummaryType"/>) over which column
	/// (<see cref="SourceColumn"/>), and where and how its value is shown. Every rows collection of the band
	/// holds a <see cref="SummaryValue"/> for it.
	/// </summary>
	[Serializable]
	public class SummarySettings : KeyedSubObjectBase, ISerializable
	{
		#region Member Variables

		private SummarySettingsCollection parentCollection;
		private SummaryType summaryType = SummaryType.Sum;
		private ICustomSummaryCalculator customSummaryCalculator;
		private UltraGridColumn sourceColumn;
		private SummaryPosition summaryPosition = SummaryPosition.UseSummaryPositionColumn;
		private UltraGridColumn summaryPositionColumn;
		private string displayFormat;
		private SummaryDisplayAreas summaryDisplayArea = SummaryDisplayAreas.Bottom | SummaryDisplayAreas.InGroupByRows;
		private string toolTipText;
		private Infragistics.Win.Appearance appearance;
		private Infragistics.Win.Appearance groupBySummaryValueAppearance;
		private FormulaHolder formulaHolder;

		// Bumped whenever something the calculated values depend on changes, so that the
		// summary values recalculate.
		private int summaryCalculationsVersion;

		// Read from a saved layout until the summary is copied into a band's summaries.
		private SerializedColumnID serializedSourceColumnId;
		private SerializedColumnID serializedSummaryPositionColumnId;
		private string serializedFormula;

		#endregion // Member Variables

		#region Constructors

		internal SummarySettings( SummarySettingsCollection parentCollection, string key, SummaryType summaryType,
			ICustomSummaryCalculator customSummaryCalculator, UltraGridColumn sourceColumn,
			SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn ) : base( key )
		{
			if ( null == parentCollection )
				throw new ArgumentNullException( "parentCollection" );

			if ( !Enum.IsDefined( typeof( SummaryType ), summaryType ) )
				throw new InvalidEnumArgumentException( "summaryType", (int)summaryType, typeof( SummaryType ) );

			if ( !Enum.IsDefined( typeof( SummaryPosition ), summaryPosition ) )
				throw new InvalidEnumArgumentException( "summaryPosition", (int)summaryPosition, typeof( SummaryPosition ) );

			if ( SummaryType.Custom == summaryType && null == customSummaryCalculator )
				throw new ArgumentNullException( "customSummaryCalculator" );

			this.parentCollection = parentCollection;
			this.summaryType = summaryType;
			this.customSummaryCalculator = customSummaryCalculator;
			this.sourceColumn = sourceColumn;
			this.summaryPosition = summaryPosition;
			this.summaryPositionColumn = summaryPositionColumn;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected SummarySettings( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "SummaryType":
						this.summaryType = (SummaryType)Utils.DeserializeProperty( entry, typeof( SummaryType ), this.summaryType );
						break;
					case "SourceColumn":
						this.serializedSourceColumnId = (SerializedColumnID)Utils.DeserializeProperty( entry, typeof( SerializedColumnID ), null );
						break;
					case "SummaryPosition":
						this.summaryPosition = (SummaryPosition)Utils.DeserializeProperty( entry, typeof( SummaryPosition ), this.summaryPosition );
						break;
					case "SummaryPositionColumn":
						this.serializedSummaryPositionColumnId = (SerializedColumnID)Utils.DeserializeProperty( entry, typeof( SerializedColumnID ), null );
						break;
					case "DisplayFormat":
						this.displayFormat = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "SummaryDisplayArea":
						this.summaryDisplayArea = (SummaryDisplayAreas)Utils.DeserializeProperty( entry, typeof( SummaryDisplayAreas ), this.summaryDisplayArea );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Formula":
						this.serializedFormula = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Public Properties

		#region SummaryType

		/// <summary>
		/// Returns or sets what is calculated.
		/// </summary>
		public SummaryType SummaryType
		{
			get { return this.summaryType; }
			set
			{
				if ( value != this.summaryType )
				{
					if ( !Enum.IsDefined( typeof( SummaryType ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( SummaryType ) );

					this.summaryType = value;
					this.DirtySummaryCalculations( );
					this.NotifyPropChange( PropertyIds.SummaryType );
				}
			}
		}

		#endregion // SummaryType

		#region CustomSummaryCalculator

		/// <summary>
		/// Returns the calculator of a summary of type Custom.
		/// </summary>
		public ICustomSummaryCalculator CustomSummaryCalculator
		{
			get { return this.customSummaryCalculator; }
		}

		#endregion // CustomSummaryCalculator

		#region SourceColumn

		/// <summary>
		/// Returns the column whose values are summarized. It is a column of the band of the summary or of a descendant band.
		/// </summary>
		public UltraGridColumn SourceColumn
		{
			get { return this.sourceColumn; }
		}

		#endregion // SourceColumn

		#region SummaryPosition

		/// <summary>
		/// Returns or sets where the summary is shown in the footer: under a column, or at the left, center or right of a line of its own.
		/// </summary>
		public SummaryPosition SummaryPosition
		{
			get { return this.summaryPosition; }
			set
			{
				if ( value != this.summaryPosition )
				{
					if ( !Enum.IsDefined( typeof( SummaryPosition ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( SummaryPosition ) );

					this.summaryPosition = value;
					this.NotifyPropChange( PropertyIds.SummaryPosition );
				}
			}
		}

		#endregion // SummaryPosition

		#region DisplayFormat

		/// <summary>
		/// Returns or sets the format the value is shown with, for example "Total = {0:N2}". When not set, the
		/// name of the summary type followed by the value is shown.
		/// </summary>
		public string DisplayFormat
		{
			get { return this.displayFormat; }
			set
			{
				if ( value != this.displayFormat )
				{
					this.displayFormat = value;
					this.NotifyPropChange( PropertyIds.DisplayFormat );
				}
			}
		}

		#endregion // DisplayFormat

		#region SummaryDisplayArea

		/// <summary>
		/// Returns or sets in which areas (footers at the top or bottom of the rows, group-by rows) the summary is shown.
		/// </summary>
		public SummaryDisplayAreas SummaryDisplayArea
		{
			get { return this.summaryDisplayArea; }
			set
			{
				if ( value != this.summaryDisplayArea )
				{
					this.summaryDisplayArea = value;
					this.NotifyPropChange( PropertyIds.SummaryDisplayArea );
				}
			}
		}

		#endregion // SummaryDisplayArea

		#region ToolTipText

		/// <summary>
		/// Returns or sets the tool tip of the summary's values.
		/// </summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set
			{
				if ( value != this.toolTipText )
				{
					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		#endregion // ToolTipText

		#region Formula

		/// <summary>
		/// Returns or sets the formula of a summary of type Formula, calculated by the grid's calc manager.
		/// </summary>
		public string Formula
		{
			get { return null != this.formulaHolder ? this.formulaHolder.Formula : this.serializedFormula; }
			set
			{
				if ( value != this.Formula )
				{
					this.FormulaHolder.Formula = value;
					this.DirtySummaryCalculations( );
					this.NotifyPropChange( PropertyIds.Formula );
				}
			}
		}

		#endregion // Formula

		#region Appearance

		/// <summary>
		/// Returns the appearance of the summary's values in the summary footers.
		/// </summary>
		public Infragistics.Win.Appearance Appearance
		{
			get
			{
				if ( null == this.appearance )
				{
					this.appearance = new Infragistics.Win.Appearance( );
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearance;
			}
		}

		/// <summary>
		/// Returns true if the appearance has been made.
		/// </summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		#endregion // Appearance

		#region GroupBySummaryValueAppearance

		/// <summary>
		/// Returns the appearance of the summary's values in group-by rows.
		/// </summary>
		public Infragistics.Win.Appearance GroupBySummaryValueAppearance
		{
			get
			{
				if ( null == this.groupBySummaryValueAppearance )
				{
					this.groupBySummaryValueAppearance = new Infragistics.Win.Appearance( );
					this.groupBySummaryValueAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupBySummaryValueAppearance;
			}
		}

		/// <summary>
		/// Returns true if the group-by summary value appearance has been made.
		/// </summary>
		[Browsable( false )]
		public bool HasGroupBySummaryValueAppearance
		{
			get { return null != this.groupBySummaryValueAppearance; }
		}

		#endregion // GroupBySummaryValueAppearance

		#region Band

		/// <summary>
		/// Returns the band the summary belongs to.
		/// </summary>
		public UltraGridBand Band
		{
			get { return null != this.parentCollection ? this.parentCollection.Band : null; }
		}

		#endregion // Band

		#endregion // Public Properties

		#region Internal Properties

		internal SummarySettingsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBand band = this.Band;
				return null != band ? band.Layout : null;
			}
		}

		internal int SummaryCalculationsVersion
		{
			get { return this.summaryCalculationsVersion; }
		}

		// The column the summary is shown under: the summary position column if one is set, else
		// the source column when it is a column of this band. Null for summaries shown at the left,
		// center or right of a footer line.
		//
		internal UltraGridColumn SummaryPositionColumnResolved
		{
			get
			{
				if ( SummaryPosition.UseSummaryPositionColumn != this.summaryPosition )
					return null;

				UltraGridBand band = this.Band;

				if ( null != this.summaryPositionColumn && this.summaryPositionColumn.Band == band )
					return this.summaryPositionColumn;

				if ( null != this.sourceColumn && this.sourceColumn.Band == band )
					return this.sourceColumn;

				return null;
			}
		}

		// The display format, or the summary type's name followed by the value.
		//
		internal string DisplayFormatResolved
		{
			get
			{
				if ( null != this.displayFormat )
					return this.displayFormat;

				if ( SummaryType.Formula == this.summaryType || SummaryType.Custom == this.summaryType )
					return "{0}";

				return SummarySettings.GetSummaryTypeName( this.summaryType ) + " = {0}";
			}
		}

		// The name a summary type is shown with: the localized name, else the name of the value.
		//
		internal static string GetSummaryTypeName( SummaryType summaryType )
		{
			string typeName = SR.GetString( "SummaryType_" + summaryType.ToString( ) );
			if ( null == typeName || 0 == typeName.Length )
				typeName = summaryType.ToString( );

			return typeName;
		}

		// Values are formatted with the format info of the source column.
		//
		internal IFormatProvider DisplayFormatProviderResolved
		{
			get { return null != this.sourceColumn ? this.sourceColumn.FormatInfo : null; }
		}

		internal bool ShowCalculatingTextResolved
		{
			get { return null == this.sourceColumn || this.sourceColumn.ShowCalculatingTextResolved; }
		}

		internal bool HasFormulaHolder
		{
			get { return null != this.formulaHolder; }
		}

		internal FormulaHolder FormulaHolder
		{
			get
			{
				if ( null == this.formulaHolder )
				{
					this.formulaHolder = new FormulaHolder( this );

					if ( null != this.serializedFormula )
					{
						this.formulaHolder.Formula = this.serializedFormula;
						this.serializedFormula = null;
					}
				}

				return this.formulaHolder;
			}
		}

		internal SummarySettingsReference CalcReference
		{
			get { return (SummarySettingsReference)this.FormulaHolder.CalcReference; }
		}

		internal bool HasActiveFormula
		{
			get
			{
				return SummaryType.Formula == this.summaryType
					&& null != this.formulaHolder && this.formulaHolder.HasActiveFormula;
			}
		}

		internal bool IsStillValid
		{
			get
			{
				UltraGridBand band = this.Band;

				return !this.Disposed
					&& null != band && band.IsStillValid
					&& this.parentCollection.Contains( this );
			}
		}

		#endregion // Internal Properties

		#region Internal Methods

		// Makes the summary values recalculate.
		//
		internal void DirtySummaryCalculations( )
		{
			this.summaryCalculationsVersion++;
		}

		// Copies the settings of the source, matching its columns to the columns of this summary's band.
		//
		internal void InitializeFrom( SummarySettings source )
		{
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			this.summaryType = source.summaryType;
			this.customSummaryCalculator = source.customSummaryCalculator;
			this.summaryPosition = source.summaryPosition;
			this.displayFormat = source.displayFormat;
			this.summaryDisplayArea = source.summaryDisplayArea;
			this.toolTipText = source.toolTipText;

			UltraGridBand band = this.Band;
			this.sourceColumn = SummarySettings.GetMatchingColumn( band, source.sourceColumn, source.serializedSourceColumnId );
			this.summaryPositionColumn = SummarySettings.GetMatchingColumn( band, source.summaryPositionColumn, source.serializedSummaryPositionColumnId );

			if ( source.HasAppearance )
			{
				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearance = (Infragistics.Win.Appearance)source.appearance.Clone( );
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( source.HasGroupBySummaryValueAppearance )
			{
				if ( null != this.groupBySummaryValueAppearance )
					this.groupBySummaryValueAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.groupBySummaryValueAppearance = (Infragistics.Win.Appearance)source.groupBySummaryValueAppearance.Clone( );
				this.groupBySummaryValueAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			string formula = source.Formula;
			if ( null != formula || this.HasFormulaHolder )
				this.FormulaHolder.Formula = formula;

			this.DirtySummaryCalculations( );
		}

		// The source column may be a column of a descendant band; it is found in the band of the same
		// key among the descendants of the band.
		//
		private static UltraGridColumn GetMatchingColumn( UltraGridBand band, UltraGridColumn sourceColumn, SerializedColumnID serializedColumnId )
		{
			if ( null == band )
				return null;

			if ( null != sourceColumn )
			{
				if ( null == sourceColumn.Band || null == band.Layout )
					return null;

				if ( sourceColumn.Band.Layout == band.Layout )
					return sourceColumn;

				string bandKey = sourceColumn.Band.Key;
				UltraGridBand targetBand = null != bandKey && band.Layout.Bands.Exists( bandKey ) ? band.Layout.Bands[bandKey] : null;
				string key = sourceColumn.Key;

				return null != targetBand && null != key && targetBand.Columns.Exists( key ) ? targetBand.Columns[key] : null;
			}

			return null != serializedColumnId ? band.GetMatchingColumn( serializedColumnId ) : null;
		}

		/// <summary>
		/// Passes on the changes of the appearances.
		/// </summary>
		/// <param name="propChange">The change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasAppearance && propChange.Source == this.appearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( this.HasGroupBySummaryValueAppearance && propChange.Source == this.groupBySummaryValueAppearance )
				this.NotifyPropChange( PropertyIds.GroupBySummaryValueAppearance, propChange );
		}

		/// <summary>
		/// Releases the appearances when the summary is removed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearance )
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.groupBySummaryValueAppearance )
				this.groupBySummaryValueAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.formulaHolder )
				this.formulaHolder.RemoveReferenceFromCalcNetwork( );

			base.OnDispose( );
		}

		#endregion // Internal Methods

		#region ISerializable Members

		/// <summary>
		/// Saves the settings of the summary.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			if ( this.ShouldSerializeKey( ) )
				Utils.SerializeProperty( info, "Key", this.Key );

			Utils.SerializeProperty( info, "SummaryType", this.summaryType );
			Utils.SerializeProperty( info, "SummaryPosition", this.summaryPosition );
			Utils.SerializeProperty( info, "SummaryDisplayArea", this.summaryDisplayArea );

			SerializedColumnID sourceColumnId = this.GetSerializedColumnId( this.sourceColumn, this.serializedSourceColumnId );
			if ( null != sourceColumnId )
				Utils.SerializeProperty( info, "SourceColumn", sourceColumnId );

			SerializedColumnID positionColumnId = this.GetSerializedColumnId( this.summaryPositionColumn, this.serializedSummaryPositionColumnId );
			if ( null != positionColumnId )
				Utils.SerializeProperty( info, "SummaryPositionColumn", positionColumnId );

			if ( null != this.displayFormat )
				Utils.SerializeProperty( info, "DisplayFormat", this.displayFormat );

			if ( null != this.toolTipText )
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );

			string formula = this.Formula;
			if ( null != formula )
				Utils.SerializeProperty( info, "Formula", formula );
		}

		private SerializedColumnID GetSerializedColumnId( UltraGridColumn column, SerializedColumnID serializedColumnId )
		{
			if ( null != column && null != column.Band )
				return column.Band.GetSerializedColumnId( column );

			return serializedColumnId;
		}

		#endregion // ISerializable Members
	}
}
