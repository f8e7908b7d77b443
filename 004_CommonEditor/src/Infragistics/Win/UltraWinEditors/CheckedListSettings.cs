using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;



namespace Infragistics.Win.UltraWinEditors
{
	#region Base Class Implementation

	/// <summary>
	/// Provides properties that are specific to checked-list operations of the UltraComboEditor.
	/// </summary>
	public class CheckedListSettings : 
		EditorCheckedListSettings,

		ISerializable
	{
		#region Private/Internal Variables

		private const CheckStyle defaultCheckBoxStyle = CheckStyle.None;
		private CheckStyle checkBoxStyle = defaultCheckBoxStyle;

		private const ContentAlignment defaultCheckBoxAlignment = ContentAlignment.MiddleLeft;
		private ContentAlignment checkBoxAlignment = defaultCheckBoxAlignment;

		private UltraComboEditor ultraComboEditor;


		private string controlText = string.Empty; 

		#endregion // Private/Internal Variables


		#region Constructor

		/// <summary>
		/// Creates a <b>CheckedListSettings</b> instance
		/// </summary>
		/// <param name="ultraComboEditor">UltraComboEditor instance to which the checked list setting is tied to.</param>
		internal CheckedListSettings(UltraComboEditor ultraComboEditor)
		{
			if (null == ultraComboEditor)
				throw new ArgumentNullException("ultraComboEditor");
			
			this.ultraComboEditor = ultraComboEditor;

			ultraComboEditor.ValueList.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnValueListSubObjectPropChanged);
		}

		#endregion // Constructor


		#region Public Properties

		#region CheckBoxStyle

