// UltraGridBagLayoutManager: a component that lays the child controls of a container control out in a grid bag,
// written from its caller (the designer's ToolsEditorControl, which names it in Infragistics.Win.Misc). It feeds the
// controls, with the constraints and preferred sizes set for them, to the GridBagLayoutManager of Infragistics.Win
// whenever the container lays itself out. No part declares the component; the Misc part (007) would be its home.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Lays the controls of a container out according to their <see cref="GridBagConstraint"/>s.
	/// </summary>
	[ToolboxItem( false )]
	internal class UltraGridBagLayoutManager : Component, ISupportInitialize, ILayoutContainer
	{
		#region Member Variables

		private GridBagLayoutManager layoutManager = new GridBagLayoutManager();
		private Dictionary<Control, GridBagConstraint> constraints = new Dictionary<Control, GridBagConstraint>();
		private Dictionary<Control, Size> preferredSizes = new Dictionary<Control, Size>();
		private Control containerControl;
		private bool initializing;
		private bool inLayout;

		#endregion // Member Variables

		#region Constructor

		internal UltraGridBagLayoutManager( IContainer container )
		{
			if ( null != container )
				container.Add( this );
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The control whose child controls are laid out.
		/// </summary>
		internal Control ContainerControl
		{
			get { return this.containerControl; }
			set
			{
				if ( value == this.containerControl )
					return;

				if ( null != this.containerControl )
					this.containerControl.Layout -= new LayoutEventHandler( this.OnContainerLayout );

				this.containerControl = value;

				if ( null != this.containerControl )
					this.containerControl.Layout += new LayoutEventHandler( this.OnContainerLayout );
			}
		}

		internal bool ExpandToFitHeight
		{
			get { return this.layoutManager.ExpandToFitHeight; }
			set { this.layoutManager.ExpandToFitHeight = value; }
		}

		internal bool ExpandToFitWidth
		{
			get { return this.layoutManager.ExpandToFitWidth; }
			set { this.layoutManager.ExpandToFitWidth = value; }
		}

		#endregion // Properties

		#region Methods

		internal void SetGridBagConstraint( Control control, GridBagConstraint constraint )
		{
			this.constraints[control] = constraint;
			this.PerformLayout();
		}

		internal void SetPreferredSize( Control control, Size size )
		{
			this.preferredSizes[control] = size;
			this.PerformLayout();
		}

		private void OnContainerLayout( object sender, LayoutEventArgs e )
		{
			this.PerformLayout();
		}

		private void PerformLayout()
		{
			// Placing the controls makes the container lay out again; that pass has nothing left to do.
			if ( this.initializing || this.inLayout || null == this.containerControl )
				return;

			this.inLayout = true;

			try
			{
				this.LayoutControls();
			}
			finally
			{
				this.inLayout = false;
			}
		}

		private void LayoutControls()
		{
			LayoutItemsCollection items = this.layoutManager.LayoutItems;
			items.Clear();

			foreach ( Control control in this.containerControl.Controls )
			{
				GridBagConstraint constraint;
				if ( !this.constraints.TryGetValue( control, out constraint ) )
					continue;

				Size preferredSize;
				if ( !this.preferredSizes.TryGetValue( control, out preferredSize ) )
					preferredSize = control.Size;

				items.Add( new ControlLayoutItem( control, preferredSize ), constraint );
			}

			this.layoutManager.InvalidateLayout();
			this.layoutManager.LayoutContainer( this, null );
		}

		#endregion // Methods

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.PerformLayout();
		}

		#endregion // ISupportInitialize

		#region ILayoutContainer

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			return this.containerControl.DisplayRectangle;
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle itemBounds, object containerContext )
		{
			( (ControlLayoutItem)item ).Control.Bounds = itemBounds;
		}

		#endregion // ILayoutContainer

		#region ControlLayoutItem

		// A control as an item of the grid bag: visible while the control is, at the preferred size set for it.
		private sealed class ControlLayoutItem : ILayoutItem
		{
			internal readonly Control Control;
			private readonly Size preferredSize;

			internal ControlLayoutItem( Control control, Size preferredSize )
			{
				this.Control = control;
				this.preferredSize = preferredSize;
			}

			bool ILayoutItem.IsVisible
			{
				get { return this.Control.Visible; }
			}

			Size ILayoutItem.MinimumSize
			{
				get { return this.Control.MinimumSize; }
			}

			Size ILayoutItem.PreferredSize
			{
				get { return this.preferredSize; }
			}
		}

		#endregion // ControlLayoutItem
	}
}
