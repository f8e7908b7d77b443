using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A named row layout of a band: the row layout settings of its columns and groups, kept in the
	/// band's <see cref="RowLayoutsCollection"/>.
	/// </summary>
	[Serializable]
	public class RowLayout : KeyedSubObjectBase, ISerializable
	{
		#region Member Variables

		private RowLayoutColumnInfosCollection columnInfos;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Used by the runtime when deserializing the row layout.
		/// </summary>
		protected RowLayout( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "ColumnInfos":
						this.columnInfos = (RowLayoutColumnInfosCollection)Utils.DeserializeProperty( entry, typeof( RowLayoutColumnInfosCollection ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Band

		/// <summary>
		/// The band whose row layouts hold this one.
		/// </summary>
		internal UltraGridBand Band
		{
			get
			{
				RowLayoutsCollection rowLayouts = this.PrimaryCollection as RowLayoutsCollection;

				return null != rowLayouts ? rowLayouts.Band : null;
			}
		}

		#endregion // Band

		#region ISerializable

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			if ( null != this.columnInfos && this.columnInfos.ShouldSerialize() )
				Utils.SerializeProperty( info, "ColumnInfos", this.columnInfos );

			this.SerializeTag( info );
		}

		#endregion // ISerializable
	}
}
