using System;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;


namespace Infragistics.Win
{
	/// <summary>
	/// CheckBox UIElement.
	/// </summary>
	public class CheckBoxUIElement : ButtonWithTextUIElementBase, IButtonDrawStateSource
	{
		private CheckState			checkState;
		private CheckIndicatorUIElement checkIndicator;
		private bool				threeState;
		private bool                drawBackColor = true;

		protected ContentAlignment	checkAlignValue;
		private bool				readOnly;
		
        /// <summary>
		/// Initializes a new instance of <see cref="CheckBoxUIElement"/>.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		public CheckBoxUIElement( UIElement parent ) : base(parent)
		{
			this.checkAlignValue = ContentAlignment.MiddleLeft;
			this.checkState = CheckState.Unchecked;
			
			this.checkIndicator = new CheckIndicatorUIElement( this, this );
			this.checkIndicator.ThreeState = false;
			this.threeState = false;
		}
		/// <summary>
		/// Returns the element button state.
		/// </summary>
        public override UIElementButtonState ButtonState
        {
			get
			{
				UIElementButtonState buttonState = base.ButtonState;
				if ( this.CheckState == CheckState.Checked )
					buttonState |= UIElementButtonState.StateButtonDown;
				else if ( this.CheckState == CheckState.Indeterminate )
					buttonState |= UIElementButtonState.Indeterminate;
				return buttonState;
			}
		}
		/// <summary>
		/// Initializes state without dirtying it.
		/// </summary>
		/// <param name="threeState">Whether or not to include third state.</param>
		/// <param name="checkState">Check state to initialize.</param>		
		public void InitializeState( bool threeState, CheckState checkState )
		{
			if ( this.checkIndicator != null )
					this.checkIndicator.ThreeState = threeState;
			this.threeState = threeState;
			this.checkState = checkState;
		}
		#region Code to support IButtonDrawStateSource
		/// <summary>
		/// Returns the elements check state.
		/// </summary>
		CheckState IButtonDrawStateSource.CheckState
		{
			get{ return this.CheckState; }
		}

		/// <summary>
		/// Returns the elements ButtonState.
		/// </summary>
		UIElementButtonState IButtonDrawStateSource.ElementButtonState
		{
			get{ return this.ButtonState; }
		}
		
		/// <summary>
		/// Returns the element's ButtonState as a ButtonState enum values.
		/// </summary>
		ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				ButtonState buttonDrawState	= System.Windows.Forms.ButtonState.Normal;
				if ( ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
					buttonDrawState |= System.Windows.Forms.ButtonState.Pushed;

                if (CheckState.Checked == this.checkState ||
                    CheckState.Indeterminate == this.checkState)
                    buttonDrawState |= System.Windows.Forms.ButtonState.Checked;
				if ( !this.Enabled )
					buttonDrawState |= System.Windows.Forms.ButtonState.Inactive;

				// Set flat mode style if in flat mode.
				//
				ControlUIElementBase controlElement = this.ControlElement;
				if ( null != controlElement && controlElement.UltraControl.IsFlatMode )
					buttonDrawState |= System.Windows.Forms.ButtonState.Flat;

				return buttonDrawState;
			}
		}
		#endregion // Code to support IButtonDrawStateSource

		/// <summary>
		/// Positions the text element relative to the check button.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Invalidate cached collection
			// Do not access ChildElements property in order to invalidate it since that
			// would instantiate the collection.
			// 
			this.childElementsCollection = null;

			// Added check for null
			if ( this.checkIndicator == null )
				return;

			this.ChildElements.Add( this.checkIndicator );
			this.checkIndicator.Rect = this.CheckRect;
			
			// Added check for null
			if ( this.textElement == null )
				return;

			this.ChildElements.Add( this.textElement );

			// In the case when this check box editor is in an embeddable editor inside a cell, the embeddable element
			// will be in charge of entering and exiting the edit mode as the mouse button is pressed. So, remove any
			// mouse buttons set on the text element that may be capturing mouse button events.
			//
			this.textElement.FocusableMouseButtons = MouseButtons.None;

