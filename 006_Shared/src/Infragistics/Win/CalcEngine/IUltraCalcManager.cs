namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Interface of the calculation manager that keeps the formulas of its participants calculated. The
	/// participants register their references and formulas with it and tell it when values change.
	/// </summary>
	public interface IUltraCalcManager
	{
		/// <summary>
		/// Adds a formula to the calculation network.
		/// </summary>
		void AddFormula( IUltraCalcFormula formula );

		/// <summary>
		/// Removes a formula from the calculation network.
		/// </summary>
		void RemoveFormula( IUltraCalcFormula formula );

		/// <summary>
		/// Adds a reference to the calculation network.
		/// </summary>
		void AddReference( IUltraCalcReference reference );

		/// <summary>
		/// Removes a reference from the calculation network.
		/// </summary>
		void RemoveReference( IUltraCalcReference reference );

		/// <summary>
		/// Tells the manager that a row has been added to a rows collection.
		/// </summary>
		void AddRowReference( IUltraCalcReference rowReference );

		/// <summary>
		/// Tells the manager that a row has been removed from a rows collection.
		/// </summary>
		void RemoveRowReference( IUltraCalcReference rowReference );

		/// <summary>
		/// Tells the manager that the value of a reference has changed so that the formulas using it are recalculated.
		/// </summary>
		void NotifyValueChanged( IUltraCalcReference reference );

		/// <summary>
		/// Tells the manager that the visibility of the rows a deferred formula reference calculates has changed.
		/// </summary>
		void RowsCollectionVisibilityChanged( IUltraCalcReference reference );

		/// <summary>
		/// Tells the manager that the rows of a rows collection reference were reloaded from their data source.
		/// </summary>
		void RowsCollectionReferenceResynched( IUltraCalcReference reference );

		/// <summary>
		/// Tells the manager that the rows of a rows collection reference were sorted.
		/// </summary>
		void RowsCollectionReferenceSorted( IUltraCalcReference reference );

		/// <summary>
		/// Returns the reference with the specified absolute name.
		/// </summary>
		IUltraCalcReference GetReference( string referenceName );

		/// <summary>
		/// Processes the notifications the manager has queued.
		/// </summary>
		void ProcessEventQueue();

		/// <summary>
		/// Performs an action on the calculation network.
		/// </summary>
		void PerformAction( UltraCalcAction action, object data );

		/// <summary>
		/// Compiles a formula relative to the specified base reference without adding it to the
		/// calculation network (used by conditions that evaluate a formula on demand).
		/// </summary>
		IUltraCalcFormula CompileFormula( IUltraCalcReference baseReference, string formula );
	}

	/// <summary>
	/// Interface implemented by a control that takes part in the calculations of an <see cref="IUltraCalcManager"/>.
	/// </summary>
	public interface IUltraCalcParticipant
	{
	}

	/// <summary>
	/// An action <see cref="IUltraCalcManager.PerformAction"/> performs.
	/// </summary>
	public enum UltraCalcAction
	{
		/// <summary>
		/// Clears the dependencies the network has recorded between references.
		/// </summary>
		ClearDependencies,
	}
}
