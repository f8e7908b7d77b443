namespace Infragistics.Win.AppStyling.Runtime
{
	using System;
    using Infragistics.Shared;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
	using System.Xml.Serialization;
	using System.Text;
	
	

/// <summary>
/// A base class used for customization settings that have an appearance.
/// </summary>
[TypeConverter( typeof( ExpandableObjectConverter ) )]
public abstract class AppearanceSettings : DisposableObject
{
    private Appearance              appearance;
	/// <summary>
	/// The information that represents this appearance
	/// </summary>
	AppearanceInfo					info;

	/// <summary>
	/// The color category
	/// </summary>
	ColorCategory					colorCategory;

	/// <summary>
	/// Constructor
	/// </summary>
	internal AppearanceSettings( AppearanceInfo info )
	{
		this.info = info;	
	}

	protected override void OnDispose() { }

	#region Properties

	public AppearanceBase Appearance
	{
		get 
		{
            if ( null == this.appearance )
            {
                this.appearance = new StyleAppearance( info );
                this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
            }

			return this.appearance;
		}
	}

    /// <summary>
    /// Gets or sets the color category of the Region's UI Element.
    /// </summary>
    public ColorCategory ColorCategory
    {
        get
        {
            if ( this.colorCategory == null )
                return ColorCategory.Default;
				
			return this.colorCategory;
        }

		set
		{
			if ( value != this.colorCategory )
			{
				if ( value != null &&
					value != ColorCategory.None &&
					value != ColorCategory.Default )
				{
					ApplicationStyleLibrary library = this.Library;
					if ( library != null && false == library.ColorCategories.Contains( value ) )
						throw new ArgumentException( SR.GetString( "DifferentOwningApplicationLibrary" ) );
				}

				this.colorCategory = value;

				if( this.colorCategory == null || this.colorCategory.IsDefault )
					this.info.ColorCategory = string.Empty;
				else
					this.info.ColorCategory = this.colorCategory.Name;
			}
		}
    }

	protected abstract ApplicationStyleLibrary Library { get; }

	internal AppearanceInfo Info
	{
		get { return this.info; }
	}
	#endregion // Properties

	#region Methods

	internal void Flush()
	{
	}

    internal void InitializeColorCategory()
    {
		ColorCategory color = null;

		// get the color category if we have one (may be null)
		//
		if ( this.info != null )
		{
			string category		= this.info.ColorCategory;

			// first see if we currently have a category assigned and if it 
			// is the same one we have now reuse it
			//
			if ( this.colorCategory != null &&
	            this.colorCategory.IsSameColorCategory( category, this.Library ) )
	        {
				color = this.colorCategory;
	        }
	        else
	        {
				ApplicationStyleLibrary library = this.Library;
				if ( library != null )
	                    color = library.ColorCategories.GetColorCategory( category );
	        }
		}

		this.colorCategory = color;
	}

	private void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
	{
		//	Is the change noted by the 'SubObjectPropChanged' being relayed to the
		//	'SubObjectPropChanged' event by the object being observed for changes ?
		//
		if ( propChangeInfo.Source == this.appearance )
			this.info.InitializeFrom( this.appearance );
	}
	
	/// <summary>
	/// Resets to default color.
	/// </summary>
	public virtual void Reset()
	{
		this.ResetAppearance();

        // reset color to Default
		this.ColorCategory = null;
	}

	public void ResetAppearance()
	{
		if ( null != this.appearance )
			this.appearance.Reset();
	}

	public bool ShouldSerialize()
	{
		return this.info.ShouldSerialize();
	}

	public bool ShouldSerializeAppearance()
	{
		if ( null != this.appearance )
			return this.appearance.ShouldSerialize();

		return false;
	}

	internal void RefreshAppearanceFromInfo()
	{
		if ( appearance != null )
		{
			this.appearance.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
			this.appearance.Reset();
			this.Info.Initialize( this.Appearance );
			this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
		}
	}

	#endregion // Methods
}
}
