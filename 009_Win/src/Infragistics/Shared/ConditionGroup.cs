using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Shared
{
#region ConditionGroup
	/// <summary>
	/// A ConditionGroup is a collection of other ICondition objects that can include other ConditionGroups. The ConditionGroup
	/// is evaluated based on the CombineOperator, which can be "Or" for an OR combination, or "And" for an AND combination.
	/// </summary>
	[Serializable]
    [TypeConverter(typeof(ConditionGroup.ConditionGroupTypeConverter))]
    public class ConditionGroup : ICondition, ICloneable, IList, ICollection, IEnumerable, ISerializable
    {
		#region Constants
		private const LogicalOperator DefaultCombineOperator = LogicalOperator.Or;
        private const string GROUPLIST_SERIALIZATION_PREFIX = "ConditionList_";
        #endregion

        #region Private Variables

        private List<ICondition> list;
		private LogicalOperator combineOperator;

        private bool suppressPropertyChanged = false;

		#endregion

		#region CTOR
		/// <summary>
		/// ctor.
		/// </summary>
		public ConditionGroup()
		{
			list = new List<ICondition>();
		}

		/// <summary>
		/// ctor.
		/// </summary>
		/// <param name="list">The array of ICondition objects to add.</param>
		/// <param name="combineOperator">The operator to use when combining the child conditions, e.g. LogicalOperator.Or</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public ConditionGroup(ICondition[] list, LogicalOperator combineOperator)
		{
			this.list = new List<ICondition>(list);
			foreach (ICondition condition in this.list)
				condition.PropertyChanged += new System.EventHandler(this.Condition_PropertyChanged);
			this.CombineOperator = combineOperator;
		}
		#endregion

		#region CombineOperator
		/// <summary>
		/// The operator that should be used when combining the child conditions.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LogicalOperator CombineOperator 
		{
			get
			{
				return this.combineOperator;
			}
			set
			{
				if ( this.combineOperator != value )
				{
					this.combineOperator = value;

                    this.FirePropertyChanged();
				}
			}
		}
		#endregion

        #region Count
        /// <summary>
        /// The number of child conditions.
        /// </summary>
        public int Count { get { return ((ICollection)this).Count; } }
        #endregion

        #region this[]
        /// <summary>
        /// Returns the condition at the given <paramref name="index"/>
        /// </summary>
        public ICondition this[ int index ]
        {
            get { return this.list[ index ]; }
            set 
            {
                if ( this.list[ index ] != value )
                {
                    this.list[ index ].PropertyChanged -= new System.EventHandler( this.Condition_PropertyChanged );

                    this.list[ index ] = value;

                    this.list[ index ].PropertyChanged += new System.EventHandler( this.Condition_PropertyChanged );

                    this.FirePropertyChanged();
                }
            }
        }
        #endregion

        #region Public Methods

        #region Add

        /// <summary>
        /// Adds a new child condition
        /// </summary>
        /// <param name="condition">The condition to add.</param>
        public void Add( ICondition condition )
        {
            this.AddHelper( condition );
        }

        #endregion

        #region Remove

        /// <summary>
        /// Removes an existing child condition.
        /// </summary>
        /// <param name="condition">The condition to remove.</param>
        public void Remove( ICondition condition )
        {
            this.list.Remove( condition );

            condition.PropertyChanged -= new System.EventHandler( this.Condition_PropertyChanged );

            this.FirePropertyChanged();
        }

        #endregion

        #endregion // Public Methods

        #region Private Methods

        #region AddHelper
        private int AddHelper( ICondition condition )
		{
			int count = this.list.Count;

			this.list.Add( condition );

            condition.PropertyChanged += new System.EventHandler( this.Condition_PropertyChanged );

            this.FirePropertyChanged();

			return count;
		}
		#endregion

        #endregion // Private Methods

        #region Protected Methods

        #region ShouldSerializeCombineOperator
        /// <summary>
        /// Used at design-time to determine if the property should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeCombineOperator( )
        {
            return this.CombineOperator != ConditionGroup.DefaultCombineOperator;
        }

        #endregion

        #region ShouldSerializeList
        /// <summary>
        /// Used at design-time to determine if the property should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeList( )
        {
            return ( this.list != null ) ? this.list.Count > 0 : false;
        }

        #endregion

        #region FirePropertyChanged
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected void FirePropertyChanged( )
        {
            if ( this.PropertyChanged != null && this.suppressPropertyChanged == false )
                this.PropertyChanged( this, EventArgs.Empty );
        }

        #endregion

        #endregion // Protected Methods

        #region ICondition Members

        /// <summary>
        /// See <see cref="ICondition.PropertyChanged"/> for more information.
        /// </summary>
        public event System.EventHandler PropertyChanged;

        private void Condition_PropertyChanged( object sender, System.EventArgs e )
        {
            if ( this.PropertyChanged != null )
                this.PropertyChanged( sender, e );
        }

        #endregion

        #region Matches
        /// <summary>
        /// The Matches method is called to determine if a value satisfies a condition. It will be called on each child condition until 
        /// one of the child conditions is true when using LogicalOperator.Or, or which one of the child conditions in false for LogicalOperator.And
        /// </summary>
        /// <param name="value">The value to be tested for a match.</param>
        /// <param name="contextProvider">The object that can provide a ConditionContext for a specified value</param>
        /// <returns>True if the value matches the condition.</returns>
        public bool Matches(object value, IConditionContextProvider contextProvider)
        {
            bool foundMatch = false;

            // Iterate over all child conditions and determine hmatch based on the combine operator.
            for (int i = 0; i < this.list.Count; ++i)
            {
                ICondition tempCondition = this.list[i];

                if (tempCondition.Matches(value, contextProvider))
                {
                    if (this.CombineOperator == LogicalOperator.Or)
                        return true;

                    foundMatch = true;
                }
                else if (this.CombineOperator == LogicalOperator.And)
                    return false;
            }

			// Return what made a match.
			return foundMatch;
		}
		#endregion

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator over the child conditions.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
        }
        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)this.list).CopyTo(array, index);

            this.FirePropertyChanged();
        }

        int System.Collections.ICollection.Count
        {
            get { return this.list.Count; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return ((ICollection)this.list).IsSynchronized; }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get { return ((ICollection)this.list).SyncRoot; }
        }

        #endregion

        #region IList Members

        int System.Collections.IList.Add(object value)
        {
            return this.AddHelper(value as ICondition);
        }

        /// <summary>
        /// Clears the condition's List of any conditions
        /// </summary>
        public void Clear()
        {
            bool originalSuppressValue = this.suppressPropertyChanged;

            // Suppress property changed events while we clear all the values.
            this.suppressPropertyChanged = true;

            for (int i = this.list.Count - 1; i >= 0; --i)
                this.Remove(this.list[i]);

            this.suppressPropertyChanged = originalSuppressValue;

            this.FirePropertyChanged();
        }

        /// <summary>
        /// Determines if the given condition exists within the List
        /// </summary>
        /// <param name="value">Condition to check for in the List</param>
        /// <returns>True if the condition is in the List of valid conditions</returns>
        public bool Contains(object value)
        {
            return this.list.Contains(value as ICondition);
        }

        /// <summary>
        /// Gets the index of where the specified condition is within the List.
        /// </summary>
        /// <param name="value">The condition to look for in the List</param>
        /// <returns>The zero-based index of the condition if it exists in the List; otherwise, -1.</returns>
        public int IndexOf(object value)
        {
            return this.list.IndexOf(value as ICondition);
        }

        /// <summary>
        /// Inserts the given condition at the <paramref name="index">specified location</paramref> in the List.
        /// </summary>
        /// <param name="index">The zero-based index location where the condition should be inserted.</param>
        /// <param name="value">The condition to insert into the list of conditions</param>
        public void Insert(int index, object value)
        {
            ICondition condition = value as ICondition;

            if (condition == null)
                throw new ArgumentException("Only a value of type ICondition can be added to a ConditionGroup", "value");

            this.list.Insert(index, condition);

            condition.PropertyChanged += new System.EventHandler(this.Condition_PropertyChanged);

            this.FirePropertyChanged();
        }

        /// <summary>
        /// Determines if the List has a fixed size.
        /// </summary>
        /// <returns>True if the List has a fixed size. False otherwise.</returns>
        /// <remarks>
        /// <para>This method will always return false.</para>
        /// </remarks>
        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// Determines if the List is read-only.
        /// </summary>
        /// <returns>True if the List is a read-only. False otherwise.</returns>
        /// <remarks>
        /// <para>This method will always return false.</para>
        /// </remarks>
        public bool IsReadOnly
        {
            get { return false; }
        }

        void System.Collections.IList.Remove(object value)
        {
            this.Remove(value as ICondition);
        }

        /// <summary>
        /// Removes the condition at the specified index from the List.
        /// </summary>
        /// <param name="index">The index of the condition to remove.</param>
        public void RemoveAt(int index)
        {
            ICondition condition = this.list[index];
            this.Remove(condition);
        }

        /// <summary>
        /// Gets or sets the ICondition at the specified index from the list.
        /// </summary>
        object System.Collections.IList.this[int index]
        {
            get { return this[index]; }
            set 
            {
                if ( !(value is ICondition) )
                    throw new ArgumentException("Value must be of type ICondition");

                this[index] = value as ICondition;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Returns a copy of this object. The copy is made through recursion - the sub-conditions are cloned as well.
        /// </summary>
        public object Clone()
        {
            List<ICondition> cloneList = new List<ICondition>(this.Count);

            for (int i = 0; i < this.Count; ++i)
            {
                cloneList.Add((ICondition)this[i].Clone());
            }
            ConditionGroup conditionGroup = new ConditionGroup();
            conditionGroup.list = cloneList;
            foreach (ICondition condition in cloneList)
                condition.PropertyChanged += new System.EventHandler(conditionGroup.Condition_PropertyChanged);
            conditionGroup.CombineOperator = this.CombineOperator;
            
            return conditionGroup;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Serialization member.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeList())
            {
                for (int i = 0; i < this.Count; ++i )
                {
                    Utils.SerializeObjectProperty(info, ConditionGroup.GROUPLIST_SERIALIZATION_PREFIX + i.ToString(), this[i] as object);
                }
            }

            if (this.ShouldSerializeCombineOperator())
            {
                Utils.SerializeProperty(info, "CombineOperator", this.CombineOperator);
            }
        }

        /// <summary>
        /// Serialziation constructor.
        /// </summary>
        protected ConditionGroup(SerializationInfo info, StreamingContext context)
            : this()
        {
            SerializationInfoEnumerator en = info.GetEnumerator();
            while (en.MoveNext())
            {
                SerializationEntry e = en.Current;

                if (e.Name.Length > GROUPLIST_SERIALIZATION_PREFIX.Length && e.Name.Substring(0, GROUPLIST_SERIALIZATION_PREFIX.Length) == GROUPLIST_SERIALIZATION_PREFIX)
                {
                    object o = Utils.DeserializeObjectProperty(e);
                    ICondition condition = o as ICondition;
                    this.list.Add(condition);
                    condition.PropertyChanged += new System.EventHandler(this.Condition_PropertyChanged);
                }
                else if (e.Name == "CombineOperator")
                {
                    LogicalOperator operatorValue = (LogicalOperator)Utils.DeserializeProperty(e, typeof(LogicalOperator), ConditionGroup.DefaultCombineOperator);
                    this.CombineOperator = operatorValue;
                }
            }
        }

        #endregion

        #region ICondition Type Converter and Editor

        /// <summary>
        /// Type converter that allows a ConditionGroup to be persisted by the designer.
        /// </summary>
        public class ConditionGroupTypeConverter : TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }
            
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException("destinationType");

                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&  value is ConditionGroup)
                {
                    // create instance descriptor using the list and operator constructor
                    ConditionGroup conditionGroup = value as ConditionGroup;
                    System.Reflection.ConstructorInfo ci = typeof(ConditionGroup).GetConstructor(new Type[] { typeof(ICondition[]), typeof(LogicalOperator)});
                    if (ci != null)
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { conditionGroup.list.ToArray(), conditionGroup.CombineOperator }, true);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion
    }
    #endregion
}
