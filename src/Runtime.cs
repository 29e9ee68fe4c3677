/*
 * Declares process-wide flags, the bounds of an exit function list and a native startup state. It
 * also declares platform-invoke entry points into the C runtime and C++ library DLLs that Module1
 * calls. The C++ library imports use the thiscall convention, so each receives the object it acts
 * on as its first pointer. It also defines exception types and an unload hook for module setup and
 * teardown, plus empty types that serve only as pointer targets in these signatures.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	internal static int ju;

	internal static bool lk;

	internal static bool ll;

	internal static bool initializedNative;

	internal static int allDomainsCount;

	internal static bool lq;

	internal static uint __exit_list_size;

	/// <summary>
	/// __onexitbegin_m and __onexitend_m point to the start and end of an array of parameterless
	/// function pointers, the same kind that _atexit_m accepts.
	/// </summary>
	internal static unsafe delegate*<void>* __onexitbegin_m;

	internal static unsafe delegate*<void>* __onexitend_m;

	internal static unsafe std._Fac_node* facetList;

	internal static uint __native_dllmain_reason;

	/// <summary>
	/// Starts at the enum's default value 0, which is uninitialized, its only member.
	/// </summary>
	internal static __enative_startup_state __native_startup_state;

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool rg();

	/// <summary>
	/// The bool result is marshalled as a single byte, as U1 specifies.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool hasNative();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void rk();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ry(
		CrtImplementationDetails.LanguageSupport* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void sb();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void storeLock(
		object p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern object getLock();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void destroyLock();

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ta(
		std._Fac_node* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void td();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _atexit_m(
		delegate*<void> p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _app_exit_callback();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _exit_callback();

	/// <summary>
	/// The bool flag is sent as a single byte, and the string it acts on is passed first as this.
	/// </summary>
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void tidyString(
		std.basic_string* p0,
		[MarshalAs(UnmanagedType.U1)] bool p1,
		uint p2);

	/// <summary>
	/// Takes the string as this, a character pointer and a length, and returns a string pointer.
	/// </summary>
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.basic_string* assignString(
		std.basic_string* p0,
		sbyte* p1,
		uint p2);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void pt(
		std.bx* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void growVector(
		std.at* p0,
		uint p1);

	/// <summary>
	/// Declared Cdecl rather than thiscall, so the locale pointer is an ordinary first argument.
	/// </summary>
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.codecvt* useCodecvt(
		std.locale* p0);
}

/// <summary>
/// Empty structs used only as pointer targets; no code here reads their layout.
/// </summary>
internal struct gcroot { }

internal struct _s__ThrowInfo { }

internal struct _GUID { }

internal struct _EXCEPTION_POINTERS { }

internal enum __enative_startup_state
{
	/// <summary>
	/// Its only member, so its value is 0, the default for the field that uses it.
	/// </summary>
	uninitialized
}

namespace CrtImplementationDetails
{
	internal struct LanguageSupport { }

	/// <summary>
	/// Exception type with a message-only constructor and a message-plus-inner-exception
	/// constructor.
	/// </summary>
	internal class ModuleLoadException : Exception
	{
		internal ModuleLoadException(string message) : base(message) { }

		internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// Carries a second exception in NestedException beside the usual inner exception; the
	/// constructor stores both.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal Exception NestedException;

		internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}
	}

	internal class ModuleUninitializer
	{
		/// <summary>
		/// A single shared instance, created when the type is first used.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		/// <summary>
		/// Attaches the same handler to the current domain's DomainUnload and ProcessExit events,
		/// so it runs on whichever is raised; nothing here detaches it.
		/// </summary>
		internal void AddHandler(EventHandler handler)
		{
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
	}

	internal class Progress
	{
		internal enum State
		{
			/// <summary>
			/// Its only member, so its value is 0.
			/// </summary>
			NotInitialized
		}
	}

	internal class ThisModule { }
}

namespace std
{
	/// <summary>
	/// Empty structs named after C++ library types, used only as pointer targets in the imports.
	/// </summary>
	internal struct basic_streambuf { }

	internal struct basic_ios { }

	internal struct basic_filebuf
	{
		internal enum _Initfl
		{
			_Openfl
		}
	}

	internal struct o { }

	internal struct ios_base { }

	internal struct _Fac_node { }

	internal struct s { }

	internal struct codecvt { }

	internal struct locale
	{
		internal struct id { }

		internal struct facet { }

		internal struct _Locimp { }
	}

	internal struct error_condition { }

	internal struct _Container_base0 { }

	internal struct basic_string { }

	internal struct exception { }

	internal struct bx { }

	internal struct at { }

	internal struct error_category { }

	internal struct codecvt_base { }

	internal struct bo { }

	internal struct bad_cast { }

	internal struct ar { }

	internal struct error_code { }

	internal struct aq { }

	internal struct _Facet_base { }

	internal struct _Fac_tidy_reg_t { }
}
