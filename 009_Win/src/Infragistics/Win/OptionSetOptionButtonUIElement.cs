using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
    /// Class that represents the OptionSetEmbeddableUIElement's option button child elements.
	/// </summary>
	public class OptionSetOptionButtonUIElement : OptionButtonWithImageUIElement
	{	
		private int valueListIndex;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The ui element's parent UIElement object.</param>
		/// <param name="valueListIndex">The index of the corresponding item in the option set's value list to which the option button element belongs</param>
		public OptionSetOptionButtonUIElement( UIElement parent, int valueListIndex )
            : base( parent )
		{
			this.valueListIndex = valueListIndex;
		}

        private OptionSetEmbeddableUIElement OptionSetEmbeddableUIElement
        {
            get { return this.parentElement as OptionSetEmbeddableUIElement; }
        }

		/// <summary>
		/// <b>For Internal Use</b>. Initializes the appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData to resolve</param>
		/// <param name="requestedProps">The props to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.OptionSetEmbeddableUIElement.ResolveOptionElementAppearance(valueListIndex, ref appearance, ref requestedProps, this);
		}

		/// <summary>
		/// Called when the mouse is released and is hovering over the ui element.
		/// </summary>  
        protected internal override void OnClick()
        {
            if( leftButtonDown )
            {
                OptionSetEmbeddableUIElement optionSetUIElement = this.OptionSetEmbeddableUIElement;
                
                // Set the focused index
                //
                optionSetUIElement.SetFocusIndexNoDirty(this.valueListIndex);
                
                // If the owner is read only, don't set the option set
                //
                if ( optionSetUIElement.Owner == null || optionSetUIElement.Owner.IsReadOnly( optionSetUIElement.OwnerContext ) == false )
                {
                    if( this.CheckState != CheckState.Checked )
                    {
                        optionSetUIElement.SetSelectedItem(this.valueListIndex);					
                    }
                }
            }

            base.OnClick();
        }

		/// <summary>
		/// Called when the mouse is pressed down over the top level element.
		/// </summary>
		/// <param name="e">Event args</param>
		/// <param name="adjustableArea">Indicates whether the mouse is over an adjustable area of the element</param>
		/// <param name="captureMouseForElement">Indicates that all mouse messages should be dispatched to this element until the mouse button is released</param>
		/// <returns>True if the event has been handled.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			OptionSetEmbeddableUIElement optionSetElement = this.OptionSetEmbeddableUIElement;

			bool cancel = optionSetElement.RaiseMouseDownEvent(this, e, true);
			
			if (optionSetElement.IsInEditMode == false)
				return cancel;

			base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			return cancel;
		}

		/// <summary>
		/// <b>For Internal Use.</b> Indicates whether this element should draw a focus rectangle when selected. 
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				OptionSetEmbeddableUIElement optionSetElement = this.OptionSetEmbeddableUIElement;

				if ( optionSetElement.FocusedIndex == this.valueListIndex )
				{
					if ( (optionSetElement == optionSetElement.Editor.ElementBeingEdited) ||
						(optionSetElement == optionSetElement.OptionSetEditor.ElementBeingEdited) )
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// <b>For Internal Use.</b> Peforms the actual focus drawing.
		/// </summary>
		/// <param name="drawParams">The UIElementDrawParams to use</param>
		/// <remarks>
		/// You need to override this method to get it to draw
		/// </remarks>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			TextUIElement textElement = this.GetDescendant(typeof(TextUIElement)) as TextUIElement;

			if (null != textElement)
			{
				Rectangle textRect = textElement.TextArea;
				drawParams.DrawFocusRectangle(textRect);
			}
		}

		/// <summary>
		/// Initializes this element.
		/// </summary>
		public void Initialize( int valueListIndex  )
		{
			this.valueListIndex = valueListIndex;
		}

		internal int ValueListIndex
		{
			get { return this.valueListIndex; }
		}

		/// <summary>
		/// Called when the mouse is released over the element being dragged.
		/// </summary>
		/// <param name="e">Information about the event.</param>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				OptionSetEmbeddableUIElement oseElement = this.parentElement as OptionSetEmbeddableUIElement;

				oseElement.SetFocusIndexNoDirty(this.valueListIndex);
			}

			return base.OnMouseUp(e);
		}

		/// <summary>
		/// <b>For Internal Use:</b> Returns the currently defined context, of the specified type, for this element
		/// </summary>
		/// <param name="type">The type of object to return the context for</param>
		/// <param name="checkParentElementContexts">Specifies whether the context should be searched for on the context list of the parent element.</param>
		/// <returns>The context, if any, defined for this element based on the specified type.</returns>
		/// <remarks>
		/// <p class="body">Not all elements contain a context list of thier own, in which case their parent element's context is returned.</p>
		/// <p class="body">If the 'checkParentElementContexts' parameter is true, the parent elements can be checked for contexts as well.</p>
		/// </remarks>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type == null || typeof(ValueListItem) == type || typeof(ValueListItem).IsSubclassOf(type))
			{
				OptionSetEmbeddableUIElement oseElement = this.OptionSetEmbeddableUIElement;

				ValueList valueList = oseElement.GetValueList() as ValueList;

				if (valueList != null)
				{
					try 
					{
						ValueListItem vli = valueList.ValueListItems[this.valueListIndex]; 
						if (null != vli)
							return vli;

						return null;
					}
					catch { }
				}
			}
			else if (typeof(int) == type || typeof(long) == type)
				return valueListIndex;

			return base.GetContext(type, checkParentElementContexts);
		}

		#region UIRole

		/// <summary>
		/// Returns the role of the option set editor item.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole { get { return this.GetUIRole("OptionSetEditorItem"); } }

		#endregion UIRole
	}
}
