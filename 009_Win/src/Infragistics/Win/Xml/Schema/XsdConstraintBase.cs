using System;
using System.Xml.XPath;
using System.Diagnostics;
using System.Xml;

namespace Infragistics.Win.Xml.Schema
{
	/// <summary>
	/// The <see cref="XsdConstraintBase"/> class is a base class used when extracting constraints from
	/// an XML schema.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// An instance of this class may be passed as an argument to 
	/// <see cref="UltraGrid.SetStructureFromXMLSchema"/> method.
	/// </para>
	/// </remarks>
	public abstract class XsdConstraintBase
	{
		#region XsdConstraintBase Members

		/// <summary>
		/// The name of the element or attribute that is being constrained.
		/// </summary>
		protected readonly string targetValueName;

		/// <summary>
		/// The name of the schema element that defined the value set.
		/// </summary>
		private readonly string targetValueSetName;

		/// <summary>
		/// The constraints applied to the element or attribute named by <see cref="targetValueName"/>
		/// </summary>
		protected readonly ValueConstraint valueConstraint;

		/// <summary>
		/// The <see cref="XPathDocument"/> that represents the schema.
		/// </summary>
		private readonly XPathDocument xpathDoc;

		/// <summary>
		/// Navigator to the node defining a set of enumerated values.
		/// </summary>
		private XPathNavigator xpathNavigatorToValueSetDefinition;

		/// <summary>
		/// The namespace prefix for the XSD schema
		/// </summary>
		private string xsdNamespacePrefix;

		/// <summary>
		/// Extracts the constraints from the <see cref="XPathDocument"/>
		/// </summary>
		protected abstract void ExtractConstraints();
		
		/// <summary>
		/// Constructor invoked when constraints are to be inferred from the structure of a schema
		/// </summary>
		/// <param name="valueSetName"></param> 
		/// <param name="valueName"></param> 
		/// <param name="xpathDoc"></param>
		/// <param name="xpathNavigatorToValueSetDefinition"></param>
		internal XsdConstraintBase( string valueSetName, string valueName, XPathDocument xpathDoc, XPathNavigator xpathNavigatorToValueSetDefinition )
		{
			this.targetValueSetName = valueSetName;
			this.targetValueName = valueName;
			this.xpathDoc = xpathDoc;
			this.xpathNavigatorToValueSetDefinition = xpathNavigatorToValueSetDefinition;
			this.valueConstraint = new ValueConstraint();
			this.ExtractConstraints();
		}

		/// <summary>
		/// Constructor for sequence set constraint.
		/// </summary>
		/// <param name="valueSetName"></param>
		/// <param name="xpathDoc"></param>
		public XsdConstraintBase( string valueSetName, XPathDocument xpathDoc )
			: this( valueSetName, null, xpathDoc, null )
		{
		}

		/// <summary>
		/// Constructor for valueset constraints.
		/// </summary>
		/// <param name="valueName"></param>
		/// <param name="valueSetConstraint"></param>
		public XsdConstraintBase( string valueName, XsdValueSetConstraint valueSetConstraint )
			: this( valueSetConstraint.ValueSetName, valueName, valueSetConstraint.XPathDocument, valueSetConstraint.XPathNavigatorToValueSetDefinition )
		{
		}

		#region ValueSetName

		/// <summary>
		/// Name of the element that defines the value set.
		/// </summary>
		public string ValueSetName
		{
			get
			{
				return this.targetValueSetName;
			}
		}

		#endregion // ValueSetName

