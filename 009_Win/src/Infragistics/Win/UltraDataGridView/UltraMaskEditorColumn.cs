using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A column object that encapsulates the display and editing of a value class.
	/// </summary>
	[
	ToolboxBitmapAttribute(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraMaskedEdit.bmp"),
	]
	public class UltraMaskEditorColumn : UltraMaskEditorColumnBase
	{
		#region Private Members

		private char padChar = ' ';

		private AppearanceHolder maskLiteralsAppearanceHolder;
		private AppearanceHolder promptCharAppearanceHolder;

		#endregion // Private Members

        #region Constructor
        // DEVNOTE: We need to create a parameterless ctor since columns can be declared in 
        // the designer and instantiated at design time. I would have prefered to 
        // add the IComponent-based ctor and remove the parameterless one. The IC-base 
        // one might also be called by the runtime generated code in the VS.Net 2003 IDE.
        /// <summary>
        /// Initializes a new <see cref="UltraMaskEditorColumn"/>
        /// </summary>
        public UltraMaskEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="UltraMaskEditorColumn"/>
		/// </summary>
        /// <param name="container">An object that implements <see cref="IContainer"/></param>
		public UltraMaskEditorColumn( IContainer container ) : base( container )
		{
		}
        #endregion // Constructor

        #region Overrides

        #region CreateEditor
        /// <summary>
        /// Creates a new editor that should be used for displaying, selecting and editing values.
        /// </summary>
        /// <returns>An <see cref="EmbeddableEditorBase"/> derived instance.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            return new EditorWithMask( this.Owner );
        }
        #endregion CreateEditor

        #region InitializeEditor
        /// <summary>
        /// Called for additional initialization of the embeddable editor.
        /// </summary>
        protected override void InitializeEditor()
        {
            base.InitializeEditor();
        }
        #endregion InitializeEditor

        #region CreateOwner
        /// <summary>
        /// Creates column owner.
        /// </summary>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
			return new ColumnOwner( this );
        }
        #endregion // CreateOwner

        #region Dispose

        /// <summary>
        /// Dispose of this instance of the column
        /// </summary>
        /// <param name="disposing">True to dispose of both unmanaged and managed resources.
        /// Flase to dispose of only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.promptCharAppearanceHolder != null)
            {
                this.promptCharAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
                this.promptCharAppearanceHolder = null;
            }

            if (this.maskLiteralsAppearanceHolder != null)
            {
                this.maskLiteralsAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
                this.maskLiteralsAppearanceHolder = null;
            }

            base.Dispose(disposing);
        }
        #endregion //Dispose

        #region InitializeFrom

        /// <summary>
        /// Initializes this column's properties from the passed in column
        /// </summary>
        /// <param name="source">The column to initialize this column from.</param>
        protected override void InitializeFrom(UltraColumnBase source)
        {
            base.InitializeFrom(source);

            // Verify the source is of this type
            //
            UltraMaskEditorColumn column = source as UltraMaskEditorColumn;

            if (column == null)
                return;

            this.padChar = column.padChar;

            if (column.HasMaskLiteralsAppearance)
                this.MaskLiteralsAppearance = column.MaskLiteralsAppearance.Clone() as AppearanceBase;
            else if (this.HasMaskLiteralsAppearance)
                this.ResetMaskLiteralsAppearance();

            if (column.HasPromptCharAppearance)
                this.PromptCharAppearance = column.PromptCharAppearance.Clone() as AppearanceBase;
            else if (this.HasPromptCharAppearance)
                this.ResetPromptCharAppearance();
        }
        #endregion // InitializeFrom

        #region ResolveAppearancePhase

        /// <summary>
        /// For internal use only. Called to resolve an appearance instance. It's called by the ResolveAppearance method.
        /// </summary>
        /// <param name="ownerContext">Owner context object. Pass UltraGridColumn.OwnerContext, UltraGridRow.OwnerContext or null.</param>
        /// <param name="appearance">Appearance data structure to populate with missing resolved property values.</param>
        /// <param name="requestedProps">Indicates what properties still need to be looked up.</param>
        /// <param name="area">Indetifies whether the embeddable editor in query is queried from 
        /// the column or the sub object the column is effecting such as the filter row etc...</param>
        /// <param name="hotTracking">True if the element whose appearance is being resolved is in hotTracking.</param>
        /// <param name="customArea">If <i>area</i> is set to EmbeddableEditorArea.CustomArea</param>
        /// <param name="phase">Identifies the current appearance lookup phase.</param>
        protected internal override void ResolveAppearancePhase(object ownerContext,
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            EmbeddableEditorArea area,
            bool hotTracking,
            string customArea,
            UltraColumnBase.AppearancePhase phase)
        {
            if (area == EmbeddableEditorArea.MaskLiterals &&
                this.HasMaskLiteralsAppearance)
            {
                this.MaskLiteralsAppearance.MergeData(ref appearance, ref requestedProps);
            }
            else if (area == EmbeddableEditorArea.Prompt &&
                this.HasPromptCharAppearance)
            {
                this.PromptCharAppearance.MergeData(ref appearance, ref requestedProps);
            }

            base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
        }
        #endregion // ResolveAppearancePhase

        #region DefaultValueType
        /// <summary>
        /// Returns the default value type which is string
        /// </summary>
        protected internal override System.Type DefaultValueType
        {
            get
            {
                return typeof(string);
            }
        }
        #endregion // DefaultValueType

        #endregion // Overrides

        #region Public Methods, Props

        #region PadChar

        /// <summary>
        /// Character used to fill unspecified positions that expect user input.
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumn_P_PadChar")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(CharTypeConverter))]
        [DefaultValue(' ')]
        public char PadChar
        {
            get
            {
                return this.padChar;
            }
            set
            {
                if (value != this.padChar)
                {
                    this.padChar = value;
                }
            }
        }
        #endregion

        #region MaskLiteralsAppearance

        /// <summary>
        /// Specifies the appearance of the mask literals in the text box editing area.
        /// </summary>
        [

        // Don't set designer serialization visibility to content as that will cause the maskLiteralsAppearance and its 
        // subproperties to be serialized to far more than required. Make it Visible explicitely.
        //
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),

        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraMaskEditorColumn_P_MaskLiteralsAppearance")
        ]
        public AppearanceBase MaskLiteralsAppearance
        {
            get
            {
                if (this.maskLiteralsAppearanceHolder == null)
                {
                    this.maskLiteralsAppearanceHolder = new AppearanceHolder();
                    this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }

                return this.maskLiteralsAppearanceHolder.Appearance;
            }
            set
            {
                if (null == this.maskLiteralsAppearanceHolder ||
                    false == this.maskLiteralsAppearanceHolder.HasAppearance ||
                    value != this.maskLiteralsAppearanceHolder.Appearance)
                {
                    if (this.maskLiteralsAppearanceHolder == null)
                    {
                        this.maskLiteralsAppearanceHolder = new AppearanceHolder();
                        this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                    }

                    this.maskLiteralsAppearanceHolder.Appearance = value;
                    
                    // dirty the child elements
                    //
                    this.SafeDirtyChildElements( );
                }
            }
        }		
		/// <summary>
		/// Indicates whether the column has a MaskLiteralsAppearance instance.  Calling this
		/// property will not create an instance the object.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		/// <seealso cref="MaskLiteralsAppearance"/>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool HasMaskLiteralsAppearance
		{
			get
			{
				if ( this.maskLiteralsAppearanceHolder != null )
					return this.maskLiteralsAppearanceHolder.HasAppearance;

				return false;
			}
        }

        /// <summary>
        /// Determines whether the properties of the MaskLiteralsAppearance should
        /// be serialized.
        /// </summary>
        /// <returns>True if the appearance should be serialized.</returns>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="MaskLiteralsAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeMaskLiteralsAppearance()
        {
            if (this.HasMaskLiteralsAppearance)
                return this.maskLiteralsAppearanceHolder.ShouldSerialize();

            return false;
        }

        /// <summary>
        /// Resets the mask literals appearance
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaskLiteralsAppearance()
        {
            if (this.HasMaskLiteralsAppearance)
                this.maskLiteralsAppearanceHolder.Reset();
        }
        #endregion // MaskLiteralsAppearance

        #region PromptCharAppearance

        /// <summary>
        /// Specifies the appearance of the PromptChar characters in the text box editing area.
        /// </summary>   
        [
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraMaskEditorColumn_P_PromptCharAppearance"),

        // Don't set designer serialization visibility to content as that will cause the promptCharAppearance and its 
        // subproperties to be serialized to far more than required. Make it Visible explicitely.
        //
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public AppearanceBase PromptCharAppearance
        {
            get
            {
                if (this.promptCharAppearanceHolder == null)
                {
                    this.promptCharAppearanceHolder = new AppearanceHolder();
                    this.promptCharAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }
                return this.promptCharAppearanceHolder.Appearance;
            }
            set
            {
                if (null == this.promptCharAppearanceHolder ||
                    false == this.promptCharAppearanceHolder.HasAppearance ||
                    value != this.promptCharAppearanceHolder.Appearance)
                {
                    if (this.promptCharAppearanceHolder == null)
                    {
                        this.promptCharAppearanceHolder = new AppearanceHolder();
                        this.promptCharAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                    }

                    this.promptCharAppearanceHolder.Appearance = value;
                    
                    this.SafeDirtyChildElements( );
                }
            }
        }
		
        /// <summary>
        /// Indicates whether the column has a PromptCharAppearance instance.  Calling this
        /// property will not create an instance the object.
        /// </summary>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="PromptCharAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
        public bool HasPromptCharAppearance
        {
            get
            {
                if (this.promptCharAppearanceHolder != null)
                    return this.promptCharAppearanceHolder.HasAppearance;

                return false;
            }
        }

        /// <summary>
        /// Determines whether the properties of the PromptCharAppearance should
        /// be serialized.
        /// </summary>
        /// <returns>True if the appearance should be serialized.</returns>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="PromptCharAppearance"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializePromptCharAppearance()
        {
            if (this.HasPromptCharAppearance)
                return this.promptCharAppearanceHolder.ShouldSerialize();

            return false;
        }

        /// <summary>
        /// Resets the prompt character appearance
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPromptCharAppearance()
        {
            if (this.HasPromptCharAppearance)
                this.promptCharAppearanceHolder.Reset();
        }
        #endregion // PromptCharAppearance
        #endregion // Public Methods, Props

        #region Private/Internal Class ColumnOwner

        /// <summary>
        /// Base class columns owners used in masked columns.
        /// </summary>
        protected class ColumnOwner : UltraMaskEditorColumnBase.ColumnOwner
        {
            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="column">The derived UltraMaskedColumn instance</param>
            public ColumnOwner( UltraMaskEditorColumn column ) : base( column )
            {
            }
            #endregion Constructor

            #region Private Properties

            private UltraMaskEditorColumn UltraMaskEditorColumn
            {
                get
                {
                    return this.Column as UltraMaskEditorColumn;
                }
            }
            #endregion Private Properties

            #region Base class Overrides

            #region GetPadChar
			/// <summary>
			/// Gets the character to use when padding a masked editboxes value for display.
			/// </summary>
			/// <param name="ownerContext">The owner context object that was passed into the embeddable editor.</param>
			/// <param name="padChar">The paddding character.</param>
			/// <returns>True if a value is retrieved false otherwise.</returns>
			public override bool GetPadChar( object ownerContext, out char padChar )
            {
                padChar = this.UltraMaskEditorColumn.padChar;
                return true;
            }
            #endregion GetPadChar

            #region GetPromptChar
			/// <summary>
			/// Gets the character to use for prompts in masked editboxes.
			/// </summary>
			/// <param name="ownerContext">The owner context object that was passed into the embeddable editor.</param>
			/// <param name="promptChar">The prompt character.</param>
			/// <returns>True if a value is retrieved false otherwise.</returns>
			public override bool GetPromptChar( object ownerContext, out char promptChar )
            {
                promptChar = this.UltraMaskEditorColumn.PromptChar;
                return true;
            }
            #endregion GetPromptChar
            #endregion Base class Overrides
        }
        #endregion Private Classe ColumnOwner
    }
}
