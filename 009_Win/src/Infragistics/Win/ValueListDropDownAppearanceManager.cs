/*
 * Resolves the appearance of a value list drop-down and of its item elements, and merges the
 * result into the caller's AppearanceData. For the highlighted item, three layers come before the
 * value list's own resolved appearance: app-style role settings, a display-style button look, and
 * system highlight colors. Each time a property is fixed, its requestedProps flag is cleared, so
 * later layers only fill what is still requested. The static members offer grouped property flag
 * masks and last-resort defaults (window colors, left/middle text alignment). They also include
 * helpers that align a smaller inner rectangle within an outer one.
 */
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.ComponentModel.Design.Serialization;


namespace Infragistics.Win
{
    internal class ValueListDropDownAppearanceManager
	{
		#region Private Members

    
		/// <summary>
		/// The drop-down whose HighlightItemIndex and ValueList drive resolution; it is set once by
		/// the constructor and read by both resolve methods.
		/// </summary>
		private ValueListDropDown control = null;


		#endregion Private Members

		#region Constructor

		internal ValueListDropDownAppearanceManager( ValueListDropDown control )
		{
			this.control = control;
		}

		#endregion Constructor

        #region Prop Flag Constants

        /// <summary>
        /// Each flag group ORs individual AppearancePropFlags together, so a caller can request or
        /// test a whole category, such as every background setting, with one mask.
        /// </summary>
        public static AppearancePropFlags BackgroundPropFlags
        {
            get
            {
                return AppearancePropFlags.BackColor
                    | AppearancePropFlags.BackColorAlpha
                    | AppearancePropFlags.BackColorDisabled
                    | AppearancePropFlags.BackColor2
                    | AppearancePropFlags.BackColorDisabled2
                    | AppearancePropFlags.BackGradientStyle
                    | AppearancePropFlags.BackHatchStyle
                    | AppearancePropFlags.BackGradientAlignment;
            }
        }

        public static AppearancePropFlags ForegroundPropFlags
        {
            get
            {
                return AppearancePropFlags.ForeColor
                    | AppearancePropFlags.ForegroundAlpha
                    | AppearancePropFlags.ForeColorDisabled;
            }
        }

        public static AppearancePropFlags ImageBackgroundPropFlags
        {
            get
            {
                return AppearancePropFlags.AllImageBackgroundProps;
            }
        }

        public static AppearancePropFlags ImagePropFlags
        {
            get
            {
                return AppearancePropFlags.ImageHAlign
                    | AppearancePropFlags.ImageVAlign
                    | AppearancePropFlags.Image
                    | AppearancePropFlags.ImageAlpha;
            }
        }

        public static AppearancePropFlags TextPropFlags
        {
            get
            {
                return AppearancePropFlags.TextHAlign
                    | AppearancePropFlags.TextVAlign
                    | AppearancePropFlags.TextTrimming;
            }
        }

        public static AppearancePropFlags BorderPropFlags
        {
            get
            {
                return AppearancePropFlags.BorderColor
                    | AppearancePropFlags.BorderAlpha
                    | AppearancePropFlags.BorderColor3DBase;
            }
        }

        #endregion Prop Flag Constants


        #region Methods

