#region Using directives
using System;
using System.Drawing;

using Infragistics.Win; 
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

#endregion //Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the various stateful information from the editor relevant to the internal size change algorithms
	/// </summary>
	/// <remarks>
	/// <p class="note"><b>Note: </b>This class is intended for internal use and is not intended for consumers of this library.</p>
	/// </remarks>
    internal class AutoSizeEditInfo
    {
		#region Private Members

		private bool autoSize = false;

		private EmbeddableTextBox control = null;
		
		private bool processingAutoEdit = false;

		private System.Drawing.Size startSize = System.Drawing.Size.Empty;

		private System.Drawing.Size maxSize = System.Drawing.Size.Empty;
		private bool addExtraLineForPadding = true;
        private int multiLineTextboxHeightPadding = -1;
		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Creates a new AutoSizeEditInfo instance.
		/// </summary>
		public AutoSizeEditInfo( EmbeddableTextBox control )
		{
			this.control = control;
		}
		#endregion //Constructor

		#region Properties

		#region AutoSize
		/// <summary>
		/// Returns true if the edit can be automatically resized.
		/// </summary>
		public bool AutoSize { get { return this.autoSize; } }
		#endregion //AutoSize

		#region StartSize
		/// <summary>
		/// Specifies the starting size for the edit
		/// </summary>
		public System.Drawing.Size StartSize { get { return this.startSize; } }
		#endregion //StartSize

		#region MaxSize
		/// <summary>
		/// Specifies the maximum size for the edit
		/// </summary>
		public System.Drawing.Size MaxSize { get { return this.maxSize; } }
		#endregion //MaxSize

		#region HasMaxSize
		/// <summary>
		/// Returns true if a max size has been specified
		/// </summary>
		public bool HasMaxSize { get { return this.maxSize != System.Drawing.Size.Empty; } }

		#endregion //HasMaxSize

		#region HasStartSize
        /// <summary>
        /// Returns true if a start size has been specified
        /// </summary>
        public bool HasStartSize { get { return this.startSize != System.Drawing.Size.Empty; } } 
		#endregion //HasStartSize

		#region ProcessingAutoEdit
		/// <summary>
		/// Indicates whether auto-resizing is currently in progress
		/// </summary>
		public bool ProcessingAutoEdit
		{
			get { return this.processingAutoEdit; }
			set { this.processingAutoEdit = value; }
		}
		#endregion //ProcessingAutoEdit
		//------------------------------------------------------------------------------
		#region AddExtraLineForPadding

		public bool AddExtraLineForPadding
		{
			get { return addExtraLineForPadding; }
		}
		#endregion // AddExtraLineForPadding

		//------------------------------------------------------------------------------
		#region MultiLineTextboxHeightPadding

		public int MultiLineTextboxHeightPadding
		{
			get { return multiLineTextboxHeightPadding; }
		}
        #endregion // MultiLineTextboxHeightPadding
		#endregion //Properties

        #region Methods

        #region Initialize

        public void Initialize(System.Drawing.Size startSize, System.Drawing.Size maxSize)
		{

			if (control.OwningElement == null)
				return;

			this.autoSize = true;
			this.startSize =startSize;
			this.maxSize = maxSize;
            
			if (this.HasStartSize && this.HasMaxSize)
			{
				//Set the textbox start size not to exceed the max size.
				this.startSize.Width = Math.Min( this.StartSize.Width, this.MaxSize.Width );
				this.startSize.Height = Math.Min( this.StartSize.Height, this.MaxSize.Height );
			}

            if (this.HasStartSize)
                this.control.SetBounds(this.control.Left, this.control.Top, this.StartSize.Width, this.StartSize.Height);

			Rectangle elementRect = this.control.OwningElement.Rect;


			int width = elementRect.Right - this.control.Left;
			int height = elementRect.Bottom - this.control.Top;
			
			if (this.StartSize.Width > width || this.StartSize.Height > height)
				control.SetBorderStyle(System.Windows.Forms.BorderStyle.FixedSingle);
		}

		#endregion //Initialize
		//------------------------------------------------------------------------------
		#region Initialize (AutoSizeEditInfoParameters) NEW

		public void Initialize(AutoSizeEditInfoParameters parameters)
		{
			this.Initialize( parameters.startSize, parameters.maxSize );
			this.addExtraLineForPadding = parameters.addExtraLineForPadding;
            this.multiLineTextboxHeightPadding = parameters.multiLineTextboxHeightPadding;
		}
		#endregion // Initialize (AutoSizeEditInfoParameters) NEW

		//------------------------------------------------------------------------------
		#region Reset
		/// <summary>
		/// Resets the settings for autosizing the associated edit
		/// </summary>
		public void Reset()
		{
			this.autoSize = false;
			this.startSize = System.Drawing.Size.Empty;
			this.maxSize = System.Drawing.Size.Empty;
			this.processingAutoEdit = false;

			if ( control != null && !control.IsDisposed && !control.Disposing )
				control.SetBorderStyle(System.Windows.Forms.BorderStyle.None);
		}
		#endregion //Reset

		#endregion //Methods
    }
}
