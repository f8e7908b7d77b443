/*
 * Collects the constraints that an XML schema declares for one named element or attribute,
 * starting from the navigator held in XPathNavigatorToValueSetDefinition. ExtractConstraints first
 * checks that some element or attribute carries the target name, then DoExtraction runs an ordered
 * chain of filter methods over the current node. A filter may move the navigator by reference to a
 * referenced declaration, a global or inline type, a restriction or an extension, and a true
 * result restarts the chain on the new node. Along the way default, fixed, nullability and facet
 * values are copied into the ValueConstraint, and the search stops once foundValue is set.
 * ApplyTypeMappings then maps the XSD type name through the static typeMap to a managed type and
 * converts the collected string values to it.
 */
namespace Infragistics.Win.Xml.Schema
{
    using System;
    using System.Collections;
	using Infragistics.Shared;

    public class XsdValueConstraint : XsdConstraintBase
    {
        #region Private Variables
        /// <summary>
        /// Holds the default attribute text until ApplyTypeMappings converts it; null means no
        /// default, which is what HasDefaultValue tests.
        /// </summary>
        private object defaultValue;
        /// <summary>
        /// Built on the first DoExtraction call and reused; the array order is the order in which
        /// each node is tested.
        /// </summary>
        private ExtractionFilter[] extractionFilters;
        /// <summary>
        /// Set by a filter when the search reaches a primitive type or a matching declaration with
        /// no nested type; it ends DoExtraction and gates ApplyTypeMappings.
        /// </summary>
        private bool foundValue;
        /// <summary>
        /// Maps XSD built-in type names to managed types; filled once by the static constructor and
        /// looked up with the name returned by XsdTypeName.
        /// </summary>
        private static readonly Hashtable typeMap;
        /// <summary>
        /// Raw text of a type or base attribute; read only through XsdTypeName, which substitutes
        /// string when it is empty.
        /// </summary>
        private string xsdTypeName;
        #endregion

        /// <summary>
        /// Created through XsdValueSetConstraint.GetConstraintsOnXsdValue, which passes itself as
        /// the owning value set.
        /// </summary>
        internal XsdValueConstraint(string valueName, XsdValueSetConstraint valueSetConstraint) : base(valueName, valueSetConstraint)
        {
        }

        #region Public Properties

        public ValueConstraint Constraint
        {
            get { return this.valueConstraint; }
        }

        public object DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        /// <summary>
        /// Empty default attributes are never stored, so this is true only for a non-empty default
        /// text or its converted value.
        /// </summary>
        public bool HasDefaultValue
        {
            get { return this.defaultValue != null; }
        }       

        public bool FoundValue
        {
            get { return this.foundValue; }
        }

