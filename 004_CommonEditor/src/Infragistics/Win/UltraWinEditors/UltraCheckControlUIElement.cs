#region Using directives

using System.Windows.Forms;

using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{	
	#region UJCE1UltraCheckControlUIElement


	/// <summary>
	/// A subclass of <see cref="ControlUIElementBase"/>.
	/// </summary>
	public class UltraCheckControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCheckControlUIElement"/> class.
		/// </summary>
		/// <param name="checkControl">The <see cref="UltraCheckEditor"/> associated with the <see cref="UIElement"/>.</param>
		public UltraCheckControlUIElement( UltraCheckEditor checkControl ) : base( checkControl, checkControl )
		{
		}
 
		#region PositionChildElements

		/// <summary>
		/// Called to allow derived elements to perform positioning of child elements. 
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldChildElements = this.childElementsCollection;

			// Clear the childElementsCollection so that the ChildElements collection
			// is rebuilt, while the old collection is kept to extract an existing element
			//
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;

			EmbeddableCheckUIElement oldElement = 
				UIElement.ExtractExistingElement(oldChildElements, typeof( EmbeddableCheckUIElement ), true ) as EmbeddableCheckUIElement;

			// We need to know if the element is newly created. So if we 
			// didn't find the old element then it is new.
			//
			bool isNewElement = oldElement == null;

			EmbeddableUIElementBase embeddableElement = this.CheckControl.CheckEditor.GetEmbeddableElement ( this, 
				this.CheckControl.OwnerInfo, 
				this.CheckControl, 
				true, 
				true,
				false,
				oldElement
				);

			// Make sure the editor is in edit mode. Otherwise the rest of the checkbox functionality
			// like the DataFilter won't work.
			//
			if (!this.CheckControl.CheckEditor.IsInEditMode)
			{
				this.CheckControl.CheckEditor.EnterEditMode(embeddableElement);
			}

			// Explicitly position the child elements
			//
			embeddableElement.Rect = this.RectInsideBorders;

			// don't forget to add it
			//
			this.ChildElements.Add( embeddableElement );

			// Only the first time attach the mouse handlers. Otherwise we will get
			// the mouse up mutators more than once.
			if  ( isNewElement )
				this.CheckControl.HookIntoEditorMouseEvents( embeddableElement );
		}

		#endregion // PositionChildElements

		#region UIRole
		/// <summary>
		/// The <see cref="UIRole"/> associated with the element.
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{
				return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.Role.UltraCheckEditor );
			}
		}
		#endregion //UIRole
		
		#region CheckControl
		
		private UltraCheckEditor CheckControl
		{
			get{ return this.Control as UltraCheckEditor; }
		}
		#endregion //CheckControl
	}

	#endregion //UJCE1UltraCheckControlUIElement
}
