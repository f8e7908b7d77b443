using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// A utility class used to wrap an object for serialization and also used to customize
	/// the serialization and deserialization of the object.
	/// </summary>
	/// <remarks>
	/// <p class="body">When an object is serialized it is often initially deserialized before its containing object graph
	/// is completely initialization. Because of this, the normal process of serialization would actually serialization
	/// the object after it had been deserialized in order to ensure that it is re-initialized to its previous state, 
	/// thus increasing both the size of the serialized data and the time needed to perform serialization. By using
	/// <see cref="ObjectStreamer"/>, the object can be wrapped within the streamer and the information for 
	/// the wrapped object is serialized immediately, thus replicating the timing of the initial instantiation of 
	/// that object, without the need to deserialize it first.</p>
	/// <p class="body">In addition to wrapping single objects, it is also possible to wrap key-value pair dictionaries in order
	/// to save size and time. However the objects within the dictionary cannot be arrays, IDictionary implementations, nor
	/// ISerializable implementations with the exception of some of the System namespace types (i.e. FontStyle, FontGraphics, etc).
	/// When an array, an IDictionary or an ISerializable is serialized, it does not provide the proper size and time 
	/// benefits.</p>
	/// </remarks>
	/// <example>
	/// <para>Serializing a Color Object:</para>
	/// <code>
	/// using Infragistics.Shared.Serialization;
	/// using System.Runtime.Serialization;
	/// using System.Runtime.Serialization.Formatters.Soap;
	/// using System.Drawing;
	/// 
	/// SoapFormatter formatter = new SoapFormatter();
	/// 
	/// ObjectStreamer streamer = new ObjectStreamer();
	/// 
	/// // the key/value pairs are the same as those used in Serializion.AddValue
	/// // and could be retrieved within your ISerializable members using the 
	/// // SerializationInfo.Enumerator or using the indexer of the SerializationInfo
	/// // object.
	/// //
	/// streamer.Dictionary.Add( "Color.value", myColor );
	/// 
	/// // Serialize the streamer. The ObjectStreamer implements ISerializable so it can be
	/// // serialized in-place w/o the need for a surrogate.
	/// //
	/// formatter.Serialize( someStream, streamer );
	/// </code>
	/// <para>Deserializing a Color object:</para>
	/// <code>
	/// using Infragistics.Shared.Serialization;
	/// using System.Runtime.Serialization;
	/// using System.Runtime.Serialization.Formatters.Soap;
	/// using System.Drawing;
	/// 
	/// SoapFormatter formatter = new SoapFormatter();
	/// 
	/// ObjectStreamer streamer = formatter.Deserialize( someStream );
	/// 
	/// Color myColor = (Color)streamer.Dictionary[ "Color.value" ];
	/// </code>
	/// <para>Serializing a Dictionary with a string and individual Color objects:</para>
	/// <code>
	/// using Infragistics.Shared.Serialization;
	/// using System.Runtime.Serialization;
	/// using System.Runtime.Serialization.Formatters.Soap;
	/// using System.Drawing;
	/// 
	/// 
	/// ObjectStreamer streamer = new ObjectStreamer();
	/// 
	/// // the key/value pairs are the same as those used in Serializion.AddValue
	/// // and could be retrieved within your ISerializable members using the 
	/// // SerializationInfo.Enumerator or using the indexer of the SerializationInfo
	/// // object.
	/// //
	/// streamer.Dictionary.Add( "Color.value1", Color.Red );
	/// streamer.Dictionary.Add( "Color.value2", Color.Green );
	/// streamer.Dictionary.Add( "PI.value1", 3.14 );
	/// 
	/// byte[] buffer;
	/// SoapFormatter formatter = new SoapFormatter();
	/// 
	/// // Serialize the streamer. The ObjectStreamer implements ISerializable so it can be
	/// // serialized inplace w/o the need for a surrogate.
	/// // Since all of the key/value pairs are serializable w/o the need for the 
	/// // Serialization logic used to invoke the ISerializable impelmentation of that object.
	/// // The actual types being serializable must not be IDictionary derived, nor be arrays.
	/// //
	/// using ( MemoryStream tempStream = new MemoryStream() )
	/// {
	///   formatter.Serialize( tempStream, streamer );
	///   buffer = tempStream.ToArray();
	/// }
	/// 
	/// </code>
	/// </example>
	[Serializable]
	public class ObjectStreamer : ISerializable
	{
		private IDictionary dictionary;
		private int initialCapacity;
		private string assemblyName;

		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectStreamer()
			: this( null, 10 )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="initialCapacity">The initial capacity of the dictionary.</param>
		public ObjectStreamer( int initialCapacity )
			: this( null, initialCapacity )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="assemblyName">The simple name of the assembly that should be used when serializing objects within the streamer.</param>
		public ObjectStreamer( string assemblyName )
			: this( assemblyName, 10 )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="assemblyName">The simple name of the assembly that should be used when serializing objects within the streamer.</param>
		/// <param name="initialCapacity">The initial capacity of the dictionary.</param>
		public ObjectStreamer( string assemblyName, int initialCapacity )
		{
			this.initialCapacity = initialCapacity;
			this.assemblyName = assemblyName;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected ObjectStreamer(SerializationInfo info, StreamingContext context)
		{
			this.assemblyName = info.AssemblyName;

			// iterate the members and add them to the internal table, which
			// is used during serialization and deserialization
			//
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "ObjectStreamerAssemblyName":
						this.assemblyName = (string)Utils.DeserializeProperty(entry, typeof(string), this.assemblyName);
						break;
					default:
						this.Dictionary.Add(entry.Name, entry);

						break;
				}
			}
		}

		/// <summary>
		/// The IDictionary implementation used to store key/value pairs.
		/// </summary>
		/// <remarks>
		/// <p class="body">When adding values to the dictionary, use the same keys used when serializing
		/// within the normal <see cref="ISerializable.GetObjectData"/> implementation. If a null value is
		/// specified, then a NullReferenceException will be thrown during deserialization.</p>
		/// <p class="note"><b>Note: If you specifiy an array, the dictionary or an object implementing
		/// ISerializable interface then it will be serialized using the normal serialization logic and
		/// will not provide the size or timing benefits of manually serializing the key/value pairs.</b></p>
		/// </remarks>
		public IDictionary Dictionary
		{
			get
			{
				if (dictionary == null)
					dictionary = new Hashtable(this.initialCapacity);

				return dictionary;
			}
		}

		/// <summary>
		/// Returns the version information used during serialization.
		/// </summary>
		public string AssemblyName
		{
			get
			{
				return assemblyName;
			}
		}

		/// <summary>
		/// Returns the value of the specified key assuming that the entry was a serialized object.
		/// </summary>
		/// <param name="key">The key of the entry to retrieve the value of.</param>
		/// <returns>The value of the deserialized entry.</returns>
		public object GetValue(object key)
		{
			object value = this.Dictionary[key];

			if (value is SerializationEntry)
				return ((SerializationEntry)value).Value;

			return value;
		}

		#region ISerializable Members

		[ SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if (null != this.assemblyName && this.assemblyName.Length > 0)
			{
				info.AssemblyName = this.assemblyName;

				Utils.SerializeProperty(info, "ObjectStreamerAssemblyName", this.assemblyName);
			}

			// iterate the key/value pairs of the dictionary and 
			// allow the serializer to serialize each key individually
			//
			foreach (DictionaryEntry entry in this.Dictionary)
			{
				string key = entry.Key != null ? entry.Key.ToString() : string.Empty;

				Utils.SerializeProperty(info, key, this.GetValue(entry.Key));
			}
		}

		#endregion ISerializable Members
	}
}
