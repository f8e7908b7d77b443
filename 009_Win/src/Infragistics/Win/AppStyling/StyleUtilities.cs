/*
 * Static helpers for application styling, covering several related jobs. They hold the tag names
 * for the styling XML, a lazily built table of default values per property, and a table built once
 * in the static constructor that maps tags to AppearancePropFlags. The Parse methods and
 * ValueToXmlString convert property values to and from strings with the invariant culture; images,
 * custom cursors and custom glyph infos fall back to base64 binary serialization.
 * CreateRegisteredStyleInfo scans the loaded assemblies for AssemblyStyleInfoAttribute, creates
 * the named AssemblyStyleInfo types and links their roles, components and shared objects into one
 * RegisteredStyleInfo. The bit helpers treat an object[] as packed storage with one slot per set
 * flag bit in ascending bit order, and CalculateResolvedValue chooses between style, control and
 * default values by ResolutionOrder.
 */
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System;
using System.ComponentModel;
using System.Linq;

using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Serialization;
using Binder = Infragistics.Win.Serialization.Binder;

namespace Infragistics.Win.AppStyling
{
    /// <summary>
    /// Shared support methods relating to Application Styling.
    /// </summary>
	public partial class StyleUtilities
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated; every field and method
		/// shown here is static.
		/// </summary>
		private StyleUtilities() { }

		/// <summary>
		/// These are the literal element and attribute names of the styling XML, so renaming a
		/// value changes which names are written and matched.
		/// </summary>
		internal const string StyleSetsTag = "styleSets";
		internal const string StyleSetTag = "styleSet";
		internal const string NameTag = "name";
		internal const string ResolutionOrderTag = "resolutionOrder";
		internal const string ViewStyleTag = "viewStyle";
		internal const string ComponentStyleTag = "componentStyle";
		internal const string StyleTag = "style";
		internal const string StateTag = "state";
		internal const string PropertyTag = "property";
		internal const string ValueTag = "value";
		internal const string StatesTag = "states";
		internal const string PropertiesTag = "properties";
		internal const string ComponentStylesTag = "componentStyles";
		internal const string StylesTag = "styles";
		internal const string ResourceTag = "resource";
		internal const string ResourcesTag = "resources";
		internal const string StyleLibraryTag = "styleLibrary";
		internal const string SharedObjectTag = "sharedObject";
		internal const string SharedObjectsTag = "sharedObjects";
		internal const string TargetComponentTag = "targetComponent";
		internal const string TargetComponentsTag = "targetComponents";
		internal const string DefaultStyleSetTag = "defaultStyleSet";
		internal const string BasedOnTag = "basedOn";
		internal const string CategoryTag = "category";

		internal const string BorderStyleTag				= "borderStyle";
		internal const string ButtonStyleTag				= "buttonStyle";
		internal const string UseOsThemesTag				= "useOsThemes";
		internal const string UseFlatModeTag				= "useFlatMode";
		internal const string HeaderStyleTag				= "headerStyle";

		/// <summary>
		/// RoleTag is not in appearanceAttribTable, but every tag from BackColorTag through
		/// ImageBackgroundDisabledTag is added to it by the static constructor, one flag each.
		/// </summary>
		internal const string RoleTag						= "role";
		internal const string BackColorTag					= "backColor";
		internal const string BackColor2Tag					= "backColor2";
		internal const string BackColorDisabledTag			= "backColorDisabled";
		internal const string BackColorDisabled2Tag			= "backColorDisabled2";
		internal const string ForeColorTag					= "foreColor";
		internal const string ForeColorDisabledTag			= "foreColorDisabled";
		internal const string BorderColorTag				= "borderColor";
		internal const string BorderColor2Tag				= "borderColor2";
		internal const string BorderColor3DBaseTag          = "borderColor3DBase";
		internal const string AlphaLevelTag					= "alphaLevel";
		internal const string BackColorAlphaTag				= "backColorAlpha";
		internal const string BorderAlphaTag				= "borderAlpha";
		internal const string ForegroundAlphaTag			= "foregroundAlpha";
		internal const string ImageAlphaTag					= "imageAlpha";
		internal const string ImageBackgroundAlphaTag		= "imageBackgroundAlpha";
        internal const string ThemedElementAlphaTag         = "themedElementAlpha";

        internal const string BackGradientAlignmentTag      = "backGradientAlignment";
		internal const string BackGradientStyleTag			= "backGradientStyle";
		internal const string BackHatchStyleTag				= "backHatchStyle";
		internal const string ImageBackgroundOriginTag		= "imageBackgroundOrigin";
		internal const string ImageBackgroundStyleTag		= "imageBackgroundStyle";
		/// <summary>
		/// The value is longer than the constant's name; the value "imageBackgroundStretchMargins"
		/// is the string that is stored and looked up.
		/// </summary>
		internal const string ImageBackgroundStretchTag     = "imageBackgroundStretchMargins";

		internal const string FontNameTag					= "fontName";
		internal const string FontBoldTag					= "fontBold";
		internal const string FontItalicTag					= "fontItalic";
		internal const string FontStrikeoutTag				= "fontStrikeout";
		internal const string FontUnderlineTag				= "fontUnderline";
		internal const string FontSizeTag					= "fontSize";
		internal const string ImageHAlignTag				= "imageHAlign";
		internal const string ImageVAlignTag				= "imageVAlign";
		internal const string TextHAlignTag					= "textHAlign";
		internal const string TextVAlignTag					= "textVAlign";
		internal const string TextTrimmingTag				= "textTrimming";
		internal const string CursorTag						= "cursor";
		internal const string ImageTag = "image";
		internal const string ImageBackgroundTag			= "imageBackground";
        internal const string ImageBackgroundDisabledTag    = "imageBackgroundDisabled";

		internal const string AnnotationTag					= "annotation";
		internal const string AuthorTag						= "author";
		internal const string DescriptionTag				= "description";
		internal const string CopyrightTag					= "copyright";
		internal const string PermittedUsageTag				= "permittedUsage";
		internal const string VersionTag					= "version";
		internal const string LastModifiedTag				= "lastModified";

        internal const string ColorCategoryTag              = "colorCategory";
        internal const string ColorCategoriesTag            = "colorCategories";

        internal const string Office2007ColorSchemeTag      = "office2007ColorScheme";
        internal const string Office2007CustomBlendColorTag = "office2007CustomBlendColor";

        internal const string CheckBoxGlyphInfoTag          = "checkBoxGlyphInfo";
        internal const string RadioButtonGlyphInfoTag       = "radioButtonGlyphInfo";

        /// <summary>
        /// Maps each appearance attribute tag to its single AppearancePropFlags bit. It is filled
        /// only in the static constructor and only read afterwards, through
        /// GetAppearancePropFromAttribute, so lookups from several threads never see a partly
        /// filled table.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, AppearancePropFlags> appearanceAttribTable;

		/// <summary>
		/// A sentinel created once per process from a new GUID.
		/// SynchronizeComponentRoleSettingsOnChildren compares against it by reference to tell that
		/// no style library name was passed.
		/// </summary>
		private static readonly string UnspecifiedName;

		internal const string ClipboardFormat_Resource = "AppStyling Resource";

		#region Designer Style Library Names

		/// <summary>
		/// The name of the style library in which all the default designer styles are stored.
		/// </summary>
		public const string DesignerStyleLibraryName = "InfragisticsDesignerStyleLibrary";

		#endregion // Designer Style Library Names

        #region Static Property setting helpers

        /// <summary>
        /// Stays null until DefaultValues is first read.
        /// </summary>
        private static System.Collections.Generic.Dictionary<System.Enum, object> defaultValues;

        /// <summary>
        /// Uses double-checked locking. The unlocked null test skips the lock once the table
        /// exists, and the second test inside the lock stops two threads that both saw null from
        /// building the table twice.
        /// </summary>
        private static System.Collections.Generic.Dictionary<System.Enum, object> DefaultValues
        {
            get
            {
                if (StyleUtilities.defaultValues == null)
                {
                    lock (StyleUtilities.DefaultValueLock)
                    {
                        if (StyleUtilities.defaultValues == null)
                        {
                            StyleUtilities.defaultValues = StyleUtilities.CreateDefaultValues();
                        }
                    }
                }
                return StyleUtilities.defaultValues;
            }
        }

        /// <summary>
        /// Static field initializers run before any static member is used, so this object is
        /// non-null whenever DefaultValues locks on it, even though it is declared after the
        /// property.
        /// </summary>
        private static object DefaultValueLock = new object();

        #region CreateDefaultValues
        /// <summary>
        /// Keys of two enum types (AppearancePropFlags and StyleProperty) share one table, boxed as
        /// System.Enum. Boxed enums compare by type as well as value, so a StyleProperty and an
        /// AppearancePropFlags with the same number are separate keys.
        /// </summary>
        private static System.Collections.Generic.Dictionary<System.Enum, object> CreateDefaultValues()
        {
            Dictionary<Enum, object> dictionary = new Dictionary<Enum, object>(32);
            // A chained indexer assignment gives every listed key the same value; Color.Empty
            // marks an unset color.
            dictionary[AppearancePropFlags.BackColor] = dictionary[AppearancePropFlags.BackColor2] = dictionary[AppearancePropFlags.BackColorDisabled] = dictionary[AppearancePropFlags.BackColorDisabled2] = dictionary[AppearancePropFlags.ForeColor] = dictionary[AppearancePropFlags.ForeColorDisabled] = dictionary[AppearancePropFlags.BorderColor] = dictionary[AppearancePropFlags.BorderColor2] = dictionary[AppearancePropFlags.BorderColor3DBase] = Color.Empty;
            // Stored as a boxed short. Callers comparing with object.Equals must also use a short:
            // a boxed int 0 would not be equal.
            dictionary[AppearancePropFlags.AlphaLevel] = (short)0;
            dictionary[AppearancePropFlags.BackColorAlpha] = dictionary[AppearancePropFlags.BorderAlpha] = dictionary[AppearancePropFlags.ForegroundAlpha] = dictionary[AppearancePropFlags.ImageAlpha] = dictionary[AppearancePropFlags.ImageBackgroundAlpha] = dictionary[AppearancePropFlags.ThemedElementAlpha] = Alpha.Default;
            dictionary[AppearancePropFlags.BackGradientAlignment] = GradientAlignment.Default;
            dictionary[AppearancePropFlags.BackGradientStyle] = GradientStyle.Default;
            dictionary[AppearancePropFlags.BackHatchStyle] = BackHatchStyle.Default;
            dictionary[AppearancePropFlags.ImageBackgroundOrigin] = ImageBackgroundOrigin.Relative;
            dictionary[AppearancePropFlags.ImageBackgroundStyle] = ImageBackgroundStyle.Default;
            dictionary[AppearancePropFlags.FontName] = string.Empty;
            dictionary[AppearancePropFlags.FontBold] = dictionary[AppearancePropFlags.FontItalic] = dictionary[AppearancePropFlags.FontStrikeout] = dictionary[AppearancePropFlags.FontUnderline] = DefaultableBoolean.Default;
            dictionary[AppearancePropFlags.FontSize] = 0f;
            dictionary[AppearancePropFlags.ImageHAlign] = dictionary[AppearancePropFlags.TextHAlign] = HAlign.Default;
            dictionary[AppearancePropFlags.ImageVAlign] = dictionary[AppearancePropFlags.TextVAlign] = VAlign.Default;
            dictionary[AppearancePropFlags.TextTrimming] = TextTrimming.Default;
            dictionary[StyleProperty.BorderStyle] = UIElementBorderStyle.Default;
            dictionary[StyleProperty.ButtonStyle] = UIElementButtonStyle.Default;
            // These four keys are present with a null value. A null from GetDefaultValue is
            // therefore a real default, while a key that is absent makes the indexer throw.
            dictionary[AppearancePropFlags.Image] = dictionary[AppearancePropFlags.Cursor] = dictionary[AppearancePropFlags.ImageBackgroundDisabled] = dictionary[AppearancePropFlags.ImageBackground] = null;
            // ParseStretchMargins compares parsed margins against this entry to decide whether to
            // return null.
            dictionary[AppearancePropFlags.ImageBackgroundStretchMargins] = ImageBackgroundStretchMargins.Empty;
            return dictionary;
        }
        #endregion //CreateDefaultValues