        /// <summary>
        /// Fills appData for one item element. The highlight layer is applied only when the
        /// element's ListIndex equals the control's HighlightItemIndex; otherwise, and for a null
        /// element, resolution goes straight to the value list. requestedProps is passed by value,
        /// so flags cleared here narrow only the later steps of this call and do not change the
        /// caller's mask.
        /// </summary>
        public void ResolveValueListItemAppearance(
            ValueListItemUIElement valueListItemElement,
            ref AppearanceData appData,
            AppearancePropFlags requestedProps )
        {
            // A null element yields a null item, which makes the final lookup fall back to the
            // control's own value list.
            ValueListItem valueListItem = valueListItemElement == null ? null : valueListItemElement.ValueListItem;

            if (valueListItemElement != null )
            {
                bool isHighlightedItem = this.control.HighlightItemIndex == valueListItemElement.ListIndex;

                if ( isHighlightedItem )
                {
                    ValueList valueList     = valueListItem?.ValueList;
                    IValueListOwner owner   = valueList?.Owner;
                    
                    Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder;
                    // Looks up the "ValueListItem" role for the owner; resolutionOrder reports
                    // whether app-style settings take part before or after the control's own
                    // settings.
                    var role                = Win.AppStyling.StyleUtilities.GetRole( owner, "ValueListItem", out  resolutionOrder );
                    
                    // The role is resolved in its Selected state, so the highlighted row takes
                    // selected styling; it runs first so that its settings are already set when
                    // the checks below run.
                    if ( null != role &&
                        ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter ) )
                        role.ResolveAppearance( ref appData, ref requestedProps, Win.AppStyling.RoleState.Selected );

                    // Only the Office2007 and ScenicRibbon display styles give the highlighted
                    // item a ribbon-button look; any other style skips straight to the color
                    // checks.
                    if (owner.DisplayStyle == EmbeddableElementDisplayStyle.Office2007)
                    {
                        ButtonUIElementBase.ResolveOffice2007RibbonButtonAppearance(ref appData, ref requestedProps, true, false, false, false, true);
                    }
                    else if ( owner.DisplayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
                    {
                        ButtonUIElementBase.ResolveScenicRibbonButtonAppearance( ref appData, ref requestedProps, true, false, false, false, true );
                    }

					// Even when the Office2007 display style is specified, if the app styling has
					// already set the colors then don't override them.
					// 
					AppearancePropFlags flag = AppearancePropFlags.BackColor;
					// Example: if the role already set BackColor, HasPropertyBeenSet is true and
					// Highlight is not applied; if not, BackColor becomes Highlight and its flag
					// is removed, so the value list lookup below cannot replace it.
					if ( ( flag & requestedProps ) == flag && ! appData.HasPropertyBeenSet( flag ) )
					{
						appData.BackColor = SystemColors.Highlight;

						// Remove the setting - we're going to resolve everything before going 
						// any futher in the chain.
						//
						requestedProps &= ~flag;
					}

					flag = AppearancePropFlags.ForeColor;
					// Same rule for ForeColor: HighlightText is used only when nothing earlier in
					// this method set it.
					if ( ( flag & requestedProps ) == flag && ! appData.HasPropertyBeenSet( flag ) )
					{
						appData.ForeColor = SystemColors.HighlightText;

						// Remove the setting - we're going to resolve everything before going 
						// any futher in the chain.
						//
						requestedProps &= ~flag;
					}

					flag = AppearancePropFlags.BorderColor;
					if ( ( flag & requestedProps ) == flag && ! appData.HasPropertyBeenSet( flag ) )
					{
						// A transparent border means the highlighted row draws no visible outline
						// unless an earlier layer chose a border color.
						appData.BorderColor = Color.Transparent;

						// Remove the setting - we're going to resolve everything before going 
						// any futher in the chain.
						//
						requestedProps &= ~flag;
					}
                }
            }

            // Whatever is still requested is resolved from the item, or from the control's value
            // list when there is no item, and merged into appData with the remaining mask.
            AppearanceData resolvedData = ValueList.GetResolvedAppearance( valueListItem, valueListItem != null ? valueListItem.ValueList : this.control.ValueList, requestedProps );
            AppearanceData.Merge( ref appData, ref resolvedData, ref requestedProps );
        }

        /// <summary>
        /// Resolves the list-level appearance by passing a null item, so only the control's value
        /// list contributes.
        /// </summary>
        public void ResolveValueListAppearance(  ref AppearanceData appData, AppearancePropFlags requestedProps )
        {
            AppearanceData resolvedData = ValueList.GetResolvedAppearance( null, this.control.ValueList, requestedProps );
            AppearanceData.Merge( ref appData, ref resolvedData, ref requestedProps );
        }

