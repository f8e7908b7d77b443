using System;
using Infragistics.Shared;
using System.ComponentModel;

using Collections = System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// A collection of <see cref="ResourceSettings"/> objects
    /// </summary>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public abstract class ResourceSettingsCollectionBase : DisposableObjectCollectionBase
    {
        #region Constructor

        internal ResourceSettingsCollectionBase()
        {
        }

        #endregion

        #region ICollectionBase implementation

        protected override int InitialCapacity { get { return 3; } }

        public override bool IsReadOnly { get { return false; } }

        public override string ToString()
        {
            return SR.GetString("CollectionCount", this.Count);
        }

        #endregion //ICollectionBase Implementation


        #region Properties
        public ResourceSettings this[int index] { get { return (ResourceSettings)this.List[index]; } }
        public ResourceSettings this[string name] { get { return this[IndexOf(name)]; } }

        #endregion //Properties


        #region Methods

        public bool Exists(string name)
        {
            return this.IndexOf(name) >= 0;
        }

        public int IndexOf(string name)
        {
            int count = this.Count;
            for (int i = 0; i < count; i++)
                if (StyleUtilities.AreEqual(name, this[i].Name))
                    return i;

            return -1;
        }

        public void Remove(string name)
        {
            RemoveAt(this.IndexOf(name));
        }

        public void Remove(ResourceSettings settings)
        {
            this.Remove(settings.Name);
        }

        public bool ShouldSerialize()
        {
            return this.Count > 0;
        }
        #endregion // Methods

        #region Abstract Methods

        public abstract ResourceSettings Add(string name);
        public abstract void Clear();
        internal abstract void Initialize();
        public abstract void RemoveAt(int index);
        #endregion // Abstract Methods
    }

    /// <summary>
    /// A collection of <see cref="ResourceSettings"/> objects
    /// </summary>
    public class ResourceSettingsCollection : ResourceSettingsCollectionBase
    {
        private ApplicationStyleLibrary owner;

        #region Constructor

        internal ResourceSettingsCollection(ApplicationStyleLibrary owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Properties

        internal ApplicationStyleLibrary Owner { get { return this.owner; } }

        #endregion

        #region public Methods

        public override ResourceSettings Add(string name)
        {
            ResourceInfo ri = this.Owner.Info.AddResource(name);
            return this.AddResource(name, ri);
        }
        #endregion

        #region internal Methods

        internal ResourceSettings AddResource(string name, ResourceInfo resource)
        {
            ResourceSettings res = new ResourceSettings(owner, name, resource);

            this.List.Add(res);

            res.InitializeColorCategory();

            return res;
        }

        #endregion

        #region ResourceSettingsCollectionBase implementation
        public override void Clear()
        {
            this.Owner.Info.ClearResources();
            this.List.Clear();
        }

        internal void Flush()
        {
            int count = this.Count;
            for (int i = 0; i < count; i++)
                this[i].Flush();
        }

        internal override void Initialize()
        {
            // We need to track the current ResourceSettings objects, so we don't unnessecarily
            // prolifferate them, and so we can dispose the ResourceSettings objects 
            // of the resources we aren't going to use here anymore.
            // 
            Dictionary<ResourceInfo, ResourceSettings> currentSettings = new Dictionary<ResourceInfo, ResourceSettings>( );

            int count = this.Count;
            for (int i = 0; i < count; i++)
                currentSettings.Add( this[ i ].Info, this[ i ] );

            this.List.Clear();

            StyleLibraryInfo info = this.Owner.Info;
            string name;
            ResourceInfo ri;

            if (info.ResourceCount > 0)
            {
                string[] resourceNames = info.GetResourceNames();
                for (int i = 0; i < resourceNames.Length; i++)
                {
                    name = resourceNames[i];
                    ResourceSettings resSettings;

                    ri = info.GetResource(name);
                    ri.EnsureParsed ( name );

                    // Reuse the current settings for this resource, otherwise create new ones.
                    // Removing this entry from the dictionary and adding the ResourceSettings to 
                    // this.List is needed because we dispose of the entries in the dictionary that 
                    // we don't end up using, so we have to remove those from the dictionary.
                    // 
                    if ( !currentSettings.TryGetValue( ri, out resSettings ) )
                        resSettings = this.AddResource( name, ri );
                    else
                    {
                        currentSettings.Remove( ri );
                        this.List.Add( resSettings );
                    }

                    resSettings.InitializeColorCategory();
                }
            }

            // Dispose the settings we don't need.
            // 
            foreach ( Collections.DictionaryEntry entry in (Collections.IDictionary)currentSettings )
            {
                ResourceSettings resSettings = entry.Value as ResourceSettings;
                resSettings.Dispose( );
            }
        }

        public override void RemoveAt( int index )
        {
            if (index >= this.Count)
                throw new ArgumentOutOfRangeException();

            ResourceSettings resource = this[index];

            // send an event to the tree so we can replace any references that might 
            // occur to this resource
            this.Owner.OnResourceRemoving( resource );

            // remove it from the library
            this.List.RemoveAt(index);
        }
        #endregion //ResourceSettingsCollectionBase implementation
    }

    /// <summary>
    /// A collection of <see cref="ResourceSettings"/> objects exposed by a <see cref="StateSettings"/>
    /// </summary>
    [TypeConverter(typeof(ExpandableCollectionConverter))]
    public class StateResourceSettingsCollection : ResourceSettingsCollectionBase
    {
        private StateSettings owner;

        #region Constructor

        internal StateResourceSettingsCollection(StateSettings owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Properties
        private ApplicationStyleLibrary Library
        {
            get { return this.Owner.Owner.Owner.Owner; }
        }

        internal StateSettings Owner { get { return owner; } }

        #endregion


        #region ResourceSettingsCollection implementation
        public override ResourceSettings Add(string name)
        {
            return this.Insert(this.Count, name);
        }

        public int Add(ResourceSettings resource)
        {
            int index = this.Count;
            this.Insert(index, resource);
            return index;
        }

        public override void Clear()
        {
            this.Owner.Info.Resources.Clear();
            this.List.Clear();
        }

        internal override void Initialize()
        {
            this.List.Clear();

            // get the info representing this state
            //
            StateInfo stateInfo = this.Owner.Info;

            // if we have resources add each of them
            //
            if (stateInfo.Resources.Count > 0)
            {
                ApplicationStyleLibrary library = this.Library;
                for ( int i = 0; i < stateInfo.Resources.Count; i++ )
                {
                    string resourceName = stateInfo.Resources[i];
                    int index = library.Resources.IndexOf( resourceName );
                    if ( index >= 0 )
                    {
                        ResourceSettings r = library.Resources[resourceName];
                        this.List.Add( r );
                    }
                }
            }
        }

        public ResourceSettings Insert(int index, string name)
        {
            ApplicationStyleLibrary library = this.Library;
            this.Insert(index, library.Resources[name]);
            return this[index];
        }

        public void Insert(int index, ResourceSettings resource)
        {
            if (resource == null)
                throw new ArgumentNullException("resource");

            if (base.Contains(resource))
                throw new InvalidOperationException(SR.GetString("DuplicateResourceSettings"));

            resource.VerifyNotDisposed();

            // Put it in the info.
            this.Owner.Info.Resources.Insert(index, resource.Name);

            // Put it in the list
            this.List.Insert(index, resource);
        }

        // Instead of moving the ResourceSettings object up or down, we need to do that for the name of the 
        // resource in the StateInfo so we serialize it.
        //
        public void MoveUp(string name)
        {
            int oldIndex = this.IndexOf(name);
            int newIndex = oldIndex - 1;

            if (oldIndex > 0)
            {
                ResourceSettings res = this[oldIndex];
                this.RemoveAt(oldIndex);
                this.Insert(newIndex, res);
            }
        }

        // Instead of moving the ResourceSettings object up or down, we need to do that for the name of the 
        // resource in the StateInfo so we serialize it.
        //
        public void MoveDown(string name)
        {
            int oldIndex = this.IndexOf(name);
            int newIndex = oldIndex + 1;

            if (oldIndex < (this.Count - 1))
            {
                ResourceSettings res = this[oldIndex];
                this.RemoveAt(oldIndex);
                this.Insert(newIndex, res);
            }
        }

        public override void RemoveAt( int index )
        {
            if (index >= this.Count)
                throw new ArgumentOutOfRangeException();

            ResourceSettings resource = this[index];

            // remove the name of the resource from the StateInfo
            this.Owner.Info.Resources.Remove( resource.Name );

            // remove it from this collection
            this.List.RemoveAt(index);
        }
        #endregion //ResourceSettingsCollection implementation
    }
}
