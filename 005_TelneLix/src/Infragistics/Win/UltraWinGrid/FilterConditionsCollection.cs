using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A collection of <see cref="FilterCondition"/> objects used to specify conditions for limiting what rows are visible.
	/// </summary>
	/// <remarks>
	/// <p class="body">A <b>FilterConditionCollection</b> contains a collection of <see cref="FilterCondition"/> objects. They are 
	/// combined using <a href="Infragistics.Win.UltraWinGrid.FilterLogicalOperator.html">FilterLogicalOperator</a> values
	/// specified in the <see cref="ColumnFilter.LogicalOperator"/> property of the associated 
	/// <a href="Infragistics.Win.UltraWinGrid.ColumnFilter.html">ColumnFilter</a>' to produce a single 
	/// <a href="Infragistics.Win.UltraWinGrid.FilterCondition.html">FilterCondition</a> used to determine when the 
	/// <a href="Infragistics.Win.UltraWinGrid.UltraGridRow.html">UltraGridRow</a> is Visible. A list of existing FilterConditions
	/// can be obtained from the <see cref="ColumnFilter.FilterConditions"/> property of a column filter
	/// in the <see cref="ColumnFilter"/>.</p>
	/// </remarks>
	[Serializable]
	public class FilterConditionsCollection : SubObjectsCollectionBase,
                                              ISerializable
	{
		private ColumnFilter columnFilter;

		internal FilterConditionsCollection(ColumnFilter columnFilter)
		{
			if (columnFilter == null)
			{
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_130"), SR.GetString("LE_ArgumentNullException_329"));
			}

			this.columnFilter = columnFilter;
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected FilterConditionsCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry serializationEntry in info)
			{
				// deserialize the filter conditions, including those of derived types
				//
				Type filterConditionType = typeof( FilterCondition );
                
				if ( filterConditionType == serializationEntry.ObjectType
					|| filterConditionType.IsAssignableFrom( serializationEntry.ObjectType ) )
				{
					FilterCondition filterCondition = (FilterCondition)Utils.DeserializeProperty( serializationEntry, typeof(FilterCondition), null );
					if ( filterCondition != null )
					{
						this.InternalAdd( filterCondition );
					}
				}
				else
				{
					string entryName = serializationEntry.Name;

					switch (entryName)
					{
						case "Tag":
							this.DeserializeTag(serializationEntry);
							break;
					}

				}
			}
		}


		internal ColumnFilter ColumnFilter
		{
			get
			{
				return this.columnFilter;
			}
		}

		internal UltraGridColumn Column
		{
			get 
			{
				return this.ColumnFilter.Column;
			}
		}

        /// <summary>
        /// Specifies the initial capacity of the internal arrays. This is for optimization purposes.
        /// </summary>
        protected override int InitialCapacity
        {
            get 
            { 
                // We will rarely have more than 2 conditions.
                // 
                return 2;
            }
        }


        /// <summary>
        /// Returns true if the object cannot be modified.
        /// </summary>
        /// <remarks>
		/// For this class, <b>FilterConditionsCollection</b> not editable in the grid: FilterConditions are to be initialized
		/// using properties of individual ColumnFilters instead.
        /// </remarks>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

		
		/// <summary>
		/// Called when a sub object notifies that one of its properties changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			NotifyPropChange( PropertyIds.FilterConditions );
		}

		/// <summary>
		/// Implements Serialization for <see cref="FilterCondition" /> objects.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context) 
		{
			this.SerializeTag( info );

			// Serialize the filter conditions, using their indexes as the keys.
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty( info, i.ToString(), (object)this[ i ] );
		}

        #region InternalXXXX Methods

		internal void InitializeFrom( FilterConditionsCollection source )
		{



			if ( source.ShouldSerializeTag() )
			{
				this.tagValue = source.tagValue;
			}


			this.Clear();

			for ( int i = 0; i < source.Count; i++ )
			{
				// Add copies of the source conditions so that the collections
				// don't share the same filter condition objects.
				//
				this.Add( (FilterCondition)source[i].Clone( ) );
			}

			
		}


        #endregion InternalXXXX Methods
        #region Methods

        #region Add

        /// <summary>
        /// Adds a new <see cref="FilterCondition"/> to the collection and sets its column property.
        /// </summary>
        /// <param name="filterCondition">A <see cref="FilterCondition"/> instance</param>
        /// <seealso cref="FilterCondition"/>
		public void Add(FilterCondition filterCondition)
		{
			filterCondition.Initialize( this );
			
			this.InternalAdd( filterCondition );
			
			
			this.FilterConditionAdded(filterCondition);

		}

		/// <summary>
		/// Adds a new <see cref="FilterCondition"/> with specified operator and operand to the collection and sets its column property.
		/// </summary>
		/// <param name="comparisonOperator">Comparison operator</param>
		/// <param name="specialOperand">Special operand to compare rows against</param>
		/// <seealso cref="FilterCondition"/>
		public FilterCondition Add(FilterComparisionOperator comparisonOperator, SpecialFilterOperand specialOperand)
		{
			return this.Add(comparisonOperator, specialOperand as object);
		}

        /// <summary>
        /// Adds a new <see cref="FilterCondition"/> with specified operator and operand to the collection and sets its column property.
        /// </summary>
        /// <param name="comparisionOperator">Comparison operator</param>
        /// <param name="compareValue">Compare value</param>
        /// <seealso cref="FilterCondition"/>
        public FilterCondition Add(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            FilterCondition filterCondition = new FilterCondition( this, comparisionOperator, compareValue );

            this.InternalAdd((SubObjectBase)filterCondition);
			
			
            this.FilterConditionAdded(filterCondition);

            return filterCondition;
        }

        private void FilterConditionAdded(FilterCondition filterCondition)
        {
            filterCondition.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
            this.NotifyPropChange( PropertyIds.Add );
        }

        #endregion // Add

        #region Clear

        /// <summary>
        /// Clears the entire collection.
        /// </summary>
        public void Clear()
        {
            if ( this.Count > 0 )
            {
                for( int i = 0; i < this.Count; i++ )
                {
                    FilterCondition filterCondition = this[i];

                    filterCondition.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                }

				this.InternalClear();
            
            
                this.NotifyPropChange( PropertyIds.Clear );
            }
			else 
				this.ColumnFilter.ClearEditModeInfo();
        }
        #endregion Clear

        #region RemoveAt

        /// <summary>
        /// Removes the <see cref="FilterCondition"/> at the specified postion in the collection.
        /// </summary>
        /// <param name="index">The index of the filter condition to remove.</param>
        public void RemoveAt(int index)
        {
            this.Remove( this[index] );
        }

        #endregion RemoveAt

        #region Remove

        /// <summary>
        /// Removes the specified <see cref="FilterCondition"/> from the collection.
        /// </summary>
        /// <param name="filterCondition">The <see cref="FilterCondition"/> object to be removed from the collection.</param>
        public void Remove( FilterCondition filterCondition )
        {
            if ( this.Contains(filterCondition) )
                filterCondition.SubObjectPropChanged -= this.SubObjectPropChangeHandler; 

			// Call InternalRemove because we dont want to call OnRemoved and/or OnRemoving.
			this.InternalRemove( filterCondition );

			this.NotifyPropChange( PropertyIds.Remove );
        }

		#endregion //Remove

        #endregion // Methods

        #region Properties

        #region Item
        /// <summary>
        /// Returns the FilterCondition at the specified postion in the collection.
        /// </summary>
        /// <param name="index">The position of the FilterCondition in the collection.</param>
        /// <value>An instance of the <see cref="FilterCondition"/> collection.</value>
        public FilterCondition this[int index]
        {
            get
            {
                return (FilterCondition)this.GetItem(index);
            }
        }
        #endregion Item

		#endregion //Properties

      
		#region Array Methods
        #region CopyTo
        /// <summary>
        /// Copies the entire collection into an existing array at a specified postion within the array.
        /// </summary>
        /// <param name="array">An array of filter condition objects.</param>
        /// <param name="index">The position in the array to start the insertion</param>
        public void CopyTo(FilterCondition[] array, int index)
		{
			base.CopyTo(array, index);
		}
    #endregion CopyTo
		#endregion //Array Methods
	}

    
}
