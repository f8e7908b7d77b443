using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text;

using Infragistics.Shared;
using Infragistics.Win;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Versioning;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Specifies constants used by the <see cref="GridBagConstraint.OriginX"/>, 
	/// <see cref="GridBagConstraint.OriginY"/>, <see cref="GridBagConstraint.SpanX"/> 
	/// and <see cref="GridBagConstraint.SpanY"/> properties.
	/// <seealso cref="GridBagConstraintConstants.Relative"/>
	/// <seealso cref="GridBagConstraintConstants.Remainder"/>
	/// </summary>
	public sealed class GridBagConstraintConstants 
    {
		#region Constants

        /// <summary>
		/// The <b>Relative</b> GridBagConstraintConstants ensure that the 
		/// associated component either precedes or follows the component 
		/// that was just added to the container.
        /// </summary>
        /// <value>A value of -1.</value>
        /// <remarks>
		/// <p class="body">
        /// For example, the following code ensures that the 
		/// PhotoPanel and CaptionLabel are painted one after the other 
		/// with the PhotoPanel preceding the CaptionLabel relative to 
		/// the region that they are given by the layout manager.
        /// </p>
		/// <p class="body">
		/// Example:
		/// </p>
		/// <code>
        /// GridBagLayoutManager gridBag = new GridBagLayoutManager(personPanel);
		/// GridBagConstraint gridBagConstraint = new GridBagConstraint();
		///
		/// gridBagConstraint.OriginX = GridBagConstraintConstants.Relative;
		/// gridBagConstraint.OriginY = GridBagConstraintConstants.Relative;
		/// gridBag.SetConstraint( this.PhotoPanel, gridBagConstraint );
		///
		/// gridBagConstraint.OriginX = GridBagConstraintConstants.Relative;
		/// gridBagConstraint.OriginY = GridBagConstraintConstants.Relative;
		/// gridBagConstraint.SpanY   = GridBagConstraintConstants.Remainder;
		/// gridBag.SetConstraint( this.CaptionLabel, gridBagConstraint );
		/// </code>
		/// </remarks>
        public const int Relative = -1;

		/// <summary>
		/// The <b>Remainder</b> GridBagConstraintConstants is used to force the component 
		/// to occupy all remaining available columns when used with the <see cref="GridBagConstraint.SpanX"/>
		/// property or to occupy all remaining available rows when used with the <see cref="GridBagConstraint.SpanY"/>
		/// property.
        /// </summary>
        /// <value>A value of 0.</value>
        /// <remarks>
		/// <p class="body">
		/// Example:
		/// </p>
		/// <code>
        /// GridBagLayoutManager gridBag = new GridBagLayoutManager(personPanel);
		/// GridBagConstraint gridBagConstraint = new GridBagConstraint();
		/// gridBagConstraint.OriginX = GridBagConstraintConstants.Relative;
		/// gridBagConstraint.OriginY = GridBagConstraintConstants.Relative;
		/// gridBagConstraint.SpanY   = GridBagConstraintConstants.Remainder;
		/// gridBag.SetConstraint( this.CaptionLabel, gridBagConstraint );
		/// </code>
		/// <p class="body">
		/// In the example above, the height of the CaptionLabel will be determined by the height of the PhotoPanel.
		/// </p>
		/// </remarks>
        public const int Remainder = 0;

		#endregion // Constants

		#region Constructor

        // This is a constants class and should never be instantiated.
		//
        private GridBagConstraintConstants() 
        { 
        }

		#endregion // Constructor
	}

	/// <summary>
	/// Returns or sets the constraints for a component in a GridBagLayout.
	/// </summary>
	/// <seealso cref="GridBagLayoutManager.SetConstraint"/>
	/// <seealso cref="GridBagLayoutManager.GetConstraint"/>
	[TypeConverter( typeof( GridBagConstraint.GridBagConstraintConverter ) )]
	public class GridBagConstraint : SubObjectBase, IGridBagConstraint, ICloneable
	{
		#region Member Variables

        private AnchorType  anchor;
        private FillType    fill;
        private Insets insets;
        private int originX;
        private int originY;
        private int spanX;
        private int spanY;
        private float weightX;
        private float weightY;

		#endregion // Member Variables

		#region Constructors


		/// <summary>
		/// Initializes a new instance of the <b>GridBagConstraint</b> class.
		/// </summary>
		public GridBagConstraint()
			: this(GridBagConstraintConstants.Relative,
                    GridBagConstraintConstants.Relative,
		            1,
                    1,
		            0,
                    0,
		            AnchorType.Center,
                    FillType.None,
                    null)
		{
		}


		/// <summary>
		/// <p class="body">
		/// Initializes a new instance of the <b>GridBagConstraint</b> class.
		/// </p>
		/// </summary>
		public GridBagConstraint(
            int originX,
            int originY,
            int spanX,
            int spanY)
			: this(originX,
                    originY,
                    spanX,
                    spanY,
		            0,
                    0,
		            AnchorType.Center,
                    FillType.None,
					// The Insets object is created lazily when the 
					// user asks for it through the accessor. Since Insets is
					// a serializable object, it would be serialized into
					// the designer. If we don't create it lazily then there
					// would be a bunch of Insets objects getting serialized 
					// even though they don't have an meaningful settings to
					// warrent serialization.
					//
                    null)
		{
		}


		/// <summary>
		/// <p class="body">
		/// Initializes a new instance of the <b>GridBagConstraint</b> class.
		/// </p>
		/// </summary>
		public GridBagConstraint(
            int			originX,
            int			originY,
            int			spanX,
            int			spanY,
		    float		weightX,
            float		weightY,
            AnchorType	anchor,
            FillType	fill,
            Insets		insets )
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX   = spanX;
			this.spanY   = spanY;
			this.weightX = weightX;
			this.weightY = weightY;
			this.anchor  = anchor;
			this.fill    = fill;
            this.insets  = insets != null ? (Insets)insets.Clone() : null;
            if (this.insets != null)
                this.insets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

		#endregion //Constructors

		#region Properties
		//  ===========================================================================


		/// <summary>
        /// Returns or sets a value specifying the anchor type.
		/// </summary>
        /// <value>A value indicating how much space a GridBagLayoutManager should set aside for a component.</value>
		/// <remarks>
		/// <p class="body">The <b>Anchor</b> property indicates what region the GridBagLayoutManager should set aside 
		/// for the component when the manager is laying out the component.</p>
		/// <seealso cref="AnchorType"/>
		/// </remarks>
		[LocalizedDescription( "LD_GridBagConstraint_P_Anchor" )]
        public AnchorType Anchor
        {
            get {  return this.anchor;  }

            set 
            {
                if (value == this.anchor)
                    return;

				// Validate the enum value and throw an InvalidEnumArgumentException
				// if the value is invalid.
				//
				if ( !Enum.IsDefined( typeof(AnchorType), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "Anchor", (int) value, typeof(AnchorType) );

                this.anchor = value;
                this.NotifyPropChange( LayoutPropertyIds.Anchor ); 
            }
        }


		/// <summary>
        /// Returns or sets a value indicating how to resize the component if the 
		/// GridBagLayoutManager has more space to display it in then the component actually requires.
		/// </summary>
        /// <value>A value indicating how to resize the component if the GridBagLayoutManager has 
		/// more space to display the component within then the component actually requires</value>
		/// <remarks>
		/// <p class="body">
		/// Following is a description of each FillType value:
		/// </p>
		/// <ul class="body">
		///		<li><b>None</b> - GridBagLayoutManager does not resize the component.</li>
		///		<li><b>Vertical</b> - GridBagLayoutManager makes the component tall enough to fill its region, but does not change its width.</li>
		///		<li><b>Horizontal</b> - GridBagLayoutManager makes the component wide enough to fill its region, but does not change its height.</li>
		///		<li><b>Both</b> - GridBagLayoutManager makes the component fill its region.</li>
		/// </ul>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_Fill")]
        public FillType Fill
        {
            get {  return this.fill;  }

            set 
            {
                if (this.fill == value)
                    return;

				// Validate the enum value and throw an InvalidEnumArgumentException
				// if the value is invalid.
				//
				if ( !Enum.IsDefined( typeof(FillType), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "Fill", (int) value, typeof(FillType) );

                this.fill = value;
                this.NotifyPropChange( LayoutPropertyIds.Fill ); 
            }
        }


		/// <summary>
        /// Returns a value to specify external padding of the component.
        /// The padding is added to the width of the component's minimum width and
        /// height, and it indicated the minimum amount of space between the component
        /// and adjacent components or the edge of its cell.
		/// </summary>
        /// <value>This value pads the component within its display area.</value>
		/// <remarks>
        /// <p class="body">
        /// The value specified by <b>Insets</b> object will be added to the width of
        /// the component's minimum width and height, and it indicated the minimum amount
        /// of space between the component and adjacent components or the edge of its
        /// cell.
        /// </p>
		/// <p class="body">
        /// Thus, a value of new Insets( 10, 10, 10, 10 ) would provide a spacing
        /// of 10 pixels between each of the component's side and the corresponding
        /// edge of its cell.
		/// </p>
		/// </remarks>
		[LocalizedDescription( "LD_GridBagConstraint_P_Insets" )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Insets Insets
        {
            get 
            { 
                if (this.insets == null)
                {
                    this.insets = new Insets(0, 0, 0, 0);
                    this.insets.SubObjectPropChanged += this.SubObjectPropChangeHandler; 
                }
				
				return this.insets;  
            }
        }


		/// <summary>
		/// Returns or sets a value indicating the number of columns this component uses. 
		/// </summary>
        /// <value> A value greater than 0 that indicates the number of columns this component uses.</value>
		/// <remarks>
		/// <p class="body">
		/// In the general case, the <b>SpanX</b> value of 1 indicates that the component occupies
		/// only one column. When this property is set to <see cref="GridBagConstraintConstants.Remainder"/>,
		/// then the component will span across the rest of the columns within the container.
		/// </p>
		/// <seealso cref="GridBagConstraintConstants.Remainder"/>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_SpanX")]
        public int SpanX
        {
            get {  return this.spanX;  }

            set 
            {
                if (this.spanX == value)
                    return;

				// Throw an ArgumentOutOfRangeException if the value is negative
				// but doesn't equal -1 (GridBagConstraintConstants.Relative).
				//
                if (value < 1 && value != GridBagConstraintConstants.Remainder && GridBagConstraintConstants.Relative != value )
                    throw new System.ArgumentOutOfRangeException("SpanX", value, "SpanX must be a positive number or the predefined constant Remainder.");

                this.spanX = value;
                this.NotifyPropChange( LayoutPropertyIds.SpanX ); 
            }
        }


		/// <summary>
		/// Returns or sets a value indicating the number of rows this component uses.
		/// </summary>
        /// <value> A value greater than 0 that indicates the number of rows this component uses.</value>
		/// <remarks>
		/// <p class="body">
		/// In the general case, the <b>SpanY</b> value of 1 indicates that the component occupies
		/// only one row. When this property is set to <see cref="GridBagConstraintConstants.Remainder"/>,
		/// then the component will span across the rest of the rows within the container.
		/// </p>
		/// <seealso cref="GridBagConstraintConstants.Remainder"/>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_SpanY")]
		public int SpanY
        {
            get {  return this.spanY;  }

            set 
            {
                if (value == this.spanY)
                    return;

				// Throw an ArgumentOutOfRangeException if the value is negative
				// but doesn't equal -1 (GridBagConstraintConstants.Relative).
				//
                if (value < 1 && value != GridBagConstraintConstants.Remainder && GridBagConstraintConstants.Relative != value)
                    throw new System.ArgumentOutOfRangeException("SpanY", value, "SpanY must be a positive number or the predefined constant Remainder.");

                this.spanY = value;
                this.NotifyPropChange( LayoutPropertyIds.SpanY ); 
            }
        }


		/// <summary>
		/// Returns or sets a value indicating the column in the GridBagLayoutManager to set the
		/// upper-left corner of this component.
		/// </summary>
        /// <value>A value indicating the column in the GridBagLayoutManager to set the
		/// upper-left corner of this component.</value>
		/// <remarks>
		/// <p class="body">
		/// This property controls the placement of the component within its display area.
		/// </p>
		/// <seealso cref="GridBagConstraintConstants.Relative"/>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_OriginX")]
		public int OriginX
        {
            get {  return this.originX;  }

            set 
            {
                if (value == this.originX)
                    return;

				// If the origin is negative and the value is not -1 (GridBagConstraintConstants.Relative)
				// then throw an ArgumentOutOfRangeException.
				//
                if (value < 0 && GridBagConstraintConstants.Relative != value )
                    throw new System.ArgumentOutOfRangeException("OriginX", value, "OriginX must be a non-negative number or the predefined constant Relative." ); 

                this.originX = value;
                this.NotifyPropChange( LayoutPropertyIds.OriginX ); 
            }
        }


		/// <summary>
		/// Returns or sets a value indicating the row in the GridBagLayoutManager to set the
		/// upper-left corner of this component.
		/// </summary>
        /// <value>A value indicating the row in the GridBagLayoutManager to set the
		/// upper-left corner of this component.</value>
		/// <remarks>
		/// <p class="body">
		/// This property controls the placement of the component within its display area.
		/// </p>
		/// <seealso cref="GridBagConstraintConstants.Relative"/>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_OriginY")]
		public int OriginY
        {
            get {  return this.originY;  }

            set 
            {
                if (value == this.originY)
                    return;

				// If the origin is negative and the value is not -1 (GridBagConstraintConstants.Relative)
				// then throw an ArgumentOutOfRangeException.
				//
                if (value < 0 && GridBagConstraintConstants.Relative != value )
                    throw new System.ArgumentOutOfRangeException("OriginY", value, "OriginY must be a non-negative number or the predefined constant Relative."); 

                this.originY = value;
                this.NotifyPropChange( LayoutPropertyIds.OriginY ); 
            }
        }
		

		/// <summary>
        /// Returns or sets the initial weight that should be given to the component in case the 
		/// component is in a container whos width is larger then the component actually requires.
		/// </summary>
        /// <value>Initial weight to give to a component based on the container's space allocation in the X-axis.</value>
		/// <remarks>
        /// <p class="body">
		/// <b>WeightX</b> is used in conjunction with the WeightY property to determine the general
		/// position of the component in the container.
        /// </p>
		/// <p class="body">
		/// The default value of 0 (zero) will make that column only wide enough to hold 
		/// its component without stretching to occupy the container. If all components are given a
		/// WeightX of zero, the container will squish all the components toward the center 
		/// of the display area instead of filling the available space and make its 
		/// components look weird.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_WeightX")]
        public float WeightX
        {
            get {  return this.weightX;  }

            set 
            {
                if (value == this.WeightX)
                    return;

                if (value < 0)
                    throw new System.ArgumentOutOfRangeException("WeightX", value, "WeightX must be a non-negative number !");

                this.weightX = value;
                this.NotifyPropChange( LayoutPropertyIds.WeightX ); 
            }
        }

		/// <summary>
        /// Returns or sets the initial weight that should be given to the component in case the 
		/// component is in a container whos height is larger then the component actually requires.
		/// </summary>
        /// <value>Initial weight to give to a component based on the container's space allocation in the Y-axis.</value>
		/// <remarks>
        /// <p class="body">
		/// <b>WeightY</b> is used in conjunction with the WeightX property to determine the general
		/// position of the component in the container.
        /// </p>
        /// <p class="body">
		/// The default value of 0 (zero) will make that column only high enough to hold 
		/// its component without stretching to occupy the container. If all components are assigned a
		/// WeightY of zero, the container will squish all the components toward the center 
		/// of the display area instead of filling the available space and make its 
		/// components look weird.
        /// </p>
		/// </remarks>
		[LocalizedDescription("LD_GridBagConstraint_P_WeightY")]
		public float WeightY
        {
            get {  return this.weightY;  }

            set 
            {
                if ( value == this.weightY)
                    return;

                if (value < 0)
                    throw new System.ArgumentOutOfRangeException("WeightY", value, "WeightY must be a non-negative number !");

                this.weightY = value;
                this.NotifyPropChange( LayoutPropertyIds.WeightY ); 
            }
        }
		#endregion // Properties
		
		#region Methods

		#region Public Methods Not Associated With Properties
    
        #region Clone
        
        /// <summary>
        /// Creates a copy of this <b>GridBagConstraint</b>.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {   
            GridBagConstraint gbc = (GridBagConstraint)this.MemberwiseClone();

            // Only clone the Insets object if not null
            if ( this.insets != null )
                gbc.insets = (Insets)this.insets.Clone();

            return gbc;
        }

	    #endregion // Clone

		#region ResetXXX methods

		/// <summary>
		/// Resets the <see cref="Anchor"/> property to its default value
		/// (<see cref="AnchorType.Center"/>).
		/// </summary>
		public void ResetAnchor()
		{
			this.Anchor = AnchorType.Center;
		}

		/// <summary>
		/// Resets the <see cref="Fill"/> property to its default value
		/// (<see cref="FillType.None"/>).
		/// </summary>
		public void ResetFill()
		{
			this.Fill = FillType.None;
		}

		/// <summary>
		/// Resets the <see cref="Insets"/> property to its default value.
		/// </summary>
		public void ResetInsets()
		{
			if ( this.insets != null )
				this.insets.Reset();
		}

		/// <summary>
		/// Resets the <see cref="OriginX"/> property to its default value 
		/// (<see cref="GridBagConstraintConstants.Relative"/>) 
		/// </summary>
		public void ResetOriginX()
		{
			this.OriginX = GridBagConstraintConstants.Relative;
		}

		/// <summary>
		/// Resets the <see cref="OriginY"/> property to its default value 
		/// (<see cref="GridBagConstraintConstants.Relative"/>) 
		/// </summary>
		public void ResetOriginY()
		{
			this.OriginY = GridBagConstraintConstants.Relative;
		}

		/// <summary>
		/// Resets the <see cref="SpanX"/> property to its default value (1).
		/// </summary>
		public void ResetSpanX()
		{
			this.SpanX = 1;
		}

		/// <summary>
		/// Resets the <see cref="SpanY"/> property to its default value (1).
		/// </summary>
		public void ResetSpanY()
		{
			this.SpanY = 1;
		}

		/// <summary>
		/// Resets the <see cref="WeightX"/> property to its default value (0).
		/// </summary>
		public void ResetWeightX()
		{
			this.WeightX = 0;
		}

		/// <summary>
		/// Resets the <see cref="WeightY"/> property to its default value (0).
		/// </summary>
		public void ResetWeightY()
		{
			this.WeightY = 0;
		}

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAnchor();
			this.ResetFill();
			this.ResetInsets();
			this.ResetOriginX();
			this.ResetOriginY();
			this.ResetSpanX();
			this.ResetSpanY();
			this.ResetWeightX();
			this.ResetWeightY();
		}

		#endregion // ResetXXX methods

		#region ShouldSerialize

		/// <summary>
		/// Determines if any of the properties of this object should be serialized.
		/// </summary>
		/// <returns>Boolean value indicating whether one of the filed fields of this object is not the object's 
		/// default value.</returns>
		public bool ShouldSerialize()
		{
            return this.ShouldSerializeAnchor()
                || this.ShouldSerializeFill()
                || this.ShouldSerializeInsets()
                || this.ShouldSerializeOriginX()
                || this.ShouldSerializeOriginY()
                || this.ShouldSerializeSpanX()
                || this.ShouldSerializeSpanY()
                || this.ShouldSerializeWeightX()
                || this.ShouldSerializeWeightY();
		}

		/// <summary>
		/// Returns a string representation of the constraint.
		/// </summary>
		public override string ToString() 
		{
			StringBuilder sb = new StringBuilder();

			if ( this.ShouldSerializeOriginX() || this.ShouldSerializeOriginY() )
				sb.AppendFormat("Origin={0}, {1}", OriginX, OriginY);

			if ( this.ShouldSerializeSpanX() || this.ShouldSerializeSpanY() )
			{
				if ( sb.Length > 0 )
					sb.Append( "; " );				

				sb.AppendFormat("Span={0}, {1}", SpanX, SpanY);
			}

			if ( this.ShouldSerializeFill() )
			{
				if ( sb.Length > 0 )
					sb.Append( "; " );				

				sb.AppendFormat("Fill={0}", Fill);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Determines if the Anchor property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the Anchor property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeAnchor()
		{
            return AnchorType.Center != this.anchor;
		}

		/// <summary>
		/// Determines if the Fill property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the Fill property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeFill()
		{
            return FillType.None != this.fill;
		}

		/// <summary>
		/// Determines if the <see cref="Insets"/> property has been set to some
		/// value other than the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the Insets property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeInsets()
		{
            if ( this.insets == null
                || (  0 == this.insets.Left
                  &&  0 == this.insets.Top
                  &&  0 == this.insets.Right
                  &&  0 == this.insets.Bottom ) )
				return false;

			return true;
		}

		/// <summary>
		/// Determines if the OriginX property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the OriginX property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeOriginX()
		{
            // The default is -1 (GridBagConstraintConstants.Relative).
			//
            return GridBagConstraintConstants.Relative != this.originX;
		}

		/// <summary>
		/// Determines if the OriginY property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the OriginY property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeOriginY()
		{
            // The default is -1 (GridBagConstraintConstants.Relative).
			//
			return GridBagConstraintConstants.Relative != this.originY;
		}

		/// <summary>
		/// Determines if the SpanX property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the SpanX property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeSpanX()
		{
			return 1 != this.spanX;
		}

		/// <summary>
		/// Determines if the SpanY property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the SpanY property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeSpanY()
		{
			return 1 != this.spanY;
		}

		/// <summary>
		/// Determines if the WeightX property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the WeightX property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeWeightX()
		{
			return 0 != this.weightX;
		}

		/// <summary>
		/// Determines if the WeightY property has been set to some value other than
		/// the default value.
		/// </summary>
		/// <returns>Boolean value indicating whether the WeightY property value is equal
		/// to its default value.</returns>
		protected bool ShouldSerializeWeightY()
		{
			return 0 != this.weightY;
		}

		#endregion // ShouldSerialize

        #endregion // Public Methods Not Associated With Properties

        #region Event Handlers

        /// <summary>
        /// This method is called when a property changes on a subobject refrenced
        /// by this object.
        /// </summary>
        /// <param name="propChange">Provides access to the PropChangeInfo containing information about the property that changed.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if (propChange.Source == this.insets)
            {
                this.NotifyPropChange( LayoutPropertyIds.Insets, propChange ); 
            }
            else
            {
                base.OnSubObjectPropChanged(propChange);
            }
        }

        #endregion // Event Handlers

        #endregion // Methods

		#region IGridBagConstraint Members

        AnchorType IGridBagConstraint.Anchor { get { return this.Anchor; } }
        
        FillType IGridBagConstraint.Fill { get { return this.Fill; } }

        Insets IGridBagConstraint.Insets { get { return this.Insets; } }

        int IGridBagConstraint.OriginX { get { return this.originX; } }

        int IGridBagConstraint.OriginY { get { return this.originY; } }

        int IGridBagConstraint.SpanX { get { return this.spanX; } }

        int IGridBagConstraint.SpanY { get { return this.spanY; } }

        float IGridBagConstraint.WeightX { get { return this.weightX; } }

        float IGridBagConstraint.WeightY { get { return this.weightY; } }

        #endregion // IGridBagConstraint Members

        #region Type Converter for GridBagConstraint

		#region GridBagConstraintConverter class
	
        /// <summary>
        /// Type converter class for GridBagConstraint.
        /// </summary>
        public class GridBagConstraintConverter : ExpandableObjectConverter 
        {
            /// <summary>
            /// Determines whether one type can be converted to another type.
            /// </summary>
            /// <param name="context">The runtime environment's <see cref="ITypeDescriptorContext"/>. </param>
            /// <param name="destinationType">Type to check if it can be converted to.</param>
            /// <returns>True if the specified object can be converted to the specified destinationType</returns>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType ) 
            {
                if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the specified value obejct to the specified destinationType.
            /// </summary>
            /// <param name="context">The runtime environment's <see cref="ITypeDescriptorContext"/>.</param>
            /// <param name="culture">CultureInfo to use for conversion.</param>
            /// <param name="value">GridBagConstraint object to convert.</param>
            /// <param name="destinationType">Type to convert to.</param>
            /// <returns>Returns an InstanceDescriptor representing the value.</returns>
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType ) 
            {
                if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is GridBagConstraint )
                {
                    ConstructorInfo constructor = value.GetType().GetConstructor( new Type[0] );

                    Debug.Assert( null != constructor, "GridBagConstraint doesn't have an empty constructor ?" );

                    InstanceDescriptor instanceDescriptor = new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructor, new object[0], false );

                    if ( null != instanceDescriptor )
                        return instanceDescriptor;
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
 
		#endregion // GridBagConstraintConverter class

		#endregion // Type Converter for GridBagConstraint
	}
}
