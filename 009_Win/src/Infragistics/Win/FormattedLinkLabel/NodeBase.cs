#region using statements
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
#endregion // using statements

namespace Infragistics.Win.FormattedLinkLabel
{
	internal abstract class NodeBase
	{
		#region Instance Data

		#region Old Approach

		internal const string ATTRIBUTE_TITLE = "title";
		internal const string ATTRIBUTE_STYLE = "style";

		internal virtual bool HasMeasurementCache { get { return false; } }

		[Flags()]
		internal enum TextMeasureCacheCategory
		{
			Widths = 0x0001,
			Words = 0x0002,
			Spaces = 0x0004,
			WidthsWordsAndSpaces = 0x0007,
			LineItems = 0x0008,
			All = 0xffff,
		}
		#endregion //Old Approach

		private NodeBase parent;
		private NodeBase firstChildNode;
		private NodeBase nextSiblingNode;
		private string title;
		private StyleInfo style;
		private LineItemCache cachedLineItems;
		private NodeBase prevSiblingNode;
		private bool isPositioningFromCache;

		#endregion //Instance Data

		#region Constructors

		/// <summary>
		/// Creates a new instance of the NodeBase class.
		/// </summary>
		public NodeBase()
		{
		}

		#endregion //Constructors

		#region Public Methods

		#region Navigation

		internal void InitParent(NodeBase parent)
		{
			this.parent = parent;
			this.ResetMeasurementCache(TextMeasureCacheCategory.All);
		}

		#region GetAncestor, IsAncestorOf, IsDescendantOf

		/// <summary>
		/// Returns true if this instance is an ancestor of the specified node.
		/// </summary>
		/// <param name="node">The <see cref="NodeBase"/> to check whether
		/// this instance is an ancestor of.</param>
		/// <returns>True if this instance is an ancestor of the specified node;
		/// otherwise false.</returns>
		public bool IsAncestorOf(NodeBase node)
		{
			for (; node != null && node != this; node = node.Parent)
				;
			return null != node;
		}

		/// <summary>
		/// Returns whether this instance is a descendant of <paramref name="node"/>.
		/// </summary>
		/// <param name="node">The node to check for ancestry.</param>
		/// <returns>True if this instance is a descendant of <paramref name="node"/>,
		/// false otherwise.</returns>
		public bool IsDescendantOf(NodeBase node)
		{
			return node.IsAncestorOf(this);
		}

		/// <summary>
		/// Returns the ancestor object, given its type, or null if there isn't an ancestor
		/// with the specified type.
		/// </summary>
		/// <param name="nodeType">The type of ancestor item to return.</param>
		/// <returns>The ancestor object, or null if there isn't an ancestor
		/// with the specified type.</returns>
		public NodeBase GetAncestor( Type nodeType )
		{
			if ( Infragistics.Win.UIElement.IsContextOfType( this , nodeType ) )
				return this;

			if ( null == this.Parent )
				return null;

			return this.Parent.GetAncestor( nodeType );
		}

		#endregion // GetAncestor, IsAncestorOf, IsDescendantOf

		#region GetSibling

		/// <summary>
		/// Returns the sibling in the specified direction or null if there isn't one in that direction.
		/// </summary>
		/// <param name="next">A flag inidicating the direction to the sibling.
		/// True means <em>next</em> (following in the sibling chain), and
		/// false means <em>previous</em> (preceding in the sibling chain).</param>
		/// <returns>The specified sibling, or null if there isn't one in that direction.</returns>
		public NodeBase GetSibling( bool next )
		{
			return next ? this.NextSiblingNode : this.PrevSiblingNode;
		}

		#endregion // GetSibling

		#region GetMaximum, GetMinimum

		/// <summary>
		/// Returns the last node of the sub-tree, reached by following the last child nodes.
		/// </summary>
		/// <returns>The last node of the sub-tree, which has no children.</returns>
		public NodeBase GetMaximum()
		{
			return ( false == this.HasChildNodes ) ? this : this.LastChildNode.GetMaximum();
		}

		/// <summary>
		/// Returns the node at the iterative end of the sub-tree, which has no children.
		/// </summary>
		/// <returns>The node at the iterative end of the sub-tree, which has no children.</returns>
		public NodeBase GetMinimum()
		{
			return ( false == this.HasChildNodes ) ? this : this.FirstChildNode.GetMinimum();
		}

		#endregion

		#region GetCommonAncestor

		/// <summary>
		/// Returns the number of nodes in the parent chain starting with the specified node.
		/// </summary>
		private static int GetDepth( NodeBase n )
		{
			int count = 0;
			for ( ; null != n; ++count, n = n.Parent ) 
				;
			return count;
		}

		/// <summary>
		/// Returns the common ancestor of two nodes.
		/// </summary>
		/// <param name="xx">The node whose parent is being sought.</param>
		/// <param name="yy">The node whose parent is being sought.</param>
		/// <returns>The nearest ancestor shared by both nodes. Null if the two nodes don't belong
		/// to the same tree.</returns>
		public static NodeBase GetCommonAncestor( NodeBase xx, NodeBase yy )
		{
			if ( null == xx || null == yy ) 
				return null;

			int xDepth = GetDepth( xx );
			int yDepth = GetDepth( yy );

			if ( yDepth < xDepth )
			{
				NodeBase temp = xx;
				xx = yy;
				yy = temp;

				int tempCount = xDepth;
				xDepth = yDepth;
				yDepth = tempCount;
			}

			while ( yDepth > xDepth && yy != null )
			{
				--yDepth;
				yy = yy.Parent;
			}

			while ( xx != yy && xx != null && yy != null )
			{
				xx = xx.Parent;
				yy = yy.Parent;
			}

			return xx == yy ? xx : null;
		}

		internal static NodeBase GetCommonAncestor( IEnumerable<NodeBase> nodes )
		{
			NodeBase commonAncestorSoFar = null;
			foreach ( NodeBase node in nodes )
			{
				commonAncestorSoFar = commonAncestorSoFar == null ? node : NodeBase.GetCommonAncestor( commonAncestorSoFar, node );
			}

			return commonAncestorSoFar;
		}

		#endregion // GetCommonAncestor

		#region GetAncestorBlockNode

		internal NodeBlock GetAncestorBlockNode( NodeBase ceilingExclusive )
		{
			for ( NodeBase n = this ; null != n ; n = n.parent )
			{
				if ( n == ceilingExclusive )
					break;

				if ( n is NodeBlock )
					return n as NodeBlock;
			}
			return null;
		}

		#endregion // GetAncestorBlockNode

		#endregion //Navigation

		#region Add/Insert Nodes

		/// <summary>
		/// Adds a sibling node to the end of the list of children.
		/// </summary>
		/// <param name="node">The child node to add.</param>
		public void AddChildNode( NodeBase node )
		{
			this.InsertChildNode( this.LastChildNode , node );
		}

		internal void InsertChildNode( NodeBase insertAfter , NodeBase insertNode )
		{
			if ( null != insertAfter )
				insertAfter.InsertSiblingNode( insertNode );
			else
			{
				insertNode.SetNextSiblingNode( this.firstChildNode );
				this.SetFirstChildNode( insertNode );
			}

			insertNode.InitParent( this );
		}

		internal void InsertSiblingNode( NodeBase sibling )
		{
			sibling.SetNextSiblingNode( this.nextSiblingNode );
			this.SetNextSiblingNode( sibling );

			Debug.Assert( null == this.parent || sibling.parent == this.parent );
			sibling.InitParent( this.parent );
		}

