using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Infragistics.Win
{
	#region OperatorCondition (concrete implementation)
	
	/// <summary>
	/// Represents a condition that performs a specified operation on the supplied compare value.
	/// </summary>
	[Serializable()]
	[LocalizedDescription("LD_OperatorCondition_ClassDescription")]
	[TypeConverter(typeof(OperatorCondition.OperatorConditionTypeConverter))]
	public class OperatorCondition : ICondition, ICloneable, ISerializable
	{
        #region Member Vars

		private const ConditionOperator DefaultConditionOperator = ConditionOperator.Equals;
        private ConditionOperator conditionOperator;

        private object compareValue = null;

        // cached regex 
		//
        private System.Text.RegularExpressions.Regex cachedRegEx;
        private System.Text.RegularExpressions.RegexOptions cachedRegExOptions;
        private string cachedRegExPattern;
		private bool isCaseSensitive = true;

        // property change notification
		//
        private EventHandler onChange;

        #endregion //Member Vars
	
		#region constructors

			#region Public

		/// <summary>
		/// Creates a new OperatorCondition.
		/// </summary>
		/// <param name="conditionOperator">Specifies the operation to be performed between the supplied compare value and a value passed in to the condition.</param>
		/// <param name="compareValue">Specifies the value to be compared with the value passed in to the condition.</param>
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue)
		{
			this.conditionOperator = conditionOperator;
			this.compareValue = compareValue;  
		}

		/// <summary>
		/// Creates a new OperatorCondition.
		/// </summary>
		/// <param name="conditionOperator">Specifies the operation to be performed between the supplied compare value and a value passed in to the condition.</param>
		/// <param name="compareValue">Specifies the value to be compared with the value passed in to the condition.</param>
		/// <param name="isCaseSensitive">If true, the condition's operations will be case sensitive.</param>
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue, bool isCaseSensitive)
			: this(conditionOperator, compareValue)
		{
			this.isCaseSensitive = isCaseSensitive;
		}
			#endregion //Public

			#region Protected - Infragistics Only

		/// <summary>
		/// Constructs an instance of Serialization.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The context.</param>
		protected OperatorCondition(SerializationInfo info, StreamingContext context)
		{
			// Get the values from info and assign them to the appropriate properties
			//
			SerializationInfoEnumerator infoenum = info.GetEnumerator();

			while (infoenum.MoveNext())
			{
				SerializationEntry entry = infoenum.Current;

				switch (entry.Name)
				{
					case "CompareValue":
						compareValue = Utils.DeserializeObjectProperty(entry) as object;
						break;
					case "ConditionOperator":
						conditionOperator = (ConditionOperator)Utils.DeserializeProperty(entry, typeof(ConditionOperator), ConditionOperator.Equals);
						break;
					case "IsCaseSensitive":
						isCaseSensitive = (bool)Utils.DeserializeProperty(entry, typeof(bool), true);
						break;
					default:
						Debug.Assert(false, string.Format("Deserialization failed on the OperatorCondition.  Unknown Property {0} was Specified", entry.Name));
						break;
				}
			}
		}
		#endregion //Protected - Infragistics Only

			#region Deprecated

		/// <summary>
		/// Creates a new OperatorCondition. This constructor is obsolete
		/// </summary>
		/// <param name="conditionOperator">Specifies the operation to be performed between the supplied compare value and a value passed in to the condition.</param>
		/// <param name="compareValue">Specifies the value to be compared with the value passed in to the condition.</param>
		/// <param name="isCaseSensitive">Specifies whether string comparisons should be case sensitive.</param>
		/// <param name="compareType">Specifies the type the compareValue parameter is converted to.  This argument is not serialized by the condition.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue, bool isCaseSensitive, Type compareType)
		{
			this.conditionOperator = conditionOperator;
			this.isCaseSensitive = isCaseSensitive;
			this.compareValue = ValueConstraint.ValueToDataValue(compareValue, compareType, null, String.Empty);
		}
			#endregion //Deprecated
	
		#endregion //constructors

	#region Properties

		#region Public

		#region IsCaseSensitive

		/// <summary>
		/// Returns true if operations performed by this condition are case sensitive.  If true, operations will be case sensitive.  If false, operations will not be case sensitive.
		/// </summary>
		[LocalizedDescription("LD_OperatorCondition_P_IsCaseSensitive")]
		[LocalizedCategory("LC_Behavior")]
		public bool IsCaseSensitive
		{
			get
			{
				return this.isCaseSensitive;
			}
			set
			{
				if (this.isCaseSensitive != value)
				{
					this.isCaseSensitive = value;

					this.FirePropertyChanged();
				}
			}
		}
		#endregion //IsCaseSensitive
		
		#region CompareValue
		/// <summary>
		/// Gets/sets the value used by this condition in the comparison operation performed in the Matches method.
		/// </summary>
		[LocalizedDescription("LD_OperatorCondition_P_CompareValue")]
        [Editor(typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		public object CompareValue
		{
			get
			{
				return this.compareValue;
			}
				
			set
			{    
				if (this.compareValue != value)
				{
					this.compareValue = value;

					this.FirePropertyChanged();
				}	
			}
		}	
		#endregion //CompareValue	

		#region ConditionOperator
		/// <summary>
		/// Gets/sets the operation to be performed by this condition when the Matches method is invoked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_OperatorCondition_P_ConditionOperator")]
		public ConditionOperator ConditionOperator
		{
			get
			{
				return this.conditionOperator;
			}
				
			set
			{    
				if (this.conditionOperator != value)
				{
					this.conditionOperator = value;
					this.FirePropertyChanged();				
				}	
			}
		}
		#endregion //ConditionOperator	
		
		#endregion //Public

		#region Private

		private static string ConvertToString(object val, bool convertToLower)
		{
			string returnValue = null;

			if (val != null)
			{
				returnValue = val.ToString();
			}

			if (convertToLower && returnValue != null)
				returnValue = returnValue.ToLower(CultureInfo.CurrentCulture);

			return returnValue;
		}

		private bool EvaluateMatchAsCompatibleTypes(object val1, object val2)
		{
			// if either of the values is null or the operator is not a numeric comparison
			// we can call EvaluateMatch to compare and return the result
			bool isNumericComparison = this.conditionOperator == ConditionOperator.Equals ||
				this.conditionOperator == ConditionOperator.NotEquals ||
				this.conditionOperator == ConditionOperator.GreaterThan ||
				this.conditionOperator == ConditionOperator.GreaterThanOrEqualTo ||
				this.conditionOperator == ConditionOperator.LessThan ||
				this.conditionOperator == ConditionOperator.LessThanOrEqualTo;

			if ( isNumericComparison == false )
				return EvaluateMatch(this.conditionOperator, val1, val2);
			else if (val1 == null || val2 == null ||
				System.DBNull.Value == val1 || System.DBNull.Value == val2)
				return EvaluateMatch(this.conditionOperator, val1, val2);

			object val1NumericValue = val1;
			object val2NumericValue = val2;
			
			if (Utilities.IsNumericType(val1NumericValue.GetType()) || Utilities.IsNumericType(val2NumericValue.GetType()))
			{
				// if either is numeric, attempt to convert both to a double value
				val1NumericValue = ValueConstraint.ValueToDataValue( val1, typeof(double), null, string.Empty );
				val2NumericValue = ValueConstraint.ValueToDataValue( val2, typeof(double), null, string.Empty );

				// if for some reason the conversion failed, convert both to string
				if ((val1NumericValue == null || val2NumericValue == null))
				{
					val1NumericValue = val1.ToString();
					val2NumericValue = val2.ToString();
				}
			}

			if (val1NumericValue.GetType() != val2NumericValue.GetType())
			{
				// a problem occurred doing the conversion so a value is not numeric.
				// convert both values to string
				val1NumericValue = val1NumericValue.ToString();
				val2NumericValue = val2NumericValue.ToString();
			}

			return EvaluateMatch(this.conditionOperator, val1NumericValue, val2NumericValue);
		}

		internal static bool EvaluateMatchHelper(ConditionOperator conditionOperator, object value, object compareValue, bool caseSensitive)
		{
			System.Text.RegularExpressions.Regex cachedRegEx = null;
			string cachedRegExPattern = null;
			System.Text.RegularExpressions.RegexOptions cachedRegExOptions = caseSensitive ? System.Text.RegularExpressions.RegexOptions.IgnoreCase : System.Text.RegularExpressions.RegexOptions.None;

			return OperatorCondition.EvaluateMatchHelper(conditionOperator, value, compareValue, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
		}

		internal static bool EvaluateMatchHelper(ConditionOperator conditionOperator, object value, object compareValue, bool caseSensitive, ref System.Text.RegularExpressions.Regex cachedRegEx, ref string cachedRegExPattern, ref System.Text.RegularExpressions.RegexOptions cachedRegExOptions)
		{
			object val1 = value;
			object val2 = compareValue;
			bool returnValue = false;

			switch (conditionOperator)
			{
				case ConditionOperator.Equals:
					returnValue = val1 != null || val2 != null ? 0 == Infragistics.Win.Utilities.DefaultCompare(val1, val2, !caseSensitive) : true;
					break;
				case ConditionOperator.NotEquals:
					returnValue = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Equals, val1, val2, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
					break;
				case ConditionOperator.LessThan:
                    // The last argument of Utilities.DefaultCompare indicates whether to ignore the case,
                    // so the caseSensitive value is reversed here
                    returnValue = Infragistics.Win.Utilities.DefaultCompare(val1, val2, !caseSensitive) < 0;
					break;
				case ConditionOperator.LessThanOrEqualTo:
                    returnValue = Infragistics.Win.Utilities.DefaultCompare(val1, val2, !caseSensitive) <= 0;
					break;
				case ConditionOperator.GreaterThan:
                    returnValue = Infragistics.Win.Utilities.DefaultCompare(val1, val2, !caseSensitive) > 0;
					break;
				case ConditionOperator.GreaterThanOrEqualTo:
                    returnValue = Infragistics.Win.Utilities.DefaultCompare(val1, val2, !caseSensitive) >= 0;
					break;
				case ConditionOperator.Like:
				{
					string strVal1 = ConvertToString(val1, !caseSensitive);
					string strVal2 = ConvertToString(val2, !caseSensitive);

					try
					{
						returnValue = (strVal1 != null && strVal2 != null) ? Microsoft.VisualBasic.CompilerServices.StringType.StrLike(strVal1, strVal2, caseSensitive == false ? CompareMethod.Text : CompareMethod.Binary) : false;
					}
					catch
					{
						returnValue = false;
					}
				}
					break;
				case ConditionOperator.Match:
				{
					if (val1 != null && val2 != null)
					{
						Regex reg = compareValue as Regex;

						if (reg == null)
						{
							string compareStr = ConvertToString(compareValue, false);

							if (compareStr != null)
							{
								// compile the regex pattern
								System.Text.RegularExpressions.RegexOptions regexOptions = System.Text.RegularExpressions.RegexOptions.ExplicitCapture;

								if (!caseSensitive)
									regexOptions |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;

								// use the cached Regex value if possible
								// 
								if (cachedRegEx != null && cachedRegExPattern == compareStr && cachedRegExOptions == regexOptions)
								{
									reg = cachedRegEx;
								}
								else
								{
									reg = new Regex(compareStr, regexOptions);

									// cache the regex value for later use
									cachedRegEx = reg;
									cachedRegExPattern = compareStr;
									cachedRegExOptions = regexOptions;
								}
							}
						}

						if (reg != null)
						{
							string strVal1 = ConvertToString(val1, !caseSensitive);

							// empty string is a legal return value
							returnValue = strVal1 != null ? reg.IsMatch(strVal1) : false;
						}
						else
						{
							// without a pattern the match operation returns false
						}
					}
				}
					break;
				case ConditionOperator.NotLike:
					returnValue = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Like, val1, val2, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.DoesNotMatch:
					returnValue = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Match, val1, val2, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.StartsWith:
				{
					string strVal1 = ConvertToString(val1, !caseSensitive);
					string strVal2 = ConvertToString(val2, !caseSensitive);

					if (strVal1 != null && strVal2 != null && strVal1.Length >= strVal2.Length)
						returnValue = 0 == string.Compare(strVal1, 0, strVal2, 0, strVal2.Length, !caseSensitive, CultureInfo.CurrentCulture);
				}
					break;

				case ConditionOperator.DoesNotStartWith:
					returnValue = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.StartsWith, val1, val2, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.EndsWith:
				{
					string strVal1 = ConvertToString(val1, !caseSensitive);
					string strVal2 = ConvertToString(val2, !caseSensitive);
                    
					returnValue = (strVal1 != null && strVal2 != null) ? strVal1.EndsWith(strVal2) : false;
				}
					break;

				case ConditionOperator.DoesNotEndWith:
				    returnValue = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.EndsWith, val1, val2, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
					break;

				case ConditionOperator.Contains:
				{
					string strVal1 = ConvertToString(val1, !caseSensitive);
					string strVal2 = ConvertToString(val2, !caseSensitive);

					returnValue = (strVal1 != null && strVal2 != null) ? strVal1.IndexOf(strVal2) >= 0 : false;
				}
					break;

				case ConditionOperator.DoesNotContain:
                    returnValue = !OperatorCondition.EvaluateMatchHelper(ConditionOperator.Contains, val1, val2, caseSensitive, ref cachedRegEx, ref cachedRegExPattern, ref cachedRegExOptions);
					break;

                case ConditionOperator.IsNullOrEmpty:
                    if (val1 != null && val1 != System.DBNull.Value)
                        returnValue = String.IsNullOrEmpty(val1.ToString()); 
                    else 
                        returnValue = true; // An operator of IsNullOrEmpty will return true with NULL
				    break;
            }

			return returnValue;
		}

		private bool EvaluateMatch(ConditionOperator conditionOperator, object val1, object val2)
		{
			return OperatorCondition.EvaluateMatchHelper(conditionOperator, val1, val2, this.IsCaseSensitive, ref this.cachedRegEx, ref this.cachedRegExPattern, ref this.cachedRegExOptions);
		}
        #endregion //Private

        #region Internal
        
        internal void Initialize(ConditionOperator conditionOperator, object compareValue)
        {
            this.conditionOperator = conditionOperator;
            this.compareValue = compareValue;
        }
        #endregion //Internal


		#region ShouldSerialize

		protected bool ShouldSerializeCompareValue()
		{
			return null != this.CompareValue;
		}

		protected bool ShouldSerializeConditionOperator()
		{
			return this.ConditionOperator != ConditionOperator.Equals;
		}

        /// <summary>
        /// Returns true if the value of IsCaseSensitive has been modified since this OperatorCondition was created.
        /// </summary>
        protected bool ShouldSerializeIsCaseSensitive()
        {
            return !this.IsCaseSensitive;
        }
		#endregion //ShouldSerialize

		#region Notification

        /// <summary>
        /// Raised when a property of this object is changed.
        /// </summary>
        public event EventHandler PropertyChanged
		{
			add
			{
                lock (this)
                    this.onChange = (EventHandler)System.Delegate.Combine(this.onChange, value);
			}

			remove
			{
                lock (this)
                    this.onChange = (EventHandler)System.Delegate.Remove(this.onChange, value);
			}
		}

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected void FirePropertyChanged()
        {
            if (null != this.onChange)
                this.onChange(this, EventArgs.Empty);
        }
    #endregion //Notification

	#endregion //Properties

	#region Methods

		#region Public

		#region Clone
		/// <summary>
		/// Creates a copy of this OperatorCondition.
		/// </summary>
		/// <returns>A copy of this OperatorCondition.</returns>
		public object Clone()
		{
			// to the extent possible, make a copy of the existing OperatorCondition
			ConditionOperator condOp = this.ConditionOperator;
			
			// clone the compare value if it supports cloning
			//
			object compareValue;
			ICloneable iCloneable = this.CompareValue as ICloneable;
			if ( null != iCloneable )
				compareValue = iCloneable.Clone( );
			else
				compareValue = this.CompareValue;

			OperatorCondition newOp = new OperatorCondition(condOp, compareValue);

			// add properties specific to the OperatorCondition type
			newOp.IsCaseSensitive = this.IsCaseSensitive;

			// return the copy of this OperatorCondition
			return newOp;
		}

			#endregion //Clone
		
			#region Matches
		/// <summary>
		/// Compares the supplied value to the object's compare value using the specified operator.
		/// </summary>
		/// <param name="value">Value to compare</param>
		/// <param name="contextProvider">The context provider.</param>
		/// <returns>Boolean indicating whether the comparison succeeded</returns>
		public bool Matches(object value, IConditionContextProvider contextProvider)
		 {      
			// this will return the result of the comparison operation specified in the constructor.
			return this.EvaluateMatchAsCompatibleTypes(value, this.compareValue);
		}
			#endregion //Matches

		#endregion //Public

		#region Protected / Private - Infragistics USE ONLY!!!

		/// <summary>
		/// ISerializable.GetObjectData Method
		/// Populates a SerializationInfo with the data needed to serialize the OperatorCondition
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeCompareValue())
				Utils.SerializeObjectProperty(info, "CompareValue", this.CompareValue);

			if (this.ShouldSerializeConditionOperator())
				Utils.SerializeProperty(info, "ConditionOperator", this.ConditionOperator);

			// Only persist value if it's different than the default.
			//
			if (this.ShouldSerializeIsCaseSensitive())
				Utils.SerializeProperty(info, "IsCaseSensitive", this.IsCaseSensitive);
		}
		#endregion //Protected / Private - Infragistics USE ONLY!!!

	#endregion // Methods

        #region OperatorConditionTypeConverter Class
        /// <exclude />
		public class OperatorConditionTypeConverter : TypeConverter
		{

			#region Methods

			#region Overriden Methods

			#region CanConvertTo

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (typeof(InstanceDescriptor) == destinationType)
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			#endregion //CanConvertTo	
	
			#region ConvertTo

			/// <summary>
			/// Does the specific conversion.
			/// </summary>
			/// <param name="context">The type descriptor context.</param>
			/// <param name="culture">The culture.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The destination type.</param>
			/// <returns>The converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (null == destinationType)
					throw new ArgumentNullException("destinationType");

				if (typeof(InstanceDescriptor) == destinationType && value is OperatorCondition)
				{
					// Get the OperatorCondition instance to be converted
					//
					OperatorCondition op = value as OperatorCondition;

					Type[] argTypes = {typeof(ConditionOperator), typeof(object), typeof(bool), typeof(Type)};
					ConstructorInfo ci = typeof(OperatorCondition).GetConstructor(argTypes);

					if (null != ci)
					{
						object compareValue = op.CompareValue;
						object[] args =	{
											op.ConditionOperator,
											compareValue,
											op.IsCaseSensitive,
											compareValue == null ? typeof(object) : compareValue.GetType()
										};

						return new InstanceDescriptor(ci, args, true);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
				
			#endregion //ConvertTo	

			#endregion //Overriden Methods

			#endregion //Methods
		}
        #endregion //OperatorConditionTypeConverter Class
	}
	#endregion //OperatorCondition (concrete implementation)

	#region FormulaCondition (concrete implementation)

	/// <summary>
	/// Represents a condition that dynamically evaluates the value of a specified formula to determine whether the condition
	/// has been met.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(FormulaCondition.FormulaConditionTypeConverter))]
	public class FormulaCondition : ICondition, ICloneable, ISerializable
	{

		#region Private Class FormulaConditionReferenceProvider

		private class FormulaConditionReferenceProvider : Infragistics.Win.CalcEngine.RefBase
		{
			private Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider;
			private IConditionContextProvider lastContextProvider;

			private Infragistics.Win.CalcEngine.UltraCalcValue formulaCompareValue;

			public FormulaConditionReferenceProvider(Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider)
			{
				this.formulaProvider = formulaProvider;
			}

			public IConditionContextProvider ContextProvider
			{
				get { return this.lastContextProvider; }
				set { this.lastContextProvider = value; }
			}

			public Infragistics.Win.CalcEngine.IFormulaProvider FormulaProvider
			{
				get { return this.formulaProvider; }
			}

			public override string AbsoluteName
			{
				get { return string.Format("{0}{1}/{2}", "//", "FormulaCondition", this.ElementName); }
			}

			public override Infragistics.Win.CalcEngine.RefBase BaseParent
			{
				get { return null; }
			}

			protected override Infragistics.Win.CalcEngine.IUltraCalcReference BuildReference(Infragistics.Win.CalcEngine.RefParser buildRP, bool forceDataRef)
			{
				string strBuildRP = buildRP.ToString();
            
				if (String.Compare(strBuildRP, this.ElementName, true) == 0 ||
					String.Compare(strBuildRP, this.AbsoluteName, true) == 0)
				{
					return this;
				}

				System.Collections.IEnumerator buildEnum = buildRP.GetEnumerator();

				if (buildRP.IsFullyQualified && buildEnum.MoveNext())
				{
					CalcEngine.RefTuple refTuple = (CalcEngine.RefTuple)buildEnum.Current;

					if (this.FormulaProvider != null && 
						this.FormulaProvider.CalcManager != null && 
						String.Compare(this.ElementName, refTuple.Name, true) != 0)
					{
						return this.FormulaProvider.CalcManager.GetReference(buildRP.ToString());
					}
				}

				Infragistics.Win.CalcEngine.IUltraCalcReference calcRef = this.FormulaProvider.Reference.CreateReference(buildRP.ToString());

				if (!(calcRef is Infragistics.Win.CalcEngine.UltraCalcException))
				{
					return calcRef;
				}

				return this.RefLoop(this, buildEnum, forceDataRef);
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference CreateReference(string inReference)
			{
				if (String.Compare(inReference, this.AbsoluteName, true) == 0)
					return this;

				return base.CreateReference(inReference);
			}

			public override string ElementName
			{
				get { return "ConditionValue"; }
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
			{
				return this.FindItem(name);
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, int index, bool isRelative)
			{
				if (name == this.ElementName)
					return this;

				if (this.formulaProvider != null &&
					this.formulaProvider.Reference is CalcEngine.RefBase)
				{
					Infragistics.Win.CalcEngine.RefBase refBase = (Infragistics.Win.CalcEngine.RefBase)this.formulaProvider.Reference;
					return refBase.FindItem(name, index, isRelative);
				}

				return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name);
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, string index)
			{
				if (name == this.ElementName)
					return this;

				if (this.formulaProvider != null &&
					this.formulaProvider.Reference is CalcEngine.RefBase)
				{
					Infragistics.Win.CalcEngine.RefBase refBase = (Infragistics.Win.CalcEngine.RefBase)this.formulaProvider.Reference;
					return refBase.FindItem(name, index);
				}

				return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name);
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name)
			{
				if (name == this.ElementName)
					return this;

				if (this.formulaProvider != null &&
					this.formulaProvider.Reference is CalcEngine.RefBase)
				{
					Infragistics.Win.CalcEngine.RefBase refBase = (Infragistics.Win.CalcEngine.RefBase)this.formulaProvider.Reference;
					
					return refBase.FindItem(name);
				}

				return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name);
			}

			protected override Infragistics.Win.CalcEngine.RefBase FindRoot()
			{
				return this;
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem(string name)
			{
				if (this.formulaProvider != null &&
					this.formulaProvider.Reference is CalcEngine.RefBase)
				{
					Infragistics.Win.CalcEngine.RefBase refBase = (Infragistics.Win.CalcEngine.RefBase)this.formulaProvider.Reference;
					return refBase.FindSummaryItem(name);
				}

				return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name);
			}

			public override Infragistics.Win.CalcEngine.IUltraCalcReference ResolveReference(Infragistics.Win.CalcEngine.IUltraCalcReference inReference, Infragistics.Win.CalcEngine.ResolveReferenceType referenceType)
			{
				// if the reference is within a formula provider context then get the manager correctly
				if (inReference.Context != null && inReference.Context is CalcEngine.IFormulaProviderEx)
				{
					CalcEngine.IFormulaProviderEx rpe = (CalcEngine.IFormulaProviderEx)inReference.Context;

					if (this.ContextProvider != null && this.ContextProvider.Context != null)
					{
						CalcEngine.IUltraCalcReference tempRef = rpe.GetReferenceFromContext(this.ContextProvider.Context);
						
						if (tempRef != null)
							return tempRef.ResolveReference(inReference, referenceType);
					}
				}

				return base.ResolveReference(inReference, referenceType);
			}

			public override Infragistics.Win.CalcEngine.UltraCalcValue Value
			{
				get { return this.formulaCompareValue; }
				set
				{
					if ( this.formulaCompareValue != value )
						this.formulaCompareValue = value;
				}
			}
		}
		#endregion //Private Class FormulaConditionReferenceProvider

		#region Member variables

		private Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider;
		private Infragistics.Win.CalcEngine.IUltraCalcFormula compiledFormula;
		private bool haveCompiledFormula = false;

		private string formula;

		private FormulaConditionReferenceProvider refProvider;

		#endregion Member variables

		#region constructors
		/// <summary>
		/// Creates a new FormulaCondition.
		/// </summary>
		/// <param name="provider">The formula provider to use when evaluating the formula.</param>
		public FormulaCondition(Infragistics.Win.CalcEngine.IFormulaProvider provider)
		{
			if (provider == null)
				throw new ArgumentNullException("provider");

			this.formulaProvider = provider;
			this.refProvider = new FormulaConditionReferenceProvider(provider);
		}

		/// <summary>
		/// Creates a new FormulaCondition.
		/// </summary>
		/// <param name="provider">The formula provider to use when evaluating the formula.</param>
		/// <param name="formula">The formula to evaluate when the Matches method is called.</param>
		public FormulaCondition(Infragistics.Win.CalcEngine.IFormulaProvider provider, string formula)
			: this(provider)
		{
			this.formula = formula;
		}

		/// <summary>
		/// Creates a new FormulaCondition.
		/// </summary>
		/// <param name="formula">The formula to evaluate when the Matches method is called.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public FormulaCondition(string formula)
		{
			this.Formula = formula;
		}

		/// <summary>
		/// Constructs an instance of Serialization.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The context.</param>
		protected FormulaCondition(SerializationInfo info, StreamingContext context)
		{
			// Get the values from info and assign them to the appropriate properties
			//
			SerializationInfoEnumerator infoenum = info.GetEnumerator();

			while (infoenum.MoveNext())
			{
				SerializationEntry entry = infoenum.Current;

				switch (entry.Name)
				{
					case "Formula":
						this.Formula = ((string)Utils.DeserializeProperty(entry, typeof(string), null)).ToString();
						break;
					default:
						Debug.Assert(false,
							"Deserialization failed on the FormulaCondition.  Unknown Property " +
							entry.Name + " was Specified");
						break;
				}
			}
		}
		#endregion //constructors

	#region Properties

		#region Public

		#region Formula
		/// <summary>
		/// Gets/sets the formula that will be evaluated when the Matches method is called
		/// </summary>
		public string Formula
		{
			get { return this.formula; }
			set 
			{
				if (this.formula != value)
				{
					this.formula = value;
					this.haveCompiledFormula = false;
                		
					this.FirePropertyChanged();
				}
			}
		}
		#endregion //Formula		
			
		#region FormulaProvider
		/// <summary>
		/// Gets/sets the object that will be used to process formulas that the condition evaluates.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public Infragistics.Win.CalcEngine.IFormulaProvider FormulaProvider
		{
			get  { return this.formulaProvider; }
			set 
			{                       
				if (this.formulaProvider != value)
				{
					this.formulaProvider = value;
					this.haveCompiledFormula = false;
					this.refProvider = new FormulaConditionReferenceProvider(this.formulaProvider);
                
					this.FirePropertyChanged();
				}
			}
		}	
		#endregion //FormulaProvider
		
		#region ReferenceProvider
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		public Infragistics.Win.CalcEngine.RefBase ReferenceProvider
		{
			get { return this.refProvider; }
		}

		#endregion //ReferenceProvider

		#endregion //Public

		#region ShouldSerialize

		protected bool ShouldSerializeFormula()
		{
			return null != this.Formula && this.Formula.Length > 0;
		}
		#endregion //ShouldSerialize

		#region Notification

		/// <summary>
		/// Raised when a property is changed using the Set method of the property.
		/// </summary>
		public event EventHandler PropertyChanged;

		/// <summary>
		/// Raises a PropertyChanged event.
		/// </summary>
		protected void FirePropertyChanged()
		{
			if (null != this.PropertyChanged)
				this.PropertyChanged(this, EventArgs.Empty);
		}
    #endregion //Notification

	#endregion //Properties

	#region Methods

		#region Public

		#region Clone

		/// <summary>
		/// Returns a copy of this FormulaCondition.
		/// </summary>
		/// <returns>A copy of this FormulaCondition.</returns>
		public object Clone()
		{
			FormulaCondition newCondition;
			
			if (this.formulaProvider == null)
				newCondition = new FormulaCondition(this.Formula);
			else
				newCondition = new FormulaCondition(this.formulaProvider, this.formula);

			newCondition.refProvider = this.refProvider;

			// return the copy of this FormulaCondition
			return newCondition;
		}
		#endregion //Clone

		#region Matches
		/// <summary>
		/// Evaluates the condition's formula given a value that is used to compare</summary>
		/// <param name="value">Value to compare</param>
		/// <param name="contextProvider">The context provider.</param>
		/// <returns>Boolean indicating whether the comparison succeeded</returns>
		/// <remarks>
		/// <p class="body">It is recommended that all conditions (and especially custom conditions) be written so as not to have any
		/// negative effects if the Matches method is called more than once without any changes to the input parameters or condition
		/// state between the Matches calls.</p>
		/// </remarks>
		public bool Matches(object value, IConditionContextProvider contextProvider)
		{
			if (this.formulaProvider != null)
			{
				if (this.formulaProvider.CalcManager != null)
				{
					// if the cached compiled formula isn't compiled
					if (this.haveCompiledFormula == false || this.compiledFormula == null)
					{
						this.compiledFormula = this.formulaProvider.CalcManager.CompileFormula(this.refProvider, this.formula);
						this.haveCompiledFormula = true;
					}

					if (this.refProvider.Value == null || this.refProvider.Value != null && this.refProvider.Value.Value != value)
						this.refProvider.Value = new CalcEngine.UltraCalcValue(value);

					// set the conditional contextProvider
					this.refProvider.ContextProvider = contextProvider;

					CalcEngine.UltraCalcValue returnValue = this.compiledFormula.Evaluate(this.refProvider);

					if (returnValue.IsBoolean)
					{
						return returnValue.ToBoolean();
					}
				}
			}

			// if the formula provider isn't set or is invalid or the result isn't convertible to boolean, return false
			return false;
		}
			#endregion //Matches

		#endregion //Public

		#region Protected/Private

		/// <summary>
		/// ISerializable.GetObjectData Method
		/// Populates a SerializationInfo with the data needed to serialize the FormulaCondition
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeFormula())
				Utils.SerializeProperty(info, "Formula", this.Formula);
		}
		#endregion //Protected/Private

	#endregion //Methods
		#region FormulaConditionTypeConverter Class
		/// <exclude />
		public class FormulaConditionTypeConverter : TypeConverter
		{
			#region Methods	
			#region Overrides

				#region CanConvertTo
				public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
				{
					if (typeof(InstanceDescriptor) == destinationType)
						return true;
					return base.CanConvertTo(context, destinationType);
				}
				#endregion //CanConvertTo

				#region ConvertTo
				/// <summary>
				/// Does the actual conversion.
				/// </summary>
				/// <param name="context">The type descriptor context.</param>
				/// <param name="culture">The culture.</param>
				/// <param name="value">The value to convert.</param>
				/// <param name="destinationType">The destination type.</param>
				/// <returns>The converted value.</returns>
				public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
				{
					if (null == destinationType)
						throw new ArgumentNullException("destinationType");

					if (typeof(InstanceDescriptor) == destinationType && value is FormulaCondition)
					{
						// Get the FormulaCondition instance to be converted
						//
						FormulaCondition item = value as FormulaCondition;

						ConstructorInfo ci = typeof(FormulaCondition).GetConstructor(new Type[] { typeof(string) });
						if (null != ci)
						{
							object[] args =
										{
											item.Formula
										};

							return new InstanceDescriptor(ci, args);
						}
					}
					return base.ConvertTo(context, culture, value, destinationType);
				}
				#endregion //ConvertTo

			#endregion //Overrides
            #endregion //Methods
        }
		#endregion //FormulaConditionTypeConverter Class 
	}
	#endregion //FormulaCondition (concrete implementation)
}