		/// <summary>
		/// Sets ultimate default values for the ValueList.
		/// </summary>
		/// <param name="appData">Appearance data to set colors on</param>
		/// <param name="requestedProps">Requested properties</param>
		internal static void ResolveAppearanceUltimateDefaults( ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			// Each block below sets a default only when the property is requested and still unset,
			// then clears its flag. Because requestedProps is by ref, the caller learns which
			// properties were settled here, and values set by earlier layers are kept.
			AppearancePropFlags flag = (AppearancePropFlags)0;

			flag = AppearancePropFlags.BackColor;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.BackColor = SystemColors.Window;

				// Remove the setting - we're going to resolve everything before going 
				// any futher in the chain.
				//
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.ForeColor;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.ForeColor = SystemColors.WindowText;

				// Remove the setting - we're going to resolve everything before going 
				// any futher in the chain.
				//
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.BorderColor;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				// The border uses WindowText, the same color as the default text.
				appData.BorderColor = SystemColors.WindowText;

				// Remove the setting - we're going to resolve everything before going 
				// any futher in the chain.
				//
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextHAlign;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextHAlign = HAlign.Left;

				// Remove the setting - we're going to resolve everything before going 
				// any futher in the chain.
				//
				requestedProps &= ~flag;
			}

			flag = AppearancePropFlags.TextVAlign;
			if ( ( flag & requestedProps ) == flag && !appData.HasPropertyBeenSet( flag ) )
			{
				appData.TextVAlign = VAlign.Middle;

				// Remove the setting - we're going to resolve everything before going 
				// any futher in the chain.
				//
				requestedProps &= ~flag;
			}
		}

        /// <summary>
        /// Positions innerRect horizontally inside outerRect, changing only X and never the width.
        /// An inner rect as wide as or wider than the outer one, or an hAlign other than Left,
        /// Center or Right, leaves it where it was.
        /// </summary>
        internal static void AdjustRectHorizontal( Rectangle outerRect, ref Rectangle innerRect, HAlign hAlign )
        {
            int innerWidth = innerRect.Width;
            if ( innerWidth >= outerRect.Width )
                return;

            switch (hAlign)
            {
                default:
                    return;

                case HAlign.Left :
                    innerRect.X = outerRect.X;
                    return;

                case HAlign.Center:
                    // Centers on the outer midpoint with integer division. Outer X=10, Width=100
                    // and inner Width=30 give 10+50-15 = 45; with outer width 101 at X=0, X is 35,
                    // leaving 35 pixels on the left and 36 on the right.
                    int halfWidth = outerRect.Left + ( outerRect.Width / 2 );
                    innerRect.X = halfWidth - (innerWidth / 2);
                    return;
                
                case HAlign.Right :
                    // Puts the inner right edge on outerRect.Right (X plus Width); outer X=10,
                    // Width=100 and inner Width=30 give X 80.
                    innerRect.X = outerRect.Right - innerWidth;
                    return;
            }
        }

        /// <summary>
        /// Vertical counterpart of AdjustRectHorizontal: only Y changes, and an inner rect at least
        /// as tall as the outer one or an unlisted VAlign is left untouched. Example: outer Y=0,
        /// Height=20, inner Height=10 gives Y 5 for Middle and Y 10 for Bottom.
        /// </summary>
        internal static void AdjustRectVertical( Rectangle outerRect, ref Rectangle innerRect, VAlign vAlign )
        {
            int innerHeight = innerRect.Height;
            if ( innerHeight >= outerRect.Height )
                return;

            switch ( vAlign )
            {
                default:
                    return;

                case VAlign.Top:
                    innerRect.Y = outerRect.Y;
                    return;

                case VAlign.Middle:
                    int halfHeight = outerRect.Top + ( outerRect.Height / 2 );
                    innerRect.Y = halfHeight - ( innerHeight / 2 );
                    return;

                case VAlign.Bottom:
                    innerRect.Y = outerRect.Bottom - innerHeight;
                    return;
            }
        }

        #endregion Methods
    }
}
