#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Shared;

#endregion //Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// The parameters used by the <see cref="DropDownManager"/> when it displays a drop down control.
    /// </summary>
	public struct DropDownManagerParameters
	{
		private Control owner;
		private Control dropDownControl;
		private Control editControl;
		private EventHandler closeUpHandler;
		private Rectangle exclusionArea;
		private Size dropDownSize;
		private Point location;
		private bool alignRight;
		private bool clearExisting;
		private bool autoCloseUp;
		private bool ignoreClicksInExclusionArea;
		private DropDownPosition dropDownPosition;
		private bool eatMouseMessageOnAutoCloseup;
		private Corners roundedCorners;
        private DropDownManager.AutoCloseUpDelegate autoCloseUpHandler;
		private DropDownRepositionInfo repositionInfo;
        private bool usePriorityMessageFilter;
		private EventHandler beforeCloseUpHandler;
		private IDropDownResizeHandleOwner dropdownResizeHandleOwner;
		private bool shouldFadeOnClose;

		/// <summary>
		/// The owner of the edit control. Used to translate mouse coordinates.
		/// </summary>
		public Control Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				if ( this.owner != value )
					this.owner = value;
			}
		}

		/// <summary>
		/// The drop down control/balloon.
		/// </summary>
		public Control DropDownControl
		{
			get
			{
				return this.dropDownControl;
			}
			set
			{
				if ( this.dropDownControl != value )
					this.dropDownControl = value;
			}
		}

		/// <summary>
		/// The edit control.
		/// </summary>
		public Control EditControl
		{
			get
			{
				return this.editControl;
			}
			set
			{
				if ( this.editControl != value )
					this.editControl = value;
			}
		}

		/// <summary>
		/// The handler(optional) that wants to be notified when the 
		/// drop down is closing.
		/// </summary>
		public EventHandler CloseUpHandler
		{
			get
			{
				return this.closeUpHandler;
			}
			set
			{
				if ( this.closeUpHandler != value )
					this.closeUpHandler = value;
			}
		}

        /// <summary>
        /// A rectangle in the owner's coordinate space that should not
        /// auto close the drop down regardless of whether a mouse
        /// click occurs in this region.
        /// </summary>
        public Rectangle ExclusionArea
        {
            get
            {
                return this.exclusionArea;
            }
            set
            {
                if ( this.exclusionArea != value )
                    this.exclusionArea = value;
            }
        }

        /// <summary>
        /// The dropdown size.
        /// </summary>
        public Size DropDownSize
        {
            get
            {
                return this.dropDownSize;
            }
            set
            {
                if ( this.dropDownSize != value )
                    this.dropDownSize = value;
            }
        }

        /// <summary>
        /// The location point. Used to position the drop down
        /// control appropriate if the location point falls
        /// between the screen boundaries.
        /// </summary>
        public Point Location
        {
            get
            {
                return this.location;
            }
            set
            {
                if ( this.location != value )
                    this.location = value;
            }
        }

        /// <summary>
        /// A property used to position the drop down so that the
        /// right corner of the drop down aligns with the location
        /// point.
        /// </summary>
        public bool AlignRight
        {
            get
            {
                return this.alignRight;
            }
            set
            {
                if ( this.alignRight != value )
                    this.alignRight = value;
            }
        }

        /// <summary>
        /// When the drop down shows/opens up if this parameter
        /// is true the drop down manager closes out existing 
        /// drop down/balloons.
        /// </summary>
        public bool ClearExisting
        {
            get
            {
                return this.clearExisting;
            }
            set
            {
                if ( this.clearExisting != value )
                    this.clearExisting = value;
            }
        }

        /// <summary>
        /// A drop down can either be open/dismissed by the logic
        /// in the drop down manager. If this property is false 
        /// the logic lets the host of the drop down handle the
        /// close up event.
        /// </summary>
        public bool AutoCloseUp
        {
            get
            {
                return this.autoCloseUp;
            }
            set
            {
                if ( this.autoCloseUp != value )
                    this.autoCloseUp = value;
            }
        }

        /// <summary>
        /// If this property is true the drop down manager
        /// doesn't auto close the drop down if a mouse down
        /// event occurs in the exclusion area.
        /// </summary>
        public bool IgnoreClicksInExclusionArea
        {
            get
            {
                return this.ignoreClicksInExclusionArea;
            }
            set
            {
                if ( this.ignoreClicksInExclusionArea != value )
                    this.ignoreClicksInExclusionArea = value;
            }
        }

        /// <summary>
        /// The position of the drop down in relation to 
        /// the exclusion area which typically would be the
        /// bounds of control that owns the drop down.
        /// </summary>
        public DropDownPosition DropDownPosition
        {
            get
            {
                return this.dropDownPosition;
            }
            set
            {
                if ( this.dropDownPosition != value )
                    this.dropDownPosition = value;
            }
        }

        /// <summary>
        /// Whether the mouse down message that occurs outside the drop down
        /// and auto closes it up is eaten instead of being passed on.
        /// </summary>
        public bool EatMouseMessageOnAutoCloseup
        {
            get
            {
                return this.eatMouseMessageOnAutoCloseup;
            }
            set
            {
                if ( this.eatMouseMessageOnAutoCloseup != value )
                    this.eatMouseMessageOnAutoCloseup = value;
            }
        }

        /// <summary>
        /// Controls the rounded corners for bottom left and bottom right corners
        /// ,of the drop down, when using rounded corners.
        /// </summary>
        public Corners RoundedCorners
        {
            get
            {
                return this.roundedCorners;
            }
            set
            {
                if ( this.roundedCorners != value )
                    this.roundedCorners = value;
            }
        }


        /// <summary>
        /// Gets or sets a handler that will be triggered whenever the dropdown is auto closed.
        /// </summary>
        public DropDownManager.AutoCloseUpDelegate AutoCloseUpHandler
        {
            get
            {
                return this.autoCloseUpHandler;
            }
            set
            {
                this.autoCloseUpHandler = value;
            }
        }


		#region Begin NA 7.1 : Reposition

		/// <summary>
		/// Gets or sets the information that is used to determine how the drop-down is repositioned.
		/// </summary>
		public DropDownRepositionInfo RepositionInfo
		{
			get
			{
				return this.repositionInfo;
			}
			set
			{
				this.repositionInfo = value;
			}
		}

		#endregion End NA 7.1 : Reposition

        #region Begin NA 7.1 : UsePriorityMessageFilter and Transparency

        /// <summary>
        /// Gets or sets whether the missing input DropDownMessageFilter is made the current 
        /// top priority IMessageFilter when the dropdown control is shown 
        /// (e.g. when the DropDownControl.Show is called before the DropDownManager.Show).
        /// </summary>
        public bool UsePriorityMessageFilter
        {
            get
            {
                return this.usePriorityMessageFilter;
            }
            set
            {
                this.usePriorityMessageFilter = value;
            }
        }

        #endregion  End NA 7.1 : UsePriorityMessageFilter and Transparency

        /// <summary>
        /// Gets or sets the event handler that is called before the dropdown is closing.
        /// </summary>
        public System.EventHandler BeforeCloseUpHandler
        {
            get
            {
                return beforeCloseUpHandler;
            }
            set
            {
                if (this.beforeCloseUpHandler != value)
                    this.beforeCloseUpHandler = value;
            }
        }

		/// <summary>
		/// Gets or sets the the logic that determines how the drop down is resized when its resize handle is being dragged.
		/// </summary>
		public IDropDownResizeHandleOwner DropDownResizeHandleOwner
		{
			get
			{
				return this.dropdownResizeHandleOwner;
			}
			set
			{
				this.dropdownResizeHandleOwner = value;
			}
        }

		/// <summary>
		/// Gets or sets whether the dropdown control should fade out when closing the drop down.
		/// </summary>
		public bool ShouldFadeOnClose
		{
			get
			{
				return this.shouldFadeOnClose;
			}
			set
			{
				this.shouldFadeOnClose = value;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="dropdownControl"></param>
		/// <param name="editControl"></param>
		/// <param name="closeUpHandler"></param>
		/// <param name="exclusionArea"></param>
		/// <param name="dropDownSize"></param>
		/// <param name="location"></param>
		/// <param name="alignRight"></param>
		public DropDownManagerParameters( Control owner, 
			Control dropdownControl,
			Control editControl,
			EventHandler closeUpHandler,
			Rectangle exclusionArea,
			Size dropDownSize,
			Point location,
			bool alignRight )
		{
			this.owner = owner;
			this.dropDownControl = dropdownControl;
			this.editControl = editControl;
			this.closeUpHandler = closeUpHandler;
			this.exclusionArea = exclusionArea;
			this.dropDownSize = dropDownSize;
			this.location = location;
			this.alignRight = alignRight;

			this.clearExisting = true;
			this.autoCloseUp = true;
			this.ignoreClicksInExclusionArea = false;
			this.dropDownPosition = DropDownPosition.BelowExclusionRect;
			this.eatMouseMessageOnAutoCloseup = true;
			this.roundedCorners = Corners.None;
            this.autoCloseUpHandler = null;

			// Start NA2011.1 - Reposition
			this.repositionInfo = new DropDownRepositionInfo();
			// End NA2011.1 - Reposition


            // Begin NA2011.2 - Understand and improve the Priority Mesage Filter implementation 
            this.usePriorityMessageFilter = false;
            // End NA2011.2
			
			this.beforeCloseUpHandler = null;


			this.dropdownResizeHandleOwner = null;

			this.shouldFadeOnClose = false;
		}
	}
}
