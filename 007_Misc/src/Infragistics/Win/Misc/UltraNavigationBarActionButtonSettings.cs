using System;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Shared;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A holder for the appearance properties that apply to the action buttons.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// The appearance of the buttons is controlled by the properties of the <b>UltraNavigationBarButtonAppearances</b> class, which has the following extended properties: 
	/// </para>
	/// <para class="body">
	/// </para>
	/// <para>
	/// <ul class="body">
	/// <li> The <b>Appearance</b> property of the button itself. 
	/// </li>
	/// <li> The <b>HotTrackAppearance</b> property, which applies when the user runs the mouse pointer over the button.
	/// </li>
	/// <li> The <b>PressedAppearance</b> property, which applies when the user clicks the button.
	/// </li>
	/// </ul>
	/// </para>
	/// <para class="body">
	/// In the button, the colors applied to the surface or border of a button depend on its state, and are adjusted accordingly. 
	/// Thus the <b>PressedAppearance</b> may have the same Appearance as the <b>UltraNavigationBarButtonAppearances</b> class, but the color could be adjusted to be part of the dark border or a lighter shade of the original color, depending on whether the mouse button is pressed.
	/// </para>
	/// </remarks>
	[Serializable()]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	[LocalizedDescription("UltraNavigationBarActionButtonSettings_ClassDescription")]
	public class UltraNavigationBarActionButtonSettings : UltraNavigationBarButtonAppearances, ISerializable
	{
		#region Overrides

        #region Constructor

		internal UltraNavigationBarActionButtonSettings(ISubObjectOwner owner) : base(owner)
		{
		}

        #endregion //Constructor

        #region OnDispose

		/// <summary>
		/// Called before the instance is disposed.
		/// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        } 
        #endregion OnDispose

		#region ISerializable Members		

		/// <summary>
		/// Called during serialization of this instance.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectDataHelper(info, context);
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The context of the deserialization.</param>
		protected UltraNavigationBarActionButtonSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion ISerializable Members

		#endregion Overrides
	}
}
