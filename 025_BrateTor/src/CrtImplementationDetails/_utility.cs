/*
 * Provides the support types used when a mixed native/managed module loads and unloads. Two
 * exception types report a failed load; the second one carries both the primary failure and a
 * nested failure from handling it, and keeps both through serialization. ModuleUninitializer is a
 * single process-wide stack of handlers. AddHandler fills it, and a domain unload or process exit
 * runs the handlers under one shared lock. The fixed-size structs only give native handle types a
 * size, and the shown code uses HDC__, HGLRC__, HWND__ and GLUquadric only through pointers. The
 * enums map GL names to the codes that the gl wrappers cast to uint.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using CrtImplementationDetails;
namespace CrtImplementationDetails
{
	[Serializable()]
	internal class ModuleLoadException : Exception
	{
		/// <summary>
		/// Fixed message text for a failure raised while an earlier load failure was being handled.
		/// </summary>
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    /// <summary>
    /// Serialization constructor; it only passes the stored data on to Exception.
    /// </summary>
    protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ModuleLoadException(string message) : base(message)
		{
		}

	}
}

namespace CrtImplementationDetails
{
	[Serializable()]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Holds the type name, message, primary exception text and nested exception text in slots
		/// 0 to 3; an empty slot still keeps its markers.
		/// </summary>
		const string formatString = "\n{0}: {1}\n" +
			"--- Start of primary exception ---\n{2}\n" +
			"--- End of primary exception ---\n\n" +
			"--- Start of nested exception ---\n{3}\n" +
			"--- End of nested exception ---\n";
		private Exception nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Reads back the value GetObjectData stores under the same key, so the two key strings
			// must stay identical.
			nestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			this.nestedException = nestedException;
		}

		public Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		public override string ToString()
		{
			string innerExceptionString;
			// A missing inner or nested exception prints as an empty string between its start and
			// end markers.
			if (InnerException != null)
			{
				innerExceptionString = InnerException.ToString();
			}
			else
			{
				innerExceptionString = String.Empty;
			}

			string nestedExceptionString;
			if (NestedException != null)
			{
				nestedExceptionString = NestedException.ToString();
			}
			else
			{
				nestedExceptionString = String.Empty;
			}

			return String.Format(formatString, new object[] { GetType(), (!String.IsNullOrEmpty(Message) ? Message : String.Empty), (!String.IsNullOrEmpty(innerExceptionString) ? innerExceptionString : String.Empty), (!String.IsNullOrEmpty(nestedExceptionString) ? nestedExceptionString : String.Empty) });
		}

		[System.Security.SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stores the nested exception alongside the base data under the key the serialization
			// constructor reads.
			info.AddValue("NestedException", NestedException, typeof(Exception));
		}


	}
}


namespace CrtImplementationDetails
{
	internal class ModuleUninitializer : System.Collections.Stack
	{
		/// <summary>
		/// A static lock shared by AddHandler and SingletonDomainUnload, so registering waits while
		/// the handlers run.
		/// </summary>
		private static object @lock = new object();
		[System.Security.SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			// Preparing the region and the delegate ahead of time lets the handler run during
			// unload without first needing preparation.
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (lockTaken)
					System.Threading.Monitor.Exit(@lock);
			}
		}

		/// <summary>
		/// The single instance is created when the class is first used, and its constructor hooks
		/// the unload events.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
		[System.Security.SecurityCritical]
		static ModuleUninitializer()
		{
		}

		[System.Security.SecuritySafeCritical]
		private ModuleUninitializer() : base()
		{
			EventHandler handler = SingletonDomainUnload;
			// The same method is attached to both DomainUnload and ProcessExit.
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}

		[System.Runtime.ConstrainedExecution.PrePrepareMethod, System.Security.SecurityCritical]
		private void SingletonDomainUnload(object source, System.EventArgs arguments)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				System.Collections.IEnumerator enumerator = this.GetEnumerator();
				try
				{
					// A Stack enumerates from its top, so handlers run in reverse order of
					// registration: if A is added and then B, B runs first. An exception from a
					// handler ends the loop, and the finally blocks still release the enumerator
					// and the lock.
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
						disposable.Dispose();
				}
			}
			finally
			{
				if (lockTaken)
					System.Threading.Monitor.Exit(@lock);
			}
		}

	}

	/// <summary>
	/// Opaque eight-byte value with no readable fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8), System.Runtime.CompilerServices.NativeCppClass]
	internal unsafe struct LanguageSupport
	{
		private long value;
	}

}

/// <summary>
/// The size-only handle types from here on are used through pointers; HDC__ is the device context
/// type that wgl converts IntPtr to.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct HDC__
{
	private int value;
}

/// <summary>
/// GL context handle type that wgl and Module1 use as a pointer target.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct HGLRC__
{
	private int value;
}

/// <summary>
/// Window handle type used by WindowsEx when passing windows to Module1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct HWND__
{
	private int value;
}

[StructLayout(LayoutKind.Sequential, Size = 8), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct ICLRRuntimeHost
{
	private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 8), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct ICorRuntimeHost
{
	private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 8), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct IUnknown
{
	private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct _EXCEPTION_POINTERS
{
	private long value;
}

[StructLayout(LayoutKind.Sequential, Size = 16), System.Runtime.CompilerServices.NativeCppClass, UnsafeValueType]
internal unsafe struct _GUID
{
	private int value;
}

[StructLayout(LayoutKind.Sequential, Size = 16), System.Runtime.CompilerServices.NativeCppClass, UnsafeValueType]
internal unsafe struct __s_GUID
{
	private int value;
}

[StructLayout(LayoutKind.Sequential, Size = 8), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct NativeHandle
{
	private long value;
}

/// <summary>
/// GLU quadric type; glu only holds the pointer that gluNewQuadric returns.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct GLUquadric
{
	private int value;
}

namespace BrateTor.OpenGL
{
	#region public enum Attrib : uint
	/// <summary>
	/// Flags enum: the members combine with |, and All sets every bit used by the other members.
	/// </summary>
	[Flags()]
	public enum Attrib : uint
	{
		AccumBuffer = 0x00000200,
		ColorBuffer = 0x00004000,
		Current = 0x00000001,
		DepthBuffer = 0x00000100,
		Enable = 0x00002000,
		Eval = 0x00010000,
		Fog = 0x00000080,
		Hint = 0x00008000,
		Lighting = 0x00000040,
		Line = 0x00000004,
		List = 0x00020000,
		PixelMode = 0x00000020,
		Point = 0x00000002,
		Polygon = 0x00000008,
		PolygonStipple = 0x00000010,
		Scissor = 0x00080000,
		StencilBuffer = 0x00000400,
		Texture = 0x00040000,
		Transform = 0x00001000,
		Viewport = 0x00000800,
		All = 0x000FFFFF
    }
    #endregion
}

namespace BrateTor.OpenGL
{
    #region public enum AccumOp : uint
    /// <summary>
    /// Operation codes that gl.Accum casts to uint.
    /// </summary>
    public enum AccumOp : uint
    {
        Accum = 0x0100,
        Load = 0x0101,
        Add = 0x0104,
        Mult = 0x0103,
        Return = 0x0102
    }
	#endregion
}

namespace BrateTor.OpenGL
{
	#region public enum ArrayPointer : uint
	/// <summary>
	/// Codes meant for gl.GetPointer's pname argument.
	/// </summary>
	public enum ArrayPointer : uint
	{
		Color = 0x8090,
		EdgeFlag = 0x8093,
		Index = 0x8091,
		Normal = 0x808F,
		TextureCoord = 0x8092,
		Vertex = 0x808E,
		FeedbackBuffer = 0x0DF0,
		SelectionBuffer = 0x0DF3
	}
	#endregion
}
