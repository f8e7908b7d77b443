/*
 * Wraps toolbars, categories, tools, shortcuts and tool types so they can be shown as list
 * entries, with ToString giving the display text. Mnemonic ampersands are stripped from toolbar
 * and tool captions. The category and tool wrappers implement IComparable by comparing those
 * display strings case-sensitively in the current culture, so sorting follows what is shown.
 * ToolPlacementInfo records where a tool may be placed: it creates an instance through the tool
 * definition's provider and packs the instance's visibility answers into bit flags.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListWrapper Class

	/// <summary>
	/// Wrapper for a <see cref="UltraToolbar"/> that allows it to be added to a list.
	/// </summary>
	internal class ToolbarListWrapper
	{
		/// <summary>
		/// Private member for the <see cref="Toolbar"/>
		/// </summary>
		private UltraToolbar toolbar;

		/// <summary>
		/// Creates a new instance of ToolbarListWrapper
		/// </summary>
		/// <param name="toolbar">UltraToolbar to wrap</param>
		internal ToolbarListWrapper(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		#region Public Properties

		/// <summary>
		/// Returns the <see cref="UltraToolbar"/> that this instance contains.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Overridden. Returns a descriptive string of the UltraToolbar that this instance contains.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the toolbar's text contains an '&amp;' character, then it is stripped
		/// from the text returned so that it can be displayed in the list without
		/// causing a mnemonic to appear.
		/// </p>
		/// </remarks>
		/// <returns>Descriptive string</returns>
		public override string ToString()
		{
			// Next position to search for '&'. After a removal it stays at the removed index,
			// because the following character has shifted into that slot.
			int startIndex = 0;

			// Falls back to the key when the text is null or empty.
			string tempText = this.toolbar.Text;
			if (tempText == null || tempText.Length < 1)
				tempText = this.toolbar.Key;

			while (startIndex < tempText.Length)
			{
				// Strip out the mnemonic characters, but leave those that
				// are followed by a space or end the text.
				//
				int index = tempText.IndexOf("&", startIndex);

				if (index >= 0)
				{
					// Examples: "&File" becomes "File". "A & B" is unchanged because its ampersand
					// is followed by a space. A trailing '&' is kept. "&&x" loses both ampersands,
					// since once the first is removed the second is followed by a letter.
					if (index < tempText.Length - 1 && tempText.Substring(index + 1, 1) != " ")
					{
						tempText = tempText.Remove(index, 1);
						startIndex = index;
					}
					else
					{
						// A kept ampersand is skipped, and the search resumes just after it.
						startIndex = index + 1;
					}
				}
				else
				{
					// If we didn't find the initial character, then break
					//
					break;
				}
			}
			
			return tempText;
		}
		#endregion
	}
	#endregion ToolbarListWrapper Class

	#region CategoryWrapper Class

	internal class CategoryWrapper : IComparable
	{
		private CategoryType categoryType;
		private string categoryText = string.Empty;

		internal CategoryWrapper(string categoryText, CategoryType categoryType)
		{
			this.categoryText = categoryText;
			this.categoryType = categoryType;
		}
		internal string Text 
		{
			get { return this.categoryText; }
		}

		internal CategoryType Type 
		{
			get { return this.categoryType; }
		}

		public override string ToString()  
		{
			return this.categoryText;
		}

		
		/// <summary>
		/// Compares the ToString results of both objects with ignoreCase false, so letter case
		/// affects the order; obj of any type is compared through its ToString.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			// Sort alphabetically
			return string.Compare( this.ToString( ), obj.ToString( ), false, System.Globalization.CultureInfo.CurrentCulture );
		}
		
	}
	#endregion CategoryWrapper Class

	#region ToolWrapper Class

	internal class ToolWrapper : IComparable
	{
		#region Private Variables

		private ToolBase tool;
		/// <summary>
		/// When set, ToString appends the tool's key in brackets after the caption.
		/// </summary>
		private bool includeKeyInToString = false;
		/// <summary>
		/// Set only through the second constructor; the first leaves it false.
		/// </summary>
		private bool isSeparator = false;

		#endregion Private Variables

		#region Constructor

		internal ToolWrapper(ToolBase tool)
		{
			this.tool = tool;
		}
		
		#endregion Constructor

		#region Constructor #2 with the isSeparator Param

		internal ToolWrapper(ToolBase tool, bool isSeparator)
		{
			this.tool			= tool;
			this.isSeparator	= isSeparator;
		}
		
		#endregion Constructor #2 with the isSeparator Param
					
		#region IsSeparator

		internal bool IsSeparator
		{
			get{ return this.isSeparator; }
		}
		#endregion IsSeparator
		
		
		#region IncludeKeyInToString

		internal bool IncludeKeyInToString
		{
			get { return this.includeKeyInToString; }
			set { this.includeKeyInToString = value; }
		}
		#endregion IncludeKeyInToString

		#region Tool
		internal ToolBase Tool
		{
			get { return this.tool;}
		}
		#endregion Tool

		#region ToString
		public override string ToString()
		{
			// Every '&' is removed, unlike ToolbarListWrapper, which keeps one that precedes a
			// space or ends the text. Example: caption "&Open" with key "FileOpen" and the key
			// included gives "Open  [FileOpen]".
			string retVal = this.tool.CustomizerCaptionResolved.Replace("&", string.Empty);	

			if (this.includeKeyInToString)
				retVal = retVal + "  [" + this.tool.Key + "]";

			return retVal;
		}
		#endregion ToString

		
		/// <summary>
		/// Same ordering rule as CategoryWrapper: case-sensitive, current culture, on display text
		/// including any appended key.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			// Sort alphabetically
			return string.Compare( this.ToString( ), obj.ToString( ), false, System.Globalization.CultureInfo.CurrentCulture );
		}
		
	}
	#endregion ToolWrapper Class

	#region ShortcutWrapper Class

	internal class ShortcutWrapper
	{
		#region Private Variables

		private System.Windows.Forms.Shortcut shortcut;

		#endregion Private Variables

		#region Constructor

		internal ShortcutWrapper(System.Windows.Forms.Shortcut shortcut)
		{
			this.shortcut = shortcut;
		}
		#endregion Constructor

		#region Public Properties

		#region Shortcut

		internal System.Windows.Forms.Shortcut Shortcut
		{
			get { return this.shortcut; }
		}
		#endregion Shortcut
		#endregion Public Properties

		#region Public Methods

		#region ToString
		public override string ToString()
		{
			// Shortcut.None shows a localized resource literal; every other value goes through the
			// localized shortcut formatter.
			if(this.shortcut == Shortcut.None)
				return Infragistics.Shared.SR.GetString("CustomizeShortcutNoneLiteral");

			return ToolbarsManagerUtilities.GetLocalizedShortcutString( this.shortcut );
		}
		#endregion ToString
		#endregion Public Methods
	}
	#endregion ShortcutWrapper Class

	#region ToolTypeWrapper Class

	internal class ToolTypeWrapper
	{
		private string displayName;
		private System.Type type;

		internal ToolTypeWrapper(string displayName, System.Type toolType)
		{
			this.displayName = displayName;
			this.type = toolType;
		}
		internal System.Type ToolType 
		{ 
			get{ return this.type;}
		}
		public override string ToString()
		{
			return this.displayName;
		}

	}
	#endregion ToolTypeWrapper Class

	#region ToolPlacementInfo Class

	internal class ToolPlacementInfo
	{
		#region Fields

		/// <summary>
		/// Bits of visibleState, one per placement answer. A tool visible only on menus and
		/// toolbars stores 1 | 2 = 3.
		/// </summary>
		private const int IsVisibleOnMenusFlag				= 1 << 0;
		private const int IsVisibleOnToolbarsFlag			= 1 << 1;
		private const int IsVisibleOnVerticalToolbarsFlag	= 1 << 2;
		private const int IsVisibleOnRibbonGroupFlag		= 1 << 3;
		// .NET 2007 Support
		private const int RequiresOffice2007SupportFlag		= 1 << 4;
		private const int IsVisibleOnQatFlag				= 1 << 5;

		/// <summary>
		/// Starts at zero and is written only in the constructor, so the flags are fixed for the
		/// life of the instance.
		/// </summary>
		private int					visibleState;
		private System.Guid			toolId;
		private  System.Type		toolType;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Private, so instances come only from CreatePlacementInfo. Each true argument ORs its bit
		/// into visibleState.
		/// </summary>
		private ToolPlacementInfo( System.Guid toolId, bool isVisibleOnMenus, bool isVisibleOnToolbars, bool isVisibleOnVerticalToolbars, bool isVisibleOnRibbonGroup, bool isVisibleOnQat, System.Type toolType, bool requiresOffice2007Support )		
		{
			this.toolId  = toolId;
			this.toolType = toolType;

			if ( isVisibleOnMenus )
				this.visibleState |= IsVisibleOnMenusFlag;

			if ( isVisibleOnToolbars )
				this.visibleState |= IsVisibleOnToolbarsFlag;

			if ( isVisibleOnVerticalToolbars )
				this.visibleState |= IsVisibleOnVerticalToolbarsFlag;
			if ( isVisibleOnRibbonGroup )
				this.visibleState |= IsVisibleOnRibbonGroupFlag;

			// .NET 2007 Support
			if ( requiresOffice2007Support )
				this.visibleState |= RequiresOffice2007SupportFlag;
            
            if ( isVisibleOnQat )
                this.visibleState |= IsVisibleOnQatFlag;
		}

		#endregion Constructor

		#region Properites
	
		#region ToolId

		internal System.Guid ToolId 
		{
			get { return this.toolId; }
		}
		#endregion ToolId

		#region ToolType

		internal System.Type ToolType 
		{
			get { return this.toolType; }
		}
		#endregion ToolType

		#region IsVisibleOnMenus
 
		internal bool IsVisibleOnMenus
		{
			// True when the menus bit is set; each of the other getters tests its own bit the same
			// way.
			get { return 0 != ( this.visibleState & IsVisibleOnMenusFlag ); }
		}

		#endregion IsVisibleOnMenus

		#region IsVisibleOnToolbars
	
		internal bool IsVisibleOnToolbars
		{
			get { return 0 != ( this.visibleState & IsVisibleOnToolbarsFlag ); }
		}
		#endregion IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars

		internal bool IsVisibleOnVerticalToolbars
		{
			get { return 0 != ( this.visibleState & IsVisibleOnVerticalToolbarsFlag ); }
		}
		#endregion IsVisibleOnVerticalToolbars

		#region IsVisibleOnRibbonGroup

		internal bool IsVisibleOnRibbonGroup
		{
			get { return 0 != ( this.visibleState & IsVisibleOnRibbonGroupFlag ); }
		}
		#endregion //IsVisibleOnRibbonGroup

		#region RequiresOffice2007Support

		internal bool RequiresOffice2007Support
		{
			get { return 0 != ( this.visibleState & RequiresOffice2007SupportFlag ); }
		}

		#endregion // RequiresOffice2007Support

		#region IsVisibleOnQat

		internal bool IsVisibleOnQat
		{
			get { return 0 != ( this.visibleState & IsVisibleOnQatFlag ); }
		}

		#endregion //IsVisibleOnQat

		#endregion Properites

		#region CreatePlacementInfo

		internal static ToolPlacementInfo CreatePlacementInfo( ToolDefinition toolDefinition)
		{
			// A null definition throws before the provider is asked for a tool.
			if( null == toolDefinition)
				throw new ArgumentNullException();

			// A tool instance is created only so its placement properties can be read.
			ToolBase tool = toolDefinition.ToolProvider.CreateToolInstance( toolDefinition.ToolID, toolDefinition.InstanceNameBase );

			// When the provider returns no tool, every flag is false and ToolType is null. The Qat
			// flag comes from CanAddToQuickAccessToolbar.
			return new ToolPlacementInfo( toolDefinition.ToolID, 
				tool != null && tool.IsVisibleOnMenus,
				tool != null && tool.IsVisibleOnToolbars,
				tool != null && tool.IsVisibleOnVerticalToolbars,
				tool != null && tool.IsVisibleOnRibbonGroup,
				tool != null && tool.CanAddToQuickAccessToolbar,
				tool == null ? null : tool.GetType( ),
				// .NET 2007 Support
				tool != null && tool.RequiresOffice2007Support	);
		}

		#endregion CreatePlacementInfo

	}
	#endregion ToolPlacementInfo Class
}
