#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion	// Using directives

namespace Infragistics.Win.Misc
{
	#region UltraPopupControlContainer

	/// <summary>
	/// A component that drops down a control of the form as a popup, for instance as the
	/// <see cref="UltraDropDownButton.PopupItem"/> of a drop down button.
	/// </summary>
	[ToolboxItem( true )]
	[LocalizedDescription( "LD_UltraPopupControlContainer" )]
	public class UltraPopupControlContainer : Component, IPopupItem
	{
		#region Member Variables

		private Control popupControl;
		private Control sourceControl;
		private Control owner;
		private EventHandler closeUpHandler;

		#endregion // Member Variables

		#region Events

		/// <summary>
		/// Occurs after the popup closed.
		/// </summary>
		public event EventHandler Closed;

		#endregion // Events

		#region Properties

		/// <summary>
		/// The control that is shown as the popup.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraPopupControlContainer_P_PopupControl" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Control PopupControl
		{
			get { return this.popupControl; }
			set
			{
				if ( value == this.popupControl )
					return;

				if ( this.IsDisplayed )
					this.Close( );

				this.popupControl = value;
			}
		}

		/// <summary>
		/// Returns true while the popup is shown.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsDisplayed
		{
			get
			{
				return this.owner != null && this.popupControl != null
					&& DropDownManager.GetCurrentDropDownControl( this.owner ) == this.popupControl;
			}
		}

		/// <summary>
		/// The control the popup was shown for, while it is shown.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Control SourceControl
		{
			get { return this.sourceControl; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Shows the popup control at the location the info prefers, outside of its exclusion rectangle.
		/// </summary>
		public void Show( PopupInfo info )
		{
			if ( info == null )
				throw new ArgumentNullException( "info" );

			if ( this.popupControl == null || this.IsDisplayed )
				return;

			Control owner = info.Owner != null ? info.Owner : info.SourceControl;

			if ( owner == null )
				return;

			if ( this.closeUpHandler == null )
				this.closeUpHandler = new EventHandler( this.OnCloseUp );

			this.owner = owner;
			this.sourceControl = info.SourceControl != null ? info.SourceControl : owner;

			DropDownManagerParameters parameters = new DropDownManagerParameters( owner, this.popupControl, null,
				this.closeUpHandler, info.ExclusionRect, this.popupControl.Size, info.PreferredLocation, info.AlignRight );

			DropDownManager.DropDown( parameters );
		}

		/// <summary>
		/// Closes the popup if it is shown.
		/// </summary>
		public void Close()
		{
			if ( this.IsDisplayed )
				DropDownManager.CloseDropDown( this.owner );
		}

		// The drop down manager closed the popup (by Close, or because the user clicked elsewhere).
		private void OnCloseUp( object sender, EventArgs e )
		{
			this.owner = null;
			this.sourceControl = null;

			EventHandler handler = this.Closed;

			if ( handler != null )
				handler( this, EventArgs.Empty );
		}

		/// <summary>
		/// Closes the popup when the component is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.Close( );

			base.Dispose( disposing );
		}

		#endregion // Methods
	}

	#endregion // UltraPopupControlContainer
}