        /// <summary>
        /// Uses the dictionary indexer, so a flag with no entry, such as a combination of several
        /// flags, throws KeyNotFoundException instead of returning null.
        /// </summary>
        internal static object GetDefaultValue(AppearancePropFlags property)
        {
            return DefaultValues[property];
        }

        internal static object GetDefaultValue(StyleProperty property)
        {
            return DefaultValues[property];
        }
        #endregion //Static Property setting helpers

        #region Static Constructor
        /// <summary>
        /// Runs once, before the first use of any static member. It builds UnspecifiedName and
        /// appearanceAttribTable before any lookup can reach them.
        /// </summary>
        static StyleUtilities()
		{
			// A fresh GUID string makes it very unlikely that a real library name equals the
			// sentinel in content; the check that uses it compares references anyway.
			Guid unique = Guid.NewGuid();
			UnspecifiedName = unique.ToString();

			// Setup the attribute table
			//
			appearanceAttribTable = new System.Collections.Generic.Dictionary<string, AppearancePropFlags>(32);

			appearanceAttribTable.Add(BackColorTag, AppearancePropFlags.BackColor);
			appearanceAttribTable.Add(ForeColorTag, AppearancePropFlags.ForeColor);
			appearanceAttribTable.Add(BorderColorTag, AppearancePropFlags.BorderColor);
			appearanceAttribTable.Add(FontNameTag, AppearancePropFlags.FontName);
			appearanceAttribTable.Add(TextHAlignTag, AppearancePropFlags.TextHAlign);
			appearanceAttribTable.Add(TextVAlignTag, AppearancePropFlags.TextVAlign);
			appearanceAttribTable.Add(ImageHAlignTag, AppearancePropFlags.ImageHAlign);
			appearanceAttribTable.Add(ImageVAlignTag, AppearancePropFlags.ImageVAlign);
			appearanceAttribTable.Add(ImageTag, AppearancePropFlags.Image);
			appearanceAttribTable.Add(ImageBackgroundOriginTag, AppearancePropFlags.ImageBackgroundOrigin);
			appearanceAttribTable.Add(ImageBackgroundStyleTag, AppearancePropFlags.ImageBackgroundStyle);
			appearanceAttribTable.Add(ImageBackgroundTag, AppearancePropFlags.ImageBackground);
			appearanceAttribTable.Add(ImageBackgroundAlphaTag, AppearancePropFlags.ImageBackgroundAlpha);
			appearanceAttribTable.Add(ImageAlphaTag, AppearancePropFlags.ImageAlpha);
			appearanceAttribTable.Add(AlphaLevelTag, AppearancePropFlags.AlphaLevel);
			appearanceAttribTable.Add(BackColorAlphaTag, AppearancePropFlags.BackColorAlpha);
			appearanceAttribTable.Add(ForegroundAlphaTag, AppearancePropFlags.ForegroundAlpha);
			appearanceAttribTable.Add(BorderAlphaTag, AppearancePropFlags.BorderAlpha);
			appearanceAttribTable.Add(ForeColorDisabledTag, AppearancePropFlags.ForeColorDisabled);
			appearanceAttribTable.Add(BackColorDisabledTag, AppearancePropFlags.BackColorDisabled);
			appearanceAttribTable.Add(FontBoldTag, AppearancePropFlags.FontBold);
			appearanceAttribTable.Add(FontItalicTag, AppearancePropFlags.FontItalic);
			appearanceAttribTable.Add(FontUnderlineTag, AppearancePropFlags.FontUnderline);
			appearanceAttribTable.Add(FontStrikeoutTag, AppearancePropFlags.FontStrikeout);
			appearanceAttribTable.Add(FontSizeTag, AppearancePropFlags.FontSize);
			appearanceAttribTable.Add(BackColor2Tag, AppearancePropFlags.BackColor2);
			appearanceAttribTable.Add(BackColorDisabled2Tag, AppearancePropFlags.BackColorDisabled2);
			appearanceAttribTable.Add(BackGradientStyleTag, AppearancePropFlags.BackGradientStyle);
			appearanceAttribTable.Add(TextTrimmingTag, AppearancePropFlags.TextTrimming);
			appearanceAttribTable.Add(BorderColor3DBaseTag, AppearancePropFlags.BorderColor3DBase);
            appearanceAttribTable.Add(ThemedElementAlphaTag, AppearancePropFlags.ThemedElementAlpha);
			appearanceAttribTable.Add(BackHatchStyleTag, AppearancePropFlags.BackHatchStyle);
            appearanceAttribTable.Add(BackGradientAlignmentTag, AppearancePropFlags.BackGradientAlignment);
            appearanceAttribTable.Add(ImageBackgroundStretchTag, AppearancePropFlags.ImageBackgroundStretchMargins);
            appearanceAttribTable.Add(CursorTag, AppearancePropFlags.Cursor);
            appearanceAttribTable.Add(ImageBackgroundDisabledTag, AppearancePropFlags.ImageBackgroundDisabled);
            appearanceAttribTable.Add(BorderColor2Tag, AppearancePropFlags.BorderColor2); 

            // In debug builds, checks that the number of defined AppearancePropFlags values equals
            // the number of mapped tags. Adding an enum member without a matching Add above trips
            // it.
            Array allAppearancePropFlagsVals = Enum.GetValues(typeof(AppearancePropFlags));
            System.Diagnostics.Debug.Assert( allAppearancePropFlagsVals.Length == appearanceAttribTable.Count );
        }

        #endregion //Static Constructor

		#region Culture and comparer

		/// <summary>
		/// Invariant culture is used for all parsing and formatting, so stored strings read back
		/// the same on any machine locale; for example, 1.5f is written as "1.5" even where the
		/// decimal separator is a comma.
		/// </summary>
		internal static System.Globalization.CultureInfo CultureInfo
		{
			get { return System.Globalization.CultureInfo.InvariantCulture; }
		}

		/// <summary>
		/// Unlike CultureInfo above, this comparer is culture-sensitive. CreateRegisteredStyleInfo
		/// uses it to sort and de-duplicate role names through RemoveDuplicates.
		/// </summary>
		internal static IComparer<string> StringComparer
		{
			get { return System.StringComparer.CurrentCulture; }
		}

		#endregion // Culture and comparer

		/// <summary>
		/// An ordinal, case-sensitive comparison; two nulls are equal, and null never equals a
		/// non-null string.
		/// </summary>
		internal static bool AreEqual(string x, string y)
		{
			return x == y;
		}

		/// <summary>
		/// Hides object.Equals(object, object) inside this class. Two Colors are compared with the
		/// Color == operator, which also looks at the name and known-color state, so Color.Red and
		/// Color.FromArgb(255, 255, 0, 0) are unequal. Other values go to object.Equals, which
		/// returns true for two nulls.
		/// </summary>
		internal new static bool Equals(object x, object y)
		{
			if (x is Color && y is Color)
				return (Color)x == (Color)y;

			return object.Equals(x, y);
		}

		/// <summary>
		/// A linear search that returns the first property whose PropertyName matches exactly and
		/// case-sensitively. It returns null when the array is null or nothing matches.
		/// </summary>
		internal static AppStyleProperty FindProperty(string propertyName, AppStyleProperty[] properties)
		{
			AppStyleProperty property = null;

			if (properties != null)
			{
				for (int i = 0; i < properties.Length; i++)
				{
					if (AreEqual(propertyName, properties[i].PropertyName))
					{
						property = properties[i];
						break;
					}
				}
			}

			return property;
		}

        /// <summary>
        /// Passes no type-descriptor context and the invariant culture, so the converter's results
        /// do not depend on the current thread's culture.
        /// </summary>
        internal static object ConvertFromString(TypeConverter converter, string value)
        {
            return converter.ConvertFromString(null, CultureInfo, value);
        }

        internal static string ConvertToString(TypeConverter converter, object value)
        {
            return converter.ConvertToString(null, CultureInfo, value);
        }

		/// <summary>
		/// Adds the shared object, then recursively adds the ones named in its
		/// RelatedSharedObjects. The Contains check runs before the recursion, so it both stops
		/// duplicates and ends cycles: if A names B and B names A, the pass for B finds A already
		/// present and stops. Related names that are null or not in the table are skipped.
		/// </summary>
		private static void AddSharedObjectHelper(ComponentRoleInfo componentRole, SharedObjectInfo sharedObjectToAdd, StyleHashtable<string, SharedObjectInfo> sharedObjectInfoTable)
		{
			if (!componentRole.SharedObjects.Contains(sharedObjectToAdd))
			{
				componentRole.SharedObjects.Add(sharedObjectToAdd);

				// Also add all the shared objects that this one is related to.
				if (sharedObjectToAdd.Info.RelatedSharedObjects != null)
				{
					for (int i = 0; i < sharedObjectToAdd.Info.RelatedSharedObjects.Length; i++)
					{
						string relatedName = sharedObjectToAdd.Info.RelatedSharedObjects[i];
						SharedObjectInfo relatedInfo;

						if (relatedName != null && sharedObjectInfoTable.TryGetValue(relatedName, out relatedInfo))
							AddSharedObjectHelper(componentRole, relatedInfo, sharedObjectInfoTable);
					}
				}
			}
		}

		/// <summary>
		/// Collects into roles the RelatedRoles of sharedInfo and of every shared object registered
		/// for one of its ObjectType's base types, walking up to object. addedSharedObjects works
		/// as a visited set, so each SharedObjectInfo adds its roles at most once per top-level
		/// call, even though each recursive call walks its own base chain again. roles can still
		/// hold the same name twice when two definitions list it, so the caller removes duplicates.
		/// </summary>
		private static void AddSharedObjectRoles(SharedObjectInfo sharedInfo, List<string> roles, StyleHashtable<SharedObjectInfo, SharedObjectInfo> addedSharedObjects, StyleHashtable<string, SharedObjectInfo> sharedObjectInfoTable, StyleHashtable<Type, SharedObjectInfo> sharedObjectInfoTypeTable)
		{
			if (addedSharedObjects.ContainsKey(sharedInfo))
				return;

			addedSharedObjects.Add(sharedInfo, sharedInfo);

			SharedObjectDefinition def = sharedInfo.Info;

			if (def.RelatedRoles != null)
				roles.AddRange(def.RelatedRoles);

			// Include the roles of the shared objects registered for the base types.
			for (Type baseType = def.ObjectType.BaseType; baseType != null; baseType = baseType.BaseType)
			{
				SharedObjectInfo baseInfo;

				if (sharedObjectInfoTypeTable.TryGetValue(baseType, out baseInfo))
					AddSharedObjectRoles(baseInfo, roles, addedSharedObjects, sharedObjectInfoTable, sharedObjectInfoTypeTable);
			}
		}

