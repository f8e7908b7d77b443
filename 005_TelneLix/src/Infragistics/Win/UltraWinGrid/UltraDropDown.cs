namespace Infragistics.Win.UltraWinGrid
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;

	/// <summary>
	/// A multi-column list that drops down from a cell of a grid column whose ValueList it is. The control
	/// itself stays hidden on the form; when the column's editor drops it down, its rows are shown in the
	/// drop-down window, and the row picked there gives the cell its value.
	/// </summary>
	[ToolboxItem( true )]
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[UltraLicense( "UltraDropDown" )]
	public class UltraDropDown : UltraDropDownBase
	{
		#region Member Variables

		private DropDownEventManager eventManager;

		private static readonly object EVENT_BEFOREDROPDOWN = new object( );
		private static readonly object EVENT_AFTERDROPDOWN = new object( );
		private static readonly object EVENT_AFTERCLOSEUP = new object( );
		private static readonly object EVENT_ROWSELECTED = new object( );

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a drop-down.
		/// </summary>
		public UltraDropDown( )
		{
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraDropDown ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}
		}

		#endregion // Constructor

		#region Events

		/// <summary>
		/// Occurs before the list drops down; cancel it to keep the list closed.
		/// </summary>
		public event CancelableDropDownEventHandler BeforeDropDown
		{
			add { this.Events.AddHandler( EVENT_BEFOREDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value ); }
		}

		/// <summary>
		/// Occurs after the list dropped down.
		/// </summary>
		public event DropDownEventHandler AfterDropDown
		{
			add { this.Events.AddHandler( EVENT_AFTERDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value ); }
		}

		/// <summary>
		/// Occurs after the list closed up.
		/// </summary>
		public event DropDownEventHandler AfterCloseUp
		{
			add { this.Events.AddHandler( EVENT_AFTERCLOSEUP, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value ); }
		}

		/// <summary>
		/// Occurs when another row of the list was selected.
		/// </summary>
		public event RowSelectedEventHandler RowSelected
		{
			add { this.Events.AddHandler( EVENT_ROWSELECTED, value ); }
			remove { this.Events.RemoveHandler( EVENT_ROWSELECTED, value ); }
		}

		#endregion // Events

		#region EventManager

		/// <summary>
		/// Returns the object that tells which events are being raised.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DropDownEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new DropDownEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region Event Firing

		// The control of the editor the list drops down from.
		//
		private Control OwnerControl
		{
			get { return null != this.Owner ? this.Owner.Control : null; }
		}

		/// <summary>
		/// Raises BeforeDropDown; returns true if a handler cancelled the drop down.
		/// </summary>
		protected override bool FireBeforeDropDown( )
		{
			CancelableDropDownEventArgs e = new CancelableDropDownEventArgs( this.OwnerControl );
			this.RaiseEvent( EVENT_BEFOREDROPDOWN, e );
			return e.Cancel;
		}

		/// <summary>
		/// Raises AfterDropDown.
		/// </summary>
		protected override void FireAfterDropDown( )
		{
			this.RaiseEvent( EVENT_AFTERDROPDOWN, new DropDownEventArgs( this.OwnerControl ) );
		}

		/// <summary>
		/// Raises AfterCloseUp.
		/// </summary>
		protected override void FireAfterCloseUp( )
		{
			this.RaiseEvent( EVENT_AFTERCLOSEUP, new DropDownEventArgs( this.OwnerControl ) );
		}

		/// <summary>
		/// Raises RowSelected.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected override void FireRowSelected( RowSelectedEventArgs e )
		{
			this.RaiseEvent( EVENT_ROWSELECTED, e );
		}

		#endregion // Event Firing
	}
}
