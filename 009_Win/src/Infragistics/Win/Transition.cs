using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>
	/// Contains the information about the state of a transition.
	/// </summary>
	internal class TransitionInfo : Infragistics.Shared.DisposableObject
	{
		private Image oldImage;
		private Image newImage;
		private UIElement element;
		private Transition transition;
		private object transitionContext;
		private bool copyingElement;
		private TransitionSettings settings;
		private readonly int frameCount;
		private int currentFrame = 1;
		private double easePercent;

		#region Constructor
		internal TransitionInfo( UIElement element, Transition transition, TransitionSettings settings )
		{
			if ( element == null )
				throw new ArgumentNullException( "element" );

			if ( transition == null )
				throw new ArgumentNullException( "transition" );

			this.element = element;
			this.transition = transition;
			this.oldImage = ControlUIElementBase.CaptureOldImage( element );
			this.settings = settings;
			this.frameCount = Math.Max( 1, ( settings == null ? 10 : settings.Duration / 50 ) );

			this.CalculateEasePercent( );
		} 
		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the <see cref="UIElement"/> being transitioned.
		/// </summary>
		internal UIElement Element
		{
			get { return this.element; }
		}

		/// <summary>
		/// Returns the image of the element prior to the change being transitioned.
		/// </summary>
		internal Image OldImage
		{
			get { return this.oldImage; }
		}

		/// <summary>
		/// Gets the <see cref="Transition"/> being performed.
		/// </summary>
		internal Transition Transition
		{
			get { return this.transition; }
		}

		/// <summary>
		/// Gets the image of the element after the change being transitioned.
		/// </summary>
		internal Image NewImage
		{
			get { return this.newImage; }
		}

		/// <summary>
		/// Gets/sets a flag indicating whether the <see cref="UIElement"/> is being asked to copy itself.
		/// </summary>
		internal bool CopyingElement
		{
			get { return this.copyingElement; }
			set { this.copyingElement = value; }
		}

		internal int CurrentFrame
		{
			get { return this.currentFrame; }
		}

		#endregion Properties

		#region Methods

		#region CalculateEaseIn

		private static double CalculateEaseIn( double percent )
		{
			return Math.Pow( percent, 3 );
		}
		#endregion CalculateEaseIn

		#region CalculateEaseOut

		private static double CalculateEaseOut( double percent )
		{
			return 1 - Math.Pow( 1 - percent, 3 );
		}
		#endregion CalculateEaseOut

		/// <summary>
		/// Calculates the ease percent
		/// </summary>
		private void CalculateEasePercent()
		{
			double percentComplete = (double)this.currentFrame / (double)this.frameCount;
			this.easePercent = TransitionInfo.CalculateEasePercent( percentComplete, this.settings == null ? 0 : this.settings.Easing );
		} 

		#region CalculateEasePercent

		private static double CalculateEasePercent( double percentComplete, int easing )
		{
			double easeInOut = 
				easing < 0
				? TransitionInfo.CalculateEaseOut( percentComplete )
				: easing > 0
					? TransitionInfo.CalculateEaseIn( percentComplete )
					: percentComplete;

			double easeDiff = ( easeInOut - percentComplete ) * System.Math.Abs( easing ) / 100;
			return percentComplete + easeDiff;
		} 
		#endregion CalculateEasePercent

		#region DisposeNewImage

		internal void DisposeNewImage()
		{
			if ( this.newImage != null )
			{
				this.newImage.Dispose();
				this.newImage = null;
			}
		} 
		#endregion DisposeNewImage

		#region Draw

		internal bool Draw( Graphics g, Rectangle invalidRect, AlphaBlendMode alphaMode )
		{
			if ( this.newImage == null )
				return false; 

			this.transition.PerformTransition( g, this.element.Rect, this.oldImage, this.newImage, this.settings, this.easePercent, ref this.transitionContext );

			return true;
		} 
		#endregion Draw


		#region IncrementFrame

		internal bool IncrementFrame()
		{
			if ( this.currentFrame >= this.frameCount )
				return false;

			this.currentFrame++;

			this.CalculateEasePercent( );

			return this.currentFrame < this.frameCount;
		} 
		#endregion IncrementFrame

		#region InitializeNewImage

		internal void InitializeNewImage( Image newImage )
		{
			this.newImage = newImage;
		} 
		#endregion InitializeNewImage

		#region OnDispose

		protected override void OnDispose()
		{
			if ( this.oldImage != null )
				this.oldImage.Dispose();

			if ( this.newImage != null )
				this.newImage.Dispose();

			this.oldImage = this.newImage = null;

			if (this.transitionContext is IDisposable)
			{
				((IDisposable) this.transitionContext).Dispose();
				this.transitionContext = null;
			}
		} 
		#endregion OnDispose

		#endregion Methods
	}

	/// <summary>
	/// Provides settings for <see cref="Transition"/>s.
	/// </summary>
	public class TransitionSettings
	{
		private int easing;
		private int duration = 300; 

		/// <summary>
		/// Creates a new instance of the TransitionSettings.
		/// </summary>
		/// <param name="easing">Controls the acceleration/deceleration of the pace of transition.</param>
		/// <param name="duration">Time in milliseconds that the transitions takes to complete.</param>
		public TransitionSettings( int easing, int duration )
		{
			if ( easing < -100 || easing > 100)
				throw new ArgumentOutOfRangeException("easing");

			if ( duration < 0 )
				throw new ArgumentOutOfRangeException("duration");

			this.easing = easing;
			this.duration = duration;
		}

		/// <summary>
		/// Gets the easing factor used for the transition. Positive values indicate accelleration while negative 
		/// values indicate decceleration.
		/// </summary>
		public int Easing
		{
			get { return this.easing; }
		}

		/// <summary>
		/// Gets the duration of the transition.
		/// </summary>
		public int Duration
		{
			get { return this.duration; }
		} 
	}

	/// <summary>
	/// Abstract base class that defines a transition that can be performed automatically when the frame is repainted
	/// after an invalidation. Implementations of this class should know the default repaint frequency/frame rate.
	/// </summary>
	internal abstract class Transition
	{
		#region Methods

		/// <summary>
		/// Executes the transition. This method will be called repeatedly and should be implemented to determine what needs
		/// to be drawn based on the current percent transition complete.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> object onto which the transition will be drawn.</param>
		/// <param name="rect">The <see cref="Rectangle"/> of the target <see cref="UIElement"/> in client coordinates.</param>
		/// <param name="originalImage">The image rendering of the portion of the UI prior to the transition.</param>
		/// <param name="newImage">The image rendering of the portion of the UI after the transition.</param>
		/// <param name="settings">Transition settings.</param>
		/// <param name="easePercent">Indicates the ease adjusted percentage of completeness of the transition where 0.0 indicates
		/// 0 percent completeness and 1.0 indicates 100 percent completeness.</param>
		/// <param name="context">Contains any state information that was stored by a previous call to this method.</param>
		public abstract void PerformTransition( Graphics g, Rectangle rect, Image originalImage, 
			Image newImage, TransitionSettings settings, double easePercent, ref object context );

		#endregion Methods
	}

	/// <summary>
	/// An Transition derived class that performs a transparent "Fade" effect
	/// during transition.
	/// </summary>
	internal class FadeTransition : Transition
	{
		#region Fields

		private static FadeTransition instance;
		#endregion Fields

		#region Static Constructor

		static FadeTransition()
		{
			instance = new FadeTransition();
		}
		#endregion Static Constructor

		#region Constructor

		private FadeTransition()
		{
		}
		#endregion Constructor

		#region Properties

		#region Instance

		internal static FadeTransition Instance
		{
			get
			{
				return FadeTransition.instance;
			} 
		}
		#endregion Instance

		#endregion Properties

		#region Methods

		/// <summary>
		/// Implements a Fade transparent transition effect.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> object onto which the transition will be drawn.</param>
		/// <param name="rect">The <see cref="Rectangle"/> of the target <see cref="UIElement"/> in client coordinates.</param>
		/// <param name="originalImage">The image rendering of the portion of the UI prior to the transition.</param>
		/// <param name="newImage">The image rendering of the portion of the UI after the transition.</param>
		/// <param name="settings">Transition settings.</param>
		/// <param name="easePercent">Indicates the ease adjusted percentage of completeness of the transition where 0.0 indicates
		/// 0 percent completeness and 1.0 indicates 100 percent completeness.</param>
		/// <param name="context">Contains any state information that was stored by a previous call to this method.</param>
		public override void PerformTransition( Graphics g, Rectangle rect, Image originalImage,
			Image newImage, TransitionSettings settings, double easePercent, ref object context )
		{
			DrawUtility.DrawImage(g, originalImage, (short)255, rect, 
				new Rectangle(Point.Empty, originalImage.Size), rect, null, false);

			float percentComplete = (float)easePercent;

			DrawUtility.DrawImage(g, newImage, (short)(255f * percentComplete), rect, 
				new Rectangle(Point.Empty, newImage.Size), rect, null, false);
		}
		#endregion Methods
	}
}
