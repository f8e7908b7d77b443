using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Text;
using Infragistics.Shared;








namespace Infragistics.Win.AppStyling.Runtime
{
/// <summary>
/// The collection of <see cref="StateSettings"/> instances.
/// </summary>
[TypeConverter(typeof(ExpandableCollectionConverter))]
public class StateSettingsCollection : DisposableObjectCollectionBase
{
	private StyleSettings owner;

	/// <summary>
	/// Constructor
	/// </summary>
	internal StateSettingsCollection(StyleSettings owner)
	{
		this.owner = owner;

		RoleState state = owner.Info.StateFlags;
		if ( state != RoleState.None )
			StyleUtilities.IterateBitArrayHelper( (long)state, null, new BitArrayIteratorCallback( AddState ) );
	}

	#region ICollectionBase implementation

	/// <summary>
	/// Number of items with which the collection will be initialized.
	/// </summary>
	protected override int InitialCapacity { get { return 3; } }

	/// <summary>
	/// Returns false since StateSettingsCollection cannot be set to read-only.
	/// </summary>
	public override bool IsReadOnly { get { return false; } }

	/// <summary>
	/// Gets a string representation of this instance.
	/// </summary>
	/// <returns></returns>
	public override string ToString()
	{
		return SR.GetString("CollectionCount", this.Count);
	}
	#endregion //ICollectionBase Implementation

	#region Properties
	/// <summary>
	/// Gets the <see cref="StateSettings"/> via its numeric index in the collection.
	/// </summary>
	public StateSettings this[int index] { get { return (StateSettings)this.List[index]; } }

	/// <summary>
	/// Gets the <see cref="StateSettings"/> via its corresponding state id.
	/// </summary>
	public StateSettings this[RoleState state] { get { return this[IndexOf(state)]; } }

	/// <summary>
	/// Gets the owner of this collection.
	/// </summary>
	internal StyleSettings Owner { get { return this.owner; } }
	#endregion //Properties

	#region Methods
	/// <summary>
	/// Creates and adds a new state object of the specified type and initializes it to typical defaults.
	/// </summary>
	/// <param name="state">The type of the state to be added.</param>
	public StateSettings Add(RoleState state)
	{
		if ( RoleState.None != (this.Owner.Info.StateFlags & state) )
			throw new InvalidOperationException(SR.GetString("DuplicateStateSettings"));

		int index = this.Owner.Info.Add( state );

		StateSettings newState = new StateSettings( owner, state, this.Owner.Info.States[ index ] );
		this.List.Insert(index, newState);

		newState.InitializeColorCategory();

		return newState;
	}

	private void AddState( long propertyBit, object context )
	{
		RoleState state	= (RoleState)propertyBit;
		StateInfo info	= this.owner.Info.GetState( state );

		StateSettings newState = new StateSettings( this.owner, state, info );
    	this.List.Add( newState );

		newState.InitializeColorCategory();
    }
	
	/// <summary>
	/// Removes all items in this collection.
	/// </summary>
	public void Clear()
	{
		for (int i = this.Count - 1; i >= 0; i--)
			this.RemoveAt(i);
	}

	/// <summary>
	/// Returns true if the state exists in this collection.
	/// </summary>
	/// <param name="state">The state to be found in this collection.</param>
	public bool Exists(RoleState state)
	{
		return this.IndexOf(state) >= 0;
	}

	internal void Flush()
	{
		int count = this.Count;
		for (int i = 0; i < count; i++)
			this[i].Flush();
	}

	/// <summary>
	/// Gets the <see cref="StateSettings"/> instance that corresponds to the specified state.
	/// </summary>
	/// <param name="state">The state value of which to get a <see cref="StateSettings"/> instance.</param>
	/// <param name="createIfNull">Pass true to create the <see cref="StateSettings"/> instance if it does not exist.</param>
	public StateSettings GetState( RoleState state, bool createIfNull )
	{
		int index = this.IndexOf( state );

		if ( index >= 0 )
			return this[ index ];
		else if ( createIfNull )
			return this.Add( state );
		else
			return null;
	}

	/// <summary>
	/// Returns the index of a state in this collection, or -1 if the state is not found.
	/// </summary>
	/// <param name="state">The state to find.</param>
	public int IndexOf( RoleState state )
	{
		if ( state == ( this.Owner.Info.StateFlags & state ) )
		{
			// the indexes for all the states are the same for both the style set's
			// collection and the StateSettings collection so return that
			//
			return StyleUtilities.IndexOfBit( (long)state, (long)this.Owner.Info.StateFlags );
		}

		return -1;
	}

	/// <summary>
	/// Removes a state.
	/// </summary>
	/// <param name="state">The state to be removed.</param>
	public void Remove( RoleState state )
	{
		RemoveAt(this.IndexOf(state));
	}

