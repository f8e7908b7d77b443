using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;


namespace Infragistics.Shared
{
	#region Base Class for Infragistics components

	/// <summary>
	/// Base class for all objects that support being disposed. IMPORTANT! If a classes inheriting from 
	/// DisposableObject must implement ISerializable, then DisposableObject must declare the constructor, which
	/// takes as parameters a SerializationInfo and StreamingContext (i.e. follow the steps described below, but
	/// starting with DisposableObject). Otherwise the class will not serialize correctly when Binary serialization
	/// is used (e.g. on .NET Remoting). For information on serialization see the Serialization.cs file.
	/// </summary>
	[Serializable()]
	public abstract class DisposableObject : MarshalByRefObject, IDisposable
	{
		#region Constants

		/// <summary>
		/// Public Key token literal.
		/// </summary>
		private const string publicKeyTokenLiteral = "PublicKeyToken";

		#endregion // Constants

		#region Member Variables

		private bool disposed = false;

		#endregion // Member Variables

		#region Base Class Overrides

		/// <summary>
		/// Performs any down-level event notification that needs to happen in response
		/// to the <see cref="M:Dispose"/> operation. Derived classes should execute their down-level
		/// event notifications in this method instead of overriding <see cref="M:Dispose"/>
		/// so that only objects that have not yet been disposed get notified. Any code that
		/// throws an exception in this method will terminate the .NET UI thread if it was
		/// called from within an event handler for a WinForms event.
		/// </summary>
		/// <remarks>
		/// <p class="body">Derived classes should override the protected method <see cref="M:OnDispose"/> instead
		/// of overriding <see cref="M:Dispose"/> to get notified when the object is about to be released, which will
		/// call the <see cref="M:OnDispose"/> method. This allows the framework to only call an instance's derived 
		/// <see cref="M:OnDispose"/> method once when an object is being released (ex. when multiple calls are 
		/// made to <see cref="M:Dispose"/>, the derived object's <see cref="M:OnDispose"/> won't be called more 
		/// than once).</p>
		/// <p class="body">Any code that throws an exception in this method terminates the .NET UI thread if it is 
		/// called from within an event handler for a WinForms event, so code should not be called in this method 
		/// that could throw an exception. This method is called by the UI Controls when they are about to be 
		/// disposed.</p>
		/// </remarks>
		protected abstract void OnDispose();

		#endregion // Base Class Overrides

		#region Constructor

		/// <summary>
		/// Standard constructor.
		/// </summary>
		protected DisposableObject()
		{

		}
	
		#endregion // Constructor

		#region Public Methods

		#region HasSamePublicKey

		/// <summary>
		/// Determines if the assembly containing type has the same Public key as the 
		/// Pelvalio.Shared assembly.
		/// </summary>
		/// <param name="type">The Type whose Assembly's 
		/// Public Key to compare to the Pelvalio.Shared Assembly's Public Key.</param>
		/// <returns>True if the type's assemblies public key matches 
		/// the Pelvalio.Shared Assembly's Public Key.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static bool HasSamePublicKey( Type type )
		{
			if ( null == type)
				return false;

			string lookingForKey = GetPublicKeyToken(type);

			string currentKey = GetPublicKeyToken(typeof(DisposableObject));

			return lookingForKey.Equals(currentKey);
		}

		#endregion // HasSamePublicKey

		#region GetPublicKeyToken

		/// <summary>
		/// Returns the Public key Token of the Assembly containing the specified Type.
		/// </summary>
		/// <param name="type">The Type whose Assembly's Public Key Token to get.</param>
		/// <returns>The Public Key token of the Assembly containing the specified Type.</returns>
		/// <exception cref="ArgumentNullException">'type' must not be null.</exception>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static string GetPublicKeyToken( Type type ) 
		{
			if ( null == type)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));

			Assembly assemblyOfContainingType = System.Reflection.Assembly.GetAssembly(type);

			return GetPublicKeyToken( assemblyOfContainingType );
	
		}
		#endregion // GetPublicKeyToken

		#region GetPublicKeyToken

		/// <summary>
		/// Returns the Public key Token of the specified Assembly.
		/// </summary>
		/// <param name="assemblyToCheck">The Assembly whose Public Key Token to return.</param>
		/// <returns>The Public Key Token of the specified Assembly.</returns>
		/// <exception cref="ArgumentNullException">'assemblyToCheck' must not be null.</exception>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static string GetPublicKeyToken( Assembly assemblyToCheck )
		{
			if ( null == assemblyToCheck)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_3"));

			string assemblyFullName = assemblyToCheck.FullName;
			
			char[] splitChar = new char[]{'='};
			string[] keyValuePairs = assemblyFullName.Split( splitChar );

			for (int i = keyValuePairs.Length - 1; i > 0; i--)
			{
				if ( keyValuePairs[i - 1].Length >= publicKeyTokenLiteral.Length)
				{
					string potentialKey = keyValuePairs[i-1].Substring( keyValuePairs[i-1].Length - publicKeyTokenLiteral.Length );
					
					if ( potentialKey.Equals(publicKeyTokenLiteral))
					{
						if ( keyValuePairs[i].Length < 17 )
							return keyValuePairs[i];

						return keyValuePairs[i].Substring(0, 16);
					}
				}
			}

			return string.Empty;
		}
	
		#endregion // GetPublicKeyToken
		
		#region CloneSerializableObject

		/// <summary>
		/// Clone an Object that implements the ISerializable Interface.
		/// </summary>
		/// <param name="source">ISerializable object.</param>
		/// <param name="binder">Object that implmenets the SerializationBinder. This object will be used along with the serialized object.</param>
		/// <returns>Clone of 'source', or null if 'source' is null.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static object CloneSerializableObject( ISerializable source, SerializationBinder binder )
		{
			if ( null == source )
				return null;


			BinaryFormatter	formatter = new BinaryFormatter();
			MemoryStream	stream    = new MemoryStream();
			 
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Serialize( stream, source );
			stream.Position = 0;

			if ( null != binder )
				formatter.Binder = binder;

			object result = formatter.Deserialize( stream );
			stream.Close();

			return result;
		}

		#endregion // CloneSerializableObject
	
		#region Disposed

		/// <summary>
		/// True when object has already been disposed of.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Disposed
		{
			get { return disposed; }
		}
	
		#endregion // Disposed

		#region Dispose
		
		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		/// <remarks>OnDispose may be a more appropriate method to override.</remarks>
		/// <seealso cref="IDisposable"/>
		public virtual void Dispose()
		{
			if ( !disposed )
			{
				disposed = true;
				OnDispose();
			}
		}

		#endregion //Dispose

		#region VerifyNotDisposed

		/// <summary>
		/// Verifies that this object has not been disposed of.
		/// </summary>
		/// <exception cref="ObjectDisposedException">Thrown if the object has been disposed.</exception>
		public void VerifyNotDisposed()
		{
			if ( this.Disposed )
				throw new ObjectDisposedException( this.GetType().ToString() );
		}

		#endregion //VerifyNotDisposed

		#region ConvertValue

		/// <summary>
		/// Static helper method used to convert a value to another type.
		/// </summary>
		/// <param name="value">The value to be converted</param>
		/// <param name="destinationType">A type to which the value should be converted.</param>
		/// <returns>The converted value.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static object ConvertValue( object value, Type destinationType )
		{
			return Serialization.Utils.ConvertValue( value, destinationType );
		}
		
		#endregion //ConvertValue
		
		#endregion // Public Methods
	}

	#endregion // DisposableObject
}
