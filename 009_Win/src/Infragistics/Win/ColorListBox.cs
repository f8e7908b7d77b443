using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win
{
	#region ColorListBox
	/// <summary>
	/// Control that displays items representing colors in a listbox.
	/// </summary>
	[ToolboxItem(false)]
	public class ColorListBox : System.Windows.Forms.ListBox, IColorPickerChildControl
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="ColorListBox"/>.
		/// </summary>
		public ColorListBox()
		{
			if ( this.colorStyle == ColorStyle.WebColors )
				this.colors = new WebColorsCollection();
			else
				this.colors = new SystemColorsCollection();
			this.DrawMode = DrawMode.OwnerDrawFixed;

			// We don't want to be selectable around this so focus
			// doesn't remain with this control when it loses focus
			// or use the keyboard to close the dropdown (i.e. hitting escape).
			//
			this.SetStyle(ControlStyles.Selectable, false);


			Graphics graphics = DrawUtility.GetCachedGraphics(this);
			this.ItemHeight = (int)DrawUtility.MeasureString( graphics, "Wj", this.font ).Height;

			//for each color, add to listbox
			foreach (Color color in this.colors)
				this.Items.Add( color );
		}

		#endregion // Constructors

		#region Base Class Overrides

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing)
		{
			if ( this.colors != null )
				this.colors = null;

			if ( this.font != null )
			{
				this.font.Dispose();
				this.font = null;
			}

			if ( this.selectionCommittedDelegate != null )
				this.selectionCommittedDelegate = null;

			base.Dispose (disposing);
		}

		#region OnDrawItem
		/// <summary>
		/// Paints items in the current color of the item
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if ( this.Items.Count > 0 )
			{
				switch (this.DrawMode)
				{
					case DrawMode.Normal:
						base.OnDrawItem(e);
						break;
					case DrawMode.OwnerDrawFixed:
						e.DrawBackground();

						bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                        
						// We want to use this code when the item is selected regardless of whether it has focus.
						if ( selected )
							e.Graphics.FillRectangle( SystemBrushes.Highlight, e.Bounds );

						Rectangle displayRect = new Rectangle( 0, 0, 21, 9 );
						displayRect.Offset( e.Bounds.X + 2, e.Bounds.Y + 2 );

						//paint the color samples
						Brush brush = Utilities.CreateSolidBrush( (Color)this.Items[e.Index] );
						e.Graphics.FillRectangle( brush, displayRect );
						brush.Dispose();
						e.Graphics.DrawRectangle( Pens.Black, displayRect );
						Color textColor = ( !selected ) ?
							SystemColors.WindowText : SystemColors.HighlightText;
						SolidBrush textBrush = new SolidBrush( textColor );
						try
						{
							DrawUtility.DrawString( e.Graphics, ((Color)this.Items[e.Index]).Name, this.font, textBrush, displayRect.Right + 4, e.Bounds.Top );
						}
						finally
						{
							if ( textBrush != null )
								((IDisposable)textBrush).Dispose();
						}

						base.OnDrawItem(e);
						break;
				}
			}
		}
		#endregion // OnDrawItem

		#region OnKeyDown
		/// <summary>
		/// The user can select a color from the listbox by pressing the spacebar, escape, or enter keys 
		/// in addition to using the mouse.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);

			switch( e.KeyData )
			{
					//if this is an acceptable key (return, escape or spacebar), notify the listener
				case Keys.Return:
				case Keys.Escape:
				case Keys.Space:
				{
					bool cancel = ( e.KeyData == Keys.Escape );
					IColorPickerChildControl ipcc = (IColorPickerChildControl)this;
					if ( ipcc.SelectionCommittedDelegate != null )
						ipcc.SelectionCommittedDelegate(this.Color, cancel);
					break;
				}
			}
		}

		#endregion // OnKeyDown

		#endregion // Base Class Overrides

		#region Properties

		#region ColorStyle
		/// <summary>
		/// ColorStyle
		/// </summary>
		public ColorStyle ColorStyle
		{
			get
			{
				return this.colorStyle;
			}

			set
			{
				if ( value != this.colorStyle )
				{
					this.colorStyle = value;
					this.colors = null;
					if ( this.colorStyle == ColorStyle.WebColors )
						this.colors = new WebColorsCollection();
					else
						this.colors = new SystemColorsCollection();

					this.Items.Clear();
					foreach (Color color in this.colors)
						this.Items.Add( color );
				}
			}
		}
		#endregion // ColorStyle

		#region Items
		/// <summary>
		/// Returns the collection of items in this control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Windows.Forms.ListBox.ObjectCollection Items
		{
			get { return base.Items; }
		}
		#endregion // Items

		#region Color
		/// <summary>Gets or sets the current color.</summary>
		public Color Color
		{
			get
			{
				//if selection is valid, return that
				if ( this.SelectedIndex != -1 )
					return this.colors[this.SelectedIndex];
				else
					//otherwise return white
					return Color.White;
			}
			set
			{
				//find the index of the specified value
				for ( int i = 0; i<this.colors.Count; i++ )
				{
					Color color = this.colors[ i ];

					if ( color.Name == value.Name )
					{
						this.SelectedIndex = i;
						return;
					}
				}
			}
		}
		#endregion // Color

		#region ItemHeight
		/// <summary>
		/// Gets or sets the height, in pixels, of an item in the <see cref="Control"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public override int ItemHeight
		{
			get	{ return base.ItemHeight; }
			set	{ base.ItemHeight = value; }
		}
		#endregion // ItemHeight

		#endregion // Properties

		#region Member Variables
		
		private ColorsCollectionBase colors;
		ColorPickerControlSelectionCommittedDelegate selectionCommittedDelegate = null;
		private Font font		= new System.Drawing.Font( "Arial", 8);
		private ColorStyle colorStyle = ColorStyle.WebColors;
		#endregion // Member Variables

		#region Private / Internal Methods
		#region IColorPickerChildControl

		bool IColorPickerChildControl.ProcessKey(Keys keyData)
		{
			bool bFound = false;
			switch ( keyData )
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Right:
				case Keys.Left:
				{
					bool fIncrement = ( keyData == Keys.Up || keyData == Keys.Left );

					int nCurSelection = this.SelectedIndex;

					int nNewSelection = nCurSelection + ( fIncrement ? -1 : 1 );

					nNewSelection = Math.Max( nNewSelection, 0 );

					nNewSelection = Math.Min( nNewSelection, this.Items.Count-1 );

					this.SelectedIndex = nNewSelection;

					bFound = true;
					break;
				}
			}
			return bFound;
		}
    		
		ColorPickerControlSelectionCommittedDelegate IColorPickerChildControl.SelectionCommittedDelegate
		{
			get { return this.selectionCommittedDelegate; }
			set { this.selectionCommittedDelegate = value; }
		}
		#endregion // IColorPickerChildControl
		#endregion // Private / Internal Methods
	}
	#endregion // ColorListBox	
}