			// The text rect is a derived calculated property rather than being set.
			this.textElement.Rect = this.TextRect;
		}

		
		/// <summary>
		/// Returns the check indicator elements size. This is a utility property, that can be overridden by 
		/// descendents who supply their own check indicator element but need
		/// to get a handle on the assumed size without having to access the
		/// check indicator.
		/// </summary>
		public virtual System.Drawing.Size CheckSize
		{
			get
			{
				return UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, this );
			}
		}


		/// <summary>
		/// Returns the out of containter check indicator rect.
		/// </summary>
		public virtual Rectangle CheckRect
		{
			get
			{
                Rectangle rect = this.Rect;

                System.Drawing.Size size = this.CheckSize;
                Rectangle checkrect = new Rectangle(rect.Left, rect.Top, 
                    size.Width, size.Height);
				
                int left = 0;
                int top = 0;
				switch ( this.checkAlignValue )
				{
					case ContentAlignment.TopCenter:
					case ContentAlignment.BottomCenter:						
					case ContentAlignment.MiddleCenter:
						left = ( rect.Width - checkrect.Width ) / 2;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.BottomRight:
					case ContentAlignment.MiddleRight:
						left = ( rect.Width - checkrect.Width );
						break;
				}

				switch ( this.checkAlignValue )
				{
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						top = ( rect.Height - checkrect.Height ) / 2;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						top = ( rect.Height - checkrect.Height );
						break;
				}

				checkrect.Offset( left, top );

				return checkrect;
			}
		}

		
		/// <summary>
		/// Returns the text rectangle.
		/// </summary>
		public override Rectangle TextRect
		{
			get
			{
				Rectangle textRect = this.rectValue;
				Rectangle checkrect = this.CheckRect;
                
				int paddingAddition = 2;
				checkrect.Inflate( paddingAddition, paddingAddition );

				switch ( this.checkAlignValue )
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						textRect.Width -= checkrect.Width;
						textRect.Offset( checkrect.Width, 0 );
						break;
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
						Rectangle rect = this.Rect;
						textRect.Height = rect.Bottom - checkrect.Bottom;
						textRect.Offset( 0, checkrect.Bottom - rect.Top );
						break;
					case ContentAlignment.BottomCenter:
						textRect.Height -= checkrect.Height;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						textRect.Width -= checkrect.Width;
						break;
				}
				return textRect;
			}
		}

		/// <summary>
		/// Handles the click event.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( this.leftButtonDown && 
				this.CanClickButton )
			{
				if ( this.checkState == CheckState.Unchecked )
					this.checkState = CheckState.Checked;
				else if ( this.ThreeState &&
					this.checkState == CheckState.Checked )
					this.checkState = CheckState.Indeterminate;
				else
					this.checkState = CheckState.Unchecked;

				this.OnCheckStateChange( );

                // When a checkbox that's embedded in a cell is checked or unchecked, the cell refreshes itself.
                // Also if the new check value is different from the underlying value, it goes into the edit 
                // mode.
                //
                EmbeddableUIElementBase elem = (EmbeddableUIElementBase)this.GetAncestor( typeof( EmbeddableUIElementBase ) );
                if ( null != elem && null != elem.Owner )
                {
                    EmbeddableClickEventArgs clickArgs = new EmbeddableClickEventArgs( elem, false );
                    elem.Owner.OnEditorClick( elem, clickArgs );
                }
			}
			else
			{
				base.OnClick();
			}
		}

		/// <summary>
		/// Invalidates the check indicator. 
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			this.checkIndicator.Invalidate();
		}

        /// <summary>
        /// Gets or sets the CheckState of the element.
        /// </summary>
        public override CheckState CheckState
        {
            get
			{
				return this.checkState;
			}
			set
			{
				if (this.checkState == value)
					return;

				this.checkState = value;

				// Only invalidate when the root element is not in the paint process.
				// 
				if ( ! this.Parent.IsDrawing )
				{
					this.InvalidateBtnStateArea();
					base.OnClick();
				}
			}
		}

		/// <summary>
		/// Gets or sets the alignment of the check button.
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get
			{
				return this.checkAlignValue;
			}
			set
			{
				if ( !Enum.IsDefined( typeof(ContentAlignment), value ) )
					throw new System.ArgumentException();
                
				if ( value != this.checkAlignValue )
				{
					this.checkAlignValue = value;

					if ( !this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether or not the check box has a three state appearance.
		/// </summary>
		public override bool ThreeState
		{
			get
			{
				return this.threeState;
			}
			set
			{
				if ( this.threeState == value )
					return;

				this.threeState = value;
				this.checkIndicator.ThreeState	= value;

				if ( !this.Parent.IsDrawing && CheckState.Indeterminate == this.CheckState )
					this.InvalidateBtnStateArea();
			}
		}

		/// <summary>
		/// Returns UIElementButtonStyle.Borderless.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get{ return UIElementButtonStyle.Borderless; }
		}

		/// <summary>
		/// Overridden. Used to initialize the appearance for this element.
		/// </summary>
		/// <param name="appearance">Unresolved appearance data.</param>
		/// <param name="requestedProps">Property ids to resolve.
		/// Modified to remove any properties that were resolved.</param>
		protected override void InitAppearance(
			ref AppearanceData	appearance,
			ref AppearancePropFlags requestedProps )
		{
			// If it exists and if there are properties remaining, merge the
			// appearance with the passed appearance structure, modifying the
			// parameters to remove any properties we find.
			//
			if ( this.Appearance != null )
			{
				this.Appearance.MergeData( ref appearance,
					ref requestedProps );

				// Note that the other properties (for hl and sel states) are
				// their own appearances, so they'll get resolved when their
				// elements get positioned.
			}
		}

		/// <summary>
		/// Return if the UIElement is Mouse Active
		/// For Efficient Hit detection
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get{ return true; }
		}

        /// <summary>
        /// Indicates whether or not the check box background color is drawn. If this property is set
        /// to false then only the check and the text are drawn. Default value is true.
        /// </summary>
        public bool DrawsBackColor
        {
            get { return this.drawBackColor; }
            set { this.drawBackColor = value; }
        }

        /// <summary>
        /// Draws the background color if the element is set up to draw it.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // If it's not setup to draw the back color then don't call the base...
            //
            if (this.drawBackColor)
                base.DrawBackColor(ref drawParams);
        }


		/// <summary>
		/// Returns text area of the text element. If there is none then returns empty rectangle.
		/// </summary>
		public System.Drawing.Rectangle TextArea
		{
			get
			{
				if ( null == this.textElement )
					return System.Drawing.Rectangle.Empty;
				return this.textElement.TextArea;
			}
		}


		/// <summary>
		/// Specifies whether the CheckBox UI element is read-only. If this is set to true then
		/// will not be able to click on the the check box.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;

			}
			set
			{
				this.readOnly = value;
			}
		}
		
		/// <summary>
		/// Determines if the element can become clicked
		/// </summary>
		protected internal override bool CanClickButton
		{
			get
			{
				if ( this.readOnly )
					return false;

				return base.CanClickButton;
			}
		}

	}
}
