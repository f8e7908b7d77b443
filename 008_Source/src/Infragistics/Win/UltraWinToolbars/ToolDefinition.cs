/*
 * Holds the identity and naming data for one tool type: a provider, a Guid, a display name, a name
 * base and a custom flag. The constructor sets every field and the properties only read them back,
 * so each instance is fixed once built.
 */
using System;


namespace Infragistics.Win.UltraWinToolbars
{
	//	Simple class that holds info about tool we know how to create internally

	internal class ToolDefinition
	{

		#region Private Variables

		private Guid	toolID				= Guid.Empty;

		private bool	isCustom			= false;

		private IToolProvider	toolProvider	= null;

		private string	customizerDisplayName = String.Empty;

		private string	instanceNameBase	= String.Empty;

		#endregion Private Variables

		#region Constructor			

		
		/// <summary>
		/// Arguments are stored as given with no null or empty checks, so the getters and ToString
		/// can return null.
		/// </summary>
		internal ToolDefinition( IToolProvider toolProvider, Guid toolID, string customizerDisplayName, string instanceNameBase, bool isCustom )
		{
			this.toolProvider	= toolProvider;

			this.toolID				= toolID;

			this.customizerDisplayName	= customizerDisplayName;

			this.instanceNameBase		= instanceNameBase;

			this.isCustom				= isCustom;
		}

		#endregion Constructor			
		
		#region Overrides

		/// <summary>
		/// Returns the display name, so any list or text that formats this object shows that name.
		/// </summary>
		public override string ToString()
		{
			return this.customizerDisplayName;
		}

		#endregion Overrides

		#region Properties

			#region InstanceNameBase

		internal string InstanceNameBase
		{
			get
			{
				return this.instanceNameBase;
			}
		}

			#endregion InstanceNameBase

			#region IsCustom 

		internal bool IsCustom
		{
			get
			{
				return this.isCustom;
			}
		}

			#endregion IsCustom  

			#region ToolID

		internal Guid ToolID
		{
			get
			{
				return this.toolID;
			}
		}

			#endregion ToolID
							
			#region ToolProvider

		/// <summary>
		/// Returns the provider object passed to the constructor.
		/// </summary>
		internal IToolProvider ToolProvider
		{
			get
			{
				return this.toolProvider;
			}
		}

			#endregion ToolProvider

		#endregion Properties
	}
}
