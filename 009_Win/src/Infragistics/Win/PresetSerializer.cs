#region Using directives

using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win
{
	#region PresetSerializer Class

	/// <summary>
	/// A type that supports serializin and deserializing presets to and from files.
	/// </summary>
	public class PresetSerializer
	{
		#region Member Variables

		private Infragistics.Shared.Serialization.ObjectStreamer presetStreamer;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PresetSerializer"/>
		/// </summary>
		/// <param name="target">The control the preset data belongs to.</param>
		/// <param name="presetType">The type of presets to serialize.</param>
		private PresetSerializer( ISupportPresets target, PresetType presetType)
		{
			// This constructor is for creating a new instance of a
			// PresetSerializer from an existing control and is called
			// from the static FromObject() method.
			//
			this.presetStreamer = PresetSerializer.GetPresetData( target, presetType );
		}

        /// <summary>
        /// Initializes a new <see cref="PresetSerializer"/>
        /// </summary>
        /// <param name="streamer">The streamer containing preset information.</param>
		private PresetSerializer( Infragistics.Shared.Serialization.ObjectStreamer streamer ) 
		{
			// This constructor is for creating a new instance of a 
			// PresetSerializer from an existing 'ObjectStreamer' and is
			// called from the various static 'FromXXXX' methods.
			//
			this.presetStreamer = streamer;
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets the FullName of the target type.
		/// </summary>
		public string TargetTypeName
		{
			get
			{
				return (string)this.presetStreamer.GetValue( "TargetTypeName" );
			}
		}

		/// <summary>
		/// The type of preset that was serialized.
		/// </summary>
		public PresetType PresetType
		{
			get
			{
				return (PresetType)Infragistics.Shared.Serialization.Utils.ConvertEnum( this.presetStreamer.GetValue( "PresetType" ), Infragistics.Win.PresetType.All );
			}
		}

		/// <summary>
		/// Indicates the name of the preset that will be given to the control when it is loaded.
		/// </summary>
		public string PresetName
		{
			get
			{
				return (string)this.presetStreamer.GetValue( "PresetName" );
			}
			set
			{
				if ( value != (string)this.presetStreamer.GetValue( "PresetName" ) )
				{
					this.presetStreamer.Dictionary[ "PresetName" ] = value;
				}
			}
		}

		/// <summary>
		/// Indicates the description of the preset that will be given to the control when it is loaded.
		/// </summary>
		public string PresetDescription
		{
			get
			{
				return (string)this.presetStreamer.GetValue( "PresetDescription" );
			}
			set
			{
				if ( value != (string)this.presetStreamer.GetValue( "PresetDescription" ) )
				{
					this.presetStreamer.Dictionary[ "PresetDescription" ] = value;
				}
			}
		}

		#endregion // Properties

		#region Instance Methods

		/// <summary>
		/// Serializes target control properties to binary file stream.
		/// </summary>
		/// <param name="stream">Stream to write</param>
		/// <param name="target">ISupportPresets object</param>
		public void SaveAsBinary(Stream stream, ISupportPresets target )
		{
			Infragistics.Shared.Serialization.ObjectStreamer newStreamer = PresetSerializer.GetPresetData( target, this.PresetType, this.PresetName, this.PresetDescription );

			PresetSerializer.SaveHelper( newStreamer, stream, true );
		}

		public void SaveAsBinary(string filename, ISupportPresets target )
		{		
			using( FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write) )
			{
				this.SaveAsBinary( stream, target );
			}
		}
		
		public void SaveAsXml(Stream stream, ISupportPresets target )
		{
			Infragistics.Shared.Serialization.ObjectStreamer newStreamer = PresetSerializer.GetPresetData( target, 
																											this.PresetType,
																											this.PresetName, 
																											this.PresetDescription );

			PresetSerializer.SaveHelper( newStreamer, stream, false );
		}

		public void SaveAsXml(string filename, ISupportPresets target )
		{		
			using( FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write) )
			{
				this.SaveAsXml( stream, target );
			}
		}

		/// <summary>
		/// Applies the properties to the UltraGrid
		/// </summary>
		private void Apply(ISupportPresets target, Infragistics.Shared.Serialization.ObjectStreamer presetStreamer, bool clear)
		{
			// first we must clear all the presettable settings to thier defaults
			// if they are to be replaced
			if ( clear )
                PresetSerializer.ClearPresets(target, this.PresetType);
			
			// apply the properties to the control, but not the sub-objects, just yet...
			ApplyHelper(target, presetStreamer, clear);
		}
		
		private void ApplyHelper(ISupportPresets target, Infragistics.Shared.Serialization.ObjectStreamer presetStreamer, bool clear)
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(target);
			PropertyDescriptor pd;
			
			foreach (Object key in presetStreamer.Dictionary.Keys)
			{
				string propName = key as string;
				pd = props[propName];
				
				// if we missed for some reason, keep going, eventually we'll get them all
				if (pd == null)
					continue;

				Object val = presetStreamer.GetValue(pd.Name);

				if ( val is ObjectStreamer )
				{
					ApplyHelper((ISupportPresets)pd.GetValue(target), (ObjectStreamer)val, clear);
					continue;
				}

				// For Font, convert from the invariant string
				//
				if ( pd.PropertyType == typeof( System.Drawing.Font ) )
				{
					FontConverter fontCvtr = new FontConverter();
					val = fontCvtr.ConvertFromInvariantString( (string)val );
				}

				// clone the object so that it will not be refering to the same
				// object instance as another appearance
				if (val is ICloneable && !(val is string) && !pd.PropertyType.IsValueType)
					val = ((ICloneable)val).Clone();
			
				if ( !pd.IsReadOnly )
				{
					val = Infragistics.Shared.Serialization.Utils.ConvertValue( val, pd.PropertyType );

					pd.SetValue( target, val );
				}
			}
		}
		
		/// <summary>
		/// Applies each of the property values to the grid. If 
		/// the PresetType is not appearance, behavior or all then
		/// there is no way to know what properties need to be set. 
		/// </summary>
		/// <param name="target">IsPresetable to apply the preset to.</param>
		/// <param name="clear">Whether to clear target first.</param>
		public void Apply	( ISupportPresets target, bool clear )
		{
			// ensure that the this preset class is logically compatible with
			// the component being set - could be errors in logic otherwise
			//
			if ( target.GetPresetTargetTypeName() != this.TargetTypeName )
                throw new System.ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_186", this.TargetTypeName ), "target" );

			Apply( target, this.presetStreamer, clear );
		}

		/// <summary>
		/// Applies each of the property values to the grid. If 
		/// the PresetType is not appearance, behavior or all then
		/// there is no way to know what properties need to be set. 
		/// </summary>
		/// <param name="target">IsPresetable to apply the preset to.</param>
		public void Apply	( ISupportPresets target )
		{
			this.Apply( target, true );
		}

		#endregion // Instance Methods

		#region Static Methods

		#region FromObject

		/// <summary>
		/// Creates a new <see cref="PresetSerializer"/> from an object.
		/// </summary>
		/// <param name="source">Preset Source</param>
		/// <param name="presetType">Preset type</param>
		/// <returns>Instance of a <see cref="PresetSerializer"/></returns>
		public static PresetSerializer FromObject( ISupportPresets source, PresetType presetType )
		{
			return new PresetSerializer( source, presetType );
		}

		#endregion // FromObject

		#region FromStream

		/// <summary>
		/// Loads the <see cref="PresetSerializer"/> from a stream.
		/// </summary>
		/// <param name="stream">The stream containing the binary serialized preset data.</param>
		/// <returns>An instanceof a <see cref="PresetSerializer"/></returns>
		public static PresetSerializer FromBinary( Stream stream )
		{
			return new PresetSerializer( LoadHelper( stream, true ) );
		}

		/// <summary>
		/// Loads the <see cref="PresetSerializer"/> from a file.
		/// </summary>
		/// <param name="filename">The file to load the preset data from.</param>
		/// <returns>An instanceof a <see cref="PresetSerializer"/></returns>
		public static PresetSerializer FromBinary( string filename )
		{
			using( FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read) )
			{
				return new PresetSerializer( LoadHelper( stream, true ) );	
			}
		}

		/// <summary>
		/// Loads the <see cref="PresetSerializer"/> from a stream.
		/// </summary>
		/// <param name="stream">The stream containing the XML serialized preset data.</param>
		/// <returns>An instanceof a <see cref="PresetSerializer"/></returns>		
		public static PresetSerializer FromXml( Stream stream )
		{
			return new PresetSerializer( LoadHelper( stream, false ) );
		}

		/// <summary>
		/// Loads the <see cref="PresetSerializer"/> from a file.
		/// </summary>
		/// <param name="filename">The file to load the preset data from.</param>
		/// <returns>An instanceof a <see cref="PresetSerializer"/></returns>		
		public static PresetSerializer FromXml( string filename )
		{			
			using( FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read) )
			{
				return new PresetSerializer( LoadHelper( stream, false ) );		
			}
		}
		#endregion // FromStream

		#region ClearPresets

		/// <summary>
		/// Clears all <see cref="ISupportPresets"/> on the target
		/// </summary>
		/// <param name="target">The target to have it's presets reset.</param>
		public static void ClearPresets( ISupportPresets target )
		{
			PresetSerializer.ClearPresets( target, PresetType.All );
		}

		/// <summary>
		/// Clears all <see cref="ISupportPresets"/> of a certain type on the target
		/// </summary>
		/// <param name="target">The target to have it's presets reset.</param>
		/// <param name="presetType">The type of presets to clear.</param>
		public static void ClearPresets( ISupportPresets target, PresetType presetType )
		{
			string[] presetProperties = target.GetPresetProperties( presetType );
			PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties(target);
			foreach (string propertyName in presetProperties)
			{
				PropertyDescriptor pd = propDesc[propertyName];
				if (pd != null)
				{
					ISupportPresets isp = pd.GetValue(target) as ISupportPresets;

					if ( null != pd && null == isp )
						pd.ResetValue( target );

					if (isp != null)
						PresetSerializer.ClearPresets(isp, presetType);
				}
			}
		}
		#endregion // ClearPresets

		#region SaveHelper

		private static void SaveHelper( Infragistics.Shared.Serialization.ObjectStreamer streamer, Stream stream, bool saveAsBinary )
		{
            System.Runtime.Serialization.IFormatter formatter = null;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = null;
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = null;

			if ( saveAsBinary )
			{
                binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence));
                binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                formatter = binaryFormatter;
			}
			else
			{
                soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Persistence));
                soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                formatter = soapFormatter;
			}

			try
			{
				formatter.Serialize( stream, streamer );
			}
			catch (Exception e)
			{
                throw new ApplicationException(SR.GetString("LE_V2_Exception_43"), e);
			}
		}
		#endregion // SaveHelper

		#region LoadHelper

		private static Infragistics.Shared.Serialization.ObjectStreamer LoadHelper( Stream stream, bool loadAsBinary )
		{
			Infragistics.Shared.Serialization.ObjectStreamer data = null;
			
            System.Runtime.Serialization.IFormatter formatter = null;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = null;
            System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = null;

			if ( loadAsBinary )
			{
				binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				formatter = binaryFormatter;
			}
			else
			{
                soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
                soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                formatter = soapFormatter;
			}

            formatter.Binder = new Infragistics.Win.Serialization.Binder();

			try
			{
				data = formatter.Deserialize( stream ) as Infragistics.Shared.Serialization.ObjectStreamer;
			}
			catch (Exception)
			{
			}

			//Invalid Presets File!
			return data;
		}
		#endregion // LoadHelper
		
		#region GetPresetData

		private static Infragistics.Shared.Serialization.ObjectStreamer GetPresetData( ISupportPresets target, PresetType presetType, string presetName, string presetDescription )
		{
			Infragistics.Shared.Serialization.ObjectStreamer data = new Infragistics.Shared.Serialization.ObjectStreamer();

			// ---------------------------------------
			// Setup optional data 
			// This data will not be used when loading a 
			// in to a control if the corrisponding param has if /
			// the properties are not present
			//
			data.Dictionary.Add("PresetName", presetName);
			data.Dictionary.Add("PresetDescription", presetDescription);
			data.Dictionary.Add("TargetTypeName", target.GetPresetTargetTypeName() );
			data.Dictionary.Add("PresetType", presetType );
			//
			// ----------------------------------------

			// Get the data for the properties we are interested in.
			//
			string[] presetProperties = target.GetPresetProperties(presetType);
			PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(target);
			
			foreach (string propertyName in presetProperties)
			{
				// if this is the second time calling this method or these proerties are already included
				//
				if (data.Dictionary.Contains(propertyName))
					continue;
				
				PropertyDescriptor pd = propertyDescriptors[propertyName];
				
				// Skip null properties
				//
				if (pd == null || !pd.ShouldSerializeValue(target))
					continue;
				
				object value = pd.GetValue(target);

				// If the preset property is an ISupportPresets, it will need to
				// be recursed.
				//
				if (value is ISupportPresets)
				{
					data.Dictionary.Add( pd.Name, PresetSerializer.GetPresetData((ISupportPresets)value, presetType) );
					continue;
				}

				// While serializing away the appearance, clone the appearance because otherwise
				// if it is a LinkedAppearance, that appearance will reset it's Root instance
				// which is a bug.
				// 
				if ( value is LinkedAppearance )
				{
					LinkedAppearance linkedAppearance = (LinkedAppearance)value;
					Appearance clonedAppearance = (Appearance)linkedAppearance.RootAppearance.Clone( );
                    data.Dictionary.Add(pd.Name, clonedAppearance);
                    continue;
				}

				// For Font, convert to the invariant string
				//
				if ( value is System.Drawing.Font )
				{
					FontConverter fontCvtr = new FontConverter(  );

					value = fontCvtr.ConvertToInvariantString( (Font)value );
				}

				//Add selected property to data listKeys
				data.Dictionary.Add(pd.Name, value);
			}

			return data;
		}

		private static Infragistics.Shared.Serialization.ObjectStreamer GetPresetData( ISupportPresets target, PresetType presetType )
		{
			return PresetSerializer.GetPresetData( target, presetType, null, null );
		}
		#endregion // GetPresetData

		#endregion // Static Methods
	}
	#endregion // PresetSerializer Class
}
