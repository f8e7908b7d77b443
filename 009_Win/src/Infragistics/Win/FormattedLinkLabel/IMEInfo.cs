/*
 * Tracks IME input state, where a pending conversion only counts while a composition is in
 * progress and any change of composition state clears it.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    internal class IMEInfo
    {
        bool isConversionPending = false;
        bool isInComposition = false;
                                            
        internal bool IsConversionPending
        {
            get
            {
                if (false == this.isInComposition)
                    return false;
                return this.isConversionPending;
            }
            set { this.isConversionPending = value; }
        }
        internal bool IsInComposition
        {
            get 
            {
                return this.isInComposition; 
            }
            set
            {
                // Setting the same value returns here, so a pending conversion survives a repeated
                // assignment.
                if (this.isInComposition == value)
                    return;

                this.isInComposition = value;
                this.isConversionPending = false;
            }
        }
    }
}
