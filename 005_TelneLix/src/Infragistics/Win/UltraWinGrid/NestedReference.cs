using System;


namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Abstract class for nested references (ref to a child band for eg.)
	/// </summary>
	internal abstract class NestedReference : UltraGridRefBase
	{

		// Private members
		//
		private RowsCollection rows;
		private UltraGridRefBase nestingReference;
		// parent reference

		/// <summary>
		/// Constructor for NestedReference
		/// </summary>
		/// <param name="rows">Row Collection containing the nested rows</param>
		/// <param name="nestingReference">The nesting reference object.</param>
		/// <param name="context">Context object</param>
		internal NestedReference( RowsCollection rows, UltraGridRefBase nestingReference, object context ) : base(rows.Layout, context)
		{
			if (rows == null)
				throw new System.ArgumentNullException("rows");
			if (nestingReference == null)
				throw new System.ArgumentNullException("nestingReference");

			this.nestingReference = nestingReference;

			this.rows = rows;
		}

		/// <summary>
		/// Row collection property 
		/// </summary>
		internal RowsCollection Rows
		{
			get{ return this.rows;}
		}

		/// <summary>
		/// RecalcDeferred property indicates the recalc was deferred
		/// </summary>
		public override bool RecalcDeferred
		{
			get{ return this.nestingReference.RecalcDeferred;}
		}

		
		/// <summary>
		/// Internal method to dirty the grid element when the rows are potentially visible.
		/// </summary>
		internal override void InvalidateUIElement()
		{
			if ( this.Rows != null && this.Layout != null && this.Rows.IsPotentiallyVisibleOnScreen )
			{
				this.Layout.DirtyGridElement();
			}
		}
	}

	/// <summary>
	/// Reference to a child band nested within another rows reference
	/// </summary>
	internal class NestedBandReference : NestedReference
	{

		// Private members
		//
		private UltraGridBand band;

		/// <summary>
		/// Constructor for NestedBandReference
		/// </summary>
		/// <param name="rows">Row Collection containing the nested band</param>
		/// <param name="band">The band</param>
		internal NestedBandReference( RowsCollection rows, UltraGridBand band ) : base(rows, band.CalcReference, band)
		{
			this.band = band;
		}

		/// <summary>
		/// The band
		/// </summary>
		internal UltraGridBand Band
		{
			get{ return this.band;}
		}

		#region IUltraCalcReference Members

		/// <summary>
		/// Returns the name of the this reference.
		/// </summary>
		public override string ElementName
		{
			get { return this.Band.CalcReferenceName; }
		}

		/// <summary>
		/// Returns the parent of this reference
		/// </summary>
		public override Infragistics.Win.CalcEngine.RefBase BaseParent
		{
			get
			{
				if( this.Rows.Band == this.band.ParentBand || this.Rows.Band == this.band )
					return RefUtils.GetRowsReference( this.Rows );
				else
					return RefUtils.GetNestedBandReference( this.Rows, this.band.ParentBand );
			}
		}

		/// <summary>
		/// Returns a reference for the specified child (column or band) name
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem( string name )
		{
			UltraGridColumn col = RefUtils.GetColumn( this.Band, name, false );

			if( col == null )
			{
				return RefUtils.CreateMissingColumnReference( this.Band, name );
			}
			else if ( col.IsChaptered ) 
				return RefUtils.GetNestedBandReference( this.Rows, name );
			else
				return RefUtils.GetNestedColumnReference( this.Rows, col );
		}
		/// <summary>
		/// Returns a reference for the specified summary reference
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem( string name )
		{

			Infragistics.Win.CalcEngine.IUltraCalcReference topRef = 
				RefUtils.GetSummarySettingsReference( band, name );

			if ( topRef is Infragistics.Win.CalcEngine.UltraCalcReferenceError )
				return topRef;

			SummarySettingsReference summaryRef = (SummarySettingsReference) topRef;

			return RefUtils.GetNestedSummarySettingsReference( this.Rows, summaryRef );


		}

		/// <summary>
		/// Returns a reference for the indexed cell value, or an nested child rows reference.
		/// </summary>
		/// <param name="name">Column or band name</param>
		/// <param name="index">Row index</param>
		/// <returns>A reference for the indexed column or nested band rows.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name, string index)
		{
			Infragistics.Win.CalcEngine.IUltraCalcReference originalRef = this.FindItem( name );

			if ( originalRef is Infragistics.Win.CalcEngine.RefBase )
				return new Infragistics.Win.CalcEngine.RefUnAnchored( originalRef as Infragistics.Win.CalcEngine.RefBase );

			return originalRef;
		}

		/// <summary>
		/// Returns a reference for the specified band member name
		/// </summary>
		/// <param name="name">The name of the band member</param>
		/// <returns>A reference for the specified band member name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
		{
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
			return this.FindItem( name );
		}

		/// <summary>
		/// Returns a boolean indicating whether this reference's related elements have been disposed of
		/// </summary>
		public override bool IsDisposedReference
		{
			get 
			{ 
				if( this.band != null && this.band.IsStillValid &&
					this.Rows != null && this.Rows.IsStillValid )
				{
					if( this.Rows.ParentRow != null )
					{
						return this.Rows.ParentRow.CalcReference.IsDisposedReference;
					}
					return false;
				}
				else
					return true; 
			}
		}
		#endregion // IUltraCalcReference Members

		/// <summary>
		/// Returns a hash code for this object
		/// </summary>
		/// <returns>Hash code of the underlying band object</returns>
		public override int GetHashCode()
		{
			int hashCode = this.band.GetHashCode();
			if ( ! this.Rows.IsRootRowsCollection )
				hashCode ^= this.Rows.GetHashCode();

			return hashCode;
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

			NestedBandReference nestedBandRef = obj as NestedBandReference;

			if( nestedBandRef != null )
				return this.band == nestedBandRef.band && this.Rows == nestedBandRef.Rows;

			BandReference brandRef = obj as BandReference;

			if( brandRef != null && this.Rows.IsRootRowsCollection )
				return this.band == brandRef.Band;

			return false;
		}
	}

	/// <summary>
	/// Reference to a column.  This nested reference is needed to handle calculations within templates
	/// </summary>
	internal class NestedColumnReference : NestedReference
	{

		// Private members
		//
		private UltraGridColumn column;

		// Internal members
		//
		internal RowsCollection rowsParameter = null;


		/// <summary>
		/// Constructor for NestedColumnReference
		/// </summary>
		/// <param name="rows">Row collection containing the nested column</param>
		/// <param name="column">The column</param>
		internal NestedColumnReference( RowsCollection rows, UltraGridColumn column ) : base(rows, column.CalcReference, column)
		{
			this.column = column;
		}

		internal override int ParserInstanceVersion
		{
			get
			{
				RowsCollection rows = this.Rows;
				return rows != null ? rows.CalcReference.ParserInstanceVersion : 0;
			}
		}

		/// <summary>
		/// Returns the column
		/// </summary>
		internal UltraGridColumn Column
		{
			get{ return this.column;}
		}

		/// <summary>
		/// Returns the name of the this reference.
		/// </summary>
		public override string ElementName
		{
			get { return this.Column.FormulaHolder.ReferenceName; }
		}

		#region IUltraCalcReference members

		/// <summary>
		/// Parent reference accessor which provides the enclosing reference for this child.
		/// </summary>
		public override Infragistics.Win.CalcEngine.RefBase BaseParent
		{
			get
			{
				if( this.Rows.Band == this.column.Band )
					return RefUtils.GetRowsReference( this.Rows );
				else
					return RefUtils.GetNestedBandReference( this.Rows, column.Band );
			}
		}

		/// <summary>
		/// Methods returns a reference to a subsidiary reference with a given name, providing a way to walk the reference tree
		/// </summary>
		/// <param name="name">Name of a column.</param>
		/// <returns></returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name)
		{
			RowsCollectionReference rowsRef = RefUtils.GetRowsReference( this.Rows );
			return rowsRef.FindItem( name );
		}

		/// <summary>
		/// Returns a reference for the specified summary reference
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem( string name )
		{

			RowsCollectionReference rowsRef = RefUtils.GetRowsReference( this.Rows );
			return rowsRef.FindSummaryItem( name );

		}


		/// <summary>
		/// methods returns a reference to a subsidiary reference with a given name and index
		/// </summary>
		/// <param name="name">Name of a column.</param>
		/// <param name="index">The index of a row in this column.</param>
		/// <returns>A reference to the row object.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem( string name, string index )
		{
			// Just call FindItem( name), which will find the cell in this
			// instance will be sufficient.
			//
			return this.FindItem( name );
		}

		/// <summary>
		/// Returns all cells for the specified name
		/// </summary>
		/// <param name="name">The column name</param>
		/// <returns>All cells for the specified column name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
		{
			// Just call FindItem( name), which will find the cell in this
			// instance will be sufficient.
			//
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
			return this.FindItem( name );
		}

		/// <summary>
		/// For enumarable references, returns a collection of cell references.
		/// </summary>
		/// <param name="scopeRP">
		/// A reference parser based on the enclosing reference. This is used to identify details such as scoping, and
		/// relative and absolute references.
		/// </param>
		/// <returns>
		/// Returns a collection of appropriate references.
		/// </returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReferenceCollection ScopedReferences(Infragistics.Win.CalcEngine.RefParser scopeRP)
		{
			// return a new RefCellCollection which will have references
			// to all the cells for the column
			//
			return new RefCellCollection( this, this.column, scopeRP  );
		}

		/// <summary>
		/// formula for this reference
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcFormula Formula
		{
			get
			{
				ColumnReference columnReference = this.column.CalcReference;
				return columnReference != null ? columnReference.Formula : null;
			}
		}

		/// <summary>
		/// Boolean indicating whether this reference is equal to a disposed reference
		/// </summary>
		public override bool IsDisposedReference
		{
			get 
			{ 
				if( this.column != null && this.column.IsStillValid &&
					this.Rows != null && this.Rows.IsStillValid )
				{
					if( this.Rows.ParentRow != null )
					{
						return this.Rows.ParentRow.CalcReference.IsDisposedReference;
					}
					return false;
				}
				else
					return true; 
			}
		}
		#endregion IUltraCalcReference members




		/// <summary>
		/// Returns a hash code for this object
		/// </summary>
		/// <returns>Hash code of the underlying column object</returns>
		public override int GetHashCode()
		{
			int hashCode = this.column.GetHashCode();
			if ( ! this.Rows.IsRootRowsCollection )
				hashCode = hashCode ^ this.Rows.GetHashCode();

			return hashCode;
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

			NestedColumnReference nestedColumnRef = obj as NestedColumnReference;

			if( nestedColumnRef != null )
				return this.column == nestedColumnRef.column && this.Rows == nestedColumnRef.Rows;

			ColumnReference colRef = obj as ColumnReference;

			if( colRef != null && this.Rows.IsRootRowsCollection )
				return this.column == colRef.Column;

			return false;
		}
		/// <summary>
		/// Returns a read-only type-safe collection of references contained in this reference.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcReferenceCollection References
		{
			get{ return this.ScopedReferences(this.ParsedReference );}
		}

		/// <summary>
		/// Indicates if this reference is enumerable.
		/// </summary>
		public override bool IsEnumerable
		{
			get{ return true;}
		}


	}

	/// <summary>
	/// Reference to a summary nested within another rows reference
	/// </summary>
	internal class NestedSummarySettingsReference : NestedReference
	{
		#region Private members

		private SummarySettingsReference summaryReference;

		#endregion Private members

		#region Constructor

		/// <summary>
		/// Constructor for NestedSummarySettingsReference
		/// </summary>
		/// <param name="rows">Row collection containing the nested column</param>
		/// <param name="summaryReference">The summary reference</param>
		internal NestedSummarySettingsReference( RowsCollection rows, SummarySettingsReference summaryReference )
			: base(rows, summaryReference, summaryReference.Context)
		{
			this.summaryReference = summaryReference;
		}

		#endregion Constructor

		#region Overrides

		#region Formula

		/// <summary>
		/// Returns a formula that references this nested summary reference.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcFormula Formula
		{
			// Forward the call to the underlying summary ref object
			get { return this.SummaryReference.Formula; }
		}

		#endregion Formula

		#region GetHashCode

		/// <summary>
		/// Returns a hash code for this object
		/// </summary>
		/// <returns>Hash code of the underlying Summary object</returns>
		public override int GetHashCode()
		{
			// Compute a hash code using the summary and the rows
			//
			int hashCode = this.Summary.GetHashCode();

			// use XOR triks to ensure a good hash code distribution
			//
			if ( ! this.Rows.IsRootRowsCollection )
				hashCode = hashCode ^ this.Rows.GetHashCode();

			return hashCode;
		}

		#endregion GetHashCode

		#region Equals

		/// <summary>
		/// Returns a boolean indication whether this object is equal to the specified object
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>True if the obj is equal to this object, false otherwise</returns>
		public override bool Equals( object obj )
		{
			if( obj is Infragistics.Win.CalcEngine.RefUnAnchored )
				return obj.Equals( this );

			// if this is a nested summary reference then
			// compare the behind references
			NestedSummarySettingsReference nestedSummaryRef = obj as NestedSummarySettingsReference;
			if( nestedSummaryRef != null )
				return this.Rows == nestedSummaryRef.Rows && 
					this.summaryReference.Equals( nestedSummaryRef.summaryReference );

			// if this isnt a nested summary reference the compare the stored summary
			// reference with this object only if the rows of this object are a
			// root row collection.
			SummarySettingsReference summaryRef = obj as SummarySettingsReference;
			if( summaryRef != null && this.Rows.IsRootRowsCollection )
				return this.SummaryReference.Equals( summaryRef );

			return false;
		}

		#endregion Equals

		#region References

		/// <summary>
		/// Returns a read-only type-safe collection of references contained in this reference.
		/// </summary>
		public override Infragistics.Win.CalcEngine.IUltraCalcReferenceCollection References
		{
			get { return this.ScopedReferences( this.ParsedReference ); }
		}

		#endregion References

		#region IsEnumerable

		/// <summary>
		/// Indicates if this reference is enumerable.
		/// </summary>
		public override bool IsEnumerable
		{
			get { return true; }
		}

		#endregion IsEnumerable

		#endregion Overrides

		#region Public Properties

		#region IsDisposedReference

		/// <summary>
		/// Boolean indicating whether this reference is equal to a disposed reference
		/// </summary>
		public override bool IsDisposedReference
		{
			get 
			{ 
				if( this.Summary != null && this.Summary.IsStillValid &&
					this.Rows != null && this.Rows.IsStillValid )
				{
					if( this.Rows.ParentRow != null )
					{
						return this.Rows.ParentRow.CalcReference.IsDisposedReference;
					}
					return false;
				}
				else
					return true; 
			}
		}

		#endregion IsDisposedReference

		#endregion Public Properties

		#region Internal Properties

		#region SummaryReference

		/// <summary>
		/// The summary ref that backs this reference.
		/// </summary>
		internal SummarySettingsReference SummaryReference
		{
			get { return this.summaryReference; }
		}

		#endregion SummaryReference

		#region Summary

		/// <summary>
		/// The summary settings object that this reference refers to.
		/// </summary>
		internal SummarySettings Summary
		{
			get { return this.SummaryReference.Summary; }
		}

		#endregion Summary

		#endregion Internal Properties

		#region IUltraCalcReference members

		#region ElementName

		/// <summary>
		/// Returns the name of this formula element
		/// </summary>
		public override string ElementName
		{
			// Forward this call to the backing summary reference
			get { return this.SummaryReference.ElementName; }
		}

		#endregion ElementName

		#region BaseParent

		/// <summary>
		/// Parent reference accessor which provides the enclosing reference for this child.
		/// </summary>
		public override Infragistics.Win.CalcEngine.RefBase BaseParent
		{
			get
			{
				RowsCollection rows		= this.Rows;
				SummarySettings summary	= this.Summary;

				if( rows.Band == summary.Band )
				{
					// If this is a GroupLevelSummarySettings object
					// return the parent of the group level reference
					if ( this.SummaryReference is GroupLevelSummarySettingsReference )
					{
						GroupLevelSummarySettingsReference groupLevelSettOpRef = this.SummaryReference as GroupLevelSummarySettingsReference;
						return groupLevelSettOpRef.BaseParent;
					}

					return RefUtils.GetRowsReference( rows ); 
				}
				else
					return RefUtils.GetNestedBandReference( rows, summary.Band );
			}
		}
		#endregion BaseParent

		#region RowsReference

		/// <summary>
		/// Reference that points to the rows collection object that this nested reference refers to.
		/// </summary>
		private RowsCollectionReference RowsReference
		{
			get { return RefUtils.GetRowsReference( this.Rows ); }
		}

		#endregion RowsReference

		#region FindItem

		/// <summary>
		/// Returns a reference for the specified child (column or band) name
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem(string name)
		{
			// Delegate this call to the RowsReference associated with this instance.
			return this.RowsReference.FindItem( name );
		}

		#endregion FindItem

		#region FindSummaryItem

		/// <summary>
		/// Returns a reference for the specified summary reference
		/// </summary>
		/// <param name="name">Column or Band name</param>
		/// <returns>A reference for the specified column or band name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindSummaryItem( string name )
		{
			// Delegate this call to the RowsReference associated with this instance.
			return this.RowsReference.FindSummaryItem( name );
		}

		#endregion FindSummaryItem

		#region FindItem(name,index)

		/// <summary>
		/// methods returns a reference to a subsidiary reference with a given name and index
		/// </summary>
		/// <param name="name">Name of a Summary setting.</param>
		/// <param name="index">The index of a row in this summary reference.</param>
		/// <returns>A reference to the row object.</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem( string name, string index )
		{
			// Delegate this call to the RowsReference associated with this instance.
			return this.RowsReference.FindItem( name, index );
		}

		#endregion FindItem(name,index)

		// Supported indexing inside row scrolling reference namespaces using an integer.
		// 
		#region FindItem(name,index,isRelative)

		/// <summary>
		/// Returns a reference to the row specified by the specified index.
		/// </summary>
		/// <param name="name">A column or band name</param>
		/// <param name="index">The index of the row in this collection.</param>
		/// <param name="isRelative">If true then index is relative, otherwise the index is absolute.</param>
		/// <returns></returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			// Delegate this call to the RowsReference associated with this instance.
			return this.RowsReference.FindItem( name, index, isRelative );
		}

		#endregion FindItem(name,index,isRelative)

		#region FindAll

		/// <summary>
		/// Returns all cells for the specified name
		/// </summary>
		/// <param name="name">The column name</param>
		/// <returns>All cells for the specified column name</returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReference FindAll(string name)
		{
			return this.FindItem( name );
		}

		#endregion FindAll

		#region ScopedReferences

		/// <summary>
		/// For enumarable references, returns a collection of summary values.
		/// </summary>
		/// <param name="scopeRP">
		/// A reference parser based on the enclosing reference. This is used to identify details such as scoping, and
		/// relative and absolute references.
		/// </param>
		/// <returns>
		/// Returns a collection of appropriate references.
		/// </returns>
		public override Infragistics.Win.CalcEngine.IUltraCalcReferenceCollection ScopedReferences(Infragistics.Win.CalcEngine.RefParser scopeRP)
		{
			return new RefSummaryValueCollection( this, this.Summary, scopeRP );
		}

		#endregion ScopedReferences

		#endregion IUltraCalcReference members
	}
}
