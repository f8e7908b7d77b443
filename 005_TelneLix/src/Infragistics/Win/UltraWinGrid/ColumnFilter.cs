using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The filter of one column: the <see cref="FilterConditions"/> a row's cell must meet, combined
	/// with the <see cref="LogicalOperator"/>, for the row to stay filtered in. The filter row also keeps
	/// here what the user has typed into the column's operator and operand cells until it is applied.
	/// </summary>
	[Serializable]
	public class ColumnFilter : SubObjectBase, ISerializable
	{
		#region Member Variables

		private UltraGridColumn column;
		private FilterConditionsCollection filterConditions;
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

		// The column a deserialized filter was saved for, until the filter is copied into a band's filters.
		private SerializedColumnID serializedColumnId;

		// Operator and operand entered in the filter row and not applied yet.
		internal object filterRowOperatorValue;
		internal object filterRowOperandValue;
		internal bool filterOperatorModifiedSinceLastApply;
		internal bool filterOperandModifiedSinceLastApply;

		// Editor context of the filter row's operator cell of this column.
		internal object filterRowOperatorEditorContext;

		// Text shown in the filter cell in place of the conditions, when they came from a
		// filter condition or column filter picked in the filter cell's drop down.
		internal string displayTextOverride;

		#endregion // Member Variables

		#region Constructors

		internal ColumnFilter( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected ColumnFilter( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Column":
						this.serializedColumnId = (SerializedColumnID)Utils.DeserializeProperty( entry, typeof( SerializedColumnID ), null );
						break;
					case "LogicalOperator":
						this.logicalOperator = (FilterLogicalOperator)Utils.DeserializeProperty( entry, typeof( FilterLogicalOperator ), this.logicalOperator );
						break;
					case "FilterConditions":
						this.filterConditions = (FilterConditionsCollection)Utils.DeserializeProperty( entry, typeof( FilterConditionsCollection ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Public Properties

		#region Column

		/// <summary>
		/// Returns the column this filter belongs to.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		#endregion // Column

		#region FilterConditions

		/// <summary>
		/// Returns the conditions of the filter.
		/// </summary>
		public FilterConditionsCollection FilterConditions
		{
			get
			{
				if ( null == this.filterConditions )
				{
					this.filterConditions = new FilterConditionsCollection( this );
					this.filterConditions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.filterConditions;
			}
		}

		#endregion // FilterConditions

		#region LogicalOperator

		/// <summary>
		/// Returns or sets how the conditions are combined: a row passes if it meets all of them (And) or any of them (Or).
		/// </summary>
		public FilterLogicalOperator LogicalOperator
		{
			get { return this.logicalOperator; }
			set
			{
				if ( value != this.logicalOperator )
				{
					if ( !Enum.IsDefined( typeof( FilterLogicalOperator ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( FilterLogicalOperator ) );

					this.logicalOperator = value;
					this.NotifyPropChange( PropertyIds.LogicalOperator );
				}
			}
		}

		#endregion // LogicalOperator

		#endregion // Public Properties

		#region Public Methods

		#region ClearFilterConditions

		/// <summary>
		/// Removes all the conditions, so that the filter lets every row pass.
		/// </summary>
		public void ClearFilterConditions( )
		{
			this.FilterConditions.Clear( );
		}

		#endregion // ClearFilterConditions

		#region Clone

		/// <summary>
		/// Returns a copy of the filter for the same column, with copies of its conditions.
		/// </summary>
		public ColumnFilter Clone( )
		{
			ColumnFilter clone = new ColumnFilter( this.column );
			clone.serializedColumnId = this.serializedColumnId;
			clone.InitializeFrom( this );
			return clone;
		}

		#endregion // Clone

		#region ToString

		/// <summary>
		/// Returns the conditions of the filter as text, joined by the logical operator.
		/// </summary>
		public override string ToString( )
		{
			StringBuilder sb = new StringBuilder( );

			if ( null != this.filterConditions )
			{
				for ( int i = 0; i < this.filterConditions.Count; i++ )
				{
					if ( i > 0 )
						sb.Append( ' ' ).Append( this.logicalOperator.ToString( ) ).Append( ' ' );

					this.filterConditions[i].ToString( sb, true );
				}
			}

			return sb.ToString( );
		}

		#endregion // ToString

		#endregion // Public Methods

		#region Internal Properties and Methods

		#region HasFilterConditions

		internal bool HasFilterConditions
		{
			get { return null != this.filterConditions && this.filterConditions.Count > 0; }
		}

		#endregion // HasFilterConditions

		#region SerializedColumnId

		// The column a deserialized filter was saved for.
		//
		internal SerializedColumnID SerializedColumnId
		{
			get { return this.serializedColumnId; }
		}

		#endregion // SerializedColumnId

		#region ClearEditModeInfo

		// Forgets the operator and operand entered in the filter row, once they are applied or cleared.
		//
		internal void ClearEditModeInfo( )
		{
			this.filterRowOperatorValue = null;
			this.filterRowOperandValue = null;
			this.filterOperatorModifiedSinceLastApply = false;
			this.filterOperandModifiedSinceLastApply = false;
		}

		#endregion // ClearEditModeInfo

		#region InitializeFrom

		// Takes over the logical operator and copies of the conditions of the source filter.
		//
		internal void InitializeFrom( ColumnFilter source )
		{
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			this.logicalOperator = source.logicalOperator;
			this.displayTextOverride = source.displayTextOverride;

			if ( source.HasFilterConditions )
				this.FilterConditions.InitializeFrom( source.filterConditions );
			else if ( null != this.filterConditions )
				this.filterConditions.Clear( );

			this.NotifyPropChange( PropertyIds.FilterConditions );
		}

		#endregion // InitializeFrom

		#region InternalEquals

		// Returns true if the other filter has the same logical operator and equal conditions.
		//
		internal bool InternalEquals( ColumnFilter other )
		{
			if ( null == other )
				return false;

			int count = this.HasFilterConditions ? this.filterConditions.Count : 0;
			int otherCount = other.HasFilterConditions ? other.filterConditions.Count : 0;

			if ( count != otherCount )
				return false;

			if ( count > 1 && this.logicalOperator != other.logicalOperator )
				return false;

			for ( int i = 0; i < count; i++ )
			{
				if ( !this.filterConditions[i].InternalEquals( other.filterConditions[i] ) )
					return false;
			}

			return true;
		}

		#endregion // InternalEquals

		#region DoesRowPassFilter

		// Returns true if the row meets the conditions combined with the logical operator. A filter
		// without conditions lets every row pass.
		//
		internal bool DoesRowPassFilter( UltraGridRow row )
		{
			if ( !this.HasFilterConditions )
				return true;

			bool isOr = FilterLogicalOperator.Or == this.logicalOperator;

			for ( int i = 0; i < this.filterConditions.Count; i++ )
			{
				bool meets = this.filterConditions[i].MeetsCriteria( row );

				if ( isOr && meets )
					return true;

				if ( !isOr && !meets )
					return false;
			}

			return !isOr;
		}

		#endregion // DoesRowPassFilter

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes on the changes of the conditions.
		/// </summary>
		/// <param name="propChange">The change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.FilterConditions, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#endregion // Internal Properties and Methods

		#region ISerializable Members

		/// <summary>
		/// Saves the column, the logical operator and the conditions of the filter.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			SerializedColumnID columnId = null != this.column && null != this.column.Band
				? this.column.Band.GetSerializedColumnId( this.column )
				: this.serializedColumnId;

			if ( null != columnId )
				Utils.SerializeProperty( info, "Column", columnId );

			if ( FilterLogicalOperator.And != this.logicalOperator )
				Utils.SerializeProperty( info, "LogicalOperator", this.logicalOperator );

			if ( this.HasFilterConditions )
				Utils.SerializeProperty( info, "FilterConditions", this.filterConditions );
		}

		#endregion // ISerializable Members
	}
}
