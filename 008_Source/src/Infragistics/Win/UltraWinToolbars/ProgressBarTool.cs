using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Design;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that displays a progress bar.
	/// </summary>
	[Serializable()]
	public class ProgressBarTool : EditorToolBase
	{
		#region Constants
		const int DEFAULT_PROGRESS_WIDTH		= 90;
		#endregion

		ProgressBarToolExtraSharedProps serializedProps = null;

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ProgressBarTool"/>
		/// </summary>
		public ProgressBarTool(string key)
			: base(key)
		{
		}
		#endregion

		#region Deserialization Constructor

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
		protected ProgressBarTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Maximum" :
						SerializedProps.maximum = (int)Utils.DeserializeProperty( entry, typeof(int), SerializedProps.maximum );
						break;

					case "Minimum" :
						SerializedProps.minimum = (int)Utils.DeserializeProperty( entry, typeof(int), SerializedProps.minimum );
						break;

					case "Style" :
						SerializedProps.style = (ProgressBarToolStyle)Utils.DeserializeProperty( entry, typeof(ProgressBarToolStyle), SerializedProps.style );
						break;

					case "Value":
						SerializedProps.toolValue = (int)Utils.DeserializeProperty( entry, typeof(int), SerializedProps.toolValue );
						break;

					case "ProgressFillAppearance":
						SerializedProps.progressFillAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "ProgressAppearance":
						SerializedProps.progressAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "ProgressText":
						SerializedProps.progressText = (string)Utils.DeserializeProperty( entry, typeof(string), SerializedProps.progressText );
						break;

					case "ProgressFormat":
						SerializedProps.progressFormat = (string)Utils.DeserializeProperty( entry, typeof(string), SerializedProps.progressFormat );
						break;

					case "ProgressBorderStyle":
						SerializedProps.progressBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), SerializedProps.progressBorderStyle );
						break;

				}
			}
		}
		#endregion

		#region ProgressAppearance

		/// <summary>
		/// Returns or sets an object that controls how the progress area of the tool will be 
		/// displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The properties in this object are used to control how the portion of 
		/// the tool that represents the progress area will be drawn. Usually this is the area that 
		/// is actually not filled but where the tool is complete but not yet 100%. This area will 
		/// only be seen when styles other than 
		/// <see cref="UltraWinProgressBar.ProgressBarStyle.Continuous"/> is used.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ProgressAppearance
		{
			get 
			{ 
				return this.ExtraSharedProps.ProgressAppearance; 
			}
			set 
			{ 
				this.ExtraSharedProps.ProgressAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if an object has been allocated to control 
		/// the progress area appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasProgressAppearance 
		{
			get { return this.ExtraSharedProps.HasProgressAppearance; }
		}

		/// <summary>
		/// Used by property grid to determine if we should serialize the ProgressAppearance.
		/// </summary>
		protected bool ShouldSerializeProgressAppearance()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeProgressAppearance();
		}

		/// <summary>
		/// Resets the ProgressAppearance back to its default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetProgressAppearance()
		{
			this.ExtraSharedProps.ResetProgressAppearance();
		}
	
		#endregion // ProgressAppearance

		#region ProgressFillAppearance

		/// <summary>
		/// Returns or sets an object that controls how the fill portion of the tool will be 
		/// displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The properties in this object are used to control how the portion of 
		/// the tool that represents the fill area will be drawn. Usually this is the area that 
		/// represents the percent complete according to the progress bar tool's current Value and 
		/// Maximum setting.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressFillAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ProgressFillAppearance
		{
			get 
			{ 
				return this.ExtraSharedProps.ProgressFillAppearance; 
			}
			set 
			{ 
				this.ExtraSharedProps.ProgressFillAppearance = value; 
			}
		}

		/// <summary>
		/// Returns true if an object has been allocated to control 
		/// the progress fill appearance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasProgressFillAppearance 
		{
			get { return this.ExtraSharedProps.HasProgressFillAppearance; }
		}

		/// <summary>
		/// Used by property grid to determine if we should serialize the ProgressFillAppearance.
		/// </summary>
		protected bool ShouldSerializeProgressFillAppearance()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeProgressFillAppearance();
		}

		/// <summary>
		/// Resets the ProgressFillAppearance back to its default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetProgressFillAppearance()
		{
			this.ExtraSharedProps.ResetProgressFillAppearance();
		}
	
		#endregion // ProgressFillAppearance

		#region Maximum

		/// <summary>
		/// Returns or sets the value that indicates the end of the range represented by the progress bar.
		/// </summary>
		/// <seealso cref="Minimum"/>
		/// <seealso cref="Value"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_ProgressBarTool_P_Maximum")]
		public int Maximum
		{
			get { return this.ExtraSharedProps.Maximum; }
			set { this.ExtraSharedProps.Maximum = value; }
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeMaximum()
		{
			if ( this.IsRootTool && this.ExtraSharedProps.Maximum != ProgressBarToolExtraSharedProps.DefaultMaximum  ) 
				return true;
			
			return false;
		}

		/// <summary>
		/// Resets the Maximum back to its default property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaximum()
		{
			this.Maximum = ProgressBarToolExtraSharedProps.DefaultMaximum;
		}
		#endregion //Maximum

		#region Minimum

		/// <summary>
		/// Returns or sets the value that indicates the beginning of the range represented by the progress bar.
		/// </summary>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Value"/>
		[LocalizedDescription("LD_ProgressBarTool_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		public int Minimum
		{
			get { return this.ExtraSharedProps.Minimum; }
			set { this.ExtraSharedProps.Minimum = value; }
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeMinimum()
		{
			if ( this.IsRootTool && this.ExtraSharedProps.Minimum != ProgressBarToolExtraSharedProps.DefaultMinimum  ) 
				return true;
				
			return false;
		}		

		/// <summary>
		/// Resets the Minimum back to its default property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimum()
		{
			this.Minimum = ProgressBarToolExtraSharedProps.DefaultMinimum;
		}
		#endregion //Minimum

		#region ProgressFormat

		/// <summary>
		/// Returns or sets the string that is used for the progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">To output the percentage value, use <c>P</c> as the format specifier. 
		/// To include the value, use <c>V</c>; to include the maximum value use <c>M</c>. You can 
		/// also include literals. For example, the string <c>V of M</c> will result in textual 
		/// output that looks like <c><i>{Value}</i> of <i>{Maximum}</i></c> where <i>{Value}</i> 
		/// is the value of the Value property and <i>{Maximum}</i>is the value of the Maximum 
		/// property.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressFormat")]
		[LocalizedCategory("LC_Behavior")]
		[ Localizable( true ) ]
		public string ProgressFormat
		{
			get { return this.ExtraSharedProps.ProgressFormat; }
			set { this.ExtraSharedProps.ProgressFormat = value; }
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeProgressFormat()
		{
			if ( this.IsRootTool && this.ExtraSharedProps.ProgressFormat != ProgressBarToolExtraSharedProps.DefaultProgressFormat  ) 
				return true;
		
			return false;
		}

		/// <summary>
		/// Resets the ProgressFormat back to its default property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetProgressFormat()
		{
			this.ProgressFormat = ProgressBarToolExtraSharedProps.DefaultProgressFormat;
		}
		#endregion //ProgressFormat

		#region ProgressText

		/// <summary>
		/// Returns or sets the text displayed on the progress bar
		/// </summary>
		/// <remarks>
		/// <p class="body">An empty string means that a <see cref="ProgressFormat"/> will be used to 
		/// generate the text. The UltraProgressBar uses a number of constants you can use to tie the 
		/// text that is displayed to small bits of data. You can also use the 
		/// <see cref="ProgressFormat"/> property to format a string that will be used to generate 
		/// the text.</p>
		/// </remarks>
		[TypeConverter(typeof(ProgressBarLabelTypeConverter))]
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressText")]
		[LocalizedCategory("LC_Behavior")]
		[ Localizable( true ) ]
		public string ProgressText
		{
			get
			{
				return this.ExtraSharedProps.ProgressText;
			}

			set
			{
				this.ExtraSharedProps.ProgressText = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeProgressText()
		{
			if ( this.IsRootTool && this.ExtraSharedProps.ProgressText != ProgressBarToolExtraSharedProps.DefaultProgressText  ) 
				return true;
			
			return false;
		}

		/// <summary>
		/// Resets the ProgressText back to its default property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetProgressText()
		{
			this.ProgressText = ProgressBarToolExtraSharedProps.DefaultProgressText;
		}
		#endregion //ProgressText

		#region ProgressBorderStyle
		
		[LocalizedDescription("LD_ProgressBarTool_P_ProgressBorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle ProgressBorderStyle
		{
			get{ return this.ExtraSharedProps.ProgressBorderStyle; }
			set{ this.ExtraSharedProps.ProgressBorderStyle = value; }
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeProgressBorderStyle()
		{
			if ( this.IsRootTool && this.ExtraSharedProps.ProgressBorderStyle != ProgressBarToolExtraSharedProps.DefaultProgressBorderStyle  ) 
				return true;
			
			return false;
		}

		/// <summary>
		/// Resets the ProgressBorderStyle back to its default property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetProgressBorderStyle()
		{
			this.ProgressBorderStyle = ProgressBarToolExtraSharedProps.DefaultProgressBorderStyle;
		}
		#endregion //ProgressBorderStyle

		#region Style
		/// <summary>
		/// Returns or sets a value that determines the style of the progress bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">The style determines how the progress bar is drawn.</p>
		/// <p class="note"><b>Note: </b> The system theme settings may have an affect on the way 
		/// the progress bar looks and is not under the control of the progress bar tool.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ProgressBarTool_P_Style")]
		public ProgressBarToolStyle Style
		{
			get{ return this.ExtraSharedProps.Style; }
			set{ this.ExtraSharedProps.Style = value; }
		}

		/// <summary>
		/// Used by property grid to determine if we should serialize the Style.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeStyle()
		{
			if ( this.IsRootTool && this.ExtraSharedProps.Style != ProgressBarToolExtraSharedProps.DefaultStyle  ) 
				return true;
		
			return false;
		}

		/// <summary>
		/// Resets the Style back to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetStyle()
		{
			this.Style = ProgressBarToolExtraSharedProps.DefaultStyle;
		}
		#endregion //Style

		#region Value
		/// <summary>
		/// Returns or sets the value that indicates the end of the range represented
		/// </summary>
		/// <seealso cref="Maximum"/>
		/// <seealso cref="Minimum"/>
		[LocalizedDescription("LD_ProgressBarTool_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		public int Value
		{
			get
			{
				// If we are in edit mode delegate to the editor
				// if we are not in the process of entering it (since the edit area 
				// hasn't been created yet)
				//
				if ( this.IsInEditMode && !this.Editor.IsEnteringEditMode)
				{
					// Only try and get the edit value if it is valid
					//
					if ( this.Editor.IsValid == false )
						return this.Minimum;

					return (int)this.Editor.Value;
				}

				return this.ExtraSharedProps.Value;
			}

			set
			{
				if ( this.ExtraSharedProps.Value != value )
				{
					if  ( this.IsInEditMode )
						this.Editor.Value = value;

					this.ExtraSharedProps.SetValue( value, this );

					// Dirty the UIElements for every instance of the shared tool
					//
					if ( this.SharedProps != null )
					{
						foreach ( ToolBase tool in this.SharedProps.ToolInstances )
						{
							UIElement element = tool.UIElement;
							if ( element != null )
								element.DirtyChildElements();
						}
					}
				}
			}
		}

		/// <summary>
		/// Used by property grid to determine if we should serialize the Value property.
		/// </summary>
		/// <seealso cref="Value"/>
		/// <seealso cref="ProgressBarTool.ResetValue"/>
		/// 
		protected bool ShouldSerializeValue()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeValue();
		}

		/// <summary>
		/// Resets the Value back to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetValue()
		{
			this.Value = 0;
		}
		#endregion //Value

		#region SerializedProps
		private ProgressBarToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new ProgressBarToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}
		#endregion //SerializedProps
		
		#region ExtraSharedPropsCount
		/// <summary>
		/// Helper property that lets callers know how many ExtraSharedProps objects are
		/// needed. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}
		#endregion //ExtraSharedPropsCount

		#region ExtraSharedProps
        private ProgressBarToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				ProgressBarToolExtraSharedProps props = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) 
					as ProgressBarToolExtraSharedProps;

				if ( props == null )
				{
					if ( this.SharedProps.RootTool != null )
						props = new ProgressBarToolExtraSharedProps( this.SharedProps.RootTool as ProgressBarTool );
					else
						props = new ProgressBarToolExtraSharedProps( this );

					props.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}

				return props;
			}
		}
		#endregion //ExtraSharedProps
		#region ProgressBarToolExtraSharedProps Class
		private class ProgressBarToolExtraSharedProps : SubObjectBase
		{
				// Default values for some of the properties, so we don't need
				// to create the sub object unless the property is set.
				//
				internal const int DefaultMinimum				= 0;
				internal const int DefaultMaximum				= 100;
				internal const int DefaultValue					= 0;
				internal const ProgressBarToolStyle DefaultStyle = ProgressBarToolStyle.Default;
				internal const string DefaultProgressFormat		= "P0";
				internal const string DefaultProgressText		= "[Formatted]";
				internal const UIElementBorderStyle DefaultProgressBorderStyle = Infragistics.Win.UIElementBorderStyle.Default;

				private ProgressBarTool owningTool = null;

				internal int maximum = ProgressBarToolExtraSharedProps.DefaultMaximum;
				internal int minimum = ProgressBarToolExtraSharedProps.DefaultMinimum;

				// This is the editor instance that we just create in get accessor
				// of the Editor property when one doesn't exist.
				// 
				private ProgressBarEditor editor = null;

				internal int toolValue;

				internal ProgressBarToolStyle style = ProgressBarToolExtraSharedProps.DefaultStyle;

				internal UIElementBorderStyle progressBorderStyle = ProgressBarToolExtraSharedProps.DefaultProgressBorderStyle;

				internal AppearanceHolder progressFillAppearanceHolder = null;
				internal AppearanceHolder progressAppearanceHolder = null;

				internal string progressFormat = ProgressBarToolExtraSharedProps.DefaultProgressFormat;
				internal string progressText = ProgressBarToolExtraSharedProps.DefaultProgressText;

				internal ProgressBarToolExtraSharedProps( ProgressBarTool owningTool )
				{
					this.owningTool = owningTool;
				}

				#region Editor

				internal ProgressBarEditor Editor
				{
					get
					{
						if ( null == this.editor )
						{
							// Pass in owner related 'OwnerContext' to the ProgressBarEditor.
							// 
							this.editor = new ProgressBarEditor( new ProgressBarOwner( this ) );

							this.editor.Style = ProgressBarTool.ProgressBarToolExtraSharedProps.ToolStyleToProgressStyle( this.style );
							this.editor.Label = this.ProgressText;
						}

						return this.editor;
					}
				}

				// Editor owner that supplies the range, format and border style
				// of the tool to the progress bar editor.
				// 
				private class ProgressBarOwner : DefaultEditorOwner
				{
					private ProgressBarTool.ProgressBarToolExtraSharedProps extraSharedProps;

					public ProgressBarOwner( ProgressBarTool.ProgressBarToolExtraSharedProps extraSharedProps )
					{
						this.extraSharedProps = extraSharedProps;
					}

					public override object GetMaxValue( object ownerContext )
					{
						return this.extraSharedProps.Maximum;
					}

					public override object GetMinValue( object ownerContext )
					{
						return this.extraSharedProps.Minimum;
					}

					public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
					{
						format = this.extraSharedProps.ProgressFormat;
						provider = null;
					}

					public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
					{
						borderStyle = this.extraSharedProps.progressBorderStyle != UIElementBorderStyle.Default
							? this.extraSharedProps.progressBorderStyle : UIElementBorderStyle.InsetSoft;

						return true;
					}
				}

				#endregion // Editor

				#region ProgressFillAppearance

				internal AppearanceBase ProgressFillAppearance
				{
					get
					{
						if ( null == this.progressFillAppearanceHolder )
							this.ProgressFillAppearanceHolder = new AppearanceHolder();

						ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.progressFillAppearanceHolder, this.owningTool.ToolbarsManager );

						return this.progressFillAppearanceHolder.Appearance;
					}
					set
					{
						if ( null == this.progressFillAppearanceHolder || !this.progressFillAppearanceHolder.HasAppearance || value != this.progressFillAppearanceHolder.Appearance )
						{
							if ( null == this.progressFillAppearanceHolder )
								this.ProgressFillAppearanceHolder = new AppearanceHolder();

							ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.progressFillAppearanceHolder, this.owningTool.ToolbarsManager ); 
							
							this.progressFillAppearanceHolder.Appearance = value;
							this.owningTool.CallNotifyPropChange( PropertyIds.ProgressFillAppearance );
						}
					}
				}
		
				internal bool HasProgressFillAppearance
				{
					get
					{
						return null != this.progressFillAppearanceHolder && this.progressFillAppearanceHolder.HasAppearance;
					}
				}

				internal bool ShouldSerializeProgressFillAppearance()
				{
					return this.HasProgressFillAppearance && this.progressFillAppearanceHolder.ShouldSerialize();
				}

				internal void ResetProgressFillAppearance()
				{
					if ( this.HasProgressFillAppearance )
					{
						this.progressFillAppearanceHolder.Reset();
						this.owningTool.CallNotifyPropChange( PropertyIds.ProgressFillAppearance );
					}
				}

				internal AppearanceHolder ProgressFillAppearanceHolder 
				{
					get { return this.progressFillAppearanceHolder; }
					set { this.SetAppearanceHolder( ref this.progressFillAppearanceHolder, value ); }
				}

				#endregion // ProgressFillAppearance
		
				#region ProgressAppearance

				internal AppearanceBase ProgressAppearance
				{
					get
					{
						if ( null == this.progressAppearanceHolder )
							this.ProgressAppearanceHolder = new AppearanceHolder();

						ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.progressAppearanceHolder, this.owningTool.ToolbarsManager );

						return this.progressAppearanceHolder.Appearance;
					}
					set
					{
						if ( null == this.progressAppearanceHolder || !this.progressAppearanceHolder.HasAppearance || value != this.progressAppearanceHolder.Appearance )
						{
							if ( null == this.progressAppearanceHolder )
								this.ProgressAppearanceHolder = new AppearanceHolder();

							ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.progressAppearanceHolder, this.owningTool.ToolbarsManager ); 
							
							this.progressAppearanceHolder.Appearance = value;
							this.owningTool.CallNotifyPropChange( PropertyIds.ProgressAppearance );
						}
					}
				}
		
				internal bool HasProgressAppearance
				{
					get
					{
						return null != this.progressAppearanceHolder && this.progressAppearanceHolder.HasAppearance;
					}
				}

				internal bool ShouldSerializeProgressAppearance()
				{
					return this.HasProgressAppearance && this.progressAppearanceHolder.ShouldSerialize();
				}

				internal void ResetProgressAppearance()
				{
					if ( this.HasProgressAppearance )
					{
						this.progressAppearanceHolder.Reset();
						this.owningTool.CallNotifyPropChange( PropertyIds.ProgressAppearance );
					}
				}

				internal AppearanceHolder ProgressAppearanceHolder 
				{
					get { return this.progressAppearanceHolder; }
					set { this.SetAppearanceHolder( ref this.progressAppearanceHolder, value ); }
				}

				#endregion // ProgressAppearance

				#region Maximum

				internal int Maximum
				{
					get
					{
						return this.maximum;
					}
					set
					{
						if ( this.maximum != value )
						{
							this.owningTool.VerifyCanBeModified();
							this.maximum = value;
							this.owningTool.CallNotifyPropChange( PropertyIds.Maximum );
						}
					}
				}

				#endregion // Maximum

				#region Minimum

				internal int Minimum
				{
					get
					{
						return this.minimum;
					}
					set
					{
						if ( this.minimum != value )
						{
							this.owningTool.VerifyCanBeModified();
							this.minimum = value;
							this.owningTool.CallNotifyPropChange( PropertyIds.Minimum );
						}
					}
				}

				#endregion // Minimum

				#region ProgressBorderStyle

				internal UIElementBorderStyle ProgressBorderStyle
				{
					get
					{
						return this.progressBorderStyle;
					}
					set
					{
						if ( this.progressBorderStyle != value )
						{
							if ( false == Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
								throw new InvalidEnumArgumentException( "value", (int)value, typeof(UIElementBorderStyle) );

							this.owningTool.VerifyCanBeModified();
							this.progressBorderStyle = value;
							this.owningTool.CallNotifyPropChange( PropertyIds.ProgressBorderStyle );
						}
					}
				}

				#endregion // ProgressBorderStyle

				#region ProgressFormat

				internal string ProgressFormat
				{
					get
					{
						return this.progressFormat;
					}
					set
					{
						if ( this.progressFormat != value )
						{
							this.owningTool.VerifyCanBeModified();
							this.progressFormat = value;
							this.owningTool.CallNotifyPropChange( PropertyIds.ProgressFormat );
						}
					}
				}

				#endregion // ProgressFormat

				#region ProgressText

				internal string ProgressText
				{
					get
					{
						return this.progressText;
					}
					set
					{
						if ( this.progressText != value )
						{
							this.owningTool.VerifyCanBeModified();
							this.progressText = value;

							// Since editor field is lazily created, need to verify that it has been
							// created before using it.
							//
							if ( null != this.editor )
								this.editor.Label = value;

							this.owningTool.CallNotifyPropChange( PropertyIds.ProgressText );
						}
					}
				}

				#endregion // ProgressText

				#region Style

				internal ProgressBarToolStyle Style
				{
					get{ return this.style; }

					set
					{
						if ( this.style != value )
						{
							if ( false == Enum.IsDefined( typeof(ProgressBarToolStyle), value ) )
								throw new InvalidEnumArgumentException( "value", (int)value, typeof(ProgressBarToolStyle) );

							this.owningTool.VerifyCanBeModified();

							this.style = value;

							// Since editor field is lazily created, need to verify that it has been
							// created before using it.
							//
							if ( null != this.editor )
								this.editor.Style = ProgressBarTool.ProgressBarToolExtraSharedProps.ToolStyleToProgressStyle( value );

							this.owningTool.CallNotifyPropChange( PropertyIds.Style );
						}
					}
				}

				#endregion // Style

				#region Value

				internal int Value
				{
					get
					{
						return this.toolValue;
					}
				}

				internal void SetValue( int value, ProgressBarTool tool )
				{
					// Compare with the toolValue, otherwise it will result in unnecessary
					// tool value changed events.
					//
					if ( !object.Equals( (object)value, (object)this.toolValue ) )
					{
						this.owningTool.VerifyCanBeModified();
						this.toolValue = value;

						if (this.owningTool.ToolbarsManager != null)
							this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new Infragistics.Win.UltraWinToolbars.ToolEventArgs(tool));
					}
				}

				// Default value of 0 for the value, so we don't have to generate
				// serialization code if the value is 0
				// 
				internal bool ShouldSerializeValue( )
				{
					return DefaultValue != this.Value;
				}
				#endregion // Value

				#region SetAppearanceHolder
		
				private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceHolder newHolder )
				{
					if ( appearanceHolder != newHolder )
					{
						if ( appearanceHolder != null )
							appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						appearanceHolder = newHolder;
						
						if ( appearanceHolder != null )
							appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				}
		
				#endregion // SetAppearanceHolder

				#region ToolStyleToProgressStyle

				private static UltraWinProgressBar.ProgressBarStyle ToolStyleToProgressStyle( ProgressBarToolStyle toolStyle )
				{
					switch ( toolStyle )
					{
						case ProgressBarToolStyle.System :
						case ProgressBarToolStyle.Continuous :
							return UltraWinProgressBar.ProgressBarStyle.Continuous;
						case ProgressBarToolStyle.Segmented :
							return UltraWinProgressBar.ProgressBarStyle.Segmented;
						case ProgressBarToolStyle.SegmentedPartial :
							return UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;
					}

					return (UltraWinProgressBar.ProgressBarStyle)(-1);
				}

				#endregion // ToolStyleToProgressStyle

				#region OnSubObjectPropChanged
		
				protected override void OnSubObjectPropChanged(	PropChangeInfo propChange )
				{
					if ( null != this.owningTool )
						this.owningTool.OnSubObjectPropChanged( propChange );
				}

				#endregion // OnSubObjectPropChanged
		}
		#endregion //ProgressBarToolExtraSharedProps Class		

		#region Base Overrides

		#region CanActivate

		/// <summary>
		/// This is always returns false for a ProgressBarTool
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool CanActivate
		{
			get
			{
				return false;
			}
		}	
	
		#endregion //CanActivate

		#region CanEditorDisplayVertical

		/// <summary>
		/// Property: indicates whether the editor can be drawn in a vertical tool (read-only)
		/// </summary>
		protected override bool CanEditorDisplayVertical
		{
			get { return true; }
		}

		#endregion //CanEditorDisplayVertical

		#region DefaultAccessibleRole

		/// <summary>
		/// Returns the accessibility role for this instance
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole
		{
			get
			{
				return AccessibleRole.ProgressBar;
			}
		}

		#endregion // DefaultAccessibleRole

		#region DefaultAction
		/// <summary>
		/// Returns the accessibility defaut action
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
				return null;
			}
		}
		#endregion //DefaultAction


		#region DefaultSize
		/// <summary>
		/// Returns the default size
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(DEFAULT_PROGRESS_WIDTH, 16);
			}
		}
		#endregion //DefaultSize
		
		#region Editor
		/// <summary>
		/// Returns the editor usee by this element
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return this.ExtraSharedProps.Editor;
			}
		}
		#endregion //Editor

		#region EditType

		/// <summary>
		/// Returns the Type of the value edited by the editor associated with the tool.
		/// </summary>
		protected internal override Type EditType
		{
			get { return typeof( int ); }
		}
		#endregion //EditType

		#region EditValue
		/// <summary>
		/// Returns or sets the value being edited.
		/// </summary>
		protected internal override object EditValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				this.Value = (int)value;
			}
		}
		#endregion //EditValue


		#region GetKeyTipProviders

		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			return new IKeyTipProvider[] {};
		}

		#endregion GetKeyTipProviders


		#region GetObjectData
		/// <summary>
		/// Called when serializing to get the object data
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(	SerializationInfo info, 
												StreamingContext context)
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeMinimum( ) )
				Utils.SerializeProperty( info, "Minimum", this.Minimum );

			if ( this.ShouldSerializeMaximum( ) )
				Utils.SerializeProperty( info, "Maximum", this.Maximum );

			if ( this.ShouldSerializeValue( ) )
				Utils.SerializeProperty( info, "Value", this.Value );

			if ( this.ShouldSerializeStyle( ) )
				Utils.SerializeProperty( info, "Style", this.Style );

			if ( this.ShouldSerializeProgressFillAppearance( ) )
				Utils.SerializeProperty( info, "ProgressFillAppearance", this.ExtraSharedProps.progressFillAppearanceHolder );

			if ( this.ShouldSerializeProgressAppearance( ) )
				Utils.SerializeProperty( info, "ProgressAppearance", this.ExtraSharedProps.progressAppearanceHolder );
			
			if ( this.ShouldSerializeProgressText( ) )
				Utils.SerializeProperty( info, "ProgressText", this.ProgressText );

			if ( this.ShouldSerializeProgressFormat( ) )
				Utils.SerializeProperty( info, "ProgressFormat", this.ProgressFormat );

			if ( this.ShouldSerializeProgressBorderStyle( ) )
				Utils.SerializeProperty( info, "ProgressBorderStyle", this.ProgressBorderStyle );
		}
		#endregion // GetObjectData

		#region Initialize

		/// <summary>
		/// Called after the tool has been constructed and added to the tools collection
		/// </summary>
		/// <param name="parentCollection">The collection to which the tool was added</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			if ( null != this.serializedProps )
			{
				this.ExtraSharedProps.minimum						= this.serializedProps.minimum;
				this.ExtraSharedProps.maximum						= this.serializedProps.maximum;
				this.ExtraSharedProps.style							= this.serializedProps.style;
				this.ExtraSharedProps.toolValue						= this.serializedProps.toolValue;
				this.ExtraSharedProps.ProgressFillAppearanceHolder		= this.serializedProps.progressFillAppearanceHolder;
				this.ExtraSharedProps.ProgressAppearanceHolder			= this.serializedProps.progressAppearanceHolder;
				this.ExtraSharedProps.progressFormat					= this.serializedProps.progressFormat;
				this.ExtraSharedProps.progressText					= this.serializedProps.progressText;
				this.ExtraSharedProps.progressBorderStyle				= this.serializedProps.progressBorderStyle;
				this.serializedProps = null;
			}
		}

		#endregion // Initialize

		#region InitializeEditAreaAppearance

		// Merges the tool's ProgressAppearance into the edit area appearance when
		// the control settings are used.
		// 
		internal override void InitializeEditAreaAppearance( 
			ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( phaseInfo.ResolutionOrder.UseControlInfo 
				&& null != this.ExtraSharedProps.progressAppearanceHolder
				&& this.ExtraSharedProps.progressAppearanceHolder.HasAppearance )
				this.ExtraSharedProps.progressAppearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );

			base.InitializeEditAreaAppearance( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion // InitializeEditAreaAppearance

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance with the specified instance.
		/// </summary>
		/// <param name="sourceTool">The derived class whose properties to use to initialize this instance.</param>
		/// <param name="cloneNewInstance">Whether to clone a new instance.</param>
		/// <remarks>
		/// <p class="body">You need to override this method if your derived class has extra data and you need to copy
		/// it into this instance. You need to call the base class's InitializeFrom method first before you set any
		/// properties in this instance.</p>
		/// <p class="body">This method is called when cloning this instance or resetting this instance. If 
		/// <paramref name="cloneNewInstance"/> is true then this instance should not be associated with any 
		/// native objects and must not be shared by multiple instances. If
		/// <paramref name="cloneNewInstance"/> is false, then this tool instance is being reset to its default
		/// property values.</p>
		/// <p class="body">Note that the default implementation of this method only checks for the property if
		/// <paramref name="cloneNewInstance"/> is false.</p>
		/// </remarks>
		/// <seealso cref="ResetTool"/>
		/// <seealso cref="GetDefaultHashCode"/>
		/// <seealso cref="CloneTool"/>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
        {
            base.InitializeFrom( sourceTool, cloneNewInstance );

            ProgressBarTool sourceProgressBar = sourceTool as ProgressBarTool;

            if ( null != sourceProgressBar
                // Skip cloning the extra shared props cause it's already cloned in the base class.
                //
                && !cloneNewInstance )
            {
                this.ExtraSharedProps.minimum           = sourceProgressBar.ExtraSharedProps.minimum;
                this.ExtraSharedProps.maximum           = sourceProgressBar.ExtraSharedProps.maximum;
                this.ExtraSharedProps.style             = sourceProgressBar.ExtraSharedProps.style;
                this.ExtraSharedProps.toolValue         = sourceProgressBar.ExtraSharedProps.toolValue;

                // progressFormat and progressText default to non-null values. So deal
                // with it accordingly.
                //
                this.ExtraSharedProps.progressFormat    = sourceProgressBar.ExtraSharedProps.progressFormat;
                this.ExtraSharedProps.progressText      = sourceProgressBar.ExtraSharedProps.progressText;

                this.ExtraSharedProps.progressBorderStyle = sourceProgressBar.ExtraSharedProps.progressBorderStyle;

                if ( null != sourceProgressBar.ExtraSharedProps.progressFillAppearanceHolder )
                    this.ExtraSharedProps.progressFillAppearanceHolder = sourceProgressBar.ExtraSharedProps.progressFillAppearanceHolder.Clone();

                if ( null != sourceProgressBar.ExtraSharedProps.progressAppearanceHolder )
                    this.ExtraSharedProps.progressAppearanceHolder = sourceProgressBar.ExtraSharedProps.progressAppearanceHolder.Clone();
            }
        }
		#endregion // InitializeFrom

		#region MinimumEditorExtent
		/// <summary>
		/// Returns the minimum editor extent for this tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">Base class implementation will throw an exception because the HasMinimumEditorExtent
		/// method by default returns false.  This opverridable check will only be called from within the 
		/// MinimumEditorExtent property if the HasMinimumEditorExtent method returns true.  In that case, this
		/// method should be overridden to return the minimum logical extent in pixels supporting the editor.</p>
		/// </remarks>
		protected override int MinimumEditorExtent
		{
			get
			{
				return 30;
			}
		}
		#endregion // MinimumEditorExtent

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a subobject that is associated with this instance is changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(	PropChangeInfo propChange )
		{
			// When progress and fill appearances are changed, we need to fire the corresponding 
			// appearance changed notification as that tool might be in the appearance tables.
			// 
			if ( this.HasProgressFillAppearance 
				&& propChange.Source == this.ExtraSharedProps.progressFillAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.ProgressFillAppearance, propChange );
				return;
			}
            else if (this.HasProgressAppearance
                && propChange.Source == this.ExtraSharedProps.progressAppearanceHolder.RootAppearance)
            {
                this.NotifyPropChange(PropertyIds.ProgressAppearance, propChange);
                return;
            }

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region Reset

		/// <summary>
		/// Resets this instance back to default values.
		/// </summary>
		public override void Reset()
		{
			// Only the root tool resets the shared tool properties.
			//
			if ( this.IsRootTool )
			{
				this.ResetMinimum();
				this.ResetMaximum();
                
				// Reset the value depending on the minimum setting.
				//
				this.Value = this.Minimum;
				
				this.ResetStyle();
				this.ResetProgressFillAppearance();
				this.ResetProgressAppearance();
				this.ResetProgressFormat();
				this.ResetProgressText();
				this.ResetProgressBorderStyle();
			}
		
			base.Reset();
		}

		#endregion //Reset

		#region ResolveAppearancePhaseDefaults

		internal override void ResolveAppearancePhaseDefaults(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final )
			{
				// If the style of the progress bar is the default, the themed element
				// alpha defaults to opaque so that the progress bar looks the same as it
				// does in previous versions.
				// 
				if ( 0 != ( (long)AppearancePropFlags.ThemedElementAlpha & (long)requestedProps ) )
				{
					if ( 0 == (int)this.Style || ProgressBarToolStyle.Default == this.Style )
						appearance.ThemedElementAlpha = Alpha.Opaque;
					else
						appearance.ThemedElementAlpha = Alpha.Transparent;
				}
			}
			else if ( ( phaseInfo.Phase != ToolBase.AppearanceResolutionPhase.Final ) &&
				phaseInfo.EditArea && 0 != ( AppearancePropFlags.TextHAlign & requestedProps )
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign) )
			{
				// Center the text since non-continuous progress bars will get overlapped by 
				// the text at the beginning when the text is Left aligned and the background 
				// is not repetitive.
				//
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			base.ResolveAppearancePhaseDefaults (ref phaseInfo, ref appearance, ref requestedProps);
		}

		#endregion // ResolveAppearancePhaseDefaults

		#region ResolveEditorAppearance
		/// <summary>
		/// Resolves the appearance for the editor element associated with a tool.
		/// </summary>
		/// <param name="appearance">Reference to an apperance data structure to resolve the appearance into.</param>
		/// <param name="requestedProps">Requested properties of the appearance.</param>
		/// <param name="area">Editor element area for which to resolve appearance.</param>
		/// <param name="hotTracking">If true, resolve the hot-tracking appearance.</param>
		/// <param name="customArea">Custom area name to get appearance for</param>
		/// <returns>True if some appearance was resolved, false otherwise.</returns>
		protected internal override bool ResolveEditorAppearance(
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			switch ( area )
			{
				case EmbeddableEditorArea.Default: 
					this.ResolveAppearance( true, ref appearance, ref requestedProps, this.IsActiveTool, false );
					return true;
				case EmbeddableEditorArea.Fill:
				{
					if ( null != this.ExtraSharedProps.progressFillAppearanceHolder && this.ExtraSharedProps.progressFillAppearanceHolder.HasAppearance )
					{
						// If we don't have a containing UltraToolbarsManager then don't bother with the
						// appearance data.
						//
						if ( StyleUtils.GetResolutionOrder( this.ToolbarsManagerInControl ).UseControlInfo )
							this.ExtraSharedProps.progressFillAppearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );
					}

					return true;
				}
			}

			return base.ResolveEditorAppearance( ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
		
		#endregion //ResolveEditorAppearance
		
		#region UIRoleForEditArea

		/// <summary>
		/// Returns the UIRole to be used for the edit area of this tool.
		/// </summary>
		public override UIRole UIRoleForEditArea 
		{
			get
			{
				return StyleUtils.GetRole(  this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaProgressBar);
			}
		}
		
		#endregion // UIRoleForEditArea

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the UIRole to be used for this tool when it's displayed on Menus.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole(  this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemProgressBar);
			}
		}
		
		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the UIRole to be used for this tool when it's displayed on RibbonGroups.
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups 
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManagerInControl;
				return null == tm ? null : StyleUtils.GetRole( tm, StyleUtils.Role.RibbonGroupItemProgressBar );
			}
		}
		
		#endregion // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the UIRole to be used for this tool when it's displayed on Toolbars.
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemProgressBarVertical : StyleUtils.Role.ToolbarItemProgressBar);
			}
		}
		
		#endregion // UIRoleOnToolbars

		#endregion //Base Overrides
	}
}
