namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the area which is available for placing an embeddable control associated with an editor tool.
	/// </summary>
	public class ToolEditorAreaUIElement : Infragistics.Win.UIElement
	{
		private Infragistics.Win.EmbeddableUIElementBase editorElement;
		private ToolBase tool = null;


		/// <summary>
		/// ToolEditorAreaUIElement constructor.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="tool"><see cref="ToolBase"/> instance</param>
		public ToolEditorAreaUIElement( Infragistics.Win.UIElement parent, ToolBase tool ) : base( parent )
		{
			this.tool = tool;
		}

		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// Nothing to draw.
		}

		/// <summary>
		/// UIRole for edit area.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				// Base element property does not know what this element is used for. It can be
				// either for drop down editor/edit portion of the editor tool or in place editor.
				// 
				return this.Tool.UIRoleForEditArea;
			}
		}

		/// <summary>
		/// Overridden. Initializes appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData instance to resolve</param>
		/// <param name="requestedProps">Flags for the properties that need resolving</param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// Base
			base.InitAppearance( ref appearance, ref requestedProps );

			// Just clear THREEDBORDERS. DrawBorders method checks that flag.
			requestedProps &= ~Infragistics.Win.AppearancePropFlags.BorderColor;
		}

		/// <summary>
		/// Overridden. Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			
			this.editorElement = this.Tool.Editor.GetEmbeddableElement( 
				this,
				this.ToolbarsManager.EmbeddableEditorOwner,
				this,
				true, true, true, this.editorElement );

			this.editorElement.Rect = this.Rect;
			this.ChildElements.Add( this.editorElement );
		}
		
		#region ToolbarsManager
		/// <summary>
		/// The ToolbarsManager that the editor area belongs to
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{ 
			get { return this.Tool.ToolbarsManager; }
		}
		#endregion ToolbarsManager

		#region Tool

		/// <summary>
		/// The underlying <see cref="ToolBase"/>
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}
		#endregion Tool
	}
}
