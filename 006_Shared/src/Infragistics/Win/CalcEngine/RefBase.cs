using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Infragistics.Shared;


namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Base class for referencing an element in and UltraCalcManager.  Elements
    ///     include 'libraries', local variables, formulas, and data.  
    /// </summary>
    public abstract class RefBase : IUltraCalcReference
    {
        #region Private Instance Members

        private UltraCalcFormulaStates formulaStates;
        private RefParser rp;

        #endregion //Private Instance Members

        #region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RefBase()
		{
			// initialize the formula states as defaults
			this.formulaStates = new UltraCalcFormulaStates();
		}
		#endregion //Constructors

        #region Public Properties

        #region Public Properties Related To Reference Context

        /// <summary>
        /// Returns user object associated with this reference.  Context is
        /// 	not currently supported by Infragistics.
        /// </summary>
        public virtual object Context { get { return null; } }
        #endregion //Public Properties Related To Reference Context

        #region Public Properties Related To Reference Type

        /// <summary>
        /// Indicates whether the reference is anchored.
        /// </summary>
        public virtual bool IsAnchored { get { return true; } }
        /// <summary>
        /// Indicates whether the reference is a range reference.
        /// </summary>
        public virtual bool IsRange { get { return false; } }

        /// <summary>
        /// Acccesses the concrete reference for wrapping references
        ///     (RefUnAnchored).
        /// </summary>
        public virtual RefBase WrappedReference { get { return this; } }

        /// <summary>
        /// Acccesses the parsed version of this reference
        /// </summary>
        public virtual RefParser ParsedReference 
        {
            get 
            {
                if (this.rp == null)
                {
                    this.rp = this.CreateParsedReference();
                }

                return this.rp;
            }
            set
            {
                this.rp = value;
            }
        }

        /// <summary>
        /// Acccesses the relative version of this reference
        /// </summary>
        public virtual RefParser RelativeReference 
        {
            get { return this.ParsedReference; }
            set
            {
                string exc = "Error_AnchoredReference";
                object[] args = { this.GetType().ToString() + " " + this.ElementName };
                throw new UltraCalcException( SR.GetString( exc, args ) );
            }
        }

        #endregion //Public Properties Related To Reference Type

        #region Public Properties Related To Formulas

		/// <summary>
		/// Property corresponding to the ReferenceElement of RecalcDeferred bit
		/// </summary>
		public virtual bool RecalcDeferred 
		{
			get { return this.formulaStates.RecalcDeferred; }
			set { this.formulaStates.RecalcDeferred = value; }
		}

		/// <summary>
		/// Property corresponding to the ReferenceElement of RecalcVisible bit
		/// </summary>
		public virtual bool RecalcVisible 
		{
			get { return this.formulaStates.RecalcVisible; }
			set { this.formulaStates.RecalcVisible = value;}
		}

		#endregion //Public Properties Related To Formulas
		

        #region Public Properties Related To Range References
        /// <summary>
        /// Does this reference include a relative index
        /// </summary>
        public virtual bool HasRelativeIndex { get { return false; } }
        /// <summary>
        /// Does this reference include an absolute index
        /// </summary>
        public virtual bool HasAbsoluteIndex { get { return false; } }
        /// <summary>
        /// Does this reference include an Scope=All element
        /// </summary>
        public virtual bool HasScopeAll { get { return false; } }
        #endregion //Public Properties Related To Range References
        #endregion //Public Properties

        #region Abstract Instance Methods
        
        /// <summary>
        /// Most refererence have a parent.  This property returns the immediate
        /// 	parent object.  In the case of RefSystem, the BaseParent is
        /// 	itself.
        /// </summary>
        abstract public RefBase BaseParent { get; }
        /// <summary>
        /// Implements identifier search
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        abstract public IUltraCalcReference FindItem( string name );
        /// <summary>
        /// Implements scope=all search
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        abstract public IUltraCalcReference FindAll( string name );
        /// <summary>
        /// Finds a child of a summary value
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        abstract public IUltraCalcReference FindSummaryItem( string name );
        /// <summary>
        /// Implements identifier+index search
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <param name="index">the identifier of the index to use</param>
        /// <returns>a reference to the item if found, null otherwise</returns>
        abstract public IUltraCalcReference FindItem( string name, string index );
        /// <summary>
        /// Finds an item either relative to the owning band or absolute
        /// </summary>
        /// <param name="name">Identifier to search for</param>
        /// <param name="index">the index to use</param>
        /// <param name="isRelative">whether the index is relative</param>
        abstract public IUltraCalcReference FindItem( string name, int index, bool isRelative );

        /// <summary>
        /// Returns an internal identifer used to construct the absolute name
        /// </summary>
        abstract public string ElementName { get; }
        #endregion //Abstract Instance Methods

        #region Public Instance Methods

        /// <summary>
        /// Return a parent object to a reference.  This will normally be the
        /// 	BaseParent.
        /// </summary>
        virtual public RefBase FindParent() 
        {
            return this.BaseParent;
        }

        /// <summary>
        /// Return all references to a particular root
        /// </summary>
        /// <param name="scopeRP">the scoping criteria</param>
        /// <returns>collection of matched references</returns>
        virtual public IUltraCalcReferenceCollection ScopedReferences( RefParser scopeRP )
        {
            string exc = "Error_ReferenceNotEumerable";
            object[] args = { this.GetType().ToString() + " " + this.ElementName };
            throw new UltraCalcException( SR.GetString( exc, args ) );
        }

        #endregion //Public Instance Methods

        #region Protected Instance Methods

        /// <summary>
        /// Identifies the final build step to construct a resolved object
        /// </summary>
        /// <param name="buildRP">the set of tuples to use for the reference</param>
        /// <param name="forceDataRef">flag indication if the reference should 
        ///     automatically include an index for ambiguous references</param>
        /// <returns>the resolved reference</returns>
        virtual protected IUltraCalcReference BuildReference( RefParser buildRP,
            bool forceDataRef )
        {
            IEnumerator refEnumerator = buildRP.GetEnumerator();
            return this.RefLoop( this, refEnumerator, forceDataRef );
        }

        /// <summary>
        /// Loop through a set of tuples to build a resolved reference
        /// </summary>
        /// <param name="start">RefBase scope at which to start resolving the 
        /// 	tuple list</param>
        /// <param name="tupleEnum">list of tuples to resolve</param>
        /// <param name="forceDataRef">flag indication if the reference should 
        ///     automatically include an index for ambiguous references</param>
        protected IUltraCalcReference RefLoop( RefBase start, IEnumerator tupleEnum,
         bool forceDataRef )
        {
            RefTuple refTuple = null;
            IUltraCalcReference currRef = start;

            // walk through the tuples
            while ( tupleEnum.MoveNext() )
            {
                RefBase currRefBase = currRef as RefBase;
                refTuple = (RefTuple)tupleEnum.Current;
                switch ( refTuple.Type )
                {
                    case RefTuple.RefType.Parent:
                        if ( refTuple.Scope != RefTuple.RefScope.Any )
                        {
                            string exc = "Error_UnexpectedScope";
                            object[] args = { this.GetType().ToString() + " "
                                                + this.ElementName, refTuple.Scope };

                            return new UltraCalcReferenceError( null,     //ref
                                                        SR.GetString( exc, args ) );
                        }
                        currRef = currRefBase.FindParent();
                        break;
                    case RefTuple.RefType.ExplicitThis:
                    {
                        string exc = "Error_ExplicitThis";
                        object[] args = { this.GetType().ToString() + " " + this.ElementName };
                        return new UltraCalcReferenceError( null,     //ref
                                                        SR.GetString( exc, args ) );
                    }
                    case RefTuple.RefType.Identifier:



                        switch( refTuple.Scope )
                        {
                            case RefTuple.RefScope.Any:
                                currRef = currRefBase.FindItem( refTuple.Name );
                                break;
                            case RefTuple.RefScope.All:
                                if ( refTuple.Last == true )
                                {
                                    currRef = currRefBase.FindAll( refTuple.Name );
                                }
                                else
                                {
                                    string exc = "Error_ScopeAllNotLast";
                                    object[] args = { this.GetType().ToString() + " "
                                                + this.ElementName, refTuple.Name };

                                    return new UltraCalcReferenceError( null,     //ref
                                                                    SR.GetString( exc, args ) );
                                }
                                break;
                            case RefTuple.RefScope.SummaryValue:
                                currRef = currRefBase.FindSummaryItem( refTuple.Name );
                                break;
                            case RefTuple.RefScope.Identifier:
                                currRef = currRefBase.FindItem( refTuple.Name, refTuple.ScopeID );
                                break;
                            case RefTuple.RefScope.Index:
                                currRef = currRefBase.FindItem( refTuple.Name, refTuple.ScopeIndex, false );
                                break;
                            case RefTuple.RefScope.RelativeIndex:
                                currRef = currRefBase.FindItem( refTuple.Name, refTuple.ScopeIndex, true );
                                break;
                            default:
                            {
                                string exc = "Error_UnknownScope";
                                object[] args = { this.GetType().ToString() + " " 
                                                    + this.ElementName, refTuple.Scope };

                                return new UltraCalcReferenceError( null,     //ref
                                                            SR.GetString( exc, args ) );
                            }
                        }
                        break;
                    default:
                    {
                        string exc = "Error_UnknownRefType";
                        object[] args = { this.GetType().ToString() + " " + this.ElementName,
                                                refTuple.Type };
                        return new UltraCalcReferenceError( null,     //ref
                                                        SR.GetString( exc, args ) );
                    }
                }

                if ( forceDataRef == true && currRef.IsDataReference == false &&
                             currRef is UltraCalcReferenceError == false )
                {
                    currRef = currRefBase.FindItem( refTuple.Name, 0, false );
                }

                if ( currRef is UltraCalcReferenceError )
                {
                    return currRef;
                }
            }
            return currRef;
        }


        #endregion //Protected Instance Methods

		#region Instance Methods that can be overridden by drived classes

		#region AbsoluteName and VerifyAbsoluteName

		/// <summary>
		/// Return the absolute reference
		/// </summary>
		virtual public string AbsoluteName
		{
			get
			{
				return this.BaseParent.AbsoluteName + '/' + this.ElementName;
			}
		}

		/// <summary>
		/// Normalized version of AbsoluteName
		/// </summary>
		virtual public string NormalizedAbsoluteName
		{
			get
			{
				return this.ParsedReference.ToString();
			}
		}

		#endregion AbsoluteName and VerifyAbsoluteName




		#region Value

		/// <summary>
		/// Get or set the value associated with the reference
		/// </summary>
		virtual public UltraCalcValue Value
		{
			get { return new UltraCalcValue( new UltraCalcErrorValue( UltraCalcErrorCode.Value )); }  // on error
			set
			{
				string exc = "Error_ReadOnlyReference";
				object[] args = { this.GetType().ToString() + " " + this.ElementName };
				throw new UltraCalcException( SR.GetString( exc, args ) );
			}
		}
		#endregion //Value

		#region Formula


		/// <summary>
		/// Access to the formula object associated with this reference.
		/// </summary>
		virtual public IUltraCalcFormula Formula
		{
			get { return null; }
		}

		#endregion //Formula


		#region MarkRelativeIndices

        /// <summary>
        /// Mark all relative indices to make range references
        /// </summary>
        /// <param name="inReference">the reference to coordinate</param>
        public virtual void MarkRelativeIndices( IUltraCalcReference inReference )
        {
			RefBase inRef = inReference as RefBase;
			if ( inRef == null )
				return;

			ParsedReference.MarkRelativeIndices( inRef.ParsedReference, false );
        }
		#endregion //MarkRelativeIndices

		#region CreateReference and CreateRange

        /// <summary>
        /// Create and resolve a reference belonging to the receiving collection
        /// </summary>
        /// <param name="inReference">the reference to construct</param>
        /// <returns>a resolved reference</returns>
        public virtual IUltraCalcReference CreateReference( string inReference )
        {
            IUltraCalcReference retVal = null;

            try
            {
                RefParser refParser = new RefParser( inReference );
                RefBase refBase = null;

                if ( refParser.TupleCount == 0 )
                {
                    string exc = "Error_RefMalformed";
                    object[] args = { this.GetType().ToString() + " " + this.ElementName, inReference };
                    throw new UltraCalcException( SR.GetString( exc, args ) );
                }

                if ( refParser.IsFullyQualified || refParser.IsRoot )
                {
                    refBase = this.FindRoot();
                    if ( refBase != this )
                    {
                        return refBase.CreateReference( inReference );
                    }
                }

                IUltraCalcReference tryResult = this.BuildReference( refParser, false );

                if ( tryResult is UltraCalcReferenceError )
                {
                    return new UltraCalcReferenceError( inReference,
                                                ( ( UltraCalcReferenceError )tryResult ).Message );
                }
                if ( tryResult == null )
                {
                    return new UltraCalcReferenceError( inReference );
                }

                refBase = tryResult as RefBase;
                if ( refBase.IsAnchored )
                {
                    refBase = new RefUnAnchored( refBase );
                }
                refBase.RelativeReference = refParser;
                retVal = refBase;
            }
            catch ( Exception e )
            {
                retVal = new UltraCalcReferenceError( inReference, e.Message);
            }

            return retVal;

        }

        /// <summary>
        /// Create a reference range
        /// </summary>
        /// <param name="fromReference">Identifer of the starting reference</param>
        /// <param name="toReference">Identifier of the ending reference</param>
        virtual public IUltraCalcReference CreateRange( string fromReference, 
                                                                string toReference )
        {
            // this captures and handles misc errors including exception handler
            try
            {
                RefBase from;
                IUltraCalcReference tryFrom = this.CreateReference( fromReference );
                if ( tryFrom is UltraCalcReferenceError )
                {
                    return tryFrom;
                }
                // pass off the call to the target
                from = tryFrom as RefBase;
                if ( from == null )
                {
                    return tryFrom.CreateRange( fromReference, toReference );
                }

                IUltraCalcReference tryTo = this.CreateReference( toReference );
                if ( tryTo is UltraCalcReferenceError )
                {
                    return tryTo;
                }
                RefBase to = tryTo as RefBase;
                if ( to == null )
                {
                    return new UltraCalcReferenceError( toReference,
                                        SR.GetString("Error_ExternalRange") );
                }

                return new RefRange( from, to );

            }
            catch ( Exception e )
            {
                return new UltraCalcReferenceError( fromReference + ":" + toReference,
                                                e.Message );
            }
        }

        #endregion //CreateReference and CreateRange

		#region FindParent fand FindRoot

        /// <summary>
        /// For objects that are not in the object model under a consistent
        ///     root, this method is overridden.
        /// </summary>
        virtual protected RefBase FindRoot()
        {
            return this.BaseParent.FindRoot();
        }
		#endregion //FindParent fand FindRoot
        
        #region ResolveReference

        /// <summary>
        /// Implementation of the ResolveReference call for single references
        /// </summary>
        /// <param name="inReference">the reference to resolve</param>
        /// <param name="referenceType">unused in this case</param>
        virtual public IUltraCalcReference ResolveReference( IUltraCalcReference inReference, ResolveReferenceType referenceType )
        {
            try
            {
                #region Non-RefBase Input

                if ( inReference is RefBase == false )
				{
					return inReference;
				}
                #endregion //Non-RefBase Input

                #region Range Shortcut
				// If the target reference is a range, fugure out the from and to references
				// using this reference as the context.
				//
                if ( ((RefBase)inReference).IsRange )
				{
					if ( inReference is RefRange ) 
					{
						IUltraCalcReference tryFrom = this.ResolveReference( ((RefRange)inReference).FromRef, referenceType );
						IUltraCalcReference tryTo = this.ResolveReference( ((RefRange)inReference).ToRef, referenceType );

						// Verify that the resolved references are ref bases. If not then they might
						// be errors.
						//
						if ( ! ( tryFrom is RefBase ) )
						{
							string errorText = inReference.ToString( );
							string exc = "Error_RangeFromRefBase";
							object[] args = { tryFrom.ToString( ) };
							return new UltraCalcReferenceError( errorText, SR.GetString( exc, args ) );
						}
						else if ( ! ( tryTo is RefBase ) )
						{
							string errorText = inReference.ToString( );
							string exc = "Error_RangeFromRefBase";
							object[] args = { tryTo.ToString( ) };
							return new UltraCalcReferenceError( errorText, SR.GetString( exc, args ) );
						}
						
						return new RefRange( (RefBase)tryFrom, (RefBase)tryTo );
					}
					else 
					{
						return new UltraCalcReferenceError( inReference.ToString(),
							SR.GetString( "Error_UnknownRange" ) );
					}
				}
				

                #endregion //Range Shortcut

                #region Normal
                RefParser rpCombined = new RefParser();

                rpCombined.Merge( this.ParsedReference,
                    ((RefBase)inReference).ParsedReference, true );

                bool forceDataRef = this.IsDataReference && rpCombined.HasSummaryScope;

				IUltraCalcReference retVal = null;

				if ( rpCombined.IsFullyQualified || rpCombined.IsRoot )
				{
                    RefBase refBase = this.FindRoot();

                    retVal = refBase.BuildReference( rpCombined, forceDataRef );
				}
				else
				{
					retVal = this.BuildReference( rpCombined, forceDataRef );
				}

                if ( retVal is UltraCalcReferenceError)
                {
                    return new UltraCalcReferenceError( inReference.ToString(),
                                    ((UltraCalcReferenceError)retVal).Message );
                }
                if ( retVal == null )
                {
                    return new UltraCalcReferenceError( inReference.ToString() );
                }
                
                RefBase wRef = retVal as RefBase;
                if ( wRef.IsAnchored )
                {
                    wRef = new RefUnAnchored( wRef );
                }
                wRef.RelativeReference = rpCombined;
                return wRef;
                #endregion //Normal
            }
            catch ( Exception e )
            {
                return new UltraCalcReferenceError( inReference.ToString(),
                                                e.Message );
            }
        }
        #endregion //ResolveReference

		#region ContainsReference and IsSubsetReference

        /// <summary>
        /// Access aggregated References.
        /// </summary>
        virtual public IUltraCalcReferenceCollection References { get { return null; } }

        /// <summary>
        /// Query whether the reference contains the suspect reference 
        /// </summary>
        /// <param name="inReference">Candidate reference</param>
        virtual public bool ContainsReference( IUltraCalcReference inReference )
        {
            if ( !( inReference is RefBase ) && !(inReference is UCReference ) )
            {
                return false;
            }

            RefParser targetRef = null;
            if ( inReference is UCReference )
            {
                UCReference ucRef = ( UCReference )inReference;
                if ( String.Compare( this.FindRoot().ElementName,
                                            ucRef.RootName, true ) == 0 )
                {
                    IUltraCalcReference iuRef = ucRef.Reference;
                    if ( iuRef is RefBase )
                    {
                        targetRef = ( ( RefBase )iuRef ).ParsedReference;
                    }
                    else if ( iuRef is UCReference )
                    {
                        targetRef = new RefParser( iuRef.AbsoluteName );
                    }

                }
            }
            else 
            {
                targetRef = ( ( RefBase )inReference ).ParsedReference;
            }

            // Since ContainsReference is also called on IUltraCalcReference references (the ucRef
            // reference which has not been fully resolved), we need to handle the case where targetRef
            // is still null.
            //
            if ( null == targetRef )
            {
                return false;
            }

            RefParser myRef = this.ParsedReference;
            
            return myRef.Contains( targetRef );
        }

        /// <summary>
        /// Do the groups that qualify the suspect reference contain the receiving reference?
        /// </summary>
        /// <param name="inReference">Candidate reference</param>
        virtual public bool IsSubsetReference( IUltraCalcReference inReference )
        {
			if ( ! ( inReference is RefBase ) && ! ( inReference is UCReference ) )
            {
                return false;
            }

            RefParser targetRef = null;
            if ( inReference is UCReference )
            {
                UCReference ucRef = ( UCReference )inReference;
                if ( String.Compare( this.FindRoot().ElementName,
                    ucRef.RootName, true ) == 0 )
                {
                    IUltraCalcReference iuRef = ucRef.Reference;
                    if ( iuRef is RefBase )
                    {
                        targetRef = ( ( RefBase )iuRef ).ParsedReference;
                    }
                    else if ( iuRef is UCReference )
                    {
                        targetRef = new RefParser( iuRef.AbsoluteName );
                    }

                }
            }
            else
            {
                targetRef = ( ( RefBase )inReference ).ParsedReference;
            }

            // Since ContainsReference is also called on IUltraCalcReference references (the ucRef
            // reference which has not been fully resolved), we need to handle the case where targetRef
            // is still null.
            //
            if ( null == targetRef )
            {
                return false;
            }

            RefParser myRef = this.ParsedReference;

            return myRef.IsSubset( targetRef );

        }

		#endregion //ContainsReference and IsSubsetReference
		
		#region FindSibling and Index

		/// <summary>
		/// Summary references belong to a band but effectively create a new
		/// 'pseudo' band isolating the identifier space.  This method allows
		/// us to identify the root parent of this subtree.
		/// </summary>
		/// <returns>parent collection reference</returns>
		virtual public IUltraCalcReference Parent
		{
			get { return this.BaseParent; }
		}
		/// <summary>
		/// Boolean flag to indicate that a that for this object to be returned
		/// by a build a reference must be explicitly included.  Band elements
		/// are situated in their parent band but are not returned by a build.
		/// </summary>
		virtual public bool IsDataReference		{ get { return false; } }

		/// <summary>
		/// Is the suppled reference a sibling
		/// </summary>
		/// <param name="reference">Reference presumed to be a sibling</param>
		/// <returns>true if it is a sibling, false otherwise</returns>
		virtual public bool IsSiblingReference( IUltraCalcReference reference )
		{
			return false;
		}
		#endregion //FindSibling and Index

		#region IsEnumerable
        /// <summary>
        /// Determine if the receiving object corresponds to a reference range
        /// </summary>
        virtual public bool IsEnumerable { get { return false; } }
		#endregion //IsEnumerable

		#region ToString

        /// <summary>
        /// Debugging aid
        /// </summary>
        public override string ToString()
        {
            return this.GetType().ToString() + '-' + this.AbsoluteName;
        }
        #endregion // ToString

		#region IsDisposedReference

		/// <summary>
		/// Was the reference generated by IsDispoed
		/// </summary>
		virtual public bool IsDisposedReference { get { return false; } }
		#endregion //IsDisposedReference

		#region GetChildReferences
		/// <summary>
        /// Obtain references that are children of the current identifier
		/// </summary>
		/// <param name="referenceType">indicates the type of reference to return</param>
		/// <returns>an array</returns>
		virtual public IUltraCalcReference[] GetChildReferences( ChildReferenceType referenceType)
		{
			return null;
		}
		#endregion //GetChildReferences

		
		#region CreateParsedReference

        /// <summary>
        /// Generate a parser for the receiving refence
        /// </summary>
        /// <returns>a parser</returns>
        virtual protected RefParser CreateParsedReference()
        {
            return new RefParser( this.AbsoluteName );
        }

		#endregion //CreateParsedReference

		#region GetHashCode, Equals

		/// <summary>
		/// Generates a hash code
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			return this.NormalizedAbsoluteName.GetHashCode( );
		}

		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// </summary>
		/// <param name="obj">The Object to compare with the current Object.</param>
		/// <returns>Returns true if obj is a reference with the same normalized absolute name as the current object; otherwise, returns false.</returns>
		public override bool Equals(object obj)
		{
			IUltraCalcReference reference = obj as IUltraCalcReference;
			return ( null != reference ) && reference.NormalizedAbsoluteName.Equals( this.NormalizedAbsoluteName );
		}

		#endregion // GetHashCode, Equals

		#endregion //Instance Methods that can be overridden by drived classes
	}


}
