using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;

using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The RootToolsCollection class is used maintain the collection of Tool instances 
	/// for the UltraToolbarsManager.
	/// </summary>
	[Serializable]
	public class RootToolsCollection : Infragistics.Win.UltraWinToolbars.ToolsCollectionBase, ISerializable
	{
		#region Constructor

		internal RootToolsCollection( IToolsCollectionOwner owner ) : base( owner ) 
		{}

		#endregion Constructor

		#region Deserialization Constructor

		// Implemented serialization not because neccessarily we want to serialize
		// this but we need a protected constructor which base class is implementing
		// that these classes reference in the ChangeInfo constructors.
		//
		/// <summary>
		/// Initializes a new instance of the <see cref="RootToolsCollection"/> class. 
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected RootToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) { }

		#endregion Deserialization Constructor

		#region GetObjectData
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		#endregion // GetObjectData
		#region Data

		// It's common for tools collection to typically have about 70 tools.
		//
		private int initialCapacity = 70;

		#endregion Data

		#region InitialCapacityResolved

		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#endregion InitialCapacityResolved

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a new tool at the end of the collection.
		/// </summary>
		/// <param name="tool">Tool to add</param>
		/// <returns>Index of the newly added tool</returns>
		/// <seealso cref="ToolsCollection.AddTool(string)"/>
		[EditorBrowsable]
		public override int Add( ToolBase tool )
		{
			return base.Add ( tool );
		}

		#endregion Add

		#region AddRange

		/// <summary>
		/// Adds an array of tools at the end of the collection.
		/// </summary>
		/// <param name="tools">Collection of tools to add</param>
		[EditorBrowsable]
		public override void AddRange( ToolBase[] tools )
		{
			base.AddRange ( tools );
		}

		#endregion AddRange

		#region Clear

		/// <summary>
		/// Clears all the tools.
		/// </summary>
		[EditorBrowsable]
		public override void Clear( )
		{
			base.Clear ( );
		}

		#endregion Clear

		#region Remove

		/// <summary>
		/// Removes the specified tool.
		/// </summary>
		/// <param name="tool">Tool to remove</param>
		[EditorBrowsable]
		public override void Remove( ToolBase tool )
		{
			base.Remove ( tool );
		}

		#endregion Remove

		#region RemoveAt

		/// <summary>
		/// Remove the tool at the specified index.
		/// </summary>
		/// <param name="index">Index where to remove the tool</param>
		[EditorBrowsable]
		public override void RemoveAt( int index )
		{
			base.RemoveAt( index );
		}

		#endregion RemoveAt

		#endregion Public Methods

    } // End of RootToolsCollection class

} // End of namespace Infragistics.Win.UltraWinToolbars
