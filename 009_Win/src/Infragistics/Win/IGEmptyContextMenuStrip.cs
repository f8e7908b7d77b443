using System;
using System.Drawing.Design;

namespace Infragistics.Win {	

	/// <summary>
	/// A read-only instance of a ContextMenuStrip that internally supported by components that support both ContextMenu and ContextMenuStrip.
	/// </summary>
	public sealed class IGEmptyContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
		[ThreadStatic()]
		static private IGEmptyContextMenuStrip instance = null;

		private IGEmptyContextMenuStrip() : base() { }

		/// <summary>
		/// Returns the instance of the IGEmptyContextMenuStrip that is used as the internal ContextMenuStrip.
		/// </summary>
		static public IGEmptyContextMenuStrip Instance {
			get {
				if ( null == instance ) {
					instance = new IGEmptyContextMenuStrip();
				}
				return instance;
			}
		}

		private ReadOnlyToolStripItemCollection items = null;

        /// <summary>
        /// Returns a read-only ToolStripItemCollection.  The list cannot be modified.
        /// </summary>
		public override System.Windows.Forms.ToolStripItemCollection Items
		{
			get
			{
				if ( this.items == null )
				{
					this.items = new ReadOnlyToolStripItemCollection( this, new System.Windows.Forms.ToolStripItem[ 0 ] );
				}
				return this.items;
			}
		}

        /// <summary>
        /// Read-only ToolStripItemCollection that returns true for IsReadOnly and cannot be added to or removed from.
        /// </summary>
		public sealed class ReadOnlyToolStripItemCollection : System.Windows.Forms.ToolStripItemCollection
		{
			private bool readOnly;

			/// <summary>
			/// Returns an instances of a ReadOnlyToolStripItemCollection.
			/// </summary>
			/// <param name="owner">The tool strip that owns the collection.</param>
			/// <param name="value">The items contained in the collection.</param>
			public ReadOnlyToolStripItemCollection( System.Windows.Forms.ToolStrip owner, System.Windows.Forms.ToolStripItem[] value )
				: base( owner, value )
			{
				this.readOnly = true;
			}

            /// <summary>
            /// Returns true.
            /// </summary>
			public override bool IsReadOnly
			{
				get
				{
					return this.readOnly;
				}
			}
		}

	}

}
