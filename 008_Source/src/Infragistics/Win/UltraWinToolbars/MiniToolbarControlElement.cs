namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using Infragistics.Win;
	using Infragistics.Win.Layout;

	// A UIElement for the MiniToolbarWindow. This is necessary
	// because the BorderStyle of the UIElement is taken from the mini toolbar.

    /// <summary>
    /// UIElement to represent the MiniToolbarWindow
    /// </summary>
    public class MiniToolbarControlElement : Infragistics.Win.ControlUIElementBase
	{
        /// <summary>
        /// Constructor for class
        /// </summary>
        /// <param name="control">Control instance</param>
        public MiniToolbarControlElement(MiniToolbarWindow control) : base(control, control.MiniToolbar.ToolbarsManager)
		{
			miniToolbar = control.MiniToolbar;
			this.PrimaryContext = this.miniToolbar;
		}

		private MiniToolbar miniToolbar;
		/// <summary>
		/// Returns the UIElement's border style. By default, the UIElement's border style will
		/// be the border style specified by the BorderStyle property, but can be overridden
		/// in subclasses.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.miniToolbar.BorderStyle;
			}
		}

		/// <summary>
		/// Initializes the appearance of the element. All appearance objects must be pre-initialized
		/// to avoid unnecessary allocations since appearances are very light-weight objects.
		/// </summary>
		/// <param name="appearance">Appearance object to set properties on.</param>
		/// <param name="requestedProps">What properties are initially requested.</param>
		/// <remarks>
		/// <p><b>Note:</b> All UIElement subclasses that set default appearance should
		/// preinitialize the appearance to minimize GC allocations.</p>
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

			if ( null != manager )
				manager.ResolveToolbarAppearance( miniToolbar, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
