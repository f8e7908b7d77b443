using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Reference a range of elements bound by a start and end, including all
    ///     elements therein
    /// </summary>
    public class RefRange : RefBase, IUltraCalcReferenceCollection, IEnumerable
    {
        #region Protected Instance Members

        /// <summary>
        /// Start of the range
        /// </summary>
        protected RefBase from;

        /// <summary>
        /// End of the range
        /// </summary>
        protected RefBase to;

        /// <summary>
        /// Normalized start of the range
        /// </summary>
        protected RefBase normalizedFrom;

        /// <summary>
        /// Normalized end of the range
        /// </summary>
        protected RefBase normalizedTo;

        private bool isNormalized;

        #endregion //Protected Instance Members

        #region Constructor

        /// <summary>
        /// Create a ranged reference
        /// </summary>
        /// <param name="from">begin element</param>
        /// <param name="to">end element</param>
        public RefRange( RefBase from, RefBase to )
        {
            if ( from == null )
            {
                throw new UltraCalcException( SR.GetString( "Error_RangeFromNull") );
            }
            if ( to == null )
            {
                throw new UltraCalcException( SR.GetString( "Error_RangeToNull" ) );
            }
            this.from = from;
            this.to = to;

            this.Validate();
        }

        #endregion //Constructor

		private void VerifyNormalized( )
		{
			if ( ! this.isNormalized )
			{
				RefParser fromRP = this.from.ParsedReference;
				RefParser toRP	= this.to.ParsedReference;

				try 
				{
					Normalize( fromRP, toRP );
				}
				catch
				{
					// ignore the exceptions
				}
			}
		}

		/// <summary>
		/// Returns the from reference.
		/// </summary>
		public RefBase FromBase
		{
			get
			{
				return this.from;
			}
		}

		/// <summary>
		/// Return the normalized from reference.
		/// </summary>
		public RefBase NormalizedFromBase
		{
			get
			{
				this.VerifyNormalized( );
				return this.normalizedFrom;
			}
		}

		/// <summary>
		/// Returns the from reference.
		/// </summary>
		public IUltraCalcReference FromRef
		{
			get
			{
				return this.from;
			}
		}

		/// <summary>
		/// Return the normalized from reference.
		/// </summary>
		public IUltraCalcReference NormalizedFromRef
		{
			get
			{
				this.VerifyNormalized( );
				return this.normalizedFrom;
			}
		}

		/// <summary>
		/// Returns the to reference.
		/// </summary>
		public RefBase ToBase
		{
			get
			{
				return this.to;
			}
		}

		/// <summary>
		/// Return the normalized to reference.
		/// </summary>
		public RefBase NormalizedToBase
		{
			get
			{
				this.VerifyNormalized( );
				return this.normalizedTo;
			}
		}

		/// <summary>
		/// Returns the to reference.
		/// </summary>
		public IUltraCalcReference ToRef
		{
			get
			{
				return this.to;
			}
		}

		/// <summary>
		/// Return the normalized to reference.
		/// </summary>
		public IUltraCalcReference NormalizedToRef
		{
			get
			{
				this.VerifyNormalized( );
				return this.normalizedTo;
			}
		}

        #region Instance Methods

        /// <summary>
        /// Ensure that the correct conditions are met for a valid range
        /// </summary>
        virtual protected void Validate()
        {
            RefParser fromRP = this.from.ParsedReference;
            RefParser toRP	= this.to.ParsedReference;

            bool wildScope = fromRP.HasScopeAll | toRP.HasScopeAll;
            
            if ( fromRP.TupleCount != toRP.TupleCount )
            {
                string exc = "Error_RangeValidateCount";
                object[] args = { fromRP.TupleCount, toRP.TupleCount};
                throw new UltraCalcException( SR.GetString( exc, args ) );
            }
            int tupleIndex = 0;
            
            foreach ( RefTuple fromTuple in fromRP )
            {
                RefTuple toTuple = toRP[ tupleIndex ];
                if ( fromTuple.Last )
                {
                    if ( !fromTuple.IsSameIdentifier( toTuple ) )
                    {
                        string exc = "Error_RangeLast";
                        object[] args = { fromTuple.ToString(), toTuple.ToString() };
                        throw new UltraCalcException( SR.GetString( exc, args ) );
                    }
                    return;
                }
                
                if ( ! toRP[ tupleIndex + 1 ].Last && !wildScope )
                {
                    if ( !fromTuple.IsSameTuple( toTuple ) )
                    {
                        string exc = "Error_RangeTuple";
                        object[] args = { fromTuple.ToString(), toTuple.ToString() };
                        throw new UltraCalcException( SR.GetString( exc, args ) );
                    }
                }
                else
                {
                    if ( !fromTuple.IsSameIdentifier( toTuple ) )
                    {
                        string exc = "Error_RangeTuple";
                        object[] args = { fromTuple.ToString(), toTuple.ToString() };
                        throw new UltraCalcException( SR.GetString( exc, args ) );
                    }

                }

                tupleIndex++;
            }
        }

        /// <summary>
        /// Given two 'open-ended' references generate references with the same
        /// 	length spec.  This corresponds to an approximate ordering of
        /// 	the references.
        /// </summary>
        /// <param name="fromRP">start of the reference range</param>
        /// <param name="toRP">end of the reference range</param>
        private void Normalize( RefParser fromRP, RefParser toRP )
        {
            RefParser normalizedFromRP = null;
            NormalizeOne( fromRP, out normalizedFromRP );
            RefParser normalizedToRP = null;
            NormalizeOne( toRP, out normalizedToRP );

			IUltraCalcReference testFromRef = this.CreateReference( normalizedFromRP.ToString( ) );
			if ( ! ( testFromRef is RefBase ) )
			{
				string exc = "Error_RangeFromRefBase";
				object[] args = { testFromRef.ToString() };
				throw new UltraCalcException( SR.GetString( exc, args ) );
			}

			IUltraCalcReference testToRef = this.CreateReference( normalizedToRP.ToString( ) );
			if ( ! ( testToRef is RefBase ) )
			{
				string exc = "Error_RangeFromRefBase";
				object[] args = { testToRef.ToString() };
				throw new UltraCalcException( SR.GetString( exc, args ) );
			}

            if ( fromRP.HasScopeAll || toRP.HasScopeAll )
            {
                if ( ( fromRP.HasScopeAll && toRP.HasScopeAll ) || toRP.HasScopeAll )
				{
					this.normalizedFrom = (RefBase)testFromRef;
					this.normalizedTo = (RefBase)testToRef;
				}
				else 
				{
					this.normalizedFrom = (RefBase)testToRef;
					this.normalizedTo = (RefBase)testFromRef;
				}
            }
            else
            {
                if ( fromRP.TupleCount <= 1 )
                {
                    this.normalizedFrom = (RefBase)testFromRef;
					this.normalizedTo = (RefBase)testToRef;
                }
                else
                {
                    int tupleIndexer = fromRP.TupleCount - 1;
                    // Since we are normalizing the refs for the range, if there is
					// a last tuple with a scope of relative index, use the reference prior to
					// that in the normalization comparison because otherwise 
					// things like SUM(ultraGrid.&r:&r) will not resulting in uniform
					// Summaries colleciton regardless of the summaries belonging to different bands.
					// ultraGrid.&r always tacks a &r at the end. Without this check, normalization logic
					// will not work. The normalize logic will compare two statements SUM(&r) whereas 
					// we want it to compare SUM(uc&r).
                    //
                    if ( normalizedFromRP.LastTuple.Scope != RefTuple.RefScope.RelativeIndex )
                        tupleIndexer--;

                    if ( fromRP[ tupleIndexer ].IsNumericScopeLTE( toRP[ tupleIndexer ] ) )
                    {
                        this.normalizedFrom = (RefBase)testFromRef;
						this.normalizedTo = (RefBase)testToRef;
                    }
                    else
                    {
                        this.normalizedFrom = (RefBase)testToRef;
                        this.normalizedTo = (RefBase)testFromRef;
                    }
                }
            }

			this.isNormalized = true;
        }

        /// <summary>
        /// Given an 'open-ended' range see if it's known what scope the end
        /// 	should be.  Generate '+INF' if unknown otherwise generate
        /// 	corresponding scope.
        /// </summary>
        /// <param name="inRP">the reference to normalize</param>
        /// <param name="outRP">the normalized reference</param>
        private static void NormalizeOne( RefParser inRP, out RefParser outRP )
        {
            RefParser fromRP = new RefParser( inRP );
            
            if ( inRP.TupleCount <= 1 || fromRP.HasScopeAll )
            {
                outRP = fromRP;
                return;
            }

            RefTuple rTuple = fromRP[ fromRP.TupleCount - 2 ];

            switch ( rTuple.Scope )
            {
                // if the distal end of the range is a index, and the lastTuple
                // is an element without an explicit index then apply the distal
                // range's index to the lastTuple.
                case RefTuple.RefScope.Index:
                    if ( fromRP.LastTuple.Scope == RefTuple.RefScope.Index )
                    {
                        rTuple.ScopeIndex = 
                            fromRP.LastTuple.ScopeIndex;
                        fromRP.LastTuple.Scope = RefTuple.RefScope.Any;
                    }
                    break;
                // if the distal end of the range is an element, and the lastTuple
                // is an element with an explicit index then the range must be 
                // converted to element with scope=index
                case RefTuple.RefScope.Any:
                    if ( fromRP.LastTuple.Scope == RefTuple.RefScope.Index )
                    {
                        rTuple.Scope = RefTuple.RefScope.Index;
                        rTuple.ScopeIndex = 
                            fromRP.LastTuple.ScopeIndex;
                        fromRP.LastTuple.Scope = RefTuple.RefScope.Any;
                    }
                    break;
                default:
                    string exc = "Error_RangeNormalizeScope";
                    object[] args = { rTuple.ToString(),
                                        fromRP.LastTuple.ToString() };
                    throw new UltraCalcException( SR.GetString( exc, args ) );
            }

            outRP = fromRP;
        }
        #endregion //Instance Methods

        #region Public Instance Methods

        /// <summary>
        /// Query whether the range includes the target reference
        /// </summary>
        /// <param name="targetRP">the reference to test</param>
        /// <returns>true if the target is in the range, false otherwise</returns>
        public bool Contains( RefParser targetRP )
        {
			this.VerifyNormalized( );

			if ( !this.isNormalized )
            {
                return false;
            }
            
			RefParser fromRP = this.normalizedFrom.ParsedReference;
			RefParser toRP   = this.normalizedTo.ParsedReference;

            if ( fromRP.TupleCount != targetRP.TupleCount )
            {
                return false;
            }

            int counter = 0;
            // assumption is that the from and target are normalized
			RefParser scanRP = this.normalizedFrom.ParsedReference;


            // Since we are normalizing the refs for the range, if there is
			// a last tuple with a scope of relative index, use the reference prior to
			// that in the normalization comparison because otherwise 
			// things like SUM(ultraGrid.&r:&r) will not resulting in uniform
			// Summaries colleciton regardless of the summaries belonging to different bands.
			// ultraGrid.&r always tacks a &r at the end. Without this check, normalization logic
			// will not work. The normalize logic will compare two statements SUM(&r) whereas 
			// we want it to compare SUM(uc&r).
            //
			int loopLimit = scanRP.TupleCount - 1;
			if ( scanRP.LastTuple.Scope != RefTuple.RefScope.RelativeIndex && loopLimit > 0 )
				loopLimit--;

			
			foreach ( RefTuple scanTuple in scanRP )
            {
                RefTuple testTuple = targetRP[ counter ]; // must be set
                if ( ! scanTuple.IsSameIdentifier( testTuple ) )
                {
                    return false;
                }

                if ( counter == loopLimit )
                {
                    if ( ! testTuple.Last && ! scanRP.LastTuple.IsSameIdentifier( targetRP.LastTuple ) )
                    {
                        return false;
                    }

                    if ( testTuple.IsNumericScopeGTE( scanTuple ) && 
						( toRP.HasScopeAll || testTuple.IsNumericScopeLTE( toRP[ counter ] ) ) )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                counter++;
            }
            string exc = "Error_RangeFromLast";
            throw new UltraCalcException( SR.GetString( exc ) );
		}

        #endregion //Public Instance Methods

        #region overrides

        #region Class RefRangeEnumerator

        /// <summary>
        /// Enumerator for iterating over a reference range.
        /// </summary>
		protected class RefRangeEnumerator : IEnumerator
		{
			private RefBase current;
			private RefRange range;

			/// <summary>
			/// constructor for range enumerator
			/// </summary>
			/// <param name="range">the range to enumerate</param>
			public RefRangeEnumerator( RefRange range)
			{
				this.range = range;
			}

			#region IEnumerator Members

			/// <summary>
			/// Get the enumeration current reference object
			/// </summary>
			public object Current
			{
				get 
				{ 
					if ( this.current == null )
					{
						string exc = "Error_NoCurrentRangeElement";
						throw new UltraCalcException( SR.GetString( exc ) );				
					}

					return this.current; 
				}
			}

			/// <summary>
			/// Increment the enumeration
			/// </summary>
			/// <returns>result of the increment</returns>
			public bool MoveNext()
			{
				// Get the initial normalized range 'from' element
				if ( this.current == null )
				{
					this.current = this.range.NormalizedFromBase;
					return ( this.current != null );
				}

				RefParser rp = new RefParser( this.current.ParsedReference );
				int iTest = rp.TupleCount - 1;

				// Since we are normalizing the refs for the range, if there is
				// a last tuple with a scope of relative index, use the reference prior to
				// that in the normalization comparison because otherwise 
				// things like SUM(ultraGrid.&r:&r) will not resulting in uniform
				// Summaries colleciton regardless of the summaries belonging to different bands.
				// ultraGrid.&r always tacks a &r at the end. Without this check, normalization logic
				// will not work. The normalize logic will compare two statements SUM(&r) whereas 
				// we want it to compare SUM(uc&r).
				if ( rp.LastTuple.Scope != RefTuple.RefScope.RelativeIndex && iTest > 0 )
					iTest--;

				// only increment it for the specified position in the reference
				if ( rp[ iTest ].IncrementScope() && this.range.Contains( rp ) )
				{
					IUltraCalcReference tryRef = this.current.CreateReference( rp.ToString() );
					if ( tryRef is RefBase )
					{
						this.current = (RefBase)tryRef;
						return true;
					}
				}
				this.current = null;
				return false;
			}

			/// <summary>
			/// Reset the enumeration
			/// </summary>
			public void Reset()
			{
				this.current = null;
			}

			#endregion
		}

        #endregion //Class RefRangeEnumerator


        /// <summary>
        /// Indicate that the absolute reference corresponds to a range reference
        /// </summary>
        override public bool IsRange{ get { return true; } }

        /// <summary>
        /// Return an internal identifer used to construct an absolute name
        /// </summary>
        override public string ElementName 
        { 
            get 
            {
                string fromName = 
                    ( this.from != null ? this.from.ElementName : "???" );
                
                string toName =
                    ( this.to != null ? this.to.ElementName  : "???" );
				return fromName + " : " + toName;
            }
        }

        /// <summary>
        /// Most refererence have a parent.  This property returns the immediate
        /// 	parent object.  
        /// </summary>
        override public RefBase BaseParent { get { return  this.from; } }

        /// <summary>
        /// Ranges always refer to a data reference
        /// </summary>
        override public bool IsDataReference { get { return true; } }

        /// <summary>
        /// Create a parser for the reference
        /// </summary>
        /// <returns>RefParser</returns>
        protected override RefParser CreateParsedReference()
        {
            return this.from.ParsedReference ;
        }

        #region FindItem, FindAll, FindSummaryItem, FindItem

        /// <summary>
        /// Implements identifier search
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        override public IUltraCalcReference FindItem( string name )
        {
            string exc = "Error_MethodNotSupported";
            object[] args = { this.GetType().ToString(), "FindItem( " + name + " )" };
            return new UltraCalcReferenceError( null,     //ref
                                        SR.GetString( exc, args ) );
        }

        /// <summary>
        /// Implements scope=all search
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        override public IUltraCalcReference FindAll( string name )
        {
            string exc = "Error_MethodNotSupported";
            object[] args = { this.GetType().ToString(), "FindAll( " + name + " )" };
            return new UltraCalcReferenceError( null,     //ref
                                        SR.GetString( exc, args ) );
        }

        /// <summary>
        /// Finds a child of a summary value
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        override public IUltraCalcReference FindSummaryItem( string name )
        {
            string exc = "Error_MethodNotSupported";
            object[] args = { this.GetType().ToString(), "FindSummaryItem( " + name + " )" };
            return new UltraCalcReferenceError( null,     //ref
                                        SR.GetString( exc, args ) );
        }

        /// <summary>
        /// Implements identifier+index search
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <param name="index">the identifier of the index to use</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        override public IUltraCalcReference FindItem( string name, string index )
        {
            string exc = "Error_MethodNotSupported";
            object[] args = { this.GetType().ToString(), "FindItem( " + name + ","
                                    + index + " )" };
            return new UltraCalcReferenceError( null,     //ref
                                        SR.GetString( exc, args ) );
        }

        /// <summary>
        /// Finds an item either relative to the owning band or absolute
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <param name="index">the identifier of the index to use</param>
        /// <param name="isRelative">should the index ber relative</param>
        override public IUltraCalcReference FindItem( string name, int index, bool isRelative )
        {
            string ds = "";
            if (isRelative)
            {
                if ( index < 0)
                    ds = "-";
                else
                    ds = "+";
            }
            string exc = "Error_MethodNotSupported";
            object[] args = { this.GetType().ToString(), "FindItem( " + name + ","
                                    + ds + index + " )" };
            return new UltraCalcReferenceError( null,     //ref
                                        SR.GetString( exc, args ) );
        }

        #endregion //FindItem, FindAll, FindSummaryItem, FindItem
        #region ScopedReferences
        /// <summary>
        /// Find a set of references to the instance of the formula or value
        /// </summary>
        /// <param name="scopeRP">the reference specification</param>
        override public IUltraCalcReferenceCollection ScopedReferences( RefParser scopeRP )
        {
            return this;
        }
        #endregion //ScopedReferences

        #region AbsoluteName and VerifyAbsoluteName
        /// <summary>
        /// Access the name of this collection
        /// </summary>
        override public string AbsoluteName
        {
            get
            {
                return this.from.AbsoluteName + " : " + this.to.AbsoluteName;
            }
        }
        /// <summary>
        /// Normalized version of AbsoluteName
        /// </summary>
        override public string NormalizedAbsoluteName
        {
            get
            {
                return this.from.NormalizedAbsoluteName + " : " + this.to.NormalizedAbsoluteName;
            }
        }
        #endregion //AbsoluteName and VerifyAbsoluteName

        #region HasRelativeIndex
        /// <summary>
        /// Does this reference include a relative index
        /// </summary>
        override public bool HasRelativeIndex { get { return true; } }

        #endregion //HasRelativeIndex

        #region MarkRelativeIndices
        /// <summary>
        /// Mark all relative indices to make range references
        /// </summary>
        /// <param name="inReference">the reference to remark</param>
        override public void MarkRelativeIndices( IUltraCalcReference inReference )
        {
            if ( inReference is RefBase == false )
				return;

			this.ParsedReference.MarkRelativeIndices( ((RefBase)inReference).ParsedReference,
				true );
        }
        #endregion //MarkRelativeIndices

		#region ResolveReference

		/// <summary>
		/// Sole implementation of the ResolveReference call - always defer to the parent object
		/// </summary>
		/// <param name="inReference">reference to resolve</param>
		/// <param name="referenceType">one of namespace{Relative | Absolute | FullyQualified | NameSpace}</param>
		/// <returns>returns a resolved reference</returns>
		override public IUltraCalcReference ResolveReference(  IUltraCalcReference inReference, ResolveReferenceType referenceType )
		{
			return this.from.ResolveReference( inReference, referenceType );
		}
		#endregion //ResolveReference

        #region Contains
        /// <summary>
        /// Access aggregated references
        /// </summary>
        override public IUltraCalcReferenceCollection References { get { return this; } }

        /// <summary>
        /// Query whether a reference falls within the reference range
        /// </summary>
        override public bool ContainsReference( IUltraCalcReference inReference )
		{
			if ( ! ( inReference is RefBase ) && ! ( inReference is UCReference ) )
			{
				return false;
			}

            RefBase targetRef = null;
            if ( inReference is UCReference )
            {
                UCReference ucRef = ( UCReference )inReference;
                if ( String.Compare( this.FindRoot().ElementName,
                    ucRef.RootName, true ) == 0 )
                {
                    IUltraCalcReference iuRef = ucRef.Reference;
                    if ( iuRef is RefBase )
                    {
                        targetRef = ( RefBase )iuRef;
                    }
                }
            }
            else
            {
                targetRef = ( RefBase )inReference;
            }

            if ( targetRef == null )
            {
                return false;
            }

            return this.Contains( targetRef.ParsedReference );
        }
		#endregion //Contains

        #region IsEnumerable
        /// <summary>
        /// Determine if the receiving object corresponds to a reference range
        /// </summary>
        override public bool IsEnumerable { get { return true; } }    
        #endregion //IsEnumerable

        #region ToString

        /// <summary>
        /// Debugging aid
        /// </summary>
        override public string ToString()
        {
            string retVal = "{0}-\n  from = {1}\n  to ={2}";
            return string.Format(  retVal, this.GetType(),
                                                this.from, this.to );
        }
		#endregion //ToString
        #endregion //overrides

		#region IEnumerable Members

		/// <summary>
		/// Get an enumerator over the reference domain
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new RefRangeEnumerator( this );
		}
		#endregion
	}
}