        /// <summary>
        /// Returns an empty array for a null input. Types that cannot be created, or that are not
        /// AssemblyStyleInfo, are dropped, so the result can be shorter than the input and holds no
        /// nulls.
        /// </summary>
        internal static AssemblyStyleInfo[] CreateAssemblyStyleInfos(System.Type[] assemblyStyleInfoTypes)
		{
			List<AssemblyStyleInfo> assemblyInfos = new List<AssemblyStyleInfo>();

			if (assemblyStyleInfoTypes != null)
			{
				foreach (Type assemblyInfoType in assemblyStyleInfoTypes)
				{
					AssemblyStyleInfo assemblyInfo = CreateAssemblyInfo(assemblyInfoType);

					if (assemblyInfo != null)
						assemblyInfos.Add(assemblyInfo);
				}
			}

			return assemblyInfos.ToArray();
		}

		/// <summary>
		/// The as cast gives null for a type that is not an AssemblyStyleInfo. Any exception from
		/// Activator.CreateInstance, for example for a null type or one without a public
		/// parameterless constructor, is caught and also gives null.
		/// </summary>
		private static AssemblyStyleInfo CreateAssemblyInfo(Type assemblyInfoType)
		{
			try
			{
				return Activator.CreateInstance(assemblyInfoType) as AssemblyStyleInfo;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Like the other Create methods below, this starts from an empty StyleHashtable and fills
		/// it with the matching Update method, so the Update methods can later add more assemblies
		/// to an existing table.
		/// </summary>
		internal static StyleHashtable<string, AppStyleProperty[]> CreateCustomPropertyTable(AssemblyStyleInfo[] assemblyInfos)
		{
			StyleHashtable<string, AppStyleProperty[]> customProperties = CreateHashtable<string, AppStyleProperty[]>();
			UpdateCustomPropertyTable(customProperties, assemblyInfos);
            return customProperties;
		}

		internal static StyleHashtable<object, object> CreateSharedCustomPropertyTable(AssemblyStyleInfo[] assemblyInfos)
		{
			StyleHashtable<object, object> hashtable = CreateHashtable<object, object>();
			UpdateSharedCustomPropertyTable(hashtable, assemblyInfos);
            return hashtable;
		}

        /// <summary>
        /// Returns a table with the default key comparer of StyleHashtable, which treats Color keys
        /// specially.
        /// </summary>
        internal static StyleHashtable<TKey, TValue> CreateHashtable<TKey, TValue>()
		{
			return new StyleHashtable<TKey, TValue>();
		}

        internal static StyleHashtable<TKey, TValue> CreateHashtable<TKey, TValue>(int capacity)
        {
            return new StyleHashtable<TKey, TValue>(capacity);
        }

		internal static StyleHashtable<string, string> CreateRoleHierarchy(AssemblyStyleInfo[] assemblyInfos)
		{
			StyleHashtable<string, string> roleHierarchy = StyleUtilities.CreateHashtable<string, string>();
			UpdateRoleHierarchy(roleHierarchy, assemblyInfos);
            return roleHierarchy;
		}

		/// <summary>
		/// Builds the whole registration catalog in several passes. It first gathers definitions
		/// from every loaded AssemblyStyleInfo into name and type tables. Then it builds the role
		/// tree, creates one SharedObjectInfo per shared-object definition, and creates
		/// ComponentRoleInfos with their related roles and shared objects. Next it fills each
		/// shared object's related components and related roles. Finally it sorts the three lists.
		/// </summary>
		internal static RegisteredStyleInfo CreateRegisteredStyleInfo()
		{
			RegisteredStyleInfo info = new RegisteredStyleInfo();

			// Create a table to hold all of the roles defined by the components, and finish loading
			// the assemblies with the SharedObjectDefinitions
			StyleHashtable<string, UIRoleDefinition> roleDefinitionTable = StyleUtilities.CreateHashtable<string, UIRoleDefinition>();
			StyleHashtable<string, ComponentRoleDefinition> componentRoleDefinitionTable = StyleUtilities.CreateHashtable<string, ComponentRoleDefinition>();
			StyleHashtable<string, SharedObjectDefinition> sharedObjectDefinitionTable = StyleUtilities.CreateHashtable<string, SharedObjectDefinition>();
			StyleHashtable<Type, SharedObjectDefinition> sharedObjectDefinitionTypeTable = StyleUtilities.CreateHashtable<Type, SharedObjectDefinition>();
			StyleHashtable<string, SharedObjectInfo> sharedObjectInfoTable = StyleUtilities.CreateHashtable<string, SharedObjectInfo>();
			StyleHashtable<Type, SharedObjectInfo> sharedObjectInfoTypeTable = StyleUtilities.CreateHashtable<Type, SharedObjectInfo>();
			StyleHashtable<string, ComponentRoleInfo> compRoleInfoTable = StyleUtilities.CreateHashtable<string, ComponentRoleInfo>();
			// Gathers from all assemblies currently loaded in the AppDomain, so an assembly loaded
			// after this call contributes nothing to the result.
			Type[] assemblyInfoTypes = GetLoadedAssemblyInfoTypes();
			AssemblyStyleInfo[] loadedAssemblies = StyleUtilities.CreateAssemblyStyleInfos(assemblyInfoTypes);

			foreach (AssemblyStyleInfo assemblyInfo in loadedAssemblies)
			{
				if (assemblyInfo != null)
				{
					UIRoleDefinition[] roles = assemblyInfo.GetRoles();
					if (roles != null)
					{
						foreach (UIRoleDefinition role in roles)
						{
							if (role != null)
								roleDefinitionTable.Add(role.Name, role);
						}
					}

					ComponentRoleDefinition[] components = assemblyInfo.GetComponents();
					if (components != null)
					{
						foreach (ComponentRoleDefinition comp in components)
						{
                            // The first definition for a component name wins; later ones with the
                            // same name are skipped.
                            if (!componentRoleDefinitionTable.ContainsKey(comp.Name))
							    componentRoleDefinitionTable.Add(comp.Name, comp);
						}
					}

					SharedObjectDefinition[] sharedObjects = assemblyInfo.GetSharedObjects();
					if (sharedObjects != null)
					{
						foreach (SharedObjectDefinition sharedObject in sharedObjects)
						{
							// A shared-object definition is kept only when both its ObjectType and
							// its Name are new. This keeps the type table and the name table
							// holding exactly the same definitions, one to one, which lets the
							// Adds at the next step never throw.
							if (!sharedObjectDefinitionTypeTable.ContainsKey(sharedObject.ObjectType))
							{
								if (!sharedObjectDefinitionTable.ContainsKey(sharedObject.Name))
								{
									sharedObjectDefinitionTypeTable.Add(sharedObject.ObjectType, sharedObject);
									sharedObjectDefinitionTable.Add(sharedObject.Name, sharedObject);
								}
							}
						}
					}
				}
			}


			// First, create the role trees, and save them in a table so the second pass can
			// set the links
			StyleHashtable<string, RoleNode> roleNodeTable = StyleUtilities.CreateHashtable<string, RoleNode>();
			// Roles are visited in dictionary order. CreateRoleNode builds a role's base chain
			// first, and returns early for a role that an earlier call already built as someone's
			// base.
			System.Collections.IDictionaryEnumerator roleNodeTableEnum = (System.Collections.IDictionaryEnumerator)roleDefinitionTable.GetEnumerator();

			while (roleNodeTableEnum.MoveNext())
			{
				UIRoleDefinition role = (UIRoleDefinition)roleNodeTableEnum.Value;

				CreateRoleNode( roleNodeTable,  roleDefinitionTable, role, info.RootRoles);
			}

			// Setup the SharedObjectInfo list
			foreach (SharedObjectDefinition def in sharedObjectDefinitionTable.Values)
			{
				// The same SharedObjectInfo instance is stored in the list and in both lookup
				// tables, so the links added later through either table show up in
				// info.SharedObjects.
				SharedObjectInfo info2 = new SharedObjectInfo(def);
				info.SharedObjects.Add(info2);
				sharedObjectInfoTable.Add(def.Name, info2);
				sharedObjectInfoTypeTable.Add(def.ObjectType, info2);
			}

			// Setup the list of Shared Object Infos that are embeddable editors
			StyleHashtable<SharedObjectInfo, SharedObjectInfo> allEditors = StyleUtilities.CreateHashtable<SharedObjectInfo, SharedObjectInfo>();
			foreach (SharedObjectDefinition def in sharedObjectDefinitionTable.Values)
			{
				if (def != null && typeof(EmbeddableEditorBase).IsAssignableFrom(def.ObjectType))
				{
					// This lookup always succeeds, because every definition in
					// sharedObjectDefinitionTable got an entry in the loop above.
					sharedObjectInfoTable.TryGetValue(def.Name, out SharedObjectInfo info2);
					if (!allEditors.ContainsKey(info2))
						allEditors[info2] = info2;
				}
			}


			// Set up the ComponentRoleInfos
			foreach (ComponentRoleDefinition componentDef in componentRoleDefinitionTable.Values)
			{
				ComponentRoleInfo compRoleInfo = new ComponentRoleInfo(componentDef);

				info.ComponentRoles.Add(compRoleInfo);
				compRoleInfoTable.Add(compRoleInfo.Name, compRoleInfo);

				if (null != componentDef.RelatedRoles)
				{
					// The names are copied before de-duplication so the definition's own array is
					// not changed. Names with no role node are dropped silently.
					List<string> roleNames = new List<string>(componentDef.RelatedRoles);
					// RemoveDuplicates sorts the list, so the order of RelatedRoles follows
					// StringComparer order, not the order the definition listed them in.
					RemoveDuplicates(roleNames, StringComparer);


					foreach (string roleName in roleNames)
					{
						if (roleNodeTable.TryGetValue(roleName, out RoleNode roleNode))
							compRoleInfo.RelatedRoles.Add(roleNode);
					}
				}

				// Starts from the definition's flag and can be raised to true below by the editor
				// checks. It is never cleared.
				bool usesToolTips = componentDef.UsesToolTips;

				// If the UIElement/Component has an embeddable editor, then add this editor's SharedObjectInfo (and all the 
				// SharedObjectInfos that this editor is related to) to the related components collection.
				if (componentDef.EditorType != null)
				{
					// Compared by reference with the AllEditors marker type. In that case every
					// editor's shared object, and its related ones, is added.
					if (componentDef.EditorType == ComponentRoleDefinition.AllEditors)
					{
						foreach (SharedObjectInfo info2 in allEditors.Values)
							AddSharedObjectHelper(compRoleInfo, info2, sharedObjectInfoTable);

						// "All editors" inlcudes cell elements which use scroll bars (combo and list).
						usesToolTips = true;
					}
					else
					{
						// First check if it's derived from EditorWithText.
						//
						System.Type currentEditorType = componentDef.EditorType;
						
						// If this editor is derived from EditorWithText, then this component uses tooltips
						// as the editors we provide use tooltips.
						if ( null != currentEditorType && typeof(EditorWithText).IsAssignableFrom(currentEditorType) )
							usesToolTips = true;

						// Walks from the editor type up through its base types and adds the first
						// one that has a registered shared object. For example, for an editor type
						// X derived from EditorWithText with no shared object of its own,
						// EditorWithText's is used if registered. The loop ends when it reaches
						// EmbeddableEditorBase, whose own entry is never checked; this relies on
						// the editor type deriving from it.
						do
						{
							if (sharedObjectInfoTypeTable.TryGetValue(currentEditorType, out SharedObjectInfo info2))
							{
								// If we find a SharedObject info in the mapping table that matches the Editor type exposed by the
								// component, then add that SharedObject info and all it's related SharedObject infos to the 
								// component role related SharedObjectInfo collection.
								AddSharedObjectHelper(compRoleInfo, info2, sharedObjectInfoTable);
								break;
							}

							currentEditorType = currentEditorType.BaseType;
						}
						while (currentEditorType != typeof(EmbeddableEditorBase));
					}
				}

				// The indexer needs a shared object registered under the exact name "ScrollBar"
				// and throws KeyNotFoundException otherwise. The same holds for "ToolTip" below.
				if (componentDef.UsesScrollbars)
					AddSharedObjectHelper(compRoleInfo, sharedObjectInfoTable["ScrollBar"], sharedObjectInfoTable);

				if (usesToolTips)
					AddSharedObjectHelper(compRoleInfo, sharedObjectInfoTable["ToolTip"], sharedObjectInfoTable);

				// Fill out this component role's collection of  related shared objects by resolving
				// the componentDefs collection of SharedObject names.
				if (componentDef.SharedObjects != null)
				{
					// Names declared directly on the component. Null names and names without a
					// registered shared object are skipped; the helper ignores ones already added
					// through the editor, scrollbar or tooltip paths.
					for (int i = 0; i < componentDef.SharedObjects.Length; i++)
					{
						string objectName = componentDef.SharedObjects[i];

						if (objectName != null)
						{
							if (sharedObjectInfoTable.TryGetValue(objectName, out SharedObjectInfo info2))
								AddSharedObjectHelper(compRoleInfo, info2, sharedObjectInfoTable);
						}
					}
				}
			}

			// SharedObjectInfos have a collection of related ComponentRoleInfos.  Now that we've setup the
			// ComponentRoleInfos and filled out their related SharedObjectInfo collections, we can finish setting
			// up the SharedObjectInfos.
			for (int i = 0, count = info.SharedObjects.Count; i < count; i++)
			{
				SharedObjectInfo info2 = info.SharedObjects[i];

				if (null != info2.Info.RelatedComponentRoles)
				{
					for (int r = 0; r < info2.Info.RelatedComponentRoles.Length; r++)
					{
						string compRoleName = info2.Info.RelatedComponentRoles[r];

						if (null != compRoleName)
						{
							if (compRoleInfoTable.TryGetValue(compRoleName, out ComponentRoleInfo compRoleInfo) && compRoleInfo != null && !info2.RelatedComponents.Contains(compRoleInfo))
								info2.RelatedComponents.Add(compRoleInfo);
						}
					}
				}
			}

			// Link RoleInfo's to ShareObjectInfo's, and visa versa
			for (int i = 0, count = info.SharedObjects.Count; i < count; i++)
			{
				SharedObjectInfo info2 = info.SharedObjects[i];

				List<string> roleNames = new List<string>();
				// A new visited table for each shared object, so one object's walk does not hide a
				// base type from another's.
				StyleHashtable<SharedObjectInfo, SharedObjectInfo> added = StyleUtilities.CreateHashtable<SharedObjectInfo, SharedObjectInfo>();

				AddSharedObjectRoles(info2, roleNames, added, sharedObjectInfoTable, sharedObjectInfoTypeTable);

				StyleUtilities.RemoveDuplicates(roleNames, StringComparer);

				foreach (string roleName in roleNames)
				{
					if (roleName != null && roleNodeTable.TryGetValue(roleName, out RoleNode roleNode))
						info2.RelatedRoles.Add(roleNode);
				}
			}

			// If we can't make any assumptions about the role definition order (i.e. alphabetical vs. dependent)
			// then we need to sort the root roles after we've parsed the entire tree.
			info.RootRoles.Sort();
			info.ComponentRoles.Sort();
			info.SharedObjects.Sort();

            return (info);

		}

		/// <summary>
		/// Returns null without doing anything for a role already in the table. Otherwise it first
		/// makes sure the node of the base role exists, recursing when the base is defined but not
		/// yet built, then attaches the new node under that base, or to rootNodes when the base is
		/// empty or undefined. For example, if Button has base Control, visiting Button first
		/// builds Control as a root and Button under it; the later visit to Control returns at
		/// once.
		/// </summary>
		private static RoleNode CreateRoleNode(StyleHashtable<string, RoleNode> roleNodeTable, StyleHashtable<string, UIRoleDefinition> roleDefTable, UIRoleDefinition role, RoleNodeCollection rootNodes)
		{
			if (roleNodeTable.ContainsKey(role.Name))
				return null;

			// Make sure the node of the base role exists before creating this one.
			RoleNode parentNode = null;
			UIRoleDefinition baseRoleDef;
			// When the base is already built, TryGetValue fills parentNode and the recursion is
			// skipped; when the base is undefined, parentNode stays null and the role becomes a
			// root.
			if (role.BaseRole != null && role.BaseRole.Length != 0 &&
				roleDefTable.TryGetValue(role.BaseRole, out baseRoleDef) &&
				!roleNodeTable.TryGetValue(role.BaseRole, out parentNode))
			{
				parentNode = CreateRoleNode(roleNodeTable, roleDefTable, baseRoleDef, rootNodes);
			}

			RoleNode node = new RoleNode(role.Name, role.Description, parentNode, role.States, role.SupportedProperties);

			if (parentNode == null)
				rootNodes.Add(node);
			else
				parentNode.Nodes.Add(node);

			roleNodeTable.Add(role.Name, node);
			return node;
		}

		internal static StyleHashtable<string, SupportedComponentProperties> CreateSupportedComponentProps(AssemblyStyleInfo[] assemblyInfos)
		{
			StyleHashtable<string, SupportedComponentProperties> supportedProps = StyleUtilities.CreateHashtable<string, SupportedComponentProperties>();
			UpdateSupportedCompProps(supportedProps, assemblyInfos);
			return supportedProps;
		}

		internal static StyleHashtable<string, SupportedRoleProperties> CreateSupportedRoleProps(AssemblyStyleInfo[] assemblyInfos)
		{
			StyleHashtable<string, SupportedRoleProperties> supportedProps = StyleUtilities.CreateHashtable<string, SupportedRoleProperties>();
			UpdateSupportedRoleProps(supportedProps, assemblyInfos);
			return supportedProps;
		}

		/// <summary>
		/// Disposes each value that implements IDisposable, then empties the table; keys are never
		/// disposed, and a null table is ignored. If one Dispose throws, the remaining values are
		/// not disposed and the table is not cleared.
		/// </summary>
		internal static void DisposeHashtable<TKey, TValue>(StyleHashtable<TKey, TValue> table)
		{
			if (table != null)
			{
				foreach (TValue value in table.Values)
				{
					System.IDisposable disposableValue = value as System.IDisposable;
					if (disposableValue != null)
						disposableValue.Dispose();
				}

				table.Clear();
			}
		}

		/// <summary>
		/// The lookup is case-sensitive: "backColor" gives AppearancePropFlags.BackColor, while
		/// "BackColor" or an unknown tag gives 0, meaning no flag.
		/// </summary>
		internal static AppearancePropFlags GetAppearancePropFromAttribute(string attributeName)
		{
			if (appearanceAttribTable.TryGetValue( attributeName, out AppearancePropFlags flag ))
				return flag;
			else
				return 0;
		}

		/// <summary>
		/// Adds at most one type per assembly, taken from the first AssemblyStyleInfoAttribute
		/// found. Any exception while reading attributes leaves the list unchanged for that
		/// assembly.
		/// </summary>
		static internal void GetAssemblyInfoTypes(List<Type> list, Assembly assembly)
		{
			try
			{
				if (assembly.GetType() == typeof(System.Reflection.Emit.AssemblyBuilder) ||
					assembly.ReflectionOnly)
				{
					// we can't call GetCustomAttributes(..) on this type of Assembly - the call causes an
					// InvalidOperationException: "The specified method is not supported dynamic assemblies"
					return;
				}

				object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyStyleInfoAttribute), false);

				if (customAttributes != null && customAttributes.Length > 0)
				{
					// A null AssemblyStyleInfoType can be added here. It is filtered out later
					// because CreateAssemblyInfo catches the exception Activator.CreateInstance
					// throws for it.
					Type styleInfoType = ((AssemblyStyleInfoAttribute)customAttributes[0]).AssemblyStyleInfoType;
					list.Add(styleInfoType);
				}
			}
			catch (Exception)
			{
				//ignore for now
			}
		}