			/// <summary>
			/// Gets/sets how checkboxes are displayed in the checked list editor.
			/// </summary>
			[LocalizedDescription("LD_CheckedListSettings_P_CheckBoxStyle")]
			[LocalizedCategory("LC_Behavior")]
		public CheckStyle CheckBoxStyle
		{
			get 
			{ 
				return this.checkBoxStyle ;
			}
			set
			{
				if ( value != this.checkBoxStyle )
				{
					this.checkBoxStyle = value;

					this.NotifyPropChange( PropertyID.CheckBoxStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the Property should be serialized
		/// </summary>
		protected bool ShouldSerializeCheckBoxStyle()
		{
			return CheckStyle.None != this.checkBoxStyle;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetCheckBoxStyle()
		{
			this.CheckBoxStyle = CheckedListSettings.defaultCheckBoxStyle;
		}

		#endregion // CheckBoxStyle

		#region CheckBoxAlignment

		/// <summary>
		/// Gets/sets the alignment of check boxes in checked list editor.
		/// </summary>
		[LocalizedDescription("LD_CheckedListSettings_P_CheckBoxAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public ContentAlignment CheckBoxAlignment
		{
			get 
			{ 
				return this.checkBoxAlignment ;
			}

			set
			{
				if ( value != this.checkBoxAlignment )
				{
					this.checkBoxAlignment = value;

					this.NotifyPropChange( PropertyID.CheckBoxAlignment );
				}
			}
		}

		/// <summary>
		/// Returns true if the Property should be serialized
		/// </summary>
		protected bool ShouldSerializeCheckBoxAlignment()
		{
			return CheckedListSettings.defaultCheckBoxAlignment != this.checkBoxAlignment;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetCheckBoxAlignment()
		{
			this.CheckBoxAlignment = CheckedListSettings.defaultCheckBoxAlignment;
		}

		#endregion // CheckBoxAlignment

		#endregion // Public Properties


		#region Methods

		/// <summary>
		/// Returns true if the CheckedListSettings should be serialized. Otherwise false.
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize()
		{
			return this.ShouldSerializeCheckBoxAlignment()
				|| this.ShouldSerializeCheckBoxStyle()
				|| base.ShouldSerialize();
		}

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetCheckBoxStyle();
			this.ResetCheckBoxAlignment();
			base.Reset();
		}


		internal void SetControlTextHelper(string value)
		{
			this.SetControlTextHelper(value, true);
		}
		internal void SetControlTextHelper(string value, bool synchronizeValue)
		{
			if (!synchronizeValue)
			{
				this.controlText = value;
				return;
			}

			if (value == this.controlText)
				return;

			string separator = this.ListSeparatorResolved.Trim();

			string[] texts = value.Split(separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			// We need to make sure that we always match all items. This means that we need to 
			// create a dictionary of strings to use for comparisons.
			Dictionary<string, object> stringsToSelect = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

			string currentText;
			foreach(string text in texts)
			{
				currentText = text.Trim();
				
				if (!stringsToSelect.ContainsKey(currentText))
					// the value really isn't important here
					stringsToSelect.Add(currentText, null);
			}

			ValueListItemsCollection items =  this.ultraComboEditor.Items;
			
			// To try to offset any performance hits, we're going to try to early
			// abort whenever possible
			int totalToSelect = texts.Length;
			int totalSelected = 0;

			// Go ahead and preallocated the list
			List<object> matches = new List<Object>(totalToSelect);

			foreach (ValueListItem item in items)
			{
				string currentItemText = item.DisplayText;
				object currentItemValue = item.DataValue;

				// If the display text is null, use the value instead
				currentItemText = !String.IsNullOrEmpty( currentItemText ) ? 
					currentItemText : 
					( currentItemValue != null ? 
					  currentItemValue.ToString() : 
					  String.Empty );

				// Only check item if we have some actual string to check against
				if ( !String.IsNullOrEmpty(currentItemText) )
				{
					// See if it's a match
					if (stringsToSelect.ContainsKey(currentItemText))
					{
						// If it is, increment the match count, remove it from the lookup (so we don't
						// accidentally double match against the same item twice, and add it to the matches
						totalSelected++;
						stringsToSelect.Remove(currentItemText);
						matches.Add(currentItemValue);
					}

					// If we've made all of the matches we wanted, we're done with the loop.
					if (totalSelected == totalToSelect)
						break;
				}
			}

			this.ultraComboEditor.Value = matches;
		}

		private void OnValueListSubObjectPropChanged(PropChangeInfo propChange)
		{
			// If the control is in edit mode, don't set the control's value while checking items.
			// That will have the effect of exiting the edit mode. (TT 30775)
			if (this.ultraComboEditor.Editor.IsInEditMode)
				return;

			PropChangeInfo changeTrigger = propChange.FindTrigger(null);
			if (changeTrigger != null && changeTrigger.PropId is ValueListPropIds)
			{
				ValueListPropIds propId = (ValueListPropIds)changeTrigger.PropId;

				switch (propId)
				{
					case ValueListPropIds.DataValue:
						this.ultraComboEditor.FireValueChanged(EventArgs.Empty);

						this.RaiseTextChanged();

						UIElement uiElement = this.ultraComboEditor.UIElement;
						if (uiElement != null)
							uiElement.DirtyChildElements(true);

						break;
					default:
						return;
				}
			}
		}

		private void RaiseTextChanged()
		{
			ICheckedItemList list = this.ultraComboEditor.ValueList;

			string text = list.GetText(list.Value, this.ListSeparatorResolved);

			if (!String.Equals(text, this.controlText))
			{
				this.controlText = text;
				this.ultraComboEditor.RaiseTextChanged();
			}
		}


		/// <summary>
		/// Releases all the resources used by the CheckedListSettings.
		/// </summary>
		public override void Dispose()
		{
			if (this.ultraComboEditor != null)
				this.ultraComboEditor.ValueList.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnValueListSubObjectPropChanged);

			// Get rid of references to controls.
			//
			this.ultraComboEditor = null;
		}

		#endregion // Methods		


		#region ISerializable Members

		#region Constructor

		/// <summary>
		/// Constructor used during deserialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected CheckedListSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Iterate over the items in the SerializationInfo object and 
			// Restore the various properties
			//
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					// Restore the CheckBoxStyle property
					case "CheckBoxStyle":
						
						this.checkBoxStyle = (CheckStyle)Utils.DeserializeProperty(entry, typeof(CheckStyle), this.checkBoxStyle);

						break;

					case "CheckBoxAlignment":

						this.checkBoxAlignment = (ContentAlignment)Utils.DeserializeProperty(entry, typeof(ContentAlignment), this.checkBoxAlignment);

						break;

				}
			}
		}

		#endregion // Constructor


		#region ISerializable.GetObjectData

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialize the various properties
			//
			if ( CheckStyle.None != this.checkBoxStyle )
				Utils.SerializeProperty(info,
					"CheckBoxStyle",
					this.checkBoxStyle);

			if ( ContentAlignment.MiddleLeft != this.checkBoxAlignment )
				Utils.SerializeProperty(info,
					"CheckBoxAlignment",
					this.checkBoxAlignment);

			// serialize the base properties
			base.GetObjectData( info, context );

		}

		#endregion //ISerializable.GetObjectData
		
		#endregion //ISerializable Members
	}

	#endregion // Base Class Implementation	
}
