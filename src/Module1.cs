/*
 * Provides the native imports and static helpers for an OpenGL and GLFW game, together with C++
 * runtime support that works on native structures through fixed byte offsets. Game code shares
 * statics with the rest of the partial class: key flags, scene flags, camera rotation and
 * translation, texture IDs, timeLeft and score. keyCallback sets those flags, moveDolphin reads
 * them each frame to move the dolphin, camera, sky and sun, and the HUD updaters map timeLeft and
 * score to digit textures. Module setup goes through initializeLanguageSupport, and teardown goes
 * through domainUnload or cleanup, which decrement allDomainsCount. Exit-callback lists must be
 * created by _initatexit_m or _initatexit_app_domain before _atexit_helper appends to them, and
 * their pointers are stored encoded.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Flipped to 1 by domainUnload through Interlocked.Exchange, so its unload work runs at most
	/// once, and reset to 0 by rm. FixedAddressValueType keeps the static at one address, so native
	/// code can hold a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State kv;

	[FixedAddressValueType]
	internal static bool kx;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State la;

	/// <summary>
	/// Must be nonzero for domainUnload to do anything; rl sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State lf;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State li;

	/// <summary>
	/// Capacity of the application-domain exit list, counted in entries; _initatexit_app_domain
	/// sets it to 32 and _atexit_helper grows it.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of that exit list, stored in EncodePointer form, so it must be decoded before any
	/// dereference. The end pointer minus this one, in bytes, divided by 4 gives the number of
	/// entries in use.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Int value of the GCHandle that holds the lock object, or null when no lock exists;
	/// getLockHandle rebuilds the handle from it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Number of initializeLock calls not yet matched by terminateLock; when releaseLockReference
	/// brings it to zero, the lock is destroyed.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockReferenceCount;

	/// <summary>
	/// Kernel32 pointer encoding pair. The exit lists keep only encoded pointers, so each read goes
	/// through DecodePointer and each store through EncodePointer.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* DecodePointer(void* Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* EncodePointer(void* Ptr);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint _mainCRTStartup();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(
		void* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* p0,
		_s__ThrowInfo* p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0,
		int p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(
		void* p0);

	internal static unsafe void delete(void* A_0,
		void* A_1)
	{
	}

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(
		void* p0,
		void* p1,
		int p2,
		void* p3);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void th(
		void* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(
		void* p0,
		void* p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(
		void* p0,
		void* p1,
		uint p2);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ti(
		sbyte* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void tj(
		sbyte* p0);

	/// <summary>
	/// ThisCall imports receive the C++ object they act on as the first pointer argument.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* tk(
		std.exception* p0,
		std.exception* p1);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void tl();

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* tm(
		int p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* tn(
		int p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void orphanAll(
		std._Container_base0* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.locale.id* tp(
		std.locale.id* p0,
		uint p1);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool tq(
		std.ios_base* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int tr(
		std.ios_base* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long ts(
		std.ios_base* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long ts(
		std.ios_base* p0,
		long p1);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void tt(
		std.basic_ios* p0,
		int p1,
		[MarshalAs(UnmanagedType.U1)] bool p2);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.basic_streambuf* tu(
		std.basic_ios* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.s* tw(
		std.s* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int tx(
		std.basic_streambuf* p0,
		sbyte p1);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.s* ty(
		std.basic_ios* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void tz(
		std.s* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long ua(
		std.basic_streambuf* p0,
		sbyte* p1,
		long p2);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte ub(
		std.basic_ios* p0);

	/// <summary>
	/// Each import's calling convention must match the DLL's export, or the stack is left
	/// unbalanced: StdCall for opengl32, user32, gdi32 and kernel32, Cdecl for glfw3, irrKlang and
	/// most msvcrt entries.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glLoadIdentity();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void exit(
		int p0);

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void glfwDestroyWindow(
		GLFWwindow* p0);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glHint(
		uint p0,
		uint p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long _time64(
		long* p0);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void glGenTextures(
		int p0,
		uint* p1);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glFlush();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void glfwTerminate();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void glfwSetWindowShouldClose(
		GLFWwindow* p0,
		int p1);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glEnable(
		uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void glfwSetInputMode(
		GLFWwindow* p0,
		int p1,
		int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glfwPollEvents();

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* LoadImageW(
		HINSTANCE__* p0,
		char* p1,
		uint p2,
		int p3,
		int p4,
		uint p5);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glFrustum(
		double p0,
		double p1,
		double p2,
		double p3,
		double p4,
		double p5);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glTranslatef(
		float p0,
		float p1,
		float p2);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glViewport(
		int p0,
		int p1,
		int p2,
		int p3);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glMatrixMode(
		uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double glfwGetTime();

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glVertex3f(
		float p0,
		float p1,
		float p2);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glScalef(
		float p0,
		float p1,
		float p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void glfwSwapBuffers(
		GLFWwindow* p0);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glBlendFunc(
		uint p0,
		uint p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void srand(
		uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glRotatef(
		float p0,
		float p1,
		float p2,
		float p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glPushMatrix();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern unsafe int DeleteObject(
		void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int rand();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void glfwSetWindowPos(
		GLFWwindow* p0,
		int p1,
		int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glPopMatrix();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glTexParameteri(
		uint p0,
		uint p1,
		int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glShadeModel(
		uint p0);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glBegin(
		uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void glfwGetFramebufferSize(
		GLFWwindow* p0,
		int* p1,
		int* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void glfwMakeContextCurrent(
		GLFWwindow* p0);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void glTexImage2D(
		uint p0,
		int p1,
		int p2,
		int p3,
		int p4,
		int p5,
		uint p6,
		uint p7,
		void* p8);

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe GLFWwindow* glfwCreateWindow(
		int p0,
		int p1,
		sbyte* p2,
		GLFWmonitor* p3,
		GLFWwindow* p4);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glBindTexture(
		uint p0,
		uint p1);

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glNormal3f(
		float p0,
		float p1,
		float p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern unsafe HINSTANCE__* GetModuleHandleW(
		char* p0);

	[DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetObjectW(
		void* p0,
		int p1,
		void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glEnd();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe _iobuf* __iob_func();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glPixelStorei(
		uint p0,
		int p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fputs(
		sbyte* p0,
		_iobuf* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glTexCoord2f(
		float p0,
		float p1);

	[DllImport("irrKlang.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe irrklang.ISoundEngine* createIrrKlangDevice(
		irrklang.E_SOUND_OUTPUT_DRIVER p0,
		int p1,
		sbyte* p2,
		sbyte* p3);

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void glfwSwapInterval(
		int p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glClearColor(
		float p0,
		float p1,
		float p2,
		float p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int glfwInit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool ud();

	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glClear(
		uint p0);

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe GLFWmonitor* glfwGetPrimaryMonitor();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void glDepthFunc(
		uint p0);

	[DllImport("glfw3.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int glfwWindowShouldClose(
		GLFWwindow* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("opengl32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal static extern void glClearDepth(
		double p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint ue(
		std.locale.id* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool alwaysNoconv(
		std.codecvt_base* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ug(
		std.ios_base* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void uh(
		std.basic_streambuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ui(
		std.basic_ios* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void uj(
		std.o* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void uk(
		std.o* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.o* ul(
		std.o* p0,
		sbyte* p1,
		long p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int um(
		std.codecvt* p0,
		int* p1,
		sbyte* p2,
		sbyte* p3,
		sbyte** p4,
		sbyte* p5,
		sbyte* p6,
		sbyte** p7);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal static extern unsafe int un(
		std.codecvt* p0,
		int* p1,
		sbyte* p2,
		sbyte* p3,
		sbyte** p4,
		sbyte* p5,
		sbyte* p6,
		sbyte** p7);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* eback(
		std.basic_streambuf* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* gptr(
		std.basic_streambuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* uq(
		std.basic_streambuf* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* egptr(
		std.basic_streambuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* us(
		std.basic_streambuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal static extern unsafe sbyte* decrementGptr(
		std.basic_streambuf* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* uu(
		std.basic_streambuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal static extern unsafe sbyte* uv(
		std.basic_streambuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.basic_ios* uw(
		std.basic_ios* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal static extern unsafe std.o* ux(
		std.o* p0,
		std.basic_streambuf* p1,
		[MarshalAs(UnmanagedType.U1)]
		bool p2,
		int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal static extern unsafe int uy(
		std.codecvt* p0,
		int* p1,
		sbyte* p2,
		sbyte* p3,
		sbyte** p4);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.basic_streambuf* uz(
		std.basic_streambuf* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.locale* va(
		std.basic_streambuf* p0,
		std.locale* p1);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void setg(
		std.basic_streambuf* p0,
		sbyte* p1,
		sbyte* p2,
		sbyte* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void initStreambuf(
		std.basic_streambuf* p0);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void initStreambuf(
		std.basic_streambuf* p0,
		sbyte** p1,
		sbyte** p2,
		int* p3,
		sbyte** p4,
		sbyte** p5,
		int* p6);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint vd(
		std.locale.facet** p0,
		std.locale* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fclose(
		_iobuf* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe uint fwrite(
		void* p0,
		uint p1,
		uint p2,
		_iobuf* p3);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int memcpy_s(
		void* p0,
		uint p1,
		void* p2,
		uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _lock_file(
		_iobuf* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int setvbuf(
		_iobuf* p0,
		sbyte* p1,
		int p2,
		uint p3);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fsetpos(
		_iobuf* p0,
		long* p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int fgetc(
		_iobuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe int fflush(
		_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _fseeki64(
		_iobuf* p0,
		long p1,
		int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int fgetpos(
		_iobuf* p0,
		long* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int ungetc(
		int p0,
		_iobuf* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern unsafe void _unlock_file(
		_iobuf* p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int strncmp(
		sbyte* p0,
		sbyte* p1,
		uint p2);

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _iobuf* ve(
		sbyte* p0,
		int p1,
		int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.locale._Locimp* vf();

	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void vg(
		int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcp120.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal static extern void vh(
		int p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.bad_cast* vi(
		std.bad_cast* p0,
		sbyte* p1);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fputc(
		int p0,
		_iobuf* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(
		int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(
		uint p0);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(
		_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Two conditions are equal when the category pointer in the second word and the value in the
	/// first word both match; the category is compared first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool errorConditionEquals(std.error_condition* t, std.error_condition* _Right)
	{
		return *(int*)((byte*)t + 4) == *(int*)((byte*)_Right + 4) && *(int*)t == *(int*)_Right;
	}

	/// <summary>
	/// Fills result with _Errval as the value and t as the category, so the condition belongs to
	/// the category it was built from; returns result so the call can be chained.
	/// </summary>
	internal static unsafe std.error_condition* defaultErrorCondition(std.error_category* t, std.error_condition* result, int _Errval)
	{
		*(int*)result = _Errval;
		*(int*)((byte*)result + 4) = (int)t;
		return result;
	}

	/// <summary>
	/// True only when _Code's category word is t itself, compared by address, and its value equals
	/// _Errval.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool errorCategoryEquivalent(std.error_category* t, std.error_code* _Code, int _Errval)
	{
		return (int)t == *(int*)((byte*)_Code + 4) && *(int*)_Code == _Errval;
	}

	/// <summary>
	/// Fills the Animation in place. Offset 0 holds the frame array, 8 the elapsed seconds, 16 the
	/// seconds per frame, 24 the frame count, 28 the finished flag and 32 the current frame index.
	/// A frameRate of 10 gives 0.1 s per frame. Only the frames pointer is stored, so the array
	/// must outlive the animation.
	/// </summary>
	internal static unsafe Animation* initAnimation(Animation* animation, int frameRate, int numFrames, uint* frames)
	{
		*(double*)((byte*)animation + 16) = 1d / (float)frameRate;
		*(int*)((byte*)animation + 24) = numFrames;
		*(double*)((byte*)animation + 8) = 0d;
		*(uint**)animation = frames;
		*(sbyte*)((byte*)animation + 28) = 0;
		*(int*)((byte*)animation + 32) = 0;
		return animation;
	}

	/// <summary>
	/// Adds timePassed to the elapsed time unless the animation has finished, then steps the frame
	/// forward while elapsed passes the end of the current frame. With 0.1 s frames, elapsed 0.25
	/// and frame 0, the loop moves to frame 2 and stops, because 0.25 is not above 0.3. Running
	/// past the last frame sets the finished flag instead of wrapping, so the animation holds its
	/// last frame.
	/// </summary>
	internal static unsafe void updateAnimation(Animation* animation, double timePassed)
	{
		// A finished animation stops gaining time, so elapsed stays frozen until restartAnimation
		// clears it.
		if (*((byte*)animation + 28) == 0)
		{
			*(double*)((byte*)animation + 8) = timePassed + *(double*)((byte*)animation + 8);
		}

		double frameTime = *(double*)((byte*)animation + 16);
		double elapsed = *(double*)((byte*)animation + 8);
		// Frame i covers elapsed times up to (i + 1) times the frame time, so stepping only starts
		// once elapsed passes that boundary.
		if (elapsed > (*(int*)((byte*)animation + 32) + 1) * frameTime)
		{
			int lastFrame = *(int*)((byte*)animation + 24) - 1;
			do
			{
				int frame = *(int*)((byte*)animation + 32);
				// With 3 frames, lastFrame is 2. When frame 2 is current and elapsed passes 0.3 at
				// 0.1 s per frame, the flag is set and the index stays at 2.
				if (frame == lastFrame)
				{
					*(sbyte*)((byte*)animation + 28) = 1;
					return;
				}

				*(int*)((byte*)animation + 32) = frame + 1;
			}
			while (elapsed > (*(int*)((byte*)animation + 32) + 1) * frameTime);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool animationFinished(Animation* animation)
	{
		// Reads the finished flag at offset 28. updateAnimation sets it on passing the last frame,
		// and stopAnimation sets it directly.
		return *((byte*)animation + 28) != 0;
	}

	/// <summary>
	/// Clears the finished flag, the frame index and the elapsed time, so the next updateAnimation
	/// starts again from frame 0. moveDolphin calls this to replay the splash.
	/// </summary>
	internal static unsafe void restartAnimation(Animation* animation)
	{
		*(sbyte*)((byte*)animation + 28) = 0;
		*(int*)((byte*)animation + 32) = 0;
		*(double*)((byte*)animation + 8) = 0d;
	}

	/// <summary>
	/// Sets only the finished flag, so the current frame and elapsed time stay as they were and
	/// updateAnimation stops advancing.
	/// </summary>
	internal static unsafe void stopAnimation(Animation* animation)
	{
		*(sbyte*)((byte*)animation + 28) = 1;
	}

	/// <summary>
	/// Builds a string from a zero-terminated byte string. The size and capacity words at 16 and 20
	/// are zeroed first, so tidyString sees an empty object that owns nothing. The length is then
	/// counted by scanning for the terminator, and the bytes are passed to assignString. For "abc"
	/// the scan stops at offset 3, giving length 3. _Ptr must not be null, because its first byte
	/// is read.
	/// </summary>
	internal static unsafe std.basic_string* constructString(std.basic_string* t, sbyte* _Ptr)
	{
		*(int*)((byte*)t + 16) = 0;
		*(int*)((byte*)t + 20) = 0;
		tidyString(t, false, 0u);
		uint length;
		// The do-while below starts checking at the second byte, so the empty string has to be
		// handled here.
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			sbyte* end = _Ptr;
			do
			{
				end++;
			}
			while (*end != 0);
			// The pointer difference is the number of bytes before the terminator.
			length = (uint)(end - _Ptr);
		}

		assignString(t, _Ptr, length);
		return t;
	}

	/// <summary>
	/// Passes true to tidyString, unlike constructString, so the storage the string owns is
	/// released.
	/// </summary>
	internal static unsafe void destroyString(std.basic_string* t)
	{
		tidyString(t, true, 0u);
	}

	internal static unsafe void destroyVector(std.ar* t)
	{
		tidyVector(t);
	}

	internal static unsafe void destroyVector(std.at* t)
	{
		tidyVector(t);
	}

	/// <summary>
	/// A vector whose first-element word is zero owns no block and is left alone. Otherwise its
	/// iterators are orphaned before the block is freed, and the first, last and end words at 0, 4
	/// and 8 are zeroed, so a second call finds nothing to free.
	/// </summary>
	internal static unsafe void tidyVector(std.ar* t)
	{
		if (*(int*)t != 0)
		{
			orphanAll((std._Container_base0*)t);
			delete((void*)*(int*)t);
			*(int*)t = 0;
			*(int*)((byte*)t + 4) = 0;
			*(int*)((byte*)t + 8) = 0;
		}
	}

	/// <summary>
	/// Same steps as the std.ar overload, applied to the std.at layout.
	/// </summary>
	internal static unsafe void tidyVector(std.at* t)
	{
		if (*(int*)t != 0)
		{
			orphanAll((std._Container_base0*)t);
			delete((void*)*(int*)t);
			*(int*)t = 0;
			*(int*)((byte*)t + 4) = 0;
			*(int*)((byte*)t + 8) = 0;
		}
	}

	/// <summary>
	/// Turns timeLeft, a count of seconds, into three digit textures: minutes, tens of seconds and
	/// seconds. For 95 the boxes get 1, 3 and 5, reading 1:35. For 125 they get 2, 0 and 5.
	/// </summary>
	internal static void updateTimeTextures()
	{
		// Minutes digit: 120 or more shows 2, 60 to 119 shows 1, and below 60 shows 0.
		if (timeLeft >= 120)
		{
			numBox1TextID = number2TextID;
		}
		else if (timeLeft < 60)
		{
			numBox1TextID = number0TextID;
		}
		else
		{
			numBox1TextID = number1TextID;
		}

		// Tens-of-seconds digit. Each pair of ranges covers the same position in the first and the
		// second minute, so 110 to 119 and 50 to 59 both show 5. Any value outside every range,
		// such as 60 to 69 or 0 to 9, shows 0.
		if ((timeLeft >= 110 && timeLeft < 120) || (timeLeft >= 50 && timeLeft < 60))
		{
			numBox2TextID = number5TextID;
		}
		else if ((timeLeft >= 100 && timeLeft < 110) || (timeLeft >= 40 && timeLeft < 50))
		{
			numBox2TextID = number4TextID;
		}
		else if ((timeLeft >= 90 && timeLeft < 100) || (timeLeft >= 30 && timeLeft < 40))
		{
			numBox2TextID = number3TextID;
		}
		else if ((timeLeft >= 80 && timeLeft < 90) || (timeLeft >= 20 && timeLeft < 30))
		{
			numBox2TextID = number2TextID;
		}
		else if ((timeLeft >= 70 && timeLeft < 80) || (timeLeft >= 10 && timeLeft < 20))
		{
			numBox2TextID = number1TextID;
		}
		else
		{
			numBox2TextID = number0TextID;
		}

		// Seconds digit, taken from the remainder. A negative timeLeft gives a negative remainder,
		// which falls to the default and shows 0.
		switch (timeLeft % 10)
		{
			case 9:
				numBox3TextID = number9TextID;
				break;
			case 8:
				numBox3TextID = number8TextID;
				break;
			case 7:
				numBox3TextID = number7TextID;
				break;
			case 6:
				numBox3TextID = number6TextID;
				break;
			case 5:
				numBox3TextID = number5TextID;
				break;
			case 4:
				numBox3TextID = number4TextID;
				break;
			case 3:
				numBox3TextID = number3TextID;
				break;
			case 2:
				numBox3TextID = number2TextID;
				break;
			case 1:
				numBox3TextID = number1TextID;
				break;
			default:
				numBox3TextID = number0TextID;
				break;
		}
	}

	/// <summary>
	/// GLFW error callback that writes the description to the C runtime's standard error stream,
	/// the third 32-byte entry of the table that __iob_func returns. The error code is not printed.
	/// </summary>
	internal static unsafe void errorCallback(int error, sbyte* description)
	{
		fputs(description, (_iobuf*)((byte*)__iob_func() + 64));
	}

	/// <summary>
	/// GLFW key callback. In GLFW, action 1 is a press and 0 a release; repeats are ignored. Arrow
	/// presses set the matching flag and releases clear it, and moveDolphin reads the flags on
	/// every update. Escape and Enter act only on a press.
	/// </summary>
	internal static unsafe void keyCallback(GLFWwindow* window, int key, int scancode, int action, int mods)
	{
		if (action == 1)
		{
			// In GLFW, 256 is Escape, 257 is Enter, and 262 to 265 are Right, Left, Down and Up.
			// Escape closes the window from the main menu and returns to the menu from anywhere
			// else; Enter starts the game only from the main menu.
			if (key == 256)
			{
				if (InMainMenu)
				{
					glfwSetWindowShouldClose(window, 1);
				}
				else
				{
					LaunchMenu();
				}
			}
			else if (key == 257)
			{
				if (InMainMenu)
				{
					PlayGame();
				}
			}
			else if (key == 263)
			{
				keyLeft = true;
			}
			else if (key == 262)
			{
				keyRight = true;
			}
			else if (key == 265)
			{
				keyUp = true;
			}
			else if (key == 264)
			{
				keyDown = true;
			}
		}
		else if (action == 0)
		{
			if (key == 263)
			{
				keyLeft = false;
			}
			else if (key == 262)
			{
				keyRight = false;
			}
			else if (key == 265)
			{
				keyUp = false;
			}
			else if (key == 264)
			{
				keyDown = false;
			}
		}
	}

	/// <summary>
	/// Switches to the main menu. Every other scene flag is cleared, the camera translation goes
	/// back to the origin, the Y and Z rotations are zeroed and rotX is set to -3.
	/// </summary>
	internal static void LaunchMenu()
	{
		InMainMenu = true;
		InVictoryScene = false;
		InGameOverScene = false;
		InCredits = false;
		tranX = 0f;
		tranY = 0f;
		tranZ = 0f;
		rotY = 0f;
		rotX = -3f;
		rotZ = 0f;
	}

	/// <summary>
	/// Per-frame dolphin physics, with every rate scaled by timePassed in seconds. The arrow flags
	/// drive turn speed, tilt and forward speed, which are stored in the dolphin object at fixed
	/// offsets. Heading and position are then integrated, the camera, sky and sun follow, and the
	/// bob and splash are driven from the speed. Does nothing in the main menu or the credits.
	/// </summary>
	internal static unsafe void moveDolphin(double timePassed)
	{
		if (!InMainMenu && !InCredits)
		{
			// Each rate is per second times the elapsed seconds. At 0.016 s per frame, speed rises
			// by 8.8 and turn speed by about 4.5 per frame.
			float reverseAcceleration = (float)(timePassed * 200d);
			float forwardAcceleration = (float)(timePassed * 550d);
			float turnAcceleration = (float)(timePassed * 280d);
			float speedDeceleration = (float)(timePassed * 130d);
			float tiltDeceleration = (float)(timePassed * 80d);
			float tiltAcceleration = (float)(timePassed * 70d);
			// Offsets inside the dolphin object: 76 heading in degrees, 80 tilt, 96 X, 104 Z, 108
			// speed and 112 turn speed. The bob fields start at 116.
			byte* dolphinData = (byte*)dolphin;
			float* turnSpeed = (float*)(dolphinData + 112);
			float* tilt = (float*)(dolphinData + 80);
			float* speed = (float*)(dolphinData + 108);
			float* heading = (float*)(dolphinData + 76);
			bool steering = false;
			// The victory and game-over scenes drop every held key, so the dolphin slows to a stop
			// through the decay steps below.
			if (InGameOverScene || InVictoryScene)
			{
				keyLeft = false;
				keyRight = false;
				keyUp = false;
				keyDown = false;
			}
			else
			{
				// Left turns positive and right negative, but the two swap while Down is held. The
				// limit of 80 is checked before adding, so a single step can go slightly past it.
				if ((keyLeft && !keyDown) || (keyRight && keyDown))
				{
					if (*turnSpeed < 80f)
					{
						*turnSpeed = *turnSpeed + turnAcceleration;
					}
				}

				if ((keyRight && !keyDown) || (keyLeft && keyDown))
				{
					if (*turnSpeed > -80f)
					{
						*turnSpeed = *turnSpeed - turnAcceleration;
					}
				}

				// Tilt moves toward -25 when turning left and +25 when turning right. Only Left or
				// Right counts as steering, so holding Down alone still lets turn speed and tilt
				// decay.
				if (keyLeft)
				{
					if (*tilt > -25f)
					{
						*tilt = *tilt - tiltAcceleration;
					}

					steering = true;
				}
				else if (keyRight)
				{
					if (*tilt < 25f)
					{
						*tilt = *tilt + tiltAcceleration;
					}

					steering = true;
				}
			}

			// Without steering, turn speed and tilt ease toward zero by one step each, never
			// overshooting, and snap to zero once within 0.01. Turn speed decays at the turn rate
			// of 280 per second, tilt at 80.
			if (!steering)
			{
				if (*turnSpeed > 0.01)
				{
					*turnSpeed = *turnSpeed - (turnAcceleration < *turnSpeed ? turnAcceleration : *turnSpeed);
				}
				else if (*turnSpeed < -0.01)
				{
					*turnSpeed = *turnSpeed + (turnAcceleration < -*turnSpeed ? turnAcceleration : -*turnSpeed);
				}
				else
				{
					*turnSpeed = 0f;
				}

				if (*tilt > 0.01)
				{
					*tilt = *tilt - (tiltDeceleration < *tilt ? tiltDeceleration : *tilt);
				}
				else if (*tilt < -0.01)
				{
					*tilt = (tiltDeceleration < -*tilt ? tiltDeceleration : -*tilt) + *tilt;
				}
				else
				{
					*tilt = 0f;
				}
			}

			// Up accelerates toward about 250, checked before adding. Without Up, positive speed
			// drains at 130 per second but not below 0. Down pushes toward about -40 at 200 per
			// second, and without it negative speed recovers toward 0. Holding both applies both
			// changes in the same frame.
			if (keyUp)
			{
				if (*speed <= 250f)
				{
					*speed = *speed + forwardAcceleration;
				}
			}
			else if (*speed > 0f)
			{
				*speed = *speed - (speedDeceleration < *speed ? speedDeceleration : *speed);
			}

			if (keyDown)
			{
				if (*speed >= -40f)
				{
					*speed = *speed - reverseAcceleration;
				}
			}
			else if (*speed < 0f)
			{
				*speed = *speed + (speedDeceleration < -*speed ? speedDeceleration : -*speed);
			}

			// speedRatio is 1 at speed 250 and 0.16 at -40. Turning always runs at least at half
			// strength, so the dolphin can turn while stopped: turn speed 80, speed 0 and 0.5 s
			// give a 20 degree turn.
			float speedRatio = Math.Abs((float)(*speed / 250d));
			float turnFactor = 0.5 > speedRatio ? 0.5f : speedRatio;
			float turnAmount = (float)(*turnSpeed * timePassed * turnFactor);
			// Camera yaw changes by the same amount as the heading but in the opposite direction,
			// keeping the two in step.
			rotY = rotY - turnAmount;
			*heading = turnAmount + *heading;
			// Heading 0 moves along +Z and heading 90 along +X. At speed 250 and 0.016 s, each
			// step is 4 units.
			float deltaZ = (float)(Math.Cos(*heading * Math.PI / 180d) * *speed * timePassed);
			float deltaX = (float)(Math.Sin(*heading * Math.PI / 180d) * *speed * timePassed);
			float newZ = *(float*)(dolphinData + 104) + deltaZ;
			float newX = *(float*)(dolphinData + 96) + deltaX;
			float distance = (float)Math.Sqrt(pow(newX, 2) + pow(newZ, 2));
			// The move is applied only if the new position is within 770 units of the origin.
			// Otherwise the dolphin stays put this frame, while heading and camera yaw still
			// change.
			if (distance < 770f)
			{
				// The camera translation moves along rotY, and the sky and sun shift by the
				// dolphin's own delta, so they keep a fixed offset from it.
				double angle = rotY * Math.PI / 180d;
				tranZ = (float)(Math.Cos(angle) * *speed * timePassed + tranZ);
				tranX = (float)(tranX - Math.Sin(angle) * *speed * timePassed);
				*(float*)(dolphinData + 104) += deltaZ;
				*(float*)(dolphinData + 96) += deltaX;
				*(float*)((byte*)sky + 104) += deltaZ;
				*(float*)((byte*)sky + 96) += deltaX;
				*(float*)((byte*)sun + 104) += deltaZ;
				*(float*)((byte*)sun + 96) += deltaX;
			}

			// Bob fields at 116 to 132: mid height, amplitude, period, the bob clock at 128, and
			// the peak angle. They are reset to resting values on every call and then scaled, so
			// nothing builds up between frames.
			float* bobSize = (float*)(dolphinData + 120);
			float* bobMid = (float*)(dolphinData + 116);
			float* bobPeriod = (float*)(dolphinData + 124);
			float* bobAngle = (float*)(dolphinData + 132);
			*bobSize = 0.4f;
			*bobMid = -16.3f;
			*bobPeriod = 2.5f;
			*bobAngle = 2.5f;
			// Only forward or zero speed scales the bob; reversing keeps the resting motion. At
			// full speed the amplitude becomes 5.4, the mid height -14.3, the period 1.25 s and
			// the peak angle 15.5.
			if (*speed >= 0f)
			{
				*bobSize = (float)(speedRatio * 5d + *bobSize);
				*bobMid = (float)(speedRatio * 2d + *bobMid);
				*bobPeriod = (float)(*bobPeriod - speedRatio * 1.25);
				*bobAngle = (float)(speedRatio * 13d + *bobAngle);
			}

			float period = *bobPeriod;
			// The splash moment is 58 percent of the way through each bob cycle, which is 0.725 s
			// at the full-speed period of 1.25 s.
			float splashTime = (float)(period * 0.58);
			// Read before bob advances the clock, so comparing the old and new clock values finds
			// the frame in which the splash moment was crossed.
			float previousBobTime = *(float*)(dolphinData + 128);
			bob((DrawObject*)dolphin, timePassed, *bobMid, *bobSize, *bobAngle, period);
			if (previousBobTime < splashTime && *(float*)(dolphinData + 128) > splashTime)
			{
				// A splash needs more than 75 percent of full speed and no splash sound already
				// playing. The splash object takes the dolphin's X, Z and heading, and its
				// animation restarts from frame 0.
				if (!splashSoundPlaying && speedRatio > 0.75f)
				{
					playSplashSound();
					byte* splashData = (byte*)splash;
					*(float*)(splashData + 96) = *(float*)(dolphinData + 96);
					*(float*)(splashData + 104) = *(float*)(dolphinData + 104);
					*(float*)(splashData + 76) = *(float*)(dolphinData + 76);
					restartAnimation(splashAnimation);
				}
			}
		}
	}

	/// <summary>
	/// Eases an object toward a sine swim motion. The clock at offset 128 advances by timePassed
	/// and wraps by one period, and the phase is the clock's fraction of the period in radians. The
	/// height at 100 and the angle at 72 each move 7 percent of the way to their targets per call.
	/// A period of zero or less leaves the object unchanged.
	/// </summary>
	internal static unsafe void bob(DrawObject* @object, double timePassed, float bobbMid, float bobbSize, float bobbAngle, float bobbPeriod)
	{
		if (!(bobbPeriod <= 0f))
		{
			float* bobTime = (float*)((byte*)@object + 128);
			float time = (float)(*bobTime + timePassed);
			*bobTime = time;
			// Example: with period 2.5, clock 2.4 and a step of 0.3, the clock reaches 2.7 and
			// wraps to 0.2.
			if (time > bobbPeriod)
			{
				*bobTime = time - bobbPeriod;
			}

			float phase = (float)(*bobTime / (double)bobbPeriod * 2d * Math.PI);
			float* height = (float*)((byte*)@object + 100);
			float currentHeight = *height;
			// The height aims at mid plus sin(phase) times size, and the angle aims at minus
			// cos(phase) times bobbAngle, a quarter cycle out of step with the height. The easing
			// applies per call, not per second, so how smooth it is depends on how often this is
			// called.
			float targetHeight = (float)((float)Math.Sin(phase) * (double)bobbSize + bobbMid);
			*height = (float)((targetHeight - (double)currentHeight) * 0.07f + currentHeight);
			float* angle = (float*)((byte*)@object + 72);
			float currentAngle = *angle;
			float targetAngle = (float)((float)Math.Cos(phase) * (double)bobbAngle * -1d);
			*angle = (float)((targetAngle - (double)currentAngle) * 0.07f + currentAngle);
		}
	}

	/// <summary>
	/// Chooses the heads texture by counting down from score: score n selects heads(14 - n)TextID,
	/// so 0 gives heads14 and 5 gives heads9. A score of 14 or more, or a negative score, falls to
	/// heads0.
	/// </summary>
	internal static void updateSwimmerHeads()
	{
		switch (score)
		{
			case 0:
				headsBoxTextID = heads14TextID;
				break;
			case 1:
				headsBoxTextID = heads13TextID;
				break;
			case 2:
				headsBoxTextID = heads12TextID;
				break;
			case 3:
				headsBoxTextID = heads11TextID;
				break;
			case 4:
				headsBoxTextID = heads10TextID;
				break;
			case 5:
				headsBoxTextID = heads9TextID;
				break;
			case 6:
				headsBoxTextID = heads8TextID;
				break;
			case 7:
				headsBoxTextID = heads7TextID;
				break;
			case 8:
				headsBoxTextID = heads6TextID;
				break;
			case 9:
				headsBoxTextID = heads5TextID;
				break;
			case 10:
				headsBoxTextID = heads4TextID;
				break;
			case 11:
				headsBoxTextID = heads3TextID;
				break;
			case 12:
				headsBoxTextID = heads2TextID;
				break;
			case 13:
				headsBoxTextID = heads1TextID;
				break;
			default:
				headsBoxTextID = heads0TextID;
				break;
		}
	}

	/// <summary>
	/// Integer power by repeated squaring: each set bit of |_Y| multiplies the current square into
	/// the result. For 3 to the 5th, the bits 101 first give 3, then the square 81 is multiplied
	/// in, giving 243. _Y of 0 returns 1, and a negative _Y returns the reciprocal, so 2 to the -2
	/// gives 0.25.
	/// </summary>
	internal static float pow(float _X, int _Y)
	{
		uint exponent = _Y >= 0 ? (uint)_Y : (uint)(-_Y);
		float result = 1f;
		while (true)
		{
			if ((exponent & 1u) != 0u)
			{
				result = result * _X;
			}

			exponent >>= 1;
			// Stopping before the next squaring avoids one extra multiplication after the last
			// bit.
			if (exponent == 0u)
			{
				break;
			}

			_X = _X * _X;
		}

		return _Y < 0 ? (float)(1d / result) : result;
	}

	internal static unsafe void pi(std.aq* A_0)
	{
	}

	/// <summary>
	/// Takes the sub-object at offset 112 of t and passes it to pt, then, viewed as a basic_ios, to
	/// ui, in that order.
	/// </summary>
	internal static unsafe void pp(std.bx* t)
	{
		std.bx* streamBuffer = (std.bx*)((byte*)t + 112);
		pt(streamBuffer);
		ui((std.basic_ios*)streamBuffer);
	}

	/// <summary>
	/// Appends an int to a vector whose first, last and end words sit at 0, 4 and 8. If _Val points
	/// into the vector's own elements, its index is saved before growVector, which may move the
	/// storage, and the value is then read from the new block. Otherwise the value is read through
	/// _Val directly. Growth happens only when last equals end.
	/// </summary>
	internal static unsafe void pushBack(std.at* t, int* _Val)
	{
		uint last = (uint)*(int*)((byte*)t + 4);
		// Tests first <= _Val < last. With first at 0x1000 and _Val at 0x1008, the index is 8 >> 2
		// = 2.
		if (!((nuint)_Val >= last) && !((uint)*(int*)t > (nuint)_Val))
		{
			nint index = ((nint)_Val - *(int*)t) >> 2;
			if ((int)last == *(int*)((byte*)t + 8))
			{
				growVector(t, 1u);
			}

			// Rebuilt from the first pointer read after any growth.
			int* source = (int*)(index * 4 + *(int*)t);
			int* destination = (int*)*(int*)((byte*)t + 4);
			// A null destination skips the write, but last still advances by one 4-byte element.
			if (destination != null)
			{
				*destination = *source;
			}

			*(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
		}
		else
		{
			if ((int)last == *(int*)((byte*)t + 8))
			{
				growVector(t, 1u);
			}

			int* destination = (int*)*(int*)((byte*)t + 4);
			if (destination != null)
			{
				*destination = *_Val;
			}

			*(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
		}
	}

	/// <summary>
	/// The FILE pointer sits at offset 80, and a filebuf without an open file takes no lock. Each
	/// call must be paired with unlockFile on the same filebuf.
	/// </summary>
	internal static unsafe void lockFile(std.basic_filebuf* t)
	{
		uint file = (uint)*(int*)((byte*)t + 80);
		if (file != 0u)
		{
			_lock_file((_iobuf*)file);
		}
	}

	internal static unsafe void unlockFile(std.basic_filebuf* t)
	{
		uint file = (uint)*(int*)((byte*)t + 80);
		if (file != 0u)
		{
			_unlock_file((_iobuf*)file);
		}
	}

	/// <summary>
	/// If reading is currently from the one-byte putback slot at offset 68, switches the get area
	/// back to the range that setBack saved at 56 and 60, with the read position at the saved end.
	/// </summary>
	internal static unsafe void resetBack(std.basic_filebuf* t)
	{
		if ((nint)eback((std.basic_streambuf*)t) == (nint)((byte*)t + 68))
		{
			int end = *(int*)((byte*)t + 60);
			setg((std.basic_streambuf*)t, (sbyte*)*(int*)((byte*)t + 56), (sbyte*)end, (sbyte*)end);
		}
	}

	/// <summary>
	/// Switches reading to the one-byte slot at 68, so the next read returns the byte stored there.
	/// The current get area is saved at 56 and 60 only when it is not already the slot, so a second
	/// call does not overwrite the saved range with the slot itself.
	/// </summary>
	internal static unsafe void setBack(std.basic_filebuf* t)
	{
		sbyte* buffer = (sbyte*)((byte*)t + 68);
		if ((nint)eback((std.basic_streambuf*)t) != (nint)buffer)
		{
			*(int*)((byte*)t + 56) = (int)eback((std.basic_streambuf*)t);
			*(int*)((byte*)t + 60) = (int)egptr((std.basic_streambuf*)t);
		}

		setg((std.basic_streambuf*)t, buffer, buffer, (sbyte*)((byte*)t + 69));
	}

	/// <summary>
	/// Puts one character back, trying the cheaper ways first. It steps gptr back when the previous
	/// byte matches or _Meta is -1 (end of file). Next it tries ungetc on the FILE when no
	/// conversion object is set at 64. Last it uses the one-byte slot through setBack. Returns the
	/// character, 0 for a stepped-back -1, or -1 when nothing worked.
	/// </summary>
	internal static unsafe int putBack(std.basic_filebuf* t, int _Meta)
	{
		if (gptr((std.basic_streambuf*)t) != null && (nuint)eback((std.basic_streambuf*)t) < (nuint)gptr((std.basic_streambuf*)t))
		{
			// The previous byte is compared as unsigned, so characters above 127 match _Meta,
			// which lies in 0 to 255.
			if (-1 == _Meta || (byte)gptr((std.basic_streambuf*)t)[-1] == _Meta)
			{
				decrementGptr((std.basic_streambuf*)t);
				return _Meta == -1 ? 0 : _Meta;
			}
		}

		uint file = (uint)*(int*)((byte*)t + 80);
		if (file != 0u && -1 != _Meta)
		{
			// The cast keeps the value passed to ungetc to a single byte, so it cannot be read as
			// end of file.
			if (*(int*)((byte*)t + 64) == 0 && ungetc((byte)_Meta, (_iobuf*)file) != -1)
			{
				return _Meta;
			}

			sbyte* buffer = (sbyte*)((byte*)t + 68);
			// If gptr already points at the slot, the slot is in use, so a second character cannot
			// be stored and -1 is returned.
			if ((nint)gptr((std.basic_streambuf*)t) != (nint)buffer)
			{
				*buffer = (sbyte)_Meta;
				setBack(t);
				return _Meta;
			}

			return -1;
		}

		return -1;
	}

	/// <summary>
	/// Changes the FILE's buffering and rebinds the filebuf to it. A null buffer with count 0
	/// requests mode 4, which the Microsoft C runtime treats as unbuffered; anything else requests
	/// mode 0, full buffering. Returns t on success, or null when no file is open or setvbuf fails.
	/// </summary>
	internal static unsafe std.basic_streambuf* setBuffer(std.basic_filebuf* t, sbyte* _Buffer, long _Count)
	{
		uint file = (uint)*(int*)((byte*)t + 80);
		if (file != 0u)
		{
			int mode = (_Buffer == null && _Count == 0L) ? 4 : 0;
			if (setvbuf((_iobuf*)file, _Buffer, mode, (uint)_Count) == 0)
			{
				// Runs initFilebuf again with the open-file mode on the same FILE, so the stream
				// buffer pointers are set up again after setvbuf.
				initFilebuf(t, (_iobuf*)*(int*)((byte*)t + 80), std.basic_filebuf._Initfl._Openfl);
				return (std.basic_streambuf*)t;
			}
		}

		return null;
	}

	/// <summary>
	/// Gets the codecvt facet from _Loc. If it never converts, offset 64 is set to 0, which putBack
	/// reads as no conversion. Otherwise the facet pointer is stored there and the stream buffer
	/// pointers are reset.
	/// </summary>
	internal static unsafe void initConversion(std.basic_filebuf* t, std.locale* _Loc)
	{
		std.codecvt* codecvt = useCodecvt(_Loc);
		if (alwaysNoconv((std.codecvt_base*)codecvt))
		{
			*(int*)((byte*)t + 64) = 0;
			return;
		}

		*(int*)((byte*)t + 64) = (int)codecvt;
		initStreambuf((std.basic_streambuf*)t);
	}

	/// <summary>
	/// Binds the filebuf to _File. The byte at 76 records whether _Which is _Openfl, and the byte
	/// at 69 is cleared. The stream pointers are reset, and for a non-null file both the get and
	/// put areas point at the FILE's buffer fields at offsets 8, 0 and 4. The file goes to 80, ju
	/// to 72, and the conversion pointer at 64 is cleared.
	/// </summary>
	internal static unsafe void initFilebuf(std.basic_filebuf* t, _iobuf* _File, std.basic_filebuf._Initfl _Which)
	{
		*(sbyte*)((byte*)t + 76) = (sbyte)((_Which == std.basic_filebuf._Initfl._Openfl) ? 1 : 0);
		*(sbyte*)((byte*)t + 69) = 0;
		initStreambuf((std.basic_streambuf*)t);
		if (_File != null)
		{
			sbyte** bufferBase = (sbyte**)((byte*)_File + 8);
			int* bufferCount = (int*)((byte*)_File + 4);
			initStreambuf((std.basic_streambuf*)t, bufferBase, (sbyte**)_File, bufferCount, bufferBase, (sbyte**)_File, bufferCount);
		}

		*(int*)((byte*)t + 80) = (int)_File;
		*(int*)((byte*)t + 72) = ju;
		*(int*)((byte*)t + 64) = 0;
	}

	/// <summary>
	/// Stores _Parg in the first word of t and returns t; _Pstring is not read.
	/// </summary>
	internal static unsafe std.bo* qt(std.bo* t, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)t = (int)(void*)_Parg;
		return t;
	}

	/// <summary>
	/// True when no DLL entry reason is recorded (all bits set), or when the recorded reason is
	/// neither 1 nor 0, the Windows values for process attach and process detach.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool notInProcessAttachOrDetach()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}

		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	/// <summary>
	/// Reports a failure that happened while cleaning up after a failed load, carrying both the
	/// first exception and the later one.
	/// </summary>
	internal static void throwNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void throwModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void throwModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// domainUnload is added through this by registerUnloadEvents.
	/// </summary>
	internal static void registerModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Copies a native GUID field by field: the 32-bit Data1, the 16-bit fields at 4 and 6, then
	/// the eight bytes from 8 to 15, in the Guid constructor's argument order.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Guid toGuid(_GUID* guid)
	{
		return new Guid((uint)*(int*)guid,
			*(ushort*)((byte*)guid + 4),
			*(ushort*)((byte*)guid + 6),
			*((byte*)guid + 8),
			*((byte*)guid + 9),
			*((byte*)guid + 10),
			*((byte*)guid + 11),
			*((byte*)guid + 12),
			*((byte*)guid + 13),
			*((byte*)guid + 14),
			*((byte*)guid + 15));
	}

	/// <summary>
	/// Returns 0; the cookie is not read.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int doNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Initialization is needed when rg() holds and lk is false, or when native code is present,
	/// initializedNative is false and the native startup state is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool needsInitialization()
	{
		if ((rg() && !lk) || (hasNative() && !initializedNative && __native_startup_state == __enative_startup_state.uninitialized))
		{
			return true;
		}

		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool rj()
	{
		return ll;
	}

	/// <summary>
	/// Each of these small methods resets one module field: rl and rm zero initialized and
	/// uninitialized, rn clears kx, and ro, rp, rq and rr set lf, la, li and kv to NotInitialized.
	/// </summary>
	internal static void rl()
	{
		initialized = 0;
	}

	internal static void rm()
	{
		uninitialized = 0;
	}

	internal static void rn()
	{
		kx = false;
	}

	internal static void ro()
	{
		lf = CrtImplementationDetails.Progress.State.NotInitialized;
	}

	internal static void rp()
	{
		la = CrtImplementationDetails.Progress.State.NotInitialized;
	}

	internal static void rq()
	{
		li = CrtImplementationDetails.Progress.State.NotInitialized;
	}

	internal static void rr()
	{
		kv = CrtImplementationDetails.Progress.State.NotInitialized;
	}

	/// <summary>
	/// The message is stored before rk is called, so if rk throws, the handle names this step.
	/// initializeLanguageSupport reports whatever text the handle holds when it catches the
	/// exception.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void initializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* t)
	{
		assignGcroot((gcroot*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		rk();
	}

	/// <summary>
	/// Same pattern as the step above: the message names this step, then domainUnload is registered
	/// as an uninitialization handler.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void registerUnloadEvents(CrtImplementationDetails.LanguageSupport* t)
	{
		assignGcroot((gcroot*)t, "The C++ module failed to load during registration for the unload events.\n");
		registerModuleUninitializer(domainUnload);
	}

	[SecurityCritical]
	internal static void runAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears lk. Only when lq is set does it call _cexit, mark the native
	/// startup state uninitialized again and clear lq. Then it clears initializedNative and returns
	/// 0.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int uninitializeDefaultDomain(void* cookie)
	{
		_exit_callback();
		lk = false;
		if (lq)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.uninitialized;
			lq = false;
		}

		initializedNative = false;
		return 0;
	}

	/// <summary>
	/// Runs when a domain unloads. initialized must be nonzero, and Interlocked.Exchange lets only
	/// the first caller through, so repeated or concurrent events do the work once. The domain
	/// count is decremented and runAppExitCallback runs; sb is called only by the domain that
	/// brings the count to zero.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void domainUnload(object source, EventArgs arguments)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref allDomainsCount) == 0;
			runAppExitCallback();
			if (lastDomain)
			{
				sb();
			}
		}
	}

	/// <summary>
	/// Reverses the domain count taken in initializeLanguageSupport after a failed load, running
	/// the exit callback and sb the same way domainUnload does. Any exception raised here is
	/// rethrown wrapped together with innerException, so the first failure is kept; the second
	/// catch handles throws that are not an Exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void cleanup(CrtImplementationDetails.LanguageSupport* t, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref allDomainsCount) == 0;
			runAppExitCallback();
			if (lastDomain)
			{
				sb();
			}
		}
		catch (Exception nestedException)
		{
			throwNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			throwNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that holds the current failure message; destroyLanguageSupport frees
	/// it.
	/// </summary>
	[SecurityCritical]
	internal static unsafe CrtImplementationDetails.LanguageSupport* constructLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		constructGcroot((gcroot*)t);
		return t;
	}

	[SecurityCritical]
	internal static unsafe void destroyLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		destroyGcroot((gcroot*)t);
	}

	/// <summary>
	/// Load sequence: set the generic failure text, count this domain, then call ry. The empty try
	/// with a finally forms a constrained region, whose finally cannot be interrupted by a thread
	/// abort, so the increment and the flag are set together. On failure, cleanup runs only if the
	/// count was taken, and a ModuleLoadException carries the handle's current text.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void initializeLanguageSupport(CrtImplementationDetails.LanguageSupport* t)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			assignGcroot((gcroot*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref allDomainsCount);
				flag = true;
			}
			ry(t);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				cleanup(t, innerException);
			}

			throwModuleLoadException(gcrootTarget((gcroot*)t), innerException);
		}
		catch
		{
			if (flag)
			{
				cleanup(t, null);
			}

			throwModuleLoadException(gcrootTarget((gcroot*)t), null);
		}
	}

	/// <summary>
	/// Stores the new handle as an int in the first word; its target starts out null.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe gcroot* constructGcroot(gcroot* t)
	{
		*(int*)t = (int)(nint)GCHandle.Alloc(null);
		return t;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void destroyGcroot(gcroot* t)
	{
		// Rebuilds the handle from the stored int, frees it and zeroes the word, so the gcroot
		// must not be used after this.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)t);
		handle.Free();
		*(int*)t = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe gcroot* assignGcroot(gcroot* t, string message)
	{
		// Changes only the target; the handle value stays the same, so every holder of it sees the
		// new text.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)t);
		handle.Target = message;
		return t;
	}

	[SecuritySafeCritical]
	internal static unsafe string gcrootTarget(gcroot* t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)t);
		return (string)handle.Target;
	}

	/// <summary>
	/// Returns the boxed GCHandle for the lock object, or null when lockHandle is unset.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ValueType getLockHandle()
	{
		if (lockHandle != null)
		{
			return GCHandle.FromIntPtr(new IntPtr(lockHandle));
		}

		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void createLock(object value)
	{
		lockHandle = null;
		storeLock(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool lockExists()
	{
		return getLock() != null;
	}

	/// <summary>
	/// The first reference creates the lock and sets the count to 0 before the increment, leaving
	/// it at 1. Later calls only increment.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void addLockReference()
	{
		if (!lockExists())
		{
			createLock(new object());
			lockReferenceCount = 0;
		}

		lockReferenceCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void releaseLockReference()
	{
		// When the count drops back to 0 the lock is destroyed, and the next addLockReference
		// creates a new one.
		lockReferenceCount--;
		if (lockReferenceCount == 0)
		{
			destroyLock();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void enterLock()
	{
		Monitor.Enter(getLock());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void exitLock()
	{
		Monitor.Exit(getLock());
	}

	/// <summary>
	/// Enters the lock only if it exists and reports whether it did; a true result must be paired
	/// with tryExitLock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tryEnterLock()
	{
		bool result = false;
		if (lockExists())
		{
			enterLock();
			result = true;
		}

		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool tryExitLock()
	{
		bool result = false;
		if (lockExists())
		{
			exitLock();
			result = true;
		}

		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool initializeLock()
	{
		addLockReference();
		return lockExists();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void terminateLock()
	{
		releaseLockReference();
	}

	/// <summary>
	/// Appends func to an exit list whose begin and end are stored encoded and whose capacity is
	/// counted in 4-byte entries. Under the lock it decodes both ends, grows the block when full,
	/// stores func at the end and encodes both pointers again. Returns 0 on success and -1 for a
	/// null func, a missing lock or a failed allocation.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int _atexit_helper(
		delegate*<void> func,
		uint* __pexit_list_size,
		delegate*<void>** __ponexitend_e,
		delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}

		if (tryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					int usedBytes = (int)((byte*)end - (byte*)begin);
					// The list is full once the entries in use reach capacity: with capacity 32
					// and 128 bytes used, 31 < 32 triggers growth.
					if (*__pexit_list_size - 1 < (uint)usedBytes >> 2)
					{
						try
						{
							uint currentBytes = *__pexit_list_size * 4;
							// The block doubles until it reaches 2048 bytes, then grows by 2048
							// bytes at a time: 32 entries become 64, and 512 become 1024. The
							// capacity in entries grows by the same amount, at most 512.
							uint growBytes = (currentBytes < 2048u) ? currentBytes : 2048u;
							// ReAllocHGlobal may move the block, so end is rebuilt from the saved
							// byte count.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(currentBytes + growBytes)));
							end = (delegate*<void>*)((byte*)block.ToPointer() + usedBytes);
							begin = (delegate*<void>*)block.ToPointer();
							uint size = *__pexit_list_size;
							*__pexit_list_size = size + ((512u < size) ? 512u : size);
						}
						catch (OutOfMemoryException)
						{
							// If the larger block cannot be allocated, a second attempt asks for
							// just two more entries. If that also fails, the outer catch ends the
							// call with -1 and the list unchanged.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 8)));
							end = (delegate*<void>*)((byte*)block.ToPointer() + usedBytes);
							begin = (delegate*<void>*)block.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 2;
						}
					}

					*end = func;
					end++;
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released whether the append succeeded or not.
				tryExitLock();
			}
		}

		return registered != null ? 0 : -1;
	}

	/// <summary>
	/// Creates the per-process exit list: 128 bytes hold 32 entries of 4 bytes, and begin and end
	/// start equal, meaning empty, both encoded. Returns 1 on success and 0 when the lock could not
	/// be set up.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (initializeLock())
		{
			__onexitbegin_m = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}

		return result;
	}

	/// <summary>
	/// Same setup for the application-domain list, except that it returns 1 even when the lock is
	/// unavailable, leaving the list fields as they were.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		if (initializeLock())
		{
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token in this module, resolves it to a method and
	/// returns that method's native entry address.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> resolveMethodToken(delegate*<void*> methodToken)
	{
		ModuleHandle module = getThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = module.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// Frees every registered facet node. The head moves on before the old node is passed to ta and
	/// deleted, so the list never points at freed memory. facetList is null afterwards.
	/// </summary>
	internal static unsafe void tidyFacets(std._Fac_tidy_reg_t* t)
	{
		if (facetList != null)
		{
			do
			{
				std._Fac_node* ptr = facetList;
				facetList = *(std._Fac_node**)facetList;
				ta(ptr);
				delete(ptr);
			}
			while (facetList != null);
		}
	}

	/// <summary>
	/// Schedules td to run at exit through _atexit_m.
	/// </summary>
	internal static unsafe void registerFacetTidy()
	{
		_atexit_m((delegate*<void>)(&td));
	}

	/// <summary>
	/// Pushes an 8-byte node onto the head of facetList, with the previous head in its first word
	/// and the facet pointer in its second. The finally frees the node if the try block is left
	/// before the flag is set.
	/// </summary>
	internal static unsafe void registerFacet(std._Facet_base* _This)
	{
		std._Fac_node* ptr = (std._Fac_node*)@new(8u);
		bool flag = false;
		std._Fac_node* value;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)facetList;
				*(int*)((byte*)ptr + 4) = (int)(void*)_This;
				value = ptr;
			}
			else
			{
				value = null;
			}

			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}

		facetList = value;
	}

	/// <summary>
	/// Returns the handle of the module that holds ThisModule, which resolveMethodToken uses to
	/// resolve tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle getThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}
}
