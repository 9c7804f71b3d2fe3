using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;



// The purpose of this file is: the customer is not happy with the way the 
// Power Button works when holding it down. At first the backlight is toggled 
// which is annoying and then after timeout the AWCPWR process is started. 
// If it is useful to toggle the light at all, use the 
// DisableBacklightToggle = false parameter. 

// This file overrides the way the Power Button normally works and handles 
// the button itself. 

// You can use this file in multiple ways; Only differentiating factor 
// is how you want the user to interact with the software. Configuration 
// is done by calling HookPowerButton() and UnhookPowerButton() methods. 

// 1) Application where the user does constant interaction. All options 
// should be set by the application and HookPowerButton() should be 
// called when the application starts. UnhookPowerButton() should be 
// called when the application is closed or some other "system menu"-type 
// dialog is launched by the application. 

// 2) Standalone application where the user can change the settings and the 
// application runs in the background. If the user changes the settings with 
// a dialog, call UnhookPowerButton() before showing the dialog and call 
// HookPowerButton() after closing the dialog. 



namespace PowerButtonOverride
{
	public class PowerButtonHandler
	{
		public PowerButtonHandler()
		{
			try
			{
				_PwrBtnDriverBug = (ModelNumber.Nomad == GetModelNumber())
					&& (GetProductOSRevision() <= 0x01020000);
			}
			catch
			{
				_PwrBtnDriverBug = false;
			}
		}

		~PowerButtonHandler()
		{
			// Finalizer - this is critical!!! 
			// Please make sure the power button is always unhooked. 
			// Otherwise the way the device works in general becomes very confusing. 
			UnhookPowerButton();
			// also make sure the event handles are closed 
			CloseEventHandles();
		}

		private void CloseEventHandles()
		{
			// try closing the event handles we got up until now 

			if (TerminateEvent != System.IntPtr.Zero)
			{
				CloseHandle(TerminateEvent);
				TerminateEvent = System.IntPtr.Zero;
			}

			if (ButtonDownEvent != System.IntPtr.Zero)
			{
				CloseHandle(ButtonDownEvent);
				ButtonDownEvent = System.IntPtr.Zero;
			}

			if (ButtonUpEvent != System.IntPtr.Zero)
			{
				CloseHandle(ButtonUpEvent);
				ButtonUpEvent = System.IntPtr.Zero;
			}
		}

		public void HookPowerButton()
		{
			// This method acquires event handles, creates necessary threads 
			// and sets up the power button for this module. 
			//
			// If there were any issues while doing this, the method tries to 
			// put things back to normal. 

			_DisablePowerButton();

			// unnamed events are created by this process and are managed 
			// (mostly) inside this process. 
			if (TerminateEvent == System.IntPtr.Zero)
			{
				TerminateEvent = Win32Event.CreateEvent(true,
					false, null);
			}

			// "AWC_POWER_BUTTON_" events are system-wide events; 
			// this process just waits for them 
			if (ButtonDownEvent == System.IntPtr.Zero)
				ButtonDownEvent = Win32Event.OpenEvent(
					"AWC_POWER_BUTTON_DOWN_EVENT");
			if (ButtonUpEvent == System.IntPtr.Zero)
				ButtonUpEvent = Win32Event.OpenEvent(
					"AWC_POWER_BUTTON_UP_EVENT");

			// if we didn't succeed, we will just skip the monitoring 
			if ((TerminateEvent == System.IntPtr.Zero)
				|| (ButtonDownEvent == System.IntPtr.Zero)
				|| (ButtonUpEvent == System.IntPtr.Zero))
			{
				// try closing the event handles before reporting an error 
				CloseEventHandles();

				// try returning power button to normal 
				_EnablePowerButton();

				// always report errors, so that the main application knows about this 
				throw new ApplicationException(
					"ERROR: Failed to get power button event handles.");
			}

			// Create a thread that watches over the button 
			if (hPwrButton == null)
			{
				try
				{
					hPwrButton = new Thread(
						new ThreadStart(PwrButtonThread));
					hPwrButton.Start();
				}
				catch
				{
					// failed to create thread, so close handles 
					CloseEventHandles();

					// try to enable the power button again 
					_EnablePowerButton();

					// always report errors, so that the main application can handle them 
					throw;
				}
			}
		}

