using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Security.Permissions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// An embeddable editor which can be displayed in a grid cell through 
	/// the use of an <see cref="ValueList"/>.
	/// Also can be hosted by an <see cref="UltraWinEditors.UltraEditorBase"/>. 
	/// </summary>
	public class TrackBarEditor : EmbeddableEditorBase
	{
		private const UltraWinEditors.TrackBarViewStyle DefaultViewStyle = UltraWinEditors.TrackBarViewStyle.Standard;
		
		/// <summary>
		/// Specifies the default value for <see cref="TrackThickness"/>
		/// </summary>
		public const int DefaultTrackThickness = -1;

		/// <summary>
		/// Specifies the default value for <see cref="MaxValue"/>
		/// </summary>
		public const int DefaultMaxValue = 10;

		/// <summary>
		/// Specifies the default value for <see cref="MinValue"/>
		/// </summary>
		public const int DefaultMinValue = 0;

		/// <summary>
		/// Specifies the default value for <see cref="LargeChange"/>
		/// </summary>
		public const int DefaultLargeChange = 5;

		/// <summary>
		/// Specifies the default value for <see cref="SmallChange"/>
		/// </summary>
		public const int DefaultSmallChange = 1;

		/// <summary>
		/// Specifies the default value for <see cref="UltraWinEditors.TrackBarButtonSettings.ButtonSize"/>
		/// </summary>
		public const int DefaultButtonSpacing = 1;

		internal const string AppStyleViewStyle = "ViewStyle";
		internal const string AppStyleMajorTickmarkExtent = "MajorTickmarkExtent";
		internal const string AppStyleMajorTickmarkThickness = "MajorTickmarkThickness";
		internal const string AppStyleMidpointTickmarkExtent = "MidpointTickmarkExtent";
		internal const string AppStyleMidpointTickmarkThickness = "MidpointTickmarkThickness";
		internal const string AppStyleMinorTickmarkExtent = "MinorTickmarkExtent";
		internal const string AppStyleMinorTickmarkThickness = "MinorTickmarkThickness";
		internal const string AppStyleTrackThickness = "TrackThickness";
		internal const string AppStyleButtonSize = "ButtonSize";
		internal const string AppStyleMajorTickmarkLocation = "MajorTickmarkLocation";
		internal const string AppStyleMinorTickmarkLocation = "MinorTickmarkLocation";
		internal const string AppStyleMidpointTickmarkLocation = "MidpointTickmarkLocation";
		
		private int trackThickness;
		private UltraWinEditors.TrackBarViewStyle viewStyle;
		private System.Windows.Forms.Orientation orientation;
		private int largeChange;
		private int smallChange;
		private UltraWinEditors.TrackClickAction trackClickAction;
		private object baseValue;
		private UltraWinEditors.TickmarkSettings minorTickmarkSettings;
		private UltraWinEditors.TickmarkSettings majorTickmarkSettings;

		internal enum CachedStyleProperties
		{
			ButtonSize,
			MajorTickmarkExtent,
			MajorTickmarkLocation,
			MajorTickmarkThickness,
			MidpointTickmarkExtent,
			MidpointTickmarkLocation,
			MidpointTickmarkThickness,
			MinorTickmarkExtent,
			MinorTickmarkLocation,
			MinorTickmarkThickness,
			TrackThickness,
			ViewStyle,
		}

		private SubObjectDisposedEventHandler subObjectDisposedHandler;
		private UltraWinEditors.TrackBarKeyActionMappings keyActionMappings;
		private UltraWinEditors.TrackBarButtonSettings buttonSettings;
		private AppearanceHolder thumbAppearanceHolder;
		private AppearanceHolder thumbHotTrackAppearanceHolder;
		private AppearanceHolder thumbPressedAppearanceHolder;
		private AppearanceHolder trackAppearanceHolder;
		
		private static Size DefaultXPThumbSizeHorizontal = new Size(11, 21);
		private static Size DefaultXPThumbSizeVertical = new Size(21, 11);
		private static Size DefaultOffice2007ThumbSizeHorizontal = new Size(11, 15);
		private static Size DefaultOffice2007ThumbSizeVertical = new Size(15, 11);
		private static Size DefaultVistaThumbSizeHorizontal = new Size(11, 19);
		private static Size DefaultVistaThumbSizeVertical = new Size(19, 11);

		private Point thumbOffset;
		private System.Drawing.Size cachedThumbImageSize;
		private UltraWinEditors.MidpointSettings midpointSettings;
		private bool haveCalculatedThumbSize;
		internal ComponentRole componentRole;
		private UltraWinEditors.TrackBarValueChangingEventHandler di;
		private EditorStylePropertyCache stylePropertyCache;

		/// <summary>
		/// Initializes a new <see cref="TrackBarEditor"/>
		/// </summary>
		public TrackBarEditor() : this( null )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="TrackBarEditor"/> class.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the component.</param>
		public TrackBarEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
			this.trackThickness =		DefaultTrackThickness;
			this.largeChange =			DefaultLargeChange;
			this.smallChange =			DefaultSmallChange;
			this.baseValue =			0;
			this.thumbOffset =			Point.Empty;
			this.cachedThumbImageSize = Size.Empty;

			StyleManager.StyleChanged += this.StyleManager_StyleChanged;

			this.EditorSharedObjectName = "TrackBarEditor";

			this.RefreshCachedThumbSize();
		}

		/// <summary>
		/// Occurs when the value is about to change.
		/// </summary>
		public event UltraWinEditors.TrackBarValueChangingEventHandler ValueObjectChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.di = (UltraWinEditors.TrackBarValueChangingEventHandler)Delegate.Combine( this.di, value );
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.di = (UltraWinEditors.TrackBarValueChangingEventHandler)Delegate.Remove( this.di, value );
			}
		}

		private void StyleManager_StyleChanged( object sender, StyleChangedEventArgs e )
		{
			this.RefreshCachedThumbSize();
		}

		#region EditorValue

		internal object EditorValue
		{
			get	{ return this.baseValue; }
		}

		#endregion //EditorValue

		#region HasMidpoint

		internal bool HasMidpoint
		{
			get 
			{
				return this.HasMidpointSettings && this.MidpointSettings.Value != null;
			}
		}

		#endregion //HasMidpoint

		#region MajorFrequencyResolved

		internal int MajorTickmarkFrequencyResolved
		{
			get
			{
				// If the TickmarkSettingsMajor.Frequency was not explicitly specified,
				// then use LargeChange as the Major Frequency.
				//
				return TickmarkSettingsMajor.Frequency > -1 ? TickmarkSettingsMajor.Frequency : this.LargeChange;
			}
		}

		#endregion //MajorFrequencyResolved

		#region MinorFrequencyResolved

		internal int MinorTickmarkFrequencyResolved
		{
			get
			{
				// If the TickmarkSettingsMinor.Frequency was not explicitly specified,
				// then use SmallChange as the Minor Frequency.
				//
				return TickmarkSettingsMinor.Frequency > -1 ? TickmarkSettingsMinor.Frequency : this.SmallChange;
			}
		}

		#endregion // MinorFrequencyResolved


		#region StylePropertyCache

		internal EditorStylePropertyCache StylePropertyCache
		{
			get
			{
				if ( this.stylePropertyCache == null )
					this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] { 
																						         TrackBarEditor.AppStyleButtonSize,
																						         TrackBarEditor.AppStyleMajorTickmarkExtent, 
																						         TrackBarEditor.AppStyleMajorTickmarkLocation, 
																						         TrackBarEditor.AppStyleMajorTickmarkThickness, 
																						         TrackBarEditor.AppStyleMidpointTickmarkExtent, 
																						         TrackBarEditor.AppStyleMidpointTickmarkLocation, 
																						         TrackBarEditor.AppStyleMidpointTickmarkThickness, 
																						         TrackBarEditor.AppStyleMinorTickmarkExtent, 
																						         TrackBarEditor.AppStyleMinorTickmarkLocation, 
																						         TrackBarEditor.AppStyleMinorTickmarkThickness, 
																						         TrackBarEditor.AppStyleTrackThickness, 
																						         TrackBarEditor.AppStyleViewStyle});

				return this.stylePropertyCache;
			}
		}

		#endregion //StylePropertyCache

		#region SubObjectDisposedHandler

		private SubObjectDisposedEventHandler SubObjectDisposedHandler
		{
			get
			{
				if ( null == this.subObjectDisposedHandler )
					this.subObjectDisposedHandler = new SubObjectDisposedEventHandler( this.OnSubObjectDisposed );

				return this.subObjectDisposedHandler;
			}
		}
		#endregion //SubObjectDisposedHandler

		#region ButtonSettings

		/// <summary>
		/// Returns an object that represents options for the buttons on the track bar
		/// </summary>
		public UltraWinEditors.TrackBarButtonSettings ButtonSettings
		{
			get
			{
				if ( null == this.buttonSettings )
				{
					this.buttonSettings = new UltraWinEditors.TrackBarButtonSettings( this );
					this.buttonSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.buttonSettings.SubObjectDisposed += this.SubObjectDisposedHandler;
				}

				return this.buttonSettings;
			}			
		}

		/// <summary>
		/// Returns true if the ButtonSettings property has been set
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HasButtonSettings
		{
			get
			{
				return null != this.buttonSettings;
			}
		}

		#endregion 

		#region CurrentState

		/// <summary>
		/// Returns the current state of the track bar
		/// </summary>
		public UltraWinEditors.TrackBarState CurrentState
		{
			get
			{
				UltraWinEditors.TrackBarState state = 0;

				// Add the orientation
				//
				if ( this.Orientation == System.Windows.Forms.Orientation.Horizontal )
					state |= UltraWinEditors.TrackBarState.Horizontal;
				else
					state |= UltraWinEditors.TrackBarState.Vertical;

				// Add the ThumbDrag state if the track bar is editing
				//
				if ( null != this.ElementBeingEdited && ( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).IsThumbDragging )
					state |= UltraWinEditors.TrackBarState.ThumbDrag;

				// If the value is null, then set the null state
				//
				if ( null == this.baseValue || this.baseValue == DBNull.Value )
					state |= UltraWinEditors.TrackBarState.NullValue;

				return state;
			}
		}
		#endregion // CurrentState

		#region KeyActionMappings

		/// <summary>
		/// Returns an instance of a collection which stores action maps that allow the 
		/// calling of an action when a key is pressed
		/// </summary>
		public UltraWinEditors.TrackBarKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new UltraWinEditors.TrackBarKeyActionMappings();

				return this.keyActionMappings;
			}		
		}		 
		#endregion 

		#region LargeChange

		/// <summary>
		/// Returns/Sets the number of logical units the slider moves in response to 
		/// keyboard operations by the user
		/// </summary>
		public int LargeChange
		{
			get
			{
				return this.largeChange;
			}

			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( nameof( value ), SR.GetString( "LE_ArgumentOutOfRangeException_116" ) );

				if ( this.largeChange != value )
				{
					this.largeChange = value;
					this.NotifyPropChange( TrackBarPropertyIds.LargeChange );
				}
			}
		}

		#endregion // LargeChange

		#region MaxValue

		/// <summary>
		/// Returns the maximum value to which the slider can be moved
		/// </summary>
		public int MaxValue
		{
			get
			{
				EmbeddableUIElementBase element = ElementBeingEdited;

				if ( element is UltraWinEditors.TrackBarEmbeddableUIElement )
					return ( (UltraWinEditors.TrackBarEmbeddableUIElement)element ).MaxValue;

				return DefaultMaxValue;
			}
		}
		#endregion // MaxValue

		#region MidpointSettings

		/// <summary>
		/// Returns the midpoint appearance and behavior
		/// </summary>
		public UltraWinEditors.MidpointSettings MidpointSettings
		{
			get
			{
				if ( null == this.midpointSettings )
				{
					this.midpointSettings = new UltraWinEditors.MidpointSettings( this );
					this.midpointSettings.SubObjectPropChanged		+= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.midpointSettings.SubObjectDisposed			+= new SubObjectDisposedEventHandler( this.SubObjectDisposedHandler );
				}

				return this.midpointSettings;
			}
		}

		/// <summary>
		/// Returns true if the MidpointSettings property has been set
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool HasMidpointSettings
		{
			get
			{
				return null != this.midpointSettings;
			}
		}

		#endregion //MidpointSettings

		#region MinValue

		/// <summary>
		/// Returns the minimum value to which the slider can be moved
		/// </summary>
        [DefaultValue( 0 )]
		public int MinValue
		{
			get
			{
				EmbeddableUIElementBase element = ElementBeingEdited;

				if ( element is UltraWinEditors.TrackBarEmbeddableUIElement )
					return ( (UltraWinEditors.TrackBarEmbeddableUIElement)element ).MinValue;

				return DefaultMinValue;
			}
		}
		#endregion // MinValue

		#region Orientation

		/// <summary>
		/// Returns/Sets a value that determines the orientation of a slider control
		/// </summary>
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				if ( this.orientation == value )
					return;

				// Validate the value
				//
				if ( !Enum.IsDefined( typeof( Orientation ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( Orientation ) );

				// Set the value
				//
				this.orientation = value;

				// Recalculate cached thumb size
				//
				this.RefreshCachedThumbSize();
				
				// Reset any cache
				//
				if ( null != this.ElementBeingEdited )
					( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

				// Notify listeners of the change
				//
				this.NotifyPropChange( TrackBarPropertyIds.Orientation );
			}
		}
		#endregion // Orientation

		#region SmallChange

		/// <summary>
		/// Returns/Sets the number of logical units the slider moves in response to 
		/// keyboard operations by the user
		/// </summary>
		public int SmallChange
		{
			get
			{
				return this.smallChange;
			}

			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( nameof( value ), SR.GetString( "LE_ArgumentOutOfRangeException_115" ) );

				if ( this.smallChange != value )
				{
					this.smallChange = value;
					this.NotifyPropChange( TrackBarPropertyIds.SmallChange );
				}
			}
		}
		#endregion // SmallChange

		#region ThumbAppearance

		/// <summary>
		/// Returns the appearance associated with the thumb of the track bar
		/// </summary>
		public AppearanceBase ThumbAppearance
		{
			get
			{
				if ( null == this.thumbAppearanceHolder )
				{
					this.thumbAppearanceHolder = new AppearanceHolder();
					this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.thumbAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.thumbAppearanceHolder || 
					false == this.thumbAppearanceHolder.HasAppearance ||
					value != this.thumbAppearanceHolder.Appearance )
				{
					if ( null == this.thumbAppearanceHolder )
					{
						this.thumbAppearanceHolder = new AppearanceHolder();
						this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbAppearanceHolder.Appearance = value;

					if ( null != this.ElementBeingEdited )
						( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

					// If the size of the thumb changes as a result, we need to recalculate
					// the cached thumb size.
					//
					this.RefreshCachedThumbSize();

					this.NotifyPropChange( TrackBarPropertyIds.ThumbAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the TrackBarEditor has an <see cref="ThumbAppearance"/> instance associated with it.
		/// </summary>
		public bool HasThumbAppearance
		{
			get { return this.thumbAppearanceHolder == null ? false : this.thumbAppearanceHolder.HasAppearance; }
		}
		
		/// <summary>
		/// Reverts back to default appearance properties
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetThumbAppearance()
		{
			if ( this.HasThumbAppearance )
			{
				this.thumbAppearanceHolder.Reset();

				// If the size of the thumb changes as a result, we need to recalculate
				// the cached thumb size.
				//
				this.RefreshCachedThumbSize();

				this.NotifyPropChange( TrackBarPropertyIds.ThumbAppearance );
			}
		}

		#endregion // ThumbAppearance

		#region ThumbHotTrackAppearance

		/// <summary>
		/// Returns the appearance associated with the thumb of the track bar
		/// </summary>
		public AppearanceBase ThumbHotTrackAppearance
		{
			get
			{
				if ( null == this.thumbHotTrackAppearanceHolder )
				{
					this.thumbHotTrackAppearanceHolder = new AppearanceHolder();
					this.thumbHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.thumbHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.thumbHotTrackAppearanceHolder || 
					false == this.thumbHotTrackAppearanceHolder.HasAppearance ||
					value != this.thumbHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.thumbHotTrackAppearanceHolder )
					{
						this.thumbHotTrackAppearanceHolder = new AppearanceHolder();
						this.thumbHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbHotTrackAppearanceHolder.Appearance = value;
					
					if ( null != this.ElementBeingEdited )
						( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

					// If the size of the thumb changes as a result, we need to recalculate
					// the cached thumb size.
					//
					this.RefreshCachedThumbSize();

					this.NotifyPropChange( TrackBarPropertyIds.ThumbHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the TrackBarEditor has an <see cref="ThumbHotTrackAppearance"/> instance associated with it.
		/// </summary>
		public bool HasThumbHotTrackAppearance
		{
			get { return this.thumbHotTrackAppearanceHolder == null ? false : this.thumbHotTrackAppearanceHolder.HasAppearance; }
		}
		
		/// <summary>
		/// Reverts back to default appearance properties
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetThumbHotTrackAppearance()
		{
			if ( this.HasThumbHotTrackAppearance )
			{
				this.thumbHotTrackAppearanceHolder.Reset();

				// If the size of the thumb changes as a result, we need to recalculate
				// the cached thumb size.
				//
				this.RefreshCachedThumbSize();

				this.NotifyPropChange( TrackBarPropertyIds.ThumbHotTrackAppearance );
			}
		}		 
		#endregion // ThumbHotTrackAppearance

		#region ThumbPressedAppearance

		/// <summary>
		/// Returns the appearance associated with the thumb of the track bar
		/// </summary>
		public AppearanceBase ThumbPressedAppearance
		{
			get
			{
				if ( null == this.thumbPressedAppearanceHolder )
				{
					this.thumbPressedAppearanceHolder = new AppearanceHolder();
					this.thumbPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.thumbPressedAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.thumbPressedAppearanceHolder || 
					false == this.thumbPressedAppearanceHolder.HasAppearance ||
					value != this.thumbPressedAppearanceHolder.Appearance )
				{
					if ( null == this.thumbPressedAppearanceHolder )
					{
						this.thumbPressedAppearanceHolder = new AppearanceHolder();
						this.thumbPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbPressedAppearanceHolder.Appearance = value;

					if ( null != this.ElementBeingEdited )
						( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

					// If the size of the thumb changes as a result, we need to recalculate
					// the cached thumb size.
					//
					this.RefreshCachedThumbSize();

					this.NotifyPropChange( TrackBarPropertyIds.ThumbPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the TrackBarEditor has an <see cref="ThumbPressedAppearance"/> instance associated with it.
		/// </summary>
		public bool HasThumbPressedAppearance
		{
			get { return this.thumbPressedAppearanceHolder == null ? false : this.thumbPressedAppearanceHolder.HasAppearance; }
		}
		
		/// <summary>
		/// Reverts back to default appearance properties
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetThumbPressedAppearance()
		{
			if ( this.HasThumbPressedAppearance )
			{
				this.thumbPressedAppearanceHolder.Reset();

				// If the size of the thumb changes as a result, we need to recalculate
				// the cached thumb size.
				//
				this.RefreshCachedThumbSize();

				this.NotifyPropChange( TrackBarPropertyIds.ThumbPressedAppearance );
			}
		}		 
		#endregion // ThumbPressedAppearance

		#region ThumbOffset

		/// <summary>
		/// Returns/sets an offset for the position of the thumb in relation to the track bar
		/// </summary>
		public Point ThumbOffset
		{
			get
			{
				return this.thumbOffset;
			}
			set
			{
				if ( this.thumbOffset != value )
				{
					this.thumbOffset = value;

					if ( null != this.ElementBeingEdited )
					{
						( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();
						this.ElementBeingEdited.DirtyChildElements();
					}

					this.NotifyPropChange( TrackBarPropertyIds.ThumbOffset );
				}
			}
		}
		#endregion // ThumbOffset

		#region ThumbSizeResolved

		/// <summary>
		/// Returns the resolved width and height size of the thumb.
		/// </summary>
		public Size ThumbSizeResolved
		{
			get
			{
				// If we haven't already calculated the thumb size, then do so first
				//
				if ( false == this.haveCalculatedThumbSize )
				{
					this.RefreshCachedThumbSize();
					this.haveCalculatedThumbSize = true;
				}

				// If there is a cached thumb size, return it
				//
				if ( this.cachedThumbImageSize != Size.Empty )
					return this.cachedThumbImageSize;

				// Determine the thumb size based on the view style
				//				
				UltraWinEditors.TrackBarViewStyle viewStyle = this.ViewStyleResolved;

				switch ( viewStyle )
				{
					case UltraWinEditors.TrackBarViewStyle.Standard:
					
						if ( this.Orientation == Orientation.Horizontal )
						{
							if ( Utilities.IsVista )
								return TrackBarEditor.DefaultVistaThumbSizeHorizontal;
							
							return TrackBarEditor.DefaultXPThumbSizeHorizontal;
						}
						else
						{
							if ( Utilities.IsVista )
								return TrackBarEditor.DefaultVistaThumbSizeVertical;
							else
								return TrackBarEditor.DefaultXPThumbSizeVertical;
						}

					case UltraWinEditors.TrackBarViewStyle.Office2007:
					
						if ( this.Orientation == Orientation.Horizontal )
							return TrackBarEditor.DefaultOffice2007ThumbSizeHorizontal;
						else
							return TrackBarEditor.DefaultOffice2007ThumbSizeVertical;
					
					case UltraWinEditors.TrackBarViewStyle.Vista:
					
						if ( this.Orientation == Orientation.Horizontal )
						{
							return TrackBarEditor.DefaultVistaThumbSizeHorizontal;
						}
						else
						{
							return TrackBarEditor.DefaultVistaThumbSizeVertical;
						}
					default:
						// Default to the XP horizontal size
						//
						return TrackBarEditor.DefaultXPThumbSizeHorizontal;					
				}
			}
		}
		#endregion // ThumbSizeResolved

		#region TickmarkSettingsMajor

		/// <summary>
		/// Returns the Major Tickmark appearance and behavior settings
		/// </summary>
		public UltraWinEditors.TickmarkSettings TickmarkSettingsMajor
		{
			get
			{
				// If the majorTickmarkSettings object does not exist, then create it
				//
				if ( null == this.majorTickmarkSettings )
				{
					this.majorTickmarkSettings = new TickmarkSettings( this, TickmarkType.Major );
				
					//	Add the TrackBar as a listener
					// 
					this.majorTickmarkSettings.SubObjectPropChanged		+= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.majorTickmarkSettings.SubObjectDisposed			+= new SubObjectDisposedEventHandler( this.SubObjectDisposedHandler );
				}

				return this.majorTickmarkSettings;
			}
		}

		/// <summary>
		/// Returns true if the TickmarkSettingsMajor property has been set
		/// </summary>
		public bool HasTickmarkSettingsMajor
		{
			get
			{
				return null != this.majorTickmarkSettings;
			}
		}

		#endregion // TickmarkSettingsMajor

		#region TickmarkSettingsMinor

		/// <summary>
		/// Returns the Minor Tickmark appearance and behavior settings
		/// </summary>
		public UltraWinEditors.TickmarkSettings TickmarkSettingsMinor
		{
			get
			{
				// If the minorTickmarkSettings object does not exist, then create it
				//
				if ( null == this.minorTickmarkSettings )
				{
					this.minorTickmarkSettings = new TickmarkSettings( this, TickmarkType.Minor );
				
					//	Add the TrackBar as a listener
					// 
					this.minorTickmarkSettings.SubObjectPropChanged		+= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					this.minorTickmarkSettings.SubObjectDisposed			+= new SubObjectDisposedEventHandler( this.SubObjectDisposedHandler );
				}

				return this.minorTickmarkSettings;
			}
		}

		/// <summary>
		/// Returns true if the TickmarkSettingsMinor property has been set
		/// </summary>
		public bool HasTickmarkSettingsMinor
		{
			get
			{
				return null != this.minorTickmarkSettings;
			}
		}

		#endregion // TickmarkSettingsMinor

		#region TrackAppearance

		/// <summary>
		/// Returns the appearance associated with the track bar
		/// </summary>
		public AppearanceBase TrackAppearance
		{
			get
			{
				if ( null == this.trackAppearanceHolder )
				{
					this.trackAppearanceHolder = new AppearanceHolder();
					this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.trackAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.trackAppearanceHolder || 
					false == this.trackAppearanceHolder.HasAppearance ||
					value != this.trackAppearanceHolder.Appearance )
				{
					if ( null == this.trackAppearanceHolder )
					{
						this.trackAppearanceHolder = new AppearanceHolder();
						this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.trackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.TrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the TrackBarEditor has an <see cref="TrackAppearance"/> instance associated with it.
		/// </summary>
		public bool HasTrackAppearance
		{
			get { return this.trackAppearanceHolder == null ? false : this.trackAppearanceHolder.HasAppearance; }
		}
		
		/// <summary>
		/// Reverts back to default appearance properties
		/// </summary>
		public void ResetTrackAppearance()
		{
			if ( this.HasTrackAppearance )
			{
				this.trackAppearanceHolder.Reset();

				this.NotifyPropChange( TrackBarPropertyIds.TrackAppearance );
			}
		}
		#endregion // TrackAppearance

		#region TrackClickAction

		/// <summary>
		/// Returns/Sets an action to be taken when the user clicks the track of 
		/// the TrackBar control
		/// </summary>
		public UltraWinEditors.TrackClickAction TrackClickAction
		{
			get
			{
				return this.trackClickAction;
			}
			set
			{
				if ( value == this.trackClickAction )
					return;

				// Check enum value first
				//
				if ( !Enum.IsDefined( typeof( UltraWinEditors.TrackClickAction ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinEditors.TrackClickAction ) );
				
				this.trackClickAction = value;
				
				// Make sure an invalidate of the element is done
				//
				this.NotifyPropChange( TrackBarPropertyIds.TrackClickAction );
			}
		}

		/// <summary>
		/// Returns the resolved track click action
		/// </summary>
		public UltraWinEditors.TrackClickAction TrackClickActionResolved
		{
			get
			{
				if ( TrackClickAction.Default != this.trackClickAction )
					return trackClickAction;

				UltraWinEditors.TrackBarViewStyle viewStyle = this.ViewStyleResolved;

				switch ( viewStyle )
				{
					case UltraWinEditors.TrackBarViewStyle.Standard:
						return UltraWinEditors.TrackClickAction.UseLargeChange;
					case UltraWinEditors.TrackBarViewStyle.Office2007:
						return UltraWinEditors.TrackClickAction.SetValue;
					case UltraWinEditors.TrackBarViewStyle.Vista:
						return UltraWinEditors.TrackClickAction.UseSmallChange;
					default:
						return UltraWinEditors.TrackClickAction.UseLargeChange;
				}

			}
		}
		#endregion // TrackClickAction

		#region TrackThickness

		/// <summary>
		/// Returns/Sets the width or height of the track
		/// </summary>
		public int TrackThickness
		{
			get
			{
				return this.trackThickness;
			}
			set
			{
				// Avoid needlessly dirtying the control if trackThickness hasn't changed.
				//
				if ( this.trackThickness == value )
					return;

				this.trackThickness = value;

				// Make sure that the track bar piece is redrawn
				//
				if ( null != this.ElementBeingEdited )
					( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

				this.StylePropertyCache.ClearCachedPropertyValues();

				this.NotifyPropChange( TrackBarPropertyIds.TrackThickness );
			}
		}

		/// <summary>
		/// Returns the resolved track thickness
		/// </summary>
		public int TrackThicknessResolved
		{
			get
			{
				UltraWinEditors.TrackBarViewStyle viewStyle = this.ViewStyleResolved;

				switch ( viewStyle )
				{
					case UltraWinEditors.TrackBarViewStyle.Office2007:
						return 2;
					
					case UltraWinEditors.TrackBarViewStyle.Vista:
						return 4;
				}

				int defaultThickness = 4;
				int resolvedThickness;
				
				// Determine the thickness
				//
				if ( this.trackThickness != DefaultTrackThickness )
					resolvedThickness = this.trackThickness;
				else
					resolvedThickness = defaultThickness;

				// Cache the resolved values in the cached properties if they haven't already
				// been cached.
				//
				if ( null != this.ElementBeingEdited )
				{
					object val;
					if ( !this.StylePropertyCache.GetCachedProperty( this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext, (int)TrackBarEditor.CachedStyleProperties.TrackThickness, out val ) )
						val = this.StylePropertyCache.CachePropertyValue(this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext, (int)TrackBarEditor.CachedStyleProperties.TrackThickness, resolvedThickness, DefaultTrackThickness, defaultThickness );

					return (int)val;
				}
				else
					return resolvedThickness;                
			}
		}

		#endregion // TrackThickness

		#region ViewStyle

		/// <summary>
		/// Returns/Sets a value that determines the appearance of the TrackBar.
		/// </summary>
		public UltraWinEditors.TrackBarViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				if ( this.viewStyle == value )
					return;

				// Validate the value
				//
				if ( !Enum.IsDefined( typeof( UltraWinEditors.TrackBarViewStyle ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinEditors.TrackBarViewStyle ) );

				// Assign the value
				//
				this.viewStyle = value;

				// Recalculate cached thumb size
				//
				this.RefreshCachedThumbSize();

				// Reset any cache
				//
				if ( null != this.ElementBeingEdited )
					( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

				// Reset cached styled properties as well.
				//
				this.StylePropertyCache.ClearCachedPropertyValues();

				this.NotifyPropChange( TrackBarPropertyIds.ViewStyle );
			}

		}
		#endregion // ViewStyle
		
		#region ViewStyleResolved

		/// <summary>
		/// Returns the resolved view style
		/// </summary>
		public UltraWinEditors.TrackBarViewStyle ViewStyleResolved
		{
			get
			{
				object val =  this.componentRole != null ? this.componentRole.GetProperty( "TrackBarEditor", TrackBarEditor.AppStyleViewStyle ) : null;

				if ( val == null && this.componentRole != null )
				{
					if ( this.componentRole.ViewStyle == AppStyling.ViewStyle.Office2007 )
						return UltraWinEditors.TrackBarViewStyle.Office2007;

					val = UltraWinEditors.TrackBarViewStyle.Default;
				}

				UltraWinEditors.TrackBarViewStyle value1 = this.ViewStyle;
				ResolutionOrder ro = this.componentRole == null ? ResolutionOrder.ControlOnly : this.componentRole.ResolutionOrder;

				UltraWinEditors.TrackBarViewStyle defValue = value1 == UltraWinEditors.TrackBarViewStyle.Default ? UltraWinEditors.TrackBarViewStyle.Standard : value1;

				return (UltraWinEditors.TrackBarViewStyle)StyleUtilities.CalculateResolvedValue(
					ro,
					val,
					value1,
					UltraWinEditors.TrackBarViewStyle.Default,
					defValue );
			}
		}

        #endregion // ViewStyleResolved

        #region Private/Internal Methods

        #region GetLargestLowerTickmarkExtent

        internal int GetLargestLowerTickmarkExtent( )
		{
			int largest = 0;
			bool bBothOrTopOrLeft = false;
			int extent = 0;

			int trackThickness = TrackThicknessResolved;
			int trackThicknessHalf = trackThickness / 2;
			int trackThicknessHalf2 = trackThickness - trackThicknessHalf;

			if ( this.TickmarkSettingsMajor.VisibleResolved )
			{
				UltraWinEditors.TickmarkLocation location = this.TickmarkSettingsMajor.LocationResolved;
				bBothOrTopOrLeft = location == TickmarkLocation.BottomOrRight ||
					location == TickmarkLocation.Both;
				extent = this.TickmarkSettingsMajor.ExtentResolved;

				if ( location == UltraWinEditors.TickmarkLocation.Center )
				{
					int half = extent / 2;
					largest = System.Math.Max( largest, extent - half );
				}
				else
				{
					int value = extent + this.TickmarkSettingsMajor.TrackOffset;
                    if ( bBothOrTopOrLeft )
						largest = System.Math.Max( largest, value + trackThicknessHalf2  );
				}
			}

			if ( this.MidpointSettings.VisibleResolved )
			{
				UltraWinEditors.TickmarkLocation location = this.MidpointSettings.LocationResolved;
				bBothOrTopOrLeft = location == TickmarkLocation.BottomOrRight ||
					location == TickmarkLocation.Both;
				extent = this.MidpointSettings.ExtentResolved;

				if ( location == UltraWinEditors.TickmarkLocation.Center )
				{
					int half = extent / 2;
					largest = System.Math.Max( largest, extent - half );
				}
				else
				{
					int value = extent + this.MidpointSettings.TrackOffset;
					if ( bBothOrTopOrLeft )
                        largest = System.Math.Max( largest, value + trackThicknessHalf2 );
				}
			}

			if ( this.TickmarkSettingsMinor.VisibleResolved )
			{
				UltraWinEditors.TickmarkLocation location = this.TickmarkSettingsMinor.LocationResolved;
				bBothOrTopOrLeft = location == TickmarkLocation.BottomOrRight ||
					location == TickmarkLocation.Both;
				extent = this.TickmarkSettingsMinor.ExtentResolved;

				if ( location == UltraWinEditors.TickmarkLocation.Center )
				{
					int half = extent / 2;
					largest = System.Math.Max( largest, extent - half );
				}
				else
				{
					int value = extent + this.TickmarkSettingsMinor.TrackOffset;
					if ( bBothOrTopOrLeft )
                        largest = System.Math.Max( largest, value + trackThicknessHalf2 );
				}
			}
			
			return largest;
		}

		#endregion // GetLargestLowerTickmarkExtent

		#region GetLargestUpperTickmarkExtent

		internal int GetLargestUpperTickmarkExtent( )
		{
			UltraWinEditors.TickmarkType tickmarkType;
			return this.GetLargestUpperTickmarkExtent( out tickmarkType );
		}

		internal int GetLargestUpperTickmarkExtent( out UltraWinEditors.TickmarkType largestType )
		{
			int largest = 0;

			bool bBothOrTopOrLeft = false;
			int extent = 0;

			int trackThickness = TrackThicknessResolved;
			int trackThicknessHalf = trackThickness / 2;

			largestType = TickmarkType.Major; // large type is major by default

			if ( this.TickmarkSettingsMajor.VisibleResolved )
			{
				UltraWinEditors.TickmarkLocation location = this.TickmarkSettingsMajor.LocationResolved;
				bBothOrTopOrLeft = location == TickmarkLocation.TopOrLeft ||
					location == TickmarkLocation.Both;
				extent = this.TickmarkSettingsMajor.ExtentResolved;

				if ( location == UltraWinEditors.TickmarkLocation.Center )
				{
					int half = extent / 2;
					if ( half > largest )
					{
						largest = half;
						largestType = TickmarkType.Major;
					}
				}
				else if ( bBothOrTopOrLeft )
				{
					int value = extent + this.TickmarkSettingsMajor.TrackOffset + trackThicknessHalf;
					if ( value > largest )
					{
						largest = value;
						largestType = TickmarkType.Major;
					}
				}
			}

			if ( this.MidpointSettings.VisibleResolved )
			{
				UltraWinEditors.TickmarkLocation location = this.MidpointSettings.LocationResolved;
				bBothOrTopOrLeft = location == TickmarkLocation.TopOrLeft ||
					location == TickmarkLocation.Both;
				extent = this.MidpointSettings.ExtentResolved;

				if ( location == UltraWinEditors.TickmarkLocation.Center )
				{
					int half = extent / 2;
					if ( half > largest )
					{
						largest = half;
						largestType = TickmarkType.Midpoint;
					}
				}
				else if ( bBothOrTopOrLeft )
				{
					int value = extent + this.MidpointSettings.TrackOffset + trackThicknessHalf;
					if ( value > largest )
					{
						largest = value;
						largestType = TickmarkType.Midpoint;
					}
				}
			}

			if ( this.TickmarkSettingsMinor.VisibleResolved )
			{
				UltraWinEditors.TickmarkLocation location = this.TickmarkSettingsMinor.LocationResolved;
				bBothOrTopOrLeft = location == TickmarkLocation.TopOrLeft ||
					location == TickmarkLocation.Both;
				extent = this.TickmarkSettingsMinor.ExtentResolved;

				if ( location == UltraWinEditors.TickmarkLocation.Center )
				{
					int half = extent / 2;
					if ( half > largest )
					{
						largest = half;
						largestType = TickmarkType.Minor;
					}
				}
				else if ( bBothOrTopOrLeft )
				{
					int value = extent + this.TickmarkSettingsMinor.TrackOffset + trackThicknessHalf;
					if ( value > largest )
					{
						largest = value;
						largestType = TickmarkType.Minor;
					}
				}
			}
			
			return largest;
		}

		#endregion // GetLargestUpperTickmarkExtent

		#region GetLowerThumbExtent

		internal int GetLowerThumbExtent( )
		{
			int offset, extent;

			if ( this.Orientation == Orientation.Horizontal )
			{
				extent = this.ThumbSizeResolved.Height;
				offset = this.ThumbOffset.Y;
			}
			else
			{
				extent = this.ThumbSizeResolved.Width;
				offset = this.ThumbOffset.X;
			}

			int extent2 = extent / 2;
			int extent2_r = extent - extent2;
			
			if ( offset < 0 )
				extent2_r = System.Math.Max( extent2_r + offset, 0 );
			else if ( offset > 0 )
				extent2_r = extent2_r + offset;
			
			return extent2_r;
		}

		#endregion // GetLowerThumbExtent

		#region GetUpperThumbExtent

		internal int GetUpperThumbExtent( )
		{
			int offset, extent;

			if ( this.Orientation == Orientation.Horizontal )
			{
				extent = this.ThumbSizeResolved.Height;
				offset = this.ThumbOffset.Y;
			}
			else
			{
				extent = this.ThumbSizeResolved.Width;
				offset = this.ThumbOffset.X;
			}

			int extent2 = extent / 2;
			int extent2_r = extent2;
			
			if ( offset < 0 )
				extent2_r = extent2_r - offset;
			else if ( offset > 0 )
				// The extent can become negative with this subtraction.
				//
				extent2_r = System.Math.Max( extent2_r - offset, 0 );
			
			return extent2_r;
		}

		#endregion // GetUpperThumbExtent

		#region FireValueObjectChanging

		internal void FireValueObjectChanging( UltraWinEditors.TrackBarValueChangingEventArgs e )
		{
			if ( this.di != null )
				this.di( this, e );
		}

		#endregion //FireValueObjectChanging

		#region IsValueInValidRange

		internal bool IsValueInValidRange( int value )
		{
			return ( value >= this.MinValue && value <= this.MaxValue );
		}

		#endregion //IsValueInValidRange

		#region OnSubObjectDisposed

		private void OnSubObjectDisposed( SubObjectBase subObject )
		{
			if ( this.HasTickmarkSettingsMajor && subObject == this.majorTickmarkSettings )
			{
				this.majorTickmarkSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.majorTickmarkSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.majorTickmarkSettings = null;

				if ( false == this.Disposed )
					this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.TickmarkSettingsMajor );
			}
			else if ( this.HasTickmarkSettingsMinor && subObject == this.minorTickmarkSettings )
			{
				this.minorTickmarkSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.minorTickmarkSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.minorTickmarkSettings = null;

				if ( false == this.Disposed )
					this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.TickmarkSettingsMinor );
			}
			else if ( this.HasButtonSettings && subObject == this.buttonSettings )
			{
				this.buttonSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.buttonSettings = null;

				if ( false == this.Disposed )
					this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.ButtonSettings );
			}
			else if ( this.HasMidpointSettings && subObject == this.midpointSettings )
			{
				this.midpointSettings.SubObjectDisposed		-= this.SubObjectDisposedHandler;
				this.midpointSettings.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
				this.midpointSettings = null;

				if ( false == this.Disposed )
					this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.MidpointSettings );

			}
		}

		#endregion // OnSubObjectDisposed

		#region RefreshCachedThumbSize

		internal void RefreshCachedThumbSize( )
		{
			if ( null == this.ElementBeingEdited )
				return;

			string role;

			if ( this.orientation == Orientation.Horizontal )
				role = "TrackBarThumbHorizontal";
			else
				role = "TrackBarThumbVertical";

			UIRole uiRole = null;
			ComponentRole cmpRole = this.ElementBeingEdited.GetComponentRole( );
			if ( null != cmpRole )
				uiRole = cmpRole.GetRole( role );
			
			Size size = System.Drawing.Size.Empty;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;

			TrackBarEmbeddableUIElement trackElem = (TrackBarEmbeddableUIElement)this.ElementBeingEdited;

			trackElem.ResolveThumbAppearance( ref appData, ref flags, UIElementButtonState.Normal, uiRole );
			Image image = appData.GetImage( null );

			if ( image != null )
				size = image.Size;
			
			appData.Image = null;

			appData = new AppearanceData();
			flags = AppearancePropFlags.Image;

			trackElem.ResolveThumbAppearance( ref appData, ref flags, UIElementButtonState.MouseOver, uiRole );
			image = appData.GetImage( null );

			if ( image != null )
			{
				size.Width = Math.Max( image.Width, size.Width );
				size.Height = Math.Max( image.Height, size.Height );
			}
			
			appData.Image = null;

			flags = AppearancePropFlags.Image;

			trackElem.ResolveThumbAppearance( ref appData, ref flags, UIElementButtonState.MouseDownAndOver, uiRole );
			image = appData.GetImage( null );

			if ( image != null )
			{
				size.Width = Math.Max( image.Width, size.Width );
				size.Height = Math.Max( image.Height, size.Height );
			}

			this.cachedThumbImageSize = size;
		}
		#endregion // RefreshCachedThumbSize

		#region SetEditorValueWithEvents
		
		internal bool SetEditorValueWithEvents( object value, UltraWinEditors.TrackBarActionSource source )
		{
			return this.SetEditorValueWithEvents( value, source, false );
		}

		internal bool SetEditorValueWithEvents( object value, UltraWinEditors.TrackBarActionSource source, bool shouldConvert )
		{
			if ( shouldConvert )
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );

			// Make sure that the value is indeed an int
			//
			if ( null != value && value != DBNull.Value && value.GetType() != typeof( System.Int32 ) )
				throw new System.ArgumentException( SR.GetString( "LE_ArgumentException_TrackBar_ValueObject" ) );

			// Make sure that the value is in the valid range
			//
			if ( null != value && value != DBNull.Value && !IsValueInValidRange( (int)value ) )
				throw new System.ArgumentOutOfRangeException( "Value", SR.GetString( "LE_ArgumentOutOfRangeException_107" ) );
			
			// If the passed in value is equal to the base value, then return
			// If the passed in value is DBNull, and the base value is DBNull, return
			//
			if ( AreValuesEqual( this.baseValue, value ) )
				return false;

			UltraWinEditors.TrackBarValueChangingEventArgs e = new UltraWinEditors.TrackBarValueChangingEventArgs( value, this.EditorValue, source );
			
			// Let listeners know the value is about to change
			//
			this.FireValueObjectChanging( e );

			value = e.NewValue;
			
			// Make sure RaiseValueChangedEvent gets called since it wasn't due to
			// the user.
			//
			this.SetEditorValueInternal( value );
			
			return true;
		}
		
		#endregion //SetEditorValueWithEvents
		
		#region IsValidValue	
		
		private bool IsValidValue( object value, ref string errorMsg)
		{
			EmbeddableEditorOwnerBase owner = ElementBeingEdited.Owner;

			if (owner != null)
			{
				object ownerContext = ElementBeingEdited.OwnerContext;
				ValueConstraint constraints = owner.GetConstraints(ownerContext);

				if (constraints != null)
				{
					Type expectedType = typeof( int );
					ValidateAsType validateAsType = ValueConstraint.GetValidateAsTypeFromType( expectedType );

					bool constrained = constraints.HasAnyConstraints || validateAsType != ValidateAsType.Unknown;

					if (constrained)
					{
						IFormatProvider format;
						string formatStr;
						owner.GetFormatInfo(ownerContext, out formatStr, out format);

						return constraints.Validate( EditorValue, expectedType, ValueConstraintFlags.All, format, formatStr, ref errorMsg );
					}
				}
			}

			return true;
		}

		#endregion //IsValidValue	
	
		#region CalculatePreferredThickness

		/// <summary>
		/// Returns the preferred thickness based on the resolved buttons, thumb size and tickmark settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CalculatePreferredThickness()
		{
			bool isHorz = this.Orientation == System.Windows.Forms.Orientation.Horizontal;
			int trackThickness = this.TrackThicknessResolved;
			int trackThicknessHalf = trackThickness / 2;
			int trackThicknessHalf2 = trackThickness - trackThicknessHalf;
			int lowerExtent = trackThicknessHalf2;
			int upperExtent = trackThicknessHalf;


			// Check for extents for buttons
			//
			if ( this.ButtonSettings.ShowIncrementButtonsResolved ||
				this.ButtonSettings.ShowMinMaxButtonsResolved )
			{
				if ( isHorz )
				{
					int height	= this.ButtonSettings.ButtonSizeResolved.Height;
					// Since we center buttons on the track, the extent for a button
					// is half its height not full height.
					// 
					int heightBy2 = height / 2;

					upperExtent = System.Math.Max( upperExtent, height - heightBy2 );
					lowerExtent = System.Math.Max( lowerExtent, heightBy2 );
				}
				else
				{
					int width	= this.ButtonSettings.ButtonSizeResolved.Width;
					// Since we center buttons on the track, the extent for a button
					// is half its width not full width.
					// 
					int widthBy2 = width / 2;

					upperExtent = System.Math.Max( upperExtent, width - widthBy2 );
					lowerExtent = System.Math.Max( lowerExtent, widthBy2 );
				}
			}


			// Take the thumb extent in account using the GetLowerThumbExtent
			// and GetUpperThumbExtent methods. These methods also include
			// the offset.
			//
			// ------------------------------------------------------------------
			lowerExtent = System.Math.Max( GetLowerThumbExtent(), lowerExtent );
			upperExtent = System.Math.Max( GetUpperThumbExtent(), upperExtent );

			// Take into consideration tickmark extents also.
			//

			lowerExtent = System.Math.Max( GetLargestLowerTickmarkExtent(), lowerExtent );
			upperExtent = System.Math.Max( GetLargestUpperTickmarkExtent(), upperExtent );
			// ------------------------------------------------------------------

			// Add the padding
			//
			Size padding = Size.Empty;

			if ( this.ElementBeingEdited != null )
				this.ElementBeingEdited.Owner.GetPadding( this.ElementBeingEdited.OwnerContext, out padding );

			// Check orientation
			//
			int paddingTot;
			if ( this.Orientation == System.Windows.Forms.Orientation.Horizontal )
				paddingTot = 2 * padding.Height;
			else
				paddingTot = 2 * padding.Width;

			// We need to account for the region on which tickmarks should be
			// drawn below and above. For example if tickmarks are drawn on both
			// sides, then we need to make sure there is enough room after the end
			// of the thumb, otherwise the last tickmarks will get clipped.
			//
			return upperExtent + lowerExtent + paddingTot;
		}

		#endregion // CalculatePreferredThickness

        #region PerformAction

		/// <summary>
		/// Moves the slider based on the given action code. Returns true if the slider was moved.
		/// </summary>
		/// <param name="actionCode">Specifies the type of movement to use</param>
		public bool PerformAction( UltraWinEditors.TrackBarAction actionCode )
		{
			return PerformAction( actionCode, false, false );
		}

		/// <summary>
		/// Moves the slider based on the given action code. Returns true if the slider was moved.
		/// </summary>
		/// <param name="actionCode">Specifies the type of movement to use</param>
		/// <param name="shift">true if shift key was pressed during movement, otherwise false</param>
		/// <param name="control">true if control key was pressed during movement, otherwise false</param>
		public bool PerformAction( UltraWinEditors.TrackBarAction actionCode, bool shift, bool control )
		{
			return this.PerformAction( actionCode, shift, control, UltraWinEditors.TrackBarActionSource.Manual );
		}

		internal bool PerformAction( UltraWinEditors.TrackBarAction actionCode, UltraWinEditors.TrackBarActionSource source )
		{
			return PerformAction( actionCode, false, false, source );
		}
        
		internal bool PerformAction( UltraWinEditors.TrackBarAction actionCode, bool shift, bool control, UltraWinEditors.TrackBarActionSource source )
		{
			// Check the key action mappings to see if this action is allowed
			//
			if ( !this.KeyActionMappings.IsActionAllowed( actionCode, (int)this.CurrentState ) )
				return false;
			
			int newValue;
			int currentMaxValue = this.MaxValue;
			int currentMinValue = this.MinValue;
			int resolvedValue;

			// Determine which action has been specified and make sure the 
			// value is properly adjusted        
			// 
			switch ( actionCode )
			{
				case TrackBarAction.First:
					return this.SetEditorValueWithEvents( currentMinValue, source );
				case TrackBarAction.Last:					
					return this.SetEditorValueWithEvents( currentMaxValue, source );
				case TrackBarAction.LargeIncrement:
				case TrackBarAction.SmallIncrement:
					{
						// Calculate the new value
						// 
						if ( null == this.baseValue || this.baseValue == DBNull.Value )
							newValue = currentMaxValue;
						else if ( ( (int)this.baseValue ) < currentMinValue || ( (int)this.baseValue > currentMaxValue ) )
							newValue = currentMinValue;
						else if ( ( (int)this.baseValue ) == currentMaxValue )
							newValue = currentMaxValue;
						else
						{
							resolvedValue	= (int)this.baseValue;

							if ( actionCode == TrackBarAction.LargeIncrement )
								resolvedValue += this.LargeChange;
							else
								resolvedValue += this.SmallChange;

							// If the addition wrapped around, slide to the end; otherwise
							// make sure the value doesn't exceed the maximum.
							//
							if ( resolvedValue < (int)this.baseValue )
								newValue = currentMaxValue;
							else
								newValue = System.Math.Min( resolvedValue, currentMaxValue );
						}
						
						// Set the value
						//
						return this.SetEditorValueWithEvents( newValue, source );
					}

				case TrackBarAction.LargeDecrement:
				case TrackBarAction.SmallDecrement:
					{
						// Calculate the new value
						// 
						if ( null == this.baseValue || this.baseValue == DBNull.Value )
							newValue = currentMinValue;
						else if ( ( (int)this.baseValue ) < currentMinValue || ( (int)this.baseValue > currentMaxValue ) )
							newValue = currentMaxValue;
						else if ( ( (int)this.baseValue ) == currentMinValue )
							newValue = currentMinValue;
						else
						{
							resolvedValue	= (int)this.baseValue;

							if ( actionCode == TrackBarAction.LargeDecrement )
								resolvedValue -= this.LargeChange;
							else
								resolvedValue -= this.SmallChange;

							// If the subtraction wrapped around, slide to the end; otherwise
							// make sure the new value is in bounds.
							//
							if ( resolvedValue > (int)this.baseValue )
								newValue = currentMinValue;
							else
								newValue = System.Math.Max( resolvedValue, currentMinValue );
						}

						return this.SetEditorValueWithEvents( newValue, source );
					}
				default:
					return false;
			}
		}

		#endregion //PerformAction
		
        #endregion // Private/Internal Methods

        #region Base Class Overrides

        #region CanEditType

        /// <summary>
        /// Returns true if the passed-in type can be edited by the editor.
        /// </summary>
        /// <param name="type">The data type to evaluate.</param>
        /// <returns>True if the passed-in type can be edited by the editor.</returns>
        public override bool CanEditType( Type type )
		{
			if ( DataFilter != null )
				return true;
			if ( type == typeof( System.Int32 ) )
				return true;
			if ( type != null )
			{
				TypeConverter tc = TypeDescriptor.GetConverter( type );

				if ( tc != null && tc.CanConvertTo( typeof( System.Int32 ) ) )
					return true;
			}

			return false;
		}
		#endregion //CanEditType

		#region CanFocus
		/// <summary>
		/// Determines whether the user is allowed to focus control
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				return false;
			}
		}



		#endregion // CanFocus

		#region CanRenderType

		/// <summary>
		/// Gets a value indicating whether the type can be rendered by the editor.
		/// </summary>
		/// <param name="type">The data type to evaluate.</param>
		/// <returns>True if the type can be rendered by the editor.</returns>
		public override bool CanRenderType( Type type )
		{
			return CanEditType( type );
		}

		#endregion //CanRenderType

		#region Clone
		
		/// <summary>
		/// Creates a clone of the editor with the specified owner set as the default owner.
		/// </summary>
		/// <returns>The editor clone.</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			TrackBarEditor editor = new TrackBarEditor( defaultOwner );

			editor.InitializeFrom( this );

			return editor;
		}

		#endregion //Clone

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessibility object.
		/// </summary>
		/// <param name="parent">The element parent (either another accessible element or a UIElement).  Can be null.</param>
		/// <param name="owner">The editor owner which may have non-default appearances to be used during resolution.  Can be null.  If not provided they are retrieved from the editor.</param>
		/// <param name="ownerContext">An context object which is provided by the owner. Used in conjunction with the owner to retrieve appearances and other context info.  Can be null. If not provided they are retrieved from the editor.</param>
		/// <returns>Accessible Object</returns>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new TrackBarEditorAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}
		
		#endregion // CreateAccessibilityInstance

		#region CurrentEditText

		/// <summary>
		/// Returns the text corresponding to the current editor value.
		/// </summary>
		public override string CurrentEditText				
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_15") );

				EmbeddableUIElementBase element = this.ElementBeingEdited;

				return this.DataValueToText( this.EditorValue, element.Owner, element.OwnerContext );
			}
		}

		#endregion //CurrentEditText

        #region EditorToOwnerValueSatisfiesConstraints
        internal override bool EditorToOwnerValueSatisfiesConstraints(object convertedVal, out string errorMsg, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            errorMsg = (string)string.Empty.Clone();

            return IsValidValue(convertedVal, ref errorMsg);
        }
        #endregion // EditorToOwnerValueSatisfiesConstraints

        #region ExpectedType

        /// <summary>
        /// Gets value that specifies which type of object, should be used by the
        /// consumer of this editor when supplying the <see cref="UltraWinEditors.EditorWithText.SelectedItem"/> value.
        /// </summary>
        /// <returns>System.Int32</returns>
        public override Type ExpectedType
        {
            get
            {
                return typeof( int );
            }
        }

		#endregion // ExpectedType

		#region Focus

		/// <summary>
		/// Sets focus on the control
		/// </summary>
		/// <returns>True if the focus could be set.</returns>
		public override bool Focus()		
		{
			return false;
		}

		#endregion //Focus

		#region Focused

		/// <summary>
		/// Returns a value indicating whether the editor currently has focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				return false;
			}
		}
		#endregion // Focused

		#region GetEditorValue

		/// <summary>
		/// Called when the <see cref="TrackBarEditor.Value"/> property
		/// is accessed while IsInEditMode is true. 
		/// </summary>
		/// <returns>Current edit value.</returns>
		protected override object GetEditorValue()
		{
			return this.baseValue;
		}
		#endregion // GetEditorValue

		#region GetEmbeddableElement

		/// <summary>
		/// Returns an embeddable element that can be added to a collection of child elements.
		/// </summary>
		/// <param name="parentElement">The element that will be assigned as the child's Parent element</param>
		/// <param name="owner">The editor owner which may have non-default appearances to be used during resolution</param>
		/// <param name="ownerContext">A context object which is provided by the owner. Used in conjunction with the owner to retrieve appearances and other context info.</param>
		/// <param name="includeEditElements">Indicates whether elements related to interactive editing should be included.</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether elements related to interactive editing still present, but with empty rects if necessary</param>
		/// <param name="drawOuterBorders">Indicates whether the element and/or one or more of its child elements should draw any borders which are inherently a part of the element.</param>
		/// <param name="isToolTip">Indicates whether the container is a tooltip. Certain features may be disabled when shown within a tooltip.</param>
		/// <param name="previousElement">The previous element which may be reused if it is compatible</param>
		/// <returns>The resultant child ui element.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(
			UIElement						parentElement,
			EmbeddableEditorOwnerBase		owner,
			object							ownerContext,
			bool							includeEditElements,
			bool							reserveSpaceForEditElements,
			bool							drawOuterBorders,
			bool							isToolTip,
			EmbeddableUIElementBase			previousElement )
		{
			// Look to see if the cached row is the right type and matches up to whats
			// being asked for
			//
			UltraWinEditors.TrackBarEmbeddableUIElement trackBar = previousElement as UltraWinEditors.TrackBarEmbeddableUIElement;
			
			if ( previousElement != null )
			{
				if ( this.ElementBeingEdited == previousElement ||
					(previousElement is UltraWinEditors.TrackBarEmbeddableUIElement &&
					 trackBar != null &&
					 trackBar.Parent == parentElement )
					)
				{
					// Reinit it
					// 					
					previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
					return (UltraWinEditors.TrackBarEmbeddableUIElement)previousElement;
				}
			}

			// Create a new element and set its cached properties
			//
 			UltraWinEditors.TrackBarEmbeddableUIElement element = new UltraWinEditors.TrackBarEmbeddableUIElement(	parentElement, owner, this, ownerContext,
				includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
			
			return element;
		}

		/// <summary>
		/// Returns the <see cref="System.Type"/> of the EmbeddableUIElement that draws this editor.
		/// </summary>
		public override Type GetEmbeddableElementType()
		{
			return typeof( UltraWinEditors.TrackBarEmbeddableUIElement );
		}

		#endregion // GetEmbeddableElement
        
		#region GetSize

		/// <summary>
		/// Gets a size for this editor.
		/// </summary>
		/// <param name="sizeInfo">Structure containing information about the owner, owner context and owner metrics</param>
		protected override Size GetSize( ref EmbeddableEditorBase.EditorSizeInfo sizeInfo )
		{
			int resolvedThickness = this.CalculatePreferredThickness( );
			
			if ( sizeInfo.Owner.IsVertical( sizeInfo.OwnerContext) )
				return new Size( resolvedThickness, 150 );

			return new Size( 150, resolvedThickness );
		}
		#endregion // GetSize 

		#region InitializeFrom

		/// <summary>
		/// Copies the properties from a <see cref="EmbeddableEditorBase"/> to the current
		/// instance.
		/// </summary>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			TrackBarEditor sourceEditor = source as TrackBarEditor;

			if ( source == null )
				return;

			this.viewStyle = sourceEditor.ViewStyle;
			this.trackClickAction = sourceEditor.TrackClickAction;
			this.trackThickness = sourceEditor.TrackThickness;
			this.smallChange = sourceEditor.SmallChange;
			this.orientation = sourceEditor.Orientation;		
			this.largeChange = sourceEditor.LargeChange;

			if ( sourceEditor.majorTickmarkSettings != null )
				this.majorTickmarkSettings = sourceEditor.majorTickmarkSettings.Clone() as UltraWinEditors.TickmarkSettings;
			else
				this.majorTickmarkSettings = null;

			if ( sourceEditor.minorTickmarkSettings != null )
				this.minorTickmarkSettings = sourceEditor.minorTickmarkSettings.Clone() as UltraWinEditors.TickmarkSettings;
			else
				this.minorTickmarkSettings = null;

			if ( sourceEditor.midpointSettings != null )
				this.midpointSettings = sourceEditor.midpointSettings.Clone() as UltraWinEditors.MidpointSettings;
		}
		#endregion // InitializeFrom

		#region IsInputKey

		/// <summary>
		/// Indicates whether the key input specified should be considered an input key, and consumed by the control.
		/// </summary>
		/// <param name="keyData">Bitwise combination of the keycode and modifiers values of a keystroke, as stored in a KeyEventArgs object.</param>
		/// <returns>If true is returned, the keystroke will not be passed to the Control that had the focus when the editor was in edit mode.</returns>
		public override bool IsInputKey( Keys keyData )
		{
			switch ( keyData )
			{
				case System.Windows.Forms.Keys.Up: 
				case System.Windows.Forms.Keys.Down: 
				case System.Windows.Forms.Keys.Left: 
				case System.Windows.Forms.Keys.Right: 
				case System.Windows.Forms.Keys.Home: 
				case System.Windows.Forms.Keys.End: 
				case System.Windows.Forms.Keys.PageUp:
				case System.Windows.Forms.Keys.PageDown:
					return true;
			}

			return false;
		}
		#endregion // IsInputKey

		#region IsValidValue

		/// <summary>
		/// Returns true if the current value is valid.
		/// </summary>
		/// <param name="errorMessage">Receives the error message if the value is not valid.</param>
		/// <returns>True if the current value is valid.</returns>
		public override bool IsValidValue( out string errorMessage )
		{
			if ( !this.IsInEditMode )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_14" ) );

			errorMessage = (string)string.Empty.Clone();
			return IsValidValue( this.EditorValue, ref errorMessage );
		}
		#endregion // IsValidValue 

		#region OnAfterExitEditMode

		/// <summary>
		/// Called after the editor exits the edit mode.
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();
		}
		#endregion // OnAfterExitEditMode

		#region OnBeforeEnterEditMode

		/// <summary>
		/// Called before the editor is put into edit mode, either by the user or programmatically.
		/// </summary>
		protected override void OnBeforeEnterEditMode( ref bool cancel )
		{
			base.OnBeforeEnterEditMode(ref cancel);

			if ( cancel )
				return;

			this.baseValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, 
				ElementBeingEdited.Owner, ElementBeingEdited.OwnerContext );
		}

		#endregion // OnBeforeEnterEditMode

		#region OnDispose

		/// <summary>
		/// Called when the control is being removed.
		/// </summary>
		protected override void OnDispose()
		{
			StyleManager.StyleChanged -= this.StyleManager_StyleChanged;
	
			if ( null != this.thumbAppearanceHolder )
			{
				this.thumbAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceHolder.Reset();
				this.thumbAppearanceHolder = null;
			}

			if ( null != this.thumbHotTrackAppearanceHolder )
			{
				this.thumbHotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbHotTrackAppearanceHolder.Reset();
				this.thumbHotTrackAppearanceHolder = null;
			}

			if ( null != this.thumbPressedAppearanceHolder )
			{
				this.thumbPressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbPressedAppearanceHolder.Reset();
				this.thumbPressedAppearanceHolder = null;
			}

			if ( null != this.trackAppearanceHolder )
			{
				this.trackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceHolder.Reset();
				this.trackAppearanceHolder = null;
			}

			if ( this.HasTickmarkSettingsMajor )
			{
				this.majorTickmarkSettings.Dispose();
				this.majorTickmarkSettings = null;
			}

			if ( this.HasTickmarkSettingsMinor )
			{
				this.minorTickmarkSettings.Dispose();
				this.minorTickmarkSettings = null;
			}

			if ( this.HasMidpointSettings )
			{
				this.midpointSettings.Dispose();
				this.midpointSettings = null;
			}

			if (this.HasButtonSettings)
			{
				this.buttonSettings.Dispose();
				this.buttonSettings = null;
			}

			base.OnDispose();			
		}
		#endregion // OnDispose

		#region OnOwnerKeyDown

		/// <summary>
		/// Called when the owner receives a KeyDown message.
		/// </summary>
		/// <param name="e">KeyDown event information.</param>
		protected override void OnOwnerKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// Get the special keys that have been pressed
			//
			SpecialKeys specialKeys = 0;
			if ( e.Shift )	specialKeys |= SpecialKeys.Shift;
			if ( e.Control ) specialKeys |= SpecialKeys.Ctrl;
			if ( e.Alt )	specialKeys |= SpecialKeys.Alt;

			// Get the array of action mappings that match the key(s) that have been pressed,
			// the element state and the special key combinations
			// 
			KeyActionMappingBase[] mappings = this.KeyActionMappings.GetActionMappings( e.KeyCode, (int)this.CurrentState, specialKeys );

			if ( null != mappings )
			{
				// For each action, call PerformAction, with action source being Keyboard
				//
				for ( int i = 0; i < mappings.Length; i++ )
					this.PerformAction( (TrackBarAction)mappings[i].ActionCode, UltraWinEditors.TrackBarActionSource.Keyboard );

				// Set handled event arg
				//
				e.Handled = true;
			}
		}
		#endregion // OnOwnerKeyDown

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object property changes.
		/// </summary>
		/// <param name="propChange">Information about the property that changed</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasTickmarkSettingsMajor && propChange.Source == this.TickmarkSettingsMajor )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();
				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.TickmarkSettingsMajor, propChange );
			}
			else if ( this.HasTickmarkSettingsMinor && propChange.Source == this.TickmarkSettingsMinor )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();
				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.TickmarkSettingsMinor, propChange );
			}
			else if ( this.HasMidpointSettings && propChange.Source == this.MidpointSettings )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();
				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.MidpointSettings, propChange );
			}
			else if ( this.HasButtonSettings && propChange.Source == this.ButtonSettings )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();
				this.ElementBeingEdited.DirtyChildElements();
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.ButtonSettings, propChange );
			}
			else if ( this.HasThumbAppearance && this.thumbAppearanceHolder.RootAppearance == propChange.Source )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

				// If the size of the thumb changes as a result, we need to recalculate
				// the cached thumb size.
				//
				this.RefreshCachedThumbSize();

				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.ThumbAppearance, propChange );
			}
			else if ( this.HasThumbHotTrackAppearance && this.thumbHotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

				// If the size of the thumb changes as a result, we need to recalculate
				// the cached thumb size.
				//
				this.RefreshCachedThumbSize();

				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.ThumbHotTrackAppearance );
			}
			else if ( this.HasThumbPressedAppearance && this.thumbPressedAppearanceHolder.RootAppearance == propChange.Source )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();

				// If the size of the thumb changes as a result, we need to recalculate
				// the cached thumb size.
				//
				this.RefreshCachedThumbSize();

				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.ThumbPressedAppearance );
			}
			else if ( this.HasTrackAppearance && this.trackAppearanceHolder.RootAppearance == propChange.Source )
			{
				( (UltraWinEditors.TrackBarEmbeddableUIElement)this.ElementBeingEdited ).ResetCache();
				this.ElementBeingEdited.DirtyChildElements();	
				this.NotifyPropChange( UltraWinEditors.TrackBarPropertyIds.TrackAppearance );
			}

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region SetEditorValueInternal

		/// <summary>
		/// Sets the editor value internally.
		/// This method is used internally by the editor and the editor ui elements to maintain the
		/// editor value. Note this method does not fire the <see cref="TrackBarEditor.ValueObjectChanging"/>
		/// event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal(object newVal) 
		{            
			if ( AreValuesEqual( this.baseValue, newVal ) )
				return;
	
			this.baseValue = newVal;

			// Trigger a dirty for the editor embeddable element if there is one.
			//
			if ( this.ElementBeingEdited != null )
				this.ElementBeingEdited.DirtyChildElements();

			this.RaiseValueChangedEvent();
		}

		#endregion // SetEditorValueInternal

		#region Value

		/// <summary>
		/// Property that provides access to the editor value.
		/// </summary>
		/// <returns>Current editor value</returns>
		public override object Value
		{
			get 
			{
				if ( !this.IsInEditMode )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_15") );
		
				bool success;
				string errorMsg = null;

				object convertedVal = this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, 
					out success, ElementBeingEdited.Owner,  
					ElementBeingEdited.OwnerContext, out errorMsg );

				if ( !success )
				{
					if ( errorMsg == null || errorMsg.Length == 0 )
						throw new Exception( SR.GetString( "LE_Exception_140" ) );
					
					throw new Exception( errorMsg );
				}

				string dummyErrMsg = (string)string.Empty.Clone();
				if ( !IsValidValue( convertedVal, ref dummyErrMsg ) )
					throw new Exception( SR.GetString( "LE_Exception_Constraints_0" ) );

				return convertedVal;
			}
			set
			{
				if ( null == this.ElementBeingEdited )
					return;

				this.SetEditorValueWithEvents( value, UltraWinEditors.TrackBarActionSource.Manual, true );
			}
		}
		#endregion // Value

        #endregion // Base Class Overrides

        #region TrackBarEditorAccessibleObject 
            
        #region TrackBarEditorAccessibleObject Class

        /// <summary>
        /// <see cref="AccessibleObject"/> for UltraTrackBar within the UltraWinEditor that are represented by
        /// <see cref="TrackBarEditor"/> editors.
        /// </summary>
        protected class TrackBarEditorAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
        {
            #region Private Members

            private TrackBarEditor trackBarEditor = null;

            private TrackBarItemAccessibleObject[] items = null;
            private ItemType[] itemTypes = null;

            private bool minMaxVisible;
            private bool incrementDecrementVisible;
            private TrackBarButtonLocation buttonLocation;

            #endregion Private Members

            #region Constructor

            /// <summary>
            /// Constructor for a TrackBarEditorAccessibleObject
            /// </summary>
            /// <param name="parent">owner of this AccessibleObject</param>
            /// <param name="editor">TrackBarEditor that represents a UltraTrackBar</param>
            /// <param name="owner">Owner of the editor</param>
            /// <param name="ownerContext">Context of the editor</param>
            public TrackBarEditorAccessibleObject( AccessibleObject parent, TrackBarEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext )
                : base( parent, editor, owner, ownerContext )
            {
                this.trackBarEditor = editor;
            }

            #endregion Constructor

            #region Base class overrides

            /// <summary>
            /// See <see cref="AccessibleObject.Bounds"/>
            /// </summary>
            public override System.Drawing.Rectangle Bounds
            {
                get
                {
                    UIElement element = this.trackBarEditor.ElementBeingEdited;

                    if ( null == element )
                        return Rectangle.Empty;

                    Control control = element.Control;

                    if ( null == control )
                        return System.Drawing.Rectangle.Empty;

                    Rectangle rectInClient = element.Rect;
                    
                    return control.RectangleToScreen( rectInClient );
                }
            }

            /// <summary>
            /// See <see cref="AccessibleObject.Description"/>
            /// </summary>
            public override string Description
            {
                get
                {
                    if ( this.trackBarEditor.orientation == Orientation.Horizontal )
                        return SR.GetString( "AccessibleDescTrackBar_Horz" );

                    return SR.GetString( "AccessibleDescTrackBar_Vert" );
                }
            }

            /// <summary>
            /// See <see cref="AccessibleObject.GetChild"/>
            /// </summary>
            public override AccessibleObject GetChild( int index )
            {
                if ( null == this.items )
                    this.items = new TrackBarItemAccessibleObject[5];

                if ( index >= 0 && index < this.GetChildCount() )
                {
                    if ( null == this.items[ index ] )
                        this.items[ index ] = new TrackBarItemAccessibleObject( index, this );

                    return this.items[ index ].AccessibleObject;
                }

                return null;
            }

            /// <summary>
            /// See <see cref="AccessibleObject.GetChildCount"/>
            /// </summary>
            public override int GetChildCount()
            {
                int count = 0;

                if ( this.trackBarEditor.EditorValue != null && this.trackBarEditor.EditorValue != DBNull.Value )
                {
                    count++;
                }

                if ( this.trackBarEditor.ButtonSettings.ShowIncrementButtonsResolved )
                    count += 2;

                if ( this.trackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved )
                    count += 2;

                return count;
            }

            /// <summary>
            /// See <see cref="AccessibleObject.Name"/>
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if ( null != name && name.Length > 0 )
                        return name;

                    if ( this.trackBarEditor.orientation == Orientation.Horizontal )
                        return SR.GetString( "AccessibleNameTrackBar_Horz" );
                    return SR.GetString( "AccessibleNameTrackBar_Vert" );
                }
                set
                {
                    base.Name = value;
                }
            }

            /// <summary>
            /// See <see cref="AccessibleObject.Role"/>
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.Slider;
                }
            }

            /// <summary>
            /// See <see cref="AccessibleObject.Navigate"/>
            /// </summary>
            public override AccessibleObject Navigate( AccessibleNavigation direction )
            {
                TrackBarEmbeddableUIElement element = this.trackBarEditor.ElementBeingEdited as TrackBarEmbeddableUIElement;

                if ( null != element )
                {
                    return element.Navigate( direction );
                }

                return base.Navigate( direction );
            }

            /// <summary>
            /// See <see cref="AccessibleObject.Parent"/>
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    TrackBarEmbeddableUIElement element = this.trackBarEditor.ElementBeingEdited as TrackBarEmbeddableUIElement;

                    if ( null == element )
                        return null;

                    UIElement parentElement = element.Parent;

                    if ( null != parentElement )
                    {
                        return parentElement.AccessibilityInstanceResolved;
                    }
                    return null;
                }
            }

            /// <summary>
            /// See <see cref="AccessibleObject.State"/>
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    TrackBarEmbeddableUIElement element = this.trackBarEditor.ElementBeingEdited as TrackBarEmbeddableUIElement;

                    if ( null != element && !element.Enabled )
                        state |= AccessibleStates.Unavailable;

                    if ( null == element || element.ClipRect.Size.IsEmpty )
                        state |= AccessibleStates.Invisible;

                    return state;
                }
            }
            #endregion Base class overrides

            #region Private Methods

            #region DoDefaultAction
            private void DoDefaultAction( int childIndex )
            {
                ItemType itemType = this.GetItemType( childIndex );

                switch ( itemType )
                {
                    case ItemType.Decrement:
                        this.trackBarEditor.PerformAction( TrackBarAction.SmallDecrement, TrackBarActionSource.DecrementButton );
                        break;
                    case ItemType.Increment:
                        this.trackBarEditor.PerformAction( TrackBarAction.SmallIncrement, TrackBarActionSource.IncrementButton );
                        break;
                    case ItemType.Max:
                        this.trackBarEditor.PerformAction( TrackBarAction.Last, TrackBarActionSource.MaximumButton );
                        break;
                    case ItemType.Min:
                        this.trackBarEditor.PerformAction( TrackBarAction.First, TrackBarActionSource.MinimumButton );
                        break;
                }
            }
            #endregion DoDefaultAction

            #region GetBounds
            private Rectangle GetBounds( int childIndex )
            {
                UIElement element = this.GetItemElement( childIndex );

                Control control = null == element ? null : element.Control;

                if ( null != control && control.IsHandleCreated )
                {
                    return control.RectangleToScreen( element.Rect );
                }

                return Rectangle.Empty;
            }
            #endregion GetBounds

            #region GetDefaultAction
            private string GetDefaultAction( int childIndex )
            {
                ItemType itemType = this.GetItemType( childIndex );

                // thumb cannot be clicked
                if ( itemType == ItemType.Thumb )
                    return null;

                return SR.GetString( "AccessibleActionPush" );
            }
            #endregion GetDefaultAction

            #region GetDescription
            private string GetDescription( int childIndex )
            {
                bool isHorz = this.trackBarEditor.orientation == Orientation.Horizontal;

                ItemType itemType = this.GetItemType( childIndex );

                switch ( itemType )
                {
                    case ItemType.Decrement:
                        if ( isHorz )
                            return SR.GetString( "AccessibleDescTrackBarDecrement_Horz" );
                        return SR.GetString( "AccessibleDescTrackBarDecrement_Horz" );
                    case ItemType.Increment:
                        if ( isHorz )
                            return SR.GetString( "AccessibleDescTrackBarIncrement_Horz" );
                        return SR.GetString( "AccessibleDescTrackBarIncrement_Horz" );
                    case ItemType.Max:
                        return SR.GetString( "AccessibleDescTrackBarMax" );
                    case ItemType.Min:
                        return SR.GetString( "AccessibleDescTrackBarMin" );
                    case ItemType.Thumb:
                        if ( isHorz )
                            return SR.GetString( "AccessibleDescTrackBarThumb_Horz" );
                        return SR.GetString( "AccessibleDescTrackBarThumb_Vert" );
                }

                return null;
            }
            #endregion GetDescription

            #region GetItemElement
            private UIElement GetItemElement( int childIndex )
            {
                EmbeddableUIElementBase element = this.trackBarEditor.ElementBeingEdited;

                if ( null == element )
                    return null;

                ItemType itemType = this.GetItemType( childIndex );

                switch ( itemType )
                {
                    case ItemType.Decrement:
                        return element.GetDescendant( typeof( TrackBarButtonUIElement ), TrackBarButtonType.Decrement );
                    case ItemType.Increment:
                        return element.GetDescendant( typeof( TrackBarButtonUIElement ), TrackBarButtonType.Increment );
                    case ItemType.Max:
                        return element.GetDescendant( typeof( TrackBarButtonUIElement ), TrackBarButtonType.Maximum );
                    case ItemType.Min:
                        return element.GetDescendant( typeof( TrackBarButtonUIElement ), TrackBarButtonType.Minimum );
                    case ItemType.Thumb:
                        return element.GetDescendant( typeof( TrackBarThumbUIElement ) );
                }

                return null;
            }
            #endregion GetItemElement

            #region GetItemType
            private ItemType GetItemType( int index )
            {
                if ( index > this.GetChildCount() )
                    return (ItemType)( -1 );

                this.VerifyItemTypeCache();

                return this.itemTypes[ index ];
            }
            #endregion GetItemType

            #region GetName
            private string GetName( int index )
            {
                bool isHorz = this.trackBarEditor.orientation == Orientation.Horizontal;

                ItemType itemType = this.GetItemType( index );

                switch ( itemType )
                {
                    case ItemType.Decrement:
                        if ( isHorz )
                            return SR.GetString( "AccessibleNameTrackBarDecrement_Horz" );
                        return SR.GetString( "AccessibleNameTrackBarDecrement_Vert" );
                    case ItemType.Increment:
                        if ( isHorz )
                            return SR.GetString( "AccessibleNameTrackBarIncrement_Horz" );
                        return SR.GetString( "AccessibleNameTrackBarIncrement_Vert" );
                    case ItemType.Max:
                        if ( isHorz )
                            return SR.GetString( "AccessibleNameTrackBarMax_Horz" );
                        return SR.GetString( "AccessibleNameTrackBarMax_Vert" );
                    case ItemType.Min:
                        if ( isHorz )
                            return SR.GetString( "AccessibleNameTrackBarMin_Horz" );
                        return SR.GetString( "AccessibleNameTrackBarMin_Vert" );
                    case ItemType.Thumb:
                        if ( isHorz )
                            return SR.GetString( "AccessibleNameTrackBarThumb_Horz" );
                        return SR.GetString( "AccessibleNameTrackBarThumb_Vert" );
                }

                return null;
            }
            #endregion GetName

            #region GetRole
            private AccessibleRole GetRole( int index )
            {
                ItemType itemType = this.GetItemType( index );

                if ( itemType == ItemType.Thumb )
                {
                    return AccessibleRole.Indicator;
                }
                
                return AccessibleRole.PushButton;
            }
            #endregion GetRole

            #region GetState
            private AccessibleStates GetState( int childIndex )
            {
                AccessibleStates state = AccessibleStates.None;

                AccessibleStates trackBarState = this.State;

                if ( ( trackBarState & AccessibleStates.Unavailable ) != 0 )
                    state |= AccessibleStates.Unavailable;

                UIElement element = this.GetItemElement( childIndex );

                if ( null == element || element.ClipRect.Size.IsEmpty )
                    state |= AccessibleStates.Invisible;
                else if ( null != element && !element.Enabled )
                    state |= AccessibleStates.Unavailable;

                if ( ( state & AccessibleStates.Unavailable ) == 0 )
                {
                    ButtonUIElementBase buttonElement = element as ButtonUIElementBase;

                    if ( null != buttonElement )
                    {
                        if ( buttonElement.IsMouseDownAndOver )
                            state |= AccessibleStates.Pressed;
                        else if ( buttonElement.IsMouseOver )
                            state |= AccessibleStates.HotTracked;
                    }
                }

                return state;
            }
            #endregion GetState

            #region Navigate
            private AccessibleObject Navigate( AccessibleNavigation direction, int childIndex )
            {
                int delta;

                switch ( direction )
                {
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                    case AccessibleNavigation.Previous:
                        delta = -1;
                        break;
                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Next:
                        delta = 1;
                        break;
                    default:
                        // FirstChild, LastChild
                        return null;
                }

                bool isVert = this.trackBarEditor.Orientation == Orientation.Vertical;
                if ( isVert )
                {
                    if ( direction == AccessibleNavigation.Left || direction == AccessibleNavigation.Right )
                        return null;
                }
                else
                {
                    if ( direction == AccessibleNavigation.Down || direction == AccessibleNavigation.Up )
                        return null;
                }

                int newIndex = childIndex + delta;

                if ( newIndex >= 0 && newIndex < this.GetChildCount() )
                {
                    return this.GetChild( newIndex );
                }

                return null;
            }
            #endregion Navigate

            #region VerifyItemTypeCache
            private void VerifyItemTypeCache()
            {
                bool showMinMax = this.trackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved;
                bool showIncDec = this.trackBarEditor.ButtonSettings.ShowIncrementButtonsResolved;
                TrackBarButtonLocation buttonLocation = this.trackBarEditor.ButtonSettings.ButtonLocationResolved;

                if ( null != this.itemTypes && 
                    this.minMaxVisible == showMinMax && 
                    this.incrementDecrementVisible == showIncDec &&
                    this.buttonLocation == buttonLocation )
                {
                    return;
                }
                
                List<ItemType> list = new List<ItemType>(5);

                switch ( buttonLocation )
                {
                    case TrackBarButtonLocation.Outside:
                        if ( showMinMax )
                            list.Add( ItemType.Min );
                        if ( showIncDec )
                        {
                            list.Add( ItemType.Decrement );
                            list.Add( ItemType.Increment );
                        }
                        if ( showMinMax )
                            list.Add( ItemType.Max );

                        list.Add( ItemType.Thumb );
                        break;
                    case TrackBarButtonLocation.InFrontOfThumb:
                        list.Add( ItemType.Thumb );

                        if ( showMinMax )
                            list.Add( ItemType.Min );
                        if ( showIncDec )
                        {
                            list.Add( ItemType.Decrement );
                            list.Add( ItemType.Increment );
                        }
                        if ( showMinMax )
                            list.Add( ItemType.Max );
                        break;
                    case TrackBarButtonLocation.Inside:
                        if ( showMinMax )
                            list.Add( ItemType.Min );

                        if ( showIncDec )
                            list.Add( ItemType.Decrement );
                        list.Add( ItemType.Thumb );
                        if ( showIncDec )
                            list.Add( ItemType.Increment );

                        if ( showMinMax )
                            list.Add( ItemType.Max );
                        break;
                }

                this.itemTypes = list.ToArray();
                this.incrementDecrementVisible = showIncDec;
                this.minMaxVisible = showMinMax;
                this.buttonLocation = buttonLocation;
            }
            #endregion VerifyItemTypeCache
            #endregion Private Methods

            #region Nested Classes

            #region TrackBarItemAccessibleObject Class
            /// <summary>
            /// <see cref="AccessibleObject"/> for the TrackBar buttons and thumb.
            /// </summary>
            protected class TrackBarItemAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
            {
                private int index;
                private TrackBarEditor.TrackBarEditorAccessibleObject parent;

                internal TrackBarItemAccessibleObject( int index, TrackBarEditor.TrackBarEditorAccessibleObject parent )
                    : base( parent )
                {
                    this.index = index;
                    this.parent = parent;
                }

                #region Base class overrides

                /// <summary>
                /// See <see cref="AccessibleObject.Bounds"/>
                /// </summary>
                public override System.Drawing.Rectangle Bounds
                {
                    get
                    {
                        return this.parent.GetBounds( this.index );
                    }
                }

                /// <summary>
                /// See <see cref="AccessibleObject.DefaultAction"/>
                /// </summary>
                public override string DefaultAction
                {
                    get
                    {
                        return this.parent.GetDefaultAction( this.index );
                    }
                }

                /// <summary>
                /// See <see cref="AccessibleObject.Description"/>
                /// </summary>
                public override string Description
                {
                    get
                    {
                        return this.parent.GetDescription( this.index );
                    }
                }

                /// <summary>
                /// See <see cref="AccessibleObject.DoDefaultAction"/>
                /// </summary>
                public override void DoDefaultAction()
                {
                    this.parent.DoDefaultAction( this.index );
                }

                /// <summary>
                /// See <see cref="AccessibleObject.Name"/>
                /// </summary>
                public override string Name
                {
                    get
                    {
                        string name = base.Name;

                        if ( string.IsNullOrEmpty( name ) )
                        {
                            return this.parent.GetName( this.index );
                        }
                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }

                /// <summary>
                /// See <see cref="AccessibleObject.Navigate"/>
                /// </summary>
                public override AccessibleObject Navigate( AccessibleNavigation direction )
                {
                    return this.parent.Navigate( direction, this.index );
                }

                /// <summary>
                /// See <see cref="AccessibleObject.Role"/>
                /// </summary>
                public override AccessibleRole Role
                {
                    get
                    {
                        return this.parent.GetRole( this.index );
                    }
                }

                /// <summary>
                /// See <see cref="AccessibleObject.State"/>
                /// </summary>
                public override AccessibleStates State
                {
                    get
                    {
                        return this.parent.GetState( this.index );
                    }
                }

                /// <summary>
                /// See <see cref="AccessibleObject.Value"/>
                /// </summary>
                public override string Value
                {
                    get
                    {
                        object value = this.parent.trackBarEditor.Value;
                        return null == value ? null : value.ToString();
                    }
                    set
                    {
                        Int32 resolvedValue = Convert.ToInt32( value, System.Globalization.CultureInfo.CurrentCulture );

                        this.parent.trackBarEditor.Value = resolvedValue;
                    }
                }

                #endregion Base class overrides
            }
            #endregion TrackBarItemAccessibleObject Class

            private enum ItemType
            {
                Min,
                Decrement,
                Thumb,
                Increment,
                Max
            }

            #endregion Nested Classes
        }
        #endregion // TrackBarEditorAccessibleObject Class

        #endregion // TrackBarEditorAccessibleObject
    }
}
