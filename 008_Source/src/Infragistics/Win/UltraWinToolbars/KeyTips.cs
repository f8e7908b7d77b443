// KeyTip, KeyTipCollection, KeyTipUIElement and KeyTipForm: the key tips the KeyTipManager shows over the ribbon
// and its menus, and the borderless window they are drawn in; written from their callers.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region KeyTip

	/// <summary>
	/// The key tip of one provider: the keys that activate it and the element that shows them.
	/// </summary>
	internal sealed class KeyTip : IDisposable
	{
		private readonly KeyTipManager		manager;
		private readonly IKeyTipProvider	provider;
		private string						value;
		private KeyTipUIElement				element;

		internal KeyTip( KeyTipManager manager, IKeyTipProvider provider )
		{
			this.manager = manager;
			this.provider = provider;
		}

		internal IKeyTipProvider Provider
		{
			get { return this.provider; }
		}

		/// <summary>
		/// The keys (upper case) that activate the provider; null until the manager assigns them.
		/// </summary>
		internal string Value
		{
			get { return this.value; }
			set
			{
				this.value = null != value ? value.ToUpper( System.Globalization.CultureInfo.CurrentCulture ) : null;

				if ( null != this.element )
					this.element.DirtyChildElements();
			}
		}

		/// <summary>
		/// True if the key tip is shown: it has a value, its provider is visible, and its value starts with the keys typed so far.
		/// </summary>
		internal bool IsVisible
		{
			get
			{
				if ( null == this.value || !this.provider.IsVisible )
					return false;

				string typed = this.manager.CurrentKeyTipValue;

				return null == typed || typed.Length == 0 || this.value.StartsWith( typed, StringComparison.CurrentCultureIgnoreCase );
			}
		}

		internal KeyTipUIElement UIElement
		{
			get
			{
				if ( null == this.element )
					this.element = new KeyTipUIElement( this );

				return this.element;
			}
		}

		public void Dispose()
		{
			this.element = null;
		}

		/// <summary>
		/// The height of a key tip: a line of the menu font and its padding (the manager's fonts are not used for key tips).
		/// </summary>
		internal static int GetKeyTipHeight( UltraToolbarsManager manager )
		{
			return TextRenderer.MeasureText( "W", SystemFonts.MenuFont ).Height + KeyTipUIElement.Padding;
		}
	}

	#endregion // KeyTip

	#region KeyTipCollection

	/// <summary>
	/// The key tips of a key tip container.
	/// </summary>
	internal sealed class KeyTipCollection : IEnumerable<KeyTip>
	{
		private readonly KeyTipManager		manager;
		private readonly List<KeyTip>		keyTips = new List<KeyTip>();

		internal KeyTipCollection( KeyTipManager manager )
		{
			this.manager = manager;
		}

		internal int Count
		{
			get { return this.keyTips.Count; }
		}

		internal KeyTip this[int index]
		{
			get { return this.keyTips[index]; }
		}

		internal void Add( KeyTip keyTip )
		{
			this.keyTips.Add( keyTip );
		}

		internal void RemoveAt( int index )
		{
			this.keyTips.RemoveAt( index );
		}

		/// <summary>
		/// Returns the key tip of the provider (compared with the provider's Equals), or null.
		/// </summary>
		internal KeyTip Search( IKeyTipProvider provider )
		{
			foreach ( KeyTip keyTip in this.keyTips )
			{
				if ( keyTip.Provider == provider || ( null != provider && keyTip.Provider.Equals( provider ) ) )
					return keyTip;
			}

			return null;
		}

		/// <summary>
		/// Sorts the key tips by value (those without one last).
		/// </summary>
		internal void Sort()
		{
			this.keyTips.Sort( delegate( KeyTip x, KeyTip y )
			{
				if ( null == x.Value )
					return null == y.Value ? 0 : 1;

				if ( null == y.Value )
					return -1;

				return string.CompareOrdinal( x.Value, y.Value );
			} );
		}

		/// <summary>
		/// A new collection holding the same key tips.
		/// </summary>
		internal KeyTipCollection Clone()
		{
			KeyTipCollection clone = new KeyTipCollection( this.manager );
			clone.keyTips.AddRange( this.keyTips );
			return clone;
		}

		public IEnumerator<KeyTip> GetEnumerator()
		{
			return this.keyTips.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.keyTips.GetEnumerator();
		}
	}

	#endregion // KeyTipCollection

	#region KeyTipUIElement

	/// <summary>
	/// Draws a key tip: its value in a small box placed at the provider's location.
	/// </summary>
	internal sealed class KeyTipUIElement : UIElement
	{
		internal const int Padding = 2;

		private readonly KeyTip	keyTip;
		private KeyTipForm		form;

		internal KeyTipUIElement( KeyTip keyTip ) : base( null )
		{
			this.keyTip = keyTip;
		}

		/// <summary>
		/// Makes the element a child of the form's element and places it at the provider's location.
		/// </summary>
		internal void SetForm( KeyTipForm form )
		{
			this.form = form;
			this.parentElement = form.MainUIElement;

			Rectangle screenRect = this.GetScreenRect();
			this.Rect = new Rectangle( screenRect.X - form.Left, screenRect.Y - form.Top, screenRect.Width, screenRect.Height );
		}

		/// <summary>
		/// The bounds of the key tip in screen coordinates: its text's size, aligned at the provider's location.
		/// </summary>
		internal Rectangle GetScreenRect()
		{
			string text = this.keyTip.Value ?? string.Empty;
			Size size = TextRenderer.MeasureText( text, SystemFonts.MenuFont );
			size.Width += 2 * Padding;
			size.Height += Padding;

			Point location = this.keyTip.Provider.Location;

			switch ( this.keyTip.Provider.Alignment )
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					location.X -= size.Width / 2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					location.X -= size.Width;
					break;
			}

			switch ( this.keyTip.Provider.Alignment )
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					location.Y -= size.Height / 2;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					location.Y -= size.Height;
					break;
			}

			return new Rectangle( location, size );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				appearance.BackColor = this.keyTip.Provider.IsEnabled ? SystemColors.Info : SystemColors.Control;

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				appearance.ForeColor = this.keyTip.Provider.IsEnabled ? SystemColors.InfoText : SystemColors.GrayText;

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				appearance.BorderColor = SystemColors.ControlDarkDark;

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			using ( SolidBrush brush = new SolidBrush( drawParams.AppearanceData.ForeColor ) )
			using ( StringFormat format = new StringFormat() )
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				drawParams.Graphics.DrawString( this.keyTip.Value ?? string.Empty, SystemFonts.MenuFont, brush, this.Rect, format );
			}
		}
	}

	#endregion // KeyTipUIElement

	#region KeyTipForm

	/// <summary>
	/// The borderless, transparent top most window the visible key tips are drawn in.
	/// </summary>
	internal sealed class KeyTipForm : Form, IUltraControl, IUltraControlElement
	{
		private static readonly Color TransparentBackColor = Color.Magenta;

		private readonly KeyTipManager		manager;
		private KeyTipFormUIElement			mainElement;

		internal KeyTipForm( KeyTipManager manager )
		{
			this.manager = manager;

			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			this.BackColor = KeyTipForm.TransparentBackColor;
			this.TransparencyKey = KeyTipForm.TransparentBackColor;
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true );

			this.RefreshVisibleKeyTips();
		}

		internal ControlUIElementBase MainUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new KeyTipFormUIElement( this, this.manager );

				return this.mainElement;
			}
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.MainUIElement; }
		}

		/// <summary>
		/// Sizes the window over the visible key tips and lays them out again.
		/// </summary>
		internal void RefreshVisibleKeyTips()
		{
			Rectangle bounds = Rectangle.Empty;

			foreach ( KeyTip keyTip in this.manager.CurrentKeyTips )
			{
				if ( !keyTip.IsVisible )
					continue;

				Rectangle rect = keyTip.UIElement.GetScreenRect();
				bounds = bounds.IsEmpty ? rect : Rectangle.Union( bounds, rect );
			}

			this.Bounds = bounds;
			this.MainUIElement.DirtyChildElements( true );
			this.Invalidate();
		}

		/// <summary>
		/// The window never takes the activation from the form.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			this.MainUIElement.Draw( e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Disabled );
		}

		#region IUltraControl

		// The key tips are drawn with the settings of the toolbars manager.
		private IUltraControl Manager
		{
			get { return this.manager.ToolbarsManager; }
		}

		bool IUltraControl.IsFlatMode								{ get { return this.Manager.IsFlatMode; } }
		bool IUltraControl.SupportThemes							{ get { return this.Manager.SupportThemes; } }
		IUIElementDrawFilter IUltraControl.DrawFilter				{ get { return this.Manager.DrawFilter; } }
		IUIElementCreationFilter IUltraControl.CreationFilter		{ get { return this.Manager.CreationFilter; } }
		IUIElementCursorFilter IUltraControl.CursorFilter			{ get { return this.Manager.CursorFilter; } }
		ISelectionManager IUltraControl.SelectionManager			{ get { return this.Manager.SelectionManager; } }
		Cursor IUltraControl.DefaultCursor							{ get { return this.Manager.DefaultCursor; } }
		ComponentRole IUltraControl.ComponentRole					{ get { return this.Manager.ComponentRole; } }

		void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
		{
			this.Manager.FireMouseEnterElement( e );
		}

		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
		{
			this.Manager.FireMouseLeaveElement( e );
		}

		#endregion // IUltraControl
	}

	#endregion // KeyTipForm
}
