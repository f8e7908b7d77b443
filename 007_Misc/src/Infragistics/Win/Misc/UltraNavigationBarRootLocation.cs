using System;
using System.ComponentModel;
using Infragistics.Win;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An instance of this class represents the root location of <see cref="UltraNavigationBar"/> control.
	/// </summary>
	[ TypeConverter( typeof(ExpandableObjectConverter) ) ]
	public class UltraNavigationBarRootLocation : UltraNavigationBarLocation
	{
		#region Private Vars
		private UltraNavigationBar navigationBar;
		#endregion //Private Vars

		#region Constructor

		internal UltraNavigationBarRootLocation( UltraNavigationBar navigationBar )
		{
			this.InitNavigationBar( navigationBar );
		}

		internal void InitNavigationBar( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		#endregion //Constructor

		#region UltraNavigationBarLocation Overrides

			#region IsRootLocation
		/// <summary>
		/// Returns true, since this instance represents the root location.
		/// </summary>
		internal override bool IsRootLocation
		{
			get
			{
				return true;
			}
		}
			#endregion //IsRootLocation

			#region IsSelected
		/// <summary>
		/// Root location is always selected.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsSelected
		{
			get
			{
				return true;
			}
		}
			#endregion //IsSelected
		
			#region Visible
		/// <summary>
		/// Always returns true.Root location is always visible.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool Visible
		{
			get
			{
				return true;
			}
			set
			{
				if( value == false )
					throw new Exception( SR.GetString("UltraNavigationBarLocation_Exception_CannotHideRootLocation") );
			}
		}
			#endregion //Visible

			#region Key
		/// <summary>
		/// Hidden property.Gets or sets a value that uniquely identifies this <see cref="UltraNavigationBarLocation"/> instance.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}
			#endregion //key
		
			#region CanStartWithNetworkPrefix
		internal override bool CanStartWithNetworkPrefix
		{
			get
			{
				return true;
			}
		}
			#endregion //CanStartWithNetworkPrefix

			#region GetNavigationBar

		internal override UltraNavigationBar GetNavigationBar()
		{
			return this.navigationBar;
		}
			#endregion //GetNavigationBar
		#endregion //UltraNavigationBarLocation Overrides

	}
}
