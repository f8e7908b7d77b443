namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The recalculation state bits a reference keeps for its formula.
	/// </summary>
	internal class UltraCalcFormulaStates
	{
		private const int RecalcDeferredBit = 0x1;
		private const int RecalcVisibleBit = 0x2;

		private int bits;

		/// <summary>
		/// Gets or sets whether recalculation of the formula is deferred.
		/// </summary>
		internal bool RecalcDeferred
		{
			get { return this.GetBit( RecalcDeferredBit ); }
			set { this.SetBit( RecalcDeferredBit, value ); }
		}

		/// <summary>
		/// Gets or sets whether the formula is recalculated while it is visible.
		/// </summary>
		internal bool RecalcVisible
		{
			get { return this.GetBit( RecalcVisibleBit ); }
			set { this.SetBit( RecalcVisibleBit, value ); }
		}

		private bool GetBit( int bit )
		{
			return 0 != ( this.bits & bit );
		}

		private void SetBit( int bit, bool value )
		{
			if ( value )
				this.bits |= bit;
			else
				this.bits &= ~bit;
		}
	}
}
