// Written for this assembly: the menu settings of a NavigationToolbar (its recent history menu).
// NavigationToolbar creates, serializes and resets them; they are menu settings kept per toolbar.

using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The settings of the menus a <see cref="NavigationToolbar"/> drops down.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class NavigationToolbarMenuSettings : MenuSettings
	{
		/// <summary>
		/// Creates the menu settings of a navigation toolbar.
		/// </summary>
		/// <param name="navigationToolbar">The toolbar that owns the settings.</param>
		internal NavigationToolbarMenuSettings( NavigationToolbar navigationToolbar ) : base( navigationToolbar )
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected NavigationToolbarMenuSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		/// <summary>
		/// Copies the settings for another owner.
		/// </summary>
		internal override SettingsBase Clone( object newOwner )
		{
			NavigationToolbarMenuSettings settings = new NavigationToolbarMenuSettings( newOwner as NavigationToolbar );

			settings.InitializeFrom( this );

			return settings;
		}
	}
}
