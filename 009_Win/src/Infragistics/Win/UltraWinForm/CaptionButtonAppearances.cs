using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.Serialization; 
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Base class for caption button subobject appearance collections.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CaptionButtonAppearances : Infragistics.Shared.SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Constructor
		//This constructor is kept so backward compatibility is maintained.
		internal CaptionButtonAppearances( UltraFormManager owner, SystemButtonId menuId ) : this( owner )
		{
			this.menuId = menuId;
		}
	
		/// <summary>
		/// Intializes a new <see cref="CaptionButtonAppearances"/> object.
		/// </summary>
		/// <param name="owner">The <see cref="UltraFormManager"/> instance that owns the appearance object.</param>
		internal CaptionButtonAppearances( UltraFormManager owner )
		{
			if ( owner == null )
				throw new ArgumentNullException("owner");

			this.owner = owner;
		}
		#endregion Constructor

		#region Properties
		
		#region Appearance

		/// <summary>
		/// Returns or sets the default appearance for the Caption image or button.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("CaptionButtonAppearances_P_Appearance")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get	{ return this.GetAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX); }

			set
			{
				bool isDifferent = this.SetAppearance( CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX, value );

				if (isDifferent)
					this.NotifyPropChange( FormButtonPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns true if a Appearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				const int index = CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}


		/// <summary>
		/// Used by the designer's serializer to determine whether to persist the appearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			const int index = CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index ); 
		}

		/// <summary>
		/// Resets the Appearance by setting it to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			const int index = CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}
				
		#endregion Appearance

		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the default appearance for the Caption image or button when mouse is over.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("CaptionButtonAppearances_P_HotTrackAppearance")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearance
		{
			get	{ return this.GetAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX); }

			set
			{
				bool isDifferent = this.SetAppearance( CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX, value );

				if (isDifferent)
					this.NotifyPropChange( FormButtonPropertyIds.HotTrackAppearance );
			}
		}

		/// <summary>
		/// Returns true if a HotTrackAppearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{
				const int index = CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Used by the designer's serializer to determine whether to persist the HotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHotTrackAppearance()
		{
			const int index = CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Resets the HotTrackAppearance by setting it to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			const int index = CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}
		
		#endregion HotTrackAppearance

		#region PressedAppearance

		/// <summary>
		/// Returns or sets the default appearance for the Caption image or button when the button is pressed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("CaptionButtonAppearances_P_PressedAppearance")]
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedAppearance
		{
			get	{ return this.GetAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX); }

			set
			{
				bool isDifferent = this.SetAppearance( CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX, value );

				if (isDifferent)
					this.NotifyPropChange( FormButtonPropertyIds.PressedAppearance );
			}
		}

		/// <summary>
		/// Returns true if a PressedAppearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearance
		{
			get
			{
				const int index = CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX;
				return this.GetHasAppearance( index );
			}
		}

		/// <summary>
		/// Used by the designer's serializer to determine whether to persist the PressedAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePressedAppearance()
		{
			const int index = CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance( index );
		}

		/// <summary>
		/// Resets the PressedAppearance by setting it to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance()
		{
			const int index = CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX;
			this.ResetAppearance( index );
		}
				
		#endregion PressedAppearance

		/// <summary>
		/// Returns the number of appearances
		/// </summary>
		protected internal virtual int AppearancePropertyCount
		{
			get
			{
				return CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT;
			}
		}

		#region MenuId
			
		internal SystemButtonId MenuId
		{
			get
			{
				return this.menuId;
			}
		}
			
		#endregion // MenuId

		#region Owner
	
		internal UltraFormManager Owner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion Owner
		
		#endregion Properties

		#region Methods

		#region Reset

		/// <summary>
		/// Resets all appearance/image properties classes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.ResetHelper();
		}

		internal void ResetHelper()
		{
			this.ResetTag();

			for (int i = 0; i < CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT; i++)
			{
				this.ResetAppearance( i );
			}
		}
		#endregion // Reset

		#region ResolveAppearances

		#region ResolveAppearance

		internal void ResolveAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance == false )
				return;

			// Image only appearance properties apply to the regular caption button appearance
			// as well but not when resolving the specific items since the HotTrackAppearance and 
			// PressedAppearance images would then be used.
			//
			AppearancePropFlags imageProps = requestedProps & AppearancePropFlags.AllImageProps;

			bool useImageProps = MenuId == SystemButtonId.None && imageProps != AppearancePropFlags.Empty;
			
			if (useImageProps)
				requestedProps &= ~AppearancePropFlags.AllImageProps;

			this.Appearance.MergeData( ref appearanceData, ref requestedProps );

			if (useImageProps)
				requestedProps |= imageProps;
		}

		#endregion ResolveAppearance

		#region ResolveCaptionButtonAppearance
		internal void ResolveCaptionButtonAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, UltraFormManager.AppearanceResolutionPhase phase )
		{
			switch(phase )
			{
				case UltraFormManager.AppearanceResolutionPhase.HotTrack:

					this.ResolveHotTrackAppearance( ref appearanceData, ref requestedProps );
					break;

				case UltraFormManager.AppearanceResolutionPhase.Pressed:

					this.ResolvePressedAppearance( ref appearanceData, ref requestedProps );
					break;

				case UltraFormManager.AppearanceResolutionPhase.Tool:

					this.ResolveAppearance( ref appearanceData, ref requestedProps );
					break;

				default:
					break;
			}
		}
		#endregion ResolveCaptionButtonAppearance

		#region ResolveHotTrackAppearance

		internal void ResolveHotTrackAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasHotTrackAppearance == false )
				return;

			// Image only appearance properties apply to the regular caption button appearance
			// as well but not when resolving the specific items since the HotTrackAppearance and 
			// PressedAppearance images would then be used.
			//
			AppearancePropFlags imageProps = requestedProps & AppearancePropFlags.AllImageProps;

			bool useImageProps = MenuId == SystemButtonId.None && imageProps != AppearancePropFlags.Empty;
			
			if (useImageProps)
				requestedProps &= ~AppearancePropFlags.AllImageProps;

			this.HotTrackAppearance.MergeData( ref appearanceData, ref requestedProps );

			if (useImageProps)
				requestedProps |= imageProps;
		}

		#endregion ResolveHotTrackAppearance

		#region ResolvePressedAppearance

		internal void ResolvePressedAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasPressedAppearance == false )
				return;

			// Image only appearance properties apply to the regular caption button appearance
			// as well but not when resolving the specific items since the HotTrackAppearance and 
			// PressedAppearance images would then be used.
			//
			AppearancePropFlags imageProps = requestedProps & AppearancePropFlags.AllImageProps;

			bool useImageProps = MenuId == SystemButtonId.None && imageProps != AppearancePropFlags.Empty;
			
			if (useImageProps)
				requestedProps &= ~AppearancePropFlags.AllImageProps;

			this.PressedAppearance.MergeData( ref appearanceData, ref requestedProps );

			if (useImageProps)
				requestedProps |= imageProps;
		}

		#endregion ResolvePressedAppearance

		#endregion // ResolveAppearances

		#region ShouldSerialize
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeHelper();
		}

		internal bool ShouldSerializeHelper()
		{
			for (int i = 0; i < CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT; i++)
			{
				bool serialize = this.GetShouldSerializeAppearance( i );

				if (serialize)
				return true;
			}


			return false;
		}
		#endregion // ShouldSerialize

		#region GetHasAppearance
		
		internal bool GetHasAppearance( int index )
		{
			int count = this.AppearancePropertyCount;

			// if it isn't a valid index then return false
			// subobjects without a supplied value will have hasappearance = false
			//
			if (index < 0 || index >= count)
				return false;

			if ( null != this.appearanceHolder && null != this.appearanceHolder[index] )
				return this.appearanceHolder[index].HasAppearance;

			return false;
		}

		#endregion GetHasAppearance
	
		#region GetShouldSerializeAppearance

		internal bool GetShouldSerializeAppearance( int index )
		{
			int count = this.AppearancePropertyCount;
			if (index < 0 || index >= count)
				return false;

			if ( this.GetHasAppearance(index) )
				return this.appearanceHolder[index].ShouldSerialize();

			return false;
		}
		
		#endregion GetShouldSerializeAppearance

		#region GetAppearance
		internal AppearanceBase GetAppearance( int index )
		{
			int count = this.AppearancePropertyCount;

			if (index < 0 || index >= count)
				return null;

			// Lazy create those objects as needed.
			//
			this.CreateAppearanceHolderArray( count );

			if ( null == this.appearanceHolder[index] )
			{
				this.appearanceHolder[index] = new AppearanceHolder();
				this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.SetCollection(this.appearanceHolder[index]);

			return this.appearanceHolder[index].Appearance;
		}
		#endregion GetAppearance

		#region SetAppearance
		internal bool SetAppearance( int index, AppearanceBase value )
		{
			int count = AppearancePropertyCount;

			if (index < 0 || index >= count)
				return false;

			// Lazy create those objects as needed.
			//
			this.CreateAppearanceHolderArray( count );

			if ( null == this.appearanceHolder[index] )
			{
				this.appearanceHolder[index] = new AppearanceHolder();
				this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
			{
				this.appearanceHolder[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.SetCollection(this.appearanceHolder[index]);
			
			// Compare the current 
			//
			if ( value != this.appearanceHolder[index].Appearance )
			{
				this.appearanceHolder[index].Appearance = value;
				return true;
			}
			
			return false;
		}
		#endregion SetAppearance
	
		#region CreateAppearanceHolderArray
		
		internal void CreateAppearanceHolderArray( int propertyCount )
		{
			if ( null == this.appearanceHolder )
				this.appearanceHolder = new AppearanceHolder[propertyCount];			
		}
		#endregion CreateAppearanceHolderArray
	
		#region ResetAppearance
	
		internal void ResetAppearance( int index )
		{			
			int count = AppearancePropertyCount;
			if (index < 0 || index >= count)
				return;

			if ( this.GetShouldSerializeAppearance(index) )
			{
				this.appearanceHolder[index].Reset();
				FormButtonPropertyIds prop = FormButtonPropertyIds.Undefined;
				switch(index)
				{
					case CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX:
						
						prop = FormButtonPropertyIds.Appearance;
						break;

					case CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX:

						prop = FormButtonPropertyIds.HotTrackAppearance;
						break;

					case CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX:

						prop = FormButtonPropertyIds.PressedAppearance;
						break;
				}
				this.NotifyPropChange( prop );
			}
		}
		#endregion // ResetAppearance

		#region SetCollection
		private void SetCollection( AppearanceHolder appearanceHolder )
		{
			if ( null != appearanceHolder   &&  null == appearanceHolder.Collection  &&  null != this.Owner )
				appearanceHolder.Collection = this.Owner.Appearances;
		}
		#endregion SetCollection
		
		#region DisposeAppearances
		internal void DisposeAppearances()
		{
			if ( null != this.appearanceHolder )
			{
				int count = this.AppearancePropertyCount;

				for (int i = 0; i < count; i++)
				{
					AppearanceHolder appearanceHolder = this.appearanceHolder[i];

					if ( null != appearanceHolder )
					{
						appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						if ( appearanceHolder.HasAppearance )
							appearanceHolder.Appearance.Dispose();

						this.appearanceHolder[i] = null;
					}
				}
			}
		}
		#endregion DisposeAppearances

		#region OnDispose

		/// <summary>
		/// Called when this object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Appearance Holders
			//
			this.DisposeAppearances();
		}
		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a subobject PropertyChanged event occurs.
		/// </summary>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			FormButtonPropertyIds propertyId = FormButtonPropertyIds.Undefined;

			if ( this.appearanceHolder != null )
			{
				if (this.appearanceHolder[CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX].RootAppearance)
					propertyId = FormButtonPropertyIds.Appearance;
				else if (this.appearanceHolder[CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX].RootAppearance)
					propertyId = FormButtonPropertyIds.HotTrackAppearance;
				else if (this.appearanceHolder[CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX].RootAppearance)
					propertyId = FormButtonPropertyIds.PressedAppearance;
			}

			if (propertyId != FormButtonPropertyIds.Undefined)
				this.NotifyPropChange( propertyId, propChange );

		}
		#endregion OnSubObjectPropChanged
		#endregion Methods

		#region ToString

		/// <summary>
		/// A debugging aid which allows the developer to see which object this is by supplying
		/// an indentifying string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion ToString

		#region ISerializable Members

		/// <summary>
		/// Object constructor for deserializing.
		/// </summary>
		/// <param name="info">The SerializationInfo</param>
		/// <param name="context">The StreamingContext</param>
		protected CaptionButtonAppearances( SerializationInfo info, StreamingContext context )
		{
			int count = this.AppearancePropertyCount;

			SerializationEntry entry;
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext()) 
			{
				entry = siEnum.Current;

				switch(entry.Name)
				{
					case "Appearance":
						this.CreateAppearanceHolderArray( count );
						this.appearanceHolder[BUTTON_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null);
						break;
					case "HotTrackAppearance":
						this.CreateAppearanceHolderArray( count );
						this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null);
						break;
					case "PressedAppearance":
						this.CreateAppearanceHolderArray( count );
						this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null);
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		/// <summary>
		/// ISerializable method that serializes the data required to round trip this object.
		/// </summary>
		/// <param name="info">The SerializationInfo</param>
		/// <param name="context">The StreamingContext</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectDataHelper(info, context);
		}

		/// <summary>
		/// ISerializable method that serializes the data required to round trip this object.
		/// </summary>
		/// <param name="info">The SerializationInfo</param>
		/// <param name="context">The StreamingContext</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected void GetObjectDataHelper(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (this.GetShouldSerializeAppearance(BUTTON_APPEARANCE_INDEX))
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder[BUTTON_APPEARANCE_INDEX] );

			if (this.GetShouldSerializeAppearance(BUTTON_HOTTRACK_APPEARANCE_INDEX))
				Utils.SerializeProperty( info, "HotTrackAppearance", this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] );

			if (this.GetShouldSerializeAppearance(BUTTON_PRESSED_APPEARANCE_INDEX))
				Utils.SerializeProperty( info, "PressedAppearance", this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] );
			
			this.SerializeTag( info );
		}
		#endregion	// ISerializable Members
		#region Private Vars
		internal readonly static int APPEARANCE_PROPERTY_COUNT = 3;

		internal const int BUTTON_APPEARANCE_INDEX = 0;
		internal const int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;
		internal const int BUTTON_PRESSED_APPEARANCE_INDEX = 2;


		// array of AppearanceHolder objects.
		//
		protected AppearanceHolder[] appearanceHolder;

		private SystemButtonId menuId;

		private UltraFormManager owner;
		#endregion Private Vars
	}
}
