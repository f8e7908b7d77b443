using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// SpinButtonUIElement used by the EmbeddableEditorSpinButtons.
	/// </summary>
	public class EditorButtonSpinButtonUIElement : SpinButtonUIElement
	{
		#region Member Variables

		private SpinEditorButton spinEditorButton;

		// SSP 5/17/07 BR22952 - Optimizations
		// Cache the role in a member variable.
		// 
		private Infragistics.Win.AppStyling.UIRoleCache roleCache;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// EmbeddableEditorButtonSpinButton constructor.
		/// </summary>
		public EditorButtonSpinButtonUIElement( Orientation orientation, UIElement parent,
			int autoRepeatDelay, int initialDelay,
			SpinButtonTypes spinButtons) : base( orientation, parent, autoRepeatDelay, initialDelay, spinButtons )
		{
		}

		#endregion Constructor

		#region Button

		/// <summary>
		/// The EmbeddableEditorSpinButton used by this UIElement.
		/// </summary>
		public SpinEditorButton Button
		{
			get
			{
				return this.spinEditorButton;
			}
			set
			{
				if ( value == this.spinEditorButton )
					return;

				// SSP 5/17/07 BR22952 - Optimizations
				// 
				this.roleCache.Reset( );

				if ( null != this.spinEditorButton )
					this.spinEditorButton.SubObjectPropChanged -= new Shared.SubObjectPropChangeEventHandler(this.OnButtonPropChanged);

				this.spinEditorButton = value;

				this.PrimaryContext = this.spinEditorButton;

				if ( null != this.spinEditorButton )
					this.spinEditorButton.SubObjectPropChanged += new Shared.SubObjectPropChangeEventHandler(this.OnButtonPropChanged);
			}
		}

		internal SpinEditorButton ButtonResolved
		{
			get
			{
				return this.spinEditorButton;
			}
		}

		private EmbeddableUIElementBase HighestEditorElement
		{
			get
			{
                // SSP 8/27/04 UWE618
                // This is a highest level embeddable element so it can simply get the ancestor
                // as an embeddable UI element rather to the highest level embeddable element.
                // 
                // ------------------------------------------------------------------------------
				EmbeddableUIElementBase element = this.GetAncestor( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

                if ( null != element )
                    element = element.HighestLevelEmbeddableElement;
                // ------------------------------------------------------------------------------

                return element;
			}
		}

		
		/// <summary>
		/// Gets the button style.
		/// </summary>
		protected internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;
				SpinEditorButton spEditorButton = this.ButtonResolved;

				UIElementButtonStyle buttonStyle = null != spEditorButton ? spEditorButton.GetButtonStyleHelper( this ) : UIElementButtonStyle.Default;
				
				// SSP 8/8/05 BR05173
				// Take into account the DisplayStyle on the editor. We should return ButtonStyle.Flat if the
				// DisplayStyle resolves to Adorned.
				// 
				if ( null != highestEditorElement )
				{
					EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle( highestEditorElement, buttonStyle );
					
					if ( EmbeddableElementDisplayStyle.WindowsVista == displayStyle )
						return UIElementButtonStyle.WindowsVistaButton;
					else if ( EmbeddableElementDisplayStyle.Standard != displayStyle )
						return UIElementButtonStyle.Flat;
				}

				if ( UIElementButtonStyle.Default != buttonStyle )
					return buttonStyle;

				// If the editor is there then get the style from it.
				if ( null != highestEditorElement )
				{
					UIElementButtonStyle style = UIElementButtonStyle.Button3D;
					if ( highestEditorElement.Owner.GetButtonStyle( highestEditorElement.OwnerContext, out style ) ) 
						return style;
				}

				return base.ButtonStyle;
			}
		}

		/// <summary>
		/// Called when a property of the spin editor button changes.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change.</param>
		protected virtual void OnButtonPropChanged( Shared.PropChangeInfo propChangeInfo )
		{
			if ( !this.childElementsCollectionDirty )
			{
				this.childElementsCollectionDirty = true;

				if ( null != this.Parent )
					this.Parent.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// This method is overridden from SpinButtonUIElement.
		/// It causes the APpropriate 'DropDown' event to be fired for the spinEditorButton in case
		/// the SpinButton.SpinButtonType is not NextOrPreviousItem. Otherwise it calls the SpinEditorButton's 'Click'
		/// method.
		/// </summary>
		/// <param name="direction">The Direction of the Click : up or down</param>
		/// <param name="buttonType">Indicates which Spin Button was just pressed</param>
		protected override void SpinButtonClick( ScrollButton direction, SpinButtonTypes buttonType )
		{
			if ( null == this.Button )
				return;

			// SSP 8/27/04 UWE618
			// Use the highest level embeddable ui element instead of the element returned
			// from GetAncestor. The ancestor element is not the highest in the hierarchy of
			// embeddable ui elements.
			// 
			EmbeddableUIElementBase highestEditorElement = this.HighestEditorElement;

			// The button calls require the editor to be in edit mode unless the owner
			// always raises editor button events.
			//
			if ( !this.Button.Editor.IsInEditMode &&
				null != highestEditorElement && !highestEditorElement.Owner.AlwaysRaiseEditorButtonEvents( highestEditorElement.OwnerContext ) )
				throw new NotSupportedException( "The editor must be in edit mode." );

			// Raise ButtonClick
			//
			SpinButtonItem currentItem;
			// Fire the appropriate button's event.
			//
			SpinButtonClickEventArgs e;

			switch( buttonType ) 
			{
				case SpinButtonTypes.FirstOrLast:
					if ( direction == ScrollButton.Left ||
						direction == ScrollButton.Down ) 
						currentItem = SpinButtonItem.First;
					else
						currentItem = SpinButtonItem.Last;					
					break;
				case SpinButtonTypes.NextOrPreviousPage:
					if ( direction == ScrollButton.Left ||
						direction == ScrollButton.Down ) 
						currentItem = SpinButtonItem.PreviousPage;
					else
						currentItem = SpinButtonItem.NextPage;					
					break;
				default:
					// Set this value regardless in case it is a simple scroll bar with no spin down buttons i.e. RightOnly
					//
					if ( direction == ScrollButton.Left ||
						direction == ScrollButton.Down ) 
						currentItem = SpinButtonItem.PreviousItem;
					else
						currentItem = SpinButtonItem.NextItem;					
					break;
			}

            // SSP 8/27/04 UWE618
            // Use the highestEditorElement var that's set above instead of computing it again.
            //
            EmbeddableEditorOwnerBase owner = null != highestEditorElement ? highestEditorElement.Owner : null;
            object ownerContext = null != highestEditorElement ? highestEditorElement.OwnerContext : null;

            e = new SpinButtonClickEventArgs( this.Button, owner, ownerContext, currentItem );

			this.Button.OnSpinButtonClick( e );
		}



		/// <summary>
		/// Returns true if the editorSpinButton can be scrolled in the given direction
		/// otherwise it returns false.
		/// <br/><br/>
		/// This overridde is overridden to take into an account the SpinEditorButton. It 
		/// determines whether the SpinEditorButton can raise an event for the given direction
		/// on the button.
		/// </summary>
		/// <param name="direction">The Direction of a given button 'ScrollButton.Up' or 'ScrollButtonDown.'</param>
		/// <param name="buttonType">The SpinButtonTypes.  SpinButtonTypes.NextOrPreviousItem, 
		/// SpinButtonTypes.NextOrPreviousPage
		/// or SpinButtonTypes.FirstOrLast</param>
		protected override bool CanSpin(ScrollButton direction, SpinButtonTypes buttonType)
		{
			if ( null == this.ButtonResolved )
				return false;

			switch ( buttonType )
			{
				// Min,Max
				case( SpinButtonTypes.FirstOrLast ):
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down ) 
						return this.ButtonResolved.CanSpinFirst;
					else
						return this.ButtonResolved.CanSpinLast;

					// Previous, Next page
				case( SpinButtonTypes.NextOrPreviousPage ):
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down ) 
						return this.ButtonResolved.CanSpinPreviousPage;
					else
						return this.ButtonResolved.CanSpinNextPage;

					// Previous, Next item
				default:
					if ( direction == ScrollButton.Left || direction == ScrollButton.Down ) 
						return this.ButtonResolved.CanSpinPreviousItem;
					else
						return this.ButtonResolved.CanSpinNextItem;
			}
		}

		/// <summary>
		/// Creates the spin button element.
		/// </summary>
		/// <param name="direction">Direction of the spin button element.</param>
		/// <param name="autoRepeatDelay">Interval of each repeated event in ms.</param>
		/// <param name="initialDelay">Time before the first repeated event is fired.</param>
		/// <param name="buttonType">Specifies what limit does this button when spinning. Whether it spins to the end value or to the next or previous page, etc... </param>
		/// <returns></returns>
		protected override SpinScrollButtonUIElement CreateSpinScrollButton(ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType)
		{
			return new EditorButtonSpinScrollButtonUIElement( this, direction, autoRepeatDelay, initialDelay, buttonType );
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();
		}

		// SSP 5/17/07 BR22952 - Optimizations
		// Cache the role in a member variable.
		// Overrode UIRole.
		//
		/// <summary>
		/// Returns the role associated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				if ( this.roleCache.IsEmpty )
				{
					SpinEditorButton button = this.ButtonResolved;
					if ( null == button )
						return base.UIRole;

					this.roleCache = new AppStyling.UIRoleCache( this, button.UIRoleName );
				}

				return this.roleCache.Role;
			}
		}

		#endregion Button
	}
}
