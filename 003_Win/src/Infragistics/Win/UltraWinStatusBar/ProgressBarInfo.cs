using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Win.UltraWinProgressBar;
using ProgressBarStyle = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region ProgressBarInfo Class
			
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ProgressBarInfo : SubObjectBase, IProgressBarInfo
	{
		private const int MinimumDefault = 0;
		private const int MaximumDefault = 100;
		private const int ValueDefault = 0;
		private const ProgressBarStyle StyleDefault = ProgressBarStyle.Default;
		private const bool ShowLabelDefault = true;

		int minimum = MinimumDefault;
		int	maximum = MaximumDefault;
		AppearanceHolder appearanceHolder;
		AppearanceHolder fillAppearanceHolder;
		int progressValue;
		AppearancesCollection appearances;

		ProgressBarStyle style = ProgressBarStyle.Default;
		string	label = "[Formatted]";
		string percentFormat = "P0";
		bool showLabel = ShowLabelDefault;

		private IFormatProvider formatInfo;

		private int segmentWidth = -1;

		// ComponentRole that this ProgressBarInfo (and hence UltraProgressBar) belongs to.
		//
		private ComponentRole componentRole;

		// Implements UIRole support.
		//
		private UIRoleCache roleCache;
		private UIRoleCache roleFillCache;

		public ProgressBarInfo( )
		{
		}

		/// <summary>
		/// <b>ProgressBarInfo.Minimum</b> property specifies the minimum value of the stored value in ProgressBarInfo.
		/// </summary>
		/// <remarks>
		/// <b>ProgressBarInfo.Minimum</b> is initially set to 0. On assigning minimum and maximum values, the Value property is modified based on the changes.
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(MinimumDefault)]
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				if (this.minimum == value)
					return;

				if (value > this.maximum)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_21"));

				this.minimum = value;
				if (this.progressValue < value)
					this.Value = value;

				this.NotifyPropChange(ProgressBarPropertyIds.Minimum);
			}
		}

		/// <summary>
		/// <b>ProgressBarInfo.Maximum</b> property specifies the maximum value of the stored value in ProgressBarInfo.
		/// </summary>
		/// <remarks>
		/// <b>ProgressBarInfo.Maximum</b> is initially set to 100. On assigning minimum and maximum values, the Value property is modified based on the changes.
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(MaximumDefault)]
		public int Maximum
		{
			get
			{
				return this.maximum;
			}
			set
			{
				if (this.maximum == value)
					return;

				if (value < this.minimum)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_22"));

				this.maximum = value;
				if (this.progressValue > value)
					this.Value = value;

				this.NotifyPropChange(ProgressBarPropertyIds.Maximum);
			}
		}

		/// <summary>
		/// <b>ProgressBarInfo.Appearance</b> property specifies the appearance of progress bar.
		/// </summary>
		/// <remarks>
		/// <b>ProgressBarInfo.Appearance</b> is used to change the visual appearance of the progress bar. 
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder( );

					// Hook into the appearance object's PropChange notifications
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (null != this.appearanceHolder && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance)
					return;

				if (null == this.appearanceHolder)
				{
					this.appearanceHolder = new AppearanceHolder( );

					// Hook into the appearance object's PropChange notifications
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Collection = this.appearances;
				this.appearanceHolder.Appearance = value;

				this.NotifyPropChange(ProgressBarPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Indicates whether the object's <see cref="Appearance"/> property has been set to a non-default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates whether the property should be persisted
		/// </summary>
		protected bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset( );

				this.NotifyPropChange(ProgressBarPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Returns the appearance used in displaying the fillling of the progress bar.
		/// </summary>
		/// <remarks>
		/// <b>ProgressBarInfo.FillAppearance</b> is used to change the visual appearance of the filling of the progress bar (unfilled remaining part of the progress bar). 
		/// It has no properties and only has the BackColor property active
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_FillAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FillAppearance
		{
			get
			{
				if (null == this.fillAppearanceHolder)
				{
					this.fillAppearanceHolder = new AppearanceHolder( );

					// Hook into the appearance object's PropChange notifications
					//
					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.fillAppearanceHolder.Collection = this.appearances;

				return this.fillAppearanceHolder.Appearance;
			}
			set
			{
				if (null != this.fillAppearanceHolder && this.fillAppearanceHolder.HasAppearance && value == this.fillAppearanceHolder.Appearance)
					return;

				if (null == this.fillAppearanceHolder)
				{
					this.fillAppearanceHolder = new AppearanceHolder( );

					// Hook into the appearance object's PropChange notifications
					//
					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.fillAppearanceHolder.Collection = this.appearances;
				this.fillAppearanceHolder.Appearance = value;

				this.NotifyPropChange(ProgressBarPropertyIds.FillAppearance);
			}
		}

		/// <summary>
		/// Indicates whether the object's <see cref="FillAppearance"/> property has been set to a non-default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public bool HasFillAppearance
		{
			get { return null != this.fillAppearanceHolder && this.fillAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates whether the property should be persisted
		/// </summary>
		protected bool ShouldSerializeFillAppearance( )
		{
			return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="FillAppearance"/> property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillAppearance( )
		{
			if (this.HasFillAppearance)
			{
				this.fillAppearanceHolder.Reset( );

				this.NotifyPropChange(ProgressBarPropertyIds.FillAppearance);
			}
		}

		/// <summary>
		/// ProgressBarInfo.Value stores the value showing the current progress.
		/// </summary>
		/// <remarks>
		/// <b>ProgressBarInfo.Value</b> property is initially set to 0. <P>Whenever the Minimum or the Maximum values of the progress bar are modified, the Value property is adjusted.</P>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ValueDefault)]
		public int Value
		{
			get
			{
				return this.progressValue;
			}
			set
			{
				if (this.progressValue == value)
					return;

				if (value < minimum || value > maximum)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_23"));

				this.progressValue = value;
				this.NotifyPropChange(ProgressBarPropertyIds.Value);
			}
		}

		/// <summary>
		/// Returns the ProgressBarStyle for the ProgressBarInfo.
		/// </summary>
		/// <remarks>
		/// <b>ProgressBarInfo.Style</b> property can be set to a ProgressBarStyle Enum value to set the style of display.<p>Style can be set to Office2000, Office2002 and Office2003. ProgressBarStyle.Default returns the default progress bar style and is initially set.</p> 
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( StyleDefault )]
		public ProgressBarStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value == this.style )
					return;

				if ( false == Enum.IsDefined( typeof(ProgressBarStyle), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ProgressBarStyle)); 

				this.style = value;
				this.NotifyPropChange( ProgressBarPropertyIds.Style );
			}
		}

		/// <summary>
		/// Gets or sets the label to be displayed over the progress bar. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The specified string may contain special characters that are substituted for other text when it is displayed. The special characters are defined as follows:</para>
		/// <ul class="body">
		/// <li><b>%Value</b>. The value of <b>Value</b> property.</li>
		/// <li><b>%Maximum</b>. The value of <b>Maximum</b> property.</li>
		/// <li><b>%Minimum</b>. The value of <b>Minimum</b> property.</li>
		/// <li><b>%Percent</b>. The value of <b>Value</b> property expressed as percentage of the distance between <b>Minimum</b> and <b>Maximum</b>. The format of the percentage is controlled by <b>PercentFormat</b> property</li>
		/// <li><b>[Formatted]</b>. Displays the value of <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar.FormatString"/> property of <see cref="Infragistics.Win.UltraWinProgressBar.UltraProgressBar"/> and <see cref="PercentFormat"/>.</li>
		/// </ul>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_Label")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "[Formatted]" )]
		[Localizable(true)]
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				if ( this.label == value )
					return;

				if ( null == value )
					this.label = string.Empty;
				else
					this.label = value;
					
				this.NotifyPropChange( ProgressBarPropertyIds.Text );
			}
		}

		/// <summary>
		/// Gets or sets the format to use when %Percent is used in <see cref="Label"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">For example if PercentFormat is set to P0 then percents will be formatted like 53% where as if this property is set to P1 then percents will be formatted like 53.0%. Pound symbol (#) causes digits to be hidden in the formatted output. For example if format is #.0% then 50.2% will be formatted as 50.9%. Pound symbols can also be used to add digits like for example P3#.0% will format 0.50285234 so that 50.285% will be the formatted output. See remarks in help topic <see cref="UltraProgressBar.FormatString"/> for more details.</para>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_PercentFormat")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "P0" )]
		[Localizable(true)]
		public string PercentFormat
		{
			get
			{
				return this.percentFormat;
			}
			set
			{
				if ( this.percentFormat == value )
					return;

				this.percentFormat = value;
				this.NotifyPropChange( ProgressBarPropertyIds.PercentFormat );
			}
		}

		/// <summary>
		/// Gets a value indicating whether to display the label on the progress bar.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_ShowLabel")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( ShowLabelDefault )]
		public bool ShowLabel
		{
			get
			{
				return this.showLabel;
			}
			set
			{
				if ( this.showLabel == value )
					return;

				this.showLabel = value;
				this.NotifyPropChange( ProgressBarPropertyIds.TextVisible );
			}
		}

		/// <summary>
		/// Gets or sets the width of the segments when the <see cref="Style"/> property is set to <b>ProgressBarStyle.Default</b>. Specifying -1 causes the segment width to be resolved based on the current display.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that this also accepts values less than or equal to 0 to cause the segment width to be resolved approrpiately. However when you retrieve the value of the property, it will only return -1 to indicate segment width resolution. Specify -1 to use the default. Set this property to 0 to hide a portion of the progress bar from being visible.</p>
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarInfo_P_SegmentWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( -1 )]
		public int SegmentWidth
		{
			get
			{
				return this.segmentWidth;
			}
			set
			{
				if ( this.segmentWidth == value )
					return;

				this.segmentWidth = value;
				this.NotifyPropChange( ProgressBarPropertyIds.SegmentWidth );
			}
		}

		internal IFormatProvider FormatInfo
		{
			get { return this.formatInfo; }
			set { this.formatInfo = value; }
		}

		/// <summary>
		/// ComponentRole that this ProgressBarInfo (and hence UltraProgressBar) belongs to.
		/// </summary>
		protected internal ComponentRole ComponentRole
		{
			get { return this.componentRole; }
			set
			{
				if ( value != this.componentRole )
				{
					this.componentRole = value;

					this.roleCache.Reset( );
					this.roleFillCache.Reset( );
				}
			}
		}

		protected internal void InitAppearances( AppearancesCollection appearances )
		{
			this.appearances = appearances;

			if ( null != this.fillAppearanceHolder )
				this.fillAppearanceHolder.Collection = appearances;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = appearances;
		}

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.fillAppearanceHolder )
			{
				// Unhook from the appearance object's PropChange notifications
				//
				this.fillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.fillAppearanceHolder = null;
			}

			if ( null != this.appearanceHolder )
			{
				// Unhook from the appearance object's PropChange notifications
				//
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearanceHolder = null;
			}

			base.OnDispose( );
		}


		/// <summary>
		/// Called when a sub-object has been modified.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance, propChangeInfo );
			else if ( this.HasFillAppearance && propChangeInfo.Source == this.fillAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance, propChangeInfo );

			base.OnSubObjectPropChanged( propChangeInfo );
		}

		/// <summary>
		/// Returns true if value other than the default exist
		/// </summary>
		public bool ShouldSerialize( )
		{
			return this.Minimum != ProgressBarInfo.MinimumDefault || 
				this.Maximum != ProgressBarInfo.MaximumDefault ||
				this.ShouldSerializeAppearance( ) ||
				this.ShouldSerializeFillAppearance( ) ||
				this.Value != ProgressBarInfo.ValueDefault ||
                this.Style != ProgressBarInfo.StyleDefault ||
				this.Label != "[Formatted]" ||
				this.PercentFormat != "P0" ||
				this.ShowLabel != true ||
				this.SegmentWidth != -1;
		}

		/// <summary>
		/// Resets all properties to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset( )
		{
			this.Minimum = ProgressBarInfo.MinimumDefault;
			this.Maximum = ProgressBarInfo.MaximumDefault;
			this.ResetAppearance( );
			this.ResetFillAppearance( );
			this.Value = ProgressBarInfo.ValueDefault;
            this.Style = ProgressBarInfo.StyleDefault;
			this.Label = "[Formatted]";
			this.PercentFormat = "P0";
			this.ShowLabel = true;
			this.SegmentWidth = -1;
		}

		/// <summary>
		/// Returns the string representation of the object.
		/// </summary>
		public override string ToString( )
		{
			return string.Format( "ProgressBarInfo [{0}], Min = {1}, Max = {2}", this.Style, this.Minimum, this.Maximum );
		}

		#region IProgressBarInfo Interface

		// Imlemented IProgressBarInfo functionality from UltraWinProgressBar.
		//
		#region ...

		System.Windows.Forms.Orientation IProgressBarInfo.Orientation
		{
			get { return Orientation.Horizontal; }
		}
				UIElementBorderStyle IProgressBarInfo.BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		void IProgressBarInfo.ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraProgressBar.ResolveAppearance( this, ref appearance, ref requestedProps );
		}
		void IProgressBarInfo.ResolveFillAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraProgressBar.ResolveFillAppearance( this, ref appearance, ref requestedProps );
		}

		IFormatProvider IProgressBarInfo.FormatInfo
		{
			get { return this.FormatInfo; }
		}

		int IProgressBarInfo.SegmentWidth
		{
			get { return this.SegmentWidth; }
		}
		AppearanceBase IProgressBarInfo.Appearance
		{
			get { return this.Appearance; }
		}
		AppearanceBase IProgressBarInfo.FillAppearance
		{
			get { return this.FillAppearance; }
		}
		string IProgressBarInfo.Label
		{
			get { return this.Label; }
		}
		int IProgressBarInfo.Maximum
		{
			get { return this.Maximum; }
		}
		int IProgressBarInfo.Minimum
		{
			get { return this.Minimum; }
		}
		string IProgressBarInfo.PercentFormat
		{
			get { return this.PercentFormat; }
		}
		bool IProgressBarInfo.ShowLabel
		{
			get { return this.ShowLabel; }
		}
		ProgressBarStyle IProgressBarInfo.Style
		{
			get { return this.Style; }
		}
		int IProgressBarInfo.Value
		{
			get { return this.Value; }
		}

		#region UIElement Methods and Properties

		// Return the UIRole for the fill area as well.
		// 
		UIRole IProgressBarInfo.UIRole
		{
			get 
			{
				if ( this.roleCache.IsEmpty )
					this.roleCache = new UIRoleCache( this.componentRole, "StatusBarProgressBar" );

				return this.roleCache.Role;
			}
		}
		UIRole IProgressBarInfo.UIRoleFillArea
		{
			get 
			{
				if ( this.roleFillCache.IsEmpty )
					this.roleFillCache = new UIRoleCache( this.componentRole, "ProgressBarFill" );

				return this.roleFillCache.Role;
			}
		}

		ResolutionOrder IProgressBarInfo.ResolutionOrder
		{
			get 
			{
				if ( null == this.componentRole )
					return ResolutionOrder.BeforeAndAfterStyle;

				return componentRole.ResolutionOrder;
			}
		}

		#endregion // UIElement Methods and Properties
		
		#endregion // ...
			
		#endregion // IProgressBarInfo Interface
	}
			
	#endregion // ProgressBarInfo Class
}
