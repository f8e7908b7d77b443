namespace Infragistics.Win.Misc
{
	using System.Drawing;

	/// <summary>
	///		UI element that spans everything below the group box's header.
	/// </summary>
	public class GroupBoxContentAreaUIElement : UIElement
	{
		#region Output From Control

		private GroupBoxContentAreaBackgroundUIElement groupBoxContentAreaBackgroundUIElement;
		private GroupBoxContentAreaBorderUIElement groupBoxContentAreaBorderUIElement;

		#endregion Output From Control



		#region Constructor

		/// <summary>
		///		Creates a <see cref="GroupBoxContentAreaUIElement"/>
		/// </summary>
		/// <param name="parent">Specifies the parent element for the new element.</param>
		public GroupBoxContentAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion Constructor



		#region Overrides

		#region UIRole

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.GroupBox, StyleUtils.Role.UltraGroupBoxContentArea ); }
		}

		#endregion UIRole

		#endregion Overrides

		#region DrawImageBackground

		/// <summary>
		///		Used to derive custom classes that need to determine if and how an image
		///		should be drawn on their element.
		/// </summary>
		/// <param name="drawParams">Structure contains the necessary information for drawing background images.</param>
		/// 
		/// <remarks>
		///		<para class="body">
		///		The content area does not draw a background image; the group box is
		///		responsible for drawing it.
		///		</para>
		/// </remarks>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Do not draw background images with content area, groupbox is responsible for drawing background image.
			return;
		}

		#endregion DrawImageBackground

		#region InitAppearance

		/// <summary> Initializes an <see cref="AppearanceData"/></summary>
		/// <param name="appearance">The structure to initialize</param>
		/// <param name="requestedProps">Bitflags for properties that need to be initialized.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.GroupBox.ResolveContentAreaAppearance( ref appearance, ref requestedProps );

			// Don't paint the background here. It is drawn by the
			// background child element.
			appearance.BackColor = Color.Transparent;
			appearance.BackColor2 = Color.Transparent;
			appearance.BackColorDisabled = Color.Transparent;
			appearance.BackColorDisabled2 = Color.Transparent;

			requestedProps &= ~AppearancePropFlags.BackColor;
			requestedProps &= ~AppearancePropFlags.BackColor2;
			requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			requestedProps &= ~AppearancePropFlags.BackColorDisabled2;
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		///		Positions the background and border child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			this.groupBoxContentAreaBackgroundUIElement = null;
			this.groupBoxContentAreaBorderUIElement = null;

			if ( null == this.GroupBox || this.GroupBox.IsExpanded )
			{
				this.BackgroundElem.Rect = this.BackgroundElementRect;
				this.ChildElements.Add( this.BackgroundElem );
			}

			this.BorderElem.Rect = this.Rect;
			this.ChildElements.Add( BorderElem );
		}

		#endregion PositionChildElements

		#region Private Methods

		#region BackgroundElementRect

		private Rectangle BackgroundElementRect
		{
			get
			{
				Rectangle r = this.RectInsideBorders;

				if ( null == this.GroupBox )
					return r;

				r.Inflate( -1, -1 );

                GroupBoxBorderStyle border = this.GroupBox.BorderStyleResolved;
                if ( border == GroupBoxBorderStyle.RectangularInset || border == GroupBoxBorderStyle.RectangularRaised )
                {
                    r.Inflate( -2, -2 );
                }

				return r;
			}
		}
		#endregion BackgroundElementRect



		#region BackgroundElem

		internal GroupBoxContentAreaBackgroundUIElement BackgroundElem
		{
			get
			{
				if ( null == this.groupBoxContentAreaBackgroundUIElement )
				{
					this.groupBoxContentAreaBackgroundUIElement = new GroupBoxContentAreaBackgroundUIElement( this );
				}

				return this.groupBoxContentAreaBackgroundUIElement;
			}
		}
		#endregion BackgroundElem



		#region BorderElem

		internal GroupBoxContentAreaBorderUIElement BorderElem
		{
			get
			{
				if ( null == this.groupBoxContentAreaBorderUIElement )
				{
					this.groupBoxContentAreaBorderUIElement = new GroupBoxContentAreaBorderUIElement( this );
				}

				return this.groupBoxContentAreaBorderUIElement;
			}
		}
		#endregion BorderElem

		
		#endregion Private Methods

		#region GroupBox

		/// <summary>
		/// The <see cref="UltraGroupBox"/> containing the element.
		/// </summary>
		public UltraGroupBox GroupBox
		{
			get { return (this.Parent as UltraGroupBoxUIElement).GroupBox; }
		} 
		#endregion GroupBox
	}
}
