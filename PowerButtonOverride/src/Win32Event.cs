/*
 * Wraps the coredll event and wait functions for the power button code. The public overloads take
 * fewer arguments than the private externs of the same name, so argument count decides which one
 * is bound. The create and open wrappers store the native error code in lasterror when they return
 * a zero handle. Set, reset and pulse all go through EventModify, each with its own flag.
 */
using System;
using System.Runtime.InteropServices;

namespace PowerButtonOverride
{
	internal static class Win32Event
	{
		#region Win32 API definitions 

		/// <summary>
		/// These flag values select set, reset or pulse in EventModify.
		/// </summary>
		const uint EVENT_PULSE = 0x00000001;
		const uint EVENT_RESET = 0x00000002;
		const uint EVENT_SET = 0x00000003;

		public const uint WAIT_TIMEOUT = 0x00000102;
		public const uint WAIT_OBJECT_0 = 0x00000000;
		public const uint WAIT_FAILED = 0xFFFFFFFF;
		/// <summary>
		/// INFINITE has the same bit pattern as WAIT_FAILED, but INFINITE is passed in as a timeout
		/// and WAIT_FAILED comes back as a result.
		/// </summary>
		public const uint INFINITE = 0xFFFFFFFF;

		/// <summary>
		/// This is written only on failure, so after a later success it still holds the earlier
		/// error code.
		/// </summary>
		public static int lasterror = 0;


		[DllImport("coredll.dll",
		 SetLastError = true, EntryPoint = "CreateEvent")]
		private static extern IntPtr CreateEvent(
		 IntPtr lpEventAttributes,	// SD 
		 bool bManualReset,		// reset type 
		 bool bInitialState,		// initial state 
		 string lpName			// object name 
		 );

		[DllImport("coredll.dll",
		 SetLastError = true, EntryPoint = "OpenEvent")]
		private static extern IntPtr OpenEvent(
		  uint dwDesiredAccess,	// access 
		  bool bInheritHandle,	// inherit flag 
		  string lpName			// object name 
		 );

		[DllImport("coredll.dll",
		 SetLastError = true, EntryPoint = "CloseHandle")]
		private static extern bool CloseHandle(
		 IntPtr hObject			// handle to object 
		 );


		[DllImport("coredll.dll", EntryPoint = "WaitForMultipleObjects")]
		public static extern uint WaitForMultipleObjects(
		  uint nCount,			// # of handles in array 
		  IntPtr[] lpHandles,	// array of handles 
		  bool bWaitAll,		// wait flag 
		  uint dwMilliseconds	// time-out interval 
		 );

		[DllImport("coredll.dll", EntryPoint = "WaitForSingleObject",
			SetLastError = true)]
		public static extern uint WaitForSingleObject(
			IntPtr hHandle,
			uint dwMilliseconds
			);

		[DllImport("coredll.dll", EntryPoint = "EventModify")]
		private static extern bool EventModify(
		  IntPtr hEvent,		// event handle 
		  uint flag				// event flag 
		 );
		#endregion

		public static IntPtr CreateEvent(
			bool ManualReset,
			bool InitialState,
			string name)
		{
			// With four arguments this call binds to the extern, which gets a zero pointer for the
			// security attributes.
			IntPtr handle = Win32Event.CreateEvent(IntPtr.Zero,
						ManualReset,
						InitialState,
						name);

			if (handle == IntPtr.Zero)
			{
				// keep the error code for the caller 
				lasterror = Marshal.GetLastWin32Error();
			}
			return handle;
		}

		public static IntPtr OpenEvent(
			string name)
		{
			IntPtr handle = Win32Event.OpenEvent(
				2031619,
				false,
				name);

			if (handle == IntPtr.Zero)
			{
				lasterror = Marshal.GetLastWin32Error();
			}
			return handle;
		}

		public static bool SetEvent(IntPtr handle)
		{
			return EventModify(handle, EVENT_SET);
		}

		public static bool ResetEvent(IntPtr handle)
		{
			return EventModify(handle, EVENT_RESET);
		}

		public static bool PulseEvent(IntPtr handle)
		{
			return EventModify(handle, EVENT_PULSE);
		}

		public static uint WaitForMultipleObjects(
			IntPtr[] handles,
			bool bWaitAll,
			uint timeout)
		{
			// The count comes from the array length. A result of WAIT_OBJECT_0 plus n means
			// handles[n] was signaled.
			return WaitForMultipleObjects(
				(uint)handles.GetLength(0),
				handles,
				bWaitAll,
				timeout);
		}
	};
}
