using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Misc
{
	/// <summary>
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
	/// </summary>
	public abstract class UltraNavigationBarButtonAppearances : ButtonAppearancesBase, ISerializable
	{
		#region Overrides

        #region Sharing

		internal UltraNavigationBarButtonAppearances(ISubObjectOwner owner) : base(owner)
		{}

        #endregion Sharing 

		#region Appearance





		/// <summary>
		/// Returns or sets an <b>Appearance</b> that determines the overall look of the element.
		/// </summary>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ShouldSerializeAppearance"/>
		/// <seealso cref="ResetAppearance"/>
		[LocalizedDescription("UltraNavigationBarButtonAppearances_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]		
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				return GetAppearance( BUTTON_APPEARANCE_INDEX );
			}

			set
			{
				if ( this.SetAppearance( BUTTON_APPEARANCE_INDEX, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns a value indicating if an  <b>Appearance</b> object has been created for this element.
		/// </summary>
		/// <seealso cref="Appearance"/>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				int index = BUTTON_APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Used by property serializer methods to determine if the specified appearance property has been set since it was last reset or since the appearance object was created if it was never reset.
		/// </summary>
		/// <seealso cref="Appearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			int index = BUTTON_APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Used by property serialization and also designer tools to reset the property to its default setting.
		/// </summary>
		/// <seealso cref="Appearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			int index = BUTTON_APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}
		#endregion //Appearance


		#region HotTrackAppearance	
	

		/// <summary>
		/// Returns or sets an <b>Appearance</b> that determines the overall look of the element when it is hot tracked.
		/// </summary>
		/// <seealso cref="HasHotTrackAppearance"/>
		/// <seealso cref="ShouldSerializeHotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		[LocalizedDescription("UltraNavigationBarButtonAppearances_P_HotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]		
		public Infragistics.Win.AppearanceBase HotTrackAppearance
		{
			get
			{
				return GetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX );
			}

			set
			{
				if ( this.SetAppearance( BUTTON_HOTTRACK_APPEARANCE_INDEX, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.HotTrackAppearance );
			}
		}

		/// <summary>
		/// Returns a value indicating if an  <b>Appearance</b> object has been created for this element.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackAppearance 
		{
			get
			{
				int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Used by property serializer methods to determine if the specified appearance property has been set since it was last reset or since the appearance object was created if it was never reset.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHotTrackAppearance()
		{
			int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Used by property serialization and also designer tools to reset the property to its default setting.
		/// </summary>
		/// <seealso cref="HotTrackAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}
		#endregion //HotTrackAppearance	
	
		#region PressedAppearance	

		/// <summary>
		/// Returns or sets an <b>Appearance</b> that determines the overall look of the element when it has been pressed.
		/// </summary>
		/// <seealso cref="HasPressedAppearance"/>
		/// <seealso cref="ShouldSerializePressedAppearance"/>
		/// <seealso cref="ResetPressedAppearance"/>
		[LocalizedDescription("UltraNavigationBarButtonAppearances_P_PressedAppearance")]
        [LocalizedCategory("LC_Appearance")]		
		public Infragistics.Win.AppearanceBase PressedAppearance
		{
			get
			{
				return GetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX );
			}

			set
			{
				if ( this.SetAppearance( BUTTON_PRESSED_APPEARANCE_INDEX, value ) )
					this.NotifyPropChange( NavigationBarPropertyIds.PressedAppearance );
			}
		}

		/// <summary>
		/// Returns a value indicating if an  <b>Appearance</b> object has been created for this element.
		/// </summary>
		/// <seealso cref="PressedAppearance"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public bool HasPressedAppearance
		{
			get
			{
				int index = BUTTON_PRESSED_APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Used by property serializer methods to determine if the specified appearance property has been set since it was last reset or since the appearance object was created if it was never reset.
		/// </summary>
		/// <seealso cref="PressedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePressedAppearance()
		{
			int index = BUTTON_PRESSED_APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Used by property serialization and also designer tools to reset the property to its default setting.
		/// </summary>
		/// <seealso cref="PressedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance()
		{
			int index = BUTTON_PRESSED_APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}
		#endregion //PressedAppearance


        #region OnDispose
        /// <summary>
        /// Called before the control is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            this.DisposeAppearances();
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
		protected UltraNavigationBarButtonAppearances(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		#endregion ISerializable Members
		#endregion Overrides		
	}
}