		/// <summary>
		/// Finds the "schema" element
		/// </summary>
		/// <param name="nav"></param>
		/// <returns></returns>
		private bool FindSchemaNode(XPathNavigator nav)
		{
			if (nav.LocalName == "schema")
				return true;

			if (nav.MoveToFirstChild())
			{
				if (this.FindSchemaNode(nav))
					return true;

				nav.MoveToParent();
			}

			// Search siblings
			if (nav.MoveToNext())
			{
				if (this.FindSchemaNode(nav))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the <see cref="XsdNodeType"/> for specified <see cref="XPathNavigator"/>
		/// </summary>
		/// <param name="nav">Navigator to a node in the <see cref="XPathDocument"/></param>
		/// <returns>The <see cref="XsdNodeType"/> for specified <see cref="XPathNavigator"/></returns>
		internal static XsdNodeType GetNodeType(XPathNavigator nav)
		{
			switch (nav.LocalName)
			{
				case "attribute":
					return XsdNodeType.Attribute;
				case "attributeGroup":
					return XsdNodeType.AttributeGroup;
				case "complexType":
					return XsdNodeType.ComplexType;
				case "element":
					return XsdNodeType.Element;
				case "extension":
					return XsdNodeType.Extension;
				case "group":
					return XsdNodeType.Group;
				case "restriction":
					return XsdNodeType.Restriction;
				case "simpleType":
					return XsdNodeType.SimpleType;
			}

			Debug.Assert(false, "Unknown node type");
			return XsdNodeType.Attribute;
		}

		/// <summary>
		/// Returns the name of the type referenced by a node.
		/// </summary>
		/// <param name="nav"></param>
		/// <returns></returns>
		private static string GetReferencedTypeName(XPathNavigator nav)
		{
			if (XsdConstraintBase.HasAttribute("type", nav))
				return XsdConstraintBase.RemoveNamespacePrefix(nav.GetAttribute("type", string.Empty));

			return XsdConstraintBase.RemoveNamespacePrefix(nav.GetAttribute("base", string.Empty));
		}

		/// <summary>
		/// Moves navigator to referenced object, returns false if the node is not a referenced object
		/// </summary>
		/// <param name="navToMove">In: the element that contains the "ref" attribute; Out: the element's referenced object</param>
		/// <param name="targetType"></param>
		/// <returns></returns>
		internal bool MoveToReferencedObject(ref XPathNavigator navToMove, XsdNodeType targetType)
		{
			if (XsdConstraintBase.HasAttribute("ref", navToMove))
			{
				string referenceName = navToMove.GetAttribute("ref", string.Empty);
				string xpath = null;

				switch (targetType)
				{
					case XsdNodeType.Attribute:
						xpath = this.CreateXPathToGlobalAttribute(referenceName);

						break;
					case XsdNodeType.AttributeGroup:
						xpath = this.CreateXPathToGlobalAttributeGroup(referenceName);

						break;
					case XsdNodeType.Element:
						xpath = this.CreateXPathToGlobalElement(referenceName);

						break;
					case XsdNodeType.Group:
						xpath = this.CreateXPathToGlobalGroup(referenceName);

						break;
					default:
						return false;
				}

				XPathNodeIterator xpathIter = this.SelectNodeSet(xpath);

				bool found = xpathIter.MoveNext();

				if (found)
					navToMove = xpathIter.Current.Clone();

				return found;
			}

			return false;
		}

		/// <summary>
		/// Returns a value indicating whether the element has the specified attribute.
		/// </summary>
		/// <param name="attributeName"></param>
		/// <param name="nav"></param>
		/// <returns></returns>
		internal static bool HasAttribute(string attributeName, XPathNavigator nav)
		{
			if (attributeName == null || nav == null)
				return false;

			return XsdConstraintBase.HasText(nav.GetAttribute(attributeName, string.Empty));
		}

		/// <summary>
		/// Returns a value indicating whether the element contains a 
		/// complexType element.
		/// </summary>
		/// <param name="nav"></param>
		/// <returns>True if the element contains a complexType element</returns>
		internal static bool HasInlineComplexTypeDefinition(XPathNavigator nav)
		{
			XPathNodeIterator xpathIter = nav.SelectChildren("complexType", XsdUri);
			int count = xpathIter.Count;
			return count > 0;
		}

		/// <summary>
		/// Returns a value indicating whether the element contains a 
		/// complexType element or a simpleType element.
		/// </summary>
		/// <param name="nav"></param>
		/// <returns>True if the element contains a complexType element or a 
		/// simpleType element</returns>
		internal static bool HasInlineDefinition(XPathNavigator nav)
		{
			return XsdConstraintBase.HasInlineComplexTypeDefinition(nav) || XsdConstraintBase.HasInlineSimpleTypeDefinition(nav);
		}

		/// <summary>
		/// Returns a value indicating whether the element contains a simpleType element.
		/// </summary>
		/// <param name="nav"></param>
		/// <returns>True if the element contains a simpleType element</returns>
		internal static bool HasInlineSimpleTypeDefinition(XPathNavigator nav)
		{
			XPathNodeIterator xpathIter = nav.SelectChildren("simpleType", XsdUri);
			int count = xpathIter.Count;
			return count > 0;
		}

		/// <summary>
		/// Returns a value indicating whether the element has an explicit maxOccurs attribute
		/// that specifies a value greater that 1.
		/// </summary>
		/// <param name="nav"></param>
		/// <returns>True if the element has an explicit maxOccurs attribute that specifies a value greater that 1</returns>
		internal static bool HasNonDefaultMaxOccurs(XPathNavigator nav)
		{
			return XsdConstraintBase.IsMaxOccursGreaterThanOne(nav.GetAttribute("maxOccurs", string.Empty));
		}

		/// <summary>
		/// Returns true if the string does not equal null and contains at least one character.
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		internal static bool HasText(string s)
		{
			return s != null && s.Length > 0;
		}

		/// <summary>
		/// Returns a value indicating whether navigator is to an element of a complex type
		/// </summary>
		/// <param name="nav"></param>
		/// <returns>True if navigator is to an element of a complex type</returns>
		internal bool IsDataTypeComplex(XPathNavigator nav)
		{
			if (nav == null)
				return false;

			// if there is no reference to a type definition, look for inline type definition
			if (XsdConstraintBase.HasAttribute("type", nav) || XsdConstraintBase.HasAttribute("base", nav))
			{
				if (this.IsDataTypePrimitive(nav))
					return false;

				// check for reference to the name of a simple type or complex type
				string typeName = XsdConstraintBase.GetReferencedTypeName(nav);
				string xpath = this.CreateXPathToDataTypeDefinition(typeName);

				XPathNodeIterator iter = this.SelectNodeSet(xpath);

				while (iter.MoveNext())
				{
					string typeDefinition = XsdConstraintBase.RemoveNamespacePrefix(iter.Current.Name);

					if (typeDefinition == "simpleType")
						return false;

					if (typeDefinition == "complexType")
						return true;
				}
			} // else look for inline type definition

			return XsdConstraintBase.HasInlineComplexTypeDefinition(nav);
		}

		/// <summary>
		/// Returns a value indicating whether a navigator is to an element of a primitive type.
		/// </summary>
		/// <param name="nav"></param>
		/// <returns>True if a navigator is to an element of a primitive type</returns>
		internal bool IsDataTypePrimitive(XPathNavigator nav)
		{
			// check for reference to the name of a primitive type or built-in type
			string typeName = XsdConstraintBase.GetReferencedTypeName(nav);

			if (!XsdConstraintBase.HasText(typeName))
			{
				// if there is no reference to a type definition, look for primitive inline type definition
				return !XsdConstraintBase.HasInlineDefinition(nav);
			}

			return this.IsDataTypePrimitive(typeName);
		}

		/// <summary>
		/// Returns a value indicating whether type is primitive type, i.e., boolean, string, etc.
		/// </summary>
		/// <param name="typeName"></param>
		/// <returns></returns>
		internal bool IsDataTypePrimitive(string typeName)
		{
			string xpath = this.CreateXPathToDataTypeDefinition(typeName);

			XPathNodeIterator iter = this.SelectNodeSet( xpath );

			int count = iter.Count;

			return count == 0;
		}

		/// <summary>
		/// Returns a value indicating whether a specified value is greater than 1.
		/// </summary>
		/// <param name="maxOccurs"></param>
		/// <returns>True if a specified value is greater than 1</returns>
		internal static bool IsMaxOccursGreaterThanOne(string maxOccurs)
		{
			if (!XsdConstraintBase.HasText(maxOccurs))
				return false;

			try
			{
				if (maxOccurs == "unbounded")
					return true;

				int result = Convert.ToInt32(maxOccurs);

				if (result > 1)
					return true;
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// Removes the prefix from a namespace qualified name, if applicable.
		/// </summary>
		/// <param name="qname"></param>
		/// <returns></returns>
		internal static string RemoveNamespacePrefix(string qname)
		{
			if (!XsdConstraintBase.HasText(qname)) return qname;

			string returnQname = qname;

			string[] tokens = qname.Split(':');
            
			if (tokens.Length == 2)
				returnQname = tokens[1];

			return returnQname;
		}

		/// <summary>
		/// Select a set of nodes from the xpath document
		/// </summary>
		/// <param name="xpathQuery"></param>
		/// <returns></returns>
		internal XPathNodeIterator SelectNodeSet(string xpathQuery)
		{
            XPathNavigator nav = this.xpathDoc.CreateNavigator();

			XPathExpression compiledXPathExpr = nav.Compile(xpathQuery);

			XmlNamespaceManager manager = new XmlNamespaceManager(nav.NameTable);
            manager.AddNamespace(this.XsdNamespacePrefix, XsdConstraintBase.XsdUri);
            manager.AddNamespace(this.XPathNamespacePrefix, XsdConstraintBase.XsdUri);
            compiledXPathExpr.SetContext(manager);

            return nav.Select(compiledXPathExpr);
		}

		/// <summary>
		/// The navigator to the node that defines a set of enumerated values.
		/// </summary>
		internal XPathNavigator XPathNavigatorToValueSetDefinition
		{
			get { return this.xpathNavigatorToValueSetDefinition; }
			set { this.xpathNavigatorToValueSetDefinition = value; }
		}

		/// <summary>
		/// The XPathDocument representing the schema.
		/// </summary>
		internal XPathDocument XPathDocument
		{
			get { return this.xpathDoc; }
		}

		/// <summary>
		/// Returns the namespace prefix for the XSD schema
		/// </summary>
		internal string XsdNamespacePrefix
		{
			get
			{
				if (this.xsdNamespacePrefix == null)
				{
					XPathNavigator nav = this.xpathDoc.CreateNavigator();
					this.FindSchemaNode(nav);

					if (nav.MoveToFirstNamespace(XPathNamespaceScope.All))
					{
						while (true)
						{
							if (nav.Value == XsdConstraintBase.XsdUri)
							{
								this.xsdNamespacePrefix = nav.Name;
								break;
							}

							if (nav.MoveToNextNamespace(XPathNamespaceScope.All) == false)
								break;
						}
					}
				}

				if (this.xsdNamespacePrefix == null)
					this.xsdNamespacePrefix = string.Empty;

				return this.xsdNamespacePrefix;
			}
		}

		/// <summary>
		/// Returns the namespace URI for XML Schema Definition 1.0
		/// </summary>
		internal static string XsdUri
		{
			get { return "http://www.w3.org/2001/XMLSchema"; }
		}

		#region Private Methods

		/// <summary>
		/// Prefix used for the XSD namespace in XPath queries; never empty.
		/// </summary>
		internal string XPathNamespacePrefix
		{
			get { return XsdConstraintBase.HasText(this.XsdNamespacePrefix) ? this.XsdNamespacePrefix : "xsd"; }
		}

		#region CreateXPathToDataTypeDefinition

		private string CreateXPathToDataTypeDefinition(string typeName)
		{
			return string.Format("//*[@name=\"{0}\"]", typeName);
		}

		#endregion // CreateXPathToDataTypeDefinition

		#region CreateXPathToGlobalAttribute

		private string CreateXPathToGlobalAttribute(string attributeName)
		{
			return string.Format("//{0}:schema/{0}:attribute[@name=\"{1}\"]", this.XPathNamespacePrefix, attributeName);
		}

		#endregion //CreateXPathToGlobalAttribute

		#region CreateXPathToGlobalAttributeGroup

		private string CreateXPathToGlobalAttributeGroup(string attributeGroupName)
		{
			return string.Format("//{0}:schema/{0}:attributeGroup[@name=\"{1}\"]", this.XPathNamespacePrefix, attributeGroupName);
		}

		#endregion //CreateXPathToGlobalAttributeGroup

		#region CreateXPathToGlobalElement

		private string CreateXPathToGlobalElement(string elementName)
		{
			return string.Format("//{0}:schema/{0}:element[@name=\"{1}\"]", this.XPathNamespacePrefix, elementName);
		}

		#endregion // CreateXPathToGlobalElement

		#region CreateXPathToGlobalGroup

		private string CreateXPathToGlobalGroup(string groupName)
		{
			return string.Format("//{0}:schema/{0}:group[@name=\"{1}\"]", this.XPathNamespacePrefix, groupName);
		}

		#endregion //CreateXPathToGlobalGroup

		#endregion // Private Methods

		#endregion // XsdConstraintBase Members
	}
}
