// Written for the build: the marquee activity indicator (its settings, its element) and the manager
// whose timer animates every enabled indicator, used by UltraActivityIndicator and its control element.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraActivityIndicator
{
	#region MarqueeActivityIndicatorInfo

	/// <summary>
	/// The settings of a marquee activity indicator: a marker that moves across the indicator.
	/// </summary>
	public class MarqueeActivityIndicatorInfo : ActivityIndicatorInfoBase
	{
		#region Member Variables

		// Pixels the marker moves by at each animation step.
		private const int MarkerStep = 3;

		private MarqueeAnimationStyle marqueeAnimationStyle;
		private AppearanceBase marqueeFillAppearance;
		private int marqueeMarkerWidth;
		private int markerOffset;
		private ThemedMarqueeOverlay themedOverlay;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="MarqueeActivityIndicatorInfo"/> for the element that displays it.
		/// </summary>
		public MarqueeActivityIndicatorInfo( UIElement element ) : base( element )
		{
			ActivityIndicatorManager.Register( this );
		}

		#endregion Constructor

		#region OnDispose

		/// <summary>
		/// Stops animating the indicator.
		/// </summary>
		protected override void OnDispose()
		{
			ActivityIndicatorManager.Unregister( this );

			base.OnDispose();
		}

		#endregion OnDispose

		#region Properties

		/// <summary>
		/// How the marker moves.
		/// </summary>
		public MarqueeAnimationStyle MarqueeAnimationStyle
		{
			get { return this.marqueeAnimationStyle; }
			set { this.marqueeAnimationStyle = value; }
		}

		/// <summary>
		/// The appearance of the marker.
		/// </summary>
		public AppearanceBase MarqueeFillAppearance
		{
			get { return this.marqueeFillAppearance; }
			set { this.marqueeFillAppearance = value; }
		}

		/// <summary>
		/// The width of the marker; 0 takes the application style's width, else a fifth of the indicator.
		/// </summary>
		public int MarqueeMarkerWidth
		{
			get { return this.marqueeMarkerWidth; }
			set
			{
				this.marqueeMarkerWidth = value;
				this.DirtyElement();
			}
		}

		internal ThemedMarqueeOverlay ThemedOverlay
		{
			get
			{
				if ( null == this.themedOverlay )
					this.themedOverlay = new ThemedMarqueeOverlay( this );

				return this.themedOverlay;
			}
		}

		#endregion Properties

		#region Animation

		/// <summary>
		/// Moves the marker one step.
		/// </summary>
		public override void Animate()
		{
			this.markerOffset += MarkerStep;
			base.Animate();
		}

		/// <summary>
		/// Moves the marker back to the start.
		/// </summary>
		public override void ResetAnimation()
		{
			this.markerOffset = 0;
			base.ResetAnimation();
		}

		// Returns the marker's rectangle within the track. The marker enters at the leading side
		// (the right one when right to left) and, once it has left the track, enters again.
		internal Rectangle GetMarkerRect( Rectangle track )
		{
			int width = this.GetMarkerWidthResolved( track.Width );
			int cycle = Math.Max( 1, track.Width + width );
			int position = this.markerOffset % cycle - width;

			int left = this.RightToLeft == RightToLeft.Yes
				? track.Right - position - width
				: track.Left + position;

			return Rectangle.Intersect( track, new Rectangle( left, track.Top, width, track.Height ) );
		}

		private int GetMarkerWidthResolved( int trackWidth )
		{
			int width = this.marqueeMarkerWidth;

			if ( width <= 0 && null != this.ComponentRole )
			{
				object value = this.ComponentRole.GetProperty( UltraActivityIndicator.AppStyling_MarqueeMarkerWidth );
				if ( value is int )
					width = (int)value;
			}

			if ( width <= 0 )
				width = trackWidth / 5;

			return Math.Max( 1, width );
		}

		#endregion Animation

		#region ResolveMarqueeFillAppearance

		internal void ResolveMarqueeFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppStyling.ComponentRole componentRole = this.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo( componentRole );
			AppStyling.UIRole role = null != componentRole ? componentRole.GetRole( "ActivityIndicator_MarqueeFill" ) : null;

			if ( order.UseStyleBefore && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( order.UseControlInfo && this.marqueeFillAppearance != null )
				this.marqueeFillAppearance.MergeData( ref appearance, ref requestedProps );

			if ( order.UseStyleAfter && role != null )
				role.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		#endregion ResolveMarqueeFillAppearance

		#region ThemedMarqueeOverlay

		/// <summary>
		/// Animates the marker while the indicator is drawn with the operating system's theme, whose
		/// indicator is not animated through the indicator's own enabled state.
		/// </summary>
		internal sealed class ThemedMarqueeOverlay
		{
			private MarqueeActivityIndicatorInfo info;
			private bool isAnimating;

			internal ThemedMarqueeOverlay( MarqueeActivityIndicatorInfo info )
			{
				this.info = info;
			}

			internal bool IsAnimating
			{
				get { return this.isAnimating; }
			}

			internal void StartStopAnimation( bool start )
			{
				if ( this.isAnimating == start )
					return;

				this.isAnimating = start;
				ActivityIndicatorManager.RecalculateIntervals();
				this.info.DirtyElement();
			}
		}

		#endregion ThemedMarqueeOverlay
	}

	#endregion MarqueeActivityIndicatorInfo

	#region ActivityIndicatorUIElementBase

	/// <summary>
	/// Base class of the elements that draw an activity indicator.
	/// </summary>
	public abstract class ActivityIndicatorUIElementBase : UIElement
	{
		private ActivityIndicatorInfoBase activityIndicatorInfo;

		/// <summary>
		/// Initializes the element with the settings it draws.
		/// </summary>
		protected ActivityIndicatorUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The settings the element draws.
		/// </summary>
		public ActivityIndicatorInfoBase ActivityIndicatorInfo
		{
			get { return this.activityIndicatorInfo; }
			protected set { this.activityIndicatorInfo = value; }
		}

		/// <summary>
		/// Resolves the indicator's appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.activityIndicatorInfo )
				this.activityIndicatorInfo.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// The indicator's resolved border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return null != this.activityIndicatorInfo
					? this.activityIndicatorInfo.BorderStyleResolved
					: UIElementBorderStyle.None;
			}
		}
	}

	#endregion ActivityIndicatorUIElementBase

	#region MarqueeIndicatorUIElement

	/// <summary>
	/// Draws a marquee activity indicator: its track and the moving marker.
	/// </summary>
	public class MarqueeIndicatorUIElement : ActivityIndicatorUIElementBase
	{
		/// <summary>
		/// Initializes the element with new marquee settings.
		/// </summary>
		public MarqueeIndicatorUIElement( UIElement parent ) : base( parent )
		{
			this.ActivityIndicatorInfo = new MarqueeActivityIndicatorInfo( this );
		}

		/// <summary>
		/// Initializes the element with existing marquee settings.
		/// </summary>
		public MarqueeIndicatorUIElement( MarqueeActivityIndicatorInfo info, UIElement parent ) : base( parent )
		{
			this.ActivityIndicatorInfo = info;
		}

		/// <summary>
		/// Draws the marker over the track.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			MarqueeActivityIndicatorInfo info = this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
			if ( null == info )
				return;

			Rectangle marker = info.GetMarkerRect( this.RectInsideBorders );
			if ( marker.Width <= 0 || marker.Height <= 0 )
				return;

			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			info.ResolveMarqueeFillAppearance( ref appearance, ref requestedProps );

			drawParams.DrawBackColor( ref appearance, marker, drawParams.InvalidRect, this.Enabled );
		}
	}

	#endregion MarqueeIndicatorUIElement

	#region ActivityIndicatorManager

	/// <summary>
	/// Animates the registered indicators from one timer ticking at the shortest animation interval.
	/// </summary>
	internal static class ActivityIndicatorManager
	{
		private static readonly Dictionary<ActivityIndicatorInfoBase, int> indicators = new Dictionary<ActivityIndicatorInfoBase, int>( );
		private static Timer timer;

		internal static void Register( ActivityIndicatorInfoBase info )
		{
			if ( ! indicators.ContainsKey( info ) )
				indicators.Add( info, Environment.TickCount );

			RecalculateIntervals( );
		}

		internal static void Unregister( ActivityIndicatorInfoBase info )
		{
			indicators.Remove( info );
			RecalculateIntervals( );
		}

		private static bool IsAnimated( ActivityIndicatorInfoBase info )
		{
			MarqueeActivityIndicatorInfo marquee = info as MarqueeActivityIndicatorInfo;

			return info.EnabledResolved || ( null != marquee && info.IsUsingThemes && marquee.ThemedOverlay.IsAnimating );
		}

		// Sets the timer to the shortest interval of the animated indicators, or stops it.
		internal static void RecalculateIntervals( )
		{
			int interval = 0;

			foreach ( ActivityIndicatorInfoBase info in indicators.Keys )
			{
				if ( IsAnimated( info ) )
				{
					int speed = Math.Max( 10, info.AnimationSpeedResolved );
					interval = 0 == interval ? speed : Math.Min( interval, speed );
				}
			}

			if ( 0 == interval )
			{
				if ( null != timer )
					timer.Stop( );

				return;
			}

			if ( null == timer )
			{
				timer = new Timer( );
				timer.Tick += new EventHandler( OnTimerTick );
			}

			timer.Interval = interval;
			timer.Start( );
		}

		private static void OnTimerTick( object sender, EventArgs e )
		{
			int now = Environment.TickCount;

			foreach ( ActivityIndicatorInfoBase info in new List<ActivityIndicatorInfoBase>( indicators.Keys ) )
			{
				if ( IsAnimated( info ) && now - indicators[ info ] >= info.AnimationSpeedResolved )
				{
					indicators[ info ] = now;
					info.Animate( );
				}
			}
		}
	}

	#endregion ActivityIndicatorManager
}
