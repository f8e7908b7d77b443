using System;

using System.ComponentModel;


using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An interaction object that allows designers to select objects in the gauge.
	/// </summary>
	/// <remarks>
	/// <p class="body">Resize handles will appear around the selected gauge component.</p>
	/// </remarks>
	public class DesignInteraction: GaugeAppearanceObject
	{
		#region Member Variables

		private GaugeAppearanceObject _SelectedObject;
        private bool _HighlightSelected;

		#endregion Member Variables

		#region Event Support

		/// <summary>
		/// Occurs when one of the object is selected interactively by the user.
		/// </summary>
		public event EventHandler SelectedObjectChanged;

		#endregion Event Support

		#region Constructor

		internal DesignInteraction( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion Constructor

		#region Public Properties

		#region SelectedObject

		/// <summary>
		/// Gets/sets a reference to the selected gauge object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual GaugeAppearanceObject SelectedObject
		{
			get
			{
				return this._SelectedObject;
			}
			set
			{
				bool changed = ! ( value == this.SelectedObject );

				this._SelectedObject = value;

				if ( changed ) 
					this.OnSelectedObjectChanged( ); 
			}
		}

		#endregion SelectedObject 

        #region HighlightSelected

        /// <summary>
        /// Set to true to highlight the selected object. (Optional. Default is false)
        /// </summary>
        [DefaultValue( false )]
        public virtual bool HighlightSelected
        {
            get
            {
                return this._HighlightSelected;
            }
            set
            {
                this._HighlightSelected = value;
            }
        }

        #endregion //HighlightSelected

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
		/// This method is called when the user selects a new object interactively.
		/// </summary>
		protected virtual void OnSelectedObjectChanged( )
		{
			if ( null != this.SelectedObjectChanged ) 
				this.SelectedObjectChanged( this, EventArgs.Empty );

			if ( this.GaugeComponent != null )
				this.GaugeComponent.Invalidate( );
		}

		#endregion Protected Methods

		#region Public Methods

		/// <summary>
		/// Resets all the members of this DesignInteraction instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset( )
		{
			this.SelectedObject = null;
            this.HighlightSelected = false;
		}

		#endregion Public Methods
	}
}
