/*
 * Supplies key tip data and activation for the drop-down segment of a segmented popup tool,
 * reading everything from the popup tool passed to the constructor. The tool being displayed is
 * captured once, at construction. Activate, Alignment and Location check whether that displayed
 * tool differs from the popup tool and has an underlying tool. If so, they call
 * AttachToUnderlyingTool before querying the popup tool, then call it again on the returned tool.
 * That second call sits in a finally block, so it runs even if the query throws.
 */
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region SegmentedButtonKeyTipProvider

	/// <summary>
	/// A morphing key tip provider used for the drop down segment of a popup tool (e.g. MenuTool, 
	/// ButtonTool, PopupGalleryTool, etc)..
	/// </summary>
	internal class SegmentedButtonKeyTipProvider : IKeyTipProvider
	{
		private PopupToolBase popupTool;
		private ToolBase toolBeingDisplayed;

		public SegmentedButtonKeyTipProvider(PopupToolBase popupTool)
		{
			this.popupTool = popupTool;

			// The displayed tool is read only once, here, so later changes to the popup tool's
			// ToolBeingDisplayed are not seen by this provider.
			this.toolBeingDisplayed = this.popupTool.ToolBeingDisplayed;
		}

		bool IKeyTipProvider.Activate()
		{
			// We should only use the tool's information.
			//
			if (this.toolBeingDisplayed != this.popupTool)
			{
				ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;

				if (null != underlyingTool)
				{
					ToolBase attachedTool = null;
					try
					{
						// A null return skips the second attach call in the finally block, but the
						// query still runs.
						attachedTool = this.toolBeingDisplayed.AttachToUnderlyingTool();
						return this.popupTool.DropDownOnKeyTipActivation(this);
					}
					finally
					{
						if (null != attachedTool)
							attachedTool.AttachToUnderlyingTool();
					}
				}
			}

			// Reached when the displayed tool is the popup tool itself or has no underlying tool,
			// so the query runs without any attach calls.
			return this.popupTool.DropDownOnKeyTipActivation(this);
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			// Equality is by reference, so two providers built for the same popup tool are not
			// equal.
			return this == provider;
		}

		System.Drawing.ContentAlignment IKeyTipProvider.Alignment
		{
			get 
			{
				// We should only use the tool's information.
				//
				if (this.toolBeingDisplayed != this.popupTool)
				{
					ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;

					if (null != underlyingTool)
					{
						ToolBase attachedTool = null;
						try
						{
							attachedTool = this.toolBeingDisplayed.AttachToUnderlyingTool();
							System.Drawing.Point point;
							System.Drawing.ContentAlignment alignment;
							// Only the alignment out value is kept here; Location makes the same
							// call and keeps only the point.
							this.popupTool.GetKeyTipForSegmentedButtonLocationInfo(out point, out alignment);
							return alignment;
						}
						finally
						{
							if (null != attachedTool)
								attachedTool.AttachToUnderlyingTool();
						}
					}
				}

				System.Drawing.Point p;
				System.Drawing.ContentAlignment a;
				this.popupTool.GetKeyTipForSegmentedButtonLocationInfo(out p, out a);
				return a;
			}
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get { return this.popupTool.CaptionResolved; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return this.popupTool;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return this.popupTool.EnabledResolved; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get 
			{ 
				// Hidden when the displayed tool has no UI element or the popup tool does not
				// display a segmented drop-down arrow.
				return this.toolBeingDisplayed.UIElement != null && this.popupTool.DisplayDropDownArrowSegmented;
			}
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.popupTool.KeyTipForSegmentedButton; }
		}

		System.Drawing.Point IKeyTipProvider.Location
		{
			get
			{
				// We should only use the tool's information.
				//
				if (this.toolBeingDisplayed != this.popupTool)
				{
					ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;

					if (null != underlyingTool)
					{
						ToolBase attachedTool = null;
						try
						{
							attachedTool = this.toolBeingDisplayed.AttachToUnderlyingTool();
							System.Drawing.Point point;
							System.Drawing.ContentAlignment alignment;
							this.popupTool.GetKeyTipForSegmentedButtonLocationInfo(out point, out alignment);
							return point;
						}
						finally
						{
							if (null != attachedTool)
								attachedTool.AttachToUnderlyingTool();
						}
					}
				}

				System.Drawing.Point p;
				System.Drawing.ContentAlignment a;
				this.popupTool.GetKeyTipForSegmentedButtonLocationInfo(out p, out a);
				return p;
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			// Uses the first mnemonic character of the popup tool's own IKeyTipProvider caption,
			// not CaptionResolved as Caption does.
			get { return Infragistics.Win.Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this.popupTool).Caption); }
		}
	}

	#endregion //SegmentedButtonKeyTipProvider
}
