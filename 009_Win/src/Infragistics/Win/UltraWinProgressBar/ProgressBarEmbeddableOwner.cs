using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Embeddable editor owner used by the <see cref="UltraProgressBar"/> control.
	/// </summary>
	public class ProgressBarEmbeddableOwner : Infragistics.Win.EmbeddableEditorOwnerBase
	{
		private UltraProgressBar progressBar = null;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="ProgressBarEmbeddableOwner"/>
		/// </summary>
		/// <param name="progressBar">The control that owns the editor.</param>
		public ProgressBarEmbeddableOwner( UltraProgressBar progressBar ) : base()
		{
			if ( null == progressBar )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_146") );

			this.progressBar = progressBar;
		}
		#endregion Constructor

		#region Overrides

		#region GetMaxValue
		/// <summary>
		/// Returns the maximum value.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <returns>The maximum value.</returns>
		public override object GetMaxValue(object ownerContext)
		{
			return this.progressBar.Maximum;
		}
		#endregion GetMaxValue

		#region GetMinValue
		/// <summary>
		/// Returns the minimum value.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <returns>The minimum value.</returns>
		public override object GetMinValue(object ownerContext)
		{
			return this.progressBar.Minimum;
		}
		#endregion GetMinValue

		#region DesignMode
		/// <summary>
		/// Indicates whether the control is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get { return this.progressBar.IsDesignMode; }
		}
		#endregion DesignMode

		#region GetControl
		/// <summary>
		/// Returns the progress bar control.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <returns>The progress bar control.</returns>
		public override Control GetControl(object ownerContext)
		{
			return this.progressBar;
		}
		#endregion GetControl

		#region GetDataType
		/// <summary>
		/// Returns the type of the object that can be loaded in the editor.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <returns>An integer type.</returns>
		public override Type GetDataType(object ownerContext)
		{
			return typeof( int );
		}
		#endregion GetDataType

		#region GetFormatInfo
		/// <summary>
		/// Returns the format string and format provider to use to convert the editor's value to text and vice versa.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <param name="format">Output param that receives the "PercentFormat" setting of the progress bar.</param>
		/// <param name="provider">Output param that receives the "FormatInfo" setting of the progress bar.</param>
		public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
		{
			format = this.progressBar.PercentFormat;
			provider = this.progressBar.FormatInfo;
		}
		#endregion GetFormatInfo

		#region GetValue
		/// <summary>
		/// Returns the <see cref="UltraWinProgressBar.UltraProgressBar.Value"/>
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The progress bar <see cref="UltraWinProgressBar.UltraProgressBar.Value"/></returns>
		public override object GetValue(object ownerContext)
		{
			return this.progressBar.Value;
		}
		#endregion GetValue

		#region IsEnabled
		/// <summary>
		/// Returns the progress bar <see cref="Control.Enabled"/>
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <returns>The progress bar <see cref="Control.Enabled"/></returns>
		public override bool IsEnabled(object ownerContext)
		{
			return this.progressBar.Enabled;
		}
		#endregion IsEnabled

		#region IsNullable
		/// <summary>
		/// Returns whether the editor can be set to null. Always returns false.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		public override bool IsNullable(object ownerContext)
		{
			return false;
		}
		#endregion IsNullable

		#region ResolveAppearance
		/// <summary>
		/// Resolves the appearance of a specified area of the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="appearance">The appearance to resolve</param>
		/// <param name="requestedProps">The appropriate properties that should get resolved</param>
		/// <param name="area">The editor area</param>
		/// <param name="hotTracking">Indicates whether to resolve the hot tracking appearance</param>
		/// <param name="customArea">A string identifying a custom area to resolve.  This is required if the user specifies EmbeddableEditorArea.Custom as the editor area</param>
		/// <returns>True if the appearance was resolved for the area, false otherwise.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			// Only the default area of the editor is resolved here.
			if (area != Infragistics.Win.EmbeddableEditorArea.Default)
				return false;

			ComponentRole componentRole = this.progressBar.ComponentRole;
			ResolutionOrderInfo resolutionOrder = ComponentRole.GetResolutionOrderInfo(componentRole);

			UIRole uiRole = componentRole.GetRole(0);
			if (resolutionOrder.UseStyleBefore)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (resolutionOrder.UseControlInfo)
				UltraProgressBar.ResolveAppearance((IProgressBarInfo)this.progressBar, ref appearance, ref requestedProps, false);

			if (resolutionOrder.UseStyleAfter)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			return true;
		}
		#endregion ResolveAppearance
	
		#region ShouldDrawFocus
		/// <summary>
		/// Returns whether the editor should draw focus.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <returns>Progress bar <see cref="Control.Focused"/>.</returns>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			return this.progressBar.Focused;
		}

		#endregion ShouldDrawFocus

		#region GetBorderStyle 
		/// <summary>
		/// Gets the style of the border.
		/// </summary>
		/// <param name="ownerContext">Owner context. Not used.</param>
		/// <param name="borderStyle">Output variable that receives the <see cref="UltraWinProgressBar.UltraProgressBar.BorderStyleResolved"/> setting of the progress bar.</param>
		public override bool GetBorderStyle(object ownerContext, out Infragistics.Win.UIElementBorderStyle borderStyle)
		{
			borderStyle = this.progressBar.BorderStyleResolved;
			return true;
		}
		#endregion GetBorderStyle 

		#region IsVertical
		/// <summary>
		/// Indicates whether the editor should draw itself vertical.
		/// </summary>
		/// <param name="ownerContext">Owner context, not used.</param>
		/// <returns>True if progress bar <see cref="UltraWinProgressBar.UltraProgressBar.Orientation"/> is vertical.</returns>
		public override bool IsVertical(object ownerContext)
		{
			return (this.progressBar.Orientation == Orientation.Vertical);
		}
		#endregion IsVertical

		#region GetEditor

		/// <summary>
		/// Returns the editor.
		/// </summary>
		/// <param name="ownerContext">An object that specifies the context of the embeddable editor owner such as a cell or an actual UltraGridRow object. For instance, if an EmbeddableEditorOwnerBase implementation is used with a datagrid control, then the ownerContext is the UltraGridCell object.</param>
		/// <returns>The embeddable editor if one can can be acquired, null otherwise</returns>
		/// <remarks>
		/// <para class="body">A null value can be returned if an EmbeddableEditorBase object cannot be acquired. If this value is returned then the owner will then not call the GetEditorElement method since there will not be a valid EmbeddableEditorBase object with which to create the element.</para>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetEditor"/>
		/// <seealso cref="EmbeddableUIElementBase"/>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// </remarks>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.progressBar.ProgressEditor;
		}

		#endregion // GetEditor

		#region GetEditorElement

		/// <summary>
		/// Returns the EmbeddableUIElementBase under the specified context.
		/// </summary>
		/// <param name="ownerContext">An object that specifies the context of the embeddable editor owner such as a cell or an actual UltraGridRow object. For instance, if an EmbeddableEditorOwnerBase implementation is used with a datagrid control, then the ownerContext is the UltraGridCell object.</param>
		/// <returns>An embeddable element if one can can be acquired, null otherwise</returns>
		/// <remarks>
		/// <para class="body">A null value can be returned if an EmbeddableUIElementBase object cannot be acquired. If this value is returned then the owner will create the element itself using the methods in the EmbeddableEditorBase such as the EmbeddableEditorBase.GetEmbeddableElement method.</para>
		/// <seealso cref="EmbeddableEditorOwnerBase.GetEditorElement"/>
		/// <seealso cref="EmbeddableUIElementBase"/>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// </remarks>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			UIElement mainUIElement = ( ( IUltraControlElement )this.progressBar ).MainUIElement;

			return null != mainUIElement ? mainUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase : null;
		}

		#endregion // GetEditorElement

		#region GetComponentRole

		/// <summary>
		/// Returns the ComponentRole.
		/// </summary>
		/// <remarks>
		/// <para class="body">Appearance's of individual roles defined under the returned ComponentRole object will be used to style the editor. If null is returned from this method, then a default ComponentRole object will be used instead.</para>
		/// </remarks>
		/// <seealso cref="UIRole"/>
		/// <seealso cref="ComponentRole"/>
		/// <seealso cref="ResolveAppearance"/>
		/// <seealso cref="EmbeddableUIElementBase.AssociatedComponentRole"/>
		public override ComponentRole GetComponentRole(object ownerContext)
		{
			return this.progressBar.ComponentRole;
		}

		#endregion // GetComponentRole

		#endregion Overrides
	}
}