		/// <summary>
		/// StyleProperty goes through the 32-bit overload, while AppearancePropFlags and RoleState
		/// go through the 64-bit one.
		/// </summary>
		internal static int GetBitCount(StyleProperty bits)
		{
            return GetBitCount((int)bits);
		}

		internal static int GetBitCount(AppearancePropFlags bits)
		{
            return GetBitCount((long)bits);
		}

		internal static int GetBitCount(RoleState bits)
		{
			return GetBitCount((long)bits);
		}

		/// <summary>
		/// Counts the set bits, stopping once the mask exceeds the value. For example, 11 (binary
		/// 1011) gives masks 1, 2, 4 and 8 for a count of 3, then stops at 16. A negative input is
		/// read as unsigned, so all 32 positions are tested and -1 gives 32.
		/// </summary>
		internal static int GetBitCount(int bits)
		{
			int count = 0;
			uint mask = 0x1;
			uint b = (uint)bits;

			for (int i = 0; i < 32; i++)
			{
				if (mask > b)
					break;

				if (0 != (b & mask))
					count++;

				mask <<= 1;
			}

			return count;
		}

		/// <summary>
		/// The same count over 64 bits. The unsigned cast makes a negative long count its sign bit,
		/// so -1 gives 64.
		/// </summary>
		internal static int GetBitCount(long bits)
		{
			int count = 0;
			ulong mask = 0x1;
			ulong b = (ulong)bits;

			for (int i = 0; i < 64; i++)
			{
				if (mask > b)
					break;

				if (0 != (b & mask))
					count++;

				mask <<= 1;
			}

			return count;
		}

