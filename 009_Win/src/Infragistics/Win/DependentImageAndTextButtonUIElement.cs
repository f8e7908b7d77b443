using System;
using System.Windows.Forms;



using Infragistics.Shared;



namespace Infragistics.Win
{
	/// <summary>
	/// A button ui element that draws an IUIElementImageAndTextProvider.
	/// </summary>
	public class DependentImageAndTextButtonUIElement : ImageAndTextButtonUIElementBase
	{
		#region Private Members

		private IUIElementImageAndTextProvider provider;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new <b>DependentImageAndTextButtonUIElement</b> instance.
		/// </summary>
		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent): base(parent)
		{
			InitProvider(provider);
		}

		/// <summary>
		/// Initializes a new <b>DependentImageAndTextButtonUIElement</b> instance.
		/// </summary>
		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent, UIElementButtonType buttonType): base(parent, buttonType)
		{
			InitProvider(provider);
		}
		#endregion

		#region InitProvider

		/// <summary>
		/// Initializes the <see cref="IUIElementImageAndTextProvider"/> that this instance wraps. Note: the element's constructor will call this once the UIElement has been instantiated to wrap itself in order for the UIElement to properly draw the IUIElementImageAndTextProvider.
		/// </summary>
		/// <param name="provider">The provider that supplies the image and text to draw.</param>
		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			if ( provider == null )
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_40"));

			this.provider = provider;
		}
		#endregion //InitProvider

		#region Provider

		/// <summary>
		/// Returns the provider if one has been set.
		/// </summary>
		protected override IUIElementImageAndTextProvider Provider
		{
			get { return provider; }
		}
		#endregion //Provider
	}
}
