/*
 * Carries an array of AssemblyStyleInfo objects with an event. The constructor turns a null
 * argument into an empty array, so the getter never returns null and hands each caller its own
 * copy.
 */
#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.AppStyling
{
	internal class AssemblyStyleInfoLoadedEventArgs : EventArgs
	{
		private AssemblyStyleInfo[] assemblyStyleInfos;

		public AssemblyStyleInfoLoadedEventArgs( AssemblyStyleInfo[] assemblyStyleInfos )
		{
			this.assemblyStyleInfos = null != assemblyStyleInfos
			 ? assemblyStyleInfos
			 : new AssemblyStyleInfo[] {};
		}

		public AssemblyStyleInfo[] GetAssemblyStyleInfos()
		{
			// A new array on each call stops callers from replacing entries in the stored array,
			// but the AssemblyStyleInfo objects themselves stay shared.
			AssemblyStyleInfo[] clone = new AssemblyStyleInfo[this.assemblyStyleInfos.Length];
			Array.Copy(this.assemblyStyleInfos, clone, this.assemblyStyleInfos.Length);
			return clone;
		}
	}
}
