#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;

#endregion // Using directives

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Provides data for the <see cref="StyleLibraryManager.StyleChanged"/> event.
	/// </summary>
	/// <seealso cref="StyleLibraryManager.StyleChanged"/>
	public class StyleChangedEventArgs : EventArgs
	{
		#region Member Variables

		private String styleSetLibrary;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="StyleChangedEventArgs"/> class.
		/// </summary>
		public StyleChangedEventArgs() : base()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="StyleChangedEventArgs"/> class with the associated style set library.
		/// </summary>
		/// <param name="styleSetLibrary">The associated StyleSetLibrary that was changed.</param>
		public StyleChangedEventArgs( String styleSetLibrary )
			: this()
		{
			this.styleSetLibrary = styleSetLibrary;
		}

		#endregion // Constructors

		#region Public Properties

		/// <summary>
		/// Returns the <see cref="StyleSetLibrary.Key"/> of the StyleSetLibrary that was changed.
		/// </summary>
		public String StyleSetLibrary
		{
			get { return this.styleSetLibrary; }
		}

		#endregion // Public Properties
	}
}
