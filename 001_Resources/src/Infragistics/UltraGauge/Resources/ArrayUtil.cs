using System;
using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A utility class for working with Lists.
	/// </summary>
	internal class ArrayUtil
	{
		public static Array Exclude( Array sourceArray, Array exclusions )
		{
			if (sourceArray == null) return null;
			System.Collections.ArrayList temp = new System.Collections.ArrayList();
			System.Collections.ArrayList excl;

			if (exclusions != null) 
				excl = new ArrayList(exclusions);
			else 
				excl = null;

			//loop through source and skip over unwanteds
			foreach (object obj in sourceArray) 
			{
				if (excl == null || !excl.Contains( obj)) 
					temp.Add( obj ); 
			}

			return temp.ToArray( typeof( object ) );
 

		}
	}
}
