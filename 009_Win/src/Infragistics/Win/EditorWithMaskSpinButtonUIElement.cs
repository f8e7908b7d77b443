/*
 * Shows an up and a down spin button stacked inside a masked-edit embeddable element and turns
 * their clicks into increment or decrement calls on the editor's EditInfo. The constructor calls
 * ResetSpinButtons, which builds both buttons and wires them to one shared click handler.
 * PositionChildElements splits the area between the buttons on each layout and rechecks whether
 * each may be enabled. After every click, both buttons' enabled state is checked again. The button
 * look comes from the display style of the ancestor embeddable element.
 */
using Infragistics.Win.AppStyling;
using System;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win
{
	/// <summary>
	/// UIElement that displays both spin buttons (represents both spin buttons).
	/// </summary>
	internal class EditorWithMaskSpinButtonUIElement : UIElement
	{
		/// <summary>
		/// Both buttons are set by ResetSpinButtons, so they are non-null once the constructor has
		/// run.
		/// </summary>
		private EditorWithMaskSpinScrollButtonUIElement buttonInc;	// increment button
		private EditorWithMaskSpinScrollButtonUIElement buttonDec;	// decrement button
		/// <summary>
		/// Created lazily by ElementClickHandler and reused for every subscription and
		/// unsubscription.
		/// </summary>
		private UIElementEventHandler uiElementEventHandler = null;
		/// <summary>
		/// Both delays are passed to the buttons only when they are created, so a change takes
		/// effect only after ResetSpinButtons rebuilds them.
		/// </summary>
		private int autoRepeatDelay = 150;
		private int initialDelay = 750;
		/// <summary>
		/// Filled lazily by UIRole the first time it is read while empty.
		/// </summary>
		private UIRoleCache roleCache;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		internal EditorWithMaskSpinButtonUIElement( UIElement parent ) : base(parent)
		{
			this.ResetSpinButtons();
		}

		/// <summary>
		/// The shared handler is removed from any old buttons before they are disposed, so a
		/// disposed button no longer reaches OnElementClick. New buttons get their enabled state
		/// before the handler is attached.
		/// </summary>
		internal void ResetSpinButtons()
		{
			if ( null != this.buttonDec )
			{
				this.buttonDec.ElementClick -= this.ElementClickHandler;
				this.buttonDec.Dispose();
			}
			
			if ( null != this.buttonInc )
			{
				this.buttonInc.ElementClick -= this.ElementClickHandler;
				this.buttonInc.Dispose();
			}

			this.buttonInc = new EditorWithMaskSpinScrollButtonUIElement( this, 
				ScrollButton.Up, this.autoRepeatDelay, this.initialDelay );
			
			this.buttonDec = new EditorWithMaskSpinScrollButtonUIElement( this, 
				ScrollButton.Down, this.autoRepeatDelay, this.initialDelay );
			
			this.buttonInc.Enabled = this.CanSpin( this.buttonInc.Direction );
			this.buttonDec.Enabled = this.CanSpin( this.buttonDec.Direction );

			this.buttonInc.ElementClick += this.ElementClickHandler;
			this.buttonDec.ElementClick += this.ElementClickHandler;
		}




		/// <summary>
		/// Gets the EditorWithMaskEmbeddableUIElement this UIElement is associated with.
		/// </summary>
		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get	
			{ 
				return (EditorWithMaskEmbeddableUIElement)this.GetAncestor(typeof(EditorWithMaskEmbeddableUIElement));
			}
		}

		/// <summary>
		/// Up and Right both count as increment. With an EditInfo the answer comes from
		/// EditInfo.CanSpin. Without one, spinning is allowed only while the owner reports the
		/// element enabled. With no embeddable ancestor, spinning is never allowed.
		/// </summary>
		internal bool CanSpin( ScrollButton direction )
		{
			EditorWithMaskEmbeddableUIElement editorWithMaskEmbeddableElement = this.MaskedEditEmbeddableElement;

			if (null != editorWithMaskEmbeddableElement)
			{
				EditInfo mei = editorWithMaskEmbeddableElement.EditInfo;

				if (null != mei)
				{
					bool isUp = ScrollButton.Up == direction || ScrollButton.Right == direction;
					return mei.CanSpin(isUp);
				}
				else
				{
					if ( !editorWithMaskEmbeddableElement.Owner.IsEnabled( editorWithMaskEmbeddableElement.OwnerContext ) )
						return false;
				}


				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the button style (based on the scrollbar style).
		/// </summary>
		internal UIElementButtonStyle ButtonStyle
		{
			// Standard display asks the owner first and falls back to the resolved app-style
			// value, turning Default into Button. Office2000 and the listed Office, Visual Studio,
			// Vista and ribbon styles give Borderless. Any other style keeps Button.
			get
			{
				EditorWithMaskEmbeddableUIElement emb = this.MaskedEditEmbeddableElement;

				if ( null == emb )
					return UIElementButtonStyle.Button;

				EmbeddableEditorBase				editor = emb.Editor;
				EmbeddableEditorOwnerBase			owner = emb.Owner;
				object								context = emb.OwnerContext;
				UIElementButtonStyle				buttonStyle = UIElementButtonStyle.Button;
				
				if ( null != editor && null != owner )
				{
					EmbeddableElementDisplayStyle	style = emb.DisplayStyle;
					buttonStyle = UIElementButtonStyle.Button;
					

					if ( EmbeddableElementDisplayStyle.Standard == style )
					{
						if ( !owner.GetButtonStyle( context, out buttonStyle ) )
							buttonStyle = StyleUtilities.GetResolvedButtonStyle( this, UIElementButtonStyle.Default, UIElementButtonStyle.Button );
					}
					else if ( EmbeddableElementDisplayStyle.Office2000 == style )
					{
						buttonStyle = UIElementButtonStyle.Borderless;
					}
					else if (style == EmbeddableElementDisplayStyle.OfficeXP		||
						style == EmbeddableElementDisplayStyle.Office2003			||
						style == EmbeddableElementDisplayStyle.VisualStudio2005		||
						style == EmbeddableElementDisplayStyle.Office2007			||
						style == EmbeddableElementDisplayStyle.WindowsVista			||
						style == EmbeddableElementDisplayStyle.ScenicRibbon			)
					{
						buttonStyle = UIElementButtonStyle.Borderless;
					}
				}

				return buttonStyle;
			}
		}

	
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }  
		}

		public override UIRole UIRole
		{ 
			get
			{
				if (this.roleCache.IsEmpty)
					this.roleCache = new UIRoleCache(this, "SpinButton");

				return this.roleCache.Role;
			}
		}

		/// <summary>
		/// Children are cleared and the same two instances re-added on every layout. The border
		/// adjustment applies only when the direct Parent is the embeddable element.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle	rect			= this.RectInsideBorders;

			UIElementButtonStyle	buttonStyle = this.ButtonStyle;

			EditorWithMaskEmbeddableUIElement			editorWithMaskEmbeddableElement = this.Parent as EditorWithMaskEmbeddableUIElement;

			bool fictious = false;

			if ( null != editorWithMaskEmbeddableElement &&	
				buttonStyle == UIElementButtonStyle.Flat )
			{
				UIElementBorderStyle borderStyle = editorWithMaskEmbeddableElement.BorderStyle;

				if ( borderStyle == UIElementBorderStyle.Solid ||
					borderStyle == UIElementBorderStyle.Dashed ||
					borderStyle == UIElementBorderStyle.Dotted )
				{
					//Subtract 1 & add 2 from height to take care of borders 
					//on top and bottom.

					if ( SpinButtonDisplayStyle.OnLeft == editorWithMaskEmbeddableElement.MaskedEdit.SpinButtonDisplayStyle )
					{
						rect.X = rect.X - 1;
					}
					else
						rect.X = rect.X + 1;

					rect.Y = rect.Y - 1;
					rect.Height = rect.Height + 2;

					fictious				= true;
				}
			}
 
			
			// For example, a height of 20 at Y 0 gives the increment button Y 0 and height 10. The
			// decrement button starts at 10, or 11 when borderless or adjusted, so its height is
			// 9.
			int halfHeight = rect.Height / 2;
			
			this.buttonInc.Rect = new Rectangle( rect.X, rect.Y, 
				rect.Width, halfHeight );
			
			int buttonTop = rect.Y + halfHeight;

			if (buttonStyle == UIElementButtonStyle.Borderless || fictious)
				buttonTop += 1;

			// Math.Max keeps tiny areas from going negative. A height of 0 with the extra pixel
			// would give -1, so it becomes 0.
			rect.Height = Math.Max(0, rect.Bottom - buttonTop);
			rect.Y		= buttonTop;

			this.buttonDec.Rect = rect;
			this.buttonDec.Enabled = this.CanSpin(this.buttonDec.Direction);
			this.buttonInc.Enabled = this.CanSpin(this.buttonInc.Direction);

			this.ChildElements.Add( this.buttonInc );
			this.ChildElements.Add( this.buttonDec );
		}

		#region UIElementEventHandler

		/// <summary>
		/// Gets the click handler for the embedded editor elements.
		/// </summary>
		private Infragistics.Win.UIElementEventHandler ElementClickHandler
		{
			get
			{
				// Create the event handler
				//
				if ( this.uiElementEventHandler == null )
					this.uiElementEventHandler = new UIElementEventHandler( this.OnElementClick );
 
				return this.uiElementEventHandler;
			}
		}

		/// <summary>
		/// Clicks from elements that are not spin buttons are ignored. Rechecking both buttons
		/// after the spin lets a button disable itself as soon as a limit is reached.
		/// </summary>
		private void OnElementClick(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			EditorWithMaskSpinScrollButtonUIElement button = e.Element as EditorWithMaskSpinScrollButtonUIElement;
			if ( null == button )
				return;

			this.SpinButtonClick(button.Direction);

			if ( null != buttonDec )
				this.buttonDec.Enabled = this.CanSpin( this.buttonDec.Direction );
			
			if ( null != buttonInc )
				this.buttonInc.Enabled = this.CanSpin( this.buttonInc.Direction );

		}

		#endregion // UIElementEventHandler

		#region SpinButtonClick
		/// <summary>
		/// Does nothing unless the embeddable ancestor exists and is in edit mode with an EditInfo.
		/// Up and Right ask for an increment.
		/// </summary>
		private void SpinButtonClick( ScrollButton direction )
		{
			EditorWithMaskEmbeddableUIElement editorWithMaskEmbeddableElement = this.MaskedEditEmbeddableElement;

			if ( null == editorWithMaskEmbeddableElement || 
				null == editorWithMaskEmbeddableElement.EditInfo )
				return;

			editorWithMaskEmbeddableElement.EditInfo.Spin( 
				ScrollButton.Up == direction || ScrollButton.Right == direction, false, true );
		}

		#endregion // SpinButtonClick
	}
}
