using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	#region ComponentRoleInfo class

	/// <summary>
	/// Runtime version of the <see cref="ComponentRoleDefinition"/>.
	/// </summary>
	public class ComponentRoleInfo
	{
		#region Private members

		//Represents definition of the role.
		private ComponentRoleDefinition componentDef;

		//Holds a collection of other roles that are related to this one.
		private RoleNodeCollection relatedNodes;

		//Holds a collection of style settings that are shared with other roles.
		private SharedObjectInfoCollection sharedObjects;
		#endregion //Private members

		#region Constructor

		internal ComponentRoleInfo( ComponentRoleDefinition componentDefinition  )
		{
			if ( componentDefinition == null )
				throw new ArgumentNullException();

			this.componentDef = componentDefinition;
			this.relatedNodes = new RoleNodeCollection();
			this.sharedObjects = new SharedObjectInfoCollection();
		}
		#endregion //Constructor
		
		#region Public Properties

		/// <summary>
		/// Returns a name of this role.
		/// </summary>
		public string Name
		{
			get
			{
				return this.componentDef.Name;
			}
		}

		/// <summary>
		/// Returns type of this role.
		/// </summary>
		public Type Type
		{
			get
			{
				return this.componentDef.ComponentType;
			}
		}

		/// <summary>
		/// Returns a list of roles that are related to this one.
		/// </summary>
		public RoleNodeCollection RelatedRoles
		{
			get
			{
				return this.relatedNodes;
			}
		}

		/// <summary>
		/// Returns a list of style settings that are shared with the other roles.
		/// </summary>
		public SharedObjectInfoCollection SharedObjects
		{
			get
			{
				return this.sharedObjects;
			}
		}

		/// <summary>
		/// Returns true if specified <see cref="SupportedComponentProperties"/> are supported;
		/// otherwise, returns false.
		/// </summary>
		/// <param name="property">Property to check if exists.</param>
		public bool IsPropertySupported(SupportedComponentProperties property)
		{
			return ((int)property) == ((int)property & (int)this.componentDef.SupportedProperties);
		}
		#endregion //Public Properties
	}

	#endregion //ComponentRoleInfo class

	#region ComponentRoleInfoCollection class

	/// <summary>
	/// A typed collection of <see cref="ComponentRoleInfo"/> instances.
	/// </summary>
	public class ComponentRoleInfoCollection : DisposableObjectCollectionBase
	{
		internal ComponentRoleInfoCollection() : base()
		{
		}

		/// <summary>
		/// See <see cref="DisposableObjectCollectionBase.InitialCapacity"/>.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 10;
			}
		}

		/// <summary>
		/// Overriden; Returns IsReadOnly.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a <see cref="ComponentRoleInfo"/> instance for the specified index.
		/// </summary>
		public ComponentRoleInfo this[int index]
		{
			get
			{
				return this.GetItem(index) as ComponentRoleInfo;
			}
		}


		/// <summary>
		/// Returns a <see cref="ComponentRoleInfo"/> instance for the specified name.
		/// </summary>
		public ComponentRoleInfo this[string name]
		{
			get
			{
				for (int i = 0, count = this.Count; i < count; i++ )
				{
					if ( StyleUtilities.AreEqual( this[i].Name, name ) )
						return this[i];
				}

				// did not find it - return null
				return null;
			}
		}

		
		/// <summary>
		/// Adds a new <see cref="ComponentRoleInfo"/> to this collection.
		/// </summary>
		internal int Add( ComponentRoleInfo role )
		{
			return this.List.Add( role );
		}

		internal void Sort()
		{
			this.List.Sort(new ComponentRoleInfoCollection.ItemComparer() );
		}

		#region ItemComparer

		private class ItemComparer : IComparer
		{
			#region IComparer Members

			int IComparer.Compare(object x, object y)
			{
				ComponentRoleInfo roleX = x as ComponentRoleInfo;
				ComponentRoleInfo roleY = y as ComponentRoleInfo;

				return string.Compare(roleX.Name, roleY.Name);
			}

			#endregion
		}

		#endregion
		
	}

	#endregion //ComponentRoleInfoCollection class
}
