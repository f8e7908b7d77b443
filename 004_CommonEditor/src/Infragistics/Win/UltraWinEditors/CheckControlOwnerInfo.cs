#region Using directives

using Infragistics.Win.UltraWinEditors;

using System;
using System.Windows.Forms;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// CheckControlOwnerInfo.
    /// </summary>
    public class CheckControlOwnerInfo : EmbeddableEditorOwnerBase
    {
        private UltraCheckEditor ultraCheckEditor;

        /// <summary>
        /// Creates an instance of the <b>CheckControlOwnerInfo</b>.
        /// </summary>
        /// <param name="checkEditor"></param>
        public CheckControlOwnerInfo(UltraCheckEditor checkEditor)
        {
            this.ultraCheckEditor = checkEditor;
        }

        /// <summary>
        /// Returns whether the owner is in design mode.
        /// </summary>
        public override bool DesignMode
		{
			get
			{
                return this.CheckControl.IsDesignMode;
			}
		}

        /// <summary>
        /// Returns the control.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override Control GetControl(object ownerContext)
		{
			return this.CheckControl;
		}

        /// <summary>
        /// Returns the type of data.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override System.Type GetDataType(object ownerContext)
		{
			return typeof(bool);
		}

        /// <summary>
        /// Returns the formatting info.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <param name="format"></param>
        /// <param name="provider"></param>
        public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override object GetValue(object ownerContext)
		{
			if ( this.CheckControl.CheckEditor.IsInEditMode && !this.CheckControl.IsEnteringEditMode )
				return this.CheckControl.CheckEditor.Value;

            return this.CheckControl.CheckState;
        }

        /// <summary>
        /// Returns whether the check control is enabled.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override bool IsEnabled(object ownerContext)
        {
            return CheckControl.Enabled;
        }

        /// <summary>
        /// Resolves the appearance for the element.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        /// <param name="area"></param>
        /// <param name="hotTracking"></param>
        /// <param name="customArea"></param>
        /// <returns></returns>
        public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			if ( hotTracking && this.CheckControl.HasHotTrackingAppearance )
				this.CheckControl.HotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

			if ( area == EmbeddableEditorArea.Custom )
			{
				CheckState checkState = (CheckState)Enum.Parse( typeof( CheckState ), customArea );
				this.CheckControl.ResolveAppearance( ref appearance, ref requestedProps, checkState );
				return true;
			}

			this.CheckControl.ResolveAppearance( ref appearance, ref requestedProps );
			return true;
        }

        /// <summary>
        /// Returns whether focus cue should be drawn.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override bool ShouldDrawFocus(object ownerContext)
		{
			return true;
		}

        /// <summary>
        /// Returns whether the value is nullable.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override bool IsNullable(object ownerContext)
		{
			return true; // checkbutton could be indeterminate
		}

        /// <summary>
        /// Used to determine whether to paint hotkey prefix for the editor.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <returns></returns>
        public override bool ShowHotkeyPrefix(object ownerContext)
        {
            return this.CheckControl.UseMnemonics;
        }

        /// <summary>
        /// Gets the glyph info fro the specified type.
        /// </summary>
        /// <param name="glyphType"></param>
        /// <param name="ownerContext"></param>
        /// <param name="glyphInfo"></param>
        /// <returns></returns>
        public override bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo)
        {
            if (glyphType == Infragistics.Win.GlyphType.CheckBox)
            {
                glyphInfo = this.CheckControl.GlyphInfoResolved;

                if (null != glyphInfo)
                    return true;
            }

            return base.GetGlyphInfo(glyphType, ownerContext, out glyphInfo);
        }

        #region ShowKeyboardCues

        /// <summary>
        /// Calls the <see cref="EmbeddableEditorOwnerBase.ShowKeyboardCues"/> to determine if the keyboard cues should be displayed.
        /// </summary>
        /// <param name="ownerContext">The owner specific context or null if no context was supplied.</param>
        public override bool ShowKeyboardCues(object ownerContext)
        {
            if (this.CheckControl != null)
                return this.CheckControl.ShouldShowKeyboardCues;

            return base.ShowKeyboardCues(ownerContext);
        }
        
        #endregion //ShowKeyboardCues

        #region Properties

        private UltraCheckEditor CheckControl
        {
            get { return this.ultraCheckEditor; }
        }

        #endregion //Properties
		
        #region GetEditor

        /// <summary>
        /// Called to get a reference to the <see cref="EmbeddableEditorBase"/> object associated with the owner.
        /// </summary>
        /// <param name="ownerContext">The owner specific context or null if no context was supplied.</param>
        /// <returns>The current <see cref="EditorWithText"/> implementation.</returns>
        public override EmbeddableEditorBase GetEditor(object ownerContext)
        {
            return this.CheckControl.Editor;
        }

        #endregion //GetEditor

        #region GetImageTransparentColor

        /// <summary>
        /// Returns the color that is to be treated as transparent of an image associated with the specified element 
        /// and area. Called during rendering of an element's image to determine if any part of the image is to be
        /// rendered transparently.
        /// </summary>
        /// <param name="ownerContext">The owner specific context or null if no context was supplied.</param>
        /// <returns>A color that is to be treated as transparent when rendering an image associated with an element.</returns>
        public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
        {
            return this.CheckControl.ImageTransparentColorResolved;
        }    

        #endregion //GetImageTransparentColor

        #region GetEditorElement

        /// <summary>
        /// Called to determine if the element that is associated with the owner's editor.
        /// </summary>
        /// <param name="ownerContext">The owner specific context or null if no context was supplied.</param>
        /// <returns>If the owner has a visible element that is associated with its editor then a reference
        /// to that element; otherwise null.</returns>
        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            UIElement containerElem = this.CheckControl.UIElement;

            if (null == containerElem)
                return null;

            return containerElem.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
        }

		#endregion //GetEditorElement

        #region GetButtonStyle

        /// <summary>
        /// Returns the button style.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <param name="buttonStyle"></param>
        public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
        {
            buttonStyle = this.ultraCheckEditor.ButtonStyleResolved;
            return true;
        }
        #endregion //GetButtonStyle

        #region AccessibilityNotifyClients

        /// <summary>
        /// Calls the specified control's AccessibilityNotifyClients
        /// </summary>
        /// <param name="ownerContext">Editor owner specific context</param>
        /// <param name="eventId"></param>
        public override void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
        {
            this.ultraCheckEditor.OnEditorAccessibleEventOccurred(eventId);
        }

		#endregion AccessibilityNotifyClients
    }
}
