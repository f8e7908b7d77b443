/*
 * Hosts a drop down's resize grip in its own control. The control lazily builds a
 * DropDownResizeControlUIElement that is sized to its display rectangle. That element in turn
 * lazily builds one DropDownResizeHandleUIElement that covers its whole rect. A grab handle
 * location set on the control is stored on both the control and its main element, then copied to
 * the handle each time children are positioned. Resize start and end notifications, and the
 * app-styling role, are forwarded to the owner passed to the constructor.
 */
namespace Infragistics.Win
{
	#region Using directives

	using System.Windows.Forms;

	#endregion //Using directives

	#region DropDownResizeControl Class

	/// <summary>
	/// Control hosting the resize handle of a drop down.
	/// </summary>
	internal class DropDownResizeControl : UltraControlBase, IUltraControl
	{
		#region Member Variables

		private DropDownResizeControlUIElement controlElement;
		private GrabHandleLocation handleLocation;
		/// <summary>
		/// Receives resize notifications and supplies the component role. It stays null with the
		/// parameterless constructor, so notifications are then dropped and no role is returned.
		/// </summary>
		private IDropDownResizeHandleOwner dropDownResizeHandleOwner;

		#endregion // Member Variables

		#region Constructors

		public DropDownResizeControl()
		{
		}

		public DropDownResizeControl(int height, IDropDownResizeHandleOwner dropDownResizeHandleOwner)
		{
			this.Height = height;
			this.dropDownResizeHandleOwner = dropDownResizeHandleOwner;
		}

		#endregion // Constructors

		#region Methods

		internal void FireBeforeDropDownResizeStart()
		{
			if (this.dropDownResizeHandleOwner != null)
				this.dropDownResizeHandleOwner.FireBeforeDropDownResizeStart();
		}

		internal void FireAfterDropDownResize()
		{
			if (this.dropDownResizeHandleOwner != null)
				this.dropDownResizeHandleOwner.FireAfterDropDownResize();
		}

		#endregion // Methods

		#region Properties

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new DropDownResizeControlUIElement(this, this);

				// Rect is refreshed from DisplayRectangle on every access, so the element follows
				// the control's current size.
				this.controlElement.Rect = this.DisplayRectangle;

				return this.controlElement;
			}
		}

		public GrabHandleLocation HandleLocation
		{
			get { return this.handleLocation; }
			set
			{
				this.handleLocation = value;

				// Reading ControlUIElement creates the element when needed, so the cast result is
				// never null here.
				DropDownResizeControlUIElement element = this.ControlUIElement as DropDownResizeControlUIElement;
				element.HandleLocation = value;
			}
		}

		#endregion // Properties

		#region IUltraControl

		/// <summary>
		/// The role is resolved in this order: for a ValueList, the role of its owner's control;
		/// otherwise a stylable component's role; otherwise an owning control's role; else null.
		/// </summary>
		Infragistics.Win.AppStyling.ComponentRole IUltraControl.ComponentRole
		{
			get
			{
				ValueList valueList = this.dropDownResizeHandleOwner as ValueList;

				if (valueList != null)
				{
					IValueListOwner valueListOwner = valueList.Owner;

					if (valueListOwner != null)
					{
						IUltraControl ultraControl = valueListOwner.UltraControl;

						if (ultraControl != null)
							return ultraControl.ComponentRole;
					}

					// A ValueList without an owner or owning control yields null at once instead
					// of falling through to the later checks.
					return null;
				}

				UltraStylableComponent component = this.dropDownResizeHandleOwner as UltraStylableComponent;

				if (component != null)
					return component.ComponentRole;

				IUltraControl ownerControl = this.dropDownResizeHandleOwner as IUltraControl;

				if (ownerControl != null)
					return ownerControl.ComponentRole;

				return null;
			}
		}

		#endregion // IUltraControl
	}

	#endregion // DropDownResizeControl Class

	#region DropDownResizeControlUIElement Class

	/// <summary>
	/// Main element of the <see cref="DropDownResizeControl"/>.
	/// </summary>
	internal class DropDownResizeControlUIElement : ControlUIElementBase
	{
		#region Member Variables

		private DropDownResizeHandleUIElement resizeHandleUIElement;
		private GrabHandleLocation handleLocation;

		#endregion // Member Variables

		#region Constructor

		internal DropDownResizeControlUIElement(Control control, IUltraControl ultraControl)
			: base(control, ultraControl)
		{
		}

		#endregion // Constructor

		#region Properties

		public DropDownResizeHandleUIElement ResizeHandleUIElement
		{
			get
			{
				if (this.resizeHandleUIElement == null)
				{
					this.resizeHandleUIElement = new DropDownResizeHandleUIElement(this);
					this.resizeHandleUIElement.ForceUpdateOnAdjustment = true;
				}

				return this.resizeHandleUIElement;
			}
		}

		public GrabHandleLocation HandleLocation
		{
			get { return this.handleLocation; }
			set { this.handleLocation = value; }
		}

		#endregion // Properties

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			// Discards the children collection left by the base layout, so this pass adds the
			// handle to a fresh collection.
			this.childElementsCollection = null;

			this.ResizeHandleUIElement.Rect = this.Rect;
			// The location is copied at layout time, so a change to HandleLocation only shows on
			// the next positioning pass.
			this.ResizeHandleUIElement.GrabHandleLocation = this.HandleLocation;

			this.ChildElements.Add(this.ResizeHandleUIElement);
		}

		#endregion // PositionChildElements
	}

	#endregion // DropDownResizeControlUIElement Class
}
