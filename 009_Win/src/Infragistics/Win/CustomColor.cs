using System;

// Added using statements
using Infragistics.Win;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// Type for storing Custom Colors
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class CustomColor
    {
        private Color color = Color.Empty;
        private int index = -1;

        /// <summary>
        /// Constructor for CustomColor without Index
        /// </summary>
        /// <param name="color"></param>
        public CustomColor(Color color)
        {
            this.index = -1;
            this.color = color;            
        }
        /// <summary>
        /// Constructor for CustomColor without Color value
        /// </summary>
        /// <param name="index"></param>
        public CustomColor(int index)
        {
            this.index = index;
            this.color = Color.FromArgb( 255, 255, 255 );
        }
        /// <summary>
        /// Constructor for CustomColor
        /// </summary>
        /// <param name="color"></param>
        /// <param name="index"></param>
        public CustomColor(Color color, int index)
        {
            this.index = index;
            this.color = color;
        }

        /// <summary> 
        /// Sets/Gets the Color for a CustomColor.
        /// </summary>
        public Color Color
        {
            get { return this.color; }
            set { this.color = value; }
        }

        /// <summary> 
        /// Sets/Gets the Index for a CustomColor.
        /// </summary>
        internal int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        internal void Reset()
        {
            this.color = Color.FromArgb( 16777215 );
        }

        internal bool ColorShouldSerialize
        {
            get
            {
                return this.Color != Color.FromArgb( 16777215 );
            }
        }
    }
}
