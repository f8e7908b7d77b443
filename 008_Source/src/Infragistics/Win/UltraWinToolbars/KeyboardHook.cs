// KeyboardHookManager, KeyHookEventArgs and KeyHookMethods: a thread keyboard hook the customizers use to see the
// keys pressed while they customize (Escape cancels a drag, arrows move in the context menus); written from its
// callers. Where user32 does not exist (Mono) no hook is installed and the customizers get no keys from it.

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal delegate void KeyHookEventHandler( object sender, KeyHookEventArgs e );

	/// <summary>
	/// Whether a hooked key went down or up.
	/// </summary>
	internal enum KeyEventType
	{
		KeyDown = 0,
		KeyUp = 1
	}

	/// <summary>
	/// A key the keyboard hook saw.
	/// </summary>
	internal sealed class KeyHookEventArgs : EventArgs
	{
		private readonly int			hookCode;
		private readonly Keys			keyData;
		private readonly KeyEventType	eventType;
		private bool					handled;

		internal KeyHookEventArgs( int hookCode, Keys keyData, KeyEventType eventType )
		{
			this.hookCode = hookCode;
			this.keyData = keyData;
			this.eventType = eventType;
		}

		/// <summary>The hook code Windows passed (HC_ACTION for a key message).</summary>
		internal int HookCode
		{
			get { return this.hookCode; }
		}

		/// <summary>The key with the modifier keys held.</summary>
		internal Keys KeyData
		{
			get { return this.keyData; }
		}

		/// <summary>The key without modifiers.</summary>
		internal Keys KeyCode
		{
			get { return this.keyData & Keys.KeyCode; }
		}

		internal KeyEventType EventType
		{
			get { return this.eventType; }
		}

		/// <summary>Set by a handler that used the key; the key then does not reach the focused control.</summary>
		internal bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}
	}

	/// <summary>
	/// The values of the keyboard hook.
	/// </summary>
	internal static class KeyHookMethods
	{
		internal const int HC_ACTION = 0;
		internal const int WH_KEYBOARD = 2;

		internal delegate IntPtr HookProc( int code, IntPtr wParam, IntPtr lParam );

		[DllImport( "user32" )]
		internal static extern IntPtr SetWindowsHookEx( int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId );

		[DllImport( "user32" )]
		internal static extern bool UnhookWindowsHookEx( IntPtr hhk );

		[DllImport( "user32" )]
		internal static extern IntPtr CallNextHookEx( IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam );

		[DllImport( "kernel32" )]
		internal static extern int GetCurrentThreadId();
	}

	/// <summary>
	/// Raises KeyHook for every key pressed or released in the thread while handlers are attached.
	/// </summary>
	internal static class KeyboardHookManager
	{
		private static KeyHookEventHandler		handlers;
		private static IntPtr					hook = IntPtr.Zero;
		private static KeyHookMethods.HookProc	hookProc;

		internal static event KeyHookEventHandler KeyHook
		{
			add
			{
				KeyboardHookManager.handlers += value;
				KeyboardHookManager.InstallHook();
			}
			remove
			{
				KeyboardHookManager.handlers -= value;

				if ( null == KeyboardHookManager.handlers )
					KeyboardHookManager.RemoveHook();
			}
		}

		private static void InstallHook()
		{
			if ( IntPtr.Zero != KeyboardHookManager.hook )
				return;

			try
			{
				KeyboardHookManager.hookProc = new KeyHookMethods.HookProc( KeyboardHookManager.OnHook );
				KeyboardHookManager.hook = KeyHookMethods.SetWindowsHookEx( KeyHookMethods.WH_KEYBOARD, KeyboardHookManager.hookProc,
					IntPtr.Zero, KeyHookMethods.GetCurrentThreadId() );
			}
			catch ( DllNotFoundException )
			{
				KeyboardHookManager.hook = IntPtr.Zero;
			}
			catch ( EntryPointNotFoundException )
			{
				KeyboardHookManager.hook = IntPtr.Zero;
			}
		}

		private static void RemoveHook()
		{
			if ( IntPtr.Zero == KeyboardHookManager.hook )
				return;

			KeyHookMethods.UnhookWindowsHookEx( KeyboardHookManager.hook );
			KeyboardHookManager.hook = IntPtr.Zero;
		}

		// lParam bit 31 is set when the key is being released.
		private static IntPtr OnHook( int code, IntPtr wParam, IntPtr lParam )
		{
			KeyHookEventHandler handler = KeyboardHookManager.handlers;

			if ( code >= 0 && null != handler )
			{
				bool released = ( lParam.ToInt64() & 0x80000000L ) != 0;
				Keys keyData = (Keys)wParam.ToInt32() | Control.ModifierKeys;
				KeyHookEventArgs e = new KeyHookEventArgs( code, keyData, released ? KeyEventType.KeyUp : KeyEventType.KeyDown );

				handler( null, e );

				if ( e.Handled )
					return new IntPtr( 1 );
			}

			return KeyHookMethods.CallNextHookEx( KeyboardHookManager.hook, code, wParam, lParam );
		}
	}
}
