using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;



using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarSettings Class

	/// <summary>
	/// This class exposes properties that are available to the <see cref="ToolbarBase"/> objects in the <see cref="UltraToolbarsManager"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">To set the default ToolbarSettings that are applied to all the ToolbarBase objects in a <see cref="UltraToolbarsManager"/> create a ToolbarSettings object and assign it to the <see cref="UltraToolbarsManager.ToolbarSettings"/> property.</p>
	/// <p class="body">A ToolbarBase can be separated from ToolbarSettings inherited from the UltraToolbarsManager level by assigning a ToolbarSettings object using the <see cref="Infragistics.Win.UltraWinToolbars.ToolbarBase.Settings"/> property.  This allows the ToolbarBase to have completely individualized settings.</p>
	/// <p class="body">The advantage of individualized ToolbarSettings is that they do not inherit Appearance properties from the <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.Appearances"/> collection.  However you can explicitly assign an Appearance object that is defined in the collection.</p>
	/// <seealso cref="ToolbarSettingsBase"/> <seealso cref="UltraToolbarsManager.ToolbarSettings"/> <seealso cref="Infragistics.Win.UltraWinToolbars.ToolbarBase.Settings"/> <seealso cref="Infragistics.Win.UltraWinToolbars.ToolbarsManagerUtilities.GetMergedToolbarSettings"/> <seealso cref="UltraToolbarsManager.Appearances"/>
	/// </remarks>
	[ TypeConverter(typeof(ExpandableObjectConverter)),
	Serializable()
	]
	public class ToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		// Fields.
		private AppearanceHolder dockedAppearanceHolder = null;
		private AppearanceHolder floatingAppearanceHolder = null;

		private DefaultableBoolean allowCustomize = DefaultableBoolean.Default;

		private DefaultableBoolean allowDockTop = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockBottom = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockLeft = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockRight = DefaultableBoolean.Default;
		private DefaultableBoolean allowFloating = DefaultableBoolean.Default;
		private DefaultableBoolean allowHiding = DefaultableBoolean.Default;

		private DefaultableBoolean fillEntireRow = DefaultableBoolean.Default;

		private UIElementBorderStyle borderStyleDocked = UIElementBorderStyle.Default;
		private GrabHandleStyle grabHandleStyle = GrabHandleStyle.Default;


		private TextPlacement captionPlacement = TextPlacement.Default;

		private ToolOrientation toolOrientation = ToolOrientation.Default;

		#region Constructor

		internal ToolbarSettings ( object owner ) : base ( owner )
		{
		}

		#endregion Constructor

		#region Deserialization Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ToolbarSettings"/> class.
		/// </summary>
		/// <param name="info">The object containing the serialized data for the <see cref="ToolbarSettings"/>.</param>
		/// <param name="context">The context of the deserialization.</param>
		protected ToolbarSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// loop through the name/value pairs and deserialize each known property.
			// SerializationEntry objects contain the name and value of each variable to be deserialized.  
			// The SerializationInfoEnumerator enables the forms to iterate through the Serialization info.
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;
				switch (entry.Name)
				{
					case "AllowCustomize":
						this.allowCustomize = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowCustomize);
						break;
					case "AllowDockTop":
						this.allowDockTop = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockTop);
						break;
					case "AllowDockBottom":
						this.allowDockBottom = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockBottom);
						break;
					case "AllowDockLeft":
						this.allowDockLeft = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockLeft);
						break;
					case "AllowDockRight":
						this.allowDockRight = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowDockRight);
						break;
					case "AllowFloating":
						this.allowFloating = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowFloating);
						break;
					case "AllowHiding":
						this.allowHiding = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowHiding);
						break;
					case "BorderStyleDocked":
						this.borderStyleDocked = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleDocked);
						break;
					case "DockedAppearance":
						this.dockedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.AppearanceHolder ), null );
						break;
					case "FillEntireRow":
						this.fillEntireRow = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.fillEntireRow);
						break;
					case "FloatingAppearance":
						this.floatingAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( Infragistics.Win.AppearanceHolder ), null );
						break;
					case "GrabHandleStyle":
						this.grabHandleStyle = (GrabHandleStyle)Utils.DeserializeProperty( entry, typeof( GrabHandleStyle ), this.grabHandleStyle );
						break;
					case "CaptionPlacement":
						this.captionPlacement = (TextPlacement)Utils.DeserializeProperty( entry, typeof( TextPlacement ), this.captionPlacement );
						break;
					case "ToolOrientation":
						this.toolOrientation = (ToolOrientation)Utils.DeserializeProperty( entry, typeof( ToolOrientation ), this.toolOrientation );
						break;
				}
			}
		}
		#endregion Deserialization Constructor

		#region Base Class Overrides

		#region GetObjectData


		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination <see cref="StreamingContext"/> for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeAllowCustomize() )

				Utils.SerializeProperty( info, "AllowCustomize", this.allowCustomize );

			if (this.ShouldSerializeAllowDockTop() )
				Utils.SerializeProperty( info, "AllowDockTop", this.allowDockTop );

			if (this.ShouldSerializeAllowDockBottom() )
				Utils.SerializeProperty( info, "AllowDockBottom", this.allowDockBottom );

			if (this.ShouldSerializeAllowDockLeft() )
				Utils.SerializeProperty( info, "AllowDockLeft", this.allowDockLeft );

			if (this.ShouldSerializeAllowDockRight() )
				Utils.SerializeProperty( info, "AllowDockRight", this.allowDockRight );

			if (this.ShouldSerializeAllowFloating() )
				Utils.SerializeProperty( info, "AllowFloating", this.allowFloating );

			if (this.ShouldSerializeAllowHiding() )
				Utils.SerializeProperty( info, "AllowHiding", this.allowHiding );

			if (this.ShouldSerializeBorderStyleDocked() )
				Utils.SerializeProperty( info, "BorderStyleDocked", this.borderStyleDocked );

			if (this.ShouldSerializeDockedAppearance() )
				Utils.SerializeProperty( info, "DockedAppearance", this.dockedAppearanceHolder );

			if (this.ShouldSerializeFillEntireRow() )
				Utils.SerializeProperty( info, "FillEntireRow", this.fillEntireRow );

			if (this.ShouldSerializeFloatingAppearance() )
				Utils.SerializeProperty( info, "FloatingAppearance", this.floatingAppearanceHolder );

			if (this.ShouldSerializeGrabHandleStyle() )
				Utils.SerializeProperty( info, "GrabHandleStyle", this.grabHandleStyle );

			if (this.ShouldSerializeCaptionPlacement() )
				Utils.SerializeProperty( info, "CaptionPlacement", this.captionPlacement );

			if (this.ShouldSerializeToolOrientation() )
				Utils.SerializeProperty( info, "ToolOrientation", this.toolOrientation );
		}

		#endregion GetObjectData

		#region AllowCustomize

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be customized by the user at runtime.
		/// </summary>
		[ LocalizedDescription("LD_ToolbarSettings_P_AllowCustomize"),
		LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowCustomize
		{
			get { return allowCustomize; }

			set
			{
				if (value != allowCustomize )
				{
					this.VerifyCanBeModified();

					allowCustomize = value;

					this.NotifyPropChange( PropertyIds.AllowCustomize );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowCustomize()
		{
			return DefaultableBoolean.Default != allowCustomize;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowCustomize()
		{
			this.AllowCustomize = DefaultableBoolean.Default;
		}
		#endregion AllowCustomize

		#region AllowDockTop

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be docked to the top of the containing <see cref="UltraToolbarManagerToolDockArea"/> at runtime.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_AllowDockTop")]
		public DefaultableBoolean AllowDockTop
		{
			get { return allowDockTop; }

			set
			{
				if (value != allowDockTop )
				{
					this.VerifyCanBeModified();

					allowDockTop = value;

					this.NotifyPropChange( PropertyIds.AllowDockTop );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowDockTop()
		{
			return DefaultableBoolean.Default != allowDockTop;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDockTop()
		{
			this.AllowDockTop = DefaultableBoolean.Default;
		}
		#endregion AllowDockTop

		#region AllowDockBottom

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be docked to the bottom of the containing <see cref="UltraToolbarManagerToolDockArea"/> at runtime.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_AllowDockBottom")]
		public DefaultableBoolean AllowDockBottom
		{
			get { return allowDockBottom; }

			set
			{
				if (value != allowDockBottom )
				{
					this.VerifyCanBeModified();

					allowDockBottom = value;

					this.NotifyPropChange( PropertyIds.AllowDockBottom );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowDockBottom()
		{
			return DefaultableBoolean.Default != allowDockBottom;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDockBottom()
		{
			this.AllowDockBottom = DefaultableBoolean.Default;
		}
		#endregion AllowDockBottom

		#region AllowDockLeft

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be docked to the left of the containing <see cref="UltraToolbarManagerToolDockArea"/> at runtime.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_AllowDockLeft")]
		public DefaultableBoolean AllowDockLeft
		{
			get { return allowDockLeft; }

			set
			{
				if (value != allowDockLeft )
				{
					this.VerifyCanBeModified();

					allowDockLeft = value;

					this.NotifyPropChange( PropertyIds.AllowDockLeft );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowDockLeft()
		{
			return DefaultableBoolean.Default != allowDockLeft;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDockLeft()
		{
			this.AllowDockLeft = DefaultableBoolean.Default;
		}

		#endregion AllowDockLeft

		#region AllowDockRight

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be docked to the right of the containing <see cref="UltraToolbarManagerToolDockArea"/> at runtime.
		/// </summary>
		[ LocalizedDescription("LD_ToolbarSettings_P_AllowDockRight"),
		LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowDockRight
		{
			get { return allowDockRight; }

			set
			{
				if (value != allowDockRight )
				{
					this.VerifyCanBeModified();

					allowDockRight = value;

					this.NotifyPropChange( PropertyIds.AllowDockRight );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowDockRight()
		{
			return DefaultableBoolean.Default != allowDockRight;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDockRight()
		{
			this.AllowDockRight = DefaultableBoolean.Default;
		}
		#endregion AllowDockRight

		#region AllowFloating

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be allowed to float in the client area of the <see cref="System.ComponentModel.Component"/> at runtime.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_AllowFloating")]
		public DefaultableBoolean AllowFloating
		{
			get { return allowFloating; }

			set
			{
				if (value != allowFloating )
				{
					this.VerifyCanBeModified();

					allowFloating = value;

					this.NotifyPropChange( PropertyIds.AllowFloating );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowFloating()
		{
			return DefaultableBoolean.Default != allowFloating;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowFloating()
		{
			this.AllowFloating = DefaultableBoolean.Default;
		}
		#endregion AllowFloating

		#region AllowHiding

		/// <summary>
		/// Gets/sets whether a <see cref="ToolbarBase"/> can be hidden at runtime.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_AllowHiding")]
		public DefaultableBoolean AllowHiding
		{
			get { return allowHiding; }

			set
			{
				if (value != allowHiding )
				{
					this.VerifyCanBeModified();

					allowHiding = value;

					this.NotifyPropChange( PropertyIds.AllowHiding );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAllowHiding()
		{
			return DefaultableBoolean.Default != allowHiding;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowHiding()
		{
			this.AllowHiding = DefaultableBoolean.Default;
		}
		#endregion AllowHiding

		#region BorderStyleDocked

		/// <summary>
		/// Gets/sets the border style of the <see cref="ToolbarBase"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the border style of the ToolbarBase when it's docked.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_BorderStyleDocked")]
		public UIElementBorderStyle BorderStyleDocked
		{
			get { return borderStyleDocked; }

			set
			{
				if ( value != borderStyleDocked )
				{
					this.VerifyCanBeModified();

					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_61") );

					borderStyleDocked = value;

					this.NotifyPropChange( PropertyIds.BorderStyleDocked );
				}
			}
		}

	
		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderStyleDocked()
		{
			return UIElementBorderStyle.Default != borderStyleDocked;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleDocked()
		{
			this.BorderStyleDocked = UIElementBorderStyle.Default;
		}
		#endregion BorderStyleDocked

		#region DockedAppearance 

		/// <summary>
		/// Returns a reference to an Appearance object that specifies the font, color, or image properties used to display the <see cref="ToolbarBase"/> when it is docked.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_DockedAppearance")]
		public AppearanceBase DockedAppearance
		{
			get
			{
				if ( this.dockedAppearanceHolder == null )
				{
					this.dockedAppearanceHolder = new AppearanceHolder();

					dockedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.dockedAppearanceHolder, this.ToolbarsManager );

				return this.dockedAppearanceHolder.Appearance;
			}
        
			set
			{
				if ( this.dockedAppearanceHolder == null ||
					!this.dockedAppearanceHolder.HasAppearance	||
					value != this.dockedAppearanceHolder.Appearance )
				{
					this.VerifyCanBeModified();

					if ( this.dockedAppearanceHolder == null )
					{
						this.dockedAppearanceHolder = new AppearanceHolder();

						dockedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
                
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.dockedAppearanceHolder, this.ToolbarsManager );

					this.dockedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.DockedAppearance );
				}
			}
		}
        
		/// <summary>
		/// Returns true if the instance actually has an appearance.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public bool HasDockedAppearance
		{
			get
			{
				return this.dockedAppearanceHolder != null && this.dockedAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeDockedAppearance()
		{
			return this.HasDockedAppearance && this.dockedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDockedAppearance()
		{
			if ( this.HasDockedAppearance )
			{
				this.dockedAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.DockedAppearance );
			}
		}

		#endregion DockedAppearance

		#region FillEntireRow

		/// <summary>
		/// Valid only in a ToolbarBase that has been put into a Row with other ToolbarBase objects.
		/// </summary>
		/// <remarks>
		/// <p class="body">Indicates whether the ToolbarBase will fill the entire row when it's along with other ToolbarBase objects.  If none of the ToolbarBase objects are FillEntireRow then they will all be shown in their default preferred sized but only uses the space that they need within the same row.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_FillEntireRow")]
		public DefaultableBoolean FillEntireRow
		{
			get { return fillEntireRow; }

			set
			{
				if (value != fillEntireRow )
				{
					this.VerifyCanBeModified();

					fillEntireRow = value;

					this.NotifyPropChange( PropertyIds.FillEntireRow );
				}
			}
		}


		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeFillEntireRow()
		{
			return DefaultableBoolean.Default != fillEntireRow;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillEntireRow()
		{
			this.FillEntireRow = DefaultableBoolean.Default;
		}
		#endregion FillEntireRow

		#region FloatingAppearance

		/// <summary>
		/// Returns a reference to an Appearance object that specifies the font, color, or image properties used to display the <see cref="ToolbarBase"/> when it's floating.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_FloatingAppearance")]
		public AppearanceBase FloatingAppearance
		{
			get
			{
				if ( this.floatingAppearanceHolder == null )
				{
					this.floatingAppearanceHolder = new AppearanceHolder();

					floatingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.floatingAppearanceHolder, this.ToolbarsManager );

				return this.floatingAppearanceHolder.Appearance;
			}
        
			set
			{
				if ( this.floatingAppearanceHolder == null ||
					!this.floatingAppearanceHolder.HasAppearance	||
					value != this.floatingAppearanceHolder.Appearance )
				{
					this.VerifyCanBeModified();

					if ( this.floatingAppearanceHolder == null )
					{
						this.floatingAppearanceHolder = new AppearanceHolder();

						floatingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
                
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.floatingAppearanceHolder, this.ToolbarsManager );

					this.floatingAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.FloatingAppearance );
				}
			}
		}
        
		/// <summary>
		/// Returns true if the instance actually has an appearance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable(false)]
		public bool HasFloatingAppearance
		{
			get
			{
				return this.floatingAppearanceHolder != null && this.floatingAppearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeFloatingAppearance()
		{
			return this.HasFloatingAppearance && this.floatingAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFloatingAppearance()
		{
			if ( this.HasFloatingAppearance )
			{
				this.floatingAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.FloatingAppearance );
			}
		}

		#endregion FloatingAppearance

		#region GrabHandleStyle

		/// <summary>
		/// Determines the style of the <see cref="ToolbarBase"/> GrabHandles in the upper-left corner of the <see cref="ToolbarBase"/> when it is docked.
		/// </summary>
		/// <remarks>
		/// <p class="body"> This property determines the style of the grab handles in the upper-left corner of the ToolbarBase when it is docked.  </p>
		/// <p class="note"><b>Note: </b>This property does not apply to the grab handles of a toolbar that is not docked.  The ToolbarBase identifies that it can't be docked if it has the <b>Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowDockBottom</b>, <b>Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowDockLeft</b>, <b>Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowDockRight</b> or <b>Infragistics.Win.UltraWinToolbars.ToolbarSettings.AllowDockTop</b> set to <b>False</b>.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_GrabHandleStyle") ]
		public GrabHandleStyle GrabHandleStyle
		{
			get{ return this.grabHandleStyle; }

			set
			{
				if ( value != this.grabHandleStyle )
				{
					this.VerifyCanBeModified();

					if ( !Enum.IsDefined( typeof( GrabHandleStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_62") );

					this.grabHandleStyle = value;

					this.NotifyPropChange( PropertyIds.GrabHandleStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected internal bool ShouldSerializeGrabHandleStyle()
		{
			return this.grabHandleStyle != GrabHandleStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGrabHandleStyle()
		{
			this.GrabHandleStyle = GrabHandleStyle.Default;
		}

		#endregion GrabHandleStyle

		#region CaptionPlacement

		/// <summary>
	 	/// Determines the placement of the <see cref="ToolbarBase"/> caption.
	 	/// </summary>
	 	/// <remarks>
	 	/// <p class="body"> When a toolbar is docked or floating on the tool dock area, the position of the 
	 	/// toolbar caption is determined by the setting of this property. </p>
	 	/// <p class="body"> If this property is set to Default, the caption will be put above the ToolbarBase when floating
	 	/// and to the left of the ToolbarBase when it is  docked.</p>
	 	/// <p class="body"> If this property is set to BeforePrimaryTool, the caption will always be put to the 
		/// left of the ToolbarBase.</p>
	 	/// <p class="body"> If this property is set to AfterPrimaryTool, the caption will always be put to the 
		/// right of the ToolbarBase.</p>
	 	/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_CaptionPlacement") ]
		public TextPlacement CaptionPlacement
		{
			get{ return this.captionPlacement; }

			set
			{
				if ( value != this.captionPlacement )
				{
					this.VerifyCanBeModified();

					if ( !Enum.IsDefined( typeof( TextPlacement ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_63") );

					this.captionPlacement = value;

					this.NotifyPropChange( PropertyIds.CaptionPlacement );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected internal bool ShouldSerializeCaptionPlacement()
		{
			return this.captionPlacement != TextPlacement.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionPlacement()
		{
			this.CaptionPlacement = TextPlacement.Default;
		}

		#endregion CaptionPlacement

		#region ToolOrientation

		/// <summary>
		/// Gets or sets the orientation of the tools in a <see cref="ToolbarBase"/>.
		/// </summary>
		/// <value>
		/// Specifies the orientation of tools on a <see cref="ToolbarBase"/>.
		/// </value>
        /// <remarks>
        /// <para class="body">
        /// The orientation of the tools may be <see cref="ToolOrientation.Horizontal" /> or 
        /// <see cref="ToolOrientation.Vertical"/> depending upon the <see cref="ToolbarBase"/>
        /// state.
        /// </para>
        /// <para class="body">
        /// The <see cref="ToolbarBase"/> floating state determines whether the toolbar is short or wide, 
        /// and is initially displayed as <see cref="ToolOrientation.Horizontal"/>. When the toolbar 
        /// is docked or dropped, however, the toolbar dimensions may change from wide to short or 
        /// short to wide, which dictates the orientation of the tools. If a <b>wide</b> toolbar is 
        /// docked or <b>dropped</b> on a  <see cref="ToolbarDockAreaLeft"/> or  
        /// <see cref="ToolbarDockAreaRight"/>, its dimensions are swapped and the new dimensions 
        /// are now short and wide. <br/> <br/>
        /// Similarly, when a <b>short</b> toolbar is docked or <b>dropped</b> on a  
        /// <see cref="ToolbarDockAreaTop"/> or  <see cref="ToolbarDockAreaBottom"/>, its dimensions 
        /// are swapped and the new dimensions are now short and wide. <br/> <br/>
        /// In either of these two cases, the tool's new orientation will become 
        /// <see cref="ToolOrientation.Vertical"/>.</para>
        /// <para class="body">
        /// <b>Note:</b> Setting this property does not affect the toolbar dimensions.
        /// </para>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_ToolbarSettings_P_ToolOrientation") ]
		public ToolOrientation ToolOrientation
		{
			get{ return this.toolOrientation; }

			set
			{
				if ( value != this.toolOrientation )
				{
					this.VerifyCanBeModified();

					if ( !Enum.IsDefined( typeof( ToolOrientation ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_63") );

					this.toolOrientation = value;

					this.NotifyPropChange( PropertyIds.ToolOrientation );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected internal bool ShouldSerializeToolOrientation()
		{
			return this.toolOrientation != ToolOrientation.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolOrientation()
		{
			this.ToolOrientation = ToolOrientation.Default;
		}

		#endregion ToolOrientation

		#region Reset

		/// <summary>
		/// Resets all properties of this object back to their default state.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetAllowCustomize();
			this.ResetAllowDockBottom();
			this.ResetAllowDockLeft();
			this.ResetAllowDockRight();
			this.ResetAllowDockTop();
			this.ResetAllowFloating();
			this.ResetAllowHiding();

			this.ResetBorderStyleDocked();

			this.ResetDockedAppearance();

			this.ResetFillEntireRow();

			this.ResetFloatingAppearance();

			this.ResetGrabHandleStyle();
			this.ResetCaptionPlacement();
			this.ResetToolOrientation();

		}

		#endregion Reset

		#region SubPropChanged

		/// <summary>
		/// Used when a property is changed on a sub object.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( this.HasDockedAppearance && this.dockedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.DockedAppearance, propChange );
			else if ( this.HasFloatingAppearance && this.floatingAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.FloatingAppearance, propChange );
			else
				base.OnSubObjectPropChanged(propChange);
		}

		#endregion SubPropChanged

		#region Initialize

		/// <summary>
		/// Called after an object has been deserialized to initialize it.
		/// </summary>
		/// <param name="owner">The owner of the collection.</param>
		protected internal override void Initialize ( object owner )
		{
			base.Initialize( owner );

			if ( this.ToolbarsManager != null )
			{
				if ( this.dockedAppearanceHolder != null )
				{
					this.dockedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.dockedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				}
				
				if ( this.floatingAppearanceHolder != null )
				{
					this.floatingAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.floatingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				}


			}



		}

		#endregion Initialize

		#region ShouldSerialize


		/// <summary>
		/// Returns true if this object has changed from its default state and therefore needs to be serialized; otherwise, false.
		/// </summary>
		/// <returns>True if the object should be serialized.</returns>
		protected internal override bool ShouldSerialize()
		{
			return 
				base.ShouldSerialize() ||

				this.ShouldSerializeAllowCustomize() ||
				this.ShouldSerializeAllowDockBottom()	||
				this.ShouldSerializeAllowDockLeft()	||
				this.ShouldSerializeAllowDockRight()	||
				this.ShouldSerializeAllowDockTop()	||
				this.ShouldSerializeAllowFloating()	||
				this.ShouldSerializeAllowHiding()	||
				this.ShouldSerializeBorderStyleDocked() ||
				this.ShouldSerializeDockedAppearance() ||

				this.ShouldSerializeFillEntireRow() ||

				this.ShouldSerializeFloatingAppearance() ||
				this.ShouldSerializeGrabHandleStyle() ||

				this.ShouldSerializeCaptionPlacement()||
				this.ShouldSerializeToolOrientation();
		}

		#endregion ShouldSerialize

		#endregion Base Class Overrides
	}

	#endregion ToolbarSettings Class
}
