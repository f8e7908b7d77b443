using System.Drawing;


namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// This class functions as the Owner object of the UltraColorPicker.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// The methods defined in this class serve as the information &quot;interface&quot; between the
    /// embedded editor and the UltraColorPicker class.
    /// </p>
    /// </remarks>
    public class ColorPickerControlOwnerInfo : EditorWithTextDropDownControlOwnerBase
	{
		#region Private Members

        private Color lastKnownGoodDisplayColor = SystemColors.Control;

		#region LastKnownGoodDisplayColor
		
		private Color LastKnownGoodDisplayColor
		{
			get
			{
				return this.lastKnownGoodDisplayColor;
			}

			set
			{
				if ( this.UltraColorPicker.ControlEditor.IsInEditMode )
					this.lastKnownGoodDisplayColor = value;
			}
		}

		#endregion // LastKnownGoodDisplayColor

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control"><see cref="EditorWithTextDropDownControlBase"/> instance that owns this instance.</param>
		public ColorPickerControlOwnerInfo( EditorWithTextDropDownControlBase control ) : base( control )
		{
		}
		#endregion // Constructor

		#region Private Properties

		#region UltraColorPicker

		private UltraColorPicker UltraColorPicker
		{
			get
			{
				return this.GetControl( this ) as UltraColorPicker;
			}
		}

		#endregion // UltraColorPicker

		#endregion // Private Properties

		#region Overridden methods

		#region GetValue

		/// <summary>
		/// Returns the control's Color value.
		/// </summary>
		/// <param name="ownerContext">Owner of the Editor element.</param>
		/// <returns>Control's Color property.</returns>
		public override object GetValue( object ownerContext )
		{
			return this.UltraColorPicker.Color;
		}

		#endregion // GetValue

		#region GetDataType

		/// <summary>
		/// Returns typeof( Color )
		/// </summary>
		/// <param name="ownerContext">Owner of the Editor element.</param>
		/// <returns>The type of the control's value.</returns>
		public override System.Type GetDataType( object ownerContext )
		{
			return typeof( Color );
		}

		#endregion // GetDataType

        #endregion // Overridden methods
	}
}
