using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar.Design
{
	/// <summary>
	/// PanelControlConverter.
	/// </summary>
	public class PanelControlConverter : ReferenceConverter
	{
		/// <summary>
		/// PanelControlConverter constructor.
		/// </summary>
		/// <param name="type"></param>
		public PanelControlConverter ( Type type ) : base ( type )
		{
		}
    
		/// <summary>
		/// this overloaded method checks if the value entered is appropriate.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override bool IsValueAllowed ( System.ComponentModel.ITypeDescriptorContext context, object value )
		{
			// a null value is always allowed
			//
			if (value == null) 
				return true;

			// first make sure we are dealing with a control or derived class, since we are using a 
			// reference converter we need to make sure of that...
			//
			Control control = value as Control;
			if (control == null)
				return false;

			// if no context is available (we don't know what property we are dealing with) then 
			// we should disallow the value from being entered.
			//
			if (context == null)
				return false;

			// now we get the instance object which the context is providing.  normally for us this would
			// be the UltraStatusPanel.
			//
			UltraStatusPanel panel = context.Instance as UltraStatusPanel;

			if ( panel == null || panel.UltraStatusBar == null )
				return false;

			// Now we need to check some based on the particular panel style. this is because there are
			// some circumstances where the designer can prompt the developer for the wrong control type
			// given the style of panel is currently selected
			//
			switch ( panel.Style )
			{
				// if the panel style is character position then only a richtextbox will be suitable
				//
				case PanelStyle.CharacterPosition:

					return ( control is RichTextBox );

				// if the panel style is a control container then we need to deal a bit differently
				//
				case PanelStyle.ControlContainer:

					// first thing is make sure its not a form - doh
					//
					if ( control is System.Windows.Forms.Form )
						return false;
					
					// next check to make sure its not the status bar being choosen.
					//
					if ( control == panel.UltraStatusBar )
						return false;

					// ok now lets go through the parents and make sure of the same 
					Control parent = panel.UltraStatusBar.Parent;

					while ( parent != null )
					{
						// if we found the control through the status bar parent tree then 
						// return false.
						//
						if ( control == parent )
							return false;

						// assign the parent of the statusbar parent to the next object to check
						//
						parent = parent.Parent;
					}
					break;
				
				// for all other styles which are for inserting other Controls we should allow it.
				//
				default:
					break;
			}
		
			return true;
		}
	}
}
