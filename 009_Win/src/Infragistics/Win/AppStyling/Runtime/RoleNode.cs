using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Represents a single role in role hierarchy structure.
	/// </summary>
	public class RoleNode
	{
		#region Member Variables

		private string name;
		private string description;
		private RoleNode parent;
		private RoleNodeCollection nodes;
		private RoleState states;
		private SupportedRoleProperties supportedProperties;

		#endregion // Member Variables

		#region Constructor

		internal RoleNode( string name, string description, RoleNode parent, RoleState states, SupportedRoleProperties supportedProperties  )
		{
			this.name					= name;
			this.description			= description;
			this.parent					= parent;
			this.states					= states;
			this.supportedProperties	= supportedProperties;
		}

		#endregion // Constructor

		#region Public Methods / Properties

		/// <summary>
		/// Gets the role description.
		/// </summary>
		public string Description
		{
			get { return this.description; }
		}
		
		/// <summary>
		/// Gets the role's name
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// A collection of child roles that a associated with the parent control.
		/// </summary>
		public RoleNodeCollection Nodes
		{
			get 
			{ 
				if ( this.nodes == null )
					this.nodes = new RoleNodeCollection();

				return this.nodes; 
			}
		}

		/// <summary>
		/// Gets the parent role.
		/// </summary>
		public RoleNode Parent
		{
			get { return this.parent; }
		}

		/// <summary>
		/// Gets the role states.
		/// </summary>
		public RoleState States
		{
			get { return this.states; }
		}

		/// <summary>
		/// Returns the states that are common to this role and it's children.
		/// </summary>
		public RoleState GetCommonStates()
		{
			RoleState states = this.states;

			if ( this.nodes != null )
			{
				foreach ( RoleNode child in this.nodes )
				{
					states &= child.GetCommonStates();
				}
			}

			return states;
		}

		/// <summary>
		/// Returns all the states that are supported by this role and its children.
		/// </summary>
		public RoleState GetAllStates()
		{
			RoleState states = this.states;

			if ( this.nodes != null )
			{
				foreach ( RoleNode child in this.nodes )
				{
					states |= child.GetAllStates();
				}
			}

			return states;
		}

		/// <summary>
		/// Returns whether the specified properties are supported by this role.
		/// </summary>
		public bool IsPropertySupported(SupportedRoleProperties property)
		{
			return ((this.supportedProperties & property) == property);
		}
		#endregion // Public Methods / Properties
	}
}
