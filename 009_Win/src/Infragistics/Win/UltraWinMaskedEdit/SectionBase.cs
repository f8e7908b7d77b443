using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Text;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using ISM = Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// A section in a mask. Mask has a collection of sections (<see cref="SectionsCollection"/>, see <see cref="EditorWithMaskDesigner.Mask"/>).
    /// Each section has a collection of characters that make up the section (<see cref="DisplayCharsCollection"/>)
	/// </summary>
	/// <seealso cref="SectionBase.DisplayChars"/>
	/// <seealso cref="SectionsCollection"/>
	/// <seealso cref="LiteralSection"/>
	/// <seealso cref="EditSectionBase"/>
	/// <seealso cref="DisplayCharsEditSection"/>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
	public abstract class SectionBase : SubObjectBase
	{
		// section collection.
		private SectionsCollection		sections;
		private DisplayCharsCollection	displayChars;

		// a class that will hold a reference to an Appearance object
		// and will syncronize property changes with the mask,
		// and serialize itself only if the appearance was explicitly modified on the mask.
		private AppearanceHolder		appearanceHolder;

		private bool					isDateSeperatorSection;

		private MeasureCharCache		measureCharCache;


		/// <summary>
		/// Checks if <paramref name="str"/> conforms to the section mask.
		/// </summary>
		/// <param name="str">String to check. Must not be null.</param>
		public abstract bool ValidateString( ref string str );

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		/// <returns>A deep copy of the object.</returns>
		internal abstract SectionBase InternalClone(SectionsCollection sections);

		internal SectionBase( )
		{
		}

		internal void InitSectionsCollection( SectionsCollection sections )
		{
			if( null == sections )
			{
                throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_69"));
			}

			this.sections = sections;
		}

		/// <summary>
		/// Returns the sections collection this section belongs to.
		/// </summary>
		public SectionsCollection Sections
		{
			get
			{
				return this.sections;
			}
		}
		
		internal virtual void SetFilterToAllChars( FilterType filter )
		{
			int count = this.DisplayChars.Count;
			for( int i = 0; i < count; i++ )
			{
				this.DisplayChars[i].FilterType = filter;
			}
		}

		/// <summary>
		/// Using this collection all display characters in a mask are defined. Each section has a 
		/// set of characters that make up this section.
		/// </summary>
		/// <seealso cref="DisplayCharBase"/>
		/// <seealso cref="DisplayCharBase.Char"/>
		/// <seealso cref="DisplayCharBase.MatchChar"/>
		/// <seealso cref="MaskEditor"/>
		/// <seealso cref="SectionBase"/>
		
		public DisplayCharsCollection DisplayChars
		{
			get
			{
				if( null == this.displayChars )
				{
					this.displayChars = new DisplayCharsCollection( );
					this.displayChars.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.displayChars;
			}
		}

		private int index = -1;

		internal int Index
		{
			get
			{
				SectionsCollection sections = this.Sections;

				int sectionsCount = sections.Count;
				if( this.index >= 0 && this.index < sectionsCount )
				{
					if( this == sections[ this.index ] )
					{
						return this.index;
					}
				}

				this.index = sections.IndexOf( this );

				return this.index;
			}
		}

		/// <summary>
		/// Returns the previous section in the collection or null if this is the 1st section in the collection.
		/// </summary>
		public virtual SectionBase PrevSection
		{
			get
			{
				SectionsCollection sections = this.Sections;

				// get this section index.
				int index = this.Index;
				if( index <= 0 )
					// must be the 1st section so there is no previous section.
					return null;
				return sections[ index - 1 ];
			}
		}
	
		/// <summary>
		/// Returns the previous <see cref="LiteralSection"/> in the collection or null if there is no such 
		/// section in this collection. This property can be used to search for 
		/// the previous <see cref="LiteralSection"/> in the collection relative
		/// to the current section.
		/// </summary>
		public virtual LiteralSection PrevLiteralSection
		{
			get
			{
				SectionBase prevSection = this.PrevSection;
				if( null == prevSection )
					return null;
				if( prevSection is LiteralSection)
					return prevSection as LiteralSection;
				else
					return prevSection.PrevLiteralSection;
			}
		}

		/// <summary>
		/// Returns the next section in the collection or null if this is the last section in the collection.
		/// </summary>
		public virtual SectionBase NextSection
		{
			get
			{
				// get this section index.
				int index = this.Index;
				int count = this.Sections.Count;

				// the last section?
				if( 1 + index >= count )
					// must be the last section so there is no next section.
					return null;
				return this.Sections[1 + index];
			}
		}
	

		/// <summary>
		/// Returns the previous <see cref="EditSectionBase"/> in the collection or null if there is no such 
		/// section in this collection. This property can be used to search for 
		/// the previous <see cref="EditSectionBase"/> in the collection relative
		/// to the current section.
		/// </summary>
		public virtual EditSectionBase PrevEditSection
		{
			get
			{
				SectionBase prevSection = this.PrevSection;
				if( null == prevSection )
					return null;
				if( prevSection is EditSectionBase)
					return prevSection as EditSectionBase;
				else
					return prevSection.PrevEditSection;
			}
		}

		internal DisplayCharBase FirstDisplayChar
		{
			get
			{
				if( this.DisplayChars.Count > 0 )
					return this.DisplayChars[0];
				return null;
			}
		}

		internal DisplayCharBase LastDisplayChar
		{
			get
			{
				if( this.DisplayChars.Count > 0 )
					return this.DisplayChars[this.DisplayChars.Count - 1];
				return null;
			}
		}

		/// <summary>
		/// Returns the next <see cref="EditSectionBase"/> in the collection or null if there is no such 
		/// section in this collection. This property can be used to search for 
		/// the next <see cref="EditSectionBase"/> in the collection relative
		/// to the current section.
		/// </summary>
		public virtual EditSectionBase NextEditSection
		{
			get
			{
				SectionBase nextSection = this.NextSection;
				if( null == nextSection )
					return null;
				if( nextSection is EditSectionBase)
					return nextSection as EditSectionBase;
				else
					return nextSection.NextEditSection;
			}
		}
	

		/// <summary>
		/// Returns the next <see cref="LiteralSection"/> in the collection or null if there is no such 
		/// section in this collection. This property can be used to search for 
		/// the next <see cref="LiteralSection"/> in the collection relative
		/// to the current section.
		/// </summary>
		public virtual LiteralSection NextLiteralSection
		{
			get
			{
				SectionBase nextSection = this.NextSection;
				if( null == nextSection )
					return null;
				if( nextSection is LiteralSection)
					return nextSection as LiteralSection;
				else
					return nextSection.NextLiteralSection;
			}
		}

		internal EditorWithMask MaskedEdit
		{ 
			get
			{
				return this.Sections.MaskedEdit;
			}
		}

		internal MaskInfo MaskInfo
		{
			get
			{
				return this.Sections.MaskInfo;
			}
		}

		/// <summary>
		/// Culture char.
		/// </summary>
		internal char DecimalSeperatorChar
		{
			get
			{
				MaskInfo maskInfo = this.MaskInfo;
				if ( null == maskInfo )
					return EditorWithMask.GetCultureChar( '.', maskInfo ); 
				return maskInfo.GetCachedCultureChar( '.' );
			}
		}

		/// <summary>
		/// Culture char.
		/// </summary>
		internal char PlusSignChar
		{
			get
			{
				MaskInfo maskInfo = this.MaskInfo;
				if ( null == maskInfo )
					return EditorWithMask.GetCultureChar( '+', maskInfo ); 
				return maskInfo.GetCachedCultureChar( '+' );
			}
		}

		/// <summary>
		/// Culture char.
		/// </summary>
		internal char MinusSignChar
		{
			get
			{
				MaskInfo maskInfo = this.MaskInfo;
				if ( null == maskInfo )
					return EditorWithMask.GetCultureChar( '-', maskInfo ); 
				return maskInfo.GetCachedCultureChar( '-' );
			}
		}

		internal bool IsAllSpaces( )
		{
			int count = this.DisplayChars.Count;
			for( int i = 0; i < count; i++ )
			{
				if( ' ' != this.DisplayChars[i].Char )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Culture char.
		/// </summary>
		internal char CommaChar
		{
			get
			{
				MaskInfo maskInfo = this.MaskInfo;
				if ( null == maskInfo )
					return EditorWithMask.GetCultureChar( ',', maskInfo ); 
				return maskInfo.GetCachedCultureChar( ',' );
			}
		}

		/// <summary>
		/// Returns the text in the section including literals.
		/// </summary>
		/// <returns>Not a null string.</returns>
		public string GetText( )
		{
			string ret = this.GetText( MaskMode.IncludeLiterals );
			if( null == ret )
				return "";
			else
				return ret;
		}

		internal virtual string GetText( MaskMode maskMode )
		{
			if( null == this.DisplayChars || this.DisplayChars.Count <= 0 )
			{
				// there are no DisplayChars so return null
				return null;
			}

			int count		= this.DisplayChars.Count;

			StringBuilder sb = new StringBuilder( 1 + count );
			for( int i = 0; i < count; i++ )
			{
				DisplayCharBase dc = this.DisplayChars[i];
				if( null == dc )
					continue;
				char c = dc.GetChar( maskMode );
				if( c == '\0' )
					continue;
				sb.Append( c );
			}

			return sb.ToString();
		}

		/// <summary>
		/// Obtains an object <see cref="Infragistics.Win.Appearance"/> that controls visual characteristics for all instances of a specific section type.
		/// Appearance settings are applied in a layered manner, where the first layer
		/// takes its settings from the <see cref="EditorWithMaskDesigner.Appearance"/>, and others can be applied on every section.
		/// Essentially, the final appearance will be produced by merging all existing appearances, starting with the outermost one.
		/// </summary>
		/// <remarks> 
		/// <p class="body">By default, this property returns null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					if(this.MaskedEdit == null)
						return null;

					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || this.appearanceHolder.Appearance != value )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="SectionBase.Appearance"/> is not null.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				if ( this.appearanceHolder != null )
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		}

		private bool ShouldSerializeAppearance()
		{
			if (this.HasAppearance)
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}

		private void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Called when a property on a contained object changes.
		/// Overriden here to check for appearance property change
		/// and re-cache the appearance data.
		/// </summary>
		/// <param name="info">Object containing the event data.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo info)
		{
			if (info.Source == this.DisplayChars)
			{
				this.NotifyPropChange(PropertyIds.DisplayChars, info);
			}
			else if (this.HasAppearance && info.Source == this.appearanceHolder.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.Appearance, info);
			}
		}

		/// <summary>
		/// Called when this component is being disposed. Overriden here to clean up
		/// the refernce higherarchy of what this instance references.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();

				this.appearanceHolder = null;
			}

			base.OnDispose();
		}

		internal MeasureCharCache MeasureCharCache
		{
			get
			{
				if ( null == this.measureCharCache )
					this.measureCharCache = new MeasureCharCache( );
				return measureCharCache;
			}
		}   

		[ SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "gr.Dispose" ) ]		
		internal void MeasureChar( System.Drawing.Graphics gr, DisplayCharBase dc, out System.Drawing.Size sizeWithoutOverhangs, out System.Drawing.Size sizeWithOverhangs, out int commaWidth, MaskInfo maskInfo )
		{
			commaWidth = 0;

			char c = dc.GetDrawChar( );
			if( null == gr || null == dc || c == '\0' )
			{
				sizeWithoutOverhangs = 
				sizeWithOverhangs = System.Drawing.Size.Empty;
				return;
			}

			Font font_temp = null;

			// start with base font
			Font font = EditorWithMask.GetBaseFont( maskInfo.Owner, maskInfo.OwnerContext );

			// overlay with this section's appearance
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			AppearanceData appData = new AppearanceData();
			this.ResolveAppearance( ref appData, ref requestedProps, maskInfo.Owner, maskInfo.OwnerContext, false );
			
			if (appData.HasFontData)
			{
				font_temp = appData.CreateFont(font);
			}

			// if there is a font in the appearance, use it instead of the base font
			if( null != font_temp )
				font = font_temp;

			StringFormat sf = new StringFormat();

			if( char.IsDigit( c ) )
				// this allows us to use cached width for digits since all of them have the same width.
				c = '0';

			string txt = new string( c, 1 );

			sf.Alignment = StringAlignment.Near;
			sf.FormatFlags = StringFormatFlags.FitBlackBox;

			// The character is measured between two Ws: "WW" is measured with FitBlackBox and
			// "W" + text + "W" without any format flags, and the first width is subtracted from the second.
			SizeF measurementOfUnevenFittedBoundingBox = DrawUtility.MeasureString( gr, "WW", font, Point.Empty, sf );

			sf.FormatFlags = 0;
			SizeF measurementOfNormalBoundingBox = DrawUtility.MeasureString( gr, "W" + txt + "W", font, Point.Empty, sf );
			
			SizeF size = measurementOfNormalBoundingBox;

			
			
			size.Width = (int)(Math.Ceiling( measurementOfNormalBoundingBox.Width ) - Math.Floor( measurementOfUnevenFittedBoundingBox.Width ));

		

			// Prompt chars are draw one pixel lower than the characters. Since all the 
			// merasurments are done on the actual characters, compenstate by increasing
			// the bounding rectangle which is what this part does.
			//
			if ( c == this.MaskInfo.PromptChar )
				size.Width += 1;

			if( dc.DrawComma )
			{
				txt = new string( this.MaskInfo.CommaChar, 1 );
				sf.Alignment = StringAlignment.Near;
				sf.FormatFlags = StringFormatFlags.FitBlackBox;

				// Measure the comma the same way as the character above.
				measurementOfUnevenFittedBoundingBox = DrawUtility.MeasureString( gr, "WW", font, Point.Empty, sf );

				sf.FormatFlags = 0;
				measurementOfNormalBoundingBox = DrawUtility.MeasureString( gr, "W" + txt + "W", font, Point.Empty, sf );

				commaWidth = (int)(Math.Ceiling( measurementOfNormalBoundingBox.Width ) - Math.Floor( measurementOfUnevenFittedBoundingBox.Width ));

				//NOTE: The above calc can be up to 1 wider than the masked engine calcs. to get the width used in the mask so we won't spill over when
				//      2 subst chars that are phrase prompts are next to one another.
				int commaWidth_2 = (int)Math.Floor( Math.Floor( measurementOfNormalBoundingBox.Width ) - Math.Ceiling( measurementOfUnevenFittedBoundingBox.Width ) );

				if ( commaWidth_2 < commaWidth )
					commaWidth--;

				size.Width += commaWidth;
			}

			sizeWithoutOverhangs = new Size( (int)Math.Ceiling(size.Width), (int)Math.Ceiling( size.Height ) );
			sizeWithOverhangs = sizeWithoutOverhangs;

			if (font_temp != null)
				font_temp.Dispose();
			font_temp = null;
		}

		internal Rectangle[] CalcCharRegions( )
		{
			return this.MaskInfo.GetDisplayCharRegions( this );
		}

		internal Size CalcSize( )
		{
			Rectangle[] charRegions = this.CalcCharRegions( );
			if ( null == charRegions || charRegions.Length <= 0 )
				return Size.Empty;

			int width = charRegions[ charRegions.Length - 1 ].Right - charRegions[ 0 ].Left;
			int height = charRegions[0].Height;

			for ( int i = 1; i < charRegions.Length; i++ )
			{
				if ( height < charRegions[i].Height )
					height = charRegions[i].Height;
			}

			MaskInfo info = this.MaskInfo;

			AppearanceData appData = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

			this.ResolveAppearance( ref appData, ref requestedProps, info.Owner, info.OwnerContext, false );

			Font baseFont = EditorWithMask.GetBaseFont( info.Owner, info.OwnerContext );
			Font font = appData.CreateFont( baseFont );

			if ( null != font )
				baseFont = font;

			if ( null != baseFont && height < baseFont.Height )
				height = baseFont.Height;

			if ( null != font )
				font.Dispose( );

			return new Size( width, height );
		}

		internal void ResolveAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, 
			EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement, 
			bool forceLiterals )
		{
			this.ResolveAppearance( ref appData, ref requestedProps
				, maskedEditEmbeddableElement.Owner
				, maskedEditEmbeddableElement.OwnerContext
				, forceLiterals );
		}

		internal void ResolveAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorOwnerBase owner, object ownerContext,
			bool forceLiterals )
		{
			ResolutionOrderInfo roi = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder( owner, ownerContext );

			// Next check the appearance object associated with this control element - i.e. the
			// SectionBase object.
			//
			if ( this.HasAppearance && roi.UseControlInfo )
			{
				this.Appearance.MergeData( ref appData, ref requestedProps );

				// Return when all props are resolved
				if ( requestedProps == 0 )
					return;
			}

			// For LiteralSection look at .MaskLiterals Appearance property
			if ( this is LiteralSection || forceLiterals )
			{
				this.MaskedEdit.ResolveMaskLiteralsAppearance( ref appData, ref requestedProps, owner, ownerContext );
			}

            // Strip the properties that don't apply to display characters.
            //
            requestedProps &= ~(AppearancePropFlags)0x81C001101L;

            // Look at the instance of the control, and resolve the prop
			EditorWithMask.ResolveAppearance( ref appData, ref requestedProps, owner, ownerContext );
		}

		/// <summary>
		/// Called to copy the properties from one instance to another.
		/// </summary>
		/// <param name="dest">Instance whose properties should be modified.</param>
		internal virtual void InternalCopy( SectionBase dest )
		{
			if ( this.GetType() != dest.GetType() )
				throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_145"), Shared.SR.GetString("LE_ArgumentException_145") );

			dest.measureCharCache = null;

			// copy references
			if( this.HasAppearance )
				dest.Appearance = this.Appearance;
			else if ( dest.HasAppearance )
				dest.ResetAppearance();

			if( null == dest.displayChars )
				dest.displayChars = this.displayChars.InternalClone( dest );

		}

		internal bool IsDateTimeSeperatorSection 
		{
			get{ return this.isDateSeperatorSection; }
			set{ this.isDateSeperatorSection = value; }
		}
		
		internal bool IsDateSection 
		{
			get 
			{ 
				return ( this is DaySection || this is MonthSection || this is YearSection );
			}
		}

		internal bool IsTimeSection
		{
			get 
			{
				return ( this is SecondSection || this is MinuteSection || this is HourSection || this is AMPMSection );
			}
		}
	}
}