		#region GetCursor
		/// <summary>
		/// Returns fallbackCursor unless the element's role has set Cursor for this state and the
		/// component's resolution order applies the style before or after the control. In that case
		/// the role's resolved cursor replaces the fallback.
		/// </summary>
		internal static Cursor GetCursor(UIElement element, RoleState state, Cursor fallbackCursor)
		{
			UIRole role = element.UIRole;
			Cursor resultCursor = fallbackCursor;
			if (role != null && role.HasAppearancePropertyBeenSet(state, AppearancePropFlags.Cursor))
			{
				// Check the resolution order to see if the 0behavior should be SetBefore, or SetAfter
				//
				ComponentRole component = element.GetComponentRole();
				ResolutionOrderInfo info = ComponentRole.GetResolutionOrderInfo(component);

				if (info.UseStyleBefore || info.UseStyleAfter)
				{
					// A new AppearanceData, with the flags limited to Cursor, asks the role to
					// resolve only that one property.
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Cursor;
					role.ResolveAppearance(ref appearance, ref flags, state);
					resultCursor = appearance.Cursor;
				}
			}
			return resultCursor;

		}
		#endregion	// GetCursor

		/// <summary>
		/// Turns an enum value's name into tag style by lower-casing only the first character, for
		/// example BackColor to "backColor", the form the tag constants above use. A one-character
		/// name is lower-cased whole, and an empty one is returned as is.
		/// </summary>
		internal static string GetEnumXmlTagName(Enum enumValue)
		{
			string s = enumValue.ToString();

			if (s.Length > 1)
				return char.ToLower(s[0], CultureInfo) + s.Substring(1);
			else if (s.Length == 1)
				return s.ToLower(CultureInfo);
			else
				return s;
		}

