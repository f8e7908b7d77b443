using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Used when creating an instance of the mask editor. Hence this doesn't contain valid context information,
	/// such as the owner context and the like.
	/// </summary>
	internal class MaskEmbeddableOwner : EmbeddableEditorOwnerBase
	{
		private string inputMask = null;
		private System.IFormatProvider formatProvider = null;

		internal MaskEmbeddableOwner( string inputMask, System.IFormatProvider formatProvider )
		{
			this.inputMask = inputMask;
			this.formatProvider = formatProvider;
		}

		#region Not Used
		
		private static void Assert( )
		{
		// Not implemented.
		//
			Debug.Assert( false, "Not Implemented" );
		}

		#endregion // Not Used

		#region Overridden

		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = this.inputMask;
			dataMode = displayMode = clipMode = MaskMode.IncludeBoth;
			return true;
		}

		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = null;
			provider = this.formatProvider;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool DesignMode
		{
			get
			{
				MaskEmbeddableOwner.Assert();
				return false;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override object GetValue( object ownerContext )
		{
			MaskEmbeddableOwner.Assert();
			return null;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			MaskEmbeddableOwner.Assert();
			return null;
		}
		
		public override System.Type GetDataType( object ownerContext )
		{
			// MaskEmbeddableOwner never has a valid ownerContext and it doesn't 
			// use it. The method always returns the string data type.
			//
			return typeof( string );
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			MaskEmbeddableOwner.Assert();
			return null;
		}
		#endregion Overridden
	}
}