		internal static void MoveChildren( NodeBase dest , NodeBase src )
		{
			if ( src.HasChildNodes )
			{
				// AS 5/14/07 BR22810
				// We should not change the measurement cache on the children
				// as we do not expect the children to be changed as a result.
				NodeBase childrenToMove = src.firstChildNode;
				src.SetFirstChildNode( null );
				NodeBase lc = dest.LastChildNode;
				if ( null != lc )
					lc.InsertSiblingNodes( childrenToMove );
				else
				{
					dest.SetFirstChildNode( childrenToMove );
					dest.ResetParentsOnChildNodes();
				}
			}
		}

		/// <summary>
		/// Inserts the listed nodes immediately after 'this'.
		/// </summary>
		/// <param name="siblingNodeList">Nodes to insert.</param>
		internal NodeBase InsertSiblingNodes( NodeBase siblingNodeList )
		{
			NodeBase lastNode = this;
			while ( null != siblingNodeList )
			{
				NodeBase temp = siblingNodeList.NextSiblingNode;
				lastNode.InsertSiblingNode( siblingNodeList );
				lastNode = siblingNodeList;
				siblingNodeList = temp;
			}

			return lastNode;
		}

		#endregion //Add/Insert Nodes

		#region Read Text

		/// <summary>
		/// Returns the text represented by this node and its children.
		/// </summary>
		public string GetText( bool raw )
		{
			StringBuilder sb = new StringBuilder();
			this.GetTextHelper( sb, raw );
			return sb.ToString();
		}

		/// <summary>
		/// The postfix string of this node.
		/// </summary>
		/// <remarks>The postfix needs to be consistent with its prefix. This means that
		/// the same delimeters should be used. So, for example, closing tags for XML needs to be escaped and 
		/// have the same delimeters as the opening tag.
		/// 
		/// Examples of well-formed pre/post fix strings. (These examples use periods to distinguish delimiter characters.)
		/// Example...Prefix\Postfix
		/// XML Simple...<.b.>\<./.b.>
		/// XML Escaped...<!.[.C.D.A.T.A.[.><!.[.C.D.A.T.A.[.\.]>.]>
		/// Bracket. ..[.b.]\[./.b.]</remarks>		
		protected virtual string FormattingPostfix { get { return null; } }

		/// <summary>
		/// The prefix string of this node.
		/// </summary>
		/// <remarks>Same remarks apply for this property as directly above this member.</remarks>		
		protected virtual string FormattingPrefix { get { return null; } }

		/// <summary>
		/// Gets the string representation of this node and its child nodes.
		/// </summary>
		/// <param name="sb">The the string builder to write to.</param>
		/// <param name="raw">If true, include characters for tags and formatting, otherwise, get the
		/// text without any of the formatting.</param>
		private void GetTextHelper( StringBuilder sb , bool raw )
		{
			string element = null;

			if ( false == raw )
			{
				element = this.XmlElementName;

				if ( null != element && element.Length > 0 )
				{
					sb.Append( '<' ).Append( element );
					this.GetAttributes( sb );
					sb.Append( '>' );
				}
			}

			int countBefore = sb.Length;
			this.GetInnerTextHelper( sb, raw );

			if ( false == raw && null != element && element.Length > 0 )
			{
				if ( countBefore == sb.Length)
				{
					sb.Insert( sb.Length - 1 , '/');
				}
				else
				{
					sb.Append( '<' ).Append( '/' ).Append( element ).Append( '>' );
				}
			}
		}

		/// <summary>
		/// Retrieves the attribute text of this node.
		/// </summary>
		/// <param name="appendStringBuilder">String builder onto which to append the attribute text.</param>
		public virtual void GetAttributes(StringBuilder appendStringBuilder)
		{
			if ( null != this.title )
				Parser.AppendAttribute( appendStringBuilder, ATTRIBUTE_TITLE, Parser.EscapeText( this.title, true ) );

			if ( null != this.style )
				this.style.GetAttributes( appendStringBuilder );
		}

		private void GetInnerTextHelper( StringBuilder appendStringBuilder, bool raw )
		{
			this.GetNodeText( appendStringBuilder, raw );

			for ( NodeBase n = this.firstChildNode ; null != n ; n = n.nextSiblingNode )
			{
				n.GetTextHelper( appendStringBuilder, raw );
			}
		}

		/// <summary>
		/// Returns the text of this node.
		/// </summary>
		/// <param name="appendStringBuilder">String builder to append the text to.</param>
		protected virtual void GetNodeText( StringBuilder appendStringBuilder , bool raw )
		{
		}

		#endregion //Read Text
    
		#region ResolveAppearance

		/// <summary>
		/// Resolves the display properties for the node using the node style
		/// and inherited display properties from its ancestors.
		/// </summary>
		/// <param name="appData">Appearance data as specified in the PreDraw method of the Control.</param>
		/// <param name="flags">Appearance values defined in the PreDraw method of the Control.</param>
		/// <param name="sectionElem">UIElement using this as its data.</param>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, SectionUIElement sectionElem )
		{
			this.ResolveAppearance( ref appData, ref flags, sectionElem, null );
		}

		/// <summary>
		/// Resolves the display properties for the node using the node style
		/// and inherited display properties from its ancestors.
		/// </summary>
		/// <param name="appData">Appearance data as specified in the PreDraw method of the Control.</param>
		/// <param name="flags">Appearance values defined in the PreDraw method of the Control.</param>
		/// <param name="sectionElem">UIElement using this as its data.</param>
		/// <param name="ceilingExclusive">Ancestor node at which the resolution stops.</param>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, SectionUIElement sectionElem, NodeBase ceilingExclusive )
		{
			// SSP 6/7/07 BR23470
			// Moved the following code to the helper function.
			//
			FormattedTextUIElement formattedTextElem = sectionElem.FormattedTextElem;
			if ( null != formattedTextElem )
			{
				ResolveAppearanceContext info = new ResolveAppearanceContext( formattedTextElem );
				info.flags = flags;
				this.ResolveAppearance( ref appData, ref info, ceilingExclusive );
				flags = info.flags;
			}
		}

		/// <summary>
		/// Resolves the display properties for the node using the node style
		/// and inherited display properties from its ancestors.
		/// </summary>
		/// <param name="appData">Appearance data as specified in the PreDraw method of the Control.</param>
		/// <param name="info">Object for storing additional information.</param>
		public void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info )
		{
			this.ResolveAppearance( ref appData, ref info, null );
		}

