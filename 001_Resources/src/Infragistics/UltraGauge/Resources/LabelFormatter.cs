using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.UltraGauge.Resources
{
	//This class formats the text for the range labels and scale labels. 
	//Syntax for formatting <value: format>
	//Value is not required
	//Format is not required
	//If value is provided, but there is no value, default text string will be returned
	//If format is not provided, but there is a value, a default text string will be returned
	//Examples: <value:F2>, <value>, <:F2>
	/// <summary>
	/// Contains methods to format text strings for gauge range and scale labels.
	/// </summary>
	/// <remarks>
	/// This class contains methods to format text strings for gauge range and scale. Syntax for formatting is <code>"&lt;value: format>"</code>.
	/// </remarks>
	internal class LabelFormatter
	{
		//prevent instances from being created
		private LabelFormatter(){}

		/// <summary>
		/// Formats the string of the gauge range and scale.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component</param>
		/// <param name="environment">Hashtable containing the range or scale's keywords as the key, and the text value as the value.</param>
		/// <param name="str">String to format.</param>
		/// <returns>The formatted string.</returns>
		public static string ReplaceKeywords(IGaugeComponent gaugeComponent, Hashtable environment, string str)
		{
			int start, end;

			if (environment == null)
			{
				while (str != null)
				{
					start = str.IndexOf('<');
					end = str.IndexOf('>');
					if (start == -1 || end <= start)
						break;
					str = str.Remove(start, end - start + 1);
				}
				return str;
			}

			//substring locators
			int indexFirstChar = 0;
			int indexSepChar = 0;	//seperator character
			string key, format;
			bool returnValue = false;
			string s = str;
			int bracketOpenIndex;
			int bracketCloseIndex;

			int replacementCount = 0;

			while (str != null && (indexFirstChar < (str.Length - 1) && indexFirstChar > -1))
			{
				System.Text.StringBuilder keyReplaceStringBuilder = new System.Text.StringBuilder();
				key = "";
				format = "";
				returnValue = false;

				indexFirstChar = str.IndexOf('<', indexFirstChar);

				if (indexFirstChar > -1)
				{
					// When an end bracket is missing the iteration must still end
					bracketCloseIndex = str.IndexOf('>', indexFirstChar + 1);
					bracketOpenIndex = str.IndexOf('<', indexFirstChar + 1);
					while( bracketOpenIndex > -1 && bracketOpenIndex < bracketCloseIndex )
					{
						indexFirstChar = bracketOpenIndex;
						bracketOpenIndex = str.IndexOf('<', indexFirstChar + 1);
						bracketCloseIndex = str.IndexOf('>', indexFirstChar + 1);
					}

					indexSepChar = str.IndexOf(':', indexFirstChar + 1);

					// Check to see if the next closing bracket comes before the next seperator to determine if a format 
					// string is included in the format string
					if (bracketCloseIndex < indexSepChar)
						indexSepChar = -1;

					if (indexSepChar > -1) //with format string
					{
						key = str.Substring(indexFirstChar + 1, indexSepChar - indexFirstChar - 1);
						indexFirstChar = indexSepChar;
						keyReplaceStringBuilder.Append('<');
						keyReplaceStringBuilder.Append(key);

						if ((indexSepChar = str.IndexOf('>', indexFirstChar + 1)) > -1)
						{
							format = str.Substring(indexFirstChar + 1, indexSepChar - indexFirstChar - 1);
							keyReplaceStringBuilder.Append(':');
							keyReplaceStringBuilder.Append(format);
							keyReplaceStringBuilder.Append('>');
							returnValue = true;
						}
						else
						{
							format = "";
						}
					}
					else
					{
						//no format seperator
						indexSepChar = str.IndexOf('>', indexFirstChar + 1);
						if (indexSepChar > -1)
						{
							key = str.Substring(indexFirstChar + 1, indexSepChar - indexFirstChar - 1);
							keyReplaceStringBuilder.Append('<');
							keyReplaceStringBuilder.Append(key);
							keyReplaceStringBuilder.Append('>');
							returnValue = true;
						}
						else
						{
							key = "";
						}
					}
					indexFirstChar = indexSepChar;
				} //end if we are not at the end of the string

				if (returnValue && key.Length > 0)
				{
					key = key.Trim();
					format = format.Trim();
					object obj = environment[key];

					environment["RENDER_KEYWORD"] = key;
					environment["RENDER_FORMAT"] = format;

					string lowerCaseFormat = format.ToLower();

					if (lowerCaseFormat.IndexOf('d') > -1 || lowerCaseFormat.IndexOf('x') > -1)
					{
						if (obj is float || obj is double)
						{
							double d = Math.Truncate(Convert.ToDouble(obj));
							if (d >= int.MinValue && d <= int.MaxValue)
								obj = (int)d;
							else if (d >= long.MinValue && d < long.MaxValue)
								obj = (long)d;
							else
								obj = d.ToString("F0");
						}
					}

					if (obj != null)
					{						
						//carats will not be in the new string.
						string keyReplace = keyReplaceStringBuilder.ToString();
						if (format.Length > 0)
						{
							if (obj is string)
							{
								s = s.Replace(keyReplace, ((string)obj).ToString());
								replacementCount++;
							}
							else if (obj is int)
							{
								s = s.Replace(keyReplace, ((int)obj).ToString(format));
								replacementCount++;
							}
							else if (obj is float)
							{
								s = s.Replace(keyReplace, ((float)obj).ToString(format));
								replacementCount++;
							}
							else if (obj is double)
							{
								s = s.Replace(keyReplace, ((double)obj).ToString(format));
								replacementCount++;
							}
							else if (obj is DateTime)
							{
								DateTime dt = (DateTime)obj;
								try
								{
									s = s.Replace(keyReplace, dt.ToString(format));
								}
								catch (FormatException)
								{
									s = s.Replace(keyReplace, dt.ToString());
								}
								replacementCount++;
							}
							else if (obj is TimeSpan )
							{
								s = s.Replace(keyReplace, obj.ToString());
								replacementCount++;
							}
                            else if (obj is long)
                            {
                                s = s.Replace(keyReplace, ((long)obj).ToString(format));
                                replacementCount++;
                            }
                            else if (obj is short)
                            {
                                s = s.Replace(keyReplace, ((short)obj).ToString(format));
                                replacementCount++;
                            }

						}
						else
						{
							s = s.Replace(keyReplace, obj.ToString());
							replacementCount++;						
						}
					}

				} //end if we are executing substitutions

			}//end while loop
		
			if (gaugeComponent != null)
			{
				// Fire a declarative event to allow custom rendering after re-rendering of the labels is complete
				RenderLabelEventArgs e = new RenderLabelEventArgs(environment, s);

				gaugeComponent.OnRenderLabel(e);

				s = e.Text;
			}			

				return s;
			}
	}
}
