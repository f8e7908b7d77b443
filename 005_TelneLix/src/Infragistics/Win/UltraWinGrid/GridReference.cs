using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// References a grid.  Only used for top-level references: //Grid1 for example.
	/// </summary>
	internal class GridReference : UltraGridRefBase
	{
		// We should use a string up front because the grid count will never change since we are 
		// looking at this grid. We sometimes need the Grid name so we can find references so 'GetCalcEngineElementName'
		// could be called many times and will throw a ToLower each time we need element name. Use this variable instead
		// and also preescape at construction time.
		private string gridName;

        internal bool recalcDeferredSuspended = false;
        
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="layout">Layout associated with this reference</param>
		internal GridReference(UltraGridLayout layout) : 
			base(layout, layout.Grid)
		{
			// We should build a string ahead of time.
			this.gridName = layout.Grid.Site != null ? layout.Grid.Site.Name : ((Control)layout.Grid).Name;

			if ( null == this.gridName )
				this.gridName = ""; 

			// Preescape on construction. This will reduce the number of Regex.Replace calls we will need.
			gridName = RefParser.EscapeString( gridName, false );
		}

		/// <summary>
		/// Gets the name of the reference.
		/// </summary>
		public override string ElementName
		{
			get
			{
				// This is preescaped at construction time so we don't need to escape the element name
				return gridName;
			}
		}

		/// <summary>
		/// Gets a reference to the base parent. This is typically used to 
		/// build a fully qualified reference.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				return null; // The base parent is the application object, which we currently don't support.
			}
		}

		/// <summary>
		/// Finds the item for the reference name.
		/// </summary>
		/// <param name="name">Name of the item</param>
		/// <returns>The IUltraCalcReference found</returns>
		public override IUltraCalcReference FindItem(string name)
		{
			return RefUtils.GetBandRowsReference(this.Layout, name, this.Layout.Rows);
		}

		/// <summary>
		/// Find a summary using its reference name
		/// </summary>
		/// <param name="name">The name of the summary</param>
		/// <returns>The summary's reference or an error reference</returns>
		public override IUltraCalcReference FindSummaryItem(string name)
		{
			// this will always happen when an invalide chapter/band name is used, and thus deserves an error messsage
			// the system is not meant to accomodate this case.
			return new UltraCalcReferenceError( name, SR.GetString("LER_Calc_RootBandNameExpected", this.Layout.CalcReference.ElementName, name ) );
		}

		/// <summary>
		/// Finds an item within this collection.
		/// </summary>
		/// <param name="name">Name of the element within this collection</param>
		/// <param name="index">Index of the element within this collection</param>
		/// <returns>A reference to the item within this collection</returns>
		public override IUltraCalcReference FindItem(string name, string index)
		{
			// figure out if the name is a band name
			IUltraCalcReference bandRef = RefUtils.GetBandReference( this.Layout, null, name );

			if ( bandRef is BandReference )
				return RefUtils.FindRowReference( this.Layout.Rows, ((BandReference)bandRef).Band, index, name );

			return bandRef;
		}

		/// <summary>
		/// Finds an item within this collection.
		/// </summary>
		/// <param name="name">Name of the element within this collection</param>
		/// <param name="index">Index of the element within this collection</param>
		/// <param name="isRelative"></param>
		/// <returns>A reference to the item within this collection</returns>
		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			// figure out if the name is a band name
			IUltraCalcReference bandRef = RefUtils.GetBandReference( this.Layout, null, name );
			
			if ( bandRef is BandReference )
			{
				if ( isRelative )
					return new UltraCalcReferenceError( name, SR.GetString( "LER_Calc_RelativeIndexInvalid" ) );

				return RefUtils.GetRowReference( this.Layout.Rows, index, name );
			}

			return bandRef;
		}

		/// <summary>
		/// Find all associated with this reference
		/// </summary>
		/// <param name="name">Name of the element within this collection</param>
		/// <returns>A reference to an aggregate object</returns>
		public override IUltraCalcReference FindAll(string name)
		{
			return this.FindItem( name );
		}

		#region BuildReference Methods

		/// <summary>
		/// Walk the reference tuples to build the reference
		/// </summary>
		/// <param name="newRef">The parsed reference</param>
		/// <returns>The built reference</returns>
		protected override IUltraCalcReference BuildReference(RefParser newRef, bool forceDataRef)
		{
			bool returnedRefFromThisGrid;
			return this.BuildReferenceHelper(newRef, forceDataRef, out returnedRefFromThisGrid);
		}

		private IUltraCalcReference BuildReferenceHelper(RefParser newRef, bool forceDataRef, out bool returnedRefFromThisGrid)
		{
			returnedRefFromThisGrid = false;

			System.Collections.IEnumerator re = newRef.GetEnumerator();

            if (newRef.IsFullyQualified)
			{
				if (false == re.MoveNext())
				{
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
				}
				// first element must ne a tuple with type at root, scope as normal, and a name equal to this grid.
				RefTuple tup = (RefTuple)re.Current;
				if (tup.Type != RefTuple.RefType.Identifier)
				{
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
				}
				if (tup.Scope != RefTuple.RefScope.Any)
				{
                    return new UltraCalcReferenceError(newRef.ToString(), SR.GetString("LER_Calc_InvalidReference", newRef.ToString()));
				}
				if (String.Compare(this.ElementName, tup.Name, true) != 0)
				{
					// since the grid portion of the refererence is not for this grid, just use the CalcManager's GetReference function.
                    return this.CalcManager.GetReference(newRef.ToString());
				}

				// else, carry on
			}

			// At this point, the Grid of a full reference was validated, so now we are only concerned with references relative to this grid

			returnedRefFromThisGrid = true;
			return base.RefLoop(this, re, forceDataRef);
		}

		/// <summary>
		/// Creates a reference from the specified reference string.
		/// </summary>
		/// <param name="reference">The reference string.</param>
		/// <returns>The created reference or an error reference.</returns>
        public override IUltraCalcReference CreateReference(string reference)
		{			
            try
            {
                IUltraCalcReference resultRef;
					
                RefParser newRef = new RefParser( reference );

                if ( newRef.TupleCount == 0 )
                {
                    resultRef = new UltraCalcReferenceError( reference, SR.GetString( "LER_Calc_InvalidReference", reference ) );
                }
                else
                {
                    bool returnedRefFromThisGrid;
                    resultRef = this.BuildReferenceHelper(newRef, false, out returnedRefFromThisGrid);

                    if (returnedRefFromThisGrid == false || resultRef is UltraCalcReferenceError || resultRef is RefBase == false)
                        return resultRef;
							
                    RefBase refBase = (RefBase)resultRef;

                    if ( refBase.IsAnchored )
                    {
                        refBase = new RefUnAnchored( refBase );
                    }

                    refBase.RelativeReference = newRef;

                    resultRef = GridReference.FilterReference( refBase );
                }
						
                return resultRef;
            }
            catch(Exception ex)
            {
                return new UltraCalcReferenceError( reference, ex.Message );
            }
		}

        #endregion // BuildReference Methods
      
		#region GetChildReferences

		/// <summary>
		/// Gets immediate or all child references of this reference.
		/// </summary>
		/// <param name="referenceType">Flags indicating the types of child references to get.</param>
		/// <returns>Array of child references or null if none.</returns>
		public override IUltraCalcReference[] GetChildReferences( ChildReferenceType referenceType )
		{
			System.Collections.Generic.List<IUltraCalcReference> regionReferences = new System.Collections.Generic.List<IUltraCalcReference>();

			if ( this.Layout != null && this.IsDisposedReference == false && null != this.Layout.SortedBands )
			{
				foreach ( UltraGridBand band in this.Layout.SortedBands )
				{
					if ( band.Disposed )
						continue;

					if ( null != band.CalcReference )
					{
						regionReferences.Add( band.CalcReference );
					}
				}
			}

			if ( regionReferences.Count <= 0 )
				return null;

			return regionReferences.ToArray();
		}

		#endregion GetChildReferences

		#region IsDisposedReference
		public override bool IsDisposedReference
		{
			get
			{
				return ( null != this.Layout && false == this.Layout.Disposed ) ? false : true;
			}
		}
		#endregion // IsDisposedReference

		#region AbsoluteName
		/// <summary>
		/// Returns an absolute reference string that can be used when building formulas. 
		/// </summary>
		public override string AbsoluteName
		{
			get
			{
				return "//" + this.ElementName;
			}
		}

		#endregion // AbsoluteName
	}
}
