#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Manages the registry of validators for embedders using the editors
	/// </summary>
    public static class ValidatorManager
	{
		#region VersionNumber

		private static int validatorListVersion = 1;

		/// <summary>
		/// Exposes a number that changes whenever the validator list is edited.  Cached in the <see cref="EmbeddableEditorBase"/> objects.
		/// </summary>
		public static int ValidatorListVersion
		{
			get
			{
				return ValidatorManager.validatorListVersion;
			}
		}

		#endregion // VersionNumber

		#region ValidatorList

		private static Dictionary<Control, IUltraValidator> validatorList = null;

		private static Dictionary<Control, IUltraValidator> ValidatorList
		{
			get
			{
				if (null == ValidatorManager.validatorList)
				{
					lock (typeof(ValidatorManager))
					{
						// the default size is 3.  We'll go 5.  It's a guess.
						ValidatorManager.validatorList = new Dictionary<Control, IUltraValidator>(5);
					}
				}

				return validatorList;
			}
		}

		#endregion // ValidatorList

		#region GetValidator

		/// <summary>
		/// Returns the validator for a given <see cref="Control"/>
		/// </summary>
		/// <param name="control">Control for which to try and find a validator.</param>
		/// <returns>The validator for the requested control if there is one.  Null otherwise.</returns>
		static public IUltraValidator GetValidator(Control control)
		{
			// If we have no Control, then we obviously cannot find a validator for the control
			if (control != null)
			{
				if (ValidatorManager.ValidatorList.ContainsKey(control))
					return ValidatorManager.ValidatorList[control];
			}

			return null;
		}

		internal static IUltraValidator GetValidator(EmbeddableUIElementBase embeddableElement)
		{
			if (embeddableElement == null)
				return null;

			EmbeddableEditorBase editor = embeddableElement.Editor;

			EmbeddableEditorOwnerBase owner = editor == null ? null : editor.DefaultOwner;

			if (owner == null)
				owner = embeddableElement.Owner;

			Control control = owner == null ? null : owner.GetControl(embeddableElement.OwnerContext);

			if (control != null)
				return ValidatorManager.GetValidator(control);

			return null;
		}

		#endregion // GetValidator

		#region RegisterValidator

		/// <summary>
		/// Method to register a validator for a control
		/// </summary>
		/// <param name="validator">The validator object to register</param>
		/// <param name="control">The Control object for the validator</param>
		/// <returns>Boolean indicating success or failure of the operation</returns>
		static public bool RegisterValidator(IUltraValidator validator, Control control)
		{
			if ( ValidatorManager.ValidatorList.ContainsKey( control ) )
			{
				if ( ValidatorManager.ValidatorList[control] == validator )
					return true;
				
				UnRegisterValidator( control );
			}

			try
			{
				lock (typeof(ValidatorManager))
					ValidatorManager.ValidatorList.Add(control,validator);

                ValidatorManager.BumpValidatorListVersionNumber();

				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion // RegisterValidator

		#region UnRegisterValidator
		static public bool UnRegisterValidator(Control control)
		{
			if ( !ValidatorManager.ValidatorList.ContainsKey( control ) )
				return true;

			try
			{
				lock (typeof(ValidatorManager))
					ValidatorManager.ValidatorList.Remove(control);

                ValidatorManager.BumpValidatorListVersionNumber();

				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion // UnRegisterValidator

		#region BumpValidatorListVersionNumber

		private static void BumpValidatorListVersionNumber()
		{
			lock (typeof(ValidatorManager))
			{
				ValidatorManager.validatorListVersion++;
			}
		}

		#endregion // BumpValidatorListVersionNumber

		#region MergeErrorAppearance

		/// <summary>
		/// [Internal]Merges appearance information related to display of validation errors
		/// </summary>
		/// <param name="embeddableElement">The embeddable element.</param>
		/// <param name="appearance">Appearance properties to be merged with error appearance</param>
		/// <param name="requestedProps">Props requested to be merged</param>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public static void MergeErrorAppearance(EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			EmbeddableEditorBase editor = embeddableElement == null ? null : embeddableElement.Editor;
			IUltraValidator validator = editor == null ? null : ValidatorManager.GetValidator(embeddableElement);
			if (validator != null)
			{
				Control control = null;
				bool formLevel = false;
				bool shouldValidate = validator.ShouldValidate(embeddableElement, out control, out formLevel);

				if (shouldValidate)
				{
					EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
					object ownerContext = embeddableElement.OwnerContext;

					if (owner != null)
					{
						object value = null;
						bool isValueSettable = true;

						if (embeddableElement.IsInEditMode)
						{
							isValueSettable = editor.IsValid;
							value = isValueSettable ? editor.Value : null;
						}
						else
						{
							value = owner.GetValue(ownerContext);
						}

						bool valueValid = isValueSettable ? validator.IsValueValid(control, value, formLevel) : true;
						if (!valueValid)
						{
							validator.ResolveErrorAppearance(control, formLevel, embeddableElement, ref appearance, ref requestedProps);
						}
					}
				}
			}
		}
		#endregion //MergeErrorAppearance
	}
}
