using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ToolsCollection class is used maintain the collection of Tool instances 
	/// for the UltraToolbar (or the UltraToolbarsManager if the collection is 
	/// an UltraToolbarsManager's Tools collection).
	/// </summary>
	[Serializable]
	public class ToolsCollection : Infragistics.Win.UltraWinToolbars.ToolsCollectionBase,
		ISerializable
	{
		#region Data

		private NewToolPlaceHolderTool newToolPlaceHolder;

		#endregion Data

		#region Constructor

		internal ToolsCollection( IToolsCollectionOwner owner ) : base( owner ) 
		{ 
			// For the bumped tools only collection, add the tools that are bumped
			// from all the toolbars into it.
			//
			if ( this.OwnerIsToolbar )
			{
				UltraToolbarBase owningToolbar = (UltraToolbarBase)this.Owner;

				if ( null != owningToolbar.TearawayToolOwnerInternal
					&&
					null != owningToolbar.TearawayToolOwnerInternal.UnderlyingTool
					&&
					owningToolbar.TearawayToolOwnerInternal.UnderlyingTool is PopupControlContainerToolBase )
				{
					this.AddHelper( owningToolbar.TearawayToolOwnerInternal, false, -1 );
					return;
				}

				if ( owningToolbar.BumpedToolsOnly && null != owningToolbar.RootToolbars )
				{					
					foreach ( UltraToolbarBase childToolbar in owningToolbar.RootToolbars )
					{						
						foreach ( ToolBase childTool in childToolbar.Tools )
						{
							if ( childTool.BumpedFromToolbar )
							{
								this.AddHelper( childTool, false, -1 );
							}
						}
					}
				}
			}
		}

		#endregion Constructor

		#region Deserialization Constructor

		// Implemented serialization not because neccessarily we want to serialize
		// this but we need a protected constructor which base class is implementing
		// that these classes reference in the ChangeInfo constructors.
		//
		protected ToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) { }

		#endregion Deserialization Constructor

		#region GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // GetObjectData

		#region Public Methods

		#region AddTool
        
		/// <summary>
		/// Adds a tool of specified key from the root tools collection or if 
		/// this tools collection is already a object of a root tools collection then
		/// from this collection.
		/// </summary>
		/// <param name="key">Key of the tool to add</param>
		/// <returns>Returns the newly added tool</returns>
		/// <remarks>
		/// <p class="body">Only available if the collection is either a root tools collection or a merged tools collection</p>
		/// </remarks>
		/// <exception cref="ArgumentException">If no tool with the key 'key' exists in this tool's collection.</exception>
		/// <exception cref="InvalidOperationException">If this is not a root tools collection or a merged tools collection</exception>
		public ToolBase AddTool( string key )
		{
			return this.AddTool( key, false );
		}

		/// <summary>
		/// Adds a tool of specified key from the root tools collection or if 
		/// this tools collection is already a object of a root tools collection then
		/// from this collection.
		/// </summary>
		/// <param name="key">Key of the tool to add</param>
		/// <param name="isMergedToolKey">If false, new tool is taken from the root tools collection, if true it's taken from the merged tools collection</param>
		/// <returns>Newly added tool.</returns>
		/// <remarks>
		/// <p class="body">Only available if the collection is either a root tools collection or a merged tools collection</p>
		/// </remarks>
		/// <exception cref="InvalidOperationException">If this is not a root tools collection or a merged tools collection</exception>
		/// <exception cref="ArgumentException">If no tool with the key 'key' exists in this tool's collection.</exception>
		public ToolBase AddTool( string key, bool isMergedToolKey )
		{
			return this.InsertToolHelper( this.Count, key, isMergedToolKey );
		}

		#endregion AddTool

		#region AddToolRange

		/// <summary>
		/// Adds array of tools from the root tools collection or if 
		/// this tools collection is already a object of a root tools collection then
		/// from this collection.
		/// </summary>
		/// <param name="keys">Keys of the tools to add</param>
		/// <remarks>
		/// <p class="body">Only available if the collection is either a root tools collection or a merged tools collection</p>
		/// </remarks>
		/// <exception cref="InvalidOperationException">
		/// <p>If this is not a root tools collection or a merged tools collection</p>
		/// <p>--or--</p>
		/// <p>If no root toolbars manager instance was found for this tools collection.</p>
		/// </exception>
		/// <exception cref="ArgumentException">If no tool with the key 'key' exists in this tool's collection.</exception>
		public void AddToolRange( string[] keys )
		{ 
			foreach ( string key in keys ) 
				this.AddTool( key );
		}

		#endregion AddToolRange

		#region Clear

		/// <summary>
		/// Clears all the tools.
		/// </summary>
		[EditorBrowsable]
		public override void Clear( )
		{
			base.Clear();
		}

		#endregion

		#region InsertTool

		/// <summary>
		/// Inserts a tool at the specified index from the root tools collection or if 
		/// this tools collection is already a object of a root tools collection then
		/// from this collection.
		/// </summary>
		/// <param name="index">Index where the tool is to be inserted. Tools at and after this index are moved down</param>
		/// <param name="key">Key of the tool to add</param>
		/// <returns>Returns the newly inserted tool</returns>
		/// <remarks><p class="note">Note: This method is available only if this collection is a root tools collection or a merged tools collection.</p></remarks>
		/// <exception cref="InvalidOperationException">If this is not a root tools collection or a merged tools collection</exception>
		/// <exception cref="ArgumentException">If no tool with the key 'key' exists in this tool's collection.</exception>
		public ToolBase InsertTool( int index, string key )
		{
			return this.InsertTool( index, key, false );
		}

		/// <summary>
		/// Inserts a tool at the specified index.
		/// </summary>
		/// <param name="index">Index where the tool is to be inserted. Tools at and after this index are moved down</param>
		/// <param name="key">Key of the tool to insert</param>
		/// <param name="isMergedToolKey">If isMergedToolKey is set to true, the tool will be inserted from the merged tools collections otherwise it will be inserted from the root tools collection.</param>
		/// <returns>Returns the newly inserted tool</returns>
		/// <remarks><p class="note">Note: This method is available only if this collection is a root tools collection or a merged tools collection.</p></remarks>
		/// <exception cref="InvalidOperationException">If this is not a root tools collection or a merged tools collection</exception>
		/// <exception cref="ArgumentException">If no tool with the key 'key' exists in this tool's collection.</exception>
		public ToolBase InsertTool( int index, string key, bool isMergedToolKey )
		{
			return this.InsertToolHelper( index, key, isMergedToolKey );
		}

		#endregion InsertTool

		#region InsertToolRange

		/// <summary>
		/// Inserts array of tools from the root tools collection or if 
		/// this tools collection is already a object of a root tools collection then
		/// from this collection.
		/// </summary>
		/// <param name="index">Index where the tools are to be inserted. Tools at and after this index are moved down</param>
		/// <param name="keys">Keys of the tools to insert.</param>
		/// <remarks><p class="note">Note: This method is available only if this collection is a root tools collection or a merged tools collection.</p></remarks>
		/// <exception cref="InvalidOperationException">
		/// <p>If this is not a root tools collection or a merged tools collection</p>
		/// <p>--or--</p>
		/// <p>If no root toolbars manager instance was found for this tools collection.</p>
		/// </exception>
		/// <exception cref="ArgumentException">If no tool with the key 'key' exists in this tool's collection.</exception>
		public void InsertToolRange( int index, string[] keys )
		{ 
			foreach ( string key in keys ) 
				this.InsertTool( index++, key );
		}

		#endregion InsertToolRange

		#region Remove

		/// <summary>
		/// Remove the specified tool from the collection.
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
		/// Removes the tool at the specified index.
		/// </summary>
		/// <param name="index">Index where to remove the tool</param>
		[EditorBrowsable]
		public override void RemoveAt( int index )
		{
			base.RemoveAt( index );
		}

		#endregion RemoveAt

		#endregion Public Methods

		#region Internal/Private Methods

		// Combines all the IKeyTipProvider objects in all the tools and returns the array.
		//
		internal IKeyTipProvider[] GetKeyTipProviders( )
		{
			List<IKeyTipProvider> list = new List<IKeyTipProvider>( );

			foreach ( ToolBase tool in this )
				list.AddRange( tool.GetKeyTipProviders( ) );

			return list.ToArray( );
		}

		#region GetNextTool & GetPrevTool

		internal ToolBase GetNextTool( ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly, bool recentlyUsedToolsOnly, bool wrapAround )
		{
			int startIndex = -1;
			if ( null != startAtTool )
			{
				if ( startAtTool is SystemMenuTool )
					startIndex = 0;
				else if ( startAtTool is QuickCustomizeToolBase )
				{
					return wrapAround ? this.GetNextTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
				}
				else
					startIndex = this.IndexOf( startAtTool ) + 1;
			}

			UltraToolbarBase owningToolbar = this.Owner as UltraToolbarBase;

			if ( startIndex < 0 )
			{
				if ( null != owningToolbar && owningToolbar.ShowSystemMenu )
					return this.ToolbarsManager.SystemMenu;

				startIndex = 0;
			}

			for ( int i = startIndex; i < this.Count; i++ )
			{
				if ( !visibleToolsOnly || this[i].VisibleResolved )
				{
					if ( !selectableToolsOnly || this[i].EnabledResolved && this[i].CanActivate  )
					{
						if ( !recentlyUsedToolsOnly || this[i].RecentlyUsedResolved )
							return this[i];
					}
				}
			}

			if ( null != owningToolbar && owningToolbar.ShowQuickCustomizeTool )
				return owningToolbar.QuickCustomizeTool;

			return wrapAround && startIndex > 0 ? this.GetNextTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
		}

		internal ToolBase GetPreviousTool( ToolBase startAtTool, bool visibleToolsOnly, bool selectableToolsOnly, bool recentlyUsedToolsOnly, bool wrapAround )
		{
			int startIndex = this.Count - 1;

			UltraToolbarBase owningToolbar = this.Owner as UltraToolbarBase;

			if ( null != startAtTool )
			{
				if ( startAtTool is SystemMenuTool )
					return wrapAround ? this.GetPreviousTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
				else if ( !( startAtTool is QuickCustomizeToolBase ) )
					startIndex = this.IndexOf( startAtTool ) - 1;
			}
			else if ( null != owningToolbar && owningToolbar.ShowQuickCustomizeTool )
				return owningToolbar.QuickCustomizeTool;

			for ( int i = startIndex; i >= 0; i-- )
			{
				if ( !visibleToolsOnly || this[i].VisibleResolved )
				{
					if ( !selectableToolsOnly || this[i].EnabledResolved && this[i].CanActivate )
					{
						if ( !recentlyUsedToolsOnly || this[i].RecentlyUsedResolved )
							return this[i];
					}
				}
			}

			if ( null != owningToolbar && owningToolbar.ShowSystemMenu )
				return this.ToolbarsManager.SystemMenu;
			
			return wrapAround && startIndex < this.Count - 1 ? this.GetPreviousTool( null, visibleToolsOnly, selectableToolsOnly, recentlyUsedToolsOnly, false ) : null;
		}

		#endregion // GetNextTool & GetPrevTool

		#region HookUpTools

		internal void HookUpTools( )
		{
			// Cache the uncustomized tool information.
			//
			this.CacheUnCustomizedToolInfoOnTools( );

			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( null == mgr )
				return;

			for ( int loop = 0; loop < this.Count; loop++ )
			{
				ToolBase tool = this[loop];

				// A root tool for the specified tool may already exist. 
				// It is possible that it already exists if we are deserializing tools collection
				// out of streams.
				//
				ToolBase newTool = mgr.GetRootTool( tool );
	
				if ( null != newTool )
				{
					// Set the underlying tool of this tool as the newTool. Since the root tool
					// already exists, we won't be needing the tool from this collection.
					//
					tool.InternalSetSharedProps( newTool.SharedProps );
				}
				else
				{
					try
					{
						newTool = tool.CloneForRootTool( );

						newTool.SharedProps.InitializeFrom( tool.SharedProps );

						mgr.Tools.Add( newTool );

						// Get the root tool and assign it to the sub tool.
						//
						newTool = mgr.Tools[ tool.Key ];

						if ( null != newTool )
						{
							tool.InternalSetSharedProps( newTool.SharedProps );
							continue;
						}
					}
					catch ( Exception )
					{
					}	

					// The tool could not be hooked up to a root tool so remove it.
					//
					this.RemoveAt(loop--);
				}
			}
		}

		#endregion // HookUpTools

		#region VisibleIndexOf

		internal int VisibleIndexOf( ToolBase tool )
		{
			int index = this.IndexOf( tool );
			for ( int i = index - 1; i >= 0; i-- )
			{
				if ( !this[i].IsVisible( false ) )
					index--;
			}

			return index;
		}

		#endregion // VisibleIndexOf

		#region InsertToolHelper
      
		private ToolBase InsertToolHelper( int index, string key, bool isMergedToolKey )
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			if ( null == mgr )
			{
				if ( this.OwnerIsToolbar )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_85") );
				else if ( this.OwnerIsPopupMenu )
					throw new InvalidOperationException( SR.GetString("LE_V2_Exception_86") );

				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_87") );
			}

			ToolsCollectionBase sourceTools = isMergedToolKey ? mgr.MergedTools : mgr.Tools;

			int idx = sourceTools.IndexOf( key );
			if ( idx < 0 )
				throw new ArgumentException( SR.GetString("LER_Exception_10", key ) );

			return this[ this.InternalInsertAt( sourceTools[ idx ], index, true ) ];
		}

		#endregion InsertToolHelper

		#region NewToolPlaceHolder

		internal Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool NewToolPlaceHolder
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager;

				if ( null == mgr || !mgr.Customizing || !mgr.CustomizeDialog.ShouldDisplayNewToolPlaceHolder( this.Owner ) )
					return null;

				if ( this.OwnerIsOptionSet || this.OwnerIsSharedProps || this.OwnerIsToolbarsManager )
					return null;

				if ( this.OwnerIsToolbar && !( (UltraToolbarBase)this.Owner ).CanBeModified )
					return null;

				if ( this.OwnerIsPopupMenu && mgr.IsDesignMode && ( (ToolBase)this.Owner ).InheritedResolved )
					return null;

				if ( this.OwnerIsRibbonGroup && !( (RibbonGroup)this.Owner ).CanBeModified )
					return null;

				if ( this.OwnerIsToolbar && ((UltraToolbarBase)this.Owner).OwningTaskPaneToolbar != null )
					return null;

				if ( this.OwnerIsToolbar && ((UltraToolbarBase)this.Owner).IsBumpedToolsToolbar )
					return null;

				if ( this.OwnerIsToolbar && ((UltraToolbarBase)this.Owner).ToolbarType == ToolbarType.ControlContainerHostForPopupMenu )
					return null;

				if ( null == this.newToolPlaceHolder )
					this.newToolPlaceHolder = new NewToolPlaceHolderTool( this );

				return this.newToolPlaceHolder;
			}
		}

		#endregion // NewToolPlaceHolder

		#endregion Internal/Private Methods

	} // End of ToolsCollection class

} // End of namespace Infragistics.Win.UltraWinToolbars
