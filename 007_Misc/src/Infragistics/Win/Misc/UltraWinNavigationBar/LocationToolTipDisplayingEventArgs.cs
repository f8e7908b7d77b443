using System.Drawing;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Event arguments for the UltraNavigationBar.LocationToolTipDisplaying event.
	/// </summary>
	public class LocationToolTipDisplayingEventArgs : ToolTipDisplayingEventArgs 
	{
		private UltraNavigationBarLocation	location			= null;
		private LocationElementKind			elementKind			= LocationElementKind.TextButton;
		private bool						isTextFullyVisible	= true;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="toolTipText">The text of the location button.</param>
		/// <param name="screenLocation">The location of the tool tip on the screen.</param>
		/// <param name="location">The location for which the tool tip is associated.</param>
		/// <param name="elementKind">Specifies whether the tool tip is for the Text button or expansion button.</param>
		/// <param name="isTextFullyVisible">Returns a value indicating whether the button's text is shown along the <see cref="UltraNavigationBarLocation.Size"/> of the button and this can be used to determine whether to display a ToolTip.  Read Only.</param>
		public LocationToolTipDisplayingEventArgs(string toolTipText, Point screenLocation, UltraNavigationBarLocation location, LocationElementKind elementKind, bool isTextFullyVisible) : base(toolTipText, screenLocation)
		{
			this.location			= location;
			this.elementKind		= elementKind;
			this.isTextFullyVisible	= isTextFullyVisible;
		}

		#endregion // Constructor
		#region Properties

		#region Location

		/// <summary>
		/// Returns the <see cref="UltraNavigationBarLocation"/> for which the ToolTip is associated.  Read Only.
		/// </summary>
		public UltraNavigationBarLocation Location
		{
			get { return this.location; }
		}

		#endregion //Location

		#region ElementKind

		/// <summary>
		/// Returns a <see cref="LocationElementKind"/> value indicating whether the tooltip is for the Text button or dropdown button.  Read Only.
		/// </summary>
		public LocationElementKind ElementKind
		{
			get { return this.elementKind; }
		}

		#endregion //ElementKind

		#region IsTextFullyVisible

		/// <summary>
		/// Returns a value indicating whether the button's text is shown along the <see cref="UltraNavigationBarLocation.Size"/> of the button and this can be used to determine whether to display a ToolTip.  Read Only.
		/// </summary>
		public bool IsTextFullyVisible
		{
			get { return this.isTextFullyVisible; }
		}

		#endregion //IsTextFullyVisible

		#region ToolTipText

		/// <summary>
		/// Returns the text of the location button.
		/// </summary>
		public override string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = value; }
		}
		#endregion //ToolTipText

		#endregion //Properties
	}
}