	/// <summary>
	/// Removes a state.
	/// </summary>
	/// <param name="settings">The instance of the state object to be removed.</param>
	public void Remove(StateSettings settings)
	{
		Remove(settings.State);
	}

	/// <summary>
	/// Removes a state at the specified position.
	/// </summary>
	/// <param name="index">The zero-based index of the state to remove.</param>
	public void RemoveAt(int index)
	{
		if (index >= this.Count)
			throw new ArgumentOutOfRangeException();
			
		StateSettings item = this[index];

		// remove from the info
		this.owner.Info.Remove( item.State );

		// remove it from the collection
		this.List.RemoveAt(index);
	}

	/// <summary>
	/// Returns true if this object differs from its standard defaults and should be serialized.
	/// </summary>
	public bool ShouldSerialize()
	{
		foreach ( StateSettings item in this )
			if ( item.ShouldSerialize() )
				return true;

		return false;
	}
	#endregion //Methods
}

/// <summary>
/// A base class used for state-based customization settings that have an appearance.  
/// Typically serialized via the StateCollection.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class StateSettings : AppearanceSettings
{
	private RoleState state;
	private StyleSettings owner;
	private StateResourceSettingsCollection resources;

	/// <summary>
	/// Constructor
	/// </summary>
    internal StateSettings( StyleSettings owner, RoleState state, StateInfo stateInfo ) : base(stateInfo)
	{
		this.owner = owner;
		this.state = state;
	}

	protected sealed override ApplicationStyleLibrary Library
	{
		get { return this.owner.Owner.Owner; }
	}

	/// <summary>
	/// Resets to default color.
	/// </summary>
	public override void Reset()
	{
		base.Reset();

		if( this.resources != null )
			this.resources.Clear( );
	}

	public override string ToString()
	{
		return this.State.ToString();
	}

	#region Properties

	internal StateInfo Info
	{
		get { return (StateInfo)base.Info; }
	}

    /// <summary>
    /// Reference to the parent control or object.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public StyleSettings Owner
	{
		get { return this.owner; }
	}

	public StateResourceSettingsCollection Resources
	{
		get
		{
			if ( this.resources == null )
			{
				this.resources = new StateResourceSettingsCollection( this );
				this.resources.Initialize();
			}

			return this.resources;
		}
	}

	protected bool ShouldSerializeResources()
	{
		if( this.resources != null )
			return this.resources.ShouldSerialize( );

		return false;
	}

	public void ResetResources()
	{
		if( this.resources != null )
			this.resources.Clear();
	}

	/// <summary>
	/// Gets the state this settings object corresponds to.
	/// </summary>
	public RoleState State
	{
		get { return this.state; }
	}

	#endregion // Properties

	#region Methods

	/// <summary>
	/// Creates a <see cref="ResourceSettings"/> instance based on the specified parameters.
	/// </summary>
	/// <param name="resourceName">The name for the new RsourceSettings instance.</param>
	/// <param name="properties">The appearance property categories to serialize.</param>
	/// <param name="useResource">Whether to apply the resource's look to the state.</param>
	public ResourceSettings CreateResource( string resourceName, AppearancePropFlags properties, bool useResource )
	{
		this.VerifyNotDisposed( );

		ApplicationStyleLibrary library = this.Owner.Owner.Owner;
		StyleLibraryInfo info			= library.Info;
		ResourceInfo ri					= this.Info.CreateResource( info, resourceName, properties, useResource );

		ResourceSettings resource = library.Resources.AddResource( resourceName, ri );

		// put the resource on the state
		if ( useResource )
		{
			this.RefreshAppearanceFromInfo();
			this.Resources.Initialize( );
		}

		return resource;
	}

	/// <summary>
	/// This method flattens the collected resources and descendants within this State along with the
	/// BasedOn StyleSets into a single Appearance object.
	/// </summary>
	/// <returns></returns>
	public AppearanceBase CreateAppearance( bool includeResources, bool includeDescendants, bool includeBasedOnStyleSets )
	{
		this.VerifyNotDisposed( );

		StyleMergeCategories mergeCategories = 0;

		// Should we include the resources?
		//
		if( includeResources )
			mergeCategories|= StyleMergeCategories.Resources;

		// Should we include the decendants?
		//
		if( includeDescendants )
			mergeCategories|= StyleMergeCategories.Descendants;

		// Should we include the basedon stylesets?
		//
		if( includeBasedOnStyleSets )
			mergeCategories|= StyleMergeCategories.BasedOnStyleSets;

		StyleInfo stateInfo = StyleManager.CreateStyleInfo( 
			this.Owner.Key,
			this.Owner.Owner.Info,
			this.State,
			mergeCategories );

		StateInfo stateInfo2 = stateInfo.GetState( this.State );
		AppearanceBase rsa = new Appearance( );
		stateInfo2.Initialize( rsa );

		return rsa;
	}
	#endregion
}
}
