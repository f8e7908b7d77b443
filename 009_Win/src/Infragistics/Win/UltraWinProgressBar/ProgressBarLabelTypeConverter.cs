using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Type converter that offers the progress bar label markers as standard values.
	/// </summary>
	public class ProgressBarLabelTypeConverter : StringConverter
	{
		#region ProgressBarTypeEditor Members

		/// <summary>
		/// Determines whether the data object supports a standard set of values that can be picked from a list, using the specified type descriptor context.
		/// </summary>
		/// <returns>Returns true</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{       
			return true;
		}

		/// <summary>
		/// Returns a collection of standard values valid for the data type
		/// </summary>
		/// <returns>TypeConverter.StandardValuesCollection</returns>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{ 
			string[] list = new String[]{"[Percent]",
											  "[RemainingPercent]",
											  "[Formatted]",
											  "[RemainingFormatted]",
											  "[Remaining]",
											  "[Completed]",
											  "[Minimum]",
											  "[Maximum]",
											  "[Value]",
											  "[Range]"
										  };

			return new TypeConverter.StandardValuesCollection(list);  
		}
		#endregion //ProgressBarTypeEditor Members	
	}

}
