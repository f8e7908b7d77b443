using System;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base class for all reference types in ultraGrid formulas
	/// </summary>
	internal abstract class UltraGridRefBase : RefBase
	{
		private UltraGridLayout layout;
		private object context;
		private int verifiedParserInstanceVersion;

		internal bool disableRecalcDeferredOverride = false;

		/// <summary>
		/// Constructor. Initilizes this UltraGridRefBase as an unanchored reference (that is relative to nothing)
		/// </summary>
		/// <param name="layout"></param>
		/// <param name="context"></param>
		internal UltraGridRefBase(UltraGridLayout layout, object context)
		{
			if (layout == null)
				throw new ArgumentNullException("layout");

			this.layout = layout;
			this.context = context;
		}

		#region ParserInstanceVersion


		/// <summary>
		/// Returns the version of the parser instance. One use of this property is to ensure that the parser instance, new instance that
		/// the base RefBase class may hand out when it's name is dirtied, is in sync with the UltraGridRefBase derived class. For 
		/// example, columns ids of columns are used in rebuilding the name. If the client changes these ids after we have given out 
		/// the parsed instance of ColumnReferences, they will get out of sync. To ensure that they remain in sync, we can check the
		/// verifiedParserInstanceVersion in the parser instance property. If it doesn't match with this value, we can recreate the parser
		/// instance.
		/// </summary>
		internal virtual int ParserInstanceVersion
		{
			get { return 0; }
		}

		/// <summary>
		/// Returns reference in parsed format. If the name or the reference have changed or if this is the first time this property is 
		/// called then it will call ReferenceNameChanged(). 
		/// This property is made virtual so references that rely on something else in addition to
		/// name and RelativeContext properties to tell them the proper parsed instance version can override this property.
		/// </summary>
		public override RefParser ParsedReference
		{
			get
			{
				if ( verifiedParserInstanceVersion != this.ParserInstanceVersion )
				{
					this.ParsedReference = null;
					verifiedParserInstanceVersion = this.ParserInstanceVersion;
				}

				return base.ParsedReference;
			}
			set
			{
				base.ParsedReference = value;
			}
		}

		#endregion // ParserInstanceVersion

		/// <summary>
		/// Layout of this reference
		/// </summary>
		internal UltraGridLayout Layout { get { return layout; } }

		/// <summary>
		/// Grid of this reference
		/// </summary>
		internal UltraGridBase Grid { get { return this.Layout.Grid; } }

		/// <summary>
		/// Band of the current context, returns null if there is no current context. Retrieve this property from a leaf node and it
		/// will walk up the reference tree, to the closet context (band or column) and get the band context from there.
		/// </summary>
		internal virtual UltraGridBand BandContext
		{
			get
			{
				if (this.Context is UltraGridBand)
					return (UltraGridBand)this.Context;
				else if (this.ColumnContext != null)
					return this.ColumnContext.Band;
				else if (this.BaseParent is UltraGridRefBase)
					return ((UltraGridRefBase)this.BaseParent).BandContext;
				else
					return null;
			}
		}

		/// <summary>
		/// Column of the current context, returns null if there is no current context. Retrieve this property from a leaf node and it
		/// will walk up the reference tree, to the closet context (band or column) and get the column context from there.
		/// </summary>
		internal virtual UltraGridColumn ColumnContext
		{
			get
			{
				if (this.Context is UltraGridColumn)
					return (UltraGridColumn)this.Context;
				else if (this.BaseParent is UltraGridRefBase)
					return ((UltraGridRefBase)this.BaseParent).ColumnContext;
				else
					return null;

			}
		}

		/// <summary>
		/// CalcManager from the layout
		/// </summary>
		protected Infragistics.Win.CalcEngine.IUltraCalcManager CalcManager { get { return this.Layout.CalcManager; } }

		internal virtual void InvalidateUIElement()
		{
			if (this.Layout != null)
				this.Layout.DirtyGridElement();
		}

		/// <summary>
		/// Notifies the calculation engine that the value of this reference has changed, what it tells the CalcManager is that 
		/// the value for this reference has changed, and will cause it to notify all references depending on it.
		/// </summary>
		internal void NotifyCalcEngineValueChanged()
		{
			if (this.CalcManager != null)
				this.CalcManager.NotifyValueChanged(this);
		}

		// ResolveReference and ResolveAbsoluteReference expect the FindRoot
		// method to return the root defined in the Layout.
		//
		/// <summary>
		/// Returns the root of this reference (the layout)
		/// </summary>
		/// <returns>Returns the layout</returns>
		protected override RefBase FindRoot()
		{
			return Layout.CalcReference;
		}

		/// <summary>
		/// Finds references were the final section of the reference is the argument passed in. For UltraGridRefBase an error
		/// reference is returned.
		/// </summary>
		/// <param name="name">Section of the reference to be found</param>
		/// <returns>Will always return a UltraCalcReferenceError with a NotSupportedException as inner exception.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference  FindItem(string name)
		{
			return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name, new System.NotSupportedException());
		}

		/// <summary>
		/// Finds references were the final section of the reference is the argument passed in. For UltraGridRefBase an error
		/// reference is returned.
		/// </summary>
		/// <param name="name">Section of the reference to be found</param>
		/// <returns>Will always return a UltraCalcReferenceError with a NotSupportedException as inner exception.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference  FindAll(string name)
		{
			return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name, new System.NotSupportedException());
		}

		/// <summary>
		/// Finds references were the final section of the reference is the argument passed in. For UltraGridRefBase an error
		/// reference is returned.
		/// </summary>
		/// <param name="name">Section of the reference to be found</param>
		/// <param name="index">Index of row within collection.</param>
		/// <returns>Will always return a UltraCalcReferenceError with a NotSupportedException as inner exception.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference  FindItem(string name, string index)
		{
			return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name, new System.NotSupportedException());
		}

		/// <summary>
		/// Finds references were the final section of the reference is the argument passed in. For UltraGridRefBase an error
		/// reference is returned.
		/// </summary>
		/// <param name="name">Section of the reference to be found</param>
		/// <param name="index">Index of row within collection.</param>
		/// <param name="isRelative">if true then index parameter represents an index relative to the curent collection (curRows).</param>
		/// <returns>Will always return a UltraCalcReferenceError with a NotSupportedException as inner exception.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference  FindItem(string name, int index, bool isRelative)
		{
			return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name, new System.NotSupportedException());
		}

		/// <summary>
		/// Finds references were the final section of the reference is the argument passed in. For UltraGridRefBase an error
		/// reference is returned.
		/// </summary>
		/// <param name="name">Section of the reference to be found</param>
		/// <returns>Will always return a UltraCalcReferenceError with a NotSupportedException as inner exception.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem(string name)
		{
			return new Infragistics.Win.CalcEngine.UltraCalcReferenceError(name, new System.NotSupportedException());
		}

		/// <summary>
		/// Returns the context of the reference
		/// </summary>
		public override object Context
		{
			get
			{
				return this.context;
			}
		}

		protected virtual bool ContainsReferenceHelper(Infragistics.Win.CalcEngine.IUltraCalcReference inReference, bool isProperSubset)
		{
			Infragistics.Win.CalcEngine.RefBase inRef = inReference as Infragistics.Win.CalcEngine.RefBase;
			UltraGridRefBase inGridReference = RefUtils.GetUnderlyingReference( inRef ) as UltraGridRefBase;
			bool isRefNonNull = null != inGridReference;

			// We need to specifically check for ColumnReferences / CellReferences.
			// 
			if ( null != inRef && isRefNonNull )
			{
				// Compare cell reference's Cell.Column with this column reference's column
				if ( null != inRef as CellReference && null != this as ColumnReference )
				{
					return ((CellReference)inRef).Cell.Column == ((ColumnReference)this).Column;
				}
				else if ( null != this as SummarySettingsReference && null != inRef as SummarySettingsReference )
				{
					// The SummarySettings or SummaryValue are subclassed for row summaries by band
					// so we need to test by key
					//
					return string.Equals( this.NormalizedAbsoluteName, inRef.NormalizedAbsoluteName );
				}

				// Since we are mostly dealing with nested references where their rows collections are 
				// the root row collection (ie created by calling GetRowsCollection on the root row collection),
				// we need to compare only when this reference and inReference are band/column references.
				// 
				Infragistics.Win.CalcEngine.RefParser rp1 = this.ParsedReference;
				Infragistics.Win.CalcEngine.RefParser rp2 = inRef.ParsedReference;
				if ( ! ( rp1.IsFullyQualified || rp1.IsRoot ) || ! ( rp2.IsFullyQualified || rp2.IsRoot ) 
					|| rp1.TupleCount <= 0 || rp2.TupleCount <= 0 )
					return false;

				bool isEqual = isProperSubset ? rp1[0].IsSubset( rp2[0] ) : rp1[0].Contains( rp2[0] );
				if ( ! isEqual )
					return false;

				List<RefTuple> list1 = RefUtils.InsertGroupByColumnTuples( Layout, rp1 );
				List<RefTuple> list2 = RefUtils.InsertGroupByColumnTuples( Layout, rp2 );
				if ( null != list1 && null != list2 && list1.Count <= list2.Count )
				{
					bool ret = true;
					for ( int i = 0; ret && i < list1.Count; i++ )
						ret = isProperSubset ? list1[i].IsSubset( list2[i] ) : list1[i].Contains( list2[i] );

					return ret;
				}
			}

			return base.ContainsReference( inReference );
		}

		/// <summary>
		/// Returns false if the change to the reference would require more information than is contained within the reference itself to calculate.
		/// </summary>
		/// <param name="inReference">The reference to check against this one</param>
		/// <returns>False if a change to inReference would affect this one.</returns>
		public override bool ContainsReference(Infragistics.Win.CalcEngine.IUltraCalcReference inReference)
		{
			return this.ContainsReferenceHelper( inReference, false );
		}

		/// <summary>
		/// Returns false if the change to the reference may require more information than is contained within the reference itself to calculate.
		/// </summary>
		/// <param name="inReference">The reference to check against this one</param>
		/// <returns>False if a change to inReference may affect this one.</returns>
		public override bool IsSubsetReference(Infragistics.Win.CalcEngine.IUltraCalcReference inReference)
		{
			return this.ContainsReferenceHelper( inReference, true );
		}

		internal static Infragistics.Win.CalcEngine.IUltraCalcReference FilterReference( Infragistics.Win.CalcEngine.IUltraCalcReference result )
		{
			NestedReference nestedRef = RefUtils.GetUnderlyingReference( result ) as NestedReference; 
			Infragistics.Win.CalcEngine.RefBase rrBase = null;

			if ( null != nestedRef && nestedRef.Rows.IsRootRowsCollection )
			{
				if ( null != nestedRef as NestedColumnReference )
					rrBase = RefUtils.GetColumnReference( ((NestedColumnReference)nestedRef).Column );
				else if ( null != nestedRef as NestedBandReference )
					rrBase = RefUtils.GetBandReference( ((NestedBandReference)nestedRef).Band );
				else if ( null != nestedRef as NestedSummarySettingsReference )
					rrBase = ((NestedSummarySettingsReference)nestedRef).SummaryReference;
			}
			// In addition to nested summary settings, we need to do the same for summaries of other rows
			// collection as well (like rows(1).OtherRowsCollection).Summaries refernece).
			// 
			else
			{
				SummaryValueReference svr = RefUtils.GetUnderlyingReference( result ) as SummaryValueReference;
				if ( null != svr && svr.SummaryValue.ParentRows.IsRootRowsCollection )
					rrBase = RefUtils.GetSummarySettingsReference( svr.SummaryValue.SummarySettings );
			}

			if ( null != rrBase && rrBase != nestedRef )
			{
				if ( result is RefUnAnchored )
				{
					RefUnAnchored dst = new RefUnAnchored( rrBase );
					dst.RelativeReference = ((RefUnAnchored)result).RelativeReference;
					rrBase = dst;
				}

				return rrBase;
			}

			return result;
		}

		/// <summary>
		/// Returns a reference to the value represented by referenceName.
		/// </summary>
		/// <param name="referenceName">A string representing a specific reference.  The syntax of referenceName is described in the ReferenceName property</param>
		/// <returns>An IUltraCalcReference object for the specified reference.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference CreateReference(string referenceName)
		{
			return FilterReference( base.CreateReference( referenceName ) );
		}

		/// <summary>
		/// Resolves the given reference into a reference relative to the current reference
		/// </summary>
		/// <param name="inReference">The reference to resolve against the current one</param>
		/// <param name="referenceType">How to do the resolution</param>
		/// <returns></returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference ResolveReference(Infragistics.Win.CalcEngine.IUltraCalcReference inReference, Infragistics.Win.CalcEngine.ResolveReferenceType referenceType)
		{
			if ( inReference is SummarySettingsReference || inReference is NestedSummarySettingsReference )
			{
				if ( this is ColumnReference || this is BandReference || this is SummarySettingsReference )
				{
					return inReference;
				}
				else if ( this is NestedReference && inReference is SummarySettingsReference )
				{
					RowsCollection thisRows = ((NestedReference)this).Rows;
					UltraGridBand thisBand = thisRows.Band;
					SummarySettingsReference summRef = (SummarySettingsReference)inReference;
					UltraGridBand summaryBand = summRef.Summary.Band;
					if ( thisBand.Layout == summaryBand.Layout && ! thisBand.IsDescendantOfBand( summaryBand ) )
						return RefUtils.GetNestedSummarySettingsReference( thisRows, summRef );
					else
						return inReference;
				}
			}

			return FilterReference( base.ResolveReference( inReference, referenceType ) );
		}

		#region BR11470

		// Returns a copy of the last tuple of the parsed range end point, taking the scope from the
		// previous tuple when the last one doesn't specify any.
		// 
		private RefTuple GetLastRangeRefTuple( RefParser rp, out string errorMessage )
		{
			errorMessage = null;

			RefTuple lastTuple = new RefTuple( rp.LastTuple );
			RefTuple prevTuple = rp[ rp.TupleCount - 2 ];

			if ( lastTuple.Scope == RefTuple.RefScope.Any )
			{
				lastTuple.Scope = prevTuple.Scope;
				lastTuple.ScopeIndex = prevTuple.ScopeIndex;
			}

			if ( lastTuple.Scope == RefTuple.RefScope.Any 
				|| RefTuple.RefScope.Identifier == lastTuple.Scope 
				|| RefTuple.RefScope.Index == lastTuple.Scope
				|| RefTuple.RefScope.RelativeIndex == lastTuple.Scope && this is ColumnReference )
				return lastTuple;

			errorMessage = "Invalid scope.";
			return null;
		}

		/// <summary>
		/// Returns a reference to specified range for this reference.
		/// </summary>
		/// <param name="fromReferenceName">Beginning of the the refernece range.</param>
		/// <param name="toReferenceName">End of the reference range.</param>
		/// <returns></returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference CreateRange( string fromReferenceName, string toReferenceName )
		{
			Infragistics.Win.CalcEngine.IUltraCalcReference fromRef = this.CreateReference( fromReferenceName );
			if ( fromRef is Infragistics.Win.CalcEngine.UltraCalcReferenceError )
				return fromRef;

			Infragistics.Win.CalcEngine.IUltraCalcReference toRef = this.CreateReference( toReferenceName );
			if ( toRef is Infragistics.Win.CalcEngine.UltraCalcReferenceError )
				return toRef;

			UltraGridRefBase fromGridRef = RefUtils.GetUnderlyingReference( fromRef ) as UltraGridRefBase;
			Infragistics.Win.CalcEngine.RefParser fromParser = fromRef is Infragistics.Win.CalcEngine.RefUnAnchored ? 
				((Infragistics.Win.CalcEngine.RefUnAnchored)fromRef).ParsedReference : ( null != fromGridRef ? fromGridRef.ParsedReference : null );

			UltraGridRefBase toGridRef = RefUtils.GetUnderlyingReference( toRef ) as UltraGridRefBase;
			Infragistics.Win.CalcEngine.RefParser toParser = toRef is Infragistics.Win.CalcEngine.RefUnAnchored ?
				((Infragistics.Win.CalcEngine.RefUnAnchored)toRef).ParsedReference : ( null != toGridRef ? toGridRef.ParsedReference : null );

			// We can't create a range reference if the from reference and to reference don't have column context.
			// 
			if ( null == fromGridRef || null == toGridRef || null == fromParser || null == toParser 
				|| fromParser.TupleCount < 2 || toParser.TupleCount < 2 )
			{
				return base.CreateRange( fromReferenceName, toReferenceName );
			}

			string errorMessage = null;
			if ( null == fromGridRef.ColumnContext || null == toGridRef.ColumnContext )
				errorMessage = "From or to reference does not specify a column.";
			else if ( fromGridRef.ColumnContext != toGridRef.ColumnContext )
				errorMessage = "From and to references in the range reference are not the same columns.";

			RefTuple fromTuple = null;
			RefTuple toTuple = null;

			if ( null == errorMessage )
				fromTuple = this.GetLastRangeRefTuple( fromParser, out errorMessage );

			if ( null == errorMessage )
				toTuple = this.GetLastRangeRefTuple( toParser, out errorMessage );

			string rangeName = fromReferenceName + ":" + toReferenceName;
			if ( null != errorMessage || null == fromTuple || null == toTuple )
				return new Infragistics.Win.CalcEngine.UltraCalcReferenceError( rangeName, errorMessage );

			return new RangeReference( fromGridRef.ColumnContext, fromParser, toParser, fromTuple, toTuple );
		}

		#endregion // BR11470

		#region BR11495

		/// <summary>
		/// Returns true if they are both the same kind of reference and their underlying references are either band references or
		/// are column references whose underlying bands are the same.
		/// </summary>
		/// <param name="reference"></param>
		/// <returns></returns>
		public override bool IsSiblingReference( Infragistics.Win.CalcEngine.IUltraCalcReference reference )
		{
			UltraGridRefBase gridRef = RefUtils.GetUnderlyingReference( reference ) as UltraGridRefBase;
			UltraGridRefBase thisGridRef = this;
			
			// Get the underlying column reference for any of the nested columns
			if ( gridRef is NestedColumnReference && ((NestedColumnReference)gridRef).Rows.IsRootRowsCollection )
				gridRef = ((NestedColumnReference)gridRef).Column.CalcReference;
			if ( thisGridRef is NestedColumnReference && ((NestedColumnReference)thisGridRef).Rows.IsRootRowsCollection )
				thisGridRef = ((NestedColumnReference)thisGridRef).Column.CalcReference;

			// If both the references are column references, then return true only if the bands are the same.
			if ( gridRef is ColumnReference && thisGridRef is ColumnReference )
				return ((ColumnReference)gridRef).BandContext == ((ColumnReference)thisGridRef).BandContext;

			return false;
		}

		#endregion // BR11495

		#region BR21280

		/// <summary>
		/// Overridden. This may have to be revisited. Some references (like ColumnReference for unbound columns) delay recalculation
		/// when the reference is dirtied. This is because it's expensive to figure out all the dependencies when loading a new
		/// layout for example. In that case formulas for all the columns will have to be parsed when the row is loaded and this
		/// will make the cost of loading new layouts really expensive and the loading will not be lazy anymore. So we defer the
		/// recalculation of unbound columns. They are not recalculated until the value is cleaned, either explicitly by GetValue
		/// or GetCleanValue or cleaned as part of a recalc. To allow MarkDirty to work right on them columns, we comment this out
		/// for the unbound columns. This does not have any side affects because as their reference is marked dirty as they receive
		/// some dirty notification from their parents or the references they really depend on they are not going to tell their 
		/// dependents that are are dirty until they actually get cleaned.
		/// 
		/// We may want to revisit this in the future if we find any more problems.
		/// </summary>
		public override bool RecalcDeferred
		{
			get
			{
				return base.RecalcDeferred 
					&& ! this.Layout.CalcReference.recalcDeferredSuspended
					&& !disableRecalcDeferredOverride;
			}
			set
			{
				base.RecalcDeferred = value && ! disableRecalcDeferredOverride;
			}
		}

		// Added RecalcDeferredBase just so ColumnReferences can call it.
		// 
		internal bool RecalcDeferredBase
		{
			get
			{
				return base.RecalcDeferred;
			}
		}

		#endregion // BR21280
	}
}
