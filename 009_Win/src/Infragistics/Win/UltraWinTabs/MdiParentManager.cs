#region Using directives
using System;
using System.Runtime.Remoting.Messaging;
using System.Collections.Specialized;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win.UltraWinTabs
{	
	/// <summary>
	/// 'MdiParentManager' class instance is used to maintain the associations between a form and the form's appropriate window provider (which could be a tabbed Mdi manager). 
	/// </summary>
	public sealed class MdiParentManager
	{
		#region Private Vars
		private static HybridDictionary formManagerHash;
		#endregion Private Vars	
	
		#region Constructor

		// This class is not be instantiated.
		//
		private MdiParentManager() { }

		#endregion Constructor
	
		#region Private Properties

		// Made this a HybridDictionary instead of a plain hashtable. It was giving a NullReferenceException
		// in the Background garbage collector. Not sure of the exact reason for that. Whatever it is just 
		// upgrade the implementation.
		//
		private static HybridDictionary FormManagerHashTable
		{
			get 
			{
				if ( null == formManagerHash )
					formManagerHash = new HybridDictionary( 3 );

				return formManagerHash;
			}
		}

		#endregion Private Properties

		#region Private Methods

		#region RegisterTabbedMdiManager
				
		/// <summary>
		/// Register the tabbed mdi manager for the form.
		/// </summary>
		/// <param name="mdiManager"></param>
		/// <param name="form"></param>
        public static void RegisterTabbedMdiManager( ITabbedMdiManager mdiManager, Form form )
		{
            if ( mdiManager == null )
                throw new ArgumentNullException( "mdiManager", "A valid 'ITabbedMdiManager' instance must be specified" );

            if ( form == null )
                throw new ArgumentNullException( "form", "A valid 'Form' instance must be specified" );

			lock ( typeof( MdiParentManager ) )
			{
				ITabbedMdiManager oldMdiManager = MdiParentManager.GetRegisteredTabbedMdiManager( form );
				if ( oldMdiManager == mdiManager )
					return;
				
				if ( oldMdiManager != null )
					throw new NotSupportedException( "Another 'ITabbedMdiManager' class is already associated with the specified form." );					
				
				FormManagerHashTable.Add( form, mdiManager );
			}
        }

		#endregion RegisterTabbedMdiManager

		#region UnregisterTabbedMdiManager

		/// <summary>
		/// Unregister the tabbed mdi manager associated with the form.
		/// </summary>
		/// <param name="mdiManager"></param>
		/// <param name="form"></param>
        public static void UnregisterTabbedMdiManager( ITabbedMdiManager mdiManager, Form form )
		{
			if ( mdiManager == null )
				throw new ArgumentNullException( "mdiManager", "A valid 'ITabbedMdiManager' instance must be specified" );

			if ( form == null )
				throw new ArgumentNullException( "form", "A valid 'Form' instance must be specified" );

			lock ( typeof( MdiParentManager ) )
			{
				ITabbedMdiManager oldMdiManager = MdiParentManager.GetRegisteredTabbedMdiManager( form );
				if ( null != oldMdiManager )
				{
					if ( oldMdiManager != mdiManager )
						throw new System.InvalidOperationException( "A different 'ITabbedMdiManager' instance than the one specified is associated with the specified form." );

					FormManagerHashTable.Remove( form );
				}
			}
        }
		#endregion UnregisterTabbedMdiManager
		
		#region GetTabbedMdiManager

		/// <summary>
		/// Returns the 'ITabbedMdiManager' instance that is associated the specified form.
		/// </summary>
		/// <param name="form">Instance of Form which is not null.</param>
		/// <returns></returns>
		public static ITabbedMdiManager GetTabbedMdiManager( Form form )
		{
			ITabbedMdiManager mdiManager;

			lock ( typeof( MdiParentManager ) )
			{
				mdiManager = MdiParentManager.GetRegisteredTabbedMdiManager( form );
			}

			return mdiManager;
		}

		#endregion GetTabbedMdiManager

		#region HasTabbedMdiManager
		/// <summary>
		/// returns true if the given form has a valid tabbed mdi manager registered.
		/// </summary>
		/// <param name="form"></param>
		/// <returns></returns>
		public static bool HasTabbedMdiManager( Form form )
		{
			return null != MdiParentManager.GetTabbedMdiManager( form );
		}
		#endregion HasTabbedMdiManager

		#region GetRegisteredTabbedMdiManager

		private static ITabbedMdiManager GetRegisteredTabbedMdiManager( Form form )
		{
			if ( null == formManagerHash || null == form )
				return null;

			return FormManagerHashTable[ form ] as ITabbedMdiManager;
		}
		#endregion GetRegisteredTabbedMdiManager

		#endregion Private Methods
	}

	
}
