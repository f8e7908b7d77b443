using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>An adjustable UIElement having one adjustable side.</summary>
	public class AdjustableUIElement : UIElement
	{		
		#region Private Members
		
		private MouseCaptureData mouseData;
		private bool supportsUpDownAdjustments;
		private bool supportsLeftRightAdjustments;
		private UIElementAdjustedEventHandler					elementAdjustedDelegate;
		private Point originalControlOrigin;
		#endregion Private Members

		#region Constructors
		
		/// <summary>Creates a new adjustable UIElement</summary>
		public AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments ) : base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments    = supportsUpDownAdjustments;

			this.mouseData = null;

			if ( parent == null )			
				throw new System.ArgumentNullException();
		}
		#endregion Constructors

		#region ElementAdjusted

		/// <summary>
		/// Raised whenever the Element is adjusted.
		/// </summary>
		public event UIElementAdjustedEventHandler ElementAdjusted
		{
			add	
			{
				this.elementAdjustedDelegate = (UIElementAdjustedEventHandler)Delegate.Combine( this.elementAdjustedDelegate, value ) ;
			}
			remove
			{
				this.elementAdjustedDelegate = (UIElementAdjustedEventHandler)Delegate.Remove( this.elementAdjustedDelegate, value ) ;
			}
		}
		#endregion ElementAdjusted

		#region Adjustment Point Flags

		/// <summary>True if the last up/down adjustment point was in the bottom border.</summary>
		protected bool initialUpDownAdjustmentPointInBottomBorder = true;

		/// <summary>True if the last left/right adjustment point was in the right border.</summary>
		protected bool initialLeftRightAdjustmentPointInRightBorder = true;

		#endregion Adjustment Point Flags

		#region Protected Members

		#region SupportsUpDownAdjustments

		/// <summary>Returns true if up/down resizing is enabled for the element.</summary>
		protected	bool	SupportsUpDownAdjustments	{ get { return this.supportsUpDownAdjustments; } }

		/// <summary>Returns true if the element supports up/down resizing from the top border.</summary>
		protected virtual bool	SupportsUpDownAdjustmentsFromTopBorder	{ get { return false; } }
		/// <summary>Returns true if the element supports up/down resizing from the bottom border of a footer.</summary>
		protected virtual bool	SupportsUpDownAdjustmentsFromBottomBorder		{ get { return true; } }

		#endregion SupportsUpDownAdjustments
		
		#region SupportsLeftRightAdjustments

		/// <summary>Returns true if left/right resizing is enabled for the element.</summary>
		protected	bool	SupportsLeftRightAdjustments	{ get { return this.supportsLeftRightAdjustments; } }

		/// <summary>Returns true if the element supports left/right resizing from the left border.</summary>
		protected virtual bool	SupportsLeftRightAdjustmentsFromLeftBorder	{ get { return false; } }
		/// <summary>Returns true if the element supports left/right resizing from the right border.</summary>
		protected virtual bool	SupportsLeftRightAdjustmentsFromRightBorder	{ get { return true; } }
		#endregion SupportsLeftRightAdjustments

		#region DrawAdjustmentBarWhileSizing
		/// <summary>Returns true if an adjustment bar should be draw while sizing the element.
		/// default = true.
		/// </summary>
		protected virtual bool DrawAdjustmentBarWhileSizing { get { return true; } }
		#endregion DrawAdjustmentBarWhileSizing
		
		#region Adjustable

		/// <summary>Returns true if the element can be adjusted.</summary>
		public	override	bool	Adjustable	{ get { return true; } }

		/// <summary>Returns true if the point falls within the up/down adjustable area.</summary>
		public virtual bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			if ( !this.SupportsUpDownAdjustments || !this.Adjustable )
				return false;

			Rectangle bottomRect = this.rectValue;
			Rectangle topRect    = this.rectValue;

			if ( this.SupportsUpDownAdjustmentsFromBottomBorder )
			{
				bottomRect.Offset( 0, bottomRect.Height - 3 );
				bottomRect.Height = 5;
			}

			if ( this.SupportsUpDownAdjustmentsFromTopBorder )
			{
				topRect.Offset( 0, -3 );
				topRect.Height = 5;
			}

			bool supportsUpDown = false;

			// Check the top/bottom rects

			if ( this.SupportsUpDownAdjustmentsFromBottomBorder && bottomRect.Contains( point ) )
			{
				supportsUpDown = true;
				this.initialUpDownAdjustmentPointInBottomBorder = true;
			}
			
			if ( this.SupportsUpDownAdjustmentsFromTopBorder && topRect.Contains( point ) )
			{
				supportsUpDown = true;
				this.initialUpDownAdjustmentPointInBottomBorder = false;
			}

			return supportsUpDown;
		}

		/// <summary>Returns true if the point falls within the left/right adjustable area.</summary>
		public virtual bool SupportsLeftRightAdjustmentsFromPoint( Point point )
		{
			if ( !this.SupportsLeftRightAdjustments || !this.Adjustable )
				return false;

			Rectangle leftRect  = this.rectValue;
			Rectangle rightRect = this.rectValue;
				
			if ( this.SupportsLeftRightAdjustmentsFromRightBorder )
			{
				rightRect.Offset( rightRect.Width - 3, 0 );
				rightRect.Width = 5;
			}

			if ( this.SupportsLeftRightAdjustmentsFromLeftBorder )
			{
				leftRect.Offset( -3, 0 );
				leftRect.Width = 5;
			}

			bool supportsLeftRight = false;

			// Check the left/right rects

			if ( this.SupportsLeftRightAdjustmentsFromRightBorder && rightRect.Contains( point ) )
			{
				supportsLeftRight = true;
				this.initialLeftRightAdjustmentPointInRightBorder = true;
			}
			
			if ( this.SupportsLeftRightAdjustmentsFromLeftBorder && leftRect.Contains( point ) )
			{
				supportsLeftRight = true;
				this.initialLeftRightAdjustmentPointInRightBorder = false;
			}

			return supportsLeftRight;
		}

		/// <summary>Returns true if the point falls within the adjustable area.</summary>
		public	override	bool PointInAdjustableArea( Point point )
		{
			return this.SupportsLeftRightAdjustmentsFromPoint( point ) || this.SupportsUpDownAdjustmentsFromPoint( point );
		}

		/// <summary>Returns a new Cursor for the specified point.</summary>
		public	override	System.Windows.Forms.Cursor	GetAdjustableCursor( Point point )
		{
			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
				{
					if ( this.initialUpDownAdjustmentPointInBottomBorder ) 
					{
						if ( this.initialLeftRightAdjustmentPointInRightBorder )
							return Cursors.SizeNWSE;
						else
							return Cursors.SizeNESW;
					}
					else
					{
						if ( this.initialLeftRightAdjustmentPointInRightBorder )
							return Cursors.SizeNESW;
						else
							return Cursors.SizeNWSE;
					}
				}

				return Cursors.SizeWE;
			}
			else if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
				return Cursors.SizeNS;

			return null;
		}

		/// <summary>Returns the min/max movement values, and the up/down & left/right adjustment bars</summary>
		public	override	void	GetAdjustmentRange	( Point point, out UIElementAdjustmentRangeParams range )
		{
			range = new UIElementAdjustmentRangeParams();

			Rectangle elementRect = this.Rect;
			Rectangle parentRect = this.Parent.Rect;

			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				if ( this.initialUpDownAdjustmentPointInBottomBorder )
				{
					range.maxDeltaUp	= -(elementRect.Height - 1);
					range.maxDeltaDown  =  (parentRect.Bottom - elementRect.Bottom);

					range.upDownAdjustmentBar.Width = parentRect.Width;
					range.upDownAdjustmentBar.Height = 0;
					range.upDownAdjustmentBar.Offset( parentRect.Left, elementRect.Bottom );					
				}
				else
				{
					range.maxDeltaUp	= -(elementRect.Top - parentRect.Top);
					range.maxDeltaDown  =  (elementRect.Height - 1);

					range.upDownAdjustmentBar.Width = parentRect.Width;
					range.upDownAdjustmentBar.Height = 0;
					range.upDownAdjustmentBar.Offset( parentRect.Left, elementRect.Top );					
				}
			}
			
			if ( this.SupportsLeftRightAdjustmentsFromPoint( point ) )
			{
				if ( this.initialLeftRightAdjustmentPointInRightBorder )
				{
					range.maxDeltaLeft	= -(elementRect.Width - 1);
					range.maxDeltaRight = (parentRect.Right - elementRect.Right);

					range.leftRightAdjustmentBar.Height = parentRect.Height;
					range.leftRightAdjustmentBar.Width  = 0;
					range.leftRightAdjustmentBar.Offset( elementRect.Right, parentRect.Top + 1 );
				}
				else
				{
					range.maxDeltaLeft	= -(elementRect.Left - parentRect.Left);
					range.maxDeltaRight = (elementRect.Width - 1);

					range.leftRightAdjustmentBar.Height = parentRect.Height;
					range.leftRightAdjustmentBar.Width  = 0;
					range.leftRightAdjustmentBar.Offset( elementRect.Left, parentRect.Top + 1 );
				}
			}
		}

		/// <summary>
		/// Called to determine whether this UIElement's tracker line should be drawn.  This method
		/// enables a UIElement to participate in the tracker line mechanism without overriding all
		/// of the tracker line methods.  Derived classes can override this method if they need to
		/// do something other than return true/false indicate whether the line should be drawn.
		/// </summary>
		/// <param name="e"></param>
		/// <returns>True if the tracker line should be drawn for this element; otherwise, false</returns>
		protected virtual bool CanStartAdjustment( MouseEventArgs e )
		{
			return true;
		}

		/// <summary>Returns true if the MouseDown should be processed by this element.</summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected virtual bool ShouldProcessMouseDown
		{
			get { return this.Enabled; }
		}

		/// <summary>Processes the MouseDown event.</summary>
		/// <param name="e">Mouse arguments.</param>
		/// <param name="adjustableArea">Returns true if the mouse is over the adjustable area of the element.</param>
		/// <param name="captureMouseForElement">The element for which the mouse should be captured.</param>
		/// <remarks>Items will not processed if derived class ShouldProcessMouseDown is false
		/// </remarks>
		protected	internal	override	bool	OnMouseDown( MouseEventArgs e, bool	adjustableArea, ref UIElement captureMouseForElement )
		{			
			if ( !this.ShouldProcessMouseDown )
				return false;

			if ( !adjustableArea || !this.CanStartAdjustment( e ) )
				return base.OnMouseDown ( e, adjustableArea, ref captureMouseForElement );

			if ( this.mouseData == null )
				this.mouseData = new MouseCaptureData();

			this.mouseData.originalCapturePoint = new Point( e.X, e.Y );

			Control control = this.Control;

			if ( control != null )
				this.originalControlOrigin = control.PointToScreen(Point.Empty);

			this.GetAdjustmentRange ( this.mouseData.originalCapturePoint, out this.mouseData.range );

			// Make sure the helper contained in the control to be drawn is updated
			// with current location and size settings.
			UltraControlBase.UpdateHelper(control);

				
			// Draw the bars
			//
			this.InvertHorizontalBar();
			this.InvertVerticalBar();

			bool	verticalAdjustment = ( this.mouseData.range.maxDeltaUp != 0 || 0 != this.mouseData.range.maxDeltaDown );
			bool	horzAdjustment     = ( this.mouseData.range.maxDeltaLeft != 0 || 0 != this.mouseData.range.maxDeltaRight );
		    
			if ( verticalAdjustment || horzAdjustment )
                this.OnElementAdjustmentStart( verticalAdjustment, this.initialUpDownAdjustmentPointInBottomBorder, horzAdjustment, this.initialLeftRightAdjustmentPointInRightBorder );

			captureMouseForElement = this;
			return true;
		}

		/// <summary>
		/// Called when the control has begun an adjustment operation with this element.
		/// </summary>
		protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
		}


		/// <summary>Inverts the up/down xor bar.</summary>
		protected	void	InvertHorizontalBar()
		{
			if ( this.mouseData != null && this.DrawAdjustmentBarWhileSizing )
			{
				if ( this.mouseData.range.maxDeltaUp != 0 || 0 != this.mouseData.range.maxDeltaDown )
				{
					if ( this.mouseData.range.upDownAdjustmentBar.Height < 1 )
						this.InvertLine ( this.mouseData.range.upDownAdjustmentBar );
					else
						this.InvertRect ( this.mouseData.range.upDownAdjustmentBar );
				}
			}
		}

		/// <summary>Inverts the left/right xor bar.</summary>
		protected	void	InvertVerticalBar()
		{
			if ( this.mouseData != null && this.DrawAdjustmentBarWhileSizing )
			{
				if ( this.mouseData.range.maxDeltaLeft != 0 || 0 != this.mouseData.range.maxDeltaRight )
				{
					if ( this.mouseData.range.leftRightAdjustmentBar.Width < 1 )
						this.InvertLine ( this.mouseData.range.leftRightAdjustmentBar );
					else
						this.InvertRect ( this.mouseData.range.leftRightAdjustmentBar );
				}
			}
		}

		/// <summary>Inverts the specified rectangle.</summary>
		protected	virtual		void	InvertRect ( Rectangle rect )
		{
			// Convert the rect to the screen's coordinates, then draw it.
			// 
			ControlPaint.FillReversibleRectangle ( Control.RectangleToScreen ( rect ), System.Drawing.Color.Black );
		}

		/// <summary>Inverts the specified line.</summary>
		protected	virtual		void	InvertLine ( Rectangle rect )
		{
			// Convert the rect to the screen's coordinates, then draw it.
			// 
			Point	start, 
					end;

			Rectangle screenRect = Control.RectangleToScreen ( rect );

			start = screenRect.Location;
			
			end   = start;
			end.Offset ( rect.Width, rect.Height );

			ControlPaint.DrawReversibleLine ( start, end, System.Drawing.Color.Black );
		}
		
		/// <summary>Processes the MouseMove event.</summary>
		/// <param name="e">Mouse arguments.</param>
		/// <remarks> Items will not processed if derived class ShouldProcessMouseMove is false
		/// </remarks>
		protected	internal	override	void	OnMouseMove	( MouseEventArgs e )
		{
			// Make sure we only get this method called when there's a valid mouse capture.
			//
			if ( this.mouseData == null )
				return;

			Point	delta = new Point( e.X - this.mouseData.originalCapturePoint.X, e.Y - this.mouseData.originalCapturePoint.Y );

			if ( this.AdjustForControlPosition )
			{
				Point newControlOrigin = this.Control.PointToScreen(Point.Empty);

				delta.X -= this.originalControlOrigin.X - newControlOrigin.X;
				delta.Y -= this.originalControlOrigin.Y - newControlOrigin.Y;
			}

			// Validate the deltas before drawing
			// Since we are changing the size of the
			// control we should not allow the deltas 
			// to exceed the maxs and mins otherwise
			// it can result in an exception
			if (delta.X < 0 )
			{
				if (delta.X < this.mouseData.range.maxDeltaLeft )
					delta.X = this.mouseData.range.maxDeltaLeft;
			}
			else 
			{
				if (delta.X > this.mouseData.range.maxDeltaRight )
					delta.X = this.mouseData.range.maxDeltaRight;
			}

			if (delta.Y < 0 )
			{
				if (delta.Y < this.mouseData.range.maxDeltaUp )
					delta.Y = this.mouseData.range.maxDeltaUp;
			}
			else 
			{
				if (delta.Y > this.mouseData.range.maxDeltaDown )
					delta.Y = this.mouseData.range.maxDeltaDown;
			}

			try
			{
				// Remove the old bars and update their metrics.
				//
				if ( delta.X != this.mouseData.lastDelta.X )
					OnNewDeltaX( delta.X );

				if ( delta.Y != this.mouseData.lastDelta.Y )
					OnNewDeltaY( delta.Y );
				
				this.mouseData.lastDelta = delta;				
			}
			catch
			{
			}
		}

		/// <summary>Called when the deltaX has changed.</summary>
		protected	virtual		void	OnNewDeltaX ( int newDeltaX )
		{
			this.InvertVerticalBar();
			this.mouseData.range.leftRightAdjustmentBar.Offset( newDeltaX - this.mouseData.lastDelta.X, 0 );

			// Redraw the new left right adjustment bar.
			//
			this.InvertVerticalBar();
		}

		/// <summary>Called when the deltaY has changed.</summary>
		protected	virtual		void	OnNewDeltaY ( int newDeltaY )
		{
			this.InvertHorizontalBar();
			this.mouseData.range.upDownAdjustmentBar.Offset( 0, newDeltaY - this.mouseData.lastDelta.Y );

			// Redraw the new up down adjustment bar.
			//
			this.InvertHorizontalBar();
		}

		/// <summary>Processes the MouseUp event.</summary>
		protected	internal	override	bool	OnMouseUp	( MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left )
				return base.OnMouseUp(e);

			if ( this.mouseData != null )
			{
				// Erase the old up down bar.
				//
				this.InvertHorizontalBar();
				this.InvertVerticalBar();

				// Apply the adjustment.
				//
				this.ApplyAdjustment ( this.mouseData.lastDelta );
				this.OnElementAdjusted ( this.mouseData.lastDelta );
				this.mouseData = null;
				
				return true;
			}
			return false;
		}

		/// <summary>Methods for applying the adjustment</summary>
		public virtual void ApplyAdjustment( Point delta )
		{
			Rectangle newRect = this.Rect;

			newRect.Width += delta.X ;
			newRect.Height += delta.Y ;

			this.rectValue = newRect;

			this.Parent.DirtyChildElements() ;
		}

		/// <summary>Called when the adjustment has been aborted.</summary>
		/// <seealso cref="Adjustable"/>
		/// <seealso cref="OnElementAdjusted"/>
		public virtual void OnElementAdjustmentAborted() {}

		/// <summary>Called when the element has been adjusted.</summary>
		/// <seealso cref="Adjustable"/>
		/// <seealso cref="OnElementAdjustmentAborted"/>
		public virtual void OnElementAdjusted( Point delta )
		{
			if ( this.elementAdjustedDelegate != null )
			{
				Control control = this.Control;

				if ( control != null )
					this.elementAdjustedDelegate( control, new UIElementAdjustedEventArgs( this, delta ) );
			}
		}
	
		/// <summary>Processes the MouseCaptureLost event.</summary>
		protected	internal	override	void	OnCaptureAborted()
		{
			if ( this.mouseData != null )
			{
				// Erase the old up down bar.
				//
				this.InvertHorizontalBar();
				this.InvertVerticalBar();
				
				this.OnElementAdjustmentAborted();
				this.mouseData = null;
			}			
		}

		/// <summary>Returns true if mouse points should be adjusted for the control's position.</summary>
		protected virtual bool AdjustForControlPosition 
		{ 
			get { return false; } 
		}

		#endregion Adjustable

		#endregion Protected Members


		#region Private Members

		/// <summary>The mouse coordinate manipulation routines.</summary>
		/// <seealso cref="OnMouseDown"/>
		/// <seealso cref="OnMouseMove"/>
		/// <seealso cref="OnMouseUp"/>
		/// <seealso cref="OnCaptureAborted"/>
		private class MouseCaptureData
		{
			internal	Point																originalCapturePoint;
			internal	Point																lastDelta;
			internal	UIElementAdjustmentRangeParams									range;
		}

		#endregion Private Members
	}

}
