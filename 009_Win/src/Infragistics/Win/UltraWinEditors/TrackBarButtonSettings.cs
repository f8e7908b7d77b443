using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Settings for a <see cref="TrackBarEditor"/> used to configure the increment and decrement buttons.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TrackBarButtonSettings : SubObjectBase
	{
		#region Private Vars

		private DefaultableBoolean	showIncrementButtons;
		private DefaultableBoolean	showMinMaxButtons;
		private System.Drawing.Size buttonSize = System.Drawing.Size.Empty;
		private int					buttonSpacing = 1;
		private TrackBarButtonLocation  buttonLocation;

		private TrackBarEditor					trackBarEditor;
		private AppearanceHolder			decrementAppearanceHolder = null;
		private AppearanceHolder			decrementHotTrackAppearanceHolder = null;
		private AppearanceHolder			decrementPressedAppearanceHolder = null;
		private AppearanceHolder			incrementAppearanceHolder = null;
		private AppearanceHolder			incrementHotTrackAppearanceHolder = null;
		private AppearanceHolder			incrementPressedAppearanceHolder = null;
		private AppearanceHolder			maxAppearanceHolder = null;
		private AppearanceHolder			maxHotTrackAppearanceHolder = null;
		private AppearanceHolder			maxPressedAppearanceHolder = null;
		private AppearanceHolder			minAppearanceHolder = null;
		private AppearanceHolder			minHotTrackAppearanceHolder = null;
		private AppearanceHolder			minPressedAppearanceHolder = null;

		internal static System.Drawing.Size DefaultStandardButtonSize = new System.Drawing.Size( 20, 20 );
		private static System.Drawing.Size DefaultOffice2007ButtonSize = new System.Drawing.Size( 16, 16 );
		private static System.Drawing.Size DefaultOffice2007BlueButtonSize = new System.Drawing.Size( 18, 18 );
		private static System.Drawing.Size DefaultVistaButtonSize = new System.Drawing.Size( 20, 20 );

		#endregion Private Vars
	
		#region Constructor

		internal TrackBarButtonSettings( TrackBarEditor trackBarEditor )
		{
			this.trackBarEditor = trackBarEditor;
		}

		#endregion Constructor

		#region ButtonLocation

		/// <summary>
		/// Returns or sets the location of the increment and decrement buttons. The default is Default.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_ButtonLocation")]
		[LocalizedCategory("LC_Behavior")]
		public TrackBarButtonLocation ButtonLocation
		{
			get 
			{
				return this.buttonLocation;
			}
			set 
			{ 
				if ( this.buttonLocation == value )
					return;

				// Enum validation
				if ( !System.Enum.IsDefined(typeof(TrackBarButtonLocation),value) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof(TrackBarButtonLocation));

				this.buttonLocation = value;
				this.NotifyPropChange( TrackBarPropertyIds.ButtonLocation );
			}
		}

		/// <summary>
		/// Returns the resolved TrackBarButtonLocation. 
		/// </summary>
		[Browsable(false)]
		public TrackBarButtonLocation ButtonLocationResolved
		{
			get
			{
				if ( TrackBarButtonLocation.Default != this.ButtonLocation )
					return this.ButtonLocation;

				TrackBarViewStyle viewStylex = this.TrackBarEditor.ViewStyleResolved;

				switch ( viewStylex )
				{
					case TrackBarViewStyle.Standard:
					case TrackBarViewStyle.Office2007:
					case TrackBarViewStyle.WindowsVista:
						return TrackBarButtonLocation.Split;
				}

				return  TrackBarButtonLocation.Split;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ButtonLocation"/> property has been set to a non-default value.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, otherwise False.</returns>
		protected bool ShouldSerializeButtonLocation()
		{
			return ( TrackBarButtonLocation.Default != this.buttonLocation );
		}

		/// <summary>
		/// Resets the <see cref="ButtonLocation"/> property to its default value.
		/// </summary>
		public void ResetButtonLocation()
		{
			this.ButtonLocation = TrackBarButtonLocation.Default;
		}

		#endregion //ButtonLocation

		#region ButtonSize

		/// <summary>
		/// Returns or sets the size of the increment and decrement buttons. The default is Size.Empty, which is resolved based on the TrackBarViewStyle.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_ButtonSize")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size ButtonSize
		{
			get 
			{
				return this.buttonSize;
			}
			set 
			{ 
				// Size is a value type so we can do a simple equality check.
				//
				if ( value == this.buttonSize )
					return;

				this.buttonSize = value;

				// Clear the cached values of any elements that use this property.
				//
				this.TrackBarEditor.StylePropertyCache.ClearCachedPropertyValues();

				this.NotifyPropChange( TrackBarPropertyIds.ButtonSize );
			}
		}

		/// <summary>
		/// Returns the resolved ButtonSize.  
		/// </summary>
		/// <remarks>If the <see cref="ButtonSize"/> has been set to a non-default value, this value will be returned.
		/// If the <see cref="ButtonSize"/> is Size.Empty, the size will be resolved based on the TrackBarViewStyle.</remarks>
		/// <seealso cref="ButtonSize"/>
		[Browsable(false)]
		public System.Drawing.Size ButtonSizeResolved
		{
			get
			{
				System.Drawing.Size	defaultButtonSize;

				TrackBarViewStyle viewStylex = this.TrackBarEditor.ViewStyleResolved;

				switch ( viewStylex )
				{
					case TrackBarViewStyle.Standard:
					default:
					{
						defaultButtonSize = TrackBarButtonSettings.DefaultStandardButtonSize;
						break;
					}
					case TrackBarViewStyle.Office2007:
					{
						// Use different default size for blue.
						// 
						if ( Office2007ColorScheme.Blue == Office2007ColorTable.ColorSchemeResolved )
							defaultButtonSize = TrackBarButtonSettings.DefaultOffice2007BlueButtonSize;
						else
							defaultButtonSize = TrackBarButtonSettings.DefaultOffice2007ButtonSize;

						break;
					}
					case TrackBarViewStyle.WindowsVista:
					{
						defaultButtonSize = TrackBarButtonSettings.DefaultVistaButtonSize;
						break;
					}
				}

				// If an cached value has already been retrieved for a TrackBar
				// element, use the cached value. This is done to ensure that the
				// property returns the same value during painting operations.
				//
				// NOTE: Because the cached value is only cleared at the start and
				// completion of the drawing phase, clients should not expect changes
				// to this property to take affect until the next paint.
				//
				if ( null == this.TrackBarEditor.ElementBeingEdited )
				{
					if ( this.buttonSize != Size.Empty )
						return this.buttonSize;
					else
						return defaultButtonSize;
				}
				else
				{
					object cachedValue;
							
					if ( !this.TrackBarEditor.StylePropertyCache.GetCachedProperty( this.TrackBarEditor.ElementBeingEdited.Owner,
						this.TrackBarEditor.ElementBeingEdited.OwnerContext, 0,
						out cachedValue ) )
					{
						cachedValue =
							this.TrackBarEditor.StylePropertyCache.CachePropertyValue( this.TrackBarEditor.ElementBeingEdited.Owner,
							this.TrackBarEditor.ElementBeingEdited.OwnerContext, 0,
							this.buttonSize, Size.Empty, defaultButtonSize );
					}

					return (System.Drawing.Size)cachedValue;
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ButtonSize"/> property has been set to a non-default value.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, otherwise False.</returns>
		protected bool ShouldSerializeButtonSize()
		{
			return this.buttonSize != Size.Empty;
		}

		/// <summary>
		/// Resets the <see cref="ButtonSize"/> property to its default value.
		/// </summary>
		public void ResetButtonSize()
		{
			this.ButtonSize = Size.Empty;
		}

		#endregion ButtonSize

		#region ButtonSpacing

		/// <summary>
		/// Gets/sets the spacing (in pixels) between increment and decrement buttons when they are displayed in a <see cref="TrackBarButtonSettings.ButtonLocation"/> of TrackBarButtonLocation.Separate or when minimum and maximum buttons are displayed. The default is 1.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_ButtonSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public int ButtonSpacing
		{
			get 
			{
				return this.buttonSpacing;
			}
			set 
			{ 
				if ( value == this.buttonSpacing )
					return;

				if ( value < 0 )
					throw new System.ArgumentOutOfRangeException( "value", SR.GetString("LE_ArgumentOutOfRangeException_111") );

				this.buttonSpacing = value;
				this.NotifyPropChange( TrackBarPropertyIds.ButtonSpacing );
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ButtonSpacing"/> property has been set to a non-default value.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, otherwise False.</returns>
		protected bool ShouldSerializeButtonSpacing()
		{
			return (this.buttonSpacing != 1);
		}

		/// <summary>
		/// Resets the <see cref="ButtonSpacing"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonSpacing()
		{
			this.ButtonSpacing = 1;
		}

		#endregion ButtonSpacing

		#region DecrementButtonAppearance

		/// <summary>
		/// Returns or sets the appearance for the increment and decrement buttons in its normal state.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_DecrementButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DecrementButtonAppearance
		{
			get
			{
				if (this.decrementAppearanceHolder == null)
				{
					this.decrementAppearanceHolder = new AppearanceHolder();
					this.decrementAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.decrementAppearanceHolder.Appearance;
			}
			set
			{
				if (this.decrementAppearanceHolder == null || this.decrementAppearanceHolder.HasAppearance == false || value != this.decrementAppearanceHolder.Appearance)
				{
					if (this.decrementAppearanceHolder == null)
					{
						this.decrementAppearanceHolder = new AppearanceHolder();
						this.decrementAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.decrementAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.DecrementButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a DecrementButtonAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasDecrementButtonAppearance
		{
			get
			{
				return this.decrementAppearanceHolder == null ? false : this.decrementAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeDecrementButtonAppearance()
		{
			return this.HasDecrementButtonAppearance ? this.decrementAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="DecrementButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDecrementButtonAppearance()
		{
			if (this.HasDecrementButtonAppearance)
				this.decrementAppearanceHolder.Reset();
		}

		#endregion DecrementButtonAppearance

		#region DecrementButtonHotTrackAppearance

		/// <summary>
		/// Returns or sets the increment and decrement button appearance when the mouse is over it.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_DecrementButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DecrementButtonHotTrackAppearance
		{
			get
			{
				if (this.decrementHotTrackAppearanceHolder == null)
				{
					this.decrementHotTrackAppearanceHolder = new AppearanceHolder();
					this.decrementHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.decrementHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (this.decrementHotTrackAppearanceHolder == null || this.decrementHotTrackAppearanceHolder.HasAppearance == false || value != this.decrementHotTrackAppearanceHolder.Appearance)
				{
					if (this.decrementHotTrackAppearanceHolder == null)
					{
						this.decrementHotTrackAppearanceHolder = new AppearanceHolder();
						this.decrementHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.decrementHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.DecrementButtonHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a DecrementButtonHotTrackAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasDecrementButtonHotTrackAppearance
		{
			get
			{
				return this.decrementHotTrackAppearanceHolder == null ? false : this.decrementHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeDecrementButtonHotTrackAppearance()
		{
			return this.HasDecrementButtonHotTrackAppearance ? this.decrementHotTrackAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="DecrementButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDecrementButtonHotTrackAppearance()
		{
			if (this.HasDecrementButtonHotTrackAppearance)
				this.decrementHotTrackAppearanceHolder.Reset();
		}

		#endregion DecrementButtonHotTrackAppearance

		#region DecrementButtonPressedAppearance

		/// <summary>
		/// Returns or sets the appearance of the increment and decrement buttons when they are being pressed.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_DecrementButtonPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DecrementButtonPressedAppearance
		{
			get
			{
				if (this.decrementPressedAppearanceHolder == null)
				{
					this.decrementPressedAppearanceHolder = new AppearanceHolder();
					this.decrementPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.decrementPressedAppearanceHolder.Appearance;
			}
			set
			{
				if (this.decrementPressedAppearanceHolder == null || this.decrementPressedAppearanceHolder.HasAppearance == false || value != this.decrementPressedAppearanceHolder.Appearance)
				{
					if (this.decrementPressedAppearanceHolder == null)
					{
						this.decrementPressedAppearanceHolder = new AppearanceHolder();
						this.decrementPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.decrementPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.DecrementButtonPressedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a DecrementButtonPressedAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasDecrementButtonPressedAppearance
		{
			get
			{
				return this.decrementPressedAppearanceHolder == null ? false : this.decrementPressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeDecrementButtonPressedAppearance()
		{
			return this.HasDecrementButtonPressedAppearance ? this.decrementPressedAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="DecrementButtonPressedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDecrementButtonPressedAppearance()
		{
			if (this.HasDecrementButtonPressedAppearance)
				this.decrementPressedAppearanceHolder.Reset();
		}

		#endregion DecrementButtonPressedAppearance

		#region IncrementButtonAppearance

		/// <summary>
		/// Returns or sets the appearance for the increment and decrement buttons in its normal state.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_IncrementButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase IncrementButtonAppearance
		{
			get
			{
				if (this.incrementAppearanceHolder == null)
				{
					this.incrementAppearanceHolder = new AppearanceHolder();
					this.incrementAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.incrementAppearanceHolder.Appearance;
			}
			set
			{
				if (this.incrementAppearanceHolder == null || this.incrementAppearanceHolder.HasAppearance == false || value != this.incrementAppearanceHolder.Appearance)
				{
					if (this.incrementAppearanceHolder == null)
					{
						this.incrementAppearanceHolder = new AppearanceHolder();
						this.incrementAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.incrementAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.IncrementButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a IncrementButtonAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasIncrementButtonAppearance
		{
			get
			{
				return this.incrementAppearanceHolder == null ? false : this.incrementAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeIncrementButtonAppearance()
		{
			return this.HasIncrementButtonAppearance ? this.incrementAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="IncrementButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIncrementButtonAppearance()
		{
			if (this.HasIncrementButtonAppearance)
				this.incrementAppearanceHolder.Reset();
		}

		#endregion IncrementButtonAppearance

		#region IncrementButtonHotTrackAppearance

		/// <summary>
		/// Returns or sets the increment and decrement button appearance when the mouse is over it.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_IncrementButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase IncrementButtonHotTrackAppearance
		{
			get
			{
				if (this.incrementHotTrackAppearanceHolder == null)
				{
					this.incrementHotTrackAppearanceHolder = new AppearanceHolder();
					this.incrementHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.incrementHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (this.incrementHotTrackAppearanceHolder == null || this.incrementHotTrackAppearanceHolder.HasAppearance == false || value != this.incrementHotTrackAppearanceHolder.Appearance)
				{
					if (this.incrementHotTrackAppearanceHolder == null)
					{
						this.incrementHotTrackAppearanceHolder = new AppearanceHolder();
						this.incrementHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.incrementHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.IncrementButtonHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a IncrementButtonHotTrackAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasIncrementButtonHotTrackAppearance
		{
			get
			{
				return this.incrementHotTrackAppearanceHolder == null ? false : this.incrementHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeIncrementButtonHotTrackAppearance()
		{
			return this.HasIncrementButtonHotTrackAppearance ? this.incrementHotTrackAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="IncrementButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIncrementButtonHotTrackAppearance()
		{
			if (this.HasIncrementButtonHotTrackAppearance)
				this.incrementHotTrackAppearanceHolder.Reset();
		}

		#endregion IncrementButtonHotTrackAppearance

		#region IncrementButtonPressedAppearance

		/// <summary>
		/// Returns or sets the appearance of the increment and decrement buttons when they are being pressed.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_IncrementButtonPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase IncrementButtonPressedAppearance
		{
			get
			{
				if (this.incrementPressedAppearanceHolder == null)
				{
					this.incrementPressedAppearanceHolder = new AppearanceHolder();
					this.incrementPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.incrementPressedAppearanceHolder.Appearance;
			}
			set
			{
				if (this.incrementPressedAppearanceHolder == null || this.incrementPressedAppearanceHolder.HasAppearance == false || value != this.incrementPressedAppearanceHolder.Appearance)
				{
					if (this.incrementPressedAppearanceHolder == null)
					{
						this.incrementPressedAppearanceHolder = new AppearanceHolder();
						this.incrementPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.incrementPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.IncrementButtonPressedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a IncrementButtonPressedAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasIncrementButtonPressedAppearance
		{
			get
			{
				return this.incrementPressedAppearanceHolder == null ? false : this.incrementPressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeIncrementButtonPressedAppearance()
		{
			return this.HasIncrementButtonPressedAppearance ? this.incrementPressedAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="IncrementButtonPressedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIncrementButtonPressedAppearance()
		{
			if (this.HasIncrementButtonPressedAppearance)
				this.incrementPressedAppearanceHolder.Reset();
		}

		#endregion IncrementButtonPressedAppearance

		#region MaxButtonAppearance

		/// <summary>
		/// Returns or sets the appearance for the maximum value button in its normal state.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_MaxButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase MaxButtonAppearance
		{
			get
			{
				if (this.maxAppearanceHolder == null)
				{
					this.maxAppearanceHolder = new AppearanceHolder();
					this.maxAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.maxAppearanceHolder.Appearance;
			}
			set
			{
				if (this.maxAppearanceHolder == null || this.maxAppearanceHolder.HasAppearance == false || value != this.maxAppearanceHolder.Appearance)
				{
					if (this.maxAppearanceHolder == null)
					{
						this.maxAppearanceHolder = new AppearanceHolder();
						this.maxAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.maxAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.MaxButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a MaxButtonAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasMaxButtonAppearance
		{
			get
			{
				return this.maxAppearanceHolder == null ? false : this.maxAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeMaxButtonAppearance()
		{
			return this.HasMaxButtonAppearance ? this.maxAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="MaxButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxButtonAppearance()
		{
			if (this.HasMaxButtonAppearance)
				this.maxAppearanceHolder.Reset();
		}

		#endregion MaxButtonAppearance

		#region MaxButtonHotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance for the maximum value button when the mouse is over it.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_MaxButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase MaxButtonHotTrackAppearance
		{
			get
			{
				if (this.maxHotTrackAppearanceHolder == null)
				{
					this.maxHotTrackAppearanceHolder = new AppearanceHolder();
					this.maxHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.maxHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (this.maxHotTrackAppearanceHolder == null || this.maxHotTrackAppearanceHolder.HasAppearance == false || value != this.maxHotTrackAppearanceHolder.Appearance)
				{
					if (this.maxHotTrackAppearanceHolder == null)
					{
						this.maxHotTrackAppearanceHolder = new AppearanceHolder();
						this.maxHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.maxHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.MaxButtonHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a MaxButtonHotTrackAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasMaxButtonHotTrackAppearance
		{
			get
			{
				return this.maxHotTrackAppearanceHolder == null ? false : this.maxHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeMaxButtonHotTrackAppearance()
		{
			return this.HasMaxButtonHotTrackAppearance ? this.maxHotTrackAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="MaxButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxButtonHotTrackAppearance()
		{
			if (this.HasMaxButtonHotTrackAppearance)
				this.maxHotTrackAppearanceHolder.Reset();
		}

		#endregion MaxButtonHotTrackAppearance

		#region MaxButtonPressedAppearance

		/// <summary>
		/// Returns or sets the appearance of the maximum value button when they are being pressed.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_MaxButtonPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase MaxButtonPressedAppearance
		{
			get
			{
				if (this.maxPressedAppearanceHolder == null)
				{
					this.maxPressedAppearanceHolder = new AppearanceHolder();
					this.maxPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.maxPressedAppearanceHolder.Appearance;
			}
			set
			{
				if (this.maxPressedAppearanceHolder == null || this.maxPressedAppearanceHolder.HasAppearance == false || value != this.maxPressedAppearanceHolder.Appearance)
				{
					if (this.maxPressedAppearanceHolder == null)
					{
						this.maxPressedAppearanceHolder = new AppearanceHolder();
						this.maxPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.maxPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.MaxButtonPressedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a MaxButtonPressedAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasMaxButtonPressedAppearance
		{
			get
			{
				return this.maxPressedAppearanceHolder == null ? false : this.maxPressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeMaxButtonPressedAppearance()
		{
			return this.HasMaxButtonPressedAppearance ? this.maxPressedAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="MaxButtonPressedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxButtonPressedAppearance()
		{
			if (this.HasMaxButtonPressedAppearance)
				this.maxPressedAppearanceHolder.Reset();
		}

		#endregion MaxButtonPressedAppearance

		#region MinButtonAppearance

		/// <summary>
		/// Returns or sets the appearance for the minimum value button in its normal state.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_MinButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase MinButtonAppearance
		{
			get
			{
				if (this.minAppearanceHolder == null)
				{
					this.minAppearanceHolder = new AppearanceHolder();
					this.minAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.minAppearanceHolder.Appearance;
			}
			set
			{
				if (this.minAppearanceHolder == null || this.minAppearanceHolder.HasAppearance == false || value != this.minAppearanceHolder.Appearance)
				{
					if (this.minAppearanceHolder == null)
					{
						this.minAppearanceHolder = new AppearanceHolder();
						this.minAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.minAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.MinButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a MinButtonAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasMinButtonAppearance
		{
			get
			{
				return this.minAppearanceHolder == null ? false : this.minAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeMinButtonAppearance()
		{
			return this.HasMinButtonAppearance ? this.minAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="MinButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinButtonAppearance()
		{
			if (this.HasMinButtonAppearance)
				this.minAppearanceHolder.Reset();
		}

		#endregion MinButtonAppearance

		#region MinButtonHotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance for the minimum value button when the mouse is over it.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_MinButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase MinButtonHotTrackAppearance
		{
			get
			{
				if (this.minHotTrackAppearanceHolder == null)
				{
					this.minHotTrackAppearanceHolder = new AppearanceHolder();
					this.minHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.minHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (this.minHotTrackAppearanceHolder == null || this.minHotTrackAppearanceHolder.HasAppearance == false || value != this.minHotTrackAppearanceHolder.Appearance)
				{
					if (this.minHotTrackAppearanceHolder == null)
					{
						this.minHotTrackAppearanceHolder = new AppearanceHolder();
						this.minHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.minHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.MinButtonHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a MinButtonHotTrackAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasMinButtonHotTrackAppearance
		{
			get
			{
				return this.minHotTrackAppearanceHolder == null ? false : this.minHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeMinButtonHotTrackAppearance()
		{
			return this.HasMinButtonHotTrackAppearance ? this.minHotTrackAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="MinButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinButtonHotTrackAppearance()
		{
			if (this.HasMinButtonHotTrackAppearance)
				this.minHotTrackAppearanceHolder.Reset();
		}

		#endregion MinButtonHotTrackAppearance

		#region MinButtonPressedAppearance

		/// <summary>
		/// Returns or sets the appearance of the minimum value button when they are being pressed.
		/// </summary>
		[LocalizedDescription("LD_TrackBarButtonSettings_P_MinButtonPressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase MinButtonPressedAppearance
		{
			get
			{
				if (this.minPressedAppearanceHolder == null)
				{
					this.minPressedAppearanceHolder = new AppearanceHolder();
					this.minPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.minPressedAppearanceHolder.Appearance;
			}
			set
			{
				if (this.minPressedAppearanceHolder == null || this.minPressedAppearanceHolder.HasAppearance == false || value != this.minPressedAppearanceHolder.Appearance)
				{
					if (this.minPressedAppearanceHolder == null)
					{
						this.minPressedAppearanceHolder = new AppearanceHolder();
						this.minPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.minPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange(TrackBarPropertyIds.MinButtonPressedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if a MinButtonPressedAppearance object exists.
		/// </summary>
		[Browsable(false)]
		public bool HasMinButtonPressedAppearance
		{
			get
			{
				return this.minPressedAppearanceHolder == null ? false : this.minPressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if property should be serialized by Persistence framework.
		/// </summary>
		/// <returns>True if property should be serialized.</returns>
		protected bool ShouldSerializeMinButtonPressedAppearance()
		{
			return this.HasMinButtonPressedAppearance ? this.minPressedAppearanceHolder.ShouldSerialize() : false;
		}

		/// <summary>
		/// Resets the <see cref="MinButtonPressedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinButtonPressedAppearance()
		{
			if (this.HasMinButtonPressedAppearance)
				this.minPressedAppearanceHolder.Reset();
		}

		#endregion MinButtonPressedAppearance

		#region ShowIncrementButtons

		/// <summary>
		/// Returns or sets whether increment and decrement buttons are displayed in the TrackBarEditor. The default is Default.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBarButtonSettings_P_ShowIncrementButtons")]
		public DefaultableBoolean ShowIncrementButtons
		{
			get 
			{
				return this.showIncrementButtons;
			}
			set 
			{ 
				if ( this.showIncrementButtons == value )
					return;

				// Enum validation
				if ( !System.Enum.IsDefined(typeof(DefaultableBoolean), (object)value) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof(DefaultableBoolean));

				this.showIncrementButtons = value;
				NotifyPropChange( TrackBarPropertyIds.ShowIncrementButtons );
			}
		}

		/// <summary>
		/// Returns whether to display the increment and decrement buttons.
		/// </summary>
		[Browsable(false)]
		public bool ShowIncrementButtonsResolved
		{
			get
			{
				if ( DefaultableBoolean.Default != this.showIncrementButtons )
					return (DefaultableBoolean.True == this.showIncrementButtons);

				TrackBarViewStyle viewStylex = this.TrackBarEditor.ViewStyleResolved;

				switch ( viewStylex )
				{
					case  TrackBarViewStyle.Standard:
					case TrackBarViewStyle.WindowsVista:
						return false;
					case TrackBarViewStyle.Office2007:
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ShowIncrementButtons"/> property has been set to a non-default value.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, otherwise False.</returns>
		protected bool ShouldSerializeShowIncrementButtons()
		{
			return this.showIncrementButtons != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="ShowIncrementButtons"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowIncrementButtons()
		{
			this.ShowIncrementButtons = DefaultableBoolean.Default;
		}

		#endregion ShowIncrementButtons

		#region ShowMinMaxButtons

		/// <summary>
		/// Returns or sets whether minimum and maximum buttons are displayed in the TrackBarEditor. The default is Default.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TrackBarButtonSettings_P_ShowMinMaxButtons")]
		public DefaultableBoolean ShowMinMaxButtons
		{
			get 
			{
				return this.showMinMaxButtons;
			}
			set 
			{ 
				if ( this.showMinMaxButtons == value )
					return;

				// Enum validation
				if ( !System.Enum.IsDefined(typeof(DefaultableBoolean), (object)value) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof(DefaultableBoolean));

				this.showMinMaxButtons = value;
				NotifyPropChange( TrackBarPropertyIds.ShowMinMaxButtons );
			}
		}

		/// <summary>
		/// Returns whether minimum and maximum buttons are displayed in the TrackBarEditor.
		/// </summary>
		[Browsable(false)]
		public bool ShowMinMaxButtonsResolved
		{
			get
			{
				if ( DefaultableBoolean.Default != this.showMinMaxButtons )
					return (DefaultableBoolean.True == this.showMinMaxButtons);

				TrackBarViewStyle viewStylex = this.TrackBarEditor.ViewStyleResolved;

				switch ( viewStylex )
				{
					case TrackBarViewStyle.Standard:
					case TrackBarViewStyle.Office2007:
					case TrackBarViewStyle.WindowsVista:
						return false;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ShowMinMaxButtons"/> property has been set to a non-default value.
		/// </summary>
		/// <returns>True if the property has been set to a non-default value, otherwise False.</returns>
		protected bool ShouldSerializeShowMinMaxButtons()
		{
			return this.showMinMaxButtons != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="ShowMinMaxButtons"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowMinMaxButtons()
		{
			this.ShowMinMaxButtons = DefaultableBoolean.Default;
		}

		#endregion ShowMinMaxButtons

		#region Reset
		/// <summary>
		/// Reset
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.ResetButtonLocation();
			this.ResetButtonSize();
			this.ResetButtonSpacing();

			this.ResetDecrementButtonAppearance();
			this.ResetDecrementButtonHotTrackAppearance();
			this.ResetDecrementButtonPressedAppearance();

			this.ResetIncrementButtonAppearance();
			this.ResetIncrementButtonHotTrackAppearance();
			this.ResetIncrementButtonPressedAppearance();

			this.ResetMaxButtonAppearance();
			this.ResetMaxButtonHotTrackAppearance();
			this.ResetMaxButtonPressedAppearance();

			this.ResetMinButtonAppearance();
			this.ResetMinButtonHotTrackAppearance();
			this.ResetMinButtonPressedAppearance();

			this.ResetShowIncrementButtons();
			this.ResetShowMinMaxButtons();
		}
		#endregion 

		#region ResolveAppearance
		public void ResolveAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			UIElementButtonState buttonState,
			TrackBarButtonType type
			 )
		{
			switch ( type )
			{
				case TrackBarButtonType.Decrement:
					if ( buttonState == UIElementButtonState.MouseOver &&
						this.HasDecrementButtonHotTrackAppearance )
						this.DecrementButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else
						if ( ( buttonState & UIElementButtonState.MouseDown )!= 0 && 
						this.HasDecrementButtonPressedAppearance )
						this.DecrementButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

                    if (this.HasDecrementButtonAppearance)
                        this.DecrementButtonAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case TrackBarButtonType.Increment:
					if ( buttonState == UIElementButtonState.MouseOver &&
						this.HasIncrementButtonHotTrackAppearance )
						this.IncrementButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else
						if ( ( buttonState & UIElementButtonState.MouseDown )!= 0 && 
						this.HasIncrementButtonPressedAppearance )
						this.IncrementButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

                    if (this.HasIncrementButtonAppearance)
                        this.IncrementButtonAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case TrackBarButtonType.Minimum:
					if ( buttonState == UIElementButtonState.MouseOver &&
						this.HasMinButtonHotTrackAppearance )
						this.MinButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else
					if ( 0 != ( buttonState & UIElementButtonState.MouseDown ) && 
						this.HasMinButtonPressedAppearance )
						this.MinButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

					if ( this.HasMinButtonAppearance )
						this.MinButtonAppearance.MergeData(ref appearance, ref requestedProps);

					break;
				case TrackBarButtonType.Maximum:
					if ( buttonState == UIElementButtonState.MouseOver &&
						this.HasMaxButtonHotTrackAppearance )
						this.MaxButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else
						if ( ( buttonState & UIElementButtonState.MouseDown ) != 0 &&
						this.HasMaxButtonPressedAppearance )
						this.MaxButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

                    if (this.HasMaxButtonAppearance)
                        this.MaxButtonAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				default:
					return;
			}
		}
		#endregion //ResolveAppearance

		#region ShouldSerialize

		/// <summary>
		/// Returns whether any properties of the TrackBarButtonSettings instance should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			return
				this.ShouldSerializeButtonLocation() ||
				this.ShouldSerializeButtonSize() ||
				this.ShouldSerializeButtonSpacing() ||

				this.ShouldSerializeDecrementButtonAppearance() ||
				this.ShouldSerializeDecrementButtonHotTrackAppearance() ||
				this.ShouldSerializeDecrementButtonPressedAppearance() ||

				this.ShouldSerializeIncrementButtonAppearance() ||
				this.ShouldSerializeIncrementButtonHotTrackAppearance() ||
				this.ShouldSerializeIncrementButtonPressedAppearance() ||

				this.ShouldSerializeMaxButtonAppearance() ||
				this.ShouldSerializeMaxButtonHotTrackAppearance() ||
				this.ShouldSerializeMaxButtonPressedAppearance() ||

				this.ShouldSerializeMinButtonAppearance() ||
				this.ShouldSerializeMinButtonHotTrackAppearance() ||
				this.ShouldSerializeMinButtonPressedAppearance() ||

				this.ShouldSerializeShowIncrementButtons() ||
				this.ShouldSerializeShowMinMaxButtons();
		}

		#endregion ShouldSerialize

		#region OnDispose

		/// <summary>
		/// Called when this object is beign disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.decrementAppearanceHolder )
			{
				this.decrementAppearanceHolder.Reset();
				this.decrementAppearanceHolder = null;
			}

			if ( null != this.decrementHotTrackAppearanceHolder )
			{
				this.decrementHotTrackAppearanceHolder.Reset();
				this.decrementHotTrackAppearanceHolder = null;
			}

			if ( null != this.decrementPressedAppearanceHolder )
			{
				this.decrementPressedAppearanceHolder.Reset();
				this.decrementPressedAppearanceHolder = null;
			}


			if ( null != this.incrementAppearanceHolder )
			{
				this.incrementAppearanceHolder.Reset();
				this.incrementAppearanceHolder = null;
			}

			if ( null != this.incrementHotTrackAppearanceHolder )
			{
				this.incrementHotTrackAppearanceHolder.Reset();
				this.incrementHotTrackAppearanceHolder = null;
			}

			if ( null != this.incrementPressedAppearanceHolder )
			{
				this.incrementPressedAppearanceHolder.Reset();
				this.incrementPressedAppearanceHolder = null;
			}
			

			if ( null != this.maxAppearanceHolder )
			{
				this.maxAppearanceHolder.Reset();
				this.maxAppearanceHolder = null;
			}

			if ( null != this.maxHotTrackAppearanceHolder )
			{
				this.maxHotTrackAppearanceHolder.Reset();
				this.maxHotTrackAppearanceHolder = null;
			}

			if ( null != this.maxPressedAppearanceHolder )
			{
				this.maxPressedAppearanceHolder.Reset();
				this.maxPressedAppearanceHolder = null;
			}


			if ( null != this.minAppearanceHolder )
			{
				this.minAppearanceHolder.Reset();
				this.minAppearanceHolder = null;
			}

			if ( null != this.minHotTrackAppearanceHolder )
			{
				this.minHotTrackAppearanceHolder.Reset();
				this.minHotTrackAppearanceHolder = null;
			}

			if ( null != this.minPressedAppearanceHolder )
			{
				this.minPressedAppearanceHolder.Reset();
				this.minPressedAppearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when child object raises SubObjectPropChanged event.
		/// </summary>
		/// <param name="propChange">PropChange object</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{ 
			// We get SubObjectPropChanged when a property
			// of an AppearanceBase member is set. Invalidate
			// elements that use this appearance.
			//
			if ( this.HasDecrementButtonAppearance &&
				propChange.Source == decrementAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonAppearance );
			else if ( this.HasDecrementButtonHotTrackAppearance &&
				propChange.Source == decrementHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonHotTrackAppearance );
			else if ( this.HasDecrementButtonPressedAppearance &&
				propChange.Source == decrementPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonPressedAppearance );
			else if ( this.HasIncrementButtonAppearance &&
				propChange.Source == incrementAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonAppearance );
			else if ( this.HasIncrementButtonHotTrackAppearance &&
				propChange.Source == incrementHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonHotTrackAppearance );
			else if ( this.HasIncrementButtonPressedAppearance &&
				propChange.Source == incrementPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonPressedAppearance );
			else if ( this.HasMaxButtonAppearance &&
				propChange.Source == maxAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MaxButtonAppearance );
			else if ( this.HasMaxButtonHotTrackAppearance &&
				propChange.Source == maxHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MaxButtonHotTrackAppearance );
			else if ( this.HasMaxButtonPressedAppearance &&
				propChange.Source == maxPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MaxButtonPressedAppearance );
			else if ( this.HasMinButtonAppearance &&
				propChange.Source == minAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MinButtonAppearance );
			else if ( this.HasMinButtonHotTrackAppearance &&
				propChange.Source == minHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MinButtonHotTrackAppearance );
			else if ( this.HasMinButtonPressedAppearance &&
				propChange.Source == minPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MinButtonPressedAppearance );


			base.OnSubObjectPropChanged( propChange );
        }
        #endregion //OnSubObjectPropChanged
        
        #region Tag [EditorBrowsable(EditorBrowsableState.Never)] [Browsable(false)]

        /// <summary>
        /// Returns or sets an object that contains data to associate with this object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override object Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        #endregion //Tag
        
        #region ToString

        /// <summary>
		/// Returns a string representation of this display element.
		/// </summary>
		/// <returns>Empty string</returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion ToString

		#region TrackBarEditor

		private TrackBarEditor TrackBarEditor
		{
			get
			{
				return this.trackBarEditor;
			}
		}
		#endregion TrackBarEditor
	}
}
