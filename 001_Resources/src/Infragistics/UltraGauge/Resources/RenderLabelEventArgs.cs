using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains information about the BeginRenderLabel event.
	/// </summary>
    public class RenderLabelEventArgs : EventArgs
	{
		#region Member Variables 

		private System.Collections.Hashtable _Context;
		private System.String _Text;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new RenderLabelEventArgs instance.
		/// </summary>
		/// <param name="context">The context being used for the label.</param>
		/// <param name="text">The text of the label.</param>
		public RenderLabelEventArgs( System.Collections.Hashtable context, System.String text )
		{
			this._Context = context;
			this.Text = text;
		}

		#endregion Constructor

		#region Public Properties

		#region Context

		/// <summary>
		/// Gets the context being used for the label, text, if any, that's being rendered.
		/// </summary>
		public virtual System.Collections.Hashtable Context
		{
			get
			{
				return this._Context;
			}
		}

		#endregion Context

		#region Text

		/// <summary>
		/// Gets/sets the text of the label that is about to be rendered. 
		/// </summary>
		/// <remarks>
		/// <para class="body">If the text value is empty, the label will not be rendered.</para>
		/// </remarks>
		public virtual System.String Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				this._Text = value;
			}
		}

		#endregion Text

		#endregion Public Properties
	}
}
