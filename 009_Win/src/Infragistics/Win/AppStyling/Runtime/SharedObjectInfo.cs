// Written for the build: the runtime counterpart of a SharedObjectDefinition, filled in by
// StyleUtilities.CreateRegisteredStyleInfo, and its collection.
using System;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling.Runtime
{
	#region SharedObjectInfo class

	/// <summary>
	/// Runtime version of the <see cref="SharedObjectDefinition"/>.
	/// </summary>
	public class SharedObjectInfo
	{
		#region Private members

		private SharedObjectDefinition definition;
		private ComponentRoleInfoCollection relatedComponents;
		private RoleNodeCollection relatedRoles;

		#endregion //Private members

		#region Constructor

		internal SharedObjectInfo( SharedObjectDefinition definition )
		{
			if ( definition == null )
				throw new ArgumentNullException();

			this.definition = definition;
			this.relatedComponents = new ComponentRoleInfoCollection();
			this.relatedRoles = new RoleNodeCollection();
		}

		#endregion //Constructor

		#region Properties

		internal SharedObjectDefinition Info
		{
			get { return this.definition; }
		}

		/// <summary>
		/// Returns the name of the shared object.
		/// </summary>
		public string Name
		{
			get { return this.definition.Name; }
		}

		/// <summary>
		/// Returns the components that use the shared object.
		/// </summary>
		public ComponentRoleInfoCollection RelatedComponents
		{
			get { return this.relatedComponents; }
		}

		/// <summary>
		/// Returns the roles the shared object's settings apply to.
		/// </summary>
		public RoleNodeCollection RelatedRoles
		{
			get { return this.relatedRoles; }
		}

		#endregion //Properties
	}

	#endregion //SharedObjectInfo class

	#region SharedObjectInfoCollection class

	/// <summary>
	/// A typed collection of <see cref="SharedObjectInfo"/> instances.
	/// </summary>
	public class SharedObjectInfoCollection : DisposableObjectCollectionBase
	{
		internal SharedObjectInfoCollection() : base()
		{
		}

		/// <summary>
		/// See <see cref="DisposableObjectCollectionBase.InitialCapacity"/>.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>
		/// Overriden; the items are added through internal methods only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the <see cref="SharedObjectInfo"/> at the specified index.
		/// </summary>
		public SharedObjectInfo this[int index]
		{
			get { return this.GetItem(index) as SharedObjectInfo; }
		}

		internal int Add( SharedObjectInfo info )
		{
			return this.List.Add( info );
		}

		internal void Sort()
		{
			this.List.Sort( new SharedObjectInfoCollection.ItemComparer() );
		}

		#region ItemComparer

		private class ItemComparer : IComparer
		{
			int IComparer.Compare(object x, object y)
			{
				return string.Compare(((SharedObjectInfo)x).Name, ((SharedObjectInfo)y).Name);
			}
		}

		#endregion
	}

	#endregion //SharedObjectInfoCollection class
}
