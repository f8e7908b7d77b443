using System;
using System.Runtime.CompilerServices;
using Infragistics.Win;

namespace Infragistics.Win.AppStyling {
	#region StylePropertyCache 

	/// <summary>
	/// Caches values of style properties.
	/// </summary>
	public class StylePropertyCache
	{
		#region Members

		private int propertiesCacheCount;
		private object[] cachedPropertyValues;
		private bool[] cachedPropertyValuesFlags;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="StylePropertyCache"/> class.
		/// </summary>
		/// <param name="propertiesCacheCount">Number of properties to cache.</param>
		public StylePropertyCache(int propertiesCacheCount)
		{
			this.propertiesCacheCount = propertiesCacheCount;

			this.cachedPropertyValuesFlags = new bool[ this.propertiesCacheCount ];
			this.cachedPropertyValues = new object[ this.propertiesCacheCount ];
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the number of properties to cache.
		/// </summary>
		public int PropertiesCacheCount
		{
			get
			{
				return this.propertiesCacheCount;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Gets the value of the cached property.
		/// </summary>
		/// <param name="propertyIndex">The zero-based index of the property to cache. Normally this will be property index.</param>
		/// <param name="value">The cached value.</param>
		/// <returns>True if the property has been cached. False, otherwise and out parameters are set to null values.</returns>
		public bool GetCachedProperty(int propertyIndex, out object value)
		{
			if ( this.cachedPropertyValuesFlags != null && this.cachedPropertyValuesFlags[propertyIndex] )
			{
				value = this.cachedPropertyValues[ propertyIndex ];
				return true;
			}
			else
			{
				value = null;
			}

			return false;
		}

		/// <summary>
		/// Indicates whether the specified value is default.
		/// </summary>
		/// <param name="defaultValues">The default values to test <paramref name="value"/> against.</param>
		/// <param name="value">The value to determine whether it is default.</param>
		/// <returns><b>true</b> if specified <paramref name="value"/> is default, otherwise returns <b>false</b>.</returns>
		internal static bool IsValueDefault(object[] defaultValues, object value)
		{
			if (value == null)
				return true;

			if (null != defaultValues)
			{
				for (int i = 0; i < defaultValues.Length; ++i)
				{
					if (object.Equals(defaultValues[i], value))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Clears cached values.
		/// </summary>
		public virtual void ClearCachedPropertyValues()
		{
			// Clear the cached flags.
			for (int i = 0; i < this.cachedPropertyValuesFlags.Length; i++)
				this.cachedPropertyValuesFlags[i] = false;

			// Clear the cached value.
			for (int i = 0; i < this.cachedPropertyValues.Length; i++)
				this.cachedPropertyValues[i] = null;
		}

		/// <summary>
		/// Caches the specified 
		/// </summary>
		/// <param name="propertyIndex">The zero-based index of the property to cache. Normally this will be property index.</param>
		/// <param name="propertyValue">The actual value of the property</param>
		public void CachePropertyValue(int propertyIndex, object propertyValue)
		{
			// Mark this on as cached and cache the value.
			this.cachedPropertyValuesFlags[ propertyIndex ] = true;
			this.cachedPropertyValues[ propertyIndex ] = propertyValue;
		}

		#endregion // Methods
	}

	#endregion

	#region EditorStylePropertyCache 

	/// <summary>
	/// Editor's style property <see cref="StylePropertyCache"/>
	/// </summary>
	public class EditorStylePropertyCache : StylePropertyCache
	{
		#region Members

		private EmbeddableEditorBase editor;

		private StyleManager[] cachedStyleManagers;
		private int[] cachedStyleManagersVersion;

		private string[] cachedPropertyNames;

		#endregion // Members

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="StylePropertyCache"/> class.
		/// </summary>
		/// <param name="editor">The owner editor object.</param>
        /// <param name="cachedPropertyNames">An array of property names of the cached properties.</param>
        public EditorStylePropertyCache(EmbeddableEditorBase editor, string[] cachedPropertyNames)
			: base(cachedPropertyNames.Length)
		{
			if (editor == null)
				throw new ArgumentNullException();

			this.editor = editor;
			this.cachedPropertyNames = cachedPropertyNames;

			this.cachedStyleManagers = new StyleManager[ this.PropertiesCacheCount ];
			this.cachedStyleManagersVersion = new int[ this.PropertiesCacheCount ];
		}

		#endregion // Constructor

		#region Methods
		/// <summary>
		/// Clears cached values.
		/// </summary>
		public override void ClearCachedPropertyValues()
		{
			// Clear the style managers and values.
			Array.Clear(this.cachedStyleManagers, 0, this.cachedStyleManagers.Length);

			// Initialize the array.
			this.cachedStyleManagersVersion.Initialize();

			base.ClearCachedPropertyValues();
		}

		/// <summary>
		/// Gets a property value.
		/// </summary>
		/// <param name="owner">The editor owner object.</param>
		/// <param name="ownerContext">The context to be parsed by the owner object.</param>
		/// <param name="propIndex">The property index of the cached property.</param>
		/// <param name="val">The property value.</param>
		/// <returns>True if the property has been cached. False, otherwise and out parameters are set to null values.</returns>
		public bool GetCachedProperty(EmbeddableEditorOwnerBase owner, object ownerContext, int propIndex, out object val)
		{
			ComponentRole component = owner.GetComponentRole(ownerContext);
			StyleManager styleManager = component == null ? null : component.StyleManager;

			if (this.GetCachedProperty(propIndex, out val) && 
				styleManager != null &&
				this.cachedStyleManagers != null &&
				this.cachedStyleManagers[propIndex] == styleManager)
			{
				// If the cached StyleManager version0 indicates that the style was not changed, use it.
				// This will ensure the same value is used in all editors that share the same StyleManager that has not changed.
				// This will also ensure the value does not flop between multiple editors using different style managers that 
				// have different values for the StyleManager version tag if the actual property value has not changed.
				return this.cachedStyleManagersVersion[ propIndex] == styleManager.Version;
			}
			else
				return false;
		}

		/// <summary>
		/// Caches and retrieves the specified editor property value.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// By following certain procedure, the logic of this method will calculate the 
		/// cached value by finding the correct value that should be cached.
		/// </para>
		/// </remarks>
		/// <param name="owner">The editor owner object.</param>
		/// <param name="ownerContext">The context to be parsed by the owner object.</param>
		/// <param name="propIndex">The property index of the cached property.</param>
		/// <param name="editorValue">The value of the specified property on the editor object.</param>
		/// <param name="defaultValue">The default value of the specified property.</param>
		/// <param name="resolveValue">The pre-resolved value of this property. The value can be retrieved from resource manager or from the UIRole.</param>
		/// <returns>The cached value of the specified property</returns>
        public object CachePropertyValue(EmbeddableEditorOwnerBase owner, object ownerContext, int propIndex, object editorValue, object defaultValue, object resolveValue)
		{
			ComponentRole component = owner.GetComponentRole(ownerContext);
			object val = StyleUtilities.CalculateResolvedValue(owner, ownerContext, this.editor.EditorSharedObjectName, this.cachedPropertyNames[propIndex], editorValue, defaultValue, resolveValue);

			// Save the old style manager information.
			if (component != null)
			{
				StyleManager styleManager = component.StyleManager;
				this.cachedStyleManagers[propIndex] = styleManager;
				this.cachedStyleManagersVersion[propIndex] = styleManager.Version;
			}
			else
				this.cachedStyleManagers[propIndex] = null;

			// Cache the value.
			this.CachePropertyValue(propIndex, val);

			return val;
		}

		#endregion // Methods
	}

	#endregion

}
