using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraDropDownButton

	/// <summary>
	/// A button that drops down its <see cref="PopupItem"/> below itself: either from an arrow part beside a
	/// main part that clicks (<see cref="SplitButtonDisplayStyle.SplitButton"/>), or from the whole button
	/// (<see cref="SplitButtonDisplayStyle.DropDownButtonOnly"/>).
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraDropDownButton" )]
	public class UltraDropDownButton : UltraButtonBase
	{
		#region Member Variables

		private SplitButtonDisplayStyle style = SplitButtonDisplayStyle.SplitButton;
		private IPopupItem popupItem;
		private DropDownButtonControlUIElement controlElement;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraDropDownButton"/>; its clicks come from the parts of the button
		/// rather than from the whole control.
		/// </summary>
		public UltraDropDownButton()
		{
			// verify the UltraDropDownButton license at design time and runtime
			this.license = Utilities.ValidateLicense( typeof( UltraDropDownButton ), this );

			this.SetStyle( ControlStyles.StandardClick, false );
		}

		#endregion // Constructor

		#region Properties

		#region ComponentType

		internal override StyleUtils.ComponentType ComponentType
		{
			get { return StyleUtils.ComponentType.UltraDropDownButton; }
		}

		#endregion // ComponentType

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new DropDownButtonControlUIElement( this );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement

		#region HasSplitDropDownButton

		internal bool HasSplitDropDownButton
		{
			get { return this.style == SplitButtonDisplayStyle.SplitButton; }
		}

		#endregion // HasSplitDropDownButton

		#region IsDroppedDown

		internal bool IsDroppedDown
		{
			get { return this.popupItem != null && this.popupItem.IsDisplayed; }
		}

		#endregion // IsDroppedDown

		#region PopupItem

		/// <summary>
		/// Returns or sets what the button drops down.
		/// </summary>
		[DefaultValue( null )]
		[LocalizedDescription( "LD_UltraDropDownButton_P_PopupItem" )]
		[LocalizedCategory( "LC_Behavior" )]
		public IPopupItem PopupItem
		{
			get { return this.popupItem; }
			set
			{
				if ( this.popupItem != value )
				{
					this.CloseUp();

					this.popupItem = value;
					this.NotifyPropChange( DropDownButtonPropertyIds.PopupItem );
				}
			}
		}

		#endregion // PopupItem

		#region Style

		/// <summary>
		/// Returns or sets whether the button is split into a main part and a drop down arrow.
		/// </summary>
		[DefaultValue( SplitButtonDisplayStyle.SplitButton )]
		[LocalizedDescription( "LD_UltraDropDownButton_P_Style" )]
		[LocalizedCategory( "LC_Appearance" )]
		public SplitButtonDisplayStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style != value )
				{
					GroupBoxUtil.ValidateEnumValue( typeof( SplitButtonDisplayStyle ), value );

					this.style = value;
					this.NotifyPropChange( DropDownButtonPropertyIds.Style );
				}
			}
		}

		#endregion // Style

		#endregion // Properties

		#region Methods

		#region CloseUp

		internal void CloseUp()
		{
			if ( this.IsDroppedDown )
				this.popupItem.Close();
		}

		#endregion // CloseUp

		#region CreateAccessibilityInstance

		// The accessible objects of the two parts of the button.
		internal AccessibleObject CreateAccessibilityInstance( UIElement element )
		{
			SplitButtonUIElement mainPart = element as SplitButtonUIElement;

			if ( mainPart != null )
				return new SplitButtonUIElement.SplitButtonUIElementAccessibleObject( mainPart ).AccessibleObject;

			SplitButtonDropDownUIElement arrowPart = element as SplitButtonDropDownUIElement;

			if ( arrowPart != null )
				return new SplitButtonDropDownUIElement.SplitButtonDropDownUIElementAccessibleObject( arrowPart ).AccessibleObject;

			return null;
		}

		#endregion // CreateAccessibilityInstance

		#region DropDown

		// Shows the popup item below the button.
		internal void DropDown()
		{
			if ( this.popupItem == null || this.popupItem.IsDisplayed )
				return;

			PopupInfo info = new PopupInfo( this );
			info.SourceControl = this;
			info.ExclusionRect = this.RectangleToScreen( this.ClientRectangle );
			info.PreferredLocation = this.PointToScreen( new Point( 0, this.Height ) );

			this.popupItem.Closed += new EventHandler( this.OnPopupItemClosed );
			this.popupItem.Show( info );

			this.DirtyControlElement();
		}

		#endregion // DropDown

		#region InvokeClick

		// Without a main part, a click on the button drops it down.
		internal override void InvokeClick()
		{
			if ( this.HasSplitDropDownButton )
				base.InvokeClick();
			else
				this.DropDown();
		}

		#endregion // InvokeClick

		#region OnPopupItemClosed

		private void OnPopupItemClosed( object sender, EventArgs e )
		{
			IPopupItem item = sender as IPopupItem;

			if ( item != null )
				item.Closed -= new EventHandler( this.OnPopupItemClosed );

			this.DirtyControlElement();
		}

		#endregion // OnPopupItemClosed

		#endregion // Methods
	}

	#endregion // UltraDropDownButton
}
