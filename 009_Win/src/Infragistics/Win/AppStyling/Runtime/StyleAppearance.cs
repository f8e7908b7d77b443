namespace Infragistics.Win.AppStyling.Runtime
{
    using System.ComponentModel;
	
	using Infragistics.Shared;

    /// <summary>
    /// An <see cref="Appearance"/> that is initialized from the settings
    /// of an <see cref="AppearanceInfo"/>.
    /// </summary>
	internal class StyleAppearance : Appearance
	{
		private AppearanceInfo info;

		internal StyleAppearance(AppearanceInfo info)
		{
			this.info = info;
			this.info.Initialize(this);
		}

		#region Key
		[Browsable(false)]
		public override string Key
		{
			get { return base.Key; }
			set { base.Key = value; }
		}
		#endregion //Key

		#region Tag
		[Browsable(false)]
		public override object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}
		#endregion //Tag
	}
}
