/*
 * Holds one role's style as two compact tables. A mask of StyleProperty bits has one value per set
 * bit in propertyValues, and a mask of RoleState bits has one StateInfo per set bit in states,
 * each kept in the slot order IndexOf reports. Create reads the style element's property
 * attributes at once. Its child state elements are parsed right away, kept as raw inner XML for
 * later, or validated and dropped, depending on the load option. Verifying accessors and most
 * methods call EnsureParsed first, so raw XML is parsed on first need, and Save writes the element
 * back out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
    internal class StyleInfo : StyleInfoBase
    {
        #region Member Variables

        /// <summary>
        /// One StateInfo per bit set in stateFlags, in IndexOf order; null until the first state is
        /// added.
        /// </summary>
        private StateInfo[] states;
        private RoleState stateFlags;
        /// <summary>
        /// Parallel to propertyFlags in the same way that states is parallel to stateFlags; Add
        /// grows it by one slot for each new property.
        /// </summary>
        private object[] propertyValues;
        private StyleProperty propertyFlags;
        /// <summary>
        /// Shared sentinel with no owner. IsEmpty compares by reference, so another StyleInfo with
        /// nothing set is still not empty.
        /// </summary>
        internal static readonly StyleInfo Empty;
        /// <summary>
        /// Raw inner XML of the style element, kept for deferred parsing. While it is non-null, the
        /// states have not been loaded and EnsureParsed runs Parse.
        /// </summary>
        private string unparsedValue;
        private StyleSetInfo owner;

        #endregion // Member Variables

        #region Constructor

        static StyleInfo()
        {
            StyleInfo.Empty = new StyleInfo(null);
        }

        internal StyleInfo(StyleSetInfo owningStyleSet)
        {
            this.owner = owningStyleSet;
        }

        /// <summary>
        /// Stores the caller's arrays as given. Each must already hold one entry per set bit of its
        /// mask, in IndexOf order; nothing here checks them.
        /// </summary>
        internal StyleInfo(RoleState stateFlags, StateInfo[] stateInfos, StyleProperty properties, object[] propertyValues)
            : this(null)
        {
            this.stateFlags = stateFlags;
            this.propertyFlags = properties;
            this.states = stateInfos;

            this.propertyValues = propertyValues;
        }

        #endregion // Constructor

        #region Properties

        #region IsEmpty

        public bool IsEmpty { get { return StyleInfo.Empty == this; } }

        #endregion // IsEmpty

        #region StateFlags

        internal RoleState StateFlags
        {
            get
            {
                this.EnsureParsed();
                return this.stateFlags;
            }
        }

        #endregion // StateFlags

        #region StateFlagsNoVerify

        /// <summary>
        /// Skips the parse, so it reads zero while the state XML is still raw or after a
        /// validate-and-discard load.
        /// </summary>
        internal RoleState StateFlagsNoVerify
        {
            get { return this.stateFlags; }
        }

        #endregion // StateFlagsNoVerify

        #region States

        internal StateInfo[] States
        {
            get
            {
                this.EnsureParsed();
                return this.states;
            }
        }

        #endregion // States

        #region PropertyFlags

        internal StyleProperty PropertyFlags
        {
            get
            {
                this.EnsureParsed();
                return this.propertyFlags;
            }
        }

        #endregion // PropertyFlags

        #region PropertyFlagsNoVerify

        /// <summary>
        /// Skips EnsureParsed. Properties come only from Create's attribute pass and Add, never
        /// from the deferred XML, so this differs from PropertyFlags only in not forcing the state
        /// XML to parse.
        /// </summary>
        internal StyleProperty PropertyFlagsNoVerify
        {
            get { return this.propertyFlags; }
        }

        #endregion // PropertyFlagsNoVerify

        #region PropertyValues

        internal object[] PropertyValues
        {
            get
            {
                this.EnsureParsed();
                return this.propertyValues;
            }
        }

        #endregion // PropertyValues

        #region PropertyValuesNoVerify

        internal object[] PropertyValuesNoVerify
        {
            get { return this.propertyValues; }
        }

        #endregion // PropertyValuesNoVerify

        #region Owner

        internal StyleSetInfo Owner
        {
            get { return this.owner; }
        }

        #endregion // Owner

        #endregion // Properties

        #region Methods

        #region Add

        /// <summary>
        /// Inserts or overwrites the value for one property bit; expects a single bit, since the
        /// mask test and IndexOf treat it as one slot.
        /// </summary>
        internal void Add(StyleProperty property, object propertyValue)
        {
            if ((this.propertyFlags & property) == 0)
            {
                if (null == this.propertyValues)
                {
                    this.propertyValues = new object[] { propertyValue };
                    this.propertyFlags = property;
                }
                else
                {
                    // Grows the array by one and splices: slots before index are copied, the new
                    // value goes at index, and the rest shift up one. For example, with two stored
                    // values and index 1, old slot 0 stays, the new value lands in slot 1 and old
                    // slot 1 moves to slot 2.
                    object[] info = new object[this.propertyValues.Length + 1];
                    int index = this.IndexOf(property);
                    // These guards only skip zero-length copies at either end.
                    if (index > 0)
                        Array.Copy(this.propertyValues, 0, info, 0, index);

                    info[index] = propertyValue;

                    if (index < this.propertyValues.Length)
                        Array.Copy(this.propertyValues, index, info, index + 1, this.propertyValues.Length - index);

                    // The bit is set after the splice, so IndexOf above picked the slot using the
                    // old mask.
                    this.propertyFlags |= property;

                    this.propertyValues = info;
                }
            }
            else
            {
                // Already present: the value is replaced in place and the array size is unchanged.
                int index = this.IndexOf(property);
                this.propertyValues[index] = propertyValue;
            }
        }

        /// <summary>
        /// Puts a fresh StateInfo under the state, replacing any existing one, and returns the slot
        /// it occupies.
        /// </summary>
        internal int Add(RoleState state)
        {
            this.Add(state, new StateInfo());
            return this.IndexOf(state);
        }

        /// <summary>
        /// Same splice logic as the property overload, applied to states and stateFlags.
        /// </summary>
        private void Add(RoleState state, StateInfo stateInfo)
        {
            if ((this.stateFlags & state) == 0)
            {
                if (null == this.states)
                {
                    this.states = new StateInfo[] { stateInfo };
                    this.stateFlags = state;
                }
                else
                {
                    StateInfo[] info = new StateInfo[this.states.Length + 1];
                    int index = this.IndexOf(state);
                    if (index > 0)
                        Array.Copy(this.states, 0, info, 0, index);

                    info[index] = stateInfo;

                    if (index < this.states.Length)
                        Array.Copy(this.states, index, info, index + 1, this.states.Length - index);

                    this.stateFlags |= state;

                    this.states = info;
                }
            }
            else
            {
                int index = this.IndexOf(state);
                this.states[index] = stateInfo;
            }
        }

        #endregion // Add

        #region Create

        /// <summary>
        /// Expects the reader on a style element. Property attributes are parsed immediately,
        /// unrecognised attributes are ignored, and values that parse to null are not stored. The
        /// role name goes into parseInfo, where the duplicate-state error message reads it.
        /// </summary>
        internal static StyleInfo Create(XmlReader reader, StyleParseInfo parseInfo)
        {
            // Cleared first so a style without a role attribute does not carry over the previous
            // style's role name.
            parseInfo.StyleRoleName = null;

            StyleInfo info = new StyleInfo(parseInfo.StyleSet);

            // From the element node, MoveToNextAttribute moves to the first attribute, then to
            // each following one.
            while (reader.MoveToNextAttribute())
            {
                if ("role" == reader.LocalName)
                {
                    parseInfo.StyleRoleName = reader.Value;
                }
                else if ("borderStyle" == reader.LocalName)
                {
                    object value = parseInfo.ParseStyleProperty(StyleProperty.BorderStyle, reader.Value);
                    if (null != value)
                        info.Add(StyleProperty.BorderStyle, value);
                }
                else if ("buttonStyle" == reader.LocalName)
                {
                    object value = parseInfo.ParseStyleProperty(StyleProperty.ButtonStyle, reader.Value);
                    if (null != value)
                        info.Add(StyleProperty.ButtonStyle, value);
                }
            }

            // Returns from the last attribute to the element so that IsEmptyElement describes the
            // element itself.
            reader.MoveToElement();

            if (false == reader.IsEmptyElement)
            {
                switch (parseInfo.LoadOption)
                {
                    case StyleLoadOption.ValidateAndStore:
                        // States are parsed now. LoadContents stops on the closing style tag,
                        // which is then read past so the caller continues after this element.
                        LoadContents(info, reader, parseInfo);

                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            if (reader.LocalName == "style")
                                reader.Read();
                        }
                        break;
                    default:
                        // Keeps the children as raw XML; ReadInnerXml also moves the reader past
                        // the end tag. An empty body becomes null so EnsureParsed has nothing to
                        // parse.
                        if ((info.unparsedValue = reader.ReadInnerXml()) == null || info.unparsedValue.Length == 0)
                        {
                            info.unparsedValue = null;
                        }
                        else
                        {
                            // ValidateAndDiscard parses the raw XML once to surface errors.
                            // LoadContents then disposes the parsed states but keeps
                            // unparsedValue, so a later access parses it again. Any other option
                            // defers parsing until first access.
                            if (parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard)
                                LoadContents(info, parseInfo);
                        }
                        break;
                }
            }
            else
                reader.Read();

            return info;
        }

        #endregion // Create

        #region DisposeContents

        /// <summary>
        /// Detaches the array and zeroes the mask before disposing each StateInfo, so the style no
        /// longer refers to disposed states. Properties are untouched, and nothing happens when no
        /// states exist.
        /// </summary>
        private void DisposeContents()
        {
            StateInfo[] stateInfos = this.states;

            if (stateInfos != null)
            {
                this.states = null;
                this.stateFlags = (RoleState)0;
                foreach (StateInfo si in stateInfos)
                {
                    si.Dispose();
                }
            }
        }

        #endregion // DisposeContents

        #region EnsureParsed

        // Allow the parsing of a StyleInfo's contents to be deferred until it is requested.
        //
        private void EnsureParsed()
        {
            if (null != this.unparsedValue)
            {
                this.Parse();
            }
        }

        #endregion // EnsureParsed

        #region GetPropertyValue

        /// <summary>
        /// Without returnDefaultIfNull, null means the property is not set. With it, an unset
        /// property yields StyleUtilities' default for that property instead.
        /// </summary>
        internal object GetPropertyValue(StyleProperty property, bool returnDefaultIfNull)
        {
            this.EnsureParsed();

            if ((this.propertyFlags & property) != 0)
            {
                return this.propertyValues[this.IndexOf(property)];
            }
            else
            {
                if (returnDefaultIfNull)
                    return StyleUtilities.GetDefaultValue(property);
            }

            return null;
        }

        #endregion // GetPropertyValue

        #region GetState

        internal StateInfo GetState(RoleState state)
        {
            this.EnsureParsed();

            return this.GetStateNoVerify(state);
        }

        #endregion // GetState

        #region GetStateNoVerify

        internal StateInfo GetStateNoVerify(RoleState state)
        {
            // Null when the state's bit is not set. No parse happens here, so a style still
            // holding raw XML reports no states.
            if ((state & this.stateFlags) != 0)
                return this.states[this.IndexOf(state)];

            return null;
        }

        #endregion // GetStateNoVerify

        #region IndexOf

        /// <summary>
        /// Both overloads look up the slot with StyleUtilities.IndexOfBit against the current mask,
        /// so the result depends on which bits are set at the moment of the call.
        /// </summary>
        private int IndexOf(StyleProperty property)
        {
            return StyleUtilities.IndexOfBit((int)property, (int)this.propertyFlags);
        }

        private int IndexOf(RoleState state)
        {
            return StyleUtilities.IndexOfBit((long)state, (long)this.stateFlags);
        }

        #endregion // IndexOf

        #region LoadContents

        /// <summary>
        /// Parses unparsedValue as an element-content fragment, with DTDs prohibited and no
        /// resolver for external resources.
        /// </summary>
        private static void LoadContents(StyleInfo style, StyleParseInfo parseInfo)
        {
            XmlParserContext context = new XmlParserContext(null, null, "style", null, null, null, null, null, System.Xml.XmlSpace.None);
            XmlTextReader reader = new XmlTextReader(style.unparsedValue, XmlNodeType.Element, context);
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            LoadContents(style, reader, parseInfo);

            // Under ValidateAndStore the raw text is cleared afterwards, which is what stops
            // EnsureParsed from parsing it again.
            if (parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard)
            {
                // If validating and discarding, get rid of the states, etc...
                style.DisposeContents();
            }
            else
                style.unparsedValue = null;
        }

        /// <summary>
        /// Reads state elements until the closing style tag or the end of input. Other elements,
        /// such as the states wrapper that Save writes, are not acted on, but reading continues
        /// through their contents, so nested state elements are still found.
        /// </summary>
        private static void LoadContents(StyleInfo style, XmlReader reader, StyleParseInfo parseInfo)
        {
            if (reader.IsEmptyElement == false)
            {
                while (reader.Read())
                {
                    XmlNodeType nt = reader.NodeType;
                    if (nt == XmlNodeType.Element )
                    {
                        if ("state" == reader.LocalName)
                        {
                            // Reset before each state, so one for which no RoleState is set leaves
                            // zero and is skipped below.
                            parseInfo.RoleState = (RoleState)0;
                            StateInfo state = StateInfo.Create(reader, parseInfo);

                            if (null != state && parseInfo.RoleState != (RoleState)0)
                            {
                                // A repeated state either throws, when parseInfo allows
                                // exceptions, or is dropped so the first occurrence wins.
                                if (((long)style.stateFlags & (long)parseInfo.RoleState) != 0)
                                {
                                    if (parseInfo.CanThrowExceptions)
                                        throw new InvalidOperationException(SR.GetString("DuplicateRoleState", parseInfo.StyleRoleName, parseInfo.RoleState));
                                }
                                else
                                {
                                    style.Add(parseInfo.RoleState, state);
                                }
                            }
                        }
                    }
                    else if (nt == XmlNodeType.EndElement)
                    {
                        // Stops with the reader on the style end tag; Create relies on that
                        // position to read past it.
                        if (reader.LocalName == "style")
                            return;
                    }
                }
            }
        }

        #endregion // LoadContents

        #region OnColorCategoryRenamed

        /// <summary>
        /// Parses first so renames also reach states held as raw XML; null entries are skipped.
        /// </summary>
        internal void OnColorCategoryRenamed(string oldName, string newName)
        {
            this.EnsureParsed();
            if (null != this.states)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo state = this.states[i];

                    if (null != state && state.ColorCategory == oldName)
                        state.ColorCategory = newName;
                }
            }
        }

        #endregion // OnColorCategoryRenamed

        #region OnColorCategoryRemoved

        /// <summary>
        /// After forcing a parse, each state whose color category matches has that category cleared
        /// to null rather than removed.
        /// </summary>
        internal void OnColorCategoryRemoved(string name)
        {
            this.EnsureParsed();
            if (null != this.states)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo state = this.states[i];

                    if (null != state && state.ColorCategory == name)
                        state.ColorCategory = null;
                }
            }
        }

        #endregion // OnColorCategoryRemoved
        
        #region OnResourceRemoved

        /// <summary>
        /// A null resourceName clears every resource of each state; otherwise only the named
        /// resource is removed. States without resources are skipped.
        /// </summary>
        internal void OnResourceRemoved(string resourceName)
        {
            this.EnsureParsed();
            if (null != this.states)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo state = this.states[i];

                    if (null != state && state.HasResources)
                    {
                        if (null == resourceName)
                            state.Resources.Clear();
                        else
                            state.Resources.Remove(resourceName);
                    }
                }
            }
        }

        #endregion // OnResourceRemoved

        #region OnResourceRenamed

        /// <summary>
        /// After forcing a parse, renames the resource in every state that has resources.
        /// </summary>
        internal void OnResourceRenamed(string oldName, string newName)
        {
            this.EnsureParsed();
            if (null != this.states)
            {
                for (int i = 0; i < this.states.Length; i++)
                {
                    StateInfo state = this.states[i];

                    if (null != state && state.HasResources)
                        state.Resources.Replace(oldName, newName);
                }
            }
        }

        #endregion // OnResourceRenamed

        #region Remove

        /// <summary>
        /// PropertyFlags forces a parse first. XOR clears the bit, which the test has just shown to
        /// be set.
        /// </summary>
        internal void Remove(StyleProperty property)
        {
            if ((this.PropertyFlags & property) != 0)
            {
                StyleUtilities.RemoveItemHelper(this.propertyValues, (int)property, (int)this.propertyFlags);
                this.propertyFlags ^= property;
            }
        }

        /// <summary>
        /// StateFlags forces a parse so states from raw XML can be removed. RemoveItemHelper is
        /// given the mask before the bit is cleared.
        /// </summary>
        internal void Remove(RoleState state)
        {
            if ((this.StateFlags & state) != 0)
            {
                StyleUtilities.RemoveItemHelper(this.states, (long)state, (long)this.stateFlags);
                this.stateFlags ^= state;
            }
        }

        #endregion // Remove

        #region Save

        /// <summary>
        /// Callback for each set property bit. Only BorderStyle and ButtonStyle map to attribute
        /// names, matching what Create reads, and any other bit writes nothing.
        /// </summary>
        private void SaveProperty(long propertyBit, object context)
        {
            StyleSaveInfo saveInfo = context as StyleSaveInfo;
            XmlWriter writer = saveInfo.Writer;

            StyleProperty p = (StyleProperty)(int)propertyBit;

            // This could have fetched the default but the default might have been based off the 
            // setting of another property (for example, the default button border style depends 
            // on the header style.
            object value = this.GetPropertyValue(p, false);

            if (null != value)
            {
                string attributeName;
                switch (p)
                {
                    case StyleProperty.BorderStyle:
                        attributeName = "borderStyle";
                        break;
                    case StyleProperty.ButtonStyle:
                        attributeName = "buttonStyle";
                        break;
                    default:
                        return;
                }

                writer.WriteAttributeString(attributeName, value.ToString());
            }
        }

        /// <summary>
        /// Callback for each set state bit. The name written is the RoleState value's ToString, and
        /// states that report they should not serialize under the save options are left out.
        /// </summary>
        private void SaveState(long propertyBit, object context)
        {
            StyleSaveInfo saveInfo = context as StyleSaveInfo;
            RoleState s = (RoleState)propertyBit;

            StateInfo state = this.GetState(s);

            if (state.ShouldSerialize(saveInfo.Options))
                state.Save(saveInfo, s.ToString());
        }

        /// <summary>
        /// Parses first so deferred states are written. Property attributes go out before the
        /// states child, because XmlWriter accepts attributes only before an element's content.
        /// </summary>
        protected internal override void Save(StyleSaveInfo saveInfo, string name)
        {
            this.EnsureParsed();
            XmlWriter writer = saveInfo.Writer;

            writer.WriteStartElement("style");
            // A null or empty name omits the role attribute.
            if (name != null && name.Length > 0)
                writer.WriteAttributeString("role", name);

            if (this.propertyFlags != 0)
                StyleUtilities.IterateBitArrayHelper((int)this.propertyFlags, saveInfo, new BitArrayIteratorCallback(this.SaveProperty));

            // The states wrapper is written only when at least one state will be saved, so no
            // empty wrapper appears.
            if (this.ShouldSerializeStates(saveInfo.Options ))
            {
                writer.WriteStartElement("states");
                StyleUtilities.IterateBitArrayHelper((long)this.stateFlags, saveInfo, new BitArrayIteratorCallback(this.SaveState));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion // Save

        #region ShouldSerialize

        /// <summary>
        /// Any stored property is enough. Otherwise the states decide, and they count only when the
        /// StyleSets category is requested.
        /// </summary>
        protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
        {
            if (this.propertyFlags != 0)
                return true;

            return this.ShouldSerializeStates(categories);
        }

        private bool ShouldSerializeStates(Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories options)
        {
            if ((options & Infragistics.Win.AppStyling.Runtime.StyleLibraryCategories.StyleSets) != 0)
            {
                // StateFlags forces a parse, and the loop relies on states holding one entry per
                // set bit.
                int stateCount = StyleUtilities.GetBitCount(this.StateFlags);

                for (int i = 0; i < stateCount; i++)
                {
                    StateInfo state = this.states[i];

                    if (state.ShouldSerialize(options))
                        return true;
                }
            }

            return false;
        }

        #endregion // ShouldSerialize

        #region Parse
        /// <summary>
        /// Deferred parse. It always uses ValidateAndStore, so LoadContents clears unparsedValue
        /// and this runs once per raw text. The parse info gets the owning style set and that set's
        /// owner, or null for an unowned style.
        /// </summary>
        private void Parse()
        {
            StyleParseInfo info = new StyleParseInfo(StyleLoadOption.ValidateAndStore, this.owner==null ? null : this.owner.Owner);
            info.StyleSet = this.owner;
            StyleInfo.LoadContents(this, info);
        }
        #endregion //Parse

        #region OnDispose

        /// <summary>
        /// Drops the property values and mask, then disposes every state through DisposeContents.
        /// </summary>
        protected override void OnDispose()
        {
            this.propertyValues = null;
            this.propertyFlags = 0;

            this.DisposeContents();
        }

        #endregion // OnDispose

        #endregion // Methods
    }
}
