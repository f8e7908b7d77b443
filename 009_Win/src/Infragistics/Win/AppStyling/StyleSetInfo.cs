/*
 * Holds one named style set of a style library: its scalar display settings, two glyph infos,
 * three name-keyed tables (styles, component styles, shared objects) and the names of the
 * components it targets. Create reads a styleSet XML element; depending on the load option it
 * parses the children at once or keeps them as raw inner XML in unparsedValue, which EnsureParsed
 * turns into table entries on the first access that asks for parsing. Every target component added
 * or removed here is also added to or removed from the owning StyleLibraryInfo, which keeps the
 * component-to-set mapping. Save writes the set back as a styleSet element, leaving out default
 * values and sorting table entries by key.
 */
#pragma warning disable 1591




using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;


namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Overrides Save, ShouldSerialize and OnDispose of StyleInfoBase, so a library can serialize
	/// and dispose its sets through the base type.
	/// </summary>
	internal class StyleSetInfo : StyleInfoBase
	{
		#region Member Variables

		/// <summary>
		/// Key under which the owner maps this set's target components; it is null for the Empty
		/// sentinel.
		/// </summary>
		private string							name;
		private ViewStyle						viewStyle;
		private ResolutionOrder					resolutionOrder;
		private DefaultableBoolean              useOsThemes;
        private DefaultableBoolean              useFlatMode;
        private HeaderStyle                     headerStyle;
        private UIElementButtonStyle            buttonStyle;

		/// <summary>
		/// Name of another style set in the same owner, resolved by GetBasedOnStyleSet; Create
		/// drops it when it equals the set's own name.
		/// </summary>
		private string							basedOn;

        /// <summary>
        /// The three item tables are created lazily by their private properties, so code that reads
        /// these fields directly must either null-check them or first go through a property or
        /// count method that creates them.
        /// </summary>
        private StyleUtilities.StyleHashtable<string, StyleInfo> styleTable;
        private StyleUtilities.StyleHashtable<string, ComponentStyleInfo> componentStyleTable;
        private StyleUtilities.StyleHashtable<string, SharedObjectStyleInfo> sharedObjectTable;        

		/// <summary>
		/// Raw inner XML of the styleSet element awaiting parsing; non-null means the tables may
		/// not yet hold the element's children, and it is set back to null once a full parse
		/// finishes.
		/// </summary>
		private string							unparsedValue;
		/// <summary>
		/// Library that holds this set; it can be null (as for Empty), in which case the BasedOn
		/// and Name setters skip owner validation.
		/// </summary>
		private StyleLibraryInfo				owner;

		/// <summary>
		/// Component names this set targets; each name here has also been registered with the owner
		/// under this set's name.
		/// </summary>
		private IGStringCollection				targetComponents;

        /// <summary>
        /// Shared sentinel with no owner and no name, returned by Create when the element has no
        /// name attribute; IsEmpty tests for this exact instance.
        /// </summary>
        internal static readonly StyleSetInfo Empty = new StyleSetInfo( null );

        /// <summary>
        /// Written by Save as a checkBoxGlyphInfo child element and read back from that element's
        /// text in LoadContents.
        /// </summary>
        private GlyphInfoBase checkBoxGlyphInfo;

        private GlyphInfoBase radioButtonGlyphInfo;

		#endregion Member Variables

		#region Constructor

		internal StyleSetInfo( StyleLibraryInfo owner ) : this(owner, null)
        {
        }        

		/// <summary>
		/// Stores the owner and name only; the tables and target list stay null until first used.
		/// </summary>
		internal StyleSetInfo( StyleLibraryInfo owner, string name )
		{
			this.owner = owner;
			this.name = name;
		}        

		#endregion Constructor

		#region Properties

        /// <summary>
        /// Name of the style set this one builds on, or null when it stands alone.
        /// </summary>
        public string BasedOn
		{
			get
			{
				return this.basedOn;
			}
			set
			{
				// Validation runs before the assignment, so if the owner rejects the value by
				// throwing, the old value is kept.
				if (this.owner != null)
				{
					this.owner.ValidateBasedOnChange( this, value );
				}

				this.basedOn = value;
			}
		}

        public bool IsEmpty
        {
            get
            {
                // The casts force a reference comparison, so only the Empty sentinel itself counts
                // as empty; a new set with no content does not.
                return (object)Empty == (object)this;
            }
        }

		internal string Name
		{
			get
			{				
				return this.name;
			}
			// Order matters: the owner validates the new name, the field changes, and then every
			// target component is re-registered so the owner maps it to the new name.
			set
			{
				if ( this.owner != null )
				{
					this.owner.ValidateNameChange( this, value );
				}
				
				this.name = value;
				
				if ( null != this.targetComponents && null != this.owner )
				{
					// Each component is dropped from the owner and added back under the new set
					// name, keeping the owner's mapping in step with the rename.
					for ( int i = 0; i < this.targetComponents.Count; i++ )
					{
						this.owner.RemoveTargetComponent( this.targetComponents[i] );
						this.owner.AddTargetComponent( value, this.targetComponents[i] );
					}
				}
			}
		}

		internal StyleLibraryInfo Owner
		{
			get
			{
				return owner;
			}
		}

		public ResolutionOrder ResolutionOrder
		{
			get
			{
				return this.resolutionOrder;
			}
			set
			{
				this.resolutionOrder = value;
			}
		}

		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				this.buttonStyle = value;
			}
		}

		public HeaderStyle HeaderStyle
		{
			get
			{
				return this.headerStyle;
			}
			set
			{
				this.headerStyle = value;
			}
		}

		public DefaultableBoolean UseFlatMode
		{
			get
			{
				return this.useFlatMode;
			}
			set
			{
                this.useFlatMode = value;
			}
		}

        public DefaultableBoolean UseOsThemes
		{
			get
			{
				return this.useOsThemes;
			}
			set
			{
                this.useOsThemes = value;
			}
		}

		public ViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				this.viewStyle = value;
			}
		}

        public GlyphInfoBase CheckBoxGlyphInfo
        {
            get
            {
                return this.checkBoxGlyphInfo;
            }
            set
            {
                this.checkBoxGlyphInfo = value;
            }
        }

        public GlyphInfoBase RadioButtonGlyphInfo
        {
            get
            {
                return this.radioButtonGlyphInfo;
            }
            set
            {
                this.radioButtonGlyphInfo = value;
            }
        }

        /// <summary>
        /// Created on first use with an initial capacity of 5; the style table below does the same,
        /// while the shared object table uses the helper's default capacity.
        /// </summary>
        private StyleUtilities.StyleHashtable<string, ComponentStyleInfo> ComponentStyleTable
		{
			get
			{
				if ( null == this.componentStyleTable )
				{
                    this.componentStyleTable = StyleUtilities.CreateHashtable<string, ComponentStyleInfo>(5);
				}

				return this.componentStyleTable;
			}
		}

        private StyleUtilities.StyleHashtable<string, StyleInfo> StyleTable
		{
			get
			{
				if ( null == this.styleTable )
				{
                    this.styleTable = StyleUtilities.CreateHashtable<string, StyleInfo>(5);
				}

				return this.styleTable;
			}
		}

        private StyleUtilities.StyleHashtable<string, SharedObjectStyleInfo> SharedObjectTable
		{
			get
			{
				if ( null == this.sharedObjectTable )
				{
                    this.sharedObjectTable = StyleUtilities.CreateHashtable<string, SharedObjectStyleInfo>();
				}

				return this.sharedObjectTable;
			}
		}

		/// <summary>
		/// Created on first use, so calls like Contains never see a null list.
		/// </summary>
		private IGStringCollection TargetComponents
		{
			get
			{
				if ( null == this.targetComponents )
				{
					this.targetComponents = new IGStringCollection();
				}

				return this.targetComponents;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// A name already in the list is ignored; otherwise it is registered with the owner first
		/// and then recorded here, which needs a non-null owner.
		/// </summary>
		internal void AddTargetComponent( string component )
		{
			if ( false == this.TargetComponents.Contains( component ) )
			{
				this.Owner.AddTargetComponent( this.name, component );
				this.TargetComponents.Add( component );
			}
		}

		/// <summary>
		/// Copies the scalar settings, the pending unparsedValue and the glyph info references (the
		/// same instances are assigned to the clone).
		/// </summary>
		internal StyleSetInfo Clone( StyleLibraryInfo owner )
		{
			StyleSetInfo clone = new StyleSetInfo( owner );

			clone.basedOn			= this.basedOn;
			clone.name				= this.name;
			clone.headerStyle		= this.headerStyle;
			clone.resolutionOrder	= this.resolutionOrder;
			clone.unparsedValue		= this.unparsedValue;
			clone.viewStyle			= this.viewStyle;
			clone.useOsThemes		= this.useOsThemes;
			clone.useFlatMode		= this.useFlatMode;
            clone.buttonStyle       = this.buttonStyle;
            clone.checkBoxGlyphInfo = this.checkBoxGlyphInfo;
            clone.radioButtonGlyphInfo = this.radioButtonGlyphInfo;

			// Target names go into a separate collection, but nothing is registered with the new
			// owner here.
			if ( null != this.targetComponents )
			{
				clone.targetComponents = (IGStringCollection)this.targetComponents.Clone();
			}		

			return clone;
		}

		/// <summary>
		/// Expects the reader on a styleSet element and leaves it past that element; parseInfo
		/// supplies the library, the load option and the enum and bool parsers.
		/// </summary>
		internal	static	StyleSetInfo	Create( XmlReader reader, StyleParseInfo parseInfo )
		{						
			// Without a name attribute the whole element, children included, is skipped and the
			// shared Empty instance is returned.
			if ( false == reader.MoveToAttribute( "name" ) )
			{
				reader.Skip();
				return Empty;
			}
            
			string name			= reader.Value;
			string basedOn		= null;	

			StyleSetInfo styleSet = new StyleSetInfo( parseInfo.Library, name );

			// Walks every attribute, name included; unknown attributes are ignored and enum values
			// that parse to null leave the field at its default.
			reader.MoveToFirstAttribute();
			
			do
			{
				if ( "viewStyle" == reader.LocalName )
				{
					object value = parseInfo.ParseEnum( typeof( ViewStyle ), reader.Value );
					
					if ( null != value ) styleSet.viewStyle = (ViewStyle)value;
				}
				else if ( "resolutionOrder" == reader.LocalName )
				{
					object value = parseInfo.ParseEnum( typeof( ResolutionOrder ), reader.Value );
					
					if ( null != value ) styleSet.resolutionOrder = (ResolutionOrder)value;
				}
				else if ( "headerStyle" == reader.LocalName )
				{					
					object value = parseInfo.ParseEnum( typeof( HeaderStyle ), reader.Value );
					
					if ( null != value ) styleSet.headerStyle = (HeaderStyle)value;
				}
                else if ("buttonStyle" == reader.LocalName)
                {
                    object value = parseInfo.ParseEnum(typeof(UIElementButtonStyle), reader.Value);

                    if (null != value) styleSet.buttonStyle = (UIElementButtonStyle)value;
                }
				else if ( "name" == reader.LocalName )
				{
					name = reader.Value;
				}
				else if ( "basedOn" == reader.LocalName )
				{
					basedOn = reader.Value;
				}
                else if ("useOsThemes" == reader.LocalName)
                {
                    styleSet.useOsThemes = parseInfo.ParseDefaultableBool(reader.Value);
                }
				else if ( "useFlatMode" == reader.LocalName )
				{
					styleSet.useFlatMode = parseInfo.ParseDefaultableBool( reader.Value );
				}
			} 
			while ( reader.MoveToNextAttribute() );

			// A set that names itself as its base is kept without a base, e.g. name="Blue"
			// basedOn="Blue" leaves basedOn null, while basedOn="Base" is kept.
			if ( false == StyleUtilities.AreEqual( name, basedOn ) )
				styleSet.basedOn = basedOn;

			// Set for the time the children are loaded and cleared again before returning.
			parseInfo.StyleSet = styleSet;


			// Returns from the attribute nodes to the element so IsEmptyElement and the reads
			// below apply to the element itself.
			reader.MoveToElement();

            if ( false == reader.IsEmptyElement )
            {
                switch (parseInfo.LoadOption)
                {
                    case StyleLoadOption.ValidateAndStore:
                        // Parses the children straight from this reader; if it stops on the
                        // closing styleSet tag, one more Read steps past it so the caller sees the
                        // next node.
                        StyleSetInfo.LoadContents(styleSet, reader, parseInfo, false);

                        if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "styleSet")
                            reader.Read();
                        break;
                    case StyleLoadOption.None:
                    case StyleLoadOption.ValidateAndDiscard:
                    default:
                    {
                        // Captures the children as text and moves the reader past the end tag; an
                        // empty result is treated as no content and unparsedValue stays null.
                        styleSet.unparsedValue = reader.ReadInnerXml();

                        if ( null != styleSet.unparsedValue && styleSet.unparsedValue.Length == 0 )
                        {
                            styleSet.unparsedValue = null;
                            break;
                        }

                        // ValidateAndDiscard parses the captured text fully to check it and then
                        // disposes the tables; None parses only the targetComponents so the owner
                        // learns them now, leaving everything else for EnsureParsed.
                        if (parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard)
                            StyleSetInfo.LoadContents(styleSet, parseInfo, false);
                        else if (parseInfo.LoadOption == StyleLoadOption.None)
                            StyleSetInfo.LoadContents(styleSet, parseInfo, true);
                        break;
                    }
                }
			}
			else
			{
				// An empty styleSet element has nothing to parse; Read moves past it.
				reader.Read();
			}

            parseInfo.StyleSet = null;

			return styleSet;
		}

		/// <summary>
		/// Returns null when there is no owner or no base name; otherwise the owner looks up the
		/// set by name.
		/// </summary>
		internal StyleSetInfo GetBasedOnStyleSet()
		{
			if ( null != this.owner && null != this.basedOn )
			{
				return this.owner.GetStyleSet( this.basedOn );
			}

			return null;
		}

		internal	ComponentStyleInfo GetComponentStyle( string name )
		{
			return this.GetComponentStyle( name, true );
		}			
	
		internal	ComponentStyleInfo	GetComponentStyle( string name, bool ensureParsed )
		{			
            return this.GetComponentStyle(name, ensureParsed, false);
		}

        /// <summary>
        /// Parses pending content first when asked, then looks the name up; with createIfNull a new
        /// empty ComponentStyleInfo is added under that name, otherwise a missing name yields null.
        /// </summary>
        internal ComponentStyleInfo GetComponentStyle(string name, bool ensureParsed, bool createIfNull)
        {
			if ( ensureParsed )
				this.EnsureParsed();

			ComponentStyleInfo value;

			bool fExists = this.ComponentStyleTable.TryGetValue( name, out value );

            if (!fExists && createIfNull)
            {
                value = new ComponentStyleInfo();
                // The field is safe to use here because the ComponentStyleTable property above has
                // already created it.
                this.componentStyleTable.Add(name, value);
            }

			return value;
        }

        internal int GetComponentStyleCount( bool ensureParsed )
        {
            if ( ensureParsed )
                this.EnsureParsed();

            return this.ComponentStyleTable.Count;
        }

        internal int GetComponentStyleCount()
        {
            return this.GetComponentStyleCount(true);
        }

        /// <summary>
        /// The cast relies on the table's enumerator also being an IDictionaryEnumerator, which
        /// callers read through Key and Value.
        /// </summary>
        internal IDictionaryEnumerator GetComponentStyleEnumerator(bool ensureParsed)
        {
            if (ensureParsed)
                this.EnsureParsed();

            return (IDictionaryEnumerator)this.ComponentStyleTable.GetEnumerator();
        }

        internal IDictionaryEnumerator GetComponentStyleEnumerator()
        {
            return this.GetComponentStyleEnumerator(true);
        }

		internal	StyleInfo GetStyle( string name )
		{
			return this.GetStyle( name, true );
		}

		internal	StyleInfo GetStyle( string name, bool ensureParsed )
		{
            return this.GetStyle(name, ensureParsed, false);
		}

        /// <summary>
        /// Same lookup-or-create pattern as GetComponentStyle; a newly created StyleInfo is given
        /// this set as its constructor argument.
        /// </summary>
        internal StyleInfo GetStyle(string name, bool ensureParsed, bool createIfNull)
        {
			if ( ensureParsed )
				this.EnsureParsed();

			StyleInfo value;

			bool fExists = this.StyleTable.TryGetValue( name, out value );

            if (!fExists && createIfNull)
            {
                value = new StyleInfo( this );
                this.styleTable.Add(name, value);
            }

			return value;
        }

		internal	int GetStyleCount()
		{
			return this.GetStyleCount( true );
		}

		internal	int	GetStyleCount( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed();

			return this.StyleTable.Count;
		}

		internal	IDictionaryEnumerator GetStyleEnumerator()
		{
			return this.GetStyleEnumerator( true );
		}

		internal	IDictionaryEnumerator	GetStyleEnumerator( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed();

			return (IDictionaryEnumerator)this.StyleTable.GetEnumerator();
		}
		
		internal	SharedObjectStyleInfo GetSharedObject( string name )
		{
			return this.GetSharedObject( name, true );
		}

		internal	SharedObjectStyleInfo	GetSharedObject( string name, bool ensureParsed )
		{
            return this.GetSharedObject(name, ensureParsed, false);
		}

        internal SharedObjectStyleInfo GetSharedObject(string name, bool ensureParsed, bool createIfNull)
        {
			if ( ensureParsed )
				this.EnsureParsed();

			SharedObjectStyleInfo value;

			bool fExists = this.SharedObjectTable.TryGetValue( name, out value );

            if (!fExists && createIfNull)
            {
                value = new SharedObjectStyleInfo();
                this.sharedObjectTable.Add(name, value);
            }

			return value;
        }
		
		internal	int GetSharedObjectCount()
		{
			return this.GetSharedObjectCount( true );
		}

		internal	int GetSharedObjectCount( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed();

			return this.SharedObjectTable.Count;
		}

		internal	IDictionaryEnumerator GetSharedObjectEnumerator()
		{
			return this.GetSharedObjectEnumerator( true );
		}

		internal	IDictionaryEnumerator	GetSharedObjectEnumerator( bool ensureParsed )
		{
			if ( ensureParsed )
				this.EnsureParsed();

			return (IDictionaryEnumerator)this.SharedObjectTable.GetEnumerator();
		}

		internal string[] GetTargetComponents()
		{
			return this.TargetComponents.ToArray();
		}

		/// <summary>
		/// The enumerator is obtained with parsing on, so styles still held in unparsedValue are
		/// parsed first and also see the rename.
		/// </summary>
		internal void OnColorCategoryRenamed( string oldName, string newName )
		{
			IDictionaryEnumerator e = this.GetStyleEnumerator( );
			
			while (e.MoveNext())
			{
				StyleInfo styleInfo = (StyleInfo)e.Value;
				styleInfo.OnColorCategoryRenamed( oldName, newName );
			}
		}

		internal void OnColorCategoryRemoved( string name )
		{
			IDictionaryEnumerator e = this.GetStyleEnumerator( );
			
			while (e.MoveNext())
			{
				StyleInfo styleInfo = (StyleInfo)e.Value;
				styleInfo.OnColorCategoryRemoved( name );
			}
		}

		/// <summary>
		/// Lets every style drop references to the removed resource, again after any pending
		/// content has been parsed.
		/// </summary>
		internal void OnResourceRemoved( string resourceName )
		{		
			IDictionaryEnumerator e = this.GetStyleEnumerator( );
			
			while (e.MoveNext())
			{
				StyleInfo styleInfo = (StyleInfo)e.Value;
				styleInfo.OnResourceRemoved( resourceName );
			}			
		}

        internal void OnResourceRenamed( string oldName, string newName )
		{		
			IDictionaryEnumerator e = this.GetStyleEnumerator( );
			
			while (e.MoveNext())
			{
				StyleInfo styleInfo = (StyleInfo)e.Value;
				styleInfo.OnResourceRenamed( oldName, newName );
			}			
		}

		/// <summary>
		/// Unregisters each name from the owner and then empties the local list; needs an owner
		/// when the list is non-null.
		/// </summary>
		internal void RemoveAllTargetComponents()
		{
			if ( null != this.targetComponents )
			{
				for ( int i = 0; i < this.targetComponents.Count; i++ )
				{
					this.Owner.RemoveTargetComponent( this.targetComponents[i] );
				}
				
				this.targetComponents.Clear();
			}
		}

		/// <summary>
		/// Parses first so a later EnsureParsed cannot bring the removed entry back from pending
		/// text; a target component of the same name is removed as well.
		/// </summary>
		internal void RemoveComponentStyle( string name )
		{
			this.EnsureParsed();

			if ( null != this.componentStyleTable )
			{
				this.componentStyleTable.Remove( name );

				if ( this.TargetComponents.Contains( name ) )
					this.RemoveTargetComponent( name );
			}
		}

		internal void RemoveStyle( string name )
		{
			this.EnsureParsed();

			if ( null != this.styleTable )
			{
				this.styleTable.Remove( name );
			}
		}	
		
		internal void RemoveSharedObject( string name )
		{
			this.EnsureParsed();

			if ( null != this.sharedObjectTable )
			{
				this.sharedObjectTable.Remove( name );
			}
		}

		/// <summary>
		/// Only names in the list are removed, from the owner first and then locally.
		/// </summary>
		internal void RemoveTargetComponent( string component )
		{
			if ( this.TargetComponents.Contains( component ) )
			{
				this.Owner.RemoveTargetComponent( component );
				this.TargetComponents.Remove( component );
			}
		}		

		/// <summary>
		/// Writes one styleSet element; all attributes come before any child element, as XmlWriter
		/// needs, and each attribute is written only when it differs from its default.
		/// </summary>
		protected internal override void Save( StyleSaveInfo saveInfo, string name )
		{
			XmlWriter w = saveInfo.Writer;

			w.WriteStartElement( "styleSet" );
			
			if ( null != this.name && this.name.Length > 0 )
				w.WriteAttributeString( "name", this.name );

			if ( ButtonStyle != UIElementButtonStyle.Default )
				w.WriteAttributeString( "buttonStyle", this.buttonStyle.ToString() );

			if ( HeaderStyle != HeaderStyle.Default )
				w.WriteAttributeString( "headerStyle", this.headerStyle.ToString() );

			if ( this.resolutionOrder != ResolutionOrder.Normal )
				w.WriteAttributeString( "resolutionOrder", this.resolutionOrder.ToString() );

			if ( this.ViewStyle != ViewStyle.Default )
				w.WriteAttributeString( "viewStyle", this.viewStyle.ToString() );

			if ( null != this.basedOn && this.basedOn.Length > 0 )
				w.WriteAttributeString( "basedOn", this.basedOn );

			if ( DefaultableBoolean.Default != this.useOsThemes )
				w.WriteAttributeString( "useOsThemes", this.useOsThemes.ToString() );

			if ( DefaultableBoolean.Default != this.useFlatMode )
				w.WriteAttributeString( "useFlatMode", this.useFlatMode.ToString() );

            // Glyph infos become child elements whose text is the string form produced by the
            // helper, the form LoadContents hands back to ParseGlyphInfo.
            if (null != this.checkBoxGlyphInfo)
                w.WriteElementString("checkBoxGlyphInfo", StyleUtilities.ConvertGlyphInfoToString(this.checkBoxGlyphInfo));

            if ( null != this.radioButtonGlyphInfo )
                w.WriteElementString("radioButtonGlyphInfo", StyleUtilities.ConvertGlyphInfoToString(this.radioButtonGlyphInfo));

            // The ShouldSerialize check counts through the table property, which parses pending
            // content and creates the table, so the field below is non-null.
            if (this.ShouldSerializeComponentStyles(saveInfo.Options))
            {
                w.WriteStartElement("componentStyles");

                // Keys are sorted so the output order does not depend on the table's order; an
                // entry is written if it has something to save or if empty elements are requested.
                List<string> keys = new List<string>(this.componentStyleTable.Keys);
                keys.Sort();

                foreach (string key in keys)
                {
                    ComponentStyleInfo styleInfo = this.componentStyleTable[key];

                    if (styleInfo.ShouldSerialize(saveInfo.Options) || saveInfo.SaveEmptyElements)
                    {
                        styleInfo.Save(saveInfo, key);
                    }
                }

                w.WriteEndElement();
            }

            if (this.ShouldSerializeStyles(saveInfo.Options))
            {
                w.WriteStartElement("styles");

                List<string> keys = new List<string>(this.styleTable.Keys);
                keys.Sort();

                foreach (string key in keys)
                {
                    StyleInfo styleInfo = this.styleTable[key];

                    if (styleInfo.ShouldSerialize(saveInfo.Options) || saveInfo.SaveEmptyElements)
                    {
                        styleInfo.Save(saveInfo, key);
                    }
                }

                w.WriteEndElement();
            }

            if (this.ShouldSerializeSharedObjects(saveInfo.Options))
            {
                w.WriteStartElement("sharedObjects");

                List<string> keys = new List<string>(this.sharedObjectTable.Keys);
                keys.Sort();

                foreach (string key in keys)
                {
                    SharedObjectStyleInfo objectInfo = this.sharedObjectTable[key];

                    if (objectInfo.ShouldSerialize(saveInfo.Options) || saveInfo.SaveEmptyElements)
                    {
                        objectInfo.Save(saveInfo, key);
                    }
                }

                w.WriteEndElement();
            }

			// Target components are written whenever the list is non-empty, each as a
			// targetComponent element with a name attribute.
			if ( null != this.targetComponents && this.targetComponents.Count > 0 )
			{
				w.WriteStartElement( "targetComponents" );

				for ( int i = 0; i < this.targetComponents.Count; i++ )
				{
					w.WriteStartElement( "targetComponent" );
					w.WriteAttributeString( "name", this.targetComponents[i] );
					w.WriteEndElement();
				}

				w.WriteEndElement();
			}

			w.WriteEndElement();
		}

		/// <summary>
		/// True when any setting differs from its default, a base set is named, a glyph info is
		/// set, or any table or the target list has something to write for these categories.
		/// </summary>
		protected internal override bool ShouldSerialize( StyleLibraryCategories categories )
		{
            return !(this.ViewStyle == ViewStyle.Default &&
                this.ButtonStyle == UIElementButtonStyle.Default &&
                this.HeaderStyle == HeaderStyle.Default &&
                this.ResolutionOrder == ResolutionOrder.Normal && 
                this.UseFlatMode == DefaultableBoolean.Default &&
                this.UseOsThemes == DefaultableBoolean.Default &&
                this.BasedOn == null &&
                !this.ShouldSerializeComponentStyles(categories) &&
                !this.ShouldSerializeSharedObjects(categories) &&
                !this.ShouldSerializeTargetComponents(categories) &&
                !this.ShouldSerializeStyles(categories) &&
                this.CheckBoxGlyphInfo == null &&
                this.RadioButtonGlyphInfo == null);
		}

		/// <summary>
		/// The count call parses pending content; the enumeration then skips a second parse, needs
		/// the StyleSets category, and returns true on the first entry that would serialize.
		/// </summary>
		internal bool ShouldSerializeComponentStyles( StyleLibraryCategories options )
		{
			if ( this.GetComponentStyleCount( ) > 0 )
			{
				if ( 0 != (options & StyleLibraryCategories.StyleSets) )
				{
					IDictionaryEnumerator e = this.GetComponentStyleEnumerator( false );

					while (e.MoveNext())
					{
						ComponentStyleInfo info = (ComponentStyleInfo)e.Value;

						if ( info.ShouldSerialize( options ) )
							return true;
					}
				}
			}

			return false;
		}

		internal bool ShouldSerializeStyles( StyleLibraryCategories options )
		{
			if ( this.GetStyleCount( ) > 0 )
			{
				if ( 0 != (options & StyleLibraryCategories.StyleSets ) )
				{
					IDictionaryEnumerator e = this.GetStyleEnumerator( false );

					while (e.MoveNext())
					{
						StyleInfo info = (StyleInfo)e.Value;

						if ( info.ShouldSerialize( options ) )
							return true;
					}					
				}
			}

			return false;
		}

		internal bool ShouldSerializeSharedObjects( StyleLibraryCategories options )
		{
			if ( this.GetSharedObjectCount( ) > 0 )
			{
				if ( 0 != (options & StyleLibraryCategories.StyleSets) )
				{
					IDictionaryEnumerator e = this.GetSharedObjectEnumerator( false );

					while (e.MoveNext())
					{
						SharedObjectStyleInfo info = (SharedObjectStyleInfo)e.Value;

						if ( info.ShouldSerialize( options ) )
							return true;
					}					
				}
			}

			return false;
		}


        /// <summary>
        /// Unlike the table checks, this one depends on the TargetComponent category flag.
        /// </summary>
        internal bool ShouldSerializeTargetComponents(StyleLibraryCategories options)
        {
            return null != this.targetComponents && this.targetComponents.Count > 0 && 0 != ((int)options & (int)StyleLibraryCategories.TargetComponent);
        }

		[System.Diagnostics.Conditional( "DEBUG" )]
		private	void	VerifyCanChange()
		{
		}

		/// <summary>
		/// Does nothing once unparsedValue is null; otherwise it parses the pending text with a
		/// fresh StyleLoadOption.None parse context for this owner and set.
		/// </summary>
		private	void	EnsureParsed()
		{
			if ( null != this.unparsedValue )
			{
				StyleParseInfo parseInfo = new StyleParseInfo( StyleLoadOption.None, this.Owner );
				parseInfo.StyleSet = this;

				StyleSetInfo.LoadContents( this, parseInfo, false );
			}
		}

		private static void	LoadContents( StyleSetInfo styleSet, StyleParseInfo parseInfo, bool parseOnlyTargets )
		{
			// Parses the stored text as an element fragment; XmlResolver is set to null so no
			// external resources are resolved while reading it.
			XmlParserContext context = new XmlParserContext(null, null, "styles", null, null, null, null, null, XmlSpace.None);
			XmlTextReader reader = new XmlTextReader( styleSet.unparsedValue, XmlNodeType.Element, context );
			reader.XmlResolver = null;

			StyleSetInfo.LoadContents( styleSet, reader, parseInfo, parseOnlyTargets );

			// After discard-mode validation the parsed tables are disposed; a full parse clears
			// unparsedValue, while a targets-only parse keeps the text for a later full parse.
			if ( parseInfo.LoadOption == StyleLoadOption.ValidateAndDiscard )
			{
				styleSet.DisposeContents();
			}
			else if (!parseOnlyTargets)
			{
				styleSet.unparsedValue = null;
			}
		}

		/// <summary>
		/// Reads child nodes until the closing styleSet tag or the end of input; a fragment read
		/// from unparsedValue has no closing styleSet tag, so it ends when the reader runs out.
		/// </summary>
		private static void	LoadContents( StyleSetInfo styleSet, XmlReader reader, StyleParseInfo parseInfo, bool parseOnlyTargets )
		{
			if ( false == reader.IsEmptyElement )
			{
				reader.MoveToElement();

				// Set after a style element because StyleInfo.Create has already left the reader
				// on the next node, so the loop must not Read again and skip it.
				bool bMoveNext = false;

				while ( bMoveNext || reader.Read() )
				{					
					bMoveNext = false;

					if ( XmlNodeType.Element == reader.NodeType )
					{
						// The container element holds nothing itself; continuing lets the loop
						// descend into its targetComponent children.
						if ( "targetComponents" == reader.LocalName )
						{
							continue;
						}
						else if ( "targetComponent" == reader.LocalName )
						{
							// Get the component name and move on.
							//
							string component = reader.MoveToAttribute("name") ? reader.Value : null;
							if ( null != component )
							{
								// A component may be targeted by only one set in the library: a
								// second claim throws when the context allows exceptions and is
								// otherwise ignored.
								if ( null != parseInfo.Library.GetTargetStyleSet( component ) )
								{
									if ( parseInfo.CanThrowExceptions )
										throw new InvalidOperationException( SR.GetString( "ComponentTargetedMultipleStyleSet", component, parseInfo.Library.GetTargetStyleSet( component ), styleSet.Name ) );
								}
								else
								{
									parseInfo.Library.AddTargetComponent( styleSet.Name, component );
									styleSet.TargetComponents.Add( component );
								}
							}
						}
						else if (!parseOnlyTargets)
						{
							// StyleInfo.Create reports the role name through
							// parseInfo.StyleRoleName; empty results are dropped, an empty name or
							// a duplicate name throws when allowed, and otherwise the first entry
							// under a name wins.
							if ( "style" == reader.LocalName )
							{
								StyleInfo value = StyleInfo.Create( reader, parseInfo );
								string name = parseInfo.StyleRoleName;
								
								if ( null != value && false == value.IsEmpty )
								{
									// No empty names allowed.
									//
									if (name == null || name.Length == 0)
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException(SR.GetString("EmptyStyleSetItemNameNotAllowed", "style",styleSet.Name));
									}
									else if (!styleSet.StyleTable.ContainsKey(name))
										styleSet.StyleTable[name] = value;
									else if ( parseInfo.CanThrowExceptions )
										throw new InvalidOperationException(SR.GetString("DuplicateStyleSetItemName", "style", name, styleSet.Name));
								}

								// reset the subattribute data
								parseInfo.StyleRoleName = null;
								
								// move to the next node... since either we determined the node was
								// invalid or we read until the end...
								// -----------------------------------------------------------------
								bMoveNext = true;
							}
							else if ( "componentStyle" == reader.LocalName )
							{
								// Same rules as for styles, with the name taken from
								// parseInfo.ComponentName.
								ComponentStyleInfo value = ComponentStyleInfo.Create( reader, parseInfo );
								string name = parseInfo.ComponentName;

								if ( null != value && false == value.IsEmpty )
								{
									// No empty names allowed.
									//
									if (name == null || name.Length == 0)
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException(SR.GetString("EmptyStyleSetItemNameNotAllowed", "componentStyle", styleSet.Name));
									}
									else if (!styleSet.ComponentStyleTable.ContainsKey(name))
										styleSet.ComponentStyleTable[name] = value;
									else if ( parseInfo.CanThrowExceptions )
										throw new InvalidOperationException(SR.GetString("DuplicateStyleSetItemName", "componentStyle", name, styleSet.Name));
								}

								// reset the subattribute data
								parseInfo.ComponentName = null;					
							}
							else if ( "sharedObject" == reader.LocalName )
							{
								// Same rules again, with the name taken from
								// parseInfo.SharedObjectName.
								SharedObjectStyleInfo value = SharedObjectStyleInfo.Create( reader, parseInfo );
								string name = parseInfo.SharedObjectName;

								if ( null != value && false == value.IsEmpty )
								{
									// No empty names allowed.
									//
									if (name == null || name.Length == 0)
									{
										if ( parseInfo.CanThrowExceptions )
											throw new InvalidOperationException(SR.GetString("EmptyStyleSetItemNameNotAllowed", "sharedObject", styleSet.Name));
									}
									else if (!styleSet.SharedObjectTable.ContainsKey(name))
										styleSet.SharedObjectTable[name] = value;
									else if ( parseInfo.CanThrowExceptions )
										throw new InvalidOperationException(SR.GetString("DuplicateStyleSetItemName", "sharedObject", name, styleSet.Name));
								}

								// reset the subattribute data
								parseInfo.SharedObjectName = null;
							}
                            else if ( "checkBoxGlyphInfo" == reader.LocalName || "radioButtonGlyphInfo" == reader.LocalName   )
                            {
                                // An empty element passes null to ParseGlyphInfo; otherwise
                                // ReadString reads the text and leaves the reader on the matching
                                // end tag, whose LocalName is the same, so the check below still
                                // tells the two kinds apart.
                                string s = null;
                                if ( !reader.IsEmptyElement )
                                    s = reader.ReadString();

                                GlyphInfoBase glyphInfo = StyleUtilities.ParseGlyphInfo(s);

                                if ("checkBoxGlyphInfo" == reader.LocalName)
                                    styleSet.CheckBoxGlyphInfo = glyphInfo;
                                else
                                    styleSet.RadioButtonGlyphInfo = glyphInfo;
                            }
						}
					}
					else if ( XmlNodeType.EndElement == reader.NodeType && "styleSet" == reader.LocalName )
					{
						// Stops on the set's own end tag so the caller can step past it.
						return;
					}
				}
			}
		}

		/// <summary>
		/// Disposes the three table fields through the shared helper; used after discard-mode
		/// validation and when the set is disposed.
		/// </summary>
		private	void	DisposeContents()
		{
            StyleUtilities.DisposeHashtable<string, ComponentStyleInfo>(this.componentStyleTable);
            StyleUtilities.DisposeHashtable<string, StyleInfo>(this.styleTable);
            StyleUtilities.DisposeHashtable<string, SharedObjectStyleInfo>(this.sharedObjectTable);
		}

		/// <summary>
		/// Disposing the set disposes its style, component style and shared object tables.
		/// </summary>
		protected override void OnDispose()
		{
			this.DisposeContents();
		}
		

		#endregion Methods
	}
}
