#region Using directives

using System;
using System.ComponentModel;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// ToolTypeID class.
    /// </summary>
	internal sealed class ToolTypeID
    {
		#region Private Members

		private string typeAsString;
		private Type type;
		private int index;

		#endregion // Private Members

		#region ToolTypes

		private static System.Collections.Generic.List<ToolTypeID> toolTypes = null;
				
		private static System.Collections.Generic.List<ToolTypeID> ToolTypes
		{
			get
			{
				if ( null == ToolTypeID.toolTypes )
				{
					#region Initialize ToolTypes
					
					ToolTypeID.toolTypes = new System.Collections.Generic.List<ToolTypeID>( 20 );

					int index = 0;

					// Since this method is static, use toolTypes simble 
					// instead of ToolTypes property so we don't end up in
					// recursion.
					// 
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(ButtonTool				), index++ ) );	// BUTTON
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(ComboBoxTool			), index++ ) );	// COMBOBOX
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(ControlContainerTool	), index++ ) );	// CONTROLCONTAINER
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(FontListTool			), index++ ) );	// FONTLIST
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(LabelTool				), index++ ) );	// LABEL
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(ListTool				), index++ ) );	// LIST
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(MdiWindowListTool		), index++ ) );	// MDIWINDOWLIST
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(PopupColorPickerTool	), index++ ) );	// POPUPCOLORPICKER
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(PopupControlContainerTool), index++ ) );	// POPUPCONTROLCONTAINER
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(PopupMenuTool			), index++ ) );	// POPUPMENU
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(StateButtonTool		), index++ ) );	// STATEBUTTON
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(TextBoxTool			), index++ ) );	// TEXTBOX
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(TaskPaneTool			), index++ ) );	// TASKPANE
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(MaskedEditTool			), index++ ) );	// MASKEDEDIT
					ToolTypeID.toolTypes.Add( new ToolTypeID( typeof(ProgressBarTool		), index++ ) );	// PROGRESSBAR

					#endregion // Initialize ToolTypes
				}

				return ToolTypeID.toolTypes;
			}
		}

		#endregion // ToolTypes

		#region Constructor

		private ToolTypeID( Type type, int index ) 
		{
			this.type = type;
			this.index = index;
		}

		private ToolTypeID( string typeAsString, int index )
		{
			this.typeAsString = typeAsString;
			this.index = index;
		}

		#endregion // Constructor

		#region Methods

		internal static ToolTypeID GetToolTypeIDFromString( string typeAsString )
		{
			// Lock the class itself first because the toolTypes array being initialized
			// there might be accessed from the code below.
			lock ( typeof( ToolTypeID ) )
			{
				int i;

				for ( i = 0; i < ToolTypeID.ToolTypes.Count; i++ )
				{
					if ( typeAsString.Equals( ToolTypeID.ToolTypes[i].ToString( ) ) )
						return ToolTypeID.ToolTypes[i];
				}

				// If not found in the list above, then create a new one and
				// add it to the list.
				// 
				ToolTypeID newType = new ToolTypeID( typeAsString, ToolTypeID.ToolTypes.Count );
				ToolTypeID.ToolTypes.Add( newType );
				return newType;
			}
		}

		internal static ToolTypeID GetToolTypeIDFromType( Type type )
		{
			if ( null == type )
				return null;

			int i;
			ToolTypeID t;
			bool hasNullTypes = false;

			lock ( typeof( ToolTypeID ) )
			{
				for ( i = 0; i < ToolTypeID.ToolTypes.Count; i++ )
				{
					t = ToolTypeID.ToolTypes[i];

					if ( t.Type == type )
						return t;

					if ( null == t.Type )
						hasNullTypes = true;
				}

				// Some entries may have been registered by type name only. Match
				// the type's name against those and attach the type to the entry.
				string typeString = null;
				if ( hasNullTypes )
				{
					typeString = type.ToString( );
					for ( i = 0; i < ToolTypeID.ToolTypes.Count; i++ )
					{
						t = ToolTypeID.ToolTypes[i];
						if ( null == t.Type && typeString.Equals( t.ToString( ) ) )
						{
							t.InternalSetType( type );
							return t;
                        }
					}
				}

				ToolTypeID newType = new ToolTypeID( type, ToolTypeID.ToolTypes.Count );
				if ( null != typeString )
					newType.InternalSetTypeAsString( typeString );

				ToolTypeID.ToolTypes.Add( newType );

				return newType;
			}
		}
	
		#endregion // Methods

		#region Properties

		internal int Index
		{
			get { return this.index; }
		}

		internal Type Type
		{
			get { return this.type; }
		}

		#endregion // Properties

		#region Private/Internal Methods

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="type"></param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void InternalSetType( Type type )
		{
			this.type = type;
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="typeAsString"></param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void InternalSetTypeAsString( string typeAsString )
		{
			this.typeAsString = typeAsString;
		}

		public override string ToString( )
		{
			if ( null != this.typeAsString )
				return this.typeAsString;

			return this.type.ToString( );
		}

		#endregion // Private/Internal Methods
	}
}
