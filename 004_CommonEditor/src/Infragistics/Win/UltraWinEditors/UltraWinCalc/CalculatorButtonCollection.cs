using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{

	/// <summary>
	/// A collection of <see cref="CalculatorButton"/> objects.
	/// </summary>
	[TypeConverter(typeof(UltraCalculatorButtonCollectionConverter))]
	public class CalculatorButtonCollection : KeyedSubObjectsCollectionBase, IEnumerable
	{
		#region Constructor
		
		internal CalculatorButtonCollection( UltraCalculator owningControl )
		{
			this.owningControl = owningControl;
		}
		
		#endregion // Constructor

		#region Overrides

        #region IsReadOnly

			/// <summary>
            /// Returns true if the collection is read-only
            /// </summary>
            public override bool IsReadOnly
			{
				get { return true; }
			}

        #endregion // IsReadOnly

		#region InitialCapacity
		
			protected override int InitialCapacity
			{
				get { return CalculatorButtonCollection.MAX_BASIC_BUTTON_COUNT; }
			}

		#endregion // InitialCapacity
		
		#endregion // Overrides

		#region Properties

		#region Control

		internal UltraCalculator Control
		{
			get { return this.owningControl; }
		}

		#endregion // Control

		#region this[ int index ]

		/// <summary>
		/// Retrieves a specific <see cref="CalculatorButton"/> from the collection
		/// </summary>
		public CalculatorButton this[ int index ]
		{
			get { return (CalculatorButton)GetItem(index); }
		}

		#endregion // this[ int index ]

		#region this[ string key ]

		/// <summary>
		/// Retrieves a specific <see cref="CalculatorButton"/> from the collection
		/// </summary>
		public CalculatorButton this[ string key ]
		{
			get { return (CalculatorButton)GetItem(key);	}
		}

		#endregion // this[ string key ]
		
		#endregion // Properties

		#region Methods

		#region IEnumerable Members

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			// In design mode use the special enumerator that filters out invisible
			// unchanged buttons so that they are not serialized.
			//
			bool useSerializableEnumerator = false;

			if ( null == owningControl.UltraCalculatorDropDown )
			{
				if ( owningControl.IsDesignMode )
					useSerializableEnumerator = true;
			}
			else if ( owningControl.UltraCalculatorDropDown.IsDesignMode )
			{
				useSerializableEnumerator = true;
			}

			if ( useSerializableEnumerator )
				return new SerializableButtonsCollectionEnumerator( this );

			return new DisposableObjectEnumeratorBase( this );
		}

		#endregion

		// Used by the designer to serialize the changes to the CalculatorButtonCollection.
		/// <summary>
		/// Adds the specified buttons to the collection. 
		/// </summary>
		/// <param name="buttons">Individual buttons to add to the collection.</param>
		public void AddRange( CalculatorButton[] buttons )
		{
			for ( int i = 0; i <= buttons.GetUpperBound( 0 ); i++ )
			{
				int index = buttons[i].Index;

				// CalculatorButtons can only be added as basic buttons.
				if ( CalculatorStyle.Basic == owningControl.CalculatorStyle
					&& index < MAX_BASIC_BUTTON_COUNT )
				{
					buttons[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// If the index is specified, then replace the button at the specified index.
					//
					if ( -1 != index )
					{
						CalculatorButton oldButton = this[index];

						if ( null != oldButton )
						{
							oldButton.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						}

						base.InternalRemoveAt( index );
						base.InternalInsert( index, buttons[i] );
					}
					else
					{
						base.InternalAdd( buttons[i] );
					}
				}
			}
		}

		internal CalculatorButton Add( CalculatorButtonInitializationInfo info, bool visible )
		{
			return this.Add( info.Text, info.Text, visible, info.Type, info.KeyCode, info.SecondaryKeyCode );
		}

		internal CalculatorButton Add( string keyText, string DisplayText, bool Visible, CalculatorButtonType type, System.Windows.Forms.Keys keyCode, System.Windows.Forms.Keys keyCodeAlternate )
		{
			CalculatorButton newButton = new CalculatorButton( Visible, 
				DisplayText, List.Count, type, keyCode, keyCodeAlternate);

			newButton.Key = keyText;
			newButton.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalAdd( newButton );
			return newButton;
		}
				
		#region OnSubObjectPropChanged

		// Called when one of the sub-objects notifies the owner that
		// one of its properties have changed
		//
		/// <summary>
		/// Called when the properties of objects contained in this collection change.
		/// </summary>
		/// <param name="propChange">A <see cref="PropChangeInfo"/> object containing the details of the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyID.Buttons, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#endregion // Methods

		#region Data

		private UltraCalculator owningControl;

		// MAX_BASIC_BUTTON_COUNT is the standard number of buttons that a minimal calculator should have.
		// 
		private static readonly int MAX_BASIC_BUTTON_COUNT = 35;

		#endregion // Data

		#region SerializableButtonsCollectionEnumerator class


		/// <summary>
		/// Custom enumerator.
		/// </summary>
		public class SerializableButtonsCollectionEnumerator : IEnumerator
		{
			private CalculatorButtonCollection calculatorButtonCollection;
			
			private int index = -1;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="calcButtonCollection">Collection to enumerate.</param>
			public SerializableButtonsCollectionEnumerator( CalculatorButtonCollection calcButtonCollection )
			{
				if ( null == calcButtonCollection )
					throw new ArgumentNullException( );

				this.calculatorButtonCollection = calcButtonCollection;
			}

			bool IEnumerator.MoveNext( )
			{
				int tmpIndex = this.index;

				while ( tmpIndex < this.calculatorButtonCollection.Count )
				{
					tmpIndex++;

					if ( tmpIndex >= this.calculatorButtonCollection.Count )
						break;

					CalculatorButton tmpCalculatorButton = (CalculatorButton)this.calculatorButtonCollection.GetItem( tmpIndex );
					if ( tmpCalculatorButton.ButtonShouldSerialize )
						break;
				}

				if ( tmpIndex < this.calculatorButtonCollection.Count )
				{
					this.index = tmpIndex;
					return true;
				}
				
				return false;
			}

			object IEnumerator.Current
			{
				get
				{
					return this.calculatorButtonCollection.GetItem( this.index );
				}
			}

			void IEnumerator.Reset()
			{
				this.index = -1;
			}

			/// <summary>
			/// Returns the current CalculatorButton.
			/// </summary>
			public CalculatorButton Current
			{
				get
				{
					return this.calculatorButtonCollection.GetItem( this.index ) as CalculatorButton;	
				}
			}
		}

		#endregion // SerializableButtonsCollectionEnumerator class		
	
	}
}
