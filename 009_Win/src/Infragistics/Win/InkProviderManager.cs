#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win
{
	#region PopupInfo Class

	/// <summary>
	/// Class used for passing popup location information when PopupUltraPenInputPanel 
	/// method.
	/// </summary>
	public class PopupInfo
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public PopupInfo() 
		{
		}

		/// <summary>
		/// Creates a new instance with the specified owner.
		/// </summary>
		/// <param name="owner">The owner control.</param>
		public PopupInfo(Control owner)			
		{
			if (null != owner)
				this.owner = owner;
		}

		#endregion Constructor

		#region Public Methods

		#region ExclusionRect

		/// <summary>
		/// This is the rectangle where the task pane should not overlap. This is in screen coordinates.
		/// </summary>	
		public virtual Rectangle ExclusionRect
		{
			get
			{
				return this.exclusionRect;
			}
			set
			{
				this.exclusionRect = value;
			}
		}
		#endregion ExclusionRect

		#region PreferredLocation

		/// <summary>
		/// This is the preferred screen (absolute) location of the palette.
		/// </summary>
		public virtual Point PreferredLocation
		{
			get
			{
				return this.preferredLocation;
			}
			set
			{
				this.preferredLocation = value;
			}
		}
		#endregion PreferredLocation
		
		#region Owner

		/// <summary>
		/// The owner ( similar to the control that is the parent.Owner property.)
		/// </summary>
		public virtual Control Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}
		#endregion Owner

        #region AlignRight

        /// <summary>
        /// This is used to turn on aligning the right side of the palette with the preferred location.
        /// </summary>
        public bool AlignRight
        {
            get { return this.alignRight; }
            set { this.alignRight = value; }
        }
        #endregion AlignRight

        #region Position

        /// <summary>
        /// This is used to indicate on which side of the preferred location the palette should be positioned.       
        /// </summary>
        public DropDownPosition Position
        {
            get { return this.dropdownPosition; }
            set 
            {
                if (!Enum.IsDefined(typeof(DropDownPosition), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(DropDownPosition));

                this.dropdownPosition = value;
            }
        }

        #endregion Position

		#region SourceControl

		/// <summary>
		/// The control from which the popup was requested.
		/// </summary>
		public Control SourceControl { get { return this.sourceControl; } set { this.sourceControl = value; } }

		#endregion SourceControl


		#endregion Public Methods

		#region Private Vars

        private Rectangle exclusionRect;
		private Point preferredLocation;
		private Control owner;
        private DropDownPosition dropdownPosition;
        private bool alignRight;
		private Control sourceControl;

		#endregion Private Vars
	}

		#endregion PopupInfo Class

	#region UltraWinInkProvider.InkProviderManager class

	/// <summary>
	/// A class used by IInkProvider implementing clients to register themselves as the 
	/// available InkProvider
	/// </summary>
	public class InkProviderManager
	{
		#region Private Members

		private static int inkProviderListVersion = 1;
		private static Hashtable inkProviderList = null;
		#endregion Private Members
	
		#region Private Properties

		#region InkProviderList

		private static Hashtable InkProviderList
		{
			get 
			{
				// Made the collection thread safe. Use lock.
				//
				if ( null == inkProviderList )
				{
					lock ( typeof( InkProviderManager ) )
					{
						inkProviderList = new Hashtable( 5 );
					}
				}

				return inkProviderList;
			}
		}

		#endregion InkProviderList

		#endregion Private Properties

		#region Public Methods

			#region Public Static Methods
				
				#region Public Static Properties

					#region InkProviderListVersion

		/// <summary>
		/// This is a version that is bumped anytime the list of registered IInkProviders changes
		/// </summary>
		public static int InkProviderListVersion
		{
			get
			{
				return InkProviderManager.inkProviderListVersion;
			}
		}
		#endregion InkProviderListVersion
					
				#endregion Public Static Properties
				
				#region Public Static Methods

					#region DirtyUltraControlElementsInContainer
		/// <summary>
		/// Invalidates the elements in the specified container
		/// </summary>
		/// <param name="inkProviderContainer"></param>
		/// <param name="invalidate"></param>
		public static void DirtyUltraControlElementsInContainer( ContainerControl inkProviderContainer, bool invalidate )
		{
			if ( false == InkProviderList.ContainsKey( inkProviderContainer ) )
				return;

			InternalDirtyUltraControlElementsInContainer( inkProviderContainer, invalidate );
		}
		#endregion DirtyUltraControlElementsInContainer

					#region GetInkProvider
		/// <summary>
		/// Returns the closest instance of IInkProvider supported object
		/// </summary>
		/// <param name="control">the control from which to find the closest supporting container</param>
		/// <returns></returns>
		public static IInkProvider GetInkProvider( Control control )
		{
			Control inkProviderContainer = control;

			try
			{
				// Permission Asserts
				// 
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					uiPermission.Assert( );

				// Controls can return null for the Parent when they are in partial trust.
				// 
				while ( null != control )
				{
					if ( control is UserControl || control is Form )
					{
						inkProviderContainer = control;
						break;
					}

					control = control.Parent;
				}

				CodeAccessPermission.RevertAssert();
			}
			catch( System.Security.SecurityException )
			{
			}


			if ( (null != inkProviderContainer) && 
				InkProviderList.ContainsKey( inkProviderContainer ) )
				return InkProviderList[inkProviderContainer] as IInkProvider;

			return null;
		}
		#endregion GetInkProvider

					#region RegisterInkProvider
		/// <summary>
		/// Called by classes which implement the IInkProvider to register themselves as
		/// supporting inking on the inkProviderContainer.
		/// </summary>
		/// <param name="inkProvider"></param>
		/// <param name="inkProviderContainer"></param>
		/// <returns></returns>
		public static bool RegisterInkProvider( IInkProvider inkProvider,
											      ContainerControl  inkProviderContainer )
		{
			if ( InkProviderList.ContainsKey( inkProviderContainer ) )
			{
				if ( InkProviderList[inkProviderContainer] == inkProvider )
				{
					InkProviderManager.DirtyUltraControlElementsInContainer ( inkProviderContainer, true );
					return true;
				}

				// If there is already a different IInkProvider registered, unregister it.
				// 
				InkProviderManager.UnRegisterInkProvider( inkProviderContainer );
			}

			try
			{
				// Made the collection thread safe. Use lock.
				//
				lock ( typeof( InkProviderManager ) )
				{
					InkProviderList.Add( inkProviderContainer, inkProvider );
				}

				InkProviderManager.BumpInkProviderListVersionNumber();

				NotifyIUltraControlElementsOfRegChange( inkProvider, inkProviderContainer );

				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion RegisterInkProvider

					#region UnRegisterInkProvider
		/// <summary>
		/// Called by IInkProvider classes to unregister itself as supporting the handling
		/// of IInkProvider services.
		/// </summary>
		/// <param name="inkProviderContainer"></param>
		/// <returns></returns>
		public static bool UnRegisterInkProvider( ContainerControl inkProviderContainer )
		{
			if ( false == InkProviderList.ContainsKey( inkProviderContainer ) )
			{
				return true;
			}
			try
			{
				// Made the collection thread safe. Use lock.
				//
				lock ( typeof( InkProviderManager ) )
				{
					InkProviderList.Remove( inkProviderContainer );
				}

				InkProviderManager.BumpInkProviderListVersionNumber();

				NotifyIUltraControlElementsOfRegChange( null, inkProviderContainer );
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion UnRegisterInkProvider
				
				#endregion Public Static Methods

			#endregion Public Static Methods
				
		#endregion Public Methods

		#region Private Methods

			#region Private Methods
				
		private static void BumpInkProviderListVersionNumber( )
		{
			// Made the collection thread safe. Use lock.
			//
			lock ( typeof( InkProviderManager ) )
			{
				InkProviderManager.inkProviderListVersion++;
			}
		}

		private static void InternalDirtyUltraControlElementsInContainer( Control inkProviderContainer, bool invalidate )
		{
			foreach ( Control c in inkProviderContainer.Controls )
			{
				IUltraControlElement uiElement = c as IUltraControlElement;

				if ( uiElement != null )
					uiElement.MainUIElement.OnInkProviderStateChange( invalidate );

				InternalDirtyUltraControlElementsInContainer ( c, invalidate );
			}

		}

		private static void NotifyIUltraControlElementsOfRegChange( IInkProvider inkProvider, Control inkProviderContainer )
		{
			foreach ( Control c in inkProviderContainer.Controls )
			{
				IUltraControlElement uiElement = c as IUltraControlElement;

				if ( uiElement != null )
					uiElement.MainUIElement.OnInkProviderRegistrationChanged( inkProvider, InkProviderListVersion );

				InkProviderManager.NotifyIUltraControlElementsOfRegChange( inkProvider, c );
			}
		}
			#endregion Private Methods
		
		#endregion Private Methods
	} 
	#endregion UltraWinInkProvider.InkProviderManager class
}
