using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{

	/// <summary>
	/// The MergedToolsCollection class is used maintain the collection of Tool instances 
	/// for the UltraToolbarsManager.
	/// </summary>
	[Serializable]
	public class MergedToolsCollection : Infragistics.Win.UltraWinToolbars.ToolsCollectionBase,
		ISerializable
	{
		#region Constructor

		internal MergedToolsCollection( IToolsCollectionOwner owner ) : base( owner ) 
		{}

		#endregion Constructor

		#region Deserialization Constructor

		// Implemented serialization not because neccessarily we want to serialize
		// this but we need a protected constructor which base class is implementing
		// that these classes reference in the ChangeInfo constructors.
		//
		protected MergedToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) { }

		#endregion Deserialization Constructor

		#region GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData

		#region PreventSerialization

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected override bool PreventSerialization
		{
			get
			{
				return 0 == this.Count;
			}
		}

		#endregion // PreventSerialization

		#region this[ keyLowercaseInterned, toolType ]

		// We need a collection indexer that has two keys - tool key and underlying tool type id.
		// It's possible to have multiple tools (see text on buttons and text on button menu tools)
		// with the same key so tools need to be differnetiated with their key and the underlying
		// tool type id.
		//
		internal ToolBase this[ string keyLowercaseInterned, ToolTypeID toolType ]
		{
			get
			{
				for ( int i = 0; i < this.Count; i++ )
				{
					ToolBase tool = this[i];
					if ( object.ReferenceEquals( ((Infragistics.Shared.IKeyedSubObjectEx)tool).KeyLowercaseInterned, keyLowercaseInterned ) 
						&& tool.UnderlyingToolTypeID == toolType )
						return tool;
				}

				return null;
			}
		}

		#endregion // this[ keyLowercaseInterned, toolType ]
	}
}