        public string ValueName
        {
            get { return this.targetValueName; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Does nothing when no value-set navigator was stored or no element or attribute has the
        /// target name; conversion runs only when the search ended on a type, so otherwise values
        /// stay strings.
        /// </summary>
        protected override void ExtractConstraints()
        {
            System.Xml.XPath.XPathNavigator nav = this.XPathNavigatorToValueSetDefinition;
            if (nav == null)
                return;

            if (this.TargetValueMightExist)
            {
                DoExtraction(nav);

                if (this.FoundValue)
                    this.ApplyTypeMappings();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Tries the filters in order on the current node. A filter returning true has moved nav to
        /// a new node, so the chain restarts there by recursion and this loop ends; a filter
        /// returning false may still have moved nav, and the next filter then works on the moved
        /// node. The loop also ends once foundValue is set.
        /// </summary>
        private void DoExtraction(System.Xml.XPath.XPathNavigator nav)
        {
            if (this.extractionFilters == null)
                this.extractionFilters = new ExtractionFilter[]
                                                 {
                                                     new ExtractionFilter(this.FilterNodeWithRefAttribute),
                                                     new ExtractionFilter(this.FilterNodeWithTypeAttribute),
                                                     new ExtractionFilter(this.FilterNodeWithoutTypeAttribute),
                                                     new ExtractionFilter(this.FilterRestrictionOrExtensionNode)
                                                 };
            
            foreach (ExtractionFilter filter in extractionFilters)
            {
                // Re-read on each pass because the previous filter may have moved nav.
                XsdNodeType nodeType = XsdValueConstraint.GetNodeType(nav);
                if (filter(ref nav, nodeType) == true)
                {
                    DoExtraction(nav);
                    break;
                }

                if (this.FoundValue)
                    break;
            }            
        }

        private string CreateXPathToGloballyDefinedType(string typeName, bool isSimpleType)
        {
            // Placeholder 0 is the schema namespace prefix, 1 the type kind, 2 the type name; for
            // prefix xs, a simple type and the name Price this gives
            // //xs:schema/xs:simpleType[@name="Price"].
            string xpath = "//{0}:schema/{0}:{1}[@name=\"{2}\"]";
            string prefix = this.XPathNamespacePrefix;
            string resolvedTypeName;
            if (!isSimpleType)
                resolvedTypeName = "complexType";
            else
                resolvedTypeName = "simpleType";
            
            xpath = string.Format(xpath, prefix, resolvedTypeName, XsdValueConstraint.RemoveNamespacePrefix(typeName));
            return xpath;
        }

        /// <summary>
        /// Default and fixed texts are copied only when non-empty. A use of optional or default
        /// makes the value nullable and required makes it non-nullable; any other use text leaves
        /// Nullable unchanged.
        /// </summary>
        private void ExtractAttributeConstraintAttributes(System.Xml.XPath.XPathNavigator nav)
        {
            string defaultText = nav.GetAttribute("default", string.Empty);
            string fixedText = nav.GetAttribute("fixed", string.Empty);
            string use = nav.GetAttribute("use", string.Empty);

            if (XsdValueConstraint.HasText(defaultText))
                this.DefaultValue = defaultText;

            if (XsdValueConstraint.HasText(fixedText))
                this.Constraint.FixedValue = fixedText;

            if (XsdValueConstraint.HasText(use))
            {
                if (use == "optional" || use == "default")
                    this.Constraint.Nullable = DefaultableBoolean.True;
                else if (use == "required")
                    this.Constraint.Nullable = DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Only elements and attributes carry use-site attributes; other node kinds read nothing.
        /// </summary>
        private void ExtractConstraintAttributes(System.Xml.XPath.XPathNavigator nav, XsdNodeType nodeType)
        {
            if (nodeType == XsdNodeType.Element)
                this.ExtractElementConstraintAttributes(nav);
            else if (nodeType == XsdNodeType.Attribute)
                this.ExtractAttributeConstraintAttributes(nav);
        }

        /// <summary>
        /// Reads default, fixed and nullability from an element declaration; empty texts leave the
        /// matching settings as they were.
        /// </summary>
        private void ExtractElementConstraintAttributes(System.Xml.XPath.XPathNavigator nav)
        {
            string defaultText = nav.GetAttribute("default", string.Empty);
            string fixedText = nav.GetAttribute("fixed", string.Empty);
            string nillable = nav.GetAttribute("nillable", string.Empty);
            string minOccurs = nav.GetAttribute("minOccurs", string.Empty);

            if (XsdValueConstraint.HasText(defaultText))
                this.DefaultValue = defaultText;

            if (XsdValueConstraint.HasText(fixedText))
                this.Constraint.FixedValue = fixedText;

            // Nullable when nillable is true in any letter case or minOccurs is exactly the text
            // 0. If either attribute is present but neither test holds, Nullable becomes False,
            // e.g. minOccurs="1" alone gives False; with both absent it stays unchanged.
            if (XsdValueConstraint.HasText(nillable) || XsdValueConstraint.HasText(minOccurs))
            {
                bool nullable = string.Equals(nillable, "TRUE", StringComparison.InvariantCultureIgnoreCase) || 
                                           minOccurs == "0";

                this.Constraint.Nullable = nullable == true ? DefaultableBoolean.True : DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Prefers the type attribute and otherwise takes base; any prefix is left for XsdTypeName
        /// to pass through RemoveNamespacePrefix.
        /// </summary>
        private void ExtractPrimitiveXsdBaseType(System.Xml.XPath.XPathNavigator nav)
        {
            if (XsdValueConstraint.HasAttribute("type", nav))
                this.xsdTypeName = nav.GetAttribute("type", string.Empty);
            else
                this.xsdTypeName = nav.GetAttribute("base", string.Empty);
        }

        /// <summary>
        /// Reads the facet children of a restriction. A facet already set on the constraint is
        /// kept, so when the search walks from a derived restriction to its base, the facets met
        /// first win. Length facets go through Convert.ToInt32, which throws on non-numeric text.
        /// </summary>
        private void ExtractFacets(System.Xml.XPath.XPathNavigator nav)
        {
            System.Xml.XPath.XPathNodeIterator iter = nav.SelectChildren(System.Xml.XPath.XPathNodeType.Element);
            // Captured before the loop so that several enumeration or pattern siblings in this one
            // restriction are all added, while an earlier restriction that already set them blocks
            // any more.
            bool hasPattern = this.Constraint.HasRegexPattern;
            bool hasEnumeration = this.Constraint.HasEnumeration;
            while (iter.MoveNext())
            {
                string localName = iter.Current.LocalName;
                string val = iter.Current.GetAttribute("value", string.Empty);
                switch (localName)
                {
                    case "enumeration":
                        if (hasEnumeration)
                            break;

                        if (!this.Constraint.HasEnumeration)
                            this.Constraint.Enumeration = new ValueList();

                        ValueList valueList = this.Constraint.Enumeration as ValueList;
                        if (valueList != null)
                            valueList.ValueListItems.Add(val);

                        break;

                    case "fractionDigits":
                        if (this.Constraint.HasFractionDigits)
                            break;

                        this.Constraint.FractionDigits = Convert.ToInt32(val);

                        break;

                    case "length":
                        // length sets both bounds to the same number, e.g. length 5 gives
                        // MinLength 5 and MaxLength 5; it is skipped if either bound is already
                        // set.
                        if (this.Constraint.HasMaxLength || this.Constraint.HasMinLength)
                            break;

                        int length = Convert.ToInt32(val);
                        this.Constraint.MaxLength = length;
                        this.Constraint.MinLength = length;

                        break;

                    case "maxExclusive":
                        if (this.Constraint.HasMaxExclusive)
                            break;

                        this.Constraint.MaxExclusive = val;

                        break;

                    case "maxInclusive":
                        if (this.Constraint.HasMaxInclusive)
                            break;

                        this.Constraint.MaxInclusive = val;

                        break;

                    case "maxLength":
                        if (this.Constraint.HasMaxLength)
                            break;

                        this.Constraint.MaxLength = Convert.ToInt32(val);

                        break;

                    case "minExclusive":
                        if (this.Constraint.HasMinExclusive)
                            break;

                        this.Constraint.MinExclusive = val;

                        break;

                    case "minInclusive":
                        if (this.Constraint.HasMinInclusive)
                            break;

                        this.Constraint.MinInclusive = val;

                        break;

                    case "minLength":
                        if (this.Constraint.HasMinLength)
                            break;

                        this.Constraint.MinLength = Convert.ToInt32(val);

                        break;

                    case "pattern":
                        if (hasPattern)
                            break;

                        // Patterns are joined as alternatives, each wrapped in a group: a pattern
                        // a and then b gives (a)|(b).
                        string separator = string.Empty;
                        if (XsdValueConstraint.HasText(this.Constraint.RegexPattern))
                            separator = "|";

                        this.Constraint.RegexPattern += string.Format("{0}({1})", separator, val);

                        break;

                    case "totalDigits":
                        if (this.Constraint.HasTotalDigits)
                            break;

                        this.Constraint.TotalDigits = Convert.ToInt32(val);

                        break;
                }
            }
        }

        /// <summary>
        /// Converts the collected string values to the managed type mapped from XsdTypeName, then
        /// sets ValidateAsType from that type. A name missing from typeMap, such as a user-defined
        /// type, changes nothing. String-mapped types keep their text. Range bounds go through
        /// ChangeType, while default, fixed and enumeration values go through ChangeTypeForXsdType,
        /// which also handles hexBinary.
        /// </summary>
        private void ApplyTypeMappings()
        {
            Type type = this.ManagedType;
            if (type == null)
                return;

            if (type != typeof(string))
            {
                if (this.HasDefaultValue)
                    this.DefaultValue = ChangeTypeForXsdType(this.DefaultValue, type);

                if (this.Constraint.HasEnumeration)
                    this.ConvertEnumerationValuesToMappedType(type);

                if (this.Constraint.HasFixedValue)
                    this.Constraint.FixedValue = ChangeTypeForXsdType(this.Constraint.FixedValue, type);

                if (this.Constraint.HasMaxExclusive)
                    this.Constraint.MaxExclusive = ChangeType(this.Constraint.MaxExclusive, type);

                if (this.Constraint.HasMaxInclusive)
                    this.Constraint.MaxInclusive = ChangeType(this.Constraint.MaxInclusive, type);

                if (this.Constraint.HasMinExclusive)
                    this.Constraint.MinExclusive = ChangeType(this.Constraint.MinExclusive, type);

                if (this.Constraint.HasMinInclusive)
                    this.Constraint.MinInclusive = ChangeType(this.Constraint.MinInclusive, type);
            }

            ValidateAsType validateAsType = ValueConstraint.GetValidateAsTypeFromType(type);
            this.Constraint.ValidateAsType = validateAsType;
        }

        /// <summary>
        /// Uri, TimeSpan and byte arrays get their own parsing because Convert.ChangeType cannot
        /// turn a string into them. TimeSpan text is read as an XML duration, e.g. PT1H30M gives 1
        /// hour 30 minutes, and byte arrays are read as base64. Other types go to
        /// Convert.ChangeType, which uses the current culture and throws on text it cannot parse.
        /// </summary>
        private static object ChangeType(object objectToCast, Type targetType)
        {
            object returnObject = null;
            if (targetType == typeof(System.Uri))
            {
                string uriText = objectToCast != null ? objectToCast.ToString() : string.Empty;
                returnObject = new System.Uri(uriText);
            }
            else if (targetType == typeof(TimeSpan))
            {
                returnObject = System.Xml.XmlConvert.ToTimeSpan(objectToCast != null ? objectToCast.ToString().Trim() : string.Empty);
            }
            else if (targetType == typeof(byte[]))
            {
                returnObject = System.Convert.FromBase64String(objectToCast != null ? objectToCast.ToString() : string.Empty);
            }
            else
            {
                returnObject = System.Convert.ChangeType(objectToCast, targetType);
            }

            return returnObject;
        }

        /// <summary>
        /// hexBinary also maps to byte[] but is hex text, so it is decoded two digits per byte:
        /// 0A1F gives bytes 10 and 31. Every other case goes to ChangeType.
        /// </summary>
        private object ChangeTypeForXsdType(object objectToCast, Type targetType)
        {
            if (targetType == typeof(byte[]) && this.XsdTypeName == "hexBinary")
            {
                string hexText = objectToCast != null ? objectToCast.ToString().Trim() : string.Empty;
                byte[] bytes = new byte[hexText.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                    bytes[i] = System.Convert.ToByte(hexText.Substring(i * 2, 2), 16);

                return bytes;
            }

            return ChangeType(objectToCast, targetType);
        }

        /// <summary>
        /// Each enumeration item's data value is replaced in place by its converted value;
        /// ExtractFacets added these items as strings.
        /// </summary>
        private void ConvertEnumerationValuesToMappedType(Type targetType)
        {
            ValueList list = this.Constraint.Enumeration as ValueList;
            if (list != null)
            {
                for (int i = 0; i < list.ValueListItems.Count; i++)
                {
                    string valueListItem = list.ValueListItems[i].DataValue as string;                    
                    object convertedValue = ChangeTypeForXsdType(valueListItem, targetType);
                    list.ValueListItems[i].DataValue = convertedValue;
                }
            }
        }

        /// <summary>
        /// Null when the XSD type name is not a key of typeMap; the Hashtable compares keys
        /// case-sensitively.
        /// </summary>
        private Type ManagedType
        {
            get { return typeMap[this.XsdTypeName] as Type; }
        }
        #endregion

        #region Filter delegate target methods
        /// <summary>
        /// nav is passed by reference so a filter can move the caller's navigator. True asks
        /// DoExtraction to restart the chain on the moved node; false lets the remaining filters
        /// run, possibly on a node this filter moved to.
        /// </summary>
        private delegate bool ExtractionFilter(ref System.Xml.XPath.XPathNavigator nav, XsdNodeType nodeType);

        /// <summary>
        /// When the node refers to the target by ref, the use-site attributes of an element or
        /// attribute are read first and then the navigator follows the ref to its declaration. It
        /// always returns false, so the later filters examine that declaration in the same pass.
        /// </summary>
        private bool FilterNodeWithRefAttribute(ref System.Xml.XPath.XPathNavigator nav, XsdNodeType nodeType)
        {
            if (this.HasReferenceToTargetValue(nav))
            {
                switch (nodeType)
                {
                    case XsdNodeType.Attribute:
                        this.ExtractAttributeConstraintAttributes(nav);
                        MoveToReferencedObject(ref nav, XsdNodeType.Attribute);
                        break;

                    case XsdNodeType.AttributeGroup:
                        MoveToReferencedObject(ref nav, XsdNodeType.AttributeGroup);
                        break;

                    case XsdNodeType.Group:
                        MoveToReferencedObject(ref nav, XsdNodeType.Group);
                        break;

                    case XsdNodeType.Element:
                        this.ExtractElementConstraintAttributes(nav);
                        MoveToReferencedObject(ref nav, XsdNodeType.Element);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles a node with a type attribute; use-site attributes are read only if its name
        /// matches the target. A primitive type ends the search, and otherwise the navigator moves
        /// to the global complex or simple type of that name, which the later filters handle in
        /// this same pass.
        /// </summary>
        private bool FilterNodeWithTypeAttribute(ref System.Xml.XPath.XPathNavigator nav, XsdNodeType nodeType)
        {
            if (XsdValueConstraint.HasAttribute("type", nav))
            {
                if (this.HasSameNameAsTargetValue(nav))
                    this.ExtractConstraintAttributes(nav, nodeType);

                if (this.IsDataTypePrimitive(nav))
                {
                    this.ExtractPrimitiveXsdBaseType(nav);
                    this.foundValue = true;
                }
                else if (this.IsDataTypeComplex(nav))
                {
                    this.MoveToGloballyDefinedComplexType(ref nav);
                }
                else
                {
                    this.MoveToGloballyDefinedSimpleType(ref nav);
                }                
            }

            return false;
        }

        /// <summary>
        /// Handles a node without a type attribute, i.e. a declaration with an inline type or a
        /// type definition itself. A complex type is searched for a nested element or attribute
        /// named or referenced as the target, and a success returns true to restart the chain
        /// there.
        /// </summary>
        private bool FilterNodeWithoutTypeAttribute(ref System.Xml.XPath.XPathNavigator nav, XsdNodeType nodeType)
        {
            if (!XsdValueConstraint.HasAttribute("type", nav))
            {
                bool haveExtractedConstraintAttributes = false;

                if (this.HasSameNameAsTargetValue(nav))
                {
                    this.ExtractConstraintAttributes(nav, nodeType);
                    haveExtractedConstraintAttributes = true;
                }

                // A simpleType reached earlier in this pass skips this block and goes straight to
                // the restriction step below.
                if (nodeType != XsdNodeType.SimpleType)
                {
                    if (XsdValueConstraint.HasInlineSimpleTypeDefinition(nav))
                    {
                        MoveToInlineSimpleType(ref nav);
                        // Updated so that the restriction step below runs on the simple type just
                        // entered.
                        nodeType = XsdNodeType.SimpleType;
                    }
                    else if (nodeType == XsdNodeType.ComplexType || XsdValueConstraint.HasInlineComplexTypeDefinition(nav))
                    {
                        // Only a single extension descendant is followed; with none or several the
                        // search stays on the complex type.
                        if (HasExtensionDescendant(nav))
                        {
                            MoveToExtensionDescendant(ref nav);
                            nodeType = XsdNodeType.Extension;
                        }

                        // Looks for the target directly below first, then through group and
                        // attributeGroup descendants.
                        if (this.MoveToInlineValueDeclaration(ref nav))
                            return true;
                        else
                            return this.MoveToValueDeclarationInGroupOrAttributeGroup(ref nav);
                    }
                    else if (haveExtractedConstraintAttributes)
                    {
                        // A matching declaration with neither a type attribute nor an inline type
                        // counts as found, so XsdTypeName falls back to string when no type name
                        // was read.
                        this.foundValue = true;
                    }
                }

                if (nodeType == XsdNodeType.SimpleType)
                {
                    // Only a single restriction child is entered; FilterRestrictionOrExtensionNode
                    // reads it next.
                    if (HasRestrictionChild(nav))
                        MoveToRestrictionChild(ref nav);
                }
            }

            return false;
        }

        /// <summary>
        /// Restriction facets are read before the base is followed, so the most derived facets are
        /// recorded first. A primitive base ends the search; otherwise the navigator moves to the
        /// global type named by base and true restarts the chain there. Extensions take the same
        /// path but add no facets.
        /// </summary>
        private bool FilterRestrictionOrExtensionNode(ref System.Xml.XPath.XPathNavigator nav, XsdNodeType nodeType)
        {
            if (nodeType == XsdNodeType.Restriction || nodeType == XsdNodeType.Extension)
            {
                if (nodeType == XsdNodeType.Restriction)
                    this.ExtractFacets(nav);

                string baseValue = nav.GetAttribute("base", string.Empty);

                if (IsDataTypePrimitive(XsdValueConstraint.RemoveNamespacePrefix(baseValue)))
                {
                    this.ExtractPrimitiveXsdBaseType(nav);
                    this.foundValue = true;
                }
                else
                {
                    if (this.IsDataTypeComplex(nav))
                        this.MoveToGloballyDefinedComplexType(ref nav);
                    else
                        this.MoveToGloballyDefinedSimpleType(ref nav);

                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Navigation convenience methods

        /// <summary>
        /// Takes the first extension descendant in document order and clones it so it does not
        /// share the iterator's position; the navigator is unchanged when there is none.
        /// </summary>
        private static bool MoveToExtensionDescendant(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            System.Xml.XPath.XPathNodeIterator iter = navToMove.SelectDescendants("extension", Infragistics.Win.Xml.Schema.XsdConstraintBase.XsdUri, false);
            bool returnValue = iter.MoveNext();
            if (returnValue)
                navToMove = iter.Current.Clone();

            return returnValue;
        }

        /// <summary>
        /// Returns false and leaves the navigator in place when there is neither a type nor a base
        /// attribute, or when no global complexType has that name; with several matches the first
        /// in document order is taken.
        /// </summary>
        private bool MoveToGloballyDefinedComplexType(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            if (XsdValueConstraint.HasAttribute("type", navToMove) || XsdValueConstraint.HasAttribute("base", navToMove))
            {
                // First, try to find a type with the type attribute
                string typeName = navToMove.GetAttribute("type", string.Empty);
                
                // Next, if not found, try the base attribute
                if (typeName.Length == 0)
                    typeName = navToMove.GetAttribute("base", string.Empty);

                // Select all the complex types with that name
                string xpath = this.CreateXPathToGloballyDefinedType(typeName, false);
                System.Xml.XPath.XPathNodeIterator iter = this.SelectNodeSet(xpath);
                bool returnValue = iter.MoveNext();
                if (returnValue)
                    navToMove = iter.Current.Clone();

                return returnValue;
            }

            return false;
        }

        /// <summary>
        /// Same lookup as MoveToGloballyDefinedComplexType, but against global simpleType
        /// definitions.
        /// </summary>
        private bool MoveToGloballyDefinedSimpleType(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            if (XsdValueConstraint.HasAttribute("type", navToMove) || XsdValueConstraint.HasAttribute("base", navToMove))
            {
                // First, try to find a type with the type attribute
                string typeName = navToMove.GetAttribute("type", string.Empty);

                // Next, if not found, try the base attribute
                if (typeName.Length == 0)
                    typeName = navToMove.GetAttribute("base", string.Empty);

                // Select all the simple types with that name
                string xpath = this.CreateXPathToGloballyDefinedType(typeName, true);
                System.Xml.XPath.XPathNodeIterator iter = this.SelectNodeSet(xpath);
                bool returnValue = iter.MoveNext();
                if (returnValue)
                    navToMove = iter.Current.Clone();

                return returnValue;
            }

            return false;
        }

        /// <summary>
        /// Moves to the first simpleType child in the schema namespace; the navigator is unchanged
        /// when there is none.
        /// </summary>
        private static bool MoveToInlineSimpleType(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            System.Xml.XPath.XPathNodeIterator iter = navToMove.SelectChildren("simpleType", XsdValueConstraint.XsdUri);

            bool returnValue = iter.MoveNext();
            if (returnValue)
                navToMove = iter.Current.Clone();

            return returnValue;
        }

        /// <summary>
        /// Searches the element and attribute descendants of the node for one whose name or ref
        /// equals the target name, moving the navigator there and returning true; without a match
        /// the navigator is not changed.
        /// </summary>
        private bool MoveToInlineValueDeclaration(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            System.Xml.XPath.XPathNodeIterator iterElements = navToMove.SelectDescendants("element", Infragistics.Win.Xml.Schema.XsdConstraintBase.XsdUri, false);
            System.Xml.XPath.XPathNodeIterator iterAttributes = navToMove.SelectDescendants("attribute", Infragistics.Win.Xml.Schema.XsdConstraintBase.XsdUri, false);

            while (iterElements.MoveNext() || iterAttributes.MoveNext())
            {
                if (iterElements.Current.GetAttribute("name", string.Empty) == this.ValueName ||
                    iterElements.Current.GetAttribute("ref", string.Empty) == this.ValueName)
                {
                    navToMove = iterElements.Current.Clone();
                    return true;
                }

                if (iterAttributes.Current.GetAttribute("name", string.Empty) == this.ValueName ||
                    iterAttributes.Current.GetAttribute("ref", string.Empty) == this.ValueName)
                {
                    navToMove = iterAttributes.Current.Clone();
                    return true;
                }
            }

            return false;
        }

        private static bool MoveToRestrictionChild(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            System.Xml.XPath.XPathNodeIterator iter = navToMove.SelectChildren("restriction", Infragistics.Win.Xml.Schema.XsdConstraintBase.XsdUri);
            bool returnValue = iter.MoveNext();
            if (returnValue)
                navToMove = iter.Current.Clone();

            return returnValue;
        }

        /// <summary>
        /// Tries a direct nested declaration, then each group descendant, then each attributeGroup
        /// descendant, stopping at the first success.
        /// </summary>
        private bool MoveToValueDeclarationInGroupOrAttributeGroup(ref System.Xml.XPath.XPathNavigator navToMove)
        {
            if (this.MoveToInlineValueDeclaration(ref navToMove))
                return true;

            if (MoveToValueDeclarationInGroupOrAttributeGroupHelper(ref navToMove, "group", XsdNodeType.Group))
                return true;

            if (MoveToValueDeclarationInGroupOrAttributeGroupHelper(ref navToMove, "attributeGroup", XsdNodeType.AttributeGroup))
                return true;

            return false;
        }

        /// <summary>
        /// For each grouping descendant, looks for the target in the group's own content; failing
        /// that it follows the group's ref to its definition and searches there, recursing through
        /// nested groups, and accepts the result only if it ends on a node named as the target.
        /// Each candidate works on a clone, so the caller's navigator changes only on success.
        /// </summary>
        private bool MoveToValueDeclarationInGroupOrAttributeGroupHelper(ref System.Xml.XPath.XPathNavigator nav, string groupingLocalName, XsdNodeType groupingNodeType)
        {
            System.Xml.XPath.XPathNodeIterator iter = nav.SelectDescendants(groupingLocalName, Infragistics.Win.Xml.Schema.XsdConstraintBase.XsdUri, false);
            while (iter.MoveNext())
            {
                System.Xml.XPath.XPathNavigator currentIterationNav = iter.Current.Clone();
                if (MoveToInlineValueDeclaration(ref currentIterationNav) == true)
                {
                    nav = currentIterationNav;
                    return true;
                }

                MoveToReferencedObject(ref currentIterationNav, groupingNodeType);
                MoveToValueDeclarationInGroupOrAttributeGroup(ref currentIterationNav);
                if (currentIterationNav.GetAttribute("name", string.Empty) == this.ValueName)
                {
                    nav = currentIterationNav;
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Navigation Helpers

        /// <summary>
        /// Counts every extension descendant; true only for exactly one.
        /// </summary>
        private static bool HasExtensionDescendant(System.Xml.XPath.XPathNavigator nav)
        {
            int childCount = nav.SelectDescendants("extension", Infragistics.Win.Xml.Schema.XsdConstraintBase.XsdUri, false).Count;
            return childCount == 1;
        }

        /// <summary>
        /// Compares the whole ref text, any prefix included, with the target name,
        /// case-sensitively.
        /// </summary>
        private bool HasReferenceToTargetValue(System.Xml.XPath.XPathNavigator nav)
        {
            if (XsdValueConstraint.HasAttribute("ref", nav))
                return nav.GetAttribute("ref", string.Empty) == this.ValueName;

            return false;
        }

        private static bool HasRestrictionChild(System.Xml.XPath.XPathNavigator nav)
        {
            int childCount = nav.SelectChildren("restriction", XsdValueConstraint.XsdUri).Count;
            return childCount == 1;
        }

        private bool HasSameNameAsTargetValue(System.Xml.XPath.XPathNavigator nav)
        {
            if (XsdValueConstraint.HasAttribute("name", nav))
                return nav.GetAttribute("name", string.Empty) == this.ValueName;

            return false;
        }

        private bool TargetValueMightExist
        {
            get
            {
                string xpath = string.Format("//*/{0}:element[@name=\"{1}\"] | //*/{0}:attribute[@name=\"{1}\"]", this.XPathNamespacePrefix, this.targetValueName);
                System.Xml.XPath.XPathNodeIterator nodes = this.SelectNodeSet(xpath);
                return nodes.Count > 0;
            }
        }

        /// <summary>
        /// Missing or empty type text is replaced by string and stored in the field, so later reads
        /// see string too.
        /// </summary>
        private string XsdTypeName
        {
            get
            {
                if (this.xsdTypeName == null || this.xsdTypeName.Length == 0)
                    this.xsdTypeName = "string";

                return XsdValueConstraint.RemoveNamespacePrefix(this.xsdTypeName);
            }
        }

        #endregion

        #region Type mapping

        /// <summary>
        /// Fills typeMap with 43 XSD type names. Several names share one managed type: date,
        /// dateTime, time and the g types map to DateTime, the integer family except int and short
        /// maps to Int64, and both binary encodings map to byte arrays.
        /// </summary>
        static XsdValueConstraint()
        {
            typeMap = new Hashtable(43);
			typeMap.Add("anyURI", typeof(System.Uri));
			typeMap.Add("base64Binary", typeof(Byte[]));
			typeMap.Add("boolean", typeof(Boolean));
			// XSD byte is signed, hence SByte; unsignedByte maps to Byte.
			typeMap.Add("byte", typeof(SByte));
			typeMap.Add("date", typeof(DateTime));
			typeMap.Add("dateTime", typeof(DateTime));
			typeMap.Add("decimal", typeof(Decimal));
			typeMap.Add("double", typeof(Double));
			typeMap.Add("duration", typeof(TimeSpan));
			typeMap.Add("ENTITIES", typeof(string));
			typeMap.Add("ENTITY", typeof(string));
			typeMap.Add("float", typeof(Single));
			typeMap.Add("ID", typeof(string));
			typeMap.Add("IDREF", typeof(string));
			typeMap.Add("IDREFS", typeof(string));
			typeMap.Add("gDay", typeof(DateTime));
			typeMap.Add("gMonth", typeof(DateTime));
			typeMap.Add("gMonthDay", typeof(DateTime));
			typeMap.Add("gYear", typeof(DateTime));
			typeMap.Add("gYearMonth", typeof(DateTime));
			// Shares byte[] with base64Binary; ChangeTypeForXsdType tells them apart by this name.
			typeMap.Add("hexBinary", typeof(Byte[]));
			typeMap.Add("int", typeof(Int32));
			typeMap.Add("integer", typeof(Int64));
			typeMap.Add("language", typeof(string));
			typeMap.Add("long", typeof(Int64));
			typeMap.Add("Name", typeof(string));
			typeMap.Add("NCName", typeof(string));
			typeMap.Add("negativeInteger", typeof(Int64));
			typeMap.Add("NMTOKEN", typeof(string));
			typeMap.Add("NMTOKENS", typeof(string));
			typeMap.Add("nonNegativeInteger", typeof(Int64));
			typeMap.Add("nonPositiveInteger", typeof(Int64));
			typeMap.Add("normalizedString", typeof(string));
			typeMap.Add("NOTATION", typeof(string));		
			typeMap.Add("positiveInteger", typeof(Int64));
			typeMap.Add("short", typeof(Int16));
			typeMap.Add("string", typeof(string));
			typeMap.Add("time", typeof(DateTime));		
			typeMap.Add("unsignedByte", typeof(Byte));
			typeMap.Add("unsignedInt", typeof(UInt32));
			typeMap.Add("unsignedLong", typeof(UInt64));
			typeMap.Add("unsignedShort", typeof(UInt16));
			typeMap.Add("QName", typeof(string));
        }
        #endregion
    }
}