		public void UnhookPowerButton()
		{
			// only do this stuff if we are hooked 
			if (hPwrButton != null)
			{
				// signaling terminate-event stops the thread 
				Win32Event.SetEvent(TerminateEvent);

				// wait until the thread exits 
				hPwrButton.Join();

				// NULL to mark our status 
				hPwrButton = null;

				// reset the event so we can use it later to unhook 
				Win32Event.ResetEvent(TerminateEvent);
			}

			// just try to put things into order, there's not much we can do in case of errors here 
			_EnablePowerButton();
		}

		public bool DisablePowerButtonSuspend
		{
			// if TRUE, PowerButton suspend is disabled; 
			// if FALSE, PowerButton suspend is enabled 
			get
			{
				return _DisablePowerButtonSuspend;
			}

			set
			{
				_DisablePowerButtonSuspend = value;
			}
		}

		public bool DisableBacklightToggle
		{
			// if TRUE, backlight toggle is disabled; 
			// if FALSE, backlight toggle is enabled 
			get
			{
				return _DisableBacklightToggle;
			}

			set
			{
				_DisableBacklightToggle = value;
			}
		}

		public bool DisableCountdown
		{
			// if TRUE awcpwrcd.exe is NOT started on a long press; 
			// if FALSE awcpwrcd.exe is started.
			get
			{
				return _DisableCountdown;
			}
			set
			{
				_DisableCountdown = value;
			}
		}

		public bool DisablePowerMenu
		{
			// if TRUE do not show the power menu; 
			// if FALSE show the power menu. 
			get
			{
				return _DisablePowerMenu;
			}
			set
			{
				_DisablePowerMenu = value;
			}
		}

		public void PressPowerButton()
		{
			// replicates what the system does when the user really presses the button 

			PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);
		}

		public uint OnKeyDelay
		{
			// debounce delay for the power button 

			// minimum is 100ms and max is 500ms; values outside those limits 
			// are clamped. 

			get
			{
				return g_dwOnKeyDelay;
			}
			set
			{
				// let's verify that the value is within acceptable limits 
				if (value < 100)
				{
					g_dwOnKeyDelay = 100;
				}
				else if (value > 500)
				{
					g_dwOnKeyDelay = 500;
				}
				else
				{
					g_dwOnKeyDelay = value;
				}
			}
		}

		// normal handles 
		private System.IntPtr TerminateEvent = System.IntPtr.Zero;
		private System.IntPtr ButtonDownEvent = System.IntPtr.Zero;
		private System.IntPtr ButtonUpEvent = System.IntPtr.Zero;

		// The unit for this value is milliseconds 
		private uint g_dwOnKeyDelay = 100;

		// true on devices whose power button needs special handling after resume 
		private bool _PwrBtnDriverBug = false;

		// private stuff 
		private System.IntPtr INVALID_HANDLE_VALUE = System.IntPtr.Zero - 1; // -1
		private Thread hPwrButton; // keep a thread handle to know when to terminate 
		private System.IntPtr devHandle = System.IntPtr.Zero - 1;    // keep a handle so we can do the ioctl later 
		private bool _DisablePowerButtonSuspend = false;
		private bool _DisableBacklightToggle = false;
		private bool _DisableCountdown = false;
		private bool _DisablePowerMenu = false;

		/* ---- constants ---- */

		// backlight driver IOCTL that toggles the backlight 
		private const uint IOCTL_BACKLIGHT_TOGGLE = 0x0300000C;

		// stuff for CreateFile
		private const uint GENERIC_READ = 0x80000000;
		private const uint GENERIC_WRITE = 0x40000000;
		private const uint FILE_SHARE_READ = 0x00000001;
		private const uint FILE_SHARE_WRITE = 0x00000002;
		private const uint FILE_SHARE_BOTH = (FILE_SHARE_READ | FILE_SHARE_WRITE);
		private const uint OPEN_EXISTING = 3;
		private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

