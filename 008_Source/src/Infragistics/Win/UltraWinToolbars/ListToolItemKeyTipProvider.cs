/*
 * Exposes one list tool item as a key tip target. Caption, key tip text and enabled state come
 * from the item, and activating it makes the item the list tool's selected item. Visibility and
 * location are asked of the list tool instance. When the tool being displayed is not that instance
 * and has an underlying tool, it is first attached to the underlying tool, and the attachment is
 * undone afterwards.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ListToolItemKeyTipProvider:IKeyTipProvider
	{
		private ListToolItem listToolItem;
		private ListTool listToolInstance;
		private Infragistics.Win.UltraWinToolbars.ToolBase toolBeingDisplayed;

		public ListToolItemKeyTipProvider(ListToolItem listToolItem, ListTool listToolInstance)
		{
			// Captured once here, so later queries compare against the tool that was displayed
			// when this provider was created.
			this.toolBeingDisplayed = listToolInstance.ToolBeingDisplayed;
			this.listToolInstance = listToolInstance;
			this.listToolItem = listToolItem;
		}

		System.Drawing.ContentAlignment Infragistics.Win.IKeyTipProvider.Alignment
		{
			get
			{
				return System.Drawing.ContentAlignment.TopLeft;
			}
		}

		bool Infragistics.Win.IKeyTipProvider.Activate()
		{
			this.listToolInstance.SetSelectedItem( this.listToolItem );
			// Selection is the whole activation, so the call always reports success.
			return true;
		}

		string Infragistics.Win.IKeyTipProvider.AutoGeneratePrefix
		{
			get 
			{
				return null;
			}
		}

		string Infragistics.Win.IKeyTipProvider.Caption
		{
			get 
			{ 
				return this.listToolItem.Text;
			}
		}

		bool Infragistics.Win.IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool Infragistics.Win.IKeyTipProvider.Equals( Infragistics.Win.IKeyTipProvider provider )
		{
			// Reference identity: two providers for the same item are still different providers.
			return provider == (Infragistics.Win.IKeyTipProvider)this;
		}

		Infragistics.Win.IKeyTipContainer Infragistics.Win.IKeyTipProvider.GetContainer()
		{
			return null;
		}

		bool Infragistics.Win.IKeyTipProvider.IsEnabled
		{
			get { return listToolItem.Enabled; }
		}

		bool Infragistics.Win.IKeyTipProvider.IsVisible
		{
			get 
			{
				// When this key tip info is used in a popup owned by the tool, we need
				// to go through the underlying tool and get the list tool instance in 
				// that underlying tool.
				// 
				if ( this.toolBeingDisplayed != this.listToolInstance )
				{
					ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;
					
					if ( null != underlyingTool )
					{
						ToolBase prevUnderlyingTool = null;
						
						try
						{
							// Whatever this returns is reattached in the finally block, so the
							// displayed tool's attachment is restored even if IsDisplayed throws;
							// a null return leaves nothing to restore.
							prevUnderlyingTool = this.toolBeingDisplayed.AttachToUnderlyingTool();
							return this.listToolInstance.IsDisplayed( this.listToolItem );
						}
						finally
						{
							if ( null != prevUnderlyingTool )
								prevUnderlyingTool.AttachToUnderlyingTool();
						}
					}
				}

				// Reached when this provider's list tool is the displayed tool, or when the
				// displayed tool has no underlying tool.
				return this.listToolInstance.IsDisplayed( this.listToolItem );
			}
		}

		string Infragistics.Win.IKeyTipProvider.KeyTipValue
		{
			get { return this.listToolItem.KeyTip; }
		}

		System.Drawing.Point Infragistics.Win.IKeyTipProvider.Location
		{
			get 
			{
				// When this key tip info is used in a popup owned by the tool, we need
				// to go through the underlying tool and get the list tool instance in 
				// that underlying tool.
				// 
				if ( this.toolBeingDisplayed != this.listToolInstance )
				{
					ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;
					
					if ( null != underlyingTool )
					{
						ToolBase prevUnderlyingTool = null;
						
						try
						{
							// Same attach-and-restore pattern as IsVisible, so the location is
							// read while the underlying tool is attached.
							prevUnderlyingTool = this.toolBeingDisplayed.AttachToUnderlyingTool();
							return this.listToolInstance.GetKeyTipLocation( this.listToolItem );
						}
						finally
						{
							if ( null != prevUnderlyingTool )
								prevUnderlyingTool.AttachToUnderlyingTool();
						}
					}
				}

				return this.listToolInstance.GetKeyTipLocation( this.listToolItem );
			}
		}

		char Infragistics.Win.IKeyTipProvider.Mnemonic
		{
			// Goes through Caption, so the mnemonic is taken from the item's Text.
			get { return Infragistics.Win.Utilities.GetFirstMnemonicChar( ((Infragistics.Win.IKeyTipProvider)this).Caption ); }
		}
	}
}
