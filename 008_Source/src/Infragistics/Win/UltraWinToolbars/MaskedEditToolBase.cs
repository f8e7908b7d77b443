using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinToolbars
{
   /// <summary>
   /// Abstract base class for user interface elements that display masked text.
   /// </summary>
   /// <remarks>
   /// <para class="body">
   /// <b>MaskedEditToolBase</b> is an abstract class from which concrete implementations are derived to produce UI elements that interact with users to
   /// elicit or display text restricted by a mask.
   /// </para>
   /// <para class="body">
   /// The user interface elements that can provide masked text include text edit boxes and combo boxes.
   /// </para>
   /// <para class="body">
   /// The MaskedEditToolBase class derives from <see cref="TextEditorToolBase"/>.
   /// Many tool functions are invoked and manipulated using common methods, properties, and events,
   /// with some extended functionality shared between similar tool types.
   /// </para>
   /// </remarks>
   [Serializable]
   public abstract class MaskedEditToolBase : TextEditorToolBase, IEditType
   {
		#region Private Members

		private MaskedEditToolBaseExtraSharedProps serializedProps = null;

		private bool inGetValue = false;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MaskedEditToolBase"/> class.
		/// </summary>
		/// <param name="key">Unique key for the new instance</param>
		public MaskedEditToolBase(string key)
			: base(key) { }

		/// <summary>
		/// Deserialization ctor
		/// </summary>
		protected MaskedEditToolBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry e in info)
			{
				switch (e.Name)
				{
					case "MaskClipMode":
						this.SerializedProps.maskClipMode = (MaskMode)Shared.Serialization.Utils.DeserializeProperty(e, typeof(MaskMode), this.SerializedProps.maskClipMode);
						break;
					case "MaskDisplayMode":
						this.SerializedProps.maskDisplayMode = (MaskMode)Shared.Serialization.Utils.DeserializeProperty(e, typeof(MaskMode), this.SerializedProps.maskDisplayMode);
						break;
					case "MaskInput":
						this.SerializedProps.maskInput = (string)Shared.Serialization.Utils.DeserializeProperty(e, typeof(string), this.SerializedProps.maskInput);
						break;
					case "PromptChar":
						this.SerializedProps.promptChar = (char)Shared.Serialization.Utils.DeserializeProperty(e, typeof(char), this.SerializedProps.promptChar);
						break;
					case "SpinButtonDisplayStyle":
						this.SerializedProps.spinButtonDisplayStyle = (SpinButtonDisplayStyle)Shared.Serialization.Utils.DeserializeProperty(e, typeof(SpinButtonDisplayStyle), this.SerializedProps.spinButtonDisplayStyle);
						break;
					case "Value":
						this.SerializedProps.toolValue = Shared.Serialization.Utils.DeserializeObjectProperty(e);
						break;
				}
			}
		}

		#endregion //Constructor	
    
		#region Base Class Overrides

		#region ExtraSharedPropsCount

		/// <summary>
		/// The count of extra properties to the base class's shared properties.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			get { return base.ExtraSharedPropsCount + 1; }
		}

		#endregion //ExtraSharedPropsCount	
    
		#region ExtraSharedProps

		private MaskedEditToolBaseExtraSharedProps ExtraSharedProps
		{
			get 
			{ 
				int index = base.ExtraSharedPropsCount;
				MaskedEditToolBaseExtraSharedProps ret = this.GetExtraSharedProps(index) as MaskedEditToolBaseExtraSharedProps;
				if (ret == null)
				{
					// The shared extra properties should be on the root, 
					// not the "shared tool".
					//
					if (this.SharedProps.RootTool != null)
						ret = new MaskedEditToolBaseExtraSharedProps(this.SharedProps.RootTool as MaskedEditToolBase);
					else
						ret = new MaskedEditToolBaseExtraSharedProps(this);

					this.SetExtraSharedProps(ret, index);
				}

				return ret;
			}
		}

		#endregion ExtraSharedProps

		#region SerializedProps

		private MaskedEditToolBaseExtraSharedProps SerializedProps
		{
			get
			{
				if (this.serializedProps == null)
					this.serializedProps = new MaskedEditToolBaseExtraSharedProps(this);

				return this.serializedProps;
			}
		}

		#endregion //SerializedProps

		#region MaskedEditToolBaseExtraSharedProps Class

		private class MaskedEditToolBaseExtraSharedProps : SubObjectBase
		{
			internal const MaskMode MaskDisplayModeDefault = MaskMode.IncludeBoth;
			internal const MaskMode MaskClipModeDefault = MaskMode.IncludeLiterals;
			internal const SpinButtonDisplayStyle SpinButtonDisplayStyleDefault = SpinButtonDisplayStyle.None;
			internal const char PromptCharDefault = '_';

			// initialized to our defaults											
			internal MaskMode maskDisplayMode = MaskDisplayModeDefault;
			internal MaskMode maskClipMode = MaskClipModeDefault;
			internal char		promptChar = PromptCharDefault;

			internal string					maskInput;
			internal SpinButtonDisplayStyle spinButtonDisplayStyle;
			internal object toolValue;

			private MaskedEditToolBase owningTool;

			private EditorWithMask editor;
			
			internal MaskedEditToolBaseExtraSharedProps(MaskedEditToolBase owningTool)
			{
				this.owningTool = owningTool;
				this.toolValue	= owningTool.DefaultValue;			
			}

			public EditorWithMask Editor
			{
				get
				{
					if (this.editor == null)
					{
						this.editor = owningTool.CreateEditor();
						this.owningTool.OnEditorCreated(this.editor);
					}

					return this.editor;
				}
			}

			// MaskInput
			//
			internal string MaskInput
			{
				get { return this.maskInput; }

				set
				{
					if (this.maskInput != value)
					{
						this.owningTool.VerifyCanBeModified();

						this.maskInput = value;

						// notify the tool
						this.owningTool.CallNotifyPropChange(PropertyIds.MaskInput);
					}
				}
			}

			// MaskDisplayMode
			//
			internal MaskMode MaskDisplayMode
			{
				get { return this.maskDisplayMode; }

				set
				{
					if (this.maskDisplayMode != value)
					{
						if (!Enum.IsDefined(typeof(MaskMode), value))
							throw new InvalidEnumArgumentException("value", (int)value, typeof(MaskMode));

						this.owningTool.VerifyCanBeModified();

						this.maskDisplayMode = value;

						// notify the tool
						this.owningTool.CallNotifyPropChange(PropertyIds.MaskDisplayMode);
					}
				}
			}

			// MaskClipMode
			//
			internal MaskMode MaskClipMode
			{
				get { return this.maskClipMode; }

				set
				{
					if (this.maskClipMode != value)
					{
						if (!Enum.IsDefined(typeof(MaskMode), value))
							throw new InvalidEnumArgumentException("value", (int)value, typeof(MaskMode));

						this.owningTool.VerifyCanBeModified();

						this.maskClipMode = value;

						// notify the tool
						this.owningTool.CallNotifyPropChange(PropertyIds.MaskClipMode);
					}
				}
			}

			// PromptChar
			//
			internal char PromptChar
			{
				get { return this.promptChar; }

				set
				{
					if (this.promptChar != value)
					{
						this.owningTool.VerifyCanBeModified();

						if (value == '\0')
							value = ' ';

						if (!EditorWithMask.IsValidPromptChar(value))
							throw new ArgumentException("LE_Exception_1");

						this.promptChar = value;

						// notify the tool
						this.owningTool.CallNotifyPropChange(PropertyIds.PromptChar);
					}
				}
			}

			// SpinButtonDisplayStyle
			//
			internal SpinButtonDisplayStyle SpinButtonDisplayStyle
			{
				get { return this.spinButtonDisplayStyle; }

				set
				{
					if (this.spinButtonDisplayStyle != value)
					{
						if (!Enum.IsDefined(typeof(SpinButtonDisplayStyle), value))
							throw new InvalidEnumArgumentException("value", (int)value, typeof(SpinButtonDisplayStyle));

						this.owningTool.VerifyCanBeModified();

						this.spinButtonDisplayStyle = value;

						if (this.editor != null)
							this.editor.SpinButtonDisplayStyle = value;

						// notify the tool
						this.owningTool.CallNotifyPropChange(PropertyIds.SpinButtonDisplayStyle);
					}
				}
			}

			// Value
			//
			internal object Value
			{
				get { return this.toolValue; }
			}

			internal void SetValue(object value, MaskedEditToolBase tool)
			{
				if (!object.Equals(value, this.toolValue))
				{
					this.owningTool.VerifyCanBeModified();

					this.toolValue = value;

					UltraToolbarsManager manager = owningTool.ToolbarsManager;
					
					if (manager != null)
						manager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool));
				}
			}

			internal bool ShouldSerializeValue()
			{
				return this.toolValue != null 
						&& this.toolValue.GetType().IsSerializable
						&& !object.Equals(this.toolValue, this.owningTool.DefaultValue);
			}

		}

		#endregion //MaskedEditToolBaseExtraSharedProps Class

		#endregion //Base Class Overrides

		#region Public Properties

			#region Misc
			
		/// <summary>
		/// Gets the value of the <see cref="MaskedEditToolBase"/> text as it appears in the edit area.
		/// </summary>
		/// <remarks>
		/// This property does not return the mask value.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CurrentEditText
		{
			get { return this.Editor.CurrentEditText; }
		}

			#endregion //Misc

			#region Behavior
		
		#region MaskInput			



		/// <summary>
		/// Gets or sets the input mask string.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Typically, a mask string is comprised of format characters and characters that designate the data allowed in the location within the control's Text.
		/// When <see cref="MaskedEditToolBase"/> object has focus for data entry and the mask is applied, the prompt character replaces those characters denoting data.
		/// </p>
		/// <p class="body">
		/// For more information about specifying mask string formats, see <see cref="MaskInput"/>.
		/// </p>
		/// </remarks>
		/// <value>
		/// A <see cref="string"/> that specifies the mask for the <see cref="MaskedEditToolBase"/> instance. The default value is an empty string (""), which resolves input mask value to the <see cref="MaskedEditToolBase"/> instance.
		/// </value>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="ResetMaskInput"/>		
		/// <seealso cref="MaskInputResolved"/>
		[Localizable(true)]
		[Shared.LocalizedCategory("LC_Behavior")]
		[Shared.LocalizedDescription("LD_MaskedEditToolBase_P_MaskInput")]
		[TypeConverter(typeof(MaskTypeConverter))]
		[Editor(typeof(MaskUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string MaskInput
		{
			get { return this.ExtraSharedProps.MaskInput; }
			set { this.ExtraSharedProps.MaskInput = value; }
		}

		/// <summary>
		/// Returns whether the <see cref="MaskInput"/> property has been changed from its default value.
		/// </summary>
		/// <returns>true if the <see cref="MaskInput"/> property has been changed from its default value; otherwise false.</returns>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="ResetMaskInput"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskInput()
		{
			return this.IsRootTool 
						&& this.ExtraSharedProps.MaskInput != null
						&& this.ExtraSharedProps.MaskInput.Length > 0;
		}

		/// <summary>
		/// Resets the mask input property to its default value.
		/// </summary>
		/// <remarks>                        
		/// <br />
		/// <i>Visual Studio .NET Windows Forms Designer users:</i> this method can be invoked from the control's shortcut menu.
		/// </remarks>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="ShouldSerializeMaskInput"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskInput()
		{
			this.MaskInput = null;
		}
		
			
		/// <summary>
		/// Gets the resolved string that specifies the mask for the <see cref="MaskedEditToolBase"/> tool instance.
		/// </summary>
		/// <value>
		/// A <see cref="string"/> used as the mask for the <see cref="MaskedEditToolBase"/> instance.
		/// </value>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="ResetMaskInput"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MaskInputResolved
		{
			get
			{
				if (this.MaskInput != null && this.MaskInput.Length > 0)
					return this.MaskInput;

				return this.DefaultMask;
			}

		}

		#endregion //MaskInput

		#region MaskDisplayMode

		/// <summary>
		/// Specifies whether to display the formatting and/or literal characters of the mask.
		/// <p class="body">
		/// MaskMode Enum describes the valid values that can be assigned to the property. 
		/// </p>
		/// </summary>
		/// <value>
		/// Valid values are: <see cref="MaskMode"/> enum values. The default value is <b>MaskMode.IncludeBoth</b>
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// For more information about this property, see the <b>MaskDisplayMode</b> property of the <see cref="MaskedEditControl"/>. 
		/// </p>
		/// </remarks>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="ShouldSerializeMaskDisplayMode"/>
		[Localizable(true)]
		[Shared.LocalizedCategory("LC_Behavior")]
		[Shared.LocalizedDescription("LD_MaskedEditToolBase_P_MaskDisplayMode")]
		public MaskMode MaskDisplayMode
		{
			get { return this.ExtraSharedProps.MaskDisplayMode; }
			set { this.ExtraSharedProps.MaskDisplayMode = value; }
		}

		/// <summary>
		/// Returns whether the <see cref="MaskDisplayMode"/> property has been changed from its default value.
		/// </summary>
		/// <returns>true if the <see cref="MaskDisplayMode"/> property has been changed from its default value; otherwise false.</returns>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="ResetMaskDisplayMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskDisplayMode()
		{
			return this.IsRootTool && this.ExtraSharedProps.MaskDisplayMode != MaskMode.IncludeBoth;
		}


		/// <summary>
		/// Resets the mask display mode property to its default value.
		/// </summary>
		/// <remarks>                        
		/// <br />
		/// <i>Visual Studio .NET Windows Forms Designer users:</i> this method can be invoked from the control's shortcut menu.
		/// </remarks>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="ShouldSerializeMaskDisplayMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDisplayMode()
		{
			this.MaskDisplayMode = MaskedEditToolBaseExtraSharedProps.MaskDisplayModeDefault;
		}

		#endregion  //MaskDisplayMode

		#region MaskClipMode

		/// <summary>
		/// Specifies whether the mask escape characters are included in the value returned by the <see cref="Value"/> or <see cref="EmbeddableEditorBase.Value"/> property of the tool.
		/// </summary>
		/// <value>
		/// Valid values are: <see cref="MaskMode"/> values. The default value is <b>MaskMode.IncludeLiterals</b>
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// For more information about this property, see the <see cref="MaskClipMode"/> property of the <see cref="MaskedEditControl"/>. 
		/// </p>
		/// </remarks>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="ShouldSerializeMaskClipMode"/>
		[Shared.LocalizedDescription("LD_MaskedEditToolBase_P_MaskClipMode")]
		[Localizable(true)]
		[Shared.LocalizedCategory("LC_Behavior")]
		public MaskMode MaskClipMode
		{
			get { return this.ExtraSharedProps.MaskClipMode; }
			set { this.ExtraSharedProps.MaskClipMode = value; }
		}

		/// <summary>
		/// Returns whether the <see cref="MaskClipMode"/> property has been changed from its default value.
		/// </summary>
		/// <returns>true if the <see cref="MaskClipMode"/> property has been changed from its default value; otherwise false.</returns>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="ResetMaskClipMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskClipMode()
		{
			return this.IsRootTool && this.ExtraSharedProps.MaskClipMode != MaskMode.IncludeLiterals;
		}


		/// <summary>
		/// Resets the mask clip mode property to its default value.
		/// </summary>
		/// <remarks>                        
		/// <br />
		/// <i>Visual Studio .NET Windows Forms Designer users:</i> this method can be invoked from the control's shortcut menu.
		/// </remarks>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="ShouldSerializeMaskClipMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskClipMode()
		{
			this.MaskClipMode = MaskedEditToolBaseExtraSharedProps.MaskClipModeDefault;
		}

		#endregion //MaskClipMode

		#region SpinButtonDisplayStyle


		/// <summary>
		/// Specifies whether or not the <see cref="EmbeddableEditorBase"/> contained by the  <see cref="MaskedEditToolBase"/> displays a spin button.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Valid values for this property are: <see cref="SpinButtonDisplayStyle"/> values.
		/// The default value is <b>None</b>.
		/// For more information about this property, see the <see cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/> property of the <see cref="EmbeddableEditorBase"/>.
		/// </p>		
		/// </remarks>
		/// <seealso cref="EmbeddableEditorBase.SpinButtonDisplayStyle"/>
		/// <seealso cref="ShouldSerializeSpinButtonDisplayStyle"/>
		[Shared.LocalizedCategory("LC_Behavior")]
		[Shared.LocalizedDescription("LD_MaskedEditToolBase_P_SpinButtonDisplayStyle")]
		[Localizable(true)]		
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get { return this.ExtraSharedProps.SpinButtonDisplayStyle; }
			set { this.ExtraSharedProps.SpinButtonDisplayStyle = value; }
		}

		/// <summary>
		/// Returns whether the <see cref="SpinButtonDisplayStyle"/> property has been changed from its default value.
		/// </summary>
		/// <returns>true if the <see cref="SpinButtonDisplayStyle"/> property has been changed from its default value; otherwise false.</returns>
		/// <seealso cref="SpinButtonDisplayStyle"/>
		/// <seealso cref="ResetSpinButtonDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			return this.IsRootTool && this.ExtraSharedProps.SpinButtonDisplayStyle != SpinButtonDisplayStyle.None;
		}


		/// <summary>
		/// Resets the spin button display style property to its default value.
		/// </summary>
		/// <remarks>                        
		/// <br />
		/// <i>Visual Studio .NET Windows Forms Designer users:</i> this method can be invoked from the control's shortcut menu.
		/// </remarks>
		/// <seealso cref="SpinButtonDisplayStyle"/>
		/// <seealso cref="ShouldSerializeSpinButtonDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonDisplayStyle()
		{
			this.SpinButtonDisplayStyle = MaskedEditToolBaseExtraSharedProps.SpinButtonDisplayStyleDefault;
		}				

		#endregion //SpinButtonDisplayStyle

		#region PromptChar


		/// <summary>
		/// Gets or sets the character to display in place of masked character positions.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the PromptChar property is not set, the mask prompt defaults to the underscore (_) character.
		/// This property can only be set to a valid, printable character, a space, or the null character \0.
		/// If the property is set to the \0 character, the prompt character is changed to a space ( ). The \0 and space characters are the only two non-printing characters that can be set as the prompt character.
		/// </p>		
		/// </remarks>
		/// <value>
		/// A <see cref="char"/> that specifies the printable character to display in place of mask locations that have not yet been completed. The default is the underscore (_) character.
		/// </value>
		/// <seealso cref="ShouldSerializePromptChar"/>
		[Shared.LocalizedDescription("LD_MaskedEditToolBase_P_PromptChar")]
		[Localizable(true)]
		[Shared.LocalizedCategory("LC_Behavior")]
		public char PromptChar
		{
			get { return this.ExtraSharedProps.PromptChar; }
			set { this.ExtraSharedProps.PromptChar = value; }
		}

		/// <summary>
		/// Returns whether the <see cref="PromptChar"/> property has been changed from its default value.
		/// </summary>
		/// <returns>true if the <see cref="PromptChar"/> property has been changed from its default value; otherwise false.</returns>
		/// <seealso cref="PromptChar"/>
		/// <seealso cref="ResetPromptChar"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePromptChar()
		{
			return this.IsRootTool && this.ExtraSharedProps.PromptChar != MaskedEditToolBaseExtraSharedProps.PromptCharDefault;
		}


		/// <summary>
		/// Resets the prompt char property to its default value.
		/// </summary>
		/// <remarks>                        
		/// <br />
		/// <i>Visual Studio .NET Windows Forms Designer users:</i> this method can be invoked from the control's shortcut menu.
		/// </remarks>
		/// <seealso cref="PromptChar"/>
		/// <seealso cref="ShouldSerializePromptChar"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPromptChar()
		{
			this.PromptChar = MaskedEditToolBaseExtraSharedProps.PromptCharDefault;
		}

		#endregion //PromptChar

		#region Value

		/// <summary>
		/// Gets or sets the typed value of the tool.
		/// </summary>
		/// <value>
		/// A <see cref="object"/> that represents the value of the tool.
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// The value of the tool within the Extra shared props so it is represented
		/// in all tool instances at all times. The Value of the tool is also set
		/// immediately if the edit is active. If the onscreen edit
		/// becomes invalid, getting the value of the tool will return the last known
		/// valid value. Note that this value is the value as returned
		/// from the tool, it may have its DataType changed before being returned from
		/// the instance.
		/// </p>
		/// <p class="body">
		/// Note, Infragistics recommends that you work with the typed value (i.e. a
		/// number or date) rather than with text.
		/// </p>
		/// </remarks>       
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
		public object Value
		{
			get
			{
				if (this.inGetValue == false)
				{
					try
					{
						this.inGetValue = true;
						// grab the value from the edit if it is in edit mode and the edit
						// is valid
						if (this.IsInEditMode && this.Editor.IsEnteringEditMode == false && this.Editor.IsValid)
						{
							// this will clear the validation error if the edit is valid
							if (this.Editor.IsValid)
								return this.Editor.Value;
							else
								return null;
						}
					}
					finally
					{
						this.inGetValue = false;
					}
				}

				// return the current tool value
				return this.ExtraSharedProps.Value;
			}
			set
			{
				if (this.IsInEditMode)
				{
					if (false == this.Editor.IsValid || false == object.Equals(value, this.Editor.Value))
						this.Editor.Value = value;
				}

				// If the value is already the same as we are trying to set it, do nothing.
				if ( false == object.Equals( this.ExtraSharedProps.Value, value ) )
				{
					this.ExtraSharedProps.SetValue( value, this );

					if (this.SharedProps != null)
					{
						foreach (ToolBase tool in this.SharedProps.ToolInstances)
						{
							UIElement element = tool.UIElement;

							if (element != null)
								element.DirtyChildElements();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="Value"/> property has been changed from its default value.
		/// </summary>
		/// <returns>true if the <see cref="Value"/> property has been changed from its default value; otherwise false.</returns>
		/// <seealso cref="Value"/>       
		protected bool ShouldSerializeValue()
		{
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeValue();
		}

		#endregion //Value

			#endregion //Behavior

		#endregion //Public Properties

		#region Internal Methods
    
		#region CreateEditor
		/// <summary>
		/// Creates the instance of the editor.
		/// </summary>
		/// <returns>The editor.</returns>
		protected virtual EditorWithMask CreateEditor()
		{
			return new EditorWithMask();
		}

		#endregion //CreateEditor

		#region OnEditorCreated

		/// <summary>
		/// Called after the editor has been created.
		/// </summary>
		protected virtual void OnEditorCreated(EditorWithMask editor)
		{
			// We need to update the editor with the settings from the tool.
			// Previously the tool was pulling the value from the editor
			// even when it wasn't initialized - instead the editor must
			// be related to the underlying properties of the tool.
			//
			editor.SpinButtonDisplayStyle = this.SpinButtonDisplayStyle;
		}

		#endregion OnEditorCreated

		#endregion //Internal Methods

		#region Protected Methods

			#region DefaultMask

		/// <summary>
		/// Returns the default MaskInput for the tool.
		/// </summary>
		protected internal abstract string DefaultMask
		{
			get;
		}

			#endregion //DefaultMask

			#region DefaultValue

		/// <summary>
		/// Returns the default “Value” object for the tool.
		/// </summary>
		/// <value>
		/// None by default.
		/// </value>
		protected virtual object DefaultValue
		{
			get { return null; }
		}

			#endregion //DefaultValue
    
		#endregion Protected Methods

		#region Public Methods

		#region GetObjectData

		/// <summary>
		/// Implements the ISerializable interface and returns the data needed to serialize the <see cref="MaskedEditToolBase"/>.
		/// </summary>
		/// <param name="info">Stores the data that is needed to serialize an object.</param>
		/// <param name="context">Describes the source and destination of a given serialized stream, and provides an additional caller-defined context.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeMaskClipMode())
				Shared.Serialization.Utils.SerializeProperty(info, "MaskClipMode", this.MaskClipMode);

			if (this.ShouldSerializeMaskDisplayMode())
				Shared.Serialization.Utils.SerializeProperty(info, "MaskDisplayMode", this.MaskDisplayMode);

			if (this.ShouldSerializeMaskInput())
				Shared.Serialization.Utils.SerializeProperty(info, "MaskInput", this.MaskInput);

			if (this.ShouldSerializePromptChar())
				Shared.Serialization.Utils.SerializeProperty(info, "PromptChar", this.PromptChar);

			if (this.ShouldSerializeSpinButtonDisplayStyle())
				Shared.Serialization.Utils.SerializeProperty(info, "SpinButtonDisplayStyle", this.SpinButtonDisplayStyle);

			if (this.ShouldSerializeValue())
				Shared.Serialization.Utils.SerializeProperty(info, "Value", this.Value);
		}

		#endregion //GetObjectData

		// We have to initialize these after the extra shared props are created.
		// 
		/// <summary>
		/// Called when the tool is added to the <see cref="ToolbarBase.Tools"/> or 
		/// <see cref="UltraToolbarsManager.Tools"/> collection.
		/// </summary>
		/// <param name="parentCollection">The parent <see cref="ToolsCollectionBase"/>.</param>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This method is for internal use only. Typically it is only invoked
		/// by the infrastructure. If tools are added/removed using the collections exposed
		/// by the <see cref="UltraToolbarsManager"/> object then this method is invoked 
		/// automatically. 
		/// </p>
		/// </remarks>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize(parentCollection);

			if (this.serializedProps != null)
			{
				this.ExtraSharedProps.maskClipMode = this.serializedProps.maskClipMode;
				this.ExtraSharedProps.maskDisplayMode = this.serializedProps.maskDisplayMode;
				this.ExtraSharedProps.maskInput = this.serializedProps.maskInput;
				this.ExtraSharedProps.promptChar = this.serializedProps.promptChar;
				this.ExtraSharedProps.spinButtonDisplayStyle = this.serializedProps.spinButtonDisplayStyle;
				this.ExtraSharedProps.toolValue = this.serializedProps.toolValue;

				this.serializedProps = null;
			}
		}

		/// <summary>
		/// Called after a tool (typically of the same type) has been cloned so that the state is 
		/// synchronized to that of the original tool.
		/// </summary>
		/// <param name="sourceTool">The <see cref="ToolBase"/> object whose state should be used to initialize this instance.</param>
		/// <param name="cloneNewInstance">Only true if the instance is being cloned using the <see cref="ICloneable.Clone"/> method.</param>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> This method is for internal use only. Typically it is only invoked
		/// by the infrastructure when a tool is added to the <see cref="ToolbarsTools"/> collection. 
		/// This can be used when deriving from one of the framework provided tool classes that 
		/// support cloning to initialize the new instance to the state of the original. 
		/// </p>
		/// </remarks>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			MaskedEditToolBase src = sourceTool as MaskedEditToolBase;
			if (!cloneNewInstance && src != null && !cloneNewInstance)
			{
				this.ExtraSharedProps.maskClipMode = src.ExtraSharedProps.maskClipMode;
				this.ExtraSharedProps.maskDisplayMode = src.ExtraSharedProps.maskDisplayMode;
				this.ExtraSharedProps.maskInput = src.ExtraSharedProps.maskInput;
				this.ExtraSharedProps.promptChar = src.ExtraSharedProps.promptChar;
				this.ExtraSharedProps.spinButtonDisplayStyle = src.ExtraSharedProps.spinButtonDisplayStyle;
				this.ExtraSharedProps.toolValue = src.ExtraSharedProps.toolValue;
			}
		}

		/// <summary>
		/// Indicates that the instance should be reset.
		/// </summary>
		public override void Reset() 
		{
			if (this.IsRootTool)
			{
				this.ResetMaskClipMode();




				this.ResetMaskDisplayMode();




				this.ResetMaskInput();




				this.ResetPromptChar();




				this.ResetSpinButtonDisplayStyle();




				this.Value = this.DefaultValue;
			}

			base.Reset();
		}
		#endregion //Public Methods

		#region Internal Members

		#region Editor
		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get { return this.ExtraSharedProps.Editor; }
		}
		#endregion //Editor

		#region EditValue
		
		protected internal override object EditValue
		{
			get
			{
				return this.Value;
			}
			set 
			{
				this.Value = value;
			}
		}
		#endregion //EditValue
    
		#region ResolveEditorAppearance
		/// <summary>
		/// Resolves the appearance of the editor embedded within a tool.
		/// </summary>
		/// <param name="appearance">Structure to receive the resolved appearance properties</param>
		/// <param name="requestedProps">Bit flags indicating those appearance properties the caller is requesting to initialize</param>
		/// <param name="area">Identifies the element being resolved for the editor</param>
		/// <param name="hotTracking">True if the editor is being displayed in a hot tracked state.</param>
		/// <param name="customArea">If the tool supports state management via appearances and the area is Custom, this value can be used to identify the state or area to use.</param>
		/// <returns>Returns true if the base method is expected to resolve unset props</returns>
		protected internal override bool ResolveEditorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			switch (area)
			{
				case Infragistics.Win.EmbeddableEditorArea.Default:
				case Infragistics.Win.EmbeddableEditorArea.Button:
					
					this.ResolveAppearance(true, ref appearance, ref requestedProps, this.IsActiveTool, false);
					return true;
				default:
					return base.ResolveEditorAppearance (ref appearance, ref requestedProps, area, hotTracking, customArea);

			}
		}
		#endregion //ResolveEditorAppearance

		#region IEditType.EditType

		Type IEditType.EditType
		{
			get { return this.EditType; }
		}

		#endregion //IEditType.EditType

		#endregion //Internal Members
	}

	#region MaskedEditTool Class

	/// <summary>
	/// Represents a concrete class that implements a user interface element that accepts masked text.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>MaskedEditTool</b> is a concrete class derived from <see cref="MaskedEditToolBase"/>
	/// that produces a masked editor as a user interface element. The tool is invoked to create a <see cref="MaskedEditTool"/> object.
	/// </para>
	/// <para class="body">
	/// Many tool functions are invoked and manipulated using common methods, properties, and events,
	/// with some extended functionality shared between similar tool types. The <see cref="MaskedEditTool"/> object has a broad
	/// range of functionality. Locate and tailor it to your particular needs in the Properties and Methods
	/// lists applicable to this tool object.
	/// </para>
    /// <para class="body">      
    /// Although MaskedEditTool can support large amounts of text, to be productive Infragistics recommends that its use be limited to accepting short strings of text from the end user.
    /// </para>
    /// </remarks>
	[Serializable()]
	public class MaskedEditTool : MaskedEditToolBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MaskedEditTool"/> class.
		/// </summary>
		/// <param name="key">Unique key for the new instance</param>
		public MaskedEditTool(string key)
			: base(key) { }

		/// <summary>
		/// Deserialization ctor
		/// </summary>
		protected MaskedEditTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region DefaultMask

		/// <summary>
		/// Returns the default MaskInput for the MaskEditTool
		/// </summary>
		protected internal override string DefaultMask
		{
			get { return null; }
		}

		#endregion //DefaultMask
		
		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the <see cref="UIRole"/> that should be used when resolving the appearance for the embeddable item found on a Ribbon group.
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager toolbarsManager = this.ToolbarsManagerInControl;
				return toolbarsManager != null
					? StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.RibbonGroupItemMaskedEdit)
					: null;
			}
		}

		#endregion //UIRoleOnRibbonGroups

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the <see cref="UIRole"/> that should be used when resolving the appearance for the embeddable item found on a menu.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemMaskedEdit); }
		}
		#endregion // UIRoleOnMenus

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the <see cref="UIRole"/> that should be used when resolving the appearance for the embeddable item found on a toolbar.
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemButtonVertical : StyleUtils.Role.ToolbarItemMaskedEdit); }
		}
		#endregion // UIRoleOnToolbars

		#region UIRoleForEditArea

		/// <summary>
		/// Returns the <see cref="UIRole"/> that should be used when resolving the appearance for the embeddable editor area.
		/// </summary>
		public override UIRole UIRoleForEditArea
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarItemButtonVertical : StyleUtils.Role.ToolbarEditAreaMaskedEdit); }
		}
		#endregion // UIRoleForEditArea

		#endregion //Base Class Overrides
	}

	#endregion //MaskedEditTool Class
}
