using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// An object that represents an action button on a <see cref="UltraNavigationBar"/>.
	/// </summary>
	[ Serializable()]
	[LocalizedDescription("UltraNavigationBarActionButton_ClassDescription")]
	[TypeConverter(typeof(UltraNavigationBarActionButtonTypeConverter))]
	public class UltraNavigationBarActionButton : KeyedSubObjectBase, ISerializable, UltraWinNavigationBar.ISubObjectOwner
	{
		#region Constants

		private static readonly bool defaultVisible = true;
		#endregion

		#region Private Members

		// The Settings for the UltraNavigationBarActionButton
		private UltraNavigationBarActionButtonSettings settings;
		private NavigationBarActionButtonsCollection parentCollection;
		private string toolTipText = string.Empty;
		private bool visible = defaultVisible;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarActionButton"/> class.
		/// </summary>
		public UltraNavigationBarActionButton()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarActionButton"/> class.
		/// </summary>
		/// <param name="key">The key for the new button</param>
		public UltraNavigationBarActionButton( string key ) : base( key )
		{
		}
		#endregion Constructor

		#region Public Properties

		#region NavigationBar
		/// <summary>
		/// Returns the owning <see cref="UltraNavigationBar"/> (read only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraNavigationBar NavigationBar
		{
			get
			{
				if ( this.parentCollection == null )
					return null;

				return this.parentCollection.NavigationBar;
			}
		}
		#endregion NavigationBar

		#region ParentCollection
		/// <summary>
		/// Returns a reference to the parent collection (read-only)
		/// </summary>
		internal NavigationBarActionButtonsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}
		#endregion ParentCollection

		#region InitParentCollection
		/// <summary>
		/// Called by the collection as we are added to it.
		/// </summary>
		/// <param name="parentCollection"></param>
		internal void InitParentCollection( NavigationBarActionButtonsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}
		#endregion InitParentCollection

		#region Index
		/// <summary>
		/// Returns the index of this button in the UltraNavigationBar's ActionButtons collection (read-only)
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[MergableProperty(false)]
		[ Browsable( false )]
		public int Index
		{
			get
			{
				NavigationBarActionButtonsCollection parentCollection = this.parentCollection;
				if ( parentCollection == null )
					return -1;

				return parentCollection.IndexOf( this );
			}
		}
		#endregion Index

		#region Settings

		/// <summary>
		/// Returns the settings for this action button.
		/// </summary>
		/// <remarks>
		/// <para class="body">Settings in the NavigationBarActionButton are used to customize various aspects of the appearance of an <see cref="UltraNavigationBar"/>'s Action Buttons.  If an <see cref="Infragistics.Win.Appearance"/> is applied, you can customize the resolved values by setting the <see cref="UltraNavigationBarActionButtonSettings"/> object properties. For example, consider the Image property of an UltraNavigationBarActionButton:
		/// <br/><br/>
		///
		/// <code>
		/// ultraNavigationBar1.ActionButtons[0].Appearance.Image = myImage0;
		/// ultraNavigationBar1.ActionButtons[0].Settings.Image = myImage1;
		/// </code>
		///
		/// <br/><br/>
		/// Subsequently, myImage0 will be overridden by myImage1 and ResolveAppearance will return the myImage1 image. If myImage1 is subsequently assigned to NULL, ResolveAppearance will return myImage0 again. 
		/// </para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("UltraNavigationBarActionButton_P_Settings")]
		public UltraNavigationBarActionButtonSettings Settings
		{
			get
			{
				if ( this.settings == null )
				{
					this.settings = new UltraNavigationBarActionButtonSettings( this );
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if properties or contained objects of this class require persistence.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSettings()
		{
			return ( this.settings != null && this.settings.ShouldSerializeHelper() );
		}
	
		/// <summary>
		/// Resets the settings to their initial values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSettings()
		{
			if ( this.settings != null )
				this.settings.ResetHelper();
		}

		internal bool HasSettings
		{
			get { return this.settings != null && this.settings.ShouldSerializeHelper(); }
		}
		#endregion Settings	
    
		#region ToolTipText
		/// <summary>
		/// Returns or sets the text to be displayed in the button's tooltip (default: <b>String.Empty</b>)
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("UltraNavigationBarActionButton_P_ToolTipText")]
		public string ToolTipText
		{
			get
			{
				if ( this.toolTipText != null )
					return this.toolTipText;

				return string.Empty;
			}
			set
			{
				if ( value != this.toolTipText )
				{
					this.toolTipText = value;
					this.NotifyPropChange( NavigationBarPropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		///  returns true if ToolTipText should be persisted
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeToolTipText()
		{
			return this.toolTipText != null && this.toolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipText"/> of the button to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipText()
		{
			this.ToolTipText = null;
		}
		#endregion ToolTipText

		#region Visible
		
		/// <summary>
		/// Returns or sets a value that indicates whether the button will be displayed (default: <b>true</b>)
		/// </summary>
		[LocalizedDescription("UltraNavigationBarActionButton_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;

					// Notify our parent of the change since it may cache visible collections
					if ( this.parentCollection != null )
						this.parentCollection.ResetVisibleMembers();

					this.NotifyPropChange( NavigationBarPropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Called by the framework to determine whether to call ResetVisible.
		/// </summary>
		/// <returns>True if this item's value of Visible is non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisible()
		{
			return this.visible != UltraNavigationBarActionButton.defaultVisible;
		}

		/// <summary>
		/// Reset Visible back to default.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = UltraNavigationBarActionButton.defaultVisible;
		}
		#endregion Visible

		#region HasInnerRightBorder

		internal bool HasInnerRightBorder
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;

				if ( navigationBar == null )
					return false;

				int i = navigationBar.ActionButtons.VisibleMembers.IndexOf( this );

				return ( i >= 0 && i < navigationBar.ActionButtons.VisibleCount - 1 );
			}
		}

		#endregion //HasInnerRightBorder

		#region UIElement
		/// <summary>
		/// Returns the corresponding <see cref="ActionButtonUIElement"/>
		/// </summary>
		/// <remarks>
		///<p class="body"><b>Note</b> If the UltraNavigationBar is currently in design mode the return value will always be null.</p>
		///</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false )]
		public ActionButtonUIElement UIElement
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				UltraNavigationBarUIElement navigationBarUIElement = navigationBar != null ? navigationBar.UIElement as UltraNavigationBarUIElement : null;

				if ( navigationBarUIElement == null )
					return null;

				return navigationBarUIElement.GetDescendant( typeof( ActionButtonUIElement ), this ) as ActionButtonUIElement;
			}
		}
		#endregion UIElement

        #region State

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false )]
        public NavigationBarButtonUIState State
        {
            get
            {
                UltraNavigationBar navigationBar = this.NavigationBar;

                if (navigationBar == null || navigationBar.IsDesignMode)
                    return NavigationBarButtonUIState.Normal;

                ActionButtonUIElement uiElement = this.UIElement;

                if (uiElement == null)
                    return NavigationBarButtonUIState.Normal;

                // Use the State of the uiElement
                return uiElement.State;
            }

        }
        #endregion //State	

		#endregion Public Properties

		#region Methods

		#region Internal Methods	

		#region OnRemovedFromCollection
		internal void OnRemovedFromCollection()
		{
			this.parentCollection = null;
		}
		#endregion OnRemovedFromCollection

		#endregion Internal Methods

		#region Protected Methods

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a contained sub object has a property change.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo object which is to be populated with PropChangeInfo info typically using the Add method</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			if ( propChange.Source == this.settings )
				this.NotifyPropChange( NavigationBarPropertyIds.Settings, propChange );
		}
		#endregion OnSubObjectPropChanged

		#region OnDispose
		/// <summary>
		/// Overridden. Called to clean up the unmanaged resources associated with this object.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.settings != null )
			{
				this.settings.Dispose();
				this.settings = null;
			}

			base.OnDispose();
		}
		#endregion OnDispose

		#endregion Protected Methods

		#region Private Methods

		#region DisplayToolTip
		internal void DisplayToolTip( Point screenLocation )
		{
			UltraNavigationBar navigationBar = this.NavigationBar;

			if ( navigationBar == null )
				return;

			string toolTipText = this.ToolTipText;

			UltraWinNavigationBar.ActionButtonToolTipDisplayingEventArgs e = new UltraWinNavigationBar.ActionButtonToolTipDisplayingEventArgs( toolTipText, screenLocation, this );

			navigationBar.EventManager.FireEvent( UltraWinNavigationBar.UltraNavigationBarEventIds.ActionButtonToolTipDisplaying, e );

			toolTipText = e.Cancel ? string.Empty : e.ToolTipText;
			screenLocation = e.ScreenLocation;

			if ( toolTipText.Length > 0 )
				navigationBar.DisplayToolTip( toolTipText, screenLocation );
		}

		#endregion DisplayToolTip

		#endregion Private Methods

		#endregion Methods

		#region ISerializable Members

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeKey() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeSettings() )				
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Settings", this.Settings );

			if ( this.ShouldSerializeToolTipText() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ToolTipText", this.ToolTipText );

			if ( this.ShouldSerializeVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Visible", this.Visible );
		}

		/// <summary>
		/// ISerializable constructor
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected UltraNavigationBarActionButton(SerializationInfo info, StreamingContext context)
		{
            foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "Settings":
						this.settings = (UltraNavigationBarActionButtonSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( UltraNavigationBarButtonAppearances ), this.settings );
						if ( this.settings != null )
							this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "ToolTipText":
						this.toolTipText = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.toolTipText );
						break;
					case "Visible":
						this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
				}
			}
		}
		#endregion //ISerializable Members	

		#region Implementation of ISubObjectOwner

		/// <summary>
		/// Returns the <see cref="UltraNavigationBar"/> control that owns the object
		/// </summary>
		UltraNavigationBar UltraWinNavigationBar.ISubObjectOwner.Control
		{
			get { return this.NavigationBar; }
		}

		void UltraWinNavigationBar.ISubObjectOwner.DirtyLocationTextButtonMetrics()
		{
		}

		#endregion Implementation of ISubObjectOwner

        #region UltraNavigationBarActionButtonTypeConverter
        /// <summary>
		/// Type converter for the <see cref="UltraNavigationBarActionButton"/> class.
		/// </summary>
		/// <seealso cref="UltraNavigationBarActionButton"/>
		/// <seealso cref="System.ComponentModel.TypeConverter"/>
		/// <seealso cref="System.Type"/>
		public sealed class UltraNavigationBarActionButtonTypeConverter : TypeConverter
		{
			/// <summary>
			/// Determines if this TypeConverter can convert an object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides the context</param>
			/// <param name="destinationType">The Type to which the value will be converted to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the specified entry to an object.
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="culture">Culture info</param>
			/// <param name="value">Object to convert</param>
			/// <param name="destinationType">Data type to convert to</param>
			/// <returns>Converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException( "destinationType" );

				if ( destinationType == typeof( InstanceDescriptor ) && value is UltraNavigationBarActionButton )
				{
					ConstructorInfo ctorInfo = value.GetType().GetConstructor( new Type[0] );
					if ( ctorInfo != null )
						return new InstanceDescriptor( ctorInfo, new object[0], false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}		
		#endregion UltraNavigationBarActionButtonTypeConverter	
	}

}
