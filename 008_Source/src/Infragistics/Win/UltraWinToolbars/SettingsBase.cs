using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for Settings objects that are Shared by <see cref="ToolbarSettings"/>, <see cref="MenuSettings"/>, <see cref="RibbonSettings"/>, and <see cref="GroupSettings"/>.
	/// </summary>
	/// <seealso cref="SharedToolSettings"/>
	/// <seealso cref="ToolbarSettings"/>
	/// <seealso cref="MenuSettings"/>
	/// <seealso cref="RibbonSettings"/>
	/// <seealso cref="GroupSettings"/>
	public abstract class SettingsBase : Infragistics.Shared.SubObjectBase
	{
		#region Member Variables

		/// <summary>
		/// Owner instance of this settings object
		/// </summary>
		private object owner;

		/// <summary>
		/// Appearance Holder 
		/// </summary>
		private AppearanceHolder appearanceHolder;

		/// <summary>
		/// EditAppearance Holder 
		/// </summary>

		private AppearanceHolder editAppearanceHolder;

		/// <summary>
		/// HotTrackAppearance Holder 
		/// </summary>
		private AppearanceHolder hotTrackAppearanceHolder;

		/// <summary>
		/// PressedAppearance Holder 
		/// </summary>
		private AppearanceHolder pressedAppearanceHolder;

		/// <summary>
		/// ToolAppearance Holder 
		/// </summary>

		private AppearanceHolder toolAppearanceHolder;

		private ToolDisplayStyle				toolDisplayStyle;
		private DefaultableBoolean				useLargeImages;
		private DefaultableBoolean				showToolTips;

		#endregion // Member Variables

		#region Constructors

		internal SettingsBase( object owner )
		{
			this.owner = owner;
		}

		
        /// <summary>
        /// Serializable constructor
        /// </summary>
        /// <param name="info">The serialization information object</param>
        /// <param name="context">The streaming context</param>
        protected SettingsBase( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// scan for serialization entries
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator( );
			
			while( enumerator.MoveNext( ) )
			{
				System.Runtime.Serialization.SerializationEntry serializationEntry = enumerator.Current;

				// determine which value is being deserialized
				switch( serializationEntry.Name )
				{
					case "Appearance":
						this.appearanceHolder = 
							(Infragistics.Win.AppearanceHolder)	Utils.DeserializeProperty( serializationEntry, typeof( Infragistics.Win.AppearanceHolder ), this.appearanceHolder );
						break;

					case "EditAppearance":
						this.editAppearanceHolder = 
							(Infragistics.Win.AppearanceHolder)	Utils.DeserializeProperty( serializationEntry, typeof( Infragistics.Win.AppearanceHolder ), this.editAppearanceHolder );
						break;

					case "HotTrackAppearance":
						this.hotTrackAppearanceHolder = 
							(Infragistics.Win.AppearanceHolder) Utils.DeserializeProperty( serializationEntry, typeof( Infragistics.Win.AppearanceHolder ), this.hotTrackAppearanceHolder );
						break;

					case "PressedAppearance":
						this.pressedAppearanceHolder = 
							(Infragistics.Win.AppearanceHolder) Utils.DeserializeProperty( serializationEntry, typeof( Infragistics.Win.AppearanceHolder ), this.pressedAppearanceHolder );
						break;
					

					case "ToolAppearance":
						this.toolAppearanceHolder = 
							(Infragistics.Win.AppearanceHolder)	Utils.DeserializeProperty( serializationEntry, typeof( Infragistics.Win.AppearanceHolder ), this.toolAppearanceHolder );
						break;

					case "Tag":
						this.DeserializeTag( serializationEntry );
						break;

					case "ToolDisplayStyle":
						this.toolDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( serializationEntry, typeof( ToolDisplayStyle ), this.toolDisplayStyle );
						break;
                    
					case "UseLargeImages":
						this.useLargeImages = (DefaultableBoolean)Utils.DeserializeProperty( serializationEntry, typeof( DefaultableBoolean ), this.useLargeImages );
						break;

					case "ShowToolTips":
						this.showToolTips = (DefaultableBoolean)Utils.DeserializeProperty( serializationEntry, typeof( DefaultableBoolean ), this.showToolTips );
						break;
				}
			}
		}
		#endregion // Constructors
  
		#region IDisposable Implementation
  
		#region GetObjectData and Serialization

        /// <summary>
        /// Retrieves the data associated with this instance
        /// </summary>
        /// <param name="info">The serialization information object</param>
        /// <param name="context">The serialization context</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeEditAppearance() )
				Utils.SerializeProperty( info, "EditAppearance", this.editAppearanceHolder );

			if ( this.ShouldSerializeHotTrackAppearance() )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

			if ( this.ShouldSerializePressedAppearance() )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

			if ( this.ShouldSerializeToolAppearance() )
				Utils.SerializeProperty( info, "ToolAppearance", this.toolAppearanceHolder );

			if ( this.ShouldSerializeToolDisplayStyle() )
				Utils.SerializeProperty( info, "ToolDisplayStyle", this.toolDisplayStyle );

			if ( this.ShouldSerializeUseLargeImages() )
				Utils.SerializeProperty( info, "UseLargeImages", this.useLargeImages );

			if ( this.ShouldSerializeShowToolTips() )
				Utils.SerializeProperty( info, "ShowToolTips", this.showToolTips );

			this.SerializeTag( info );
		}
		#endregion // GetObjectData and Serialization
  
		#region Disposal
		protected override void OnDispose()
		{
			this.DisposeAppearanceHolder( ref this.appearanceHolder );
			this.DisposeAppearanceHolder( ref this.editAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.hotTrackAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.pressedAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.toolAppearanceHolder );
                
			base.OnDispose();
		}

		#endregion // Disposal
  
		#region SubObjectPropChanged

		/// <summary>
		/// Called when a SubObject has notified its owner that it has changed.
		/// </summary>
		/// <param name="propChange">Information about the change</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( HasAppearance &&
				 object.ReferenceEquals( this.appearanceHolder.RootAppearance, propChange.Source ) )
				NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( HasEditAppearance &&
					  object.ReferenceEquals( this.editAppearanceHolder.RootAppearance, propChange.Source ) )
				NotifyPropChange( PropertyIds.EditAppearance, propChange );
			else if ( HasHotTrackAppearance &&
					  object.ReferenceEquals( this.hotTrackAppearanceHolder.RootAppearance, propChange.Source ) )
				NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
			else if ( HasPressedAppearance &&
					  object.ReferenceEquals( this.pressedAppearanceHolder.RootAppearance, propChange.Source ) )
				NotifyPropChange( PropertyIds.PressedAppearance, propChange );
			else if ( HasToolAppearance &&
					  object.ReferenceEquals( this.toolAppearanceHolder.RootAppearance, propChange.Source ) )
				NotifyPropChange( PropertyIds.ToolAppearance, propChange );
		}
		#endregion // SubObjectPropChanged

		#endregion IDisposable Implementation
  
		#region Object Overrides

		/// <summary>
		/// Called to retrieve the string representation of an object.
		/// </summary>
		/// <returns><see cref="String.Empty"/></returns>
		public override string ToString()
		{
			return String.Empty;
		}
		#endregion // Object Overrides

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the default appearance.
		/// </summary>
		/// <remarks><p class="body">By default an appearance has all the properties set
		/// to their default state. The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ResetAppearance"/>
		/// <seealso cref="Infragistics.Win.AppearanceBase.FontData"/>
		/// <seealso cref="Infragistics.Win.AppearanceBase.ImageBackground"/>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_SettingsBase_P_Appearance")]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager); 

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( this.appearanceHolder == null ||
					 !this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager); 

					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the Appearance property has been set.
		/// </summary>
		/// <remarks><p class="body">Check the value of the <b>HasAppearance</b> property to determine 
		/// whether a <see cref="Appearance"/> object has been created for a 
		/// particular item. Use this property when you need to optimize for memory 
		/// usage or performance   when a Appearance object has not been explicitly 
		/// created.</p>
		/// <p class="body">The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				return	this.appearanceHolder != null && 
						this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearance is to be serialized
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets HasAppearance back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion // Appearance

		#region EditAppearance
		/// <summary>
		/// Returns or sets the appearance that will be used when some tools display edit controls
		/// in the ribbon.
		/// </summary>
		/// <remarks><p class="body">
		/// For example, the edit controls on the <see cref="ListTool"/> are affected by this appearance settings.
		/// </p>
		/// <p class="body">By default an appearance has all the properties set
		/// to their default state. The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="HasEditAppearance"/>
		/// <seealso cref="ResetEditAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_SettingsBase_P_EditAppearance")]
		public Infragistics.Win.AppearanceBase EditAppearance
		{
			get
			{
				if ( this.editAppearanceHolder == null )
				{
					this.editAppearanceHolder = new AppearanceHolder();
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.editAppearanceHolder, this.ToolbarsManager); 

				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.editAppearanceHolder == null ||
					 !this.editAppearanceHolder.HasAppearance ||
					 value != this.editAppearanceHolder.Appearance )
				{
					if ( this.editAppearanceHolder == null )
					{
						this.editAppearanceHolder = new AppearanceHolder();
						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.editAppearanceHolder, this.ToolbarsManager); 

					this.editAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.EditAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the EditAppearance property has been set.
		/// </summary>
		/// <remarks><p class="body">Check the value of the <b>HasEditAppearance</b> property to determine 
		/// whether a <see cref="EditAppearance"/> object has been created for a 
		/// particular item. Use this property when you need to optimize for memory 
		/// usage or performance   when a Appearance object has not been explicitly 
		/// created.</p>
		/// <p class="body">The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="EditAppearance"/>
		/// <seealso cref="ResetEditAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditAppearance
		{
			get
			{
				return	this.editAppearanceHolder != null && 
						this.editAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Determines if the EditAppearance is to be serialized
		/// </summary>
		protected bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
		}
		

		/// <summary>
		/// Resets HasEditAppearance back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditAppearance()
		{
			if ( this.HasEditAppearance )
			{
				this.editAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.EditAppearance );
			}
		}
		#endregion // EditAppearance

		#region ForceSerialization

		/// <summary>
		/// Returns or sets a flag that signals the designer to ALWAYS serialize the properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the designer only serializes properties when they have non-default values, when this flag is set to true the designer will serialize this member regardless of the members value.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ForceSerialization
		{
			get
			{
				if (this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode)
				{
					// get the inheritance attribute
					// 
					if ((this == this.ToolbarsManager.MenuSettings	|| this == this.ToolbarsManager.ToolbarSettings))
					{
						InheritanceAttribute inheritAttribute = Utilities.GetInheritanceAttribute(this.ToolbarsManager);
						if (inheritAttribute != null && inheritAttribute.InheritanceLevel == InheritanceLevel.Inherited)
						{
							return !this.ShouldSerialize();
						}
					}
				}
				return false;
			}
			set
			{
				// intentionally left blank
			}
		}
		#endregion // ForceSerialization
        		
		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance that will be used when the mouse hovers over a tool
		/// </summary>
		/// <remarks><p class="body">By default an appearance has all the properties set
		/// to their default state. The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="HasHotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		[LocalizedDescription("LD_SettingsBase_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( this.hotTrackAppearanceHolder == null )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager); 

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.hotTrackAppearanceHolder == null ||
					 !this.hotTrackAppearanceHolder.HasAppearance ||
					 value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( this.hotTrackAppearanceHolder == null )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager); 

					this.hotTrackAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the HotTrackAppearance property has been set.
		/// </summary>
		/// <remarks><p class="body">Check the value of the <b>HasHotTrackAppearance</b> property to determine 
		/// whether a <see cref="HotTrackAppearance"/> object has been created for a 
		/// particular item. Use this property when you need to optimize for memory 
		/// usage or performance   when a Appearance object has not been explicitly 
		/// created.</p>
		/// <p class="body">The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="HotTrackAppearance"/>
		/// <seealso cref="ResetHotTrackAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{
				return	this.hotTrackAppearanceHolder != null && 
						this.hotTrackAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Determines if the HotTrackAppearance is to be serialized
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets HasHotTrackAppearance back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}

		#endregion // HotTrackAppearance

		#region PressedAppearance

		/// <summary>
		/// Returns or sets the appearance used to render the pressed state of a tool.
		/// </summary>
		/// <remarks><p class="body">By default an appearance has all the properties set
		/// to their default state. The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="HasPressedAppearance"/>
		/// <seealso cref="ResetPressedAppearance"/>
		[LocalizedDescription("LD_SettingsBase_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase PressedAppearance
		{
			get
			{
				if ( this.pressedAppearanceHolder == null )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager); 


				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.pressedAppearanceHolder == null ||
					 !this.pressedAppearanceHolder.HasAppearance ||
					 value != this.pressedAppearanceHolder.Appearance )
				{
					if ( this.pressedAppearanceHolder == null )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
						this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager); 

					this.pressedAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the PressedAppearance property has been set.
		/// </summary>
		/// <remarks><p class="body">Check the value of the <b>HasPressedAppearance</b> property to determine 
		/// whether a <see cref="PressedAppearance"/> object has been created for a 
		/// particular item. Use this property when you need to optimize for memory 
		/// usage or performance   when a Appearance object has not been explicitly 
		/// created.</p>
		/// <p class="body">The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="PressedAppearance"/>
		/// <seealso cref="ResetPressedAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedAppearance
		{
			get
			{
				return	this.pressedAppearanceHolder != null && 
						this.pressedAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Determines if the PressedAppearance is to be serialized
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}
		

		/// <summary>
		/// Resets HasPressedAppearance back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance()
		{
			if ( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearance );
			}
		}
		#endregion // PressedAppearance

		#region ShowToolTips
		/// <summary>
		/// Determines if tool tips are displayed for the tools.
		/// </summary>
		/// <remarks><p class="body">Setting this property to False will prevent tooltips from being displayed when it is hovering over a tool. The default value for this property is True.</p></remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_SettingsBase_P_ShowToolTips")]
		public DefaultableBoolean ShowToolTips
		{
            get
			{
				return this.showToolTips;
			}
			set
			{
				if ( value != this.showToolTips )
				{
					this.VerifyCanBeModified();
						
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_45") );

					this.showToolTips = value;
					
					this.NotifyPropChange( PropertyIds.ShowToolTips );
				}
			}
		}

		/// <summary>
		/// Determines if the ShowToolTips property is to be serialized
		/// </summary>
		protected bool ShouldSerializeShowToolTips()
		{
			return !( DefaultableBoolean.Default == this.ShowToolTips );
		}

		/// <summary>
		/// Resets ShowToolTips back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = DefaultableBoolean.Default;
		}
		#endregion //ShowToolTips

		#region ToolAppearance
		/// <summary>
		/// Returns or sets the appearance that will be used to render tools
		/// </summary>
		/// <remarks><p class="body">By default an appearance has all the properties set
		/// to their default state. The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="HasToolAppearance"/>
		/// <seealso cref="ResetToolAppearance"/>
		[LocalizedDescription("LD_SettingsBase_P_ToolAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.Win.AppearanceBase ToolAppearance
		{
			get
			{
				if ( this.toolAppearanceHolder == null )
				{
					this.toolAppearanceHolder = new AppearanceHolder();
					this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.toolAppearanceHolder, this.ToolbarsManager); 

				return this.toolAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.toolAppearanceHolder == null ||
					 !this.toolAppearanceHolder.HasAppearance ||
					 value != this.toolAppearanceHolder.Appearance )
				{
					if ( this.toolAppearanceHolder == null )
					{
						this.toolAppearanceHolder = new AppearanceHolder();
						this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.toolAppearanceHolder, this.ToolbarsManager); 

					this.toolAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.ToolAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the ToolAppearance property has been set.
		/// </summary>
		/// <remarks><p class="body">Check the value of the <b>HasToolAppearance</b> property to determine 
		/// whether a <see cref="ToolAppearance"/> object has been created for a 
		/// particular item. Use this property when you need to optimize for memory 
		/// usage or performance   when a Appearance object has not been explicitly 
		/// created.</p>
		/// <p class="body">The <see cref="Appearance"/> structure is a special 
		/// object that keeps track of which properties have been explicitly set and 
		/// which have not.  This allows inheritance of property settings from parent items.  
		/// If a particular property on an appearance object is not set to a non-default 
		/// state, that property can inherit its setting from a previous appearance. 
		/// </p>
		/// <p class="body">
		/// An Appearance object contains properties whose values affect the visual 
		/// aspects of a control or its elements. For example, an appearance object contains 
		/// properties such as <see cref="Infragistics.Win.AppearanceBase.BackColor">BackColor</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.Cursor">Cursor</see>, <see cref="Infragistics.Win.AppearanceBase.Font">Font</see>, 
		/// <see cref="Infragistics.Win.AppearanceBase.ForeColor">ForeColor</see>, and so on. 
		/// </p>
		/// <p class="body">A single Appearance object can be used for multiple controls 
		/// or control elements.</p></remarks>
		/// <seealso cref="ToolAppearance"/>
		/// <seealso cref="ResetToolAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasToolAppearance
		{
			get
			{
				return	this.toolAppearanceHolder != null && 
						this.toolAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Determines if the ToolAppearance is to be serialized
		/// </summary>
		protected bool ShouldSerializeToolAppearance()
		{
			return this.HasToolAppearance && this.toolAppearanceHolder.ShouldSerialize();
		}
		

		/// <summary>
		/// Resets HasToolAppearance back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolAppearance()
		{
			if ( this.HasToolAppearance )
			{
				this.toolAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ToolAppearance );
			}
		}
		#endregion // ToolAppearance

		#region ToolbarsManager
		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> object which the owner object is associated with.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.owner is UltraToolbarsManager )
					return (UltraToolbarsManager)this.owner;

				if ( this.owner is UltraToolbarBase )
					return ((UltraToolbarBase)this.owner).ToolbarsManager;

				if ( this.owner is ToolBase )
				{
					ToolBase tool = this.owner as ToolBase;
					if ( tool != null && tool.UnderlyingTool is PopupMenuTool)
						return ((PopupMenuTool)tool).ToolbarsManager;
				}
				else
				{
					if (this.owner is IToolsCollectionOwner)
						return ((IToolsCollectionOwner)this.owner).ToolbarsManager;

					if ( this.owner is ContextualTabGroup )
						return ((ContextualTabGroup)this.owner).ToolbarsManager;

					if ( this.owner is Ribbon )
						return ((Ribbon)this.owner).ToolbarsManager;

					if ( this.owner is RibbonTab )
						return ((RibbonTab)this.owner).ToolbarsManager;

					if ( this.owner is ApplicationMenuAreaSettings )
						return ((ApplicationMenuAreaSettings)this.owner).ToolbarsManager;
				}

				return null;
			}
		}
		#endregion //ToolbarsManager

		#region ToolDisplayStyle
		/// <summary>
		/// Determines how the tools will be displayed on the toolbars(s), ribbon group or the menu tool. 
		/// </summary>
		/// <remarks><p class="body">This property returns the style in which a tool or menu item will be displayed on its container. A member of the ToolDisplayStyle enumeration, this value can be individually set for ButtonTools, StateButtonTools, StateButtonGroups, ColorPickerTools, ComboBoxTools (ComboBox style only), EditTools, LabelTools, and MenuTools Whether the specified setting takes effect depends on the value of the Locked property.</p></remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_SettingsBase_P_ToolDisplayStyle")]
		public ToolDisplayStyle ToolDisplayStyle
		{
			get
			{
				return this.toolDisplayStyle;
			}
			set
			{
				if ( value != this.toolDisplayStyle )
				{
					this.VerifyCanBeModified();
						
					if ( !Enum.IsDefined( typeof( ToolDisplayStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_45") );

					this.toolDisplayStyle = value;
					
					this.NotifyPropChange( PropertyIds.ToolDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Determines if the ToolDisplayStyle property is to be serialized
		/// </summary>
		protected bool ShouldSerializeToolDisplayStyle()
		{
			return !( this.toolDisplayStyle == ToolDisplayStyle.Default );
		}

		/// <summary>
		/// Resets ToolDisplayStyle back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolDisplayStyle()
		{
			this.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.Default;
		}
		#endregion // ToolDisplayStyle

		#region UseLargeImages
		/// <summary>
		/// Determines if tools use their LargeImage property for their image.
		/// </summary>
		/// <remarks><p class="body">Setting this property to True specifies that all of the tools use their LargeImage property for their image. If set to False, they use their <see cref="ToolBase.Image">Image</see> property. The default setting is determined by the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.UseLargeImages"/> property.</p>
		/// <p class="body">Each tool contains both Image and LargeImage properties. You specify an image for the tool by setting the value of either or both of these properties.</p>
		/// <p class="body">ImageTransparentColor and HotTrackImageTransparentColor Property</p>
		/// <p class="body">Specifying transparent colors on images allows you to make specific colors disappear from toolbar buttons so that the background color can be seen through them. Any color matching the specified transparent color is replaced by the background color of the image. These two properties supply this functionality for regular images and images displayed in the HotTracking state respectively. </p>
		/// <p class="body">For example, suppose you drew a graphic image for a button on a black background. If you assigned the value Color.Black to these properties, the black parts of the image would appear transparent, that is, they would appear gray like the background of the other buttons in the toolbar.</p></remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_SettingsBase_P_UseLargeImages")]
		public DefaultableBoolean UseLargeImages
		{
			get
			{
				return this.useLargeImages;
			}
			set
			{
				if ( value != this.useLargeImages )
				{
					this.VerifyCanBeModified();
						
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_45") );

					this.useLargeImages = value;
					
					this.NotifyPropChange( PropertyIds.UseLargeImages );
				}
			}
		}

		/// <summary>
		/// Determines if the UseLargeImages property is to be serialized
		/// </summary>
		protected bool ShouldSerializeUseLargeImages()
		{
			return !( DefaultableBoolean.Default == this.UseLargeImages );
		}
		
		/// <summary>
		/// Resets UseLargeImages back to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseLargeImages()
		{
			this.UseLargeImages = DefaultableBoolean.Default;
		}
		#endregion // UseLargeImages
		#endregion // Public Properties

		#region Internal Properties
		/// <summary>
		/// Internal access to Owner
		/// </summary>
		internal object Owner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion // Internal Properties

		#region Public Methods
		/// <summary>
		/// Resets the settings to the default state.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAppearance();
			this.ResetEditAppearance();
			this.ResetHotTrackAppearance();
			this.ResetPressedAppearance();
			this.ResetTag();
			this.ResetToolAppearance();
			this.ResetToolDisplayStyle();
			this.ResetUseLargeImages();
			this.ResetShowToolTips();
		}
		#endregion // Public Methods

		#region Internal Methods

		internal virtual SettingsBase Clone(object newOwner)
		{
			return null;
		}
		#endregion // Methods

		#region Private Methods

		#region DisposeAppearanceHolder
		/// <summary>
		/// Disposes a specified appearance holder
		/// </summary>
		/// <param name="appearanceHolder"></param>
		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( appearanceHolder != null )
			{
				// unhook from appearanceHolder
				// 
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();

				appearanceHolder = null;
			}
		}
		#endregion // DisposeAppearanceHolder

        #region Initialize

		/// <summary>
		/// If a ToolbarsManager has already been specified, then this will hook up the appearance holders to the ToolbarsManager's appearance collection
		/// </summary>
		/// <param name="owner"></param>
		protected internal virtual void Initialize(object owner)
		{
			bool isAssignedToToolbarsManager = this.ToolbarsManager != null;

			this.owner = owner;

			if (!isAssignedToToolbarsManager && this.ToolbarsManager != null)
			{
				if (this.appearanceHolder != null)
				{
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.editAppearanceHolder != null)
				{
					this.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.hotTrackAppearanceHolder != null)
				{
					this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.pressedAppearanceHolder != null)
				{
					this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.toolAppearanceHolder != null)
				{
					this.toolAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

		}

		#endregion Initialize
		#region InitializeFrom

		#region InitializeFrom

		/// <summary>
		/// Initializes the settings from another settings with the same type of owner. 
		/// </summary>
		/// <param name="settings">Settings to be initialized from</param>
		internal virtual void InitializeFrom(SettingsBase settings)
		{
			if ( settings == null )
				return;

			if ( settings.HasAppearance )
				this.Appearance	= (Infragistics.Win.AppearanceBase)settings.Appearance.Clone();
			if ( settings.HasEditAppearance )
				this.EditAppearance	= (Infragistics.Win.AppearanceBase)settings.EditAppearance.Clone();
			if ( settings.HasHotTrackAppearance )
				this.HotTrackAppearance	= (Infragistics.Win.AppearanceBase)settings.HotTrackAppearance.Clone();
			if ( settings.HasPressedAppearance )
				this.PressedAppearance	= (Infragistics.Win.AppearanceBase)settings.PressedAppearance.Clone();

			this.showToolTips = settings.showToolTips;
			if ( settings.HasToolAppearance )
				this.ToolAppearance	= (Infragistics.Win.AppearanceBase)settings.ToolAppearance.Clone();

			this.toolDisplayStyle = settings.toolDisplayStyle;
			this.useLargeImages = settings.useLargeImages;
	
		}
		#endregion // InitializeFrom
		#endregion // InitializeFrom

		#region ShouldSerialize
		/// <summary>
		/// Returns true if the we should persist our state
		/// </summary>
        /// <returns>Boolean indicating if the instance should be serialized.</returns>
		protected internal virtual bool ShouldSerialize()
		{
			return	this.ShouldSerializeAppearance() ||
					this.ShouldSerializeEditAppearance() ||
					this.ShouldSerializeHotTrackAppearance() ||
					this.ShouldSerializePressedAppearance() ||
					this.ShouldSerializeTag( ) ||
					this.ShouldSerializeToolAppearance() ||
					this.ShouldSerializeUseLargeImages() ||
					this.ShouldSerializeShowToolTips() ||
					this.ShouldSerializeToolDisplayStyle();
		}
		#endregion // ShouldSerialize

		#region VerifyCanBeModified

		internal void VerifyCanBeModified()
		{
			// This call will throw an exception if the toolbar is locked.
			//
			UltraToolbarBase toolbar = this.owner as UltraToolbarBase;

			
			if ( toolbar != null )
				toolbar.VerifyCanBeModified();

			if ( this.owner is RibbonGroup )
				((RibbonGroup)this.owner).VerifyCanBeModified();

			if ( this.owner is RibbonTab )
				((RibbonTab)this.owner).VerifyCanBeModified();

			if ( this.owner is ContextualTabGroup )
				((ContextualTabGroup)this.owner).VerifyCanBeModified();

		}
		#endregion // VerifyCanBeModified

		#endregion // Private Methods

	}
}
