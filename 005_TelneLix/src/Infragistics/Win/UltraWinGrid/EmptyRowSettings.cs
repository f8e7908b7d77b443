using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings of the empty rows a layout can show in the space below its last row: whether they are
	/// shown, how they line up with the data rows and the appearance of the area they fill.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class EmptyRowSettings : SubObjectBase, ISerializable
	{
		#region Member Variables

		private UltraGridLayout layout;
		private bool showEmptyRows = false;
		private EmptyRowStyle style = EmptyRowStyle.AlignWithDataRows;
		private AppearanceHolder emptyAreaAppearanceHolder;

		// The rows the empty rows are drawn with: the first one below the data rows and the ones after it.
		//
		private UltraGridEmptyRow firstEmptyRow;
		private UltraGridEmptyRow emptyRow;

		#endregion // Member Variables

		#region Constructors

		internal EmptyRowSettings( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>
		/// Used by the runtime when deserializing the settings.
		/// </summary>
		protected EmptyRowSettings( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "ShowEmptyRows":
						this.showEmptyRows = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showEmptyRows );
						break;
					case "Style":
						this.style = (EmptyRowStyle)Utils.DeserializeProperty( entry, typeof( EmptyRowStyle ), this.style );
						break;
					case "EmptyAreaAppearance":
						this.emptyAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						if ( null != this.emptyAreaAppearanceHolder )
							this.emptyAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region ShowEmptyRows

		/// <summary>
		/// Returns or sets whether empty rows fill the space below the last row.
		/// </summary>
		public bool ShowEmptyRows
		{
			get
			{
				return this.showEmptyRows;
			}
			set
			{
				if ( value != this.showEmptyRows )
				{
					this.showEmptyRows = value;
					this.NotifyPropChange( PropertyIds.EmptyRowSettings );
				}
			}
		}

		/// <summary>
		/// True if empty rows are drawn: they are asked for and the layout is the one on screen.
		/// </summary>
		internal bool ShowEmptyRowsResolved
		{
			get
			{
				return this.showEmptyRows && null != this.layout && this.layout.IsDisplayLayout;
			}
		}

		#endregion // ShowEmptyRows

		#region Style

		/// <summary>
		/// Returns or sets how the empty rows line up with the data rows (their row selectors and first cell).
		/// </summary>
		public EmptyRowStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					GridUtils.ValidateEnum( typeof( EmptyRowStyle ), value );
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		#endregion // Style

		#region EmptyAreaAppearance

		/// <summary>
		/// The appearance of the area the empty rows fill.
		/// </summary>
		public AppearanceBase EmptyAreaAppearance
		{
			get
			{
				if ( null == this.emptyAreaAppearanceHolder )
				{
					this.emptyAreaAppearanceHolder = new AppearanceHolder();
					this.emptyAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.layout )
					this.emptyAreaAppearanceHolder.Collection = this.layout.Appearances;

				return this.emptyAreaAppearanceHolder.Appearance;
			}
		}

		internal bool HasEmptyAreaAppearance
		{
			get
			{
				return null != this.emptyAreaAppearanceHolder && this.emptyAreaAppearanceHolder.HasAppearance;
			}
		}

		#endregion // EmptyAreaAppearance

		#region FirstEmptyRow, EmptyRow

		/// <summary>
		/// The row the first empty row (right below the data rows) is drawn with.
		/// </summary>
		internal UltraGridEmptyRow FirstEmptyRow
		{
			get
			{
				this.VerifyEmptyRows();
				return this.firstEmptyRow;
			}
		}

		/// <summary>
		/// The row the empty rows after the first one are drawn with.
		/// </summary>
		internal UltraGridEmptyRow EmptyRow
		{
			get
			{
				this.VerifyEmptyRows();
				return this.emptyRow;
			}
		}

		// The empty rows belong to the layout's root rows; they are made again when the layout gets
		// other root rows (another data source).
		//
		private void VerifyEmptyRows()
		{
			RowsCollection rows = null != this.layout ? this.layout.Rows : null;

			if ( null == this.firstEmptyRow || this.firstEmptyRow.ParentCollection != rows )
			{
				this.firstEmptyRow = null != rows ? new UltraGridEmptyRow( rows ) : null;
				this.emptyRow = null != rows ? new UltraGridEmptyRow( rows ) : null;
			}
		}

		#endregion // FirstEmptyRow, EmptyRow

		#region Appearances

		/// <summary>
		/// Resolves the appearance of an empty row: the override's EmptyRows appearance of the root band.
		/// </summary>
		internal void ResolveRowAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			this.MergeEmptyRowsAppearance( ref appData, ref context );
		}

		/// <summary>
		/// Resolves the appearance of the cells of an empty row: they look like the empty row.
		/// </summary>
		internal void ResolveCellAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			this.MergeEmptyRowsAppearance( ref appData, ref context );
		}

		private void MergeEmptyRowsAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			UltraGridBand band = null != this.layout ? this.layout.BandZero : null;
			if ( null != band )
				band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.EmptyRows, RoleState.Normal );
		}

		/// <summary>
		/// Resolves the appearance of the area the empty rows fill.
		/// </summary>
		internal void ResolveEmptyAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if ( this.HasEmptyAreaAppearance )
				this.EmptyAreaAppearance.MergeData( ref appData, ref flags );
		}

		/// <summary>
		/// A change of the empty area appearance is a change of the settings.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.EmptyRowSettings, propChange );
		}

		#endregion // Appearances

		#region Serialization, copying

		/// <summary>
		/// Returns true if any setting needs to be persisted.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.showEmptyRows
				|| EmptyRowStyle.AlignWithDataRows != this.style
				|| ( this.HasEmptyAreaAppearance && this.emptyAreaAppearanceHolder.ShouldSerialize() )
				|| this.ShouldSerializeTag();
		}

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.showEmptyRows )
				Utils.SerializeProperty( info, "ShowEmptyRows", this.showEmptyRows );
			if ( EmptyRowStyle.AlignWithDataRows != this.style )
				Utils.SerializeProperty( info, "Style", this.style );
			if ( this.HasEmptyAreaAppearance && this.emptyAreaAppearanceHolder.ShouldSerialize() )
				Utils.SerializeProperty( info, "EmptyAreaAppearance", this.emptyAreaAppearanceHolder );
			this.SerializeTag( info );
		}

		/// <summary>
		/// Attaches the deserialized settings to their layout (and the appearance to its appearances).
		/// </summary>
		internal void OnDeserializationComplete( UltraGridLayout layout )
		{
			this.layout = layout;

			if ( null != this.emptyAreaAppearanceHolder && null != layout )
				this.emptyAreaAppearanceHolder.Collection = layout.Appearances;
		}

		/// <summary>
		/// Takes over the settings of the source.
		/// </summary>
		internal void InitializeFrom( EmptyRowSettings source )
		{
			this.showEmptyRows = source.showEmptyRows;
			this.style = source.style;

			if ( source.HasEmptyAreaAppearance )
			{
				AppearanceBase appearance = this.EmptyAreaAppearance;
				this.emptyAreaAppearanceHolder.InitializeFrom( source.emptyAreaAppearanceHolder );
			}
			else if ( null != this.emptyAreaAppearanceHolder )
				this.emptyAreaAppearanceHolder.Reset();

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			this.NotifyPropChange( PropertyIds.EmptyRowSettings );
		}

		#endregion // Serialization, copying
	}
}
