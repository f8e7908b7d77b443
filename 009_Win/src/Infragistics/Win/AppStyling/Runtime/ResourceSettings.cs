/*
 * Wraps a named resource's appearance data, held as a ResourceInfo in the base class. The name is
 * kept here, and renames go through the owning library first. Copying to the clipboard and
 * initializing from another resource both work on that info. InitializeFrom then refreshes this
 * object's appearance from the updated info.
 */
using System;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Describes a named appearance.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ResourceSettings : AppearanceSettings
	{
		private string name;
		private ApplicationStyleLibrary owner;

		/// <summary>
		/// Constructor
		/// </summary>
		internal ResourceSettings(ApplicationStyleLibrary owner, string name, ResourceInfo resourceInfo) : base(resourceInfo)
		{
			this.owner = owner;
			this.name = name;
		}

		protected sealed override ApplicationStyleLibrary Library
		{
			get { return this.owner; }
		}

		public override string ToString()
		{
			return this.Name;
		}

		#region Properties
		internal ResourceInfo Info
		{
			get { return (ResourceInfo)base.Info; }
		}

        /// <summary>
        /// Gets/Sets the name of the resource.
        /// </summary>
		public string Name
		{
			get { return this.name; }
			set
			{
				this.VerifyNotDisposed();
				// Setting an equal name does nothing, so the owner hears only about real changes.
				// It is told before the field changes, so it still sees the old name.
				if (!StyleUtilities.AreEqual(this.name, value))
				{
					this.owner.OnResourceRenaming(this, value);
					this.name = value;
				}
			}
		}
		#endregion

		#region Methods

		public void CopyToClipboard( )
		{
			// Settings held on this object are flushed into the info first, so the clipboard gets
			// current values.
			this.Flush( );
			this.Info.CopyToClipboard( );
		}

        /// <summary>
        /// Initializes this object to the settings of the specified
        /// object.
        /// </summary>
        /// <param name="resource"></param>
		public void InitializeFrom( ResourceSettings resource )
		{
			if( resource == null )
				throw new ArgumentNullException( "resource" );

			this.VerifyNotDisposed();
			resource.VerifyNotDisposed( );

			this.Info.InitializeFrom( resource.Info, AppearancePropFlags.AllRenderAndCursor );

			resource.InitializeColorCategory( );
			this.RefreshAppearanceFromInfo( );
		}

		/// <summary>
		/// Unlike the Name setter, this skips the disposed check and the owner notification.
		/// </summary>
		internal void SetName(string name) { this.name = name; }
		#endregion // Methods
	}
}
