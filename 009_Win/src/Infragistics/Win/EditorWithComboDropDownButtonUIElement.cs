using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Drop down button element used by editors with a combo style drop down.
	/// </summary>
	public class EditorWithComboDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
	{
		private Infragistics.Win.AppStyling.UIRoleCache    roleCache;
		/// <summary>
		/// ComboButton UIElement constructor
		/// </summary>
		/// <param name="parentElement"></param>
		public EditorWithComboDropDownButtonUIElement(
									EmbeddableUIElementBase parentElement)
			: base( parentElement )
		{
		}

		/// <summary>Retrieves a Role object that identifies the application-controllable properties of the current element. When the element does not have a role, null is returned.</summary>
		/// <value>
		/// <para class="body">Returns a Role object if the element has a <b>Role</b>; otherwise null.</para>
		/// </value>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				if ( this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(
						this,
						"ComboDropDownButton");

				return this.roleCache.Role;
			}
		}
	}
}
