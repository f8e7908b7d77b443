namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Contains a child reference and some additional information that describes the reference.
	/// </summary>
	public class ReferenceNode
	{
		#region Member variables

		private IUltraCalcReference reference;
		private ReferenceNode[] childReferences;
		private bool isDataReference;
		private string displayName;
		private ReferenceNodeType referenceNodeType;

		#endregion Member variables


		#region Properties

		/// <summary>
		/// Returns or sets a child reference.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get
			{
				return this.reference;
			}

			set
			{
				this.reference = value;
			}
		}

		/// <summary>
		/// Returns or sets an array of <see cref="ReferenceNode"/> for child references of this <see cref="ReferenceNode"/>.
		/// </summary>
		public ReferenceNode[] ChildReferences
		{
			get
			{
				return this.childReferences;
			}

			set
			{
				this.childReferences = value;
			}
		}
		
		/// <summary>
		/// Returns or sets a value that indicates whether the reference is a data reference.
		/// </summary>
		public bool IsDataReference
		{
			get
			{
				return this.isDataReference;
			}

			set
			{
				this.isDataReference = value;
			}
		}

		/// <summary>
		/// Returns or sets the name of the reference that should be displayed on the user interface of data and control references collection editors.
		/// If this property isn't set, and the reference was created by <see cref="IUltraCalcDataProvider"/>, 
		/// IDataProvider.GetReferenceName is used (if it wasn't passed as a parameter to IDataProvider.GetValue).
		/// </summary>
		public string DisplayName
		{
			get
			{
				return this.displayName;
			}

			set
			{
				this.displayName = value;
			}
		}

		/// <summary>
		/// Returns the display name, or the element name of the reference when no display name is set.
		/// </summary>
        public string DisplayNameResolved
        {
            get
            {
                if (this.displayName != null)
                    return this.displayName;
                return this.reference != null ? this.reference.ElementName  : null;
            }
        }

		/// <summary>
		/// Returns or sets the type of the node.
		/// The type is used on design time to assign an image that represents the reference in the user interface of reference collections editors.
		/// </summary>
		public ReferenceNodeType ReferenceNodeType
		{
			get
			{
				return this.referenceNodeType;
			}

			set
			{
				this.referenceNodeType = value;
			}
		}

		#endregion Properties
		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ReferenceNode"/>.
		/// </summary>
		public ReferenceNode()
		{
		}

		/// <summary>
        /// Deprecated. Contructor. Use constructor that accepts <i>displayName</i> and ensure to set 
        /// <i>referenceNodeType</i> to n explcit value.
		/// </summary>
		/// <param name="reference"></param>
        /// <param name="childReferences"></param>
        /// <param name="isDataReference"></param>
		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference)
			: this(reference, childReferences, isDataReference, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference"></param>
		/// <param name="childReferences"></param>
        /// <param name="isDataReference"></param>
		/// <param name="displayName"></param>
		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference, string displayName)
            : this(reference, childReferences, isDataReference, displayName, ReferenceNodeType.Control)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference"></param>
		/// <param name="childReferences"></param>
		/// <param name="isDataReference"></param>
		/// <param name="displayName"></param>
		/// <param name="referenceNodeType"></param>
		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference, string displayName, ReferenceNodeType referenceNodeType)
		{
			this.reference = reference;
			this.childReferences = childReferences;
			this.isDataReference = isDataReference;
			this.displayName = displayName;
			this.referenceNodeType = referenceNodeType;
		}
		#endregion Constructor
	}

}
