#region Using directives

using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Represents the set of nonclient properties (the UI and appearance) for an Infragistics Editor's specific role within its containing control.
	/// </summary>
	public class UltraControlRole : ComponentRole
	{
		#region Member Variables

		private UltraControlBase control;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraControlRole"/> instance.
		/// </summary>
		/// <param name="control">The control that owns this control ui role</param>
		/// <param name="componentRoleName">The component role with which this control ui role is associated.</param>
		public UltraControlRole( UltraControlBase control, String componentRoleName )
			: base( control, componentRoleName )
		{
			if ( control == null )
				throw new ArgumentNullException( "control" );

			this.control = control;
		}

		#endregion // Constructors

		#region Base Class Overrides

		/// <summary>
		/// Returns an object to use for invoking methods related to ISynchronizeInvoke.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get { return control; }
		}

		/// <summary>
		/// Called when the <see cref="ResolvedStyleSet"/> changes.
		/// </summary>
		protected override void OnStyleChanged()
		{
			if ( control.IsDisposed == false )
			{
				ControlUIElementBase element = ( (IUltraControlElement)control ).MainUIElement;

				if ( element != null )
					element.DirtyChildElements( control.IsHandleCreated );
			}
		}

		#endregion // Base Class Overrides
	}
}
