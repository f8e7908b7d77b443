using System;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Represents the page number display on the <see cref="UltraPrintPreviewControlBase">UltraPrintPreview</see> control.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class contains the work logic for displaying the page number for one 
	/// page on the preview area.
	/// </para>
	/// </remarks>
	public class PreviewPageNumberUIElement : TextUIElement
	{
		#region Member Variables

		int pageNumber;
		
		#endregion //MemberVariables
		
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="pageNumber">The page number this element will display.</param>
		public PreviewPageNumberUIElement( PreviewPageFrameUIElement parent, int pageNumber )
			: base( parent, string.Empty )
		{
			this.Initialize( pageNumber );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="pageNumber">The page number this element will display.</param>
		public PreviewPageNumberUIElement( PreviewPageAreaUIElement parent, int pageNumber )
			: base( parent, string.Empty )
		{
			this.Initialize( pageNumber );
		}

		#endregion //Constructor

		#region Properties

		#region PageNumber
		/// <summary>
		/// The page number this element represents.
		/// </summary>
		public int PageNumber
		{
			get { return this.pageNumber; }
		}
		#endregion //PageNumber

		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion //PreviewControl
		
		#endregion //Properties

		#region Methods

		#region Initialize

		internal void Initialize( int pageNumber )
		{
			this.Text = pageNumber.ToString();
			this.pageNumber = pageNumber;
			this.PrimaryContext = pageNumber;
		}
		#endregion //Initialize
		
		#endregion //Methods
		
		#region Overrides
		
		#region InitAppearance

		/// <summary>
		/// Overriden. Return our type-specific settings.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraPrintPreviewControlBase previewControl = this.Control as UltraPrintPreviewControlBase;
			if ( null != previewControl )
				previewControl.ResolvePageNumberAppearance( this.pageNumber, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region DrawsBackColor

		/// <summary>
		/// Overridden. Indicates if the element paints its entire back color region.
		/// </summary>
		protected override bool DrawsBackColor { get { return true; } }
		#endregion //DrawsBackColor

		#region BorderStyle

		/// <summary>
		/// Returns or sets border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{ 
			get 
			{ 
				UltraPrintPreviewControlBase settings = this.PreviewControl;
				return settings == null ? UIElementBorderStyle.Solid : settings.PageNumberBorderStyleResolved;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion //BorderStyle

		#region OnMouseUp
		/// <summary>
		/// Called when there is a MouseUp on this element.
		/// </summary>
		/// <param name="e"></param>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			UltraPrintPreviewControlBase previewControl = this.PreviewControl;

			if ( previewControl == null )
				return false;

			if ( e.Button == MouseButtons.Left )
			{
				previewControl.Metrics.ProcessPageNumberClick( this );
			}

			return base.OnMouseUp( e );
		}
		#endregion //OnMouseUp
		
		#region UIRole

		/// <summary>
		/// Overridden. Gets <see cref="UIRole"/> of the element. Returns <see cref="StyleUtils.Role.PrintPreviewPageNumber"/>.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraPrintPreviewControlBase previewSettings = this.PreviewControl;
				return StyleUtils.GetRole( previewSettings, StyleUtils.Role.PrintPreviewPageNumber );
			}
		}
		#endregion //UIRole

		#endregion //Overrides
	}
}
