/*
 * Finds the schema declaration of a named value set, records its minOccurs and maxOccurs, and
 * creates XsdValueConstraint objects for values within it. ExtractConstraints walks the nodes
 * whose name or ref equals the set name while they are elements, stores the navigator of a
 * matching declaration for later value lookups, and sets foundValueSet; GetConstraintsOnXsdValue
 * returns null until then.
 */
namespace Infragistics.Win.Xml.Schema
{
	using System;
	using System.Xml.XPath;
	using System.Xml.Schema;
	using Infragistics.Shared;

	public class XsdValueSetConstraint : XsdConstraintBase
	{
		#region Private Variables
		private bool foundValueSet = false;
		/// <summary>
		/// NotSet (-1) marks an occurrence limit that the schema did not give; the public
		/// properties then report 1.
		/// </summary>
		private int minOccurrences = NotSet;
		private int maxOccurrences = NotSet;
		#endregion Private Variables

		#region Constructor
		public XsdValueSetConstraint(string valueSetName, System.Xml.XPath.XPathDocument xpathDoc) : base(valueSetName, xpathDoc)
		{
		}
		#endregion Constructor

		#region Public Methods
		public XsdValueConstraint GetConstraintsOnXsdValue(string xsdValueName)
		{
			if (this.FoundValueSet == false)
				return null;

			if (xsdValueName == null || xsdValueName.Length == 0)
				return null;

			return new XsdValueConstraint(xsdValueName, this);
		}
		#endregion Public Methods

		#region Public Properties
		public bool FoundValueSet
		{
			get { return this.foundValueSet; }
		}

		public int MinOccurrences
		{
			get 
			{ 
				if (this.HasMinOccurrences == false)
					return 1;

				return this.minOccurrences;
			}
		}

		public bool HasMinOccurrences
		{
			get { return this.minOccurrences != NotSet; }
		}

		public int MaxOccurrences
		{
			get
			{
				if (this.HasMaxOccurrences == false)
					return 1;

				return this.maxOccurrences;
			}
		}

		public bool HasMaxOccurrences
		{
			get { return this.maxOccurrences != NotSet; }
		}

		public bool IsMaxOccurrencesUnbounded
		{
			get { return this.MaxOccurrences == Unbounded; }
		}
		#endregion Public Properties

		#region Protected Overridden

		protected override void ExtractConstraints()
		{
			System.Xml.XPath.XPathNodeIterator iter = this.SelectNodeSet(this.XPathToValueSet);

			// The walk stops at the first node that is not an element, so later matches are not
			// examined.
			while (iter.MoveNext() && XsdValueConstraint.GetNodeType(iter.Current) == XsdNodeType.Element)
			{
				if (this.IsElementValueSet(iter.Current.Clone()))
				{
					this.ExtractMinAndMaxOccurrences(iter.Current.Clone());
					this.foundValueSet = true;
				}
			}
		}
		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// unbounded becomes Int32.MaxValue; text Convert.ToInt32 cannot parse is ignored and the
		/// limit keeps its previous value.
		/// </summary>
		private void ExtractMinAndMaxOccurrences(System.Xml.XPath.XPathNavigator nav)
		{
			string minOccurs = nav.GetAttribute("minOccurs", string.Empty);
			if (XsdValueSetConstraint.HasText(minOccurs))
			{
				if (minOccurs == "unbounded")
					this.minOccurrences = XsdValueSetConstraint.Unbounded;
				else
				{
					try
					{
						this.minOccurrences = Convert.ToInt32(minOccurs);
					}
					catch { }
				}
			}

			string maxOccurs = nav.GetAttribute("maxOccurs", string.Empty);
			if (XsdValueSetConstraint.HasText(maxOccurs))
			{
				if (maxOccurs == "unbounded")
					this.maxOccurrences = XsdValueSetConstraint.Unbounded;
				else
				{
					try
					{
						this.maxOccurrences = Convert.ToInt32(maxOccurs);
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// A ref with a non-default maxOccurs counts as a value set at once, without following the
		/// ref or storing a navigator. Otherwise the ref is followed, and the declaration is stored
		/// for value lookups even when it is not complex.
		/// </summary>
		private bool IsElementValueSet(System.Xml.XPath.XPathNavigator nav)
		{
			if (XsdValueSetConstraint.HasAttribute("ref", nav))
			{
				if (XsdValueSetConstraint.HasNonDefaultMaxOccurs(nav))
					return true;

				this.MoveToReferencedObject(ref nav, XsdNodeType.Element);
			}

			this.XPathNavigatorToValueSetDefinition = nav.Clone();
			return IsDataTypeComplex(nav);
		}
		#endregion Private Methods

		#region Private Properties
		private static int NotSet
		{
			get { return -1; }
		}

		private static int Unbounded
		{
			get { return Int32.MaxValue; }
		}

		private string XPathToValueSet
		{
			get
			{
				string name = "\"" + this.ValueSetName + "\"";
				return string.Format("//*[@name={0}] | //*[@ref={0}]", name);
			}
		}
		#endregion Private Properties
	}
}