		/// <summary>
		/// GetAssemblies sees only assemblies loaded for execution in the current AppDomain. The
		/// types come back in that order, at most one per assembly.
		/// </summary>
		static internal Type[] GetLoadedAssemblyInfoTypes()
		{
			List<Type> list = new List<Type>();
			
			// this call GetAssemblies(..) doesn't find any of the Assemblies loaded by a call to
			// Assembly.ReflectionOnlyLoad(..) so the user has to manually call LoadAssembiles(..)
			// first if they want to access any components that can be load from Assemblies normally
			// contained in the GAC.
			Assembly[] avAssemblies = AppDomain.CurrentDomain.GetAssemblies();
			
			if (avAssemblies != null)
			{
				foreach(Assembly currentAssembly in avAssemblies)
				{
					StyleUtilities.GetAssemblyInfoTypes(list, currentAssembly);
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// Keeps the cached role when there is no component, even if the cache holds a role.
		/// Otherwise it refetches the role by name when nothing is cached or when the cached role
		/// no longer uses the component's style info.
		/// </summary>
		internal static UIRole GetRole(EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, ref UIRole role)
		{
			ComponentRole component = owner.GetComponentRole(ownerContext);

			if (null == component)
				return role;

			if (role == null || component != null && !role.UsesSameStyleInfo(component))
				role = component.GetRole(roleName);

			return role;
		}

		internal static UIRole GetRole(EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, out ResolutionOrderInfo order)
		{
			return GetRole(owner.GetComponentRole(ownerContext), roleName, out order);
		}

		internal static UIRole GetRole(UIElement elem, string roleName, out ResolutionOrderInfo order)
		{
			return GetRole(elem.GetComponentRole(), roleName, out order);
		}

		/// <summary>
		/// order is set even when component is null, to whatever GetResolutionOrderInfo returns for
		/// null, and then the method returns null.
		/// </summary>
		internal static UIRole GetRole(ComponentRole component, string roleName, out ResolutionOrderInfo order)
		{
			order = ComponentRole.GetResolutionOrderInfo(component);

			if (null == component)
				return null;

			return component.GetRole(roleName);
		}

		/// <summary>
		/// A null owner, or an owner with no UltraControl, leads to a null component role, so the
		/// result is a null role with the order for a null component.
		/// </summary>
		internal static UIRole GetRole(IValueListOwner owner, string roleName, out ResolutionOrderInfo order)
		{
			IUltraControl ctlr = owner?.UltraControl;
			ComponentRole role = ctlr?.ComponentRole;
			
			return GetRole(role, roleName, out order);			
		}
		internal static UIRole GetRole(EmbeddableEditorOwnerBase owner, object ownerContext, string roleName)
		{
			ComponentRole component = owner.GetComponentRole(ownerContext);

			if (null == component)
				return null;

			return component.GetRole(roleName);
		}

		/// <summary>
		/// Unlike the other owner-based overloads, this one accepts a null owner and returns null.
		/// </summary>
		internal static ComponentRole GetComponentRole(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
            if (owner == null)
                return null;

			return owner.GetComponentRole(ownerContext);
		}

		internal static ResolutionOrderInfo GetResolutionOrder(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			ComponentRole component = owner.GetComponentRole(ownerContext);

			return ComponentRole.GetResolutionOrderInfo(component);
		}

		/// <summary>
		/// A null element gets the same resolution order as a component-less owner.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrder(EmbeddableUIElementBase editorElem)
		{
			if (null == editorElem)
				return ComponentRole.GetResolutionOrderInfo(null);

			return GetResolutionOrder(editorElem.Owner, editorElem.OwnerContext);
		}

		internal static object GetPropertyValue(ComponentRole role, string sharedObjectName, string property)
		{
			// Handle conditions where a role is not provided (i.e. resolution order is ControlOnly)
			if (role == null)
				return null;
			
			return role.GetProperty(sharedObjectName, property);
		}

		/// <summary>
		/// Gives the slot of propertyBit in a packed array that holds one entry per set bit of
		/// propertiesSet, by counting the set bits of propertiesSet below propertyBit. For example,
		/// propertyBit 8 with propertiesSet 13 (binary 1101) counts bits 1 and 4, so the index is
		/// 2. propertyBit is expected to be a single bit.
		/// </summary>
		internal static int IndexOfBit(int propertyBit, int propertiesSet)
		{
			uint bitMask = 0x1;
			uint bit = (uint)propertyBit;
			uint bitfield = (uint)propertiesSet;
			int index = 0;

			while (bitMask < bit)
			{
				if ((bitfield & bitMask) != 0)
					index++;

				bitMask <<= 1;
			}
			return index;
		}

		/// <summary>
		/// The 64-bit form of the same count, used with long flag sets such as AppearancePropFlags.
		/// </summary>
		internal static int IndexOfBit(long propertyBit, long propertiesSet)
		{
			ulong bitMask = 0x1;
			ulong bit = (ulong)propertyBit;
			ulong bitfield = (ulong)propertiesSet;
			int index = 0;

			while (bitMask < bit)
			{
				if (0 != (bitfield & bitMask))
					index++;

				bitMask <<= 1;
			}
			return index;
		}

		/// <summary>
		/// The callback receives a value with a single bit set, and each bit is cleared once it is
		/// handled. The loop therefore ends right after the highest set bit; for example, 10
		/// (binary 1010) calls back with 2 and then 8.
		/// </summary>
		internal static void IterateBitArrayHelper(long bitsToProcess, object context, BitArrayIteratorCallback callback)
		{
			long bit = 1L;

			// Invoke the callback for every bit that is set, lowest bit first.
			while (0 != bitsToProcess)
			{
				if (0 != (bitsToProcess & bit))
				{
					bitsToProcess ^= bit;
					callback(bit, context);
				}

				bit <<= 1;
			}
		}

		/// <summary>
		/// Both arrays are packed, one slot per set bit of their own flags in ascending order. For
		/// each bit present in both, the dest slot is filled from the source slot only if it is
		/// null; bits only in the source are never added. Example: srcBits 6 and destBits 3 share
		/// bit 2. At mask 1 destIndex moves to 1, and at mask 2 dest[1] takes source[0] if it was
		/// null.
		/// </summary>
		static internal void MergeArrays(object[] source, long srcBits, object[] dest, long destBits)
		{
			ulong mask = 0x1;
			int srcIndex = 0;
			int destIndex = 0;

			ulong sourceFlags = (ulong)srcBits;
			ulong destFlags = (ulong)destBits;
			ulong diffFlags = sourceFlags & destFlags;

			// The loop stops as soon as every shared bit is handled, or once the mask passes the
			// highest source bit.
			for (; 0 != diffFlags && mask <= sourceFlags; mask <<= 1)
			{
				if (0 != (diffFlags & mask))
				{
					diffFlags ^= mask;
					if (dest[destIndex] == null)
						dest[destIndex] = source[srcIndex];
				}
				
				// The indices move forward on every bit their own flags contain, not only on
				// shared bits, so they keep pointing at the slot for the current mask.
				if (0 != (sourceFlags & mask))
					srcIndex++;

				if (0 != (destFlags & mask))
					destIndex++;
			}
		}

		/// <summary>
		/// Returns a boxed bool produced by BooleanConverter with the invariant culture.
		/// </summary>
		internal static object ParseBool(string boolStr)
		{
			TypeConverter boolConv = new BooleanConverter();
			return ConvertFromString(boolConv, boolStr);
		}

		/// <summary>
		/// A name that NamedColor reports as custom is resolved by NamedColor. Anything else, such
		/// as a known name like "Red", goes through ColorConverter with the invariant culture,
		/// which mirrors the color branch of ValueToXmlString.
		/// </summary>
		internal static object ParseColor(string colorString)
		{
			object value;
			
			if (!NamedColor.IsCustomColor(colorString))
			{
				TypeConverter colorConv = new ColorConverter();
				value = ConvertFromString(colorConv, colorString);
			}
			else
			{
				value = NamedColor.GetNamedColor(colorString);
			}

			return value;
		}

		/// <summary>
		/// First matches the text, exactly and case-sensitively, against the names of the public
		/// static Cursor properties on Cursors; for example, "Hand" gives Cursors.Hand. Otherwise
		/// it decodes the text as a serialized object and keeps it only if it is a Cursor. Text
		/// that is not valid base64 throws FormatException from that decoding.
		/// </summary>
		internal static object ParseCursor(string value)
		{
			object result = null;

			foreach (PropertyInfo memberInfo in typeof(Cursors).GetProperties(BindingFlags.Static | BindingFlags.Public))
			{
				if (memberInfo.PropertyType == typeof(Cursor) &&
					memberInfo.Name == value)
				{
					result = memberInfo.GetValue(null, Type.EmptyTypes);
					break;
				}
			}

			// Check to see if the string is actually an encoded custom cursor object.
			if (result == null)
			{
				object obj = ParseSerializedObject(value);
				Cursor cur = obj as Cursor;
				if (cur != null)
					result = cur;
			}

			return result;
		}

		/// <summary>
		/// Case-sensitive, because ignoreCase is false. Enum.Parse also accepts numeric strings and
		/// comma-separated names for flag enums.
		/// </summary>
		internal static Enum ParseEnum( Type enumType, string value)
		{
            return (Enum)Enum.Parse(enumType, value, false);
		}

		/// <summary>
		/// Reads with the invariant culture, so "1.5" is one and a half on any locale.
		/// </summary>
		internal static float ParseFloat(string value)
		{
			float val = float.Parse(value, System.Globalization.NumberStyles.Float, CultureInfo);

			return val;
		}

		/// <summary>
		/// Returns null when the decoded object is not an Icon; undecodable text throws from
		/// ParseSerializedObject.
		/// </summary>
		internal static object ParseIcon(string value)
		{
			object result = null;

			// Check to see if the string is actually an encoded custom Icon object.
			object obj = ParseSerializedObject(value);
			Icon ic = obj as Icon;
			if (ic != null)
				result = ic;

			return result;
		}

		internal static object ParseImage(string value)
		{
			object result = null;

			// Check to see if the string is actually an encoded custom Image object.
			object obj = ParseSerializedObject(value);
			Image img = obj as Image;
			if (img != null)
				result = img;

			return result;
		}

		internal static short ParseShort(string value)
		{
			return short.Parse(value, System.Globalization.NumberStyles.Integer, CultureInfo);
		}

		/// <summary>
		/// The inverse of ValueToSerializedByteArray: it decodes base64 and then deserializes with
		/// BinaryFormatter. That Binder, a SerializationBinder, maps the stored type names to types
		/// during deserialization. Invalid base64 throws before any stream exists. The finally
		/// block disposes the stream even when Deserialize throws.
		/// </summary>
		internal static object ParseSerializedObject(string value)
		{
			byte[] imageArray = Convert.FromBase64String(value);
			IFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			serializer.Binder = new Infragistics.Win.Serialization.Binder();
			object obj = null;
			MemoryStream stream = new MemoryStream( imageArray );
			{
				try
				{
					obj = serializer.Deserialize(stream);
				}
				finally
				{
					if (stream != null)
						stream.Dispose();
				}
			}
			return obj;
		}

		/// <summary>
		/// Returns null both when the text parses to margins equal to the default entry and when
		/// the converter does not yield margins, so default margins are treated as not set.
		/// </summary>
		internal static object ParseStretchMargins(string marginsString)
		{
			object val;
            TypeConverter converter = new ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter();
			ImageBackgroundStretchMargins margins = StyleUtilities.ConvertFromString(converter, marginsString) as ImageBackgroundStretchMargins;
			if (!object.Equals(margins, GetDefaultValue(AppearancePropFlags.ImageBackgroundStretchMargins)))
				val = margins;
			else
				val = null;
			return val;
		}
        internal static object ParseSize(string sizeStr)
        {
            System.ComponentModel.TypeConverter sizeConv = new System.Drawing.SizeConverter();
            return StyleUtilities.ConvertFromString(sizeConv, sizeStr);
        }

		/// <summary>
		/// Sorts the list with comparer, then removes each item that compares equal to the one kept
		/// before it, so the list comes back sorted as well as distinct. For example, ["b", "a",
		/// "b"] becomes ["a", "b"]. Null lists and lists with fewer than two items are left alone.
		/// </summary>
		internal static void RemoveDuplicates<T>(List<T> items, IComparer<T> comparer)
		{
			if (items != null && items.Count > 1)
			{
				Utilities.SortMergeGeneric<T>(items, comparer);

				// After sorting, equal items are adjacent.
				T current = items[0];
				for (int i = 1, count = items.Count; i < count; i++)
				{
					if (comparer.Compare(current, items[i]) != 0)
					{
						current = items[i];
					}
					else
					{
						// After a removal, i and count are both moved back so the item that
						// shifted into position i is compared next.
						items.RemoveAt(i);
						i--;
						count--;
					}
				}
			}
		}

        /// <summary>
        /// Removes the slot of flag from a packed array laid out by the set bits of flags, moving
        /// the later slots down and nulling the freed last one. It must be called while flag is
        /// still set in flags, since both index and count come from flags. Example: flags 11 (bits
        /// 1, 2 and 8) and flag 2 give index 1 and count 3, so array[2] moves to array[1] and
        /// array[2] becomes null.
        /// </summary>
        internal static void RemoveItemHelper(
            object[] array,
            long flag,
            long flags)
        {
            int index = StyleUtilities.IndexOfBit(flag, flags);
            int count = StyleUtilities.GetBitCount(flags);

            if ((index) < count - 1)
            {
                Array.Copy(array, index + 1, array, index, count - index - 1);
                array[count - 1] = null;
            }
            else
            {
                array[index] = null;
            }
        }

        /// <summary>
        /// Adds each component's CustomProperties under its name when the array is non-empty. Names
        /// already in the table, including ones added by an earlier call, keep their first array.
        /// </summary>
        internal static void UpdateCustomPropertyTable(StyleHashtable<string, AppStyleProperty[]> table, AssemblyStyleInfo[] assemblyInfos)
        {
            for (int assIndex = 0; assIndex < assemblyInfos.Length; assIndex++)
            {
                AssemblyStyleInfo assemblyInfo = assemblyInfos[assIndex];

                if (assemblyInfo != null)
                {
                    // Fill the table with the custom properties from the components as this
                    // is where we prefill the SupportedComponentProperties table.
                    //
                    ComponentRoleDefinition[] components = assemblyInfo.GetComponents();

                    if (components != null && components.Length > 0)
                    {
                        for (int i = 0; i < components.Length; i++)
                        {
                            ComponentRoleDefinition component = components[i];

                            if (component != null)
                                if (component.CustomProperties != null && component.CustomProperties.Length > 0)
                                    if (!table.ContainsKey(component.Name))
                                        table.Add(component.Name, component.CustomProperties);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps role name to base role name for roles that have a base. Add throws if a role name
        /// is already in the table.
        /// </summary>
        internal static void UpdateRoleHierarchy(StyleHashtable<string, string> table, AssemblyStyleInfo[] assemblyInfos)
        {
            for (int assIndex = 0; assIndex < assemblyInfos.Length; assIndex++)
            {
                AssemblyStyleInfo assemblyInfo = assemblyInfos[assIndex];

                if (assemblyInfo != null)
                {
                    UIRoleDefinition[] roles = assemblyInfo.GetRoles();

                    if (roles != null && roles.Length > 0)
                    {
                        for (int i = 0; i < roles.Length; i++)
                        {
                            UIRoleDefinition role = roles[i];

                            if (role != null)
                                if (role.BaseRole != null && role.BaseRole.Length > 0)
                                    table.Add(role.Name, role.BaseRole);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The table mixes two kinds of key: a definition's Name and its ObjectType both map to the
        /// definition. Then, for definitions new in this call, the name key is overwritten with the
        /// sorted array of combined custom properties. After the call, Type keys hold definitions
        /// and name keys hold AppStyleProperty arrays.
        /// </summary>
        internal static void UpdateSharedCustomPropertyTable(StyleHashtable<object, object> table, AssemblyStyleInfo[] assemblyInfos)
        {
            List<SharedObjectDefinition> newObjDef = new List<SharedObjectDefinition>();

            for (int assIndex = 0; assIndex < assemblyInfos.Length; assIndex++)
            {
                AssemblyStyleInfo assemblyInfo = assemblyInfos[assIndex];

                if (assemblyInfo != null)
                {
                    SharedObjectDefinition[] objDefs = assemblyInfo.GetSharedObjects();

                    if (objDefs != null && objDefs.Length > 0)
                    {
                        for (int i = 0; i < objDefs.Length; i++)
                        {
                            SharedObjectDefinition objDef = objDefs[i];

                            if (objDef != null)
                            {
                                // A definition is added only when both its name and its type are
                                // new, so a Type key never ends up mapped to anything but a
                                // definition.
                                if (!table.ContainsKey(objDef.Name) && !table.ContainsKey(objDef.ObjectType))
                                {
                                    newObjDef.Add(objDef);
                                    table.Add(objDef.Name, objDef);
                                    table.Add(objDef.ObjectType, objDef);
                                }
                            }
                        }
                    }
                }
            }

            for (int objDefIndex = 0; objDefIndex < newObjDef.Count; objDefIndex++)
            {
                SharedObjectDefinition objDef = newObjDef[objDefIndex];

                StyleHashtable<string, AppStyleProperty> combinedProps = CreateHashtable<string, AppStyleProperty>();

                // Walk up the hierarchy combining Custom Properties
                Type objDefType = objDef.ObjectType;
                // Walks from the object's own type up to object, so a nearer type's property wins
                // over a base property of the same name. For example, if Derived defines Color and
                // Base defines Color and Size, the result holds Derived's Color and Base's Size.
                // Base types registered by earlier calls also take part, because their Type keys
                // still hold definitions.
                while (objDefType != null)
                {
                    SharedObjectDefinition baseType = null;
                    // The cast is valid because only definitions are ever stored under Type keys.
                    if (table.TryGetValue(objDefType, out object objVal))
                        baseType = (SharedObjectDefinition)objVal;

                    if (baseType != null)
                    {
                        // Traverse the props, adding them if required
                        if (baseType.CustomProperties != null)
                        {
                            for (int i = 0; i < baseType.CustomProperties.Length; i++)
                            {
                                AppStyleProperty prop = baseType.CustomProperties[i];
                                if (!combinedProps.ContainsKey(prop.PropertyName))
                                    combinedProps.Add(prop.PropertyName, prop);
                            }
                        }
                    }

                    // End of walk code
                    objDefType = objDefType.BaseType;
                }

                // Now, sort the properties, and initialize the hash table entry
                AppStyleProperty[] props = new AppStyleProperty[combinedProps.Count];
                combinedProps.Values.CopyTo(props, 0);
                // Sorted so that the array order does not depend on the dictionary's enumeration
                // order.
                Array.Sort(props, new AppStylePropertyComparer());
                table[objDef.Name] = props;
            }

        }

		/// <summary>
		/// Records each component's SupportedProperties and also adds ButtonStyle when it uses
		/// scrollbars or hosts all editors. Add throws on a component name already present, unlike
		/// UpdateCustomPropertyTable, which skips it.
		/// </summary>
		internal static void UpdateSupportedCompProps(StyleHashtable<string, SupportedComponentProperties> table, AssemblyStyleInfo[] assemblyInfos)
		{
			// Loop over the assemblies and the components to build the SupportedComponentProperties list
			//
			foreach (AssemblyStyleInfo assemblyInfo in assemblyInfos)
			{
				if (assemblyInfo != null)
				{
					ComponentRoleDefinition[] components = assemblyInfo.GetComponents();

					if (components != null && components.Length > 0)
					{
						for (int i = 0; i < components.Length; i++)
						{
							ComponentRoleDefinition component = components[i];

							if (component != null)
							{
								SupportedComponentProperties compProps = component.SupportedProperties;

								if (component.UsesScrollbars || component.EditorType == ComponentRoleDefinition.AllEditors)
									compProps = compProps | SupportedComponentProperties.ButtonStyle;

								table.Add(component.Name, compProps);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps each role name to its SupportedProperties. Add throws on a repeated role name.
		/// </summary>
		internal static void UpdateSupportedRoleProps(StyleHashtable<string, SupportedRoleProperties> table, AssemblyStyleInfo[] assemblyInfos)
		{
			// Loop over the assemblies and the roles to build the SupportedRoleProperties list
			//
			foreach (AssemblyStyleInfo assemblyInfo in assemblyInfos)
			{
				if (assemblyInfo != null)
				{
					UIRoleDefinition[] roles = assemblyInfo.GetRoles();

					if (roles != null && roles.Length > 0)
					{
						for (int i = 0; i < roles.Length; i++)
						{
							UIRoleDefinition role = roles[i];

							table.Add(role.Name, role.SupportedProperties);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes the value with BinaryFormatter into a memory stream and returns the buffer as
		/// base64. This is the form ParseSerializedObject reads back.
		/// </summary>
		internal static string ValueToSerializedByteArray(object value)
		{
			IFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			MemoryStream stream = new MemoryStream( );
			{
				try
				{
					serializer.Serialize(stream, value);
					stream.Position = 0;
					byte[] imageArray = stream.GetBuffer();
					return Convert.ToBase64String(imageArray);
				}
				finally
				{
					if (stream != null)
						stream.Dispose();
				}
			}
		}

		#region ValueToXmlString
		/// <summary>
		/// Converts the specific value type to a string.
		/// </summary>
		/// <param name="value">The value to be added as an attribute onto an xml element.</param>
		/// <returns>The string representation of the value or null if the type is not supported.</returns>
		internal static string ValueToXmlString(object value)
		{
            if (value == null)
                return null;

			if (value is string)
			{
				return value as string;
			}
			else
			{
				NamedColor namedColor = value as NamedColor;
				if (namedColor != null)
				{
					return namedColor.Original.Name;
				}
				else if (value is System.Drawing.Color)
				{
					Color colorVal = (Color)value;

					// Check for a custom color first
					//
					if (NamedColor.IsCustomColor(colorVal.Name))
						return colorVal.Name;

					ColorConverter colorConv = new ColorConverter();
					return StyleUtilities.ConvertToString(colorConv, value);
				}
				else if (value is System.Windows.Forms.Cursor)
				{
					return StyleUtilities.CursorToXmlString((Cursor)value);
				}
				else if (value is System.Drawing.Image)
				{
					return StyleUtilities.ValueToSerializedByteArray(value);
				}
				else if (value is Enum || value.GetType().IsPrimitive || value is decimal)
				{
					if (value is IFormattable)
						return ((IFormattable)value).ToString(null, CultureInfo);
					else
						return value.ToString();
				}
                else if (value is ImageBackgroundStretchMargins)
                {
                    ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter converter = new ImageBackgroundStretchMargins.ImageBackgroundStretchMarginsConverter();
                    return StyleUtilities.ConvertToString(converter, value);
                }
                else if (value is GlyphInfoBase)
                {
                    return ConvertGlyphInfoToString((GlyphInfoBase)value);
                }
			}
			
			return null;
		}
		#endregion //ValueToXmlString

        #region ConvertGlyphInfoToString

        /// <summary>
        /// Each of the six built-in glyph instances is written as a fixed name that ParseGlyphInfo
        /// maps back to the same instance, so the two lists must stay in step. Any other glyph info
        /// is written as serialized base64.
        /// </summary>
        internal static string ConvertGlyphInfoToString(GlyphInfoBase glyphInfoBase)
        {
            if (glyphInfoBase == UIElementDrawParams.StandardCheckBoxGlyphInfo)
                return "StandardCheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.StandardRadioButtonGlyphInfo)
                return "StandardRadioButtonGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2007CheckBoxGlyphInfo)
                return "Office2007CheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.Office2007RadioButtonGlyphInfo)
                return "Office2007RadioButtonGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo)
                return "ScenicRibbonCheckBoxGlyphInfo";

            if (glyphInfoBase == UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo)
                return "ScenicRibbonRadioButtonGlyphInfo";

            // The glyphInfo must be a custom one we must serialze them as byte arrays
            // 
            return StyleUtilities.ValueToSerializedByteArray(glyphInfoBase);
        }

        #endregion //ConvertGlyphInfoToString

        #region ParseGlyphInfo
        /// <summary>
        /// A string matching none of the six names is decoded as serialized data. The cast throws
        /// InvalidCastException if the decoded object is not a GlyphInfoBase.
        /// </summary>
        internal static GlyphInfoBase ParseGlyphInfo(string value)
        {
            if (value == "StandardCheckBoxGlyphInfo")
                return UIElementDrawParams.StandardCheckBoxGlyphInfo;

            if (value == "StandardRadioButtonGlyphInfo")
                return UIElementDrawParams.StandardRadioButtonGlyphInfo;

            if (value == "Office2007CheckBoxGlyphInfo")
                return UIElementDrawParams.Office2007CheckBoxGlyphInfo;

            if (value == "Office2007RadioButtonGlyphInfo")
                return UIElementDrawParams.Office2007RadioButtonGlyphInfo;

            if (value == "ScenicRibbonCheckBoxGlyphInfo")
                return UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;

            if (value == "ScenicRibbonRadioButtonGlyphInfo")
                return UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;

            // The value wasn't in any listing so it must be a custom one
            // that was serialized.
            return (GlyphInfoBase)StyleUtilities.ParseSerializedObject(value);
        }
        #endregion //ParseGlyphInfo

		#region CursorToXmlString
		/// <summary>
		/// Converts the specified cursor value to a string by looking for a match on the framework
		/// field names available on the Cursors class. If it can't find a match it returns a byte array
		/// of the cursor value, which can be saved out to xml.
		/// </summary>
		/// <param name="cursor"></param>
		/// <returns></returns>
		internal static string CursorToXmlString(Cursor cursor)
		{
			// Check for a match with our existing cursors.
			//
			foreach (PropertyInfo memberInfo in typeof(Cursors).GetProperties( BindingFlags.Static | BindingFlags.Public))
			{
				// The matching property's name, such as "Hand", is exactly what ParseCursor looks
				// up, so built-in cursors round-trip by name rather than as serialized data.
				if (memberInfo.PropertyType == typeof(Cursor) &&
					(Cursor)memberInfo.GetValue(null, Type.EmptyTypes) == cursor)
				{
						return memberInfo.Name;
				}
			}

			// If the cursor wasn't a static cursor then it must be a custom one.
			//
			return StyleUtilities.ValueToSerializedByteArray(cursor);
		}
		#endregion //CursorToXmlString

		#region GetResolvedButtonStyle
		/// <summary>
		/// Contains the initial logic for calculating the Resolved Button Style
		/// for a specified UIElement instance.
		/// </summary>
		/// <param name="elem">UIElement</param>
		/// <param name="controlVal">Selected UIElementButtonStyle from the Element states</param>
		/// <param name="resolveVal">Default style value</param>
		/// <returns>UIElementButtonStyle</returns>
		internal static UIElementButtonStyle GetResolvedButtonStyle(UIElement elem, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			UIRole role = elem.UIRole;
			ComponentRole component = elem.GetComponentRole();
			// Caching the UIElementButtonStyle to test for (int)UIElementButtonStyle.Default is better than having to 
			// cast it over and over again.
			int value = role == null || component == null ? 0 : (int)role.GetButtonStyle(component);
			UIElementButtonStyle roleVal = (UIElementButtonStyle)value;
			return StyleUtilities.CalculateResolvedValue(component, roleVal, controlVal, resolveVal);
		}
		#endregion GetResolvedButtonStyle

        #region ResolveAppearance
        /// <summary>
        /// Callers choose before or after: with before true the role is applied when
        /// order.UseStyleBefore is set, otherwise when UseStyleAfter is set. A null role does
        /// nothing.
        /// </summary>
        internal static void ResolveAppearance(bool before, ResolutionOrderInfo order, UIRole role, ref AppearanceData appData, ref AppearancePropFlags flags, RoleState state)
        {
            // All derived controls should set role value if they have one
			if (role != null)
			{
				bool shouldSetStyle = (before ? order.UseStyleBefore : order.UseStyleAfter);
				if (shouldSetStyle)
					role.ResolveAppearance(ref appData, ref flags, state);
			}
        } 
        #endregion //ResolveAppearance

        #region GetRoleStateFromCheckState
        /// <summary>
        /// Returns the associated RoleState for a specified 
        /// <see cref="System.Windows.Forms.CheckState"/>.
        /// </summary>
        /// <param name="checkState"><see cref="System.Windows.Forms.CheckState"/></param>
        /// <returns><see cref="RoleState"/></returns>
        public static RoleState GetRoleStateFromCheckState(CheckState checkState)
        {
            // Any value other than Unchecked or Checked fails the assertion in debug builds and
            // maps to Indeterminate.
            switch (checkState)
            {
                case CheckState.Unchecked:
                    return RoleState.Unchecked;
                case CheckState.Checked:
                    return RoleState.Checked;
                default:
                    System.Diagnostics.Debug.Assert(checkState == CheckState.Indeterminate);
                    return RoleState.Indeterminate;
            }
        }
        #endregion //GetRoleStateFromCheckState

        #region CalculateResolvedValueStatics
        internal static object CalculateResolvedValue(UIElement element, object styleValue, object controlValue, object defaultValue, object defaultResolvedValue)
        {
            ComponentRole role = element.GetComponentRole();
            return StyleUtilities.CalculateResolvedValue(role, styleValue, controlValue, defaultValue, defaultResolvedValue);
        }

        /// <summary>
        /// A null component role resolves as ControlOnly, so only the control's value can be used.
        /// </summary>
        internal static UIElementButtonStyle CalculateResolvedValue(ComponentRole componentRole, UIElementButtonStyle styleValue, UIElementButtonStyle controlValue, UIElementButtonStyle defaultResolvedValue)
        {
            ResolutionOrder order = componentRole == null
                                    ? ResolutionOrder.ControlOnly
                                    : componentRole.ResolutionOrder;

            return StyleUtilities.CalculateResolvedValue(order, styleValue, controlValue, defaultResolvedValue);
        }

        /// <summary>
        /// For example, with ControlThenApplication, a Default control value and a non-default
        /// style value S, the result is S. Any result that ends as Default is replaced by
        /// defaultResolvedValue, so ResolutionOrder.None always gives defaultResolvedValue.
        /// </summary>
        internal static UIElementButtonStyle CalculateResolvedValue(ResolutionOrder order, UIElementButtonStyle styleValue, UIElementButtonStyle controlValue, UIElementButtonStyle defaultResolvedValue)
        {
            UIElementButtonStyle retVal;
            switch (order)
            {
                case ResolutionOrder.ControlThenApplication:
                    retVal = controlValue != UIElementButtonStyle.Default ? controlValue : styleValue;
                    break;
                case ResolutionOrder.Default:
                case ResolutionOrder.ApplicationThenControl:
                // Orders not listed fall through with Default and ApplicationThenControl, so the
                // style is preferred.
                default:
                    if (styleValue != UIElementButtonStyle.Default)
                        retVal = styleValue;
                    else
                        retVal = controlValue;
                    break;
                case ResolutionOrder.ApplicationOnly:
                    retVal = styleValue;
                    break;
                case ResolutionOrder.ControlOnly:
                    retVal = controlValue;
                    break;
                case ResolutionOrder.None:
                    retVal = UIElementButtonStyle.Default;
                    break;            
            }

            if (retVal == UIElementButtonStyle.Default)
                retVal = defaultResolvedValue;

            return retVal;
        }

        /// <summary>
        /// With no component role this gives the same result as ControlOnly in the main overload:
        /// the control value unless it is null or equal to defaultValue.
        /// </summary>
        internal static object CalculateResolvedValue(ComponentRole componentRole, object styleValue, object controlValue, object defaultValue, object defaultResolvedValue)
        {
            if (componentRole != null)
                return CalculateResolvedValue(componentRole.ResolutionOrder, styleValue, controlValue, defaultValue, defaultResolvedValue);

            return (controlValue != null && !Object.Equals(controlValue, defaultValue)) ? controlValue : defaultResolvedValue;
        }

        /// <summary>
        /// The style value comes from the shared object's property in the component's StyleManager,
        /// and editorValue plays the control's part. With no owner or no component role the result
        /// is defaultResolvedValue.
        /// </summary>
        internal static object CalculateResolvedValue(EmbeddableEditorOwnerBase owner, object ownerContext, string sharedObjectName, string propertyName, object editorValue, object defaultValue, object defaultResolvedValue)
        {
            if (owner != null)
            {
                ComponentRole componentRole = owner.GetComponentRole(ownerContext);
				if (componentRole != null)
				{
					object styleValue = componentRole.StyleManager.GetSharedObjectPropertyValue(componentRole, sharedObjectName, propertyName);
					return StyleUtilities.CalculateResolvedValue(componentRole.ResolutionOrder, styleValue, editorValue, defaultValue, defaultResolvedValue);
				}
			}

            return defaultResolvedValue;
        }

        /// <summary>
        /// Calculates the new resolved value based on the specified values and the order in which the resolution should be done.
        /// </summary>
        /// <param name="order">The <see cref="ResolutionOrder"/> member that identifies the order in which the values should be resolved.</param>
        /// <param name="styleValue">The current app styling value. This generally corresponds to the Value of the specified <see cref="Runtime.PropertyValueSetting"/>.</param>
        /// <param name="controlValue">The control value. This is the value of the corresponding property on the control.</param>
        /// <param name="defaultValue">The default vlaue.</param>
        /// <param name="defaultResolvedValue">The default resolved value.</param>
        /// <returns>Calculated resolved value based on the specified parameters.</returns>
        public static object CalculateResolvedValue(ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object defaultResolvedValue)
        {
            object retVal;
            switch (order)
            {
                case ResolutionOrder.ControlThenApplication:
                    retVal = controlValue != null && !Object.Equals(controlValue, defaultValue)
                                ? controlValue
                                : styleValue;
                    break;
                case ResolutionOrder.Default:
                case ResolutionOrder.ApplicationThenControl:
                default:
                    if (styleValue != null && !Object.Equals(styleValue, defaultValue))
                        retVal = styleValue;
                    else
                        retVal = controlValue;
                    break;
                case ResolutionOrder.ApplicationOnly:
                    retVal = styleValue;
                    break;
                case ResolutionOrder.ControlOnly:
                    retVal = controlValue;
                    break;
                case ResolutionOrder.None:
                    retVal = null;
                    break;
            }

            // Whatever the order chose, a null or default result is replaced by
            // defaultResolvedValue.
            if (retVal != null && !Object.Equals(defaultValue, retVal))
                return retVal;

            return defaultResolvedValue;
        } 
        #endregion //CalculateResolvedValueStatics

        #region GetCachedRoleHelper

        /// <summary>
        /// Caches ref to UIRole using the embeddable editor owner and role name as cache keys.
        /// </summary>
        /// <param name="role">Cache ref</param>
        /// <param name="owner"><see cref="EmbeddableEditorOwnerBase"/></param>
        /// <param name="ownerContext"><see cref="EmbeddableEditorOwnerBase.OwnerContext"/></param>
        /// <param name="roleName">Name of UIRole</param>
        /// <param name="order">gets set to resolution order as specified in the <see cref="ComponentRole"/> that the specified <paramref name="owner"/> returns.</param>
        /// <returns>
        /// <see cref="UIRole"/> that has been cached.
        /// </returns>
        public static UIRole GetCachedRoleHelper(ref UIRole role, EmbeddableEditorOwnerBase owner, object ownerContext, string roleName, out ResolutionOrderInfo order)
        {
            return StyleUtilities.GetCachedRoleHelper(ref role, owner.GetComponentRole(ownerContext), roleName, out order);
        }
		
		/// <summary>
		/// Caches ref to UIRole using the embeddable editor owner and the role name as the cache keys.
		/// </summary>
		/// <param name="role">Cache ref</param>
		/// <param name="componentRole"><see cref="ComponentRole"/></param>
		/// <param name="roleName">Name of UIRole</param>
		/// <param name="order">gets set to resolution order as specified in the <see cref="ComponentRole"/> that the specified <paramref name="owner"/> returns.</param>
		/// <returns>
		/// <see cref="UIRole"/> that has been cached.
		/// </returns>
		public static UIRole GetCachedRoleHelper(ref UIRole role, ComponentRole componentRole, string roleName, out ResolutionOrderInfo order)
		{
			// order is always assigned, including for a null component role, before the cache
			// check.
			order = ComponentRole.GetResolutionOrderInfo(componentRole);

			// Added a way to clear the cached Role. If the role is null then we should consider the cached
			// Role object to be dirty. In that case re-obtain the Role object even if UsesSameStyleinfo
			// returns true. Also changed the checks below to test for null component role in order to make
			// the code more robustly guard against null refs.
			// 
			if ( null == role || null == componentRole || ! role.UsesSameStyleInfo( componentRole ) )
				role = null == componentRole ? null : componentRole.GetRole( roleName );

			return role;
		}

        #endregion //GetCachedRoleHelper

		#region SynchronizeComponentRoleSettingsOnChildren

		/// <summary>
		/// Applies the specified application styling settings to the component roles of the child controls.
		/// </summary>
		/// <param name="parent">The control whose child controls are updated.</param>
		/// <param name="enableApplicationStyling">Whether application styling is enabled on the child controls.</param>
		/// <param name="styleSetName">The name of the style set to assign.</param>
		/// <param name="recursive">True to process all descendants.</param>
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive)
		{
			// Passing the sentinel instance leaves each child's StyleLibraryName unchanged.
			SynchronizeComponentRoleSettingsOnChildren(parent, enableApplicationStyling, styleSetName, recursive, UnspecifiedName);
		}

		/// <summary>
		/// Applies the specified application styling settings to the component roles of the child controls.
		/// </summary>
		/// <param name="parent">The control whose child controls are updated.</param>
		/// <param name="enableApplicationStyling">Whether application styling is enabled on the child controls.</param>
		/// <param name="styleSetName">The name of the style set to assign.</param>
		/// <param name="recursive">True to process all descendants.</param>
		/// <param name="styleLibraryName">The name of the style library to assign.</param>
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive, string styleLibraryName)
		{
			// The cast picks the private Dictionary overload; a bare null would be ambiguous with
			// the public Control[] overload.
			SynchronizeComponentRoleSettingsOnChildren(parent, enableApplicationStyling, styleSetName, recursive, styleLibraryName, (Dictionary<Control, object>)null);
		}

		/// <summary>
		/// Applies the specified application styling settings to the component roles of the child controls.
		/// </summary>
		/// <param name="parent">The control whose child controls are updated.</param>
		/// <param name="enableApplicationStyling">Whether application styling is enabled on the child controls.</param>
		/// <param name="styleSetName">The name of the style set to assign.</param>
		/// <param name="recursive">True to process all descendants.</param>
		/// <param name="styleLibraryName">The name of the style library to assign.</param>
		/// <param name="controlsToIgnore">Controls whose settings are left unchanged.</param>
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive, string styleLibraryName, Control[] controlsToIgnore)
		{
			// The dictionary is used as a set, with null values, and is built only for a non-empty
			// list. Repeated controls are harmless because the indexer overwrites.
			Dictionary<Control, object> ignoreTable = null;

			if (controlsToIgnore != null && controlsToIgnore.Length != 0)
			{
				ignoreTable = new Dictionary<Control, object>();

				foreach (Control control in controlsToIgnore)
					ignoreTable[control] = null;
			}

			SynchronizeComponentRoleSettingsOnChildren(parent, enableApplicationStyling, styleSetName, recursive, styleLibraryName, ignoreTable);
		}

		/// <summary>
		/// Ignoring a control, or a control not implementing ISupportAppStyling, skips only that
		/// control's own role. When recursive is true its descendants are still visited.
		/// </summary>
		private static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool enableApplicationStyling, string styleSetName, bool recursive, string styleLibraryName, Dictionary<Control, object> controlsToIgnore)
		{
			foreach (Control child in parent.Controls)
			{
				ISupportAppStyling styledControl = child as ISupportAppStyling;

				if (styledControl != null)
				{
					if (controlsToIgnore == null || !controlsToIgnore.ContainsKey(child))
					{
						ComponentRole componentRole = styledControl.ComponentRole;

						if (componentRole != null)
						{
							componentRole.Enabled = enableApplicationStyling;
							componentRole.StyleSetName = styleSetName;

							// Only change the style library when one was specified.
							if (!object.ReferenceEquals(styleLibraryName, UnspecifiedName))
								componentRole.StyleLibraryName = styleLibraryName;
						}
					}
				}

				if (recursive)
					SynchronizeComponentRoleSettingsOnChildren(child, enableApplicationStyling, styleSetName, true, styleLibraryName, controlsToIgnore);
			}
		}

		#endregion //SynchronizeComponentRoleSettingsOnChildren

		#region ViewStyleToEditorDisplayStyle

		/// <summary>
		/// Returns the editor display style that corresponds to the view style of the specified component role.
		/// </summary>
		/// <param name="componentRole"><see cref="ComponentRole"/></param>
		/// <returns>The matching <see cref="EmbeddableElementDisplayStyle"/>.</returns>
		public static EmbeddableElementDisplayStyle ViewStyleToEditorDisplayStyle(ComponentRole componentRole)
		{
			// A null component role gives Default.
			if (componentRole == null)
				return EmbeddableElementDisplayStyle.Default;

			return ViewStyleToEditorDisplayStyle(componentRole.ViewStyle);
		}

		/// <summary>
		/// Returns the editor display style that corresponds to the specified view style.
		/// </summary>
		/// <param name="viewStyle">The <see cref="ViewStyle"/> to convert.</param>
		/// <returns>The matching <see cref="EmbeddableElementDisplayStyle"/>.</returns>
		public static EmbeddableElementDisplayStyle ViewStyleToEditorDisplayStyle(ViewStyle viewStyle)
		{
			// OfficeXp and WindowsXP both map to OfficeXP. Any view style not listed maps to
			// Standard, not Default.
			switch (viewStyle)
			{
				case ViewStyle.Default:
					return EmbeddableElementDisplayStyle.Default;
				case ViewStyle.Standard:
					return EmbeddableElementDisplayStyle.Standard;
				case ViewStyle.Office2000:
					return EmbeddableElementDisplayStyle.Office2000;
				case ViewStyle.OfficeXp:
				case ViewStyle.WindowsXP:
					return EmbeddableElementDisplayStyle.OfficeXP;
				case ViewStyle.Office2003:
					return EmbeddableElementDisplayStyle.Office2003;
				case ViewStyle.VisualStudio2005:
					return EmbeddableElementDisplayStyle.VisualStudio2005;
				case ViewStyle.Office2007:
					return EmbeddableElementDisplayStyle.Office2007;
				case ViewStyle.ScenicRibbon:
					return EmbeddableElementDisplayStyle.ScenicRibbon;
				default:
					return EmbeddableElementDisplayStyle.Standard;
			}
		}

		#endregion //ViewStyleToEditorDisplayStyle
    }
}
