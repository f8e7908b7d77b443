using System;
using Infragistics.Win.AppStyling.Definitions;
using System.Xml;
#region Infragistics Source Cleanup (Region)
using System.Xml.Schema;
using System.IO;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
#endregion // Infragistics Source Cleanup (Region)

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Used to coordinate styling operations between thread contexts when styles are changed.
	/// </summary>
	public class StyleManager
	{
		#region Constants

		private const bool ValidateOnLoad = false;

		#endregion //Constants

		#region Member Variables

		private readonly object InstanceStyleLock = new object();

		private StyleManager( string styleName, StyleSetLibrary owningLibrary )
		{
			this.styleName = styleName;
			this.componentStyleTable = StyleUtilities.CreateHashtable<string, ComponentStyleCache>( );
			this.sharedObjectTable = StyleUtilities.CreateHashtable<string, SharedObjectCache>( );
			this.isStylingDisabled = styleName == DisabledStyleNameId;
			this.owningLibrary = owningLibrary;
		}

		private static StyleUtilities.StyleHashtable<string, StyleSetLibrary> globalStyleSetLibraries;

		// This is the live style version.  This is update whenever the style sheets are updated.  Since this is a versioning
		// value it should only be updated while the GlobalStyleSync lock is active.
		private static int globalStyleVersion = 1;

		private static readonly object GlobalStyleLock = new object();

		private static readonly string DefaultStyleNameId = Guid.NewGuid().ToString();

		private static readonly string DisabledStyleNameId = Guid.NewGuid().ToString();

		// This variable is used to lock the style event handlers.
		private static object EventLock = new object();

		// Delegate used to hold applicationStyleChanged event.
		private static WeakReferenceMulticastDelegate<StyleChangedEventArgs> styleChangedDelegate = new WeakReferenceMulticastDelegate<StyleChangedEventArgs>( typeof( StyleChangedEventHandler ) );

		private static AssemblyStyleInfoLoadedEventHandler assemblyStyleInfoLoadedDelegate = null;

		private static object roleHierarchy;

		private static object registeredComponentProps;

		private static int loadedAssemblyVersion;

		private static object supportedComponentProps;

		private static object supportedRoleProps;

		private static object registeredSharedObjProps;

		private static bool styleInfoUsed;

		private static int lastProcessedAssemblyVersion;

		// This variable should only be accessed when the AssemblyLoadSyncObject
		// lock is active.
		private static System.Collections.Generic.List<Assembly> assemblyList = new System.Collections.Generic.List<Assembly>();

		// This synchronization object is used to ensure that the assemblyList
		// variable is thread safe.
		private static readonly object AssemblyLoadSyncObject = new object();

		// Because we are using the impersonation pattern we should to take extra
		// care to ensure that we do not leak the ControlAppDomain declarative
		// permission.  We can ensure that the the assert didn't fail for this
		// attribute that we have the control app permission.  If we both have
		// the permission and were able to attach to the AddAssemblyLoad event
		// then we know that this code will not leak.  If we didn't have this
		// permission we cannot leak it anyway.
		//
		private static readonly bool hookedAssemblyLoad;

		// Because we only have an OnAssemblyLoad event we need to have a secondary storage
		// location to hold the list of assemblies we have already reviewed.  This storage
		// location will only be used when the OnAssemblyLoad event is not hooked during
		// initialization.
		private static readonly System.Collections.Generic.Dictionary<Assembly, Object> reviewedAssemblies;

		private static readonly string DefaultLibraryId = Guid.NewGuid().ToString();

		// The style version that the calling thread has synchronized with.
		[ThreadStatic]
		private static int threadStyleVersion = 0;

		[ThreadStatic]
		private static StyleUtilities.StyleHashtable<string, StyleSetLibrary> threadStyleSetLibraries;

		private string styleName;

		private StyleUtilities.StyleHashtable<string, ComponentStyleCache> componentStyleTable;

		private StyleUtilities.StyleHashtable<string, SharedObjectCache> sharedObjectTable;

		private bool isStylingDisabled;

		private StyleSetLibrary owningLibrary;

		#endregion //Member Variables

		#region Constructors

		static StyleManager( )
		{
			// Build default role hierarchy cache
			//
			AssemblyStyleInfo[] emptyList = new AssemblyStyleInfo[0];
			roleHierarchy = StyleUtilities.CreateRoleHierarchy( emptyList );
			supportedComponentProps = StyleUtilities.CreateSupportedComponentProps( emptyList );
			supportedRoleProps = StyleUtilities.CreateSupportedRoleProps( emptyList );
			registeredComponentProps = StyleUtilities.CreateCustomPropertyTable( emptyList );
			registeredSharedObjProps = StyleUtilities.CreateSharedCustomPropertyTable( emptyList );

			// Load any previously loaded assemblies into the hierarchy if there were any
			//
			Assembly[] assemblySet = AppDomain.CurrentDomain.GetAssemblies( );
			foreach ( Assembly a in assemblySet )
			{
				assemblyList.Add( a );
			}
			loadedAssemblyVersion++;

			// Hook into the current appdomain to be notified of when an assembly is
			// loaded.
			//
			// Wrap the SecurityPermission in a try block for partial trust environments
			//
			try
			{
				SecurityPermission p;
				p = new SecurityPermission( SecurityPermissionFlag.ControlAppDomain );
				p.Assert( );
				HookAssemblyLoad( );
				hookedAssemblyLoad = true;
			}
			catch ( System.Security.SecurityException )
			{
				hookedAssemblyLoad = false;

				// Initialize our reviewed assembly storage cache and process any
				// assembly currently loaded into memory.
				reviewedAssemblies = new System.Collections.Generic.Dictionary<Assembly, Object>( );
				for ( int i = 0; i < assemblySet.Length; i++ )
				{
					reviewedAssemblies.Add( assemblySet[i], null );
				}
			}
		}

		#endregion //Constructors

		#region Properties

		#region Public Properties

        #region StyleManager.Default
        /// <summary>
		/// Returns the default style definition for the thread at this time.
		/// </summary>
		public static StyleManager Default
		{
			get
			{
				return StyleManager.FromName( null );
			}
		}
		#endregion //StyleManager.Default

		#region StyleManager.DefaultStyleSetName
		/// <summary>
		/// The default style set name to use in the current thread context.
		/// </summary>
		public static string DefaultStyleSetName
		{
			get
			{
				return GetDefaultStyleSetName( null );
			}

			set
			{
				SetDefaultStyleSetName( null, value );
			}
		}
		#region GetDefaultStyleSetName

		/// <summary>
		/// Returns the default style set name that is associated with the given library name.
		/// </summary>
		/// <param name="styleLibraryName">Name of the library. Can be null</param>
		public static string GetDefaultStyleSetName( string styleLibraryName )
		{
			string retVal = null;

			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );
			try
			{
				styleLibraryName = NormalizeLibrary( styleLibraryName );

				if ( globalStyleSetLibraries != null )
				{
					StyleSetLibrary styleSetLib;
					if ( globalStyleSetLibraries.TryGetValue( styleLibraryName, out styleSetLib ) )
					{
						retVal = styleSetLib.DefaultStyleSetName;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			return retVal;
		}

		#endregion //GetDefaultStyleSetName

		#region SetDefaultStyleSetName
		/// <summary>
		/// Sets the default style set name that is used the next time a style definition is created.
		/// </summary>
		/// <param name="styleLibraryName">Name of the library. Can be null</param>
		/// <param name="newDefaultStyleSetName">Name of the new default style.</param>
		public static void SetDefaultStyleSetName( string styleLibraryName, string newDefaultStyleSetName )
		{
			bool invokeStyleChange = false;

			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );
			try
			{
				styleLibraryName = NormalizeLibrary( styleLibraryName );

				StyleSetLibrary styleSetLibrary = GetGlobalLibrary( styleLibraryName );

				if ( !StyleUtilities.AreEqual( newDefaultStyleSetName, styleSetLibrary.DefaultStyleSetName ) )
				{
					styleSetLibrary.DefaultStyleSetName = newDefaultStyleSetName;
					globalStyleVersion++;
					styleSetLibrary.Version++;

					// Only send notifications when the default style set name changes.
					invokeStyleChange = true;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			if ( invokeStyleChange )
                StyleManager.OnStyleChanged( styleLibraryName );

		}
		#endregion //SetDefaultStyleSetName

		#endregion // StyleManager.DefaultStyleSetName

		#region HasApplicationStyleChanged

		/// <summary>
		/// Internal property used to determine if a style has changed since we 
		/// last parsed the style.
		/// </summary>
		internal static bool HasApplicationStyleChanged
		{
			get
			{
				return StyleManager.globalStyleVersion != StyleManager.threadStyleVersion;
			}
		}

		#endregion //HasApplicationStyleChanged

		#region IsEmpty

		/// <summary>
		/// Determines if the current style is empty
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return this.StyleSetInfo.IsEmpty;
			}
		}

		#endregion //IsEmpty

		#region LoadedAssemblyVersion

		/// <summary>
		/// Gets the current assembly version.
		/// </summary>
		internal static int LoadedAssemblyVersion
		{
			get
			{
				return StyleManager.loadedAssemblyVersion;
			}
		}

		#endregion //LoadedAssemblyVersion

		#region Office2007ColorScheme

		private static Office2007ColorScheme office2007ColorScheme = Office2007ColorScheme.Default;

		/// <summary>
		/// Determines how the Office 2007 colors will be resolved
		/// </summary>
		public static Office2007ColorScheme Office2007ColorScheme
		{
			get
			{
				return office2007ColorScheme;
			}

			set
			{
				if ( value != office2007ColorScheme )
				{
					office2007ColorScheme = value;
					Office2007ColorTable.UpdateResolvedValues( true, true );
				}
			}
		}
		#endregion //Office2007ColorScheme

		#region Office2007CustomBlendColor

		private static Color office2007CustomBlendColor = Color.Empty;

		/// <summary>
		/// Determines a custom color that will be used to calculate the Office 2007 colors.
		/// </summary>
		public static Color Office2007CustomBlendColor
		{
			get
			{
				return office2007CustomBlendColor;
			}
			set
			{
				if ( value != office2007CustomBlendColor )
				{
					office2007CustomBlendColor = value;
					Office2007ColorTable.UpdateResolvedValues( true, true );
				}
			}
		}
		#endregion //Office2007CustomBlendColor

		#region RoleTable
		private StyleUtilities.StyleHashtable<string, UIRole> roleTable;

		private StyleUtilities.StyleHashtable<string, UIRole> RoleTable
		{
			get
			{
				if ( this.roleTable == null )
				{
                    lock ( this.InstanceStyleLock )
                    {
                        if ( this.roleTable == null )
                            this.roleTable = StyleUtilities.CreateHashtable<string, UIRole>( 20 );
                    }
				}

				return this.roleTable;
			}
		}
		#endregion //RoleTable

		#region StyleVersion
		private int styleVersion;

		internal int StyleVersion
		{
			get
			{
				return this.styleVersion + StyleManager.globalStyleVersion;
			}
		}

		#endregion //StyleVersion

		#region StyleSetInfo
		private StyleSetInfo styleSet;

		private StyleSetInfo StyleSetInfo
		{
			get
			{
				this.VerifyStyleSetInfo();

				return this.styleSet;
			}
		}

		#endregion //StyleSetInfo

		#region ThreadStyleSetLibraries
		private static StyleUtilities.StyleHashtable<string, StyleSetLibrary> ThreadStyleSetLibraries
		{
			get
			{
				if ( threadStyleSetLibraries == null )
					threadStyleSetLibraries = StyleUtilities.CreateHashtable<string, StyleSetLibrary>( 3 );

				return threadStyleSetLibraries;
			}
		}

		#endregion //ThreadStyleSetLibraries

		#region Version
		/// <summary>
		/// Gets the current version of the style manager as obtained by the combiniation of the style manager defined version (based on changes made within the style manager via methods) and the global version, which is modified whenever the Load or Reset methods are used.
		/// </summary>
		public int Version
		{
			get
			{
				return this.StyleVersion;
			}
		}
		#endregion //Version

		#endregion //Public Properties

		#endregion //Properties

		#region Methods

		#region Internal Methods

		#region CloneGlobalStyleLibraryInfo
		internal static StyleLibraryInfo CloneGlobalStyleLibraryInfo( string styleLibraryName )
		{
			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );
			try
			{
				if ( string.IsNullOrEmpty( styleLibraryName ) )
					styleLibraryName = DefaultLibraryId;

				StyleLibraryInfo style = null;

				if ( globalStyleSetLibraries != null )
				{
					StyleSetLibrary libraryInfo;
					if ( globalStyleSetLibraries.TryGetValue( styleLibraryName, out libraryInfo ) )
					{
						if ( null != libraryInfo.LibraryInfo )
						{
							style = libraryInfo.LibraryInfo.Clone();

							if ( style.HasStyleSet( libraryInfo.DefaultStyleSetName ) )
								style.DefaultStyleSet = libraryInfo.DefaultStyleSetName;
							else if ( libraryInfo.DefaultStyleSetName != null && libraryInfo.DefaultStyleSetName.Length > 0 )
								style.DefaultStyleSet = null;
						}
					}
				}

				if ( style == null )
					style = new StyleLibraryInfo();

				return style;
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}
		}
		#endregion // CloneGlobalStyleLibraryInfo

		#region CreateComponentStyleInfo
		internal ComponentStyleInfo CreateComponentStyleInfo( ComponentRole componentRole )
		{
			ComponentStyleCache compCache = this.GetComponentStyleCache( componentRole.Name );
			return compCache.MergedInfo;
		}
		#endregion //CreateComponentStyleInfo

		#region CreateComponentStyleCache
		private ComponentStyleCache CreateComponentStyleCache( string componentName )
		{
			// Create new style information cache
			//
			StyleSetInfo styleInfo = this.StyleSetInfo;

			ComponentStyleInfo mergedStyleInfo;

			if (styleInfo != null)
			{
				mergedStyleInfo = new ComponentStyleInfo( );

				// Use an identity comparison since StyleSetInfo
				// implements a value comparison with == opertator
				if ( !object.ReferenceEquals( StyleSetInfo.Empty, styleInfo ) )
				{
					for ( ; styleInfo != null; styleInfo = styleInfo.GetBasedOnStyleSet( ) )
					{
						ComponentStyleInfo compStyleInfo = styleInfo.GetComponentStyle( componentName );

						( (CustomPropertyInfo)mergedStyleInfo ).Merge( compStyleInfo );
						mergedStyleInfo.Merge( styleInfo );
					}
				}
					// else use the redefault ResolutionOrder value (ControlOnly)
					//
				else mergedStyleInfo.ResolutionOrder =  ResolutionOrder.ControlOnly;
			}
			else mergedStyleInfo = ComponentStyleInfo.Empty;

			ComponentStyleCache compStyleCache = new ComponentStyleCache( componentName, mergedStyleInfo );

			this.componentStyleTable[componentName] = compStyleCache;

			return compStyleCache;
		}
		#endregion //CreateComponentStyleCache

		#region CreateSharedObjectCache
		private SharedObjectCache CreateSharedObjectCache( string sharedObjectName )
		{
				SharedObjectStyleInfo mergedStyleInfo;

			StyleSetInfo styleInfo = this.StyleSetInfo;

			if ( styleInfo != null && !this.StyleSetInfo.IsEmpty )
			{
				mergedStyleInfo = new SharedObjectStyleInfo( );

					for ( ; styleInfo != null; styleInfo = styleInfo.GetBasedOnStyleSet( ) )
					{
							SharedObjectStyleInfo sharedObjStyleInfo = styleInfo.GetSharedObject( sharedObjectName );

							mergedStyleInfo.Merge( sharedObjStyleInfo );
					}
			}
			else mergedStyleInfo = SharedObjectStyleInfo.Empty;

			SharedObjectCache sharedObjCache = new SharedObjectCache( sharedObjectName, mergedStyleInfo );
			this.sharedObjectTable[sharedObjectName] = sharedObjCache;

			return sharedObjCache;
		}
		#endregion //CreateSharedObjectCache

		#region CreateEnumReplacementTable
		private static System.Collections.Generic.Dictionary<string, Type> CreateEnumReplacementTable( )
		{
			// Build the replacement table.  Each named entry should reference the qualified
			// name of an enumeration.
			//
			System.Collections.Generic.Dictionary<string, Type> table = new System.Collections.Generic.Dictionary<string, Type>( );
			table["gradientAlignmentEnum"] = typeof( GradientAlignment );
			table["gradientStyleEnum"] = typeof( GradientStyle );
			table["backHatchStyleEnum"] = typeof( BackHatchStyle );
			table["imageBackgroundOriginEnum"] = typeof( ImageBackgroundOrigin );
			table["imageBackgroundStyleEnum"] = typeof( ImageBackgroundStyle );
			table["textTrimmingEnum"] = typeof( TextTrimming );
			table["alphaEnum"] = typeof( Alpha );
			table["defaultablBoolEnum"] = typeof( DefaultableBoolean );
			table["vAlignEnum"] = typeof( VAlign );
			table["hAlignEnum"] = typeof( HAlign );
			table["roleStateEnum"] = typeof( RoleState );
			table["viewStyleEnum"] = typeof( ViewStyle );
			table["resolutionOrderEnum"] = typeof( ResolutionOrder );
			table["borderStyleEnum"] = typeof( UIElementBorderStyle );
			table["buttonStyleEnum"] = typeof( UIElementButtonStyle );
			table["cursorEnum"] = typeof( System.Windows.Forms.Cursors );
			table["headerStyleEnum"] = typeof( HeaderStyle );
			table["office2007ColorSchemeEnum"] = typeof( Office2007ColorScheme );

			// Return table
			//
			return table;
		}
		#endregion //CreateEnumReplacementTable

		#region CreateStyleInfo
		internal StyleInfo CreateStyleInfo( UIRole role )
		{
			if ( role != null && !role.IsEmpty )
			{
				StyleSetInfo styleSet = this.StyleSetInfo;

				if ( styleSet != null )
				{
					StyleSetInfo firstStyleSet = styleSet;
					RoleState mergedStates = 0;
					StyleProperty mergedProperties = 0;
					bool hasRoleSpecificAppearance = false;

					// Accumulate the states and properties defined by the role and its
					// parent roles in all based on style sets
					//
					for ( ; styleSet != null; styleSet = styleSet.GetBasedOnStyleSet() )
					{
						bool isOwnRole = true;

						for ( string roleName = role.Name; roleName != null; roleName = GetParentRole( roleName ) )
						{
							StyleInfo roleStyle = styleSet.GetStyle( roleName );

							if ( null != roleStyle && roleStyle.IsEmpty == false )
							{
								if ( isOwnRole && roleStyle.StateFlags != 0 )
									hasRoleSpecificAppearance = true;

								mergedStates |= roleStyle.StateFlags;
								mergedProperties |= roleStyle.PropertyFlags;
							}

							isOwnRole = false;
						}
					}

					role.HasRoleSpecificAppearance = hasRoleSpecificAppearance;

					return CreateMergedStyleInfo( role.Name, firstStyleSet, mergedStates, mergedProperties, StyleMergeCategories.All );
				}
			}

			return StyleInfo.Empty;
		}
		#endregion //CreateStyleInfo

		#region CreateStyleInfo
		internal static StyleInfo CreateStyleInfo( string roleName, StyleSetInfo styleSet, RoleState state, StyleMergeCategories categories )
		{
			return CreateMergedStyleInfo( roleName, styleSet, state, 0, categories );
		}
		#endregion //CreateStyleInfo

		#region CreateMergedStyleInfo
		private static StyleInfo CreateMergedStyleInfo( string initialRoleName, StyleSetInfo styleSet, RoleState mergedStates, StyleProperty mergedProperties, StyleMergeCategories categories )
		{
			int stateCount = StyleUtilities.GetBitCount( mergedStates );
			int propCount = StyleUtilities.GetBitCount( mergedProperties );
			AppearancePropFlags[] mergedStateFlags = new AppearancePropFlags[stateCount];
			object[][] mergedStateValues = new object[stateCount][];
			object[] mergedPropValues = new object[propCount];

			// First, count the number of flags per state so we can allocate the values
			//
			string currentRoleName = initialRoleName;
			StyleLibraryInfo owningLibrary = styleSet.Owner;
			StyleSetInfo firstStyleSet = styleSet;
			bool includeResources = (categories & StyleMergeCategories.Resources) != 0;
			bool includeDescendants = (categories & StyleMergeCategories.Descendants) != 0;
			bool includeBasedOnSets = (categories & StyleMergeCategories.BasedOnStyleSets) != 0;

			for ( ; styleSet != null; styleSet = styleSet.GetBasedOnStyleSet() )
			{
				for ( ; currentRoleName != null; currentRoleName = GetParentRole( currentRoleName ) )
				{
					StyleInfo roleStyle = styleSet.GetStyle(currentRoleName);
					if ( null != roleStyle && roleStyle.IsEmpty == false )
					{
						long states = 1;
						long residualStates = (long)roleStyle.StateFlags & (long)mergedStates;
						int stateIndex = 0;

						// walk through each state in our flag set...
						while ( residualStates != 0 )
						{
							if ( 0 != ( residualStates & states ) )
							{
								// accumlate flags to indicate what props are set in the role
								residualStates ^= states;
								int mergedStateIndex = StyleUtilities.IndexOfBit( states, (long)mergedStates );
								StateInfo state = roleStyle.States[stateIndex];
								mergedStateFlags[mergedStateIndex] |= state.AppearanceFlags;

								// check for any resources associated with the state
								if ( state.HasResources && includeResources )
								{
									for ( int r = 0, rCount = state.Resources.Count; r < rCount; r++ )
									{
										ResourceInfo resource = owningLibrary.GetResource( state.Resources[r] );

										if ( null != resource )
											mergedStateFlags[mergedStateIndex] |= resource.AppearanceFlags;
									}
								}

								stateIndex++;
							}

							states <<= 1;
						}
					}

					// Stop once we've processed the current role
					//
					if ( !includeDescendants )
						break;
				}
				currentRoleName = initialRoleName;

				// Stop once we've processed the stylesets due to inheritance
				if ( !includeBasedOnSets )
					break;
			}

			// preallocate the arrays - this will improve speed by avoiding re-alloc
			//
			for ( int i = 0; i < mergedStateFlags.Length; i++ )
			{
				mergedStateValues[i] = new object[StyleUtilities.GetBitCount(mergedStateFlags[i])];
			}

			// Secondly, overlay all properties in hierarchy
			//
			styleSet = firstStyleSet;
			for ( ; styleSet != null; styleSet = styleSet.GetBasedOnStyleSet() )
			{
				for ( ; currentRoleName != null; currentRoleName = GetParentRole( currentRoleName ) )
				{
					StyleInfo roleStyle = styleSet.GetStyle(currentRoleName);

					if ( null != roleStyle && roleStyle.IsEmpty == false )
					{
						// Fetch all defined properties from the current style
						//
						if (mergedProperties != 0)
							StyleUtilities.MergeArrays( roleStyle.PropertyValues, (int)roleStyle.PropertyFlags, mergedPropValues, (int)mergedProperties );

						long states = 1;
						long residualStates = (long)roleStyle.StateFlags & (long)mergedStates;
						int stateIndex = 0;

						// walk through each state in our flag set...
						while ( residualStates != 0 )
						{
							if ( 0 != (residualStates & states ) )
							{
								residualStates ^= states;
								int mergedStateIndex = StyleUtilities.IndexOfBit( states, (long)mergedStates );

								// Fetch all defined properties from the current style
								//
								StateInfo state = roleStyle.States[stateIndex];
								StyleUtilities.MergeArrays( state.AppearanceValues, (long)state.AppearanceFlags, mergedStateValues[mergedStateIndex], (long)mergedStateFlags[mergedStateIndex] );

								// check for any resources associated with the state
								if ( state.HasResources && includeResources )
								{
									for ( int r = 0, rCount = state.Resources.Count; r < rCount; r++ )
									{
										ResourceInfo resource = owningLibrary.GetResource( state.Resources[r] );

										if ( null != resource )
											StyleUtilities.MergeArrays( resource.AppearanceValues, (long)resource.AppearanceFlags, mergedStateValues[mergedStateIndex], (long)mergedStateFlags[mergedStateIndex] );
									}
								}
								stateIndex++;
							}
							states <<= 1;
						}
					}

					// Stop once we've processed the current role
					//
					if ( !includeDescendants )
						break;
				}

				// Reset the initial role name
				//
				currentRoleName = initialRoleName;

				// Stop once we've processed the stylesets due to inheritance
				if ( !includeBasedOnSets )
					break;
			}

			// Last phase, create a new StyleInfo based on the accumlated values
			//
			StateInfo[] stateList = new StateInfo[stateCount];
			for ( int i = 0; i < stateList.Length; i++ )
			{
				stateList[i] = new StateInfo( mergedStateFlags[i], mergedStateValues[i] );
			}
			return new StyleInfo( mergedStates, stateList, mergedProperties, mergedPropValues );
		}
		#endregion CreateMergedStyleInfo

		#region DisableDesignerDefaultStyleSetName
		/// <summary>
		/// Call to disable use of the DesignerDefaultStyleSetName.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void DisableDesignerDefaultStyleSetName()
		{
			StyleManager.DisableDesignerDefaultStyleSetName( null );
		}
		#endregion //DisableDesignerDefaultStyleSetName

		#region DisableDesignerDefaultStyleSetName(string styleLibraryName)
		/// <summary>
		/// Call to disable use of the DesignerDefaultStyleSetName.
		/// </summary>
		/// <param name="styleLibraryName">Name of the library. Can be null</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void DisableDesignerDefaultStyleSetName( string styleLibraryName )
		{
			bool invokeStyleChange = false;

			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );

			try
			{
				StyleSetLibrary styleLibrary = StyleManager.GetGlobalLibrary( styleLibraryName );

				styleLibrary.UseDesignerDefaultStyleCount--;
				styleLibrary.Version++;
				invokeStyleChange = styleLibrary.UseDesignerDefaultStyleCount == 0;

				if ( invokeStyleChange )
					StyleManager.globalStyleVersion++;
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			if ( invokeStyleChange )
                StyleManager.OnStyleChanged( styleLibraryName );
		}
		#endregion //DisableDesignerDefaultStyleSetName(string styleLibraryName)

		#region EnableDesignerDefaultStyleSetName

		/// <summary>
		/// Call to enable use of the DesignerDefaultStyleSetName.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void EnableDesignerDefaultStyleSetName()
		{
			StyleManager.EnableDesignerDefaultStyleSetName( null );
		}

		#endregion //EnableDesignerDefaultStyleSetName

		#region EnableDesignerDefaultStyleSetName

		/// <summary>
		/// Call to enable use of the DesignerDefaultStyleSetName.
		/// </summary>
		/// <param name="styleLibraryName">Name of the library. Can be null</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void EnableDesignerDefaultStyleSetName( string styleLibraryName )
		{
			bool invokeStyleChange = false;

			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );

			try
			{
				StyleSetLibrary styleLibrary = StyleManager.GetGlobalLibrary( styleLibraryName );

				invokeStyleChange = styleLibrary.UseDesignerDefaultStyleCount == 0;

				if ( invokeStyleChange )
					StyleManager.globalStyleVersion++;

				styleLibrary.UseDesignerDefaultStyleCount++;
				styleLibrary.Version++;
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			if ( invokeStyleChange )
                StyleManager.OnStyleChanged( styleLibraryName );
		}

		#endregion //EnableDesignerDefaultStyleSetName
		#region FromName

		/// <summary>
		/// Returns a style creator instance based on the style name provided.
		/// </summary>
		/// <param name="styleName">Style name to retrieve that has already been registered for the calling thread</param>
		public static StyleManager FromName( string styleName )
		{
			return StyleManager.FromName( styleName, null );
		}
		#region FromName(string styleName, styleLibraryName)
		/// <summary>
		/// Returns a style creator instance based on the style name provided.
		/// </summary>
		/// <param name="styleName">Style name to retrieve that has already been registered for the calling thread</param>
		/// <param name="styleLibraryName">Name of the library. Can be null</param>
		public static StyleManager FromName( string styleName, string styleLibraryName )
		{
			if ( styleName == null || styleName.Length == 0 )
				styleName = StyleManager.DefaultStyleNameId;

			StyleSetLibrary styleLibrary = StyleManager.GetLibrary( styleLibraryName );
			return styleLibrary.GetStyleManager(styleName);
		}
		#endregion //FromName(string styleName, styleLibraryName)
		#endregion

		#region FromComponentRole

		/// <summary>
		/// Returns a style creator instance based on a component role.
		/// </summary>
		/// <param name="component">The component for which the style will be obtained for.</param>
		/// <returns>A StyleManager instance.</returns>
		public static StyleManager FromComponentRole(ComponentRole component)
		{
			string componentStyle = null;
			if ( component != null )
			{
					if ( component.Enabled )
					{
						// Verify that the thread style cache is up to date.
						StyleManager.SyncThreadStyleInfo();
						componentStyle = StyleManager.GetResolvedStyleSetName( component , false);
					}
					else
						componentStyle = DisabledStyleNameId;
			}

			string styleLibraryName = component == null ? null : component.StyleLibraryName;

			return StyleManager.FromName( componentStyle, styleLibraryName );
		}
		#endregion //FromComponentRole

		#region GetComponentPropertyValue
		/// <summary>
		/// Returns component property information for the targeted component role based on the property name spefified.
		/// </summary>
		/// <param name="componentRoleName">Name of the servicing component role.</param>
		/// <param name="propertyName">Name of the property to return the value for.</param>
		/// <returns>Returns a non-specific type based on the alphanumeric style component property specified by the style set and component role name.</returns>
		public object GetComponentPropertyValue( string componentRoleName, string propertyName )
		{
			ComponentStyleCache compCache = this.GetComponentStyleCache( componentRoleName );
			return compCache.GetProperty( propertyName );
		}
		#endregion //GetComponentPropertyValue

		#region GetGlobalLibrary
		private static StyleSetLibrary GetGlobalLibrary( string styleLibraryName )
		{
			styleLibraryName = NormalizeLibrary( styleLibraryName );
			if ( globalStyleSetLibraries == null )
			{
				globalStyleSetLibraries = StyleUtilities.CreateHashtable<string, StyleSetLibrary>( 2 );
			}


			StyleSetLibrary styleLib;
			if ( !globalStyleSetLibraries.TryGetValue( styleLibraryName, out styleLib ) )
			{
				styleLib = new StyleSetLibrary( styleLibraryName );
				globalStyleSetLibraries.Add( styleLibraryName, styleLib );
			}

			return styleLib;
		}

		#endregion //GetGlobalLibrary

		#region GetLibrary
		internal static StyleSetLibrary GetLibrary( string styleLibraryName )
		{
			SyncThreadStyleInfo();

			styleLibraryName = NormalizeLibrary( styleLibraryName );

			StyleSetLibrary styleLib;
			if ( !ThreadStyleSetLibraries.TryGetValue( styleLibraryName, out styleLib ) )
			{
				styleLib = new StyleSetLibrary( styleLibraryName );
				ThreadStyleSetLibraries.Add( styleLibraryName, styleLib );
			}

			return styleLib;
		}
		#endregion //GetLibrary

		#region GetSharedObjectPropertyValue
		/// <summary>
		/// Returns shared object property information for the targeted shared object based on the property name spefified.
		/// </summary>
		/// <param name="componentRole">The ComponentRole instance that will provide the context in which the style will be sought for.</param>
		/// <param name="sharedObjectName">Name of the shared object to return the value for.</param>
		/// <param name="propertyName">Name of the property to return the value for.</param>
		/// <returns>Returns a non-specific type based on the alphanumeric style component property specified by the style set and component role name.</returns>
		public object GetSharedObjectPropertyValue( ComponentRole componentRole, string sharedObjectName, string propertyName )
		{
			if ( componentRole == null )
				throw new ArgumentNullException( "componentRole" );

			SharedObjectCache sharedObjCache = this.GetSharedObjectCache( sharedObjectName );

			return sharedObjCache.GetProperty( propertyName );
		}
		#endregion //GetSharedObjectPropertyValue

		#region GetComponentStyleCache
		private ComponentStyleCache GetComponentStyleCache( string componentName )
		{
			this.VerifyStyleSetInfo( );

			if ( !this.componentStyleTable.ContainsKey( componentName ) )
			{
                lock ( this.InstanceStyleLock )
                {
                    if ( !this.componentStyleTable.ContainsKey( componentName ) )
                        this.CreateComponentStyleCache( componentName );
                }
			}

			return this.componentStyleTable[componentName];
		}
		#endregion //GetComponentStyleCache

		#region GetDefaultStyleSetInfo
		private static StyleSetInfo GetDefaultStyleSetInfo( string styleLibraryName )
		{
			StyleSetInfo styleInfo = null;

			styleLibraryName = NormalizeLibrary( styleLibraryName );

			StyleSetLibrary styleSetLibrary;
			if ( threadStyleSetLibraries != null &&
				threadStyleSetLibraries.TryGetValue( styleLibraryName, out styleSetLibrary ) )
				styleInfo = GetDefaultStyleSetInfo( styleSetLibrary );

			return styleInfo;
		}

		/// <summary>
		/// Overloaded: Returns the default style from the specified library
		/// </summary>
		/// <param name="styleSetLibrary">The library. Can be null</param>
		/// <returns></returns>
		private static StyleSetInfo GetDefaultStyleSetInfo( StyleSetLibrary styleSetLibrary )
		{
			StyleSetInfo styleInfo = null;

			if ( styleSetLibrary != null && styleSetLibrary.LibraryInfo != null )
			{
				if ( null == styleInfo && styleSetLibrary.UseDesignerDefaultStyleSetName
					&& styleSetLibrary.DesignerDefaultStyleSetName != null
					&& styleSetLibrary.LibraryInfo.HasStyleSet( styleSetLibrary.DesignerDefaultStyleSetName ) )
					styleInfo = styleSetLibrary.LibraryInfo.GetStyleSet( styleSetLibrary.DesignerDefaultStyleSetName );

				if ( null == styleInfo && styleSetLibrary.LibraryInfo.HasStyleSet( styleSetLibrary.DefaultStyleSetName ) )
					styleInfo = styleSetLibrary.LibraryInfo.GetStyleSet( styleSetLibrary.DefaultStyleSetName );

				if ( null == styleInfo && styleSetLibrary.LibraryInfo.StyleSetCount > 0 )
					styleInfo = styleSetLibrary.LibraryInfo.GetStyleSet( 0 );
			}

			return styleInfo;
		}
		#endregion //GetDefaultStyleSetInfo

		#region GetSharedObjectCache
		private SharedObjectCache GetSharedObjectCache( string sharedObjectName )
		{
			this.VerifyStyleSetInfo( );

			if ( null != sharedObjectName && !this.sharedObjectTable.ContainsKey( sharedObjectName ) )
			{
                lock ( this.InstanceStyleLock )
                {
                    if ( !this.sharedObjectTable.ContainsKey( sharedObjectName ) )
                        this.CreateSharedObjectCache( sharedObjectName );
                }
			}

			return this.sharedObjectTable[sharedObjectName];
		}
		#endregion //GetSharedObjectCache

		#region GetComponentProperties
		// Gets the registered properties of the passed in component.
		// 
		internal static AppStyleProperty[] GetComponentProperties( string componentRoleName )
		{
			StyleManager.ProcessLoadedAssemblies( );

			AppStyleProperty[] props;
			( (StyleUtilities.StyleHashtable<string, AppStyleProperty[]>)StyleManager.registeredComponentProps ).TryGetValue( componentRoleName, out props );
				
			return props;
		}
		#endregion //GetComponentProperties

		#region GetParentRole
		private static string GetParentRole( string role )
		{
			StyleManager.ProcessLoadedAssemblies( );

			string parentRoleName;
			( (StyleUtilities.StyleHashtable<string, string>)StyleManager.roleHierarchy ).TryGetValue( role, out parentRoleName );

			return parentRoleName;
		}
		#endregion //GetParentRole

		#region GetRole
		/// <summary>
		/// Returns a UIRole object for the specified state, component and style 
		/// </summary>
		/// <param name="componentRole">The ComponentRole instance that will provide the context in which the style will be sought for.</param>
		/// <param name="roleName">The role for which the style definition will be sought for.</param>
		/// <returns></returns>
		public UIRole GetRole( ComponentRole componentRole, string roleName )
		{
			if ( componentRole == null )
				throw new ArgumentNullException( "componentRole" );

			if ( roleName == null )
				throw new ArgumentNullException( "roleName" );

			// Check to see if styling is actually used.  If it's not we don't
			// need to verify the style set info.
			//
			if (styleInfoUsed == false)
			{
				StyleSetInfo styleSet = this.StyleSetInfo;

				if (styleSet != null && styleSet.IsEmpty )
				{
					roleName = string.Empty;
				}
			}
				// If styling is disabled then we need to get the role off of the root.
				// 
			else if ( this.isStylingDisabled )
				roleName = string.Empty;

			UIRole role;

			if ( !this.RoleTable.TryGetValue( roleName, out role ) )
			{
                lock ( this.InstanceStyleLock )
                {
                    if ( !this.RoleTable.TryGetValue( roleName, out role ) )
                        this.RoleTable[roleName] = role = new UIRole( roleName, this );
                }
			}

			return role;
		}
		#endregion //GetRole

		#region GetSchema
		/// <summary>
		/// Returns the schema which can be used to build xml instances to be loaded into the StyleManager
		/// </summary>
		/// <param name="includeEnumValues">If true, the enum's will be replaced with enumerators of the actual enum names</param>
		public static XmlSchema GetSchema( bool includeEnumValues )
		{
			// Load the schema from the embedded resource stream
			//
			Type schemaTarget = typeof( StyleManager );
			Stream stream = schemaTarget.Module.Assembly.GetManifestResourceStream( schemaTarget, "StyleSchema.xml" );
			Stream replacementStream = null;

			if ( stream == null )
				return null;

			try
			{
				Stream schemaStream;

				// If enums were requested, perform a scan to translate enum entries
				// into enum elements within the schema.
				//
				if ( includeEnumValues )
				{
					// Build the replacement table.  Each named entry should reference the qualified
					// name of an enumeration.
					//
					System.Collections.Generic.Dictionary<string, Type> table = CreateEnumReplacementTable( );

					// Load the schema into an XML document
					//
					XmlDocument doc = new XmlDocument( );
					doc.PreserveWhitespace = true;
					doc.Load( stream );

					// Search for restrictions
					//
					XmlNodeList restrictionList = doc.GetElementsByTagName( "xsd:restriction" );
					for ( int i = 0; i < restrictionList.Count; i++ )
					{
						// Make sure the parent node is a simpletype
						//
						XmlNode parent = restrictionList[i].ParentNode;
						XmlNode restriction = restrictionList[i];
						XmlAttribute nameAttribute = parent.Attributes == null ? null : parent.Attributes["name"];

						if ( parent.LocalName == "simpleType" &&
							null != nameAttribute &&
							table.ContainsKey( nameAttribute.Value ) )
						{
							// Build a new restriction element.  Set it's base to a 
							// string
							//
							string[] enums;
							Type enumType = table[nameAttribute.Value];
							if ( typeof( System.Enum ).IsAssignableFrom( enumType ))
								enums = System.Enum.GetNames( enumType );
							else if ( typeof(System.Windows.Forms.Cursors) == enumType )
							{
								var cursors = new System.Collections.Generic.List<string>();
								foreach ( var prop in typeof(System.Windows.Forms.Cursors).GetProperties( System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public ) )
								{
									if ( prop.PropertyType == typeof( Cursor ) )
										cursors.Add( prop.Name );
								}

								enums = cursors.ToArray();
							}
							else
								enums = null;

							if ( enums != null )
							{
								XmlElement newRestriction = doc.CreateElement( "xsd", "restriction", "http://www.w3.org/2001/XMLSchema" );
								XmlAttribute baseAttribute = doc.CreateAttribute( "base" );

								baseAttribute.Value = "xsd:string";
								newRestriction.Attributes.Append( baseAttribute );

								// specify the whitespace as the same as the previous sibling or construct
								XmlWhitespace whitespace = null;
								if ( restriction.PreviousSibling is XmlWhitespace )
								{
									whitespace = restriction.PreviousSibling.CloneNode( false ) as XmlWhitespace;
									whitespace.Value += '\t';
								}
								else
									whitespace = doc.CreateWhitespace( Environment.NewLine );

								// Create an enumeration element for the contents of each enum
								//
								foreach ( string entry in enums )
								{
									XmlElement newEnum = doc.CreateElement( "xsd", "enumeration", "http://www.w3.org/2001/XMLSchema" );
									XmlAttribute valueAttribute = doc.CreateAttribute( "value" );

									valueAttribute.Value = entry;
									newEnum.Attributes.Append( valueAttribute );

									newRestriction.AppendChild( whitespace.Clone( ) );
									newRestriction.AppendChild( newEnum );
								}

								// add the whitespace
								// Specify the correct whitespace for the closing tag
								//
								if ( restriction.NextSibling is XmlWhitespace  )
								{
									whitespace = restriction.NextSibling.CloneNode( false ) as XmlWhitespace;
									whitespace.Value += '\t';
								}
								else
									whitespace = doc.CreateWhitespace( Environment.NewLine );

								newRestriction.AppendChild( whitespace );

								// Replace the old restriction with the new one
								//
								parent.ReplaceChild( newRestriction, restriction );
							}
						}
					}

					// Create an in-memory copy of the schema
					//
					replacementStream = new MemoryStream( );
					doc.Save( replacementStream );
					replacementStream.Position = 0;

					// Assign the schema stream to the in-memory copy
					//
					schemaStream = replacementStream;
				}
				else
				{
					// Assign the schema stream to be the actual schema
					//
					schemaStream = stream;
				}

				// Load the schema
				//
				XmlSchema schema = XmlSchema.Read( schemaStream, null );

				// Return the schema
				//
				return schema;
			}
			finally
			{
				// Close all streams
				//
				if ( replacementStream != null )
					replacementStream.Close( );
				if ( stream != null )
					stream.Close( );
			}
		}
		#endregion //GetSchema

		#region GetSharedObjectProperties
		// Gets the registered properties of the passed in shared object.
		// 
		internal static AppStyleProperty[] GetSharedObjectProperties( string sharedObjectName )
		{
			StyleManager.ProcessLoadedAssemblies();

			object props;
			( (StyleUtilities.StyleHashtable<object, object>)StyleManager.registeredSharedObjProps ).TryGetValue( sharedObjectName, out props );

			return (AppStyleProperty[])props;
		}
		#endregion //GetSharedObjectProperties

		#region GetResolvedStyleSetName
		internal static string GetResolvedStyleSetName( ComponentRole component, bool includeDefaultStyleSetName )
		{
			string styleSetName = null;

			StyleManager.SyncThreadStyleInfo();

			if ( threadStyleSetLibraries != null )
			{
				string libraryName = component.StyleLibraryName;
				libraryName = NormalizeLibrary( libraryName );

				StyleSetLibrary styleSetLibrary;
				if ( threadStyleSetLibraries.TryGetValue( libraryName, out styleSetLibrary ) )
				{
					if ( null != styleSetLibrary.LibraryInfo )
					{
						if ( styleSetLibrary.LibraryInfo.HasStyleSet( component.StyleSetName ) )
							styleSetName = component.StyleSetName;
						else
							styleSetName = styleSetLibrary.LibraryInfo.GetTargetStyleSet( component.Name );
					}

					// If there isn't a styleset name only ask for the default style set info if 
					// the caller has asked to include it
					//
					if (styleSetName == null && includeDefaultStyleSetName )
					{
						StyleSetInfo defaultStyleSet = GetDefaultStyleSetInfo( styleSetLibrary );
						styleSetName = defaultStyleSet != null ? defaultStyleSet.Name : null;
					}
				}
			}

			return styleSetName;
		}
		#endregion //GetResolvedStyleSetName

		#region HookAssemblyLoad

		/// <summary>
		/// Internal method to hook the current application domain for the 
		/// load events.
		/// </summary>
		private static void HookAssemblyLoad( )
		{
			// Note: Any code which hooks this property needs to be granted
			// the control app domain permission.
			//
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler( OnAssemblyLoaded );
		}

		#endregion //HookAssembkyLoad

		#region IsPropertySupported
		// Determines whether the property is supported by the passed in role.
		// 
		internal static bool IsPropertySupported( string roleName, SupportedRoleProperties property )
		{
			StyleManager.ProcessLoadedAssemblies( );

			StyleUtilities.StyleHashtable<string, SupportedRoleProperties> hashTable = (StyleUtilities.StyleHashtable<string, SupportedRoleProperties>)StyleManager.supportedRoleProps;
			SupportedRoleProperties supported;

			if ( !hashTable.TryGetValue( roleName, out supported ) )
				supported = SupportedRoleProperties.None;

			return property == (property & supported);
		}

		// Determines whether the property is supported by the passed in component.
		// 
		internal static bool IsPropertySupported( string componentName, SupportedComponentProperties property )
		{
			StyleManager.ProcessLoadedAssemblies( );

			StyleUtilities.StyleHashtable<string, SupportedComponentProperties> hashTable = (StyleUtilities.StyleHashtable<string, SupportedComponentProperties>)StyleManager.supportedComponentProps;
			SupportedComponentProperties supported;

			if ( !hashTable.TryGetValue( componentName, out supported ) )
				supported = SupportedComponentProperties.None;

			return property == (property & supported);
		}

		#endregion //IsPropertySupported

		#region Load
		/// <summary>
		/// Loads the specified .emx file. Further calls to StyleManager.Default will return the newly loaded style information.
		/// </summary>
		/// <param name="fileName">The name of the .emx file that will be loaded.</param>
		public static void Load( string fileName )
		{
			StyleManager.Load( fileName, false );
		}

		/// <summary>
		/// Loads the specifed .emx file. Further calls to StyleManager.Default will return the newly loaded style information.
		/// </summary>
		/// <param name="fileName">The name of the .emx file that will be loaded.</param>
		/// <param name="validate">If true, the file will be validated</param>
		public static void Load( string fileName, bool validate )
		{
			StyleManager.Load( fileName, validate, null );
		}

		/// <summary>
		/// Loads the specifed .emx file into the specified library Further calls to StyleManager.Default will return the newly loaded style information.
		/// </summary>
		/// <param name="fileName">The name of the .emx file that will be loaded.</param>
		/// <param name="validate">If true, the file will be validated</param>
		/// <param name="styleLibraryName">Name of the style library that the style information is to be loaded into. Pass null or an empty string to load it into the global library.</param>
		public static void Load( string fileName, bool validate, string styleLibraryName )
		{
			Stream stream = File.OpenRead( fileName );
			try
			{
				StyleManager.Load( stream, validate, styleLibraryName );
			}
			finally
			{
				if ( null != stream )
					stream.Dispose();
			}
		}
		#endregion //Load

		#region Load(Stream)
		/// <summary>
		/// Loads the specified stream into the library. Further calls to StyleManager.Default will return the newly loaded style information.
		/// </summary>
		/// <param name="stream">Stream containing the serialized style information to be loaded.</param>
		public static void Load( Stream stream )
		{
			StyleManager.Load( stream, false );
		}

		/// <summary>
		/// Loads the specified stream into the library. Further calls to StyleManager.Default will return the newly loaded style information.
		/// </summary>
		/// <param name="stream">Stream containing the serialized style information to be loaded.</param>
		/// <param name="validate">IF true, the file will be validated.</param>
		public static void Load( Stream stream, bool validate )
		{
			StyleManager.Load( stream, validate, null );
		}

		/// <summary>
		/// Loads the specified stream into the library. Further calls to StyleManager.Default will return the newly loaded style information.
		/// </summary>
		/// <param name="stream">Stream containing the serialized style information to be loaded.</param>
		/// <param name="validate">IF true, the file will be validated.</param>
		/// <param name="styleLibraryName">Name of the style library that the style information is to be loaded into. Pass null or an empty string to load it into the global library.</param>
		public static void Load( Stream stream, bool validate, string styleLibraryName )
		{
			StyleLoadOption options = validate ? StyleLoadOption.ValidateAndDiscard : StyleLoadOption.None;
			StyleLibraryInfo newStyleLibrary = new StyleLibraryInfo( stream, options );
			newStyleLibrary.ClearCachedObjects( );
			StyleManager.LoadHelper( newStyleLibrary, styleLibraryName );
		}
		#endregion //Load(Stream)

		#region LoadHelper
		internal static void LoadHelper(StyleLibraryInfo newStyleLibrary, string styleLibraryName)
		{
			bool changed = false;
			bool officeColorsChanged = false;

			styleLibraryName = NormalizeLibrary( styleLibraryName );

			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );
			try
			{
				StyleLibraryInfo oldStyleLibrary = null;
				StyleSetLibrary styleSetLibrary = null;
				if ( globalStyleSetLibraries != null &&
					globalStyleSetLibraries.TryGetValue( styleLibraryName, out styleSetLibrary ) )
				{
					oldStyleLibrary = styleSetLibrary.LibraryInfo;
				}

				// If library information has changed.
				if ( !object.ReferenceEquals( newStyleLibrary, oldStyleLibrary ) )
				{
					changed = true;

					// Only set the styleInfoUsed if a new style library was 
					// passed in otherwise components might not know that a reload
					// has occurred and won't check to see if that have been re-defaulted
					//
					if ( newStyleLibrary != null )
						styleInfoUsed = true;

					// Increment the global style version, this ensures that
					// all threads which have previously parsed the role information
					// will know that they need to parse it again.
					//
					globalStyleVersion++;

					if ( null == styleSetLibrary )
						styleSetLibrary = GetGlobalLibrary( styleLibraryName );

					// Mark old style library for cleanup
					//
					var markToDispose = oldStyleLibrary;

					// Assign the new style sheet.
					//
					styleSetLibrary.LibraryInfo = newStyleLibrary;
					styleSetLibrary.Version++;
					styleSetLibrary.DefaultStyleSetName = newStyleLibrary == null ? null : newStyleLibrary.DefaultStyleSet;

					// Keep track of the Office 2007 color scheme and custom blend color.
					// 
					if ( styleLibraryName == DefaultLibraryId )
					{
						office2007ColorScheme = null != newStyleLibrary ? newStyleLibrary.Office2007ColorScheme : Office2007ColorScheme.Default;
						office2007CustomBlendColor = null != newStyleLibrary ? newStyleLibrary.Office2007CustomBlendColor : Color.Empty;
						officeColorsChanged = Office2007ColorTable.UpdateResolvedValues( false, false );
					}

					// Dispose the old style library
					//
					if ( markToDispose != null )
						markToDispose.Dispose( );
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			// Raise the event outside of the lock if something changed.
			if ( changed )
                StyleManager.OnStyleChanged( styleLibraryName );

			if ( officeColorsChanged )
				Office2007ColorTable.RaiseColorSchemeChanged( );
		}
		#endregion //LoadHelper

		#region NormalizeLibrary

		private static string NormalizeLibrary( string styleLibraryName )
		{
			if ( styleLibraryName == null || styleLibraryName.Length == 0 )
				return DefaultLibraryId;

			return styleLibraryName;
		}

		#endregion //NormalizeLibrary

		#region NotifyStyleInfoUsed

		/// <summary>
		/// Internal method that lets our components know that our style system is currently
		/// lit.  This allows us to avoid looking for style information when none is 
		/// available in an optimistic manner.
		/// </summary>
		internal static void NotifyStyleInfoUsed()
		{
			// Only update when true, this prevents the style version from being
			// updated continously while the main ultrastyler properties are 
			// being initialized.
			//
			if ( StyleManager.styleInfoUsed == false )
			{
				// To prevent race conditions, the style manager is hidden behind a lock
				// until we get a legitimate change.
				//
				bool changed = false;
				object sync = GlobalStyleLock;
				System.Threading.Monitor.Enter( sync );

				try
				{
					if ( false == StyleManager.styleInfoUsed )
					{
						StyleManager.styleInfoUsed = true;
						globalStyleVersion++;
						changed = true;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( sync );
				}

				if ( changed )
					StyleManager.OnStyleChanged( new StyleChangedEventArgs( null ) );
			}
		}

		#endregion //NotifyStyleInfoUsed

		#region NotifyThemeChanged
		/// <summary>
		/// Notifies the Ultrawin designers that the global theme on the machine has changed
		/// </summary>
		internal static void NotifyThemeChanged()
		{
			// Increment the global style id.
			//
			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );
			try
			{
				StyleManager.globalStyleVersion++;
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			// ...And sent notification
			OnStyleChanged( new StyleChangedEventArgs( null ) );
		}
		#endregion // NotifyThemeChanged

		#region OnAssemblyLoaded
		/// <summary>
		/// Event handler to be notified when an assembly has been loaded.
		/// </summary>
		/// <param name="sender">The AppDomain sending the notification</param>
		/// <param name="e">Assembly load event parameters</param>
		private static void OnAssemblyLoaded( object sender, AssemblyLoadEventArgs e )
		{
			OnAssemblyLoaded( e.LoadedAssembly );
		}

		private static void OnAssemblyLoaded( Assembly loadedAssembly )
		{
			try
			{
				System.Threading.Monitor.Enter( AssemblyLoadSyncObject );

				// add the assembly to the list and increment the loaded assembly version
				assemblyList.Add( loadedAssembly );
				loadedAssemblyVersion++;
			}
			finally
			{
				System.Threading.Monitor.Exit( AssemblyLoadSyncObject );
			}
		}

		#endregion //OnAssemblyLoaded

		#region ProcessLoadedAssemblies
		// This variable is used to lock the processing of loaded assemblies
		private static object ProcessLoadedLock = new object( );

		/// <summary>
		/// Internal method used to process any recently loaded assemblies.
		/// </summary>
		private static void ProcessLoadedAssemblies( )
		{
			if (   StyleManager.lastProcessedAssemblyVersion !=  StyleManager.loadedAssemblyVersion )
			{
				System.Threading.Monitor.Enter( ProcessLoadedLock );
				try
				{
					if ( StyleManager.lastProcessedAssemblyVersion != StyleManager.loadedAssemblyVersion )
						StyleManager.ProcessLoadedAssembliesImpl( );
				}
				finally
				{
					System.Threading.Monitor.Exit( ProcessLoadedLock );
				}
			}
		}
		#endregion //ProcessLoadedAssemblies

		#region ProcessLoadedAssembliesImpl
		private static void ProcessLoadedAssembliesImpl()
		{
			Assembly[] acceptedAssemblies;
			int version = 0;

			try
			{
				System.Threading.Monitor.Enter(AssemblyLoadSyncObject);

				// Copy over the array list into an array
				//
				acceptedAssemblies = new Assembly[assemblyList.Count];
				assemblyList.CopyTo(acceptedAssemblies);
				assemblyList.Clear();

				// Copy the version.  This keeps track of the assemblies we copied.
				//
				version = StyleManager.loadedAssemblyVersion;
			}
			finally
			{
				System.Threading.Monitor.Exit(AssemblyLoadSyncObject);
			}

			// Copy the UltraAssemblyInfo types into the list
			//
			System.Collections.Generic.List<Type> validTypes = new System.Collections.Generic.List<Type>( );
			for (int j = 0; j < acceptedAssemblies.Length; j++)
			{
				StyleUtilities.GetAssemblyInfoTypes(validTypes, acceptedAssemblies[j]);
			}

			// Now process any types that were found
			//
			if ( validTypes.Count > 0 )
			{
				Type[] assemblyInfo = validTypes.ToArray( );
				AssemblyStyleInfo[] assemblyInfoClamp = StyleUtilities.CreateAssemblyStyleInfos( assemblyInfo );

				// Copy the role hierarchy into the property set
				//
				var newRoleHierarchy = (StyleUtilities.StyleHashtable<string, string>)((StyleUtilities.StyleHashtable<string, string>)StyleManager.roleHierarchy).Clone( );

				// Update the role information from the assembly clamp
				//
				StyleUtilities.UpdateRoleHierarchy( newRoleHierarchy, assemblyInfoClamp );

				// Assign the new role hierarchy
				//
				System.Threading.Interlocked.Exchange( ref StyleManager.roleHierarchy, newRoleHierarchy );


				var newSupportedCompProps = (StyleUtilities.StyleHashtable<string, SupportedComponentProperties>)((StyleUtilities.StyleHashtable<string, SupportedComponentProperties>)StyleManager.supportedComponentProps).Clone( );

				// Update the supported component property information from the assembly clamp
				//
				StyleUtilities.UpdateSupportedCompProps( newSupportedCompProps, assemblyInfoClamp );

				// Assign the new supported property information
				//
				System.Threading.Interlocked.Exchange(ref StyleManager.supportedComponentProps, newSupportedCompProps );

				var newSupportedRoleProps = (StyleUtilities.StyleHashtable<string, SupportedRoleProperties>)((StyleUtilities.StyleHashtable<string, SupportedRoleProperties>)StyleManager.supportedRoleProps).Clone( );

				// Update the supported role property information from the assembly clamp
				//
				StyleUtilities.UpdateSupportedRoleProps( newSupportedRoleProps, assemblyInfoClamp );

				// Assign the new supported property information
				//
				System.Threading.Interlocked.Exchange(ref StyleManager.supportedRoleProps, newSupportedRoleProps );

				var newComponentProps =  (StyleUtilities.StyleHashtable<string, AppStyleProperty[]>)((StyleUtilities.StyleHashtable<string, AppStyleProperty[]>)StyleManager.registeredComponentProps).Clone( );

				// Update the property table based on the assembly clamp information
				//
				StyleUtilities.UpdateCustomPropertyTable( newComponentProps, assemblyInfoClamp );

				// Assign the new component property table
				//
				System.Threading.Interlocked.Exchange(ref StyleManager.registeredComponentProps, newComponentProps );

				var newSharedObjProps = (StyleUtilities.StyleHashtable<object, object>)((StyleUtilities.StyleHashtable<object, object>)StyleManager.registeredSharedObjProps).Clone();

				// Update the property table based on the assembly clamp information
				//
				StyleUtilities.UpdateSharedCustomPropertyTable( newSharedObjProps, assemblyInfoClamp );

				// Assign the new shared object property table
				//
				System.Threading.Interlocked.Exchange(ref StyleManager.registeredSharedObjProps, newSharedObjProps );

				StyleManager.lastProcessedAssemblyVersion = version;

				// Raise the event with the accepted list of type information
				//
				var args = new AssemblyStyleInfoLoadedEventArgs(assemblyInfoClamp);
				StyleManager.OnAssemblyStyleInfoLoaded(args);

				// Because reentrance can occur from the assemblyStyleInfoLoaded event we need
				// to proceed to reprocess the assemblies after we raise the event.  This allows
				// us to reprocess any assemblies that were added during the assemblyStyleInfoLoaded
				// notification.
				//
				StyleManager.ProcessLoadedAssemblies();
			}
			else
				StyleManager.lastProcessedAssemblyVersion = version;
		}
		#endregion //ProcessLoadedAssembliesImpl

		#region Reset
		/// <summary>
		/// Resets the static table used for styling, essentiall invoking a non-styled look.
		/// </summary>
		public static void Reset()
		{
			StyleManager.Reset( null );
		}

		/// <summary>
		/// Unloads the specified style library set.
		/// </summary>
		/// <param name="styleSetName">Name of the style set library to unload, using null will unload the default library identifier.</param>
		public static void Reset( string styleSetName )
		{
			StyleManager.LoadHelper( null, styleSetName );
		}
		#endregion //Reset

		#region SetDesignerDefaultStyleSetName
		/// <summary>
		/// Called in design mode to set the default stylesheet name to use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetDesignerDefaultStyleSetName( string defaultStyleSet, bool invokeStyleChange )
		{
			StyleManager.SetDesignerDefaultStyleSetName( defaultStyleSet, invokeStyleChange, null );
		}
		#endregion //SetDesignerDefaultStyleSetName

		#region SetDesignerDefaultStyleSetName( string defaultStyleSet, bool invokeStyleChange, string styleLibraryName)
		/// <summary>
		/// Called in design mode to set the default stylesheet name to use
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static void SetDesignerDefaultStyleSetName( string defaultStyleSet, bool invokeStyleChange, string styleLibraryName )
		{
			bool shouldInvoke = false;

			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );

			try
			{
				styleLibraryName = NormalizeLibrary( styleLibraryName );

				StyleSetLibrary styleSetLibary = GetGlobalLibrary( styleLibraryName );

				if ( !StyleUtilities.AreEqual( defaultStyleSet, styleSetLibary.DesignerDefaultStyleSetName ) )
				{
					StyleSetInfo old = GetDefaultStyleSetInfo( styleSetLibary );

					styleSetLibary.DesignerDefaultStyleSetName = defaultStyleSet;

					StyleSetInfo newState = GetDefaultStyleSetInfo( styleSetLibary );

					if ( invokeStyleChange &&
						!object.ReferenceEquals( old, newState ) )
					{
						// Increment the global style id
						//
						globalStyleVersion++;
						styleSetLibary.Version++;
						shouldInvoke = true;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}

			// Fire event outside of the lock if the value has changed
			if ( shouldInvoke )
                StyleManager.OnStyleChanged( styleLibraryName );
		}
		#endregion //SetDesignerDefaultStyleSetName( string defaultStyleSet, bool invokeStyleChange, string styleLibraryName)

		#region SyncThreadStyleInfo
		/// <summary>
		/// Encapsulated the logic necessary for determining if the current thread
		/// styles are out of date into a non-inlined method.  By
		/// placing this logic in its own method we can avoid the overhead of copying
		/// local reference parameters to the child StyleManager instances
		/// in the managers FromName and GetRole methods.
		/// </summary>
		private static void SyncThreadStyleInfo( )
		{
			if ( StyleManager.HasApplicationStyleChanged )
				StyleManager.SyncThreadStyleInfoImpl();
		} 

		/// <summary>
		/// Internal method used to verify whether or not global style changes have been made.
		/// If changes have been made, this method will re-read the set of objects the style manager is attached to.
		/// </summary>
		private static void SyncThreadStyleInfoImpl()
		{
			object sync = GlobalStyleLock;
			System.Threading.Monitor.Enter( sync );
			try
			{
				if ( StyleManager.HasApplicationStyleChanged )
				{
					StyleUtilities.StyleHashtable<string, StyleSetLibrary> styleLibraries = globalStyleSetLibraries;

					if ( styleLibraries != null )
					{
						var threadLibraries = ThreadStyleSetLibraries;

						foreach ( System.Collections.Generic.KeyValuePair<string, StyleSetLibrary> pair in styleLibraries )
						{
							StyleSetLibrary globalLibrary = pair.Value;
							StyleSetLibrary threadLibrary;

							if ( !threadLibraries.TryGetValue( pair.Key, out threadLibrary ) )
							{
								threadLibrary = new StyleSetLibrary( globalLibrary.Name );
								threadLibraries.Add( pair.Key, threadLibrary );
							}

							if ( globalLibrary.Version != threadLibrary.Version )
							{
								threadLibrary.DefaultStyleSetName = globalLibrary.DefaultStyleSetName;
								threadLibrary.DesignerDefaultStyleSetName = globalLibrary.DesignerDefaultStyleSetName;
								threadLibrary.UseDesignerDefaultStyleCount = globalLibrary.UseDesignerDefaultStyleCount;
								threadLibrary.Version = globalLibrary.Version;

								var oldLibrary = threadLibrary.LibraryInfo;

								if ( globalLibrary.LibraryInfo != null )
									threadLibrary.LibraryInfo = globalLibrary.LibraryInfo.Clone( );
								else
									threadLibrary.LibraryInfo = null;

								if ( oldLibrary != null )
									oldLibrary.Dispose( );
							}
						}
					}

					StyleManager.threadStyleVersion = StyleManager.globalStyleVersion;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( sync );
			}
		}
		#endregion //SyncThreadStyleInfo

		#region VerifyStyleSetInfo
		private void VerifyStyleSetInfo( )
		{
			StyleManager.SyncThreadStyleInfo( );

			if ( this.styleSet == null || this.styleVersion != StyleManager.threadStyleVersion )
			{
				this.styleVersion = StyleManager.threadStyleVersion;

				this.componentStyleTable.Clear( );

				// Clear shared object cache as well
				//
                this.sharedObjectTable.Clear();

				// If the string empty role exists then we need to update it - it will contain the top level styles
				if ( roleTable != null && roleTable.ContainsKey( string.Empty ) )
				{
					// Clear the table. When roles are retrieved from this point on, they will
					// re-parent to the proper hierarchy
					//
					this.roleTable.Clear( );
				}

				StyleSetInfo styleSet = null;

				if ( owningLibrary != null && 
					owningLibrary.LibraryInfo != null && 
					!this.isStylingDisabled )
				{
					if ( owningLibrary.LibraryInfo.HasStyleSet( this.styleName ) )
						styleSet = owningLibrary.LibraryInfo.GetStyleSet( this.styleName );

					if (null == styleSet)
						styleSet = GetDefaultStyleSetInfo( owningLibrary );
				}

				this.styleSet = styleSet;

				if (null == this.styleSet)
					this.styleSet = Infragistics.Win.AppStyling.StyleSetInfo.Empty;
			}
		}
		#endregion //VerifyStyleSetInfo
        #region VerifyStyleInformationRegistered
        /// <summary>
        /// Used to ensure that style information is registered for the specified type.
        /// </summary>
        /// <param name="type">The type that you want to verify style information for.</param>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public static void VerifyStyleInformationRegistered( Type type )
        {
            if ( null != type && 
                !StyleManager.hookedAssemblyLoad )
            {
                Assembly assembly = type.Assembly;

                // Import the style information for the specified assembly
                //
                if ( !StyleManager.reviewedAssemblies.ContainsKey( assembly ) )
                {
                    StyleManager.reviewedAssemblies.Add( assembly, null );
                    StyleManager.OnAssemblyLoaded( assembly );
                }
            }
        } 
        #endregion // VerifyStyleInformationRegistered

		#endregion //Internal Methods

		#endregion //Methods
		#region Private Classes

		#region PropertyInfoCache
		private abstract class PropertyInfoCache
		{
			private string name;
			private CustomPropertyInfo mergedInfo;
			private StyleUtilities.StyleHashtable<string, object> parsedProperties;

			internal PropertyInfoCache( string name, CustomPropertyInfo mergedInfo )
			{
				this.name = name;
				this.mergedInfo = mergedInfo;
			}

			internal string Name
			{
				get
				{
					return this.name;
				}
			}

			private StyleUtilities.StyleHashtable<string, object> ParsedProperties
			{
				get
				{
					if ( this.parsedProperties == null )
						this.parsedProperties = StyleUtilities.CreateHashtable<string, object>( );

					return this.parsedProperties;
				}
			}

			internal abstract AppStyleProperty[] GetProperties( );

			internal object GetProperty( string propertyName )
			{
				object value;
				if ( this.parsedProperties == null ||
					 !this.parsedProperties.TryGetValue( propertyName, out value ) )
				{
					value = this.ParseProperty( propertyName );
				}

				return value;
			}

			private object ParseProperty( string propertyName )
			{
				object returnValue;
				AppStyleProperty[] props = this.GetProperties( );
				if ( props != null )
				{
					AppStyleProperty prop = StyleUtilities.FindProperty( propertyName, props );
					string propValue;
					if ( null != prop &&
						mergedInfo.TryGetProperty( propertyName, out propValue ) )
					{
						// Get the type converter
						//
						AppStylePropertyConverter propConverter = prop.ConverterResolved;

						try
						{
							returnValue = propConverter.ConvertFromString( prop, propValue );
						}
						catch ( Exception )
						{
							returnValue = null;
						}
					}
					else
						returnValue = null;

					// Cache the parsed property value
					// 
					this.ParsedProperties[propertyName] = returnValue;
				}
				else
					returnValue = null;

				return returnValue;
			}
		}
		#endregion //PropertyInfoCache

		#region ComponentStyleCache
		private class ComponentStyleCache : PropertyInfoCache
		{
			private ComponentStyleInfo mergedInfo;

			internal ComponentStyleCache( string name, ComponentStyleInfo mergedInfo )
				: base( name, mergedInfo )
			{
				this.mergedInfo = mergedInfo;
			}

			internal ComponentStyleInfo MergedInfo
			{
				get
				{
					return this.mergedInfo;
				}
			}

			internal override AppStyleProperty[] GetProperties( )
			{
				return StyleManager.GetComponentProperties( this.Name );
			}
		}
		#endregion //ComponentStyleCache

		#region SharedObjectCache
		private class SharedObjectCache : PropertyInfoCache
		{
			internal SharedObjectCache( string name, SharedObjectStyleInfo mergedInfo )
				: base( name, mergedInfo )
			{
			}

			internal override AppStyleProperty[] GetProperties( )
			{
				return StyleManager.GetSharedObjectProperties( this.Name );
			}
		}
		#endregion //SharedObjectCache

		#region StyleSetLibrary
		internal class StyleSetLibrary
		{
			private string name;
			private StyleLibraryInfo styleLibrary;
			private StyleUtilities.StyleHashtable<string, StyleManager> styleManagers;
			private int version;
			private string defaultStyleName;
			private string designerDefaultStyleSetName;
			private int useDesignerDefaultStyleCount;

			internal StyleSetLibrary( string name )
			{
				this.name = name;
				this.styleManagers = StyleUtilities.CreateHashtable<string, StyleManager>( 3 );
			}

			internal string Name
			{
				get
				{
					return this.name;
				}
			}

			internal StyleLibraryInfo LibraryInfo
			{
				get
				{
					return this.styleLibrary;
				}
				set
				{
					this.styleLibrary = value;
				}
			}

			internal int Version
			{
				get
				{
					return this.version;
				}
				set
				{
					this.version = value;
				}
			}

			internal string DefaultStyleSetName
			{
				get
				{
					return this.defaultStyleName;
				}
				set
				{
					this.defaultStyleName = value;
				}
			}

			internal string DesignerDefaultStyleSetName
			{
				get
				{
					return this.designerDefaultStyleSetName;
				}
				set
				{
					this.designerDefaultStyleSetName = value;
				}
			}

			internal int UseDesignerDefaultStyleCount
			{
				get
				{
					return this.useDesignerDefaultStyleCount;
				}
				set
				{
					this.useDesignerDefaultStyleCount = value;
				}
			}

			internal bool UseDesignerDefaultStyleSetName
			{
				get
				{
					return this.useDesignerDefaultStyleCount > 0;
				}
			}

			internal int StyleVersion
			{
				get
				{
					return this.version + StyleManager.globalStyleVersion;
				}
			}

			internal StyleManager GetStyleManager( string name )
			{
				StyleManager instance;
				if ( !this.styleManagers.TryGetValue( name, out instance ) )
				{
					instance = new StyleManager( name, this );
					this.styleManagers.Add( name, instance );
				}

				return instance;
			}
		}
		#endregion //StyleSetLibrary

		#endregion //Private Classes
        #region Events

        /// <summary>
        /// Occurs when application has changed. Read-only.
        /// </summary>
        public static event StyleChangedEventHandler StyleChanged
        {
            add { StyleManager.styleChangedDelegate.AddHandler( value ); }
            remove { StyleManager.styleChangedDelegate.RemoveHandler( value ); }
        }

		internal static event AssemblyStyleInfoLoadedEventHandler AssemblyStyleInfoLoaded
		{
			add
			{
				try
				{
					System.Threading.Monitor.Enter( EventLock );
					if (StyleManager.assemblyStyleInfoLoadedDelegate == null)
					{
						StyleManager.assemblyStyleInfoLoadedDelegate = value;
					}
					else
					{
						StyleManager.assemblyStyleInfoLoadedDelegate = (AssemblyStyleInfoLoadedEventHandler)System.Delegate.Combine(StyleManager.assemblyStyleInfoLoadedDelegate, value);
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( EventLock );
				}
			}
			remove
			{
				try
				{
					System.Threading.Monitor.Enter( EventLock );
					if ( StyleManager.assemblyStyleInfoLoadedDelegate != null )
					{
						StyleManager.assemblyStyleInfoLoadedDelegate = (AssemblyStyleInfoLoadedEventHandler)System.Delegate.Remove( StyleManager.assemblyStyleInfoLoadedDelegate, value );
					}
				}
				finally
				{
					System.Threading.Monitor.Exit( EventLock );
				}
			}
		}

        /// <summary>
        /// Event triggered when the application style has changed.
        /// </summary>
        /// <param name="styleLibraryName">Name of the library. Can be null</param>
        private static void OnStyleChanged( string styleLibraryName )
        {
            StyleManager.OnStyleChanged(new StyleChangedEventArgs( StyleManager.DefaultLibraryId == styleLibraryName ? string.Empty : styleLibraryName ) );
        }

        /// <summary>
        /// Event triggered when the application style has changed.
        /// </summary>
        private static void OnStyleChanged( StyleChangedEventArgs e )
        {
            StyleManager.styleChangedDelegate.Invoke( null, e );
        }

		/// <summary>
		/// Raises the AssemblyStyleInfoLoaded event.
		/// </summary>
		private static void OnAssemblyStyleInfoLoaded(AssemblyStyleInfoLoadedEventArgs e)
		{
			AssemblyStyleInfoLoadedEventHandler assemblyStyleInfoLoadedDelegateCopy = StyleManager.assemblyStyleInfoLoadedDelegate;

			if (assemblyStyleInfoLoadedDelegateCopy != null)
			{
				assemblyStyleInfoLoadedDelegateCopy(null, e);
			}
		}

        #endregion //Events
    }
}
