using System;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// FormulaHolder encapsulates all of the state necessary to keep UltraCalcManager 
	/// in sync with an existing type.  The type it encapsulates must have a Key and a 
	/// ParentCollection (which is an object holding a collection of type) this can 
	/// either be a band or a layout.
	/// </summary>
	internal class FormulaHolder
	{
		private FormulaRefBase calcReference;
		private string formula;
		private object clientObject;
		private int clientObjectIndex = -1;
		private string referenceName;
		private string normalizedReferenceName;
		private Shared.SubObjectsCollectionBase clientObjectCollection;
		private Infragistics.Win.CalcEngine.IFormulaValueConverter formulaValueConverter;


		/// <summary>
		/// Create a FormulaHolder that is associated with the specified object.
		/// </summary>
		/// <param name="clientObject"></param>
		internal FormulaHolder(
			object clientObject)
		{
			if (clientObject == null)
				throw new System.ArgumentNullException("clientObject");

			if (!(clientObject is SummarySettings) && !(clientObject is UltraGridColumn))
			{
				System.Diagnostics.Debug.Assert(false, "Not a recognized client type");
				throw new System.ArgumentException();
			}

			this.clientObject = clientObject;
		}

		/// <summary>
		/// Gets/sets the formula as a string
		/// </summary>
		internal string Formula
		{
			get { return this.formula; }
			set 
			{
				if (this.formula != value)
				{
					this.formula = value;
					this.ReaddFormulaToCalcNetwork();
				}
			}
		}

		internal Infragistics.Win.CalcEngine.IFormulaValueConverter FormulaValueConverter
		{
			get { return this.formulaValueConverter; }
			set { this.formulaValueConverter = value; }
		}

		/// <summary>
		/// True if we have a non-null, non-empty formula
		/// </summary>
		internal bool HasActiveFormula
		{
			get { return this.Formula != null && this.Formula.Length > 0 && this.CalcManager != null && this.CalcReference.ElementName != null && this.CalcReference.ElementName.Length > 0; }
		}

		/// <summary>
		/// Returns the layout from the client object
		/// </summary>
		private UltraGridLayout Layout
		{
			get
			{
				if (this.clientObject is SummarySettings)
					return ((SummarySettings)this.clientObject).Layout;
				if (this.clientObject is UltraGridColumn)
					return ((UltraGridColumn)this.clientObject).Layout;
				return null;
			}
		}

		private void DirtyCachedReferenceName()
		{
			this.referenceName = null;
		}

		private void EnsureReferenceNameInitialized()
		{
			// First check to make sure the reference name cache is valid.  For example if you clear all
			// band rows, the cached reference name will still be valid, since the client object (summary settings in this case)
			// is valid, but if the summary becomes unbound, we need to generate a new reference name.
            if (this.clientObjectIndex >= 0)
            {
                if (this.clientObjectIndex >= clientObjectCollection.Count ||
                    this.clientObject != this.clientObjectCollection.GetItem(clientObjectIndex))
                {
                    this.referenceName = null;
                }
            }

		    if (this.referenceName != null && this.referenceName.Length > 0)
				return;

		    if (this.clientObject is SummarySettings)
		    {
		        SummarySettings summarySetting = (SummarySettings)this.clientObject;
		        this.referenceName = summarySetting.Key;
		        if (this.referenceName == null || this.referenceName.Length == 0)
		        {
		            int index = summarySetting.ParentCollection.IndexOf(summarySetting);
		            if (index >= 0)
		                this.referenceName =  "_Summary_" + index;

		            this.clientObjectIndex = index;
		            this.clientObjectCollection = summarySetting.ParentCollection;
		        }
		    }
		    else if (this.clientObject is UltraGridColumn)
		    {
		        UltraGridColumn column = (UltraGridColumn)this.clientObject;
		        this.referenceName = column.Key;
		        if (this.referenceName == null || this.referenceName.Length == 0)
		        {
		            int index = column.ParentCollection.IndexOf(column);
		            if (index >= 0)
		                this.referenceName = "_Unbound_" + index;

		            this.clientObjectIndex = index;
		            this.clientObjectCollection = column.ParentCollection;
		        }
		    }
		    this.referenceName = RefParser.EscapeString(this.referenceName, false);
		    this.normalizedReferenceName = this.referenceName.ToLower(RefUtils.UltraCalcCulture);
		}

		internal string ReferenceName
		{
			get
			{
				this.EnsureReferenceNameInitialized();
				return this.referenceName;
			}
		}

		internal string NormalizedCalcReferenceName
		{
			get
			{
				this.EnsureReferenceNameInitialized();
				return this.normalizedReferenceName;
			}
		}

		/// <summary>
		/// Returns the UltraCalcManager that is handling the calculations.  It will only be non-null if
		/// we have a valid layout.
		/// </summary>
		internal Infragistics.Win.CalcEngine.IUltraCalcManager CalcManager 
		{ 
			get 
			{
				if (this.Layout == null)
					return null;

				return this.Layout.CalcManager; 
			}
		}

		/// <summary>
		/// Returns the reference, that is created as needed, for the client object.
		/// </summary>
		internal FormulaRefBase CalcReference		
		{
			get
			{
				if (this.calcReference == null && this.Layout != null)
				{
				    if (this.clientObject is UltraGridColumn)
						this.calcReference = new Infragistics.Win.UltraWinGrid.ColumnReference((UltraGridColumn)this.clientObject);
					else if (this.clientObject is SummarySettings)
						this.calcReference = new Infragistics.Win.UltraWinGrid.SummarySettingsReference((SummarySettings)this.clientObject);
				}

				return this.calcReference;

			}
		}

		internal bool HasValidReference
		{
			get
			{
				return this.CalcReference != null && this.CalcReference.ElementName != null && this.CalcReference.ElementName.Length > 0;
			}
		}

		internal bool CalcManagerNotificationsSuspended
		{
			get 
			{
				if (this.Layout != null)
					return this.Layout.CalcManagerNotificationsSuspended;

				return true;
			}
		}

		internal bool HasCalcReference
		{
			get { return null != this.calcReference; }
		}

		/// <summary>
		/// Reference the associated client object as needed.  This will cause it to be removed if 
		/// the references are no longer there, or to have a reference added if it is required
		/// </summary>
		internal void AddReferenceToCalcNetwork()
		{
			this.ReaddReferenceToCalcNetwork(null);
		}


		internal void RemoveReferenceFromCalcNetwork()
		{
			IUltraCalcManager calcManager = this.CalcManager;

			if (calcManager != null && this.HasValidReference && false == this.CalcManagerNotificationsSuspended)
			{
				calcManager.RemoveReference(this.CalcReference);
				this.DirtyCachedReferenceName();
			}
		}

		// This method will also be called when the column's header caption is changed.
		// This could be called before the column has been removed from its original grid, because we don't 
		// know if the rename has come from the column itself or from the grid.
		internal void ReaddReferenceToCalcNetwork(IUltraCalcManager oldCalcManager)
		{
			if (this.HasValidReference && false == this.CalcManagerNotificationsSuspended)
			{
				IUltraCalcManager calcManager = this.CalcManager;

				if (oldCalcManager != null && this.CalcReference != null)
					oldCalcManager.RemoveReference(this.CalcReference);

				this.DirtyCachedReferenceName();

				if (calcManager != null && this.CalcReference != null)			
				{
					calcManager.AddReference(this.CalcReference);
					this.ReaddFormulaToCalcNetwork();	//this will cause a recalc to occur as well
				}
			}
		}

		internal void ReaddFormulaToCalcNetwork()
		{
			if (this.CalcManager != null && this.HasValidReference && false == this.CalcManagerNotificationsSuspended)
			{
				CalcReference.RegisterFormula(formula);
			}
		}
	}
}
