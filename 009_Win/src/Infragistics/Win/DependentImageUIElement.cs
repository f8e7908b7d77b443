/*
 * Shows an image element whose image, appearance, display rectangle, border style and border sides
 * all come from the provider given to the constructor. Each override hands the element itself to
 * the matching provider method, and falls back to no image, no border style or no sides when there
 * is no provider.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared; 
namespace Infragistics.Win
{
	public class DependentImageUIElement : ImageUIElementBase
	{
		private IUIElementImageProvider provider;

		/// <summary>
		/// A null provider throws ArgumentNullException, so an element always has a provider once
		/// it is built.
		/// </summary>
		public DependentImageUIElement( UIElement parent, IUIElementImageProvider provider) : base( parent )
		{
			if (provider == null)
				throw new ArgumentNullException();

			this.provider = provider;
		}

		public IUIElementImageProvider Provider
		{
			get { return provider; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (null != this.provider)
				this.provider.InitElementAppearance(this, ref appearance, ref requestedProps);
		}

		public override Image Image
		{
			get
			{
				if (null != this.provider)
					return this.provider.GetImage(this);
				else
					return null;
			}

			// The image can only come from the provider, so any assignment throws
			// NotSupportedException.
			set
			{
				throw new NotSupportedException();
			}
		}	

		protected override void AdjustImageDisplayRect(ref Rectangle displayRect)
		{
			if (null != this.provider)
				this.provider.AdjustImageDisplayRect(this, ref displayRect);
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if (null != this.provider)
					return this.provider.GetBorderStyle(this);
				
				return UIElementBorderStyle.None;
			}
		}

		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				if (null != this.provider)
					return this.provider.GetBorderSides(this);
				
				// Zero is the Border3DSide value with no side flags set.
				return 0;
			}
		}
	}
}
