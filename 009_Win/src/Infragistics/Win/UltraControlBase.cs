/*
 * Implements the shared base for these Windows Forms controls, where all painting and most input
 * go to a root UI element that each derived class supplies through ControlUIElement. Property
 * setters validate the value, update fields, repaint or dirty the element tree, and then raise
 * PropertyChanged after notifying the designer. The updating flag from BeginUpdate/EndUpdate turns
 * off the hidden Invalidate and Update overloads and OnPaint. The flat-mode and OS-theme settings
 * are resolved against the component role and cached; the caches are cleared when a setting or the
 * app style changes. Double-buffer and opaque styles are recomputed on creation, back-color, theme
 * and app-style changes. The constructor subscribes to static theme and color-scheme events, and
 * Dispose(true) unsubscribes from them.
 */
namespace Infragistics.Win
{
	using System;
	using System.Security;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Resources;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Reflection;
	using System.Runtime;
	using System.Security.Permissions;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;
	using System.Windows.Forms.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Collections.Generic;

	using System.Runtime.Serialization.Formatters.Soap;
	using System.CodeDom.Compiler;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Base class for all UI controls.
	/// </summary>
	/// <seealso cref="INavigationManager"/>
	/// <seealso cref="ISelectionManager"/>
	/// <seealso cref="IUltraControl"/>
    public abstract class UltraControlBase : Control, IUltraControl, Infragistics.Win.AppStyling.ISupportAppStyling, IControlElementEventProcessor, IUltraControlElement
    {
		/// <summary>
		/// Sentinel held in the byte caches useOsThemesResolved and useFlatModeResolved to mean
		/// "not computed yet"; any other byte is a cached DefaultableBoolean, and the Resolved
		/// getters recompute whenever they find this value.
		/// </summary>
		internal const byte ResolvedValueUnset = 255;
		/// <summary>
		/// VerifyDoubleBufferState switches this style on and off; OnPaint reads it to decide what
		/// to pass as the element's third Draw argument.
		/// </summary>
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

		/// <summary>
		/// Keys into the base Events list; the add/remove accessors below and the matching On*
		/// raisers look handlers up by these same objects.
		/// </summary>
		private static readonly object EVENT_MOUSEENTERELEMENT = new object();
		private static readonly object EVENT_MOUSELEAVEELEMENT = new object();
		private static readonly object EVENT_PROPERTYCHANGED = new object();

		private IUIElementDrawFilter drawFilter;
		private IUIElementCursorFilter cursorFilter;
		private IUIElementCreationFilter creationFilter;
		private DefaultableBoolean useOsThemes;
		/// <summary>
		/// Result of resolving useOsThemes against the component role, stored as a byte so it can
		/// hold ResolvedValueUnset.
		/// </summary>
		private byte useOsThemesResolved;
		private DefaultableBoolean useFlatMode;
		private byte useFlatModeResolved;
		/// <summary>
		/// Set by BeginUpdate and cleared by EndUpdate; while true, the hiding Invalidate and
		/// Update overloads and OnPaint do nothing.
		/// </summary>
		private bool updating;
		private bool alphaBlendEnabled;
		/// <summary>
		/// Guard for DrawControl with ImageAttributes: a nested call made while a draw is in
		/// progress returns at once.
		/// </summary>
		private bool isInDrawControl;
		private AlphaBlendMode alphaBlendMode;
		/// <summary>
		/// While true, NotifyDesignEnvironmentOfChange records a pending change in
		/// designerChangeNotificationSuppressed instead of notifying; re-enabling replays one
		/// notification.
		/// </summary>
		private bool designerChangeNotificationsDisabled;
		private bool designerChangeNotificationSuppressed;
		/// <summary>
		/// Created on first use by EventsOptimized; InitializeDataRepeaterClone copies its handlers
		/// into clones.
		/// </summary>
		private Infragistics.Shared.EventHandlerDictionary eventsOptimized;
		private bool ignoreRefresh;
		private TextRenderingMode textRenderingMode;
		private Infragistics.Win.AppStyling.ComponentRole componentRole;
		/// <summary>
		/// Cleared when the ComponentRole getter borrows another control's role, so Dispose leaves
		/// that role alone.
		/// </summary>
		private bool canDisposeComponentRole;
		/// <summary>
		/// Weak references handed out through IControlElementEventProcessor.ControlUIElements,
		/// allocated on first access.
		/// </summary>
		private List<WeakReference> eventProcessorControlElements;

		/// <summary>
		/// Starts both resolved caches unset and turns alpha blending on in Optimized mode.
		/// UserPaint plus AllPaintingInWmPaint plus Opaque means every pixel is drawn in OnPaint
		/// with no separate background erase.
		/// </summary>
		protected UltraControlBase()
		{
			this.useOsThemesResolved = ResolvedValueUnset;
			this.useFlatModeResolved = ResolvedValueUnset;
			this.alphaBlendEnabled = true;
			this.alphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
			this.canDisposeComponentRole = true;

			// Passes the runtime type, so a derived control is checked under its own type rather
			// than this base.
			StyleManager.VerifyStyleInformationRegistered(this.GetType());

			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.Opaque, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);

