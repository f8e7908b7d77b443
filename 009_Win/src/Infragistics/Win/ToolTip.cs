using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Collections;
using System.Threading;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.ComponentModel.Design.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win
{
    /// <summary>
    /// Used to display tooltips.
    /// </summary>
	public class ToolTip : Infragistics.Shared.DisposableObject
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolTip"/> class.
		/// </summary>
		/// <param name="owningControl">The owning control for the tooltip. Optional and can be null.</param>
		public ToolTip( Control owningControl ) :
			this( owningControl, (Infragistics.Win.AppStyling.ComponentRole)null )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolTip"/> class.
		/// </summary>
		/// <param name="owningControl">The owning control for the tooltip. Optional and can be null.</param>
		/// <param name="componentRole">The associated component role for the control</param>
        public ToolTip(Control owningControl, Infragistics.Win.AppStyling.ComponentRole componentRole) 
        {
			if ( componentRole != null )
				componentRole.VerifyNotDisposed();

			this.componentRole = componentRole;

			// create the form and store the resulting value
			// in the form member var
			//
			CreateForm( owningControl );

			// if we were unable to use the tooltip form
			// create a .NET tooltip class
			//
			if ( this.form == null )
			{
				// create the tooltip object
				ttp = new System.Windows.Forms.ToolTip();

				// set the AutomaticDelay property to 0 so that the automatic tooltip
				// delays are disabled and the tooltip displays quickly
				ttp.AutomaticDelay = 0;
			}

            // Store the owning control so we can work with
            // .NET tooltips if we're unable to use the form.
            //
            this.owningControl = owningControl;

            // initialize the member variables
            //
            Reset();
        }

		private void CreateForm( Control owningControl )
		{
			// get an instance of our ToolTipForm class, preferably
			// the ToolTipFormEx derived class
			//
			this.form = this.GetNewToolTipForm( owningControl );
			
			if ( this.form != null )
			{
				this.form.Disposed		+= new System.EventHandler( this.OnFormDisposed );
				this.form.HandleDestroyed += new System.EventHandler( this.OnFormHandleDestroyed );
				this.form.AccessibleName = this.ToolTipText;
			}
		}

		private void OnFormHandleDestroyed( object sender, EventArgs e )
		{
			if ( this.form != null )
			{
				this.form.HandleDestroyed -= new System.EventHandler( this.OnFormHandleDestroyed );

				try
				{
					this.form.Dispose();
				}
				catch ( Exception )
				{
				}
			}
		}

		private void OnFormDisposed( object sender, System.EventArgs e )
		{
			ToolTipForm form = sender as ToolTipForm;
			form.Disposed -= new System.EventHandler( this.OnFormDisposed );

			if ( ! this.Disposed )
			{
				// call the CreateForm method to make a new form for the tooltip
				//
				this.CreateForm( this.owningControl );

				// set the properties on the new form
				if ( this.form != null )
				{
					this.form.TopMost = form.TopMost;
					this.form.DisplayShadow = form.DisplayShadow;

					if ( this.form.Font != form.Font )
						this.Font = this.toolTipFont;
				}
			}
		}

        private ToolTipForm GetNewToolTipForm( Control owningControl )
		{
			// indicates whether the security permission was set
			// via the Assert method (so that we need to call Revert on it)
			//
			bool assert = false;

			try
			{
				SecurityPermission perm =
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if(Utilities.CanAssert)
					perm.Assert( );
				assert = true;

				// First try to create a ToolTipFormEx
				//
				return this.CreateToolTipFormEx( owningControl );
			}
			catch
			{
				try 
				{
					if ( assert )
						CodeAccessPermission.RevertAssert( );

                    UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);
                    Utilities.VerifyPermission(uiPerm);

					return this.CreateToolTipForm( owningControl );
				}
				catch
				{
					// eat this exception since this is a backup routine that
					// is run when the first one fails
				}
			}

			return null;
		}

		private ToolTipForm CreateToolTipFormEx( Control owningControl )
		{
			return new ToolTipFormEx( this, owningControl );
		}

		private ToolTipForm CreateToolTipForm( Control owningControl )
		{
			return new ToolTipForm( this, owningControl );
		}

		private void DirtyRequiredSize()
		{
			this.requiredSizeDirty = true;
		}

		#endregion //Constructors

		#region DisplayShadow

		/// <summary>
		/// Returns or sets whether the tooltip window displays a shadow.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool DisplayShadow
		{
			get { return this.form != null ? this.form.DisplayShadow : false; }
			set
			{
				if ( this.form != null )
					this.form.DisplayShadow = value;
			}
		}

		#endregion //DisplayShadow

		#region Reset

		internal void Reset()
		{
            this.ResetAdjustInfo( );
        }

        internal void ResetAdjustInfo( )
        {
            this.adjustInfo = CreateDefaultAdjustInfo();
        }

		#endregion //Reset

		#region CreateDefaultAdjustInfo

		private ToolTip.LocationAdjustInfo CreateDefaultAdjustInfo()
		{
			return ToolTip.CreateAdjustInfo(
				0, 
				true, 
				true, 
				true, 
				true,
				Rectangle.Empty, 
				false, 
				false, 
				Point.Empty,
				SystemInformation.RightAlignedMenus,
				this.IsBalloon,
				false);
		}

		#endregion //CreateDefaultAdjustInfo

		#region Control

			/// <summary>
			/// Returns the underlying <see cref="Control"/> wrapped by the <see cref="ToolTip"/> object.
			/// </summary>
			/// <remarks>
			/// This control will not be displayed until the <see cref="Show()"/> method is called.
			/// </remarks>
        public Control Control
        {
            get { return this.form; }
        }

		#endregion //Control

		#region ToolTipText

			/// <summary>
			/// Returns or sets the string to be displayed when this tooltip control is shown.
			/// </summary>
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set
            {
                if (value != null && value.Equals(this.toolTipText))
                    return;

                this.toolTipText = value != null
                  ? value
                  : string.Empty;

                if (this.form != null)
                {
                    this.form.AccessibleName = value;
                }

                this.OnPropertyChanged();
            }
        }

		#endregion //ToolTipText

		#region EnsureFormOwnerAssigned
		
		private void EnsureFormOwnerAssigned()
		{
			// Always go to the owning control since we don't necessarily know what the owner is. 
			//
			if ( this.owningControl != null && 
			     this.owningControl.IsDisposed == false && 
				 this.owningControl.Disposing == false &&
				 this.form != null &&
				 this.form.IsDisposed == false &&
				 this.form.Disposing == false )
			{
				Form wf = Infragistics.Win.UltraWinToolTip.UltraToolTipManager.GetOwningForm(owningControl);

				if (null != wf && 
					false == wf.IsDisposed && 
					false == wf.Disposing)
				{
					if (Utilities.GetOwner(this.form) != wf)
						this.form.Owner = null;

					this.form.Owner = wf;
				}
			}
		}

		#endregion //EnsureFormOwnerAssigned

		#region Owner

		/// <summary>
		/// Returns or sets the form that owns the tooltip window.
		/// </summary>
		/// <seealso cref="OwnerInternal"/>
		public Form Owner
		{
			get { return this.form != null ? this.form.Owner : null; }
			set
			{
				if ( this.form != null )
					this.form.Owner = value;
			}
		}

        internal Form OwnerInternal
		{
			get
			{
				try
				{
					UIPermission perm = 
						new UIPermission( UIPermissionWindow.AllWindows );
					perm.Assert( );

					return this.Owner;
				}
				catch (SecurityException)
				{
				}

				// punt and just return null
				return null;
			}
			set
			{
				try
				{
					UIPermission perm = 
						new UIPermission( UIPermissionWindow.AllWindows );
                    if (Utilities.CanAssert)
                        perm.Assert();

					this.Owner = value;
				}
				catch (SecurityException)
				{
				}
			}
		}
		#endregion //Owner

		#region OwningControl

			/// <summary>
			/// Returns the control to which the <see cref="ToolTip"/> belongs.
			/// </summary>
        public Control OwningControl
        {
            get { return this.owningControl; }
        }

		#endregion //OwningControl

		#region BackColor
        /// <summary>
        /// Returns or sets the background color.
        /// </summary>
        public Color BackColor
        {
            get { return this.backColor; }
            set
            {
                this.backColor = value;
            }
        }
		#endregion //BackColor

		#region ForeColor
		/// <summary>
		/// Returns or sets the foreground color.
		/// </summary>
        public Color ForeColor
        {
            get { return this.foreColor; }
            set
            {
                this.foreColor = value;
            }
        }
		#endregion //ForeColor

		#region TopMost

			/// <summary>
			/// Gets or sets a value that defines if the control window appears above all other form.
			/// </summary>
        public bool TopMost
        {
            get { return this.form != null ? this.form.TopMost : false; }
            set
            {
                if (this.form != null)
                    this.form.TopMost = value;
            }
        }

		#endregion //TopMost

		#region OnPropertyChanged

        private void OnPropertyChanged()
        {
            this.DirtyRequiredSize();
            this.toolTipMetrics = null;
            if (this.form != null && this.form.Visible)
            {
                this.ReAdjustForm(this.InternalAbsoluteBounds, this.adjustInfo);
                this.form.Invalidate();
                this.form.Update();
            }
        }

		#endregion //OnPropertyChanged

		#region StringFormat
		internal StringFormat StringFormat
		{
			get
			{
				if ( null == this.stringFormat )
				{
					this.stringFormat = new StringFormat(
						StringFormatFlags.FitBlackBox |
						StringFormatFlags.MeasureTrailingSpaces
					);
					this.stringFormat.Alignment = StringAlignment.Near;
					this.stringFormat.LineAlignment = StringAlignment.Near;					
					this.stringFormat.Trimming = StringTrimming.Word;
				}

				return this.stringFormat;
			}
		}
		#endregion //StringFormat

		#region SetMargin

		/// <summary>
		/// Sets the width of the margins added around displayed text.
		/// </summary>
        public void SetMargin(int leftMargin, int rightMargin,
                                int topMargin, int bottomMargin)
        {
            if (this.leftMargin != (DefaultableInteger)leftMargin ||
                  this.rightMargin != (DefaultableInteger)rightMargin ||
                  this.topMargin != (DefaultableInteger)topMargin ||
                  this.bottomMargin != (DefaultableInteger)bottomMargin
                  )
            {
                this.leftMargin = (DefaultableInteger)leftMargin;
                this.rightMargin = (DefaultableInteger)rightMargin;
                this.topMargin = (DefaultableInteger)topMargin;
                this.bottomMargin = (DefaultableInteger)bottomMargin;
                this.OnPropertyChanged();
            }
        }

			/// <summary>
			/// Returns or sets a the left margin added around displayed text.
			/// </summary>
        public int LeftMargin
        {
            get
            {
                return (int)this.leftMargin;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                        Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_93"),
                        value,
                        Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_94"));
                }
                if (this.leftMargin != (DefaultableInteger)value)
                {
                    this.leftMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
            }
        }

			/// <summary>
			/// Returns or sets a the right margin added around displayed text.
			/// </summary>
        public int RightMargin
        {
            get
            {
                return (int)this.rightMargin;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                     Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_95"),
                    value,
                    Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_96"));
                }
                if (this.rightMargin != (DefaultableInteger)value)
                {
                    this.rightMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
            }
        }

			/// <summary>
			/// Returns or sets a the top margin added around displayed text.
			/// </summary>
        public int TopMargin
        {
            get
            {
                return (int)this.topMargin;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                    Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_97"),
                    value,
                    Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_98"));
                }
                if (this.topMargin != (DefaultableInteger)value)
                {
                    this.topMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
            }
        }

			/// <summary>
			/// Returns or sets a the bottom margin added around displayed text.
			/// </summary>
        public int BottomMargin
        {
            get
            {
                return (int)this.bottomMargin;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                    Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_99"),
                    value,
                    Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_100"));
                }
                if (this.bottomMargin != (DefaultableInteger)value)
                {
                    this.bottomMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
            }
        }

		#endregion //SetMargin

		#region InitialDelay

		/// <summary>
		/// Returns or sets the period of time that the mouse pointer must remain stationary before the tooltip window is displayed.
		/// </summary>
        public int InitialDelay
        {
            get { return this.initialDelay; }
            set { this.initialDelay = value; }
        }

		#endregion //InitialDelay

		#region BorderStyle

			/// <summary>
			/// Returns or sets the border style.
			/// </summary>
		public ToolTipBorderStyle BorderStyle
		{
            get { return this.borderStyle; }
            set { this.borderStyle = value; }
        }

			/// <summary>
			/// Returns the <see cref="BorderStyle"/> the tooltip uses to draw itself (non-localized)
			/// </summary>
		// <exclude/>
        internal  ToolTipBorderStyle BorderStyleUnresolved
        {
            get
            {
                Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

                if (null == role)
                    return this.BorderStyle;

                return (ToolTipBorderStyle)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(role,
                    role.GetProperty("ToolTip", AppStyle_BorderStyle),
                    this.BorderStyle, ToolTipBorderStyle.Default, ToolTipBorderStyle.Default);
            }
        }
			#endregion //BorderStyle

		#region Font

			/// <summary>
			/// Returns or sets the font used to display text in the control.
			/// </summary>
        public Font Font
        {
            get 
            {
                return this.form != null
                    ? this.form.Font
                    : Control.DefaultFont;
            }
            set 
            {
                if ( this.form != null )
                {
                    if ( (object)value != (object)this.form.Font )
                    {
                        // create a new font object so that we can control
                        // when it get disposed
                        //
                        this.form.Font = new System.Drawing.Font( value, value.Style );

                        // if the new font is not the same as the old one dispose the old one
                        //
                        if ( !object.ReferenceEquals( this.toolTipFont, this.form.Font ) )
                        {
                            // dispose the old one
                            //
                            if ( this.toolTipFont != null )
                                this.toolTipFont.Dispose( );

                            // store the new value
                            //
                            this.toolTipFont = this.form.Font;
						}
					}
				
				}
			}
		}
		#endregion //Font

		#region FitRectOnDesktop
		internal static void FitRectOnDesktop( 
			ref Rectangle rect, 
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			Rectangle exclusionRect,
			bool excludeX,
			bool excludeY,
			bool isBalloon,
			ToolTipMetrics toolTipMetrics )
		{
			LocationAdjustInfo adjustInfo = CreateAdjustInfo(
				0, 
				adjustX, 
				adjustY, 
				adjustWidth, 
				true,
				exclusionRect, 
				excludeX, 
				excludeY, 
				Point.Empty, 
				SystemInformation.RightAlignedMenus, 
				isBalloon, 
				false);

			FitRectOnDesktop(ref rect, adjustInfo, toolTipMetrics);
		}

		private static void FitRectOnDesktop( 
			ref Rectangle rect, 
			ToolTip.LocationAdjustInfo adjustInfo,
			ToolTipMetrics toolTipMetrics )
		{
			Rectangle exclusionRect = adjustInfo.exclusionRect;

			toolTipMetrics.TargetPoint = adjustInfo.originalTargetLocation;
			Point location = toolTipMetrics.TargetPoint;
			Rectangle originalTargetRect = new Rectangle ( location, Size.Empty );

			if ( adjustInfo.isBalloon )
			{
					// use the exclusionRect if it is not empty otherwise
					// use the originalTargetRect
					//
				exclusionRect = !adjustInfo.exclusionRect.IsEmpty
					? adjustInfo.exclusionRect
					: originalTargetRect;
			}

			Screen screen;
			Rectangle screenRect;

			if ( ! adjustInfo.useTargetLocation && ! adjustInfo.isBalloon )
			{
				screen = Utilities.ScreenFromRectangle( rect );

				// First check if the rect belongs to the working area and if so use the screen
				// working area.
				// 
				if ( screen.WorkingArea.Contains( rect ) )
					screenRect = screen.WorkingArea;
				else
					screenRect = screen.Bounds;				
			} 
			else 
			{
				screen = Utilities.ScreenFromPoint( toolTipMetrics.TargetPoint );
				screenRect = screen.Bounds;
			}

			if (adjustInfo.adjustX)
			{
                // Move the rect off the exclusion rect if they overlap
                if (!adjustInfo.isBalloon && adjustInfo.excludeX)
                {
                    Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                    if (!rectInt.IsEmpty)
                    {
                        if (rect.Left < exclusionRect.Left)
                            rect.Offset(-(rect.Right - exclusionRect.Left), 0);
                        else
                            rect.Offset(exclusionRect.Right - rect.Left, 0);
                    }
                }

				if ( screenRect.Right < rect.Right )
				{
					rect.Offset( screenRect.Right - rect.Right, 0 );

                    // Move the rect off the exclusion rect if they overlap
                    if (!adjustInfo.isBalloon && adjustInfo.excludeX)
                    {
                        Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                        if (!rectInt.IsEmpty)
                        {
                            if (rect.Left < exclusionRect.Left)
                                rect.Offset(-(rect.Right - exclusionRect.Left), 0);
                            else
                                rect.Offset(exclusionRect.Right - rect.Left, 0);

                            if (screenRect.Right < rect.Right)
                                rect.Offset(-(rect.Right - exclusionRect.Left), 0);
                        }
                    }
				}

				if ( screenRect.Left > rect.Left )
				{
					rect.Offset( screenRect.Left - rect.Left, 0);

                    // Move the rect off the exclusion rect if they overlap
                    if (!adjustInfo.isBalloon && adjustInfo.excludeX)
                    {
                        Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                        if (!rectInt.IsEmpty)
                        {
                            if (rect.Left < exclusionRect.Left)
                                rect.Offset(-(rect.Right - exclusionRect.Left), 0);
                            else
                                rect.Offset(exclusionRect.Right - rect.Left, 0);

                            if (screenRect.Left > rect.Left)
                                rect.Offset(exclusionRect.Right - rect.Left, 0);
                        }
                    }
				}
			}

			if (adjustInfo.adjustY)
			{
                if (adjustInfo.isBalloon)
                {
                    Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                    if (!rectInt.IsEmpty)
                    {
                        Size szExclRect = exclusionRect.Size;
                        if (!szExclRect.IsEmpty && toolTipMetrics.TargetPoint.Y >= exclusionRect.Bottom)
                        {
                            rect.Offset(0, exclusionRect.Bottom - rect.Top);

                            int bottomOver = rect.Bottom - screenRect.Bottom;

                            if (bottomOver > 0)
                            {
                                rect.Offset(0, -(rect.Bottom - exclusionRect.Top));

                                int topOver = screenRect.Top - rect.Top;

                                if (topOver > bottomOver)
                                {
                                    rect.Offset(0, exclusionRect.Bottom - rect.Top);
                                }
                            }
                        }
                        else
                        {
                            rect.Offset(0, -(rect.Bottom - exclusionRect.Top));

                            int topOverflow = screenRect.Top - rect.Top;

                            if (topOverflow > 0)
                            {
                                rect.Offset(0, exclusionRect.Bottom - rect.Top);

                                int bottomOverflow = rect.Bottom - screenRect.Bottom;

                                if (bottomOverflow > topOverflow)
                                {
                                    rect.Offset(0, -(rect.Bottom - exclusionRect.Top));
                                }
                            }
                        }
                    }
                    else
                    {
                        int topOverflow2 = screenRect.Top - rect.Top;

                        if (topOverflow2 > 0)
                            rect.Offset(0, topOverflow2);

                        int bottomOverflow2 = rect.Bottom - screenRect.Bottom;

                        if (bottomOverflow2 > topOverflow2)
                            rect.Offset(0, -bottomOverflow2);
                    }
                }
                else
                {
                    // Move the rect off the exclusion rect if they overlap
                    if (adjustInfo.excludeY)
                    {
                        Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                        if (!rectInt.IsEmpty)
                        {
                            if (rect.Top < exclusionRect.Top)
                                rect.Offset(0, -(rect.Bottom - exclusionRect.Top));
                            else
                                rect.Offset(0, exclusionRect.Bottom - rect.Top);
                        }
                    }

				    if ( screenRect.Bottom < rect.Bottom )
				    {
					    rect.Offset( 0, screenRect.Bottom - rect.Bottom );

                        // Move the rect off the exclusion rect if they overlap
                        if (adjustInfo.excludeY)
                        {
                            Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                            if (!rectInt.IsEmpty)
                            {
                                if (rect.Top < exclusionRect.Top)
                                    rect.Offset(0, -(rect.Bottom - exclusionRect.Top));
                                else
                                    rect.Offset(0, exclusionRect.Bottom - rect.Top);

                                if (screenRect.Bottom < rect.Bottom)
                                    rect.Offset(0, -(rect.Bottom - exclusionRect.Top));
                            }
                        }
				    }

				    if ( screenRect.Top > rect.Top )
				    {
					    rect.Offset( 0, screenRect.Top - rect.Top );

                        // Move the rect off the exclusion rect if they overlap
                        if (adjustInfo.excludeY)
                        {
                            Rectangle rectInt = Rectangle.Intersect(rect, exclusionRect);

                            if (!rectInt.IsEmpty)
                            {
                                if (rect.Top < exclusionRect.Top)
                                    rect.Offset(0, -(rect.Bottom - exclusionRect.Top));
                                else
                                    rect.Offset(0, exclusionRect.Bottom - rect.Top);

                                if (screenRect.Top > rect.Top)
                                    rect.Offset(0, exclusionRect.Bottom - rect.Top);
                            }
                        }
				    }
                }
			}
			if (adjustInfo.adjustWidth)
			{
                if (screenRect.Width < rect.Width)
                    rect.Width = screenRect.Width;

                if (rect.Right > screenRect.Right && !adjustInfo.adjustX)
                    rect.Width = screenRect.Right - rect.Left;

                if (rect.Right > screenRect.Right && !adjustInfo.adjustY)
                    rect.Height = screenRect.Bottom - rect.Top;
			}

            if (adjustInfo.isBalloon)
            {
                toolTipMetrics.CalloutVAlignment = (adjustInfo.originalTargetLocation.Y > rect.Top) ?
                    ToolTipMetrics.CalloutVAlign.Bottom : ToolTipMetrics.CalloutVAlign.Top;
                int minimumCalloutDistanceFromEdge = toolTipMetrics.MinimumCalloutDistanceFromEdge;

                Point targetPoint = toolTipMetrics.TargetPoint;

                int targetX = targetPoint.X;
                int calloutAdjust;
                if (!adjustInfo.rightAligned)
                    calloutAdjust = (targetX - (rect.X + minimumCalloutDistanceFromEdge));
                else
                    calloutAdjust = (targetX - (rect.Right - minimumCalloutDistanceFromEdge));

                rect.Offset(calloutAdjust, 0);

                if (calloutAdjust > 0)
                {
					if (screenRect.Right < rect.Right)
                        rect.Offset(screenRect.Right - rect.Right, 0);
                }
                else if (calloutAdjust < 0)
                {
					if (screenRect.Left > rect.Left)
                        rect.Offset(screenRect.Left - rect.Left, 0);
                }

                if (toolTipMetrics.CalloutVAlignment == ToolTipMetrics.CalloutVAlign.Top)
                    toolTipMetrics.TargetPoint = new Point(toolTipMetrics.TargetPoint.X, rect.Y);
                else
                    toolTipMetrics.TargetPoint = new Point(toolTipMetrics.TargetPoint.X, rect.Bottom);

                toolTipMetrics.Location = rect.Location;
            }
		}

		#endregion //FitRectOnDesktop

		#region OnPaint

        internal void OnPaint(Graphics g, Rectangle rect)
        {
        }

		#endregion //OnPaint

		#region Border

		internal static int Border
		{
			// We always use a 1 pixel border.
			//
			get { return 1; }
		}

		internal void AdjustWidthForBorderAndMargin(ref Rectangle rect, int factor)
		{
			rect.Width += factor * this.TotalBorderWidth;
			rect.Width += factor * (this.RightMarginResolved + this.LeftMarginResolved);
		}

		internal void AdjustHeightForBorderAndMargin(ref Rectangle rect, int factor)
		{
			rect.Height += factor * this.TotalBorderHeight;
			rect.Height += factor * (this.BottomMarginResolved + this.TopMarginResolved);
		}

        internal void InflateForBorderAndMargin(ref Rectangle rect, int factor)
        {
            UIElementBorderWidths borders = this.CalculateBorderWidths();

            rect.Inflate(factor * borders.Left, factor * borders.Top);
            rect.Y -= factor * TopMarginResolved;
            rect.Height += factor * (BottomMarginResolved + TopMarginResolved);
            rect.X -= factor * LeftMarginResolved;

            rect.Width += factor * (this.RightMarginResolved + this.LeftMarginResolved);
        }

		#endregion //Border

		#region CalcLineRect

            // The excludedWidth parameter accounts for other parts of the tooltip, like a title image,
            // that take up horizontal space next to the text.
            //
        private void CalcLineRect(ref Rectangle rect, Graphics g,
                                           string text, LocationAdjustInfo adjustInfo,
										   Font font, int excludedWidth )
        {
            Size		size = Size.Ceiling(
                DrawUtility.MeasureString( g, text, font, new PointF(0,0), this.StringFormat,
                    DrawUtility.GetGdiDrawStringFlags( this.OwningControl ) ) );

			// Calculate the width to include the border and margins
            size.Width += ( this.TotalBorderWidth + this.LeftMarginResolved +
				this.RightMarginResolved );

            // Also add the excludedWidth.
            //
            size.Width += excludedWidth;

            Rectangle newRect = new Rectangle( rect.Location, size );

			// If the rectangle is within the bounds of the passed in rectangle,
			// then we don't need to adjust any further
			//
            if ( rect.Contains( newRect ) )
            {
                if ( adjustInfo.maxWidth <= 0 ||
                    newRect.Width <= adjustInfo.maxWidth )
                    return;
            }

            Rectangle tempRect = newRect;

			// Limit the width of the tempRect rectangle to the maximum width if there is one
			//
            if (adjustInfo.maxWidth > 0 &&
                newRect.Width > adjustInfo.maxWidth)
            {
                tempRect.Width = adjustInfo.maxWidth;
            }

            FitRectOnDesktop(ref tempRect, adjustInfo, this.ToolTipMetrics );

            if ( newRect.Size == tempRect.Size )
            {
                rect = tempRect;
                return;
            }

			string tempString = text;

			int charactersFilled = 0;

			this.AdjustWidthForBorderAndMargin( ref tempRect, -1 );

			SizeF sizeRequired = (SizeF)tempRect.Size;


			SizeF charSize = (SizeF)tempRect.Size;
			do
			{
				int lineFilled;

                SizeF sizeTemp = DrawUtility.MeasureString( g, tempString, 
                    font, 
                    charSize, this.StringFormat, out charactersFilled, out lineFilled,
                    DrawUtility.GetGdiDrawStringFlags( this.OwningControl ) ); 

                charSize.Height -= sizeTemp.Height;

				if ( charactersFilled >= tempString.Length ) break;

				tempString = tempString.Substring( charactersFilled );

                float fFontHeight = DrawUtility.MeasureString( g, "lWg", 
                    font, 
                    new PointF(0,0), this.StringFormat,
                    DrawUtility.GetGdiDrawStringFlags( this.OwningControl ) ).Height; 

                sizeRequired.Height += ( fFontHeight
                            - charSize.Height );

                charSize.Height = fFontHeight;

			}
			while ( charactersFilled > 0);
		
			this.AdjustWidthForBorderAndMargin( ref tempRect, 1 );
		    sizeRequired.Width = (float)tempRect.Width;

		    rect = new Rectangle( tempRect.Location, Size.Ceiling( sizeRequired ) );
            
        }

		#endregion //CalcLineRect
		#region AdjustDimensions

		private void AdjustDimensions( ref Rectangle rect, Graphics g, LocationAdjustInfo adjustInfo )
		{
			// If the required size hasn't been dirtied, use the last calculated required size and
			// see if it needs to be adjusted to fit the screen.
			//
			if ( 
				!this.requiredSizeDirty
				// We still need to check that the passed in rect is not larger than the
				// last calculated required size since the contents might have changed.
				//
				&& rect.Width <= lastCalculatedRequiredSize.Width 
				&& rect.Height <= lastCalculatedRequiredSize.Height )
			{
				rect.Size = this.lastCalculatedRequiredSize;

				LocationAdjustInfo tempAdjustInfo = adjustInfo;
				tempAdjustInfo.adjustWidth = false;  // We already know the width isn't too wide
				
				FitRectOnDesktop(ref rect, tempAdjustInfo, this.ToolTipMetrics );

				if ( this.lastCalculatedRequiredSize == rect.Size )
				{
					return;
				}
			}

			Rectangle rectTemp = rect;

			if (adjustInfo.adjustHeight)
			{
				// Create a second Rectangle to hold calculated values as we need the
				// values for both Width and Height calculations
				//
				Rectangle rectDestRect = rect;

				// Compensate for the Border width and Margin
				// Only compensate if the size is not empty
				//
				if ( !rectDestRect.Size.IsEmpty )
				{
					this.AdjustHeightForBorderAndMargin( ref rectDestRect, -1 );
				}

				Size requiredSize = Size.Empty;

				if ( this.ToolTipText != null && this.ToolTipText.Length > 0 )
				{

					bool	fontCreated = false;
					Font	relevantFont = null;
					try
					{
						relevantFont = this.GetToolTipFont( false, out fontCreated );

						// Check for formatted text
						//
						if ( this.ToolTipTextStyleResolved == ToolTipTextStyle.Formatted )
						{
							Exception formattedTextParsingException;

							FormattedLinkLabel.ParsedFormattedTextValue parseValue = FormattedLinkLabel.ParsedFormattedTextValue.ParseFormattedText( 
								this.ToolTipText, out formattedTextParsingException );

							if ( formattedTextParsingException == null )
							{
                                AppearanceData appearance = new AppearanceData();

								requiredSize = parseValue.CalcSize( g, relevantFont, ref appearance, 
									0, DefaultableBoolean.Default,
                                DrawUtility.GetGdiDrawStringFlags((Control)this.form) );
							}
						}

						if ( requiredSize.IsEmpty )
							requiredSize = CalcStringSize(this.ToolTipText, g, adjustInfo, relevantFont);
					}
					finally
					{
						if ( fontCreated )
							relevantFont.Dispose();
					}

				}

				if (rectDestRect.Width < requiredSize.Width)
					rectDestRect.Width = requiredSize.Width;

				if ( requiredSize.Height > 0 && 
					requiredSize.Height > rectDestRect.Height )
					rectDestRect.Height = requiredSize.Height;

				// The title must be taken into account when calculating the
				// width of the tooltip, in case the title string is
				// longer than the tooltip string.
				//
				Size titleRequiredSize = this.CalcTitleSize( g, adjustInfo );
				
				if (rectDestRect.Width < titleRequiredSize.Width)
					rectDestRect.Width = titleRequiredSize.Width;

				if ( titleRequiredSize.Height > 0 )
					rectDestRect.Height += titleRequiredSize.Height;

				// Add the padding under the title if there is both a title and text
				//
				if ( titleRequiredSize.Height > 0 && 
					requiredSize.Height > 0 )
					rectDestRect.Height += ToolTip.paddingUnderTitle;

				// Compensate for the Border width and Margin
				//
				this.AdjustHeightForBorderAndMargin( ref rectDestRect, 1 );

				if (rectDestRect.Height < rectTemp.Height)
					rectDestRect.Height = rectTemp.Height;

				rect = rectDestRect;
			}

			LocationAdjustInfo tempInfo = adjustInfo;

			tempInfo.adjustWidth = false;  // We already made adjustments in CalcLineRect,
			// so we don't need to do it again

			// If we're right aligned and not simply trying to fit the 
			//  rect onto the desktop (that is, originalTargetLocation is empty),
			//  then subtract the width of the rect from its x position. 
			//  FitRectOnDesktop will correct it if it's too far off this position.
			//
			if (adjustInfo.rightAligned && 
				!adjustInfo.originalTargetLocation.IsEmpty)
			{
				rect.X -= rect.Width; 
			}

            FitRectOnDesktop(ref rect, tempInfo, this.ToolTipMetrics );

			tempInfo.adjustX = false;	// We already made adjustments above, 
			// so we don't need to do it again

            this.ToolTipMetrics.BalloonSize = rect.Size;

            rect.Size = this.ToolTipMetrics.TotalSize;

            FitRectOnDesktop(ref rect, tempInfo, this.ToolTipMetrics );
        }

		#endregion //AdjustDimensions

		#region CreateAdjustInfo

		private static LocationAdjustInfo CreateAdjustInfo(
			int maxWidth,
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			bool adjustHeight,
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY, 
			Point originalTargetLocation,
			bool rightAligned,
			bool isBalloon,
			bool useTargetLocation )
		{
			LocationAdjustInfo adjustInfo;

			adjustInfo.maxWidth = maxWidth;
			adjustInfo.adjustX = adjustX;
			adjustInfo.adjustY = adjustY;
			adjustInfo.adjustWidth = adjustWidth;
			adjustInfo.adjustHeight = adjustHeight;
			adjustInfo.exclusionRect = exclusionRect;
			adjustInfo.excludeX = excludeX;
			adjustInfo.excludeY = excludeY;
			adjustInfo.originalTargetLocation = originalTargetLocation;
			adjustInfo.rightAligned = rightAligned;
			adjustInfo.isBalloon = isBalloon;
			adjustInfo.useTargetLocation = useTargetLocation;

			return adjustInfo;
		}

		#endregion //CreateAdjustInfo
		#region CalcRequiredSize
		/// <summary>
		/// Calculates the <see cref="Size"/> that would be required to display the tooltip with the current settings.
		/// </summary>
		/// <returns>A <see cref="Size"/></returns>
		/// <remarks>Uses the current screen as the target location for the displayed tooltip.</remarks>
        public Size CalcRequiredSize()
        {
			// If the required size isn't dirty, just return the last calculated value
			//
			if ( ! this.requiredSizeDirty )
				return this.lastCalculatedRequiredSize;
			
			LocationAdjustInfo adjustInfo = this.CreateDefaultAdjustInfo();

			Rectangle rect = Rectangle.Empty;
			Graphics g = DrawUtility.GetCachedGraphics( this.form );
			this.AdjustDimensions ( ref rect, g, adjustInfo );

			DrawUtility.ReleaseCachedGraphics( g );

			this.requiredSizeDirty = false;
			this.lastCalculatedRequiredSize = rect.Size;

			return rect.Size;

		}
		#endregion //CalcRequiredSize
		#region ReAdjustForm

        private void ReAdjustForm( Rectangle rect, LocationAdjustInfo adjustInfo )
        {
            if ( this.form == null )
                return;

			Graphics g = DrawUtility.GetCachedGraphics( this.form );
			this.AdjustDimensions ( ref rect, g, adjustInfo );
			DrawUtility.ReleaseCachedGraphics( g );

			// Set the location and size of the form
			//
			this.InternalAbsoluteBounds = rect;
        }

		#endregion //ReAdjustForm

		#region Show
		// <summary>
		// Displays the tooltip with the current settings, at the current location of the mouse.
		// </summary>
		/// <overloads>Shows the <see cref="ToolTip"/>.</overloads>
		/// <seealso cref="Hide"/>
        public void Show()
        {
            this.Show(SystemInformation.RightAlignedMenus);
        }

		/// <summary>
		/// Displays the tooltip with the current settings, at the current location of the mouse.
		/// </summary>
		/// <param name="rightAlign">Indicates whether the tooltip should be right aligned</param>
		/// <seealso cref="Hide"/>
        public void Show( bool rightAlign )
        {
			// Use the current mouse location
			//
            Point location = Cursor.Position;

            if ( !this.IsBalloon )
            {
                Point offset = NativeWindowMethods.ToolTipOffset;

                // Adjust the location for the cursor
                location.Offset(offset.X, offset.Y);
            }
			else
				this.adjustInfo.isBalloon = true;

            this.Show(location, rightAlign);
        }

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified rectangle and displayable editor as the tooltip content.
		/// </summary>
		/// <param name="displayRect">Screen rectangle in which the tooltip will be displayed</param>
		/// <param name="calculateEmbeddableEditorSize">bool - if true, ignores the size of the displayRect and calculates the required size of the tooltip window</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen. If false - will use McountainX and/or the exclusionRect to position.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen. If false - will use McountainY and/or the exlusionRect to position.</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <param name="editor">Depends on the class derived from EmbeddableEditorBase to provide the content of the tooltip window by implementing its DrawImage method.</param>
		/// <param name="owner">Provides the context of the content for the editor.</param>
		/// <param name="ownerContext">Provides the context of the context for the editor.</param>
		/// <remarks>
		/// <p class="body">The following table illustrates which of the showing parameters make sense together:</p>
		/// <p class="body"><table border="1" cellspacing="2" cellpadding="1" width="100%">
		/// <tr bgcolor="#006699">
		///     <td width="30%">Parameter</td>
		///     <td>Make sense with other parameters</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">displayRect</td>
		///     <td>Point where the tooltip should be displayed is given.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">calculateEmbeddableEditorSize</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustX</td>
		///     <td>Makes sense only if a point is given in the displayRect parameter.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustY</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">exclusionRect</td>
		///     <td>If the exclusionRect makes the tooltip displayed up and to the left 
		///         of the passed in point in the displayRect parameter, 
		///         then setting the adjustX and adjustY to "true" makes 
		///         the tooltip to be displayed up and left on the screen, 
		///         completely excluding the exlusionRect. If adjustX and adjustY are 
		///         set to "false" then it is entirely possible for the tooltip to 
		///         overlap the exclusion Rect (the opposite of what the property name says). 
		///         If AdjustX and adjustY are true - then the tooltip will always appear to be 
		///         displayed to the left and at the top of the exclusionRect.
		///         In all cases, the point in the displayRect is the determining factor for the 
		///         tooltip showing position. The tooltip will never appear if it contains the 
		///         point of the mouse pointer as given by the displayRect.
		///     </td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeX</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeY</td>
		///     <td></td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">editor</td>
		///     <td>Provides tooltip content.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">owner</td>
		///     <td>"</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">ownerContext</td>
		///     <td>"</td>
		/// </tr>
		/// </table>
		/// </p>
		/// </remarks>
		/// <seealso cref="Hide"/>
		/// <seealso cref="ShowHelper"/>
		public void Show( 
			Rectangle displayRect,
			bool calculateEmbeddableEditorSize,
			bool adjustX, 
			bool adjustY, 
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY, 
			EmbeddableEditorBase editor,
			EmbeddableEditorOwnerBase owner,
			object ownerContext		)
		{
			this.Show( 
				displayRect, 
				calculateEmbeddableEditorSize,
				adjustX, 
				adjustY, 
				exclusionRect, 
				excludeX, 
				excludeY, 
				editor,
				owner,
				ownerContext,
				SystemInformation.RightAlignedMenus	);

		}

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified rectangle and displayable editor as the tooltip content.
		/// </summary>
		/// <param name="displayRect">Screen rectangle in which the tooltip will be displayed</param>
		/// <param name="calculateEmbeddableEditorSize">bool - if true, ignores the size of the displayRect and calculates the required size of the tooltip window</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen. If false - will use McountainX and/or the exclusionRect to position.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen. If false - will use McountainY and/or the exlusionRect to position.</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <param name="editor">Depends on the class derived from EmbeddableEditorBase to provide the content of the tooltip window by implementing its DrawImage method.</param>
		/// <param name="owner">Provides the context of the content for the editor.</param>
		/// <param name="ownerContext">Provides the context of the context for the editor.</param>
		/// <param name="rightAlign">bool - whether to right align the tooltip when using a point to display it.</param>
		/// <remarks>
		/// <p class="body">The following table illustrates which of the showing parameters make sense together:</p>
		/// <p class="body"><table border="1" cellspacing="2" cellpadding="1" width="100%">
		/// <tr bgcolor="#006699">
		///     <td width="30%">Parameter</td>
		///     <td>Make sense with other parameters</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">displayRect</td>
		///     <td>Point where the tooltip should be displayed is given.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">calculateEmbeddableEditorSize</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustX</td>
		///     <td>Makes sense only if a point is given in the displayRect parameter.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustY</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">exclusionRect</td>
		///     <td>If the exclusionRect makes the tooltip displayed up and to the left 
		///         of the passed in point in the displayRect parameter, 
		///         then setting the adjustX and adjustY to "true" makes 
		///         the tooltip to be displayed up and left on the screen, 
		///         completely excluding the exlusionRect. If adjustX and adjustY are 
		///         set to "false" then it is entirely possible for the tooltip to 
		///         overlap the exclusion Rect (the opposite of what the property name says). 
		///         If AdjustX and adjustY are true - then the tooltip will always appear to be 
		///         displayed to the left and at the top of the exclusionRect.
		///         In all cases, the point in the displayRect is the determining factor for the 
		///         tooltip showing position. The tooltip will never appear if it contains the 
		///         point of the mouse pointer as given by the displayRect.
		///     </td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeX</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeY</td>
		///     <td></td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">editor</td>
		///     <td>Provides tooltip content.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">owner</td>
		///     <td>"</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">ownerContext</td>
		///     <td>"</td>
		/// </tr>
		/// </table>
		/// </p>
		/// </remarks>
		public void Show( 
			Rectangle displayRect,
			bool calculateEmbeddableEditorSize,
			bool adjustX, 
			bool adjustY, 
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY, 
			EmbeddableEditorBase editor,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool rightAlign
			)
		{
			this.Show( 
				displayRect, 
				calculateEmbeddableEditorSize,
				adjustX, 
				adjustY, 
				exclusionRect, 
				excludeX, 
				excludeY, 
				editor,
				owner,
				ownerContext,
				rightAlign,
				0 );

		}

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified rectangle and displayable editor as the tooltip content.
		/// </summary>
		/// <param name="displayRect">Screen rectangle in which the tooltip will be displayed</param>
		/// <param name="calculateEmbeddableEditorSize">bool - if true, ignores the size of the displayRect and calculates the required size of the tooltip window</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen. If false - will use McountainX and/or the exclusionRect to position.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen. If false - will use McountainY and/or the exlusionRect to position.</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <param name="editor">Depends on the class derived from EmbeddableEditorBase to provide the content of the tooltip window by implementing its DrawImage method.</param>
		/// <param name="owner">Provides the context of the content for the editor.</param>
		/// <param name="ownerContext">Provides the context of the context for the editor.</param>
		/// <param name="rightAlign">bool - whether to right align the tooltip when using a point to display it.</param>
		/// <param name="maxWidth">Upper limit on the width of the tooltip when calculateEmbeddableEditorSize is set to true. Pass 0 to let the tooltip determine the length on its own.</param>
		/// <remarks>
		/// <p class="body">The following table illustrates which of the showing parameters make sense together:</p>
		/// <p class="body"><table border="1" cellspacing="2" cellpadding="1" width="100%">
		/// <tr bgcolor="#006699">
		///     <td width="30%">Parameter</td>
		///     <td>Make sense with other parameters</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">displayRect</td>
		///     <td>Point where the tooltip should be displayed is given.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">calculateEmbeddableEditorSize</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustX</td>
		///     <td>Makes sense only if a point is given in the displayRect parameter.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustY</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">exclusionRect</td>
		///     <td>If the exclusionRect makes the tooltip displayed up and to the left 
		///         of the passed in point in the displayRect parameter, 
		///         then setting the adjustX and adjustY to "true" makes 
		///         the tooltip to be displayed up and left on the screen, 
		///         completely excluding the exlusionRect. If adjustX and adjustY are 
		///         set to "false" then it is entirely possible for the tooltip to 
		///         overlap the exclusion Rect (the opposite of what the property name says). 
		///         If AdjustX and adjustY are true - then the tooltip will always appear to be 
		///         displayed to the left and at the top of the exclusionRect.
		///         In all cases, the point in the displayRect is the determining factor for the 
		///         tooltip showing position. The tooltip will never appear if it contains the 
		///         point of the mouse pointer as given by the displayRect.
		///     </td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeX</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeY</td>
		///     <td></td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">editor</td>
		///     <td>Provides tooltip content.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">owner</td>
		///     <td>"</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">ownerContext</td>
		///     <td>"</td>
		/// </tr>
		/// </table>
		/// </p>
		/// </remarks>
		public void Show( 
			Rectangle displayRect,
			bool calculateEmbeddableEditorSize,
			bool adjustX, 
			bool adjustY, 
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY, 
			EmbeddableEditorBase editor,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool rightAlign,
			int maxWidth
			)
		{
			this.ShowHelper( 
				displayRect, 
				calculateEmbeddableEditorSize,
				adjustX, 
				adjustY, 
				exclusionRect, 
				excludeX, 
				excludeY, 
				editor,
				owner,
				ownerContext,
				rightAlign,
				maxWidth,
				false );
		}

        internal void ShowHelper( 
			Rectangle displayRect,
			bool calculateEmbeddableEditorSize,
			bool adjustX, 
			bool adjustY, 
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY, 
			EmbeddableEditorBase editor,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool rightAlign,
			int maxWidth,
			bool useTargetLocation
			)
        {
			// no tool tips are displayed in this style
			if ( ToolTipDisplayStyle.None == this.DisplayStyle )
				return;

            if (editor == null)
                throw new ArgumentNullException( 
					Infragistics.Shared.SR.GetString("LE_ArgumentNullException_165"),
					Infragistics.Shared.SR.GetString("LE_ArgumentNullException_166") );

			if (owner == null)
				throw new ArgumentNullException( 
					Infragistics.Shared.SR.GetString("LE_ArgumentNullException_67"),
					Infragistics.Shared.SR.GetString("LE_ArgumentNullException_167") );

			// If we're not using the ToolTipForm, then just display the text
			// of the editor value
			if ( this.form == null )
			{
				string tip = editor.DataValueToText( owner.GetValue( ownerContext ), owner, ownerContext );
				if ( tip == null )
					tip = "";
				this.ToolTipText = tip;

                this.DelayAndShow();
				return;
			}

			Rectangle displayAreaRect = displayRect;

			Graphics g = DrawUtility.GetCachedGraphics( this.form );
			Size titleSize = Size.Empty;
			try
			{
				titleSize = this.CalcTitleSize( g, adjustInfo );

					// Account for the borders and margin
					//
				titleSize.Width += this.TotalBorderWidth;
				titleSize.Width += this.LeftMarginResolved + this.RightMarginResolved;
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( g );
			}

			if ( calculateEmbeddableEditorSize || displayAreaRect.IsEmpty )
			{
				if ( maxWidth == 0 )
				{
					Screen screen = Utilities.ScreenFromRectangle( displayAreaRect );
					// Exclude any borders and margins.
					// 
					Rectangle screenRect = screen.WorkingArea;
					this.InflateForBorderAndMargin( ref screenRect, -1 );
					maxWidth = screenRect.Width;
				}

				Size editorSize = editor.GetSize(owner, ownerContext, true, true, false, maxWidth, true );

				// Account for margins and border
				//
				editorSize.Width += this.TotalBorderWidth;
				editorSize.Height += this.TotalBorderHeight; 
				editorSize.Width += this.LeftMarginResolved + this.RightMarginResolved;
				editorSize.Height += this.TopMarginResolved + this.BottomMarginResolved;

				editorSize.Width = Math.Max( editorSize.Width, titleSize.Width );

				if ( displayAreaRect.Width < editorSize.Width )
					displayAreaRect.Width = editorSize.Width;

				if ( displayAreaRect.Height < editorSize.Height )
					displayAreaRect.Height = editorSize.Height;

				// If we're right aligned, subtract the width of the rect from its x position. 
				//  FitRectOnDesktop will correct it if it's too far off this position.
				//
				if ( rightAlign )
					displayAreaRect.X -= displayAreaRect.Width; 
			}

			displayAreaRect.Height += titleSize.Height;

			this.ToolTipMetrics.BalloonSize = displayAreaRect.Size;
			displayAreaRect.Size = this.ToolTipMetrics.TotalSize;


			// If we're not calculating the editor size, we were passed a
			// location that we want to work around, so adjust even the
			// x coordinates
			//
			LocationAdjustInfo displayAdjustInfo = ToolTip.CreateAdjustInfo(
				maxWidth,
				adjustX, 
				adjustY, 
				true, 
				true, 
				exclusionRect, 
				excludeX, 
				excludeY, 
				displayRect.Location,
				rightAlign,
				this.IsBalloon,
				useTargetLocation );

            FitRectOnDesktop(ref displayAreaRect, displayAdjustInfo, this.ToolTipMetrics );

			this.InternalAbsoluteBounds = displayAreaRect;


			// Before we show the window with the editor, make sure we have a window to render it into
			//
			if ( this.embeddableEditorRendererControl == null || 
				this.embeddableEditorRendererControl.IsDisposed )
			{
				// locally assert the permission while calling the routine 
				// that will call the EmbeddableEditorRendererControl derived 
				// constructor so that the control could be created in full trust 
				// if the derived type was being used
				//
				// The assert will fail in a partial trust environment so
				// this code is surrounded with a try block
				try
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if(Utilities.CanAssert)
						perm.Assert( );

					this.embeddableEditorRendererControl = GetRendererControlEx();

					// revert the assert as soon as possible just in case this is back in another 
					// stack frame where we need it to fail without the permission.
					//
					CodeAccessPermission.RevertAssert( );
				}
				catch
				{
				}
				
				// if we were unable to use the derived type create an instance of 
				// this base type that can be instantiated via partial trust
				//
				if ( this.embeddableEditorRendererControl == null || 
					this.embeddableEditorRendererControl.IsDisposed )
				{
					this.embeddableEditorRendererControl = new EmbeddableEditorRendererControl();
				}

			}

			// Set the editor, owner and owner context
			//
			this.embeddableEditorRendererControl.Initialize( editor, owner, ownerContext );


			if ( ! this.form.Contains( this.embeddableEditorRendererControl ) )
			{
				this.form.Controls.Add( this.embeddableEditorRendererControl );
			}

			// calculate the contentRect
			//
			Rectangle rectContent = this.toolTipMetrics.ContentRect;
			rectContent.Y += titleSize.Height;
			rectContent.Height -= titleSize.Height;

			this.embeddableEditorRendererControl.SetBounds( rectContent.X, rectContent.Y, rectContent.Width, rectContent.Height );

			this.embeddableEditorRendererControl.Visible = true;
			this.InternalAbsoluteBounds = displayAreaRect;

            this.DelayAndShow();
		}

		/// <summary>
		/// Creates the derived renderer control used to display editor content.
		/// </summary>
        private static EmbeddableEditorRendererControl GetRendererControlEx()
        {
            return new EmbeddableEditorRendererControlEx();
        }


		/// <summary>
		/// Displays the tooltip with the current settings, using the specified rectangle as the tooltip content.
		/// </summary>
		/// <param name="displayRect">The location of the mouse pointer if displayLocation is not empty, otherwise the displayRect is the origin location from where to display the tooltip.</param>
		/// <param name="maxWidth">Upper limit on the width of the tooltip.</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen. If false - will use McountainX and/or the exclusionRect to position.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen. If false - will use McountainY and/or the exlusionRect to position.</param>
		/// <param name="adjustWidth">bool - Whether to adjust the tooltip width to display completely on the screen. If false - the tooltip window will not be wider than the screen, but can be wider than the passed in displayRect</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <remarks>
		/// <p class="body">The following table illustrates which of the showing parameters make sense together:</p>
		/// <p class="body"><table border="1" cellspacing="2" cellpadding="1" width="100%">
		/// <tr bgcolor="#006699">
		///     <td width="30%">Parameter</td>
		///     <td>Make sense with other parameters</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">displayRect</td>
		///     <td>Point where the tooltip should be displayed is given.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">maxWidth</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustX</td>
		///     <td>Makes sense only if a point is given in the displayRect parameter.</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustY</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">adjustWidth</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">exclusionRect</td>
		///     <td>makes the tooltip displayed up and to the left 
		///         of the passed in point in the displayRect parameter with 
		///         adjustX and adjustY set to false.   
		///         If McountainX and adjustY are false - then the tooltip will always
		///         appear to be displyaed to the left and at the top of the exclusionRect.
		///     </td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeX</td>
		///     <td>""</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">excludeY</td>
		///     <td>""</td>
		/// </tr>
		/// </table>
		/// </p>
		/// </remarks>
		/// <seealso cref="Hide"/>
		/// <seealso cref="Show"/>
		/// <seealso cref="ShowHelper"/>
		public void Show( 
			Rectangle displayRect, 
			int maxWidth,
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY )
		{
			this.Show(	displayRect, 
						maxWidth, 
						adjustX, 
						adjustY, 
						adjustWidth, 
						exclusionRect, 
						excludeX, 
						excludeY, 
						Point.Empty,
						SystemInformation.RightAlignedMenus );
		}

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified rectangle as the tooltip content.
		/// </summary>
		/// <param name="displayRect">The location of the mouse pointer if displayLocation is not empty, otherwise the displayRect is the origin location from where to display the tooltip.</param>
		/// <param name="maxWidth">Upper limit on the width of the tooltip.</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen. If false - will use McountainX and/or the exclusionRect to position.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen. If false - will use McountainY and/or the exlusionRect to position.</param>
		/// <param name="adjustWidth">bool - Whether to adjust the tooltip width to display completely on the screen. If false - the tooltip window will not be wider than the screen, but can be wider than the passed in displayRect</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <param name="targetPoint">The point from where the triangular callout should originate</param>
		/// <param name="rightAlign">bool - whether to right align the tooltip when using a point to display it.</param>
		/// <seealso cref="Hide"/>
		/// <seealso cref="Show"/>
		/// <seealso cref="ShowHelper"/>
        /// <remarks>
        /// The following table illustrates which of the showing parameters make sense together:
        /// <table border="1" cellspacing="2" cellpadding="1" width="100%">
        /// <tr bgcolor="#006699">
        ///     <td width="30%">Parameter</td>
        ///     <td>Make sense with the other parameters</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">displayRect</td>
        ///     <td>If displayRect has a larger value of width/height than the tooltip window size and adjustWidth is true - 
        ///     the tooltip windows will be widened to that width.
        ///     It also specifies where the tooltip window will be displayed on the screen if targetPoint is empty, and adjustX 
        ///     and adjustY are set to false.
        ///     </td>
        /// </tr >
        /// <tr align="center">
        ///     <td align="left">maxWidth</td>
        ///     <td>N/A</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustX</td>
        ///     <td>Makes sense with the displayRect parameter if the targetPoint is empty since adjustX specifies that the displayRect.Y position should never be 
        ///     changed to displa the tooltip on the screen by the tooltip code when deciding where to display the tooltip in case the tooltip cannot be
        /// displayed fully on the screen at the position given by the displayRect.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustY</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustWidth</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">exclusionRect</td>
        ///     <td>If the tooltip cannot be displayed at the displayRect position, then if adjustX or adjustY are true, the tooltip may be displayed
        ///         at the exclusion rect. Does not make sense with the targetPoint.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">excludeX</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">excludeY</td>
        ///     <td>""</td>
        /// </tr>
        /// </table>
        /// </remarks>
        public void Show(
			Rectangle displayRect, 
			int maxWidth,
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY,
			Point targetPoint,
			bool rightAlign )
		{
			this.ShowHelper( displayRect, maxWidth, adjustX, adjustY, adjustWidth, true,
				exclusionRect, excludeX, excludeY, targetPoint, rightAlign, false );
		}

		private void ShowHelper(
			Rectangle displayRect, 
			int maxWidth,
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			bool adjustHeight,
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY,
			Point targetPoint,
			bool rightAlign,
			bool useTargetLocation)
		{
			// no tool tips are displayed in this style
			if ( ToolTipDisplayStyle.None == this.DisplayStyle )
				return;

			// Check to see if the tooltip style is formatted and if so
			// call the ShowHelper overload that takes an EmbeddableEditorBase
			//
			if ( this.ToolTipTextStyleResolved == ToolTipTextStyle.Formatted )
			{
				this.ShowHelper( displayRect, 
					adjustWidth,
					adjustX, 
					adjustY, 
					exclusionRect, 
					excludeX, 
					excludeY, 
					this.FormattedLinkEditor,
					this.EditorOwner,
					this,
					rightAlign,
					maxWidth,
					useTargetLocation );
				return;
			}

			// remove the embeddable editor renderer and hide editor if necessary
			//
			this.RemoveEmbeddableEditorRendererControl ();

			this.adjustInfo = ToolTip.CreateAdjustInfo(
				maxWidth,
				adjustX, 
				adjustY, 
				adjustWidth, 
				adjustHeight, 
				exclusionRect, 
				excludeX, 
				excludeY,
				targetPoint,
				rightAlign,
				this.IsBalloon,
				useTargetLocation);

			this.ReAdjustForm(displayRect, this.adjustInfo);

            this.DelayAndShow();
		}

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified location for the top-left corner.
		/// </summary>
		/// <param name="displayLocation">Screen locaton of the upper left corner from where the tooltip will be displayed</param>
		/// <param name="maxWidth">Upper limit on the width of the tooltip.</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen.</param>
		/// <param name="adjustWidth">bool - Whether to adjust the width of the tooltip to display completely to the right of the displayLocation</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <remarks>
		/// The following table illustrates which of the showing parameters make sense together:
		/// <table border="1" cellspacing="2" cellpadding="1" width="100%">
		/// <tr bgcolor="#006699">
		///     <td width="30%">Parameter</td>
		///     <td>Make sense with the other parameters</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">displayLocation</td>
		///     <td>N/A</td>
		/// </tr >
        /// <tr align="center">
        ///     <td align="left">maxWidth</td>
        ///     <td>N/A</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustX</td>
        ///     <td>Tooltip and Displayed on the location given by the displayLocation, but can still move so that is is not disjoint to the display area rectangle.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustY</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustWidth</td>
        ///     <td>Tooltip is never displayed disjoint with the display area rectangle.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">exclusionRect</td>
        ///     <td>Tooltip is not displayed in the exclusion rectangle area.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">excludeX</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">excludeY</td>
        ///     <td>""</td>
        /// </tr>
        /// </table>
        /// </remarks>
        public void Show( 
			Point displayLocation, 
			int maxWidth,
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY )
		{
			this.Show( displayLocation, 
				maxWidth,
				adjustX, 
				adjustY, 
				adjustWidth,
				exclusionRect, 
				excludeX, 
				excludeY,
				SystemInformation.RightAlignedMenus );
		}

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified location for the top-left corner.
		/// </summary>
		/// <param name="displayLocation">Screen locaton of the upper left corner from where the tooltip will be displayed</param>
		/// <param name="maxWidth">Upper limit on the width of the tooltip.</param>
		/// <param name="adjustX">bool - Whether to adjust the tooltip X position to display completely on the screen.</param>
		/// <param name="adjustY">bool - Whether to adjust the tooltip Y position to display completely on the screen.</param>
		/// <param name="adjustWidth">bool - Whether to adjust the width of the tooltip to display completely to the right of the displayLocation</param>
		/// <param name="exclusionRect">Screen rectangle which should not be overlapped when positioning the tooltip</param>
		/// <param name="excludeX">bool - Whether to position around the exclusion rectangle on the X axis.</param>
		/// <param name="excludeY">bool - Whether to position around the exclusion rectangle on the Y axis.</param>
		/// <param name="rightAlign">bool - whether to right align the tooltip when using a point to display it.</param>
		/// <remarks>
		/// The following table illustrates which of the showing parameters make sense together:
		/// <table border="1" cellspacing="2" cellpadding="1" width="100%">
		/// <tr bgcolor="#006699">
		///     <td width="30%">Parameter</td>
		///     <td>Make sense with the other parameters</td>
		/// </tr>
		/// <tr align="center">
		///     <td align="left">displayLocation</td>
		///     <td>N/A</td>
		/// </tr >
        /// <tr align="center">
        ///     <td align="left">maxWidth</td>
        ///     <td>N/A</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustX</td>
        ///     <td>Tooltip and Displayed on the location given by the displayLocation, but can still move so that is is not disjoint to the display area rectangle.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustY</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">adjustWidth</td>
        ///     <td>Tooltip is never displayed disjoint with the display area rectangle.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">exclusionRect</td>
        ///     <td>Tooltip is not displayed in the exclusion rectangle area.</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">excludeX</td>
        ///     <td>""</td>
        /// </tr>
        /// <tr align="center">
        ///     <td align="left">excludeY</td>
        ///     <td>""</td>
        /// </tr>
        /// </table>
        /// </remarks>
        public void Show(
			Point displayLocation, 
			int maxWidth,
			bool adjustX, 
			bool adjustY, 
			bool adjustWidth,
			Rectangle exclusionRect, 
			bool excludeX, 
			bool excludeY,
			bool rightAlign )
		{
			this.ShowHelper( new Rectangle( displayLocation, Size.Empty ), maxWidth, adjustX, adjustY, adjustWidth, true,
				exclusionRect, excludeX, excludeY, displayLocation, rightAlign, true );

		}

		private Rectangle InternalAbsoluteBounds
		{
			get { return this.form != null ? this.form.Bounds : Rectangle.Empty; }
			set
			{
				if ( this.form != null )
					this.form.Bounds = value;
			}
		}

		private void DelayAndShow()
		{
			// Tool tips may be displayed even when the owning form is not active
			// if ShowAlways or ShowWhenOwningFormInactive allows it.
			//
			if ( false == this.ShowAlwaysResolved )
			{
				if ( null == Utilities.ActiveForm )
				{
					bool isDesignMode = null != this.owningControl && null != this.owningControl.Site && this.owningControl.Site.DesignMode;
					bool isOnActiveDesignTimeForm = null != this.owningControl && Utilities.IsControlOnActiveForm( this.owningControl );

					if( false == isDesignMode && false == isOnActiveDesignTimeForm )
						return;
				}
			}

			this.EnsureFormOwnerAssigned();

			// If the initial delay is zero, just call ShowNoActivate
			//
			if ( 0 == this.InitialDelay )
			{
				if (null == this.form)
					this.ShowNoActivate();
				else
				{
					// Showing the window may change its bounds so restore
					// them afterwards if necessary
					//
					Rectangle tmp = this.InternalAbsoluteBounds;
					this.ShowNoActivate();
					if ( tmp != this.InternalAbsoluteBounds )
						this.InternalAbsoluteBounds = tmp;
				}
			}
			else
			{
				if (null == this.initialDelayTimer)
				{
					this.initialDelayTimer = Utilities.CreateTimer();
					this.initialDelayTimer.Tick += new EventHandler( InitialDelayExpired );
				}

				// make sure the timer is disabled before setting the interval
				//
				if ( this.initialDelayTimer.Enabled )
					this.initialDelayTimer.Enabled = false;

				this.initialDelayTimer.Interval = this.InitialDelay;
				this.initialDelayTimer.Enabled = true;
			}
		}

		private void InitialDelayExpired( object source, EventArgs e )
		{
			if ( ! this.initialDelayTimer.Enabled )
			{
				return;
			}

			this.initialDelayTimer.Enabled = false;

			if ( this.Control != null && this.Control.IsDisposed )
				return;

			this.ShowNoActivate();
		}

		internal void ShowNoActivate()
		{
			StartAutoPopTimer();

            // The region is needed for the balloon style as well as the Office 2007
            // and Windows Vista styles since they have rounded corners.
            //
            try
            {
                if (null != this.form && this.form.IsHandleCreated)
                {
                    if (this.IsBalloon || this.IsOffice2007 || this.IsWindowsVista)
                        this.form.Region = this.ToolTipMetrics.GetToolTipRegion();
                    else
                        this.form.Region = null;
                }
            }
            catch (System.Security.SecurityException)
            {
            }



			try
			{
                this.NativeShowWindow();
			}
			catch (System.Exception)
			{
				this.VerifyFormNotDisposed();

				// Nothing can be done about a form that has been disposed.
				//
				if ( null != this.form && 
					( this.form.IsDisposed || this.form.Disposing ) )
					return;

				// Fall back on showing the form through the Visible property or
				// on the .NET tool tip implementation.
				//
				try
				{
					if ( null != this.form )
					{
						this.form.Visible = true;

						// Restore the focus to the owning form since the tool tip may
						// have changed it.
						//
						try
						{
							UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
							if(Utilities.CanAssert)
								perm.Assert( );
							Form owningForm = null != this.Owner ? this.Owner : this.Control.FindForm( );
							CodeAccessPermission.RevertAssert( );

							if ( null != owningForm )
							{
								try
								{
									Utilities.FocusControl( owningForm );
								}
								catch {}
							}
						}
						catch ( SecurityException )
						{
							this.ttp.SetToolTip( this.owningControl, this.ToolTipText );
						}
					}
					else
						this.ttp.SetToolTip( this.owningControl, this.ToolTipText );
				}
				catch ( Exception ) {}
			}

            // Fire an event indicating that the tool tip was shown.
            //
            this.OnToolTipDisplayed(EventArgs.Empty);
		}

        // Helper for showing the form without activating it
        private void NativeShowWindow()
        {
            // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW | SWP_NOOWNERZORDER | SWP_NOSENDCHANGING
            NativeWindowMethods.SetWindowPos(this.form.Handle,
                NativeWindowMethods.HWND_TOPMOST,
                0, 0, 0, 0,
                0x0001 | 0x0002 | 0x0010 | 0x0040 | 0x0200 | 0x0400);

            this.form.Visible = true;
        }
		/// <summary>
		/// Displays the tooltip with the current settings, using the specified rectangle as the tooltip content.
		/// </summary>
		/// <param name="displayRect">The containing rectangle in which to display the tooltip</param>
		/// <remarks>
		/// The displayRect is used to determine where to display the tooltip when in non-balloon tooltip display style.
		/// The width and height of it are used to determine if the tooltip window needs to be widened or 
		/// the InternalAutomaticHeightAdjust is toggled. 
		/// Also automatically adjusts the position and size of the tooltip window as given by the displayRect parameter, 
		/// so that the tooltip controls are fully visible on the screen if the displayRect is partially/completely obscured.
		/// </remarks>
		/// <seealso cref="Hide"/>
		public void Show(Rectangle displayRect)
		{
			this.Show( displayRect, true );
		}

		/// <summary>
		/// Displays the tooltip with the current settings
		/// </summary>
		/// <param name="displayRect">The containing rectangle in which to display the tooltip</param>
		/// <param name="adjustHeight">Whether to adjust the height of the window to fit all tooltip text</param>
		/// <remarks>
		/// The displayRect is used to determine where to display the tooltip when in non-balloon tooltip display style.
		/// The width and height of it are used to determine if the tooltip window needs to be widened or 
		/// the InternalAutomaticHeightAdjust is toggled. 
		/// Also automatically adjusts the position and size of the tooltip window as given by the displayRect parameter, 
		/// so that the tooltip controls are fully visible on the screen if the displayRect is partially/completely obscured.
		/// If the displayRect width is changed as a result of the automatic width
		/// adjustment, the displayRect's width will be modified accordingly.
		/// </remarks>
		/// <seealso cref="Hide"/>
		public void Show( Rectangle displayRect, bool adjustHeight )
		{
			// Check to see if the tooltip style is formatted and if so
			// call the overload that takes an EmbeddableEditorBase
			//
			if ( this.ToolTipTextStyleResolved == ToolTipTextStyle.Formatted )
			{
				this.Show( displayRect, 
					true,
					false, 
					false, 
					Rectangle.Empty, 
					false, 
					false, 
					this.FormattedLinkEditor,
					this.EditorOwner,
					this );
				return;
			}

			// remove the embeddable editor renderer and hide editor if necessary
			//
			this.RemoveEmbeddableEditorRendererControl ();

			this.adjustInfo = ToolTip.CreateAdjustInfo(
				displayRect.Width, 
				false, 
				false, 
				false, 
				adjustHeight, 
				new Rectangle( 0, 0, 0, 0 ), 
				false, 
				false,
				Point.Empty,
				SystemInformation.RightAlignedMenus,
				this.IsBalloon,
				false );

			this.ReAdjustForm(displayRect, this.adjustInfo);
            this.DelayAndShow();
        }

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified point for the top-left corner.
		/// </summary>
		/// <param name="displayLocation">The point at which to display the tooltip</param>
		/// <seealso cref="Hide"/>
		public void Show( Point displayLocation )
		{
			this.Show( displayLocation, SystemInformation.RightAlignedMenus );
		}

		/// <summary>
		/// Displays the tooltip with the current settings, using the specified point for the top-left corner.
		/// </summary>
		/// <param name="displayLocation">The point at which to display the tooltip</param>
		/// <param name="rightAlign">Boolean - if true the callout of the tooltip will be right aligned.</param>
		public void Show( Point displayLocation, bool rightAlign )
		{
			// Check to see if the tooltip style is formatted and if so
			// call the overload that takes an EmbeddableEditorBase
			//
			if ( this.ToolTipTextStyleResolved == ToolTipTextStyle.Formatted )
			{
				Rectangle displayRect = new Rectangle( displayLocation, Size.Empty );

				this.Show( displayRect, 
					true,
					false, 
					false, 
					Rectangle.Empty, 
					false, 
					false, 
					this.FormattedLinkEditor,
					this.EditorOwner,
					this,
					rightAlign);
				return;
			}

			// remove the embeddable editor renderer and hide editor if necessary
			//
			this.RemoveEmbeddableEditorRendererControl ();

			this.adjustInfo = ToolTip.CreateAdjustInfo(
				0, 
				true, 
				true, 
				true, 
				true, 
				Rectangle.Empty, 
				false, 
				false,
				displayLocation,
				rightAlign,
				this.DisplayStyleResolved == ToolTipDisplayStyle.BalloonTip,
				true);

			this.ReAdjustForm(new Rectangle( displayLocation, Size.Empty ), this.adjustInfo);
            this.DelayAndShow();
		}

		private void RemoveEmbeddableEditorRendererControl()
		{
			// remove the embeddable editor renderer and hide editor if necessary
			//
			if ( this.embeddableEditorRendererControl != null )
			{
				this.embeddableEditorRendererControl.Visible = false;

				if ( this.form != null && 
					 this.form.Controls.Contains( this.embeddableEditorRendererControl ) )
					this.form.Controls.Remove( this.embeddableEditorRendererControl );
			}
		}

		#endregion //Show

		#region Hide

			/// <summary>
			/// Hides the tooltip.
			/// </summary>
			/// <seealso cref="Show"/>
        public void Hide()
        {
            if (this.form == null)
            {
				// Fallback on the simple tooltip implementation if unable to
				// create a form (due to security)
                ttp.RemoveAll();
                return;
            }
            
            this.form.Hide();

			this.RemoveEmbeddableEditorRendererControl ();

            if (this.timer != null)  this.timer.Enabled = false;
            if (this.initialDelayTimer != null)  this.initialDelayTimer.Enabled = false;
        }

		#endregion //Hide

		#region AutoPopDelay

			/// <summary>
			/// Returns or sets the period of time that the tooltip window remains shown if the mouse pointer is stationary. 
			/// </summary>
		public int AutoPopDelay
		{
            get { return this.autoPopDelay; }
            set { this.autoPopDelay = value; }
        }

        private void StartAutoPopTimer()
        {
            if (this.AutoPopDelay == 0)
            {
                return;
            }

            // Initializes the timer.
            if (this.timer == null)
            {
				this.timer = Utilities.CreateTimer();
				this.timer.Tick += new EventHandler( AutoPopTimeOut );
            }

            // make sure the timer is disabled before setting the interval
            //
            if ( this.timer.Enabled )
                this.timer.Enabled = false;

            timer.Interval = AutoPopDelay;

            this.timer.Enabled = true;

        }

        private void AutoPopTimeOut(object source, EventArgs e)
        {
            this.timer.Enabled = false;
            
            this.Hide();
        }

		#endregion //AutoPopDelay

		#region OnDispose
		/// <summary>
		/// Performs the cleanup before the object is actually disposed
		/// </summary>
		protected override void OnDispose()
		{
			// If the auto pop timer exists, then disable it and dispose it
			//
			if ( this.timer != null )
			{
				this.timer.Enabled = false;
				this.timer.Tick -= new EventHandler(this.AutoPopTimeOut);
				this.timer.Dispose();
			}

			if ( this.embeddableEditorRendererControl != null )
			{
				if ( this.form != null && 
					 this.form.Controls.Contains( this.embeddableEditorRendererControl ) )
					this.form.Controls.Remove( this.embeddableEditorRendererControl );

				this.embeddableEditorRendererControl.Dispose();
				this.embeddableEditorRendererControl = null;
			}


			// If the form exists, dispose it
			//
			if( this.form != null )
				this.form.Dispose();

			// If the .NET tooltip exists, dispose it and nullify it
			//
			if ( this.ttp != null )
			{
				this.ttp.Dispose();
				this.ttp = null;
			}
            // If the ToolTip delay timer exists disable it, remove the event handler, and dispose it
            //
            if (this.initialDelayTimer != null)
            {
                this.initialDelayTimer.Enabled = false;
                this.initialDelayTimer.Tick -= new EventHandler(this.InitialDelayExpired);
                this.initialDelayTimer.Dispose();
            }

			if ( this.toolTipFont != null )
				this.toolTipFont.Dispose();

			if ( this.titleFont != null )
				this.titleFont.Dispose();

			if ( this.standardToolTipImagesTable != null )
			{
				ToolTipImage[] keys = new ToolTipImage[this.standardToolTipImagesTable.Keys.Count];
				this.standardToolTipImagesTable.Keys.CopyTo( keys, 0 );

				foreach( ToolTipImage key in keys )
				{
					Image image = this.standardToolTipImagesTable[key] as Image;

					if ( image != null )
						image.Dispose();

					this.standardToolTipImagesTable.Remove( key );
				}
			}
			// dispose of persistent toolkit objects
			//
			if ( this.stringFormat != null )
			{
				this.stringFormat.Dispose();
				this.stringFormat = null;
			}

			if ( this.titleStringFormat != null )
			{
				this.titleStringFormat.Dispose();
				this.titleStringFormat = null;
			}

			// Dispose the editor used to render formatted tool tip text
			//
			if ( this.formattedLinkEditor != null )
				this.formattedLinkEditor.Dispose();
		}

		#endregion //OnDispose
		#region VerifyFormNotDisposed

		// This is called from the Show method, which must not throw an exception,
		// so nothing is verified here.
		private void VerifyFormNotDisposed()
		{
		}

		#endregion //VerifyFormNotDisposed

		#region IsVisible
		/// <summary>
		/// Indicates whether the tooltip is currently visible
		/// </summary>
		public bool IsVisible
		{
			get { return this.form != null ? this.form.Visible : false; }
		}
		#endregion //IsVisible
		#region ToolTipImage

		/// <summary>
		/// Returns or sets a value indicating the type of image which is being displayed.
		/// </summary>
		public ToolTipImage ToolTipImage
		{
			get { return this.toolTipImage; }
			set
			{
				if ( this.toolTipImage != value )
				{
					this.toolTipImage = value;

					this.OnPropertyChanged();
				}
			}
		}

		#endregion

		#region ToolTipTitle

		/// <summary>
		/// Returns or sets the 'tip title'. If not specified or empty then no tip title is displayed.
		/// </summary>
		public string ToolTipTitle
		{
			get { return this.toolTipTitle; }
			set
			{
				if ( value != this.toolTipTitle )
				{
					// Use an empty string if the value is null
					//
					if ( null != value )
						this.toolTipTitle = value;
					else
						this.toolTipTitle = string.Empty;

					this.OnPropertyChanged();

				}
			}
		}

		#endregion //ToolTipTitle

		#region CustomToolTipImage
		/// <summary>
		/// Gets or sets a custom Image object to be used in the ToolTip when the ToolTipImage type is set to 'Custom'.
		/// </summary>
		public Image CustomToolTipImage
		{
			get { return this.customToolTipImage; }
			set
			{
				if ( this.customToolTipImage != value )
				{
					this.customToolTipImage = value;

					if ( ToolTipImage.Custom == this.toolTipImage )
						this.OnPropertyChanged();
				}
			}
		}
		#endregion //CustomToolTipImage

		#region TitleFont

		/// <summary>
		/// Gets or sets the tool tip title font.
		/// </summary>
		public Font TitleFont
		{
			get 
			{ 
				if ( null != this.titleFont )
					return this.titleFont;
				AppearanceData appData = new AppearanceData();
                // the title font is bold
                appData.FontData.Bold = DefaultableBoolean.True;

				Font tempFont = appData.CreateFont( this.Font );

				if ( null == tempFont )
					return this.Font;
				this.titleFont = tempFont;
				return this.titleFont; 
			}
			set
			{
				if ( (object)value != (object)this.titleFont )
				{
					Font oldTitleFont = this.titleFont;

					// create a new font so it can be disposed when this object is disposed, if necessary
					this.titleFont = new System.Drawing.Font( value, value.Style );

					if ( ! object.ReferenceEquals( this.titleFont, oldTitleFont ) && oldTitleFont != null )
						oldTitleFont.Dispose( );

				}
			}
		}
		#endregion //TitleFont

		#region DisplayStyle

		/// <summary>
		/// Returns or sets the display type which allows the tooltips to be displayed as balloon tips
		/// </summary>
		public ToolTipDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; }
		}

		/// <exclude />
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public ToolTipDisplayStyle DisplayStyleResolved
		{
			get
			{
				return ToolTipDisplayStyle.Default == this.DisplayStyle
					? ToolTipDisplayStyle.Standard
					: this.DisplayStyle;
			}
		}

		internal bool IsBalloon
		{
			get { return ToolTipDisplayStyle.BalloonTip == this.DisplayStyleResolved; }
		}

		#endregion //DisplayStyle

		#region ResolvedProperties

        #region Margin
        /// <exclude />
        internal int LeftMarginResolved
        {
            get 
            {
                DefaultableInteger leftMarginResolved = leftMargin;
                Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

                leftMarginResolved =
                    (DefaultableInteger)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
                    role,
                    Infragistics.Win.AppStyling.StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_LeftMargin),
                    leftMarginResolved, DefaultableInteger.Default, DefaultableInteger.Default);

                if (!leftMarginResolved.IsDefault)
                    return (int)leftMarginResolved;

                if (!this.IsBalloon)
                    return 1;
                
                return ToolTip.defaultToolTipMarginHorizontal;
            }
        }

        /// <exclude />
        internal int RightMarginResolved
        {
            get
            {
                DefaultableInteger rightMarginResolved = rightMargin;
                Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

                rightMarginResolved =
                    (DefaultableInteger)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
                    role,
                    Infragistics.Win.AppStyling.StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_RightMargin),
                    rightMarginResolved, DefaultableInteger.Default, DefaultableInteger.Default);

                if (!rightMarginResolved.IsDefault)
                    return (int)rightMarginResolved;
                
                if (!this.IsBalloon)
                    return 1;

                return ToolTip.defaultToolTipMarginHorizontal;
            }
        }

        /// <exclude />
        internal int TopMarginResolved
        {
            get 
            {
                DefaultableInteger topMarginResolved = topMargin;
                Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

                topMarginResolved =
                    (DefaultableInteger)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
                    role,
                    Infragistics.Win.AppStyling.StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_TopMargin),
                    topMarginResolved, DefaultableInteger.Default, DefaultableInteger.Default);

                if (!topMarginResolved.IsDefault)
                    return (int)topMarginResolved;

                if (!this.IsBalloon)
                    return 1;

                return ToolTip.defaultToolTipMarginVertical;
            }
        }

        /// <exclude />
        internal int BottomMarginResolved
        {
            get 
            {
                DefaultableInteger bottomMarginResolved = bottomMargin;
                Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

                bottomMarginResolved =
                    (DefaultableInteger)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
                    role,
                    Infragistics.Win.AppStyling.StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_BottomMargin),
                    bottomMarginResolved, DefaultableInteger.Default, DefaultableInteger.Default);

                if (!bottomMarginResolved.IsDefault)
                    return (int)bottomMarginResolved;

                if (!this.IsBalloon)
                    return 1;

                return ToolTip.defaultToolTipMarginVertical;
            }
        }
        #endregion Margin
		#region ToolTipImageResolved
		/// <exclude/>
		internal Image ToolTipImageResolved
		{
			get
			{
				string fileName;

				switch ( this.toolTipImage )
				{
					case ToolTipImage.Info:
						fileName = "Info.png";
						break;
					case ToolTipImage.Warning:
						fileName = "Warning.png";
						break;
					case ToolTipImage.Error:
						fileName = "Error.png";
						break;
					case ToolTipImage.None:
						return null;
					default:
						return this.CustomToolTipImage;
				}

				Image image = this.StandardToolTipImagesTable[this.toolTipImage] as Image;

				if ( image == null )
				{
                    // see if the assembly that defines this class contains
                    // an embedded resource stream with the specified file name
                    Stream resourceStream = typeof(ToolTip).Module.Assembly.GetManifestResourceStream(typeof(Infragistics.Win.UltraWinToolTip.UltraToolTipManager), fileName);

                    // Check for null in case the image is not found
                    // as an embedded resource.
                    if (resourceStream != null)
                    {
                        image = Image.FromStream(resourceStream);

                        if (image != null)
                            this.StandardToolTipImagesTable.Add(this.toolTipImage, image);
                    }
				}

				return image;
			}
		}

		#endregion //ToolTipImageResolved

		#region ToolTipMetrics

		internal ToolTipMetrics ToolTipMetrics
		{
			get
			{
				if ( this.toolTipMetrics == null )
					this.toolTipMetrics = new ToolTipMetrics( this );

				return this.toolTipMetrics;
			}
		}

		#endregion ToolTipMetrics
		#region StandardToolTipImagesTable

		private System.Collections.Hashtable StandardToolTipImagesTable
		{
			get
			{
				// Initialize the hashtable with an explicit size
				// for the three standard images.
				if ( this.standardToolTipImagesTable == null )
					this.standardToolTipImagesTable = new Hashtable(3);

				return this.standardToolTipImagesTable;
			}


		}

		#endregion //StandardToolTipImagesTable

		#region TitleStringFormat

		internal StringFormat TitleStringFormat
		{ 
			get
			{
				if ( null == this.titleStringFormat )
				{
					this.titleStringFormat = new StringFormat(
						StringFormatFlags.FitBlackBox |
						StringFormatFlags.MeasureTrailingSpaces
						);
					this.titleStringFormat.Alignment = StringAlignment.Near;
					this.titleStringFormat.LineAlignment = StringAlignment.Center;					
					this.titleStringFormat.Trimming = StringTrimming.Word;
				}

				return this.titleStringFormat;
			}
		}

		#endregion //TitleStringFormat
		#region AppearanceResolutionCallback

		internal Infragistics.Win.UltraWinToolTip.ResolveToolTipAppearanceCallback AppearanceResolutionCallback
		{
			get { return this.appearanceResolutionCallback; }
			set { this.appearanceResolutionCallback = value; }
		}

		#endregion //AppearanceResolutionCallback
		#region ToolTipTitleAppearanceResolutionCallback

		internal Infragistics.Win.UltraWinToolTip.ResolveToolTipAppearanceCallback ToolTipTitleAppearanceResolutionCallback
		{
			get { return this.toolTipTitleAppearanceResolutionCallback; }
			set { this.toolTipTitleAppearanceResolutionCallback = value; }
		}

		#endregion //ToolTipTitleAppearanceResolutionCallback
		#region GetToolTipFont
		internal Font GetToolTipFont( bool isTitleFont, out bool wasFontCreated )
		{
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			if ( isTitleFont )
				this.GetResolvedToolTipTitleAppearance( ref appData, ref requestedProps );
			else
				this.GetResolvedToolTipAppearance( ref appData, ref requestedProps );

			return this.GetToolTipFont( isTitleFont, ref appData, out wasFontCreated );
		}
		internal Font GetToolTipFont( bool isTitleFont, ref AppearanceData appData, out bool wasFontCreated )
		{
			Font relevantFont = isTitleFont ? this.TitleFont : this.Font;

			Font font = appData.CreateFont( relevantFont );

			wasFontCreated = null != font;

			if ( ! wasFontCreated)
			{
				font = relevantFont;
			}

			return font;
		}


		#endregion //GetToolTipFont

		#region CalcStringSize

		private Size CalcStringSize( string text, Graphics g, LocationAdjustInfo adjustInfo, Font font )
		{
			return this.CalcStringSize( text, g, adjustInfo, font, 0 );
		}

			// The excludedWidth parameter accounts for other parts of the tooltip, like a title image,
			// that take up horizontal space next to the text.
			//
		private Size CalcStringSize( string text, Graphics g, LocationAdjustInfo adjustInfo, Font font, int excludedWidth )
		{
			// Create a rectangle that uses the original target location but 
			// with a zero height and width.
			Rectangle rect = new Rectangle( adjustInfo.originalTargetLocation, Size.Empty );

			this.CalcLineRect( ref rect, g, text, adjustInfo, font, excludedWidth );
			return rect.Size;
		}

		#endregion //CalcStringSize

		#region CalcTitleSize

		internal Size CalcTitleSize( Graphics g, LocationAdjustInfo adjustInfo )
		{
			Size titleSize = Size.Empty;
			Size imageSize = Size.Empty;
			bool titleIsEmpty;

			// Resolve the title image since the tool tip title appearance is not
			// resolved anywhere else.
			//
			AppearanceData tipTitleAppearance = new AppearanceData( );
			AppearancePropFlags tipTitleAppearancePropFlag = AppearancePropFlags.Image;
			this.GetResolvedToolTipTitleAppearance( ref tipTitleAppearance, ref tipTitleAppearancePropFlag );
			if ( tipTitleAppearance.Image != null )
				this.CustomToolTipImage = tipTitleAppearance.GetImage( null );

			Image img = this.ToolTipImageResolved;
			if ( null != img )
				imageSize = img.Size;

			int
				imageToTitlePadding = imageSize.Width > 0 && ToolTipTitle.Length > 0
				? paddingAfterTitleImage
				: 0;

			// Keep track of the width of the TitleImage and the padding BEFORE the title text
			//
			int	titleExclusionWidth = imageSize.Width + imageToTitlePadding;

			// Determine if there is a string to display for the tip title
			//
			titleIsEmpty = ToolTipTitle.Length <= 0;

			// Calculate the size of the title string if it is not empty; it already
			// includes the border, margins and the title exclusion width.
			//
			if ( !titleIsEmpty )
			{
				tipTitleAppearance = new AppearanceData();

				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				this.GetResolvedToolTipTitleAppearance( ref tipTitleAppearance, ref requestedProps );

				if ( null != this.ToolTipTitle && this.ToolTipTitle.Length > 0 )
				{
					bool	fontCreated = false;
					Font	relevantFont = null;

					try
					{
						relevantFont = this.GetToolTipFont( true, ref tipTitleAppearance, out fontCreated );

						titleSize = this.CalcStringSize( this.ToolTipTitle, g, adjustInfo, relevantFont, titleExclusionWidth );
					}
					finally
					{
						if ( fontCreated )
							relevantFont.Dispose();
					}
					
				}
			}
			else
			{
				titleSize.Width += ( this.TotalBorderWidth + this.LeftMarginResolved + this.RightMarginResolved );

				// Add the TitleImage Width into that of the title rect.
				titleSize.Width += titleExclusionWidth;
			}

			titleSize.Height = Math.Max ( titleSize.Height, imageSize.Height);

			return titleSize;
		}
		#endregion CalcTitleSize

		#region ComponentRole

		internal Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get 
			{ 
				if ( false == this.useAppStyling )
					return null;

				// If the tooltip was constructed with a component role just return it
				//
				if ( this.componentRole != null )
					return this.componentRole;

				// Otherwise obtain the component role from the owning control
				//
				System.Windows.Forms.Control owningControl = this.OwningControl;
				if ( owningControl is Infragistics.Win.AppStyling.ISupportAppStyling )
					return ((Infragistics.Win.AppStyling.ISupportAppStyling)owningControl).ComponentRole;
				else if ( owningControl is Infragistics.Win.IUltraControl )
					return ((Infragistics.Win.IUltraControl)owningControl).ComponentRole;
				else if ( owningControl is Infragistics.Win.IUltraControlElement && null != ((Infragistics.Win.IUltraControlElement)owningControl).MainUIElement )
					return ((Infragistics.Win.IUltraControlElement)owningControl).MainUIElement.ComponentRole;

				return null;	
			}
		}

		#endregion ComponentRole

		#region GetResolvedToolTipAppearance

		internal void GetResolvedToolTipAppearance( ref AppearanceData appData )
		{
			AppearancePropFlags propFlags = AppearancePropFlags.AllRender;

			this.GetResolvedToolTipAppearance( ref appData, ref propFlags );
		}
		internal void GetResolvedToolTipAppearance( ref AppearanceData appData, ref AppearancePropFlags appearanceProps )
		{	
			Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

			string roleName = this.IsBalloon == false ? 
				"ToolTip" : 
				"ToolTipBalloon" ;

			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder;
			Infragistics.Win.AppStyling.UIRole uiRole = 
				Infragistics.Win.AppStyling.StyleUtilities.GetRole(role, roleName, out resolutionOrder);

			if ( resolutionOrder.UseStyleBefore && null != uiRole )
				uiRole.ResolveAppearance( ref appData, ref appearanceProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( null != this.AppearanceResolutionCallback && resolutionOrder.UseControlInfo )
				this.AppearanceResolutionCallback(
                    ref appData,
                    ref appearanceProps,
					this.OwningControl );

			if ( resolutionOrder.UseStyleAfter && null != uiRole )
				uiRole.ResolveAppearance( ref appData, ref appearanceProps, Infragistics.Win.AppStyling.RoleState.Normal );

			#region BackColor
			if((appearanceProps & AppearancePropFlags.BackColor)==AppearancePropFlags.BackColor)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ||
					 appData.BackColor == Color.Transparent )
				{
					switch(this.DisplayStyleResolved)
					{
						case ToolTipDisplayStyle.Office2007:
							appData.BackColor = Office2007ColorTable.Colors.ToolTipGradientLight;
							break;
						case ToolTipDisplayStyle.WindowsVista:
							appData.BackColor = WindowsVistaColorTable.Colors.ToolTipGradientLight;
							break;
						default:
							appData.BackColor = this.BackColor;
							break;
					}

					appearanceProps &= ~AppearancePropFlags.BackColor;
				}
			}
			#endregion //BackColor

			#region BackColor2
			if ( (appearanceProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor2) ||
					appData.BackColor2  == Color.Transparent)
				{
					switch(this.DisplayStyleResolved)
					{
						case ToolTipDisplayStyle.Office2007:
							appData.BackColor2 = Office2007ColorTable.Colors.ToolTipGradientDark;
							break;
						case ToolTipDisplayStyle.WindowsVista:
							appData.BackColor2 = WindowsVistaColorTable.Colors.ToolTipGradientDark;
							break;
					}
				}
			}
			#endregion
			// Only set the BackGradientStyle property when the value hasn't been set.
			// 
			#region BackGradientStyle
			if ( (appearanceProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
			{ 
				// Office 2007 and Windows Vista styles use vertical gradients on tooltips
				//
				if ( this.IsOffice2007 ||
					 this.IsWindowsVista )
				{
					appData.BackGradientStyle = GradientStyle.Vertical;
					appearanceProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
			#endregion //BackGradientStyle
			

			#region ForeColor
			if((appearanceProps & AppearancePropFlags.ForeColor)==AppearancePropFlags.ForeColor)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ||
					 appData.ForeColor == Color.Transparent )
				{
					switch(this.DisplayStyleResolved)
					{
						case ToolTipDisplayStyle.Office2007:
							appData.ForeColor = Office2007ColorTable.Colors.ToolTipForecolor;
							break;
						case ToolTipDisplayStyle.WindowsVista:
							appData.ForeColor = WindowsVistaColorTable.Colors.ToolTipForecolor;
							break;
						default:
							appData.ForeColor = this.ForeColor;
							break;
					}
					appearanceProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			#endregion //ForeColor

			if( (appearanceProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
				!appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				switch(this.DisplayStyleResolved)
				{
					case ToolTipDisplayStyle.Office2007:
						appData.BorderColor = Office2007ColorTable.Colors.ToolTipBorder; 
						break;
					case ToolTipDisplayStyle.WindowsVista:
						appData.BorderColor = WindowsVistaColorTable.Colors.ToolTipBorder; 
						break;
					default:
						appData.BorderColor = SystemColors.WindowFrame;
						break;
				}
				appearanceProps &= ~AppearancePropFlags.BorderColor;

			}
		}

		#endregion //GetResolvedToolTipAppearance

		#region GetResolvedToolTipTitleAppearance

		internal void GetResolvedToolTipTitleAppearance( ref AppearanceData appData )
		{
			AppearancePropFlags propFlags = AppearancePropFlags.AllRender;

			this.GetResolvedToolTipTitleAppearance( ref appData, ref propFlags );
		}
		internal void GetResolvedToolTipTitleAppearance( ref AppearanceData appData, ref AppearancePropFlags appearanceProps )
		{	
			bool imageProp = 0 != ( (long)AppearancePropFlags.Image & (long)appearanceProps );

			Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

			string roleName = this.IsBalloon == false ? 
				"ToolTipTitle" : 
				"ToolTipBalloonTitle" ;

			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder;
			Infragistics.Win.AppStyling.UIRole uiRole = 
				Infragistics.Win.AppStyling.StyleUtilities.GetRole(role, roleName, out resolutionOrder);

			if ( resolutionOrder.UseStyleBefore && null != uiRole )
				uiRole.ResolveAppearance( ref appData, ref appearanceProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( null != this.ToolTipTitleAppearanceResolutionCallback && resolutionOrder.UseControlInfo )
				this.ToolTipTitleAppearanceResolutionCallback(
					ref appData,
					ref appearanceProps,
					this.OwningControl );

			if ( resolutionOrder.UseStyleAfter && null != uiRole )
				uiRole.ResolveAppearance( ref appData, ref appearanceProps, Infragistics.Win.AppStyling.RoleState.Normal );

			#region BackColor
			if((appearanceProps & AppearancePropFlags.BackColor)==AppearancePropFlags.BackColor)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ||
					appData.BackColor == Color.Transparent )
				{
					// The back color of the title defaults to SystemColors.Info
					//
					appData.BackColor = System.Drawing.SystemColors.Info;
					appearanceProps &= ~AppearancePropFlags.BackColor;
				}
			}
			#endregion //BackColor

			#region ForeColor
			if((appearanceProps & AppearancePropFlags.ForeColor)==AppearancePropFlags.ForeColor)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ||
					 appData.ForeColor == Color.Transparent )
				{
					switch(this.DisplayStyleResolved)
					{
						case ToolTipDisplayStyle.Office2007:
							appData.ForeColor = Office2007ColorTable.Colors.ToolTipForecolor;
							break;
						case ToolTipDisplayStyle.WindowsVista:
							appData.ForeColor = WindowsVistaColorTable.Colors.ToolTipForecolor;
							break;
						default:
							appData.ForeColor = System.Drawing.SystemColors.InfoText;
							break;
					}
					appearanceProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			#endregion //ForeColor

			#region Bold
			if((appearanceProps & AppearancePropFlags.FontBold)==AppearancePropFlags.FontBold)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
				{
					appData.FontData.Bold = DefaultableBoolean.True;
					appearanceProps &= ~AppearancePropFlags.FontBold;
				}
			}
			#endregion //Bold

			#region ImageVAlign
			if((appearanceProps & AppearancePropFlags.ImageVAlign)==AppearancePropFlags.ImageVAlign)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
				{
					appData.ImageVAlign = VAlign.Middle;
					appearanceProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}
			#endregion //ImageVAlign

			#region TextVAlign
			if((appearanceProps & AppearancePropFlags.TextVAlign)==AppearancePropFlags.TextVAlign)
			{
				if ( ! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
				{
					appData.TextVAlign = VAlign.Middle;
					appearanceProps &= ~AppearancePropFlags.TextVAlign;
				}
			}
			#endregion //TextVAlign

			#region Image

			if ( imageProp )
			{
				switch (this.ToolTipImage)
				{
					case ToolTipImage.Info:
					case ToolTipImage.Warning:
					case ToolTipImage.Error:
					{
						appData.Image = this.ToolTipImageResolved;
						appearanceProps &= ~AppearancePropFlags.Image;
						break;
					}
					case ToolTipImage.None:
					{
						appData.Image = null;
						appearanceProps &= ~AppearancePropFlags.Image;
						break;
					}
				}
			}
			#endregion //Image

		}

		#endregion // GetResolvedToolTipTitleAppearance

		#region ToolTipDisplayed
		/// <summary>
		/// Event that is fired whenever the tool tip is displayed.
		/// </summary>
		public event EventHandler ToolTipDisplayed;

		/// <summary>
		/// Method that is called before the <see cref="ToolTipDisplayed"/> event is fired.
		/// </summary>
		/// <param name="e">Object that contains the event data.</param>
		protected virtual void OnToolTipDisplayed(System.EventArgs e)
		{
			if (this.ToolTipDisplayed != null)
				this.ToolTipDisplayed(this, System.EventArgs.Empty);
		}
		#endregion

		#region UseAppStyling

		/// <summary>
		/// Indicates whether the tooltip should use the <see cref="AppStyling"/>
		/// used by the grid for styling.
		/// </summary>
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set { this.useAppStyling = value; }
		}

		#endregion //UseAppStyling

		#region ShowAlways

		/// <summary>
		/// Gets or sets whether the tool tip is shown even though all the Forms on the current application's thread does not
		/// have an active window.
		/// </summary>
		public static DefaultableBoolean ShowAlways
		{
			get { return showAlways; }
			set 
			{ 
				Utilities.VerifyEnumIsValid((Enum)value, "showAlways");
				showAlways = value;
			}
		}

		#endregion //ShowAlways

		#region ToolTipTextStyle

		/// <summary>
		/// Returns or sets a value that determines whether the <see cref="ToolTip.ToolTipText"/> is interpreted as containing formatting tags
		/// </summary>
		public ToolTipTextStyle ToolTipTextStyle
		{
			get { return this.toolTipTextStyle; }
			set { this.toolTipTextStyle = value; }
		}
		#endregion //ToolTipTextStyle
		#region FormattedLinkEditor

		private FormattedLinkLabel.FormattedLinkEditor FormattedLinkEditor
		{
			get
			{
				if ( this.formattedLinkEditor == null )
					this.formattedLinkEditor = new FormattedLinkLabel.FormattedLinkEditor( false, this.EditorOwner );

				return this.formattedLinkEditor;
			}
		}
		#endregion //FormattedLinkEditor
		#region EditorOwner

		private ToolTipEditorOwner EditorOwner
		{
			get
			{
				if ( this.editorOwner == null )
					this.editorOwner = new ToolTipEditorOwner( this );

				return this.editorOwner;
			}
		}
		#endregion //EditorOwner
		#region ToolTipTextStyleResolved

		private ToolTipTextStyle ToolTipTextStyleResolved
		{
			get
			{
				ToolTipTextStyle tipStyle = this.ToolTipTextStyle;
				return tipStyle == ToolTipTextStyle.Default 
					? ToolTipTextStyle.Raw
					: this.ToolTipTextStyle;
			}
		}
		#endregion //ToolTipTextStyleResolved
		#region IsOffice2007

		/// <exclude/>
		internal bool IsOffice2007
		{
			get { return ToolTipDisplayStyle.Office2007 == this.DisplayStyleResolved; }
		}

		#endregion // IsOffice2007
		#region IsWindowsVista
		internal bool IsWindowsVista
		{
			get { return ToolTipDisplayStyle.WindowsVista == this.DisplayStyleResolved; }
		} 
		#endregion //IsWindowsVista

		#region Opacity

		/// <exclude />
		public double Opacity
		{
			get { return this.opacity; }
			set
			{
				this.opacity = value;
				this.SynchFormOpacity();
			}
		}

		private void SynchFormOpacity()
		{
			if ( null != this.form && this.form.IsHandleCreated && this.form.Opacity != this.opacity )
				this.form.Opacity = this.opacity;
		}

		#endregion //Opacity
		#region CalculateBorderWidths

		internal UIElementBorderWidths CalculateBorderWidths()
		{
			UIElementBorderStyle borderStyle = this.ToolTipMetrics.GetResolvedBorderStyle();
			return DrawUtility.CalculateBorderWidths( borderStyle );
		}
		#endregion CalculateBorderWidths
		#region TotalBorderWidth

		internal int TotalBorderWidth
		{
			get
			{
				UIElementBorderWidths borders = this.CalculateBorderWidths();
				return borders.Left + borders.Right;
			}
		}

		internal int TotalBorderHeight
		{
			get
			{
				UIElementBorderWidths borders = this.CalculateBorderWidths();
				return borders.Top + borders.Bottom;
			}
		}
		#endregion // TotalBorderWidth

		#region ShowWhenOwningFormInactive

		// Allows tool tips to be displayed even when the owning form is not active.
		//
		internal DefaultableBoolean ShowWhenOwningFormInactive
		{ 
			get { return this.showWhenOwningFormInactive; }
			set { this.showWhenOwningFormInactive = value; }
		}

		internal bool ShowAlwaysResolved
		{
			get { return ( DefaultableBoolean.Default != this.showWhenOwningFormInactive ) ? ( DefaultableBoolean.True == this.showWhenOwningFormInactive ) : DefaultableBoolean.True == ToolTip.ShowAlways; }
		}

		#endregion // ShowWhenOwningFormInactive


		#endregion //ResolvedProperties

		#region LocationAdjustInfo Struct

        internal struct LocationAdjustInfo
        {
            internal bool adjustX;
            internal bool adjustY;
            internal bool adjustWidth;
            internal int maxWidth;
            internal bool excludeX;
            internal bool excludeY;
            internal Rectangle exclusionRect;
            internal Point originalTargetLocation;
            internal bool rightAligned;
            internal bool isBalloon;
            internal bool useTargetLocation;
            internal bool adjustHeight;
        }

		#endregion //LocationAdjustInfo Struct

		#region ToolTipEditorOwner Class

		private class ToolTipEditorOwner : EmbeddableEditorOwnerBase
		{
			private ToolTip tooltip;

			public ToolTipEditorOwner( ToolTip tooltip )
			{
				if ( null == tooltip )
					throw new ArgumentNullException("tooltip");

				this.tooltip = tooltip;
			}

			public override bool DesignMode 
			{
				get { return false; }
			}

			public override Control GetControl ( object ownerContext )
			{
				return this.tooltip.Control;
			}

			public override EmbeddableEditorBase GetEditor ( object ownerContext )
			{
				return this.tooltip.FormattedLinkEditor;
			}

			public override EmbeddableUIElementBase GetEditorElement ( object ownerContext )
			{
				return null;
			}

			public override object GetValue ( object ownerContext )
			{
				return this.tooltip.ToolTipText;
			}

			public override bool IsMultiLine ( object ownerContext )
			{
				return true;
			}

            public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance,
                ref AppearancePropFlags requestedProps,
                EmbeddableEditorArea area, bool hotTracking, string customArea)
			{
				if ( EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Text == area )
				{
					// The gradient alignment and image background origin
					// need to default to the client area of the form, not just the renderer control
					// because we are rendering into our form, not the tooltip renderer control
					//
					if ( 0 != ( (long)AppearancePropFlags.BackGradientAlignment & (long)requestedProps ) )
					{
						appearance.BackGradientAlignment = GradientAlignment.Form;
						requestedProps ^= AppearancePropFlags.BackGradientAlignment;
					}

                    if (0 != ((long)AppearancePropFlags.ImageBackgroundOrigin & (long)requestedProps))
                    {
                        appearance.ImageBackgroundOrigin = ImageBackgroundOrigin.Form;
                        requestedProps ^= AppearancePropFlags.ImageBackgroundOrigin;
                    }

                    this.tooltip.GetResolvedToolTipAppearance( ref appearance, ref requestedProps );
					return true;
				}

				return false;
			}
		}

		#endregion //ToolTipEditorOwner Class

		#region Constants

		internal const string AppStyle_BorderStyle = "ToolTipBorderStyle";
		internal const string AppStyle_LeftMargin = "LeftMargin";
		internal const string AppStyle_RightMargin = "RightMargin";
		internal const string AppStyle_TopMargin = "TopMargin";
		internal const string AppStyle_BottomMargin = "BottomMargin";

		internal const int roundedCorderRadius = 7;			// the radius of rounded corners in Office2007 borders
        internal const int defaultToolTipMargin = 1;

        internal const int defaultToolTipMarginVertical = 9;
        internal const int defaultToolTipMarginHorizontal = 10;

        internal const int paddingUnderTitle = 2;				// The amount of padding between a toolTipTitle and the ToolTipText
		internal const int paddingAfterTitleImage = 2;			// The amount of padding between a toolTipImage to the Title if applicable.

		#endregion //Constants
		#region Private Vars

		private System.Windows.Forms.Control owningControl;
		private string toolTipText;
		private System.Drawing.StringFormat stringFormat;

        // cache a font for later use
        private System.Drawing.Font toolTipFont;

		private EmbeddableEditorRendererControl embeddableEditorRendererControl;
        private ToolTipForm form = null;
        private System.Windows.Forms.ToolTip ttp = null;
        internal LocationAdjustInfo adjustInfo;

		private System.Windows.Forms.Timer timer = null;
        private System.Windows.Forms.Timer initialDelayTimer = null;
        private int autoPopDelay = DEFAULT_AUTO_POP_DELAY;
        private int initialDelay;

		private ToolTipBorderStyle borderStyle = ToolTipBorderStyle.Solid;
		private Infragistics.Win.AppStyling.ComponentRole componentRole;

		private Color backColor = System.Drawing.SystemColors.Info;
		private Color foreColor = System.Drawing.SystemColors.InfoText;

        DefaultableInteger	leftMargin = new DefaultableInteger();
		DefaultableInteger	rightMargin = new DefaultableInteger();
		DefaultableInteger	topMargin = new DefaultableInteger();
		DefaultableInteger	bottomMargin = new DefaultableInteger();

		// indicates whether the required size needs to be recalculated
		//
		bool requiredSizeDirty = true;
		Size lastCalculatedRequiredSize = Size.Empty;

        // flag for turning off the app styling
        //
        private bool useAppStyling = true;

		private ToolTipDisplayStyle displayStyle = ToolTipDisplayStyle.Default;

		private ToolTipImage toolTipImage = ToolTipImage.Custom;
		private System.Drawing.Image customToolTipImage = null;
		private string toolTipTitle = string.Empty;
		private System.Drawing.Font titleFont = null;
		private ToolTipMetrics toolTipMetrics;
		private System.Drawing.StringFormat titleStringFormat;
		private Infragistics.Win.UltraWinToolTip.ResolveToolTipAppearanceCallback appearanceResolutionCallback;
		private Infragistics.Win.UltraWinToolTip.ResolveToolTipAppearanceCallback toolTipTitleAppearanceResolutionCallback;
		private System.Collections.Hashtable standardToolTipImagesTable;

		private double opacity = 1.0;

        internal static int DEFAULT_AUTO_POP_DELAY = 5000;

		private DefaultableBoolean showWhenOwningFormInactive = DefaultableBoolean.Default;

		// Determines whether the tool tip text contains formatting tags
		//
		private ToolTipTextStyle toolTipTextStyle = ToolTipTextStyle.Default;

		// The editor used to render formatted tool tip text
		//
		private FormattedLinkLabel.FormattedLinkEditor formattedLinkEditor;

		// The EmbeddableEditorOwnerBase passed to the editor used to render
		// the formatted tool tip text.
		//
		private ToolTipEditorOwner editorOwner;

		// Controls whether the tooltips are always shown.
		//
		private static DefaultableBoolean showAlways = DefaultableBoolean.Default;
		#endregion //Private Vars
	}

}
