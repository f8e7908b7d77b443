#region Using directives


using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// An implementation of the <see cref="EmbeddableEditorOwnerBase"/> class for the <see cref="UltraTrackBar"/> control.
    /// </summary>
	public class UltraTrackBarOwnerInfo : EmbeddableEditorOwnerBase
    {
        #region Private Members

		/// <summary>
		/// The UltraTrackBar control that is being associated with this instance of this class
		/// </summary>
		private UltraTrackBar trackBar = null;

		#endregion //Private Members

		#region Constructor
		
        /// <summary>
		/// Constructor for UltraTrackBarOwnerInfo
		/// </summary>
		/// <param name="trackBar">The UltraTrackBar control</param>
        public UltraTrackBarOwnerInfo(UltraTrackBar trackBar)
        {
			this.trackBar = trackBar;
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region DesignMode

		/// <summary>
		/// Returns true if the control's <b>IsDesignMode</b> is true.
		/// </summary>		
		/// <returns>True if the control's <b>IsDesignMode</b> is true.</returns>
		public override bool DesignMode
		{ 
			get { return this.trackBar.IsDesignMode; }
		}
		#endregion //DesignMode

		#region GetButtonStyle

		/// <summary>
		/// Used to retrieve the button style that the owner determines.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <param name="buttonStyle">The button style used to override the <see cref="EmbeddableEditorBase.DefaultButtonStyle"/> and possibly the appearance data.</param>
		/// <returns><b>False</b> if no override is being provided, otherwise <b>true</b>.</returns>
		public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			buttonStyle = this.trackBar.ButtonStyleResolved;
			return true;

		}
		#endregion //GetButtonStyle
		
		#region GetControl

		/// <summary>
		/// Returns the Control that exposses the <see cref="EmbeddableEditorOwnerBase"/>.
		/// </summary>
		/// <param name="ownerContext">The context in which the editor is being used (e.g. <b>GridColumn</b>, <b>EditorWithCombo</b>, <b>EditorWithMask</b> ...).</param>
		/// <returns>The control that is being used to display the editor</returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.trackBar;
		}
		#endregion //GetControl
		
		#region GetDataType

		/// <summary>
		/// Returns the data type of the object that is being edited.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <returns>The data type of the object that is being edited.</returns>
		public override System.Type GetDataType(object ownerContext)
		{
			return typeof(int);
		}
		#endregion //GetDataType
		
		#region GetEditor

		/// <summary>
		/// Returns the object that is used by the control to display the edit elements.
		/// </summary>
		/// <param name="ownerContext">The context in which the editor is being used (e.g. <b>GridColumn</b>, <b>EditorWithCombo</b>, <b>EditorWithMask</b> ...)</param>
		/// <returns>The instance of the editor being using by the owner control.</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.trackBar.Editor;
		}
		#endregion //GetEditor
		
		#region GetEditorElement

		/// <summary>
		/// Returns the EmbeddableUIElementBase instance for the TrackBar.
		/// </summary>
		/// <param name="ownerContext">The context in which the editor is being used (e.g. <b>GridColumn</b>, <b>EditorWithCombo</b>, <b>EditorWithMask</b> ...)</param>
		/// <returns>The EmbeddableUIElementBase instance for the TrackBar.</returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{

			Infragistics.Win.UIElement mainElement = ((Infragistics.Win.IUltraControlElement)this.trackBar).MainUIElement;

			if (mainElement == null)
				return null;

			return mainElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
		}
		#endregion //GetEditorElement
		
		#region GetMaxValue

		/// <summary>
		/// Returns the value of the <see cref="UltraTrackBar.MaxValue"/> property.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <returns>The MaxValue object.</returns>
		public override object GetMaxValue(object ownerContext)
		{
			return this.trackBar.MaxValue;
		}
		#endregion //GetMaxValue
		
		#region GetMinValue

		/// <summary>
		/// Returns the value of the <see cref="UltraTrackBar.MinValue"/> property.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <returns>The MinValue object.</returns>
		public override object GetMinValue(object ownerContext)
		{
			return this.trackBar.MinValue;
		}
		#endregion //GetMinValue

		#region GetPadding

		/// <summary>
		/// Retrieves the padding related to the owner.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <param name="padding">Resulting padding for the owner.</param>
		/// <returns><b>False</b> if no override is being provided, otherwise <b>true</b>.</returns>
		public override bool GetPadding(object ownerContext, out System.Drawing.Size padding)
		{
			padding = this.trackBar.Padding;
			return true;
		}
		#endregion //GetPadding

		#region GetValue

		/// <summary>
		/// Returns the value of the <see cref="UltraTrackBar.ValueObject"/> property.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <returns>The Value object.</returns>
		public override object GetValue(object ownerContext)
		{
			return this.trackBar.ValueObject;
		}
		#endregion //GetValue
		
		#region IsVertical

		/// <summary>
		/// Returns true if the TrackBar is oriented vertically.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <returns>True if the TrackBar is oriented vertically.</returns>
		public override bool IsVertical(object ownerContext)
		{
			return this.trackBar.Orientation == System.Windows.Forms.Orientation.Vertical;
		}
		#endregion //IsVertical

		#region ResolveAppearance

		/// <summary>
		/// Used to retrieve the <see cref="AppearanceData"/> that is for a specific <see cref="EmbeddableEditorArea"/>.
		/// </summary>
		/// <param name="ownerContext">The context in which the value is call from (e.g. Grid Cell, Calculated Column Definition, etc.). </param>
		/// <param name="appearance">The <see cref="AppearanceData"/> to populate and to use to determine the current values for the <paramref name="requestedProps"/>.</param>
		/// <param name="requestedProps">The flags indicating which property values are being requested.</param>
		/// <param name="area">The <see cref="EmbeddableEditorArea"/> that needs to be populated.</param>
		/// <param name="hotTracking">True if the current part of the editor is being hot tracked.</param>
		/// <param name="customArea">Empty Unless the requested area is <see cref="EmbeddableEditorArea.Custom"/> in which case the value will be area name.</param>
		/// <returns><b>True</b> only if provider is handling the appearance otherwise <b>false</b>.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			if (area == EmbeddableEditorArea.Default)
			{
				this.trackBar.ResolveAppearance(ref appearance, ref requestedProps);
				return true;
			}

			return false;
		}
		#endregion ResolveAppearance

		#endregion //Base Class Overrides
	}
}
