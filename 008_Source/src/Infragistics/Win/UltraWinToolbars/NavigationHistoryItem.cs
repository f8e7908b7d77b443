using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Class that defines an item in the navigation history
    /// </summary>
    /// <remarks>
    /// <p class="body">Used when the <see cref="System.Windows.Forms.Keys.Control">Control</see>+<see cref="System.Windows.Forms.Keys.H">H</see>
    /// or <see cref="System.Windows.Forms.Keys.Control">Control</see>+<see cref="System.Windows.Forms.Keys.Up">Up</see> are pressed to switch to the navigation
    /// popup</p>
    /// <seealso cref="UltraToolbarsManager.NavigationHistory"/>
    /// </remarks>
    public class NavigationHistoryItem
    {
        #region Private Members

        private string	text;
		private object	tag;
		
		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new NavigationHistoryItem
		/// </summary>
		/// <param name="text">String that is displayed in the NavigationHistory popup when the item is visible</param>
		public NavigationHistoryItem( string text )
		{
			if ( text == null )
				throw new ArgumentNullException( "displayText" );

			if ( text.Length == 0 )
				throw new ArgumentException( "Must provide a non-empty string", "displayText" );

			this.text = text;
		}

		/// <summary>
		/// Initializes a new NavigationHistoryItem with the specified tag.
		/// </summary>
		/// <param name="text">String that is displayed in the NavigationHistory popup when the item is visible</param>
		/// <param name="tag">User data associated with the item</param>
		public NavigationHistoryItem( string text, object tag ) : this( text )
		{
			this.tag = tag;
		}
		#endregion // Constructor

		#region Tag
		/// <summary>
		/// Gets/sets user data associated with the item
		/// </summary>
		/// <remarks>
		/// <para class="body">The user defined tag property provides a place to store additional user information that pertains
		/// to this navigation history item.</para>
		/// <seealso cref="NavigationHistoryItem.Text"/>
		/// </remarks>
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				if ( this.tag != value )
				{
					this.tag = value;
				}
			}
		}

		#endregion // Tag

		#region Text
		/// <summary>
		/// Gets/sets the text that appears when the item is visible on the NavigationHistory popup.
		/// </summary>
		/// <remarks>
		/// <para class="body">This will appear in the NavigationHistory popup whenever the item is visible.</para>
		/// <seealso cref="NavigationHistoryItem.Tag"/>
		/// </remarks>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text != value )
				{
					this.text = value;
				}
			}
		}

		#endregion // Text
	}
}
