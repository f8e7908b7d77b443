namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Security.Permissions;
    using Infragistics.Shared;

    /// <summary>
    /// Provides settings for the toolbar.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable()]
    public class NavigationToolbarSettings : ToolbarSettingsBase, ISerializable
    {
        #region Enums

        private enum AppearanceIds
        {
            BackButtonAppearance,
            BackButtonHotTrackedAppearance,
            BackButtonPressedAppearance,
            ForwardButtonAppearance,
            ForwardButtonHotTrackedAppearance,
            ForwardButtonPressedAppearance,
            ButtonAreaAppearance,
            RecentHistoryButtonAppearance,
            RecentHistoryButtonHotTrackedAppearance,
            RecentHistoryButtonPressedAppearance
        }
        #endregion Enums

        #region Constants

        internal const int RECENT_HISTORY_OFFSET_DEFAULT = -4;

        #endregion Constants

        #region Member Variables

        private Infragistics.Win.AppearancesManager appearances = null;
        private int recentHistoryButtonOffset = RECENT_HISTORY_OFFSET_DEFAULT;

        #endregion Member Variables

        #region Constructor

        internal NavigationToolbarSettings(NavigationToolbar owner) :
            base(owner)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="NavigationToolbarSettings"/> from serialized data.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected NavigationToolbarSettings(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            #region Add Insignificant Code
			SerializationInfoEnumerator val = info.GetEnumerator();
			while (val.MoveNext())
			{
				SerializationEntry current = val.Current;
				switch (current.Name)
                {
                    case "Appearances":
                        this.appearances = (Infragistics.Win.AppearancesManager)Infragistics.Shared.Serialization.Utils.DeserializeProperty(current, typeof(Infragistics.Win.AppearancesManager), this.appearances);
                        break;
                    case "RecentHistoryButtonOffset":
                        this.recentHistoryButtonOffset = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(current, typeof(int), this.recentHistoryButtonOffset);
                        break;
                }
			}
            #endregion Add Insignificant Code
        }

        #endregion Constructor

        #region Private Properties

        private Infragistics.Win.AppearancesManager AppearanceManager
        {
            get
            {
                if (this.appearances == null)
                    this.CreateAppearancesManager();

                return this.appearances;
            }
        }

        private static Enum[] AppearanceManagerPropIds
        {
            get
            {
                return new Enum[]{
                                  PropertyIds.NavigationToolbarBackButtonAppearance,
                                  PropertyIds.NavigationToolbarBackButtonHotTrackedAppearance,
                                  PropertyIds.NavigationToolbarBackButtonPressedAppearance,
                                  PropertyIds.NavigationToolbarForwardButtonAppearance,
                                  PropertyIds.NavigationToolbarForwardButtonHotTrackedAppearance,
                                  PropertyIds.NavigationToolbarForwardButtonPressedApperance,
                                  PropertyIds.NavigationToolbarButtonAreaAppearance,
                                  PropertyIds.NavigationToolbarRecentHistoryButtonAppearance,
                                  PropertyIds.NavigationToolbarRecentHistoryButtonHotTrackedAppearance,
                                  PropertyIds.NavigationToolbarRecentHistoryButtonPressedAppearance
                                  };
            }
        }

        private NavigationToolbar NavigationToolbar
        {
            get
            {
                return this.Owner as NavigationToolbar;
            }
        }

        #endregion Private Properties

        #region BackButtonAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the back button.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the back button when the button is in its normal state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetBackButtonAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_BackButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase BackButtonAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.BackButtonAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.BackButtonAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasBackButtonAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.BackButtonAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetBackButtonAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.BackButtonAppearance);
        }

        #endregion BackButtonAppearance

        #region BackButtonHotTrackedAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the back button when it is in the hot tracked state..
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the back button when the button is in its hot tracked state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetBackButtonHotTrackedAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_BackButtonHotTrackedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase BackButtonHotTrackedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasBackButtonHotTrackedAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetBackButtonHotTrackedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.BackButtonHotTrackedAppearance);
        }

        #endregion BackButtonHotTrackedAppearance

        #region BackButtonPressedAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the back button when it is in the pressed state.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the back button when the button is in its pressed state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetBackButtonPressedAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_BackButtonPressedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase BackButtonPressedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.BackButtonPressedAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.BackButtonPressedAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasBackButtonPressedAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.BackButtonPressedAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetBackButtonPressedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.BackButtonPressedAppearance);
        }

        #endregion BackButtonPressedAppearance

        #region ButtonAreaAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the button area.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        /// <p class="body">This property can be used to specify the appearance properties of the area that contains the Back, Forward and Recent History buttons.  For example, you can use this to set the background color, foreground color, image or border style.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        /// <p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetButtonAreaAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_ButtonAreaAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase ButtonAreaAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.ButtonAreaAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.ButtonAreaAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasButtonAreaAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.ButtonAreaAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetButtonAreaAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.ButtonAreaAppearance);
        }

        #endregion ButtonAreaAppearance

        #region ForwardButtonAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the forward button.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the forward button when the button is in its normal state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetForwardButtonAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_ForwardButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase ForwardButtonAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.ForwardButtonAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.ForwardButtonAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasForwardButtonAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.ForwardButtonAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetForwardButtonAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.ForwardButtonAppearance);
        }

        #endregion ForwardButtonAppearance

        #region ForwardButtonHotTrackedAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the forward button when it is in the hot tracked state..
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the forward button when the button is in its hot tracked state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetForwardButtonHotTrackedAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_ForwardButtonHotTrackedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase ForwardButtonHotTrackedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasForwardButtonHotTrackedAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetForwardButtonHotTrackedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.ForwardButtonHotTrackedAppearance);
        }

        #endregion ForwardButtonHotTrackedAppearance

        #region ForwardButtonPressedAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the forward button when it is in the pressed state.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the forward button when the button is in its pressed state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetForwardButtonPressedAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_ForwardButtonPressedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase ForwardButtonPressedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.ForwardButtonPressedAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.ForwardButtonPressedAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasForwardButtonPressedAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.ForwardButtonPressedAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetForwardButtonPressedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.ForwardButtonPressedAppearance);
        }

        #endregion ForwardButtonPressedAppearance

        #region RecentHistoryButtonAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the recent history button.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the recent history button when the button is in its normal state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetRecentHistoryButtonAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_RecentHistoryButtonAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase RecentHistoryButtonAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.RecentHistoryButtonAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.RecentHistoryButtonAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRecentHistoryButtonAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.RecentHistoryButtonAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetRecentHistoryButtonAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.RecentHistoryButtonAppearance);
        }

        #endregion RecentHistoryButtonAppearance

        #region RecentHistoryButtonHotTrackedAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the recent history button when it is in the hot tracked state..
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the recent history button when the button is in its hot tracked state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetRecentHistoryButtonHotTrackedAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_RecentHistoryButtonHotTrackedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase RecentHistoryButtonHotTrackedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRecentHistoryButtonHotTrackedAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetRecentHistoryButtonHotTrackedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.RecentHistoryButtonHotTrackedAppearance);
        }

        #endregion RecentHistoryButtonHotTrackedAppearance

        #region RecentHistoryButtonOffset

        /// <summary>
        /// Gets or sets the number of pixels offset of the Recent History button from its default position. A positive value indicates the button should be shifted to the left and a negative value to the right in both left to right and right to left scenarios.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_NavigationToolbarSettings_P_RecentHistoryButtonOffset")]
        [DefaultValue(RECENT_HISTORY_OFFSET_DEFAULT)]
        public int RecentHistoryButtonOffset
        {
            get { return this.recentHistoryButtonOffset; }
            set 
            {
                if (this.recentHistoryButtonOffset != value)
                {
                    this.recentHistoryButtonOffset = value;
                    StyleUtils.DirtyCachedPropertyVals(this.ToolbarsManager);
                    this.NotifyPropChange(Infragistics.Win.UltraWinToolbars.PropertyIds.NavigationToolbarRecentHistoryButtonOffset);
                }
            }
        }

        /// <summary>
        /// Gets the resolved value of <see cref="RecentHistoryButtonOffset"/> value
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RecentHistoryButtonOffsetResolved
        {
            get 
            {
                object val;
                if (!StyleUtils.GetCachedPropertyVal(this.ToolbarsManager, StyleUtils.CustomProperty.RecentHistoryButtonOffset, out val))
                    val = StyleUtils.CachePropertyValue(this.ToolbarsManager, StyleUtils.CustomProperty.RecentHistoryButtonOffset, null, null, this.RecentHistoryButtonOffset);

                return (int)val;
            }
        }

        /// <summary>
        /// Returns True if the value of <see cref="RecentHistoryButtonOffset"/> should be serialized.
        /// </summary>
        /// <returns>Returns True if the value of <see cref="RecentHistoryButtonOffset"/> should be serialized.</returns>
        protected bool ShouldSerializeRecentHistoryButtonOffset()
        {
            return this.recentHistoryButtonOffset != RECENT_HISTORY_OFFSET_DEFAULT;
        }

        /// <summary>
        /// Resets the <see cref="RecentHistoryButtonOffset"/> property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetRecentHistoryButtonOffset()
        {
            this.recentHistoryButtonOffset = RECENT_HISTORY_OFFSET_DEFAULT;
        }

        #endregion RecentHistoryButtonOffset

        #region RecentHistoryButtonPressedAppearance

        /// <summary>
        /// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object used to determine the formatting for the recent history button when it is in the pressed state.
        /// </summary>
        /// <value>An <see cref="Infragistics.Win.AppearanceBase"/> instance.</value>
        /// <remarks>
        ///	<p class="body">This property can be used to specify the appearance properties of the recent history button when the button is in its pressed state.  For example, you can use this to set the background color, foreground color, image or border style of the button.  Any properties not set by this appearance are resolved using the hierarchical appearance inheritance rules.</p>
        ///	<p class="body">To remove the appearance properties from this appearance and return the BackColor property from this appearance to its default value (Color.Empty) you can use the <see cref="ResetRecentHistoryButtonPressedAppearance"/> method.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationToolbarSettings_P_RecentHistoryButtonPressedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase RecentHistoryButtonPressedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance);
            }

            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance, value);
            }
        }

        /// <summary>
        /// Returns true if the object has an appearance assigned to it.
        /// </summary>
        /// <remarks>
        ///	<p class="body">This property can be used to determine if this object has an appearance assigned to it or is using its defaults. For example if this appearance is being used for an element in the UI, by default that element will fall back on the value of some other property to determine its look, like for instance the <b>BackColor</b> property. In fact this is how the appearance of an object is setup by default even when the programmer doesn't explicitly set a value. You can use the <b>HasAppearance</b> property to see if this object's properties have been initialized or not.</p>
        /// </remarks>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRecentHistoryButtonPressedAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance);
            }
        }

        /// <summary>
        /// Resets the appearance associated to the object.
        /// </summary>
        /// <remarks>
        ///	<p class="body">You can use this method to reset the associated appearance attributes. For example by setting the BackColor property on an appearance, you will signal that that appearance's BackColor property should be used instead of probably the control's BackColor property. So calling reset will reset that appearance attribute to its default value which means that that appearance will rely on some other properties to determine the look of the set properties.</p>
        /// </remarks>
        public void ResetRecentHistoryButtonPressedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.RecentHistoryButtonPressedAppearance);
        }

        #endregion RecentHistoryButtonPressedAppearance

        #region Methods

        #region CreateAppearancesManager

        private void CreateAppearancesManager()
        {
            Enum[] ids = AppearanceManagerPropIds;
            this.appearances = new AppearancesManager(ids);
            this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            if (this.ToolbarsManager != null)
                this.appearances.Appearances = this.ToolbarsManager.Appearances;
        }

        #endregion CreateAppearancesManager 

		#region GetObjectData
		/// <summary>
		/// Implements <see cref="ISerializable"/>
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );

			#region Add Insignificant Code

			if ( null != this.appearances && this.appearances.ShouldSerialize( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearances", this.appearances );


            #region RecentHistoryButtonOffset

            if (this.ShouldSerializeRecentHistoryButtonOffset())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RecentHistoryButtonOffset", this.recentHistoryButtonOffset);

            #endregion RecentHistoryButtonOffset

			#endregion Add Insignificant Code

		}
		#endregion GetObjectData

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when one of the child objects has change one of it's properties.
        /// </summary>
        /// <param name="propChange">A <see cref="Infragistics.Shared.PropChangeInfo"/> object containing the information about the change(s) to one of the sub objects properties.</param>
        /// <seealso cref="Infragistics.Shared.PropChangeInfo"/>
        /// <seealso cref="Infragistics.Shared.SubObjectBase.PropChanged"/>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            if (propChange.Source == this.appearances)
            {
                this.NotifyPropChange(propChange.PropId, propChange.Trigger);
                return;
            }
            
            base.OnSubObjectPropChanged(propChange);
        }

        #endregion OnSubObjectPropChanged

        #region Reset

        /// <summary>
        /// Resets this object.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            
            if (this.appearances != null)
                this.appearances.Reset();

            this.ResetRecentHistoryButtonOffset();
        }

        #endregion Reset

        #region ShouldSerialize

        /// <summary>
        /// Indicates whether any property information needs to be serialized. This method is called for each instance of this object type that is encountered during serialization of a class.
        /// </summary>
		protected internal override bool ShouldSerialize()
		{
            return base.ShouldSerialize() ||
                this.ShouldSerializeRecentHistoryButtonOffset() || 
                (this.appearances != null && this.appearances.ShouldSerialize());
		}

        #endregion ShouldSerialize

		#region ISerializable.GetObjectData

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData( info, context );
		}

		#endregion ISerializable.GetObjectData

        #endregion Methods
    }
}
