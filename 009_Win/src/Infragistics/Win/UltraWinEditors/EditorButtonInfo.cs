namespace Infragistics.Win.UltraWinEditors
{
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;

	/// <summary>
	/// Class that provides context to an EditorButton.
	/// </summary>
	public class EditorButtonInfo : DisposableObject
	{
		#region Private Vars
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		private AppearanceData	buttonAppearance;
		private bool			resolvedAppearance;

		private Size				imageSize;
		private bool				resolvedImageSize;

		private Control		ownerControl;
		private FontData lastFontData;
		private Font lastFont;
		private bool wasLastFontCreated;

		private Graphics graphics;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EditorButtonInfo"/>
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		internal EditorButtonInfo(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.owner			= owner;
			this.ownerContext	= ownerContext;

			DrawUtility.BeginGraphicsCaching();
		}

		#endregion //Constructor

		#region Public Properties
			#region ImageSize

		/// <summary>
		/// Returns the size of the images within the buttons of the buttons collection. This property is read only.
		/// </summary>
		public Size ImageSize
		{
			get
			{
				if (!this.resolvedImageSize)
				{
					if (!this.owner.GetSizeOfImages( this.ownerContext, out this.imageSize ))
						this.imageSize = new Size(16, 16);

					this.resolvedImageSize = true;
				}
				return this.imageSize;
			}
		}

			#endregion //ImageSize
			#region Control

		/// <summary>
		/// Returns the control. This property is read only.
		/// </summary>
		public Control Control
		{
			get
			{
				if (this.ownerControl == null )
					this.ownerControl = this.owner.GetControl(this.ownerContext);

				return this.ownerControl;
			}
		}

			#endregion //Control
			#region Owner

		/// <summary>
		/// Returns a reference to the EmbeddableEditorOwnerBase for which this info was created. This property is read only.
		/// </summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

			#endregion //Owner
			#region OwnerContext

		/// <summary>
		/// Returns the ownerContext for which this info was created. This property is read only.
		/// </summary>
		public object OwnerContext
		{
			get { return this.ownerContext; }
		}

			#endregion //OwnerContext
		#endregion //Public Properties
		#region Private/Internal Methods

		private void ResolveOwnerButtonAppearance()
		{
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			this.owner.ResolveAppearance(this.ownerContext, ref this.buttonAppearance, ref requestedProps, EmbeddableEditorArea.Button);
		}
			#region IsFontDataDifferent
		internal static bool IsFontDataDifferent(FontData font1, FontData font2)
		{
			if (null == font1 && null == font2)
				return false;
			if (null == font1 || null == font2)
				return true;
			if (font1.NonDefaultSettings != font2.NonDefaultSettings)
				return true;

			return (font1.Bold != font2.Bold |
				font1.Italic != font2.Italic |
				font1.SizeInPoints != font2.SizeInPoints |
				font1.Strikeout != font2.Strikeout |
				font1.Underline != font2.Underline) |
				font1.Name != font2.Name;
		}
			#endregion //IsFontDataDifferent
		internal void MergeData( ref AppearanceData destination )
		{
			if (!this.resolvedAppearance)
			{
				this.ResolveOwnerButtonAppearance();

				this.resolvedAppearance = true;
			}

			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			AppearanceData.Merge(ref destination, ref this.buttonAppearance, ref requestedProps);
		}
			#region MeasureString
		internal Size MeasureString( FontData fontData, string text )
		{
			if( text == null || text.Length == 0 || base.Disposed )
				return Size.Empty;

			Control control = this.Control;

			Font resolvedFont = null;
			
			Font controlFont = control.Font;

			// Reuse the last font as long as the font data has not changed.
			// 
			if ( null != lastFont && ! IsFontDataDifferent( fontData, lastFontData ) )
				resolvedFont = lastFont;
			else if ( null == fontData )
				resolvedFont = controlFont;
			else
			{
				resolvedFont = fontData.CreateFont( controlFont );

				if( null == resolvedFont )
				{
					resolvedFont = controlFont;
				}
			}

			if ( null == this.graphics )
				this.graphics = owner.GetCachedGraphics( this.ownerContext );

			AppearanceData appearanceData = new AppearanceData();

			Size size = ImageAndTextUIElement.CalculateTextSize( text, System.Drawing.Text.HotkeyPrefix.None, false, graphics, resolvedFont, ref appearanceData, ImageAndTextUIElement.MeasureStringCallback.CreateDelegate( this.Owner, this.OwnerContext ) );


			if ( resolvedFont != lastFont )
			{
				this.lastFont = resolvedFont;
				this.lastFontData = fontData;
				this.wasLastFontCreated = ( resolvedFont != controlFont );
			}

			return size;
		}

			#endregion //MeasureString

		#endregion //Private/Internal Methods
		#region OnDispose
		/// <summary>
		/// Cleans up any existing resources, etc.
		/// </summary>
		protected override void OnDispose()
		{
			#region Optimizations
			if ( null != this.lastFontData )
				this.lastFontData = null;
			if ( null != this.lastFont )
			{
				if ( this.wasLastFontCreated )
					this.lastFont.Dispose( );
				this.lastFont = null;
			}
			if ( null != this.graphics )
				this.graphics = null;
			#endregion //Optimizations

			DrawUtility.EndGraphicsCaching();
		}
		#endregion //OnDispose

    }

}