		/// <summary>
		/// Resolves the display properties for the node using the node style
		/// and inherited display properties from its ancestors.
		/// </summary>
		/// <param name="appData">Appearance data as specified in the PreDraw method of the Control.</param>
		/// <param name="info">Object for storing additional information.</param>
		public void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext info, NodeBase ceilingExclusive )
		{
			if ( this != ceilingExclusive )
			{
				this.ResolveSelfAppearance( ref appData, ref info );

				// call recursively on parent nodes
				if ( null != this.parent)
					this.parent.ResolveAppearance( ref appData, ref info, ceilingExclusive );
			}
		}

		/// <summary>
		/// Resolves the specific display properties for this node.
		/// </summary>
		/// <param name="appData">Appearance data as specified in the PreDraw method of the Control.</param>
		/// <param name="info">Object for storing additional information.</param>
		protected virtual void ResolveSelfAppearance(
			ref AppearanceData appData,
			ref ResolveAppearanceContext info )
		{
			if ( null != this.style )
				this.style.ResolveAppearance( ref appData, ref info );
		}
		#endregion //ResolveAppearance

		#region Layout Related, Position Elements and CalcSize

		/// <summary>
		/// Calculates the ideal (unconstrained) size of the text.
		/// </summary>
		/// <param name="owner">Owner of the UIElement containing this node.</param>
		/// <param name="graphics">Graphics.</param>
		/// <param name="maxWidth">Maximum width.</param>
		/// <returns>Size of the UIElement representing this node.</returns>
		public Size CalcSize( IFormattedLinkLabelOwner owner, Graphics graphics, int maxWidth )
		{
			PositionElementsCache cache = new PositionElementsCache( owner, graphics );
			PositionElementsInfo info;
			Size return_ = default( Size );
			try
			{
				info = new PositionElementsInfo( cache, null );
				info.CalcSizeOnly = true;

				if ( maxWidth > 0 )
					info.layoutRect.Width = maxWidth;

				info.InitializeFirstLine();
				this.Position( ref info );

				return_ = info.calcSizeRect.Size;
			}
			finally
			{
			
					// SSP 5/22/07 BR22908
					// Since we don't create ui elements for calc size, the UI elements will
					// no longer cache the fonts and as a result it won't free up to be garbage
					// collected. So free up the cache here.
					// 
					cache.Dispose();
					
			}

			return return_;
		}

		/// <summary>
		/// Positions the UIElements.
		/// </summary>
		/// <param name="owner">Owner of the UIElement containing this node.</param>
		/// <param name="containerElem">UIElement that the text element is positioned in.</param>
		/// <param name="containerRect">The boundary to layout this element.</param>
		/// <param name="calcIdealLayoutSize">Underlying controls by default set the
		/// <see cref="Infragistics.Win.IPositionableElement.Rect"/> to <paramref name="containerRect"/>.</param>
		/// <param name="layoutSize">The size of the top container element.</param>
		/// <returns>True if the element is not cut off.</returns>
		public bool PositionElements( IFormattedLinkLabelOwner owner, UIElement containerElem, Rectangle containerRect, bool calcIdealLayoutSize, out Size layoutSize )
		{
			PositionElementsCache cache = new PositionElementsCache( owner, containerElem );
			PositionElementsInfo info;
			bool return_ = default( bool );
			try
			{
				info = new PositionElementsInfo( cache, containerElem );
				info.percentageSize = containerRect.Size;
				info.layoutRect = containerRect;
				if ( calcIdealLayoutSize)
					info.layoutRect.Height = 0;
				info.calcSizeRect = new Rectangle( containerRect.X, containerRect.Y, 0, 0 );
				info.InitializeFirstLine();
				this.Position( ref info );

				
				// AS 09/08/2003
				// Vertically align child elements within the area.
				//
				int heightDelta = containerRect.Bottom - info.calcSizeRect.Bottom;

				if (heightDelta > 0)
				{
					int offset = 0;
					VAlign textVAlign = cache.DefaultAppearanceData.TextVAlign;

					if ( VAlign.Middle == textVAlign )
					{
						offset = heightDelta / 2;
					}
					else if ( VAlign.Bottom == textVAlign )
					{
						offset = heightDelta;
					}
			    
					if (offset > 0)
					{
						// shift the child elements down so they are within 
						// view and aligned according to the vertical align
						// of the control
						//
						foreach ( UIElement element in containerElem.ChildElements )
						{
							element.Offset( 0, offset, true );
						}
					}
				}

				layoutSize = info.calcSizeRect.Size;

				return_ = info.calcSizeRect.Right <= containerRect.Right &&
					info.calcSizeRect.Bottom <= containerRect.Bottom;
			}
			finally
			{
			
					// SSP 5/22/07 BR22908
					// Since we don't create ui elements for calc size, the UI elements will
					// no longer cache the fonts and as a result it won't free up to be garbage
					// collected. So free up the cache here.
					// 
					cache.Dispose();
					
			}

			return return_;
		}

		/// <summary>
		/// Positions the element, lays out text elements within.
		/// </summary>
		/// <param name="info">Object that keeps track of a lot of state information.</param>
		protected void Position( ref PositionElementsInfo info )
		{
			// SSP 7/21/05 - NAS 5.2 Cell Borders
			// 
			FloatType floatType = null != this.style ? this.style.FloatType : FloatType.None;
			if ( FloatType.Left == floatType || FloatType.Right == floatType )
			{
				BlockItem block = this.CreateBlockItem( ref info );
				if ( null != block )
					info.AddFloatingItem( block );
			}
			else
				this.PositionHelper( ref info );
		}

		private void PositionHelper( ref PositionElementsInfo info )
		{
			this.PrePosition( ref info );

			info.CurrNode = this;
			this.PositionSelf( ref info );

			this.PositionChildNodes( ref info );
		}

		// SSP 7/21/05 - NAS 5.2 Cell Borders
		// 
		private BlockItem CreateBlockItem( ref PositionElementsInfo info )
		{
			PositionElementsInfo newInfo = new PositionElementsInfo( info.Cache, null );
			newInfo.ContainerElemInfo = info.ContainerElemInfo;
			newInfo.layoutRect = new Rectangle( 0, 0, info.layoutRect.Width, info.layoutRect.Height );
			
			bool inheritedNoWrap = false;
			bool inheritedNoClip = false;

			int prevElemCount = null != newInfo.ContainerElemInfo ? 
				newInfo.ContainerElemInfo.ContainerElem.ChildElements.Count : 0;

			newInfo.InitializeFirstLine( );

			this.PositionHelper( ref newInfo );
			newInfo.FinishCurrentLine( );

			int left = newInfo.layoutRect.Left;
			int top = newInfo.layoutRect.Top;
			int right = inheritedNoWrap ? newInfo.layoutRect.Right : newInfo.calcSizeRect.Right;
			int bottom = inheritedNoClip ? newInfo.layoutRect.Bottom : newInfo.calcSizeRect.Bottom;
			Rectangle blockRect = Rectangle.FromLTRB( left, top, right, bottom );

			// SSP 8/29/06 BR12801
			// We need to move the UIElementsCollection into a UIElement.
			// 
			UIElement newContainerElem = null;
			if ( null != newInfo.ContainerElemInfo )
			{
				UIElementsCollection newElements = newInfo.ContainerElemInfo.ContainerElem.ChildElements;
				int newElementsCount = newElements.Count;
				if ( newElementsCount > prevElemCount )
				{
					int beginIndex = prevElemCount;
					if ( 1 == newElementsCount - prevElemCount )
					{
						newContainerElem = newElements[ beginIndex ];
						newElements.RemoveAt( beginIndex );
					}
					else
					{
						newContainerElem = newInfo.ContainerElemInfo.CreateBlockElement( this );
						newContainerElem.Rect = blockRect;

						while ( beginIndex < newElements.Count )
						{
							newContainerElem.ChildElements.Add( newElements[ beginIndex ] );
							newElements.RemoveAt( beginIndex );
						}
					}
				}
			}

			// Create BlockItem and return it.
			//
			BlockItem item = new BlockItem( this, blockRect.Size, null, ref info );
			item.Elem = newContainerElem;

			if ( newContainerElem is SectionUIElement )
				((SectionUIElement)newContainerElem).ResetLineNumber();

			return item;
		}


		/// <summary>
		/// Execute code for this node that should happen before the lines are split
		/// up into individual items.
		/// </summary>
		/// <param name="info">Holds data used when positioning UIElements.</param>
		protected virtual void PrePosition( ref PositionElementsInfo info )
		{
		}

		/// <summary>
		/// Positions the UIElement for this node and sets up wrap lines.
		/// </summary>
		/// <param name="info">Holds data used when positioning UIElements.</param>
		protected virtual void PositionSelf(
				ref PositionElementsInfo info )
		{
		}

		/// <summary>
		/// Positions the UIElement for this LineItem.
		/// </summary>
		/// <param name="info">Holds data used when positioning UIElements.</param>
		/// <param name="item">LineItem to position.</param>
		public virtual void CreateUIElement( ref PositionElementsInfo info, ItemBase item )
		{
		}

		/// <summary>
		/// Removes white space at end of LineItem element.
		/// </summary>
		/// <param name="info">Holds data used when positioning UIElements.</param>
		/// <param name="item">LineItem to trim.</param>
		/// <returns>First LineItem or null</returns>
		public virtual LineItem TrimTrailingSpaces( ref PositionElementsInfo info, LineItem item )
		{
			return item;
		}

		/// <summary>
		/// Splits the given LineItem from the last break point or 
		/// returns null if there is no break point.
		/// </summary>
		/// <param name="info">Holds data used when positioning UIElements.</param>
		/// <param name="item">LineItem to split.</param>
		/// <param name="item1">First half of the split LineItem</param>
		/// <param name="item2">Second half of the split LineItem</param>
		public virtual void SplitFromLastBreakPoint(
				ref PositionElementsInfo info,
				LineItem item,
				out LineItem item1,
				out LineItem item2 )
		{
			item1 = null;
			item2 = null;
		}

		/// <summary>
		/// Clean up of each LineItem, not if they are cached.
		/// </summary>
		/// <param name="item">Last LineItem in the UI tree.</param>
		public virtual void CleanUpLineItem( LineItem item )
		{
		}

		/// <summary>
		/// Positions all the child nodes.
		/// </summary>
		/// <param name="info">Holds data used when positioning UIElements.</param>
		protected virtual void PositionChildNodes(
			ref PositionElementsInfo info )
		{
			for ( NodeBase n = this.firstChildNode; null != n; n = n.nextSiblingNode )
				n.Position( ref info );
		}
		#endregion //Layout Related, Position Elements and CalcSize
    
		#region Parse XML
		/// <summary>
		/// Read from a XmlReader to get the XHTML attributes.
		/// Handles all possible xhtml attributes defined for all node types.
		/// </summary>
		public void ReadAttributes( System.Xml.XmlReader reader )
		{
			if ( reader.HasAttributes )
			{
				while ( reader.MoveToNextAttribute() )
				{
					string localName = System.Xml.XmlConvert.DecodeName(reader.Name);
					string nameValue = System.Xml.XmlConvert.DecodeName(reader.Value);
					if (localName != null && localName.Length > 0)
					{
						Infragistics.Win.FormattedLinkLabel.AttributeNameValue nameValuePair =
							new AttributeNameValue( localName, nameValue );

						try
						{
							this.ReadAttribute( ref nameValuePair );
						} 
						catch (System.Exception)
						{
							// Ignore it.
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads a specific attribute setting for this node.
		/// </summary>
		/// <returns>True if the attribute is worth adding to the attribute collection.</returns>
		public virtual bool ReadAttribute( ref AttributeNameValue nv )
		{
			String attributeName=nv.NameLower;
			switch ( attributeName )	
			{
				case ATTRIBUTE_TITLE:
				{
					this.Title =  Parser.UnescapeText( nv.Value, true );
					return true;
				}
				case ATTRIBUTE_STYLE:
				{
					// SSP 6/1/05
					// Pass in the style so that we create a dupe and not modify the
					// style passed in. This was affecting parsing of stylesheet classes.
					//
					this.style = StyleInfo.Parse( nv.Value, this.style );
					return true;
				}
			}

			return false;
		}
		#endregion //Parse XML
		#region EventRelated

		#region ShouldInvalidate

		/// <summary>
		/// Queries whether the UIElement should be invalidated in response to a change in the state information.
		/// If the node doesn't need to be invalidated, ask its parent node the same thing until the base
		/// node is reached.
		/// </summary>
		/// <param name="info">Information about the UI state.</param>
		/// <param name="inputType">The type of input causing a state change.</param>
		/// <returns>True.</returns>
		public virtual bool ShouldInvalidate( FormattedTextUIStateInfo info, UIElementInputType inputType )
		{
			if ( null != this.Parent )
				return this.Parent.ShouldInvalidate( info, inputType );

			return false;
		}

		#endregion // ShouldInvalidate

		#region OnClick

		/// <summary>
		/// Called when the node is clicked.
		/// </summary>
		/// <param name="info">State  information of the UI.</param>
		/// <param name="elem">UIElement of the clicked item.</param>
		/// <param name="mousePos">Location of the mouse.</param>
		/// <param name="mouseButton">The mouse button pressed.</param>
		public virtual void OnClick( FormattedTextUIStateInfo info, UIElement elem, Point mousePos, MouseButtons mouseButton )
		{
			if ( null != this.Parent )
				this.Parent.OnClick( info, elem, mousePos, mouseButton );
		}

		// SSP 7/1/03 UWG2155
		// Added HasMouseActionAt, OnMouseDown and OnMouseMove methods.
		//


		/// <summary>
		/// Queries whether this node accepts mouse down event at the specified mouse coordinates.
		/// </summary>
		/// <param name="info">Object containing runtime state information about this formatted link label.</param>
		/// <param name="elem">UIElement that is being validated.</param>
		/// <param name="eventArgs">Mouse event args.</param>
		/// <returns>Returns true or false.</returns>
		public virtual bool HasMouseActionAt( FormattedTextUIStateInfo info, UIElement elem, MouseEventArgs eventArgs )
		{
			if ( null != this.Parent )
				return this.Parent.HasMouseActionAt( info, elem, eventArgs );
			else
				return false;
		}


		/// <summary>
		/// Called to notify this node of a mouse down event.
		/// </summary>
		/// <param name="info">Object containing runtime state information about this formatted link label.</param>
		/// <param name="elem">UIElement that is being validated.</param>
		/// <param name="eventArgs">Event args describing the mouse motion.</param>
		public virtual void OnMouseDown( FormattedTextUIStateInfo info, UIElement elem, MouseEventArgs eventArgs )
		{
			if ( null != this.Parent )
				this.Parent.OnMouseDown( info, elem, eventArgs );
		}

		#endregion // OnClick

		#endregion //EventRelated

		#region AlterTree

		internal void ClearChildNodes()
		{
			this.SetFirstChildNode( null );
		}

		/// <summary>
		/// Deletes nodes in the sibling chain that are not between the specified
		/// child nodes, <paramref name="startRange"/> and <paramref name="endRange"/>.
		/// </summary>
		/// <param name="startRange">First child node in the sub-range.</param>
		/// <param name="endRange">Last child node in the sub-range.</param>
		internal void RemoveChildNodesNotInRange( NodeBase startRange, NodeBase endRange )
		{
			if ( IsNodeChild( startRange ) && IsNodeChild( endRange ) )
			{
				SetFirstChildNode( startRange );
				endRange.SetNextSiblingNode( null );
			}
		}

		/// <summary>
		/// Checks if specified Node is a child node.
		/// </summary>
		/// <param name="childNodeToCheck">A potential child node.</param>
		/// <returns>Indicates whether its a child node or not.</returns>
		internal bool IsNodeChild( NodeBase childNodeToCheck )
		{
			NodeBase childNode;
			for ( childNode = firstChildNode ; childNode != null && childNode != childNodeToCheck ; childNode = childNode.nextSiblingNode )
			{
				;
			}

			return ( childNode != null && childNode == childNodeToCheck );
		}

		/// <summary>
		/// Removes the existing prefix caret positions, if any, <see cref="PrefixCaretPositionCount"/>
		/// and restores them to their initial positions.
		/// </summary>
		internal virtual void RemovePrefixCaretPositions( FormattedTextEditInfo.Range range )
		{
		}

		/// <summary>
		/// Removes the existing postfix caret positions, if any, <see cref="PostfixCaretPositionCount"/>
		/// and restores them to their initial positions.
		/// </summary>
		internal virtual void RemovePostfixCaretPositions( FormattedTextEditInfo.Range range )
		{
		}

		/// <summary>
		/// Removes this item from the tree.
		/// </summary>
		internal void Remove()
		{
			if ( null != parent )
				parent.RemoveChildNode( this );
		}

		/// <summary>
		/// Removes child.
		/// </summary>
		private void RemoveChildNode( NodeBase childNode )
		{
			NodeBase siblingNode = childNode.GetSibling( false );

			// if it doesn't have a previous sibling, then its the first child node, otherwise
			// just set the next pointer of its prev sibling
			// 
			if ( null == siblingNode )
			{
				if ( childNode == firstChildNode )
					SetFirstChildNode( firstChildNode.nextSiblingNode );
			}
			else if ( childNode == siblingNode.nextSiblingNode )
			{
				siblingNode.SetNextSiblingNode( siblingNode.nextSiblingNode.nextSiblingNode );
			}

			childNode.SetNextSiblingNode( null );
		}

		// SSP 7/20/05 BR05035
		// Added RemoveSelf.
		// 
		internal void RemoveSelf( )
		{
			if ( null != this.parent )
			{
				NodeBase firstChildNode = this.firstChildNode;
				if ( null != firstChildNode )
				{
					this.SetFirstChildNode( null );
					this.InsertSiblingNodes( firstChildNode );
				}

				this.Remove( );
			}
		}

		/// <summary>
		/// Inserts the <paramref name="newParent"/> node between 'this' node and its
		/// parent.
		/// </summary>
		/// <param name="newParent">The new parent to insert.</param>
		internal void InsertParentLevelNode( NodeBase newParent )
		{
			this.InsertSiblingNode( newParent );
			this.Remove( );
			newParent.AddChildNode( this );
		}
      
		internal NodeBase Split( NodeBase childNode )
		{
			if ( IsNodeChild( childNode ) && childNode.nextSiblingNode != null )
			{
				NodeBase newSibling = CloneSelf( );
				newSibling.SetFirstChildNode( childNode.nextSiblingNode );
				childNode.SetNextSiblingNode( null );
				newSibling.ResetParentsOnChildNodes( );
				InsertSiblingNode( newSibling );
				return newSibling;
			}
			return null;
		}

		private void ResetParentsOnChildNodes( )
		{
			for ( NodeBase node = firstChildNode; node != null; node = node.nextSiblingNode )
			{
				node.InitParent( this );
			}
		}

		// AS 5/14/07 NA 2007 Vol 2 - Found/Replace
		/// <summary>
		/// Returns a copy of the node without any sibling or parent references.
		/// </summary>
		internal virtual NodeBase CloneSelf( )
		{
			NodeBase newNode = (NodeBase)this.MemberwiseClone( );
			newNode.nextSiblingNode = null;
			newNode.prevSiblingNode = null;
			newNode.ClearChildNodes( );
			newNode.cachedLineItems = null;

			// AS 10/19/06 BR16817
			// Clone the list since we don't reference counts.
			//
			if (this.style != null)
				newNode.style = this.style.Clone();

			return newNode;
		}

		// AS 5/14/07 NA 2007 Vol 2 - Found/Replace
		internal NodeBase CloneSubtree( )
		{
			return this.CloneSubtree( null );
		}

		// AS 5/14/07 NA 2007 Vol 2 - Found/Replace
		internal NodeBase CloneSubtree( Dictionary<NodeBase, NodeBase> originalToClonedNodesMap )
		{
			NodeBase newNode = this.CloneSelf( );

			// if we're creating copies, we need to maintain a map between the original nodes and their copies
			if(null != originalToClonedNodesMap && originalToClonedNodesMap.ContainsKey(this))
				originalToClonedNodesMap[this] = newNode;

			NodeBase lastSiblingNode = null;

			for ( NodeBase child = this.firstChildNode; child != null; child = child.nextSiblingNode )
			{
				NodeBase newChildNode = child.CloneSubtree(originalToClonedNodesMap);

				// again, maintain the map
				if(null != originalToClonedNodesMap && originalToClonedNodesMap.ContainsKey(child))
					originalToClonedNodesMap[child] = newChildNode;

				// now initialize the child nodes parent
				newChildNode.parent = newNode;

				if ( null == lastSiblingNode )
				{
					newNode.SetFirstChildNode( newChildNode, false );
				}
				else
				{
					lastSiblingNode.SetNextSiblingNode( newChildNode, false );
				}

				lastSiblingNode = newChildNode;
			}

			return newNode;
		}

		// AS 5/14/07 NA 2007 Vol 2 - Found/Replace
		internal void ReplaceSelfWith( NodeBase node )
		{
			node.SetFirstChildNode( this.firstChildNode );
			node.InitParent( this.parent );
			node.ResetParentsOnChildNodes();

			// now this node takes the place of 'this'
			if(null != node.parent)
				node.parent.ReplaceChild(this, node);

			// now remove ourselves
			this.InitParent( null );
			this.SetFirstChildNode( null );
		}

		private void ReplaceChild( NodeBase child, NodeBase replacementNode )
		{
			this.InsertChildNode( child, replacementNode );
			this.RemoveChildNode( child );
		}

		internal void InitializeParentOnChildNodes( )
		{
			NodeBase childNode = firstChildNode;
			while ( null != childNode )
			{
				childNode.InitParent( this );
				childNode = childNode.nextSiblingNode;
			}
		}

		// AS 5/14/07 NA 2007 Vol 2 - Found/Replace
		/// <summary>
		/// Inserts a new child level node above 'this' node's children. So the existing
		/// child nodes become children of the child node being inserted. This would be
		/// used for handling a case like when a format change has occurred but no 
		/// character was selected. In this case the node is split leaving the format
		/// change node representing the empty selection and the node it came from
		/// representing all of the text.
		/// </summary>
		internal void InsertChildLevel( NodeBase node )
		{
			node.SetFirstChildNode( this.firstChildNode );
			this.SetFirstChildNode( node );
			node.InitParent( this );
			node.InitializeParentOnChildNodes( );
		}

		internal void InsertParentLevelToNodesInRange( NodeBase newParent, NodeBase startChildNode, NodeBase endChildNode )
		{
			if ( IsNodeChild( startChildNode ) && IsNodeChild( endChildNode ) )
			{
				// detach the nodes in the range from our parent placing the newParent in their place
				NodeBase prevNode = startChildNode.PrevSiblingNode;
				if ( null != prevNode )
					prevNode.SetNextSiblingNode( newParent );
				else
					this.SetFirstChildNode( newParent );

				newParent.SetNextSiblingNode( endChildNode.nextSiblingNode );

				for ( NodeBase node = startChildNode; node != null; )
				{
					NodeBase nextNode = node.nextSiblingNode;
					newParent.AddChildNode( node );

					if ( node == endChildNode )
						break;

					node = nextNode;
				}

				newParent.InitParent( this );
				newParent.InitializeParentOnChildNodes( );
			}
		}
		#endregion //AlterTree
    
		#region StyleInfo

		#region AdjustWidthForBorders/AdjustHeightForBorders

		internal void AdjustForBorders( ref Size size, bool inflate )
		{
			Rectangle rect = new Rectangle( 0, 0, size.Width, size.Height );
			this.AdjustForBorders( ref rect, inflate );
			size = rect.Size;
		}

		internal int AdjustWidthForBorders( int width, bool inflate )
		{
			Size size = new Size( width, 0 );
			this.AdjustForBorders( ref size, inflate );
			return size.Width;
		}

		internal int AdjustHeightForBorders( int height, bool inflate )
		{
			Size size = new Size( 0, height );
			this.AdjustForBorders( ref size, inflate );
			return size.Height;
		}

		internal void AdjustForBorders( ref Rectangle rect, bool inflate )
		{
			UIElementBorderStyle border = this.BorderStyleResolved;

			if ( UIElementBorderStyle.None != border && 0 != (int)border )
			{
				BorderSides sides = this.BorderSidesResolved;
				
				if ( (BorderSides)0 != sides )
				{
					UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths( border, StyleInfo.ToBorder3DSide( sides ) );

					if ( inflate )
					{
						rect.X -= widths.Left;
						rect.Y -= widths.Top;

						rect.Width += (widths.Left + widths.Right);
						rect.Height += (widths.Top + widths.Bottom);
					}
					else
					{
						rect.X += widths.Left;
						rect.Y += widths.Top;

						rect.Width -= (widths.Left + widths.Right);
						rect.Height -= (widths.Top + widths.Bottom);
					}
				}
			}
		}
		#endregion //AdjustWidthForBorders/AdjustHeightForBorders
    
		#region GetSpanEquivalent
		
		/// <summary>
		/// Returns a StyleInfoClass that represents this node (including its children) but as a span.
		/// This essentially creates span opening and closing tags around this item, including a style 
		/// attribute/property that describes how the contents should appear.
		/// </summary>
		/// <returns>Style representing this node but as a span.</returns>
		public StyleInfo GetSpanEquivalent()
		{
			StyleInfo spanEquivStyle = this.GetNodeSpanEquivalent();

			if (spanEquivStyle != null)
			{
				// now merge this nodes style directly
				if (this.style != null)
					StyleInfo.MergeStyles(spanEquivStyle, this.style);

				return spanEquivStyle;
			}

			return null;
		}

		/// <summary>
		/// When overridden, returns a style object that represents the span property equivalents of the node.
		/// </summary>
		protected virtual StyleInfo GetNodeSpanEquivalent()
		{
			return null;
		}
		#endregion //GetSpanEquivalent

		#region GetEquivalentNodeAfterClearingAttributes

		/// <summary>
		/// Clears all attribute values specified for this node or its values read from the specified containing
		/// style sheets classes.
		/// </summary>
		/// <param name="attributesToClear">Attributes to clear</param>
		/// <returns>An equivlalent node that has the property matching the specified attributes cleared.</returns>
		public virtual NodeBase GetEquivalentNodeAfterClearingAttributes( string[] attributesToClear )
		{
			if ( null != this.style )
				this.style.RemoveAttributes( attributesToClear );

			if ( this.IsFormattingNode )
			{
				// This node might have some formatting performed on it. If that's the case,
				// we need to determine the equivalent span representation and remove the
				// specified properties from that span representation. If there's anything left of
				// the span representation then create a span node out of it and return that otherwise
				// return null because the formatting is no longer being used. For example, the node
				// might be a text node with ub (underline) in its style. If 'ub' is amongst the 
				// the attribute names to remove then we need to parse the style representation
				// and remove the 'ub' attribute from it. If there's nothing left, then return
				// null.
				//
				StyleInfo equivSpanStyle = this.GetNodeSpanEquivalent();
				if ( null != equivSpanStyle )
				{
					equivSpanStyle.RemoveAttributes( attributesToClear );
					if ( ! equivSpanStyle.IsEmpty || ( null != this.style && ! this.style.IsEmpty ) )
					{
						if ( null != this.style )
							StyleInfo.MergeStyles( equivSpanStyle, this.style );

						return new NodeSpan( equivSpanStyle );
					}
					else
						return null;
				}
			}

			return this;
		}

		#endregion // GetEquivalentNodeAfterClearingAttributes

		#endregion // StyleInfo
		#endregion //Public Methods

		#region Properties

		/// <summary>
		/// Gets the parent node.
		/// </summary>
		public NodeBase Parent { get { return this.parent; } }
		
		/// <summary>
		/// Gets the root of the sub-tree that contains this node.
		/// </summary>
		internal NodeBase Root
		{
			get
			{
				return null == this.Parent ? this : this.Parent.Root;
			}
		}

		/// <summary>
		/// Returns the BlockNode that is the nearest ancestor of this sub-tree.
		/// If the node is a BlockNode, then it returns itself.
		/// </summary>
		public NodeBlock BlockNode { get { return this.GetAncestorBlockNode( null ); } }

		/// <summary>
		/// Gets the <see cref="NodeBase"/> instance following this one in the sibling chain, with the same parent.
		/// </summary>
		public NodeBase NextSiblingNode { get { return this.nextSiblingNode; } }

		/// <summary>
		/// Gets the <see cref="NodeBase"/> instance preceding this one in the sibling chain.
		/// </summary>
		public NodeBase PrevSiblingNode { get { return this.prevSiblingNode; } }

		public NodeBase FirstChildNode { get { return this.firstChildNode; } }

		public NodeBase LastChildNode
		{
			get
			{
				NodeBase result = this.firstChildNode;

				for ( ; null != result && null != result.nextSiblingNode ; result = result.nextSiblingNode  )
					;

				return result;
			}
		}

		public IEnumerable<NodeBase> ChildNodes
		{
			get
			{
				return new NodeEnumerable( this.firstChildNode, true );
			}
		}

		public IEnumerable<NodeBase> TrivialDescendantNodes
		{
			// AS 5/7/07 BR22544
			// the ChildNodes property should be the enumeration based on the enumeration of
			// the sibling chain.
			get
			{
				return new NodeEnumerable( this, false );
			}
		}

		/// <summary>
		/// Indicates whether there are child nodes.
		/// </summary>
		public bool HasChildNodes { get { return null != this.firstChildNode; } }

		/// <summary>
		/// Indicates whether there is exactly one child node.
		/// </summary>
		internal bool HasSingleChild { get { return null != this.firstChildNode && null == this.firstChildNode.nextSiblingNode; } }

		internal NodeBase GetPredecessor()
		{
			NodeBase prevSibling = this.PrevSiblingNode;

			return null != prevSibling	? prevSibling.GetMaximum() : this.Parent;
		}

		// AS 5/14/07 NA 2007 Vol 2 - Found/Replace
		/// <summary>
		/// Returns the iteratative successor of this node within this node's tree or null.
		/// </summary>
		internal NodeBase GetSuccessor( )
		{
			// AS 5/14/07 Optimization
			// Since we can't be given a preceding node, we should not call 
			// FormattedTextUtils.GetNodeSuccessor because it would just
			// end up performing an expensive traversal up the parent chain.
			//
			NodeBase successor = null;
			GetSuccessor( this, ref successor, false );
			return successor;
		}

		private static bool GetSuccessor( NodeBase n, ref NodeBase successor, bool trivial )
		{
			if ( null != n )
			{
				NodeBase childNode = trivial ? n : n.FirstChildNode;

				// If a successor is found among first children, use it.
				//
				if ( FormattedTextUtils.ParseTreeMinimizer.GetTrivialDescendantSuccessor( childNode, ref successor ) )
					return true;

				// If a successor is found among rest of siblings, use it.
				//
				if ( FormattedTextUtils.ParseTreeMinimizer.GetSiblingSuccessor( n, ref successor ) )
					return true;

				// Get successor node from the parent nodes.
				//
				for ( NodeBase parent = n.Parent; null != parent; parent = parent.Parent )
				{
					if ( FormattedTextUtils.ParseTreeMinimizer.GetSiblingSuccessor( parent, ref successor ) )
						return true;
				}
			}

			return false;
		}

		#region Title

		/// <summary>
		/// Gets or sets the title of the node.
		/// </summary>
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				if (this.title != value)
				{
					this.title = value;
				}
			}
		}

		#endregion //Title

		#region Style

		/// <summary>
		/// Gets the node style.
		/// </summary>
		public StyleInfo Style
		{
			get
			{
				if ( null == this.style )
					this.style = new StyleInfo();

				return this.style;
			}
			set
			{
				this.style = value;
				this.ResetMeasurementCache(TextMeasureCacheCategory.All);
			}
		}

		// AS 5/3/06 AppStyling
		/// <summary>
		/// Clears the <see cref="Style"/>.
		/// </summary>
		public void ClearStyle()
		{
			this.Style = null;
		}

		
		internal bool HasStyle { get { return null != this.style; } }

		internal StyleInfo StyleIfAllocated { get { return this.style; } }

		#endregion //Style
    
		// AS 12/21/04 
		// Used primarily by the design time editor.
		//
		/// <summary>
		/// Indicates whether the node involved in formatting via formatting ranges.
		/// This is needed by the FormattedTextDesigner's SelectionManager.MergeOverlappingRanges method.
		/// </summary>
		public virtual bool IsFormattingNode
		{
			get
			{
				return false;
			}
		}

		// SSP 5/12/05 BR03692
		// Added XmlElementName property. This is to be the tag name when writing out
		// the FormattedText in XML format.
		// 
		/// <summary>
		/// Gets the name of the element when serializing the structure.
		/// </summary>
		public virtual string XmlElementName
		{
			get { return null; }
		}

		#region Inheriting Property Values

		/// <summary>
		/// Gets title to use
		/// </summary>
		public string TitleResolved
		{
			get
			{
				if ( null != this.Title && this.Title.Length > 0 )
					return this.Title;

				return  null == this.Parent ? null : this.Parent.TitleResolved;
			}
		}

		#region LineAlignmentResolved

		/// <summary>
		/// Returns LineAlignment to employ for this node or one inherited from parent nodes.
		/// </summary>
		public virtual LineAlignment LineAlignmentResolved
		{
			get
			{
				return null == this.parent ? LineAlignment.Default : this.parent.LineAlignmentResolved;
			}
		}
		#endregion //LineAlignmentResolved

		#region WrapTextResolved

		/// <summary>
		/// Returns the wrap-text style for this node or one inherited from
		/// parent nodes.
		/// </summary>
		public virtual DefaultableBoolean WrapTextResolved
		{
			get
			{
				return null == this.parent ? DefaultableBoolean.Default : this.parent.WrapTextResolved;
			}
		}
		#endregion //WrapTextResolved
    
		#endregion //Inheriting Property Values

		#region CaretPositionCount

		/// <summary>
		/// Number of caret positions before this node. If the node is not a leaf node, 
		/// this value is recursed for all of its children.
		/// </summary>
		internal virtual int PrefixCaretPositionCount
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Number of caret positions after this node. If the node is not a leaf node, 
		/// this value is recursed for all of its children.
		/// </summary>
		internal virtual int PostfixCaretPositionCount
		{
			get
			{
				return 0;
			}
		}
		#endregion //CaretPositionCount
    
		#region BorderStyle/DefaultBorderStyle

		/// <summary>
		/// Gets border style.
		/// </summary>
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				if ( null != this.style )
				{
					UIElementBorderStyle resultStyle = this.style.BorderStyle;
					if ( UIElementBorderStyle.Default != resultStyle )
						return resultStyle;
				}

				return this.DefaultBorderStyle;
			}
		}

		/// <summary>
		/// When <see cref="StyleInfo.BorderStyle"/> is <see cref="UIElementBorderStyle.Default"/> then this value is
		/// used.
		/// </summary>
		protected virtual UIElementBorderStyle DefaultBorderStyle { get { return UIElementBorderStyle.None; } }
		#endregion //BorderStyle/DefaultBorderStyle
    
		#region BorderSides/DefaultBorderSides

		/// <summary>
		/// Resolved border sides.
		/// </summary>
		public BorderSides BorderSidesResolved
		{
			get
			{
				if ( null != this.style )
				{
					BorderSides resultStyle = this.style.BorderSides;

					if ( BorderSides.Default != resultStyle )
						return resultStyle;
				}

				return DefaultBorderSides;
			}
		}

		/// <summary>
		/// Returns the border sides of this element when not specified in the <see cref="Style"/>.
		/// </summary>
		protected virtual BorderSides DefaultBorderSides
		{
			get { return BorderSides.All; }
		}

		#endregion //BorderSides/DefaultBorderSides

		/// <summary>
		/// Gets the default offset type of the line items.
		/// </summary>
		public virtual LineItem.LineItemOffsetType DefaultLineItemOffsetType
		{
			get
			{
				return LineItem.LineItemOffsetType.FromBottomBaseLine;
			}
		}

		#region Padding

		/// <summary>
		/// Returns the resolved padding considering this node style info and
		/// the default padding that we support for block nodes.
		/// </summary>
		internal StyleInfo.MarginsInfo PaddingResolved
		{
			get
			{
				// AS 5/22/07 BR22924
				// Use the non-alloc version.
				//
				StyleInfo.MarginsInfo padding = this.style != null ? this.style.PaddingNonAlloc : null;

				if (padding == null && this is NodeBlock)
					padding = ((NodeBlock)this).DefaultPadding;

				return padding;
			}
		}
		#endregion //Padding

		#endregion //Properties
    
		#region Old Approach

		#region HasLineItemCache

		internal bool HasLineItemCache
		{
			get
			{
				return null != cachedLineItems;
			}
		}
		#endregion // HasLineItemCache

		#region IsPositioningFromCache

		internal bool IsPositioningFromCache
		{
			get
			{
				return this.isPositioningFromCache;
			}
		}
		#endregion // IsPositioningFromCache

		#region CachedLineItems

		internal LineItemCache CachedLineItems
		{
			get
			{
				if ( null == this.cachedLineItems )
					this.cachedLineItems = new LineItemCache();

				return this.cachedLineItems;
			}
		}
		#endregion // CachedLineItems

		#region PositionSelfFromCache
		internal bool PositionSelfFromCache(
			ref PositionElementsInfo info )
		{
			bool lineItemsAdded = false;

			int top = info.currLineInfo.Top;
			bool wrapText = info.WrapTextEnabled;

			if ( this.HasLineItemCache )
			{
				LineItemCache lineItems = this.cachedLineItems;

				if (info.currLineInfo.LayoutAreaLeft == lineItems.LayoutAreaLeft &&
					info.currLineInfo.LayoutAreaWidth == lineItems.LayoutAreaWidth &&
					wrapText == lineItems.WrapText
					)
				{
					int diffOffset = top - lineItems.Top;

					// AS 4/24/06
					// To ensure we populate the container for the element for which
					// we're using the cache, we need to maintain a flag whether we're
					// positioning from cache or directly.
					//
					bool wasPositioningFromCache = this.isPositioningFromCache;
					this.isPositioningFromCache = true;

					try
					{
						foreach ( LineItem cachedLineItem in this.CachedLineItems )
						{
							if (cachedLineItem == null) 
							{
								// SSP 5/16/05 - NAS 5.2 Word Wrap
								//
								info.WrapLine( wrapText );
							}
							else 
							{
								// If the line item was positioned in a container, it'll have an elem.
								// We need to copy that elem's Rect which will get offencially offset
								// with AddLineItem method called below.
								// 
								UIElement elem = cachedLineItem.Elem;
								if ( null != elem )
								{
									Point currRectLocation = cachedLineItem.OriginalElemLocation;
									currRectLocation.Offset( 0, diffOffset );
									cachedLineItem.OriginalElemLocation = currRectLocation;

									elem.Rect = new Rectangle( currRectLocation, elem.Rect.Size );
								}

								info.AddLineItem( cachedLineItem, false );
								lineItemsAdded = true;
							}
						}
					}
					finally
					{
						// reset the flag before we continue
						this.isPositioningFromCache = wasPositioningFromCache;
					}
				}
			}

			this.CachedLineItems.SetPosition(
				info.currLineInfo.LayoutAreaLeft, info.currLineInfo.LayoutAreaWidth, top, wrapText );

			if ( false == lineItemsAdded )
				this.CachedLineItems.Clear();

			return lineItemsAdded;
		}

		#endregion //PositionSelfFromCache

		#region ResetMeasurementCache/CleanMeasurementCache

		internal virtual void ResetMeasurementCacheHelper( TextMeasureCacheCategory textMeasureCacheCategories )
		{
			if ( this.HasLineItemCache )
			{
				if ( TextMeasureCacheCategory.LineItems == ( TextMeasureCacheCategory.LineItems & textMeasureCacheCategories ) )
					this.cachedLineItems = null;
			}
		}

		internal void ResetMeasurementCache( TextMeasureCacheCategory textMeasureCacheCategories )
		{
			for ( NodeBase n = this.GetPredecessor(); !( n is NodeBreakLine ) && ( n is NodeText || n is NodeInline ); n = n.GetPredecessor() )
			{
				n.ResetMeasurementCacheHelper( textMeasureCacheCategories );
			}

			if ( !( this is NodeBreakLine ) && ( this is NodeText || this is NodeInline ) )
			{
				for ( NodeBase n = this.GetSuccessor(); n is NodeText || n is NodeInline; n = n.GetSuccessor() )
				{
					n.ResetMeasurementCacheHelper( textMeasureCacheCategories );

					if ( n is NodeBreakLine )
						break;
				}
			}

			this.ResetMeasurementCacheHelper( textMeasureCacheCategories );
		}
		#endregion //ResetMeasurementCache/CleanMeasurementCache

		#region SetFirstChildNode

		internal void SetFirstChildNode( NodeBase firstChildNode )
		{
			this.SetFirstChildNode( firstChildNode, true );
		}
		internal void SetFirstChildNode( NodeBase firstChildNode, bool shouldResetMeasurementCache )
		{
			if ( this.firstChildNode == firstChildNode )
				return;

			this.firstChildNode = firstChildNode;

			if ( null != this.firstChildNode )
			{
				this.firstChildNode.prevSiblingNode = null;

				if ( shouldResetMeasurementCache )
					this.firstChildNode.ResetMeasurementCache( TextMeasureCacheCategory.All );
			}
		}
		#endregion //SetFirstChildNode

		#region SetNextSiblingNode

		internal void SetNextSiblingNode( NodeBase node )
		{
			this.SetNextSiblingNode( node, true );
		}

		internal void SetNextSiblingNode( NodeBase node, bool shouldResetMeasurementCache )
		{
			if ( this.nextSiblingNode == node 
				&& ( null == node || node.prevSiblingNode == this ) )
				return;

			if ( null != node )
			{
				node.prevSiblingNode = this;

				if ( shouldResetMeasurementCache )
					node.ResetMeasurementCache( TextMeasureCacheCategory.All );
			}
	
			this.nextSiblingNode = node;
		}
		#endregion //SetNextSiblingNode
    
		#region Class NodeEnumerable

		internal class NodeEnumerable : IEnumerable<NodeBase>
		{
			NodeBase node;
			bool traverseSiblings;

			internal NodeEnumerable( NodeBase node, bool traverseSiblings )
			{
				this.node = node;
				this.traverseSiblings = traverseSiblings;
			}

			#region IEnumerable<NodeBase> Members

			public IEnumerator<NodeBase> GetEnumerator()
			{
				if(false == this.traverseSiblings)
				{
					IEnumerator<NodeBase> iter = new DescendantNodesEnumerator(this.node);
					return iter;
				}

				return new ChildNodesEnumerator( this.node );
			}

			#endregion // IEnumerable<NodeBase> Members

			#region IEnumerable Members

			IEnumerator IEnumerable.GetEnumerator()
			{
				return ( (IEnumerable<NodeBase>)this ).GetEnumerator();
			}

			#endregion

			// AS 5/7/07 BR22544
			// We need a different enumerator than the ChildNodesEnumerator.
			// That one should enumerate the sibling nodes of the first child
			// node only.
			//
			#region DescendantNodesEnumerator
			private class DescendantNodesEnumerator : IEnumerator<NodeBase>, IDisposable
			{
				NodeBase subTree;
				NodeBase n;
				DescendantNodesEnumerator child;

				internal DescendantNodesEnumerator( NodeBase subTree )
				{
					this.subTree = subTree;
					this.Reset( );
				}


				#region IEnumerator<NodeBase> Members

				public NodeBase Current
				{
					get { return this.n; }
				}

				#endregion

				#region IEnumerator Members

				public void Reset()
				{
					this.n = null;
					this.child = null;
				}

				public bool MoveNext()
				{
					if (this.n == null)
						this.n = this.subTree;
					else if (this.child != null || this.subTree.FirstChildNode != null)
					{
						do
						{
							if (this.child == null)
								this.child = new DescendantNodesEnumerator(this.subTree.FirstChildNode);

							if (this.child.MoveNext())
							{
								this.n = this.child.Current;
								break;
							}
							else
							{
								NodeBase childSibling = this.child.subTree.NextSiblingNode;

								if (childSibling != null)
								{
									this.child = new DescendantNodesEnumerator(childSibling);
								}
								else
								{
									return false;
								}
							}
						}
						while (this.child != null);
					}
					else
						return false;

					return null != this.n;
				}

				object System.Collections.IEnumerator.Current 
				{
					get { return this.n; }
				}

				#endregion

				void IDisposable.Dispose()
				{
					if ( null != this.child )
						( ( IDisposable )this.child ).Dispose( );
				}
			}
			#endregion // DescendantNodesEnumerator

			#region ChildNodesEnumerator
			private class ChildNodesEnumerator : IEnumerator<NodeBase>
			{
				NodeBase first;
				NodeBase n;

				internal ChildNodesEnumerator( NodeBase first )
				{
					this.first = first;
					this.n = null;
				}


				#region IEnumerator<NodeBase> Members

				public NodeBase Current
				{
					get { return this.n; }
				}

				#endregion

				#region IEnumerator Members

				public void Reset()
				{
					this.n = null;
				}

				public bool MoveNext()
				{
					this.n = null == this.n ? this.first : this.n.NextSiblingNode;
					return null != this.n;
				}

				object System.Collections.IEnumerator.Current 
				{
					get { return this.n; }
				}

				#endregion

				#region IDisposable Members

				void IDisposable.Dispose()
				{
				}

				#endregion
			}
			#endregion //ChildNodesEnumerator
		}
		#endregion //Class NodeEnumerable

		#region LineItemCache Class

		internal class LineItemCache : Collection<LineItem>
		{
			private int layoutAreaLeft = int.MinValue;
			private int layoutAreaWidth = int.MinValue;
			private int top = int.MinValue;
			private bool wrapText;

			internal void Reset( )
			{
				this.layoutAreaLeft = int.MinValue;
				this.layoutAreaWidth = int.MinValue;
				this.top = int.MinValue;
				this.Clear();
			}

			public void SetPosition( int layoutAreaLeft, int layoutAreaWidth, int top, bool wrapText )
			{
				this.layoutAreaLeft = layoutAreaLeft;
				this.layoutAreaWidth = layoutAreaWidth;
				this.top = top;
				this.wrapText = wrapText;
			}

			/// <summary>
			/// Gets or sets the location used when calculating the position of an item.
			/// </summary>
			public int LayoutAreaLeft
			{
				get{ return this.layoutAreaLeft; }
				set{ this.layoutAreaLeft = value; }
			}

			/// <summary>
			/// Gets or sets the width used when calculating the position of an item.
			/// </summary>
			public int LayoutAreaWidth
			{
				get{ return this.layoutAreaWidth; }
				set{ this.layoutAreaWidth = value; }
			}

			/// <summary>
			/// Gets or sets the top used when calculating the position of an item.
			/// </summary>
			public int Top
			{
				get { return this.top; }
				set { this.top = value; }
			}

			/// <summary>
			/// Gets or sets whether wrap text used when calculating the position of an item.
			/// </summary>
			public bool WrapText
			{
				get { return this.wrapText; }
				set { this.wrapText = value; }
			}
		}
		#endregion // LineItemCache Class

		#endregion //Old Approach
	}
}
