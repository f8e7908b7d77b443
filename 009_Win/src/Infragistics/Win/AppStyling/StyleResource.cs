#region Using directives

using System;
using System.Drawing;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// A custom 'pointer' to app styling resource data. We have our own object because
    /// we don't want to expose the runtime data to consumers of the API.
    /// </summary>
    internal class StyleResource : Infragistics.Shared.DisposableObject
	{
		#region Private Members

		private string resourceName;
		private string	libraryName;

        private StyleManager.StyleSetLibrary library;
        private int libraryVersion;

		private AppearanceInfo			    info;
		
		// Instance data members
		//
		private readonly object		SyncObject		=		new object();

		#endregion Private Members

		#region Constructor

		public StyleResource()
		{

		}
        #endregion Constructor

		#region Public Properties

        /// <summary>
        /// Gets/Sets the name of the resource within the style library.
        /// </summary>
        public string ResourceName
		{
			get
			{
				return this.resourceName;
			}
			set
			{
				if (value != this.resourceName)
				{
					this.resourceName = value;

					this.ClearCache();
				}
			}
		}
        /// <summary>
        /// Gets/Sets the name of the style library from which to pull the resource.
        /// </summary>
        public string LibraryName
		{
			get
			{
				return this.libraryName;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				if (value != this.libraryName)
				{
					this.libraryName = value;

					this.ClearCache();
				}
			}
		}

		#endregion Public Properties

		#region Public Methods

        #region Clone

        /// <summary>
        /// Returns a clone of this instance.
        /// </summary>
        public StyleResource Clone()
        {
            StyleResource clone = new StyleResource();

            clone.resourceName = this.resourceName;
            clone.libraryName = this.libraryName;

            return clone;
        }

        #endregion //Clone

        #region Protected/Internal Methods
        /// <summary>
        /// Clears the cached library and resource information held by this instance.
        /// </summary>
        private void ClearCache()
		{
            this.library = null;

			this.info = null;
		}

        internal Font CreateFont(Font baseFont, float scalingFactor, Appearance appearance)
        {
            this.VerifyCache();

            FontData fontData = null;

            //Retrieve the FontData of the resource
            if ((this.info != null) &&
                ((this.info.AppearanceFlags & AppearancePropFlags.FontData) != 0))
            {
                fontData = this.CreateFontData(appearance);
            }                
            // check the non resource-based appearance next
            else if (appearance != null &&
                (appearance.NonDefaultSettings & AppearancePropFlags.FontData) != 0)
                fontData = appearance.FontData;

            if (fontData == null)
                return null;

            return fontData.CreateFont(baseFont, scalingFactor);
        }

        private FontData CreateFontData(AppearanceBase appearance)
        {
            FontData fontData = new FontData();

            // merge the font properties from the resource
            fontData.Bold = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontBold, true/*default used for resource*/);
            fontData.Italic = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontItalic, true/*default used for resource*/);
            fontData.Name = (string)this.info.GetProperty(AppearancePropFlags.FontName, true/*default used for resource*/);
            fontData.SizeInPoints = (float)this.info.GetProperty(AppearancePropFlags.FontSize, true/*default used for resource*/);
            fontData.Strikeout = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontStrikeout, true/*default used for resource*/);
            fontData.Underline = (DefaultableBoolean)this.info.GetProperty(AppearancePropFlags.FontUnderline, true/*default used for resource*/);

            // If an appearance was specified, merge its font setting next
            if ( appearance != null && (appearance.NonDefaultSettings & AppearancePropFlags.FontData) != 0)
                fontData.Merge(appearance.FontData);

            return fontData;
        }
        #endregion //Protected/Internal Methods

        #region Internal Methods
        internal object GetPropertyValue(AppearancePropFlags property, object value)
		{
			this.VerifyCache();

			if (null == this.info)
				return value;

			object resourceValue = this.info.GetProperty(property, true/*default used for resource*/);

			return resourceValue;
		}

		/// <summary>
		/// Checks to see if a behavior has any property settings that are stored in the associated resource.
		/// </summary>
		/// <param name="propertiesToCheck">Flags indicating what behavior subobject property or properties should be checked.</param>
		/// <returns>True if any of the specified properties are stored in the resource, otherwise false.</returns>
		public bool HavePropertiesBeenSet( AppearancePropFlags propertiesToCheck )
		{
			this.VerifyCache();

			if (null == this.info)
				return false;

			return (this.info.AppearanceFlags & propertiesToCheck) != 0;

		}

        /// <summary>
        /// Called by an appearance when retrieving a resolved property depending on the appearance state.
        /// </summary>
        public void MergeAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.VerifyCacheImpl();

            if (this.info != null)
                this.info.MergeData(ref appearance, ref requestedProps);
        }
	
		/// <summary>
		/// Returns true if the custom appearance has to be serialized (in other words, if it is valid).
		/// </summary>
		public bool ShouldSerialize()
		{
			if (this.ShouldSerializeLibraryName())
				return true;

			if (this.ShouldSerializeResourceName())
				return true;

		
			return false;
		}

		internal bool ShouldSerializeResourceName()
		{
			return null != this.resourceName && 0 < this.resourceName.Length;
		}

		internal bool ShouldSerializeLibraryName()
		{
			return null != this.libraryName && 0 < this.libraryName.Length;
		}
        #endregion //Internal Methods

        #region Private Methods

        /// <summary>
        /// Makes sure the cached resource and library info is in sync with the library info
        /// </summary>
        private void VerifyCache()
        {
            // see if the library has changed since the last time we cached the resource info
            if (null != this.libraryName && 0 < this.libraryName.Length)
            {
                if (null == this.library || this.libraryVersion != this.library.StyleVersion)
                {
                    this.VerifyCacheImpl();
                }
            }
        }

        private void VerifyCacheImpl()
        {
            lock (SyncObject)
            {
                this.library = StyleManager.GetLibrary(this.libraryName);
                this.libraryVersion = null != this.library ? this.library.StyleVersion : 0;

                this.info = null != this.library ? 
                    null != this.library.LibraryInfo ? this.library.LibraryInfo.GetResource(this.resourceName) : null
                    : null;    
            }
        }
        #endregion //Private Methods

		#endregion Public Methods

        #region DisposableObject Overrides

        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            this.ClearCache();
        }
        #endregion //DisposableObject Overrides

    }
}
