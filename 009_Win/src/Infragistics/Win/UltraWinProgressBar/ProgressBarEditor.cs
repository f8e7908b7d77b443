using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinProgressBar
{
	#region ProgressBarEditor

	/// <summary>
	/// Used to display information in a <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinProgressBar.ProgressBarEditor"/>
	public class ProgressBarEditor : EmbeddableEditorBase, ICloneable
	{
		#region Private Variables
		private const int ProgressStyleProperty = 0;
		private const int SegmentWidthProperty = 1;

		private ProgressBarStyle style = ProgressBarStyle.Default;
		private bool labelVisible = true;
		private string label = string.Empty;
		private object baseValue;
		private int maximum = 100;
		private int minimum = 0;
		private int segmentWidth = -1;

		private AppearanceBase fillAppearance;

		private PercentSettingsCollection percentSettings;

		private UIRole progressFillRole = null;

		private EditorStylePropertyCache propertyCache = null;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ProgressBarEditor"/>
		/// </summary>
		public ProgressBarEditor() : this( null ) { }

		/// <summary>
		/// Initializes a new <see cref="ProgressBarEditor"/>
		/// </summary>
		/// <param name="defaultOwner">Specifies the default setting to use for the associated <see cref="EditorWithText.Owner"/></param>
		public ProgressBarEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner ) 
		{
			this.EditorSharedObjectName = "ProgressBarEditor";
		}

		#endregion Constructor

		#region Base Class Overrides

		#region CanEditType
		/// <summary>
		/// Informs the control that this editor does not support editing.
		/// </summary>
		/// <param name="type">Type of object</param>
		/// <returns>Always returns false since ProgressBarEditor does not support editing.</returns>
		public override bool CanEditType(System.Type type)
		{
			//The editor does not support editing.
			return false;
		}
		#endregion CanEditType

		#region CanFocus

		/// <summary>
		/// Returns false since the <see cref="ProgressBarEditor"/> does not accept user input.
		/// </summary>
		/// <value>Returns false since the <see cref="ProgressBarEditor"/> does not accept user input.</value>
		/// <seealso cref="EmbeddableEditorBase.Focused"/>
		public override bool CanFocus
		{
			get { return false; }
		}

		#endregion CanFocus

		#region CanRenderType
		/// <summary>
		/// Informs the control what type of object the editor can render.
		/// </summary>
		/// <param name="type">Type of object.</param>
		/// <returns>Whether the editor can render the specified object type.</returns>
		public override bool CanRenderType(System.Type type)
		{
			//Show in grid if data filterer exists.
			if( this.DataFilter != null )
			{
				return true;
			}

			//Only value types are allowed.
            if (null == type || (!(type.IsValueType) && type != typeof(string)))
			{
				return false;
			}

			//Strings or objects will be objects will be coersed into the correct type when editing or displaying
			//Provided they contain valid strings and objects. If they don't contain valid strings or objects
			//Then they will still be displayed as blank. In other words, the grid will not check the type of the cell's
			//value and compare that to the editor like it does for .NET types.
			if ( type == typeof(string) || type == typeof(object) )
			{
				return true;
			}

			//Standard types.
			if(
				type == typeof( int )
				|| type == typeof( uint )
				|| type == typeof( long )
				|| type == typeof( ulong )
				|| type == typeof( double )
				|| type == typeof( float )
				|| type == typeof( short )
				|| type == typeof( ushort )
				|| type == typeof( decimal )
				|| type == typeof( byte )
				|| type == typeof( sbyte )
				)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region CurrentEditText

		/// <summary>
		/// Returns null.
		/// </summary>
		/// <value>Returns null.</value>
		public override string CurrentEditText
		{
			get
			{
				return null;
			}
		}

		#endregion CurrentEditText

		#region Focus

		/// <summary>
		/// Method which returns false since the <see cref="ProgressBarEditor"/> does not accept user input.
		/// </summary>
		/// <returns>Returns false since the <see cref="ProgressBarEditor"/> does not accept user input.</returns>
		/// <seealso cref="Focused"/>
		public override bool Focus()
		{
			return false;
		}

		#endregion Focus

		#region Focused

		/// <summary>
		/// Returns false since the <see cref="ProgressBarEditor"/> does not accept user input.
		/// </summary>
		/// <value>Returns false since the <see cref="ProgressBarEditor"/> does not accept user input.</value>
		/// <seealso cref="EmbeddableEditorBase.CanFocus"/>
		public override bool Focused
		{
			get { return false; }
		}

		#endregion Focused

		#region GetSize

		/// <summary>
		/// Gets the preferred size of the progress bar.
		/// </summary>
		/// <param name="sizeInfo">A structure containing information about everything that may be needed to calculate the editor's size.</param>
		/// <returns>The proper automatic size of the progress bar.</returns>
		protected override System.Drawing.Size GetSize(ref EditorSizeInfo sizeInfo)
		{
			EmbeddableEditorOwnerBase owner   = sizeInfo.Owner;
			object                    context = sizeInfo.OwnerContext;

			Control            c = owner.GetControl( context );
			if (null == c)
				return Size.Empty;

			Graphics g   = owner.GetCachedGraphics( context );
			AppearanceData     appData = new AppearanceData();
			AppearancePropFlags flags  = AppearancePropFlags.FontData;
			owner.ResolveAppearance(context, ref appData, ref flags);
			Font font    = c.Font;
			Font fontCopy = null;

			if (appData.HasFontData)
			{
				fontCopy = appData.CreateFont(font);
				if (null != fontCopy)
					font = fontCopy;
			}

			bool isVertical = owner.IsVertical(context);

			Size textSize = Size.Ceiling(DrawUtility.MeasureString(g, "Wj", font, owner, context));

			if (null != fontCopy)
				fontCopy.Dispose();

			owner.ReleaseCachedGraphics(g);

			// Adjust height to accomodate the highest and lowest chars
			// fudge 2 pixels for edges of control
			textSize.Height += 4;

			if (isVertical)
				return new Size(textSize.Height, 120);

			return new Size(120, textSize.Height);
		}	// GetSize()

		#endregion GetSize

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance by copying the relevant properties from a source instance.
		/// </summary>
		/// <param name="source"><see cref="EmbeddableEditorBase"/> instance whose properties will be used to initialize this instance.</param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			ProgressBarEditor sourceEditor = source as ProgressBarEditor;

			if (sourceEditor != null)
			{
				// Copy the local properties.
				this.minimum = sourceEditor.minimum;
				this.maximum = sourceEditor.maximum;
				this.style = sourceEditor.style;
				this.label = sourceEditor.label;
				this.labelVisible = sourceEditor.labelVisible;
				this.segmentWidth = sourceEditor.segmentWidth;

				// If the source has settings for Fill, clone them, otherwise null the
				// setting.
				if (sourceEditor.FillAppearance != null)
				{
					this.fillAppearance = sourceEditor.FillAppearance.Clone() as AppearanceBase;
				}
				else
				{
					this.fillAppearance = null;
				}

				if (sourceEditor.percentSettings != null || this.percentSettings != null)
					this.PercentSettings.CloneAndAppendContents(sourceEditor.PercentSettings);
			}
		}

		#endregion InitializeFrom

		#region DataValueToText

		/// <summary>
		/// Converts the data value to text.
		/// </summary>
		/// <param name="valueToConvert">Data value to convert</param>
		/// <param name="owner">Editor's owner.</param>
		/// <param name="ownerContext">Context needed to obtain the desired setting from the owner.</param>
		/// <returns>The value converted to display text.</returns>
		public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			ProgressBarEditor.ProgressEditorInfo info = new ProgressEditorInfo( owner, ownerContext, this, valueToConvert );

			// Use new formatting for multiple percent settings.
			return UltraProgressBar.FormatText(info, null);
		}

		#endregion DataValueToText

		#region GetEmbeddableElement
		/// <summary>
		/// Creates and positions an EmbeddableUIElementBase object that represents the editor when it is embedded into another control.
		/// </summary>
		/// <param name="parentElement">The parent element. This parameter is required so the embeddable element can access colors and settings from its parent.</param>
		/// <param name="owner">See <see cref="EmbeddableEditorOwnerBase"/>.</param>
		/// <param name="ownerContext">See <see cref="EmbeddableEditorOwnerBase"/>.</param>
		/// <param name="includeEditElements">If the parent element's embeddable editor owner hasExpansionIndicator property is true then this boolean can be set to true to reserve space for the drop down button, spinner buttons and extra button.</param>
		/// <param name="reserveSpaceForEditElements">When the <b>includeEditElements</b> boolean is true and the editor is a MaskedEditor, it's often important to know whether the mask contains editable elements so space can either be reserved or not for the MaskEditor required zone. This parameter is ignored is the <b>includeEditElements</b> parameter is set to false.</param>
		/// <param name="drawOuterBorders">This boolean indicates whether the borders for the editor element should also include the outer area in addition to the inner edit area. Set this boolean to true to render both areas (outer and inner), or false to render just the inner area.</param>
		/// <param name="isToolTip">Set this boolean to true if this element is being positioned into column for cell tooltips or header tooltips.</param>
		/// <param name="previousElement">An already existing embeddable UI element that should be used.</param>
		/// <returns>An <see cref="EmbeddableUIElementBase"/></returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements,
			bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			ProgressBarEmbeddableUIElement element = null;
			if (previousElement is ProgressBarEmbeddableUIElement)
				element = (ProgressBarEmbeddableUIElement)previousElement;
			
			if (element == null)
				element = new ProgressBarEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements,
					reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			else
				element.Initialize(owner, this, ownerContext, includeEditElements,
					reserveSpaceForEditElements, drawOuterBorders, isToolTip);

			return element;
		}
		#endregion GetEmbeddableElement

		#region GetEmbeddableElementType
		/// <summary>
		/// Returns the <see cref="EmbeddableUIElementBase"/> type used by this editor.
		/// </summary>
		/// <returns>The type of <see cref="ProgressBarEmbeddableUIElement"/>.</returns>
		public override System.Type GetEmbeddableElementType()
		{
			return typeof( ProgressBarEmbeddableUIElement );
		}
		#endregion GetEmbeddableElementType

		#region IsInputKey
		/// <summary>
		/// Method that returns false since the <see cref="ProgressBarEditor"/> does not accept user input.
		/// </summary>
		/// <param name="keyData">Event data.</param>
		/// <returns>Returns false since the <see cref="ProgressBarEditor"/> does not accept user input.</returns>
		public override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			return false;
		}
		#endregion IsInputKey

		#region IsValid
		/// <summary>
		/// Always returns true.
		/// </summary>
		/// <value>Always returns true.</value>
		public override bool IsValid
		{
			get { return true; }
		}
		#endregion IsValid

		#region Value
		/// <summary>
		/// Gets or sets the appropriate value
		/// </summary>
		public override object Value
		{
			get
			{
				return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
			}
			set
			{
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );

				this.SetEditorValueInternal( value );
			}
		}

		#endregion Value

		#region SetEditorValueInternal
		/// <summary>
		/// Non-custom Setter for the editors value. Sets the value 'baseValue' member value.
		/// </summary>
		/// <param name="newVal">New value to set</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal(object newVal)
		{
			this.baseValue = newVal;
		}
		#endregion SetEditorValueInternal

		#region GetEditorValue
		/// <summary>
		/// Returns the value stored in the editor.
		/// </summary>
		/// <returns>The stored editor value.</returns>
		protected override object GetEditorValue()
		{
			return this.baseValue;
		}
		#endregion GetEditorValue

		#endregion Base Class Overrides

		#region Public Properties

		#region Minimum

		/// <summary>
		/// Gets/sets a value that will be assigned to the Minimum property of the owning <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>.
		/// </summary>
		/// <remarks>
		/// Only used if the <see cref="EmbeddableEditorBase.Owner"/> property is null.
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarEditor_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(0)]
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set 
			{
				this.minimum = value;
			}
		}

		#endregion Minimum 

		#region Maximum

		/// <summary>
		/// Gets/sets a value that will be assigned to the Maximum property of the owning <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>
		/// </summary>
		/// <remarks>
		/// Only used if the <see cref="EmbeddableEditorBase.Owner"/> property is null
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarEditor_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(100)]
		public int Maximum 
		{
			get
			{
				return this.maximum;
			}
			set
			{
				this.maximum = value;
			}
		}

		#endregion Maximum

		#region Style

		/// <summary>
		/// Gets/sets the <see cref="Infragistics.Win.UltraWinProgressBar.ProgressBarStyle"/> that will be applied to
		/// the owning <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarEditor_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ProgressBarStyle.Default)]
		public ProgressBarStyle Style
		{
			get
			{
				return this.style;
			}
			set 
			{
				this.style = value;
				this.PropertyCache.ClearCachedPropertyValues();
			}
		}

		#endregion Style

		#region Label

		/// <summary>
		/// Gets/sets the probress bar label. Only used if the <b>LabelVisible</b> property is true.
		/// If empty/null then <b>Value</b> &amp; <b>Maximum</b> are used.
		/// </summary>
		/// <remarks>
		/// Only used if the <see cref="EmbeddableEditorBase.Owner"/> property is null
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarEditor_P_Label")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string Label
		{
			get
			{
				return this.label;
			}
			set 
			{
				this.label = value;
			}
		}

		#endregion Label

		#region LabelVisible

		/// <summary>
		/// Gets/sets a value that will be assigned to the <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar.LabelVisible"/> property of the owning <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/>
		/// </summary>
		/// <remarks>
		/// Only used if the <see cref="EmbeddableEditorBase.Owner"/> property is null
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarEditor_P_LabelVisible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool LabelVisible
		{
			get
			{
				return this.labelVisible;
			}
			set 
			{
				this.labelVisible = value;
			}
		}

		#endregion LabelVisible

		#region FillAppearance

		/// <summary>
		/// Gets/Sets the <see cref="AppearanceBase"/> to use for the 'Fill' area.
		/// </summary>
		/// <remarks>
		/// Only used if the <see cref="EmbeddableEditorBase.Owner"/> property is null.
		/// If non-null, this property's value will be returned as the 'Fill' appearance by the
		/// IProgressBarInfo interface of the ProgressBarUIElement.
		/// <para>
		/// This setting differs from the Appearance.ForeColor setting in that this only affects 
		/// the colors used for the Fill area, whereas the Appearance.ForeColor setting affects the
		/// colors used for the non segmented areas as well as acting as a fallback if the FillAppearance
		/// does not supply a setting for a particular property.</para>
		/// </remarks>
		public AppearanceBase FillAppearance
		{
			get
			{
				return this.fillAppearance;
			}
			set
			{
				this.fillAppearance = value;
			}
		}

		#endregion FillAppearance 

		#region SegmentWidth

		/// <summary>
		/// Gets/Sets the width of the segments.
		/// </summary>
		/// <remarks>
		/// This setting is only used when the value of the <see cref="ProgressBarEditor.Style"/> is <b>Segmented</b>
		/// and the <see cref="EmbeddableEditorBase.Owner"/> is null.
		/// </remarks>
		public int SegmentWidth
		{
			get 
			{
				return this.segmentWidth;
			}
			set
			{
				this.segmentWidth = value;
				this.PropertyCache.ClearCachedPropertyValues();
			}
		}

		#endregion SegmentWidth

		#region PercentSettings

		/// <summary>
		/// Contains optional settings for controlling the percent text that may be displayed.
		/// </summary>
		public PercentSettingsCollection PercentSettings
		{
			get
			{
				if ( this.percentSettings == null )
					this.percentSettings = new PercentSettingsCollection();

				return this.percentSettings;
			}
		}

		#endregion PercentSettings

		#endregion // Public Properties

		#region Property Cache & Resolution methods

		/// <summary>
		/// The cache used to store resolved properties.
		/// </summary>
		private EditorStylePropertyCache PropertyCache
		{
			get
			{
				if (this.propertyCache == null)
					this.propertyCache = new EditorStylePropertyCache(this, new string[] { 
						"ProgressBarStyle", "SegmentWidth" });

				return this.propertyCache;
			}
		}

		internal UIRole GetProgressFillRole(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return StyleUtilities.GetRole(owner, ownerContext, "ProgressBarFill", ref this.progressFillRole);
		}

		internal ProgressBarStyle GetStyleResolved(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object resolvedValue;
			if (!this.PropertyCache.GetCachedProperty(owner, ownerContext, ProgressStyleProperty, out resolvedValue))
				resolvedValue = this.PropertyCache.CachePropertyValue(owner, ownerContext, ProgressStyleProperty, this.style, ProgressBarStyle.Default, ProgressBarStyle.Continuous);

			return (ProgressBarStyle)resolvedValue;
		}

		internal int GetSegmentWidthResolved(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object resolvedValue;
			if (!this.PropertyCache.GetCachedProperty(owner, ownerContext, SegmentWidthProperty, out resolvedValue))
				resolvedValue = this.PropertyCache.CachePropertyValue(owner, ownerContext, SegmentWidthProperty, this.segmentWidth, -1, -1);

			return (int)resolvedValue;
		}
		#endregion // Property Cache & Resolution methods

		#region ICloneable Members

		object ICloneable.Clone() 
		{
			ProgressBarEditor cloned = new ProgressBarEditor();
			cloned.InitializeFrom( this );
			return cloned;
		}

		/// <summary>
		/// Returns a clone of the editor without having to cast clone method's return value.
		/// </summary>
		/// <param name="defaultOwner">Specifies the default setting to use for the associated <see cref="EditorWithText.Owner"/></param>
		/// <returns>ProgressBarEditor.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ProgressBarEditor CloneWithOwner( EmbeddableEditorOwnerBase defaultOwner )
		{
			ProgressBarEditor cloned = new ProgressBarEditor( defaultOwner );
			cloned.InitializeFrom( this );
			return cloned;
		}

		/// <summary>
		/// Returns a clone of the editor.
		/// </summary>
		/// <param name="defaultOwner">Specifies the default setting to use for the associated <see cref="EditorWithText.Owner"/></param>
		/// <returns>ProgressBarEditor.</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			ProgressBarEditor cloned = new ProgressBarEditor( defaultOwner );
			cloned.InitializeFrom( this );
			return cloned;
		}

		#endregion ICloneable Members

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an instance of the control's accessibility implementation.
		/// </summary>
		/// <param name="parent">Container for the editor accessibility object.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>AccessibilityObject instance.</returns>
		public override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( 
		
			System.Windows.Forms.AccessibleObject parent, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext )
		{
			ProgressBarEditorAccessibleObject accObj = 
				new ProgressBarEditorAccessibleObject( parent, this, owner, ownerContext );
			return accObj.AccessibleObject;
		}

		/// <summary>
		/// Editor accessible object.
		/// </summary>
		protected class ProgressBarEditorAccessibleObject 
			: EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			/// <summary>
			/// Initializes a new <see cref="ProgressBarEditorAccessibleObject"/>.
			/// </summary>
			/// <param name="parent">Container for the editor accessibility object.</param>
			/// <param name="editor">The editor whose accessibility object we want to create.</param>
			/// <param name="owner">The owner of the editor.</param>
			/// <param name="ownerContext">The owner context.</param>
			public ProgressBarEditorAccessibleObject( 
			
				System.Windows.Forms.AccessibleObject parent, 
				ProgressBarEditor editor,
				EmbeddableEditorOwnerBase owner,
				object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// The accessible role of the editor object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ProgressBar;
				}
			}
		}

		#endregion // CreateAccessibilityInstance

		#region ProgressEditorInfo class

		internal class ProgressEditorInfo : IProgressBarInfoEx
		{
			EmbeddableEditorOwnerBase owner;
			object ownerContext;
			EmbeddableEditorBase editor;
			object value;

			internal ProgressEditorInfo( EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableEditorBase editor, object value )
			{
				this.owner = owner;
				this.ownerContext = ownerContext;
				this.editor = editor;
				this.value = value;
			}

			internal EmbeddableEditorBase Editor
			{ get { return this.editor; } }

			internal EmbeddableEditorOwnerBase Owner
			{ get { return this.owner; } }
			
			internal object OwnerContext
			{ get { return this.ownerContext; } }

			#region IProgressBarInfo Members

			int IProgressBarInfo.SegmentWidth 
			{
				get 
				{
					ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
					if ( pbEditor != null )
						return pbEditor.GetSegmentWidthResolved( this.owner, this.ownerContext );
					
					return -1;
				}
			}

			System.IFormatProvider IProgressBarInfo.FormatInfo
			{
				get
				{
					System.IFormatProvider provider = null;

					string format = String.Empty;
					if ( this.Owner != null )
						this.Owner.GetFormatInfo( this.OwnerContext, out format, out provider );

					return provider;
				}
			}

			AppearanceBase IProgressBarInfo.Appearance 
			{
				get { return null; }
			}

			AppearanceBase IProgressBarInfo.FillAppearance 
			{
				get 
				{
					ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
					if ( pbEditor != null )
						return pbEditor.FillAppearance;

					return null;
				}
			}

			private static int ConvertObjectToInt( object value )
			{
				// Added null and DBNull check
				if ( value == null || System.Convert.IsDBNull(value) )
					return 0;

				// Added a check for a direct type-conversion
				//
				if (value is int)
					return (int)value;

				System.ComponentModel.TypeConverter tc;
				try
				{
					if (value is IConvertible)
						return System.Convert.ToInt32(value);

					decimal dValue = (decimal)value;
					return decimal.ToInt32( dValue );
				}
				catch {}

				try
				{
					tc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(int));
					return (int)tc.ConvertFrom(value);
				}
				catch
				{
				}
				
				return 0;
			}

			int IProgressBarInfo.Minimum 
			{
				get 
				{
					object minValue = null;
					if ( this.Owner != null )
						minValue = this.Owner.GetMinValue( this.OwnerContext );
					
					if ( null == minValue )
					{
						ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
						if ( pbEditor != null )
							return pbEditor.Minimum;
						
						return 0;
					}
					return ConvertObjectToInt( minValue );
				}
			}

			int IProgressBarInfo.Maximum 
			{
				get 
				{
					object maxValue = null;
					if ( this.Owner != null )
						maxValue = this.Owner.GetMaxValue( this.OwnerContext );
					
					if ( null == maxValue )
					{
						ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
						if ( pbEditor != null )
							return pbEditor.Maximum;
						
						return 100;
					}
					return ConvertObjectToInt( maxValue );
				}
			}

			int IProgressBarInfo.Value 
			{
				get 
				{
					object intValue = this.value;
					if ( null == intValue && null != this.owner )
						intValue = this.owner.GetValue( this.ownerContext );

					return ConvertObjectToInt( intValue );
				}
			}

			string IProgressBarInfo.Label 
			{
				get 
				{
					ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
					if ( pbEditor != null )
						return pbEditor.Label;
					return null;
				}
			}

			string IProgressBarInfo.PercentFormat 
			{
				get
				{
					string percentFormat = string.Empty;
					System.IFormatProvider provider = null;
					if ( this.Owner != null )
						this.Owner.GetFormatInfo( this.OwnerContext, out percentFormat, out provider );
					return percentFormat;
				}
			}

			bool IProgressBarInfo.ShowLabel 
			{
				get 
				{
					ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
					if ( pbEditor != null )
						return pbEditor.LabelVisible;
					return true;
				}
			}

			System.Windows.Forms.Orientation IProgressBarInfo.Orientation 
			{
				get
				{
					if ( this.Owner != null && this.Owner.IsVertical( this.OwnerContext ) )
						return Orientation.Vertical;
			
					return Orientation.Horizontal;
				}
			}

			UIElementBorderStyle Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.BorderStyle 
			{
				get { return UIElementBorderStyle.None; }
			}

			ProgressBarStyle IProgressBarInfo.Style 
			{
				get 
				{
					ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
					if ( pbEditor != null )
						return pbEditor.GetStyleResolved( this.owner, this.ownerContext );
					
					return ProgressBarStyle.Continuous;
				}
			}

			void IProgressBarInfo.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
			{
				if ( this.Owner != null )
					this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps );
				UltraProgressBar.ResolveAppearance( (IProgressBarInfo)this, ref appearance, ref requestedProps );
			}

			void IProgressBarInfo.ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				AppearancePropFlags requestedFontProps = requestedProps &
					( AppearancePropFlags.FontName | AppearancePropFlags.TextHAlign |
					AppearancePropFlags.TextVAlign | AppearancePropFlags.FontBold |
					AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline |
					AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize |
					AppearancePropFlags.TextTrimming );

				requestedProps &= ~requestedFontProps;
				((IProgressBarInfo)this).ResolveAppearance( ref appearance, ref requestedFontProps );

				ComponentRole componentRole = this.Owner != null ? this.Owner.GetComponentRole(ownerContext) : null;
				ResolutionOrderInfo resolutionOrder = ComponentRole.GetResolutionOrderInfo(componentRole);

				UIRole uiRole = this.Editor is ProgressBarEditor ? ((ProgressBarEditor)this.Editor).GetProgressFillRole(this.owner, this.ownerContext) : null; 
				if (resolutionOrder.UseStyleBefore) 
					uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

				if (resolutionOrder.UseControlInfo)
				{
					// Since we are on an editor embeddable object, we need to call its Owner.ResolveAppearance
					// to get the fill area appearance.
					//
					if ( this.Owner != null )
						this.Owner.ResolveAppearance(OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Fill);

					UltraProgressBar.ResolveFillAppearance((IProgressBarInfo)this, ref appearance, ref requestedProps, false);
				}

				if (resolutionOrder.UseStyleAfter)
					uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);


				UltraProgressBar.ResolveFillAppearanceDefaults(ref appearance, ref requestedProps);
			}

			UIRole IProgressBarInfo.UIRole
			{
				get { return null; }
			}

			UIRole IProgressBarInfo.UIRoleFillArea
			{
				get 
				{
					return this.Editor is ProgressBarEditor ? ((ProgressBarEditor)this.Editor).GetProgressFillRole(this.owner, this.ownerContext) : null; 
				}
			}

			// Added support for resolution order based on the EmbeddableEditorOwnerBase.ComponentRole.
			// 
			ResolutionOrder IProgressBarInfo.ResolutionOrder
			{
				get 
				{
					ComponentRole componentRole = this.Owner != null ? this.Owner.GetComponentRole(this.ownerContext) : null;
					return componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.ControlOnly;
				}
			}

			PercentSettingsCollection IProgressBarInfoEx.PercentSettings
			{
				get 
				{
					ProgressBarEditor pbEditor = this.Editor as ProgressBarEditor;
					if ( pbEditor != null )
						return pbEditor.PercentSettings;
					return null;
				}
			}

			#endregion
		}

		#endregion // ProgressEditorInfo class
	}

	#endregion ProgressBarEditor
}
