using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// DockingAreaManager Class.
    /// </summary>
    /// <remarks>
    /// This class is used to ensure docking order is maintained
    /// </remarks>
    public sealed class DockingAreaManager
    {
        #region Constructor

        static DockingAreaManager()
        {
        }



        /// <summary>
        /// Not intended to be instantiated
        /// </summary>
        public DockingAreaManager()
            : base()
        {
        }

        #endregion //Constructor


        #region Contants

        /// <summary>
        /// The priority level of a <strong>Docked Window</strong>.
        /// </summary>
        public const int PRIORITY_LEVEL_DOCKED_WINDOW = 100; // DropWindow

        /// <summary>
        /// The priority level of a <strong>Unpinned Horizontal External Tab Area</strong>.
        /// </summary>
        public const int PRIORITY_LEVEL_UNPINNED_TAB_AREA_HORIZONTAL = 200;
        
        
        /// <summary>
        /// The priority level of a <strong>Unpinned Vertical External Tab Area</strong>.
        /// </summary>
        public const int PRIORITY_LEVEL_UNPINNED_TAB_AREA_VERTICAL = 300;

        /// <summary>
        /// The priority level of a <strong>Vertically Docking ToolBar</strong>.
        /// </summary>
        public const int PRIORITY_LEVEL_TOOLBAR_VERTICAL = 400;

        /// <summary>
        /// The priority level of a <strong>Horizontally Docking ToolBar</strong>.
        /// </summary>
        public const int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL = 500;

        /// <summary>
        /// The priority level of a <strong>Status Bar</strong>.
        /// </summary>
        public const int PRIORITY_LEVEL_STATUSBAR = 600;

        /// <summary>
        /// The priority level of a <strong>Status Bar</strong> inside the inbox tab group.
        /// </summary>
        internal const int PRIORITY_LEVEL_INBOX_STATUSBAR = 515;

        internal const int PRIORITY_LEVEL_FORMMANAGER_BORDER_VERTICAL = PRIORITY_LEVEL_TOOLBAR_HORIZONTAL + 30;

        internal const int PRIORITY_LEVEL_FORMMANAGER_BORDER_HORIZONTAL = PRIORITY_LEVEL_TOOLBAR_HORIZONTAL + 60;
        #endregion Contants


        /// <summary>
        /// ControlDockingManager class
        /// </summary>
        /// <remarks>
        /// A ControlDockingManager manages the docking of child controls on a parent control.
        /// </remarks>
        private sealed class ControlDockingManager 
        {
            private Control dockingAreaParent;
            private int registerCount;
            private bool eventsHooked;
            private bool adjustingDockPosition;

            /// <summary>
            /// Surrogate class allowing you to wrap other controls into an IDockingArea interface
            /// </summary>
            private class SurrogateDockingArea : IDockingArea
            {
                private int priority;
                internal SurrogateDockingArea(int priority) 
                {
                    this.priority = priority;
                }
                int IDockingArea.PriorityLevel
                {
                    get
                    {
                        return priority;
                    }
                }
            }

            #region DockOrderHolder

            private sealed class DockOrderHolder : IComparable
            {
                private IDockingArea dockingArea;
                private int originalOrder;
                private Control control;

                internal DockOrderHolder(IDockingArea dockingArea, int originalOrder, Control control)
                {
                    this.dockingArea = dockingArea;
                    this.originalOrder = originalOrder;
                    this.control = control;
                }

                #region Properties

                internal IDockingArea DockingArea
                {
                    get { return this.dockingArea; }
                }

                internal int OriginalOrder
                {
                    get { return this.originalOrder; }
                }

                internal DockingAreaPosition Position
                {
                    get
                    {
                        return (this.dockingArea is IDockingAreaEx)
                            ? ((IDockingAreaEx)this.dockingArea).Position
                            : DockingAreaPosition.Back;
                    }
                }

                internal Control Control
                {
                    get 
                    { 
                        return this.control;
                    }
                }
                #endregion //Properties

                #region IComparable Members

                int IComparable.CompareTo(object obj)
                {
                    DockOrderHolder other = obj as DockOrderHolder;

                    if (other == null)
                        throw new ArgumentException(SR.GetString("LE_ArgumentException_8"));

                    if (this.Position != other.Position)
                    {
                        return this.Position != DockingAreaPosition.Front ? 1 : -1;
                    }

                    if (other == this)
                        return 0;

                    if (this.dockingArea.PriorityLevel < other.DockingArea.PriorityLevel)
                        return -1;

                    if (this.dockingArea.PriorityLevel > other.DockingArea.PriorityLevel)
                        return 1;
 
                    if (this.originalOrder > other.originalOrder)
                        return 1;

                    return -1;
                }

                #endregion // IComparable Members
            }
            #endregion // DockOrderHolder


            #region Constructor

            internal ControlDockingManager(Control dockingAreaParent)
			{
				this.dockingAreaParent = dockingAreaParent;
			}
			#endregion Constructor

			#region Properties

            internal Control DockingAreaParent
			{
				get
				{
					return this.dockingAreaParent;
				}
			} 
			#endregion Properties

			#region Methods

			#region Private Methods

			#region HookEvents

        private void HookEvents()
        {
            if ( false == this.eventsHooked && null != this.dockingAreaParent )
            {
                lock (typeof(DockingAreaManager))
                {
                    try
                    {
                        if ( false == this.eventsHooked && null != this.dockingAreaParent )
                        {
                            this.eventsHooked = true;

                            this.dockingAreaParent.Layout += new LayoutEventHandler( this.OnLayout );

                            this.dockingAreaParent.Disposed += new EventHandler( this.OnControlDispose );
                        }
                    }
                    catch ( Exception )
                    {
                        // Known issue with NET framework causes exceptions
                        // when getting at this memory when things are shutting down.
                    }
                }
				// The call to EnsureDockingOrder is outside the lock statement because
				// the EnsureDockingOrder eventually calls SetChildIndex which raises layout
				// events, which causes deadlock.
				//
				if ( this.eventsHooked && null != this.dockingAreaParent )
					this.EnsureDockingOrder( );
            }
        } 
			#endregion //HookEvents	
    
			#region UnhookEvents

        private void UnhookEvents()
        {
			
            if ( this.eventsHooked )
            {                
                this.eventsHooked = false;

                this.dockingAreaParent.Layout -= new LayoutEventHandler( this.OnLayout );

                this.dockingAreaParent.Disposed -= new EventHandler( this.OnControlDispose );                
            }			
        } 
			#endregion //UnhookEvents	
    
			#region EnsureDockingOrder

		private void EnsureDockingOrder()
		{
			if (this.adjustingDockPosition)
				return;

			if (this.dockingAreaParent == null || this.dockingAreaParent.Controls.Count < 2)
				return;


			DockOrderHolder holder;
			List<DockOrderHolder> list = new List<DockOrderHolder>(this.dockingAreaParent.Controls.Count);
			for (int i = 0; i < this.dockingAreaParent.Controls.Count; i++)
			{
				Control control = this.dockingAreaParent.Controls[i];
                IDockingArea dockingArea = ControlDockingManager.GetDockingArea(control);
				if (dockingArea != null && dockingArea.PriorityLevel >= 1)
				{
					holder = new DockOrderHolder(dockingArea, i, control);
					list.Add(holder);
				}
			}

			if (list.Count > 1)
				list.Sort();

			bool relocated = false;
			for (int i = 0; i < list.Count; i++)
			{
				holder = list[i];
				if (holder.Position == DockingAreaPosition.Back)
				{
					if (this.dockingAreaParent.Controls.Count + i - list.Count != holder.OriginalOrder)
					{
						relocated = true;
						break;
					}
				}
				else if (i != holder.OriginalOrder)
				{
					relocated = true;
					break;
				}
			}

			if (!relocated)
				return;

			try
			{
				this.adjustingDockPosition = true;

				// Suspend the dockingAreaParent, not the editor control. The docking area control will have the
				// layout requests from the last change, whereas the editor control will have been flagged as not
				// needing layout last time. We need to supress these layouts since we are causing them as a
				// by-product of correcting from the last layout operation.
				this.dockingAreaParent.SuspendLayout();

				for (int i = 0; i < list.Count; i++)
				{
					holder = list[i];
					Control control = holder.Control;

					Debug.Assert(control != null, "Null control detected");
					if (control != null)
					{
						if (holder.Position == DockingAreaPosition.Back)
						{
							this.dockingAreaParent.Controls.SetChildIndex(control, this.dockingAreaParent.Controls.Count - 1);
						}
						else
						{
							this.dockingAreaParent.Controls.SetChildIndex(control, i);
						}
					}
				}
			}
            finally
			{
				// We suspended the layout, so clean it up!
				//
				this.dockingAreaParent.ResumeLayout();

				this.adjustingDockPosition = false;
			}
		} 
			#endregion //EnsureDockingOrder	
    
			#region GetDockingArea

        private static IDockingArea GetDockingArea(Control control)
        {
			if (control.Visible == false)
				return null;

            if (control is IDockingArea)
                return (IDockingArea)control;

            // handle standard framework controls that dock
            int priorityLevel = DockingAreaManager.GetPriorityLevel(control);
            if (priorityLevel > 0)
                return new SurrogateDockingArea(priorityLevel);

            return null;
        } 
			#endregion //GetDockingArea	
    
			#region OnControlDispose

		private void OnControlDispose(object sender, EventArgs e)
		{
			this.Dispose();
		} 
			#endregion //OnControlDispose	

			#region OnLayout

		private void OnLayout( object sender, LayoutEventArgs e )
		{
			this.EnsureDockingOrder();
		} 

			#endregion //OnLayout

			#endregion Private Methods

			#region Internal Methods

			#region Dispose

		private void Dispose()
		{
			lock (typeof(DockingAreaManager))
			{
				try
				{
					DockingAreaManager.RemoveControlDockingManager(this);

					this.UnhookEvents();
				}
				catch (Exception)
				{
					// Known issue with NET framework causes exceptions
					// when getting at this memory when things are shutting down.
				}
			}

			this.dockingAreaParent = null;
		}
		#endregion Dispose
    
			#region Register

        internal void Register()
        {
            this.registerCount++;

            this.HookEvents();
        } 
			#endregion //Register	

			#region Unregister

        internal void Unregister()
        {
            this.registerCount--;

            if ( this.registerCount < 1 )
            {
                this.Dispose();
            }
        } 
			#endregion //Unregister	

			#endregion Internal Methods	

			#endregion Methods 


        }


        private static Dictionary<Control, ControlDockingManager> controlDockingManagersHash;
        private static Dictionary<Control, ControlDockingManager> GetControlDockingManagersHash()
        {
            if (controlDockingManagersHash == null)
            {
                lock (typeof(DockingAreaManager))
                {
                    if (controlDockingManagersHash == null)
                    {
                        controlDockingManagersHash = new Dictionary<Control, ControlDockingManager>();
                    }
                }
            }

            return controlDockingManagersHash;
        }

		private static ControlDockingManager GetControlDockingManager(Control dockingAreaParent, bool createIfNotFound)
		{
			ControlDockingManager cmd = null;
			Dictionary<Control, ControlDockingManager> hash = GetControlDockingManagersHash();

			if (hash != null)
			{
				lock (typeof(DockingAreaManager))
				{
					if (!hash.TryGetValue(dockingAreaParent, out cmd) && createIfNotFound)
					{
						cmd = new ControlDockingManager(dockingAreaParent); 
						hash.Add(dockingAreaParent, cmd);
					}
				}
			}

			return cmd; 
		}

		private static void RemoveControlDockingManager(ControlDockingManager manager)
		{
			Dictionary<Control, ControlDockingManager> hash = GetControlDockingManagersHash();

			if (hash != null)
			{
				lock (typeof(DockingAreaManager))
				{
					try
					{
						hash.Remove(manager.DockingAreaParent);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Registers a control as a dockingAreaParent target.
		/// </summary>
		/// <param name="dockingAreaParent">The control</param>
		public static void RegisterDockingAreaParent(Control dockingAreaParent)
		{
			ControlDockingManager cm = GetControlDockingManager(dockingAreaParent, true);
			if (cm != null)
				cm.Register();
		}

		/// <summary>
		/// Unregisters a control as a container for ordered child controls
		/// </summary>
		/// <param name="dockingAreaParent">The control</param>
		public static void UnregisterDockingAreaParent(Control dockingAreaParent)
		{
			ControlDockingManager cm = GetControlDockingManager(dockingAreaParent, false);
			if (cm != null)
				cm.Unregister();
		}
 
		/// <summary>
		/// Returns the default priority level of a control
		/// </summary>
		/// <param name="control">The control</param>
		/// <returns></returns>
		public static int GetPriorityLevel(Control control)
		{
			if (control is IDockingArea)
				return ((IDockingArea)control).PriorityLevel;

			if (control is ToolBar)
			{
				switch ( ((ToolBar)control).Dock )
				{
					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_TOOLBAR_VERTICAL;
					case DockStyle.Top:
					case DockStyle.Bottom:
						return PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
				}
			}

			// A StatusBar should be higher than a ToolBar
			//
			if ( control is StatusBar )
			{
				switch ( ((StatusBar)control).Dock )
				{
					case DockStyle.None:
					case DockStyle.Fill:
						return 0;

					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_INBOX_STATUSBAR;

					case DockStyle.Top:
					case DockStyle.Bottom:
						return PRIORITY_LEVEL_INBOX_STATUSBAR;
				}
			}
			// .NET 2.0 compliant entities
			else if ( control is StatusStrip )
			{
				switch ( ((StatusStrip)control).Dock )
				{
					case DockStyle.None:
					case DockStyle.Fill:
						return 0;

					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_INBOX_STATUSBAR;

					case DockStyle.Top:
					case DockStyle.Bottom:
						return PRIORITY_LEVEL_INBOX_STATUSBAR;
				}
			}
			else if (control is ToolStrip || control is ToolStripPanel)
			{
				switch ( control.Dock )
				{
					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_TOOLBAR_VERTICAL;
					case DockStyle.Top:
					case DockStyle.Bottom:
						return PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
				}
			}

			return 0;
		}
    }
}
