using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A base class for tool from which a tearaway is exposed (such as the popup tool, etc...). 
	/// </summary>
	
	public abstract class TearawayToolBase : PopupToolBase
	{
		private UltraToolbar tearawayToolbar;
		private bool destroyTearawayToolbarOnClose;
		private DefaultableBoolean serializedAllowTearaway;

		/// <summary>
		/// Creates a new TearawayToolBase instance.
		/// </summary>
		/// <param name="key">The key to use to identify the tool</param>
		protected TearawayToolBase(string key) 
			: base(key)
		{
		}

		protected TearawayToolBase( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			bool succeeded = false;
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator( );

			while ( infoEnumerator.MoveNext( ) )
			{
				SerializationEntry entry = infoEnumerator.Current;

				switch ( entry.Name )
				{
					case "AllowTearaway":
					{
						bool deserializedVal = (bool)Utils.DeserializeProperty( entry, typeof(bool), false, ref succeeded );

						if ( succeeded )
						{
							if ( deserializedVal )
								this.serializedAllowTearaway = DefaultableBoolean.True;
							else
								this.serializedAllowTearaway = DefaultableBoolean.False;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Serializes this tool
		/// </summary>
		/// <param name="info">The information.</param>
		/// <param name="context">The context.</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeAllowTearaway( ) )
				info.AddValue( "AllowTearaway", this.AllowTearaway );
		}


		#region Base Class Overrides
		internal protected override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			if ( this.serializedAllowTearaway == DefaultableBoolean.True )
				this.ExtraSharedProps.allowTearaway = true;
			else if ( this.serializedAllowTearaway == DefaultableBoolean.False )
				this.ExtraSharedProps.allowTearaway = false;

			this.serializedAllowTearaway = DefaultableBoolean.Default;
		}

		internal protected override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			TearawayToolBase tearawayToolBase = sourceTool as TearawayToolBase;

			if ( null == tearawayToolBase )
				return;

			if ( tearawayToolBase != null )
			{
				this.AllowTearaway = tearawayToolBase.AllowTearaway;
			}

			if ( !cloneNewInstance )
			{
				this.ExtraSharedProps.allowTearaway = tearawayToolBase.ExtraSharedProps.AllowTearaway;
			}
		}
		#endregion Base Class Overrides

		#region ExtraSharedProps

		private class TearawayToolBaseExtraSharedProps : SubObjectBase
		{
			private TearawayToolBase owningTool;
			internal bool allowTearaway;

			internal TearawayToolBaseExtraSharedProps( TearawayToolBase owningTool )
			{
				this.owningTool = owningTool;
			}

			internal bool AllowTearaway
			{
				get
				{
					return this.allowTearaway;
				}
				set
				{
					if ( this.allowTearaway != value )
					{
						this.owningTool.VerifyCanBeModified( );
						this.allowTearaway = value;
						this.owningTool.CallNotifyPropChange( PropertyIds.AllowTearaway );
					}
				}
			}
		}
		#endregion ExtraSharedProps	

		#region AllowTearaway
		/// <summary>
		/// Specifies whether this tool can be exposed as a toolbar (that is tearoff).
		/// </summary>
        [LocalizedDescription("LD_TearawayToolBase_P_AllowTearaway")]
        [LocalizedCategory("LC_Behavior")]
		public bool AllowTearaway
		{
			get
			{
				// If it is a popup menu tool that is merged to through MDI merging
				// then return the AllowTearaway value of the underlying tool.
				if ( this is PopupMenuTool && this.IsMdiMergeTool && this.UnderlyingTool != null && this.UnderlyingTool != this )
					return ((TearawayToolBase)this.UnderlyingTool).AllowTearaway;

				return this.ExtraSharedProps.AllowTearaway;
			}
			set
			{
				this.ExtraSharedProps.AllowTearaway = value;
			}
		}

		/// <summary>
		/// Determines wether the property needs to be serialized
		/// </summary>
		/// <returns>True if the Property needs to be serialized.</returns>
		protected bool ShouldSerializeAllowTearaway( )
		{
			return this.AllowTearaway && this.IsRootTool;
		}

		/// <summary>
		/// Resets the value of the property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllowTearaway( )
		{
			this.AllowTearaway = false;
		}
		#endregion AllowTearaway

		#region AllowTearawayResolved
		internal bool AllowTearawayResolved
		{
			get
			{
				if ( !this.AllowTearaway )
					return false;

				// Support for Office2007 toolbar mode
				UltraToolbarsManager toolbarsManager = this.ToolbarsManagerInControl;

				if ( toolbarsManager != null && toolbarsManager.EnforceOffice2007Resolution )
					return false;

				return true;
			}
		}
		#endregion AllowTearawayResolved

		internal bool IsTearawayToolbarCreated
		{
			get { return null != this.tearawayToolbar; }
		}

		internal UltraToolbar TearawayToolbar
		{
			get
			{
				if (this.tearawayToolbar == null || this.tearawayToolbar.Disposed || this.tearawayToolbar.ToolbarsManager == null)
				{
					if (this.ToolbarsManagerInControl == null)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_37"));

					string tearawayToolbarName = "tearaway_" + this.Key + "_";
					int suffix = 1;
					while (this.ToolbarsManagerInControl.Toolbars.Exists(tearawayToolbarName + suffix.ToString()))
						suffix++;
					
					this.tearawayToolbar = new UltraToolbar(tearawayToolbarName + suffix.ToString(), this.ToolBeingDisplayed, ToolbarType.Tearaway);
					this.tearawayToolbar.Text = this.CaptionResolved;
					this.ToolbarsManagerInControl.Toolbars.Add(this.tearawayToolbar);

					this.OnTearawayToolbarCreated();

					TearawayToolbarCreatedEventArgs e = new TearawayToolbarCreatedEventArgs(this.tearawayToolbar, false);
					this.ToolbarsManagerInControl.FireEvent(ToolbarEventIds.TearawayToolbarCreated, e); 
				
					this.destroyTearawayToolbarOnClose = e.DestroyOnClose;
				}

				return this.tearawayToolbar;
			}
		}


		/// <summary>
		/// Resets the properties of the tool to their default settings.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetAllowTearaway();
		}

		
		internal void ClearTearawayToolbar()
		{
			this.tearawayToolbar = null;
		}

		internal void OnTearawayToolbarClosed()
		{
			if (this.destroyTearawayToolbarOnClose && this.tearawayToolbar != null)
			{
				if ( this.ToolbarsManager != null && this.ToolbarsManager.Toolbars != null && this.ToolbarsManager.Toolbars.Contains( this.tearawayToolbar ) )
					this.ToolbarsManager.Toolbars.Remove( this.tearawayToolbar );

				this.tearawayToolbar = null;
			}
		}

		internal void ReattachTearawayToolbar(UltraToolbar toolbar)
		{
			this.tearawayToolbar = toolbar;
		}

		/// <summary>
		/// Called after a tearaway toolbar is created (not yet displayed).
		/// </summary>
		protected virtual void OnTearawayToolbarCreated()
		{
		}


		#region ExtraSharedSpecificProps

		/// <summary>
		/// Returns the number of tool-specific extra shared props instances that are contained in the ExtraSharedProps array.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property allows multiple classes in the hierarchy (each representing one or more tool-specific extra shared properties) each to be able to store the properties and not waste additional space if the property was not set.</p>
		/// <p class="body">Classes that override this property need to override also corresponding ExtraSharedProps property and call this base property to determine at which index to create and store the extra tool-specific extra shared properties object.</p>
		/// <p class="body">This way each derived class has space for its own props, as well as space for props in its parent classes. The same applies to Appearance and ResolvedAppearance classes as well.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}

		private TearawayToolBaseExtraSharedProps ExtraSharedProps
		{
			get
			{
				TearawayToolBaseExtraSharedProps props = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as TearawayToolBaseExtraSharedProps;

				if ( null == props )
				{
					props = new TearawayToolBaseExtraSharedProps( this );

					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}

				return props;
			}
		}
		#endregion ExtraSharedSpecificProps	
	}
}
