using System;
using System.ComponentModel;
using System.Collections;

using Infragistics.Win;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// An embeddable editor that is used to show a list of time zones in a valuelist.
	/// </summary>
	public class TimeZoneEditor : EditorWithCombo, IEmbeddableTextBoxListener, ICloneable 
	{
		#region Member Variables

		private ArrayList		timeZoneList		= null;
		private ValueList		internalValueList	= null;

		private bool			repopulateValueList = true;

		private int				longestItemWidth    = -1;

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for TimeZoneEditor.
		/// </summary>
        /// <remarks>
        /// <para class="body">The TimeZoneEditor is a build-in <see cref="EmbeddableEditorBase"/> that can be used to provide a user the ability to select or enter time zones using an UltraGrid, UltraDataGrid, UltraCombo or UltraDropDown. The TimeZoneEditor uses an internally created ValueList to display the available time zones. Each ValueListItem is a TimeZoneInfo structure which contains detailed information about the available time zone and is also convenient for programmatic time zone manipulation and validation. Technical information about the TimeZoneInfo structure as well as usage code samples within UltraGrid, UltraCombo and UltraDropDown can be found in the topic <b>Extending the UltraWinGrid, UltraDataGrid, UltraCombo, and UltraDropDown using TimeZoneEditor</b>. </para>
        /// <para class="note"><b>Note:</b> There are other build-in embeddable editors such as <see cref="DateTimeEditor"/>, <see cref="CurrencyEditor"/>, <see cref="BooleanCheckBoxEditor"/>, etc. Usage topics for these editors can be found in the <b>Extending</b> topic collection.</para>
        /// </remarks>
		public TimeZoneEditor() 
		{
			this.Initialize();
		}

		/// <summary>
		/// Constructor for TimeZoneEditor that takes a default owner.
		/// </summary>
		/// <param name="defaultOwner"></param>
		public TimeZoneEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			this.Initialize();
		}

		#endregion

		#region OnDispose
		/// <summary>
		///  Called during Dispose() after EmbeddableEditorBase as disposed of the child 
		///  EmbeddableTextBox.
		/// </summary>
		protected override void OnDispose() 
		{
			base.OnDispose();
		}
		#endregion

		#region GetTimeZoneList
		internal ArrayList GetTimeZoneList() 
		{
			if (this.timeZoneList == null)
			{
				this.timeZoneList = Utilities.GetTimeZones();
			}

			return this.timeZoneList;
		}
		#endregion //GetTimeZoneList

		#region PopulateValueListWithTimeZones
		internal void PopulateValueListWithTimeZones()
		{
			if ( this.repopulateValueList == false )
				return;

			this.repopulateValueList = false;

			ArrayList zones = this.GetTimeZoneList();

			// If the number of items match up then we don't need to repopulate the value list.
			//
			if ( zones.Count == this.InternalValueList.ValueListItems.Count ) 			
			{
				this.InternalValueList.BumpContentsVersion( );
				return;
			}

			this.InternalValueList.ValueListItems.Clear();

			foreach( TimeZoneInfo tzInfo in zones )
                this.InternalValueList.ValueListItems.Add(tzInfo);

            this.InternalValueList.BumpContentsVersion();
        }
        #endregion // PopulateValueListWithTimeZones

		#region LongestItemWidth
		private int LongestItemWidth
		{
			get
			{
				if ( this.longestItemWidth >= 0 )
					return this.longestItemWidth;
                
				// Get the control from valuelist's owner rather than from the owner of the editor.
				// Owner of the editor could be the grid and hence it won't revert to the Owner
				// property on the editor.
				//
				Control ownerControl = this.InternalValueList.Owner.Control;

				if ( null == ownerControl )
					return -1;

				// Cache graphics object.
				//
				Graphics graphics = DrawUtility.GetCachedGraphics( this.InternalValueList.Owner.Control );

				int itemWidth = 0;
				int itemHeight = 0;

				Size measuredItemRect;
				string measuredItemString;

				// Pass down info about what editor we are
				//
				AppearanceData appData;
				AppearancePropFlags flags;

				foreach( ValueListItem vItem in this.InternalValueList.ValueListItems )
				{
					itemWidth = 0;
					itemHeight = 0;
					measuredItemRect = Size.Empty;
					measuredItemString = vItem.DisplayString;

					// Pass down info about what editor we are
					//
					appData = vItem.Appearance.Data;
					flags = AppearancePropFlags.FontData;
					this.InternalValueList.Owner.ResolveValueListAppearance(ref appData, flags);

					Font editorFont = null;
					Font font = this.InternalValueList.Owner.Control.Font;

					if ( appData.HasFontData )
					{
						editorFont = appData.CreateFont( font );

						if ( null != editorFont )
							font = editorFont;
					}

					SizeF szf = DrawUtility.MeasureString( graphics, measuredItemString, font, DrawUtility.GetGdiDrawStringFlags(this) );

					measuredItemRect.Width	= (int)System.Math.Ceiling( szf.Width ) + 5;
					measuredItemRect.Height	= (int)System.Math.Ceiling( szf.Height );

					itemWidth = itemWidth + measuredItemRect.Width;
					itemHeight = Math.Max ( itemHeight, measuredItemRect.Height );

					if ( null != editorFont )
						editorFont.Dispose( );

					this.longestItemWidth = Math.Max ( itemWidth, this.longestItemWidth );
					
				}

				// Release the cached graphics.
				//
                DrawUtility.ReleaseCachedGraphics(graphics);            

				// If there is a scroll bar then add the scrollbar width.
				// 
				if ( null != this.InternalValueList && this.InternalValueList.ValueListItems.Count  > this.InternalValueList.MaxDropDownItems )
					this.longestItemWidth += SystemInformation.VerticalScrollBarWidth;

				return this.longestItemWidth;

			}
		}

		#endregion // LongestItemWidth     

        #region Initialize
        internal void Initialize()
        {
            try
            {
                this.EditorSharedObjectName = "TimeZoneEditor";
                this.HasMRUList = false;
                this.InternalValueList.MaxDropDownItems = 15;

                this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;

                this.InternalValueList.DrawMode = this.DrawMode;
                this.InternalValueList.DropDownListWidth = -1;
                this.InternalValueList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                this.InternalValueList.DropDownListAlignment = DropDownListAlignment.Left;
                this.InternalValueList.MRUListProvider = this;
            }
            catch{}
        }

        #endregion Initialize

        #region DoDropDown
        protected override bool DoDropDown()
        {
            this.ValueList.Activate(this);
            this.PopulateValueListWithTimeZones();

            if ( null == this.ElementBeingEdited )
				return false;

			int width = this.DropDownListWidthResolved;
			this.InternalValueList.DropDownListWidth = width;
            
			int dropDownListAdditionalWidth = this.ElementBeingEdited.Owner.GetDropDownListAdditionalWidth(this.ElementBeingEdited.OwnerContext);
            int newWidth = dropDownListAdditionalWidth;

            Rectangle editCellRect = this.ElementBeingEdited.Rect;

            newWidth += editCellRect.Width;

            this.InternalValueList.DropDown.Parent = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);

            this.InternalValueList.DropDownListWidth = Math.Max(this.InternalValueList.DropDownListWidth, newWidth);


			// Pass down info about what editor we are
			//
			IValueListOwner owner = this;

			if ( owner != null )
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags	flags = AppearancePropFlags.FontData;

				owner.ResolveValueListAppearance(ref appData, flags);
				if (appData.HasFontData)
				{
					Font font = appData.CreateFont(this.InternalValueList.DropDown.Font);
					if (font != null)
						this.InternalValueList.DropDown.Font = font;
				}
				else
				{
					Control control = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);

					if (control != null)
						this.InternalValueList.DropDown.Font = control.Font;
				}
			}

			return base.DoDropDown();
        }
        #endregion //DoDropDown

        #region InternalResolveValueListAppearance
		protected internal override void InternalResolveValueListAppearance(ref AppearanceData appData, 
			AppearancePropFlags requestedProps)
		{
			if (this.ElementBeingEdited != null)
			{
				this.ElementBeingEdited.Owner.ResolveAppearance(this.ElementBeingEdited.OwnerContext, 
					ref appData, ref requestedProps);
				this.ResolveRemainingDefaults(ref appData, requestedProps);
			}
			else
				this.ResolveRemainingDefaults(ref appData, requestedProps);
		}

		#endregion //InternalResolveValueListAppearance

		#region Properties 

		#region InternalValueList

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ValueList InternalValueList 
		{
			get 
			{
				if (this.internalValueList == null) 
				{
					this.internalValueList = new ValueList();

					IValueList valueList = this.internalValueList as IValueList;
					valueList.Activate(this);

					this.PopulateValueListWithTimeZones();
				}
				return this.internalValueList;
			}
		}

		#endregion

		#region ValueList
		/// <summary>
		/// Returns the <see cref="ValueList"/> used by the TimeZoneEditor.
		/// </summary>
		public override IValueList ValueList
		{
			get
			{
				return this.InternalValueList;
			}
		}
		#endregion

		#endregion

		#region DropDownListWidthResolved
		internal int DropDownListWidthResolved
		{
			get
			{
				if ( this.InternalValueList.DropDownListWidth == -1 )
					return this.LongestItemWidth;

				return this.InternalValueList.DropDownListWidth;
			}
		}

		#endregion

        #region FindByStandardName

        /// <summary>
        /// Returns the TimeZoneInfo whose StandardName matches the name specified, or null if the specified name does not match any standard time zone.
        /// </summary>
        /// <param name="standardName">The name of the time zone</param>
        /// <returns>Returns TimeZoneInfo whose StandardName matches the name specified.</returns>
        public TimeZoneInfo FindByStandardName(string standardName)
        {
            return this.FindByStandardName(standardName, false);
        }

        /// <summary>
        /// Returns the TimeZoneInfo whose StandardName matches the name specified.
        /// </summary>
        /// <param name="standardName">The name of the time zone.</param>
        /// <param name="throwException">A value indicating whether to throw an exception when the name specified does not match any standard time zone.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if no TimeZoneInfo matches the specified standardName and throwException is true.</exception>
        /// <returns>Returns TimeZoneInfo whose StandardName matches the name specified.</returns>
        public TimeZoneInfo FindByStandardName(string standardName, bool throwException)
        {
            return TimeZoneInfo.FromStandardName(standardName, throwException);
        }
        #endregion // FindByStandardName

        #region RefreshList

        /// <summary>
        /// Refreshes the list. The TimeZoneEditor builds an efficient static list of possible time zones when it is initialized. If the user changes their system time zone then this method should be called to refresh the list.
        /// </summary>
        public void RefreshList()
        {
            this.repopulateValueList = true;
            this.PopulateValueListWithTimeZones();
        }

        #endregion //RefreshList

        #region IEmbeddableTextBoxListener Implementation
        
		/// <summary>
		/// Returns the value list used by this editor.
		/// </summary>
		/// <param name="element">The element being edited.</param>
		/// <returns>Returns the value list used by this editor.</returns>
		protected internal override IValueList GetValueList(EmbeddableUIElementBase element) 
		{
			return this.ValueList;
		}
		#endregion // IEmbeddableTextBoxListener Implementation
		
		#region CanEditType
		/// <summary>
		/// Returns true if the editor can edit the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>Returns true if the editor can edit the specified type.</returns>
		public override bool CanEditType(Type type)
		{
			// The editor can support ANY type for which the data 
			// filter can return a valid new value
			//
			if (this.DataFilter != null)
				return true;
			
			return type == typeof(string) || type == typeof(object);
		}
		#endregion

		#region CanRenderType
		/// <summary>
		/// Returns true if the editor can render the specified type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>Returns true if the editor can render the specified type.</returns>
		public override bool CanRenderType(Type type)
		{			
			// The editor can support ANY type for which the data 
			// filter can return a valid new value
			//
			if (this.DataFilter != null)
				return true;

			return type == typeof(string) || type == typeof(object);
		}
		#endregion	

		#region Cloning

		object ICloneable.Clone()
		{
			TimeZoneEditor editor = new TimeZoneEditor();
			editor.InitializeFrom( this );
			return editor;
		}

		/// <summary>
		/// Copies properties of the specified EmbeddableEditorBase into this instance.
		/// </summary>
		/// <param name="source">The EmbeddableEditorBase to copy</param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom( source );
			TimeZoneEditor timeZoneEditor = source as TimeZoneEditor;
			if ( null != timeZoneEditor )
			{
				this.internalValueList = timeZoneEditor.internalValueList;
			}
		}

		/// <summary>
		/// Creates a copy of the object
		/// </summary>
		/// <param name="defaultOwner">Owner this object will take the place of</param>		
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			TimeZoneEditor timeZoneEditor = new TimeZoneEditor(defaultOwner);	
			timeZoneEditor.InitializeFrom( this );
			return timeZoneEditor;
		}
		#endregion Cloning
    }
}
