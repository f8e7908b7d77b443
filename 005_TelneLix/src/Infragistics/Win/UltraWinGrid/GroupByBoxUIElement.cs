using System;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	#region GroupByBoxUIElement

	/// <summary>
	/// The UIElement class for displaying a GroupByBox
	/// </summary>
	public class GroupByBoxUIElement : UIElement
	{
		internal GroupByBoxUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// GroupByBox UIElement constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="groupByBox"></param>
		public GroupByBoxUIElement( UIElement parent, GroupByBox groupByBox ) : this( parent )
		{
			this.InitializeGroupByBox( groupByBox );
		}

		/// <summary>
		/// Determines whether this element's descendants should be included in a
		/// descendant search.
		/// </summary>
		/// <param name="type">The search type</param>
		/// <param name="contexts">A list of objects for which contexts searches
		/// have been requested. A descendant will only be returned if its
		/// corresponding object is found in this list.</param>
		/// <returns>True to include this element's descendants in the search
		/// results; otherwise false.</returns>
		/// <remarks>
		/// <para class="body">For example, if the method is being called
		/// on behalf of a search for the HeaderUIElement of a specific
		/// column, the system will pass in a type of HeaderUIElement
		/// and an object whose value is that of the UltraGridColumn in
		/// question. Your implementation should use this information
		/// to determine whether elements being contributed by this
		/// element (or it's descendants, if nested elements return
		/// false from this function) might have the specified object 
		/// in the context list of the specified type.</para>
		/// </remarks>
		protected override System.Boolean ContinueDescendantSearch( System.Type type, System.Object[] contexts )
		{
			if ( typeof( DataAreaUIElement ) == type
				|| typeof( AddNewBoxUIElement ) == type )
			{
				return false;
			}
            // Since a Header's context would never be a group by box
            // button it does not make sense to drill into them.
            //
			if ( null != contexts )
			{
				for (int i = 0; i < contexts.Length; i++)
				{
					object context = contexts[i];
					
					if ( null != context )
					{
						if ( context is UltraGridRow
							|| context is UltraGridCell
							|| context is RowScrollRegion
							|| context is ColScrollRegion
							|| context is AddNewBox )
						{
							// no need to look at descendants
							return false;
						}
					}
				}
			}

			return true;
		}

			#region PromptProvider

        private TextProviderBase PromptProvider
		{
			get
			{
				if ( null == this.promptProvider )
					this.promptProvider = new GroupByBoxPromptProvider( this );

				return this.promptProvider;
			}
		}

			#endregion PromptProvider

			#region GroupByBox

		/// <summary>
		/// GroupByBox that this element is displaying.
		/// </summary>
		public GroupByBox GroupByBox
		{
			get
			{
				return (GroupByBox)this.PrimaryContext;
			}
		}

		internal void InitializeGroupByBox( GroupByBox groupByBox )
		{
			this.PrimaryContext = groupByBox;
		}
			#endregion GroupByBox

		#region GetContext
		public override object GetContext( Type type, bool checkParentElements )
		{
			if ( typeof( GroupByBox ) == type )
				return this.PrimaryContext;

            if ( typeof( SpecialBoxBase ) == type )
				return this.PrimaryContext;

			return base.GetContext( type, checkParentElements );

		}
		#endregion GetContext


		#region BorderStyle
		/// <summary>
		/// The border style that should be applied to the UIElement
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( null == this.GroupByBox || this.GroupByBox.BorderStyle == UIElementBorderStyle.Default )
					return UIElementBorderStyle.None;

				return this.GroupByBox.BorderStyle;
			}

		}

		#endregion BorderStyle


		#region InitAppearance
		/// <summary>
		/// Called before the element is to be drawn, this method gives the element the
		/// opportunity to specify its appearance.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method is not called for elements whose <b>Visible</b> property
		/// is false, nor is it called if one of the calling elements sets the <b>SkipChildren</b>
		/// property to true for the drawing phase of the operation. If overridden, this method
		/// should set only those members of the AppearanceData structure for which it has an explicit
		/// value to contribute. It should also accumulate into the AppearancePropFlags enum the value
		/// for each appropriate AppearanceData field for which it is contributing a value. If 
		/// overridden, the base class method should <b>always</b> be called in order to allow nested
		/// UIElement-derived objects the opportunity to contribute to the appearance.
		/// </para>        
		/// </remarks>
		/// <param name="appearance">An Appearance object whose properties 
		/// reflect the resolved appearance attributes of this UltraGridRow. This will never be a 
		/// null reference.</param>
		/// <param name="requestedProps">Members of this enumeration indicate which properties of 
		/// the Appearance object the caller is interested in.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			this.GroupByBox.ResolveAppearance( ref appearance, requestedProps );
		}
		#endregion InitAppearance

		#region PositionChildElements


		/// <summary>
		/// Causes the element to position its child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// we move the existing element out and remember it in case we need one
			// and it happens to be there, we'll just reuse it. This avoids having
			// to create a whole bunch of new objects for each column
			UIElementsCollection oldCollection = this.childElementsCollection;

			// peform the positioning, using a new collection
			this.childElementsCollection = null;

			GroupByBox groupByBox = this.GroupByBox;
			
			Size promptSize = groupByBox.PromptSize;

			GroupByBox.ButtonDefinition[] buttons = groupByBox.GetButtons();

			Rectangle rcPrompt = Rectangle.Empty;

			if ( buttons.Length > 0 )
			{
                rcPrompt = this.Rect;
                rcPrompt.Width = 0;
                rcPrompt.Height = 4;
			}
			else
			{
				// get a GroupByBoxPromptUIElement
				GroupByBoxPromptUIElement groupByBoxPromptUIElem = (GroupByBoxPromptUIElement)
					ExtractExistingElement(oldCollection, typeof(GroupByBoxPromptUIElement), true);
				
				if ( groupByBoxPromptUIElem == null )
				{
					// there wasn't one, so we'll have to create a new one
					groupByBoxPromptUIElem = new GroupByBoxPromptUIElement( this, this.PromptProvider );
				}
				groupByBoxPromptUIElem.InitProvider(this.PromptProvider);
				
				Rectangle rcInsideBorders = this.RectInsideBorders;

				rcPrompt = new Rectangle( rcInsideBorders.Left + 6,
					rcInsideBorders.Top, 
					promptSize.Width, 
					rcInsideBorders.Height );

				rcPrompt.Inflate( 0, -6 );

				if (  groupByBox.HasPromptAppearance )
				{
					HAlign promptHAlign = groupByBox.PromptAppearance.TextHAlign;

					if ( promptHAlign != HAlign.Default )
						DrawUtility.AdjustHAlign( promptHAlign, ref rcPrompt, Rectangle.Inflate( rcInsideBorders, -6, 0 ) );

					VAlign promptVAlign = groupByBox.PromptAppearance.TextVAlign;

					if ( promptVAlign != VAlign.Default )
						DrawUtility.AdjustVAlign( promptVAlign, ref rcPrompt, rcInsideBorders );
				}

				groupByBoxPromptUIElem.Rect = rcPrompt;

				this.ChildElements.Add( groupByBoxPromptUIElem );
			}

			Rectangle rcBase = this.Rect;
			Rectangle rcLastButton = new Rectangle( rcBase.Left + 6, rcPrompt.Bottom + 2, 2 + promptSize.Width, 2 + promptSize.Height );

			rcLastButton.Width = 0;

			if ( groupByBox.Style == GroupByBoxStyle.DetailedHeight )
				rcLastButton.Y -= rcLastButton.Height / 2;

			UIElementsCollection groupByButtonElemcollection = new UIElementsCollection( buttons.Length );

			// draw the buttons
			if ( null != buttons
				&& buttons.Length > 0 )
			{
				for ( int i = 0; i < buttons.Length; i++ )
				{
					if ( buttons[i].Caption != null )
					{
						UIElement buttonUIElem = null;

						if ( null != buttons[i].column )
						{
							buttonUIElem = (UIElement)ExtractExistingElement(
								oldCollection, typeof(GroupByButtonUIElement), true );

							if ( null == buttonUIElem )
								buttonUIElem = new GroupByButtonUIElement( this, buttons[i] );

							((GroupByButtonUIElement)buttonUIElem).Initialize(buttons[i]);
						}
						else
						{
							buttonUIElem = (UIElement)ExtractExistingElement(
								oldCollection, typeof(GroupByBandLabelUIElement), true );

							if ( null == buttonUIElem )
								buttonUIElem = new GroupByBandLabelUIElement( this, buttons[i] );

							((GroupByBandLabelUIElement)buttonUIElem).init(buttons[i]);
						}

						Size buttonSize = groupByBox.GetButtonSize( buttons[i] );
						
							Rectangle rcButtonConnector = new Rectangle( rcLastButton.Right + 10,
								rcLastButton.Top + (groupByBox.Style == GroupByBoxStyle.DetailedHeight ? rcLastButton.Height / 2 : 0),
								buttonSize.Width,
								buttonSize.Height );

                   
							if ( groupByButtonElemcollection.Count > 0 )
							{
                                Rectangle rcConnector = new Rectangle(0, 0, 0, 0);
								if ( groupByBox.Style == GroupByBoxStyle.DetailedHeight )
								{
                                    rcConnector.Y = rcLastButton.Bottom;
                                    rcConnector.X = rcLastButton.Right - 8;
                                    rcConnector.Width = rcButtonConnector.Left - rcConnector.Left;
                                    rcConnector.Height = rcButtonConnector.Bottom - 4 - rcConnector.Top;
                                }
								else
								{
									rcConnector.Y = ( rcLastButton.Top + rcLastButton.Bottom ) / 2;
									rcConnector.X = rcLastButton.Right;
									rcConnector.Width = rcButtonConnector.Left - rcConnector.Left;
									UIElementBorderStyle buttonConnectorBorderStyle = groupByBox.ButtonConnectorStyle;
							
									if ( buttonConnectorBorderStyle == UIElementBorderStyle.Default )
										buttonConnectorBorderStyle = UIElementBorderStyle.Solid;

									if ( groupByBox.Layout != null )
										rcConnector.Height = groupByBox.Layout.GetBorderThickness( buttonConnectorBorderStyle );
									else
										rcConnector.Height = 2;

								}

								// Do the button Connector right here
								ButtonConnectorUIElement buttonConnector = new ButtonConnectorUIElement( this );

								buttonConnector.Rect = rcConnector;

								this.ChildElements.Add( buttonConnector );
							}

						buttonUIElem.Rect = rcButtonConnector;
						groupByButtonElemcollection.Add( buttonUIElem );
						rcLastButton = rcButtonConnector;

					}
				}
			}

			for (int i = 0; i < groupByButtonElemcollection.Count; i++ )
				this.ChildElements.Add( groupByButtonElemcollection[i] );
				
			if	(oldCollection != null)
					oldCollection.Clear();

			oldCollection = null;
		}
		#endregion PositionChildElements

		#region ClipChildren

		/// <summary>
		/// Determines whether child element display is clipped to the client rectangle.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
		#endregion ClipChildren

		#region IsAccessibleElement
		/// <summary>
		/// Indicates whether the element should be exposed via <see cref="Accessibility"/>.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				// we want this element to show up in accessibility
				return true;
			}
		}
		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// An AccessibleObject that represents the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is only called if the overridden <see cref="IsAccessibleElement"/>
		/// property returns true.</p>
		/// </remarks>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
					this.accessibleObject = this.GroupByBox.Layout.Grid.CreateAccessibilityInstance(this);

				return this.accessibleObject;
			}
		}
		#endregion //AccessibilityInstance

		#region UIRole
		/// <summary>
		/// Returns the UIRole associated with this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.GroupByBox.Layout, StyleUtils.Role.GroupByBox );
			}
		}
		#endregion //UIRole

		#region Private Variables
        private AccessibleObject accessibleObject = null;
		private GroupByBoxPromptProvider promptProvider;
		#endregion

    }// end of  GroupByBoxUIElement class


	#endregion Group By Box
}// end of namespace
