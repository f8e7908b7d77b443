#region Using Directives
using System;				// Exception class
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;		// Graphics Drawing stuff
using System.Data;

using Infragistics.Shared;
using Infragistics.Win; // for the BorderStyle and BorderSides enums
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;


#endregion Using Directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region EditorToolBase Class
	/// <summary>
	/// An abstract class that is used as a base for all Editor Tools
	/// </summary>
	[ Serializable() ]
	[ TypeConverter( typeof( EditorToolBase.EditorToolBaseConverter ) ) ]
    public abstract class EditorToolBase : ToolBase, ISerializable
	{
		#region Classes
	
		#region EditorToolBaseConverter Class

		/// <summary>
		/// Associated with the <see cref="EditorToolBase"/> class.
		/// </summary>
		public class EditorToolBaseConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
			/// </summary>
			/// <param name="context">An &lt;see cref="ITypeDescriptorContext"/&gt; that provides a format context.</param>
			/// <param name="destinationType">A &lt;see cref="Type"/&gt; that represents the type to convert the value to.</param>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				//Use base else it prevents the normal property dump of children property
				//in the CodeDom
				return base.CanConvertTo(context,destinationType);
			}

			/// <summary>
			/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
			/// </summary>
			/// <param name="context">An &lt;see cref="ITypeDescriptorContext"/&gt; that provides a format context.</param>
			/// <param name="culture">A &lt;see cref="CultureInfo"/&gt;. If not supplied, the current culture is assumed.</param>
			/// <param name="value">The &lt;see cref="Object"/&gt; to convert.</param>
			/// <param name="destinationType">A &lt;see cref="Type"/&gt; that represents the type to convert the value to.</param>
			/// <returns>An &lt;see cref="Object"/&gt; that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// need to find the contructor with one paramater of type string
					System.Reflection.ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { typeof(string) });
					EditorToolBase toolInstance = (EditorToolBase) value;

					// return an InstanceDescriptor that uses the key constructor
					return new InstanceDescriptor(ci, new object[] { toolInstance.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // EditorToolBaseConverter Class

		#endregion // Classes

        #region Member Variables
		
		private AccessibleObject editorAccessibleObject = null;

		#endregion Member Variables

		#region Constructor / Destructor / Deserializer

        /// <summary>
        /// This constructor should be called by derived classes.
        /// </summary>
        /// <param name="key">Unique name</param>
		protected EditorToolBase( string key	)
			: base(	key	)
        {
        }


        /// <summary>
        /// This method should not be called from user code. It is used during 
        /// deserialization when the component instance is created and initialized
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
		protected EditorToolBase(SerializationInfo info,StreamingContext context)
			:base(info, context)
		{
		}


		#endregion Constructor / Destructor / Deserializer

        #region Properties

            #region CanEditorDisplayVertical

        /// <summary>
        /// Gets a flag indicating whether the editor can be displayed vertically
        /// </summary>
        protected abstract bool CanEditorDisplayVertical
        {
            get;
        }

            #endregion CanEditorDisplayVertical

            #region Editor

        /// <summary>
        /// Returns the EmbeddableEditorBase. This must be overridden by derived classes.
        /// </summary>
        protected internal abstract override Infragistics.Win.EmbeddableEditorBase Editor
        {
            get;
        }

            #endregion Editor

            #region EditValue

		/// <summary>
		/// Returns the value the editor is currently 
		/// displaying.  This must be overridden by derived classes.
		/// </summary>
        protected internal abstract override Object EditValue
        {
            get;
            set;
		}

            #endregion EditValue

            #region IsInEditMode

        /// <summary>
        /// Indicates whether we are in edit mode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode
		{
			get
			{
				return this.IsToolInEditMode;				
			}

			set
			{
				if ( this.IsInEditMode != value )
				{
					if ( !this.Editor.CanEditType( this.EditType ) )
						throw new InvalidOperationException( "The tool's editor does not support entering edit mode." );

					if ( value )
						this.EnterEditMode( EnterEditModeSource.Unspecified, true, true );
					else
						this.ExitEditMode( false, true );
				}
			}
		}

            #endregion IsInEditMode

            #region MinimumEditorExtent

        /// <summary>
        /// Indicates the minimum extend of the editor
        /// </summary>
        protected abstract int MinimumEditorExtent
        {
            get;
        }

            #endregion MinimumEditorExtent

            #region Base Class Overrides

                #region CanRaiseToolDoubleClick

        /// <summary>
        /// Determines if we can raise the Tool DoubleClick Event.
        /// </summary>
		protected internal virtual bool CanRaiseToolDoubleClick
		{
			get
			{
				// Don't allow the tool doubleclick event to
				// be raised if we are on a toolbar (not a menu) 
				// and the editor will enter edit mode on a doubleclick
				return this.OwnerIsToolbarInternal && !this.CanEnterEditMode && this.EnabledResolved;
			}
		}

                #endregion CanRaiseToolDoubleClick

				#region EditorContext

		internal object EditorContext
		{
			get
			{
				return this.ExtraSharedProps.EditorContext;
			}
			set
			{
				this.ExtraSharedProps.EditorContext = value;
			}
		}

				#endregion EditorContext

                #region AccessibleChildCount

		/// <summary>
        /// Gets the number of child accessible objects
		/// </summary>
        protected internal override int AccessibleChildCount
		{
			get
			{
				// There is one child: the accessible object that wraps the
				// editor's accessible object
				return 1;
			}
		}

                #endregion AccessibleChildCount

                #region AccessibleValue

		/// <summary>
        /// Gets or sets the value of this accessible .
		/// </summary>
        protected internal override string AccessibleValue
		{
			get
			{
					bool isConvertedValid;
                    object filteredEditValue = this.Editor.GetDataFilteredDestinationValue(
                        this.EditValue, ConversionDirection.EditorToData,
                        out isConvertedValid, this.ToolbarsManager.EmbeddableEditorOwner, this);

					if (isConvertedValid)
						filteredEditValue = this.Editor.GetDataFilteredDestinationValue(
							filteredEditValue,ConversionDirection.DataToValue, 
							out isConvertedValid, this.ToolbarsManager.EmbeddableEditorOwner, this);

					if (isConvertedValid)
					{
						if ( filteredEditValue != null && filteredEditValue != DBNull.Value )
							return filteredEditValue.ToString();
						else
							return null;
					}
					else
						return string.Empty;
			}
			set
			{
				bool isConvertedValid;
                object foundEditValue = this.Editor.GetDataFilteredDestinationValue(
                    value, ConversionDirection.ValueToData,
                    out isConvertedValid, this.ToolbarsManager.EmbeddableEditorOwner, this);

				if (isConvertedValid)
					foundEditValue = this.Editor.GetDataFilteredDestinationValue(
						foundEditValue, ConversionDirection.DataToEditor,
                        out isConvertedValid, this.ToolbarsManager.EmbeddableEditorOwner, this);

                if (!isConvertedValid)
					throw new ArgumentException();

				this.EditValue = foundEditValue;
			}
		}

                #endregion AccessibleValue

				#region BringIntoViewOnKeyTipActivate

		internal override bool BringIntoViewOnKeyTipActivate
		{
			get
			{
				return true;
			}
		}

				#endregion BringIntoViewOnKeyTipActivate

                #region ButtonStyle

		/// <summary>
        /// Gets the flat or 3D style of the element that will be generated.
		/// </summary>
		internal override UIElementButtonStyle ButtonStyle
		{
			get 
			{
                UltraToolbarsManager manager = this.ToolbarsManager;
                if (manager != null && manager.StyleResolved == ToolbarStyle.Office2007)
                    return UIElementButtonStyle.Office2007RibbonButton;

                if (manager != null && manager.StyleResolved == ToolbarStyle.WindowsVista)
                    return UIElementButtonStyle.WindowsVistaToolbarButton;

                if (manager != null && manager.StyleResolved == ToolbarStyle.ScenicRibbon)
                    return UIElementButtonStyle.ScenicRibbonButton;

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle

				#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Gets the logical size of the tool instance.  This is used by the UltraToolbarsDockArea and ToolbarBase for sizing.
		/// </summary>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			if ( this.IsVertical && !CanEditorDisplayVertical )
				return this.CalculateLogicalSizeOfToolInstanceAsButton( );

			// Resolve the appearance first.
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = (AppearancePropFlags)0x3E00108L;
			this.ResolveAppearance( false, ref appData, ref flags, this.DrawAsActive, false );

			// Get the DefaultSize and add whatever values are necessary
			//
			Size size = this.DefaultSize;

			Size captionSize;

			String text = this.CaptionResolved;

			// If there is any caption then add 2 more for the left and right margins
			//
			if ( null != text && text.Length > 0 && this.InstanceDisplaysText )
			{
				captionSize = this.MeasureString( ref appData, null, text );
			}
			else
			{
				// Always get the height of the caption even if there is no text.
				// 
				captionSize = this.MeasureString( ref appData, null, "Wy" );
				captionSize.Width = 0;
			}


            UltraToolbarsManager manager = this.ToolbarsManager;

			if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
			{
				// leave room for the vertical separator and spacing
				size.Width += captionSize.Width + 2;

				size.Height = Math.Max( captionSize.Height, size.Height );			
			}
			else
			{
				Size imageSize = Size.Empty;

				if ( this.InstanceDisplaysImage )
				{
					Image image = appData.GetImage( this.ImageList );

					// If the images is null then try the DefaultImage
					//
					if ( null == image )
						image = this.DefaultImage;

					// If we have an image then add it onto the size
					//
					if ( null != image )
					{
						imageSize = this.ImageSizeResolved;

						if ( this.IsVertical )
							imageSize = new Size( imageSize.Height, imageSize.Width );

						// resize it to include a 1 pixel border
						imageSize.Width += 4;
						imageSize.Height += 4;

						// Added an extra pixel for the spacing of toolbar buttons
						if (this.OwnerIsRibbonGroup)
							imageSize.Width += 1;
					}
				}

				// If there is any caption then add 2 more for the left and right margins
				//
				if ( null != text && text.Length > 0 && this.InstanceDisplaysText )
				{
					// leave room for the vertical separator and spacing
					size.Width += captionSize.Width + 2;
				}

				// Add on the size of the image
				//
				size.Width += imageSize.Width;
				size.Height = 4 + Math.Max( captionSize.Height,
					Math.Max( imageSize.Height, size.Height ) );

                if (manager != null && manager.IsNonOffice2000Style)
					size.Height += 2;
                else
					size.Height += 3;
			}

			return size;
		}

		#endregion CalculateLogicalSizeOfToolInstance

				#region CanActivate

        /// <summary>
		/// Returns a boolean indicating if the tool can be highlighted by mouse or keyboard
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool CanActivate
		{
			get
			{
				return base.CanActivate && this.CanEnterEditMode;
			}
		}

				#endregion CanActivate

				#region CanSetDisplayStyle

        /// <summary>
        /// Gets a flag indicating whether user code can set the ToolDisplayStyle property
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				bool isDesignMode = this.IsDesignMode;

				// Only allow it at design time
				return isDesignMode;
			}
		}

			#endregion CanSetDisplayStyle	

				#region CanSetToolWidth

		/// <summary>
		/// Indicates whether the tool allows read/write access to the Width 
		/// properties. Derived classes can override this to prevent the width from being set.
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				if ( this.IsVertical && !this.CanEditorDisplayVertical )
					return false;

				return true;
			}
		}

				#endregion CanSetToolWidth

				#region Clone

		/// <summary>
		/// Creates a new tool of the same type and initializes it from this tool.
		/// </summary>
		/// <param name="cloneNewInstance">Passed on to InitializeFrom.</param>
		/// <returns>The new tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			EditorToolBase tool = Activator.CreateInstance( this.GetType( ),
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
				null, new object[] { this.Key }, null ) as EditorToolBase;

			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

				#endregion Clone

				#region DeactivateParentContainersOnKeyTipActivate

		internal override bool DeactivateParentContainersOnKeyTipActivate
		{
			get
			{
				return false;
			}
		}

				#endregion DeactivateParentContainersOnKeyTipActivate

				#region DefaultImage

        /// <summary>
        /// Returns the image to be displayed in the our UIElement when in its default state, which is when it has not been given an image by the user.
        /// </summary>
        protected internal override Image DefaultImage
        {
            get
            {
                return null;
            }
        }

				#endregion DefaultImage

				#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Determines whether the tool instance displays its text by default when on a toolbar
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return this.IsVertical && !this.CanEditorDisplayVertical && base.DefaultInstanceDisplaysTextOnToolbars;
			}
		}

				#endregion DefaultInstanceDisplaysTextOnToolbars

				#region DefaultInstanceDisplaysImageOnToolbars

		/// <summary>
		/// Determines whether the tool instance displays its image by default when on a toolbar
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return this.IsVertical && !this.CanEditorDisplayVertical && base.DefaultInstanceDisplaysImageOnToolbars;
			}
		}

				#endregion DefaultInstanceDisplaysImageOnToolbars

				#region GetAccessibleChild

		/// <summary>
        /// Retrieves the specified accessible child
		/// </summary>
        /// <param name="index">Zero-based index of the accessible child to retrieve</param>
        /// <returns>As System.Windows.Forms.AccessibleObject class that represents the specified child</returns>
        protected internal override AccessibleObject GetAccessibleChild(int index)
		{ 
            // The only child is an AccessibleObject that wraps the
            // editors accessible object
            if (index == 0)
            {
				ToolBase toolBase = this.ToolBeingDisplayed;

                if ( this.editorAccessibleObject == null ||
					this.editorAccessibleObject.Parent != toolBase.AccessibilityObject )
                        this.editorAccessibleObject = this.Editor.CreateAccessibilityInstance( 
													toolBase.AccessibilityObject, 
													this.ToolbarsManagerInControl.EmbeddableEditorOwner,
													toolBase );

                return this.editorAccessibleObject;
            }

            return null;
		}
				#endregion GetAccessibleChild

				#region GetImageRect

        /// <summary>
        /// Gets the image rect.
        /// </summary>
        /// <returns>The bounds of the embedded editor in screen coords.</returns>
		protected internal override Rectangle GetImageRect()
		{
			EditorToolBaseUIElement uiElement = 
				this.ToolBeingDisplayed.UIElement as EditorToolBaseUIElement;

			if ( uiElement != null )
			{
				Rectangle rectOfImage = Rectangle.Empty;

				UIElement embeddableEditorUIElement = 
					uiElement.GetDescendant( typeof(EditorToolBaseUIElement.EditorToolImageUIElement) );

				if ( embeddableEditorUIElement != null )
				{
					rectOfImage = embeddableEditorUIElement.Control.RectangleToScreen( embeddableEditorUIElement.Rect );
				}

				return rectOfImage;
			}

			return base.GetImageRect();
		}

				#endregion GetImageRect

				#region GetRibbonToolUIElement (GetToolUIElement)

        /// <summary>
        /// Returns the UIElement for this tool type for ribbon.
        /// </summary>
        /// <param name="tool">The tool for which we are requesting a UIElement</param>
        /// <param name="parent">The parent UIElement for the returned tool UIElement</param>
        /// <param name="previousElement">The UIElement for the tool instance that is previous 
        /// to the tool instance for which we are requesting a UIElement.</param>
        /// <param name="drawAsActive">Indicates whether the tool to which the UIElement belongs 
        /// to will be displayed as active.</param>
        /// <param name="drawAsPressed">Indicates whether the tool to which the UIElement belongs 
        /// to will be displayed as pressed in/down.</param>
        /// <returns>A UIElement appropriate for the given tool</returns>
		protected internal override UIElement GetRibbonToolUIElement(
			ToolBase tool, UIElement parent, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return EditorToolBase.GetToolUIElement( tool, parent, previousElement, drawAsActive, drawAsPressed );
		}

                #endregion GetRibbonToolUIElement (GetToolUIElement)

                #region GetRibbonToolUIElementType

		/// <summary>
		/// Returns the type of UIElement this tools uses.  This is used so the ToolbarsUIElement can preallocate
		/// UIElement objects for optimized drawing.
		/// </summary>
        protected internal override Type GetRibbonToolUIElementType()
		{
            return typeof(EditorToolBaseUIElement);
		}
		#endregion GetRibbonToolUIElementType

                #region GetToolbarUIElement (GetToolUIElement)

        /// <summary>
        /// Returns the UIElement for this tool type.
        /// </summary>
        /// <param name="tool">The tool for which we are requesting a UIElement</param>
        /// <param name="parentElement">The parent UIElement for the returned tool UIElement</param>
        /// <param name="previousElement">The UIElement for the tool instance that is previous 
        /// to the tool instance for which we are requesting a UIElement.</param>
        /// <param name="drawAsActive">Indicates whether the tool to which the UIElement belongs 
        /// to will be displayed as active.</param>
        /// <param name="drawAsPressed">Indicates whether the tool to which the UIElement belongs 
        /// to will be displayed as pressed in/down.</param>
        /// <returns>A UIElement appropriate for the given tool</returns>
		protected internal override UIElement GetToolbarUIElement(
			ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( !this.IsVertical || this.CanEditorDisplayVertical )
			{
				UltraToolbarBase toolbar = this.OwningToolbarInternal;

				if ( toolbar == null )
					throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_1" ) );

				return EditorToolBase.GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
			}
			else 
				return this.GetToolbarButtonUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}
		
        private static UIElement GetToolUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, 
            bool drawAsActive, bool drawAsPressed )
        {
			EditorToolBaseUIElement toolUIElement = null;

			if ( previousElement != null &&
				previousElement.GetType() == typeof(EditorToolBaseUIElement) )
				toolUIElement = previousElement as EditorToolBaseUIElement;

			if ( toolUIElement == null || toolUIElement.Parent != parentElement )
				toolUIElement = new EditorToolBaseUIElement( parentElement, tool );
			else
                toolUIElement.InitializeElement( tool );
            
            return toolUIElement;
        }

                #endregion GetToolbarUIElement (GetToolUIElement)

                #region GetToolbarUIElementType

        /// <summary>
		/// Returns the type of UIElement this tools uses.  This is used so the ToolbarsUIElement can preallocate
		/// UIElement objects for optimized drawing.
        /// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			if ( this.IsVertical && !this.CanEditorDisplayVertical )
				return typeof( ButtonToolUIElement );

			return typeof(EditorToolBaseUIElement);
		}

                #endregion GetToolbarUIElementType

				#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Determines whether we are visible on a ribbon
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				return true;
			}
		}

				#endregion IsVisibleOnRibbonGroup

				#region MinimumSize

        /// <summary>
        /// Gets the minimum allowable size of the item instance when
        /// used on a toolbar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
			get
            {
				if ( this.IsVertical && !this.CanEditorDisplayVertical )
					return this.CalculateLogicalSizeOfToolInstanceAsButton( );

				// If we are in a toolbar and the Text is empty (or rather InstanceDisplaysText
				// returns false) then return the base minimum size.
				//
				if ( this.OwnerIsToolbarInternal && OwningToolbarInternal != null && 
					!this.InstanceDisplaysText )
					return base.MinimumSize;

                Size size = Size.Empty;

				// Resolve the appearance first.
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = (AppearancePropFlags)0x3E00008L;
				this.ResolveAppearance( true, ref appData, ref flags, this.DrawAsActive, this.IsPressed );

                Size captionSize = Size.Empty;
                String text = this.CaptionResolved;
				if ( null != text && text.Length > 0 )
				{
					captionSize = this.MeasureString( ref appData, null, text );
				}
				else
				{
					// Always get the height of the caption even if there is no text.
					// 
					captionSize = this.MeasureString( ref appData, null, "Wy" );
					captionSize.Width = 0;
				}


				if ( this.InstanceDisplaysText || OwnerIsMenu || this.OwnerIsApplicationMenuArea )
				{
					size.Width += captionSize.Width + 2;
				}

				size.Height = captionSize.Height;

				// Add the editor's size onto this tool's minumum size.
				//
				return size + new Size( this.MinimumEditorExtent, 0 );
            }

        }

				#endregion MinimumSize

				#region OnShortcutKeyPressed

		/// <summary>
		/// Invoked when the shortcut key (that was specified for this tool) is pressed.
		/// </summary>
		protected internal override void OnShortcutKeyPressed( )
		{
			// Get the shared props
			//
			if ( this.EnabledResolved && null != this.SharedProps && this.Editor.CanEditType( this.EditType ) )
			{
				// Get the tool to be displayed
				//
				ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;

				if ( ! toolBeingDisplayed.IsRootTool && toolBeingDisplayed.VisibleResolved )
				{
					toolBeingDisplayed.BringIntoView( );
					this.IsInEditMode = true;
					return;
				}
				else
				{
					// Get the first tool instance that is visible.
					// 
					EditorToolBase tool = this.GetFirstVisibleToolInstance( ) as EditorToolBase;
					if ( null != tool )
					{
						tool.BringIntoView( );
						tool.IsInEditMode = true;
						return;
					}
				}
			}

			base.OnShortcutKeyPressed ();
		}

				#endregion OnShortcutKeyPressed

                #region ResolveAppearancePhase

		/// <summary>
		/// Overridden. Used to resolve the appearance settings of the toolbars for a particular phase.
		/// </summary>
		protected override void ResolveAppearancePhase( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags editorPropFlags = 0;
			if ( phaseInfo.EditArea && AppearanceResolutionPhase.Tool != phaseInfo.Phase )
			{
				// When resolving the properties for Edit appearance, we don't want to include
				// certain properties from the caption. For instance in Office2003 style, we
				// have white background for edit areas and we don't want caption background
				// color that's different from white to display through the edit area.
				//
				editorPropFlags = ( AppearancePropFlags.ForeColor | AppearancePropFlags.BackColor ) & requestedProps;
				requestedProps &= ~editorPropFlags;
			}

			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );

			requestedProps |= editorPropFlags;
		}

		internal override void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags editorPropFlags = 0;
			if ( phaseInfo.EditArea && AppearanceResolutionPhase.Tool != phaseInfo.Phase )
			{
				// In the Office 2007 and Scenic Ribbon styles, the caption background color 
				// is a gradient. However, when in edit mode, we only have the edit color
				// to use as the background so we should consider more of the colors
				// when resolving the backcolor for the editor.
				//
				ToolbarStyle styleResolved = phaseInfo.Manager.StyleResolved;
				if ( styleResolved == ToolbarStyle.Office2007 || styleResolved == ToolbarStyle.ScenicRibbon )
				{
					editorPropFlags = ( AppearancePropFlags.ForeColor 
					                                | AppearancePropFlags.BackColor 
					                                | AppearancePropFlags.ForeColorDisabled 
					                                | AppearancePropFlags.BackColorDisabled )
					                & requestedProps;
				}
				else
				{
					editorPropFlags = ( AppearancePropFlags.ForeColor
					                                | AppearancePropFlags.BackColor )
					                & requestedProps;
				}

				requestedProps &= ~editorPropFlags;
			}

			base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

			requestedProps |= editorPropFlags;
		}

                #endregion ResolveAppearancePhase

				#region ShouldSerializeWidthProperties

		/// <summary>
		/// Indicates whether to serialize width properties (Width
		/// and MinWidth) in ResetWidthsToDefault and ToolbarBase.UnLoad. 
		/// By default only the Width is set to Default and MinWidth is not.
		/// </summary>
		protected internal override bool ShouldSerializeWidthProperties
		{
			get
			{
				return true;
			}
		}

				#endregion ShouldSerializeWidthProperties

				#region ISerializable Members

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the tool.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info,context);
		}

				#endregion ISerializable Members

				#region SubObject Related

		
		private class EditorToolBaseExtraSharedProps : SubObjectBase
		{
			#region Private Vars

			private object editorContext = null;

			#endregion Private Vars

			#region Constructor

			internal EditorToolBaseExtraSharedProps() : base()
			{
			}

			#endregion Constructor
			
			#region Props

			#region EditorContext

			internal object EditorContext
			{
				get
				{
					return this.editorContext;
				}
				set
				{
					this.editorContext = value;
				}
			}

			#endregion EditorContext

			#endregion Props
			
		}

				#region ExtraSharedPropsCount

		/// <summary>
        /// A zero-based index by which to set or retrieve an instance of a subobject of type <see cref="BasicSharedProps"/>. This value has to be positive.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
		{
			get
			{
                return base.ExtraSharedPropsCount + 1;
			}
		}

				#endregion ExtraSharedPropsCount

				#region ExtraSharedProps

        private EditorToolBaseExtraSharedProps ExtraSharedProps
		{
			get
			{
                EditorToolBaseExtraSharedProps sharedProps = (EditorToolBaseExtraSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);

				if (sharedProps == null)
				{
					sharedProps = new EditorToolBaseExtraSharedProps();

                    this.SetExtraSharedProps(sharedProps, base.ExtraSharedPropsCount);
				}

				return sharedProps;
			}
		}

				#endregion ExtraSharedProps

				#endregion SubObject Related

            #endregion Base Class Overrides

		#endregion Properties

    }


    #endregion
}
