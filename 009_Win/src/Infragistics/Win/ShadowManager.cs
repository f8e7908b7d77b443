/*
 * Draws drop shadows along the right and bottom edges of a form, or of a screen rectangle, by
 * placing up to four small borderless windows owned by that form. PositionShadowWindows is the
 * single place that computes their screen bounds. The constructors, the ExclusionRect and
 * ShadowRect setters, Show and the tracked form's move and resize events all lead into it, and it
 * makes windows visible only after Show has set the show flag. Each side is split into two windows
 * so that an exclusion rectangle can cut a gap in it. When the unmanaged-code permission verifies,
 * the windows are ShadowEx instances that push a translucent gradient bitmap through
 * UpdateLayeredWindow; otherwise they are plain Shadow forms that fill themselves with
 * ControlDark.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents an individual shadow component.
	/// </summary>
	public class ShadowManager : SubObjectBase
	{
		#region CacheShadow

		/// <summary>
		/// Sentinel -1 means not computed yet; ShadowDepth fills it on first read and keeps that
		/// value for the whole process.
		/// </summary>
		private static int cachedShadowDepth = -1;

		/// <summary>
		/// One shadow strip as a borderless top-level form. It works either as a plain form painted
		/// in OnPaint or, through ShadowEx, as a layered window whose pixels come from DrawShadows.
		/// The three flags choose what is drawn: which edge the strip lines, whether it starts with
		/// a rounded corner, and whether a bottom strip leaves room for a far corner.
		/// </summary>
		private class Shadow : Form
		{
			// 7/22/09 - TFS19513
			#region Member Variables

			private const int SW_SHOWNA = 8;

			/// <summary>
			/// True for a strip below the outline, whose height is the shadow depth; false for a
			/// strip to the right, whose width is the shadow depth.
			/// </summary>
			private bool isBottomShadow;
			/// <summary>
			/// When true the strip begins with a faded depth-by-depth corner (left end of a bottom
			/// strip, top end of a right strip) instead of starting at full strength.
			/// </summary>
			private bool isPrimaryShadow;
			/// <summary>
			/// Read only when painting a bottom strip: it reserves the last ShadowDepth pixels for
			/// the rounded corner where the bottom strip meets the right strip.
			/// </summary>
			private bool hasBothShadows;

			/// <summary>
			/// Source of Opacity, which DarkAlpha reads each time a gradient is drawn.
			/// </summary>
			private ShadowManager manager;
			/// <summary>
			/// Native bitmap handle released by DisposeNativeBitmap; IntPtr.Zero means none is
			/// held.
			/// </summary>
			private IntPtr hbitmap = IntPtr.Zero;
			/// <summary>
			/// DisposeCachedBackground frees hbitmap only while this bitmap is non-null.
			/// </summary>
			private Bitmap cachedBackground;
			// 7/22/09 - TFS20180
			private Bitmap cachedCompositeImage;

			// 9/7/12 - TFS120520 - Shadows under MDI children are not updated in Transcript during resizing
			// This has been cached for performance.
			private static bool? cachedIsLayeredWindowSupported;

			#endregion Member Variables

			internal Shadow(ShadowManager manager, bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows)
			{
				this.manager = manager;

				#region 7/22/09 - TFS19513
				// This is not a control that we need any events on (mouse, focus, etc.), so
				// tell Windows Forms so, for performance reasons
				this.isPrimaryShadow = isPrimaryShadow;
				this.isBottomShadow = isBottomShadow;
				this.hasBothShadows = hasBothShadows;

				// Selectable off keeps the strip from taking focus away from the form it shadows.
				this.SetStyle(ControlStyles.Selectable, false);
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
				#endregion //7/22/09

				// No auto scaling keeps the strip at the exact pixel size computed from
				// ShadowDepth instead of rescaling it for font or DPI.
				AutoScaleMode = AutoScaleMode.None;
				Visible = false;
				MaximizeBox = false;
				MinimizeBox = false;
				ControlBox = false;
				Text = null;
				FormBorderStyle = FormBorderStyle.None;
				// Manual start position makes Windows Forms honor the Location and Bounds set by
				// PositionShadowWindows instead of choosing its own placement.
				StartPosition = FormStartPosition.Manual;
				ShowInTaskbar = false;

                // 10/30/2007 - BR27587
                if (!this.IsFullTrust)
                    this.MinimumSize = new Size(1, 1);
			}
			
			/// <summary>
			/// The GDI+ bitmaps are released only on the explicit dispose path; on finalization
			/// only the base form is cleaned up.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					DisposeCachedBackground();

					if (cachedCompositeImage != null)
					{
						cachedCompositeImage.Dispose();
						cachedCompositeImage = null;
					}
				}
				
				base.Dispose(disposing);
			}

			/// <summary>
			/// Forces the thin dimension to ShadowDepth and keeps the long one. For example, a
			/// bottom strip loaded at 200x30 becomes 200x4 when the depth is 4.
			/// </summary>
			protected override void OnLoad(EventArgs e)
			{
				Size size = Size;
				
				if (this.isBottomShadow)
					size.Height = ShadowDepth;
				else
					size.Width = ShadowDepth;
					
				Size = size;
			}

			/// <summary>
			/// A plain Shadow always reports IsFullTrust false, so it always fills with ControlDark
			/// here. ShadowEx fills only when layered windows are unavailable, because its layered
			/// content comes from UpdateLayeredWindow rather than from painting.
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				// If we're in partial trust, or layered windows aren't supported, we have to draw our shadows in the OnPaint event
				if (IsFullTrust == false || IsLayeredWindowSupported == false)
				{
					e.Graphics.Clear(SystemColors.ControlDark);
				}
			}

			/// <summary>
			/// Left empty so the background is never erased before OnPaint runs, avoiding a flash
			/// of BackColor under the solid fill.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs e)
			{
				// Don't do ANYTHING in here!  All drawing happens in the OnPaint event.
			}

			#region 7/22/09
			/// <summary>
			/// Alpha of the darkest shadow color, scaled by the manager's Opacity in [0,1]. Opacity
			/// 1.0 gives 60, 0.5 gives 30, and 0 gives a fully transparent shadow.
			/// </summary>
			private int DarkAlpha
			{
				get { return (int)(60 * this.manager.Opacity); }
			}

			internal bool HasBothShadows
			{
				get { return this.hasBothShadows; }
				set { this.hasBothShadows = value; }
			}

			internal bool IsPrimaryShadow
			{
				get { return this.isPrimaryShadow; }
				set { this.isPrimaryShadow = value; }
			}

			/// <summary>
			/// A plain Shadow answers false and ShadowEx overrides it to true. The constructor
			/// reads it through virtual dispatch, so only plain Shadow strips get the 1x1
			/// MinimumSize.
			/// </summary>
			protected virtual bool IsFullTrust
			{
				get { return false; }
			}

			internal static void ReconstructCachedCompositeImage(Rectangle newScreenRect)
			{
			}

			#region 2/17/10 - TFS28301
			/// <summary>
			/// Checks whether the owner is topmost before showing, so the strip joins the topmost
			/// band when its owner is there and otherwise goes to the top of the normal z-order.
			/// </summary>
			internal void ShowNoActivate()
			{
				bool topmost = DropDownManager.IsTopMost(Utilities.GetOwner(this));

				try
				{
					this.ShowNoActivateHelper(topmost);
				}
				catch (Exception)
				{
					// These events are not synchronized, so we need to handle cases where the owning form is disposed
					// in the UpdateLayeredWindow call
				}
			}

			/// <summary>
			/// Uses HWND_TOPMOST or IntPtr.Zero (the top of the normal band) as the insert-after
			/// window. SetWindowPos re-applies the current Location with SWP_NOSIZE and
			/// SWP_NOACTIVATE, and SW_SHOWNA then shows the window without activating it, so the
			/// owner keeps focus. Reading Handle creates the handle if needed, which for ShadowEx
			/// also renders its bitmap.
			/// </summary>
			private void ShowNoActivateHelper(bool topmost)
			{
				IntPtr hWndInsertAfter;
				if (topmost)
					hWndInsertAfter = NativeWindowMethods.HWND_TOPMOST;
				else
					hWndInsertAfter = IntPtr.Zero;

				NativeWindowMethods.SetWindowPos(base.Handle, hWndInsertAfter, this.Location.X, this.Location.Y, 0, 0, NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOSIZE);
				NativeWindowMethods.ShowWindow(base.Handle, SW_SHOWNA);
			} 
			#endregion //2/17/10

			// 7/22/09 - Added
			private void DisposeCachedBackground()
			{
				// The native handle is freed only when a managed cached background existed. The
				// UnmanagedCode assert lets DeleteObject run for partially trusted callers, and
				// any failure there is ignored.
				if (this.cachedBackground != null)
				{
					this.cachedBackground.Dispose();
					this.cachedBackground = null;

					if (this.hbitmap != IntPtr.Zero)
					{
						try
						{
							SecurityPermission p = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
							p.Assert();

							DisposeNativeBitmap();
						}
						catch
						{
						}
					}
				}
			}

			/// <summary>
			/// Zeroing the field after deletion makes a second call a no-op instead of deleting the
			/// same handle twice.
			/// </summary>
			private void DisposeNativeBitmap()
			{
				if (IntPtr.Zero != hbitmap)
				{
					NativeWindowMethods.DeleteObject(hbitmap);

					// 11/12/09 TFS22843
					// 
					hbitmap = IntPtr.Zero;
				}
			}

			/// <summary>
			/// Draws in client coordinates; each paint method uses only the width and height of
			/// screenRect and rebuilds the rectangle at origin 0,0.
			/// </summary>
			protected void DrawShadows(Graphics g, Rectangle screenRect)
			{
				if (this.isBottomShadow)
					this.PaintBottomShadow(g, screenRect);
				else
					this.PaintRightShadow(g, screenRect);
			}

			/// <summary>
			/// Paints a vertical gradient from DarkAlpha black at the top to transparent at the
			/// bottom, with optional rounded corners at each end. With depth 4 and a 20-pixel-wide
			/// strip that is primary and has both shadows, the left corner covers x 0..4, the
			/// gradient band x 4..16 and the right corner x 16..20.
			/// </summary>
			private void PaintBottomShadow(Graphics g, Rectangle screenRect)
			{
				Rectangle clientRect = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
				Rectangle rect = clientRect;
					
				Color darkColor = Color.FromArgb(DarkAlpha, Color.Black);
				Color lightColor = Color.Transparent;

				// paint the left corner
				if (isPrimaryShadow)
				{
					#region Calculate Bounds of the Corner

					rect.Width = ShadowManager.ShadowDepth;
					rect.Height = ShadowManager.ShadowDepth;

					#endregion Calculate Bounds of the Corner

					#region Paint Left Corner
					// The corner is an ellipse 2*depth+1 across, positioned so its center sits
					// just above the square's top right. Filling only the depth-sized square with
					// the radial brush leaves a quarter of the fade. With depth 4 the ellipse is
					// at (0,-5) sized 9x9 and the brush center is (5,-1), so the square is darkest
					// at its top right and fades toward the bottom left.
					GraphicsPath p = new GraphicsPath();
					Rectangle cornerRect = rect;
					cornerRect.Y -= ShadowManager.ShadowDepth + 1;
					cornerRect.Width = 2 * ShadowManager.ShadowDepth + 1; // 4/23/09 - TFS16180
					cornerRect.Height = 2 * ShadowManager.ShadowDepth + 1;
					p.AddEllipse(cornerRect);

					PathGradientBrush pg = new PathGradientBrush(p);
					pg.CenterColor = darkColor;
					pg.SurroundColors = new Color[] { lightColor };
					pg.CenterPoint = new Point(rect.Right + 1, rect.Top - 1); // 4/23/09 - TFS16180

					g.FillRectangle(pg, rect);

					pg.Dispose();
					p.Dispose();
					#endregion Paint Left Corner
				}

				#region Calculate Bounds of the Object Shadow
				rect = clientRect;
				rect.Height = ShadowManager.ShadowDepth;
					
				// Don't paint the part underneath the corner
				if (this.isPrimaryShadow)
				{
					// Starts the band after the left corner, e.g. at x 4 with width W-4 when the
					// depth is 4.
					rect.X += ShadowManager.ShadowDepth;
					rect.Width -= ShadowManager.ShadowDepth;
				} 

				// This object has two shadows, so we need to make the horizontal shadow shorter so the
				// the other shadow's corner can fit.
				if (this.hasBothShadows)
				{
					rect.Width -= ShadowManager.ShadowDepth;
				}
				#endregion Calculate Bounds of the Object Shadow

				#region Paint the Object Shadow
				// A strip no wider than its corners ends up with zero or negative width, and a
				// LinearGradientBrush cannot be built from an empty rectangle, so the band is
				// skipped in that case.
				if (rect.Width > 0)
				{
					LinearGradientBrush brush = new LinearGradientBrush(rect, darkColor, lightColor, LinearGradientMode.Vertical);
					g.FillRectangle(brush, rect);
					brush.Dispose();
				}
				#endregion Paint the Object Shadow

				// Paint the right corner
				if (this.hasBothShadows)
				{
					#region Calculate Bounds of the Corner

					// The right corner takes the last depth pixels, where the band stopped: x
					// 16..20 in a 20-wide strip with depth 4. Its ellipse is at (11,-5) and its
					// brush center at (15,-1), so the dark point is at the top left, facing the
					// right strip above.
					rect.X = clientRect.Right - ShadowManager.ShadowDepth;
					rect.Y = 0;
					rect.Width = ShadowManager.ShadowDepth;
					rect.Height = ShadowManager.ShadowDepth;

					#endregion Calculate Bounds of the Corner

					#region Paint Right Corner
					GraphicsPath p = new GraphicsPath();
					Rectangle cornerRect = rect;
					cornerRect.X -= ShadowManager.ShadowDepth + 1;
					cornerRect.Y -= ShadowManager.ShadowDepth + 1;
					cornerRect.Width = 2 * ShadowManager.ShadowDepth + 1; // 4/23/09 - TFS16180
					cornerRect.Height = 2 * ShadowManager.ShadowDepth + 1; // 4/23/09 - TFS16180
					p.AddEllipse(cornerRect);

					PathGradientBrush pg = new PathGradientBrush(p);
					pg.CenterColor = darkColor;
					pg.SurroundColors = new Color[] { lightColor };
					pg.CenterPoint = new Point(rect.Left - 1, rect.Top - 1); // 4/23/09 - TFS16180

					g.FillRectangle(pg, rect);

					pg.Dispose();
					p.Dispose();
					#endregion Paint Right Corner
				}
			}

			/// <summary>
			/// Paints an optional top corner, then a horizontal gradient that is dark at the left
			/// edge against the outline and transparent at the right. It never draws a far corner,
			/// because the bottom strip paints the corner where the two strips meet.
			/// </summary>
			private void PaintRightShadow(Graphics g, Rectangle screenRect)
			{
				Rectangle clientRect = new Rectangle(0, 0, screenRect.Width, screenRect.Height);
				Rectangle rect = clientRect;

				Color darkColor = Color.FromArgb(DarkAlpha, Color.Black);
				Color lightColor = Color.Transparent;

				#region Paint Left Corner
				if (this.isPrimaryShadow)
				{
					#region Calculate Bounds of the Corner

					rect.Width = ShadowManager.ShadowDepth;
					rect.Height = ShadowManager.ShadowDepth;

					#endregion Calculate Bounds of the Corner

					#region Draw Corner

					// With depth 4 the corner square is (0,0,4,4), the ellipse (-5,0,9,9) and the
					// brush center (-1,3). The fade is therefore darkest at the bottom left, next
					// to the outline's edge.
					GraphicsPath p = new GraphicsPath();
					Rectangle cornerRect = rect;
					cornerRect.X -= ShadowManager.ShadowDepth + 1;
					cornerRect.Width = 2 * ShadowManager.ShadowDepth + 1; // 4/23/09 - TFS16180
					cornerRect.Height = 2 * ShadowManager.ShadowDepth + 1; // 4/23/09 - TFS16180
					p.AddEllipse(cornerRect);

					PathGradientBrush pg = new PathGradientBrush(p);
					pg.CenterColor = darkColor;
					pg.SurroundColors = new Color[] { lightColor };
					pg.CenterPoint = new Point(rect.Left - 1, rect.Bottom - 1); // 4/23/09 - TFS16180

					g.FillRectangle(pg, rect);

					pg.Dispose();
					p.Dispose();
					#endregion Draw Corner
				}
				#endregion Paint Left Corner

				#region Paint Object Shadow

				#region Calculate Bounds of the Object Shadow

				rect = clientRect;
				rect.Width = ShadowManager.ShadowDepth;

				// Don't paint the part underneath the corner
				if (this.isPrimaryShadow)
				{
					// Starts the band below the top corner; a 150-high strip with depth 4 gets a
					// band at y 4 with height 146.
					rect.Y += ShadowManager.ShadowDepth;
					rect.Height -= ShadowManager.ShadowDepth;
				} 

				#endregion Calculate Bounds of the Object Shadow
				
				// The same empty-rectangle guard as the bottom band: strips no taller than their
				// corner draw no band.
				if (rect.Height > 0)
				{
					LinearGradientBrush brush = new LinearGradientBrush(rect, darkColor, lightColor, LinearGradientMode.Horizontal);
					g.FillRectangle(brush, rect);
					brush.Dispose();
				}
				#endregion Paint Object Shadow
			}

			/// <summary>
			/// Determines whether rendering layered windows is supported on this platform
			/// </summary>
			protected static bool IsLayeredWindowSupported
			{
				get
				{
					// OSFeature is queried once and the answer is kept in the static nullable for
					// every strip in the process.
					if (ShadowManager.Shadow.cachedIsLayeredWindowSupported == null)
					{
						ShadowManager.Shadow.cachedIsLayeredWindowSupported = System.Windows.Forms.OSFeature.Feature.IsPresent(System.Windows.Forms.OSFeature.LayeredWindows);
					}

					return ShadowManager.Shadow.cachedIsLayeredWindowSupported.Value;
				}
			}
			#endregion 7/22/09
		}

		/// <summary>
		/// Strip used when the unmanaged-code permission verifies. It is created with WS_EX_LAYERED
		/// where layered windows are supported, and it renders its shadow bitmap through
		/// UpdateLayeredWindow each time its handle is created or its size changes. It also lets
		/// mouse hit tests fall through to whatever lies beneath it.
		/// </summary>
		private class ShadowEx : Shadow
		{
			// 7/22/09 - TFS19513
			#region CONSTRUCTOR
			internal ShadowEx(ShadowManager manager, bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows)
				: base(manager, isPrimaryShadow, isBottomShadow, hasBothShadows) { }
			#endregion //CONSTRUCTOR

			// 7/22/09 - TFS19513
			#region WndProc

			protected override void WndProc(ref System.Windows.Forms.Message message)
			{
				// The base handler fills in MINMAXINFO first. Only the minimum tracking size is
				// then overwritten and the struct copied back to the same native buffer, so a
				// strip only a few pixels thick can actually be that small.
				if (message.Msg == NativeWindowMethods.WM_GETMINMAXINFO)
				{
					// By default, a Form's minimum tracking size (maximum shrink) is at least "mimimum window size" so its
					// a little over 100 pixels wide and tall. We don't want that, so let's just trick Windows into saying
					// our minimum size is 1x1.
					base.WndProc( ref message );

					NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure( message.LParam, typeof(NativeWindowMethods.MINMAXINFO ) );
					mmi.ptMinTrackSize = new NativeWindowMethods.POINT( 1, 1 );
					Marshal.StructureToPtr( mmi, message.LParam, true );

					// Returning zero tells Windows the message was handled.
					message.Result = IntPtr.Zero;
				}
				else if (message.Msg == NativeWindowMethods.WM_NCHITTEST)
				{
					// Tell Windows to ignore drags on us, in case we are partly or entirely under the form we are showing a shadow of.
					// For some reason the hit test takes place at the lower-right corner which is the same lower-right corner the
					// under-formed is trying to use for resizing. This is evident when resizing a form with the shdows showing, so
					// this is a fairly important fix.
					message.Result = (IntPtr)NativeWindowMethods.HTTRANSPARENT;
				}
				else
					base.WndProc( ref message );
			}

			#endregion // WndProc
			#region Base overrides

			#region IsFullTrust

			/// <summary>
			/// Makes OnPaint skip the ControlDark fill whenever layered windows work. It also keeps
			/// the base constructor from setting MinimumSize, since WndProc lowers the minimum size
			/// here instead.
			/// </summary>
			protected override bool IsFullTrust
			{
				get { return true; }
			}

			#endregion //IsFullTrust

			#region CreateParams

			protected override CreateParams CreateParams
			{
				get
				{
					// The layered style has to be present when the window is created, because
					// UpdateLayeredWindow works only on windows that carry WS_EX_LAYERED.
					CreateParams result = base.CreateParams;

					if (ShadowManager.Shadow.IsLayeredWindowSupported)
						result.ExStyle |= NativeWindowMethods.WS_EX_LAYERED;

					return result;
				}
			}

			#endregion //CreateParams

			#region CreateHandle

			protected override void CreateHandle()
			{
				// SET SIZE TO CORRECT SIZE AFTER CreateHandle IS CALLED
				//          System.Forms.Form calls SetBoundsCore which sets the correct size of control before
				//          this.CreateHandle is called which causes the size of the control to be set incorrectly
				//          size is not maintained after invoke of CreateHandle.To fix this keep track of old values 
				//          and return then after handle has been created
				Size oldSize = this.Size;
				base.CreateHandle( );
				this.Size = oldSize;
				// Rendering runs after the size is restored, so InitializeLayeredWindow draws the
				// bitmap at the intended dimensions.
				this.InitializeLayeredWindowSafe( );
			}
			#endregion //CreateHandle

			#endregion //Base overrides
			#region Methods
			#region InitializeLayeredWindowSafe
			/// <summary>
			/// Does nothing until a handle exists, which is why CreateHandle calls it again once
			/// the handle is made; OnSizeChanged and the Opacity setter also call it. The assert is
			/// attempted only where Utilities.CanAssert allows it, and a SecurityException leaves
			/// the window without fresh content.
			/// </summary>
			internal void InitializeLayeredWindowSafe( )
			{
				if ( ! this.IsHandleCreated )
					return;

				if ( ShadowManager.Shadow.IsLayeredWindowSupported )
				{
					SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );


					try
					{
						if ( Utilities.CanAssert )
							perm.Assert( );
						InitializeLayeredWindow( );
					}
					catch ( SecurityException ) { }
				}
			}

			#endregion //InitializeLayeredWindowSafe
			#region InitializeLayeredWindow
			/// <summary>
			/// Initialize native layered window support  
			/// </summary>
			private void InitializeLayeredWindow( )
			{
				// Draws the strip into a 32bpp ARGB bitmap the size of the window, converts it to
				// a GDI bitmap and selects it into a memory DC compatible with the screen. It then
				// hands that DC to UpdateLayeredWindow with per-pixel alpha at the window's
				// current location. Each native object is kept in a local so the finally block can
				// release whichever ones were obtained.
				Bitmap composite = null;

				IntPtr screenDC = IntPtr.Zero;
				IntPtr memoryDC = IntPtr.Zero;
				IntPtr hBitmap = IntPtr.Zero;
				IntPtr hBitmapOld = IntPtr.Zero;

				try
				{
					Point location = this.Location;
					Size ownerSize = this.Size;
					composite = new Bitmap( ownerSize.Width, ownerSize.Height, PixelFormat.Format32bppArgb );

					// 10/5/07 - BR27497
					// Cache the background
					//
					using ( Graphics graphics = Graphics.FromImage( composite ) )
					{
						// Bounds is passed only for its size; DrawShadows paints at origin 0,0 of
						// the bitmap.
						this.DrawShadows( graphics, this.Bounds );
					}

					// UpdateLayeredWindow...
					//
					NativeWindowMethods.SIZE size = NativeWindowMethods.SIZE.FromSize( ownerSize );
					NativeWindowMethods.POINT pointSource = new NativeWindowMethods.POINT( 0, 0 );
					NativeWindowMethods.POINT topPos = NativeWindowMethods.POINT.FromPoint( location );
					IntPtr hForm = Handle;
					NativeWindowMethods.BLENDFUNCTION b = new NativeWindowMethods.BLENDFUNCTION( );
					b.BlendOp = NativeWindowMethods.AC_SRC_OVER;
					b.BlendFlags = 0;
					// A constant alpha of 255 adds no global fade, so transparency comes only from
					// the bitmap's own alpha, which already includes Opacity through DarkAlpha.
					b.SourceConstantAlpha = 255;
					// 7/22/09 - TFS19513
					// The bitmap has an alpha channel.
					b.AlphaFormat = NativeWindowMethods.AC_SRC_ALPHA;

					screenDC = NativeWindowMethods.GetDC( IntPtr.Zero );
					// Fully transparent black is passed as the background color for the conversion
					// to a GDI bitmap.
					hBitmap = composite.GetHbitmap( Color.FromArgb( 0 ) );
					memoryDC = NativeWindowMethods.CreateCompatibleDC( screenDC );
					hBitmapOld = NativeWindowMethods.SelectObject( memoryDC, hBitmap );

					// A source point of 0,0 takes the whole bitmap from its top left, and
					// ULW_ALPHA makes Windows apply the blend function.
					NativeWindowMethods.UpdateLayeredWindow( hForm, screenDC, ref topPos, ref size, memoryDC,
						ref pointSource, 0, ref b, NativeWindowMethods.ULW_ALPHA );
				}
				finally
				{
					// Resources are released in reverse order of acquisition: the memory DC gets
					// its original bitmap back before it is deleted, so hBitmap is no longer
					// selected into any DC when it is deleted.
					if ( memoryDC != IntPtr.Zero )
					{
						// select the previous bitmap to finish clean-up
						NativeWindowMethods.SelectObject( memoryDC, hBitmapOld );
						NativeWindowMethods.DeleteDC( memoryDC );
					}

					if ( hBitmap != IntPtr.Zero )
						NativeWindowMethods.DeleteObject( hBitmap );

					if ( screenDC != IntPtr.Zero )
						NativeWindowMethods.ReleaseDC( IntPtr.Zero, screenDC );

					if ( composite != null )
						composite.Dispose( );
				} //finally
			} //InitializeLayeredWindow
			#endregion //InitializeLayeredWindow
			#endregion //Methods

            // 7/22/09 - TFS19513
            #region Base Class Overrides

			#region OnSizeChanged
			protected override void OnSizeChanged( EventArgs e )
			{
				// Skipped while the handle is being recreated, because CreateHandle renders again
				// once the new handle exists.
				if ( ! RecreatingHandle )
					InitializeLayeredWindowSafe( );
				base.OnSizeChanged( e );
			}
			#endregion //OnSizeChanged

			#endregion //Base Class Overrides
		}
		#endregion CacheShadow

        #region CONSTRUCTORS
        /// <summary>
        /// Constructor for ShadowManager to be used in partial trust.
        /// </summary>
        /// <param name="formToShadow">The form to add shadows to.</param>
        /// <param name="exclusionRect">The region on the screen where no shadow is shown.</param>
        public ShadowManager(Form formToShadow, Rectangle exclusionRect)
        {
            // Tracks a live form: its Bounds become the shadow outline, and its Disposed,
            // LocationChanged and SizeChanged events keep the strips in place. All four strips are
            // created, each with hasBothShadows true.
            if (formToShadow == null)
                throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_148"));

            if (formToShadow.IsDisposed)
                throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_149"));

            this.formToShadow = formToShadow;
            this.exclusionRect = exclusionRect;

            this.formToShadow.Disposed += new EventHandler(OnFormDisposed);
            this.formToShadow.LocationChanged += new EventHandler(OnFormLocationChanged);
            this.formToShadow.SizeChanged += new EventHandler(OnFormSizeChanged);

            // The trust check is a probe: if VerifyPermission throws, the manager falls back to
            // plain Shadow forms.
            bool isFullTrust = false;
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            try
            {
                Utilities.VerifyPermission(perm);
                isFullTrust = true;
            }
            catch { }

            try
            {
                if (isFullTrust == true)
                    this.rightShadow1 = this.CreateUnmanagedShadowForm(true, false, true);
                else
                    this.rightShadow1 = new Shadow(this, true, false, true);
                // Making the tracked form the owner keeps each strip above that form in z-order
                // and ties the strip's lifetime and minimizing to it.
                this.rightShadow1.Owner = this.formToShadow;

                if (isFullTrust == true)
                    this.rightShadow2 = this.CreateUnmanagedShadowForm(false, false, true);
                else
                    this.rightShadow2 = new Shadow(this, false, false, true);
                this.rightShadow2.Owner = this.formToShadow;

                if (isFullTrust == true)
                    this.bottomShadow1 = this.CreateUnmanagedShadowForm(true, true, true);
                else
                    this.bottomShadow1 = new Shadow(this, true, true, true);
                this.bottomShadow1.Owner = this.formToShadow;

                if (isFullTrust == true)
                    this.bottomShadow2 = this.CreateUnmanagedShadowForm(false, true, true);
                else
                    this.bottomShadow2 = new Shadow(this, false, true, true);
                this.bottomShadow2.Owner = this.formToShadow;

                // The strips are positioned but not shown, because show is still false; they stay
                // hidden until Show is called.
                this.PositionShadowWindows();
            }
            catch { }
        }

        /// <summary>
        /// Reached only after the trust probe has succeeded.
        /// </summary>
        private Shadow CreateUnmanagedShadowForm(bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows)
        {
            return new ShadowEx(this, isPrimaryShadow, isBottomShadow, hasBothShadows);
        }
        #endregion // CONSTRUCTORS

        #region Member variables

        /// <summary>
        /// Strip thickness in pixels with layered windows (soft gradient) and without them (solid
        /// ControlDark); ShadowDepth picks one of the two.
        /// </summary>
        private const int LAYERED_SHADOW_DEPTH = 4;
        private const int NONLAYERED_SHADOW_DEPTH = 2;

        /// <summary>
        /// rightShadow1 and bottomShadow1 hold the whole side or, when the exclusion rectangle cuts
        /// it, the part before the gap. rightShadow2 and bottomShadow2 hold the part after the gap
        /// and are hidden otherwise. The rectangle-based constructor can leave a pair null.
        /// </summary>
        private Shadow rightShadow1;
        private Shadow rightShadow2;
        private Shadow bottomShadow1;
        private Shadow bottomShadow2;

        /// <summary>
        /// Set only by the form-tracking constructor; when non-null, its Bounds take priority over
        /// shadowRect in PositionShadowWindows.
        /// </summary>
        private Form formToShadow;
        /// <summary>
        /// Set only by the rectangle-based constructor. It owns the strips, and when formToShadow
        /// is null it must be non-null for positioning to run.
        /// </summary>
        private Form owningForm;
        /// <summary>
        /// True between Show and Hide. PositionShadowWindows shows strips only while it is set, but
        /// still resizes and hides them when it is not.
        /// </summary>
        private bool show;

        /// <summary>
        /// Screen outline used when no form is tracked.
        /// </summary>
        private Rectangle shadowRect = Rectangle.Empty;
        private Rectangle exclusionRect = Rectangle.Empty;

        /// <summary>
        /// Multiplier in [0,1] applied to the shadow alpha; only layered strips read it.
        /// </summary>
        double opacity = 1.0;

        #endregion Member variables

        #region CONSTRUCTOR

        /// <summary>
        /// Initializes a <see cref="ShadowManager"/> for the given <see cref="Form"/>.
        /// </summary>
        /// <param name="owningForm">Form that will be displayed with a shadow.</param>
        /// <param name="shadowRect">The screen rectangle that the shadows are placed around.</param>
        /// <param name="exclusionRect">The region on the screen to cut out from around the exclusion rect so as to allow us to draw maintaining our z-order.</param>
        /// <param name="rightShadow">Indicates whether or not to show a Right Shadow.</param>
        /// <param name="bottomShadow">Indicates whether or not to show a Bottom Shadow.</param>
        public ShadowManager( Form owningForm, Rectangle shadowRect, Rectangle exclusionRect, bool rightShadow, bool bottomShadow )
        {
            // Shadows a fixed screen rectangle rather than a tracked form, creating each pair only
            // when requested. Each strip learns through hasBothShadows whether the other side
            // exists. No form events are hooked, so the caller moves the shadow through
            // ShadowRect, ExclusionRect or Show.
            if ( owningForm == null )
                throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_150" ) );

            if ( owningForm.IsDisposed )
                throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_151" ) );

            this.owningForm = owningForm;
            this.shadowRect = shadowRect;
            this.exclusionRect = exclusionRect;

            bool isFullTrust = false;
            SecurityPermission perm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
            try
            {
                Utilities.VerifyPermission( perm );
                isFullTrust = true;
            }
            catch { }

            try
            {
                if ( rightShadow )
                {
                    if ( isFullTrust == true )
                        this.rightShadow1 = this.CreateUnmanagedShadowForm( true, false, bottomShadow );
                    else
                        this.rightShadow1 = new Shadow( this, true, false, bottomShadow );
                    this.rightShadow1.Owner = this.owningForm;

                    if ( isFullTrust == true )
                        this.rightShadow2 = this.CreateUnmanagedShadowForm( false, false, bottomShadow );
                    else
                        this.rightShadow2 = new Shadow( this, false, false, bottomShadow );
                    this.rightShadow2.Owner = this.owningForm;
                }

                if ( bottomShadow )
                {
                    if ( isFullTrust == true )
                        this.bottomShadow1 = this.CreateUnmanagedShadowForm( true, true, rightShadow );
                    else
                        this.bottomShadow1 = new Shadow( this, true, true, rightShadow );
                    this.bottomShadow1.Owner = this.owningForm;

                    if ( isFullTrust == true )
                        this.bottomShadow2 = this.CreateUnmanagedShadowForm( false, true, rightShadow );
                    else
                        this.bottomShadow2 = new Shadow( this, false, true, rightShadow );
                    this.bottomShadow2.Owner = this.owningForm;
                }

                this.PositionShadowWindows( );
            }
            catch { }
        }

        #endregion // CONSTRUCTOR

        #region Public properties

        #region ExclusionRect
        public Rectangle ExclusionRect
        {
            get
            {
                return this.exclusionRect;
            }
            set
            {
                // Equal values are ignored so repeated assignments do not move or re-render the
                // strips.
                if (value != this.exclusionRect)
                {
                    this.exclusionRect = value;
                    this.PositionShadowWindows();
                }
            }
        }
        #endregion ExclusionRect

        #region Opacity
        public double Opacity
        {
            get { return this.opacity; }
            set
            {
                // The comparison uses the raw value before clamping. Assigning 1.5 while opacity
                // is 1.0 therefore still re-renders, with the stored value clamped back to 1.0.
                if (value != this.opacity)
                {
                    value = Math.Max(value, 0.0);
                    value = Math.Min(value, 1.0);

                    this.opacity = value;

                    // Only layered strips read Opacity, through DarkAlpha during
                    // InitializeLayeredWindow. Plain Shadow forms keep their solid fill and are
                    // skipped.
                    if (this.rightShadow1 is ShadowEx)
                        ((ShadowEx)this.rightShadow1).InitializeLayeredWindowSafe();

                    if (this.rightShadow2 is ShadowEx)
                        ((ShadowEx)this.rightShadow2).InitializeLayeredWindowSafe();

                    if (this.bottomShadow1 is ShadowEx)
                        ((ShadowEx)this.bottomShadow1).InitializeLayeredWindowSafe();

                    if (this.bottomShadow2 is ShadowEx)
                        ((ShadowEx)this.bottomShadow2).InitializeLayeredWindowSafe();
                }
            }
        }
        #endregion Opacity

        #region ShadowDepth

        internal static int ShadowDepth
        {
            get
            {
                // Starts at the 2-pixel depth and upgrades to 4 only when the OS has layered
                // windows and the unmanaged-code permission verifies. Because the result is cached
                // statically, every manager in the process uses the same depth.
                if (ShadowManager.cachedShadowDepth < 0)
                {
                    ShadowManager.cachedShadowDepth = ShadowManager.NONLAYERED_SHADOW_DEPTH;

                    // 3/21/05 BR02878
                    if (System.Windows.Forms.OSFeature.Feature.IsPresent(System.Windows.Forms.OSFeature.LayeredWindows))
                    {
                        try
                        {
                            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                            Utilities.VerifyPermission(perm);
                            ShadowManager.cachedShadowDepth = ShadowManager.LAYERED_SHADOW_DEPTH;
                        }
                        catch { }
                    }
                }

                return ShadowManager.cachedShadowDepth;
            }
        }
        #endregion ShadowDepth

        #region ShadowRect

        public Rectangle ShadowRect
        {
            get
            {
                return this.shadowRect;
            }
            set
            {
                // As with ExclusionRect, only a changed value triggers repositioning.
                if (value != this.shadowRect)
                {
                    this.shadowRect = value;
                    this.PositionShadowWindows();
                }
            }
        }
        #endregion ShadowRect

        #region FormToShadow
        /// <summary>
        /// Get the form to shadow in partial trust.
        /// </summary>
        public Form FormToShadow
        {
            get { return this.formToShadow; }
        }
        #endregion // FormToShadow

        #endregion

        #region Public Functions

        #region Hide
        /// <summary>
        /// Hides the shadows.
        /// </summary>
        public void Hide()
        {
            // Clearing show first means later moves, resizes or rectangle changes still reposition
            // the strips without showing them again.
            this.show = false;

            if (this.rightShadow1 != null)
                this.rightShadow1.Hide();

            if (this.rightShadow2 != null)
                this.rightShadow2.Hide();

            if (this.bottomShadow1 != null)
                this.bottomShadow1.Hide();

            if (this.bottomShadow2 != null)
                this.bottomShadow2.Hide();
        }
        #endregion Hide

        #region Refresh

        /// <summary>
        /// Each pair is null-checked because the rectangle-based constructor may create only one of
        /// them.
        /// </summary>
        public void Refresh()
        {
            if (this.rightShadow1 != null)
                this.rightShadow1.Refresh();

            if (this.rightShadow2 != null)
                this.rightShadow2.Refresh();

            if (this.bottomShadow1 != null)
                this.bottomShadow1.Refresh();

            if (this.bottomShadow2 != null)
                this.bottomShadow2.Refresh();
        }

        #endregion //Refresh

        #region Show
        /// <summary>
        /// Shows the shadows for the form.  If the shadows are already visible, this function will
        /// only reposition the shadows, it will not recompute the image.
        /// </summary>
        public void Show()
        {
            // Passes the stored rectangles, so this call has an effect only when the shadows are
            // currently hidden.
            this.Show(this.exclusionRect, this.shadowRect);
        }

        /// <summary>
        /// Call this function when something has changed that means that we' need to repaint the shadow image.
        /// </summary>
        public void Show(Rectangle exclusionRect, Rectangle shadowRect)
        {
            // Repositions when either rectangle changed or the shadows were hidden. Calling Show
            // twice in a row with the same rectangles therefore positions and shows them once.
            bool invalidateShadow = exclusionRect != this.exclusionRect || shadowRect != this.shadowRect || this.show == false;
            if (invalidateShadow)
            {
                this.exclusionRect = exclusionRect;
                this.shadowRect = shadowRect;

                this.show = true;

                this.PositionShadowWindows();
            }
        }
        #endregion Show

        #endregion

        #region Protected Functions

        #region My Dispose
        /// <summary>
        /// Each strip is hidden before disposal and its field nulled, so later Hide, Refresh or
        /// PositionShadowWindows calls skip it.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.rightShadow1 != null)
            {
                this.rightShadow1.Hide();
                this.rightShadow1.Dispose();
                this.rightShadow1 = null;
            }

            if (this.rightShadow2 != null)
            {
                this.rightShadow2.Hide();
                this.rightShadow2.Dispose();
                this.rightShadow2 = null;
            }

            if (this.bottomShadow1 != null)
            {
                this.bottomShadow1.Hide();
                this.bottomShadow1.Dispose();
                this.bottomShadow1 = null;
            }

            if (this.bottomShadow2 != null)
            {
                this.bottomShadow2.Hide();
                this.bottomShadow2.Dispose();
                this.bottomShadow2 = null;
            }

            // Unhook from the events
            if (this.formToShadow != null)
            {
                // Removing with newly created delegates works because delegates compare equal by
                // target and method, so the form stops raising these handlers on the manager.
                this.formToShadow.Disposed -= new EventHandler(this.OnFormDisposed);
                this.formToShadow.LocationChanged -= new EventHandler(this.OnFormLocationChanged);
                this.formToShadow.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
                this.formToShadow = null;
            }
        }
        #endregion My Dispose

        #endregion

        #region Private Functions

        #region OnFormDisposed
        /// <summary>
        /// Ties the manager's lifetime to the tracked form: once the form is disposed, the manager
        /// disposes itself.
        /// </summary>
        private void OnFormDisposed(object sender, EventArgs e)
        {
            Dispose();
        }
        #endregion OnFormDisposed

        #region OnFormLocationChanged

        /// <summary>
        /// Moves keep the strips against the form's edges; while show is false they are
        /// repositioned but stay hidden.
        /// </summary>
        private void OnFormLocationChanged(object sender, EventArgs e)
        {
            this.PositionShadowWindows();
        }
        #endregion OnFormLocationChanged

        #region OnFormSizeChanged
        private void OnFormSizeChanged(object sender, EventArgs e)
        {
            this.PositionShadowWindows();
        }
        #endregion OnFormSizeChanged

        #region PositionShadowWindows
        /// <summary>
        /// Builds each side's strip from the outline, then splits it around exclusionRect. With
        /// bounds (100,100,200,150) and depth 4, the right strip is (300,104,4,146), starting depth
        /// pixels down for an offset look. The bottom strip is (104,250,200,4) and covers the
        /// bottom-right corner where the two meet.
        /// </summary>
        private void PositionShadowWindows()
        {
            Rectangle bounds;
            // A tracked form's current Bounds come first. The stored shadowRect is used only for
            // the rectangle-based constructor, and with neither form set there is nothing to
            // position.
            if (this.formToShadow != null)
                bounds = this.formToShadow.Bounds;
            else
            {
                if (owningForm == null)
                    return;

                bounds = this.shadowRect;
            }

            // The rect used to define the location and size of the shadow.
            Rectangle shadowRect = new Rectangle();

            // The rect for the second half of the shadow under the exclusion rect
            Rectangle tmpRect;

            if (this.rightShadow1 != null)
            {
                int shadowDepth = ShadowManager.ShadowDepth;
                shadowRect.X = bounds.Right;
                shadowRect.Y = bounds.Top + shadowDepth; // This is so that we clip off the upper corner where another shadow would be
                shadowRect.Width = shadowDepth;
                // Math.Max keeps an outline shorter than the depth from producing a negative
                // height.
                shadowRect.Height = Math.Max(0, bounds.Height - shadowDepth);

                // When the exclusion crosses the strip, the part above it goes to rightShadow1 and
                // the part below to rightShadow2. An exclusion of (250,150,100,40) against the
                // strip (300,104,4,146) gives (300,104,4,46) and (300,190,4,60).
                if (shadowRect.IntersectsWith(this.exclusionRect))
                {
                    if (this.exclusionRect.Top > shadowRect.Top)
                    {
                        tmpRect = shadowRect;
                        tmpRect.Height = this.exclusionRect.Top - shadowRect.Top;
                        Shadow.ReconstructCachedCompositeImage(tmpRect);
                        this.rightShadow1.Bounds = tmpRect;

                        // 7/22/09 - TFS19513
                        this.rightShadow1.IsPrimaryShadow = true;

                        // Strips are moved and resized even while hidden, but are shown and
                        // repainted only while show is set.
                        if (this.show)
                        {
                            this.rightShadow1.ShowNoActivate();
                            this.rightShadow1.Refresh();
                        }
                    }
                    else
                        this.rightShadow1.Hide();

                    // rightShadow2 keeps the isPrimaryShadow false it was built with, so the lower
                    // piece starts at full strength right at the exclusion's bottom edge.
                    if (this.exclusionRect.Bottom < shadowRect.Bottom)
                    {
                        tmpRect = shadowRect;
                        tmpRect.Y = this.exclusionRect.Bottom;
                        tmpRect.Height = shadowRect.Bottom - this.exclusionRect.Bottom;
                        Shadow.ReconstructCachedCompositeImage(tmpRect);
                        this.rightShadow2.Bounds = tmpRect;

                        if (this.show)
                        {
                            this.rightShadow2.ShowNoActivate();
                            this.rightShadow2.Refresh();
                        }
                    }
                    else
                        this.rightShadow2.Hide();
                }
                else
                {
                    // Check to see if the exclusion rect is in the top-right corner of us.
                    if (this.exclusionRect.IsEmpty == false &&
                        this.exclusionRect.Bottom == bounds.Top &&
                        this.exclusionRect.Right == bounds.Right)
                    {
                        // 7/22/09 - TFS19513
                        this.rightShadow1.IsPrimaryShadow = false;

                        // If so, make up for the hole we will have in the top part of the shadow
                        shadowRect.Height += shadowRect.Top - bounds.Top;
                        // The strip then runs from the outline's top, e.g. (300,100,4,150) instead
                        // of (300,104,4,146), filling the notch under the exclusion's right end,
                        // and it draws no rounded corner.
                        shadowRect.Y = bounds.Y;
                    } // 7/22/09 - TFS19513
                    else
                    {
                        this.rightShadow1.IsPrimaryShadow = true;
                    }

                    Shadow.ReconstructCachedCompositeImage(shadowRect);
                    this.rightShadow1.Bounds = shadowRect;

                    if (this.show)
                    {
                        this.rightShadow1.ShowNoActivate();
                        this.rightShadow1.Refresh();
                    }

                    // The right side is whole in this branch, so the second piece is hidden.
                    this.rightShadow2.Hide();
                }
            }

            if (this.bottomShadow1 != null)
            {
                int shadowDepth = ShadowManager.ShadowDepth;
                shadowRect.X = bounds.Left + shadowDepth;
                shadowRect.Y = bounds.Bottom;
                // With a right strip present, the bottom strip extends depth pixels past the
                // outline's right edge to cover the meeting corner. Bounds (100,100,200,150) give
                // (104,250,200,4), ending at 304 like the right strip; without a right strip it is
                // 196 wide and ends at 300.
                if (this.rightShadow1 != null)
                    shadowRect.Width = bounds.Width;
                else
                    shadowRect.Width = bounds.Width - shadowDepth;
                shadowRect.Width = Math.Max(0, shadowRect.Width);
                shadowRect.Height = shadowDepth;

                // Splits around the exclusion in the same way as the right side. With exclusion
                // (150,240,80,30), the left piece is (104,250,46,4) and the right piece is
                // (230,250,74,4).
                if (shadowRect.IntersectsWith(this.exclusionRect))
                {
                    if (this.exclusionRect.Left > shadowRect.Left)
                    {
                        tmpRect = shadowRect;
                        tmpRect.Width = this.exclusionRect.Left - shadowRect.Left;
                        Shadow.ReconstructCachedCompositeImage(tmpRect);
                        this.bottomShadow1.Bounds = tmpRect;

                        // 7/22/09 - TFS19513
                        this.bottomShadow1.IsPrimaryShadow = true;
                        // The left piece ends at the gap, so it must not reserve room for a far
                        // corner. bottomShadow2 keeps its constructed hasBothShadows and so draws
                        // that corner at its right end when a right strip exists.
                        this.bottomShadow1.HasBothShadows = false;
                        
                        if (this.show)
                        {
                            this.bottomShadow1.ShowNoActivate();
                            this.bottomShadow1.Refresh();
                        }
                    }
                    else
                        this.bottomShadow1.Hide();

                    // Compares against the outline's right edge, not the strip's, so a right piece
                    // exists whenever the exclusion stops short of the outline's right side.
                    if (this.exclusionRect.Right < bounds.Right)
                    {
                        tmpRect = shadowRect;
                        tmpRect.X = this.exclusionRect.Right;
                        tmpRect.Width = shadowRect.Right - this.exclusionRect.Right;
                        Shadow.ReconstructCachedCompositeImage(tmpRect);
                        this.bottomShadow2.Bounds = tmpRect;

                        if (this.show)
                        {
                            this.bottomShadow2.ShowNoActivate();
                            this.bottomShadow2.Refresh();
                        }
                    }
                    else
                        this.bottomShadow2.Hide();
                }
                else
                {
                    // Check to see if the exclusion rect is to the left of us.
                    if (this.exclusionRect.IsEmpty == false &&
                        this.exclusionRect.Right <= bounds.Left &&
                        this.exclusionRect.Bottom >= (bounds.Top + 1))
                    {
                        // 7/22/09 - TFS19513
                        this.bottomShadow1.IsPrimaryShadow = false;

                        // If so, make up for the hole we will have in the left part of the shadow
                        shadowRect.Width += shadowRect.Left - bounds.Left;
                        // The strip now reaches the outline's left edge beside an exclusion that
                        // ends at or before it, e.g. (100,250,204,4) instead of (104,250,200,4),
                        // and it draws no left corner.
                        shadowRect.X = bounds.X;
                    } // 7/22/09 - TFS19513
                    else
                    {
                        this.bottomShadow1.IsPrimaryShadow = true;
                    }

                    Shadow.ReconstructCachedCompositeImage(shadowRect);
                    this.bottomShadow1.Bounds = shadowRect;

                    // 7/22/09 - TFS19513
                    this.bottomShadow1.HasBothShadows = true;

                    // HasBothShadows has just been set back to true, undoing the false a previous
                    // split may have left, whether or not a right strip exists.
                    if (this.show)
                    {
                        this.bottomShadow1.ShowNoActivate();
                        this.bottomShadow1.Refresh();
                    }

                    // The bottom side is whole in this branch, so the second piece is hidden.
                    this.bottomShadow2.Hide();
                }
            }
        }
        #endregion PositionShadowWindows

        #endregion
    }
}
