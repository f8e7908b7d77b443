/*
 * Holds the per-owner-context state of a masked editor: the input mask, the mask modes, the data
 * type, the format, and the sections collection parsed from the mask. It turns that state into
 * display text and per-character layout rectangles. The constructor pulls the mask, modes, data
 * type and format from the owner and validates them. Sections lazily parses the resolved mask and
 * reuses clones from the editor's parsed-mask cache. InternalRefreshValue pushes a data value into
 * the sections and reports whether the text changed, while GetDisplayText and
 * GetDisplayCharRegions read the sections back for painting. Min/max bounds, culture characters
 * and measured rectangles are cached in fields; ClearCachedMinMaxValues, Initialize,
 * DirtyCachedValue and DirtyDisplayCharLocations invalidate them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Derives from SubObjectBase and listens to the sections collection through
	/// SubObjectPropChangeHandler, which is attached when sections are created and detached by
	/// InternalClearSections.
	/// </summary>
	internal class MaskInfo : Infragistics.Shared.SubObjectBase
	{
		#region Member Variables

		internal const int ITALIC_CHAR_SLACK = 2;

		/// <summary>
		/// ThreadStatic gives each thread its own dictionary, and the field starts null on every
		/// thread, so VerifiedMaskModes creates it lazily without locking.
		/// </summary>
		[System.ThreadStatic]
		private static Dictionary<MaskMode, bool> verifiedMaskModes;

		private EmbeddableEditorOwnerBase	owner;
		private object						ownerContext;
		private EditorWithMask				maskEditor;

		private string inputMask				= null;
		private MaskMode dataMode				= EditorWithMask.DEFAULT_DATA_MODE;
		private MaskMode displayMode			= EditorWithMask.DEFAULT_DISPLAY_MODE;
		private MaskMode clipMode				= EditorWithMask.DEFAULT_CLIP_MODE;
		private System.Type dataType			= null;
		private string format					= null;
		private System.IFormatProvider formatProvider = null;

		/// <summary>
		/// Parsed form of the resolved input mask; null until Sections first builds it, and set
		/// back to null by InternalClearSections.
		/// </summary>
		private SectionsCollection sections				= null;
		/// <summary>
		/// Mask text the current sections were parsed from; CreateSections compares the resolved
		/// mask against it to skip reparsing an unchanged mask.
		/// </summary>
		private string lastParsedInputMask				= null;

		/// <summary>
		/// Set while the editor enters edit mode from a mouse down; during that window
		/// IsBeingEditedAndFocused reports false.
		/// </summary>
		internal bool transitingIntoEditModeInMouseDown = false;
		internal System.Drawing.Point transitingIntoEditModeInMouseDownMousePoint = System.Drawing.Point.Empty;

		/// <summary>
		/// Lazily fetched bounds; the separate validity flags let a null result be cached instead
		/// of refetched on every read.
		/// </summary>
		private object cached_minValue = null;
		private object cached_maxValue = null;
		private object cached_minExclusive = null;
		private object cached_maxExclusive = null;
		private bool is_cached_minValue_Valid = false;
		private bool is_cached_maxValue_Valid = false;
		private bool is_cached_minExclusive_Valid = false;
		private bool is_cached_maxExclusive_Valid = false;

		// Cache the culture chars as they don't change and numeric masks use these
		// a lot.
		//
		Dictionary<char, char> cultureChars = null;

		/// <summary>
		/// Flat list of character rectangles for all sections in order; each section's
		/// MeasureCharCache holds its start index and count in this list.
		/// </summary>
		private List<Rectangle> rects = null;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Invalidates all four bound caches so the next read of MinValue, MaxValue, MinExclusive
		/// or MaxExclusive asks the owner again; InternalRefreshValue calls this on every value
		/// push.
		/// </summary>
		internal void ClearCachedMinMaxValues( )
		{
			this.cached_minValue = null;
			this.cached_maxValue = null;
			this.cached_minExclusive = null;
			this.cached_maxExclusive = null;
			this.is_cached_minValue_Valid = false;
			this.is_cached_maxValue_Valid = false;
			this.is_cached_minExclusive_Valid = false;
			this.is_cached_maxExclusive_Valid = false;
		}

		/// <summary>
		/// Both the editor and the owner are required; ownerContext may be null and is passed back
		/// to the owner unchanged in every owner call.
		/// </summary>
		internal MaskInfo( EditorWithMask maskEditor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == maskEditor )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_65"), SR.GetString("LE_ArgumentNullException_66") );

			if ( null == owner )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_67"), SR.GetString("LE_ArgumentNullException_68") );

			this.maskEditor = maskEditor;
			this.owner = owner;
			this.ownerContext = ownerContext;

			// GetDataType is virtual method call. Do it to cache it rather than retrieving
			// it all over the place.
			// 
			if ( null != this.MaskEditor.ExpectedType )
				this.dataType = this.MaskEditor.ExpectedType;
			else
				this.dataType = this.Owner.GetDataType( this.OwnerContext );

			// The owner supplies the raw mask and all three modes in one call. Each mode is then
			// checked against the MaskMode enum, so an undefined integer cast to MaskMode fails
			// here rather than later.
			this.Owner.GetMaskInfo( ownerContext, out this.inputMask, out this.dataMode, out this.displayMode, out this.clipMode );
			if ( ! IsMaskModeDefined( this.dataMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_58"), (int)this.dataMode, typeof( MaskMode ) );
			if ( ! IsMaskModeDefined( this.clipMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_59"), (int)this.clipMode, typeof( MaskMode ) );
			if ( ! IsMaskModeDefined( this.displayMode ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_60"), (int)this.displayMode, typeof( MaskMode ) );

			// A null type here means neither the editor's ExpectedType nor the owner provided one.
			if ( null == this.dataType )
				throw new Exception( SR.GetString("LE_Exception_56") );

			if ( ! EditorWithMask.SupportsDataType(this.dataType) )
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder( SR.GetString("LE_Exception_57") );
				// The extra hint is appended only when a data filter exists and the type came from
				// the owner rather than from ExpectedType.
				if ( null != this.MaskEditor.DataFilter && null == MaskEditor.ExpectedType )
				{
					sb.Append(" ");
					sb.Append( SR.GetString("LE_Exception_ExpectedType_AddOn") );
				}
				throw new Exception( sb.ToString() );
			}

			// Format and provider are read last, after the data type has been accepted.
			this.Owner.GetFormatInfo( this.OwnerContext, out this.format, out this.formatProvider );
		}


		#endregion // Constructor

		#region Initialize

		/// <summary>
		/// Rebinds this instance to a new owner, context and settings without repeating the
		/// constructor's validation. The input mask, format provider, sections and min/max caches
		/// are left as they are; only the culture character cache is cleared.
		/// </summary>
		internal void Initialize( EmbeddableEditorOwnerBase owner, object ownerContext, MaskMode displayMode, MaskMode clipMode, MaskMode dataMode,
			System.Type dataType, string format )
		{
			this.owner			= owner;
			this.ownerContext	= ownerContext;
			this.dataType		= dataType;
			this.displayMode	= displayMode;
			this.clipMode		= clipMode;
			this.dataMode		= dataMode;
			this.format			= format;

			// Clear culture chars cache.
			// 
			this.cultureChars = null;
		}

		#endregion // Initialize

		#region IsMaskModeDefined

		/// <summary>
		/// Enum.IsDefined is memoized per mode in the per-thread dictionary, so after the first
		/// check a repeated mode costs one lookup.
		/// </summary>
		internal static bool IsMaskModeDefined( MaskMode mode )
		{
			bool retValue;
			if ( ! MaskInfo.VerifiedMaskModes.TryGetValue( mode, out retValue ) )
			{
				retValue = Enum.IsDefined( typeof( MaskMode ), mode );
				MaskInfo.VerifiedMaskModes.Add( mode, retValue );
			}
			return retValue;
		}

		#endregion // IsMaskModeDefined

		#region ShouldDisplayAsNullText

		/// <summary>
		/// Decides whether the owner's null text replaces the mask text. In edit mode this needs
		/// DisplayNullTextWhenNotFocused, a non-null owner control without focus, and empty raw
		/// text. Outside edit mode it needs a null or DBNull last-pushed value and no design mode.
		/// If the owner reports no null text, the result is false.
		/// </summary>
		internal bool ShouldDisplayAsNullText( )
		{
			Control ownerControl = this.Owner.GetControl( this.OwnerContext );

			bool inEditMode = IsBeingEdited;
			if ( inEditMode )
			{
				if ( ! this.MaskEditor.DisplayNullTextWhenNotFocused || null == ownerControl || ownerControl.Focused )
					return false;
			}

			string nullText = "";
			bool hasNullText = this.Owner.GetNullText( this.ownerContext, out nullText );
			if ( hasNullText )
			{
				if ( inEditMode )
				{
					string str = this.MaskEditor.GetText( MaskMode.Raw );
					// A null raw text is treated like non-empty text; null text is shown only for
					// a zero-length string.
					if ( null == str || str.Length > 0 )
						return false;

					return true;
				}
					// Also check for the data value if it's not dbnull
				else
				{
					// OwnerDataValue is the value last pushed through InternalRefreshValue, so
					// before any push it reads null and null text can show.
					object dataValue = this.OwnerDataValue;
					if ( null == dataValue || dataValue is System.DBNull )
					// If in design mode, don't return true as return false.
					// Otherwise we'll get editor foreground appearance as opposed
					// to null text appearance.
					//
					{
						if ( this.DesignMode )
							return false;

						return true;
					}
				}
			}
			// else do fall through

			return false;
		}

		#endregion // ShouldDisplayAsNullText

		#region SelectedTextColors Resolved

		internal System.Drawing.Color SelectedTextBackColorResolved
		{
			get
			{
				// Cache the appearance related properties in the app data itself.
				//
				object color;
				// Slot 1 of the style cache holds the back color and slot 0 the fore color, so
				// each is resolved once per owner context and then read back from the cache.
				if ( ! MaskEditor.StylePropertyCache.GetCachedProperty( Owner, OwnerContext, 1, out color ) )
					color = MaskEditor.StylePropertyCache.CachePropertyValue( Owner, OwnerContext,
						1,
						MaskEditor.SelectedTextBackColor, Color.Empty, SystemColors.Highlight );
				
				return (Color)color;
			}
		}

		internal System.Drawing.Color SelectedTextForeColorResolved
		{
			get
			{
				// Cache the appearance related properties in the app data itself.
				//
				object color;
				if ( ! MaskEditor.StylePropertyCache.GetCachedProperty( Owner, OwnerContext, 0, out color ) )
					color = MaskEditor.StylePropertyCache.CachePropertyValue( Owner, OwnerContext,
						0,
						MaskEditor.SelectedTextForeColor, Color.Empty, SystemColors.HighlightText );

				return (Color)color;
			}
		}
		#endregion // SelectedTextColors Resolved

		#region InternalRefreshValue and related methods

		#region DirtyCachedValue

		/// <summary>
		/// Forgets the last pushed value and sections, so the next InternalRefreshValue cannot
		/// short-circuit, even for an equal value.
		/// </summary>
		internal void DirtyCachedValue( )
		{
			this.internalRefreshValue_lastSections = null;
			this.internalRefreshValue_lastSetValue = null;
		}

		#endregion // DirtyCachedValue

		private object internalRefreshValue_lastSetValue = null;
		private SectionsCollection internalRefreshValue_lastSections = null;

		/// <summary>
		/// Pushes dataValue into the sections and returns true only if the IncludeBoth text differs
		/// afterwards. A call with the same sections instance and an Equals-equal non-null value
		/// returns false without touching the sections. A null value, or one that SetDataValue
		/// rejects with an exception, erases all characters instead. For example, pushing 5 and
		/// then 5 again returns false the second time.
		/// </summary>
		internal bool InternalRefreshValue( object dataValue )
		{
			// Sections is null when no mask resolves, and then there is nothing to refresh.
			if ( null == this.Sections )
				return false;

			// Clear the min value, max value, min exlusive, max exclusive cached values.
			//
			this.ClearCachedMinMaxValues();

			object origValue = dataValue;

			// A null value never matches here because the stored value must be non-null, so
			// pushing null always goes on to erase and compare.
			if ( this.internalRefreshValue_lastSections == this.Sections
				&& null != this.internalRefreshValue_lastSetValue
				&& this.internalRefreshValue_lastSetValue.Equals( origValue ) )
			{
				return false;
			}

			// The value is recorded before it is applied, so OwnerDataValue reports it even when
			// applying throws and the characters are erased.
			this.internalRefreshValue_lastSections = this.Sections;
			this.internalRefreshValue_lastSetValue = origValue;



			string origString = EditorWithMask.GetText( this.Sections, MaskMode.IncludeBoth, this );
			if ( null != dataValue )
			{
				try
				{
					EditorWithMask.SetDataValue( this.Sections, DataType, dataValue, this );
				}
				// An exception in set_Value shouldn't bubble up to the caller.
				// 
				catch ( Exception ) 
				{ 
					this.EraseAllChars();
				}
			}
			else
			{
				this.EraseAllChars();
			}
			string newString = EditorWithMask.GetText( this.Sections, MaskMode.IncludeBoth, this );

			// Equal text, or null on both sides, means nothing visible changed.
			if ( null == origString && null == newString || 0 == String.Compare( newString, origString ) )
			{
				return false;
			}

			return true;
		}

		#endregion // InternalRefreshValue and related methods

		#region Properties

		internal EditorWithMask MaskEditor
		{
			get 
			{
				return maskEditor;
			}	
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get 
			{
				return owner;
			}

		}

		internal object OwnerContext
		{
			get 
			{
				return ownerContext;
			}

		}

		#endregion

		#region Resolve*Appearance
		
		internal void ResolveMaskLiteralsAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags)
		{
			this.MaskEditor.ResolveMaskLiteralsAppearance(ref appData, ref propFlags, this.Owner, this.OwnerContext);
		}
        
		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags,
			out bool hasRoleorElementSpecificAppearance )
		{
			this.MaskEditor.ResolveMaskLiteralsAppearance( ref appData, ref propFlags, 
				this.Owner, this.OwnerContext, out hasRoleorElementSpecificAppearance );
		}

		internal void ResolvePromptCharAppearance(ref AppearanceData appData, ref AppearancePropFlags propFlags)
		{
			this.MaskEditor.ResolvePromptCharAppearance(ref appData, ref propFlags, this.Owner, this.OwnerContext);
		}
        
		internal void ResolvePromptCharAppearance( ref AppearanceData appData, ref AppearancePropFlags propFlags,
			out bool hasRoleorElementSpecificAppearance )
		{
			this.MaskEditor.ResolvePromptCharAppearance( ref appData, ref propFlags, 
				this.Owner, this.OwnerContext, out hasRoleorElementSpecificAppearance );
		}

		internal void ResolveAppearance( ref AppearanceData appData,
			ref AppearancePropFlags requestedProps )
		{
			EditorWithMask.ResolveAppearance(ref appData, ref requestedProps, this.Owner, this.OwnerContext);
		}
				
		#endregion		

		#region InputMask
		
		internal string InputMask
		{
			get 
			{
				return inputMask;			
			}
		}

		#endregion InputMask

		#region DataType
		
		internal System.Type DataType
		{
			get 
			{
				return dataType;				
			}
		}
		
		/// <summary>
		/// Returns the last value passed to InternalRefreshValue, not a fresh read from the owner;
		/// DirtyCachedValue resets it to null.
		/// </summary>
		internal object OwnerDataValue
		{
			get
			{
				return this.internalRefreshValue_lastSetValue;
			}
		}
		
		#endregion // DataType

		#region FormatProvider

		internal System.IFormatProvider FormatProvider
		{
			get
			{
				return this.formatProvider;
			}
		}

		#endregion // FormatProvider

		#region Format
		
		internal string Format
		{
			get 
			{
				return format;			
			}
			
		}
		
		internal bool HasFormat
		{
			get
			{
				// An empty format string counts as no format.
				return null != format && 0 < format.Length;
			}
		}
				
		#endregion // Format

		#region MaskMode

		internal MaskMode DataMode
		{
			get 
			{
				return dataMode;				
			}
		}

		internal MaskMode ClipMode
		{
			get 
			{
				return clipMode;				
			}
		}

		internal MaskMode DisplayMode
		{
			get 
			{				
				// Design mode always shows both prompts and literals, whatever display mode is
				// configured.
				if ( this.DesignMode )
					return MaskMode.IncludeBoth;

				return displayMode;
			}
		}

		#endregion // MaskMode

		#region MinValue

		/// <summary>
		/// Read once from the owner and then served from the cache until ClearCachedMinMaxValues
		/// runs.
		/// </summary>
		internal object MinValue
		{
			get
			{
				if ( this.is_cached_minValue_Valid )
					return this.cached_minValue;
				else
				{
					this.is_cached_minValue_Valid = true;
					return this.cached_minValue = this.Owner.GetMinValue( this.OwnerContext );
				}
			}
		}

		#endregion // MinValue
		#region MaxValue

		internal object MaxValue
		{
			get
			{
				if ( this.is_cached_maxValue_Valid )
					return this.cached_maxValue;
				else
				{
					this.is_cached_maxValue_Valid = true;
					return this.cached_maxValue = this.Owner.GetMaxValue( this.OwnerContext );
				}
			}
		}

		#endregion // MaxValue
		#region MinExclusive

		internal object MinExclusive
		{
			get
			{
				if ( this.is_cached_minExclusive_Valid )
					return this.cached_minExclusive;
				else
				{
					this.is_cached_minExclusive_Valid = true;

					// MinExclusive and MaxExclusive each fetch the constraint separately; a null
					// constraint caches null.
					ValueConstraint constraint = this.Owner.GetConstraints( this.OwnerContext );
					return this.cached_minExclusive = null != constraint ? constraint.MinExclusive : null;
				}
			}
		}

		#endregion // MinExclusive
		#region MaxExclusive

		internal object MaxExclusive
		{
			get
			{
				if ( this.is_cached_maxExclusive_Valid )
					return this.cached_maxExclusive;
				else
				{
					this.is_cached_maxExclusive_Valid = true;

					ValueConstraint constraint = this.Owner.GetConstraints( this.OwnerContext );
					return this.cached_maxExclusive = null != constraint ? constraint.MaxExclusive : null;
				}
			}
		}

		#endregion // MaxExclusive

		#region IsBeingEditedAndFocused

		internal bool IsBeingEditedAndFocused
		{
			get
			{
				// Being edited is not enough: the owner control must also have focus, and the
				// mouse-down transition flag must be clear.
				if ( this.IsBeingEdited )
				{
					// We don't want to return true when the control is being entered into edit mode.
					//
					return this.Owner.GetControl( this.OwnerContext ).Focused && ! 
						this.transitingIntoEditModeInMouseDown;
				}

				return false;
			}
		}

		#endregion	// IsBeingEditedAndFocused

		#region IsBeingEdited

		internal bool IsBeingEdited
		{
			get
			{
				EditorWithMaskEmbeddableUIElement elem = this.MaskEditor.MaskedEditElementBeingEdited;
				if ( null != elem )
				{
					// The editor tracks one element being edited; this instance counts as edited
					// only when that element has the same owner, context and editor, compared by
					// reference.
					return elem.Owner == this.Owner && elem.OwnerContext == this.OwnerContext && elem.Editor == this.MaskEditor;
				}
				return false;
			}
		}

		#endregion // IsBeingEdited

		#region VerifiedMaskModes

		private static Dictionary<MaskMode, bool> VerifiedMaskModes
		{
			get
			{
				if ( null == MaskInfo.verifiedMaskModes )
					MaskInfo.verifiedMaskModes = new Dictionary<MaskMode, bool>( );

				return MaskInfo.verifiedMaskModes;
			}
		}

		#endregion // VerifiedMaskModes

		#region InternalCharacters / Common Culture Characters

		internal char CommaChar
		{
			get
			{
				// There is no fallback here: whatever GetCultureChar returns, including a zero
				// char, is passed on.
				return this.GetCultureChar( ',' );
			}
		}

		internal char DecimalSeperatorChar
		{
			get
			{
				char c = this.GetCultureChar( '.' );
				// A zero char means the culture lookup gave nothing, so the invariant character is
				// used; the plus and minus properties below do the same.
				return 0 != c ? c : '.';
			}
		}

		internal char PlusSignChar
		{
			get
			{
				char c = this.GetCultureChar( '+' );
				return 0 != c ? c : '+';
			}
		}

		internal char MinusSignChar
		{
			get
			{
				char c = this.GetCultureChar( '-' );
				return 0 != c ? c : '-';
			}
		}
		
		internal char GetCultureChar( char c )
		{
			return EditorWithMask.GetCultureChar( c, this );
		}

		#endregion // InternalCharacters / Common Culture Characters



		#region EraseAllChars

		internal void EraseAllChars( )
		{
			EditorWithMask.EraseAllChars( this.Sections );
		}

		#endregion // EraseAllChars

		#region ResolvedInputMask

		/// <summary>
		/// Falls back in order: the owner's mask, then the editor's default mask for the format
		/// provider, then a mask derived from DataType. The last may still be null or empty.
		/// </summary>
		internal string ResolvedInputMask
		{
			get
			{
				string str = this.inputMask;
				if ( null == str || 0 == str.Length )
				{
					string tmp = this.MaskEditor.GetDefaultInputMask( this.FormatProvider );
					if ( null != tmp && 0 < tmp.Length )
						str = tmp;
				}

				if ( null == str || 0 == str.Length )
					str = this.MaskEditor.GetMaskForType( this.DataType, this.FormatProvider );

				return str;
			}
		}

		#endregion // ResolvedInputMask

		#region SectionsCollection

		// Returns false if no input mask is specified and hence no sections created.
		//
		private bool CreateSections( )
		{
			// Resolving on every call picks up mask changes; sections are rebuilt only when the
			// text differs from lastParsedInputMask.
			string mask = this.ResolvedInputMask;

			// Strategy is that create the sections only if the mask has changed.
			//
			if ( null != mask && 0 < mask.Length && null != lastParsedInputMask && null != sections && mask.Equals( lastParsedInputMask ) )
			{
				return true;
			}

			// An empty resolved mask tears down any old sections and leaves sections null, so
			// Sections tries again on its next read.
			if ( null == mask || 0 == mask.Length )
			{
				// If input mask was once created and not now, then erase all the previous
				// sections.
				if ( null != sections )
					this.InternalClearSections();
				
				return false;
			}

			// Creates and sets the sections member variable.
			//
			this.CreateSections( mask );
						
			lastParsedInputMask = mask;

			// Change the maxValue of int sections. MaskInfo is the one who knows about
			// the data type so set it here.
			//
			if ( null != sections && ( 
						typeof( Byte ) == this.DataType || 
						typeof( sbyte ) == this.DataType || 
						typeof( short ) == this.DataType || 
						typeof( ushort ) == this.DataType || 
						typeof( int ) == this.DataType || 
						typeof( uint ) == this.DataType || 
						typeof( long ) == this.DataType || 
						typeof( ulong ) == this.DataType ) )
			{
				// For integer data types, the first section that is exactly a NumberSection with
				// more than two display chars has its MaxValue lowered to the type's maximum. For
				// example, for int a MaxValue above 2147483647 becomes 2147483647, and a smaller
				// MaxValue stays as it is.
				NumberSection numberSection = (NumberSection)EditorWithMask.GetSection( sections, typeof( NumberSection ) );
				if ( null != numberSection && 
					typeof( NumberSection ) == numberSection.GetType( ) &&
					2 < numberSection.DisplayChars.Count )
				{
					decimal maxValue = new decimal( 0 );

					if ( typeof( byte ) == this.DataType )
						maxValue = new decimal( Byte.MaxValue );
					else if ( typeof( sbyte ) == this.DataType )
						maxValue = new decimal( sbyte.MaxValue );
					else if ( typeof( short ) == this.DataType )
						maxValue = new decimal( short.MaxValue );
					else if ( typeof( ushort ) == this.DataType )
						maxValue = new decimal( ushort.MaxValue );
					else if ( typeof( int ) == this.DataType )
						maxValue = new decimal( int.MaxValue );
					else if ( typeof( uint ) == this.DataType )
						maxValue = new decimal( uint.MaxValue );
					else if ( typeof( long ) == this.DataType )
						maxValue = new decimal( long.MaxValue );
					else if ( typeof( ulong ) == this.DataType )
						maxValue = new decimal( ulong.MaxValue );

					// A zero maxValue means no integer type matched, so nothing is clamped.
					if ( ( new System.Decimal( 0 ) ) != maxValue && numberSection.MaxValue > maxValue )
						numberSection.MaxValue = maxValue;
				}
			}

			return true;
		}


		/// <summary>
		/// Replaces the sections with a fresh parse of mask. The editor-wide cache is keyed by mask
		/// and format provider. Entries are stored as clones with no owner and handed out as clones
		/// bound to this instance, so the cached entry and this instance's sections are separate
		/// objects.
		/// </summary>
		private void CreateSections( string mask )
		{
			this.InternalClearSections( );

			if ( null == mask || 0 == mask.Length )
				return;
			
			EditorWithMask.MaskCache key = new EditorWithMask.MaskCache( mask, this.FormatProvider );

			// Reuse the parsed mask from the cache if available.
			// 
			if ( this.MaskEditor.ParsedMaskCache.ContainsKey( key ) )
			{
				this.sections = this.MaskEditor.ParsedMaskCache[ key ].InternalClone( this );
			}
			else
			{
				InputMaskParser.Parse( mask, out this.sections, this.FormatProvider );

				// If parsing yields nothing, sections stay null and no change handler is attached.
				if ( null == this.sections )
					return;

				// Initialize binds the new sections to this instance before a detached clone goes
				// into the cache.
				this.sections.Initialize( this );

				this.MaskEditor.ParsedMaskCache[ key ] = this.sections.InternalClone( null );

				// We don't want the dictionary to grow out of bounds as
				// that will use up memory.
				// 
				if ( this.MaskEditor.ParsedMaskCache.Count > 200 )
				{
					try
					{
						int count = 0;
						foreach ( EditorWithMask.MaskCache cacheKey in
							this.MaskEditor.ParsedMaskCache.Keys )
						{
							if ( count < 200 )
							{
								count++;
							}
							else
							{
								this.MaskEditor.ParsedMaskCache.Remove( cacheKey );
							}
						}
					}
					catch ( Exception )
					{
					}
				}
			}

			( (Infragistics.Shared.SubObjectBase)this.sections ).SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
		}

		/// <summary>
		/// The owner reports '\0' when it has no prompt char, which maps to the editor default;
		/// PadChar below works the same way.
		/// </summary>
		internal char PromptChar
		{
			get
			{
				char c = '\0';
				this.Owner.GetPromptChar( this.OwnerContext, out c );
				if ( '\0' == c )
					c = EditorWithMask.DEFAULT_PROMPT_CHAR;

				return c;
			}
		}

		internal char PadChar
		{
			get
			{
				char c = '\0';
				this.Owner.GetPadChar( this.OwnerContext, out c );
				if ( '\0' == c )
					c = EditorWithMask.DEFAULT_PAD_CHAR;

				return c;
			}
		}

		/// <summary>
		/// A false return from the owner means no padding was set, so the default is used on both
		/// axes.
		/// </summary>
		internal System.Drawing.Size Padding
		{
			get
			{
				Size sz;
				if ( ! this.Owner.GetPadding( this.OwnerContext, out sz ) )
					sz = new Size( EditorWithMask.DEFAULT_PADDING, EditorWithMask.DEFAULT_PADDING );
				return sz;
			}
		}

		/// <summary>
		/// Builds sections lazily on first read. It can still return null when no mask resolves,
		/// and then it retries on every read.
		/// </summary>
		internal SectionsCollection Sections
		{
			get
			{
				if ( null == sections )
					this.CreateSections( );

				return sections;
			}
		}

		/// <summary>
		/// Unhooks the change handler before dropping the collection, so the old sections no longer
		/// call back into this instance.
		/// </summary>
		internal void InternalClearSections()
		{
			if ( null != sections )
				( (Infragistics.Shared.SubObjectBase)this.sections ).SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			this.sections = null;
		}

		#endregion // Sections


		#region DesignMode
		internal bool DesignMode
		{
			get
			{
				return this.Owner.DesignMode;
			}
		}

		#endregion DeisgnMode
 
		#region GetDisplayCharRegions
		
		/// <summary>
		/// Starts dirty so that the first GetDisplayCharRegions call measures.
		/// </summary>
		private bool rectsDirty = true;
		
		internal void DirtyDisplayCharLocations( )
		{
			this.rectsDirty = true;
		}
		
		/// <summary>
		/// Returns one rectangle per measured character of section, shifted so the first starts at
		/// X 0. For example, with indexInRects 3, length 2 and stored X values 40 and 48, the
		/// result has X 0 and 8, with widths unchanged. All sections are remeasured together when
		/// the cache is missing or dirty.
		/// </summary>
		internal System.Drawing.Rectangle[] GetDisplayCharRegions(SectionBase section)
		{
			int index = section.Index;
			if ( index < 0 || index > this.Sections.Count )
				return null;

			if ( null == this.rects || this.rectsDirty)
				this.CalcDisplayCharRegions();

			this.rectsDirty = false;

			int left = 0;
			System.Drawing.Rectangle[] charRects = new Rectangle[ section.MeasureCharCache.length ];
			int cnt = 0;
			for ( int i = section.MeasureCharCache.indexInRects; 
				i < section.MeasureCharCache.indexInRects + section.MeasureCharCache.length; 
				++i )
			{
				System.Drawing.Rectangle rect = this.rects[ i ];
				if ( section.MeasureCharCache.indexInRects == i )
				{
					left = rect.X;
				}
				rect.X = rect.X - left;
				charRects[cnt++] = rect;
			}
			
			return charRects;
		}

		/// <summary>
		/// Appends the section's drawable chars to sb and adds one character range per display
		/// char. A zero draw char is skipped. An empty blank is measured as '_' so it gets a width.
		/// A display char that draws a group separator includes it in its range, so the digit and
		/// comma come back as one rectangle.
		/// </summary>
		private void GetDrawStringHelper( SectionBase section,
			List<CharacterRange> characterRangesList,
			StringBuilder sb )		
		{
			int count = section.DisplayChars.Count;
			for(int i = 0; i < count; ++i)
			{
				DisplayCharBase dispChar = section.DisplayChars[ i ];
				char c = dispChar.GetDrawChar();
				if ( 0 != c )
				{
					if ( ' ' == c && dispChar.IsEmpty )
						c = '_';
					
					int start = sb.Length;

					sb.Append( c );

					if ( dispChar.DrawComma )
						sb.Append( this.CommaChar );
					
					characterRangesList.Add( new CharacterRange ( start, sb.Length - start ) );
				}
			}
		}

		/// <summary>
		/// Measures each range of sb and appends one rectangle per range to rects, laid out left to
		/// right from offset. It then sets offset to the right edge of the last rectangle, so the
		/// next font group continues from there.
		/// </summary>
		private void SafeMeasureCharacterRanges( List<Rectangle> rects,
			Graphics gr,
			Font font,
			StringBuilder sb,
			List<CharacterRange> characterRanges,
			ref int offset )
		{
			TextRenderingMode textRendering = this.Owner.GetTextRenderingMode( this.OwnerContext );

			// && binds tighter than ||: GDI is used when it is requested explicitly, or when the
			// mode is Default and GDI+ text rendering is off globally.
			if ( TextRenderingMode.GDI == textRendering || TextRenderingMode.Default == textRendering &&
				! DrawUtility.UseGDIPlusTextRendering )
			{
				string str = sb.ToString();

				// Offset management is done locally and the offset is set back
				// when the method returns.
				//
				int localOffset = offset;

				for ( int i = 0; i < characterRanges.Count; i++ )
				{
					CharacterRange range = characterRanges[i];
					// A range reaching past the end of the string is skipped and adds no
					// rectangle.
					if ( range.First + range.Length <= str.Length )
					{
						string newStr = str.Substring( range.First, range.Length );

						Size sz = TextRenderer.MeasureText( gr, newStr, font,
							Size.Empty, 
							TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix );

						Rectangle newRect = new Rectangle( localOffset, 0, sz.Width, sz.Height );
						rects.Add( newRect );

						// Each rectangle starts where the previous one ended, so widths add up
						// without gaps.
						localOffset = newRect.Right;
					}
				}
				
				if ( rects.Count - 1 >= 0 )
					offset = this.rects[ this.rects.Count - 1 ].Right;

				return;
			}

			using ( StringFormat sf = (StringFormat)StringFormat.GenericDefault.Clone() )
			{
				sf.FormatFlags &= ~StringFormatFlags.FitBlackBox;
				sf.FormatFlags |= StringFormatFlags.NoClip;
				
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				
				string str = sb.ToString();
				
				int index = 0;

				while ( true )
				{
					// GDI+ accepts at most 32 measurable ranges per StringFormat, so ranges are
					// measured in batches of up to 32 against the whole string.
					int num = Math.Min( 32, characterRanges.Count - index );
					
					if ( num <= 0 )
						break;

					CharacterRange[] charRanges = characterRanges.GetRange( index, num ).ToArray( );

					sf.SetMeasurableCharacterRanges( charRanges );

					// The wide, short layout rectangle starts at offset, so the measured bounds
					// already include the running horizontal position.
					Region[] regs = gr.MeasureCharacterRanges( str, font,
						new RectangleF( offset, 0, 10000, 100 ), 
						sf );

					Rectangle prevRect = Rectangle.Empty;

					for ( int i = 0; i < regs.Length; i++ )
					{
						Region reg = regs[ i ];

						Rectangle tmp = Rectangle.Ceiling( reg.GetBounds( gr ) );

						// Doesn't appear to be necessary, but it doesn't seem to have any negative effect either.
						// Also we need to do it so that all the display char rectanlges fit together properly.
						//
						if ( i > 0 )
							tmp.X = prevRect.Right;

						prevRect = tmp;

						rects.Add( tmp );

						reg.Dispose();
					}

					for ( int i = 0; i < regs.Length; i++ )
					{
						regs[i].Dispose( );
					}

					index += num;
				}
				
				if ( rects.Count - 1 >= 0 )
					offset = this.rects[ this.rects.Count - 1 ].Right;
			}
		}

		/// <summary>
		/// Resolves only font data for both sections and compares them against the base font; the
		/// result decides where a measurement group ends.
		/// </summary>
		private bool HasSameFont( SectionBase section1, SectionBase section2, Font baseFont )
		{
			AppearanceData section1AppData = new AppearanceData( );
			AppearanceData section2AppData = new AppearanceData( );

			AppearancePropFlags propFlags = AppearancePropFlags.FontData;
			section1.ResolveAppearance( ref section1AppData, ref propFlags, this.Owner, this.OwnerContext, false );

			propFlags = AppearancePropFlags.FontData;
			section2.ResolveAppearance( ref section2AppData, ref propFlags, this.Owner, this.OwnerContext, false );

			return section1AppData.IsSameFont( baseFont, ref section2AppData );
		}

		// Don't make this method recursive because that will result in stack overflow for
		// large number of chars in a mask. Here's a sample. A numeric edit control with
		// an input mask of 50+ 9's. GetDrawStringHelper and SafeMeasureCharacterRanges
		// were generating exceptions.
		// 
		private void CalcDisplayCharRegions( )
		{
			// Rebuilds rects for all sections. Each section's chars are appended to a shared
			// string. When the next section's font differs, or at the last section, the
			// accumulated text is measured with the current section's font and the buffer is
			// cleared. indexInRects and length are recorded per section before measuring, so they
			// index into the final flat list.
			if ( null == this.rects )
				this.rects = new List<Rectangle>( );
			this.rects.Clear( );

			if ( null == this.Sections )
				return;

			List<CharacterRange> characterRanges = new List<CharacterRange>( );
			SectionsCollection sectionsCol = this.Sections;

			// The owner's cached Graphics is borrowed for all measuring and released at the end.
			Graphics gr = this.owner.GetCachedGraphics( this.ownerContext );
			StringBuilder sb = new StringBuilder( );

			int count = 0;
			int characterRangesOffset = 0;

			Font baseFont = EditorWithMask.GetBaseFont( this.Owner, this.OwnerContext );

			for ( int i = 0, nSections = sectionsCol.Count; i < nSections; i++ )
			{
				SectionBase section = sectionsCol[ i ];
				SectionBase nextSection = 1 + i < sectionsCol.Count ? sectionsCol[ 1 + i ] : null;

				// count is the running total of ranges, so a section's start index equals the sum
				// of the earlier sections' lengths; lengths 4 and 3 give the third section index
				// 7.
				section.MeasureCharCache.indexInRects = count;
				int prevCharacterRangesCount = characterRanges.Count;

				this.GetDrawStringHelper( section, characterRanges, sb );

				section.MeasureCharCache.length = characterRanges.Count - prevCharacterRangesCount;
				count = section.MeasureCharCache.indexInRects + section.MeasureCharCache.length;

				// Calculate the rectangles for a bunch of sections together if
				// they use the same font. Otherwise beyond certain number of
				// sections, GDI+ doesn't draw the strings correctly.
				// 
				if ( null == nextSection || ! this.HasSameFont( section, nextSection, baseFont ) )
				{
					AppearancePropFlags propFlags;
					AppearanceData sectionAppData = new AppearanceData( );

					propFlags = AppearancePropFlags.FontData;
					section.ResolveAppearance( ref sectionAppData, 
						ref propFlags, this.Owner, 
						this.OwnerContext, false );

					Font font = baseFont;
					Font tmpFont;

					// A section-specific font is created only when its appearance yields one; it
					// is disposed after measuring, while baseFont is not disposed here.
					if ( null != ( tmpFont = sectionAppData.CreateFont( baseFont ) ) )
						font = tmpFont;

					if ( sb.Length != 0 )
						this.SafeMeasureCharacterRanges( this.rects, gr, font, sb, 
							characterRanges, ref characterRangesOffset );
					
					sb.Remove( 0, sb.Length );
					characterRanges.Clear();

					if ( null != tmpFont )
						tmpFont.Dispose( );

					tmpFont = null;
				}
			}

			this.owner.ReleaseCachedGraphics( gr ); 
		}
		
		#endregion GetDisplayCharRegions
 
		#region GetDisplayText

		/// <summary>
		/// Chooses text in three steps: the null text if ShouldDisplayAsNullText agrees; otherwise
		/// the formatted value when a format exists and conversion gives a string; otherwise the
		/// mask text.
		/// </summary>
		internal string GetDisplayText()
		{
			if ( this.ShouldDisplayAsNullText( ) )
			{
				string nullText = "";
				this.Owner.GetNullText( this.ownerContext, out nullText );
				return nullText;
			}

			string str = null;
			if ( null != this.MaskEditor && this.HasFormat )
			{
				object dataValue = this.OwnerDataValue;

			// When in edit mode, always use the Value that the editor is in.
			// The problem is that if a ValueChanged resulted in an unsuccessful
			// attempt at converting, than elements with formatted masks don't
			// get repainted properly.
			//
				bool inEditMode = this.IsBeingEdited;
			
				// While editing, formatting is used only if the editor's current text is valid,
				// and then the editor's live Value replaces the last pushed value.
				if ( ! inEditMode || this.MaskEditor.IsValid )
				{
					if ( inEditMode )
						dataValue = this.MaskEditor.Value;

					str = this.MaskEditor.InternalBaseDataValueToText( dataValue, this.Owner, this.OwnerContext );
				}
				
				if ( null != str && null != this.Format && 0 < this.Format.Length )
					return str;
			}

			// While edited and focused, the user sees prompts and literals; otherwise DisplayMode
			// applies, which is IncludeBoth in design mode.
			MaskMode maskMode = this.IsBeingEditedAndFocused ? MaskMode.IncludeBoth : this.DisplayMode;

			str = EditorWithMask.GetText( this.Sections, maskMode, this );
			// A null result from GetText becomes an empty string, so this step never returns null.
			if ( null == str )
				return "";

			return str;
		}

		#endregion GetDisplayText


		#region GetCachedCultureChar

		// CultureChar lookups are cached as they use a lot of CPU.
		//
		internal char GetCachedCultureChar( char value )
		{
			// Per-instance memo of EditorWithMask.GetCultureChar; Initialize discards it when the
			// instance is rebound.
			if ( null == this.cultureChars )
				this.cultureChars = new Dictionary<char, char>( );

			char retVal;
			if ( !this.cultureChars.TryGetValue( value, out retVal ) )
			{
				retVal = EditorWithMask.GetCultureChar( value, this );
				this.cultureChars.Add( value, retVal );
			}

			return retVal;
		}

		#endregion // GetCachedCultureChar
    }
}
