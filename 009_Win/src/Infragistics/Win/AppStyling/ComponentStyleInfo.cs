/*
 * Holds one component's style settings and its glyph settings, and inherits a table of custom
 * properties. Create fills an instance from the attributes of a "componentStyle" XML element, then
 * hands the child elements to the inherited LoadContents, which also sets the two glyph fields.
 * The Merge overloads fill only fields that are still Default or null, taking them from a style
 * set or from another instance. Save writes the non-default values back in the element shape that
 * Create reads, and ShouldSerialize reports whether there is anything to write. A shared Empty
 * instance stands for an element that has no name attribute.
 */
using Infragistics.Win.AppStyling.Runtime;
using System.Xml;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win.AppStyling
{
    internal class ComponentStyleInfo : CustomPropertyInfo
    {
        #region Private/Internal Members

        private ViewStyle viewStyle;
        private ResolutionOrder resolutionOrder;
        private DefaultableBoolean useOsThemes;
        private DefaultableBoolean useFlatMode;
        private HeaderStyle headerStyle;
        private UIElementButtonStyle buttonStyle;
        private GlyphInfoBase checkBoxGlyphInfo;
        private GlyphInfoBase radioButtonGlyphInfo;
        /// <summary>
        /// Shared instance that Create returns when the element has no name attribute. IsEmpty
        /// compares by reference, so a separately constructed instance whose fields are all Default
        /// is still not IsEmpty.
        /// </summary>
        internal static readonly ComponentStyleInfo Empty;

        #endregion Private/Internal Members

        #region Constructor

        /// <summary>
        /// Runs before any static or instance use of the type, so Empty is set up before Create can
        /// return it.
        /// </summary>
        static ComponentStyleInfo()
        {
            ComponentStyleInfo.Empty = new ComponentStyleInfo();
        }

        internal ComponentStyleInfo()
        {
        }

        #endregion Constructor

        #region Properties

        #region ButtonStyle

        public UIElementButtonStyle ButtonStyle
        {
            get { return this.buttonStyle; }
            set { this.buttonStyle = value; }
        }

        #endregion ButtonStyle

        #region HeaderStyle

        public HeaderStyle HeaderStyle
        {
            get { return this.headerStyle; }
            set { this.headerStyle = value; }
        }

        #endregion HeaderStyle

        #region UseFlatMode

        public DefaultableBoolean UseFlatMode
        {
            get { return this.useFlatMode; }
            set { this.useFlatMode = value; }
        }

        #endregion UseFlatMode

        #region UseOsThemes

        public DefaultableBoolean UseOsThemes
        {
            get { return this.useOsThemes; }
            set { this.useOsThemes = value; }
        }

        #endregion UseOsThemes

        #region ViewStyle

        public ViewStyle ViewStyle
        {
            get { return this.viewStyle; }
            set { this.viewStyle = value; }
        }

        #endregion ViewStyle

        #region ResolutionOrder

        public ResolutionOrder ResolutionOrder
        {
            get { return this.resolutionOrder; }
            set { this.resolutionOrder = value; }
        }

        #endregion ResolutionOrder


        /// <summary>
        /// Null means unset; Merge, Save and ShouldSerialize treat null here the way they treat
        /// Default for the enum-typed settings.
        /// </summary>
        public GlyphInfoBase CheckBoxGlyphInfo
        {
            get { return this.checkBoxGlyphInfo; }
            set { this.checkBoxGlyphInfo = value; }
        }


        public GlyphInfoBase RadioButtonGlyphInfo
        {
            get { return this.radioButtonGlyphInfo; }
            set { this.radioButtonGlyphInfo = value; }
        }

        #endregion // Properties

        #region Static Methods

        #region Create

        /// <summary>
        /// The name attribute decides between Empty and a new instance. Every attribute is then
        /// visited in turn, and unrecognised attribute names are skipped. Child elements are read
        /// afterwards by LoadContents.
        /// </summary>
        internal static ComponentStyleInfo Create(XmlReader reader, StyleParseInfo parseInfo)
        {
            // Cleared first so a name left over from an earlier element is not reported when this
            // element has none.
            parseInfo.ComponentName = null;

            // No name: the shared Empty is returned, and neither the remaining attributes nor the
            // child elements are read here.
            if (false == reader.MoveToAttribute("name"))
                return ComponentStyleInfo.Empty;

            parseInfo.ComponentName = reader.Value;

            ComponentStyleInfo info = new ComponentStyleInfo();

            // At least the name attribute exists, so the do/while body always runs on a real
            // attribute.
            reader.MoveToFirstAttribute();
            do
            {
                if ("viewStyle" == reader.LocalName)
                {
                    // When ParseEnum returns null, the field is not assigned and keeps the value
                    // it was constructed with.
                    object value = parseInfo.ParseEnum(typeof(ViewStyle), reader.Value);
                    if (null != value)
                        info.viewStyle = (ViewStyle)value;
                }
                else if ("resolutionOrder" == reader.LocalName)
                {
                    object value = parseInfo.ParseEnum(typeof(ResolutionOrder), reader.Value);
                    if (null != value)
                        info.resolutionOrder = (ResolutionOrder)value;
                }
                else if ("headerStyle" == reader.LocalName)
                {
                    object value = parseInfo.ParseEnum(typeof(HeaderStyle), reader.Value);
                    if (null != value)
                        info.headerStyle = (HeaderStyle)value;
                }
                else if ("buttonStyle" == reader.LocalName)
                {
                    object value = parseInfo.ParseEnum(typeof(UIElementButtonStyle), reader.Value);
                    if (null != value)
                        info.buttonStyle = (UIElementButtonStyle)value;
                }
                else if ("useOsThemes" == reader.LocalName)
                {
                    // Whatever ParseDefaultableBool returns is stored, with no null check, unlike
                    // the enum branches above.
                    info.useOsThemes = parseInfo.ParseDefaultableBool(reader.Value);
                }
                else if ("useFlatMode" == reader.LocalName)
                {
                    info.useFlatMode = parseInfo.ParseDefaultableBool(reader.Value);
                }
                else if (reader.LocalName == "name")
                {
                    parseInfo.ComponentName = reader.Value;
                }
            } while (reader.MoveToNextAttribute());

            // The reader is still on the last attribute. It must return to the element so
            // LoadContents sees IsEmptyElement correctly and reads the children up to the
            // "componentStyle" end tag.
            reader.MoveToElement();
            info.LoadContents(reader, parseInfo, "componentStyle");

            return info;
        }

        #endregion

        #endregion

        #region Methods

        #region Merge

        /// <summary>
        /// Fills only unset fields from the style set. For example, if viewStyle is Default and the
        /// set's ViewStyle is something else, that value is taken, while a viewStyle already set is
        /// kept. Custom properties are not merged by this overload.
        /// </summary>
        internal void Merge(StyleSetInfo styleSet)
        {
            if (null != styleSet)
            {
                if (this.viewStyle == ViewStyle.Default)
                    this.viewStyle = styleSet.ViewStyle;

                if (this.headerStyle == HeaderStyle.Default)
                    this.headerStyle = styleSet.HeaderStyle;

                if (this.buttonStyle == UIElementButtonStyle.Default)
                    this.buttonStyle = styleSet.ButtonStyle;

                if (this.resolutionOrder == ResolutionOrder.Default)
                    this.resolutionOrder = styleSet.ResolutionOrder;

                if (this.useFlatMode == DefaultableBoolean.Default)
                    this.useFlatMode = styleSet.UseFlatMode;

                if (this.useOsThemes == DefaultableBoolean.Default)
                    this.useOsThemes = styleSet.UseOsThemes;

                if (null == this.checkBoxGlyphInfo)
                    this.checkBoxGlyphInfo = styleSet.CheckBoxGlyphInfo;

                if (null == this.radioButtonGlyphInfo)
                    this.radioButtonGlyphInfo = styleSet.RadioButtonGlyphInfo;
            }
        }

        /// <summary>
        /// Same fill-only-unset rule, taken from another ComponentStyleInfo. A source of another
        /// type contributes nothing here and only reaches the base merge.
        /// </summary>
        internal override void Merge(CustomPropertyInfo source)
        {
            ComponentStyleInfo csi = source as ComponentStyleInfo;

            if (null != csi)
            {
                if (this.viewStyle == ViewStyle.Default)
                    this.viewStyle = csi.ViewStyle;

                if (this.buttonStyle == UIElementButtonStyle.Default)
                    this.buttonStyle = csi.ButtonStyle;

                if (this.headerStyle == HeaderStyle.Default)
                    this.headerStyle = csi.HeaderStyle;

                if (this.resolutionOrder == ResolutionOrder.Default)
                    this.resolutionOrder = csi.ResolutionOrder;

                if (this.useFlatMode == DefaultableBoolean.Default)
                    this.useFlatMode = csi.UseFlatMode;

                if (this.useOsThemes == DefaultableBoolean.Default)
                    this.useOsThemes = csi.UseOsThemes;

                if (null == this.checkBoxGlyphInfo)
                    this.checkBoxGlyphInfo = csi.CheckBoxGlyphInfo;

                if (null == this.radioButtonGlyphInfo)
                    this.radioButtonGlyphInfo = csi.RadioButtonGlyphInfo;
            }

            // Runs for every source type, so custom properties are merged even when the cast above
            // gave null.
            base.Merge(source);
        }

        #endregion Merge

        #region Save

        /// <summary>
        /// XmlWriter needs every attribute written before any child content. So all
        /// WriteAttributeString calls come first, then the glyph elements and the properties block.
        /// </summary>
        protected internal override void Save(StyleSaveInfo saveInfo, string name)
        {
            XmlWriter writer = saveInfo.Writer;
            writer.WriteStartElement("componentStyle");

            // With a null name the element is written without a name attribute, and Create would
            // read it back as Empty.
            if (null != name)
                writer.WriteAttributeString("name", name);

            if (this.buttonStyle != UIElementButtonStyle.Default)
                writer.WriteAttributeString("buttonStyle", this.buttonStyle.ToString());

            if (this.headerStyle != HeaderStyle.Default)
                writer.WriteAttributeString("headerStyle", this.headerStyle.ToString());

            if (this.resolutionOrder != ResolutionOrder.Default)
                writer.WriteAttributeString("resolutionOrder", this.resolutionOrder.ToString());

            if (this.viewStyle != ViewStyle.Default)
                writer.WriteAttributeString("viewStyle", this.viewStyle.ToString());

            if (this.useOsThemes != DefaultableBoolean.Default)
                writer.WriteAttributeString("useOsThemes", this.useOsThemes.ToString());

            if (this.useFlatMode != DefaultableBoolean.Default)
                writer.WriteAttributeString("useFlatMode", this.useFlatMode.ToString());

            // Written as child elements whose text LoadContents parses back through
            // StyleUtilities.ParseGlyphInfo.
            if (null != this.checkBoxGlyphInfo)
                writer.WriteElementString("checkBoxGlyphInfo", StyleUtilities.ConvertGlyphInfoToString(this.checkBoxGlyphInfo));
            if (null != this.radioButtonGlyphInfo)
                writer.WriteElementString("radioButtonGlyphInfo", StyleUtilities.ConvertGlyphInfoToString(this.radioButtonGlyphInfo));

            // The base writes a "properties" wrapper. LoadContents does not match the wrapper
            // itself but picks up each nested "property" element.
            base.SaveProperties(saveInfo);

            writer.WriteEndElement(); // </componentStyle>
        }

        #endregion Save

        #endregion // Methods

        #region Overrides

        #region ShouldSerialize

        /// <summary>
        /// True when the base has custom properties or any setting here differs from Default or
        /// null. It is false only when all eight settings are unset and there are no custom
        /// properties.
        /// </summary>
        protected internal override bool ShouldSerialize(StyleLibraryCategories categories)
        {
            if (base.ShouldSerialize(categories))
                return true;

            if (this.viewStyle == ViewStyle.Default &&
                this.buttonStyle == UIElementButtonStyle.Default &&
                this.useFlatMode == DefaultableBoolean.Default &&
                this.useOsThemes == DefaultableBoolean.Default &&
                this.checkBoxGlyphInfo == null &&
                this.radioButtonGlyphInfo == null &&
                this.headerStyle == HeaderStyle.Default &&
                this.resolutionOrder == ResolutionOrder.Default)
            {
                return false;
            }

            return true;
        }

        #endregion ShouldSerialize

        #region IsEmpty

        /// <summary>
        /// Reference check against the shared Empty instance, not a check of field values.
        /// </summary>
        public override bool IsEmpty
        {
            get { return ComponentStyleInfo.Empty == this; }
        }

        #endregion IsEmpty

        #endregion // Overrides
    }
}
