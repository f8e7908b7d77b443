using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;
using System.Runtime.Serialization;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
    #region StateButtonTool Class

    /// <summary>
    /// Represents a graphical button control on a windowsUltra toolbar.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// The <b>StateButtonTool</b> object represents a graphical button control on a windowsUltra toolbar. It can exist in either a pressed or unpressed state. You can change to state from unpressed to pressed and pressed to unpressed via your application code by setting the <b>Checked</b> property of the tool. For example: <b>stateBtnTool.Checked</b> = <b>true</b>.</p>
    /// <p class="body">You can also change the state of the button in the designer when set via the <b>Checked</b> property.</p>
    /// <p class="body">The appearance of the button when in the Down state is can be configured through the three properties: <b>CheckedButtonAppearance</b>, <b>CheckedImage</b> and <b>OptionSetKey</b>. 
    /// <br />The StateButtonTool will be drawn in one of three ways when Down.
    /// <br />1) If the <b>CheckedButtonAppearance</b> property is set, the appearance object's look will determine how the toolstate is drawn.
    /// <br />2) If the <b>CheckedImage</b> property is set, the image will drawn next to the toolbutton according to the settings of the other toolbutton's image properties (ImageSize and ImagePosition in the ButtonToolAppearance, DefaultImageSize in UltraToolbarsManager's ToolbarSettings and appearance object's ImageAlign property). If a <b>CheckedImage</b> is set, but the <b>CheckedButtonAppearance</b> is not set, the toolbar button's appearance will be draw as normal regardless of the setting of the <b>CheckedState</b>.
    /// <br />3) The control will draw checkstate behaviour. Under the first 2 settings, the <b>CheckStyle</b> property is ignored.</p>
    /// <p class="body">By grouping StateButtonTool objects in the same option set it is possible to make the state buttons look as though they are on a standard radio or check box. You configure this behaviour with the OptionSetKey property. It is a simple text property which refers to the key with which you create your option sets. An option set is used to specify how StateButtonTool objects are to be grouped. It is similar to a container object. The <b>UltraToolbarsManager</b> object has the option set collection, which contains <b>OptionSet</b> objects. When the <b>CheckedState</b> property of a StateButtonTool object is true, it is remembered as being the checked tool for its option set. When the same StateButtonTool object's <b>CheckedState</b> property is false, the <b>UltraToolbarsManager</b> control is checked to see if it is the checked tool for its option set. If it is the checked tool for its option set, then the <b>CheckedState</b> property is reset to true.</p>
    /// <p class="body">You can modify an option sets behavior with the <b>AllowAllUp</b> property of the optionset object. If <b>AllowAllUp</b> is <b>false</b> then only one button in the option set can be checked. If <b>AllowAllUp</b> is <b>true</b> then all buttons can be unchecked.</p>
    /// <p class="body"><b>Remarks</b></p>
    /// <p class="body">A visible <b>StateButtonTool</b> in your application appears as one of the following: a push button (similar to CommandButtonTool objects) or a CheckBox control or RadioButton control. The displayed type is dependent on the appearance settings, <b>CheckedButtonAppearance</b>, <b>CheckedImage</b>, and <b>OptionSetKey</b> properties.</p> 
    /// <p class="body"><b>Keyboard Remarks</b></p>
    /// <p class="body">When the papplicable to the StateButtonTool. For example, if the <b>CheckedState</b> property is <b>true</b>, then the StateButtonTool object displays as pressed down. The tool can either be performed by using a shortcut key (if previously defined) to click the tool or by the user pressing the ENTER key when the applicable keyboard focus is placed on the tool.</p>
    /// </remarks>
    /// <seealso cref="ButtonTool"/>
    [Serializable]
    [TypeConverter(typeof(StateButtonTool.StateButtonToolConverter))]
    public class StateButtonTool : ButtonTool, ISerializable
    {
        private StateButtonToolExtraSharedProps serializedProps;

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the StateButtonTool class.
		/// </summary>
		/// <param name="key">The unique key for this tool in the Tools collection of an <see cref="UltraToolbarsManager"/>.</param>
        public StateButtonTool( string key )
            : base( key )
		{
		}

		/// <summary>
		/// Initializes a new instance of the StateButtonTool class.
		/// </summary>
		/// <param name="key">The unique key for this tool in the Tools collection of an <see cref="UltraToolbarsManager"/>.</param>
		/// <param name="optionSetKey">The key for an existing <see cref="OptionSet"/></param>
        public StateButtonTool( string key, string optionSetKey )
            : base( key )
        {
            this.ExtraSharedProps.OptionSetKey = optionSetKey;
        }

		#endregion Constructor

		#region Deserialization Ctor
		/// <summary>
		/// Deserialization ctor. 
		/// </summary>
		/// <param name="info">The data required to serialize or deserialize the object.</param>
		/// <param name="context">The serialization context.</param>
		protected StateButtonTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
			while (infoEnumerator.MoveNext())
			{
				SerializationEntry entry = infoEnumerator.Current;
				switch (entry.Name)
				{
					case "Checked":
						this.SerializedProps.isChecked = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.SerializedProps.isChecked);
						break;
					case "MenuDisplayStyle":
						this.SerializedProps.menuDisplayStyle = (StateButtonMenuDisplayStyle)Utils.DeserializeProperty(entry, typeof(StateButtonMenuDisplayStyle), this.SerializedProps.menuDisplayStyle);
						break;
					case "OptionSetKey":
						this.SerializedProps.optionSetKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.SerializedProps.optionSetKey);
						break;
					case "ToolbarDisplayStyle":
						this.SerializedProps.toolbarDisplayStyle = (StateButtonToolbarDisplayStyle)Utils.DeserializeProperty(entry, typeof(StateButtonToolbarDisplayStyle), this.SerializedProps.toolbarDisplayStyle);
						break;
				}
			}
		}
		#endregion //Deserialization Ctor

		#region ISerializable Members
		// Added custom serialization logic to implement the ISerializable interface.
		//
		/// <summary>
		/// GetObjectData.
		/// </summary>
		/// <param name="info">The data required to serialize or deserialize the object.</param>
		/// <param name="context">The serialization context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion

		#region Checked

		/// <summary>
		/// When true, the tool appears as pressed down.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Checked</b> property determines whether the StateButtonTool will be drawn in the checked (pressed down) or unchecked (normal/up) states. The <b>Checked</b> property always reflects the current state of the StateButtonTool in use. The state of the object changes whenever a user or yourself invokes it. The checked state of the tool can be modified at design-time or in your application code. If you change the <b>Checked</b> property to <b>true</b> any associated <b>OptionSet</b> will have it's <b>CheckedTool</b> property set to the StateButtonTool you've just checked.</p>
		/// </remarks>
        [
        LocalizedCategory("LC_Data"),
        LocalizedDescription("LD_StateButtonTool_P_Checked"),
        ]
        public bool Checked
        {
            get { return this.ExtraSharedProps.Checked; }

            set
            {
                if ( this.ExtraSharedProps.Checked == value )
                    return;

                this.ExtraSharedProps.Checked = value;

                if ( this.ToolbarsManager != null && 
                     this.ToolbarsManager.Initialized &&
                     this.ExtraSharedProps.Checked == value )
                {
					// Cause a ToolClick event to occur
					//
					ToolClickEventArgs args = new ToolClickEventArgs( this, null );
					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolClick, args );
                }
            }
        }

		/// <summary>
		/// Determines whether the Checked property should be serialized. 
		/// </summary>
        protected bool ShouldSerializeChecked()
        {
			return this.ExtraSharedProps.Checked;
        }

		/// <summary>
		/// Resets the checked state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetChecked()
        {
			this.ExtraSharedProps.Checked = false;
        }
		#endregion Checked
			
		#region MenuDisplayStyle

		/// <summary>
		/// Determines whether when the <see cref="StateButtonTool"/> is drawn as a menu (CheckBox or RadioButton) it will use the assigned tool image.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// Indicates whether when the StateButtonTool is drawn as a menu (<see cref="Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.CheckBox">CheckBox</see> or <see cref="Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.RadioButton">RadioButton</see>) it will use the assigned tool image.
        /// </p>
        /// </remarks>
        [ 
        LocalizedDescription("LD_StateButtonTool_P_MenuDisplayStyle"),
        LocalizedCategory("LC_Appearance"),
        ]
        public StateButtonMenuDisplayStyle MenuDisplayStyle
        {
            get { return this.ExtraSharedProps.MenuDisplayStyle; }

            set 
            {
                 this.ExtraSharedProps.MenuDisplayStyle = value;
            }
        }

		/// <summary>
		/// Determines whether the property should be serialized. 
		/// </summary>
        protected bool ShouldSerializeMenuDisplayStyle()
        {
			return ExtraSharedProps.MenuDisplayStyle != StateButtonMenuDisplayStyle.DisplayToolImage;
        }

		/// <summary>
		/// Resets the menu display style.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetMenuDisplayStyle()
        {
			this.ExtraSharedProps.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
        }
		#endregion MenuDisplayStyle

		#region OptionSet

		/// <summary>
		/// The <see cref="OptionSet"/> this tool belongs to.
		/// </summary>
        [ 
        LocalizedDescription("LD_StateButtonTool_P_OptionSet"),
        LocalizedCategory("LC_Data"),
        DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ),
        Editor( typeof( Design.OptionSetTypeEditor ), typeof(System.Drawing.Design.UITypeEditor) ),
        ]
        public OptionSet OptionSet
        {
            get { return this.ExtraSharedProps.OptionSet; }

            set
            {
                this.ExtraSharedProps.OptionSet = value;
            }
        }

		/// <summary>
		/// Resets the option set
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetOptionSet()
        {
            this.ExtraSharedProps.OptionSetKey = string.Empty;
        }
		#endregion OptionSet

		#region OptionSetKey

		/// <summary>
		/// The <see cref="OptionSet.Key">Key</see> associated with an existing <see cref="OptionSet"/>.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public string OptionSetKey
		{
            get { return this.ExtraSharedProps.OptionSetKey; }
			set { this.ExtraSharedProps.OptionSetKey = value; }
		}

		/// <summary>
		/// Determines whether the OptionSetKey property should be serialized. 
		/// </summary>
		protected bool ShouldSerializeOptionSetKey()
        {
            return this.IsRootTool
				&& !ToolbarsManagerUtilities.IsNullOrEmpty( this.ExtraSharedProps.OptionSetKey );
        }
		#endregion OptionSetKey

		#region ToolbarDisplayStyle

		/// <summary>
		/// Indicates whether when the <see cref="StateButtonTool"/> is drawn on a toolbar it will use the assigned tool image.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>ToolbarDisplayStyle</b> property indicates whether when the StateButtonTool is drawn on a toolbar it will use the assigned tool image. If a tool image is not set this property has no affect.
		/// </p>
		/// </remarks>
        [ 
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_StateButtonTool_P_ToolbarDisplayStyle"),
        ]
        public StateButtonToolbarDisplayStyle ToolbarDisplayStyle
        {
            get { return this.ExtraSharedProps.ToolbarDisplayStyle; }

            set 
            {
                this.ExtraSharedProps.ToolbarDisplayStyle = value;
            }
        }

		/// <summary>
		/// Determines whether the property should be serialized. 
		/// </summary>
        protected bool ShouldSerializeToolbarDisplayStyle()
        {
			return ExtraSharedProps.ToolbarDisplayStyle != StateButtonToolbarDisplayStyle.Button;
        }

		/// <summary>
		/// Resets the toolbar display style.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolbarDisplayStyle()
        {
			this.ExtraSharedProps.ToolbarDisplayStyle = StateButtonToolbarDisplayStyle.Button;
        }
		#endregion ToolbarDisplayStyle

        #region CheckedInternal

        internal bool CheckedInternal
        {
            get{ return this.ExtraSharedProps.CheckedInternal; }
            set { this.ExtraSharedProps.CheckedInternal = value; }
        }
		#endregion CheckedInternal

		#region GlyphSize

		internal Size GlyphSize
		{
			get
			{
				UIElement element = this.UIElement;

				if ( null != element )
				{
					UltraToolbarsDockAreaUIElement controlElement = element.GetAncestor(typeof(UltraToolbarsDockAreaUIElement)) as UltraToolbarsDockAreaUIElement;

					if ( null != controlElement )
					{
						// calc the size of the image
						GlyphType glyphType = this.OptionSet == null ? GlyphType.CheckBox : GlyphType.RadioButton;

						return UIElementDrawParams.GetGlyphSize( glyphType, null, null, controlElement );
					}
				}

				return GlyphInfoBase.DefaultGlyphSize;
			}
		}
		#endregion GlyphSize

        #region SerializedProps

        private StateButtonToolExtraSharedProps SerializedProps
        {
            get
            {
                if ( this.serializedProps == null )
                    this.serializedProps = new StateButtonToolExtraSharedProps( this );

                return this.serializedProps;
            }
        }
        #endregion SerializedProps

        #region ShouldDrawAsGlyph

        private bool ShouldDrawAsGlyph
        {
            get
            {
                if ( ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Button )
                    return false;

                object owner = this.Owner;

                if (
                    owner is UltraToolbarBase ||
					owner is RibbonGroup
				)
                    return true;

                return false;
            }
        }
        #endregion ShouldDrawAsGlyph

        #region InitializeChecked

        /// <summary>
        /// Initializes the Checked property of the tool.
        /// </summary>
        /// <param name="isChecked">The new Checked state.</param>
        /// <remarks>
		/// <p class="body">The <b>InitializeChecked</b> method determines whether the StateButtonTool will be drawn in the checked (pressed down) or unchecked (normal/up) states. The <b>InitializeChecked</b> property always reflects the current state of the StateButtonTool in use. The state of the object changes whenever a user or yourself invokes it. The checked state of the tool can be modified at design-time or in your application code. If you change the <b>Checked</b> property to <b>true</b> any associated <b>OptionSet</b> will have it's <b>CheckedTool</b> property set to the StateButtonTool you've just checked.</p>
		/// </remarks>
        public void InitializeChecked( bool isChecked )
        {
            this.ExtraSharedProps.Checked = isChecked;
        }
        #endregion InitializeChecked

        #region Reset
        /// <summary>
        /// Reverts all properties to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.ResetChecked();

            this.ResetOptionSet();
            this.ResetMenuDisplayStyle();
            this.ResetToolbarDisplayStyle();
        }
        #endregion Reset

		#region SynchronizeOptions

		internal void SynchronizeOptionSetToolsCollection( )
		{
			if ( null != this.ToolbarsManager && null != this.SharedProps.Tool )
			{
				OptionSet os = this.ExtraSharedProps.OptionSet;
				if ( null != os && ! os.Tools.Exists( this.Key ) )
					os.Tools.Add( this.SharedProps.Tool );
			}
		}
		#endregion //SynchronizeOptions
			
		#region GetGlyphToolUIElement


		private GlyphToolUIElement GetGlyphToolUIElement(
			ToolBase tool,
			UIElement parentElement,
			UIElement previousElement,
			bool drawAsActive,
			bool drawAsPressed )
		{
			GlyphToolUIElement toolElem = null;

			if ( previousElement != null && previousElement.GetType() == typeof(GlyphToolUIElement) )
			{
				ToolBase elemTool = previousElement.GetContext() as ToolBase;
				if ( elemTool != null &&
					elemTool.UnderlyingTool != null &&
					elemTool.UnderlyingTool.GetType() == this.GetType() )
				{
					toolElem = previousElement as GlyphToolUIElement;
				}

				// This way we will be sure of the parent
				//
				if ( toolElem == null || toolElem.Parent != parentElement )
					toolElem = new GlyphToolUIElement( parentElement, this );
			}
			else
			{
				toolElem = new GlyphToolUIElement( parentElement, this );
			}

			return toolElem;
		}
		#endregion //GetGlyphToolUIElement
			
		#region Base Class Overrides

		#region AccessibleState

		/// <summary>
		/// Gets a value indicating the accessible state of the tool.
		/// </summary>
		protected internal override AccessibleStates AccessibleState
		{
			get
			{
				AccessibleStates retValue = base.AccessibleState;
			
				if ( this.IsPressed )
				{
					if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
						retValue |= AccessibleStates.Checked;
					else
						retValue |= AccessibleStates.Pressed;
				}

				return retValue;
			}
		}
		#endregion AccessibleState

		#region OnAddedToCollection

		/// <summary>
		/// Invoked when the tool is added to a collection.
		/// </summary>
		/// <param name="collection">The collection the tool was added to.</param>
		protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			base.OnAddedToCollection( collection );

			UltraToolbarsManager tm = this.ToolbarsManager;
			if ( tm != null && tm.Initialized )
				this.SynchronizeOptionSetToolsCollection( );
		}
		#endregion OnAddedToCollection

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Calcs the logic size of tool instance.
		/// </summary>
		/// <returns></returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance( )
		{
			Size sz = base.CalculateLogicalSizeOfToolInstance( );

			if ( this.ShouldDrawAsGlyph )
			{
				sz.Width = sz.Width + this.GlyphSize.Width + 6 + 4;
				sz.Height = Math.Max( this.GlyphSize.Height + 6 + 4, sz.Height );
			}

			return sz;
		}
		#endregion CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		internal protected override ToolBase Clone(bool cloneNewInstance)
        {
            StateButtonTool clone = new StateButtonTool(this.Key);
            clone.InitializeFrom( this, cloneNewInstance );
            return clone;
        }
			
		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Indicates whether by default a tool instance on a toolbar should draw it's text.
		/// </summary>
		internal protected override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				if ( this.ToolbarDisplayStyle == StateButtonToolbarDisplayStyle.Glyph )
					return true;

				return base.DefaultInstanceDisplaysTextOnToolbars;
			}
		}
		#endregion DefaultInstanceDisplaysTextOnToolbars

		#region GetObjectData
		
		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeChecked())
				Utils.SerializeProperty(info, "Checked", this.Checked);

			if (this.ShouldSerializeMenuDisplayStyle())
				Utils.SerializeProperty(info, "MenuDisplayStyle", this.MenuDisplayStyle);

			if (this.ShouldSerializeToolbarDisplayStyle())
				Utils.SerializeProperty(info, "ToolbarDisplayStyle", this.ToolbarDisplayStyle);

			if (this.ShouldSerializeOptionSetKey())
				Utils.SerializeProperty(info, "OptionSetKey", this.OptionSetKey);
		}
		#endregion GetObjectData
			
		#region GetRibbonToolUIElement
		
		/// <summary>
		/// Returns the tool element for the tool instance.
		/// </summary>
		/// <param name="tool">The tool the uielement is associated with.</param>
		/// <param name="parentElement">The parent element to embed the uielement within.</param>
		/// <param name="previousElement">An inactive instance of the specified uielement. If not null, this uielement probably should be resused by replacing its context and adding any dynamic uielements as children to it.</param>
		/// <param name="drawAsActive">Determines whether the tool elements should draw themselves as active.</param>
		/// <param name="drawAsPressed">Determines whether the tool elements should draw themselves as pressed.</param>
		/// <returns>A <see cref="Infragistics.Win.UIElement"/></returns>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			ButtonUIElementBase uie = null;

			if ( this.ShouldDrawAsGlyph )
			{
				uie = this.GetGlyphToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
			}
			else
				uie = base.GetRibbonToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed ) as ButtonUIElementBase; 

			// Determine whether the button should display as a checked button.
			uie.InitializeCheckState( this.Checked ? CheckState.Checked : CheckState.Unchecked );

			return uie;
		}
		#endregion GetRibbonToolUIElement
			
		#region GetToolbarUIElement

		/// <summary>
		/// Returns the instance's toolbar display uielement.
		/// </summary>
		/// <param name="tool">The tool the uielement is associated with.</param>
		/// <param name="parentElement">The parent element to embed the uielement within.</param>
		/// <param name="previousElement">An inactive instance of the specified uielement. If not null, this uielement probably should be resused by replacing its context and adding any dynamic uielements as children to it.</param>
		/// <param name="drawAsActive">Determines whether the elements should draw themselves as active.</param>
		/// <param name="drawAsPressed">Determines whether the elements shoul draw themselves as pressed.</param>
		/// <returns>A <see cref="Infragistics.Win.UIElement"/>.</returns>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			ButtonUIElementBase uie = null;

			if ( this.ShouldDrawAsGlyph )
			{
				uie = this.GetGlyphToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
			}
			else
				uie = base.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed ) as ButtonUIElementBase; 

			// Determine whether the button should display as a checked button.
			uie.InitializeCheckState( this.Checked ? CheckState.Checked : CheckState.Unchecked );

			return uie;
		}
		#endregion GetToolbarUIElement
			
		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the uielement type
		/// </summary>
		internal protected override Type GetToolbarUIElementType()
		{
			if ( this.ShouldDrawAsGlyph )
			{
				return typeof( GlyphToolUIElement );
			}

			return base.GetToolbarUIElementType();
		}
		#endregion GetToolbarUIElementType

		#region GetRibbonToolUIElementType

		/// <summary>
		/// Returns the type of element used to render this tool on a group.
		/// </summary>
		internal protected override Type GetRibbonToolUIElementType()
		{
			if ( this.ShouldDrawAsGlyph )
			{
				return typeof( GlyphToolUIElement );
			}

			return base.GetRibbonToolUIElementType();
		}
		#endregion GetRibbonToolUIElementType
			
		#region Initialize

		/// <summary>
		/// Internal initialization routine.
		/// </summary>
		/// <param name="parentCollection">The collection that this tool is part of.</param>
		internal protected override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);
			if ( this.serializedProps != null )
			{
				this.ExtraSharedProps.isChecked = this.serializedProps.isChecked;
				this.ExtraSharedProps.menuDisplayStyle = this.serializedProps.menuDisplayStyle;
				this.ExtraSharedProps.optionSetKey = this.serializedProps.optionSetKey;
				this.ExtraSharedProps.toolbarDisplayStyle = this.serializedProps.toolbarDisplayStyle;
				this.serializedProps = null;
			}
			this.SynchronizeOptionSetToolsCollection( );
		}
		#endregion Initialize
			
		#region InitializeFrom
		/// <summary>
		/// Copies the state from the specified parameter somewhat like a copy constructor.
		/// </summary>
		/// <param name="sourceTool">The <see cref="Infragistics.Win.UltraWinToolbars.ToolBase">tool</see> whose values are copied into this object.</param>
		/// <param name="cloneNewInstance">If true then the source tool which is invoking InitializeFrom should be cloning it's child/supporting objects. Otherwise shared objects should simply be initialized with the objects contained by the passed in tool.</param>
		internal protected override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);

			StateButtonTool tool = sourceTool as StateButtonTool;
			if ( !cloneNewInstance && tool != null )
			{
				this.ExtraSharedProps.isChecked	= tool.ExtraSharedProps.Checked;
				this.ExtraSharedProps.optionSetKey = tool.ExtraSharedProps.OptionSetKey;
				this.ExtraSharedProps.menuDisplayStyle = tool.ExtraSharedProps.MenuDisplayStyle;
				this.ExtraSharedProps.toolbarDisplayStyle = tool.ExtraSharedProps.ToolbarDisplayStyle;
			}
			this.SynchronizeOptionSetToolsCollection();
		}
		#endregion InitializeFrom

		#region IsPressed

		/// <summary>
        /// Indicates whether a <see cref="Infragistics.Win.UltraWinToolbars.StateButtonTool">StateButtonTool</see> appears as pressed down.
		/// </summary>
        protected internal override bool IsPressed
        {
            get
            {
                return this.Checked;
            }
        }
		#endregion IsPressed

		#region OnShortcutKeyPressed

		internal protected override void OnShortcutKeyPressed()
        {
            // Evaluate State Button
            this.Checked = !this.Checked;
        }
		#endregion OnShortcutKeyPressed

		#region OnToolbarManagerInitialized

		internal override void OnToolbarsManagerInitialized()
		{
			// We should check to see if we need to add this button to existing option sets.
			// Only the option sets that we add to the OptionSets collection on an 
			// ItemLoad (which occurs when Initailze() is called) are verified to see if 
			// they should add this tool.
			UltraToolbarsManager tm = this.ToolbarsManager;
			int index = tm.OptionSets.IndexOf(this.OptionSetKey);
			if (index >= 0 && !tm.OptionSets[index].Tools.Exists( this.Key ))
				tm.OptionSets[index].Tools.Add(this);

			base.OnToolbarsManagerInitialized ();
		}
		#endregion //OnToolbarManagerInitialized

		#region OnToolClick

		internal protected override void OnToolClick()
        {
            // Evaluate State Button
            this.Checked = !this.Checked;
        }
		#endregion OnToolClick
	
		#region UIRoleOnMenus

		/// <summary>
		/// Indicates the <see cref="Infragistics.Win.AppStyling.UIRole"/> that should be used when the tool is used within a menu.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemStateButton);
			}
		}
		#endregion //UIRoleOnMenus
	
		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Indicates the <see cref="Infragistics.Win.AppStyling.UIRole"/> that should be used when the tool is used within a ribbon group.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManagerInControl;
				return tm == null ? null : StyleUtils.GetRole( tm, StyleUtils.Role.RibbonGroupItemStateButton);
			}
		}
		#endregion //UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Indicates the <see cref="Infragistics.Win.AppStyling.UIRole"/> that should be used when the tool is used within a toolbar or quickaccessstoolbar.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, 
					this.IsVertical ? StyleUtils.Role.ToolbarItemStateButtonVertical : StyleUtils.Role.ToolbarItemStateButton);
			}
		}
		#endregion //UIRoleOnToolbars

		#region ExtraSharedPropsCount

		/// <summary>
		/// Returns the number of extra shared property objects used by the tool.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get { return base.ExtraSharedPropsCount + 1; }
		}
		#endregion ExtraSharedPropsCount

		#region ExtraSharedProps

		private StateButtonToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				StateButtonToolExtraSharedProps bbti 
					= this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as StateButtonToolExtraSharedProps;
			
				if ( bbti == null )
				{
					// SharedProps.RootTool can be null only in case of deserialization.
					if ( null != this.SharedProps.RootTool )
						bbti = new StateButtonToolExtraSharedProps( this.SharedProps.RootTool as StateButtonTool );
					else
						bbti = new StateButtonToolExtraSharedProps( this );

					SetExtraSharedProps( bbti, base.ExtraSharedPropsCount );
				}
			
				return bbti;
			}
		}
		#endregion //ExtraSharedProps

		#endregion Base Class Overrides

		#region StateButtonToolConverter

		/// <summary>
		/// TypeConverter used by the <see cref="StateButtonTool"/>
		/// </summary>
		public class StateButtonToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Indicates whether this converter support a conversion to the specified destination type.  This implementation only supports conversion to an InstanceDescriptor.
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/>, present for access to the context (if any) associated with the datatype.</param>
			/// <param name="destinationType">The <see cref="Type"/> describing the type to convert to (e.g. typeof(InstanceDescriptor) indicating a form of conversion to Visual Basic code).</param>
			/// <returns>true if conversion is supported, otherwise returns false or the result of the base class.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the given value to the specified type.  This implementation only supports conversion to an InstanceDescriptor.
			/// </summary>
			/// <param name="context">The <see cref="ITypeDescriptorContext"/>, present for access to the context (if any) associated with the datatype.</param>
			/// <param name="culture">The <see cref="CultureInfo"/> to apply.</param>
			/// <param name="value">That <see cref="object"/> being converted.</param>
			/// <param name="destinationType">The <see cref="Type"/> describing the type to convert to (e.g. typeof(InstanceDescriptor) indicating a form of conversion to Visual Basic code).</param>
			/// <returns>An <see cref="InstanceDescriptor"/> containing the settings for this StateButtonTool.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(StateButtonTool).GetConstructor(new Type[] { typeof(string), typeof(string) });
					StateButtonTool candidate = (StateButtonTool)value;
					return new InstanceDescriptor(ci, new object[] { candidate.Key, candidate.ExtraSharedProps.OptionSetKey }, false);	
				}
				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion StateButtonToolConverter

        #region StateButtonToolExtraSharedProps Class

        private class StateButtonToolExtraSharedProps : SubObjectBase
        {
			private StateButtonTool owningTool;

            internal bool isChecked;
			internal StateButtonMenuDisplayStyle menuDisplayStyle;
			internal StateButtonToolbarDisplayStyle toolbarDisplayStyle;
            internal string optionSetKey = string.Empty;
			
            #region Ctor

            internal StateButtonToolExtraSharedProps( StateButtonTool owningTool )
            {
				this.owningTool = owningTool;
            }
            #endregion Ctor
			
			#region Checked

			internal bool Checked
			{
				get
				{
					return this.isChecked;
				}

				set
				{
					if ( value == this.isChecked )
						return;

					this.owningTool.VerifyCanBeModified();

					if ( ! value && null != this.owningTool.OptionSet && ! this.owningTool.OptionSet.AllowAllUp )
						return;

					this.isChecked = value;
					this.owningTool.CallNotifyPropChange(PropertyIds.Checked);
				}
			}
			#endregion Checked
			
			#region CheckedInternal

			internal bool CheckedInternal
			{
				get { return this.isChecked; }
				set { this.isChecked = value; }
			}
			#endregion CheckedInternal
			
			#region MenuDisplayStyle

			internal StateButtonMenuDisplayStyle MenuDisplayStyle
            {
                get
                {
                    return this.menuDisplayStyle;
                }

                set
                {
                    if ( value == this.menuDisplayStyle )
                        return;

                    this.owningTool.VerifyCanBeModified();

                    if ( false == System.Enum.IsDefined( typeof( StateButtonMenuDisplayStyle ), value ) )
                        throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( StateButtonMenuDisplayStyle ) );

                    this.menuDisplayStyle = value;
                    this.owningTool.CallNotifyPropChange( PropertyIds.MenuDisplayStyle );
                }
            }
			#endregion MenuDisplayStyle
			
			#region OptionSet

			internal OptionSet OptionSet
			{
				get
				{
					if(ToolbarsManagerUtilities.IsNullOrEmpty(this.optionSetKey))
						return null;

					UltraToolbarsManager tm = this.owningTool.ToolbarsManager;

					if ( null == tm )
						return null;

					int index = tm.OptionSets.IndexOf(this.optionSetKey);
					if ( index >= 0 )
						return tm.OptionSets[index];

					return null;
				}

				set
				{
					if ( ( null == value && ! ToolbarsManagerUtilities.IsNullOrEmpty( this.optionSetKey ) )
						|| ( null != value && value.Key != this.optionSetKey ) )
					{
						this.owningTool.VerifyCanBeModified();

						this.BeforeOptionSetKeyChange();

						if ( value == null )
							this.optionSetKey = string.Empty;
						else
						{
							this.optionSetKey = value.Key;
							this.AfterOptionSetKeyChange();
						}
						this.owningTool.CallNotifyPropChange( PropertyIds.OptionSet );
					}
				}
			}
			#endregion OptionSet

			#region OptionSetKey

			internal string OptionSetKey
            {
                get
                {
                    return this.optionSetKey;
                }

                set
                {
                    if ( value != this.optionSetKey )
                    {
                        this.owningTool.VerifyCanBeModified();

						this.BeforeOptionSetKeyChange();
						this.optionSetKey = value;
						this.AfterOptionSetKeyChange();

                        this.owningTool.CallNotifyPropChange( PropertyIds.OptionSet );
					}
                }
            }
			#endregion OptionSetKey
			
			#region ToolbarDisplayStyle

			internal StateButtonToolbarDisplayStyle ToolbarDisplayStyle
			{
				get
				{
					return this.toolbarDisplayStyle;
				}

				set
				{
					if ( value == this.toolbarDisplayStyle )
						return;

					this.owningTool.VerifyCanBeModified();

					if ( ! Enum.IsDefined(typeof( StateButtonToolbarDisplayStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( StateButtonToolbarDisplayStyle ) );

					this.toolbarDisplayStyle = value;
					this.owningTool.DirtyMetrics( );
					this.owningTool.CallNotifyPropChange( PropertyIds.StateButtonToolbarDisplayStyle );
				}
			}
			#endregion ToolbarDisplayStyle 

			#region BeforeOptionSetKeyChange

			private void BeforeOptionSetKeyChange()
			{
				UltraToolbarsManager tm = this.owningTool.ToolbarsManager;
				if ( tm != null && this.optionSetKey != null && this.optionSetKey.Length > 0 )
				{
					int index = tm.OptionSets.IndexOf( this.optionSetKey );
					if ( index >= 0 )
						tm.OptionSets[index].Tools.Remove( this.owningTool.SharedProps.Tool );
				}
			}
			#endregion BeforeOptionSetKeyChange

			#region AfterOptionSetKeyChange

			private void AfterOptionSetKeyChange()
			{
				if ( this.owningTool.ToolbarsManager != null && this.optionSetKey != null && this.optionSetKey.Length > 0 )
					this.owningTool.SynchronizeOptionSetToolsCollection( );
			}
			#endregion AfterOptionSetKeyChange
		}
        #endregion StateButtonToolExtraSharedProps Class
    }
    #endregion StateButtonTool Class
}