			// These are static events, so each holds a delegate referencing this instance until
			// Dispose(true) removes it.
			XPThemes.ThemeChanged += new EventHandler(this.OnThemeChanged);
			Office2007ColorSchemeChangedNotifier.ColorSchemeChanged += new EventHandler(this.OnOffice2007ColorSchemeChanged);
		}

		/// <summary>
		/// Root element that draws the control and receives its routed events. OnPaint, Cursor and
		/// EndUpdate test it for null before use.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		[Infragistics.Shared.LocalizedCategory("LC_Mouse")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_E_MouseEnterElement")]
		public event UIElementEventHandler MouseEnterElement
		{
			add { this.Events.AddHandler(EVENT_MOUSEENTERELEMENT, value); }
			remove { this.Events.RemoveHandler(EVENT_MOUSEENTERELEMENT, value); }
		}

		[Infragistics.Shared.LocalizedCategory("LC_Mouse")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_E_MouseLeaveElement")]
		public event UIElementEventHandler MouseLeaveElement
		{
			add { this.Events.AddHandler(EVENT_MOUSELEAVEELEMENT, value); }
			remove { this.Events.RemoveHandler(EVENT_MOUSELEAVEELEMENT, value); }
		}

		[Infragistics.Shared.LocalizedCategory("LC_Property Changed")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_E_PropertyChanged")]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { this.Events.AddHandler(EVENT_PROPERTYCHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_PROPERTYCHANGED, value); }
		}

		/// <summary>
		/// Asserts unmanaged-code permission when Utilities allows it and delegates to DrawUtility.
		/// If anything throws, it instead repaints the scroll rectangle grown by the scroll
		/// distance and returns 2. Example: xAmount -10, yAmount 0 and scrollRect (0,0,100,50) give
		/// an invalidated area of (-10,0,120,50).
		/// </summary>
		protected int ScrollControl(int xAmount, int yAmount, Rectangle scrollRect, Rectangle clipRect, ref Rectangle updateRect, bool eraseBackground, bool invalidate, bool scrollChildren, short smoothScrollAmount)
		{
			int result;

			try
			{
				SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				if (Utilities.CanAssert)
					permission.Assert();

				result = DrawUtility.ScrollControl(this, xAmount, yAmount, scrollRect, clipRect, ref updateRect, eraseBackground, invalidate, scrollChildren, smoothScrollAmount);
			}
			catch
			{
				scrollRect.Inflate(Math.Abs(xAmount), Math.Abs(yAmount));
				this.Invalidate(scrollRect, eraseBackground);
				result = 2;
			}

			return result;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsUpdating
		{
			get { return this.updating; }
		}

		/// <summary>
		/// Not counted: however many BeginUpdate calls were made, one EndUpdate clears the flag.
		/// </summary>
		public virtual void BeginUpdate()
		{
			this.updating = true;
		}

		public void EndUpdate()
		{
			this.EndUpdate(true);
		}

		/// <summary>
		/// The flag is cleared first because this.Invalidate is the hiding overload, which would
		/// otherwise still see IsUpdating and skip the repaint. The element's children are dirtied
		/// only when a handle exists and invalidate is true.
		/// </summary>
		public virtual void EndUpdate(bool invalidate)
		{
			this.updating = false;

			if (invalidate && this.IsHandleCreated)
			{
				this.Invalidate();

				ControlUIElementBase element = this.ControlUIElement;

				if (element != null)
					element.DirtyChildElements(false);
			}
		}

		/// <summary>
		/// These use new and do not override, so a caller holding a plain Control reference reaches
		/// the base method and bypasses the IsUpdating check.
		/// </summary>
		public new void Invalidate()
		{
			if (!this.IsUpdating)
				base.Invalidate();
		}

		public new void Invalidate(Rectangle rc)
		{
			if (!this.IsUpdating)
				base.Invalidate(rc);
		}

		public new void Invalidate(Rectangle rc, bool invalidateChildren)
		{
			if (!this.IsUpdating)
				base.Invalidate(rc, invalidateChildren);
		}

		public new void Invalidate(bool invalidateChildren)
		{
			if (!this.IsUpdating)
				base.Invalidate(invalidateChildren);
		}

		public new void Invalidate(Region region, bool invalidateChildren)
		{
			if (!this.IsUpdating)
				base.Invalidate(region, invalidateChildren);
		}

		public new void Invalidate(Region region)
		{
			if (!this.IsUpdating)
				base.Invalidate(region);
		}

		public new void Update()
		{
			if (!this.IsUpdating)
				base.Update();
		}

		/// <summary>
		/// Lets code that holds a Control honor update suspension, because a Control-typed call
		/// would skip the hiding Update. A null control is ignored.
		/// </summary>
		internal static void UpdateHelper(Control control)
		{
			if (control == null)
				return;

			UltraControlBase ultraControl = control as UltraControlBase;

			if (ultraControl != null)
			{
				if (!ultraControl.IsUpdating)
					ultraControl.Update();

				return;
			}

			control.Update();
		}

		/// <summary>
		/// False for null and for any control that is not an UltraControlBase.
		/// </summary>
		internal static bool IsUpdatingHelper(Control control)
		{
			UltraControlBase ultraControl = control as UltraControlBase;

			return ultraControl != null && ultraControl.IsUpdating;
		}

		[Browsable(false)]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Obsolete("The 'FlatMode' property has been deprecated to support application styling. Use the 'UseFlatMode' property instead.")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_FlatMode")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(false)]
		public bool FlatMode
		{
			// Reads true only when UseFlatMode is explicitly True; writing false stores Default
			// rather than False, so the role or the default can still decide.
			get { return this.useFlatMode == DefaultableBoolean.True; }
			set { this.UseFlatMode = value ? DefaultableBoolean.True : DefaultableBoolean.Default; }
		}

		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_UseFlatMode")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set
			{
				// The enum is validated only when the value differs, and before any state changes.
				// Both the new and the deprecated property ids are raised so listeners of either
				// see the change.
				if (value != this.useFlatMode)
				{
					Utilities.VerifyEnumIsValid(value, "UseFlatMode");

					this.useFlatMode = value;
					this.useFlatModeResolved = ResolvedValueUnset;

					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange(UltraControlPropIds.UseFlatMode);
					this.NotifyPropChange(UltraControlPropIds.FlatMode);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseFlatModeResolved
		{
			get
			{
				// Computed on first read and kept until UseFlatMode changes or OnAppStyleChanged
				// resets it. With no role, both the order and the role value passed in are
				// Default.
				if (this.useFlatModeResolved == ResolvedValueUnset)
				{
					Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;
					ResolutionOrder order = role != null ? role.ResolutionOrder : ResolutionOrder.Default;
					DefaultableBoolean roleValue = role != null ? role.UseFlatMode : DefaultableBoolean.Default;

					this.useFlatModeResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(order, roleValue, this.useFlatMode, DefaultableBoolean.Default, DefaultableBoolean.False);
				}

				// Only a resolved True reads as true; False or any other resolved value reads as
				// false.
				return this.useFlatModeResolved == (byte)DefaultableBoolean.True;
			}
		}

		[Obsolete("The 'SupportThemes' property has been deprecated to support application styling. Use the 'UseOsThemes' property instead.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_SupportThemes")]
		[DefaultValue(true)]
		public bool SupportThemes
		{
			// Default and True both read as true. Writing true stores Default rather than True, so
			// the role and DefaultResolvedUseOsThemes still decide whether themes are used.
			get { return this.UseOsThemes != DefaultableBoolean.False; }
			set { this.UseOsThemes = value ? DefaultableBoolean.Default : DefaultableBoolean.False; }
		}

		[DefaultValue(DefaultableBoolean.Default)]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_UseOsThemes")]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set
			{
				if (value != this.useOsThemes)
				{
					Utilities.VerifyEnumIsValid(value, "UseOsThemes");

					this.useOsThemes = value;
					// The cache is cleared before VerifyDoubleBufferState because UseDoubleBuffer
					// reads SupportThemes through the main element's control, which for this
					// control comes back to UseOsThemesResolved.
					this.useOsThemesResolved = ResolvedValueUnset;

					this.VerifyDoubleBufferState();
					this.Invalidate();

					this.NotifyPropChange(UltraControlPropIds.UseOsThemes);
					this.NotifyPropChange(UltraControlPropIds.SupportThemes);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseOsThemesResolved
		{
			get
			{
				if (this.useOsThemesResolved == ResolvedValueUnset)
				{
					Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;
					ResolutionOrder order = role != null ? role.ResolutionOrder : ResolutionOrder.Default;
					DefaultableBoolean roleValue = role != null ? role.UseOsThemes : DefaultableBoolean.Default;

					// DefaultResolvedUseOsThemes is virtual, so a derived control can change the
					// last value handed to the resolver.
					this.useOsThemesResolved = (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(order, roleValue, this.useOsThemes, DefaultableBoolean.Default, this.DefaultResolvedUseOsThemes);
				}

				return this.useOsThemesResolved == (byte)DefaultableBoolean.True;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set
			{
				// Repaints only when a handle exists; the notification is raised either way.
				// CursorFilter below changes no drawing and so skips the repaint.
				if (value != this.drawFilter)
				{
					this.drawFilter = value;

					if (this.IsHandleCreated)
						this.Invalidate();

					this.NotifyPropChange(UltraControlPropIds.DrawFilter);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				if (value != this.creationFilter)
				{
					this.creationFilter = value;

					if (this.IsHandleCreated)
						this.Invalidate();

					this.NotifyPropChange(UltraControlPropIds.CreationFilter);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set
			{
				if (value != this.cursorFilter)
				{
					this.cursorFilter = value;
					this.NotifyPropChange(UltraControlPropIds.CursorFilter);
				}
			}
		}

		/// <summary>
		/// Returns this when the control implements ISelectionManager, otherwise null.
		/// </summary>
		protected virtual ISelectionManager GetSelectionManager()
		{
			return this as ISelectionManager;
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get { return this.GetSelectionManager(); }
		}

		bool IUltraControl.IsFlatMode
		{
			get { return this.UseFlatModeResolved; }
		}

		bool IUltraControl.SupportThemes
		{
			get { return this.UseOsThemesResolved; }
		}

		/// <summary>
		/// Uses base.Cursor, bypassing the override below that prefers the element's current
		/// cursor.
		/// </summary>
		Cursor IUltraControl.DefaultCursor
		{
			get { return base.Cursor; }
		}

		void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
		{
			this.OnMouseEnterElement(e);
		}

		void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
		{
			this.OnMouseLeaveElement(e);
		}

		IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return this.DrawFilter; }
		}

		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return this.CreationFilter; }
		}

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return this.CursorFilter; }
		}

		Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole
		{
			get { return this.ComponentRole; }
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>
		/// Sends changing then changed with no member, so the designer sees the whole component as
		/// modified. Any exception from the change service is swallowed.
		/// </summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			if (this.DesignerChangeNotificationsDisabled)
			{
				this.designerChangeNotificationSuppressed = true;
				return;
			}

			if (this.DesignMode)
			{
				try
				{
					IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

					if (changeService != null)
					{
						changeService.OnComponentChanging(this, null);
						changeService.OnComponentChanged(this, null, null, null);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// The designer is told before PropertyChanged subscribers run.
			this.NotifyDesignEnvironmentOfChange();

			PropertyChangedEventHandler handler = (PropertyChangedEventHandler)this.Events[EVENT_PROPERTYCHANGED];

			if (handler != null)
				handler(this, e);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected void NotifyPropChange(Enum propId, Infragistics.Shared.PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new Infragistics.Shared.PropChangeInfo(this, propId, trigger)));
		}

		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[EVENT_MOUSEENTERELEMENT];

			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[EVENT_MOUSELEAVEELEMENT];

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// The getter prefers the cursor the element currently reports and falls back to the stored
		/// one. The setter writes base, which is what BaseCursor and IUltraControl.DefaultCursor
		/// return.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				if (this.ControlUIElement != null)
				{
					Cursor cursor = this.ControlUIElement.CurrentCursor;

					if (cursor != null)
						return cursor;
				}

				return base.Cursor;
			}
			set { base.Cursor = value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cursor BaseCursor
		{
			get { return base.Cursor; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_AlphaBlendEnabled")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[Obsolete("The 'AlphaBlendEnabled' property has been deprecated. The 'AlphaBlendMode' property should be used instead.")]
		public virtual bool AlphaBlendEnabled
		{
			get { return this.alphaBlendEnabled; }
			set
			{
				if (this.alphaBlendEnabled != value)
				{
					this.alphaBlendEnabled = value;
					this.alphaBlendMode = value ? Infragistics.Win.AlphaBlendMode.Optimized : Infragistics.Win.AlphaBlendMode.Disabled;

					if (this.IsHandleCreated)
						this.Invalidate();

					this.NotifyPropChange(UltraControlPropIds.AlphaBlendEnabled);
				}
			}
		}

		[DefaultValue(Infragistics.Win.AlphaBlendMode.Optimized)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_AlphaBlendMode")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set
			{
				if (this.alphaBlendMode == value)
					return;

				if (!Enum.IsDefined(typeof(AlphaBlendMode), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(AlphaBlendMode));

				this.alphaBlendMode = value;

				if (this.IsHandleCreated)
					this.Invalidate();

				this.NotifyPropChange(UltraControlPropIds.AlphaBlendMode);
			}
		}

		/// <summary>
		/// Element drawing is skipped while updating, but base.OnPaint still runs, so Paint
		/// subscribers are still called. The third argument is true exactly when the double-buffer
		/// style is off.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			if (this.ControlUIElement != null && !this.IsUpdating)
				this.ControlUIElement.Draw(pe.Graphics, pe.ClipRectangle, !this.GetStyle(DoubleBufferControlStyle), this.AlphaBlendMode);

			base.OnPaint(pe);
		}

		/// <summary>
		/// True only when an element lies under pt and it has a scroll-bar element among its
		/// ancestors; no element under pt gives false.
		/// </summary>
		protected internal virtual bool IsPointDesignTimeActive(Point pt)
		{
			UIElement element = this.ControlUIElement.ElementFromPoint(pt);

			return element != null && element.GetAncestor(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)) != null;
		}

		/// <summary>
		/// Lets other code feed a move through OnMouseMove, so it reaches element processing and
		/// the MouseMove event.
		/// </summary>
		protected internal void ForwardMouseMove(MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// base runs first so a KeyDown subscriber that sets Handled keeps the key from element
			// processing. The disposed check covers a subscriber that disposed the control.
			base.OnKeyDown(e);

			if (e.Handled)
				return;

			if (!this.IsDisposed)
				Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.KeyDown, e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// A tab character is marked handled when the element has any key-action mapping for
			// Tab under the current modifier keys; a tab with no mapping goes on as usual.
			if (!e.Handled && e.KeyChar == '\t')
			{
				ControlUIElementBase element = this.ControlUIElement;

				if (element != null)
				{
					SpecialKeys specialKeys = KeyActionMappingsBase.GetCurrentSpecialKeyState();
					KeyActionMappingBase[] mappings = element.GetKeyActionMappingsForKeyCode(Keys.Tab, specialKeys);

					if (mappings != null && mappings.Length > 0)
						e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Tries the parent form first and falls back to the container control. Both searches use
		/// tab-stop-only, nested and wrap-around. A SecurityException, or no form and no container,
		/// yields false.
		/// </summary>
		protected internal bool SetFocusToNextControl(bool forward)
		{
			bool result = false;

			try
			{
				Form form = GetParentForm(this);

				if (form != null)
					return form.SelectNextControl(this, forward, true, true, true);

				Control container = this.GetContainerControl() as Control;

				if (container != null)
					result = container.SelectNextControl(this, forward, true, true, true);
			}
			catch (SecurityException)
			{
				result = false;
			}

			return result;
		}

		protected void DrawControl(Control controlToDraw, Graphics graphics, Rectangle rect, Rectangle clipRect)
		{
			this.DrawControl(controlToDraw, graphics, rect, clipRect, (ImageAttributes)null);
		}

		protected void DrawControl(Control controlToDraw, Graphics graphics, Rectangle rect, Rectangle clipRect, float opacity)
		{
			// Values outside 0 to 1 throw. 0 draws nothing, 1 draws with no attributes, and
			// anything between scales only alpha through the color matrix. Example: 0.5 leaves
			// red, green and blue as they are and draws a fully opaque pixel at about half alpha.
			if (opacity < 0f || opacity > 1f)
				throw new ArgumentOutOfRangeException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_9"));

			if (opacity == 0f)
				return;

			if (opacity == 1f)
			{
				this.DrawControl(controlToDraw, graphics, rect, clipRect, (ImageAttributes)null);
				return;
			}

			ColorMatrix matrix = new ColorMatrix();
			matrix.Matrix00 = 1f;
			matrix.Matrix11 = 1f;
			matrix.Matrix22 = 1f;
			matrix.Matrix33 = opacity;
			matrix.Matrix44 = 1f;

			ImageAttributes attributes = new ImageAttributes();
			attributes.SetColorMatrix(matrix);

			this.DrawControl(controlToDraw, graphics, rect, clipRect, attributes);

			attributes.Dispose();
		}

		/// <summary>
		/// Renders the whole control into a bitmap of rect's size, then copies only the clipRect
		/// part, offset by the distance between clipRect and rect. Example: rect (100,50,200,80)
		/// and clipRect (120,60,40,30) copy the bitmap area starting at (20,10), 40 by 30, onto
		/// clipRect.
		/// </summary>
		protected void DrawControl(Control controlToDraw, Graphics graphics, Rectangle rect, Rectangle clipRect, ImageAttributes attributes)
		{
			if (controlToDraw == null)
				throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_172"));

			if (graphics == null)
				throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_173"));

			if (this.isInDrawControl)
				return;

			this.isInDrawControl = true;

			try
			{
				Bitmap bitmap = new Bitmap(rect.Width, rect.Height);

				try
				{
					controlToDraw.DrawToBitmap(bitmap, new Rectangle(Point.Empty, rect.Size));

					graphics.DrawImage(bitmap, clipRect, clipRect.Left - rect.Left, clipRect.Top - rect.Top, clipRect.Width, clipRect.Height, GraphicsUnit.Pixel, attributes);
				}
				catch
				{
				}

				bitmap.Dispose();
			}
			finally
			{
				this.isInDrawControl = false;
			}
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			// A new back color can change transparency, which affects both the double-buffer and
			// opaque styles; this runs only after the control is created.
			if (this.Created)
				this.VerifyDoubleBufferState();

			base.OnBackColorChanged(e);
		}

		/// <summary>
		/// Asserts all-windows UI permission when allowed; null input or any exception returns
		/// null.
		/// </summary>
		internal static Form GetParentForm(Control control)
		{
			if (control == null)
				return null;

			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					permission.Assert();

				return control.FindForm();
			}
			catch
			{
				return null;
			}
		}

		public static void PlaySound(string soundFile)
		{
			PlaySound(soundFile, SoundFlags.Asynchronous);
		}

		/// <summary>
		/// Forces the flags to treat the string as a file name by setting FileName and clearing
		/// Resource and Alias. Failures are swallowed, and the one-argument overload plays
		/// asynchronously.
		/// </summary>
		public static void PlaySound(string soundFile, SoundFlags flags)
		{
			try
			{
				flags |= SoundFlags.FileName;
				flags &= ~SoundFlags.Resource;
				flags &= ~SoundFlags.Alias;

				StringBuilder sound = new StringBuilder(soundFile);
				NativeWindowMethods.PlaySoundW(sound, IntPtr.Zero, (int)flags);
			}
			catch
			{
			}
		}

		public static void PlaySound(SoundEvents soundEvent)
		{
			PlaySound(soundEvent, SoundFlags.Asynchronous);
		}

		/// <summary>
		/// Maps each enum value to a system sound alias name and forces the Alias flag while
		/// clearing Resource and FileName. Failures are swallowed.
		/// </summary>
		public static void PlaySound(SoundEvents soundEvent, SoundFlags soundFlags)
		{
			try
			{
				soundFlags |= SoundFlags.Alias;
				soundFlags &= ~SoundFlags.Resource;
				soundFlags &= ~SoundFlags.FileName;

				StringBuilder sound = new StringBuilder();

				switch (soundEvent)
				{
					case SoundEvents.Asterisk:
						sound.Append("SystemAsterisk");
						break;
					case SoundEvents.Exclamation:
						sound.Append("SystemExclamation");
						break;
					case SoundEvents.Exit:
						sound.Append("SystemExit");
						break;
					case SoundEvents.Hand:
						sound.Append("SystemHand");
						break;
					case SoundEvents.Question:
						sound.Append("SystemQuestion");
						break;
					case SoundEvents.Start:
						sound.Append("SystemStart");
						break;
				}

				NativeWindowMethods.PlaySoundW(sound, IntPtr.Zero, (int)soundFlags);
			}
			catch
			{
			}
		}

		protected internal bool DesignerChangeNotificationsDisabled
		{
			get { return this.designerChangeNotificationsDisabled; }
			set
			{
				if (this.designerChangeNotificationsDisabled != value)
				{
					this.designerChangeNotificationsDisabled = value;

					// Pending state is cleared before the replay, so re-enabling sends exactly one
					// notification for any number of changes swallowed while disabled.
					if (this.designerChangeNotificationSuppressed && !this.designerChangeNotificationsDisabled)
					{
						this.designerChangeNotificationSuppressed = false;
						this.NotifyDesignEnvironmentOfChange();
					}
				}
			}
		}

		protected Infragistics.Shared.EventHandlerDictionary EventsOptimized
		{
			get
			{
				if (this.eventsOptimized == null)
					this.eventsOptimized = new Infragistics.Shared.EventHandlerDictionary(8);

				return this.eventsOptimized;
			}
		}

		/// <summary>
		/// May be raised off the UI thread, so it re-enters itself through Invoke and returns;
		/// Invoke failures are swallowed. On the UI thread it rechecks buffering, dirties the
		/// elements and then calls the virtual hook.
		/// </summary>
		private void OnThemeChanged(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new EventHandler(this.OnThemeChanged));
				}
				catch
				{
				}

				return;
			}

			this.VerifyDoubleBufferState();

			if (this.ControlUIElement != null)
				this.ControlUIElement.DirtyChildElements(this.IsHandleCreated);

			this.OnThemeChanged();
		}

		protected virtual void OnThemeChanged()
		{
		}

		/// <summary>
		/// Theme support is read from the main element's owning control, which may be a different
		/// control from this one. A translucent back color counts only when
		/// SupportsTransparentBackColor is on, and the constructor turns it off.
		/// </summary>
		private bool UseDoubleBuffer
		{
			get
			{
				ControlUIElementBase mainElement = ((IUltraControlElement)this).MainUIElement;
				bool supportThemes = mainElement != null ? mainElement.UltraControl.SupportThemes : false;
				bool hasTransparentBackColor = this.BackColor.A < 255 && this.GetStyle(ControlStyles.SupportsTransparentBackColor);

				return ShouldUseDoubleBuffer(supportThemes, this.AlphaBlendMode, hasTransparentBackColor);
			}
		}

		/// <summary>
		/// Always buffers for a transparent back color. Buffering is turned off only when themed
		/// drawing is active or the mode is Standard, and unmanaged-code permission verifies.
		/// Example: themes active with permission gives false; Standard mode with permission denied
		/// gives true.
		/// </summary>
		internal static bool ShouldUseDoubleBuffer(bool supportThemes, AlphaBlendMode alphaBlendMode, bool hasTransparentBackColor)
		{
			if (hasTransparentBackColor)
				return true;

			bool isThemed = supportThemes && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;
			bool isStandardAlphaBlend = alphaBlendMode == Infragistics.Win.AlphaBlendMode.Standard;

			if (isThemed || isStandardAlphaBlend)
			{
				try
				{
					SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					Utilities.VerifyPermission(permission);
					return false;
				}
				catch (SecurityException)
				{
				}
			}

			return true;
		}

		private void VerifyDoubleBufferState()
		{
			// Styles are left alone before creation and during or after disposal; each style is
			// set only when it differs from its current value.
			if (this.IsDisposed || this.Disposing || !this.Created)
				return;

			bool useDoubleBuffer = this.UseDoubleBuffer;

			if (useDoubleBuffer != this.GetStyle(DoubleBufferControlStyle))
				this.SetStyle(DoubleBufferControlStyle, useDoubleBuffer);

			// Opaque unless the back color is translucent and transparent back colors are
			// supported.
			bool opaque = this.BackColor.A == 255 || !this.GetStyle(ControlStyles.SupportsTransparentBackColor);

			if (opaque != this.GetStyle(ControlStyles.Opaque))
				this.SetStyle(ControlStyles.Opaque, opaque);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.VerifyDoubleBufferState();
		}

		/// <summary>
		/// Removing the static handlers drops the references those events hold to this control.
		/// Bindings are cleared, and the role is disposed only when this control created it rather
		/// than borrowing it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				XPThemes.ThemeChanged -= new EventHandler(this.OnThemeChanged);
				Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler(this.OnOffice2007ColorSchemeChanged);

				ControlBindingsCollection bindings = base.DataBindings;

				if (bindings != null)
					bindings.Clear();

				if (this.componentRole != null && this.canDisposeComponentRole)
					this.componentRole.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Derived controls opt in to editor native-window setup through the two Supports
		/// properties. The counter increment here is paired with the decrement in
		/// OnHandleDestroyed, once for each handle created.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			if (this.SupportsEditorWithMask)
				EditorWithMask.AccessibleTextManager.VerifyNativeWindowWasCreated(this);

			if (this.SupportsFormattedLinkEditor)
			{
				Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor.AccessibleTextManager.VerifyNativeWindowWasCreated(this);
				Infragistics.Win.FormattedLinkLabel.IMENativeWindowManager.VerifyNativeWindowWasCreated(this);
			}

			DrawUtility.IncrementReferenceFormCounter();

			base.OnHandleCreated(e);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			DrawUtility.DecrementReferenceFormCounter();
		}

		protected virtual bool SupportsEditorWithMask
		{
			get { return false; }
		}

		protected virtual bool SupportsFormattedLinkEditor
		{
			get { return false; }
		}

		/// <summary>
		/// Skipped entirely while IgnoreRefresh is set.
		/// </summary>
		public override void Refresh()
		{
			if (!this.IgnoreRefresh)
				base.Refresh();
		}

		internal bool IgnoreRefresh
		{
			get { return this.ignoreRefresh; }
			set { this.ignoreRefresh = value; }
		}

		internal static bool FocusHelper(Control control)
		{
			return Utilities.FocusControl(control);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal virtual bool FocusInternal()
		{
			return this.Focus();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new Padding Padding
		{
			get { return base.Padding; }
			set { base.Padding = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_TextRenderingMode")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.TextRenderingMode.Default)]
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			set
			{
				if (this.textRenderingMode != value)
				{
					// Validated only when the value changes. The element is dirtied whenever it
					// exists, even without a handle.
					if (!Enum.IsDefined(typeof(TextRenderingMode), value))
						throw new InvalidEnumArgumentException("TextRenderingMode", (int)value, typeof(TextRenderingMode));

					this.textRenderingMode = value;

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange(UltraControlPropIds.TextRenderingMode);
				}
			}
		}

		[DefaultValue("")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_StyleSetName")]
		public string StyleSetName
		{
			// Without a component role it reads empty and ignores writes with no notification;
			// UseAppStyling (reads true) and StyleLibraryName behave the same way.
			get
			{
				if (this.ComponentRole != null)
					return this.ComponentRole.StyleSetName;

				return string.Empty;
			}
			set
			{
				if (value != this.StyleSetName && this.ComponentRole != null)
				{
					this.ComponentRole.StyleSetName = value;
					this.NotifyPropChange(UltraControlPropIds.StyleSetName);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			// Created lazily by CreateComponentRole. If that returns null and the element belongs
			// to another control, that control's role is borrowed and marked as not owned. A null
			// result is not cached, so it is attempted again on the next read.
			get
			{
				if (this.componentRole == null)
				{
					this.componentRole = this.CreateComponentRole();

					if (this.componentRole == null && this.ControlUIElement != null && this.ControlUIElement.UltraControl != this)
					{
						this.componentRole = this.ControlUIElement.UltraControl.ComponentRole;

						if (this.componentRole != null)
							this.canDisposeComponentRole = false;
					}
				}

				return this.componentRole;
			}
		}

		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_UseAppStyling")]
		public bool UseAppStyling
		{
			get
			{
				if (this.ComponentRole != null)
					return this.ComponentRole.Enabled;

				return true;
			}
			set
			{
				if (value != this.UseAppStyling && this.ComponentRole != null)
				{
					this.ComponentRole.Enabled = value;
					this.NotifyPropChange(UltraControlPropIds.UseAppStyling);
				}
			}
		}

		[Infragistics.Shared.LocalizedDescription("LD_UltraControlBase_P_StyleLibraryName")]
		[DefaultValue("")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public string StyleLibraryName
		{
			get
			{
				if (this.ComponentRole != null)
					return this.ComponentRole.StyleLibraryName;

				return string.Empty;
			}
			set
			{
				if (value != this.StyleLibraryName && this.ComponentRole != null)
				{
					this.ComponentRole.StyleLibraryName = value;
					this.NotifyPropChange(UltraControlPropIds.StyleLibraryName);
				}
			}
		}

		protected virtual Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return null;
		}

		/// <summary>
		/// Clears both resolved caches so the next reads re-resolve against the new style, then
		/// rechecks double buffering.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.useFlatModeResolved = ResolvedValueUnset;
			this.useOsThemesResolved = ResolvedValueUnset;
			this.VerifyDoubleBufferState();
		}

		/// <summary>
		/// Same thread marshalling as OnThemeChanged: re-enters through Invoke, swallows failures,
		/// and calls the virtual hook on the UI thread.
		/// </summary>
		private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.Invoke(new MethodInvoker(this.OnOffice2007ColorSchemeChanged), new object[0]);
				}
				catch
				{
				}

				return;
			}

			this.OnOffice2007ColorSchemeChanged();
		}

		protected virtual void OnOffice2007ColorSchemeChanged()
		{
		}

		/// <summary>
		/// These overrides pass each event to element processing before base raises the public
		/// event, so elements see input first.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.Click, e);
			base.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.DoubleClick, e);
			base.OnDoubleClick(e);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.FontChanged, e);
			base.OnFontChanged(e);
			// Notified after the base raise, so listeners run after the font change has
			// propagated.
			this.NotifyPropChange(UltraControlPropIds.Font);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.GotFocus, e);
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.LostFocus, e);
			base.OnLostFocus(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseDown, e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseEnter, e);
			base.OnMouseEnter(e);
		}

		protected override void OnMouseHover(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseHover, e);
			base.OnMouseHover(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseLeave, e);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseMove, e);
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.MouseUp, e);
			base.OnMouseUp(e);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.ParentChanged, e);
			base.OnParentChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.Resize, e);
			base.OnResize(e);
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			this.NotifyPropChange(UltraControlPropIds.BidiOptions);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			Utilities.ProcessEvent(this, ControlUIElementBase.ProcessEvent.VisibleChanged, e);
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Allocated on first access; HasControlUIElements checks it without allocating.
		/// </summary>
		List<WeakReference> IControlElementEventProcessor.ControlUIElements
		{
			get
			{
				if (this.eventProcessorControlElements == null)
					this.eventProcessorControlElements = new List<WeakReference>();

				return this.eventProcessorControlElements;
			}
		}

		bool IControlElementEventProcessor.HasControlUIElements
		{
			get { return this.eventProcessorControlElements != null && this.eventProcessorControlElements.Count > 0; }
		}

		/// <summary>
		/// Copies only handlers kept in EventsOptimized into the clone; handlers in the base Events
		/// list are not copied. A null clone is ignored.
		/// </summary>
		public virtual void InitializeDataRepeaterClone(UltraControlBase clone)
		{
			if (clone == null)
				return;

			if (this.eventsOptimized != null)
				clone.EventsOptimized.AddHandlers(this.eventsOptimized);
		}

		/// <summary>
		/// Walks the template tree recursively, finding each clone in the matching item by control
		/// Name. A name with no match is skipped along with its whole subtree.
		/// </summary>
		public static void InitializeDataRepeaterClones(Control itemTemplate, Control dataRepeaterItem)
		{
			if (itemTemplate == null || dataRepeaterItem == null)
				return;

			foreach (Control templateControl in itemTemplate.Controls)
			{
				Control cloneControl = dataRepeaterItem.Controls[templateControl.Name];

				if (cloneControl == null)
					continue;

				UltraControlBase ultraControl = templateControl as UltraControlBase;

				if (ultraControl != null)
					ultraControl.InitializeDataRepeaterClone(cloneControl as UltraControlBase);

				InitializeDataRepeaterClones(templateControl, cloneControl);
			}
		}

		/// <summary>
		/// Passed last to the OS-theme resolution; derived controls can return another value.
		/// </summary>
		protected virtual DefaultableBoolean DefaultResolvedUseOsThemes
		{
			get { return DefaultableBoolean.True; }
		}

		/// <summary>
		/// Accessibility object that presents the owner's visible child controls as its children.
		/// </summary>
		public class UltraControlAccessibleObject : Control.ControlAccessibleObject
		{
			public UltraControlAccessibleObject(Control control) : base(control)
			{
			}

			/// <summary>
			/// Returns the parent of the child's own accessibility object.
			/// </summary>
			private static AccessibleObject GetChildControlAccessibleObject(Control child)
			{
				return child.AccessibilityObject.Parent;
			}

			protected AccessibleObject GetFocusedChildControl()
			{
				foreach (Control child in this.Owner.Controls)
				{
					if (child.ContainsFocus)
						return child.AccessibilityObject.GetFocused();
				}

				return null;
			}

			/// <summary>
			/// index counts visible children only. Example: with children A visible, B hidden and C
			/// visible, index 1 returns C. An index past the last visible child returns null.
			/// </summary>
			protected AccessibleObject GetChildControlAccessibleObject(int index)
			{
				foreach (Control child in this.Owner.Controls)
				{
					if (!child.Visible)
						continue;

					if (index == 0)
						return GetChildControlAccessibleObject(child);

					index--;
				}

				return null;
			}

			/// <summary>
			/// x and y are screen coordinates converted to the owner's client area. A disposed
			/// owner or a hidden child yields null.
			/// </summary>
			protected AccessibleObject GetChildControlAccessibleObject(int x, int y)
			{
				if (!this.Owner.IsDisposed && !this.Owner.Disposing)
				{
					Point clientPoint = this.Owner.PointToClient(new Point(x, y));
					Control child = this.Owner.GetChildAtPoint(clientPoint);

					if (child != null && child.Visible)
						return GetChildControlAccessibleObject(child);
				}

				return null;
			}

			public override AccessibleObject GetChild(int index)
			{
				return this.GetChildControlAccessibleObject(index);
			}

			/// <summary>
			/// Returns 0 while the owner is hidden; otherwise counts visible children, matching
			/// GetChild's indexing.
			/// </summary>
			public override int GetChildCount()
			{
				int count = 0;

				if (this.Owner.Visible)
				{
					foreach (Control child in this.Owner.Controls)
					{
						if (child.Visible)
							count++;
					}
				}

				return count;
			}

			/// <summary>
			/// The base result wins. Otherwise it returns this when the owner itself has focus, and
			/// null in all other cases.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				AccessibleObject focused = base.GetFocused();

				if (focused != null)
					return focused;

				focused = this.GetFocusedChildControl();

				if (this.Owner.Focused)
					return this;

				return null;
			}

			/// <summary>
			/// A visible child control under the point takes precedence over the base hit test.
			/// </summary>
			public override AccessibleObject HitTest(int x, int y)
			{
				AccessibleObject child = this.GetChildControlAccessibleObject(x, y);

				if (child != null)
					return child;

				return base.HitTest(x, y);
			}
		}
    }
}
