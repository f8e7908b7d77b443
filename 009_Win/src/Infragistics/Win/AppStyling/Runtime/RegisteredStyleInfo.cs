namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Contains information on registered roles and components.
	/// </summary>
	internal class RegisteredStyleInfo
	{
		#region Member Variables

		private RoleNodeCollection rootRoles;
		private ComponentRoleInfoCollection components;
		private SharedObjectInfoCollection sharedObjects;

		#endregion // Member Variables

		#region Constructor

		internal RegisteredStyleInfo()
		{
			this.rootRoles = new RoleNodeCollection();
			this.components = new ComponentRoleInfoCollection();
			this.sharedObjects = new SharedObjectInfoCollection();
		} 

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the collection of root roles is the hierarchy.
		/// </summary>
		public RoleNodeCollection RootRoles
		{
			get { return this.rootRoles; }
		} 

		/// <summary>
		/// Gets information on the registered components.
		/// </summary>
		public ComponentRoleInfoCollection ComponentRoles
		{
			get { return this.components; }
		}

		/// <summary>
		/// Gets information about the registered shared objects.
		/// </summary>
		public SharedObjectInfoCollection SharedObjects
		{
			get { return this.sharedObjects; }
		} 

		#endregion // Properties
	}
}
