using System;
using System.Reflection;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base object that provides a common way for derived objects to specify disposal/deallocation 
	/// semantics, as well as support for accessing the service of another object and determining 
	/// whether the derived instance has been disposed.
	/// </summary>
	public abstract class DisposableObject : MarshalByRefObject, IDisposable	
	{
		#region Class Members

		private const string publicKeyTokenLiteral = "PublicKeyToken";
		private bool disposed = false;

		#endregion Class Members
 		
		#region Methods

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected abstract void OnDispose();

		/// <summary>
		/// Initializes a new instance of the <see cref="DisposableObject"/> class. 
		/// </summary>
		protected DisposableObject()
		{
		}

		/// <summary>
		/// Determines whether the specified assembly and DisposableObject has the same public key.
		/// (general testing method for public key content)
		/// </summary>
		/// <param name="assembly">The assembly to test.</param>
		/// <returns>True if the public key of the assembly is the same as that of the DisposableObject type</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public static bool HasSamePublicKey( Assembly assembly )
		{
			if ( assembly == null )
			{
				return false;
			}

			// A null assembly never reaches here; GetPublicKeyToken throws on null, so the guard
			// above is what makes a null argument answer false instead.
			string testPublicKeyToken = DisposableObject.GetPublicKeyToken( assembly );
			string ourPublicKey = DisposableObject.GetPublicKeyToken( typeof( DisposableObject ) );

			// An unsigned assembly yields an empty token, so two unsigned assemblies compare equal
			// here.
			return testPublicKeyToken.Equals( ourPublicKey );
		}

		/// <summary>
		/// Determines whether the specified type and DisposableObject has the same public key.
		/// (general testing method for public key content)
		/// </summary>
		/// <param name="type">The type to test.</param>
		/// <returns>True if the public key of the assembly defining the type is the same as that of the DisposableObject type.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public static bool HasSamePublicKey( Type type )
		{
			if ( type == null )
			{
				return false;
			}

			string testPublicKeyToken = DisposableObject.GetPublicKeyToken( type );
			string ourPublicKey = DisposableObject.GetPublicKeyToken( typeof( DisposableObject ) );

			return testPublicKeyToken.Equals( ourPublicKey );
		}

		/// <summary>
		/// Determines whether the specified assemblyname and DisposableObject has the same public key.
		/// (general testing method for public key content)
		/// </summary>
		/// <param name="assemblyName">The type to test.</param>
		/// <returns>True if the public key of the assembly is the same as that of the DisposableObject type.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public static bool HasSamePublicKey( AssemblyName assemblyName )
		{
			if ( assemblyName == null )
			{
				return false;
			}

			// The full name is parsed directly, so an AssemblyName without a PublicKeyToken part
			// gives an empty string and matches only an unsigned DisposableObject assembly.
			string testPublicKeyToken = DisposableObject.GetPublicKeyToken( assemblyName.FullName );
			string ourPublicKey = DisposableObject.GetPublicKeyToken( typeof( DisposableObject ) );

			return testPublicKeyToken.Equals( ourPublicKey );
		}
		/// <summary>
		/// Gets the public key token for any type regardless of how it or its assembly where signed.
		/// </summary>
		/// <param name="type">The type whose assembly public key you wish to obtain.</param>
		/// <returns>The public key token of the type's assembly (or empty string if not signed)</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public static string GetPublicKeyToken(Type type)
		{
			if (type == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));

			Assembly assemblyToCheck = Assembly.GetAssembly(type);

			return DisposableObject.GetPublicKeyToken( assemblyToCheck );
		}

		/// <summary>
		/// Gets the public key token for any assembly regardless of whether its signed.
		/// </summary>
		/// <param name="assemblyToCheck">The assembly whose public key you wish to obtain.</param>
		/// <returns>The public key token of the assembly (or empty string if not signed)</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public static string GetPublicKeyToken( Assembly assemblyToCheck )
		{
			if (assemblyToCheck == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_3"));

			return DisposableObject.GetPublicKeyToken( assemblyToCheck.FullName );
		}

		/// <summary>
		/// Gets the public key token for an assembly's full name regardless of whether its signed.
		/// </summary>
		/// <param name="fullName">The full name of the assembly which should be used to obtain the public key.</param>
		/// <returns>The public key token of the assembly (or empty string if not signed)</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static string GetPublicKeyToken(string fullName)
		{
			//get public key token
			string[] fullTypeStringArray = fullName.Split( new []{ '=' } );

			// The name is split on '=' so each segment ends with the next key name; a segment
			// whose tail is "PublicKeyToken" means the following segment starts with its value.
			string token;

			// Walking from the end finds the last occurrence first, and i stops at 1 because the
			// key name is always looked up in segment i - 1.
			for ( int i = fullTypeStringArray.Length - 1; i > 0; i-- )
			{
				// Segments shorter than the key name cannot end with it, and Substring would throw
				// on a negative start.
				if ( fullTypeStringArray[i - 1].Length >= publicKeyTokenLiteral.Length )
				{
					token = fullTypeStringArray[i - 1].Substring( fullTypeStringArray[i - 1].Length -
						publicKeyTokenLiteral.Length );

					if ( token.Equals( publicKeyTokenLiteral ) )
					{
						// a public key token is at most 16 characters long
						if ( fullTypeStringArray[i].Length < 17 )
						{
							return fullTypeStringArray[i];
						}
						else
						{
							return fullTypeStringArray[i].Substring( 0, 16 );
						}
					}
				}
			}
			// No "PublicKeyToken=" part was found, including a name with no '=' at all.
			return string.Empty;
		}
		
		/// <summary>
		/// Serializes and deserializes an ISerializble object, to handle copy construction and cloning.
		/// </summary>
		/// <param name="source">The object to clone.</param>
		/// <param name="binder">Binder to use during serialization and deserialization.</param>
		/// <returns>Copy of the object.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public static object CloneSerializableObject(ISerializable source, SerializationBinder binder)
		{
			if (source == null)
			{
				return null;
			}

			// The stream is closed only after a successful deserialize; an exception from either
			// step leaves it to the garbage collector.
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream memoryStream = new MemoryStream();

			// serializing
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			// Simple assembly style writes names without version, so the copy can bind to a
			// different assembly version on the way back in.
			formatter.Serialize(memoryStream, source);

			// deserializing
			memoryStream.Position = 0;
			if (binder != null)
			{
				// The binder is applied only for deserializing, after the write, so it can
				// redirect the types being read without affecting the serialized form.
				formatter.Binder = binder;
			}

			object newObject = formatter.Deserialize(memoryStream);
			memoryStream.Close();

			return newObject;
		}

		#endregion Methods

		#region Properties

		#region Public

		/// <summary>
		/// Gets a bool value indicating whether the object has been disposed.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool Disposed
		{
			get
			{
				return this.disposed;
			}
		}
		#endregion // Public

		#endregion Properties

		#region Interfaces

		#region IDisposable Members
		/// <summary>
		/// Releases the resources associated with this control.
		/// </summary>
		public virtual void Dispose()
		{
			// Repeated Dispose calls are ignored, so OnDispose runs at most once per instance.
			if ( this.disposed == false )
			{
				// Set this before doing the verify, so that derived classes can throw exceptions 
				// in OnDispose if they wish, without having the objectDisposedException thrown 
				// in their overrides from their virtual properties
				//
				this.disposed = true;
				this.OnDispose( );
			}
		}
		#endregion // IDisposable Members
		#endregion // Interfaces

		#region Base class overrides

		/// <summary>
		/// Verifies whether the control is disposed.
		/// </summary>
		public void VerifyNotDisposed()
		{
			if (this.Disposed)
			{
				// The message is the runtime type name, so a derived class reports its own type.
				throw new ObjectDisposedException(this.GetType().ToString());
			}
		}
        #endregion   //Base class overrides


        #region NetFX Compatability Code

        /// <summary>
        /// Converts the specified value to the specified type. If the value is already the specified type, no action so taken.
        /// </summary>
        /// <param name="value">The value to convert to the specified type.</param>
        /// <param name="destinationType">The destination type to convert the bytes to.</param>
        /// <returns>The value converted to the specified type.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public static object ConvertValue( object value, Type destinationType )
        {
            return Infragistics.Shared.Serialization.Utils.ConvertValue( value, destinationType );
        }

        #endregion //NetFX Compatability Code

    }
}
