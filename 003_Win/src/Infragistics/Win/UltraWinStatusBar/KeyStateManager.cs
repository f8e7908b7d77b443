/*
 * Tracks the toggle state of the Caps Lock, Insert, Kana, Num Lock and Scroll Lock keys and raises
 * the static KeyStateChanged event when one of them changes. Subscribing the first handler creates
 * one shared instance, and removing the last handler disposes it. That instance keeps two 256-byte
 * snapshots: GetKeyboardState copies the current snapshot into the old one, refreshes it, and
 * compares five entries. A refresh happens on key-down messages for those keys, seen through the
 * application message filter, and on timer ticks while no form of the application is active. A
 * lock on the type object serializes subscription, snapshot updates and the static GetKeyState
 * query.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.Windows.Forms;

#endregion

namespace Infragistics.Win.UltraWinStatusBar
{
    internal class KeyStateManager : Infragistics.Shared.DisposableObject, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// The instance is created together with the first handler and disposed when the handler
        /// list becomes null; both fields change only under the type lock.
        /// </summary>
        static KeyStateManager keyManager;
		static KeyStateChangedEventHandler keyStateChanged;

        byte[] oldState;
        byte[] newState;

        private System.EventHandler timeElapsedHandler;

		/// <summary>
		/// Reads the live state of one key instead of the snapshots, so it works without any
		/// subscriber; any exception from the native call yields false.
		/// </summary>
		public static bool GetKeyState( KeyState vKey )
		{
			lock ( typeof( KeyStateManager ) )
			{
				try
				{
					return InternalGetKeyState( vKey );
				}
				catch
				{
					return false;
				}
			}
		}

        private static bool InternalGetKeyState(KeyState key)
        {
            short ret = NativeWindowMethods.GetKeyState((int)key);
            // Only the low-order bit is tested; for GetKeyState that bit reports whether the key
            // is toggled on.
            return (ret & 0x1) == 0x1;
        }

        /// <summary>
        /// Reads the same low bit from the newest snapshot, indexed by the key's numeric value.
        /// </summary>
        private bool IsKeyDown(System.Windows.Forms.Keys key)
        {
            return (newState[(int)key] & 0x1) != 0;
        }

        private KeyStateManager()
        {
            this.oldState = new byte[0x100];
            this.oldState.Initialize();
            this.newState = new byte[0x100];
            this.newState.Initialize();

            try
            {
                // AddEventHandler stores the handler before constructing, so this first read can
                // already raise events: both arrays start at zero, so with Caps Lock on,
                // newState[0x14] gets low bit 1 against 0, and handlers receive Capital with
                // IsKeyDown true.
                this.GetKeyboardState();

                // If no form of this application is active, poll the key state on the timer
                // since key messages will not reach the message filter.
				if ( null == System.Windows.Forms.Form.ActiveForm )
                    TimerManager.TimeElapsed += this.TimeElapsedHandler;

                System.Windows.Forms.Application.AddMessageFilter(this);

                DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler(this.OnApplicationActivationChanged);
            }
            catch { }
        }

        ~KeyStateManager( )
        {
            this.Dispose( );
        }

        protected override void OnDispose()
        {
            System.GC.SuppressFinalize( this );

			if (this.timeElapsedHandler != null)
			{
                TimerManager.TimeElapsed -= this.timeElapsedHandler;
				this.timeElapsedHandler = null;
			}

            try
            {
                // A newly built delegate still unsubscribes, because delegate equality compares
                // target and method.
                DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler(this.OnApplicationActivationChanged);

                System.Windows.Forms.Application.RemoveMessageFilter(this);
            }
            catch { }

            base.Dispose();
        }

        private static void AddEventHandler(KeyStateChangedEventHandler handler)
        {
            lock (typeof(KeyStateManager))
            {
                // For the first subscriber, the manager is built only after the handler is stored,
                // so its initial snapshot can notify that handler.
                if (null == keyStateChanged)
                {
                    KeyStateManager.keyStateChanged = handler;
                    KeyStateManager.keyManager = new KeyStateManager();
                }
                else
                {
                    keyStateChanged += handler;
                }
            }
        }

        private static void RemoveEventHandler(KeyStateChangedEventHandler handler)
        {
            lock (typeof(KeyStateManager))
            {
                if (keyStateChanged != null)
                    keyStateChanged -= handler;

                // Once the last handler is gone, the shared instance stops filtering messages and
                // polling.
                if (keyStateChanged == null && keyManager != null)
                {
                    keyManager.Dispose();
                    keyManager = null;
                }
            }
        }

        internal static event KeyStateChangedEventHandler KeyStateChanged
        {
            add
            {
                AddEventHandler(value);
            }
            remove
            {
                RemoveEventHandler(value);
            }
        }

        private const int WM_KEYDOWN = 256;
        bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message msg)
        {
            if (msg.Msg == WM_KEYDOWN)
            {
                int wParam = msg.WParam.ToInt32();
                // The virtual key code is taken from the low 16 bits of wParam.
                Keys key = (Keys)(wParam & 0xffff);
                switch (key)
                {
                    case Keys.Capital:
                    case Keys.Insert:
                    case Keys.Scroll:
                    case Keys.NumLock:
                    case Keys.KanaMode:
						GetKeyboardState();
                        break;
                }
            }

            // Returning false lets every message continue to its window; the filter only observes.
            return false;
        }

        private const int WM_ACTIVATEAPP = 0x1C;
        private void OnApplicationActivationChanged( object sender, DropDownManager.ActivationChangedEventArgs e )
        {
            // A zero activated-window handle starts timer polling and any other handle stops it; a
            // disposed instance ignores the notification.
            if ( WM_ACTIVATEAPP == e.HookCode && !this.Disposed )
			{
                if ( IntPtr.Zero == e.HwndActivated )
                    TimerManager.TimeElapsed += this.TimeElapsedHandler;
                else
                    TimerManager.TimeElapsed -= this.TimeElapsedHandler;
            }
        }

		/// <summary>
		/// Caches one delegate so that the same object is both added to and removed from
		/// TimerManager.TimeElapsed.
		/// </summary>
		private System.EventHandler TimeElapsedHandler { get {
			if (null == this.timeElapsedHandler)
				this.timeElapsedHandler = new System.EventHandler(this.OnTimeElapsed);

			return this.timeElapsedHandler;
		} }

        private void OnTimeElapsed(object sender, System.EventArgs e)
        {
            // Assert unmanaged code permissions once here so the native calls made
            // while reading the keyboard state do not each perform the check.
            //
            try 
            { 
                System.Security.Permissions.SecurityPermission permission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
                if (Utilities.CanAssert)
                    permission.Assert();

                this.GetKeyboardState(); 

                System.Security.CodeAccessPermission.RevertAssert();
            } 
            catch { }
        }

		private void GetKeyboardState()
		{
			lock ( typeof( KeyStateManager ) )
			{
                // Saving the previous snapshot first is what lets the comparisons below detect a
                // change; without it, oldState would keep its initial zeros.
                newState.CopyTo(this.oldState, 0);
                if (System.Windows.Forms.Form.ActiveForm != null)
                {
                    NativeWindowMethods.GetKeyboardState(newState);
                }
                else
                {
                    // With no active form, only the five compared entries are refreshed, one
                    // GetKeyState call each (0x14 = 20, 0x2d = 45, 0x15 = 21, 0x90 = 144, 0x91 =
                    // 145); the cast keeps the low byte, which includes the toggle bit.
                    newState[20] = (byte)NativeWindowMethods.GetKeyState(20);
                    newState[45] = (byte)NativeWindowMethods.GetKeyState(45);
                    newState[21] = (byte)NativeWindowMethods.GetKeyState(21);
                    newState[144] = (byte)NativeWindowMethods.GetKeyState(144);
                    newState[145] = (byte)NativeWindowMethods.GetKeyState(145);
                }

                // Handlers run on the calling thread while the type lock is held, once per changed
                // entry, with a null sender.
                if (keyStateChanged != null)
                {
                    if (newState[0x14] != this.oldState[0x14])
                        keyStateChanged.Invoke(null, new KeyStateChangedEventArgs(Keys.Capital, this.IsKeyDown(Keys.Capital)));

                    if (newState[0x2d] != this.oldState[0x2d])
                        keyStateChanged.Invoke(null, new KeyStateChangedEventArgs(Keys.Insert, this.IsKeyDown(Keys.Insert)));

                    if (newState[0x15] != this.oldState[0x15])
                        keyStateChanged.Invoke(null, new KeyStateChangedEventArgs(Keys.KanaMode, this.IsKeyDown(Keys.KanaMode)));

                    if (newState[0x90] != this.oldState[0x90])
                        keyStateChanged.Invoke(null, new KeyStateChangedEventArgs(Keys.NumLock, this.IsKeyDown(Keys.NumLock)));

                    if (newState[0x91] != this.oldState[0x91])
                        keyStateChanged.Invoke(null, new KeyStateChangedEventArgs(Keys.Scroll, this.IsKeyDown(Keys.Scroll)));
                }
			}
		}
    }
}
