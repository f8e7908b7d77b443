/*
 * Wraps GaugeCollectionBase as a collection of Axis objects. Adding, indexing and key lookup all
 * delegate to the base class and cast the results back to Axis. The Editor attribute names the
 * design-time type that edits the collection.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinGauge;
using Resources = Infragistics.UltraGauge.Resources;


namespace Infragistics.UltraGauge.Resources
{
	[Editor("Infragistics.UltraGauge.Resources.Editor.ScaleCollectionEditor, Pelvalio.Win.UltraGauge.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class AxisCollection : GaugeCollectionBase
	{
                #region Constructor

                /// <summary>
                /// Chains to the component constructor with null, so the collection starts with no
                /// owning gauge component.
                /// </summary>
                public AxisCollection() : this(null)
                {
                }

                protected internal AxisCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent)
                {
                }

                #endregion Constructor

		#region Methods

		#region Add

		public virtual int Add(Axis axis)
		{
			return this.AddItem(axis);
		}

		#endregion Add

		#endregion Methods

		#region Indexers

		public Axis this[int index] 
		{ 
			get
			{ 
				// The 'as' cast yields null instead of throwing when the stored item is not an
				// Axis.
				return this.GetItem(index) as Axis;
			}
			set
			{
				this.SetItem(index, value);
			}
		}

		#endregion Indexers

		#region FromKey

		public virtual Axis FromKey(string key)
		{
			return base.FromKey(key) as Axis;
		}

		#endregion // FromKey
	}
}
