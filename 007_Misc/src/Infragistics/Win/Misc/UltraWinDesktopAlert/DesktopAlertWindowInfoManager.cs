/*
 * Keeps the alert window infos registered with one desktop alert component in a list that is
 * created on first use. Register adds an info and subscribes to its disposal event, so
 * OnWindowInfoDisposed drops the entry later; apart from Dispose clearing the list, that handler
 * is the only place entries are removed. Close, CloseAll and Dispose ask each info to close
 * through BeforeCloseHelper instead of editing the list. Key lookups scan the list in registration
 * order.
 */
namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region using directives ...

	using System;
	using System.Collections;

	#endregion using directives ...

	#region DesktopAlertWindowInfoManager Class

	internal class DesktopAlertWindowInfoManager
	{
		private UltraDesktopAlert		desktopAlert			=	null;
		private System.Collections.ArrayList windowInfoList			=	null;

		#region Constructor

		internal DesktopAlertWindowInfoManager( UltraDesktopAlert	desktopAlert )
		{
			this.desktopAlert = desktopAlert;
		}

		#endregion // Constructor

		#region Properties

		#region WindowInfoList

		internal System.Collections.ArrayList WindowInfoList
		{
			get
			{
				// HasOpenWindows reads the field directly, so it never forces this list into
				// existence.
				if ( null == this.windowInfoList )
					this.windowInfoList	=	new System.Collections.ArrayList( 5 );
				return	this.windowInfoList;
			}
		}

		#endregion // WindowInfoList

		#region HasOpenWindows

		internal bool HasOpenWindows
		{
			get	{ return (null != this.windowInfoList && this.windowInfoList.Count > 0); }
		}
		#endregion // HasOpenWindows

		#region this[ string key ]

		public	UltraDesktopAlertWindowInfo		this[ string key ]
		{
			get
			{
				// A null or empty key matches nothing, and entries whose own key is empty are
				// skipped, so keyless windows are reachable only by reference.
				if ( null == key || key.Length == 0 )
					return	null;

				System.Collections.ArrayList		windowInfoList	=	this.WindowInfoList;
				for ( int i = 0; i < windowInfoList.Count; i ++ )
				{
					UltraDesktopAlertWindowInfo	windowInfo		=	windowInfoList[ i ] as UltraDesktopAlertWindowInfo;
					if ( null != windowInfo )
					{
						string	windowInfoKey	=	windowInfo.Key;
						if ( null != windowInfoKey &&
							windowInfoKey.Length > 0 &&
							String.Compare( key, windowInfoKey, true ) == 0 )
						{
							return	windowInfo;
						}
					}
				}
				return	null;
			}
		}
		#endregion // this[ string key ]
		#endregion // Properties

		#region Methods

		#region Register

		public	bool	Register( UltraDesktopAlertWindowInfo	windowInfo )
		{
			if ( null == windowInfo )
				return	false;

			// Registering while the component is initializing throws, even for an info already in
			// the list.
			if ( this.desktopAlert.IsInitializing )
				throw	new Exception( Shared.SR.GetString( "UltraDesktopAlert_Exception_CannotShowWindowWhenInitializing" ) );

			// A repeated registration returns false before subscribing, so each info gets the
			// disposal handler only once.
			if ( this.Exists( windowInfo ) )
				return	false;

			ArrayList	windowInfoList	=	this.WindowInfoList;
			windowInfoList.Add( windowInfo );

			// Hookup event to know when this windowInfo has been disposed so we
			// can remove it from the list of registered windows
			windowInfo.WindowInfoDisposed += new DesktopAlertWindowInfoDisposedHandler( this.OnWindowInfoDisposed );
			return	true;
		}
		#endregion // Register

		#region Dispose

		public	void	Dispose()
		{
			if ( null != this.windowInfoList )
			{
				// Iterating a snapshot lets the list change while windows close, for example
				// through OnWindowInfoDisposed.
				UltraDesktopAlertWindowInfo[]	windowInfoArray	=	this.WindowInfoList.ToArray( typeof( UltraDesktopAlertWindowInfo ) ) as UltraDesktopAlertWindowInfo[];

				foreach ( UltraDesktopAlertWindowInfo windowInfo in windowInfoArray )
				{
					if ( null != windowInfo && false == windowInfo.Disposed )
						windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.Disposed );
				}

				if ( null != this.windowInfoList )
				{
					this.windowInfoList.Clear();
					this.windowInfoList	=	null;
				}
			}
		}
		#endregion // Dispose

		#region Exists ( by object )

		public	bool	Exists( UltraDesktopAlertWindowInfo	windowInfo )
		{
			if ( null == windowInfo )
				return	false;

			if ( null == this.windowInfoList )
				return	false;

			return	this.windowInfoList.Contains( windowInfo );
		}
		#endregion // Exists ( by object )

		#region Exists ( by key )

		public	bool	Exists( string	key )
		{
			return	null != this[ key ];
		}
		#endregion // Exists ( by key )

		#region Close ( by key )

		public	bool	Close( string	key )
		{
			UltraDesktopAlertWindowInfo	windowInfo	=	this[ key ];
			if ( null == windowInfo )
				return	false;
			return	this.Close( windowInfo );
		}
		#endregion // Close ( by key )

		#region Close ( by windowInfo )

		public	bool	Close( UltraDesktopAlertWindowInfo	windowInfo )
		{
			if ( null == windowInfo )
				return	false;

			windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.Programmatic );
			// The result reports whether the info is still registered after the close request, not
			// whether closing succeeded.
			return	this.Exists( windowInfo );
		}
		#endregion // Close ( by windowInfo )

		#region CloseAll

		public	void	CloseAll()
		{
			// Goes through WindowInfoList, so an empty list is created if none exists; the
			// snapshot guards against removals during the loop.
			UltraDesktopAlertWindowInfo[]	windowInfoArray	=	(UltraDesktopAlertWindowInfo[])this.WindowInfoList.ToArray( typeof( UltraDesktopAlertWindowInfo ) ) as UltraDesktopAlertWindowInfo[];

			foreach ( UltraDesktopAlertWindowInfo windowInfo in windowInfoArray )
			{
				if ( null != windowInfo && false == windowInfo.Disposed )
					windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.Programmatic );
			}
		}
		#endregion // CloseAll
		#endregion // Methods

		#region Private Methods

		#region VerifyKeyDoesNotExist

		internal void VerifyKeyDoesNotExist( string key )
		{
			// Null or empty keys always pass; otherwise a key equal to a registered one, ignoring
			// case, throws.
			if ( null != key && key.Length > 0 && this.Exists( key ) )
				throw new Exception( Shared.SR.GetString( "UltraDesktopAlertWindowInfo_Exception_DuplicateKey", key ) );
		}
		#endregion // VerifyKeyDoesNotExist

		private void OnWindowInfoDisposed( UltraDesktopAlertWindowInfo windowInfo )
		{
			ArrayList windowInfoList = this.WindowInfoList;
			// The Contains check makes a notice for an unregistered or already removed info a
			// no-op.
			if ( windowInfoList.Contains( windowInfo ) )
				windowInfoList.Remove( windowInfo );
		}

		#endregion // Private Methods
	}
	#endregion // DesktopAlertWindowInfoManager Class
}
