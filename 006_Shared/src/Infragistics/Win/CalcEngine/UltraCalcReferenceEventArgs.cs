using System;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Event arguments for referenced related events <see cref="UltraCalcManager.ReferenceLoaded"/> and <see cref="UltraCalcManager.ReferenceUnloaded"/>.
    /// </summary>
    public class UltraCalcReferenceEventArgs : EventArgs
    {
        private IUltraCalcReference reference;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="reference"></param>
        public UltraCalcReferenceEventArgs(IUltraCalcReference reference)
        {
            this.reference = reference;
        }

        /// <summary>
        /// The reference for which the event is raised.
        /// </summary>
        public IUltraCalcReference Reference
        {
            get
            {
                return this.reference;
            }
        }
    }
}
