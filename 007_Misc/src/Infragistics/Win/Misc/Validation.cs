using System;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Provides details for the <see cref="ValidationAction"/> event.
    /// </summary>
    /// <remarks>
    /// <para class="body">Use the <see cref="IsValid"/> property to determine the overall validation success or failure.</para>
    /// </remarks>
    public class Validation
    {
        private DefaultableBoolean isValid;

        private ValidationResultsCollection results;
        private ValidationResultsCollection errors;

        private ValidationTrigger trigger;

        private static Validation validInstance;

        internal Validation(ValidationResultsCollection results, ValidationTrigger trigger)
        {
            if (results == null)
                throw new ArgumentNullException("results");

            this.results = results;
            this.trigger = trigger;
        }

        #region IsValid
        /// <summary>
        /// Returns true if there are no failed results in the <see cref="Results"/> collection, otherwise returns false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // compare the enumeration value to avoid boxing
                if (this.isValid == DefaultableBoolean.Default)
                {
                    this.isValid = DefaultableBoolean.True;

                    for (int i = 0, count = this.results.Count; i < count; i++)
                    {
                        ValidationResult result = this.results[i];
                        if (result.Status != ValidationStatus.Valid)
                        {
                            this.isValid = DefaultableBoolean.False;
                            break;
                        }
                    }
                }

                if (this.isValid != DefaultableBoolean.True)
                    return false;

                return true;
            }
        }
        #endregion //IsValid

        #region Results
		/// <summary>
		/// Returns a collection of all the results that are being considered during the current validation. 
		/// </summary>
        public ValidationResultsCollection Results
        {
            get { return this.results; }
        } 
        #endregion //Results

        #region Errors
        /// <summary>
		/// Returns a collection of all the <see cref="Results"/> of type <see cref="ValidationResultStatus.Failure"/> that are being considered during the current validation. 
		/// </summary>
        public ValidationResultsCollection Errors
        {
            get
            {
                if (this.errors == null)
                {
                    this.errors = new ValidationResultsCollection();

                    for (int i = 0, count = this.results.Count; i < count; i++)
                    {
                        ValidationResult result = this.results[i];

                        if (!result.IsValid)
                            this.errors.Add(result);
                    }
                }

                return this.errors;
            }
        } 
        #endregion //Errors

        #region Trigger
		/// <summary>
		/// <para class="body">Returns the <see cref="ValidationTrigger"/> of the current validation which indicates when the validation occurred.</para>
        /// <para class="note"><b>Note:</b> It is the responsibility of the implementor of a <see cref="IValidationResultEvaluator"/> to indicated which ValidationTrigger it tied to, which it does through the <see cref="IValidationResultEvaluator.DefaultValidationAction"/> property.</para>
		/// </summary>
		public ValidationTrigger Trigger
        {
            get { return this.trigger; }
        } 
		#endregion //Trigger

        #region Valid
        internal static Validation Valid
        {
            get
            {
                if (Validation.validInstance == null)
                {
                    ValidationResultsCollection rc = new ValidationResultsCollection(false);
                    Validation.validInstance = new Validation(rc, ValidationTrigger.Default);
                }

                return Validation.validInstance;
            }
        }
        #endregion //Valid

        #region FromValidationResult
        internal static Validation FromValidationResult(ValidationResult result, ValidationTrigger trigger)
        {
            if (result == null)
                throw new ArgumentNullException();

            ValidationResultsCollection resultCollection = new ValidationResultsCollection();
            resultCollection.Add(result);

            return new Validation(resultCollection, trigger);
        } 
        #endregion //FromValidationResult
    }
}
