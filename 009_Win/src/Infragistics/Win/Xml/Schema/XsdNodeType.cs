/*
 * Enumerates the kinds of XML Schema node, such as elements, attributes, groups and types.
 */
using System;

namespace Infragistics.Win.Xml.Schema
{
    internal enum XsdNodeType
    {
        Attribute,
        AttributeGroup,
        ComplexType,
        Element,
        Extension,
        Group,
        Restriction,
        SimpleType
    }
}
