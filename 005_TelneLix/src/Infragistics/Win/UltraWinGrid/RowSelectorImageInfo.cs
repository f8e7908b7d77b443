using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The images a layout shows in the row selectors for the states of a row (active, changed, being
	/// added and their combinations) in place of the grid's own indicators.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class RowSelectorImageInfo : SubObjectBase, ISerializable
	{
		#region RowState

		/// <summary>
		/// The states of a row a row selector image stands for.
		/// </summary>
		[Flags]
		internal enum RowState
		{
			Default = 0,
			Active = 1 << 0,
			DataChanged = 1 << 1,
			AddNewRow = 1 << 2
		}

		#endregion // RowState

		#region Member Variables

		private const int IMAGE_COUNT = 5;
		private const int ACTIVE_ROW = 0;
		private const int DATA_CHANGED = 1;
		private const int ACTIVE_AND_DATA_CHANGED = 2;
		private const int ADD_NEW_ROW = 3;
		private const int ACTIVE_AND_ADD_NEW_ROW = 4;

		private static readonly string[] ImageNames = { "ActiveRowImage", "DataChangedImage", "ActiveAndDataChangedImage", "AddNewRowImage", "ActiveAndAddNewRowImage" };

		private UltraGridLayout layout;

		// The images set for the states, and the grid's indicators turned into images for the states
		// that have none set.
		//
		private Image[] images = new Image[ IMAGE_COUNT ];
		private Image[] defaultImages = new Image[ IMAGE_COUNT ];

		#endregion // Member Variables

		#region Constructors

		internal RowSelectorImageInfo( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		/// <summary>
		/// Used by the runtime when deserializing the images.
		/// </summary>
		protected RowSelectorImageInfo( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				int index = Array.IndexOf( ImageNames, entry.Name );

				if ( index >= 0 )
					this.images[ index ] = (Image)Utils.DeserializeProperty( entry, typeof( Image ), null );
				else if ( "Tag" == entry.Name )
					this.DeserializeTag( entry );
			}
		}

		#endregion // Constructors

		#region InitLayout

		/// <summary>
		/// Attaches deserialized images to their layout, whose grid supplies the indicators of the states
		/// that have no image set.
		/// </summary>
		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;
			this.defaultImages = new Image[ IMAGE_COUNT ];
		}

		#endregion // InitLayout

		#region Images

		/// <summary>
		/// Returns or sets the image shown for the active row.
		/// </summary>
		[LocalizedDescription( "LD_RowSelectorImageInfo_P_ActiveRowImage" )]
		public Image ActiveRowImage
		{
			get { return this.images[ ACTIVE_ROW ]; }
			set { this.SetImage( ACTIVE_ROW, value ); }
		}

		/// <summary>
		/// Returns or sets the image shown for a row whose data has been changed.
		/// </summary>
		[LocalizedDescription( "LD_RowSelectorImageInfo_P_DataChangedImage" )]
		public Image DataChangedImage
		{
			get { return this.images[ DATA_CHANGED ]; }
			set { this.SetImage( DATA_CHANGED, value ); }
		}

		/// <summary>
		/// Returns or sets the image shown for the active row when its data has been changed.
		/// </summary>
		[LocalizedDescription( "LD_RowSelectorImageInfo_P_ActiveAndDataChangedImage" )]
		public Image ActiveAndDataChangedImage
		{
			get { return this.images[ ACTIVE_AND_DATA_CHANGED ]; }
			set { this.SetImage( ACTIVE_AND_DATA_CHANGED, value ); }
		}

		/// <summary>
		/// Returns or sets the image shown for a row being added.
		/// </summary>
		[LocalizedDescription( "LD_RowSelectorImageInfo_P_AddNewRowImage" )]
		public Image AddNewRowImage
		{
			get { return this.images[ ADD_NEW_ROW ]; }
			set { this.SetImage( ADD_NEW_ROW, value ); }
		}

		/// <summary>
		/// Returns or sets the image shown for the active row while it is being added.
		/// </summary>
		[LocalizedDescription( "LD_RowSelectorImageInfo_P_ActiveAndAddNewRowImage" )]
		public Image ActiveAndAddNewRowImage
		{
			get { return this.images[ ACTIVE_AND_ADD_NEW_ROW ]; }
			set { this.SetImage( ACTIVE_AND_ADD_NEW_ROW, value ); }
		}

		private void SetImage( int index, Image image )
		{
			if ( image != this.images[ index ] )
			{
				this.images[ index ] = image;
				this.NotifyPropChange( PropertyIds.RowSelectorImages );
			}
		}

		#endregion // Images

		#region Resolved images

		internal Image ActiveRowImageResolved
		{
			get { return this.GetImageResolved( ACTIVE_ROW ); }
		}

		internal Image DataChangedImageResolved
		{
			get { return this.GetImageResolved( DATA_CHANGED ); }
		}

		internal Image ActiveAndDataChangedImageResolved
		{
			get { return this.GetImageResolved( ACTIVE_AND_DATA_CHANGED ); }
		}

		internal Image AddNewRowImageResolved
		{
			get { return this.GetImageResolved( ADD_NEW_ROW ); }
		}

		internal Image ActiveAndAddNewRowImageResolved
		{
			get { return this.GetImageResolved( ACTIVE_AND_ADD_NEW_ROW ); }
		}

		// The set image, else the grid's indicator for the state.
		//
		private Image GetImageResolved( int index )
		{
			if ( null != this.images[ index ] )
				return this.images[ index ];

			if ( null == this.defaultImages[ index ] )
			{
				UltraGrid grid = null != this.layout ? this.layout.Grid as UltraGrid : null;
				if ( null == grid )
					return null;

				Icon icon;
				switch ( index )
				{
					case ACTIVE_ROW: icon = grid.ActiveRowIcon; break;
					case DATA_CHANGED: icon = grid.RowModifiedIcon; break;
					case ACTIVE_AND_DATA_CHANGED: icon = grid.ActiveRowModifiedIcon; break;
					case ADD_NEW_ROW: icon = grid.RowAddedIcon; break;
					default: icon = grid.ActiveRowAddedIcon; break;
				}

				if ( null != icon )
					this.defaultImages[ index ] = icon.ToBitmap();
			}

			return this.defaultImages[ index ];
		}

		// The grid's indicators are drawn in the fore color of the row selector; an image that was set
		// is drawn as it is.
		//
		internal bool ShouldColorizeActiveRowImage
		{
			get { return null == this.images[ ACTIVE_ROW ]; }
		}

		internal bool ShouldColorizeDataChangedImage
		{
			get { return null == this.images[ DATA_CHANGED ]; }
		}

		internal bool ShouldColorizeActiveAndDataChangedImage
		{
			get { return null == this.images[ ACTIVE_AND_DATA_CHANGED ]; }
		}

		internal bool ShouldColorizeAddNewRowImage
		{
			get { return null == this.images[ ADD_NEW_ROW ]; }
		}

		internal bool ShouldColorizeActiveAndAddNewRowImage
		{
			get { return null == this.images[ ACTIVE_AND_ADD_NEW_ROW ]; }
		}

		#endregion // Resolved images

		#region ShouldSerialize, Reset

		/// <summary>
		/// Returns true if any image has been set.
		/// </summary>
		internal bool ShouldSerialize()
		{
			for ( int i = 0; i < IMAGE_COUNT; i++ )
			{
				if ( null != this.images[ i ] )
					return true;
			}

			return this.ShouldSerializeTag();
		}

		/// <summary>
		/// Clears the images that were set.
		/// </summary>
		public void Reset()
		{
			bool changed = false;

			for ( int i = 0; i < IMAGE_COUNT; i++ )
			{
				changed |= null != this.images[ i ];
				this.images[ i ] = null;
			}

			this.ResetTag();

			if ( changed )
				this.NotifyPropChange( PropertyIds.RowSelectorImages );
		}

		#endregion // ShouldSerialize, Reset

		#region ISerializable

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < IMAGE_COUNT; i++ )
			{
				if ( null != this.images[ i ] )
					Utils.SerializeProperty( info, ImageNames[ i ], this.images[ i ] );
			}

			this.SerializeTag( info );
		}

		#endregion // ISerializable
	}
}