		// stuff for PWB1: driver
		private const uint IOCTL_PWRB_OVERRIDE_ON = 0x000B3E80;
		private const uint IOCTL_PWRB_OVERRIDE_OFF = 0x000B3E81;

		// additional enums 
		private enum SYSTEM_PM_STATE
		{
			ON = 0,
			ON_PWB_NOTIFY = 1,
			DISPLAY_OFF = 2,
			DISPLAY_OFF_PWB_NOTIFY = 3,
			UNATTENDED = 4,
			UNATTENDED_PWB_NOTIFY = 5,
			SUSPEND = 6,
			RESUMING = 7
		};

		[StructLayout(LayoutKind.Sequential)]
		private struct MSGQUEUEOPTIONS
		{
			public uint dwSize;
			public uint dwFlags;
			public uint dwMaxMessages;
			public uint cbMaxMessage;
			public uint bReadAccess;
		};

		[StructLayout(LayoutKind.Sequential)]
		private struct POWER_BROADCAST
		{
			public uint Message;
			public uint Flags;
			public uint Length;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
			public string SystemPowerState;
		};

		// PPN_... = Power Policy Notification 
		private const uint PPN_POWERBUTTONPRESSED = 0x004;

		private const uint PBT_TRANSITION = 1;

		private const uint POWER_STATE_ON = 0x00010000;   //  On
		private const uint POWER_STATE_OFF = 0x00020000;   //  Off (full power off, system stops executing)
		private const uint POWER_STATE_CRITICAL = 0x00040000;   //  Critical (system stops executing when battery outage)
		private const uint POWER_STATE_BOOT = 0x00080000; // Boot (full power, full reset)
		private const uint POWER_STATE_IDLE = 0x00100000;   //  Idle (display/keyboard backlight off, system running)
		private const uint POWER_STATE_SUSPEND = 0x00200000;   //  Suspend (system running in low power state)
		private const uint POWER_STATE_UNATTENDED = 0x00400000;   //  Unattended (system running, display off)
		private const uint POWER_STATE_RESET = 0x00800000;   //  Resetting
		private const uint POWER_STATE_USERIDLE = 0x01000000;   //  Display off, system high performance state
		private const uint POWER_STATE_BACKLIGHTON = 0x02000000;   //  Backlight on because of user activity
		private const uint POWER_STATE_PASSWORD = 0x10000000;   //  Device is locked, pwd required to wake

		// message queue constants 
		private const uint MSGQUEUE_NOPRECOMMIT = 0x00000001;

		// WM_x = Window Message 
		private const uint WM_CLOSE = 16;

		// enums 
		private enum ModelNumber
		{
			Recon = 4,
			RangerX = 6,
			Nomad = 8,
			Ranger3 = 10,
		};

		// this one identifies our local statuses 
		private enum ONKEY_STATE
		{
			UP = 0,
			DELAY_TO_DEBOUNCE = 1,
			DELAY_TO_BACKLIGHT = 2,
			DELAY_BEFORE_COUNTDOWN_BLTOG = 3,
			DELAY_BEFORE_COUNTDOWN = 4,
			DELAY_BEFORE_COUNTDOWN_ON = 5,
			DELAY_BEFORE_COUNTDOWN_RESUME = 6,
			WAITRESET = 7,
		};

		// holds current power state of the device 
		private SYSTEM_PM_STATE g_SystemPMState =
			SYSTEM_PM_STATE.ON;

		// Global variables for OnPowerButton handling
		private ONKEY_STATE g_OnKeyState = ONKEY_STATE.UP;

		// current wait timeout of the button thread 
		private uint g_dwTimeout;

		// local implementations follow 

		// OS (coredll.dll) methods 
		[DllImport("coredll.dll", EntryPoint = "CreateFileW", SetLastError = true)]
		private static extern System.IntPtr CreateFileW(string lpFileName,
			uint dwDesiredAccess,
			uint dwShareMode,
			uint lpSecurityAttributes,
			uint dwCreationDisposition,
			uint dwFlagsAndAttributes,
			uint hTemplateFile);

