using System.Drawing.Drawing2D;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Element that represents the background of the windows live messenger window client area.
	/// </summary>
	/// <remarks>
	/// <p class="body">This element is drawn to help display the split gradient background that was present on the desktop alerts in XP.</p>
	/// </remarks>
	public class WindowLiveMessengerClientAreaBackgroundUIElement : DesktopAlertUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="WindowLiveMessengerClientAreaBackgroundUIElement"/>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="top"><b>true</b> if the element will be initialized as the top; otherwise false.</param>
		public WindowLiveMessengerClientAreaBackgroundUIElement(Misc.WindowClientAreaUIElement parentElement, bool top) 
			: base(parentElement) 
		{
			this.Initialize(top);
		}
		#endregion // Constructor

		#region Methods

		/// <summary>
		/// (Re)Initializes the instance.
		/// </summary>
		/// <param name="top"><b>true</b> if the element will be initialized as the top; otherwise false.</param>
		public void Initialize(bool top)
		{
			this.top = top;
		}

		private bool top = false;
		/// <summary>
		/// Indicates if this represents the top element.
		/// </summary>
		public bool IsTop { get { return this.top; } }

		/// <summary>
		/// Indicates if this represents the bottom element.
		/// </summary>
		public bool IsBottom { get { return false == this.IsTop; } }

		#endregion //Methods
		
		#region Overrides
		/// <summary>
		/// Initializes the appearance to be used to render the element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> instance that should be modified.</param>
		/// <param name="requestedProps">Determines what properties are requested for resolution.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert alert = this.DesktopAlert;

			if (alert != null)
			{
				requestedProps &= AppearancePropFlags.BackColor | AppearancePropFlags.BackHatchStyle;
				alert.AppearanceManager.ResolveWindowAppearance(DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ClientArea, ref appearance, ref requestedProps);

				if (this.IsTop)
					appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;
				else
					appearance.BackGradientStyle = GradientStyle.None;
			}
		}

		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="drawParams">Reference to an UIElementDrawParams object that contains the information required to draw an element. This allows us to avoid allocating memory on each call.</param>
		/// <remarks>
		/// <p class="body">The baseclass implementation will optimize the drawing by evaluating whether it may not be necessary to draw. This optimization works by checking 
		/// whether the real background has to be drawn so it can be manifest in the margins/borders.</p>
		/// </remarks>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion //Overrides	
	}
}
