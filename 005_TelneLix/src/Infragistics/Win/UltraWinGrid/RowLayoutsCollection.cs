using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The named row layouts stored with a band: each keeps an arrangement of the band's columns and
	/// groups that is saved and loaded with the band.
	/// </summary>
	[Serializable]
	public class RowLayoutsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		#region Member Variables

		private UltraGridBand band;

		#endregion // Member Variables

		#region Constructors

		internal RowLayoutsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		/// <summary>
		/// Used by the runtime when deserializing the row layouts.
		/// </summary>
		protected RowLayoutsCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( RowLayout ) )
				{
					RowLayout rowLayout = (RowLayout)Utils.DeserializeProperty( entry, typeof( RowLayout ), null );

					if ( null != rowLayout )
						this.InternalAdd( rowLayout );
				}
				else if ( "Tag" == entry.Name )
					this.DeserializeTag( entry );
			}
		}

		#endregion // Constructors

		#region Band

		/// <summary>
		/// The band the row layouts belong to.
		/// </summary>
		internal UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		#endregion // Band

		#region Clear

		/// <summary>
		/// Removes all the row layouts.
		/// </summary>
		public void Clear()
		{
			if ( 0 == this.Count )
				return;

			this.InternalClear();

			this.NotifyPropChange( PropertyIds.Clear );
		}

		#endregion // Clear

		#region Base class overrides

		/// <summary>
		/// The row layouts are added by loading a band, not through the collection.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 2;
			}
		}

		#endregion // Base class overrides

		#region ISerializable

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.SerializeTag( info );

			for ( int i = 0; i < this.List.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this.List[ i ] );
		}

		#endregion // ISerializable
	}
}
