/*
 * Supplies key tip data for a ribbon group's dialog box launcher by adapting a ButtonTool and its
 * RibbonGroup to IKeyTipProvider. Caption, enabled state and key tip text come from the tool.
 * Visibility and screen position come from the group's launcher UI element, which is looked up
 * again on each access. Activation moves ribbon focus to the launcher item before handing off to
 * the tool.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region DialogBoxLauncherKeyTipProvider Class

	
    internal class DialogBoxLauncherKeyTipProvider : IKeyTipProvider
	{
        
		#region Private Members






		private ButtonTool dialogBoxLauncherTool;
        private RibbonGroup group;


		#endregion //Private Members

		
		#region Constructor






		public DialogBoxLauncherKeyTipProvider(ButtonTool dialogBoxLauncherTool, RibbonGroup group)
		{
			this.dialogBoxLauncherTool = dialogBoxLauncherTool;
            this.group = group;
		}


		#endregion //Constructor

		#region IKeyTipProvider Members

		#region Activate







		bool IKeyTipProvider.Activate()
		{
            // Focus moves to the launcher item before the tool's own activation runs, so the
            // ribbon has already recorded the launcher as its focused nested item.
            this.group.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.group), false);

			return this.dialogBoxLauncherTool.OnKeyTipActivate();
		}


		#endregion //Activate
		
		#region Alignment








		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.MiddleCenter; }
		}


		#endregion //Alignment

		#region AutoGeneratePrefix







		

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}


		#endregion //AutoGeneratePrefix

		#region Caption








		string IKeyTipProvider.Caption
		{
			get { return this.dialogBoxLauncherTool.CaptionResolved; }
		}


		#endregion //Caption

		#region DeactivateParentContainersOnActivate







        bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}


		#endregion //DeactivateParentContainersOnActivate
		
		#region Equals







		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			// Reference equality, so two providers wrapping the same tool and group still compare
			// unequal.
			return object.ReferenceEquals(this, provider);
		}


		#endregion //Equals

		#region GetContainer






		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			// Returning null gives the launcher no container of nested key tips.
			return null;
		}


		#endregion //GetContainer
		
		#region IsEnabled







		bool IKeyTipProvider.IsEnabled
		{
			get { return this.dialogBoxLauncherTool.EnabledResolved; }
		}


		#endregion //IsEnabled

		#region IsVisible







		bool IKeyTipProvider.IsVisible
		{
			// False whenever the group has no RibbonGroupUIElement or its caption area holds no
			// launcher element.
			get { return this.DialogLauncherUIElement != null; }
		}


		#endregion //IsVisible

		#region KeyTipValue







		string IKeyTipProvider.KeyTipValue
		{
			get { return this.dialogBoxLauncherTool.KeyTipResolvedInternal; }
		}


		#endregion //KeyTipValue

		#region Location







		Point IKeyTipProvider.Location
		{
			get 
			{
				UIElement element = this.DialogLauncherUIElement;

				if (element == null)
					return Point.Empty;

				Rectangle rect = element.Control.RectangleToScreen(element.Rect);                

				// X is the horizontal midpoint of the launcher on screen, so Left 100 and Right
				// 116 give 108. Y comes from the group's key tip center line.
				return new Point((rect.Left + rect.Right) / 2, this.group.GetKeyTipCenterLine(3));
			}
		}


		#endregion //Location

		#region Mnemonic







		char IKeyTipProvider.Mnemonic
		{
			get { return Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this).Caption); }
		}


		#endregion //Mnemonic

		#endregion

		#region Private Properties

		#region DialogLauncherUIElement






		private RibbonGroupDialogBoxLauncherUIElement DialogLauncherUIElement
		{
			get
			{
				RibbonGroupUIElement groupElement = this.group.UIElement as RibbonGroupUIElement;

				if (groupElement == null)
					return null;

				// Child elements are verified first so that the caption area's launcher element is
				// built before it is read.
				groupElement.VerifyChildElements();

                return groupElement.CaptionAreaElement.DialogBoxLauncherElement as RibbonGroupDialogBoxLauncherUIElement;
			}
		}


		#endregion //DialogLauncherUIElement

		#endregion //Private Properties
	}


	#endregion //DialogBoxLauncherKeyTipProvider Class	
}
