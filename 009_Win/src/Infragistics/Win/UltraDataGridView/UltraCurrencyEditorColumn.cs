using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A column object that encapsulates the display and editing of currency values.
	/// </summary>
	[
	ToolboxBitmapAttribute(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraCurrencyEditor.bmp"),
	]
	public class UltraCurrencyEditorColumn : UltraMaskEditorColumn
	{
		#region Constructor

		// DEVNOTE: We need to create a parameterless ctor since columns can be declared in 
		// the designer and instantiated at design time. I would have prefered to 
		// add the IComponent-based ctor and remove the parameterless one. The IC-base 
		// one might also be called by the runtime generated code in the VS.Net 2003 IDE.
		/// <summary>
		/// Initializes a new <see cref="UltraCurrencyEditorColumn"/>
		/// </summary>
		public UltraCurrencyEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraCurrencyEditorColumn"/>
		/// </summary>
		/// <param name="container">An object that implements <see cref="IContainer"/></param>
		public UltraCurrencyEditorColumn( IContainer container ) : base( container )
		{
		}
		#endregion // Constructor

		#region Overrides

        #region DefaultValueType
		/// <summary>
		/// Returns the default value type which is decimal
		/// </summary>
		protected internal override System.Type DefaultValueType
		{
			get
			{
				return typeof( decimal );
            }
		}
		#endregion // DefaultValueType
		#endregion // Overrides
	}
}
