/*
 * Models an editor button that draws a set of spin arrows, records which spin moves are allowed,
 * and raises SpinButtonClick when an item is chosen. Property setters report each change through
 * NotifyPropChange, and CreateUIElement pushes the current orientation, type and enabled state
 * into a new or reused spin element. Choosing an item through accessibility runs DoDefaultAction,
 * which enters edit mode and then calls OnSpinButtonClick to invoke the combined handlers. Two
 * nested accessible classes expose six child items in a fixed First-to-Last order, reversed when
 * the orientation is vertical. Each item finds its matching scroll-button element to report bounds
 * and state, and the parent maps arrow keys to sibling moves. Clone and InitializeFrom copy the
 * spin settings, and CreateInstanceDescriptor chooses the constructor used in designer code.
 */
#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Security;

using System.Collections.Generic;
using Infragistics.Shared.Serialization; 
 



#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Spin editor button
    /// </summary>
	public class SpinEditorButton : EditorButtonBase
	{
        #region Constants

        /// <summary>
        /// Starting values for the initialDelay and interval fields. Nothing in this class changes
        /// those fields except InitializeFrom, so they reach the spin element's constructor
        /// unchanged unless they were copied from another button.
        /// </summary>
        private const int  initialDelayDefault      = 250;
        private const int  intervalDefault          = 100;
        /// <summary>
        /// One default shared by all six CanSpin flags and named in each of their DefaultValue
        /// attributes, so every spin move starts out allowed.
        /// </summary>
        private const bool canSpinDefault           = true;
        private const System.Windows.Forms.Orientation orientationDefault      = System.Windows.Forms.Orientation.Vertical;
		/// <summary>
		/// The default type is NextOrPreviousItem, which CalculatePreferredSize and the accessible
		/// State both read when deciding which arrow groups exist.
		/// </summary>
		private const SpinButtonTypes spinButtonTypeDefault = SpinButtonTypes.NextOrPreviousItem; 
        #endregion //Constants

        #region Private Members

        /// <summary>
        /// Delegate declaration for a <b>SpinEditorButton</b>.
        /// </summary>
        private SpinButtonClickEventHandler spinButtonClickDelegate;

        /// <summary>
        /// Backing field for ButtonStyle. GetButtonStyleHelper weighs this value against the style
        /// supplied by the component's styling role.
        /// </summary>
        private UIElementButtonStyle buttonStyle;


        /// <summary>
        /// Passed to the spin element only when CreateUIElement constructs a new element. A reused
        /// element keeps the values it was built with.
        /// </summary>
        private int                         initialDelay        = initialDelayDefault;
        private int                         interval            = intervalDefault;
        private bool                        canSpinNextItem     = canSpinDefault;
        private bool                        canSpinPreviousItem = canSpinDefault;
        private bool                        canSpinNextPage     = canSpinDefault;
        private bool                        canSpinPreviousPage = canSpinDefault;
        private bool                        canSpinFirst        = canSpinDefault;
        private bool                        canSpinLast         = canSpinDefault;
        /// <summary>
        /// Drives the preferred size, the order of the accessible children (reversed when vertical)
        /// and which arrow navigation directions are accepted.
        /// </summary>
        private System.Windows.Forms.Orientation orientation         = orientationDefault;
		/// <summary>
		/// Read with bitwise tests in CalculatePreferredSize and in the accessible State, where an
		/// item is reported Invisible unless its flag group is present.
		/// </summary>
		private SpinButtonTypes             spinButtonType      = spinButtonTypeDefault;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="SpinEditorButton"/>
        /// </summary>
        public SpinEditorButton()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="SpinEditorButton"/>
        /// </summary>
        /// <param name="key"></param>
        public SpinEditorButton(string key)
            : base(key)
        {
        }


 

        #endregion //Constructors

        #region Properties
        #region Public Properties

        #region CanSpinNextItem

        /// <summary>
        /// Gets/sets the value that is used in determining whether spin down buttons may be displayed
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_CanSpinNextItem")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Behavior)]
        [DefaultValue(canSpinDefault)]
        public bool CanSpinNextItem
        {
            get { return this.canSpinNextItem; }
            set
            {
                // Notifies only on an actual change, so assigning the current value raises no
                // property-change notification. Every setter in this class follows the same
                // pattern.
                if (this.canSpinNextItem != value)
                {
                    // The accessible State reads this flag for the NextItem child and adds
                    // Unavailable when it is false.
                    this.canSpinNextItem = value;
                    this.NotifyPropChange(EditorButtonPropertyId.CanSpinNextItem);
                }
            }
        }

        #endregion //CanSpinNextItem

        #region CanSpinPreviousItem

        /// <summary>
        /// Gets/sets the value that is used in determining whether spin up buttons may be displayed
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_CanSpinPreviousItem")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Behavior)]
        [DefaultValue(canSpinDefault)]
        public bool CanSpinPreviousItem
        {
            get { return this.canSpinPreviousItem; }
            set
            {
                if (this.canSpinPreviousItem != value)
                {
                    // Clearing this flag makes the PreviousItem accessible child report
                    // Unavailable while the other items are unaffected.
                    this.canSpinPreviousItem = value;
                    this.NotifyPropChange(EditorButtonPropertyId.CanSpinPreviousItem);
                }
            }
        }

        #endregion //CanSpinPreviousItem

        #region CanSpinNextPage

        /// <summary>
        /// Gets/sets the value that determines whether page down is a valid operation for the owner
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_CanSpinNextPage")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Behavior)]
        [DefaultValue(canSpinDefault)]
        public bool CanSpinNextPage
        {
            get { return this.canSpinNextPage; }
            set
            {
                if (this.canSpinNextPage != value)
                {
                    // Read by the accessible State for the NextPage child only.
                    this.canSpinNextPage = value;
                    this.NotifyPropChange(EditorButtonPropertyId.CanSpinNextPage);
                }
            }
        }

        #endregion //CanSpinNextPage

        #region CanSpinPreviousPage

        /// <summary>
        /// Gets/sets the value that used in determining whether page up is a valid operation for the owner
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_CanSpinPreviousPage")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Behavior)]
        [DefaultValue(canSpinDefault)]
        public bool CanSpinPreviousPage
        {
            get { return this.canSpinPreviousPage; }
            set
            {
                if (this.canSpinPreviousPage != value)
                {
                    // Read by the accessible State for the PreviousPage child only.
                    this.canSpinPreviousPage = value;
                    this.NotifyPropChange(EditorButtonPropertyId.CanSpinPreviousPage);
                }
            }
        }

        #endregion //CanSpinPreviousPage

        #region CanSpinFirst

        /// <summary>
        /// Gets/sets whether moving to the first value spin operation is a valid operation for the owner
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_CanSpinFirst")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Behavior)]
        [DefaultValue(canSpinDefault)]
        public bool CanSpinFirst
        {
            get { return this.canSpinFirst; }
            set
            {
                if (this.canSpinFirst != value)
                {
                    // Read by the accessible State for the First child; false adds Unavailable to
                    // that item.
                    this.canSpinFirst = value;
                    this.NotifyPropChange(EditorButtonPropertyId.CanSpinFirst);
                }
            }
        }

        #endregion //CanSpinFirst

        #region CanSpinLast

        /// <summary>
        /// Gets/sets whether moving to the last value spin operation is a valid operation for the owner
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_CanSpinLast")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Behavior)]
        [DefaultValue(canSpinDefault)]
        public bool CanSpinLast
        {
            get { return this.canSpinLast; }
            set
            {
                if (this.canSpinLast != value)
                {
                    // Read by the accessible State for the Last child; false adds Unavailable to
                    // that item.
                    this.canSpinLast = value;
                    this.NotifyPropChange(EditorButtonPropertyId.CanSpinLast);
                }
            }
        }

        #endregion //CanSpinLast

        #region Orientation

        /// <summary>
        /// Gets/sets the orientation the buttons
        /// </summary>
        [LocalizedDescription("LD_SpinEditorButton_P_Orientation")]
        [LocalizedCategory(LocalizedCategoryAttribute.LC_Appearance)]
        [DefaultValue(orientationDefault)]
        public System.Windows.Forms.Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                if (this.orientation != value)
                {
                    // The check runs only after the inequality test. An undefined value, such as
                    // an integer cast outside the enumeration, throws InvalidEnumArgumentException
                    // before the field changes.
                    if (!Enum.IsDefined(typeof(System.Windows.Forms.Orientation), value))
                        throw new InvalidEnumArgumentException("value", (int)value, typeof(System.Windows.Forms.Orientation));

                    // A new orientation reaches an existing element the next time CreateUIElement
                    // runs, because that method reassigns Orientation even when it reuses an
                    // element.
                    this.orientation = value;
                    this.NotifyPropChange(EditorButtonPropertyId.Orientation);
                }
            }
        }

        #endregion //Orientation

        #region SpinButtonType

        /// <summary>
        /// Gets/sets how the editor responds to keys, button clicks, or button automation clicks.
        /// </summary>
		[LocalizedDescription("LD_SpinEditorButton_P_SpinButtonType")]
		[LocalizedCategory(LocalizedCategoryAttribute.LC_Appearance)]
		[DefaultValue(spinButtonTypeDefault)]
		public SpinButtonTypes SpinButtonType
		{
			get { return this.spinButtonType; }
			set
			{
				if (this.spinButtonType != value)
				{
					// The new type flows into the element on the next CreateUIElement call and
					// changes which accessible children are reported visible.
					this.spinButtonType = value;
					this.NotifyPropChange(EditorButtonPropertyId.SpinButtonType);
				}
			}
		}

        #endregion //SpinButtonType

        #endregion Public Properties

        #region Internal Properties

        #region UIElementType

        /// <summary>
        /// Returns <see cref="EditorButtonSpinButtonUIElement"/>
        /// </summary>
        protected internal override Type UIElementType { get { return typeof(EditorButtonSpinButtonUIElement); } }

        #endregion //UIElementType

        #endregion //Internal Properties

        #endregion Properties

		#region Button style

		/// <summary>
		/// Gets or sets the button style.
		/// </summary>
		[LocalizedDescription("LD_SpinEditorButton_P_ButtonStyle")]
		[LocalizedCategory(LocalizedCategoryAttribute.LC_Appearance)]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				if (this.buttonStyle != value)
				{
					// Like Orientation, this rejects an undefined enumeration value with
					// InvalidEnumArgumentException and leaves the stored style unchanged.
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

					this.buttonStyle = value;
					this.NotifyPropChange(EditorButtonPropertyId.ButtonStyle);
				}
			}
		}

		/// <summary>
		/// The whole button is reported with the SpinButton role, while each of its six accessible
		/// children reports PushButton.
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole AccessibleRole
		{
			get
			{
				return System.Windows.Forms.AccessibleRole.SpinButton;
			}
		}

		#endregion //Button style

		#region UIRole

		/// <summary>
		/// Gets the UI role name.
		/// </summary>
		protected internal override string UIRoleName
		{
			get
			{
				// Returns a constant string rather than deriving it from the type, so a subclass
				// keeps the same role name unless it overrides this property.
				return "SpinEditorButton";
			}
		}

		#endregion UIRole

		#region Protected/Internal Methods

		#region OnSpinButtonClick

		/// <summary>
		/// Invokes any of the registered delegates.
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnSpinButtonClick(SpinButtonClickEventArgs e)
		{
			// With no subscribers the field is null and the click is dropped. Otherwise every
			// combined handler runs with this button as the sender.
			if (this.spinButtonClickDelegate != null)
				this.spinButtonClickDelegate( this, e );
		}

		#endregion //OnSpinButtonClick

		#region CreateUIElement

		/// <summary>
		/// Creates and initializes a <see cref="UIElement"/> derived element.
		/// </summary>
		/// <param name="previousElement">Existing element that should be evaluated for reuse</param>
		/// <param name="parentElement">Parent element</param>
		/// <returns>An initialized <see cref="EditorButtonUIElementBase"/> based element.</returns>
        protected internal override UIElement CreateUIElement(UIElement previousElement, UIElement parentElement)
        {
            // A previous element is reused only when it is already a spin element and sits under
            // the same parent. In every other case a new element is built, and only then are
            // interval and initial delay applied.
            EditorButtonSpinButtonUIElement buttonElement = previousElement as EditorButtonSpinButtonUIElement;

            if (null == buttonElement || buttonElement.Parent != parentElement)
                buttonElement = new EditorButtonSpinButtonUIElement(this.orientation, parentElement, this.interval, this.initialDelay, this.spinButtonType);

			// These assignments run for reused and new elements alike, so changes to Enabled,
			// Orientation or SpinButtonType since the last layout reach the element.
			buttonElement.Button = this;
			buttonElement.Enabled = this.Enabled;
			buttonElement.Orientation = this.orientation;
			buttonElement.SpinButtonTypes = this.SpinButtonType;

			return buttonElement;
		}

		#endregion //CreateUIElement

		#region Clone

		/// <summary>
		/// Creates a new instance of the editor button.
		/// </summary>
		/// <returns>Clone of a <see cref="SpinEditorButton"/> object.</returns>
		public override object Clone()
		{
			// Built with the parameterless constructor and then filled by InitializeFrom. The copy
			// therefore carries whatever the base copy provides, plus the spin fields.
			SpinEditorButton button = new SpinEditorButton();

			button.InitializeFrom(this);

			return button;
		}

		#endregion //Clone

		#region InitializeFrom

		/// <summary>
		/// Copies properties from the specified button.
		/// </summary>
		/// <param name="button">The button that has properties that need to be copied.</param>
		protected internal override void InitializeFrom(EditorButtonBase button)
		{
			// Base state is copied first, even when the source is not a spin button. In that case
			// the method returns early and the spin-specific fields keep their current values.
			base.InitializeFrom(button);

			SpinEditorButton source = button as SpinEditorButton;

			if (source == null)
				return;

        	// Fields are assigned directly rather than through the properties, so no
        	// NotifyPropChange fires and the enumeration checks in Orientation and ButtonStyle do
        	// not run for the copied values.
        	this.canSpinFirst = source.canSpinFirst;
        	this.canSpinLast = source.canSpinLast;
        	this.canSpinNextPage = source.canSpinNextPage;
        	this.canSpinPreviousPage = source.canSpinPreviousPage;
        	this.canSpinPreviousItem = source.canSpinPreviousItem;
        	this.canSpinNextItem = source.canSpinNextItem;
        	this.spinButtonType = source.spinButtonType;
			this.orientation = source.orientation;
        	this.initialDelay = source.initialDelay;
        	this.interval = source.interval;
            this.buttonStyle = source.buttonStyle;
		}

		#endregion //InitializeFrom

		#region CreateInstanceDescriptor

		/// <summary>
		/// Returns an instance descriptor.
		/// </summary>
		/// <returns>Instance descriptor object.</returns>
		protected override InstanceDescriptor CreateInstanceDescriptor(ITypeDescriptorContext context)
		{
			// A button with a non-null, non-empty Key is described by the string constructor with
			// the key as its argument; any other button is described by the parameterless
			// constructor. The final false marks the descriptor as incomplete, so remaining
			// properties are serialized separately.
			Type t = typeof(SpinEditorButton);

			if (this.Key != null && this.Key.Length > 0)
				return new InstanceDescriptor(t.GetConstructor(new System.Type[] { typeof(string) }), new object[] { this.Key }, false);

			return new InstanceDescriptor(t.GetConstructor(new System.Type[] { }), new object[] { }, false);
		}

		#endregion //CreateInstanceDescriptor

		#region CalculatePreferredSize

        /// <summary>
		/// Returns the preferred size of the button based on the specified parameters
		/// </summary>
		/// <param name="buttonInfo">Information about the button.</param>
		protected override System.Drawing.Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
		{
			// Both the height and the width of each arrow pair come from the system vertical
			// scroll-bar width, so the button scales with that system metric.
			int width = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
			switch (this.orientation)
			{
				// A vertical button is always a square one scroll-bar width on each side, whatever
				// the type flags are.
				case System.Windows.Forms.Orientation.Vertical:
					return new Size(width, width);

				case System.Windows.Forms.Orientation.Horizontal:
					{
						// Each flag group present adds one pair of arrows. With FirstOrLast and
						// NextOrPreviousItem both matched, w becomes 4, and a 17-pixel scroll-bar
						// width gives 68 by 17. With none of the three groups matched, w stays 0
						// and the width is zero.
						int w = 0;
						if ((this.spinButtonType & SpinButtonTypes.FirstOrLast) == SpinButtonTypes.FirstOrLast)
							w += 2;
						if ((this.spinButtonType & SpinButtonTypes.NextOrPreviousItem) == SpinButtonTypes.NextOrPreviousItem)
							w += 2;
						if ((this.spinButtonType & SpinButtonTypes.NextOrPreviousPage) == SpinButtonTypes.NextOrPreviousPage)
							w += 2;

						return new Size(w * System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, width);
					}
			}

			// Fallback square for any orientation value not matched by either case above.
			return new Size(width, width);
		}

		#endregion //CalculatePreferredSize

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance.
		/// </summary>
		/// <param name="state">Element state.</param>
		/// <param name="appearance">Appearance property.</param>
		/// <param name="requestedPropFlags">Requested properties</param>
		/// <param name="role">The UI role used for resolution.</param>
		/// <param name="componentRole">The component role that determines the resolution order.</param>
		protected internal virtual void ResolveAppearance(UIElementButtonState state, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			// Pressed needs both flags, so a mouse held down after leaving the button resolves
			// neither the pressed nor the hot-tracked appearance.
			bool isMouseDown = (state & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool isMouseOver = (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			// The resolution order for the component role decides whether the role's appearance is
			// used before the button's own appearance, after it, or both.
			Infragistics.Win.AppStyling.ResolutionOrderInfo roleOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(componentRole);

			// State-specific role appearances are applied before any Normal layer. A pressed
			// button gets Pressed and then HotTracked, because isMouseOver is also true.
			if (roleOrder.UseStyleBefore || roleOrder.UseStyleAfter)
			{
				if (role != null)
				{
					if (isMouseDown && isMouseOver)
						role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Pressed);

					if ( isMouseOver )
						role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.HotTracked);
				}
			}

			// Every call below receives the same ref appearance and flags, so the order of these
			// blocks decides which source is consulted first for each property still requested.
			if (roleOrder.UseStyleBefore)
			{
				if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
			}

			// HasAppearance is tested first, so a button without its own appearance adds nothing
			// at this step.
			if (this.HasAppearance && roleOrder.UseControlInfo)
			{
				this.Appearance.MergeData(ref appearance, ref requestedPropFlags);
			}

			// The role's Normal appearance comes after the button's own appearance when the order
			// asks for the style afterwards.
			if (roleOrder.UseStyleAfter)
			{
				if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
			}
		}

		#endregion // ResolveAppearance

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an accessibility info for this object.
		/// </summary>
		/// <param name="parent"></param>
		/// <returns>An <see cref="System.Windows.Forms.AccessibleObject"/> object.</returns>
		protected internal override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent)
		{
			// A new wrapper is created on each call, and its AccessibleObject is handed out. The
			// editor's accessible object is passed to the wrapper's base as the parent.
			return new SpinEditorButtonAccessibleObject(parent, this).AccessibleObject;
		}

		#endregion //CreateAccessibilityInstance

		#region DoDefaultAction

		/// <summary>
		/// Performs a default action
		/// </summary>
		/// <param name="buttonAccessibleObject">Accessible object of the button portion of the editor</param>
		/// <param name="item">Specifies which embedded spin button it is.</param>
		protected virtual void DoDefaultAction(System.Windows.Forms.AccessibleObject buttonAccessibleObject, SpinButtonItem item)
		{
			// Recovers the wrapper from the framework accessible object. Anything other than an
			// editor-button wrapper ends the call without raising the event.
			EditorButtonBase.EditorButtonBaseAccessibleObject buttonAccObj =
				AccessibleObjectWrapper.FromAccessibleObject(buttonAccessibleObject) as EditorButtonBase.EditorButtonBaseAccessibleObject;

			if (buttonAccObj == null)
				return;

			EmbeddableEditorBase.EmbeddableEditorAccessibleObject editorAccessibleObject = buttonAccObj.InternalParent;

			if (editorAccessibleObject == null)
				return;

			// The click event fires only after the editor's accessible object succeeds in entering
			// edit mode, so a refused edit turns the action into a no-op.
			if (!editorAccessibleObject.EnterEditMode())
				return;

			// The event args carry this button, the editor's owner and owner context, and which of
			// the six items was chosen.
			this.OnSpinButtonClick(new SpinButtonClickEventArgs(this, editorAccessibleObject.Owner, editorAccessibleObject.OwnerContext, item));
		}

		#endregion //DoDefaultAction

		#region GetButtonStyleHelper

		/// <summary>
		/// Resolves the effective button style for an element by combining the style from the
		/// element's component role with this button's ButtonStyle.
		/// </summary>
		internal UIElementButtonStyle GetButtonStyleHelper(UIElement editorButtonElem)
		{
			ComponentRole compRole = editorButtonElem.GetComponentRole();
			UIRole editorUIRole = editorButtonElem.UIRole;

			// Without a component role the UI role is not queried at all, and Default stands in
			// for it. CalculateResolvedValue then chooses between that and ButtonStyle, with
			// Default as the final fallback.
			UIElementButtonStyle roleButtonStyle = compRole != null
				? editorUIRole.GetButtonStyle(compRole)
				: UIElementButtonStyle.Default;

			return StyleUtilities.CalculateResolvedValue(compRole, roleButtonStyle, this.ButtonStyle, UIElementButtonStyle.Default);
		}

		#endregion //GetButtonStyleHelper

		#endregion //Protected/Internal Methods 

		#region Events
		#region SpinButtonClick

		/// <summary>
		/// Occurs when one of the embedded spin buttons are pressed or an automation client uses accessibility features to notify the editor to move in the direction specified by the chosen embedded button.
		/// </summary>
		public event SpinButtonClickEventHandler SpinButtonClick
		{
			add
			{
				// The first handler is stored as is, and later ones are combined. The cast keeps
				// the field typed as the handler delegate.
				if (this.spinButtonClickDelegate == null)
					this.spinButtonClickDelegate = value;
				else
					this.spinButtonClickDelegate = System.Delegate.Combine(this.spinButtonClickDelegate, value) as SpinButtonClickEventHandler;
			}
			remove
			{
				// Removing the last handler leaves the field null, which OnSpinButtonClick treats
				// as no subscribers. A removal when nothing is subscribed is skipped.
				if (this.spinButtonClickDelegate != null)
					this.spinButtonClickDelegate = System.Delegate.Remove(this.spinButtonClickDelegate, value) as SpinButtonClickEventHandler;
			}
		}
		#endregion // SpinButtonClick
		#endregion //Events

		#region Internal Classes
		#region SpinEditorButtonAccessibleObject
		/// <summary>
		/// Accessibility object for the spin editor button.
		/// </summary>
		protected internal class SpinEditorButtonAccessibleObject : EditorButtonBase.EditorButtonBaseAccessibleObject
		{
			#region Constants

			/// <summary>
			/// Six accessible children, one per item: First, PreviousPage, PreviousItem, NextItem,
			/// NextPage and Last, in that horizontal order.
			/// </summary>
			private const int ButtonCount = 6;

			#endregion //Constants

			#region Private members

			/// <summary>
			/// Cache indexed by slot in the horizontal order rather than by child index. Each
			/// item's wrapper is built once and then reused whatever the orientation.
			/// </summary>
			private SpinButtonItemAccessibleObject[] buttons;

			#endregion //Private members

			#region Constructor
			/// <summary>
			/// Initializes a new <see cref="SpinEditorButtonAccessibleObject"/>
			/// </summary>
			/// <param name="parent">The accessible object for the parent object.</param>
			/// <param name="button">The editor button.</param>
			public SpinEditorButtonAccessibleObject(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent,
				SpinEditorButton button)
				: base(parent, button) { }

			#endregion //Constructor

			#region Base class overrides

			#region GetChild
			/// <summary>
			/// Retrieves the accessible child corresponding to the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the accessible child.</param>
			/// <returns>An <see cref="System.Windows.Forms.AccessibleObject"/> that represents the accessible child corresponding to the specified index.			/// </returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				// Indexes from 0 to ButtonCount pass this check. GetButton also returns null for
				// any index at or past the cache length.
				if (index < 0 || index > ButtonCount)
					return null;

				return this.GetButton(index);
			}
			#endregion //GetChild

			#region GetChildCount
			/// <summary>
			/// Returns the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				// Adds the six spin items to whatever number of children the base reports.
				return base.GetChildCount() + ButtonCount;
			}

			#endregion //GetChildCount

			#region GetButton

			private System.Windows.Forms.AccessibleObject GetButton(int index)
			{
				// The array is allocated on the first request, so an accessible object that is
				// never asked for children holds no wrappers.
				if (this.buttons == null)
					this.buttons = new SpinButtonItemAccessibleObject[ButtonCount];

				if (index >= this.buttons.Length)
					return null;

                // Vertical orientation reverses the order: child index 0 maps to slot 5 (Last) and
                // index 2 to slot 3 (NextItem). Horizontally, index 0 is slot 0 (First).
                int orderedIndex = (((SpinEditorButton)this.Button).Orientation == System.Windows.Forms.Orientation.Vertical) ? 5 - index : index;

                if (this.buttons[orderedIndex] == null)
				{
                    // The switch below assigns each slot its item from a fixed table that matches
                    // IndexOf, so the two stay inverses of each other.
                    SpinButtonItem newValue = SpinButtonItem.First;
                    switch (orderedIndex)
                    {
                        case 0 :
                            newValue = SpinButtonItem.First;
                            break;

                        case 1 :
                            newValue = SpinButtonItem.PreviousPage;
                            break;

                        case 2 :
                            newValue = SpinButtonItem.PreviousItem;
                            break;

                        case 3 :
                            newValue = SpinButtonItem.NextItem;
                            break;

                        case 4 :
                            newValue = SpinButtonItem.NextPage;
                            break;

                        case 5 :
                            newValue = SpinButtonItem.Last;
                            break;
                    }

                    this.buttons[orderedIndex] = new SpinButtonItemAccessibleObject(this, newValue);
                }
                

				return this.buttons[orderedIndex].AccessibleObject;
			}

			#endregion //GetButton

			#region GetSpinItemElement
			internal UIElement GetSpinItemElement(SpinButtonItem item)
			{
                // Returns null when this button's element is not a SpinButtonUIElement.
                SpinButtonUIElement button = this.UIElement as SpinButtonUIElement;
                
                if ( null == button )
                    return null;

                // Find the spin button for the item.
                UIElementsCollection children = button.ChildElements;
                // Scans direct children only, matching each scroll button by turning its direction
                // and type back into an item. The first match wins, and null means no child
                // matches the item.
                foreach (UIElement child in children)
                {
                    SpinScrollButtonUIElement spinScrollButton = child as SpinScrollButtonUIElement;
                    if (null != spinScrollButton)
                    {
                        if (item == SpinEditorButtonAccessibleObject.GetSpinButtonItem(spinScrollButton.Direction, spinScrollButton.SpinButtonType))
                            return child;
                    }
                }

				return null;
			}
			#endregion //GetSpinItemElement

			#region GetSpinButtonItem
			private static SpinButtonItem GetSpinButtonItem(System.Windows.Forms.ScrollButton direction, SpinButtonTypes buttonType)
			{
				// Left and Down count as backward and any other direction as forward; for example,
				// Up on a NextOrPreviousPage button gives NextPage. Types other than the two named
				// cases, including NextOrPreviousItem, fall through to PreviousItem or NextItem.
				switch (buttonType)
				{
					case SpinButtonTypes.FirstOrLast:
                        return (direction == System.Windows.Forms.ScrollButton.Left || direction == System.Windows.Forms.ScrollButton.Down)
                            ? SpinButtonItem.First : SpinButtonItem.Last;

					case SpinButtonTypes.NextOrPreviousPage:
                        return (direction == System.Windows.Forms.ScrollButton.Left || direction == System.Windows.Forms.ScrollButton.Down)
                            ? SpinButtonItem.PreviousPage : SpinButtonItem.NextPage;
				}

                return (direction == System.Windows.Forms.ScrollButton.Left || direction == System.Windows.Forms.ScrollButton.Down)
                    ? SpinButtonItem.PreviousItem : SpinButtonItem.NextItem;
			}
			#endregion //GetSpinButtonItem

			#region IndexOf

			private static int IndexOf(SpinButtonItem item, bool isVertical)
			{
				// Inverse of GetButton's slot mapping. NextItem is slot 3, so vertically it sits
				// at child index 6 - 1 - 3 = 2, which GetButton maps back to slot 3.
				int index = SpinEditorButtonAccessibleObject.IndexOf(item);
						
				if (isVertical)
                    return SpinEditorButtonAccessibleObject.ButtonCount - 1 - index;

                return index;
			}

			private static int IndexOf(SpinButtonItem item)
			{
				// Any item not listed in the switch, meaning Last, lands at the final slot.
				switch (item)
				{
                    case SpinButtonItem.First: return 0;
                    case SpinButtonItem.PreviousPage: return 1;
                    case SpinButtonItem.PreviousItem: return 2;
                    case SpinButtonItem.NextItem: return 3;
                    case SpinButtonItem.NextPage: return 4;
				}

				// SpinButtonItem.Last
                return ButtonCount - 1;
			}

			#endregion //IndexOf

			#region PerformChildNavigation
			internal System.Windows.Forms.AccessibleObject PerformChildNavigation(SpinButtonItemAccessibleObject child,
				System.Windows.Forms.AccessibleNavigation direction)
			{
				// The direction is reduced to three facts: whether it is an up/down move, a
				// left/right move or neither (Next and Previous), and whether it steps backward.
				bool isVerticalNavigation = false;
				bool isHorizontalNavigation = false;
				bool isBackward = false;
				
				switch (direction)
				{
					case System.Windows.Forms.AccessibleNavigation.Up:
					case System.Windows.Forms.AccessibleNavigation.Left:
						isVerticalNavigation = direction == System.Windows.Forms.AccessibleNavigation.Up;
						isHorizontalNavigation = !isVerticalNavigation;
						isBackward = true;
						break;

					case System.Windows.Forms.AccessibleNavigation.Down:
					case System.Windows.Forms.AccessibleNavigation.Right:
						isVerticalNavigation = direction == System.Windows.Forms.AccessibleNavigation.Down;
						isHorizontalNavigation = !isVerticalNavigation;
						isBackward = false;
						break;

					case System.Windows.Forms.AccessibleNavigation.Next:
					case System.Windows.Forms.AccessibleNavigation.Previous:
						isVerticalNavigation = false;
						isHorizontalNavigation = false;
						isBackward = direction == System.Windows.Forms.AccessibleNavigation.Previous;
						break;

					// FirstChild and LastChild are answered from the item's own children, not from
					// the sibling list. They return before the orientation checks below.
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						// Return first child if it's available.
						int count = child.GetChildCount();
						if (count <= 0)
							return null;

						return child.GetChild(0);

					case System.Windows.Forms.AccessibleNavigation.LastChild:
						// Return last child if it's available.
						int childCount = child.GetChildCount();
						if (childCount <= 0)
							return null;

						return child.GetChild(childCount);
				}

				// Sibling moves need the spin button's orientation, so a parent whose button is
				// not a spin button gives no navigation.
				SpinEditorButton spinEditorButton = this.Button as SpinEditorButton;
				if (spinEditorButton == null)
					return null;

				bool isVertical = spinEditorButton.Orientation == System.Windows.Forms.Orientation.Vertical;

				// Arrow moves across the layout axis are refused: left/right on a vertical button
				// and up/down on a horizontal one return null. Next and Previous work in either
				// orientation.
				if (isVertical && isHorizontalNavigation)
					return null;

				if (!isVertical && isVerticalNavigation)
					return null;

				// For example, on a vertical button NextItem has index 2. Up steps back to
				// GetChild(1), which is NextPage, and Down moves to GetChild(3), which is
				// PreviousItem.
				int index = SpinEditorButtonAccessibleObject.IndexOf(child.Id, isVertical);
				// Stepping back from index 0, or forward from the position GetChildCount reports
				// as last, returns null instead of wrapping around.
				if (index < 0 || (isBackward && index == 0) || (!isBackward && index == this.GetChildCount() - 1))
					return null;

				if (isBackward)
					return this.GetChild(index - 1);

				return this.GetChild(index + 1);
			}
			#endregion //PerformChildNavigation

			#endregion //Base class overrides
		}
		#endregion //SpinEditorButtonAccessibleObject

		#region SpinButtonItemAccessibleObject
		/// <summary>
		/// One wrapper per spin item. It holds only its parent and its item, and it computes
		/// bounds, state and names on each request from the parent's button and element tree.
		/// </summary>
		internal class SpinButtonItemAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Variables
			private SpinEditorButtonAccessibleObject parent;
			private SpinButtonItem item;
			#endregion Private Variables

			#region Constructor
			internal SpinButtonItemAccessibleObject(SpinEditorButtonAccessibleObject parent, SpinButtonItem item)
			{
				this.parent = parent;
				this.item = item;
			}
			#endregion Constructor

			#region Base Class Overrides
			
			#region GetMarshallingControl
			/// <summary>
			/// Returns the control to use for marshalling.
			/// </summary>
			/// <returns>The control to use for marshalling.</returns>
			protected override System.Windows.Forms.Control GetMarshallingControl()
			{
				// Uses the parent's marshalling control, so calls for an item use the same control
				// as the spin button itself.
				return this.parent.MarshallingControl;
			}
			#endregion GetMarshallingControl

			#region Role
			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.PushButton;
				}
			}
			#endregion Role

			#region Parent
			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Parent
			{
				get
				{
					// Returns the parent's framework accessible object rather than the wrapper,
					// which is what accessibility clients navigate through.
					return this.parent.AccessibleObject;
				}
			}
			#endregion Parent

			#region Bounds
			/// <summary>
			/// Gets the location and size of the accessible object.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
                get
                {
                    // The element rectangle is treated as client coordinates of the element's
                    // control and converted to screen coordinates. A missing element, or a control
                    // that is disposed or being disposed, yields Rectangle.Empty.
                    UIElement element = this.parent.GetSpinItemElement(this.item);
                    if (element != null)
                    {
                        System.Windows.Forms.Control control = element.Control;
                        if (control != null && !control.IsDisposed && !control.Disposing)
                        {
                            return control.RectangleToScreen(element.Rect);
                        }
                    }
                    return Rectangle.Empty;
                }
            }
			#endregion Bounds

			#region State
			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					// Visibility flags are worked out first and availability flags second, each
					// added to a state that starts as None.
					System.Windows.Forms.AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

					SpinEditorButton button = this.parent.Button as SpinEditorButton;
					if (button == null)
						return (state | System.Windows.Forms.AccessibleStates.Unavailable);

					if (!button.Visible)
						state |= System.Windows.Forms.AccessibleStates.Invisible;
					else
					{
						bool isVisible = true;

						// An item is shown only when its flag group is in SpinButtonType. For
						// example, NextPage on a button whose type lacks the NextOrPreviousPage
						// bits reports Invisible.
						switch (this.item)
						{
							case SpinButtonItem.PreviousItem:
							case SpinButtonItem.NextItem:
								isVisible = (button.SpinButtonType & SpinButtonTypes.NextOrPreviousItem) != 0;
								break;

							case SpinButtonItem.PreviousPage:
							case SpinButtonItem.NextPage:
								isVisible = (button.SpinButtonType & SpinButtonTypes.NextOrPreviousPage) != 0;
								break;

							case SpinButtonItem.First:
							case SpinButtonItem.Last:
								isVisible = (button.SpinButtonType & SpinButtonTypes.FirstOrLast) != 0;
								break;
						}

						if (!isVisible)
							state |= System.Windows.Forms.AccessibleStates.Invisible;
						else
						{
							UIElement uiElement = this.parent.GetSpinItemElement(this.item);
							// Even with the right type, an item whose element cannot be found or
							// has an empty rectangle is Invisible. Otherwise, mouse state adds
							// Pressed when the mouse is held down over the item, or HotTracked
							// when it is only over it.
							if (uiElement == null || uiElement.Rect.IsEmpty)
								state |= System.Windows.Forms.AccessibleStates.Invisible;
							else
							{
								if (uiElement is ButtonUIElementBase)
								{
									ButtonUIElementBase buttonElement = uiElement as ButtonUIElementBase;

									if (buttonElement.IsMouseDownAndOver)
										state |= System.Windows.Forms.AccessibleStates.Pressed;
									else if (buttonElement.IsMouseOver)
										state |= System.Windows.Forms.AccessibleStates.HotTracked;
								}
							}
						}
					}

					// Availability is computed separately from visibility, so an item can be both
					// Invisible and Unavailable.
					if (!button.Enabled)
						state |= System.Windows.Forms.AccessibleStates.Unavailable;
					else
					{
						bool canSpin = false;

						// Each item checks only its own CanSpin flag, so one cleared flag disables
						// that item alone.
						switch (this.item)
						{ 
							case SpinButtonItem.PreviousItem:
								canSpin = button.CanSpinPreviousItem;
								break;

							case SpinButtonItem.NextItem:
								canSpin = button.CanSpinNextItem;
								break;

							case SpinButtonItem.PreviousPage:
								canSpin = button.CanSpinPreviousPage;
								break;

							case SpinButtonItem.NextPage:
								canSpin = button.CanSpinNextPage;
								break;

							case SpinButtonItem.First:
								canSpin = button.CanSpinFirst;
								break;

							case SpinButtonItem.Last:
								canSpin = button.CanSpinLast;
								break;
						}

						if (!canSpin)
							state |= System.Windows.Forms.AccessibleStates.Unavailable;
						else
						{
							// ReadOnly and Unavailable are taken from the parent only when the
							// item itself can spin; otherwise Unavailable is already set.
							System.Windows.Forms.AccessibleStates parentState = this.parent.State;

							// If the parent buttons is read-only or unselectable then transfer those values.
							if ((parentState & System.Windows.Forms.AccessibleStates.ReadOnly) != 0)
								state |= System.Windows.Forms.AccessibleStates.ReadOnly;

							if ((parentState & System.Windows.Forms.AccessibleStates.Unavailable) != 0)
								state |= System.Windows.Forms.AccessibleStates.Unavailable;
						}
					}

					return state;
				}
			}
			#endregion //State

			#region Name
			/// <summary>
			/// Gets the name of this accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					// If the name was supplied, return it.
					string name = base.Name;
					// A name assigned through the setter takes priority over the localized name
					// chosen from the item.
					if (name != null)
						return name;

					// Otherwise, return the name based on what it does.
					switch (this.item)
					{
						case SpinButtonItem.PreviousItem:
							return SR.GetString("AccessibleActionSpinPreviousItem");

						case SpinButtonItem.NextItem:
							return SR.GetString("AccessibleActionSpinNextItem");

						case SpinButtonItem.PreviousPage:
							return SR.GetString("AccessibleActionSpinPreviousPage");

						case SpinButtonItem.NextPage:
							return SR.GetString("AccessibleActionSpinNextPage");

						case SpinButtonItem.First:
							return SR.GetString("AccessibleActionSpinFirst");

						case SpinButtonItem.Last:
							return SR.GetString("AccessibleActionSpinLast");
					}

					// Reached only for an item outside the six cases, in which case the null base
					// name is returned.
					return name;
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region DefaultAction
			/// <summary>
			/// Returns a string that describes the default action of the object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					// Uses the same resource keys as the fallback names, so the name and the
					// default-action text match unless a name was assigned.
					switch (this.item)
					{
						case SpinButtonItem.PreviousItem:
							return SR.GetString("AccessibleActionSpinPreviousItem");

						case SpinButtonItem.NextItem:
							return SR.GetString("AccessibleActionSpinNextItem");

						case SpinButtonItem.PreviousPage:
							return SR.GetString("AccessibleActionSpinPreviousPage");

						case SpinButtonItem.NextPage:
							return SR.GetString("AccessibleActionSpinNextPage");

						case SpinButtonItem.First:
							return SR.GetString("AccessibleActionSpinFirst");

						case SpinButtonItem.Last:
							return SR.GetString("AccessibleActionSpinLast");
					}

					return string.Empty;
				}
			}
			#endregion //DefaultAction

			#region DoDefaultAction
			/// <summary>
			/// Performs the default action associated with the accessible object.
			/// </summary>
			public override void DoDefaultAction()
			{
				// Forwards to the button's protected DoDefaultAction, which this class can call
				// because it is nested in the button, passing the parent's accessible object from
				// which the editor is found.
				SpinEditorButton button = this.parent.Button as SpinEditorButton;
				if (button == null)
					return;

				button.DoDefaultAction(this.parent.AccessibleObject, this.item);
			}
			#endregion DoDefaultAction

			#region Navigate
			/// <summary>
			/// Returns an accessible object that is navigated to, in the specified direction from the current accessible object.
			/// </summary>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation direction)
			{
				// All sibling and child navigation is decided by the parent, which knows the
				// orientation and the slot order.
				return this.parent.PerformChildNavigation(this, direction);
			}
			#endregion //Navigate

			#region CanPerformDefaultAction
			/// <summary>
			/// Gets a value indicating whether we can perform the default action.
			/// </summary>
			/// <value>
			/// Returns a <b>bool</b> value indicating whether we can perform the default action.
			/// </value>
			protected override bool CanPerformDefaultAction
			{
				// A disabled button blocks the default action before the base check runs.
				get
				{
					// If not enabled, then do not allow.
					if (!this.parent.Button.Enabled)
						return false;

					// Otherwise, rely on base class implementation.
					return base.CanPerformDefaultAction;
				}
			}

			#endregion //CanPerformDefaultAction

			#endregion //Base Class Overrides

			#region Internal Interface
			/// <summary>
			/// Exposes the item so that PerformChildNavigation can compute this wrapper's child
			/// index.
			/// </summary>
			internal SpinButtonItem Id
			{
				get 
				{ 
					return this.item; 
				}
			}

			#endregion //Internal Interface
		}
		#endregion //SpinButtonItemAccessibleObject
		#endregion //Internal Classes
	}
}
