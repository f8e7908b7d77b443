using System;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Reference to a row collection (dataview)
	/// </summary>
	internal class RowsCollectionReference : UltraGridRefBase
	{

		// Private members
		//
		private RowsCollection rows;
		private int parserInstanceVersion = 0;
		internal int resyncEventCounter = 0;
		internal int resyncEventSuspended = 0;

		/// <summary>
		/// Constructor for RowsCollectionReference
		/// </summary>
		/// <param name="rows">The row collection this object refers to.</param>
		internal RowsCollectionReference(RowsCollection rows) : base(rows.Layout, (object)rows)
		{
			this.rows = rows;
		}

		/// <summary>
		/// Increments the parserInstanceVersion.
		/// </summary>
		internal void BumpParserInstanceVersion()
		{
			this.parserInstanceVersion++;
		}

		/// <summary>
		/// ParserInstanceVersion property is used to tell the calculation engine that nested references 
		/// within this reference have changed.
		/// </summary>
		internal override int ParserInstanceVersion
		{
			get
			{
				int version = this.parserInstanceVersion;

				RowsCollection tempCollection = this.Rows;
				while( tempCollection.ParentRow != null )
				{
					tempCollection = tempCollection.ParentRow.ParentCollection;
					version += tempCollection.CalcReference.parserInstanceVersion;
				}

				return version;
			}
		}


		/// <summary>
		/// Row collection property 
		/// </summary>
		internal RowsCollection Rows
		{
			get{ return this.rows;}
		}

		/// <summary>
		/// Band property 
		/// </summary>
		internal UltraGridBand Band
		{
			get{ return this.Rows.Band;}
		}

		/// <summary>
		/// BandContext property 
		/// </summary>
		internal override UltraGridBand BandContext
		{
			get{ return this.Rows.Band;}
		}

		#region IUltraCalcReference Members

		/// <summary>
		/// Returns the name of this reference
		/// </summary>
		public override string ElementName
		{
			get{ return this.Band.CalcReferenceName;}
		}

		private string GroupByColumnReferenceName
		{
			get
			{
				UltraGridColumn groupByColumn = this.Rows.GroupByColumn;
				if( groupByColumn == null )
					return null;
				else
					return groupByColumn.FormulaHolder.NormalizedCalcReferenceName;
			}

		}

		/// <summary>
		/// Returns the parent of this reference
		/// </summary>
		public override Infragistics.Win.CalcEngine.RefBase BaseParent
		{
			get
			{
				if( this.Rows.ParentRow == null )
					return this.Band.Layout.CalcReference;
				else
					return this.Rows.ParentRow.CalcReference;
			}
		}

		/// <summary>
		/// Returns a reference for the specified child (column or band) name
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name)
		{
			UltraGridColumn col = RefUtils.GetColumn( this.Band, name, false );

			if( col == null )
			{
				return RefUtils.CreateMissingColumnReference( this.Band, name );
			}
			else if ( col.IsChaptered ) 
				return RefUtils.GetNestedBandReference( this.rows, name );
			else
				return RefUtils.GetNestedColumnReference( this.rows, col );
		}
		/// <summary>
		/// Returns a reference for the specified summary reference
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>

		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem(string name)
		{
			return RefUtils.GetSummaryValueReference( this.rows, name );

		}

		/// <summary>
		/// Returns a reference for the indexed cell value, or an nested child rows reference.
		/// </summary>
		/// <param name="name">Column or band name</param>
		/// <param name="index">Row index</param>
		/// <returns>A reference for the indexed column or nested band rows.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, string index)
		{
			if( this.Rows.IsGroupByRows && string.Compare( this.GroupByColumnReferenceName, name, true ) == 0 )
			{
				UltraGridRow row = RefUtils.FindGroupByRow( this.Rows, index );
				return RefUtils.GetRowReference( row );
			}

			return this.FindItem( name );
		}

		// Supported indexing inside row scrolling reference namespaces using an integer.
		// 
		/// <summary>
		/// Returns a reference to the row specified by the specified index.
		/// </summary>
		/// <param name="name">A column or band name</param>
		/// <param name="index">The index of the row in this collection.</param>
		/// <param name="isRelative">If true then index is relative, otherwise the index is absolute.</param>
		/// <returns></returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			if ( this.Rows.IsGroupByRows && string.Compare( this.GroupByColumnReferenceName, name, true ) == 0 )
			{
				if ( isRelative )
					return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( name, Infragistics.Shared.SR.GetString( "LER_Calc_RelativeIndexInvalid" ) );

				return RefUtils.GetRowReference( this.Rows, index, name );
			}

			return this.FindItem( name );
		}

		/// <summary>
		/// Returns all cells for the specified name
		/// </summary>
		/// <param name="name">The column name</param>
		/// <returns>All cells for the specified column name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
		{
			return this.FindItem( name );
		}

		private static Infragistics.Win.CalcEngine.IUltraCalcReference ResolveReferenceHelperHelper( Infragistics.Win.CalcEngine.RefTuple referenceTuple, UltraGridRefBase reference, Infragistics.Win.CalcEngine.ResolveReferenceType resolveReferenceType, RowsCollection rows, UltraGridRow rowContext )
		{
			bool referenceStillTied = referenceTuple.Marked;

			if ( ! referenceStillTied )
			{
				foreach ( Infragistics.Win.CalcEngine.RefTuple tuple in reference.ParsedReference )
				{
					if ( tuple.Marked )
					{
						referenceStillTied = true;
						break;
					}
				}
			}

			if ( referenceStillTied
				&& ! referenceTuple.Marked
				&& resolveReferenceType == Infragistics.Win.CalcEngine.ResolveReferenceType.NewReference )
				return reference;

			if ( reference is ColumnReference )
			{

				UltraGridColumn column = ((ColumnReference)reference).Column;
				Infragistics.Win.CalcEngine.IUltraCalcReference result = null;

				Infragistics.Win.CalcEngine.RefTuple.RefScope scope
					= resolveReferenceType == Infragistics.Win.CalcEngine.ResolveReferenceType.NewReference
					&& referenceStillTied
					? Infragistics.Win.CalcEngine.RefTuple.RefScope.All : referenceTuple.Scope;

				switch ( scope )
				{
					case Infragistics.Win.CalcEngine.RefTuple.RefScope.Any:
						{
							result =
								rowContext != null
								&& rowContext.Band == column.Band ? RefUtils.GetCellReference( rowContext, column )
								: RefUtils.GetNestedColumnReference( rows, column );

							return result;
						}
					case Infragistics.Win.CalcEngine.RefTuple.RefScope.Index:
						{

							Infragistics.Win.CalcEngine.RefBase columnRef = RefUtils.GetNestedColumnReference( rows,
								((ColumnReference)reference).Column ) as Infragistics.Win.CalcEngine.RefBase;

							int index = 0;
							foreach ( Infragistics.Win.CalcEngine.IUltraCalcReference cellReference in columnRef.References )
							{
								if ( index == referenceTuple.ScopeIndex )
									return cellReference;
								index++;
							}
						}
						break;
					case Infragistics.Win.CalcEngine.RefTuple.RefScope.RelativeIndex:
						{
							Infragistics.Win.CalcEngine.IUltraCalcReference rowReference =
								rowContext != null
								&& rowContext.Band == column.Band ? RefUtils.GetRowRelativeReference( rowContext, referenceTuple.ScopeIndex, null )
								: RefUtils.GetNestedColumnReference( rows, ( (ColumnReference)reference ).Column ) as UltraGridRefBase;


							if( !(rowReference is RowReferenceBase ) )
								return rowReference;

							result = RefUtils.GetCellReference( ((RowReferenceBase)rowReference).Row, column);
						}
						break;
					case Infragistics.Win.CalcEngine.RefTuple.RefScope.Identifier:
						{
							Infragistics.Win.CalcEngine.IUltraCalcReference rowReference = RefUtils.FindRowReference( rows, rowContext != null ? rowContext.Band : column.Band, referenceTuple.ScopeID, null);
							
							if (!(rowReference is RowReferenceBase))
								return rowReference;

							result = RefUtils.GetCellReference( ((RowReferenceBase)rowReference).Row, column);
						}
						break;

					case Infragistics.Win.CalcEngine.RefTuple.RefScope.All:
						{
							result = RefUtils.GetNestedColumnReference( rows, column );
						}
						break;
				}

				return result;
			}
			else
			{
				SummarySettingsReference summaryRef = ((SummarySettingsReference)reference);
				
				if( resolveReferenceType == Infragistics.Win.CalcEngine.ResolveReferenceType.NewReference )
					return RefUtils.GetNestedSummarySettingsReference( rows.TopLevelRowsCollection, summaryRef );

				// if from another band then send back nested reference
				if( rows.Band != summaryRef.Summary.Band )
					return RefUtils.GetNestedSummarySettingsReference( rows, summaryRef );

				return RefUtils.GetSummaryValueReference( rows, summaryRef.Summary );
			}
		}

		/// <summary>
		/// helper method to resolve references inside the RowsCollectionReference
		/// </summary>
		/// <param name="inReference">reference to be resolved</param>
		/// <param name="referenceType">reference type</param>
		/// <returns>returns newly resolved reference</returns>
		internal Infragistics.Win.CalcEngine.IUltraCalcReference ResolveReferenceHelper( Infragistics.Win.CalcEngine.IUltraCalcReference inReference, Infragistics.Win.CalcEngine.ResolveReferenceType referenceType, UltraGridRow rowContext )
		{		
			Infragistics.Win.CalcEngine.RefUnAnchored unAnchoredRef = inReference as Infragistics.Win.CalcEngine.RefUnAnchored;

			UltraGridRefBase reference = null != unAnchoredRef ? unAnchoredRef.WrappedReference as UltraGridRefBase : inReference as UltraGridRefBase;

			if ( reference is RangeReference )
			{
				RangeReference range = (RangeReference) reference;
				return range.GetResolvedRangeReference( this.rows, rowContext );
			}

			
			Infragistics.Win.CalcEngine.RefParser refParser = null != unAnchoredRef ? unAnchoredRef.RelativeReference :  null == reference ? null : reference.ParsedReference;
			bool nullRowContext = null == rowContext;

			Infragistics.Win.CalcEngine.RefTuple referenceTuple = null == refParser ? null : refParser.LastTuple;
			
			try
			{
				if (referenceTuple != null
					&& ( reference is ColumnReference || reference is SummarySettingsReference ) 
					)
				{		
					UltraGridBand newBand = reference is ColumnReference ? ((ColumnReference)reference).Column.Band : ((SummarySettingsReference)reference).Summary.Band;
					if (newBand != this.Band)
					{
						if( this.Band.IsDescendantOfBand( newBand ) )
						{
							UltraGridRow contextRow = rows.ParentRow;
							while( contextRow != null && newBand != contextRow.Band )
							{
								contextRow = contextRow.ParentRow;
							}

							Infragistics.Win.CalcEngine.IUltraCalcReference refResult = ResolveReferenceHelperHelper( referenceTuple, reference, referenceType, contextRow.ParentCollection, contextRow );
							
							if( refResult is Infragistics.Win.CalcEngine.UltraCalcReferenceError )
								return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( refParser.ToString(), ((Infragistics.Win.CalcEngine.UltraCalcReferenceError)refResult).Message );
							else
								return refResult;
						}
						else
						{
							RowsCollection parentRows = null;

							if( newBand.IsDescendantOfBand( this.Band ) )
							{
								if( rowContext != null )
								{
									UltraGridBand childBand = newBand;

									while( this.Band != childBand.ParentBand )
										childBand = childBand.ParentBand;

									parentRows = rowContext.ChildBands[childBand].Rows;

								}
								else
									parentRows = this.Rows;
							}
							else if ( newBand.Layout == this.Layout )
							{
								UltraGridBand parentBand = newBand;

								while ( Band.ParentBand != parentBand.ParentBand )
									parentBand = parentBand.ParentBand;

								parentRows = this.Rows.TopLevelRowsCollection.ParentRow.ChildBands[parentBand].Rows;

							}
							else
								return null;


							Infragistics.Win.CalcEngine.IUltraCalcReference refResult = ResolveReferenceHelperHelper( referenceTuple, reference, referenceType, parentRows, null );
							
							if( refResult is Infragistics.Win.CalcEngine.UltraCalcReferenceError )
								return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( refParser.ToString(), ((Infragistics.Win.CalcEngine.UltraCalcReferenceError)refResult).Message );
							else
								return refResult;
						}
					}
					else
					{

						RowsCollection temp = this.Rows;

						if( ( reference is ColumnReference && 
							( Infragistics.Win.CalcEngine.RefTuple.RefScope.All == referenceTuple.Scope
							||
							( nullRowContext && referenceTuple.Scope == Infragistics.Win.CalcEngine.RefTuple.RefScope.Any  )
							) ) 
							||
							reference is SummarySettingsReference )
						{
							if( null != refParser && refParser.IsRelative )
							{
								bool foundRelative = false;
								// Walk up one parent rows collection for each leading parent
								// tuple after the first one.
								foreach (Infragistics.Win.CalcEngine.RefTuple tuple in refParser)
								{
									if(Infragistics.Win.CalcEngine.RefTuple.RefType.Parent != tuple.Type)
									{
										break;
									}

									if( ! foundRelative )
										foundRelative = true;
									else
									{

										// if there wasnt a parent rows then
										// return an error ref.
										if (temp.ParentRow == null)
										{
											return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( inReference.AbsoluteName, "Invalid reference." );
										}
										temp = temp.ParentRow.ParentCollection;
									}
								}

								if( temp.Band != this.Band )
								{
									return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( refParser.ToString(), "Invalid reference." ); 
								}
							}
							else if ( reference is GroupLevelSummarySettingsReference )
							{
								GroupLevelSummarySettingsReference groupLevelSettingsRef = ((GroupLevelSummarySettingsReference)reference);

								RowsCollection groupRows = temp;
								// if this reference points to a summary on a different group by column, then we 
								// should create a nested reference to it
								while ( groupRows.ParentRow is UltraGridGroupByRow
									&& groupLevelSettingsRef.ParentReference.GroupByColumn != ((UltraGridGroupByRow)groupRows.ParentRow).Column )
								{
									groupRows = groupRows.ParentRow.ParentCollection;
								}

								// if we went up to a rows collection whose
								// parent is not a groupBy row then 
								// create a nested reference
								if ( groupRows.ParentRow == null || ! groupRows.ParentRow.IsGroupByRow )
									return RefUtils.GetNestedSummarySettingsReference( temp, groupLevelSettingsRef );
								else
									// otherwise set the temp to the groupby collection and keep going
									temp = groupRows;
							}
							else
								temp = temp.TopLevelRowsCollection;
						}

						Infragistics.Win.CalcEngine.IUltraCalcReference refResult = ResolveReferenceHelperHelper( referenceTuple, reference, referenceType, temp, rowContext );

						if( refResult is Infragistics.Win.CalcEngine.UltraCalcReferenceError )
							return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( refParser.ToString(), ((Infragistics.Win.CalcEngine.UltraCalcReferenceError)refResult).Message );
						else
							return refResult;
					}
				}
			}
			catch( System.Exception )
			{
				return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( refParser.ToString(), "Invalid reference." );
			}

			return null;
		}

		/// <summary>
		/// method to resolve references inside the RowsCollectionReference
		/// </summary>
		/// <param name="inReference">reference to be resolved</param>
		/// <param name="referenceType">reference type</param>
		/// <returns>returns newly resolved reference</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference ResolveReference( Infragistics.Win.CalcEngine.IUltraCalcReference reference, Infragistics.Win.CalcEngine.ResolveReferenceType referenceType )
		{
			Infragistics.Win.CalcEngine.IUltraCalcReference newReference = this.ResolveReferenceHelper( reference, referenceType, null  );
			if( newReference != null )
			{
				return newReference;
			}

			return base.ResolveReference( reference, referenceType );
		}

		/// <summary>
		/// Indicates whether the reference is disposed. If this is true, the reference will be garbage collected by the calc manager
		/// </summary>
		public override bool IsDisposedReference
		{
			get 
			{ 
				if( this.rows != null && this.rows.IsStillValid )
				{
					if( this.rows.ParentRow != null )
					{
						return this.rows.ParentRow.CalcReference.IsDisposedReference;
					}

					return false;
				}
				else
					return true; 
			}
		}

		/// <summary>
		/// Returns a hash code for this object
		/// </summary>
		/// <returns>Hash code of the underlying row collection</returns>
		public override int GetHashCode()
		{
			return this.rows.GetHashCode();
		}

		/// <summary>
		/// Returns a boolean indication whether this object is equal to the specified object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>True if the obj is equal to this object, false otherwise</returns>
		public override bool Equals(object obj)
		{
			if( obj is Infragistics.Win.CalcEngine.RefUnAnchored )
				return obj.Equals( this );

			RowsCollectionReference rowsRef = obj as RowsCollectionReference;

			if( rowsRef != null )
				return this.rows == rowsRef.rows;

			return false;
		}

		/// <summary>
		///  returns true if inReference is referencing a child of one of the row collections
		///  parent rows (i.e. one of its grand children)
		/// </summary>
		/// <param name="inReference">reference to be search for</param>
		/// <param name="isProperSubset">If true, indicates whether this reference must be a proper subset (grand parent, not parent).</param>
		/// <returns>Returns true if a match is found, otherwise returns false.</returns>
		protected override bool ContainsReferenceHelper( Infragistics.Win.CalcEngine.IUltraCalcReference inReference, bool isProperSubset  )
		{
			Infragistics.Win.CalcEngine.RefBase refBase = inReference as Infragistics.Win.CalcEngine.RefBase;

			UltraGridRefBase ugReference = RefUtils.GetUnderlyingReference( refBase ) as UltraGridRefBase; 



			if( isProperSubset )
			{
				if ( refBase is ColumnReference || refBase is BandReference )
				{
					return false;
				}
			}

			if( ! isProperSubset )
			{
				if ( ugReference is ColumnReference || ugReference is BandReference )
				{
					UltraGridBand referenceBand = this.Band;
					UltraGridBand comparisonBand = ugReference.BandContext;
					// If the reference band is null (which it can be because the row
					// collection has been detached from the grid) return false.
					// 
					if ( null != comparisonBand && null != referenceBand )
						return ( comparisonBand.IsTrivialDescendantOf( referenceBand ) );

					return false;
				}
			}

			// last check - get instance of NestedSummarySettings reference and check if it comes before this
			if( ugReference is NestedSummarySettingsReference )
			{
				return ((NestedSummarySettingsReference)ugReference).Rows.IsTrivialDescendantOf( this.Rows );
			}

			return base.ContainsReferenceHelper( inReference, isProperSubset );
		}
		#endregion // IUltraCalcReference Members
	}
}
