/*
 * Saves a grid layout to a stream or file and restores it, using a BinaryFormatter or a
 * SoapFormatter for XML, and clones it. Each file overload opens a FileStream, passes it on to the
 * stream overload and closes it in a finally block. The stream overloads check the stream, then
 * build a formatter whose StreamingContext carries the chosen PropertyCategories. On load, the
 * serialization constructor resets the new layout to defaults and applies only the stored entries,
 * skipping collection categories that were not asked for. LoadHelper then finishes that temporary
 * layout and copies the requested categories into this one. An AssemblyResolve handler is attached
 * only while the formatter deserializes.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Reflection;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid;


namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Layout of the UltraGrid interface, including colors, columns, fonts, etc.
    /// </summary>
    public partial class UltraGridLayout :
        KeyedSubObjectBase,
        ICloneable,
        ISelectionStrategyProvider,
        ISerializable,
        Infragistics.Win.IImageListProvider,
        Infragistics.Win.ISupportPresets

    {
        #region Serialization

        // Serialization constructor.
        protected UltraGridLayout( SerializationInfo info, StreamingContext context )
        {
            // Nested band depth is limited to 100.
            maxBandDepth = 100;

            // The enforced depth starts at the same 100 as maxBandDepth, but a later
            // "MaxBandDepth" entry changes only maxBandDepth, so the two can differ after loading.
            maxBandDepthCurrentlyEnforced = 100;

            // This constructor does not chain to another constructor, so it sets here each runtime
            // member that the stream does not carry, before Reset and the entry loop run.
            lastResolvedCellAppData = new Infragistics.Win.AppearanceData( );
            // These three values are defaults only: the "ColumnScrollbarSmallChange",
            // "UseScrollWindow" and "ScrollBounds" entries further down overwrite them when
            // present.
            columnScrollbarSmallChange = 30; 
            useScrollWindow = UseScrollWindow.Both;
			scrollBounds = ScrollBounds.ScrollToLastItem;

            this.propertyCache = new StylePropertyCache( 82 );

            // initialize the members that aren't serialized
            this.needToVerifyColSpan = true;

			this.sortedBandsVersion = int.MinValue;

			// The overlay colors stay Color.Empty and the border thickness stays -1 unless the
			// stream has the matching SelectionOverlay entries.
			this.selectionOverlayColor = Color.Empty;
			this.selectionOverlayBorderColor = Color.Empty;
			this.selectionOverlayBorderThickness = -1;

			// Use Control's System colors as the defaults.
			//
			this.defaultSelectedBackColor = SystemColors.Highlight;
			// Selection colors default to the system highlight colors; the
			// "DefaultSelectedBackColor" and "DefaultSelectedForeColor" entries replace them when
			// stored.
			this.defaultSelectedForeColor = SystemColors.HighlightText;

            // The draw sequence starts at 1 and the last paint rectangle is empty, so a freshly
            // loaded layout has no recorded paint area.
            this.drawSequence = 1;
			this.lastPaintRect = Rectangle.Empty;

            
            // get the property category - note that this may be missing as we are
            // serializing old versions
            PropertyCategories propCategories;
            // The Load, LoadFromXml and Save methods put the requested PropertyCategories into the
            // StreamingContext, and it is read back here. Any other context falls back to All, so
            // every collection entry is applied. For example, Load(stream,
            // PropertyCategories.Bands) makes the Appearances, ColScrollRegions, RowScrollRegions
            // and ValueLists cases skip their entries.
            if ( context.Context is PropertyCategories )
                propCategories = (PropertyCategories)context.Context; 
            else
                propCategories = PropertyCategories.All; 

            // call reset to get the default properties
            this.Reset( ); 

            // iterate through the serialization info to get the properties that
            // were overridden
            SerializationInfoEnumerator enumerator = info.GetEnumerator(); 
            // Each entry the formatter stored is visited once, in stream order. If the same value
            // is stored under two names, such as AutoFitColumns and AutoFitStyle, the entry read
            // later wins.
            while (enumerator.MoveNext()) 
            {
                // Values not present in the stream keep whatever the field setup above and Reset
                // gave them.
                SerializationEntry entry = enumerator.Current;

                // Appearance holders are stored under their array index as the entry name. An
                // entry named "3" goes into AppearanceHolders[3]. A null holder or an index
                // outside the array is dropped. A name that is not an integer makes Int32.Parse
                // throw a FormatException.
                if ( entry.ObjectType == typeof(AppearanceHolder) )
                {
                    int index = Int32.Parse( entry.Name  );

                    AppearanceHolder appHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null  ); 

                    if ( null != appHolder && index >= 0 && index < this.AppearanceHolders.Length )
                        this.AppearanceHolders[index] = appHolder;
                    // Holder entries are fully handled at this point, so continue skips the name
                    // switch.
                    continue;
                }

                // Each case converts the entry with Utils.DeserializeProperty to the member's type
                // and casts the result back.
                switch ( entry.Name )
                {
					// Cases from Key to Scrollbars assign through the public properties, so any
					// setter logic runs during construction. Most cases from Appearances on write
					// the backing fields directly.
					case "Key":
						this.Key = (String )Utils.DeserializeProperty( entry, typeof( String ), this.Key ); 
						break;
                    case "Tag":
                        this.DeserializeTag( entry ); 
						break;
                    // A stored bool maps onto the newer enum: true becomes
                    // AutoFitStyle.ResizeAllColumns and false becomes AutoFitStyle.None.
                    case "AutoFitColumns":
                        // obsolete - old name of AutoFitStyle
                        this.autoFitStyle = 
                            (bool)Utils.DeserializeProperty( entry, typeof(bool), AutoFitStyle.ResizeAllColumns == this.autoFitStyle )
                            ? AutoFitStyle.ResizeAllColumns : AutoFitStyle.None;
                        break;
                    case "AutoFitStyle":
                        // current property
                        this.autoFitStyle = (AutoFitStyle)Utils.DeserializeProperty( entry, typeof(AutoFitStyle), this.autoFitStyle  ); 
                        break;
                    // Border styles go through the property setters rather than a field.
                    case "BorderStyle":
                        // now stored and accessed through the uielement
                        this.BorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.BorderStyle  ); 
                        break;
                    case "BorderStyleCaption":
                        // now stored and accessed through the uielement
                        this.BorderStyleCaption = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.BorderStyleCaption  ); 
                        break;
                    case "InterBandSpacing":
                        this.InterBandSpacing = (int)Utils.DeserializeProperty( entry, typeof(int), this.InterBandSpacing  ); 
                        break;
                    case "MaxColScrollRegions":
                        this.MaxColScrollRegions =(int)Utils.DeserializeProperty( entry, typeof(int), this.MaxColScrollRegions  ); 
                        break;
                    case "MaxRowScrollRegions":
                        this.MaxRowScrollRegions =(int)Utils.DeserializeProperty( entry, typeof(int), this.MaxRowScrollRegions  ); 
                        break;
                    // The entry is accepted so it does not reach the default assert, but its value
                    // is discarded.
                    case "NullText":
                        // obsolete, now accessed through override
                        break;
                    case "RowConnectorColor":
                        this.RowConnectorColor = (Color)Utils.DeserializeProperty( entry, typeof(Color), this.RowConnectorColor  ); 
                        break;
                    case "RowConnectorStyle":
                        this.RowConnectorStyle = (RowConnectorStyle)Utils.DeserializeProperty( entry, typeof(RowConnectorStyle), this.RowConnectorStyle  ); 
                        break;
                    case "TabNavigation":
                        this.TabNavigation = (TabNavigation)Utils.DeserializeProperty( entry, typeof(TabNavigation), this.TabNavigation  ); 
                        break;
                    case "ViewStyle":
                        this.ViewStyle = (ViewStyle)Utils.DeserializeProperty( entry, typeof(ViewStyle), this.ViewStyle   ); 
                        break;
                    case "ViewStyleBand":
                        this.ViewStyleBand = (ViewStyleBand)Utils.DeserializeProperty( entry, typeof(ViewStyleBand), this.ViewStyleBand ); 
                        break;
                    case "Scrollbars":
                        this.Scrollbars = (Scrollbars)Utils.DeserializeProperty( entry, typeof( Scrollbars ), this.Scrollbars ); 
                        break;
                    // Inside the switch, continue moves on to the next entry of the while loop.
                    // When the Appearances flag is absent from propCategories, the collection from
                    // Reset is kept.
                    case "Appearances":
                        if ( 0 == ( propCategories & PropertyCategories.AppearanceCollection ) )
                            continue;

                        this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof(AppearancesCollection), null  ); 
                        this.appearances = (AppearancesCollection)entry.Value;
                        break;
                    // AddNewBox and GroupByBox are replaced whatever propCategories holds; they
                    // have no category check.
                    case "AddNewBox":
                        this.addNewBox = (AddNewBox)Utils.DeserializeProperty( entry, typeof(AddNewBox), null  ); 
                        break;
                    case "GroupByBox":
                        this.groupByBox = (GroupByBox)Utils.DeserializeProperty( entry, typeof(GroupByBox), null  ); 
                        break;
                    // Bands are replaced only when the Bands flag is requested; otherwise the
                    // bands from Reset stay.
                    case "Bands":
                        if ( 0 == ( propCategories & PropertyCategories.Bands  ) )
                            continue;

                        this.bands = (BandsCollection)Utils.DeserializeProperty( entry, typeof(BandsCollection), null  ); 

                        break;
                    case "ColScrollRegions":
                        if ( 0 == ( propCategories & PropertyCategories.ColScrollRegions  ) )
                            continue;

                        // The handler is detached from the collection built by Reset before that
                        // collection is replaced. Change notifications from the discarded
                        // collection then stop reaching this layout, and the new collection is
                        // hooked up after it is read.
                        if ( null != this.colScrollRegions )
                            this.colScrollRegions.SubObjectPropChanged -= this.SubObjectPropChangeHandler; 

                        this.colScrollRegions = (ColScrollRegionsCollection)Utils.DeserializeProperty( entry, typeof(ColScrollRegionsCollection), null  ); 

                        if ( null != this.colScrollRegions )
                            this.colScrollRegions.SubObjectPropChanged += this.SubObjectPropChangeHandler; 

                        break;
                    // Same ordering as ColScrollRegions: unhook the old collection, replace it,
                    // then hook the new one if it is not null.
                    case "RowScrollRegions":
                        if ( 0 == ( propCategories & PropertyCategories.RowScrollRegions  ) )
                            continue;

                        if ( null != this.rowScrollRegions )
                            this.rowScrollRegions.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                        this.rowScrollRegions = (RowScrollRegionsCollection)Utils.DeserializeProperty( entry, typeof(RowScrollRegionsCollection), null  ); 

                        if ( null != this.rowScrollRegions )
                            this.rowScrollRegions.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                        break;
                    // Value lists are gated by their own category flag. No change handler is
                    // attached here.
                    case "ValueLists":
                        if ( 0 == ( propCategories & PropertyCategories.ValueLists  ) )
                            continue;
                        this.valuelists = (ValueListsCollection)Utils.DeserializeProperty( entry, typeof(ValueListsCollection), null  ); 

                        break;
                    case "Override":
                        this.overrideObj = (UltraGridOverride)Utils.DeserializeProperty( entry, typeof(UltraGridOverride), null ); 
                        break;
                    case "ScrollBarLook":
                        this.scrollbarLook = (UltraWinScrollBar.ScrollBarLook)Utils.DeserializeProperty( entry, 
                            typeof(UltraWinScrollBar.ScrollBarLook), null  ); 
                        break;
                    // Only the configured depth is read here; maxBandDepthCurrentlyEnforced keeps
                    // the value set at the top of the constructor.
                    case "MaxBandDepth":
                        this.maxBandDepth = (int)Utils.DeserializeProperty( entry, typeof(int), this.maxBandDepth ); 
                        break;

                    case "PriorityScrolling":
                        this.priorityScrolling = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.priorityScrolling ); 
                        break;

                    case "ScrollStyle":
                        this.scrollStyle = (ScrollStyle)Utils.DeserializeProperty( entry, typeof(ScrollStyle), this.scrollStyle ); 
                        break;
                    // Each image is assigned through its property setter, with null passed as the
                    // third argument.
                    case "SummaryButtonImage":
                        this.SummaryButtonImage = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;

                    case "FilterDropDownButtonImage":
                        this.FilterDropDownButtonImage = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;

                    case "FilterDropDownButtonImageActive":
                        this.FilterDropDownButtonImageActive = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;

                    case "UseFixedHeaders":
                        this.useFixedHeaders = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useFixedHeaders ); 
                        break;

                    case "FixedHeaderOnImage":
                        this.FixedHeaderOnImage = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;

                    case "FixedHeaderOffImage":
                        this.FixedHeaderOffImage = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;

                    case "FixedRowOnImage":
                        this.FixedRowOnImage = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;
                    case "FixedRowOffImage":
                        this.FixedRowOffImage = (Image)Utils.DeserializeProperty( entry, typeof(Image), null ); 
                        break;
                    case "ColumnScrollbarSmallChange":
                        this.columnScrollbarSmallChange = (int)Utils.DeserializeProperty( entry, typeof(int), this.columnScrollbarSmallChange ); 
                        break;
                    case "UseScrollWindow":
                        this.useScrollWindow = (UseScrollWindow)Utils.DeserializeProperty( entry, typeof(UseScrollWindow), this.useScrollWindow ); 
                        break;
                    case "ScrollBounds":
                        this.scrollBounds = (ScrollBounds)Utils.DeserializeProperty(entry, typeof(ScrollBounds), this.scrollBounds);
						break;
					// LoadStyle, NewColumnLoadStyle and NewBandLoadStyle are written straight to
					// fields, so no property setter runs for them.
					case "LoadStyle":
						this.loadStyle = (LoadStyle)Utils.DeserializeProperty(entry, typeof(LoadStyle), this.loadStyle);
						break;

					case "CaptionVisible":
						this.captionVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), captionVisible  );
						break;


					case "NewColumnLoadStyle":
						this.newColumnLoadStyle = (NewColumnLoadStyle)Utils.DeserializeProperty( entry, typeof( NewColumnLoadStyle ), newColumnLoadStyle );
						break;
					case "NewBandLoadStyle":
						this.newBandLoadStyle = (NewBandLoadStyle)Utils.DeserializeProperty( entry, typeof( NewBandLoadStyle ), newBandLoadStyle );
						break;

					case "ColumnChooserEnabled":
						this.columnChooserEnabled = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), columnChooserEnabled );
						break;

					case "EmptyRowSettings":
						this.emptyRowSettings = (EmptyRowSettings)Utils.DeserializeProperty( entry, typeof( EmptyRowSettings ), emptyRowSettings );
						break;


					// The three clipboard strings are read as String; each keeps its earlier value
					// when the entry is absent from the stream.
					case "ClipboardCellDelimiter":
						this.clipboardCellDelimiter = (String)Utils.DeserializeProperty( entry, typeof( String ), clipboardCellDelimiter );
						break;
					case "ClipboardCellSeparator":
						this.clipboardCellSeparator = (String)Utils.DeserializeProperty( entry, typeof( String ), clipboardCellSeparator );
						break;
					case "ClipboardRowSeparator":
						this.clipboardRowSeparator = (String)Utils.DeserializeProperty( entry, typeof( String ), clipboardRowSeparator );
						break;

					case "CellHottrackInvalidationStyle":
						this.cellHottrackInvalidationStyle = (CellHottrackInvalidationStyle)Utils.DeserializeProperty( entry, typeof( CellHottrackInvalidationStyle ), cellHottrackInvalidationStyle );
						break;

						case "AllowCardPrinting":
							this.allowCardPrinting = (AllowCardPrinting)Utils.DeserializeProperty( entry, typeof( AllowCardPrinting ), allowCardPrinting );
						break;
					case "SelectionOverlayColor":
						this.selectionOverlayColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), selectionOverlayColor );
						break;
					case "SelectionOverlayBorderColor":
						this.selectionOverlayBorderColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), selectionOverlayBorderColor );
						break;
					case "SelectionOverlayBorderThickness":
						this.selectionOverlayBorderThickness = (int)Utils.DeserializeProperty( entry, typeof( int ), selectionOverlayBorderThickness );
						break;

					// Row selector images get the shared change handler attached after they are
					// read, so later property changes on them reach this layout.
					case "RowSelectorImages":
						this.rowSelectorImages = (RowSelectorImageInfo)Utils.DeserializeProperty( entry, typeof( RowSelectorImageInfo ), null  );
						if (this.rowSelectorImages != null )
							this.rowSelectorImages.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case "DefaultSelectedBackColor":
						this.defaultSelectedBackColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), defaultSelectedBackColor );
						break;
					case "DefaultSelectedForeColor":
						this.defaultSelectedForeColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), defaultSelectedForeColor );
						break;

                    // Debug.Assert only fires in debug builds. In a release build an unknown entry
                    // name is silently ignored, and loading goes on.
                    default:
                        Debug.Assert( false, "Unrecognized member name!" ); 
                        break; 
                }
            }
        } // UltraGridLayout constructor with serialization context

        /// <summary>
        /// Loads the property/appearance/behavior information from a stream
        /// </summary>
        /// <param name="stream">Source stream</param>
        public void Load( System.IO.Stream stream )
        {
            // Loading without categories means every category.
            this.Load(stream, PropertyCategories.All); 
        }

        /// <summary>
        /// Loads the property/appearance/behavior information from a given filename
        /// </summary>
        /// <param name="filename">Source filename</param>
        public void Load( string filename )
        {
            // FileMode.Open throws if the file does not exist. FileAccess.Read lets files that are
            // read-only on disk be loaded.
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            // The finally block closes the file even when deserialization throws.
            try
            {
                this.Load( stream);
            }
            finally
            {
                stream.Close( );
            }

        }

        /// <summary>
        /// Loads the property/appearance/behavior information from a stream
        /// </summary>
        /// <param name="stream">Source stream</param>
        /// <param name="propertyCategories">Categories to load</param>
        public void Load(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // The stream is checked before any formatter is built, and a stream that cannot be
            // read raises an ArgumentException with localized text.
            if (!stream.CanRead)
                throw new ArgumentException(	SR.GetString("LE_ArgumentException_181"), 
                                                SR.GetString("LE_ArgumentException_334"));

            // The categories travel inside the StreamingContext, which is how the serialization
            // constructor above receives them through context.Context.
            BinaryFormatter formatter = 
                new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));
            
            // Use the simple assembly format so that assemblies without
            // strong names can be loaded.
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple; 
            
            // Binary and XML loading share LoadHelper and differ only in the formatter they pass
            // in.
            this.LoadHelper(stream, propertyCategories, formatter);
        }

        /// <summary>
        /// Loads the layout from the specified file
        /// </summary>
        /// <param name="filename">Source filename</param>
        /// <param name="propertyCategories">Categories to load</param>
        public void Load(string filename, PropertyCategories propertyCategories)
        {
            // Open for read access
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // Same open, delegate and close pattern as the single-argument file overload.
            try
            {
                this.Load(stream, propertyCategories);
            }
            finally
            {
                stream.Close( );
            }
        }

        /// <summary>
        /// Loads the property/appearance/behavior information from a stream as an XML document
        /// </summary>
        public void LoadFromXml( System.IO.Stream stream )
        {
            // XML loading without categories also means every category.
            this.LoadFromXml(stream, PropertyCategories.All); 
        }

        /// <summary>
        /// Loads the property/appearance/behavior information from a given filename as a XML document
        /// </summary>
        public void LoadFromXml( string filename )
        {
            // The file is opened for reading only and closed in finally, even on failure.
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            try
            {
                this.LoadFromXml( stream);
            }
            finally
            {
                stream.Close( );
            }

        }

        /// <summary>
        /// Loads the property/appearance/behavior information from a stream
        /// </summary>
        public void LoadFromXml(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // Same readability check and messages as the binary Load.
            if (!stream.CanRead)
                throw new ArgumentException(	SR.GetString("LE_ArgumentException_181"), 
                                                SR.GetString("LE_ArgumentException_334"));

            // The SoapFormatter reads the SOAP XML form that SaveAsXml writes, with the same
            // Persistence context and categories.
            SoapFormatter formatter = 
                new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));
            
            // Use the simple assembly format so that assemblies without
            // strong names can be loaded.
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple; 
            
            // Only the formatter differs from the binary path; the rest of the loading is shared.
            this.LoadHelper( stream, propertyCategories, formatter );
        }

        /// <summary>
        /// Loads the layout from the specified file
        /// </summary>
        public void LoadFromXml(string filename, PropertyCategories propertyCategories)
        {
            // Open for read access
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // Categories are passed on unchanged to the stream overload.
            try
            {
                this.LoadFromXml(stream, propertyCategories);
            }
            finally
            {
                stream.Close( );
            }
        }

        /// <summary>
        /// Loads the property/appearance/behavior information from a stream using the specified formatter
        /// </summary>
        private void LoadHelper(System.IO.Stream stream, PropertyCategories propertyCategories, IFormatter formatter)
        {
            // for backwards compatability, use a new SerializationBinder
            formatter.Binder = new Infragistics.Win.UltraWinGrid.Serialization.Binder();

            // The resolver is attached only for the Deserialize call. It is removed in finally
            // even when deserialization throws. Removing a new delegate instance works because
            // delegates compare equal by target and method.
            System.AppDomain.CurrentDomain.AssemblyResolve += new
                ResolveEventHandler(OnAppDomainAssemblyResolve);

            UltraGridLayout newLayout;

            try
            {
                // Deserialize builds a separate layout through the serialization constructor,
                // already filtered by the categories in the context. This instance is not touched
                // yet.
                newLayout = formatter.Deserialize(stream) as UltraGridLayout;
            }
            finally
            {
                System.AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnAppDomainAssemblyResolve);
            }

            // The temporary layout is finished first, and only then are its values copied.
            newLayout.OnDeserializationComplete(false);			
			
            // The values end up in this object, not in newLayout, and only for the requested
            // categories.
            this.Load(newLayout, propertyCategories);
        }

        /// <summary>
        /// Names that start with the grid assembly's own name resolve to the assembly holding
        /// UltraGridLayout. This check runs first because those names also match the broader prefix
        /// test below.
        /// </summary>
        private System.Reflection.Assembly OnAppDomainAssemblyResolve(object sender, ResolveEventArgs e)
        {
            if (e.Name != null && e.Name.StartsWith("Infragistics.Win.UltraWinGrid"))
            {
                return typeof(UltraGridLayout).Assembly;
            }

            // Other names with the shared prefix resolve to the assembly of UltraControlBase, but
            // only when IsInfragisticsAssembly accepts them with the "Win" suffix.
            if (e.Name != null && e.Name.StartsWith("Infragistics") && IsInfragisticsAssembly(e.Name, "Win"))
            {
                return typeof(Infragistics.Win.UltraControlBase).Assembly;
            }

            // Returning null leaves the name unresolved by this handler, so normal resolution
            // continues or fails.
            return null;
        }

        /// <summary>
        /// A match needs the name to begin with "prefix.suffix.v" for one of the allowed prefixes.
        /// For prefix P and suffix "Win" the pattern is "P.Win.v". A null name, or a name matching
        /// no prefix, gives false.
        /// </summary>
        private bool IsInfragisticsAssembly(string assemblyName, string assemblySuffix)
        {
            if (assemblyName != null)
            {
                for (int i = 0; i < AssemblyRef.AllowedAssemblyPrefixes.Length; i++)
                {
                    string prefix = AssemblyRef.AllowedAssemblyPrefixes[i];

                    if (assemblyName.StartsWith(String.Format("{0}.{1}.v", prefix, assemblySuffix)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion // Serialization

        /// <summary>
        /// Value lists may be null and are skipped then; bands are reached through the Bands
        /// property.
        /// </summary>
        internal void InitAppearanceHolders()
        {
            if ( null != this.valuelists )
                this.valuelists.InitAppearanceHolders();

            this.Bands.InitAppearanceHolders();
        }

        /// <summary>
        /// Applies the specified categories of another layout to this layout
        /// </summary>
        /// <param name="newLayout">Source layout</param>
        /// <param name="propertyCategories">Categories to load</param>
        public void Load(UltraGridLayout newLayout, PropertyCategories propertyCategories)
        {
            // isApplyingLayout is true for the whole of CopyFrom. The finally block resets it even
            // if CopyFrom throws, so the flag never stays set afterward.
            this.isApplyingLayout = true;

            try
            {
                this.CopyFrom(newLayout, propertyCategories);
            }
            finally
            {
                this.isApplyingLayout = false;
            }
        }

        /// <summary>
        /// Saves the property/appearance/behavior information to a stream
        /// </summary>
        /// <param name="stream">Target stream</param>
        public void Save( System.IO.Stream stream )
        {
            // Saving without categories writes every category.
            this.Save(stream, PropertyCategories.All);
        }

        /// <summary>
        /// Saves the property/appearance/behavior information to a given filename
        /// </summary>
        /// <param name="filename">Target filename</param>
        public void Save( string filename )
        {
            // FileMode.Create replaces an existing file, truncating it, or creates a new one.
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

            try
            {
                this.Save( stream );
            }
            finally
            {
                stream.Close( );
            }
        }

        /// <summary>
        /// Saves the property/appearance/behavior information to a stream
        /// </summary>
        /// <param name="stream">Target stream</param>
        /// <param name="propertyCategories">Categories to save</param>
        public void Save(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // A stream that cannot be written raises an ArgumentException before anything is
            // serialized.
            if (!stream.CanWrite)
                throw new ArgumentException(	SR.GetString("LE_ArgumentException_181"), 
                                                SR.GetString("LE_ArgumentException_183"));

            // The categories go into the context, so the layout's serialization code can decide
            // what to write.
            BinaryFormatter formatter = 
                new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));

            // Simple assembly format writes assembly names without version details.
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple; 

            // The whole layout object graph is written through the ISerializable implementation.
            formatter.Serialize(stream, this);
        }

        /// <summary>
        /// Saves the layout to the specified file
        /// </summary>
        /// <param name="filename">Target filename</param>
        /// <param name="propertyCategories">Categories to save</param>
        public void Save(string filename, PropertyCategories propertyCategories)
        {
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            try
            {
                this.Save(stream, propertyCategories);
            }
            finally
            {
                stream.Close( );
            }
        }

        /// <summary>
        /// Saves the property/appearance/behavior information to a stream as an XML document
        /// </summary>
        public void SaveAsXml( System.IO.Stream stream )
        {
            // XML saving without categories also writes every category.
            this.SaveAsXml(stream, PropertyCategories.All);
        }

        /// <summary>
        /// Saves the property/appearance/behavior information to a given filename as an XML document
        /// </summary>
        public void SaveAsXml( string filename )
        {
            // The file is created or truncated, then closed in finally even if the save throws.
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

            try
            {
                this.SaveAsXml( stream, PropertyCategories.All );
            }
            finally
            {
                stream.Close( );
            }
        }

        /// <summary>
        /// Saves the property/appearance/behavior information to a stream as an XML document
        /// </summary>
        public void SaveAsXml(System.IO.Stream stream, PropertyCategories propertyCategories)
        {
            // Same writability check and messages as the binary Save.
            if (!stream.CanWrite)
                throw new ArgumentException(	SR.GetString("LE_ArgumentException_181"), 
                                                SR.GetString("LE_ArgumentException_183"));

            // Only the XML path makes sure a data source is attached before it serializes.
            this.EnsureDataSourceAttached();

            // The SoapFormatter writes SOAP XML that LoadFromXml can read back with the same kind
            // of context.
            SoapFormatter formatter = 
                new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence, propertyCategories));

            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple; 

            formatter.Serialize(stream, this);
        }

        /// <summary>
        /// Saves the layout to the specified file as an XML document
        /// </summary>
        public void SaveAsXml(string filename, PropertyCategories propertyCategories)
        {
            // The file overload with categories creates or truncates the file, saves to it and
            // closes it in finally.
            System.IO.FileStream stream = 
                new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            try
            {
                this.SaveAsXml(stream, propertyCategories);
            }
            finally
            {
                stream.Close( );
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of every field. InitializeFrom then sets the clone
        /// up again from this layout for all categories.
        /// </summary>
        object ICloneable.Clone()
        {
            UltraGridLayout clone = (UltraGridLayout)this.MemberwiseClone();

            clone.InitializeFrom(this, PropertyCategories.All);

            return clone;
        }
    }
}
