using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region CaretUIElement Class

	/// <summary>
	/// Caret UIElement.
	/// </summary>
	public class CaretUIElement : UIElement
	{
		#region Private Vars

		private Timer			timer;
		private bool			caretVisible;
		private DefaultableBoolean timerTickCaretVisibleOverride;

		#endregion Private Vars
    
		#region Constructor
		
		/// <summary>
		/// Initializes a <see cref="CaretUIElement"/>
		/// </summary>
		public CaretUIElement(UIElement parent) : base (parent)
		{
		}

		#endregion Constructor
    
		#region Methods
    
		#region InitAppearance

		/// <summary>
		/// Clients should override this method to set the appearance for this element.
		/// </summary>
		/// <param name="appData">The structure to be used to init the appearance</param>
		/// <param name="flags">Flags specifying the properties to resolve</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// The caret uses the inverse of the parent's resolved back color.
			AppearanceData backColorInfo = new AppearanceData();
			AppearancePropFlags flagsBackColor = AppearancePropFlags.BackColor;
			((FormattedTextUIElement)this.parentElement).ResolveParentAppearance(ref backColorInfo, ref flagsBackColor);

			appData.BackColor = System.Drawing.Color.FromArgb( 255 - backColorInfo.BackColor.R,
				255 - backColorInfo.BackColor.G, 255 - backColorInfo.BackColor.B);
		}

		#endregion //InitAppearance

		#region Caret Blinking

		#region CaretTimerInterval

		private static int CaretTimerInterval
		{
			get
			{
				return NativeWindowMethods.CaretBlinkTime;
			}
		}

		#endregion //CaretTimerInterval
    
		#region Timer

		private Timer Timer
		{
			get 
			{
				if (timer == null)
				{
					timer = Utilities.CreateTimer();
					timer.Tick += new System.EventHandler(this.OnTimerTick);

					int newInterval = CaretTimerInterval;

					if (newInterval <= 0)
						newInterval = EditorWithMask.DEFAULT_CARET_INTERVAL;

					timer.Interval = newInterval;
				}

				return timer;
			}
		}

		#endregion //Timer

		#region EditInfo
		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				FormattedLinkEmbeddableUIElement parent = (FormattedLinkEmbeddableUIElement)this.GetAncestor(typeof(FormattedLinkEmbeddableUIElement));

				if (null == parent)
					return null;

				return parent.EditInfo;
			}
		} 
		#endregion EditInfo

		#region IsElementDrawn
		/// <summary>
		/// Determines if an element is drawn
		/// </summary>
		public override bool IsElementDrawn
		{
			get 
			{
				if (this.caretVisible)
				{
					FormattedTextEditInfo editInfo = this.EditInfo;

					if ( editInfo != null && editInfo.IsFocused )
						return true;
				}

				return false;
			}
		} 
		#endregion IsElementDrawn

		#region OnTimerTick
		private void OnTimerTick(object sender, System.EventArgs e)
		{
			// apply a pending visibility override once before resuming the blinking
			if (this.timerTickCaretVisibleOverride != DefaultableBoolean.Default)
			{
				this.CaretVisible = DefaultableBoolean.True == this.timerTickCaretVisibleOverride;
				this.timerTickCaretVisibleOverride = DefaultableBoolean.Default;
				return;
			}

			this.CaretVisible = !this.CaretVisible;
		} 
		#endregion OnTimerTick

		#region CaretVisible
		private bool CaretVisible
		{
			get
			{
				return this.caretVisible;
			}

			set
			{
				if (this.caretVisible != value)
				{
					this.caretVisible = value;
					this.Invalidate();
				} 
			}
		} 
		#endregion CaretVisible
       
		#region ReDisplay
		internal void ReDisplay()
		{
			this.CaretVisible = true;
			this.timerTickCaretVisibleOverride = DefaultableBoolean.True;
			this.Invalidate();
		} 
		#endregion ReDisplay

		#region Start
		
		internal void Start()
		{
			this.CaretVisible = true;
			this.timerTickCaretVisibleOverride = DefaultableBoolean.True;
			this.Invalidate();

			if (CaretTimerInterval > 0)
				this.Timer.Start();
		}

		#endregion //Start
    
		#region Stop

		internal void Stop()
		{
			this.CaretVisible = false;
			this.timerTickCaretVisibleOverride = DefaultableBoolean.False;

			if (this.timer != null)
			{
				this.timer.Stop();
				this.timer.Dispose();
				this.timer = null;
			}

			this.Invalidate();
		}
		#endregion Stop

		#region OnDispose
		/// <summary>
		/// Called when the element is being disposed
		/// </summary>
		protected override void OnDispose()
		{
			if (this.timer != null)
			{
				timer.Tick -= new System.EventHandler(this.OnTimerTick);
				this.timer.Dispose();
				this.timer = null;
			}
			
			base.OnDispose ();
		} 
		#endregion //OnDispose

		#region WantsInputNotification
        
		/// <summary>
		/// This method returns if elements wants a specified type of input notification
		/// </summary>
		/// <param name="inputType">Input event type</param>
		/// <param name="point">Point at which the input event occured</param>
		/// <returns>True if this element wants notification of the input event type</returns>
		protected override bool WantsInputNotification(UIElementInputType inputType, System.Drawing.Point point)
		{
			return false;
		}
		#endregion WantsInputNotification

		#endregion //Caret Blinking

		#endregion //Methods
	}

	#endregion CaretUIElement Class
}
