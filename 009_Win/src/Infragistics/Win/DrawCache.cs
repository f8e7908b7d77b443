using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.Versioning;
using System.Reflection;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a cache of graphics objects used
	/// in rendering operations
	/// </summary>
	public sealed class DrawCache : IDisposable, IDrawCache
	{
		private bool disposed;
		private bool graphicsInitialized;
		private bool isPrint;
		private bool doubleBuffer;

		private static bool OSVersionChecked = false;
		// Check to see if we are on WinNT or Win98 or greater
		private static bool isAlphaBlendingPossible = true;

		internal static Color MonochromeForeColor = Color.Black;
		internal static Color MonochromeBackColor = Color.White;

		private Rectangle invalidArea;
		private Rectangle overallArea;
		private Graphics graphics;
		private Graphics doubleBufferGraphics;
		private Bitmap doubleBufferBitmap;
		// Used to draw directly into an hdc for alphablended operations
		//
		private NativeMemoryDCData consolidatedDC;
		private NativeMemoryDCData stagingDC;
		private StagingContext stagingContext;

		private Color backBrushColor;
		private Color textBrushColor;
		private Color hatchBrushColor1;
		private Color hatchBrushColor2;
		private HatchStyle hatchStyle;
		private HatchBrush hatchBrush;
		private Brush backBrush;
		private Brush textBrush;
		private Pen[] pen;
		private Color[] penColor;
		
		private Font fontBaseScaled;
		private Font fontBase;
		private float graphicsPageScale;

		private AlphaBlendMode alphaBlendMode;
		private int isAlphaBlendingSupported = -1;

		private readonly int MaxPenTypes = 15;

		private Dictionary<uint, StringFormat> stringFormats;
		private StringFormat lastStringFormat;
		private uint lastStringFormatHash;
		private UIElement mainElement;

		private List<ImageResource> cachedImageResources;

		private ColorRenderMode colorRenderMode;
		private bool preventBackgroundRendering;
		private bool useGrayScaleColors;
		private bool useMonochromeColors;
		private List<Font> fontCache;

		private TextRenderingMode textRenderingMode;

		private bool forceUseMainGraphics; 

		private bool preventAlphaBlendGraphics;

		private struct StagingContext
		{
			private bool commited;
			private Rectangle rect;

			// Used to draw backgrounds
			//
			private short alphaLevel;

			internal StagingContext( ref UIElementDrawParams drawParams, Rectangle rect )
			{
				this.rect			= rect;
				this.alphaLevel	= drawParams.DrawPhaseAlphaLevel;
				this.commited = false;
			}

			internal bool Committed
			{
				get{ return this.commited; }
				set{ this.commited = value; }
			}

			internal short AlphaLevel
			{
				get{ return this.alphaLevel; }
			}

			internal Rectangle Rect
			{
				get{ return this.rect; }
			}
			internal bool IsCompatible(ref StagingContext newContext)
			{
				if (this.alphaLevel != newContext.alphaLevel)
					return false;
				if (this.rect != newContext.rect)
					return false;

				return true;
			}
		}

		private class ImageResource
		{
			public string resourceName;
			public Assembly assembly;
			public Image image;
			public Stream stream;
		}

		private struct NativeMemoryDCData
		{
			internal IntPtr hdc;
			internal IntPtr hbitmap;
			internal IntPtr hbitmapOld;
			internal Graphics graphics;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="element">UIElement</param>
		/// <param name="alphaBlendMode">Which preferred alpha blend mode to use</param>
		/// <param name="doubleBuffer"></param>
		public DrawCache( Graphics graphics, UIElement element, AlphaBlendMode alphaBlendMode, bool doubleBuffer )
		{
			this.mainElement = element;
			ControlUIElementBase controlElement = element.ControlElement;
			this.isPrint = controlElement.IsPrint;
			this.doubleBuffer = doubleBuffer;
			this.textRenderingMode = controlElement.TextRenderingMode;

			this.colorRenderMode = controlElement.IsPrint ? controlElement.PrintColorMode :
				Infragistics.Win.ColorRenderMode.Color;

			// Disable AlphaBlending on printed graphics
			// since it can cause undesirable pallette issues
			//
			this.isAlphaBlendingSupported = ( alphaBlendMode == AlphaBlendMode.Optimized ||
				this.IsPrint ) ? 0 : 1;

			this.alphaBlendMode = this.IsPrint ? AlphaBlendMode.Disabled : alphaBlendMode;

			this.graphics = graphics;
			this.doubleBufferGraphics = null;
			this.doubleBufferBitmap = null;
			
			// NOTE: consolidatedDC and stagingDC must be zero'ed otherwise
			// DisposeDoubleBuffer will fail if for instance InitializeGraphics
			// throws an exception
			//
			this.consolidatedDC = new NativeMemoryDCData();
			this.stagingDC = new NativeMemoryDCData();

			this.backBrushColor = Color.Empty;
			this.textBrushColor = Color.Empty;
			this.backBrush = null;
			this.textBrush = null;
			this.hatchBrush = null;

			this.pen = new Pen[this.MaxPenTypes];
			this.penColor = new Color[this.MaxPenTypes];

			this.stagingContext.Committed = true;

			DrawUtility.BeginGraphicsCaching();

			// set up state for rendering
			//
			this.preventBackgroundRendering = this.isPrint && 
				this.colorRenderMode == ColorRenderMode.Monochrome;

			this.useGrayScaleColors	= this.isPrint && this.colorRenderMode == ColorRenderMode.GrayScale;
			this.useMonochromeColors	= this.isPrint && this.colorRenderMode == ColorRenderMode.Monochrome;
			
			this.graphicsPageScale	= this.graphics.PageScale;

			this.fontBase			= controlElement.Control.Font;

			this.forceUseMainGraphics = this.IsPrint || AlphaBlendMode.Optimized == this.AlphaBlendMode;
		}

		/// <summary>
		/// Destructor. Ensures free state is called. 
		/// </summary>
		~DrawCache()
		{
			this.FreeState();
		}

		/// <summary>
		/// Releases all memory maintained internally by the DrawCache.
		/// </summary>
		public void Dispose()
		{
			this.FreeState();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases all memory and resources used by DrawCache object.
		/// </summary>
		private void FreeState()
		{
			if ( this.disposed )
				return;

			this.disposed = true;

			DrawUtility.EndGraphicsCaching();

			this.FlushCachedGraphics();

			if ( this.fontBaseScaled != null &&
				this.fontBaseScaled != this.fontBase )
			{
				this.fontBaseScaled.Dispose();
				this.fontBaseScaled = null;
			}

			// Dispose the double buffer before the other members are disposed below.
			//
			this.DisposeDoubleBuffer();

			if ( this.consolidatedDC.hdc != IntPtr.Zero ||
				this.stagingDC.hdc != IntPtr.Zero )
			{
				DisposeNativeWindowMethods( ref this.consolidatedDC );
				DisposeNativeWindowMethods( ref this.stagingDC );
			}

			if ( this.fontCache != null )
			{
				foreach ( Font font in this.fontCache )
					font.Dispose( );

				this.fontCache.Clear( );
			}

			if (this.backBrush != null)
			{
				this.backBrush.Dispose();
				this.backBrush = null;
			}

			for (int i = 0; i < this.MaxPenTypes; i++)
			{
				if (this.pen[i] != null)
				{
					this.pen[i].Dispose();
					this.pen[i] = null;
				}
			}

			if (this.textBrush != null)
			{
				this.textBrush.Dispose();
				this.textBrush = null;
			}

			if (this.hatchBrush != null)
			{
				this.hatchBrush.Dispose();
				this.hatchBrush = null;
			}

			// dispose of cached string formats
			//
			this.lastStringFormat = null;
			this.lastStringFormatHash = UInt32.MaxValue;
			if ( this.stringFormats != null )
			{
				foreach ( StringFormat stringFormat in this.stringFormats.Values ) 
					stringFormat.Dispose( );

				this.stringFormats = null;
			}

			// Dispose the images used by the UI Element renderers
			if ( this.cachedImageResources != null )
			{
				foreach ( ImageResource resource in this.cachedImageResources )
				{
					if ( resource.image != null )
						resource.image.Dispose( );

					if ( resource.stream != null )
						resource.stream.Close( );
				}

				this.cachedImageResources = null;
			}
		}

		#region ControlElemTextRenderingMode

		internal bool IsPrint
		{
			get
			{
				return this.isPrint;
			}
		}

		internal TextRenderingMode ControlElemTextRenderingMode
		{
			get
			{
				return this.textRenderingMode;
			}
		}

		#endregion //ControlElemTextRenderingMode

		#region IsAlphaBlendingPossible

		internal static bool IsAlphaBlendingPossible
		{
			get
			{
				if ( DrawCache.isAlphaBlendingPossible && ! DrawCache.OSVersionChecked )
				{
					DrawCache.OSVersionChecked = true;
					
					// Check to see if we are on WinNT or Win98 or greater
					switch ( System.Environment.OSVersion.Platform )
					{
						case PlatformID.Win32S:
							DrawCache.isAlphaBlendingPossible = false;
							break;
						case PlatformID.Win32Windows:
							break;
						case PlatformID.Win32NT:
							if( System.Environment.OSVersion.Version < new Version( 5,0 ) )
								DrawCache.isAlphaBlendingPossible = false;
							break;
					}
				}
				
				return DrawCache.isAlphaBlendingPossible;
			}
		}

		#endregion // IsAlphaBlendingPossible

		internal bool IsAlphaBlendingSupported
		{
			get
			{
				if ( -1 == this.isAlphaBlendingSupported )
					this.isAlphaBlendingSupported = DrawCache.IsAlphaBlendingPossible 
						? 1 : 0;

				return ( 0 != this.isAlphaBlendingSupported );
			}
		}

		//  The idea here is to try to get the native hdc for the Graphics object
		//	we will then pass this hdc to the native window methods.
		//
		internal IntPtr GetNativeDC( ref UIElementDrawParams drawParams )
		{
			Graphics graphics = drawParams.Graphics;

			// see if the consolidated dc matches
			//
			if ( graphics == this.consolidatedDC.graphics )
				return this.consolidatedDC.hdc;

			// see if the staging dc matches
			//
			if ( graphics == this.stagingDC.graphics )
				return this.stagingDC.hdc;

			return IntPtr.Zero;
		}

		#region GetBaseFont

		private Font GetBaseFont( ref UIElementDrawParams drawParams )
		{
			if ( this.fontBaseScaled == null )
			{
				if ( 1.0f == this.graphicsPageScale )
					this.fontBaseScaled = this.fontBase;
				else
					this.fontBaseScaled = new Font( this.fontBase.Name, this.fontBase.SizeInPoints * this.graphicsPageScale, this.fontBase.Style, GraphicsUnit.Point ); 
			}

			return this.fontBaseScaled;
		}

		#endregion GetBaseFont

		// Font caching mechanism for scaled and transformed fonts so that a new font
		// doesn't have to be created whenever an element is drawn.
		// 
		#region Font cache

		/// <summary>
		/// Specifies the number of fonts whose horizontal factors are different that are cached.
		/// </summary>
		public static int MaxCachedFonts
		{
			get
			{
				return DrawCache.maxCachedFonts;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_MaxCachedFontsLessThanZero" ) );

				DrawCache.maxCachedFonts = value;
			}
		}

		private static int maxCachedFonts = 5;

		private List<Font> FontCache
		{
			get
			{
				if ( null == this.fontCache )
					this.fontCache = new List<Font>( 4 );

				return this.fontCache;
			}
		}

		private Font GetCachedFont( ref UIElementDrawParams drawParams, Font baseFont )
		{
			if ( null != this.fontCache )
			{
				for ( int i = 0, count = this.fontCache.Count; i < count; i++ )
				{
					Font font = this.fontCache[i];
					if ( drawParams.AppearanceData.FontData.IsSameFont( baseFont, font, this.graphicsPageScale ) )
						return font;
				}
			}

			Font newFont = drawParams.AppearanceData.CreateFont( baseFont, this.graphicsPageScale );
			if ( null == newFont )
				return baseFont;
			
			// If number of cached fonts is exceeded then get rid of the least recently used font
			// from the cache.
			// 
			if ( this.FontCache.Count > DrawCache.MaxCachedFonts )
			{
				this.fontCache[this.fontCache.Count - 1].Dispose( );

				this.fontCache.RemoveAt( this.fontCache.Count - 1 );
			}

			this.FontCache.Insert( 0, newFont );

			return newFont;
		}
		#endregion // Font cache

		internal Font GetFont( ref UIElementDrawParams drawParams )
		{
			Font font = this.GetBaseFont( ref drawParams );

			if ( drawParams.AppearanceData.HasFontData )
				font = this.GetCachedFont( ref drawParams, font );

			return font;
		}

		#region MainGraphics

		private Graphics MainGraphics
		{
			get
			{
				if ( this.consolidatedDC.graphics != null )
					return this.consolidatedDC.graphics;

				if ( this.doubleBufferGraphics != null )
					return this.doubleBufferGraphics;

				return this.graphics;
			}
		}

		#endregion MainGraphics

		#region CreateNativeWindowMethodsHelper

		private void CreateNativeWindowMethodsHelper( IntPtr hdcGraphics, ref NativeMemoryDCData data )
		{
			int width, height;
		

			if ( DrawUtility.DisableInvalidRectRenderingOptimizations )
			{
				width = this.invalidArea.Right - this.overallArea.Left;
				height = this.invalidArea.Bottom - this.overallArea.Top;
			}
			else
			{
				width = this.invalidArea.Width;
				height = this.invalidArea.Height;
			}

			// When the invalid rect differs from the overall rect, add an extra
			// pixel in each direction.
			//
			if ( this.invalidArea != this.overallArea )
			{
				width++;
				height++;
			}

			data.graphics = null;

			try
			{
				// get a memory hdc
				//
				data.hdc = NativeWindowMethods.CreateCompatibleDC( IntPtr.Zero );

				if ( data.hdc != IntPtr.Zero )
				{
					// get a new memory bitmap
					//
					Control control = this.mainElement.Control;
					if ( control is ISupportGlass && ( (ISupportGlass)control ).HasTransparentRegion )
						data.hbitmap = NativeWindowMethods.CreateDibSection( data.hdc, width, -height, null );
					else
						data.hbitmap = NativeWindowMethods.CreateDibSection( data.hdc, width, height, null );

					if ( data.hbitmap != IntPtr.Zero )
					{
						// save the current bitmap
						//
						data.hbitmapOld = NativeWindowMethods.SelectObject( data.hdc, data.hbitmap );

						// create a graphics object using the memory hdc
						//
						data.graphics = Graphics.FromHdcInternal( data.hdc );

						// translate the graphics so that (0,0) is at the upper left corner of 
						// the clip region
						//
						if ( DrawUtility.DisableInvalidRectRenderingOptimizations )
							GraphicsTransform.TranslateGraphics( data.graphics, -this.overallArea.X, -this.overallArea.Y );
						else
							GraphicsTransform.TranslateGraphics( data.graphics, -this.invalidArea.X, -this.invalidArea.Y );
					}
				}
			}
			catch ( Exception )
			{
			}
		}

		#endregion CreateNativeWindowMethodsHelper

		#region InitializeGraphics

		private void InitializeGraphics( ref UIElementDrawParams drawParams )
		{
			if ( this.graphicsInitialized )
				return;

			this.graphicsInitialized = true;

			// See if we are rendering for printing
			//
			if (this.IsPrint)
				return;

			Control control = drawParams.ControlElement.Control;

			bool initAlphaBlendGraphics = ( this.AlphaBlendMode == AlphaBlendMode.Standard || 
				( drawParams.UsesThemes && ! XPThemes.UseVisualStyleRenderer ) || 
					// when the control has a transparent region we have to use
					// an alpha blended graphics.
					// 
					( control is ISupportGlass && ( (ISupportGlass)control ).HasTransparentRegion ) )
				&& ! this.PreventAlphaBlendGraphics;

			if ( initAlphaBlendGraphics )
			{
				try
				{
					SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						secPerm.Assert();

					// initialize the alpha blend graphics
					this.InitializeAlphaBlendGraphics();
					
					System.Security.CodeAccessPermission.RevertAssert();
				}
				catch { }

				if ( null != this.consolidatedDC.graphics )
				{
					if ( ! this.InitializeGraphicsBackground( ref drawParams, this.consolidatedDC.graphics ) )
						DrawCache.DisposeNativeWindowMethods( ref this.consolidatedDC );
				}

				if ( null != this.consolidatedDC.graphics )
					return;

				this.isAlphaBlendingSupported = -1;
			}

			if ( ! this.doubleBuffer )
			{
				if ( this.mainElement is ControlUIElementBase )
				{
					// For opaque back colors initialize the background of the main graphics.
					//
					Color backColor = drawParams.ControlElement.Control.BackColor;
					if ( backColor.A == 255 )
						this.InitializeGraphicsBackground( ref drawParams, this.MainGraphics );
				}

				return;
			}

			try
			{
				// if we get here just initialize a bitmap and graphics
				// object to do our drawing in
				//
				this.doubleBufferBitmap = new Bitmap( this.invalidArea.Right - this.overallArea.Left,
					this.invalidArea.Bottom - this.overallArea.Top, 
					this.graphics );

				// get a Graphics object to draw into the buffer
				//
				this.doubleBufferGraphics = Graphics.FromImage( this.doubleBufferBitmap );

				this.InitializeGraphicsBackground( ref drawParams, this.doubleBufferGraphics );
				
				// translate the graphics so that (0,0) is at the upper left corner of 
				// the clip region
				//
				GraphicsTransform.TranslateGraphics( this.doubleBufferGraphics, -this.overallArea.X, -this.overallArea.Y );

				CopyClipRegion( this.doubleBufferGraphics, this.graphics );
			}
			catch ( Exception )
			{
				// if we had problems creating the memory bitmap just clean up
				// the stuff we've created so far before bailing
				//
				this.DisposeDoubleBuffer();
			}
		}

		private bool InitializeGraphicsBackground( ref UIElementDrawParams drawParams, Graphics g )
		{
			Brush solidBrush = null;

			try
			{
				if ( this.mainElement is ControlUIElementBase && null != drawParams.ControlElement
					&& drawParams.ControlElement.Control != null )
				{
					// We only need to copy the background image from behind the control
					// if the control has a back color with an alpha.
					// 
					Color controlBackColor = drawParams.ControlElement.Control.BackColor;
					if ( controlBackColor.A < 255 )
					{
						Rectangle clippedOverallRect = this.invalidArea;
						Point[] pts = new Point[] { clippedOverallRect.Location };
						this.graphics.TransformPoints( CoordinateSpace.Page, CoordinateSpace.World, pts );
						clippedOverallRect.Location = pts[0];

						Point topLeftPt = clippedOverallRect.Location;
						GraphicsTransform.TransformPoint( g, ref topLeftPt );

						// Copy graphics in the slow but reliable way since the "g" graphics
						// may be a bitmap with alpha in the background.
						// 
						Utilities.CopyGraphics( g, topLeftPt, this.graphics, clippedOverallRect );

						return true;
					}
				}

				Color parentBackColor = Color.Empty;
				bool useTransparentShield = false;
				try
				{
					System.Security.Permissions.UIPermission secPerm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );

					if ( Utilities.CanAssert )
						secPerm.Assert( );

					if ( drawParams.ControlElement.Control != null )
					{
						Control control = drawParams.ControlElement.Control;

						if ( control is ISupportGlass && ( (ISupportGlass)control ).HasTransparentRegion )
							useTransparentShield = true;

						Control parent =  control.Parent;
						if ( parent != null )
							parentBackColor = parent.BackColor;
					}

					System.Security.CodeAccessPermission.RevertAssert( );
				}
				catch ( System.Security.SecurityException ) { }

				if ( parentBackColor == Color.Empty )
				{
					// Exclude the transparent region so that it doesn't get filled.
					// 
					if ( useTransparentShield )
					{
						Region clip = new Region( this.invalidArea );
						clip.Exclude( ((ISupportGlass)drawParams.ControlElement.Control).TransparentRegion );
						g.FillRegion( drawParams.BackBrush, clip );
						clip.Dispose( );
					}
					else
					{
						g.FillRectangle( drawParams.BackBrush, this.invalidArea );
					}
				}
				else
				{
					solidBrush = this.CreateBrush( parentBackColor );

					// Exclude the transparent region so that it doesn't get filled.
					// 
					if ( useTransparentShield )
					{
						Region clip = new Region( this.invalidArea );
						clip.Exclude( ((ISupportGlass)drawParams.ControlElement.Control).TransparentRegion );
						g.FillRegion( solidBrush, clip );
						clip.Dispose( );
					}
					else
					{
						g.FillRectangle( solidBrush, this.invalidArea );
					}
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				if (solidBrush != null)
					solidBrush.Dispose();
			}

			return true;
		}

		private void InitializeAlphaBlendGraphics()
		{
			IntPtr hdcGraphics = IntPtr.Zero;

			try
			{
				hdcGraphics = this.graphics.GetHdc();

				if ( hdcGraphics != IntPtr.Zero )
				{
					// create the consolidated dc
					//
					this.CreateNativeWindowMethodsHelper( hdcGraphics, ref this.consolidatedDC );

					if ( this.consolidatedDC.graphics == null )
						DrawCache.DisposeNativeWindowMethods( ref this.consolidatedDC );
					else
					{
						// we can't use 8 bit or lower color graphics for the AlphaBlending
						// that we do so check to see what our color depth is
						//
						int iBitsPerPel = NativeWindowMethods.GetDeviceCaps( this.consolidatedDC.hdc, NativeWindowMethods.BITSPIXEL );

						if ( iBitsPerPel <= 8 )
						{
							DrawCache.DisposeNativeWindowMethods( ref this.consolidatedDC );
						}
					}
				}
			}
			catch ( Exception )
			{
				DrawCache.DisposeNativeWindowMethods( ref this.consolidatedDC );
			}

			if ( hdcGraphics != IntPtr.Zero )
				Utilities.ReleaseGraphicsHdc( this.graphics, hdcGraphics );
		}

		//  Stage all our drawing operations (but only in the invalidArea) in an
		//	intermediate bitmap that is then Alpha blended into our final drawing surface.
		//
		private void InitializeStagingGraphics( ref UIElementDrawParams drawParams )
		{
			if ( this.stagingDC.graphics != null )
				return;

			if ( this.IsPrint )
				return;

			if ( this.consolidatedDC.graphics == null )
				return;

			IntPtr hdcGraphics = IntPtr.Zero;

			try
			{
				// The staging code uses the win32 api so we will need to be fully trusted
				//
				SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				if ( Utilities.CanAssert )
					secPerm.Assert();

				hdcGraphics  = this.graphics.GetHdc();
			
				if ( hdcGraphics != IntPtr.Zero )
				{
					this.CreateNativeWindowMethodsHelper( hdcGraphics, ref this.stagingDC );
				}
			}
			catch ( Exception )
			{
				DrawCache.DisposeNativeWindowMethods( ref this.stagingDC );
			}

			if ( hdcGraphics != IntPtr.Zero )
				Utilities.ReleaseGraphicsHdc( this.graphics, hdcGraphics );

			if ( this.stagingDC.graphics != null )
			{
				// Perform catch here to disable future alpha blended operations
				//
				try
				{
					// Make sure that alpha blending is supported by testing
					// to see if a call to alphablend works
					//
					NativeWindowMethods.AlphaBlend( stagingDC.hdc,
						this.invalidArea.Left,
						this.invalidArea.Top,
						1,
						1,
						this.consolidatedDC.hdc,
						this.invalidArea.Left,
						this.invalidArea.Top,
						1,
						1,
						100 << 0x10 );
				}
				catch ( Exception )
				{
					DrawCache.DisposeNativeWindowMethods( ref this.stagingDC );
					isAlphaBlendingPossible = false;
				}
			}

			if ( this.stagingDC.graphics != null )
				return;

			// If we get here, we were unable to init the staging DC so don't
			// try alphablend operations anymore on this drawpass
			//
			this.isAlphaBlendingSupported = -1;
			DrawCache.DisposeNativeWindowMethods( ref this.stagingDC );
		}

		#endregion InitializeGraphics

		#region GetGraphics

		internal Graphics GetGraphics( ref UIElementDrawParams drawParams )
		{
			// if we haven't initialized yet do so now
			//
			if ( !this.graphicsInitialized )
				this.InitializeGraphics( ref drawParams );

			// When printing or in optimized mode the main graphics is always used.
			// 
			if ( this.forceUseMainGraphics || !this.IsAlphaBlendingSupported )
				return this.MainGraphics;

			return this.GetStagingGraphics( ref drawParams );
		}
		
		private Graphics GetStagingGraphics( ref UIElementDrawParams drawParams )
		{
			Rectangle report = new Rectangle( 
				( this.invalidArea.Left - this.overallArea.Left ),
				( this.invalidArea.Top - this.overallArea.Top ),
				this.invalidArea.Width,
				this.invalidArea.Height );

			StagingContext newContext = new StagingContext( ref drawParams, report );
			
			// if we have a staging drawing graphics and the new context
			// is not compatible then commit the old staging graphics onto
			// the consolidated dc
			//
			if ( this.stagingDC.graphics != null && !this.stagingContext.IsCompatible(ref newContext) )
				this.CommitStagingArea();

			// if the alpha is 255 return the general graphics object
			//
			if ( newContext.AlphaLevel > 254 )
				return this.MainGraphics;

			// initialize the staging graphics if needed
			//
			if ( this.stagingDC.graphics == null )
			{
				this.InitializeStagingGraphics( ref drawParams );
				
				// if staging graphics are not available return the general graphics
				//
				if ( this.stagingDC.graphics == null )
					return this.MainGraphics;

				this.stagingContext.Committed = true;
			}

			// if we have already handed this graphics back to the caller
			// we can return it again
			//
			if ( !this.stagingContext.Committed )
				return this.stagingDC.graphics;
			
			this.stagingContext = newContext;

			// If we don't have a staging hdc then we are done
			//
			if ( this.stagingDC.hdc == IntPtr.Zero || this.consolidatedDC.hdc == IntPtr.Zero )
				return this.MainGraphics;

			return this.GetNativeGraphics( ref newContext );
		}

		private Graphics GetNativeGraphics( ref StagingContext newContext )
		{
			Rectangle report = newContext.Rect;

			// adjust the report rect
			//
			GraphicsTransform.TransformRectangle( this.stagingDC.graphics, ref report );

			// copy the needed portion of the consolidated dc into our 
			// staging dc 
			//
			NativeWindowMethods.BitBltApi( this.stagingDC.hdc,
				report.Left,
				report.Top,
				report.Width,
				report.Height,
				this.consolidatedDC.hdc,
				report.Left,
				report.Top,
				NativeWindowMethods.SRCCOPY );

			// finally copy the clip region to our staging graphics object
			//
			CopyClipRegion( this.stagingDC.graphics, this.consolidatedDC.graphics );
			
			return this.stagingDC.graphics;
		}

		private static void CopyClipRegion( Graphics target, Graphics source )
		{
			try
			{
				Region reg = source.Clip;

                target.Clip = reg;

				// Dispose the Region returned by the Clip property to avoid
				// leaking GDI+ handles.
				//
				if ( null != reg )
					reg.Dispose( );
			}
			catch ( Exception )
			{
			}
		}

		#endregion GetGraphics

		#region InitAreas

		internal void InitAreas( Rectangle overallArea, Rectangle invalidArea )
		{
			this.overallArea = overallArea;
			this.invalidArea = invalidArea;
		}

		#endregion InitAreas

		#region FlushCachedGraphics

		private void FlushCachedGraphics()
		{
			if ( this.IsPrint )
				return;

			if ( this.doubleBufferBitmap != null )
			{
				this.graphics.DrawImage( this.doubleBufferBitmap,
					this.invalidArea,
					this.invalidArea.Left - this.overallArea.Left,
					this.invalidArea.Top - this.overallArea.Top,
					this.invalidArea.Width,
					this.invalidArea.Height,
					GraphicsUnit.Pixel );

				return;
			}

			this.CommitStagingArea();

			if ( this.consolidatedDC.hdc == IntPtr.Zero )
				return;

			this.FlushNativeCachedGraphics();
		}

		private void FlushNativeCachedGraphics()
		{
			IntPtr hdcGraphics = IntPtr.Zero;

			Region nativeClip = null;
			IntPtr nativeClipHandle = IntPtr.Zero;

			try
			{
				SecurityPermission secPerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				if ( Utilities.CanAssert )
					secPerm.Assert();

				// transform the report rect to absolute client coordinates
				//
				Point[] report = {
									 this.invalidArea.Location,
									 new Point( this.invalidArea.Right, this.invalidArea.Bottom )
								 };

				this.graphics.TransformPoints( CoordinateSpace.Page, CoordinateSpace.World, report );

				// Copy the native clip region too because the graphics object may have
				// been clipped.
				// 
				nativeClip = this.graphics.Clip;
				nativeClipHandle =  null != nativeClip ? nativeClip.GetHrgn( this.graphics ) : IntPtr.Zero;

				hdcGraphics = this.graphics.GetHdc();

				if ( IntPtr.Zero != nativeClipHandle )
					NativeWindowMethods.SelectClipRgnApi( hdcGraphics, nativeClipHandle );

				Point[] topLeftPt = { this.invalidArea.Location };
				GraphicsTransform.TransformPoint( this.consolidatedDC.graphics, ref topLeftPt[0] );

				// copy the consolidated dc to the current graphics
				//
				NativeWindowMethods.BitBltApi
					(
						hdcGraphics,
						report[0].X,
						report[0].Y,
						report[1].X - report[0].X,
						report[1].Y - report[0].Y,
						this.consolidatedDC.hdc,
						topLeftPt[0].X,
						topLeftPt[0].Y,
						NativeWindowMethods.SRCCOPY
					);
			}
			finally
			{
				if ( IntPtr.Zero != nativeClipHandle )
				{
					NativeWindowMethods.SelectClipRgnApi( hdcGraphics, IntPtr.Zero );
					NativeWindowMethods.DeleteObject( nativeClipHandle );
				}

				if ( null != nativeClip )
					nativeClip.Dispose( );
				
				if ( hdcGraphics != IntPtr.Zero )
					Utilities.ReleaseGraphicsHdc( this.graphics, hdcGraphics );
			}
		}

		#endregion FlushCachedGraphics
		
		#region CommitStagingArea

		//  Alpha blend the contents of the staging DC back into the
		//	consolidated DC.  This must be done before we flush the
		//	consolidated dc or dump its contents into the final output dc
		//	(to make the alpha blending visible)
		//
		private void CommitStagingArea()
		{
			// if this is NULL or we are just doing printing we can just return
			//
			if ( this.IsPrint || this.stagingDC.hdc == IntPtr.Zero )
				return;

			// if it has already been committed just return
			//
			if ( this.stagingContext.Committed )
				return;

			// only do the alpha blend if blending is needed
			//
			if ( this.stagingDC.hdc != IntPtr.Zero
				&& this.stagingContext.AlphaLevel > 0 )
			{
				this.CommitNativeStagingArea();
			}

			this.stagingContext.Committed = true;
		}

		private void CommitNativeStagingArea()
		{
			Rectangle report = this.stagingContext.Rect;

			// adjust the report rect
			//
			GraphicsTransform.TransformRectangle( this.stagingDC.graphics, ref report );

			// AlphaBlend the staging dc into the consolidated dc
			//
			NativeWindowMethods.AlphaBlend( this.consolidatedDC.hdc,
				report.Left,
				report.Top,
				report.Width,
				report.Height,
				this.stagingDC.hdc,
				report.Left,
				report.Top,
				report.Width,
				report.Height,
				(int)stagingContext.AlphaLevel << 16 );

			CopyClipRegion( this.consolidatedDC.graphics, this.stagingDC.graphics );
		}

		#endregion CommitStagingArea

		#region DisposeDoubleBuffer

		private void DisposeDoubleBuffer()
		{
			if ( this.doubleBufferGraphics != null )
			{
				this.doubleBufferGraphics.Dispose();
				this.doubleBufferGraphics = null;
			}

			if ( this.doubleBufferBitmap!= null )
			{
				this.doubleBufferBitmap.Dispose();
				this.doubleBufferBitmap = null;
			}
		}

		#endregion DisposeDoubleBuffer

		#region DisposeNativeWindowMethods

		private static void DisposeNativeWindowMethods( ref NativeMemoryDCData data )
		{
			if ( data.graphics != null )
			{
				data.graphics.Dispose();
				data.graphics = null;
			}

			if ( data.hdc != IntPtr.Zero )
			{
				if ( data.hbitmapOld != IntPtr.Zero )
					NativeWindowMethods.SelectObject( data.hdc, data.hbitmapOld );

				NativeWindowMethods.DeleteDC( data.hdc );

				data.hdc = IntPtr.Zero;
			}

			if ( data.hbitmap != IntPtr.Zero )
			{
				NativeWindowMethods.DeleteObject( data.hbitmap );

				data.hbitmap = IntPtr.Zero;
			}
		}

		#endregion DisposeNativeWindowMethods
		
		#region Code cleanup - Helper methods

		#region CreateBrush

		private Brush CreateBrush( Color color )
		{
			return new SolidBrush( this.GetNearestColor(color) );
		}

		#endregion CreateBrush

		#region CreatePen

		private Pen CreatePen( Color color )
		{
			if (this.useMonochromeColors)
				color = MonochromeForeColor;

			return new Pen( this.GetNearestColor(color) );
		}

		#endregion CreatePen
	
		#region Public Methods
		
		#region GetBackBrush

		internal Brush GetBackBrush( Color color )
		{
			if (this.useMonochromeColors)
				color = MonochromeBackColor;

			// get a new solid brush
			//			
			if ( this.backBrush == null || color != this.backBrushColor )
			{
				SolidBrush solidBrush = this.backBrush as SolidBrush;

				if ( solidBrush != null )
				{
					this.backBrushColor = color;

					//  Do an explicit check for Transparent colors so we set this
					//	guys the right way
					//
					if ( Color.Transparent == color )
						solidBrush.Color = color;
					else
						solidBrush.Color = this.GetNearestColor(color);
					
				}
				else
				{
					if (this.backBrush != null)
						this.backBrush.Dispose();

					this.backBrushColor = color;

					this.backBrush = this.CreateBrush(this.backBrushColor);
				}
			}

			return this.backBrush;
		}

		#endregion GetBackBrush

		#region DrawBackColor

		internal void DrawBackColor( System.Windows.Forms.Control control,
			System.Drawing.Graphics graphics, 
			ref AppearanceData appearanceData, 
			System.Drawing.Rectangle rect, 
			System.Drawing.Rectangle invalidRect,
			bool enabled, 
			AlphaBlendMode alphaBlendMode )
		{
			DrawUtility.DrawBackColor( control, graphics, ref appearanceData,
				rect, invalidRect, enabled, this, alphaBlendMode, null );
		}

		#endregion DrawBackColor

		#region GetHatchBrush

		internal HatchBrush GetHatchBrush(HatchStyle style, Color color1, Color color2)
		{
			if (this.useMonochromeColors)
			{
				color1 = MonochromeForeColor;
				color2 = MonochromeBackColor;
			}

			if (this.hatchBrush == null || 
				this.hatchStyle != style ||
				this.hatchBrushColor1 != color1 ||
				this.hatchBrushColor2 != color2 )
			{
				if (this.hatchBrush != null)
					this.hatchBrush.Dispose();

				Color nearestColorBrush1 = color1 == Color.Transparent
					? Color.Transparent
					: this.GetNearestColor(color1);

				Color nearestColorBrush2 = color2 == Color.Transparent
					? Color.Transparent
					: this.GetNearestColor(color2);

				this.hatchBrushColor1 = nearestColorBrush1;
				this.hatchBrushColor2 = nearestColorBrush2;
				this.hatchStyle = style;

				this.hatchBrush = new HatchBrush(
					style,
					nearestColorBrush1,
					nearestColorBrush2 );
			}

			return this.hatchBrush;
		}
		#endregion GetHatchBrush

		#region GetTextBrush

		internal Brush GetTextBrush(Color color)
		{
			if (this.useMonochromeColors)
				color = MonochromeForeColor;

			if ( this.textBrush == null || color != this.textBrushColor )
			{
				if (this.textBrush != null)
					this.textBrush.Dispose();
			
				this.textBrushColor = color;
			
				this.textBrush = this.CreateBrush(this.textBrushColor);
			}

			return this.textBrush;
		}
		#endregion GetTextBrush

		#region GetPen

		internal Pen GetPen( PenType penType, Color color )
		{
			if (this.useMonochromeColors)
				color = MonochromeForeColor;

			Color localColor = color;

			// get a new pen
			//
			if (this.pen[(int)penType] == null || color != this.penColor[(int)penType])
			{
				switch ( penType )
				{
					case PenType.Light:
						localColor = DrawUtility.Light( color );
						break;

					case PenType.LightLight:
						localColor = DrawUtility.LightLight( color );
						break;

					case PenType.Dark:
						localColor = DrawUtility.Dark( color );
						break;

					case PenType.DarkDark:
						localColor = DrawUtility.DarkDark( color );
						break;

					case PenType.Control:
						if ( color.A == 255 )
							localColor = SystemColors.Control;
						else
							localColor = Color.FromArgb( color.A, SystemColors.Control );
						break;

					case PenType.ControlLight:
						if ( color.A == 255 )
							localColor = SystemColors.ControlLight;
						else
							localColor = Color.FromArgb( color.A, SystemColors.ControlLight );
						break;

					case PenType.ControlLightLight:
						if ( color.A == 255 )
							localColor = SystemColors.ControlLightLight;
						else
							localColor = Color.FromArgb( color.A, SystemColors.ControlLightLight );
						break;

					case PenType.ControlDark:
						if ( color.A == 255 )
							localColor = SystemColors.ControlDark;
						else
							localColor = Color.FromArgb( color.A, SystemColors.ControlDark );
						break;

					case PenType.ControlDarkDark:
						if ( color.A == 255 )
							localColor = SystemColors.ControlDarkDark;
						else
							localColor = Color.FromArgb( color.A, SystemColors.ControlDarkDark );
						break;

					case PenType.WindowsBorderColor:
						if ( color.IsEmpty )
							localColor = SystemColors.WindowFrame;
						break;

					default:
						break;
				}

			}

			if (this.pen[(int)penType] == null)
			{
				this.penColor[(int)penType] = color;

				this.pen[(int)penType] = this.CreatePen( localColor );

				switch ( penType )
				{
					case PenType.Dashed:
						this.pen[ (int)penType ].DashStyle = DashStyle.Dash;
						break;
					
					case PenType.Dotted:
						this.pen[ (int)penType ].DashStyle = DashStyle.Dot;
						break;
					
					case PenType.Thick:
						this.pen[ (int)penType ].Width = 2;
						break;

					default:
						break;
				}
			}
			else
			{
				if ( color != this.penColor[(int)penType] )
				{
					this.pen[(int)penType].Color = this.GetNearestColor( localColor );

					this.penColor[(int)penType] = color;
				}
			}

			return this.pen[(int)penType];
		}

		#endregion GetPen

		#region DrawArrowIndicator

		//  In order to support clipping to the non-client of our control (and still
		//	render into the control's desktop dc), we need to provide an override
		//	for the DrawArrowIndicator that takes a graphics object.
		//	
		public void DrawArrowIndicator( System.Drawing.Graphics g, Rectangle rect, Size maxArrowSize, 
			System.Windows.Forms.ScrollButton direction,
			Size offsetSize, 
			Color edgeColor, 
			Color fillColor, 
			bool minMax)
		{
			Point[] pts = null;

			Rectangle rectArrow = new Rectangle( rect.Location, maxArrowSize );

			// reduce the size by 25% so we get some breathing space
			// 
			int horzInflate = -maxArrowSize.Width / 4;
			int vertInflate = -maxArrowSize.Height / 4;
			rectArrow.Inflate( horzInflate, vertInflate );
			
			if ( rectArrow.Width <= 0 || rectArrow.Height <= 0 )
				return;

			// if the rectangle isn't square make it so using the smallest dimension
			//
			switch (direction)
			{
				case ScrollButton.Down:
				case ScrollButton.Up:
				default:
					rectArrow.Width = Math.Min( rectArrow.Width, rectArrow.Height );
					if ( ( rectArrow.Width % 2 ) != 0 )
					{
						rectArrow.Width --;
					}
					rectArrow.Height = rectArrow.Width/2;

					// align the width to an odd number of pixels to make up for
					// differences caused by our drawing pass algorithm
					//
					rectArrow.Width -= ((rectArrow.Width+1) % 2);

					break;
				case ScrollButton.Left:
				case ScrollButton.Right:
					rectArrow.Height = Math.Min( rectArrow.Width, rectArrow.Height );
					if ( ( rectArrow.Height % 2 ) != 0 )
					{	
						rectArrow.Height --;
					}
					rectArrow.Width = rectArrow.Height/2;

					// align the height to an odd number of pixels to make up for
					// differences caused by our drawing pass algorithm
					//
					rectArrow.Height -= ((rectArrow.Height+1) % 2);

					break;
			}

			// center the box on the report rect
			//	
			rectArrow.X = (int)( (decimal)(rect.Width - rectArrow.Width) / 2 
				+ (decimal).5 - ( .1m )	
				+ rect.Left );

			rectArrow.Y = (int)( (decimal)(rect.Height - rectArrow.Height) / 2 
				+ (decimal).5 - ( .1m )	
				+ rect.Top );

			// account for grid offsets in case we are doing some form of scrolling
			//
			rectArrow.Offset( offsetSize.Width, offsetSize.Height );		

			// draw the 'polygon' representing the arrow
			//

			switch (direction)
			{
				default:
				case ScrollButton.Down:
					// draw triangle using lines
					//
					pts = new Point [] {
										   new Point( rectArrow.Left, rectArrow.Top ),
										   new Point( rectArrow.Right - 1, rectArrow.Top ),
										   new Point( ( rectArrow.Width/2 + rectArrow.Left ), rectArrow.Bottom - 1 ) };

					break;
				case ScrollButton.Up:
					// draw triangle using lines
					//

					pts = new Point [] {	
										   new Point( rectArrow.Left, rectArrow.Bottom-1 ),
										   new Point( rectArrow.Right - 1, rectArrow.Bottom-1 ),
										   new Point( ( rectArrow.Width/2 + rectArrow.Left ), rectArrow.Top) };

					break;
				case ScrollButton.Left:
					// draw triangle using lines
					//

					pts = new Point [] {
										   new Point( rectArrow.Right - 2, rectArrow.Top ),
										   new Point( rectArrow.Right - 2, rectArrow.Bottom - 1),
										   new Point( rectArrow.Left - 1, ( rectArrow.Height/2 + rectArrow.Top ) ) };

					break;
				case ScrollButton.Right:
					// draw triangle using lines
					//
					pts = new Point [] {
										   new Point( rectArrow.Left, rectArrow.Top ),
										   new Point( rectArrow.Left, rectArrow.Bottom -1),
										   new Point( rectArrow.Right - 1, ( rectArrow.Height/2 + rectArrow.Top ) ) };
					
					break;
			}
			
			// draw the shape from the point arrays
			//
			Pen edgePen = this.GetPen( PenType.Solid, edgeColor );
			
			// draw the border. Just use the standard drawline logic since we
			// no longer support antialiasing
			//
			g.DrawPolygon( edgePen, pts );

			// reset the little bit points to avoid double ups
			//
			switch (direction)
			{
				default:
				case ScrollButton.Down:
					pts = new Point [] {
										   new Point( rectArrow.Left + 2, rectArrow.Top + 1),
										   new Point( rectArrow.Right - 2, rectArrow.Top + 1),
										   new Point( ( rectArrow.Width/2 + rectArrow.Left ), rectArrow.Bottom - 1 ) };
					break;
				case ScrollButton.Up:
					pts = new Point [] {
										   new Point( rectArrow.Left + 1, rectArrow.Bottom - 1),
										   new Point( rectArrow.Right - 2, rectArrow.Bottom - 1),
										   new Point( ( rectArrow.Width/2 + rectArrow.Left ), rectArrow.Top ) };
					break;
				case ScrollButton.Left:
					pts = new Point [] {
										   new Point( rectArrow.Right - 2, rectArrow.Top + 1),
										   new Point( rectArrow.Right - 2, rectArrow.Bottom - 1),
										   new Point( rectArrow.Left, ( rectArrow.Height/2 + rectArrow.Top ) ) };
					break;
				case ScrollButton.Right:
					pts = new Point [] {
										   new Point( rectArrow.Left + 1, rectArrow.Top + 1),
										   new Point( rectArrow.Left + 1, rectArrow.Bottom - 2),
										   new Point( rectArrow.Right - 1, ( rectArrow.Height/2 + rectArrow.Top ) ) };
					break;
			}

			// Fill the arrow with the fill color
			//
			Brush fillBrush = this.GetTextBrush(fillColor);
			
			g.FillPolygon( fillBrush, pts );

			// If we are doing min/max arrows then fill of a little thicker by 
			// connecting the ends of the arrows
			//
			if ( minMax )
			{
				switch (direction)
				{
					default:
					case ScrollButton.Down:
						pts = new Point [] {
											   new Point( rectArrow.Left, rectArrow.Bottom ),
											   new Point( rectArrow.Right - 1, rectArrow.Bottom ) };
						break;
					case ScrollButton.Up:
						pts = new Point [] {	
											   new Point( rectArrow.Left, rectArrow.Top - 1 ),
											   new Point( rectArrow.Right - 1, rectArrow.Top - 1 ) };
						break;
					case ScrollButton.Left:
						pts = new Point [] {
											   new Point( rectArrow.Left -2, rectArrow.Top ),
											   new Point( rectArrow.Left -2, rectArrow.Bottom - 1) };
						break;
					case ScrollButton.Right:
						pts = new Point [] {
											   new Point( rectArrow.Right, rectArrow.Top ),
											   new Point( rectArrow.Right, rectArrow.Bottom - 1) };
						break;
				}
				
				// draw
				g.DrawLine( edgePen, pts[0], pts[1]);
			}
		}
		#endregion DrawArrowIndicator

		#region DrawXPStyleArrowIndicator

		//  In order to support clipping to the non-client of our control (and still
		//	render into the control's desktop dc), we need to provide an override
		//	for the DrawArrowIndicator that takes a graphics object.

		public void DrawXPStyleArrowIndicator( System.Drawing.Graphics g, Rectangle rect, System.Windows.Forms.ScrollButton direction, Size offset, Color color )
		{
			Rectangle rectArrow = new Rectangle(0,0,0,0);
				
			if ( direction == ScrollButton.Up || direction == ScrollButton.Down ) 
			{        
				rectArrow = new Rectangle(
                	rect.Left + (rect.Width / 2) - 4, 
					rect.Top + (rect.Height / 2) - 3,
                    9,
					6);
            }
            else if (direction == ScrollButton.Left ||
					 direction == ScrollButton.Right)
            {
				rectArrow = new Rectangle(
                	rect.Left + (rect.Width / 2) - 3, 
                	rect.Top + (rect.Height / 2) - 4,
                	6,
                	9);
			}

			// account for grid offsets in case we are doing some form of scrolling
			//
			rectArrow.Offset( offset.Width, offset.Height );	

			Pen edgePen = this.GetPen( PenType.Solid, color );
			
			Point pt1 = new Point(0,0);
			Point pt2 = new Point(0,0);
			
			switch( direction )
			{
				case ScrollButton.Up:
					pt1 = new Point( rectArrow.Left, rectArrow.Bottom - 1 );
					pt2 = new Point( pt1.X + 4, pt1.Y - 4 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 1, rectArrow.Bottom - 1 );
					pt2 = new Point( pt1.X - 4, pt1.Y - 4 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 1, rectArrow.Bottom - 1 );
					pt2 = new Point( pt1.X + 3, pt1.Y - 3 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 2, rectArrow.Bottom - 1 );
					pt2 = new Point( pt1.X - 3, pt1.Y - 3 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 1, rectArrow.Bottom );
					pt2 = new Point( pt1.X + 3, pt1.Y - 3 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 2, rectArrow.Bottom );
					pt2 = new Point( pt1.X - 3, pt1.Y - 3 );
					g.DrawLine(edgePen, pt1, pt2);

					break;

				case ScrollButton.Down:
					pt1 = new Point( rectArrow.Left, rectArrow.Top + 1 );
					pt2 = new Point( pt1.X + 4, pt1.Y + 4 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 1, rectArrow.Top + 1 );
					pt2 = new Point( pt1.X - 4, pt1.Y + 4 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 1, rectArrow.Top + 1 );
					pt2 = new Point( pt1.X + 3, pt1.Y + 3 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 2, rectArrow.Top + 1 );
					pt2 = new Point( pt1.X - 3, pt1.Y + 3 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 1, rectArrow.Top );
					pt2 = new Point( pt1.X + 3, pt1.Y + 3 );
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 2, rectArrow.Top );
					pt2 = new Point( pt1.X - 3, pt1.Y + 3 );
					g.DrawLine(edgePen, pt1, pt2);

					break;

				case ScrollButton.Left:
					pt1 = new Point( rectArrow.Left, rectArrow.Top + 4);
					pt2 = new Point( pt1.X + 4, rectArrow.Top);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left, rectArrow.Top + 4);
					pt2 = new Point( pt1.X + 4, rectArrow.Bottom - 1);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 1, rectArrow.Top + 4);
					pt2 = new Point( pt1.X + 3, rectArrow.Top + 1);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 1, rectArrow.Top + 4);
					pt2 = new Point( pt1.X + 3, rectArrow.Bottom - 2);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 2, rectArrow.Top + 4);
					pt2 = new Point( pt1.X + 3, rectArrow.Top + 1);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Left + 2, rectArrow.Top + 4);
					pt2 = new Point( pt1.X + 3, rectArrow.Bottom - 2);
					g.DrawLine(edgePen, pt1, pt2);
					break;

				case ScrollButton.Right:
					pt1 = new Point( rectArrow.Right - 1, rectArrow.Top + 4);
					pt2 = new Point( pt1.X - 4, rectArrow.Top);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 1, rectArrow.Top + 4);
					pt2 = new Point( pt1.X - 4, rectArrow.Bottom - 1);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 2, rectArrow.Top + 4);
					pt2 = new Point( pt1.X - 3, rectArrow.Top + 1);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 2, rectArrow.Top + 4);
					pt2 = new Point( pt1.X - 3, rectArrow.Bottom - 2);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 3, rectArrow.Top + 4);
					pt2 = new Point( pt1.X - 3, rectArrow.Top + 1);
					g.DrawLine(edgePen, pt1, pt2);

					pt1 = new Point( rectArrow.Right - 3, rectArrow.Top + 4);
					pt2 = new Point( pt1.X - 3, rectArrow.Bottom - 2);
					g.DrawLine(edgePen, pt1, pt2);
					break;
			}
		}

		#endregion DrawXPStyleArrowIndicator
	
		#region GetButtonImageOffset

		/// <summary>
		/// Gets the image offset
		/// </summary>
		/// <param name="buttonState">The button state</param>
		/// <param name="buttonStyle">The button style</param>
		/// <param name="buttonType">The button type</param>
		/// <returns></returns>
		public static Size GetButtonImageOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType )
		{
			return DrawCache.GetButtonImageOffset( buttonState, buttonStyle, buttonType, false );
		}

		/// <summary>
		/// Gets the image offset, int the process allowing the call to indicate if the maximum offset should be returned
		/// </summary>
		/// <param name="buttonState">The button state</param>
		/// <param name="buttonStyle">The button style</param>
		/// <param name="buttonType">The button type</param>
		/// <param name="maxOffset">True to return the maximum offset</param>
		/// <returns></returns>
		public static Size GetButtonImageOffset( UIElementButtonState buttonState, 
			UIElementButtonStyle buttonStyle, 
			UIElementButtonType buttonType, bool maxOffset )
		{
			System.Drawing.Size result = new Size(0,0);
			
			bool isFocused = ((buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown);
			bool isHot = ((buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver);
			bool isPressed = ((buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown);
			bool isIndeterminate = ((buttonState & UIElementButtonState.Indeterminate) == UIElementButtonState.Indeterminate);

			// a toggle button that is pressed or indeterminate is shown as down
			//
			bool isToggledDown = buttonType == UIElementButtonType.Toggle && 
				(isPressed || isIndeterminate);
			
			switch (buttonStyle)
			{
				case UIElementButtonStyle.ButtonSoft:
				case UIElementButtonStyle.PopupSoft:
				case UIElementButtonStyle.Button3D:
					if ( maxOffset || isFocused && isHot || isToggledDown )
						result = new Size(1,1);
					break;
				
				case UIElementButtonStyle.Flat:
				case UIElementButtonStyle.ButtonFlatOverlap:
					if ( maxOffset || isToggledDown )
						result = new Size( 1, 1 );
					break;
				
				// These styles never offset the image
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.Borderless:
				case UIElementButtonStyle.ButtonSoftExtended:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.ImageBackgroundBorderFill:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					result = new Size( 0, 0 );
					break;

				case UIElementButtonStyle.PopupSoftBorderless:
					{
						if ( maxOffset )
						{
							if ( buttonType == UIElementButtonType.PushButton )
								result = new Size( 1, 1 );
							else
								result = new Size( 2, 2 );
						}
						else if ( isToggledDown )
						{
							if ( isFocused && isHot )
								result = new Size( 2, 2 );
							else
								result = new Size( 1, 1 );
						}
						else if ( isFocused && isHot )
							result = new Size( 1, 1 );
					}
					break;

				default:
					if ( maxOffset || isFocused && isHot )
						result = new Size(1,1);
					break;
			}

			return result;
		}

		#endregion GetButtonImageOffset

		#region GetButtonTextOffset

		/// <summary>
		/// Returns the text offset size for a button.  Based on the button state, style, and type.
		/// </summary>
		/// <param name="buttonState">The button state</param>
		/// <param name="buttonStyle">The button style</param>
		/// <param name="buttonType">The button type</param>
		/// <returns></returns>
		public static Size GetButtonTextOffset( UIElementButtonState buttonState, UIElementButtonStyle buttonStyle, UIElementButtonType buttonType )
		{
			return DrawCache.GetButtonTextOffset( buttonState, buttonStyle, buttonType, false );
		}

		/// <summary>
		/// Returns the text offset size for a button.  Based on the button state, style, and type.
		/// </summary>
		/// <param name="buttonState">The button state</param>
		/// <param name="buttonStyle">The button style</param>
		/// <param name="buttonType">The button type</param>
		/// <param name="maxOffset">True to return the maximum offset</param>
		/// <returns></returns>
		public static Size GetButtonTextOffset( UIElementButtonState buttonState, 
			UIElementButtonStyle buttonStyle, 
			UIElementButtonType buttonType, bool maxOffset )
		{
			switch ( buttonStyle )
			{
				// Prevent offsetting text on flat borderless
				case UIElementButtonStyle.FlatBorderless:
				case UIElementButtonStyle.OfficeXPToolbarButton:
				case UIElementButtonStyle.ImageBackgroundBorderFill:
				case UIElementButtonStyle.Office2003ToolbarButton:
				case UIElementButtonStyle.VisualStudio2005Button:
				case UIElementButtonStyle.Office2007RibbonButton:
				case UIElementButtonStyle.Office2007ScrollbarButton:
				case UIElementButtonStyle.ScenicRibbonButton:
				case UIElementButtonStyle.ScenicRibbonScrollbarButton:
					return new Size( 0, 0 );
			}

			return DrawCache.GetButtonImageOffset( buttonState, buttonStyle, buttonType, maxOffset );
		}

		#endregion GetButtonTextOffset

		#region AlphaBlendMode

		internal AlphaBlendMode AlphaBlendMode
		{
			get
			{
				return this.alphaBlendMode;
			}
		}

		#endregion AlphaBlendMode

		#region GetCachedStringFormat

		internal StringFormat GetCachedStringFormat(StringFormatFlags stringFormatFlags,
			StringAlignment alignment,
			StringAlignment lineAlignment,
			StringTrimming textTrimming,
			HotkeyPrefix hotKeyPrefix )
		{
			UInt32	hash;

			// calculate hash value
			//
			hash = (uint)(stringFormatFlags) |
				 ((uint)alignment<<16) |
				 ((uint)lineAlignment<<19) |
				 ((uint)hotKeyPrefix<<22) |
				 ((uint)textTrimming<<26) ;

			// if the hash hasn't changed just return the last string format
			//
			if ( this.lastStringFormatHash == hash && this.lastStringFormat != null )
				return this.lastStringFormat;

			// allocate the cache if necessary
			//
			if ( this.stringFormats == null )
				this.stringFormats = new Dictionary<uint, StringFormat>(17);

			StringFormat stringFormat;

			// see if the cache contains a hit
			//
			if ( this.stringFormats.TryGetValue( hash, out stringFormat ) )
			{
				this.lastStringFormat = stringFormat;
				this.lastStringFormatHash = hash;

				return stringFormat;
			}

			// 100 seems like a reasonable limit
			//
			if ( this.stringFormats.Count > 100 )
			{
				hash = UInt32.MaxValue;
				this.stringFormats.TryGetValue( hash, out stringFormat );
			}

			// create a new StringFormat and cache it
			//
			if ( stringFormat == null )
			{
				stringFormat = new StringFormat(stringFormatFlags);

				this.stringFormats[hash] = stringFormat;
				this.lastStringFormatHash = hash;
				this.lastStringFormat = stringFormat;
			}

			// update its properties
			//
			stringFormat.Alignment = alignment;
			stringFormat.LineAlignment = lineAlignment;
			stringFormat.Trimming = textTrimming;
			stringFormat.HotkeyPrefix = hotKeyPrefix;

			return stringFormat;
		}

		#endregion //GetCachedStringFormat

		#region GetImageResource

		internal Image GetImageResource( string resourceName, Type type )
		{
			ImageResource cachedResource = null;

			if ( type == null || resourceName == null )
				return null;

			// see if we have this one cached
			//
			if ( this.cachedImageResources != null )
			{
				foreach ( ImageResource resource in this.cachedImageResources )
				{
					if ( type.Assembly == resource.assembly && resource.resourceName == resourceName )
					{
						cachedResource = resource;
						break;
					}
				}
			}

			// create a new one and cache it
			//
			if ( cachedResource == null )
			{
				cachedResource = new ImageResource();

				cachedResource.resourceName = resourceName;
				cachedResource.assembly = type.Assembly;
				cachedResource.stream = cachedResource.assembly.GetManifestResourceStream( resourceName );

				if ( cachedResource.stream != null )
				{
					cachedResource.image = Image.FromStream( cachedResource.stream );
				}

				if ( this.cachedImageResources == null )
					this.cachedImageResources = new List<ImageResource>();

				this.cachedImageResources.Add( cachedResource );

			}

			if ( cachedResource == null )
			{
				return null;
			}

			return cachedResource.image;
		}

		#endregion //GetImageResource

		#region GetNearestColor

		internal System.Drawing.Color GetNearestColor(System.Drawing.Color color)
		{
			if ( color.IsSystemColor )
				// Need to do this so that alpha values of system colors are preserved
				//
				color = Color.FromArgb( color.ToArgb() );

			if ( this.useGrayScaleColors )
				return DrawUtility.ConvertToGrayScale( color );

			if ( color.A < 255 )
			{
				Color c = DrawUtility.GetNearestColor(this.graphics, color);

				return Color.FromArgb( color.A, c );
			}

			return DrawUtility.GetNearestColor(this.graphics, color);
		}

		#endregion GetNearestColor

		#endregion Public Methods

		#endregion Code cleanup - Helper methods

		#region IDrawCache members
		
		System.Drawing.Pen Infragistics.Win.IDrawCache.GetPen( DrawCache.PenType penType, System.Drawing.Color color )
		{
			return this.GetPen( penType, color );
		}

		System.Drawing.Color Infragistics.Win.IDrawCache.GetNearestForeColor(System.Drawing.Color color)
		{
			return this.GetNearestColor(color);
		}

		System.Drawing.Color Infragistics.Win.IDrawCache.GetNearestBackColor(System.Drawing.Color color)
		{
			if (this.useMonochromeColors)
				return MonochromeBackColor;

			return this.GetNearestColor(color);
		}

		System.Drawing.Brush Infragistics.Win.IDrawCache.GetBackBrush(System.Drawing.Color color)
		{
			return GetBackBrush(color);
		}

		System.Drawing.Pen Infragistics.Win.IDrawCache.CreatePen(System.Drawing.Color color)
		{
			return CreatePen(color);
		}

		System.Drawing.Drawing2D.HatchBrush Infragistics.Win.IDrawCache.GetHatchBrush(System.Drawing.Drawing2D.HatchStyle style, System.Drawing.Color color1, System.Drawing.Color color2)
		{
			return GetHatchBrush(style, color1, color2);
		}

		ColorRenderMode IDrawCache.ColorRenderMode
		{
			get{ return this.colorRenderMode; }
		}

		#endregion IDrawCache members

		#region ColorRenderMode

		internal ColorRenderMode ColorRenderMode
		{
			get{ return this.colorRenderMode; }
		}

		#endregion ColorRenderMode

		#region UseMonochromeColors

		internal bool UseMonochromeColors
		{
			get{ return this.useMonochromeColors; }
		}

		#endregion UseMonochromeColors

		#region PreventBackgroundRendering

		internal bool PreventBackgroundRendering
		{
		    get{ return this.preventBackgroundRendering; }
		}

		#endregion PreventBackgroundRendering

		#region UseGrayScaleColors

		internal bool UseGrayScaleColors
		{
			get{ return this.useGrayScaleColors; }
		}

		#endregion UseGrayScaleColors
		
		#region AdjustColor

		internal System.Drawing.Color AdjustBackColor( System.Drawing.Color color )
		{
			if (this.useMonochromeColors)
				return MonochromeBackColor;

			if (this.useGrayScaleColors)
				return DrawUtility.ConvertToGrayScale(color);

			return color;
		}

		internal System.Drawing.Color AdjustForeColor( System.Drawing.Color color )
		{
			if (this.useMonochromeColors)
				return MonochromeForeColor;

			if (this.useGrayScaleColors)
				return DrawUtility.ConvertToGrayScale(color);

			return color;
		}

		#endregion AdjustColor

		#region PreventAlphaBlendGraphics

		internal bool PreventAlphaBlendGraphics
		{
			get
			{
				return this.preventAlphaBlendGraphics;
			}
			set
			{
				this.preventAlphaBlendGraphics = value;
			}
		}

		#endregion // PreventAlphaBlendGraphics

		#region PenType

		/// <summary>
		/// Types of pens cached by the DrawCache
		/// </summary>
		public enum PenType
		{
			/// <summary>Solid pen</summary>
			Solid = 0,
			/// <summary>Dashed pen</summary>
			Dashed = 1,
			/// <summary>Dotted pen</summary>
			Dotted = 2,
			/// <summary>Light pen</summary>
			Light = 3,
			/// <summary>LightLight pen</summary>
			LightLight = 4,
			/// <summary>Dark pen</summary>
			Dark = 5,
			/// <summary>DarkDark pen</summary>
			DarkDark = 6,
			/// <summary>Control color pen</summary>
			Control = 7,
			/// <summary>ControlLight color pen</summary>
			ControlLight = 8,
			/// <summary>ControlLightLight color pen</summary>
			ControlLightLight = 9,
			/// <summary>ControlDark color pen</summary>
			ControlDark = 10,
			/// <summary>ControlDarkDark color pen</summary>
			ControlDarkDark = 11,
			/// <summary>Thick pen</summary>
			Thick = 12,
			/// <summary>Second solid pen</summary>
			Solid2 = 13,
			/// <summary>Pen in the border color, or in the window frame color where no color is given</summary>
			WindowsBorderColor = 14,
			/// <summary>Pen in the color given (same as Solid)</summary>
			Default = Solid,
			/// <summary>ControlDark color pen (same as ControlDark)</summary>
			StockPreset2 = ControlDark,
			/// <summary>ControlDarkDark color pen (same as ControlDarkDark)</summary>
			StockPreset3 = ControlDarkDark,
			/// <summary>ControlLight color pen (same as ControlLight)</summary>
			StockPreset4 = ControlLight,
			/// <summary>ControlLightLight color pen (same as ControlLightLight)</summary>
			StockPreset5 = ControlLightLight,
			/// <summary>Dark shade of the background color (same as Dark)</summary>
			Background_Dark = Dark,
			/// <summary>DarkDark shade of the background color (same as DarkDark)</summary>
			Background_DarkDark = DarkDark,
			/// <summary>Light shade of the background color (same as Light)</summary>
			Background_Light = Light,
			/// <summary>LightLight shade of the background color (same as LightLight)</summary>
			Background_LightLight = LightLight,
			/// <summary>Dark shadow of the border color (same as Dark)</summary>
			ShadowDark = Dark,
			/// <summary>DarkDark shadow of the border color (same as DarkDark)</summary>
			ShadowDarkDark = DarkDark,
			/// <summary>Light shadow of the border color (same as Light)</summary>
			ShadowLight = Light,
			/// <summary>LightLight shadow of the border color (same as LightLight)</summary>
			ShadowLightLight = LightLight
		}

		#endregion PenType
	}
}
