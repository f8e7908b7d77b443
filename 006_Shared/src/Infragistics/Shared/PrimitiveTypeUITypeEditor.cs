using System;
using System.Runtime.InteropServices;
using Infragistics.Shared.Serialization;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection.Emit;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// UITypeEditor for allowing the user to choose from a list of primitive
	/// types
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
		private static TypeListBoxEntry[] s_primitiveTypes = new TypeListBoxEntry[] { 
			new TypeListBoxEntry(null, "TypeDesc_Null"),
			new TypeListBoxEntry(typeof(System.DBNull), "TypeDesc_DBNull"),
			new TypeListBoxEntry(typeof(short), "TypeDesc_I16"),
			new TypeListBoxEntry(typeof(ushort), "TypeDesc_U16"),
			new TypeListBoxEntry(typeof(int), "TypeDesc_I32"),
			new TypeListBoxEntry(typeof(uint), "TypeDesc_U32"),
			new TypeListBoxEntry(typeof(long), "TypeDesc_I64"),
			new TypeListBoxEntry(typeof(ulong), "TypeDesc_U64"),
			new TypeListBoxEntry(typeof(bool), "TypeDesc_Boolean"),
			new TypeListBoxEntry(typeof(byte), "TypeDesc_Byte"),
			new TypeListBoxEntry(typeof(sbyte), "TypeDesc_SByte"),
			new TypeListBoxEntry(typeof(char), "TypeDesc_Char"),
			new TypeListBoxEntry(typeof(decimal), "TypeDesc_Decimal"),
			new TypeListBoxEntry(typeof(System.DateTime), "TypeDesc_DateTime"),
			new TypeListBoxEntry(typeof(double), "TypeDesc_Double"),
			new TypeListBoxEntry(typeof(float), "TypeDesc_Single"),
			new TypeListBoxEntry(typeof(string), "TypeDesc_String"),
			new TypeListBoxEntry(typeof(DateTimeIncrement), "TypeDesc_DateTimeIncrement"),
			};

		/// <summary>
		/// ListBox entries which describe the supported types
		/// </summary>
		private class TypeListBoxEntry
		{
			private System.Type type;
			private string description;
			private string descriptionResourceName;
			private Image image;

			#region Constructor

			internal TypeListBoxEntry(Type type, string descriptionResourceName)
			{
				this.type = type;
				this.descriptionResourceName = descriptionResourceName;
			}

			#endregion Constructor

			#region Properties

			internal Type Type
			{
				get
				{
					return this.type;
				}
			}

			internal Image Image
			{
				get
				{
					if (this.image == null &&
						null != this.type)
					{
						Stream stream = typeof(TypeListBoxEntry).Module.Assembly.GetManifestResourceStream(
							typeof(TypeListBoxEntry), this.type.Name + ".bmp");

						if (stream != null)
							this.image = System.Drawing.Image.FromStream(stream);
					}

					return this.image;
				}
			}

			#endregion Properties

			#region Methods

			public override string ToString()
			{
				if (this.description == null)
				{
					try
					{
						this.description = Infragistics.Shared.SR.GetString(this.descriptionResourceName);
					}
					catch
					{
					}

					// The returned resource name may end up being null
					//
					if (null == this.description || this.description.Length == 0)
					{
						if (null != this.type)
							this.description = this.type.Name;
						else
							this.description = "(null)";
					}
				}

				return this.description;
			}

			#endregion Methods
		}

		private IWindowsFormsEditorService edSvc;
		private bool designMode = false;

		#region GetEditStyle

		/// <summary>
		/// Returns the display style for the editor.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		#endregion //GetEditStyle

		#region EditValue

		/// <summary>
		/// Invokes the associated dropdown editor.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			if (context != null && context.Instance != null && provider != null)
			{
				// Set up design mode.
				//
				IDesignerHost host = (IDesignerHost)provider.GetService( typeof( IDesignerHost ) );
				if ( null != host && null != host.RootComponent && null != host.RootComponent.Site )
				{
					designMode = host.RootComponent.Site.DesignMode;
				}

				this.edSvc = (IWindowsFormsEditorService)
					provider.GetService(typeof(IWindowsFormsEditorService));

				if (this.edSvc != null) 
				{
					TypeListBoxEntry currentEntry = null;
					DropDownListBox listbox = this.CreateListBox(value, out currentEntry);

					if (listbox.PreferredHeight < listbox.Height)
					{
						listbox.Height = listbox.PreferredHeight;
					}

					this.edSvc.DropDownControl(listbox);
					// If the WasItemClicked is false then don't do anything and don't change the value
					// that we got.
					if ( null != listbox.SelectedItem && listbox.WasItemClicked )
					{
						TypeListBoxEntry entry = listbox.SelectedItem as TypeListBoxEntry;
						if ( null != entry )
						{
							if ( null == entry.Type )
							{
								value = null;
							}
							else if (typeof(DBNull) == entry.Type)
							{
								value = DBNull.Value;
							}
							else if (null == value || entry.Type != value.GetType() )
							{						
								bool performDefaultValReset = true;

								// In most cases when selecting a new type always reset the value.
								//
								if ( null != value && typeof(char) != entry.Type )
								{
									try
									{
										// Since implicit conversions from double to float doesn't
										// function using the reflection, took this workaround.
										//
										if ( typeof(double) == entry.Type && typeof(float) == value.GetType() )
											value = Utils.ConvertValue( value, typeof(string), true );

										value = Utils.ConvertValue( value, entry.Type, true );
										if ( null != value && value.GetType() == entry.Type )
											performDefaultValReset = false;
									}
									catch { }
								}

								if ( performDefaultValReset )
								{
									value = GetDefaultValueForType( entry.Type );
								}
							}
						}
					}
				}
			}

			return value;
		}

		#endregion //EditValue

        #region GetPaintValueSupported

        /// <summary>
		/// Indicates whether this editor supports painting a representation of the editor's value
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return context != null;
		}
        
        #endregion GetPaintValueSupported

        #region PaintValue

        /// <summary>
		/// Implements the painting of the type's value being editor
		/// </summary>
		public override void PaintValue(PaintValueEventArgs e)
		{
			if ( e.Value != null )
			{
				// The TypeListBoxEntry objects we use in this class directly
				// return themselves since they're the type references.
				//
				TypeListBoxEntry entry = e.Value as TypeListBoxEntry;

				if ( entry == null )
				{
                    Type entryType = e.Value.GetType();
					//  try to find a matching typeentry
                    
                    foreach ( TypeListBoxEntry potentialEntry in s_primitiveTypes )
					{
						if ( entryType == potentialEntry.Type )
						{
							entry = potentialEntry;
							break;
						}
					}

					// still couldn't find a match - forget it
					if ( entry == null )
						return;
				}

				PaintIndicator(entry, e.Bounds, e.Graphics);
			}
		}
        
        #endregion PaintValue

        #region CreateListBox

		/// <summary>
		/// Creates a new listbox. 
		/// </summary>
		private DropDownListBox CreateListBox( object value, out TypeListBoxEntry currentEntry )
		{
			DropDownListBox lb = null;

			currentEntry = null;
			object [] items = GetListItems( value, out currentEntry );

			lb = new DropDownListBox( items, currentEntry, false );

			lb.Click += new EventHandler(OnListClick);

			// Handle the OnDrawItem event
			lb.DrawItem += new System.Windows.Forms.DrawItemEventHandler( this.OnDrawItem );

			// Set the LB drawmode to custom
			lb.DrawMode = DrawMode.OwnerDrawFixed;

			InitializeListBox( lb );

			return lb;
		}
        
        #endregion CreateListBox

        #region GetDefaultValueForType

        internal static object GetDefaultValueForType( Type type )
		{
			object val = null;

			if ( type == typeof(System.DBNull) )
				val = DBNull.Value;
			else if ( type == typeof(string) )
				val = string.Empty;
			else if ( type == typeof(int) )
				val = 0;
			else if ( type == typeof(bool) )
				val = false;
			else if ( type == typeof(DateTime) )
				val = DateTime.MinValue;
			else if ( type == typeof(decimal) )
				val = new decimal(0);
			else if ( type == typeof(double) )
				val = (double)0;
			else if ( type == typeof(float) )
				val = (float)0;
			else if ( type == typeof(byte) )
				val = (byte)0;
			else if ( type == typeof(char) )
				val = 'a';
			else if ( type == typeof(short) )
				val = (short)0;
			else if ( type == typeof(long) )
				val = (long)0;
			else if ( type == typeof(ushort) )
				val = (ushort)0;
			else if ( type == typeof(uint) )
				val = (uint)0;
			else if ( type == typeof(ulong) )
				val = (ulong)0;
			else if ( type == typeof(sbyte) )
				val = (sbyte)0;
			else if ( type == typeof(DateTimeIncrement) )
				val = new DateTimeIncrement( 0, 0, 0, 0, 0, 0, 0 );

			return val;
		}
        
        #endregion GetDefaultValueForType

        #region GetListItems

        private object[] GetListItems( object value, out TypeListBoxEntry currentEntry )
		{
			Type userType = null;

			currentEntry = null;

            // get the type of the value being edited
			if ( value != null )
				userType = value.GetType();

			ArrayList items = new ArrayList( PrimitiveTypeUITypeEditor.s_primitiveTypes.Length );

            // for each supported type, create and add a listboxentry. record the
            // entry that corrseponds to the property's type if any so it can be 
            // selected in the dropdown.
            // 
			foreach ( TypeListBoxEntry entry in PrimitiveTypeUITypeEditor.s_primitiveTypes )
			{
				if ( this.IsTypeSupported( entry.Type ) )
				{
					items.Add( entry );

					if ( entry.Type == userType )
						currentEntry = entry;
				}
			}

			return (object[])items.ToArray( typeof(object) );
		}

        #endregion GetListItems

        #region InitializeListBox

        /// <summary>
		/// Implemented by derived classes to control the list box a bit more.
		/// </summary>
		protected virtual void InitializeListBox( ListBox listbox )
		{
			listbox.ItemHeight = 18;
		}
        
        #endregion InitializeListBox

        #region IsTypeSupported

        /// <summary>
		/// Returns true if the type is supported
		/// </summary>
		protected virtual bool IsTypeSupported( Type type )
		{
			// In the control's design mode only certain data types are supported.
			//
			if ( designMode )
			{
				if ( typeof(ushort) == type || typeof(uint) == type || typeof(ulong) == type || typeof(sbyte) == type )
					return false;
			}

			return true;
		}
        
        #endregion IsTypeSupported

        #region OnDrawItem

        /// <summary>
		/// Handles DrawItem event
		/// </summary>
		protected virtual void OnDrawItem( object sender, DrawItemEventArgs e )
		{
			ListBox ctl = sender as ListBox;

			if ( ctl == null )
				return;

			// Draw the listbox item background
			e.DrawBackground();

			TypeListBoxEntry entry = (TypeListBoxEntry)ctl.Items[e.Index];
			Size imgSize = new Size( 20, e.Bounds.Height - 2 );

			Rectangle indicatorRect = new Rectangle( e.Bounds.Location, imgSize );
			indicatorRect.Offset(1,1);

			// Paint the indicator image
			PaintIndicator( entry, indicatorRect, e.Graphics );

			StringFormat sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Near;

			string text = entry.ToString();

			Brush brush = new SolidBrush( e.ForeColor );

			Rectangle textRect = new Rectangle( indicatorRect.Right + 1, e.Bounds.Top,
				e.Bounds.Width - (indicatorRect.Right + 1), e.Bounds.Height );

			e.Graphics.DrawString( text, e.Font, brush, textRect, sf );

			brush.Dispose();
			sf.Dispose();

			// If the item has focus, draw the focus rect
			if ( ( e.State & DrawItemState.Focus ) != 0 )
				e.DrawFocusRectangle();
		}
        
        #endregion OnDrawItem

        #region OnListClick

        /// <summary>
		/// Event handler triggered when an item in the listbox is clicked on.
		/// </summary>
		private void OnListClick( object sender, EventArgs e )
		{
			if ( this.edSvc != null )
				this.edSvc.CloseDropDown();
		}
        
        #endregion OnListClick

        #region PaintIndicator

        private static void PaintIndicator( TypeListBoxEntry entry, Rectangle rect, Graphics g )
		{
			Image image = entry.Image;

			if (image == null)
				return;

			// make a gradient brush with the ControlLight color in the center
			// and the ControlDark color around it
			GraphicsPath path = new GraphicsPath();
			Rectangle rectinflate = rect;
			rectinflate.Inflate(10,7);
			path.AddRectangle(rectinflate);

            PathGradientBrush pBrush = new PathGradientBrush(path);
			pBrush.CenterColor = SystemColors.ControlLight;
			pBrush.SurroundColors = new Color[] { SystemColors.ControlDark };
			pBrush.CenterPoint = new Point(rect.Left + rect.Width/2, rect.Top + rect.Height/2);


			g.FillRectangle(pBrush, rect);
			pBrush.Dispose();
			path.Dispose();

            // Remap the colors of the image: magenta -> transparent and
            // black -> control text color.
            ColorMap[] map = new ColorMap[2];
			map[0] = new ColorMap();
			map[0].NewColor = Color.Transparent;
			map[0].OldColor = Color.Magenta;

			map[1] = new ColorMap();
			map[1].NewColor= SystemColors.ControlText;
			map[1].OldColor = Color.Black;

			ImageAttributes ia = new ImageAttributes();
			ia.SetRemapTable( map );

			Rectangle drawRect = new Rectangle( rect.Location, image.Size );

			// if the images aren't semetrical (a square), adjust the drawing rect so
			// its in the middle of the rect
			//
			if ( rect.Width != drawRect.Width )
				drawRect.X += ( rect.Width - drawRect.Width )/ 2;

			if ( rect.Height != drawRect.Height )
				drawRect.Y += ( rect.Height - drawRect.Height ) / 2;

			// finally draw the image
			g.DrawImage( image, drawRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia );
		}
        
        #endregion PaintIndicator
	}
}