		[DllImport("coredll.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern bool CloseHandle(System.IntPtr hObject);

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern bool DeviceIoControl(System.IntPtr hDevice, uint dwIoControlCode,
			System.IntPtr lpInBuffer, uint nInBufferSize, System.IntPtr lpOutBuffer, uint nOutBufferSize,
			out uint lpBytesReturned, System.IntPtr lpOverlapped);

		[DllImport("coredll.dll", EntryPoint = "PowerPolicyNotify", SetLastError = true)]
		private static extern bool PowerPolicyNotify(uint dwMessage,
			uint dwData);

		[DllImport("coredll.dll", EntryPoint = "RequestPowerNotifications", SetLastError = true)]
		private static extern System.IntPtr RequestPowerNotifications(System.IntPtr hMsgQ,
			uint Flags);

		[DllImport("coredll.dll", EntryPoint = "StopPowerNotifications", SetLastError = true)]
		private static extern uint StopPowerNotifications(System.IntPtr handle);

		[DllImport("coredll.dll", EntryPoint = "CreateMsgQueue", SetLastError = true)]
		private static extern System.IntPtr CreateMsgQueue(
			string name, ref MSGQUEUEOPTIONS options);

		[DllImport("coredll.dll", EntryPoint = "CloseMsgQueue", SetLastError = true)]
		private static extern bool CloseMsgQueue(System.IntPtr hMsgQ);

		[DllImport("coredll.dll", EntryPoint = "ReadMsgQueue", SetLastError = true)]
		private static extern bool ReadMsgQueue(
			System.IntPtr hMsgQ,
			System.IntPtr Buffer,
			uint cbBufferSize,
			out uint NumberOfBytesRead,
			uint dwTimeout,
			out uint dwFlags);

		[DllImport("coredll.dll", EntryPoint = "FindWindow", SetLastError = true)]
		private static extern System.IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("coredll.dll", EntryPoint = "PostMessage", SetLastError = true)]
		private static extern bool PostMessage(System.IntPtr hWnd, uint Msg, uint wParam, uint lParam);

		// AWCLIB.DLL methods 
		[DllImport("awclib.dll", EntryPoint = "GetProductOSRevision", SetLastError = true)]
		private static extern uint GetProductOSRevision();

		[DllImport("awclib.dll", EntryPoint = "GetModelNumber", SetLastError = true)]
		private static extern ModelNumber GetModelNumber();

		// backlight related methods 
		private System.IntPtr OpenBacklightDevice()
		{
			return CreateFileW("BKL1:",
				0,
				FILE_SHARE_BOTH,
				0,
				OPEN_EXISTING,
				FILE_ATTRIBUTE_NORMAL,
				0);
		}

		private bool CallBacklightIoctl(uint dwControlCode)
		{
			uint dwBytesReturned;
			System.IntPtr hBacklight = OpenBacklightDevice();

			if (hBacklight != INVALID_HANDLE_VALUE)
			{
				bool bResult = DeviceIoControl(hBacklight,
					dwControlCode,
					System.IntPtr.Zero, 0,
					System.IntPtr.Zero, 0,
					out dwBytesReturned,
					System.IntPtr.Zero);
				CloseHandle(hBacklight);
				return bResult;
			}
			return false;
		}

		// RunAWCProc -- start or close the countdown / power menu 

		// bOnDown == TRUE: the power button is held down and the timer expired. 
		// bOnDown == FALSE: the power button was released after a long press. 
		private void RunAWCProc(bool bOnDown)
		{
			if (bOnDown)
			{
				if (!_DisableCountdown)
				{
					Process.Start("\\Windows\\awcpwrcd.exe", "ONDOWN");
					return;
				}
			}
			else if (_DisableCountdown)
			{
				System.IntPtr IntPtrH;

				IntPtrH = FindWindow("AWCPWRCD", null);
				if (IntPtrH != System.IntPtr.Zero)
				{
					// countdown system is running 
					if (_DisablePowerMenu)
					{
						// power menu is disabled, so just close the countdown window 
						PostMessage(IntPtrH, WM_CLOSE, 0, 0);
						return;
					}
					else
					{
						// power menu is enabled, trigger that menu 
						Process.Start("\\Windows\\awcpwrcd.exe", "ONUP");
						return;
					}

				}
				else
				{
					// no countdown active; if power menu is not disabled, show it 
					if (!_DisablePowerMenu)
					{
						Process.Start("\\Windows\\awcpwr.exe", "");
						return;
					}
				}
			}
			else
			{
				if (_DisablePowerMenu)
				{
					// find and close possibly existing countdown window 
					System.IntPtr IntPtrH;

					IntPtrH = FindWindow("AWCPWRCD", null);
					if (IntPtrH != System.IntPtr.Zero)
					{
						PostMessage(IntPtrH, WM_CLOSE, 0, 0);
						return;
					}
				}
				else
				{
					Process.Start("\\Windows\\awcpwrcd.exe", "ONUP");
					return;
				}
			}
		}

		// ProcessOnKeyDown -- do the right thing when Power Button is pressed 

		// in most cases, we just set a timeout and wait for timeout (or a 
		// button up event); the actions taken when timeout occurs  
		// depend on system state and the actual key-state (ONKEY_...) 
		private uint ProcessOnKeyDown()
		{
			uint dwTimeout = System.UInt32.MaxValue; // the timeout value returned by the procedure 

			switch (g_SystemPMState)
			{
				case SYSTEM_PM_STATE.ON:
					if (g_dwOnKeyDelay == 0)
					{
						// no debounce delay; set timeout according to 
						// DisableBacklightToggle option 
						if (!_DisableBacklightToggle)
						{
							dwTimeout = 500;
							g_OnKeyState = ONKEY_STATE.DELAY_TO_BACKLIGHT;
						}
						else
						{
							dwTimeout = 1500;
							g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN;
						}
					}
					else
					{
						// set initial debounce timeout 
						g_OnKeyState = ONKEY_STATE.DELAY_TO_DEBOUNCE;
						dwTimeout = g_dwOnKeyDelay;
					}
					break;
				case SYSTEM_PM_STATE.ON_PWB_NOTIFY:
					// wait until the button is released 
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					break;
				case SYSTEM_PM_STATE.DISPLAY_OFF:
					// we will need to turn on the display ourselves, the system will not do that 
					PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);

					// process button up as if OnKeyDelay expired 
					g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_ON;
					dwTimeout = 1500;

					g_SystemPMState = SYSTEM_PM_STATE.DISPLAY_OFF_PWB_NOTIFY;
					break;
				case SYSTEM_PM_STATE.UNATTENDED:
					// we will need to turn on the display ourselves, the system will not do that 
					PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);

					// process button up as if OnKeyDelay expired 
					g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_ON;
					dwTimeout = 1500;

					g_SystemPMState = SYSTEM_PM_STATE.UNATTENDED_PWB_NOTIFY;
					break;
				case SYSTEM_PM_STATE.SUSPEND:
					// wait until button is up, so just ignore the timeout 
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					break;
				case SYSTEM_PM_STATE.RESUMING:
					// countdown events must be delayed so that button events that 
					// happen right after resuming are not passed on 
					if (_PwrBtnDriverBug)
					{
						g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_RESUME;
					}
					else
					{
						g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_ON;
					}
					dwTimeout = 1500;
					break;
				case SYSTEM_PM_STATE.DISPLAY_OFF_PWB_NOTIFY:
				case SYSTEM_PM_STATE.UNATTENDED_PWB_NOTIFY:
					// wait until the button is released 
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					break;
				default:
					break;  // should not happen ... 
			}
			return dwTimeout;
		}

		private void ProcessOnKeyUpBeforeCountdown()
		{
			// ON state: the PwrPolicy is notified only if PowerButton suspension is allowed 
			// DISPLAY_OFF and UNATTENDED states: turn on the display 

			switch (g_SystemPMState)
			{
				case SYSTEM_PM_STATE.ON:
					// emulate the PowerButton notification to system if the PowerButton suspension is allowed 
					if (!_DisablePowerButtonSuspend)
					{
						PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);
						g_SystemPMState = SYSTEM_PM_STATE.ON_PWB_NOTIFY;
					}
					break;
				case SYSTEM_PM_STATE.DISPLAY_OFF:
					// turn on display 
					PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);
					g_SystemPMState = SYSTEM_PM_STATE.DISPLAY_OFF_PWB_NOTIFY;
					break;
				case SYSTEM_PM_STATE.UNATTENDED:
					// turn on the display 
					PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);
					g_SystemPMState = SYSTEM_PM_STATE.UNATTENDED_PWB_NOTIFY;
					break;
				default:
					break;
			}
		}

		// ProcessOnKeyUp -- do the right thing when Power Button is released 
		private uint ProcessOnKeyUp()
		{
			uint dwTimeout = System.UInt32.MaxValue; // indefinite timeout 

			// the actual logic depends on the status of the "on key" handler, 
			// and in some cases also on status of power manager status 
			switch (g_OnKeyState)
			{
				case ONKEY_STATE.DELAY_TO_BACKLIGHT:
					// emulate the PowerButton notification to system if the PowerButton suspension is allowed 
					if (!_DisablePowerButtonSuspend)
					{
						PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);
						g_SystemPMState = SYSTEM_PM_STATE.ON_PWB_NOTIFY;
					}
					break;
				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN:
					// short press: handle it depending on the system state 
					ProcessOnKeyUpBeforeCountdown();
					break;
				case ONKEY_STATE.WAITRESET:
					// released after a long press 
					RunAWCProc(false);
					break;
				default:
					break;
			}
			g_OnKeyState = ONKEY_STATE.UP;
			return dwTimeout;
		}

		// ProcessTimeout - do the right thing when timeout expires 
		private uint ProcessTimeout()
		{
			uint dwTimeout = System.UInt32.MaxValue; // indefinite timeout 

			switch (g_OnKeyState)
			{
				case ONKEY_STATE.DELAY_TO_DEBOUNCE:
					if ((SYSTEM_PM_STATE.ON == g_SystemPMState)
						&& !_DisableBacklightToggle)
					{
						dwTimeout = 500;
						g_OnKeyState = ONKEY_STATE.DELAY_TO_BACKLIGHT;
					}
					else
					{
						// skip the backlight toggle and wait for the countdown, 
						// less the debounce delay already spent 
						dwTimeout = 1500 - g_dwOnKeyDelay;
						g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN;
					}
					break;
				case ONKEY_STATE.DELAY_TO_BACKLIGHT:
					// toggle the backlight and wait for the countdown 
					dwTimeout = 1000 - g_dwOnKeyDelay;
					g_OnKeyState = ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_BLTOG;
					CallBacklightIoctl(IOCTL_BACKLIGHT_TOGGLE);
					break;
				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_BLTOG:
					// toggle the backlight back 
					CallBacklightIoctl(IOCTL_BACKLIGHT_TOGGLE);
					RunAWCProc(true);
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					break;
				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN:
					RunAWCProc(true);
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					break;
				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_ON:
					RunAWCProc(true);
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					break;
				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_RESUME:
					// nothing is started in this state 
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					dwTimeout = System.UInt32.MaxValue;
					break;
				default:
					break;
			}

			return dwTimeout;
		}

		// ProcessUnattended -- do the right thing depending on system unattended state 
		private void ProcessUnattended()
		{
			// set unattended state 
			g_SystemPMState = SYSTEM_PM_STATE.UNATTENDED;
		}

		// ProcessSuspend - do the right thing when the device goes to suspend 
		private void ProcessSuspend()
		{
			g_SystemPMState = SYSTEM_PM_STATE.SUSPEND;

			// a pending button press is dropped: wait for the button up 
			switch (g_OnKeyState)
			{
				case ONKEY_STATE.UP:
					// no button press pending, leave the state as is 
					break;
				case ONKEY_STATE.DELAY_TO_DEBOUNCE:
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					g_dwTimeout = System.UInt32.MaxValue;
					break;

				case ONKEY_STATE.DELAY_TO_BACKLIGHT:
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					g_dwTimeout = System.UInt32.MaxValue;
					break;

				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_BLTOG:
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					g_dwTimeout = System.UInt32.MaxValue;
					break;


				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN:
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					g_dwTimeout = System.UInt32.MaxValue;
					break;

				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_ON:
					g_OnKeyState = ONKEY_STATE.WAITRESET;
					g_dwTimeout = System.UInt32.MaxValue;
					break;

				case ONKEY_STATE.DELAY_BEFORE_COUNTDOWN_RESUME:
					// leave the state as is 
					break;

				case ONKEY_STATE.WAITRESET:
					// already waiting for button up 
					break;
				default:
					break;
			}
		}

		// ProcessTransition - do the right thing when power event notification is received 
		private void ProcessTransition(uint Flags)
		{
			// mask the uninteresting bits out 
			Flags &= (POWER_STATE_ON
				| POWER_STATE_OFF
				| POWER_STATE_CRITICAL
				| POWER_STATE_BOOT
				| POWER_STATE_IDLE
				| POWER_STATE_SUSPEND
				| POWER_STATE_UNATTENDED
				| POWER_STATE_RESET
				| POWER_STATE_USERIDLE);

			switch (Flags)
			{
				case 0:
					// device is resuming 
					g_SystemPMState = SYSTEM_PM_STATE.RESUMING;

					if (g_OnKeyState != ONKEY_STATE.UP)
					{
						// PowerButton event pending, so terminate it 
						g_OnKeyState = ONKEY_STATE.WAITRESET;
						g_dwTimeout = System.UInt32.MaxValue;
					}

					break;
				case POWER_STATE_ON:
					// set on state 
					g_SystemPMState = SYSTEM_PM_STATE.ON;
					break;
				case POWER_STATE_IDLE:
					// set device to display off state 
					g_SystemPMState = SYSTEM_PM_STATE.DISPLAY_OFF;

					// if there is a pending PowerButton event, turn the display on 
					if (g_OnKeyState != ONKEY_STATE.UP)
					{
						g_SystemPMState = SYSTEM_PM_STATE.DISPLAY_OFF_PWB_NOTIFY;
						PowerPolicyNotify(PPN_POWERBUTTONPRESSED, 0);
					}
					break;
				case POWER_STATE_SUSPEND:
					ProcessSuspend();
					break;
				case POWER_STATE_UNATTENDED:
					ProcessUnattended();
					break;
				case POWER_STATE_RESET:
					// nothing to do 
					break;
				case POWER_STATE_OFF:
				case POWER_STATE_CRITICAL:
				case POWER_STATE_BOOT:
				case POWER_STATE_USERIDLE:
				case POWER_STATE_BACKLIGHTON:
				case POWER_STATE_PASSWORD:
					break;
				default:
					break;
			}
		}

		// PwrButtonThread - event orientated message loop 

		// in the absence of a window, we use a message queue for the 
		// power notifications 
		private void PwrButtonThread()
		{
			System.IntPtr[] handles = new System.IntPtr[3]; // max number of things we watch for 

			uint dwRet;
			System.IntPtr hMsgQ;
			System.IntPtr hPower;
			uint dwBufLen;
			uint dwFlags2;
			System.IntPtr lpMessage;

			uint dwMaxMsgSize = (uint)Marshal.SizeOf(
				new POWER_BROADCAST());

			lpMessage = Marshal.AllocHGlobal((int)dwMaxMsgSize);

			// create message queue 
			MSGQUEUEOPTIONS msgQueueOptions;
			msgQueueOptions = new MSGQUEUEOPTIONS();
			msgQueueOptions.dwSize = (uint)Marshal.SizeOf(msgQueueOptions);
			msgQueueOptions.dwFlags = MSGQUEUE_NOPRECOMMIT;
			msgQueueOptions.dwMaxMessages = 0;
			msgQueueOptions.cbMaxMessage = dwMaxMsgSize;
			msgQueueOptions.bReadAccess = 1;

			hMsgQ = CreateMsgQueue(null, ref msgQueueOptions);
			if (hMsgQ == System.IntPtr.Zero)
			{
				dwRet = (uint)Marshal.GetLastWin32Error();
				Marshal.FreeHGlobal(lpMessage);
				return;
			}

			// place power notification request to queue 
			hPower = RequestPowerNotifications(hMsgQ, PBT_TRANSITION);
			if (hPower == System.IntPtr.Zero)
			{
				dwRet = (uint)Marshal.GetLastWin32Error();
				CloseMsgQueue(hMsgQ);
				Marshal.FreeHGlobal(lpMessage);
				return;
			}

			handles[0] = TerminateEvent;
			handles[1] = ButtonDownEvent;
			handles[2] = hMsgQ;

			g_dwTimeout = uint.MaxValue;

			bool bDone = false;

			POWER_BROADCAST pwrBcast;

			do
			{
				uint dwBeginn = (uint)Environment.TickCount; // in ms

				dwRet = Win32Event.WaitForMultipleObjects(3, handles,
					false, g_dwTimeout);

				uint dwEnd = (uint)Environment.TickCount;    // in ms

				uint dwDiff = dwEnd - dwBeginn;

				// subtract the time spent waiting from a finite timeout 
				if (g_dwTimeout != Win32Event.INFINITE)
				{
					if (g_dwTimeout > dwDiff)
					{
						g_dwTimeout -= dwDiff;
					}
					else
					{
						g_dwTimeout = 0;
					}
				}

				switch (dwRet)
				{
					case Win32Event.WAIT_OBJECT_0:
						// terminate event, stop monitoring
						bDone = true;
						break;
					case Win32Event.WAIT_OBJECT_0 + 1:
						// button down or up
						if (handles[1] == ButtonDownEvent)
						{
							// it was a down event: process and change the 
							// wait handle to ButtonUp event 
							g_dwTimeout = ProcessOnKeyDown();
							handles[1] = ButtonUpEvent;
						}
						else
						{
							// released button, change handle to ButtonDown event and 
							// process up event ... 
							g_dwTimeout = ProcessOnKeyUp();
							handles[1] = ButtonDownEvent;
						}
						break;
					case Win32Event.WAIT_OBJECT_0 + 2:
						// power notification 
						if (ReadMsgQueue(hMsgQ, lpMessage,
							dwMaxMsgSize, out dwBufLen, 0, out dwFlags2))
						{
							pwrBcast = (POWER_BROADCAST)Marshal.PtrToStructure(lpMessage,
								typeof(POWER_BROADCAST));
							if (pwrBcast.Message == PBT_TRANSITION)
							{
								// was a transition event so process it 
								ProcessTransition(pwrBcast.Flags);
							}
						}
						break;
					case Win32Event.WAIT_TIMEOUT:
						// timed out 
						g_dwTimeout = ProcessTimeout();
						break;
					default:
						// wait failed, stop monitoring 
						bDone = true;
						break;
				}

			} while (!bDone);

			// close power notifications and the message queue 
			StopPowerNotifications(hPower);
			CloseMsgQueue(hMsgQ);
			Marshal.FreeHGlobal(lpMessage);
		}

		private void _DisablePowerButton()
		{
			// Override the native power button handling of the driver 

			// only do this if we don't have the driver open yet 
			if (INVALID_HANDLE_VALUE == devHandle)
			{
				// open the PowerButton device driver 
				devHandle = CreateFileW("PWB1:",
					GENERIC_READ | GENERIC_WRITE,
					FILE_SHARE_BOTH,
					0,
					OPEN_EXISTING,
					FILE_ATTRIBUTE_NORMAL,
					0);
				if (INVALID_HANDLE_VALUE == devHandle)
				{
					throw new ApplicationException(
						"Error: Cannot open the power button driver.");
				}

				// get the native driver level suspend handling override on  
				uint dwBytesReturned;
				if (!DeviceIoControl(devHandle,
					IOCTL_PWRB_OVERRIDE_ON,
					System.IntPtr.Zero, 0,
					System.IntPtr.Zero, 0,
					out dwBytesReturned,
					System.IntPtr.Zero))
				{
					// close the driver again, so that a retry overrides anew 
					CloseHandle(devHandle);
					devHandle = INVALID_HANDLE_VALUE;
					throw new ApplicationException(
						"Error: Override power button failed.");
				}
				// the handle is kept open while the override is active 
			}
		}

		private void _EnablePowerButton()
		{
			// close the power button driver handle 
			if (INVALID_HANDLE_VALUE != devHandle)
			{
				CloseHandle(devHandle);
				devHandle = INVALID_HANDLE_VALUE;
			}
		}
	}
}
