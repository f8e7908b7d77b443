using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraSplitter

	/// <summary>
	/// A splitter docked beside a control (its target, the neighbour docked to the same edge): dragging it
	/// resizes the target, and its button collapses the target and expands it again.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraSplitter" )]
	[DefaultEvent( "SplitterDragCompleted" )]
	public class UltraSplitter : UltraControlBase, ISplitterOwner, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraSplitterControlUIElement controlElement;
		private CollapseUIType collapseUIType = CollapseUIType.Button;
		private int minSize = 25;
		private int minExtra = 25;
		private Control collapsedTarget;
		private int collapsedExtent;

		private UltraLicense license;

		/// <summary>
		/// Implementation of IUltraLicensedComponent.License
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraSplitter"/> docked to the left.
		/// </summary>
		public UltraSplitter()
		{
			// verify the UltraSplitter license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraSplitter ), this );

			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
			this.Dock = DockStyle.Left;
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs when the user starts to drag the splitter.
		/// </summary>
		public event SplitterDragStartEventHandler SplitterDragStart;

		/// <summary>
		/// Occurs while the splitter is dragged; the handler may change the new extent of the target.
		/// </summary>
		public event SplitterDraggingEventHandler SplitterDragging;

		/// <summary>
		/// Occurs when the splitter was dropped and the target resized.
		/// </summary>
		public event SplitterDragCompletedEventHandler SplitterDragCompleted;

		/// <summary>
		/// Occurs when a drag of the splitter was cancelled.
		/// </summary>
		public event SplitterDragCancelledEventHandler SplitterDragCancelled;

		#endregion // Events

		#region Properties

		#region CollapseUIType

		/// <summary>
		/// Returns or sets whether the splitter shows a button that collapses its target.
		/// </summary>
		[DefaultValue( CollapseUIType.Button )]
		[LocalizedDescription( "LD_UltraSplitter_P_CollapseUIType" )]
		[LocalizedCategory( "LC_Behavior" )]
		public CollapseUIType CollapseUIType
		{
			get { return this.collapseUIType; }
			set
			{
				if ( this.collapseUIType != value )
				{
					this.collapseUIType = value;
					this.NotifyPropChange( SplitterPropertyIds.CollapseUIType );
				}
			}
		}

		#endregion // CollapseUIType

		#region Collapsed

		/// <summary>
		/// Returns whether the target of the splitter is collapsed.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Collapsed
		{
			get { return this.collapsedTarget != null; }
		}

		#endregion // Collapsed

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraSplitterControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Returns the size of a new splitter.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size( 6, 6 ); }
		}

		#endregion // DefaultSize

		#region MinExtra

		/// <summary>
		/// Returns or sets the space the splitter leaves to the rest of its container when it enlarges its target.
		/// </summary>
		[DefaultValue( 25 )]
		[LocalizedDescription( "LD_UltraSplitter_P_MinExtra" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int MinExtra
		{
			get { return this.minExtra; }
			set
			{
				if ( this.minExtra != value )
				{
					this.minExtra = Math.Max( 0, value );
					this.NotifyPropChange( SplitterPropertyIds.MinExtra );
				}
			}
		}

		#endregion // MinExtra

		#region MinSize

		/// <summary>
		/// Returns or sets the smallest extent the splitter gives its target.
		/// </summary>
		[DefaultValue( 25 )]
		[LocalizedDescription( "LD_UltraSplitter_P_MinSize" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int MinSize
		{
			get { return this.minSize; }
			set
			{
				if ( this.minSize != value )
				{
					this.minSize = Math.Max( 0, value );
					this.NotifyPropChange( SplitterPropertyIds.MinSize );
				}
			}
		}

		#endregion // MinSize

		#region Target

		// The control the splitter resizes: the visible sibling docked to the same edge that touches the splitter.
		private Control Target
		{
			get
			{
				Control parent = this.Parent;

				if ( parent == null )
					return null;

				foreach ( Control control in parent.Controls )
				{
					if ( control == this || !control.Visible || control.Dock != this.Dock )
						continue;

					switch ( this.Dock )
					{
						case DockStyle.Left:
							if ( control.Right == this.Left )
								return control;
							break;
						case DockStyle.Right:
							if ( control.Left == this.Right )
								return control;
							break;
						case DockStyle.Top:
							if ( control.Bottom == this.Top )
								return control;
							break;
						case DockStyle.Bottom:
							if ( control.Top == this.Bottom )
								return control;
							break;
					}
				}

				return null;
			}
		}

		#endregion // Target

		#region Vertical

		private bool Vertical
		{
			get { return this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom; }
		}

		#endregion // Vertical

		#endregion // Properties

		#region Methods

		#region CreateComponentRole

		/// <summary>
		/// Creates the role through which the splitter takes its look from the application style.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new MiscControlRole( this, StyleUtils.ComponentType.UltraSplitter );
		}

		#endregion // CreateComponentRole

		#region OnPropertyChanged

		/// <summary>
		/// Redraws the splitter when one of its properties changes.
		/// </summary>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.ControlUIElement.DirtyChildElements();
			this.Invalidate();

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#endregion // Methods

		#region ISplitterOwner

		UIRole ISplitterOwner.SplitterElementUIRole
		{
			get
			{
				return StyleUtils.GetRole( this, this.Vertical
					? StyleUtils.Role.UltraSplitterVertical
					: StyleUtils.Role.UltraSplitterHorizontal );
			}
		}

		UIRole ISplitterOwner.SplitterButtonElementUIRole
		{
			get
			{
				switch ( this.Dock )
				{
					case DockStyle.Top:
						return StyleUtils.GetRole( this, StyleUtils.Role.UltraSplitterButtonDockedTop );
					case DockStyle.Right:
						return StyleUtils.GetRole( this, StyleUtils.Role.UltraSplitterButtonDockedRight );
					case DockStyle.Bottom:
						return StyleUtils.GetRole( this, StyleUtils.Role.UltraSplitterButtonDockedBottom );
					default:
						return StyleUtils.GetRole( this, StyleUtils.Role.UltraSplitterButtonDockedLeft );
				}
			}
		}

		UIElementBorderStyle ISplitterOwner.SplitterBorderStyle
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, ( (ISplitterOwner)this ).SplitterElementUIRole,
					UIElementBorderStyle.Default, UIElementBorderStyle.None );
			}
		}

		UIElementButtonStyle ISplitterOwner.SplitterButtonStyle
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle( this, ( (ISplitterOwner)this ).SplitterButtonElementUIRole,
					UIElementButtonStyle.Default, UIElementButtonStyle.Flat );
			}
		}

		void ISplitterOwner.ResolveSplitterAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			RoleState state = !this.Enabled ? RoleState.Disabled
				: StyleUtils.IsHottracking( this ) ? RoleState.HotTracked : RoleState.Normal;

			StyleUtils.ResolveAppearance( this, null, this.Vertical ? StyleUtils.Role.UltraSplitterVertical : StyleUtils.Role.UltraSplitterHorizontal,
				state, ref appearance, ref requestedProps );
		}

		void ISplitterOwner.ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			RoleState state = RoleState.Normal;

			if ( !this.Enabled )
				state = RoleState.Disabled;
			else if ( Infragistics.Win.Utilities.IsPressed( buttonState ) )
				state = RoleState.Pressed;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) != 0 )
				state = RoleState.HotTracked;

			StyleUtils.ResolveAppearance( ( (ISplitterOwner)this ).SplitterButtonElementUIRole, state, ref appearance, ref requestedProps );
		}

		DockStyle ISplitterOwner.SplitterDock
		{
			get { return this.Dock; }
		}

		int ISplitterOwner.GetTargetExtent()
		{
			Control target = this.Target;

			if ( target == null )
				return 0;

			return this.Vertical ? target.Width : target.Height;
		}

		void ISplitterOwner.SetTargetExtent( int newExtent )
		{
			Control target = this.Target;

			if ( target == null )
				return;

			if ( this.Vertical )
				target.Width = newExtent;
			else
				target.Height = newExtent;
		}

		// Collapses the target (hides it, remembering its extent) or shows it again at that extent.
		void ISplitterOwner.Toggle()
		{
			if ( this.collapsedTarget != null )
			{
				Control target = this.collapsedTarget;

				this.collapsedTarget = null;

				if ( this.Vertical )
					target.Width = this.collapsedExtent;
				else
					target.Height = this.collapsedExtent;

				target.Visible = true;
			}
			else
			{
				Control target = this.Target;

				if ( target == null )
					return;

				this.collapsedExtent = this.Vertical ? target.Width : target.Height;
				this.collapsedTarget = target;
				target.Visible = false;
			}

			this.ControlUIElement.DirtyChildElements();
			this.Invalidate();
		}

		int ISplitterOwner.ButtonExtent
		{
			get
			{
				return (int)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ButtonExtent,
					0, 0, UltraSplitterUIElement.DEFAULT_COLLAPSEBUTTON_EXTENT );
			}
		}

		Color ISplitterOwner.DragIndicatorColor
		{
			get
			{
				return (Color)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.DragIndicatorColor,
					Color.Empty, Color.Empty, UltraSplitterUIElement.DEFAULT_DRAGINDICATOR_COLOR );
			}
		}

		double ISplitterOwner.DragIndicatorOpacity
		{
			get
			{
				return (double)StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.DragIndicatorOpacity,
					0.0, 0.0, UltraSplitterUIElement.DEFAULT_DRAGINDICATOR_OPACITY );
			}
		}

		int ISplitterOwner.MinExtent
		{
			get { return this.minSize; }
		}

		// The target may grow by the room of the container that neither the other docked controls, the splitter
		// nor MinExtra take.
		int ISplitterOwner.MaxExtent
		{
			get
			{
				Control parent = this.Parent;
				Control target = this.Target;

				if ( parent == null || target == null )
					return this.minSize;

				int available = this.Vertical ? parent.DisplayRectangle.Width : parent.DisplayRectangle.Height;

				foreach ( Control control in parent.Controls )
				{
					if ( control == target || !control.Visible )
						continue;

					if ( this.Vertical && ( control.Dock == DockStyle.Left || control.Dock == DockStyle.Right ) )
						available -= control.Width;
					else if ( !this.Vertical && ( control.Dock == DockStyle.Top || control.Dock == DockStyle.Bottom ) )
						available -= control.Height;
				}

				return Math.Max( this.minSize, available - this.minExtra );
			}
		}

		void ISplitterOwner.OnSplitterDragStart( UltraSplitterUIElement.UltraSplitterUIElementDragStartInfo info )
		{
			if ( this.SplitterDragStart != null )
				this.SplitterDragStart( this, new SplitterDragStartEventArgs( info.SplitterOrientation ) );
		}

		void ISplitterOwner.OnSplitterDragging( UltraSplitterUIElement.UltraSplitterUIElementDraggingInfo info )
		{
			if ( this.SplitterDragging != null )
				this.SplitterDragging( this, new SplitterDraggingEventArgs( info ) );
		}

		void ISplitterOwner.OnSplitterDragCompleted( UltraSplitterUIElement.UltraSplitterUIElementDragCompletedInfo info )
		{
			if ( this.SplitterDragCompleted != null )
				this.SplitterDragCompleted( this, new SplitterDragCompletedEventArgs( info.SplitterOrientation ) );
		}

		void ISplitterOwner.OnSplitterDragCancelled( UltraSplitterUIElement.UltraSplitterUIElementDragCancelledInfo info )
		{
			if ( this.SplitterDragCancelled != null )
				this.SplitterDragCancelled( this, new SplitterDragCancelledEventArgs( info.SplitterOrientation ) );
		}

		bool ISplitterOwner.CanStartDrag
		{
			get { return this.Enabled && this.collapsedTarget == null && this.Target != null; }
		}

		#endregion // ISplitterOwner
	}

	#endregion // UltraSplitter

	#region UltraSplitterControlUIElement

	/// <summary>
	/// The main element of an <see cref="UltraSplitter"/>: holds the splitter element over the whole control.
	/// </summary>
	public class UltraSplitterControlUIElement : ControlUIElementBase
	{
		private UltraSplitterUIElement splitterElement;

		/// <summary>
		/// Initializes a new <see cref="UltraSplitterControlUIElement"/>.
		/// </summary>
		public UltraSplitterControlUIElement( UltraSplitter splitter ) : base( splitter, splitter )
		{
		}

		/// <summary>
		/// Places the splitter element over the whole control.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			if ( this.splitterElement == null )
				this.splitterElement = new UltraSplitterUIElement( this, (UltraSplitter)this.Control );

			this.splitterElement.Rect = this.Rect;
			this.ChildElements.Add( this.splitterElement );
		}
	}

	#endregion // UltraSplitterControlUIElement
}
