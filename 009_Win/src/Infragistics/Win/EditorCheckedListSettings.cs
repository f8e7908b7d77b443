using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win
{
	#region EditorCheckedListSettings Class

	/// <summary>
	/// Settings related to a <see cref="CheckedListDataSource"/>
	/// </summary>
	/// <seealso cref="EditorWithCombo.CheckedListSettings"/>
    [ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ] 
	public class EditorCheckedListSettings : SubObjectBase, ISerializable
	{
		#region Constants

		/// <summary>
		/// The default <see cref="ItemCheckArea"/>.
		/// </summary>
		protected const ItemCheckArea DefaultItemCheckArea = ItemCheckArea.CheckBox;

		/// <summary>
		/// The default <see cref="EditorValueSource"/>.
		/// </summary>
		protected const EditorWithComboValueSource DefaultEditorValueSource = EditorWithComboValueSource.SelectedItem;

		#endregion //Constants
		
		#region Member Variables

		private ItemCheckArea   itemCheckArea;
		private string          listSeparator;
		private EditorWithComboValueSource editorValueSource;

		#endregion //Member Variable
        
        #region Contructor
        
        /// <summary>
        /// Creates an instance of <see cref="EditorCheckedListSettings"/>.
        /// </summary>
        public EditorCheckedListSettings() : base() {           
        }

        #endregion //Constructor

        #region ItemCheckArea
        /// <summary>
        /// Gets or sets a value indicating where a check box will be displayed within an item.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property determines where a user can click within a list item to make toggle its <see cref="ValueListItem.CheckState"/>.
        /// </p>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_EditorCheckedListSettings_P_ItemCheckArea")]
		public ItemCheckArea ItemCheckArea
		{
			get { return this.itemCheckArea; }
			set
			{
                if ( value != this.itemCheckArea )
				{
					this.itemCheckArea = value;
                    this.NotifyPropChange( EditorCheckedListSettingsPropIds.ItemCheckArea );
				}
			}
		}

        /// <summary>
        /// Returns true if the ItemCheckArea property should be serialized
        /// </summary>
		protected bool ShouldSerializeItemCheckArea()
		{
            return this.ShouldSerialize( EditorCheckedListSettingsPropIds.ItemCheckArea );
		}

        /// <summary>
        /// Resets the ItemCheckArea Property
        /// </summary>
        public void ResetItemCheckArea() 
        {
            this.Reset( EditorCheckedListSettingsPropIds.ItemCheckArea );
        }
        #endregion // ItemCheckArea

        #region ListSeparator
        /// <summary>
        /// Gets or sets the string value that will be used to separate the checked values.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_EditorCheckedListSettings_P_ListSeparator")]
		public string ListSeparator
		{
			get 
			{
                if ( !string.IsNullOrEmpty( this.listSeparator ) )
                    return listSeparator;

                return string.Empty;
			}
			set 
			{
                if ( value != this.listSeparator )
                {
                    this.listSeparator = value;
                    this.NotifyPropChange( EditorCheckedListSettingsPropIds.ListSeparator );
                }
			}
		}

        /// <summary>
        /// Returns true if the ListSeparator property should be serialized
        /// </summary>
		protected bool ShouldSerializeListSeparator()
		{
            return this.ShouldSerialize( EditorCheckedListSettingsPropIds.ListSeparator );
		}

        /// <summary>
        /// Resets the ListSeparator Property
        /// </summary>
        public void ResetListSeparator() 
        {
            this.Reset( EditorCheckedListSettingsPropIds.ListSeparator );
        }

        /// <summary>
        /// Returns the resolved ListSeparator value.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string ListSeparatorResolved
        {
            get
            {
                if (string.IsNullOrEmpty(this.listSeparator))
                {
                    return string.Format("{0} ", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                }
                return this.listSeparator;
            }
        }

        #endregion // ListSeparator

		#region EditorValueSource
		/// <summary>
		/// Gets or sets a value indicating which value the editor uses as its value.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_EditorCheckedListSettings_P_EditorValueSource")]
		public EditorWithComboValueSource EditorValueSource
		{
			get { return this.editorValueSource; }
			set
			{
				if (value != this.editorValueSource)
				{
					this.editorValueSource = value;
					this.NotifyPropChange(EditorCheckedListSettingsPropIds.EditorValueSource);
				}
			}
		}

		/// <summary>
		/// Returns true if the EditorValueSource property should be serialized
		/// </summary>
		protected bool ShouldSerializeEditorValueSource()
		{
			return this.ShouldSerialize(EditorCheckedListSettingsPropIds.EditorValueSource);
		}

		/// <summary>
		/// Resets the EditorValueSource Property
		/// </summary>
		public void ResetEditorValueSource()
		{
			this.Reset(EditorCheckedListSettingsPropIds.EditorValueSource);
		}
		#endregion // EditorValueSource

		#region ShouldSerialize / Reset methods

		/// <summary>
		/// Returns true if any properties for this instance should be serialized.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerialize( EditorCheckedListSettingsPropIds.Undefined );
		}

		private bool ShouldSerialize( EditorCheckedListSettingsPropIds propertyId )
		{
			switch ( propertyId )
			{
				case EditorCheckedListSettingsPropIds.Undefined:
					return this.ShouldSerialize( EditorCheckedListSettingsPropIds.EditorValueSource ) ||
						this.ShouldSerialize( EditorCheckedListSettingsPropIds.ItemCheckArea ) ||
						this.ShouldSerialize( EditorCheckedListSettingsPropIds.ListSeparator ) || 
						this.ShouldSerializeTag();

				case EditorCheckedListSettingsPropIds.ItemCheckArea:
					return this.itemCheckArea != DefaultItemCheckArea;

				case EditorCheckedListSettingsPropIds.ListSeparator:
                    return !string.IsNullOrEmpty( this.listSeparator );

				case EditorCheckedListSettingsPropIds.EditorValueSource:
					return this.editorValueSource != DefaultEditorValueSource;

				default:
					return false;
			}
		}

		/// <summary>
		/// Resets the properties for this instance.
		/// </summary>
		public virtual void Reset()
		{
			this.Reset( EditorCheckedListSettingsPropIds.Undefined );
		}

		private void Reset( EditorCheckedListSettingsPropIds propertyId )
		{
			switch ( propertyId )
			{
				case EditorCheckedListSettingsPropIds.Undefined:
					this.Reset( EditorCheckedListSettingsPropIds.EditorValueSource );
					this.Reset( EditorCheckedListSettingsPropIds.ItemCheckArea );
					this.Reset( EditorCheckedListSettingsPropIds.ListSeparator );
					this.ResetTag();
					break;

				case EditorCheckedListSettingsPropIds.ItemCheckArea:
					this.ItemCheckArea = DefaultItemCheckArea;
					break;

				case EditorCheckedListSettingsPropIds.ListSeparator:
					this.ListSeparator = null;
					break;

				case EditorCheckedListSettingsPropIds.EditorValueSource:
					this.EditorValueSource = DefaultEditorValueSource;
					break;

				default:
					break;
			}
		}
		#endregion //ShouldSerialize / Reset methods

		#region ToString

		/// <summary>
		/// Converts this object to its string representation.
		/// </summary>
		/// <returns>An empty string. The string representation of this object is not necessarily indicative of its contents.</returns>
		public override string ToString()
		{
			// Since the string returned is not indicative of the object's contents, it would be better to return 
            // string.Empty instead of the type name.
			return string.Empty;
		}
		#endregion //ToString
		#region GetValues
		internal IList GetValues(ICheckedItemList checkedItemList, object ownerValue)
		{
			if (ownerValue == null || ownerValue is IList || checkedItemList == null)
				return ownerValue as IList;

			string oaList = ownerValue as string;
			if (!string.IsNullOrEmpty(oaList))
			{
				string listSep = this.ListSeparatorResolved;
				listSep = listSep.Trim();

				string[] values = oaList.Split(listSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

				if (values != null && values.Length > 0)
				{
					List<object> retVal = new List<object>(values.Length);

					IValueList valueList = checkedItemList as IValueList;

					int listItemIndex = -1;

					string val;
					string strVal;

					// Convert the string entries to objects the list can understand.
					object valAsObject;

					foreach (string v in values)
					{
						val = v;

						strVal = val.Trim();

						valAsObject = valueList.GetValue(strVal, ref listItemIndex);

						if (valAsObject != null)
							retVal.Add(valAsObject);
					}

					return retVal;
				}
			}

			return null;
		}
		#endregion //GetValues
		#region ConvertValue

		internal object ConvertValue(ICheckedItemList checkedItemList, object sourceVal, Type destinationType, out bool isValidConversion)
		{
			isValidConversion = false;

			if (destinationType == null)
				destinationType = typeof(object);

			if (sourceVal == null || sourceVal == DBNull.Value)
			{
				isValidConversion = true;
				return sourceVal;
			}
			 
			if (destinationType.IsAssignableFrom(sourceVal.GetType()))
			{
				isValidConversion = true;
				return sourceVal;
			}

			if (destinationType == typeof(string))
			{
				if (sourceVal is IList)
				{
					isValidConversion = true;
					return checkedItemList.GetText(sourceVal as IList, this.ListSeparatorResolved);
				}
			}
			else 
			{
				if (destinationType.IsAssignableFrom(typeof(object[])) || destinationType.IsAssignableFrom(typeof(List<object>)))
				{
					if (sourceVal is object[] || sourceVal is List<object>)
					{
						isValidConversion = true;

						if (sourceVal is object[] && destinationType.IsAssignableFrom(typeof(List<object>)))
						{
							return new List<object>(sourceVal as object[]);
						}
						else if (sourceVal is List<object> && destinationType.IsAssignableFrom(typeof(object[])))
						{
							return (sourceVal as List<object>).ToArray();
						}
					}
				}
			}

			return null;
		}
		#endregion //ConvertValue
		#region CheckStateChangedEvent

		#region CheckStateChangedEventArgs
		/// <summary>
		/// Event arguments for <see cref="CheckStateChangedHandler"/>.
		/// </summary>
		public class CheckStateChangedEventArgs : EventArgs
		{
			private object item;

			/// <summary>
			/// Creates an instance of <see cref="CheckStateChangedEventArgs"/>.
			/// </summary>
			/// <param name="item">The item whose <see cref="ValueListItem.CheckState"/> has changed.</param>
			public CheckStateChangedEventArgs(object item)
			{
				this.item = item;
			}

			/// <summary>
			/// Returns the item whose <see cref="ValueListItem.CheckState"/> has changed.
			/// </summary>
			public object Item
			{
				get
				{
					return this.item;
				}
			}
		}
		#endregion //CheckStateChangedEventArgs

		#region CheckStateChangedHandler

		/// <summary>
		/// Method signature for a handler of a check state changed event.
		/// </summary>
		public delegate void CheckStateChangedHandler(object sender, EditorCheckedListSettings.CheckStateChangedEventArgs e);

		#endregion // CheckStateChangedHandler
		#endregion //CheckStateChangedEvent		

		#region ISerializable Members

		/// <summary>
		/// Called during serialization to persist this item.
		/// </summary>
		protected EditorCheckedListSettings( SerializationInfo info, StreamingContext context ) : base()
		{
			// Loop through all the items in the SerializationInfo object and
			// initialize the data members appropriately
			//
			SerializationInfoEnumerator e = info.GetEnumerator();
			
			while ( e.MoveNext( ) ) 
			{
				SerializationEntry entry = e.Current;
				
				switch ( entry.Name )
				{	
					case "ItemCheckArea":
						this.itemCheckArea = (ItemCheckArea)Utils.DeserializeProperty( entry, typeof( ItemCheckArea ), this.itemCheckArea );
                        break;

					case "ListSeparator":
						this.listSeparator = (string)Utils.DeserializeProperty( entry, typeof( string ), this.listSeparator );
                        break;

					case "EditorValueSource":
						this.editorValueSource = (EditorWithComboValueSource)Utils.DeserializeProperty(entry, typeof(EditorWithComboValueSource), this.editorValueSource);
						break;

					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}		
		}

		/// <summary>
		/// Called during serialization to persist this item.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter )]   
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called during serialization to persist this item.
		/// </summary>
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerialize( EditorCheckedListSettingsPropIds.ItemCheckArea ) )
				Utils.SerializeProperty( info, "ItemCheckArea", this.itemCheckArea );

			if ( this.ShouldSerialize( EditorCheckedListSettingsPropIds.ListSeparator ) )
				Utils.SerializeProperty( info, "ListSeparator", this.listSeparator );

			if (this.ShouldSerialize(EditorCheckedListSettingsPropIds.EditorValueSource))
				Utils.SerializeProperty(info, "EditorValueSource", this.editorValueSource);

			this.SerializeTag( info );
		}
		#endregion // ISerializable Members
	}
	#endregion // EditorCheckedListSettings class
}
