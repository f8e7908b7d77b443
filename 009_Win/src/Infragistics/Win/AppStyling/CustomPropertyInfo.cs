/*
 * Abstract base that keeps a table of named custom properties for a style object. Each value is
 * either a plain string or a CustomPropertyValue, which adds a color category and can mark its
 * value as unset. The table is created lazily on first write. LoadContents reads "property"
 * elements (and, for ComponentStyleInfo, glyph elements) until a given end tag, and SaveProperties
 * writes the entries sorted by name. Merge adds only the keys this object lacks, and the accessors
 * read, set and remove values and categories, with the unset marker separating "no value" from a
 * real one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;
using System.Xml;
using Infragistics.Win.Design;
using StyleUtilities = Infragistics.Win.AppStyling.StyleUtilities;

namespace Infragistics.Win.AppStyling
{
    internal abstract class CustomPropertyInfo : StyleInfoBase
    {
        #region Private/Internal Members

        /// <summary>
        /// Null until first written through CustomProperties. HasCustomProperties treats null and
        /// empty alike.
        /// </summary>
        private StyleUtilities.StyleHashtable<string, object> customProperties;

        #endregion Private/Internal Members

        #region Constructor

        internal CustomPropertyInfo()
        {
        }

        #endregion Constructor

        #region Methods
        #region Merge

        /// <summary>
        /// Existing keys win. For example, this {a:1} merged with source {a:2, b:3} gives {a:1,
        /// b:3}. When this table is null or empty, it is replaced by a clone of the source table.
        /// </summary>
        internal virtual void Merge(CustomPropertyInfo source)
        {
            if (source != null)
            {
                if (this.HasCustomProperties == false && source.HasCustomProperties)
                {
                    this.customProperties = (StyleUtilities.StyleHashtable<string, object>)source.customProperties.Clone();
                }
                else if (source.HasCustomProperties)
                {
                    // Values added here are the source's own objects, so a CustomPropertyValue
                    // added this way is shared, and SetProperty on either side changes it for
                    // both.
                    foreach (KeyValuePair<string, object> ent in source.CustomProperties)
                    {
                        if (this.customProperties.ContainsKey(ent.Key) == false)
                            this.customProperties[ent.Key] = ent.Value;
                    }
                }
            }
        }

        #endregion Merge

        #region Load

        #region LoadContents

        /// <summary>
        /// Reads forward from the current element and inspects every Element node at any depth. It
        /// stops at the first EndElement named endTag, or at the end of input. An empty element is
        /// skipped without reading.
        /// </summary>
        protected void LoadContents(XmlReader reader, StyleParseInfo parseInfo, string endTag)
        {
            reader.MoveToElement();

            if (reader.IsEmptyElement == false)
            {
                while (reader.Read())
                {
                    XmlNodeType nt = reader.NodeType;
                    if (nt == XmlNodeType.Element )
                    {						
						if ("property" == reader.LocalName)
						{
							// MoveToAttribute leaves the reader on an attribute, which is why
							// MoveToElement follows before the content is read.
							string name = reader.MoveToAttribute("name") ? reader.Value : null;
				    		string colorCategory = reader.MoveToAttribute("colorCategory") ? reader.Value : null;
                            string value = null;
                    
                            // Move the contents, read it and then move past it
                            reader.MoveToElement();

                            // For an empty element, value stays null.
                            if (reader.IsEmptyElement == false)
                                value = reader.ReadString();

                            // Add the property to the custom properties table
                            if (null != name && false == this.CustomProperties.ContainsKey(name))
							{	
								// A non-empty category is stored as a CustomPropertyValue so it
								// survives a save. If Value is not assigned, it keeps the unset
								// marker, so ShouldSerializeValue is false.
								if (null != colorCategory && colorCategory.Length > 0)
								{
									CustomPropertyValue custom = new CustomPropertyValue();
                                    custom.ColorCategory = colorCategory;
                                    if ( reader.IsEmptyElement == false )
                                        custom.Value = value;
									this.CustomProperties.Add(name, custom);
								}
								else
                                    this.CustomProperties.Add(name, value);
							}
                            else if (parseInfo.CanThrowExceptions)
                            {
                                if (null == name)
                                    throw new InvalidOperationException(SR.GetString("EmptyCustomPropertyNameNotAllowed"));
                                else if (this.CustomProperties.ContainsKey(name))
                                    throw new InvalidOperationException(SR.GetString("DuplicateCustomPropertyName", name));
                            }

                            // Move back to the element since reader methods don't necessarily
                            // move the Element
                            reader.MoveToElement();
						}
                        else if ("checkBoxGlyphInfo" == reader.LocalName ||
                                 "radioButtonGlyphInfo" == reader.LocalName)
                        {
                            // Only cast if this is the right type
                            ComponentStyleInfo info = this as ComponentStyleInfo;
                            // Glyph elements are applied only to a ComponentStyleInfo; other
                            // subclasses pass over them.
                            if (null != info)
                            {
                                string glyphInfo = null;
                                if (reader.IsEmptyElement == false)
                                    glyphInfo = reader.ReadString();

                                // The text, which is null for an empty element, is parsed and
                                // replaces any glyph set earlier.
                                GlyphInfoBase glyphInfoBase = StyleUtilities.ParseGlyphInfo(glyphInfo);

                                if ("checkBoxGlyphInfo" == reader.LocalName)
                                    info.CheckBoxGlyphInfo = glyphInfoBase;
                                else
                                    info.RadioButtonGlyphInfo = glyphInfoBase;
                            }
                        }
                    }
                    else if (nt == XmlNodeType.EndElement)
                    {
                        // End tags with other names, such as those of property elements, are
                        // passed over.
                        if (reader.LocalName == endTag)
							return;
					}
				}
			}
        }

        #endregion // LoadContents

        #endregion // Load

        #region Save

        /// <summary>
        /// Writes nothing when the table is null or empty. Names are sorted so the output order
        /// does not depend on the table's order.
        /// </summary>
        internal virtual void SaveProperties(StyleSaveInfo saveInfo)
        {
            XmlWriter writer = saveInfo.Writer;
            if (this.customProperties != null && this.customProperties.Count > 0)
            {
                writer.WriteStartElement("properties");
                IEnumerable<string> keys = this.customProperties.Keys;
                List<string> names = new List<string>(keys);
                names.Sort();
                foreach (string key in names)
                {
                    object value = this.customProperties[key];
                    CustomPropertyValue cpi = value as CustomPropertyValue;
                    // Entries that are not CustomPropertyValue are cast to string; the setters
                    // shown here only ever store strings or CustomPropertyValue.
                    string val = null != cpi ? cpi.Value : (string)value;
                    writer.WriteStartElement("property");
                    writer.WriteAttributeString("name", key);
                    string colorCategory = value is CustomPropertyValue ? cpi.ColorCategory : null;
                    if (null != colorCategory && colorCategory.Length > 0)
                        writer.WriteAttributeString("colorCategory", colorCategory);
                    // An unset CustomPropertyValue gets no text, so the element closes with no
                    // content. On reload, LoadContents sees an empty element and leaves Value
                    // unset, which preserves the state.
                    if (false == (value is CustomPropertyValue) || cpi.ShouldSerializeValue())
                        writer.WriteString(val);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        #endregion Save

        #region IsEmpty

        public abstract bool IsEmpty { get; }

        #endregion IsEmpty

        #region ShouldSerialize

        /// <summary>
        /// Only custom properties count here; ComponentStyleInfo adds its own settings to the
        /// check.
        /// </summary>
        protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
        {
            if (this.HasCustomProperties)
                return true;

            return false;
        }

        #endregion ShouldSerialize

        #region OnDispose

        protected override void OnDispose()
        {
        }

        #endregion // OnDispose

        #region CustomProperty

        #region Get/Set Color Categories

        /// <summary>
        /// Returns null when there is no table, no entry for the name, or a plain-string entry.
        /// </summary>
        internal string GetColorCategory(string propertyName)
        {
            string color = null;

            if (this.HasCustomProperties)
            {
                object old;
                if (false == this.customProperties.TryGetValue(propertyName, out old))
                    return color;

                CustomPropertyValue cust = old as CustomPropertyValue;

                if (null != cust)
                    color = cust.ColorCategory;
            }

            return color;
        }

        #endregion Get/Set Color Categories

        #region Get/Set CustomProperty

        /// <summary>
        /// For a CustomPropertyValue, it returns the stored text and whether it is set, so an unset
        /// entry yields the marker text with false. For a string entry it returns true. A null
        /// value is true only when the key exists; for example, {a: null} gives null and true for
        /// "a", and false for a missing name.
        /// </summary>
        internal bool TryGetProperty(string propertyName, out string propertyValue)
        {
            if (this.HasCustomProperties)
            {
                object value;
                this.customProperties.TryGetValue(propertyName, out value);
                CustomPropertyValue cpv = value as CustomPropertyValue;

                if (null != cpv)
                {
                    propertyValue = cpv.Value;
                    return cpv.ShouldSerializeValue();
                }

                propertyValue = (string)value;

                if (null == propertyValue)
                    return this.customProperties.ContainsKey(propertyName);

                return true;
            }

            propertyValue = null;
            return false;
        }
        #endregion Get/Set CustomProperty

        #region HasPropertyValue

        /// <summary>
        /// Unlike TryGetProperty, an entry stored as a null string gives false here, because null
        /// fails the string type test.
        /// </summary>
        internal bool HasPropertyValue(string propertyName)
        {
            object old;
            if ( null != this.customProperties && this.customProperties.TryGetValue(propertyName, out old) )
            {
                if (old is string)
                    return true;

                CustomPropertyValue cust = old as CustomPropertyValue;

                if ( null != cust && cust.ShouldSerializeValue() )
                    return true;
            }

            return false;
        }

        #endregion HasPropertyValue

        #region HasCustomProperties

        internal bool HasCustomProperties
        {
            get { return this.customProperties != null && this.customProperties.Count > 0; }
        }

        /// <summary>
        /// Creates the table on first access, so even a lookup through this property allocates an
        /// empty table.
        /// </summary>
        private StyleUtilities.StyleHashtable<string, object> CustomProperties
        {
            get
            {
                if (null == this.customProperties)
                    this.customProperties = StyleUtilities.CreateHashtable<string, object>();

                return this.customProperties;
            }
        }

        #endregion HasCustomProperties

        #region RemoveProperty

        internal void RemoveProperty(string propertyName)
        {
            if (this.HasCustomProperties)
            {
                this.customProperties.Remove(propertyName);
            }
        }

        #endregion RemoveProperty

        #region SetColorCategory

        /// <summary>
        /// For an existing CustomPropertyValue, an empty category with an unset value removes the
        /// entry; otherwise the category is replaced, even with an empty one. For a string or
        /// missing entry, a non-empty category wraps the current value, which is null for a missing
        /// name. Because null is not the marker reference, that new value counts as set.
        /// </summary>
        internal void SetColorCategory(string propertyName, string colorCategory)
        {
            bool empty = colorCategory == null || colorCategory.Length == 0;

            object value;
            this.CustomProperties.TryGetValue(propertyName, out value);
            CustomPropertyValue old = value as CustomPropertyValue;

            if (null != old)
            {
                if (empty && false == old.ShouldSerializeValue())
                {
                    this.RemoveProperty(propertyName);
                    return;
                }

                old.ColorCategory = colorCategory;
                return;
            }

            if (false == empty)
                   this.CustomProperties[propertyName] = new CustomPropertyValue((string)value, colorCategory);
        }

        #endregion SetColorCategory

        #region SetProperty

        /// <summary>
        /// A wrapped entry keeps its category and only its Value changes; otherwise the plain
        /// string is stored or replaced.
        /// </summary>
        internal void SetProperty(string propertyName, string propertyValue)
        {
            object value;
            this.CustomProperties.TryGetValue(propertyName, out value);
            CustomPropertyValue old = value as CustomPropertyValue;

            if (null != old)
                old.Value = propertyValue;
            else
                this.CustomProperties[propertyName] = propertyValue;
        }

        #endregion SetProperty

        #endregion // CustomProperty
        #endregion // Methods
    }

    #region CustomPropertyValue

    internal class CustomPropertyValue
    {
        /// <summary>
        /// Compared by reference in ShouldSerializeValue. A different string instance with the same
        /// characters, such as text read from XML, counts as a set value.
        /// </summary>
        private const string UnsetValue = "{Unset}";

        private string colorCategory;
        private string value = UnsetValue;

        public CustomPropertyValue()
        {
        }

        /// <summary>
        /// Stores the value as given, so a null value is treated as set, not unset.
        /// </summary>
        public CustomPropertyValue(string value, string colorCategory)
        {
            this.value = value;
            this.colorCategory = colorCategory;
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public bool ShouldSerializeValue()
        {
            return false == object.ReferenceEquals(this.value, UnsetValue);
        }

        public void ResetValue()
        {
            this.Value = UnsetValue;
        }

        public string ColorCategory
        {
            get
            {
                return this.colorCategory;
            }
            set
            {
                this.colorCategory = value;
            }
        }

        public bool ShouldSerializeCategory()
        {
            string category = this.colorCategory;
            return category != null && category.Length > 0;
        }

        /// <summary>
        /// True when the value is set or the category is non-empty.
        /// </summary>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeValue() || this.ShouldSerializeCategory();
        }
    }
    #endregion //CustomPropertyValue
}
