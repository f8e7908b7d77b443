#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;


using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
#endregion

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// This object represent the GroupBy box.
    /// </summary>
    [ Serializable() ]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class GroupByBox : SpecialBoxBase, ISerializable, ISupportPresets
	{
        internal const int BTN_CONNECTOR_LEFT_INDENT = 8;
        internal const int BTN_CONNECTOR_BOTTOM_INDENT = 4;
        internal const int BTN_BAND_HEIGHT_OFFSET = 6;
        internal const int BTN_MIN_SPACING_HORZ = 10;
		internal const int MIN_HEIGHT = 35;

        private AppearanceHolder       bandLabelAppearanceHolder     = null;
        private AppearanceHolder       promptAppearanceHolder      = null;

        private UIElementBorderStyle   bandLabelBorderStyle         = UIElementBorderStyle.Default;
        private ShowBandLabels         showBandLabels              = ShowBandLabels.Default;
        private UIElementBorderStyle   buttonBorderStyle            = UIElementBorderStyle.Default;
        private GroupByBoxStyle        style                        = GroupByBoxStyle.Full;

        internal struct ButtonDefinition
        {
            internal string caption;
            internal UltraGridColumn column;
            internal UltraGridBand band;

            internal ButtonDefinition(UltraGridBand band, UltraGridColumn column, string caption)
            {
                this.band = band;
                this.column = column;
                this.caption = caption;
            }

            internal string Caption
            {
                get
                {
                    if (this.caption != null)
                        return this.caption;

                    if (this.column != null)
                        return this.column.Header.Caption;

                    if (this.band != null)
                        return this.band.AddButtonCaptionResolved;

                    return string.Empty;
                }
            }
        }

		#region Constructor
        /// <summary>
        /// constructor that sets the defaults.
        /// </summary>
		/// <param name="layout">Parent layout</param>
		public GroupByBox( UltraGridLayout layout ) : base( layout )
		{
            this.Reset();

            // reset the hidden flag as it is set to true in the
            // reset call above. We want to explicitly set the hidden
            // flag to false so we don't have to check in routines
            //
            this.Hidden = false;
		}
		#endregion Constructor
		
        internal override void InitializeFrom( SpecialBoxBase source, PropertyCategories propertyCategories )
        {
            base.InitializeFrom( source, propertyCategories );

            if ( 0 == ( propertyCategories & PropertyCategories.General ) )
                return;

            GroupByBox groupByBox = source as GroupByBox;

            if ( null != groupByBox )
            {
                if ( null != groupByBox.bandLabelAppearanceHolder && groupByBox.bandLabelAppearanceHolder.HasAppearance )
                {
                    // make sure the other one is instantiated
                    //
                    AppearanceBase appearanceBase = this.BandLabelAppearance;

                    this.bandLabelAppearanceHolder.InitializeFrom( groupByBox.bandLabelAppearanceHolder );
                }
                else if ( null != this.bandLabelAppearanceHolder && this.bandLabelAppearanceHolder.HasAppearance )
                {
                    this.bandLabelAppearanceHolder.Reset();
                }

				this.BandLabelBorderStyle = groupByBox.BandLabelBorderStyle;
                this.ShowBandLabels = groupByBox.ShowBandLabels;
                this.ButtonBorderStyle = groupByBox.buttonBorderStyle;
                this.style = groupByBox.style;

                if ( null != groupByBox.promptAppearanceHolder && groupByBox.promptAppearanceHolder.HasAppearance )
                {
                    // make sure the other one is instantiated
                    //
                    AppearanceBase appearanceBase = this.PromptAppearance;

                    this.promptAppearanceHolder.InitializeFrom( groupByBox.promptAppearanceHolder );
                }
                else if ( null != this.promptAppearanceHolder && this.promptAppearanceHolder.HasAppearance )
                {
                    this.promptAppearanceHolder.Reset();
                }
			}
        }

        /// <summary>
        /// Determines whether the object state should be serialized.
        /// </summary>
        public override bool ShouldSerialize()
        {
            return ( base.ShouldSerialize() ||
                this.ShouldSerializeBandLabelAppearance() ||
                this.ShouldSerializeBandLabelBorderStyle() ||
                this.ShouldSerializeShowBandLabels() ||
                this.ShouldSerializeButtonBorderStyle() ||
                this.ShouldSerializePromptAppearance() ||
                this.ShouldSerializeStyle() );
        }

        /// <summary>
        /// Resets the object to out of the box state
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            this.ResetBandLabelAppearance();
            this.ResetBandLabelBorderStyle();
            this.ResetShowBandLabels();
            this.ResetButtonBorderStyle();
            this.ResetPromptAppearance();
        }

        /// <summary>
        /// Called when one of the subobject's properties has changed.
        /// </summary>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
        {
            if (!this.OnSubObjectPropChangedHelper(propChange))
            {
                if (this.HasBandLabelAppearance && this.bandLabelAppearanceHolder.RootAppearance == propChange.Source)
                    this.NotifyPropChange(PropertyIds.BandLabelAppearance, propChange);
                else
                    this.NotifyPropChange(PropertyIds.GroupByBox, propChange);
            }
        }

        internal override string DefaultPrompt
        {
            get
            {
                if (this.Layout != null && this.Layout.SortedBands.Count > 0)
                {
                    if (this.Layout.SortedBands[0].CardView)
                    {
                        return Shared.SR.GetString("GroupByBoxDefaultPromptSingleBandCardView");
                    }
                    else if (this.Layout.SortedBands.Count > 1)
                    {
                        if (this.Layout.ViewStyleImpl.IsMultiBandDisplay)
                        {
                            for (int i = 1; i < this.Layout.SortedBands.Count; ++i)
                                if (!this.Layout.SortedBands[i].HiddenResolved && this.Layout.SortedBands[i].CardView)
                                {
                                    return Shared.SR.GetString("GroupByBoxDefaultPromptMultiBandCardView");
                                }
                        }
                    }
                }

                return Shared.SR.GetString("GroupByBoxDefaultPrompt");
            }
        }

        internal override bool DefaultHidden
        {
            get
            {
                return false;
            }
        }




		#region BandLabelAppearance
        /// <summary>
        /// Returns or sets the appearance object used to display the band label.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ LocalizedDescription("LD_GroupByBox_P_BandLabelAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase BandLabelAppearance
		{
			get
			{
				if ( null == this.bandLabelAppearanceHolder )
				{
					this.bandLabelAppearanceHolder = new AppearanceHolder( );
					this.bandLabelAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// If the collection of this object is not set then the appearance
				// won't resolve correctly. Since we only have a pointer to our layout
				// we need to get the appearances collection from it
				//
				if ( null != this.Layout )
				    this.bandLabelAppearanceHolder.Collection = this.Layout.Appearances;

				return this.bandLabelAppearanceHolder.Appearance;
			}

			set
			{
                // if the appearance isn't currently created or the 
                // new value is different, set it.
				//
				if ( null == this.bandLabelAppearanceHolder || 
					 false == this.bandLabelAppearanceHolder.HasAppearance ||
					 this.bandLabelAppearanceHolder.Appearance != value )
				{
                    if ( null == this.bandLabelAppearanceHolder )
                    {
                        this.bandLabelAppearanceHolder = new AppearanceHolder( );
                        this.bandLabelAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    // If the collection of this object is not set then the appearance
                    // won't resolve correctly. Since we only have a pointer to our layout
                    // we need to get the appearances collection from it
                    //
					if (null != this.Layout)
						this.bandLabelAppearanceHolder.Collection = this.Layout.Appearances;

                    this.bandLabelAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.BandLabelAppearance, null );
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearance property has been set.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Browsable( false ) ]
		public bool HasBandLabelAppearance
		{
			get
			{
				return null != this.bandLabelAppearanceHolder ? 
                    this.bandLabelAppearanceHolder.HasAppearance : false;
			}
		}
		#endregion BandLabelAppearance
		
		#region PromptAppearance
		/// <summary>
		/// Returns an AppearanceBase object that Contains properties related to the prompt.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ LocalizedDescription("LD_GroupByBox_P_PromptAppearance") ]
		public AppearanceBase PromptAppearance
		{
			get
			{
				if (this.promptAppearanceHolder == null)
				{
					this.promptAppearanceHolder = new AppearanceHolder();
					this.promptAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// If the collection of this object is not set then the appearance
				// won't resolve correctly. Since we only have a pointer to our layout
				// we need to get the appearances collection from it
				//
				if ( null != this.Layout )
				    this.promptAppearanceHolder.Collection = this.Layout.Appearances;

				return this.promptAppearanceHolder.Appearance;
			}

			set
			{
                // if the appearance isn't currently created or the 
                // new value is different, set it.
				//
				if ( null == this.promptAppearanceHolder || 
					 false == this.promptAppearanceHolder.HasAppearance ||
					 this.promptAppearanceHolder.Appearance != value )
				{
					if (this.promptAppearanceHolder == null)
					{
						this.promptAppearanceHolder = new AppearanceHolder();
						this.promptAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

                    // If the collection of this object is not set then the appearance
                    // won't resolve correctly. Since we only have a pointer to our layout
                    // we need to get the appearances collection from it
                    //
					if (null != this.Layout)
						this.promptAppearanceHolder.Collection = this.Layout.Appearances;
					
					this.promptAppearanceHolder.Appearance = value;
			
					this.NotifyPropChange( PropertyIds.PromptAppearance, null );
				}
			}
		}

		/// <summary>
		/// Returns true if the PromptAppearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Browsable( false ) ]
		public bool HasPromptAppearance
		{
			get
			{
                return null != this.promptAppearanceHolder && this.promptAppearanceHolder.HasAppearance;
			}
		}

        /// <summary>
		/// Indicates whether the PromptAppearance should be serialized.
        /// </summary>
        /// <returns>A boolean value indicating whether the property should be serialized.</returns>
		public bool ShouldSerializePromptAppearance()
		{
			if (this.HasPromptAppearance)
				return promptAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the associated appearance.
		/// </summary>
		public void ResetPromptAppearance( )
		{
			if ( null != this.promptAppearanceHolder )
				this.promptAppearanceHolder.Reset(); 
		}

        #endregion PromptAppearance

        #region Private/Internal Properties



        internal ShowBandLabels ShowBandLabelsResolved
        {
            get
            {
                if ( ShowBandLabels.Default == this.ShowBandLabels )
                {
                    if ( this.Layout.ViewStyle == UltraWinGrid.ViewStyle.SingleBand )
                    {
                        return ShowBandLabels.None;
                    }
                    else
                    {
                        // compare the row width with the min required
                        // width with ShowBandLabels.IntermediateBandsOnly
                        // option, if the required width is greater that means 
                        // showing band labels is not possible, return
                        // ShowBandLabels.None
                        //
                        UIElement gridElement = this.Layout.GetUIElement( false );

                        if ( null != gridElement )
                        {
                            Size calcSize = this.CalcRequiredSize( ShowBandLabels.IntermediateBandsOnly );
                            Rectangle rect = gridElement.RectInsideBorders;

                            // if the calcwidth required is greater than the grid width return none
                            //
                            if ( rect.Width < calcSize.Width )
                                return ShowBandLabels.None;
                        }
                                
                        return ShowBandLabels.IntermediateBandsOnly;
                    }
                }
                else
                    return this.ShowBandLabels;
            }
        }

        private UltraGridBand LastBandWithGroupByColumns
        {
            get
            {
                BandsCollection sortedBands = this.Layout.SortedBands;

                for ( int i = sortedBands.Count - 1; i >= 0; i-- )
                {
                    if ( sortedBands[i].HasGroupBySortColumns )
                        return sortedBands[i];
                }

                return null;
            }
        }

        private UltraGridBand FirstBandWithGroupByColumns
        {
            get
            {
                BandsCollection sortedBands = this.Layout.SortedBands;

                for ( int i = 0; i < sortedBands.Count; i++ )
                {
                    if ( sortedBands[i].HasGroupBySortColumns )
                        return sortedBands[i];
                }

                return null;
            }
        }


        /// <summary>
        /// returns array of buttons
        /// </summary>
        /// <param name="bandLablesToShow">Specifies which band labels are to be included.</param>
        /// <returns>The buttons to display.</returns>
        internal ButtonDefinition[] GetButtons( ShowBandLabels bandLablesToShow )
        {
            List<ButtonDefinition> btns = new List<ButtonDefinition>( );

            BandsCollection sortedBands = this.Layout.SortedBands;

            for ( int i = 0; i < sortedBands.Count; i++ )
            {
                UltraGridBand band = sortedBands[i];

                // skip hidden bands
                //
                if ( band.HiddenResolved )
                    continue;

                if ( band.HasGroupBySortColumns )
                {
                    for ( int j = 0; j < band.SortedColumns.Count; j++ )
                    {
                        if ( band.SortedColumns[j].IsGroupByColumn )
                        {
                            string tmpStr = band.SortedColumns[ j ].Header.Caption;

                            // if there is a new line in the caption, remove it because 
                            // these buttons are supposed to be only one line real estate.
                            // This is normally useful in the flat design where there is no
                            // 3D border so avoiding buttons that extend multi lines will
                            // provide a more sane flat design
                            //
                            if ( tmpStr.IndexOf('\r') >= 0 || tmpStr.IndexOf('\n') >= 0 )
                            {
                                tmpStr = tmpStr.Replace("\r\n"," ");
                                tmpStr = tmpStr.Replace('\n',' ');
                                tmpStr = tmpStr.Replace('\r',' ');
                            }
                            
                            btns.Add( new ButtonDefinition( null, band.SortedColumns[ j ], tmpStr ) );
                        }
                    }
                }

                bool addBandBtn = false;
                switch ( bandLablesToShow ) 
                {
                    case ShowBandLabels.All: 
                        addBandBtn = true;
                        break;
                    case ShowBandLabels.None: 
                        addBandBtn = false;
                        break;
                    case ShowBandLabels.FirstBandWithSpecifiedGroupByColumnsOnly: 
                        addBandBtn = band == this.FirstBandWithGroupByColumns;
                        break;
                    case ShowBandLabels.IntermediateBandsOnly: 
                    {
                        UltraGridBand lastBand = this.LastBandWithGroupByColumns;
                        if ( null != lastBand && band.Index < lastBand.Index  ) 
                            addBandBtn = true;

                        break;
                    }
                }

                if ( addBandBtn )
                {
                    // Always add the band buttons because the PreviewPane draws the
                    // buttons, regardless of whether we have group by sort columns or not.
                    btns.Add( new ButtonDefinition( band, null, band.AddButtonCaptionResolved ) );
                }
            }

            return btns.ToArray( );
        }

        internal ButtonDefinition[] GetButtons( )
        {
            return this.GetButtons( this.ShowBandLabelsResolved );
        }

        /// <summary>
        /// returns the size required to show band labels
        /// </summary>
        /// <param name="showBandLabels">Specifies which band labels are to be included.</param>
        /// <returns>The required size.</returns>
        internal Size CalcRequiredSize( ShowBandLabels showBandLabels )
        {
            Size ivPromptSize = this.PromptSize;

            UIElement gridElement = this.Layout.GetUIElement( false );
            int borderThickness = this.Layout.GetBorderThickness( gridElement.BorderStyle );

			int left = 0;
			int top = 0;

			Rectangle headersRect = new Rectangle( 
				left, top, 
				gridElement.Rect.Width - 2 * borderThickness, 
				this.Layout.Grid.Height - 2 * borderThickness );

            ButtonDefinition[] buttons = this.GetButtons( showBandLabels );

            if ( null == buttons || buttons.Length <= 0 )
                return new Size( headersRect.Width, MIN_HEIGHT );

            Rectangle buttonRect = new Rectangle( 
                headersRect.Left + BTN_BAND_HEIGHT_OFFSET, 
                headersRect.Top + BTN_BAND_HEIGHT_OFFSET, 
                ivPromptSize.Width + 2, 
                ivPromptSize.Height + 2 );

            buttonRect.Width = 0;

            // In the Full style there are buttons on both sides of the line
            //
            if ( GroupByBoxStyle.Full == this.Style )
               buttonRect.Y -= buttonRect.Height / 2;

            // if we have buttons then calculate size
            //
            if ( null != buttons && buttons.Length > 0 )
            {
                for ( int i = 0; i < buttons.Length; i++ )
                {
                    if ( buttons[i].Caption != null )
                    {
                        Size buttonSize = this.GetButtonSize( buttons[i] );

                        buttonRect = new Rectangle( 
                            buttonRect.Right + GroupByBox.BTN_MIN_SPACING_HORZ,
                            buttonRect.Top + ( GroupByBoxStyle.Full != this.Style ? 0 : buttonRect.Height / 2 ),
                            buttonSize.Width,
                            buttonSize.Height );
                    }
                }
            }
            
            // returned the calculated size.
            //    
            Size requiredSize = Size.Empty;


            requiredSize.Width = buttonRect.Right - headersRect.Left + 6;
            requiredSize.Height = buttonRect.Bottom - headersRect.Top + 6;

            return requiredSize;
        }

        internal int IdealHeight { get { return this.CalcRequiredSize( ShowBandLabelsResolved ).Height; } }

        /// <summary>
        /// Returns true if the GroupByBox has been explicitly hidden or the grid is not in OutlookGroupBy view style.
        /// </summary>
		internal bool HiddenResolved
		{
			get
			{
				if ( UltraWinGrid.ViewStyleBand.OutlookGroupBy != this.Layout.ViewStyleBand )
					return true;

				return this.Hidden;
			}
		}
		#endregion Private/Internal Properties
		
        #region ResolveBandLabelAppearance
        /// <summary>
        /// Used to resolve the appearance for bandLabels.
        /// </summary>
		public void ResolveBandLabelAppearance( ref AppearanceData appData )
		{
			this.ResolveBandLabelAppearance( ref appData, AppearancePropFlags.AllRenderAndCursor ); 
		}

        internal System.Drawing.Size GetButtonSize( ButtonDefinition buttonDef )
        {
            System.Drawing.Size size = Size.Empty;
			AppearanceData appData = new AppearanceData();
			this.ResolveGroupByButtonAppearance( ref appData,  
                AppearancePropFlags.AllRender, buttonDef ); 

			string caption = buttonDef.Caption;

            if ( caption.Length > 0 )
                size = this.Layout.CalculateFontSize( ref appData, caption );
            else
                size = this.Layout.CalculateFontSize( ref appData, "WWWWy" );

            int borderThickness = this.Layout.GetBorderThickness( buttonDef.column == null ? this.BandLabelBorderStyleResolved : this.ButtonBorderStyleResolved );
            size.Height = 2 + size.Height + 2 * borderThickness;

            Image image;
            Size  imageSize;

            this.CalcDisplayedImageSize( appData, size.Height - 2 * borderThickness, out image, out imageSize ); 
                
            if ( buttonDef.column != null )
            {
                if ( caption.Length <= 0 && imageSize.Width > 0 )
                {
                    size.Width = 0;
                }

                if ( HAlign.Center != appData.ImageHAlign || size.Width == 0 )
                {
                    size.Width += 2 + imageSize.Width;
                }
            
                size.Width += 14 + ( borderThickness * 2 );
            }
            else
            {
				size.Width = System.Math.Max( GroupByBox.MIN_HEIGHT, 2 + 2 * borderThickness + size.Width );
            }

            return size;
        }

        internal void CalcDisplayedImageSize( AppearanceData appData, int maxHeight, out Image image, out Size size )
        {
            image = null;
			size = Size.Empty;

			if ( appData.Image != null )
			{
				image = appData.GetImage( this.Layout.Grid.ImageList );

				if ( image != null )
				{
					size = image.Size; 

					if ( maxHeight > 2 && size.Height > maxHeight - 2 )
					{
						size.Width = (int)( size.Width * ( (double)(maxHeight - 2 ) / (double)size.Height ) );
						size.Height = maxHeight - 2;
					}
				}
			}
        }

        internal void ResolveGroupByButtonAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps, ButtonDefinition buttonDef )
        {
            this.ResolveGroupByButtonAppearance( ref appData, ref requestedProps, buttonDef, true );
        }

        internal void ResolveGroupByButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, ButtonDefinition buttonDef, bool resolveDefaultColors )
        {
            if ( buttonDef.column != null )
            {
                buttonDef.column.Header.ResolveAppearance( ref appData, ref requestedProps, resolveDefaultColors, false, true );
                return;
            }

            this.ResolveBandLabelAppearance( ref appData, requestedProps );
        }
        #endregion ResolveBandLabelAppearance

        internal override void InternalResolvePromptAppearance( ref AppearanceData appData, 
            ref AppearancePropFlags flags )
        {
            this.ResolvePromptAppearance( ref appData, ref flags );
        }

        #region ResolvePromptAppearance
		/// <summary>
		/// Resolves the appearance based on the prompt.
		/// </summary>
		/// <param name="appData">Appearance data containing the resolved appearance. This is an in/out parameter.</param>
        /// <param name="requestedProps">Appearance properties whose values needs to be resolved. This is an 'in' only parameter.</param>
		public void ResolvePromptAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolvePromptAppearance( ref appData, ref requestedProps );
		}

        internal void ResolvePromptAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
            ResolutionOrderInfo resolveOrder;
            UIRole role = StyleUtils.GetRole( this.Layout, StyleUtils.Role.GroupByBoxPrompt, out resolveOrder );

            if ( resolveOrder.UseStyleBefore )
                StyleUtils.ResolveAppearance( role, RoleState.Normal, ref appData, ref requestedProps );

            // Now resolve any control level settings.
            if ( this.HasPromptAppearance && resolveOrder.UseControlInfo )
                this.PromptAppearance.MergeData( ref appData, ref requestedProps );

            if ( resolveOrder.UseStyleAfter )
                StyleUtils.ResolveAppearance( role, RoleState.Normal, ref appData, ref requestedProps );

            // The default back color of the text area is the same as the grid control's back color.
            //
            if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
                appData.BackColor = SystemColors.Control;

            requestedProps = requestedProps & ~(AppearancePropFlags)0x1C100001L;

            ResolveAppearance( ref appData, ref requestedProps );
        }
        #endregion ResolvePromptAppearance

		#region ResolveBandLabelAppearance
        /// <summary>
        /// Used to resolve the appearance for band labels.
        /// </summary>
		public void ResolveBandLabelAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( SpecialBoxBase ), requestedProps );

			context.Role = StyleUtils.GetRole( this.Layout, StyleUtils.Role.GroupByBoxBandLabel, out context.ResolutionOrder );

			if ( context.ResolutionOrder.UseStyleBefore )
				StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

            // Now resolve any control level settings.
            if ( null != this.bandLabelAppearanceHolder && context.ResolutionOrder.UseControlInfo )
                this.BandLabelAppearance.MergeData( ref appData, ref context.UnresolvedProps );

			if ( context.ResolutionOrder.UseStyleAfter )
				StyleUtils.ResolveAppearance( RoleState.Normal, ref appData, ref context );

            // Set the default colors after we have resolved from style since the app-style resolution
            // only resolves non-default values.
            //
            if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                appData.ForeColor = SystemColors.Control;
            if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
                appData.BorderColor = SystemColors.Control;

            if ( 0 != ( AppearancePropFlags.ImageHAlign & requestedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
                appData.ImageHAlign = HAlign.Left;
			if ( ( 0 != ( AppearancePropFlags.TextVAlign & requestedProps ) ) && !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
				appData.TextVAlign = VAlign.Middle;
			if ( ( 0 != ( AppearancePropFlags.TextVAlign & requestedProps ) ) && !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
				appData.TextVAlign = VAlign.Middle;
            if ( ( 0 != ( AppearancePropFlags.TextHAlign & requestedProps ) ) && !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
                appData.TextHAlign = HAlign.Center;

            if ( 0 != ( AppearancePropFlags.ImageBackgroundStyle & requestedProps ) && !appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
                appData.ImageBackgroundStyle = ImageBackgroundStyle.Tiled;

			context.UnresolvedProps = context.UnresolvedProps & (AppearancePropFlags)0x3E00008L;

			this.Layout.ResolveAppearance( ref appData, ref context );
		}
		#endregion ResolveBandLabelAppearance
		
		#region ShouldSerializeBandLabelAppearance
        /// <summary>
        /// Indicates whether the BandLabelAppearance should be serialized.
        /// </summary>
		/// <returns>A boolean value indicating whether the property should be serialized.</returns>
        public bool ShouldSerializeBandLabelAppearance()
        {
            if (this.HasBandLabelAppearance)
                return bandLabelAppearanceHolder.ShouldSerialize();

            return false;
        }
		#endregion ShouldSerializeBandLabelAppearance

		#region ResetBandLabelAppearance
        /// <summary>
        /// Resets the associated appearance.
        /// </summary>
        public void ResetBandLabelAppearance( )
        {
            if ( null != this.bandLabelAppearanceHolder )
                this.bandLabelAppearanceHolder.Reset(); 
        }
		#endregion ResetBandLabelAppearance

        /// <summary>
        /// Cleans up the object including it's sub objects.
        /// </summary>
        protected override void OnDispose( )
        {
			if ( null != this.bandLabelAppearanceHolder )
			{
				bandLabelAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                bandLabelAppearanceHolder.Reset( );
				bandLabelAppearanceHolder = null;
			}

            base.OnDispose ();
        }

		#region BandLabelBorderStyleResolved

		internal UIElementBorderStyle BandLabelBorderStyleResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = this.BandLabelBorderStyle;

				if ( borderStyle == UIElementBorderStyle.Default )
				{
					borderStyle = UIElementBorderStyle.Solid;
				}

                return borderStyle;
			}
		}

        /// <summary>
        /// Returns or sets the border style of the band label. Default value is UIElementBorderStyle.Default.
        /// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to XpThemed will create the border around the band label according to the current OS theme. This works only if <see cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.Override"/> <see cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.BorderStyle"/> property is set to XpThemed.</para>
        /// </remarks>
		[ LocalizedDescription("LD_ButtonDefinition_P_BandLabelBorderStyle") ]
		[ LocalizedCategory("LC_Display") ]
		public UIElementBorderStyle BandLabelBorderStyle
		{
			get
			{
				return this.bandLabelBorderStyle;
			}
			set
			{
				if ( this.bandLabelBorderStyle != value )
				{
					if ( !System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					{
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_143") );
					}

					this.bandLabelBorderStyle = value;

					this.NotifyPropChange( PropertyIds.BandLabelBorderStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the BandLabelBorderStyle should be serialized.
		/// </summary>
		/// <returns>A boolean value indicating whether the property should be serialized.</returns>
		public bool ShouldSerializeBandLabelBorderStyle()
		{
			return UIElementBorderStyle.Default != this.BandLabelBorderStyle;
		}
		
        /// <summary>
        /// Resets the associated property to its default state.
        /// </summary>
        public void ResetBandLabelBorderStyle()
		{
			this.BandLabelBorderStyle = UIElementBorderStyle.Default;
		}
		
        #endregion BandLabelBorderStyleResolved

		#region ShouldSerializeStyle

		/// <summary>
		/// Indicates whether the Style should be serialized. 
		/// </summary>
		/// <returns>A boolean value indicating whether the property should be serialized.</returns>
		public bool ShouldSerializeStyle()
		{
			return GroupByBoxStyle.Full != this.Style;
		}

		#endregion ShouldSerializeStyle 

		#region ResetStyle

		/// <summary>
		/// Resets the associated property to its default state.
		/// </summary>
		public void ResetStyle()
		{
			this.Style = GroupByBoxStyle.Full;
		}
		#endregion ResetStyle

		#region ShowBandLabels
        /// <summary>
        /// Returns or sets the option that controls whether or not band label buttons are displayed.
        /// </summary>
        /// <remarks>
        /// <para class="body">Specifies the option that controls whether or not band label buttons are displayed. The <B>ShowBandLabels</B> property has three possible settings that determine whether a button that represents the band or a button that represents each group by column is shown, or neither is shown, because the band has no group by columns.</para>
        /// <para class="body">When a band label button represents a band, the user can sort by the columns in that band by clicking a group by button on top of that band label. When a band label button represents a group by column, the user can sort by the columns in that band by clicking the button that represents that group by column.</para>
        /// </remarks>
		[ LocalizedDescription("LD_ButtonDefinition_P_ShowBandLabels") ]
		[ LocalizedCategory("LC_Display") ]
		public ShowBandLabels ShowBandLabels
		{
			get
			{
				return this.showBandLabels;
			}
			set
			{
				if ( this.showBandLabels != value )
				{
					if ( !System.Enum.IsDefined( typeof( ShowBandLabels ), value ) )
					{
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_144") );
					}

					this.showBandLabels = value;

                    // This does not effect the layout, so just dirty the grid element.
                    //
					this.Layout.DirtyGridElement( );

					this.NotifyPropChange( PropertyIds.ShowBandLabels );
				}
			}
		}

        /// <summary>
        /// Indicates the ways GroupByBox could be rendered.
        /// </summary>
        /// <remarks>Setting this property to Flat before applying property settings to the grid has no effect, because setting the <b>Style</b> property back to default value <see cref="Infragistics.Win.UltraWinGrid.GroupByBoxStyle.Full"/> at first resets most of the GroupByBox properties to their default values. </remarks>
        [LocalizedCategory("LC_Display")]
		[ LocalizedDescription("LD_ButtonDefinition_P_Style")]
		public GroupByBoxStyle Style
		{
			get { return style; }
			set
			{
				if ( style != value )
				{

					if ( ! Enum.IsDefined( typeof( GroupByBoxStyle ), value ) )
					{
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE_ArgumentException_330"), (int)value, typeof( GroupByBoxStyle ) );
					}

					if ( style != value )
					{
						this.style = value;

						// Display style does not affect the layout, so just notify the
						// layout instead of dirtying the grid element. 
						//
						this.NotifyPropChange( PropertyIds.GroupByBoxStyle, null );
					}
				}
                style = value;
            }
		}
		
		internal UIElement UIElement
		{
			get
			{
				UIElement gridElement = this.Layout.GetUIElement( false );
				return gridElement.GetDescendant( typeof( GroupByBoxUIElement ), this );
			}
        }
        #endregion ShowBandLabels

        /// <summary>
        /// Indicates whether the ShowBandLabels should be serialized.
        /// </summary>
        /// <returns>A boolean value indicating whether the property should be serialized.</returns>
        public bool ShouldSerializeShowBandLabels()
        {
            return ShowBandLabels.Default != this.showBandLabels;
        }
		
        /// <summary>
        /// Resets the associated property to its default state.
        /// </summary>
        public void ResetShowBandLabels()
		{
            this.ShowBandLabels = ShowBandLabels.Default;
        }

		#region ButtonBorderStyle
        /// <summary>
        /// Returns or sets the border style of the group by buttons. Default value is UIElementBorderStyle.Default.
        /// </summary>
        /// <remarks>
        /// <para class="body">Setting this property to XPThemed will render the button borders according to the current OS theme. This works only if <see cref="Infragistics.Win.UltraWinGrid.UltraGridLayout.Override"/> <see cref="Infragistics.Win.UltraWinGrid.UltraGridOverride.BorderStyle"/> property is set to XPThemed.</para>
        /// </remarks>
		[ LocalizedDescription("LD_ButtonDefinition_P_ButtonBorderStyle") ]
		[ LocalizedCategory("LC_Display") ]
		public UIElementBorderStyle ButtonBorderStyle
		{
			get
			{
				return this.buttonBorderStyle;
			}
			set
			{
				if ( value != this.buttonBorderStyle )
				{
					if ( !System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					{
						throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_163") );
					}
					
					this.buttonBorderStyle = value;

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

        /// <summary>
        /// Indicates whether the ButtonBorderStyle should be serialized.
        /// </summary>
        /// <returns>A boolean value indicating whether the property should be serialized.</returns>
        public bool ShouldSerializeButtonBorderStyle()
        {
            return ( this.buttonBorderStyle != UIElementBorderStyle.Default );
        }
		
        /// <summary>
        /// Resets the associated property to its default state.
        /// </summary>
        public void ResetButtonBorderStyle()
		{
            this.ButtonBorderStyle = UIElementBorderStyle.Default;
        }

        internal UIElementBorderStyle ButtonBorderStyleResolved
        {
            get
            {
                object propVal;
                if ( !StyleUtils.GetCachedPropertyVal( this.Layout, StyleUtils.CachedProperty.BorderStyleGroupByBoxColumnHeader, out propVal ) )
                    propVal = StyleUtils.CacheBorderStylePropertyValue( this.Layout, StyleUtils.CachedProperty.BorderStyleGroupByBoxColumnHeader,
                        StyleUtils.Role.GroupByBoxColumnHeader, this.ButtonBorderStyle, UIElementBorderStyle.Raised );
                return (UIElementBorderStyle)propVal;
            }
        }
		#endregion ButtonBorderStyle


        #region Serialization/Deserialization
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // let the base class add its properties first, then add
            // the properties of this object that need serializing
            //
            this.GetObjectData( info, context );

            if ( this.ShouldSerializeBandLabelAppearance() )
                Utils.SerializeProperty( info, "BandLabelAppearance", this.bandLabelAppearanceHolder );

            if (this.ShouldSerializePromptAppearance())
                Utils.SerializeProperty(info, "PromptAppearance", this.promptAppearanceHolder);

            if ( this.ShouldSerializeBandLabelBorderStyle() )
                Utils.SerializeProperty( info, "BandLabelBorderStyle", this.bandLabelBorderStyle );

            if ( this.ShouldSerializeShowBandLabels() )
                Utils.SerializeProperty( info, "ShowBandLabels", this.showBandLabels );

            if ( this.ShouldSerializeButtonBorderStyle() )
                Utils.SerializeProperty( info, "ButtonBorderStyle", this.ButtonBorderStyle );

            if ( this.ShouldSerializeStyle() )
                Utils.SerializeProperty( info, "Style", this.Style );
        }
		
		private GroupByBox(  SerializationInfo info, 
            StreamingContext context ) : base ( info, context ) 
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;

				switch ( entry.Name )
				{
					case "BandLabelAppearance":
						this.bandLabelAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
                    case "PromptAppearance":
						this.promptAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "BandLabelBorderStyle":
						this.bandLabelBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.bandLabelBorderStyle );
						break;
					case "ShowBandLabels":
						this.showBandLabels = (ShowBandLabels)Utils.DeserializeProperty( entry, typeof( ShowBandLabels ), this.showBandLabels );
						break;
					case "ButtonBorderStyle":
						this.buttonBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.buttonBorderStyle );
						break;
					case "Style":
                        this.style = (GroupByBoxStyle)Utils.DeserializeProperty(entry, typeof(GroupByBoxStyle), this.style);
						break;
				}

			}
		}
        #endregion Serialization/Deserialization

        #region OnInitLayout

        internal override void OnInitLayout()
        {
            if (this.Layout != null)
            {
                if (this.bandLabelAppearanceHolder != null)
                    this.bandLabelAppearanceHolder.Collection = this.Layout.Appearances;

                base.OnInitLayout();
            }
        }

        #endregion OnInitLayout

		#region ISupportPresets Members

		string[] ISupportPresets.GetPresetProperties(PresetType presetType)
		{
			List<string> propertyNames = new List<string>();

			if ((PresetType.Appearance & presetType) == PresetType.Appearance)
			{
				propertyNames.Add("Appearance");
				propertyNames.Add("BandLabelAppearance");
				propertyNames.Add("BandLabelBorderStyle");
				propertyNames.Add("BorderStyle");
				propertyNames.Add("ButtonBorderStyle");
				propertyNames.Add("ButtonConnectorStyle");
				propertyNames.Add("ButtonConnectorStyle");
				propertyNames.Add("Prompt");
				propertyNames.Add("PromptAppearance");
				propertyNames.Add("ShowBandLabels");
				propertyNames.Add("Style");
			}
			if ((PresetType.Layout & presetType) == PresetType.Layout)
			{
				propertyNames.Add("Hidden");
			}

			return propertyNames.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			return "GroupByBox";
		}

		#endregion
	}



}
