namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Specifies a description for a property or event.
	/// </summary>
    [AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded;

		/// <summary>
		/// Initializes a new instance of the LocalizedDescriptionAttribute class.
		/// </summary>
		/// <param name="description">The resource key of the description.</param>
		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
			this.loaded = false;
		}

        /// <summary>
        /// Returns text description.
        /// </summary>
        public override string Description
        {
			get
			{
				if ( !this.loaded )
				{
					this.loaded = true;

                    DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
        }
	}
}
