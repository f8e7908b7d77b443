namespace Infragistics.Win.UltraWinGrid
{
    // Unbound data structure to store the intial unbound row value on add and restore
    // it later if cancel row add is called. Need to do that because if the actual object that
    // was used to initialize the unbound data with changed we need to restore it to its original
    // state.
    //
	internal class UnBoundData
    {
        private object current;
		private object original;

        internal UnBoundData( )
        {
			this.Clear( );
        }

        internal void Clear( )
        {
            this.current = null;
            this.original = null;
        }

        internal object Current
        {
            get
            {
                return this.current;
            }
            set
            {
				this.original = this.current;
                this.current = value;
            }
		}

		/// <summary>
		/// Gets or sets the original object that this UnBoundData instance was initialized with.
		/// </summary>
		internal object Original
		{
			get
			{
				return this.original;
			}
			set
			{
				this.original = value;
			}
		}

		/// <summary>
		/// Restores the original object.
		/// </summary>
		internal void RestoreOriginal( )
		{
			object original = this.Original;
			this.Current = original;
		}

		/// <summary>
		/// Copy the current unbound object.
		/// </summary>
		internal void SaveOriginal( )
		{
			if ( null != this.current )
				this.Original = this.current;
		}
    }
}
