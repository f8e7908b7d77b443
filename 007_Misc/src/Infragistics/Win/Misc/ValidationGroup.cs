using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	#region ValidationGroup

	/// <summary>
	/// A named group of validated controls that can be switched on and off together through <see cref="Enabled"/>.
	/// </summary>
	public class ValidationGroup : KeyedSubObjectBase
	{
		#region Member Variables

		private bool enabled = true;
		private int controlListVersion;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new group with the given key.
		/// </summary>
		public ValidationGroup( string key ) : base( key )
		{
		}

		#endregion // Constructor

		#region Enabled

		/// <summary>
		/// Returns or sets whether the controls of the group are validated.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription( "ValidationGroup_P_Enabled" )]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;
					this.NotifyPropChange( ValidatorPropertyIds.Enabled );
				}
			}
		}

		#endregion // Enabled

		#region DirtyControlListVersion

		// A control joined or left the group.
		internal void DirtyControlListVersion()
		{
			this.controlListVersion++;
		}

		#endregion // DirtyControlListVersion

		#region ValidationGroupUITypeEditor

		/// <summary>
		/// Picks the group of a <see cref="ValidationSettings"/> from the groups of its validator in the property grid.
		/// </summary>
		public class ValidationGroupUITypeEditor : UITypeEditor
		{
			/// <summary>
			/// The group is picked from a drop down list.
			/// </summary>
			public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
			{
				return UITypeEditorEditStyle.DropDown;
			}

			/// <summary>
			/// Drops down the groups of the validator of the edited settings and returns the one picked.
			/// </summary>
			public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
			{
				ValidationSettings settings = context != null ? context.Instance as ValidationSettings : null;
				IWindowsFormsEditorService service = provider != null
					? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService
					: null;

				if ( settings == null || settings.UltraValidator == null || service == null )
					return value;

				ListBox list = new ListBox();
				list.Items.Add( string.Empty );

				foreach ( ValidationGroup group in settings.UltraValidator.ValidationGroups )
					list.Items.Add( group.Key );

				list.SelectedItem = value is ValidationGroup ? ( (ValidationGroup)value ).Key : string.Empty;
				list.Click += delegate { service.CloseDropDown(); };

				service.DropDownControl( list );

				string key = list.SelectedItem as string;

				return string.IsNullOrEmpty( key ) ? null : settings.UltraValidator.ValidationGroups[ key ];
			}
		}

		#endregion // ValidationGroupUITypeEditor
	}

	#endregion // ValidationGroup

	#region ValidationGroupsCollection

	/// <summary>
	/// The validation groups of an <see cref="UltraValidator"/>, found by index or key.
	/// </summary>
	public class ValidationGroupsCollection : KeyedSubObjectsCollectionBase
	{
		#region Properties

		/// <summary>
		/// The groups can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The number of groups the list starts with room for.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		/// <summary>
		/// Returns the group at the index.
		/// </summary>
		public ValidationGroup this[ int index ]
		{
			get { return (ValidationGroup)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the group with the key, or null.
		/// </summary>
		public ValidationGroup this[ string key ]
		{
			get { return (ValidationGroup)this.GetItem( key ); }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds a new group with the key.
		/// </summary>
		public ValidationGroup Add( string key )
		{
			ValidationGroup group = new ValidationGroup( key );

			this.InternalAdd( group );
			this.NotifyPropChange( ValidatorPropertyIds.ValidationGroupAdded );

			return group;
		}

		/// <summary>
		/// Removes the group.
		/// </summary>
		public void Remove( ValidationGroup group )
		{
			this.InternalRemove( group );
			this.NotifyPropChange( ValidatorPropertyIds.ValidationGroupRemoved );
		}

		/// <summary>
		/// Removes all groups.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange( ValidatorPropertyIds.ValidationGroupsCollectionCleared );
		}

		#endregion // Methods
	}

	#endregion // ValidationGroupsCollection
}
