#region Using directives

using Stream   = System.IO.Stream;

#endregion // Using directives

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Information about how to resolve an application style for a component role.
	/// </summary>
	public struct ResolutionOrderInfo
	{
		internal static readonly ResolutionOrderInfo ControlOnly;
		static ResolutionOrderInfo()
		{
			ResolutionOrderInfo.ControlOnly = new ResolutionOrderInfo( ResolutionOrder.ControlOnly );
		}

		/// <summary>
		/// Initializes a new <see cref="ResolutionOrderInfo"/>.		
		/// </summary>
		/// <param name="order">Specifies one of the predefined resolution order information classes to the new object.</param>
		public ResolutionOrderInfo( ResolutionOrder order )
		{
			switch ( order )
			{
				case ResolutionOrder.ControlThenApplication :
					this.useStyleBefore = false;
					this.useStyleAfter = this.useControlInfo = true;
					break;
				case ResolutionOrder.Default :
				case ResolutionOrder.ApplicationThenControl :
					this.useStyleBefore = this.useControlInfo = true;
					this.useStyleAfter = false;
					break;
				case ResolutionOrder.ApplicationOnly :
					this.useStyleBefore = true;
					this.useStyleAfter = this.useControlInfo = false;
					break;
				case ResolutionOrder.ControlOnly :
					this.useStyleBefore = this.useStyleAfter = false;
					this.useControlInfo = true;
					break;
				case ResolutionOrder.None:
					this.useStyleBefore = this.useStyleAfter = this.useControlInfo = false;
					break;
				case ResolutionOrder.BeforeAndAfterStyle:
					this.useStyleBefore = this.useStyleAfter = this.useControlInfo = true;
					break;
				default :
					this.useStyleBefore = this.useControlInfo = true;
					this.useStyleAfter = false;
					break;
			}
		}

		private bool useStyleBefore;



		/// <summary>
		/// Gets or sets whether to search the <see cref="AppStyle"/> instances applied to the <see cref="StyleSet"/> properties of the control
		/// prior to resolving the object and property by looking at the <see cref="UltraControlBase.ControlUIRole"/> property of the control.
		/// </summary>
		public bool UseStyleBefore
		{
			get { return this.useStyleBefore; }
			set { this.useStyleBefore = value; }
		}


		private bool useStyleAfter;

		/// <summary>
		/// Gets or sets whether to search the <see cref="AppStyle"/> instances applied to the <see cref="StyleSet"/> properties of the control
		/// after to resolving the object and property by looking at the <see cref="UltraControlBase.ControlUIRole"/> property of the control.
		/// </summary>
		public bool UseStyleAfter
		{
			get { return this.useStyleAfter; }
			set { this.useStyleAfter = value; }
		}

		private bool useControlInfo;
		/// <summary>
		/// Gets or sets whether to search the the type of editor or other embedded UI element for the associated role.
		/// </summary>
		public bool UseControlInfo
		{
			get { return this.useControlInfo; }
			set { this.useControlInfo = value; }
		}


	}


}
