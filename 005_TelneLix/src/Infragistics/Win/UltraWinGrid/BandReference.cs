using System;
using System.Collections;
using Infragistics.Win.CalcEngine;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// BandReference class.
	/// </summary>
	internal class BandReference : UltraGridRefBase
	{
		// Added a way to be able to tell the number of columns in the band's summary references.
		// 
		private int verifiedColumnsVersion = -1;

		private UltraGridBand band;


		// Reference needs to be updated after group by columns / summaries collection change.
		// 
		internal int verifiedSummariesVersion = -1;
		private int verifiedGroupByHierarchyVersion = -1;

		private Hashtable columnsByNormalizedCalcReferenceName;


		internal BandReference( UltraGridBand band ) : base( band.Layout, band )
		{
			this.band = band;
		}

		internal UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		private Hashtable ColumnsByNormalizedCalcReferenceName
		{
			get
			{
				bool verify = null == this.columnsByNormalizedCalcReferenceName
					
					// Added a way to be able to tell the number of columns in the band's summary references.
					// 
					|| this.verifiedColumnsVersion != this.band.ColumnsVersion;

				if ( verify )
				{
					this.columnsByNormalizedCalcReferenceName = new Hashtable();

					foreach ( UltraGridColumn column in this.band.Columns )
					{
						string key = column.FormulaHolder.NormalizedCalcReferenceName;
						this.columnsByNormalizedCalcReferenceName[ key ] = column;

						// Added a way to be able to tell the number of columns in the band's summary references.
						// 
						this.verifiedColumnsVersion = this.band.ColumnsVersion;
					}
				}

				return this.columnsByNormalizedCalcReferenceName;
			}
		}

		internal UltraGridColumn GetColumnFromNormalizedCalcReferenceName( string normalizedCalcReferenceName )
		{
			return ( UltraGridColumn ) this.ColumnsByNormalizedCalcReferenceName[ normalizedCalcReferenceName ];
		}


		#region ElementName
		/// <summary>
		/// Gets the name of the reference.
		/// </summary>
		public override string ElementName
		{
			get
			{
				return this.band.CalcReferenceName;
			}
		}
		#endregion ElementName

		#region Parent
		/// <summary>
		/// Gets a reference to the base parent. This is typically used to 
		/// build a fully qualified reference.
		/// </summary>
		public override RefBase BaseParent
		{
			get
			{
				// If this is the root band we give the grid.
				//
				if ( null == this.band.ParentBand )
					return this.Layout.CalcReference;

				return this.band.ParentBand.CalcReference;
			}
		}
		#endregion Parent

		#region FindItem(string)
		/// <summary>
		/// Finds a column within this collection.
		/// </summary>
		/// <param name="name">Name of the column within this collection</param>
		/// <returns>Returns a reference to the column.</returns>
		public override IUltraCalcReference FindItem(string name)
		{	
			UltraGridColumn column = RefUtils.GetColumn( this.band, name, false );

			if ( null == column )
				return RefUtils.CreateMissingColumnReference( this.band, name );
			else if(column.IsChaptered)
				return RefUtils.GetBandReference(this.Layout, name);

			return RefUtils.GetColumnReference( column );
		}
		#endregion // FindItem

		#region FindSummaryItem
		/// <summary>
		/// Find a summary using its reference name
		/// </summary>
		/// <param name="name">The name of the summary</param>
		/// <returns>The summary's reference or an error reference</returns>
		public override IUltraCalcReference FindSummaryItem(string name)
		{
			return RefUtils.GetSummarySettingsReference( this.band, name );
		}
		#endregion // FindSummaryItem

		#region FindItem(string, string)
		/// <summary>
		/// Finds an item in the collection.
		/// </summary>
		/// <param name="name">Name of the item in the collection.</param>
		/// <param name="index">Index (not used here).</param>
		/// <returns>Returns the reference.</returns>
		public override IUltraCalcReference FindItem(string name, string index)
		{
			return FindItem(name);
		}
		#endregion //FindItem

		#region FindItem(string, int, bool)
		/// <summary>
		/// Finds the item given the name and index.
		/// </summary>
		/// <param name="name">Name of the item.</param>
		/// <param name="index">Index (not used here).</param>
		/// <param name="isRelative">indicates if the index is relative (not used here).</param>
		/// <returns>Returns the desired reference.</returns>
		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return FindItem(name);
		}
		#endregion //FindItem

		#region FindAll
		/// <summary>
		/// Find all the descendants of this reference
		/// </summary>
		/// <param name="name">Name of the element within this collection</param>
		/// <returns>A reference to an aggregate object</returns>
		public override IUltraCalcReference FindAll(string name)
		{
			return this.FindItem( name );
		}
		#endregion // FindAll

		#region IsDisposedReference
		public override bool IsDisposedReference
		{
			get
			{
				return ( null != this.band ) ? ( false == this.band.IsStillValid ) : true;
			}
		}
		#endregion // IsDisposedReference

		#region GetChildReferences
		/// <summary>
		/// Gets immediate or all child references of this reference.
		/// </summary>
		/// <param name="referenceType">Flags indicating the types of child references to get.</param>
		/// <returns>Array of child references or null if none.</returns>
		public override IUltraCalcReference[] GetChildReferences( ChildReferenceType referenceType )
		{
			System.Collections.Generic.List<IUltraCalcReference> objReferences = new System.Collections.Generic.List<IUltraCalcReference>();

			if ( null != this.Layout && null != this.band && false == this.IsDisposedReference )
			{
				foreach ( UltraGridColumn column in this.band.Columns )
				{
					if ( false == column.Disposed )
					if ( null != column.CalcReference )
						objReferences.Add( column.CalcReference );
				}

				if ( this.band.HasSummaries )
				{
					foreach ( SummarySettings summary in this.band.Summaries )
					{
						if ( false == summary.Disposed )
						if ( null != summary.CalcReference )
							objReferences.Add( summary.CalcReference );
					}
				}
			}

			if ( objReferences.Count <= 0 )
				return null;

			return objReferences.ToArray();
		}
		#endregion //GetChildReferences

		#region GetHashCode
		/// <summary>
		/// Gets the hash code for this reference.
		/// </summary>
		/// <returns>Returns the hash code.</returns>
		public override int GetHashCode()
		{
			// The GetHashCode implementation by default returns a unique identifier for the object. 
			// so let's use this implementation until we find a good reason to do otherwise
			return this.band.GetHashCode();
		}
		#endregion GetHashCode

		#region Equals
		/// <summary>
		/// Returns a value indicating whether this bandreference is equal to the 
		/// specified object. This version should compare the fully qualified reference which
		/// is what the ElementName represents.
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>True if the objects are equal</returns>
		public override bool Equals( object obj )
		{
			if ( obj is RefUnAnchored ||
				// NestedBandReference is now deriving from BandReference and not derived from RefUnAnchored.
				// Instead it's getting the OverallAnchored aspect through a new overlaod of UpdateFlags that
				// takes the overall anchor flag into account. This way we reduce the amount of references.
				// 
				obj is NestedBandReference )
				return obj.Equals( this );

			BandReference temp = obj as BandReference;
			if ( temp != null )
			{
				return this.band == temp.band;
			}
		
			return false;
		}
		#endregion Equals
		

		#region Column Summary Reference Functions
		// Enhanced column summaries feature to support group-level summaries.
		// 
		private int suspendVerifyGroupLevelSummaryFormulas_Counter;

		internal void SuspendVerifyGroupLevelSummaryFormulas( )
		{
			this.suspendVerifyGroupLevelSummaryFormulas_Counter++;
		}

		private bool IsVerifyGroupLevelSummaryFormulasSuspended
		{
			get
			{
				return this.suspendVerifyGroupLevelSummaryFormulas_Counter > 0;
			}
		}

		internal void ResumeVerifyGroupLevelSummaryFormulas( bool verifyOnResume )
		{
			if ( this.IsVerifyGroupLevelSummaryFormulasSuspended )
			{
				this.suspendVerifyGroupLevelSummaryFormulas_Counter--;

				if ( ! this.IsVerifyGroupLevelSummaryFormulasSuspended && verifyOnResume )
					this.VerifyGroupLevelSummaryFormulas( );
			}
		}

		private List<GroupLevelSummarySettingsReference> groupLevelRelatedReferences;

		internal void VerifyGroupLevelSummaryFormulas( )
		{
			// We need to update the references when group by columns / summary settings change
			// in order to account for the group by rows in their formulas.
			// 
			int gbHierVer = this.Band.GroupByHierarchyVersion;
			int summariesVer = this.Band.HasSummaries ? this.Band.Summaries.SummariesVersion : 0;
			bool verifiedNothingChanged = this.verifiedGroupByHierarchyVersion == gbHierVer && this.verifiedSummariesVersion == summariesVer;

			if ( verifiedNothingChanged )
				return;

			if ( this.IsVerifyGroupLevelSummaryFormulasSuspended )
				return;

			bool verified_GroupByHierarchyStayedSame = this.verifiedGroupByHierarchyVersion == gbHierVer;

			this.verifiedGroupByHierarchyVersion = gbHierVer;
			this.verifiedSummariesVersion = summariesVer;

			IUltraCalcManager calcManager = this.CalcManager;
			bool notificationsSuspended = null == calcManager || this.Layout.CalcManagerNotificationsSuspended;

			// References whose group-by hierarchy, summary and formula are unchanged are kept
			// for reuse. All others are disposed and removed from the calc manager.
			// 
			List<GroupLevelSummarySettingsReference> replaceLaterLayGroupReferences = new List<GroupLevelSummarySettingsReference>( );

			if ( null != this.groupLevelRelatedReferences )
			{
				List<GroupLevelSummarySettingsReference> referencesToRemove = this.groupLevelRelatedReferences;
				this.groupLevelRelatedReferences = null;

				foreach ( GroupLevelSummarySettingsReference summaryRef in referencesToRemove )
				{
					if ( null != summaryRef )
					{
						if ( verified_GroupByHierarchyStayedSame 
							&& this.Band.Summaries.Contains( summaryRef.Summary ) )
						{
							string oldFormula = null != summaryRef.Formula ? summaryRef.Formula.FormulaString : string.Empty;
							string newFormula = null != summaryRef.Summary.Formula ? summaryRef.Summary.Formula : string.Empty;

							if ( oldFormula == newFormula )
							{
								replaceLaterLayGroupReferences.Add( summaryRef );
								continue;
							}
						}

						if ( null != summaryRef.Formula && false == notificationsSuspended )
							RefUtils.RemoveFormulaHelper( calcManager, summaryRef.Formula );

						summaryRef.InternalSetIsDisposed( true );
					}
					
					if ( false == notificationsSuspended )
						calcManager.RemoveReference( summaryRef );
				}
			}

			if ( this.Band.HasGroupBySortColumns )
			{
				this.groupLevelRelatedReferences = new List<GroupLevelSummarySettingsReference>( );

				foreach ( SummarySettings summary in this.Band.Summaries )
				{
					UltraGridRefBase gbRef = this;
					for ( int i = 0; i < this.band.SortedColumns.Count; i++ )
					{
						UltraGridColumn gbColumn = this.band.SortedColumns[i];

						if ( ! gbColumn.IsGroupByColumn )
							break;

						GroupLevelSummarySettingsReference colSummaryRefToUse = null;
						if ( verified_GroupByHierarchyStayedSame && null != replaceLaterLayGroupReferences )
						{
							for ( int j = 0; j < replaceLaterLayGroupReferences.Count; j++ )
							{
								GroupLevelSummarySettingsReference existingColSummaryRef = replaceLaterLayGroupReferences[j];
								if ( null != existingColSummaryRef 
									&& object.ReferenceEquals( existingColSummaryRef.Summary, summary ) 
									&& object.ReferenceEquals( existingColSummaryRef.GroupByColumn, gbColumn ) )
								{
									replaceLaterLayGroupReferences[j] = null;
									colSummaryRefToUse = existingColSummaryRef;
									break;
								}
							}
						}
						
						if ( null == colSummaryRefToUse )
						{
							gbRef = new GroupLevelReference( gbRef, gbColumn );
							colSummaryRefToUse = new GroupLevelSummarySettingsReference( ( GroupLevelReference )gbRef, summary );
						}

						this.groupLevelRelatedReferences.Add( colSummaryRefToUse );
					}
				}
				
				// Add and register references and regs.
				// 
				if ( ! notificationsSuspended )
				{
					foreach ( object obj in this.groupLevelRelatedReferences )
					{
						GroupLevelSummarySettingsReference summaryRef = obj as GroupLevelSummarySettingsReference;
						if ( null != summaryRef )
						{
							calcManager.AddReference( summaryRef );
							summaryRef.EnsureFormulaRegistered( summaryRef.Summary.Formula );
						}
					}
				}

				if ( this.groupLevelRelatedReferences.Count <= 0 )
					this.groupLevelRelatedReferences = null;
			}
		}

		internal SummarySettingsReference GetSummarySettingsReference( SummaryValue summaryValue )
		{
			UltraGridGroupByRow gbRow = summaryValue.ParentRows.ParentRow as UltraGridGroupByRow;
			UltraGridColumn groupByColumn = null != gbRow ? gbRow.Column : null;
			return this.GetSummarySettingsReference( summaryValue.SummarySettings, groupByColumn );
		}

		internal SummarySettingsReference GetSummarySettingsReference( SummarySettings summary, UltraGridColumn groupByColumn )
		{
			this.VerifyGroupLevelSummaryFormulas( );

			if ( null != this.groupLevelRelatedReferences )
			{
				foreach ( GroupLevelSummarySettingsReference summaryRef in this.groupLevelRelatedReferences )
				{
					if ( object.ReferenceEquals( summaryRef.Summary, summary ) 
						&& object.ReferenceEquals( summaryRef.GroupByColumn, groupByColumn ) )
						return summaryRef;
				}
			}

			return null == groupByColumn ? RefUtils.GetSummarySettingsReference( summary ) : null;
		}

		#endregion // Column Summary Reference Functions
	}
}
