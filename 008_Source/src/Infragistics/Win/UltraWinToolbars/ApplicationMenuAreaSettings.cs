using des = System.ComponentModel.DesignerSerializationVisibility;

namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using Infragistics.Shared;	
	using Infragistics.Shared.Serialization;

	#region ApplicationMenuAreaSettings Class

	/// <summary>
	/// A class used to specify settings to apply to an ApplicationMenuArea.
	/// </summary>
	[ Serializable() ]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ApplicationMenuAreaSettings : SettingsBase, ISerializable
	{		
		private Infragistics.Win.DefaultableBoolean showIconArea;
		private LabelMenuDisplayStyle labelDisplayStyle;

		internal ApplicationMenuAreaSettings( object owner ) : base ( owner ) { }

		#region Deserialization constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationMenuAreaSettings"/> class from the specified SerializationInfo and StreamingInfo
		/// </summary>
		/// <remarks>
		/// <p class="body">This constructor is the base implementation of the <see cref="System.Runtime.Serialization.ISerializable"/> interface.</p>
		/// </remarks>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected ApplicationMenuAreaSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{	
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "ShowIconArea":
						this.showIconArea = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.showIconArea );
						break;
					case "LabelDisplayStyle":
						this.labelDisplayStyle = (LabelMenuDisplayStyle)Utils.DeserializeProperty( entry, typeof (LabelMenuDisplayStyle), this.labelDisplayStyle );
						break;
				}
			}
		}

		#endregion //Deserialization constructor

		#region Reset Methods

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.ResetLabelDisplayStyle();
			this.ResetShowIconArea();
		}

		#endregion Reset Methods

		#region ISerializable Members

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is the base implementation of the <see cref="System.Runtime.Serialization.ISerializable"/> interface.</p>
		/// </remarks>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeShowIconArea() )
				Utils.SerializeProperty( info, "ShowIconArea", this.showIconArea );
			if ( this.ShouldSerializeLabelDisplayStyle() )
				Utils.SerializeProperty( info, "LabelDisplayStyle", this.labelDisplayStyle );
			base.GetObjectData( info, context );
		}

		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		#endregion ISerializable Members

		#region Non-Public Properties

		/// <summary>
		/// Returns true if any properties should be serialized on code gen.
		/// </summary>
		/// <returns></returns>
		protected internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				this.ShouldSerializeLabelDisplayStyle() ||
				this.ShouldSerializeShowIconArea();
		}
		#endregion Non-Public Properties

		#region Public Properties		

		#region LabelDisplayStyle

		/// <summary>
		/// Returns or sets a value that determines the location of item captions that are currently visible.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ApplicationMenuAreaSettings_P_LabelDisplayStyle")]
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get { return this.labelDisplayStyle; }
			set
			{
				if (value != this.labelDisplayStyle)
				{
					if (!Enum.IsDefined(typeof(LabelMenuDisplayStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_128"));
                    
					this.labelDisplayStyle = value;
                    this.NotifyPropChange(PropertyIds.LabelDisplayStyle);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LabelDisplayStyle"/> should be serialized on code gen.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeLabelDisplayStyle()
		{
			return this.labelDisplayStyle != LabelMenuDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the <see cref="LabelDisplayStyle"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelDisplayStyle()
		{
			this.LabelDisplayStyle = LabelMenuDisplayStyle.Default;
		}

		#endregion LabelDisplayStyle

		#region ShowIconArea

		/// <summary>
		/// Returns or sets whether the icon area for the corresponding menu is initially visible (default true).
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_ApplicationMenuAreaSettings_P_DefaultableBoolean") ]
		public DefaultableBoolean ShowIconArea
		{
			get { return this.showIconArea; }

			set
			{
				if ( value != this.showIconArea )
				{
					this.VerifyCanBeModified();
                    
					if ( false == System.Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString( "InvalidDefaultableBooleanValue" ) );
                    
					this.showIconArea = value;
                    this.NotifyPropChange(PropertyIds.ShowIconArea);
				}
			}
		}

		/// <summary>
		/// Returns true if ShowIconArea should be serialized into code gen.
		/// </summary>
		protected bool ShouldSerializeShowIconArea()
		{
			return ( DefaultableBoolean.Default != this.ShowIconArea );
		}

		/// <summary>
		/// Resets the ShowIconArea property to its default value.
		/// </summary>
		[
		EditorBrowsable( EditorBrowsableState.Advanced ),
		]
		public void ResetShowIconArea()
		{
			this.ShowIconArea = DefaultableBoolean.Default;
		}
		#endregion //ShowIconArea
		#endregion Public Properties
	}
	#endregion ApplicationMenuAreaSettings Class

	#region ApplicationMenuAreaSettingsResolved Class

	/// <summary>
	/// An object that exposes resolved properties from an <see cref="ApplicationMenuAreaSettings"/> object.
	/// </summary>
	public class ApplicationMenuAreaSettingsResolved
	{
		private ApplicationMenuArea fileMenuArea;

		internal ApplicationMenuAreaSettingsResolved( ApplicationMenuArea fileMenuArea )
		{
			this.fileMenuArea = fileMenuArea;
		}

		#region LabelDisplayStyleResolved

		/// <summary>
		/// Returns resolved <see cref="LabelDisplayStyle"/> property.
		/// </summary>
		public LabelMenuDisplayStyle LabelDisplayStyleResolved
		{
			get
			{
	            LabelMenuDisplayStyle style = this.fileMenuArea.Settings.LabelDisplayStyle;
				if (style != LabelMenuDisplayStyle.Default)
					return style;

				style = this.fileMenuArea.ToolbarsManager.MenuSettings.LabelDisplayStyle;
				if (style != LabelMenuDisplayStyle.Default)
					return style;

				// if every property up the tree says to use the default then use the
				// default as defined by the UI.
				//
				return LabelMenuDisplayStyle.Standard;
			}
		}
		#endregion LabelDisplayStyleResolved

		#region ShowIconAreaResolved

		/// <summary>
		/// Returns resolved <see cref="ShowIconArea"/> property.
		/// </summary>
		public bool ShowIconAreaResolved
		{
			get
			{
                if (this.fileMenuArea.Settings.ShowIconArea != DefaultableBoolean.Default)
					return this.fileMenuArea.Settings.ShowIconArea == DefaultableBoolean.True;

				return this.fileMenuArea.DefaultShowIconArea;
			}
		}

		#endregion //ShowIconAreaResolved

		#region ShowToolTipsResolved

		/// <summary>
		/// Returns resolved <see cref="ToolbarsManagerSettings.ShowToolTips"/> property.
		/// </summary>
		public bool ShowToolTipsResolved
		{
			get
			{
                if (this.fileMenuArea.HasSettings &&
                    this.fileMenuArea.Settings.ShowToolTips != DefaultableBoolean.Default)
                    return this.fileMenuArea.Settings.ShowToolTips == DefaultableBoolean.True;

                // if every property up the tree says to use the default then it should be true
                //
                return
                    this.fileMenuArea.ToolbarsManager.MenuSettings.ShowToolTips == DefaultableBoolean.Default ||
                    this.fileMenuArea.ToolbarsManager.MenuSettings.ShowToolTips == DefaultableBoolean.True;
			}
		}
		#endregion ShowToolTipsResolved

		#region ToolDisplayStyleResolved

		/// <summary>
		/// Returns or sets a value that determines how tools with text labels that are currently visible are displayed.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
	            ToolDisplayStyle displayStyle = this.fileMenuArea.Settings.ToolDisplayStyle;
				if (displayStyle != ToolDisplayStyle.Default)
					return displayStyle;

				displayStyle = this.fileMenuArea.ToolbarsManager.MenuSettings.ToolDisplayStyle;
				if (displayStyle != ToolDisplayStyle.Default)
					return displayStyle;

				// if every property up the tree says to use the default then use the
				// default as defined by the tool.
				//
				return ToolDisplayStyle.DefaultForToolType;
			}
		}
		#endregion //ToolDisplayStyleResolved

		#region UseLargeImagesResolved

		/// <summary>
		/// Returns resolved <see cref="UseLargeImages"/> property.
		/// </summary>
		public bool UseLargeImagesResolved
		{
			get
			{
				if ( this.fileMenuArea.Settings.UseLargeImages != DefaultableBoolean.Default )
					return this.fileMenuArea.Settings.UseLargeImages == DefaultableBoolean.True;

                return this.fileMenuArea.DefaultUseLargeImages;
            }
		}
		#endregion UseLargeImagesResolved
	}
	#endregion ApplicationMenuAreaSettingsResolved Class
}
