/*
 * Runs the main screen of a handheld pressure data logger and holds the app-wide state that other
 * forms read through static fields: display language, device capabilities, the shared JointReport,
 * GPS strings and sensor identity. The constructor prepares the update folder, reads registry
 * settings and probes the hardware. Load then configures the serial port, starts the power-resume
 * thread, and enables the 200 ms polling timer and the one-shot upload timer. Setup steps through
 * numbered modal screens, and StepCode picks the next screen; serial polling and logging start
 * along the way. Each tick sends at most one CRC-framed query to the sensor, and received frames
 * set CurrentPressureInPSI and, while logging, add step-shaped time–pressure points under a lock
 * on JointReport. GPS events are validated once per local second and handed to the screens through
 * Invoke, and reports are uploaded and software updates checked whenever a network connection is
 * usable.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Microsoft.WindowsMobile.Forms;
using Microsoft.WindowsMobile.Samples.Location;
using Microsoft.WindowsMobile.Status;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Text;    // for Encoding
using Org.Mentalis.Utilities;

namespace DL5m
{
    /// <summary>
    /// Most members are static so that the step dialogs and other forms can read shared settings
    /// and readings as FormDL5.member without holding a reference to this instance.
    /// </summary>
    public class FormDL5 : Form
    {
        // global strings
        public static string strSWname = "DL5m";
        public static string strSWversion = "v1.1.2";
        public static string strSWcopyright = " \xA9 2013-2015";
        public static string strDataFileVerNum = "DL5-003";
        public static string strReportFileExt = "DL5";

        /// <summary>
        /// Name of the installer executable looked for beside this program; SetupForSoftwareUpdate
        /// copies it into strISpath.
        /// </summary>
        private static string strISexeName = "ISdl5m.exe";
        /// <summary>
        /// Name the installer copy gets in strISpath, the given name with a leading x;
        /// ProcessUpdateSoftware launches that copy, not the file beside the program.
        /// </summary>
        private string strNewISexeName = "x" + strISexeName;
        /// <summary>
        /// Empty until the constructor calls SetupForSoftwareUpdate, which sets it to the update
        /// folder under the application data folder.
        /// </summary>
        private string strISpath = "";
        /// <summary>
        /// Copied next to the installer copy by SetupForSoftwareUpdate when it exists beside the
        /// executable.
        /// </summary>
        private string strStartLockName = "StartLock.dll";
        // Vault settings
        public static string VaultURL = "https://vault.example/dv/ws.action";
        /// <summary>
        /// Empty means no account: ShowVaultUserName hides the account label in that case, after
        /// asking FormAccount to load the name and password.
        /// </summary>
        public static string VaultUserName = "";
        public static string VaultPW = "";
        /// <summary>
        /// Appended to strDefaultFolder in CreateReportFolder to form strDataLoggerVaultSent, which
        /// is created at the same time.
        /// </summary>
        public string strSentSubFolderName = "\\Sent";

        /// <summary>
        /// Date string in yyyy-MM-dd form of the last day CheckSenderCalibDate ran; a new day
        /// resets NumCalibAlerts so the reminder can show again.
        /// </summary>
        private string strLastCalibCheckDate = "";
        private int NumCalibAlerts;

        // Calculator
        FusionCalc fusionCalc = new FusionCalc();

        // License key handler
        License licenseDL4m = new License();

        // Form
        FormAlreTixID dlgAlreTixID = new FormAlreTixID();
        /// <summary>
        /// The step dialogs are built once with this form and reused on every pass through Setup;
        /// CleanUpAndThenExitApp disposes them together before closing or rebooting.
        /// </summary>
        FormOperator dlgOperator = new FormOperator();
        FormMachine dlgMachine = new FormMachine();
        FormPipeButt dlgPipeButt = new FormPipeButt();
        FormComingSoon dlgComingSoon = new FormComingSoon();
        FormNotes dlgNotes = new FormNotes();
        FormGetDrag dlgGetDrag = new FormGetDrag();
        FormPrepare dlgPrepare = new FormPrepare();
        FormHeater dlgHeater = new FormHeater();
        FormReadyToLog dlgReadyToLog = new FormReadyToLog();
        FormLogging dlgLogging = new FormLogging();
        FormReport dlgReport = new FormReport();
        FormFitting dlgFitting = new FormFitting();
        FormParameters dlgParameters = new FormParameters();
        FormIFP dlgIFP = new FormIFP();
        FormGPSstatus dlgGPSstatus = new FormGPSstatus();
        FormFuseTo dlgFuseTo = new FormFuseTo();
        /// <summary>
        /// One report object shared by the whole app; the timer tick and the serial receive handler
        /// both lock on it before adding points, and InitBeforeLogging clears it for each new
        /// joint.
        /// </summary>
        public static ReportFile JointReport = new ReportFile();
        /// <summary>
        /// Reset to false by the constructor and by SetupToSendReportToVault;
        /// menuItemVaultJointReports_Click schedules an immediate upload when it is true after the
        /// report screen closes.
        /// </summary>
        public static bool bReportSaved = false;
        /// <summary>
        /// Persisted settings object; its language, machine model, fusion spec and license values
        /// steer most decisions in this form.
        /// </summary>
        public static AppRegistry appRegistry = new AppRegistry();
        /// <summary>
        /// Read in the dual-containment branch of GetPipeParameters: when true on a BACK, the
        /// outer-pipe screen is shown directly instead of the inner one, and the flag is then
        /// cleared.
        /// </summary>
        public static bool bBackFromNotesForm = false;
        // other global properties
        public static string strReconSerialNumber = "";
        public static string strDL4serialNumber = "";
        /// <summary>
        /// Holds either a yyyy-MM-dd HH:mm stamp built in ProcessBuffer or a localized status text;
        /// CheckSenderCalibDate parses it by fixed substrings and gives up silently when it holds a
        /// text.
        /// </summary>
        public static string strCalibrationDateStamp = "";
        public static string strDL4fmVersionNumber = "";
        public static string strIndentSpacing = "      ";
        /// <summary>
        /// Set to "0" by Setup whenever the drag-pressure step is skipped for the
        /// FormMachine.strSidewinderMech model.
        /// </summary>
        public static string strDragPressure;
        private static English EnglishText = new English();
        private static Spanish SpanishText = new Spanish();
        private static Chinese ChineseText = new Chinese();
        private static Portugese PortugeseText = new Portugese();
        private static Russian RussianText = new Russian();
        /// <summary>
        /// Report folder under the personal folder, set by CreateReportFolder;
        /// SendLoggedReportToVault scans it for files to upload.
        /// </summary>
        public static string strDefaultFolder;
        public static string strDataLoggerVaultSent;
        public static string strDiagnosticLog;

        // Language
        public static bool bAllowToggleToEnglish;
        /// <summary>
        /// strDisplayLanguage selects the texts shown now and strUsersLanguage is the user's own
        /// language; ToggleDisplayLanguage switches the first between the second and English.
        /// </summary>
        public static string strDisplayLanguage;
        public static string strUsersLanguage;
        /// <summary>
        /// Language names as shown to the user; GetDisplayText and GetUsersLanguageText match the
        /// same spellings as literals, so a stored language must equal one of these exactly or
        /// English is used.
        /// </summary>
        public static string englishText = "English";
        public static string espanolText = "Español";
        public static string portugueseText = "Português";
        public static string russianText = "Русский";
        public static string simplifiedChineseText = "简体中文";

        // Barcode
        public static Barcode barcode = new Barcode();

        // test
        public static bool bDemoMode = false;
        /// <summary>
        /// Interval of timerDL4, so pressure is polled and logged on a 200 ms tick;
        /// SetupToSendReportToVault also receives it to fire an upload almost at once.
        /// </summary>
        public const int SamplingIntervalMilliseconds = 200; // milliseconds

        // Photo
        public static int MaxNumPics = 8;
        /// <summary>
        /// Shared photo dialog; TakePic sets its photo number before showing it, and
        /// ShowJointReport clears its image afterwards.
        /// </summary>
        public static FormPhoto dlgPhoto = new FormPhoto();

        // Build to run on which platform
        public static bool bIsNomad = false;
        /// <summary>
        /// These capability flags and bIsNomad start false and are set once in the constructor from
        /// the rcon probe; later code only reads them.
        /// </summary>
        public static bool bIsRecon = false;
        public static bool bHasBluetooth = false;
        public static bool bHasGPS = false;
        public static bool bHasCamera = false;
        public static bool bHasWiFi = false;
        public static bool bHasBarcodeScanner = false;
        public static bool bHasPhoneRadio = false;
        public static bool bIsJuno = false;

        // Fonts
        public static Font fontRegular = new System.Drawing.Font("Tahoma", 8, System.Drawing.FontStyle.Regular);
        public static Font fontBold = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
        public static Font fontSmallPrepAndLog = new System.Drawing.Font("Tahoma", 10, System.Drawing.FontStyle.Regular);
        public static Font fontBigPrepAndLog = new System.Drawing.Font("Tahoma", 11, System.Drawing.FontStyle.Bold);

        // activation
        public static bool bBringMainScreenToFront = false;

        // min pressure
        public static int PressureOffset;
        //
        public static short MaxPressurePSI;

        // software license
        public static string strSoftwareLicense;

        /// <summary>
        /// Power-button hook used only while logging on devices flagged bIsNomad or bIsJuno, so a
        /// press during a joint neither suspends the device nor toggles the backlight.
        /// </summary>
        private PowerButtonOverride.PowerButtonHandler pboNomad = new PowerButtonOverride.PowerButtonHandler();

        /// <summary>
        /// Result of the last modal step: the Setup loop moves forward on NEXT, back on BACK, and
        /// ends on anything else.
        /// </summary>
        public enum ActionCode { NEXT, BACK, CANCEL };
        /// <summary>
        /// Written by the step dialogs and by CheckParameters and GetPipeParameters, then read by
        /// the Setup loop right after each step returns.
        /// </summary>
        public static ActionCode StepCode;

        public const double INCH_MM = 25.4;     // mm per inch

        // Display text indices of FormTools
        public enum Dtext
        {
            /// <summary>
            /// Each value is an index handed to GetDisplayText, so the numbers must match entries
            /// of the language tables rather than run in sequence.
            /// </summary>
            cancel = 4, tools = 191, cannotFindStorageCard = 193, cannotCreateDir = 194, copyingFile = 195,
            unableToCopy = 196, filesCopied = 197, noFilesToCopy = 198, cannotFindFile = 199, noConnection = 203,
            resetNow = 211, resetComputer1 = 212, selections = 213, t1 = 214, t2 = 215, t3 = 216, t4 = 217, t5 = 218,
            updateSoftware = 219, copyReportFiles = 220, resetComputer = 221, help = 222
        };

        // FusionCalc.eFusionTypeAndSpecCode under the names FormPipeButt uses.
        // BUTT_FUSION is butt fusion with no listed specification, where the user enters the interfacial pressures
        public enum eFusionTypeSpecCode { BUTT_FUSION = (int)FusionCalc.eFusionTypeAndSpecCode.OTHER, MITER = (int)FusionCalc.eFusionTypeAndSpecCode.MITER };

        // Test stuff
        public static int demoPressurePSI = 1000;  // psi
        public static int DemoBeadPSI = 200;  // psi
        public static int DemoSoakPSI = 50;  // psi
        public static int DemoFusePSI = 500;  // psi
        public static int DemoCoolPSI = 1200;  // psi
        /// <summary>
        /// Pressure step applied per 200 ms tick by SetupDemoPressure; its sign sets the direction
        /// of travel, and zero leaves the value unchanged.
        /// </summary>
        public static int DemoIncr = 0;  // must be multiple of 10 psi
        /// <summary>
        /// Counts points added during the current joint; LogDataToFile stops adding once it reaches
        /// MaxNumDataPoints, and InitBeforeLogging resets it.
        /// </summary>
        public static int NumDataPoints = 0;

        // GPS
        private Gps gps;
        public static string strLatitude;
        public static string strLongitude;
        public static string strLatLong;
        public static string strLatLongUTC;
        public static string strLatDMS;
        public static string strLongDMS;
        public static string strGPSdeviceName;
        public static string strUTCgps;
        /// <summary>
        /// Number of consecutive valid local seconds needed before a position is accepted; with 1
        /// the first valid second is enough, and gps_LocationChanged never lets the counter rise
        /// above it.
        /// </summary>
        private const int GPSMinDataValidationTimeSec = 1;

        [DllImport("coredll.dll")]
        private static extern void SystemIdleTimerReset();
        [DllImport("coredll.dll")]
        private static extern uint GetLocalTime(ref SYSTEMTIME lpSystemTime);

        /// <summary>
        /// Sequential layout keeps the eight 16-bit fields in the order the native GetLocalTime
        /// fills them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        // Turn On-Off WiFi
        [DllImport("WifiControl.dll")]
        private static extern bool IsWifiOn();
        [DllImport("WifiControl.dll")]
        private static extern bool SetWifiState(bool bOn);
        /// <summary>
        /// Thin wrapper passing the lock or unlock code straight to the native CameraLock call.
        /// </summary>
        private bool LockCameraUI(uint lockUnlock)
        {
            return CameraLock(lockUnlock);
        }


        [DllImport("Lock.dll")]
        private static extern bool CameraLock(uint lockUnlock);

        // Lock-UnLock Start menu
        [DllImport("startlock.dll", CharSet = CharSet.Unicode, EntryPoint = "LockStartMenu")]
        public static extern void LockStartMenu();

        [DllImport("startlock.dll", CharSet = CharSet.Unicode, EntryPoint = "UnlockStartMenu")]
        public static extern void UnlockStartMenu();

        /// <summary>
        /// This method retrieves the frequency of the high-resolution performance counter,
        /// if one exists. The frequency cannot change while the system is running.
        /// </summary>
        /// <param name="lpFrequency">The current performance frequency.</param>
        /// <returns>Nonzero if the hardware supports a high-resolution performance counter</returns>
        [DllImport("CoreDll.dll")]
        public static extern int QueryPerformanceFrequency(ref long lpFrequency);
        /// <summary>
        /// This method retrieves the current value of the high-resolution performance counter.
        /// </summary>
        /// <param name="lpPerformanceCount">The current counter value.</param>
        /// <returns>If the function succeeds, the return value is nonzero.</returns>
        [DllImport("CoreDll.dll")]
        public static extern int QueryPerformanceCounter(ref long lpPerformanceCount);
        /// <summary>
        /// Performance-counter ticks per second, read in InitBeforeLogging; while it is 0,
        /// LogDataToFile leaves the elapsed times unchanged instead of dividing by it.
        /// </summary>
        private static long freq = 0;
        private static long StopWatchCount1 = 0;
        private static long StopWatchCount2 = 0;
        private static long ElapsedTimeCount1 = 0;
        private static long ElapsedTimeCount2 = 0;
        /// <summary>
        /// Milliseconds since InitBeforeLogging read ElapsedTimeCount1; LogDataToFile refreshes it
        /// and stamps every logged point with it.
        /// </summary>
        public static int ElapsedTimeMilliseconds = 0;
        public static int StopWatchMilliseconds = 0;
        /// <summary>
        /// Cleared by InitBeforeLogging so the first LogDataToFile call stores a starting point and
        /// seeds the last and peak pressures.
        /// </summary>
        private bool bLoggedFirstPoint = false;
        /// <summary>
        /// 72,000,000 ms is 20 hours; LogDataToFile adds no points past this elapsed time.
        /// </summary>
        private static int MaxLogTimeMS = 72000000;
        /// <summary>
        /// 720,000 points: the time cap divided by the 100 ms spacing assumed for logging.
        /// </summary>
        private static int MaxNumDataPoints = MaxLogTimeMS / 100;   // for logging, the minimum time sep is 100ms
        /// <summary>
        /// Each flag asks RequestPressureData to send one query on coming ticks; ProcessBuffer
        /// clears a flag when a valid reply arrives, and SetToGetDLcalandSNstrings sets them all
        /// again.
        /// </summary>
        public static bool bRequestFirmwareVersion = true;
        public static bool bRequestDLserialNumber = true;
        public static bool bRequestCalibrationDate = true;
        public static bool bRequestPressureOffset = true;
        public static bool bZeroPressure = false;
        /// <summary>
        /// Firmware version from the sensor, reset to 0.0 before each new round of queries;
        /// ProcessBuffer uses the major number to pick the serial-number prefix.
        /// </summary>
        public static int FWversionMajor = 0;
        public static int FWversionMinor = 0;
        /// <summary>
        /// Counts poll ticks without a parsed frame; RequestPressureData raises it each tick up to
        /// MAX_SERIAL_DATA_ERROR and ProcessBuffer resets it, so three quiet ticks in a row mark
        /// the sensor as not connected.
        /// </summary>
        private int SerialDataErrorCount = 0;
        private const int MAX_SERIAL_DATA_ERROR = 3;    // 0.6 sec
        /// <summary>
        /// Latest reading in psi, or a negative code: -9001 to -9003 come from sensor error
        /// replies, the other codes are FusionCalc constants.
        /// </summary>
        public static short CurrentPressureInPSI = 0;
        /// <summary>
        /// A new reading must differ from the last logged one by more than 3 psi to be logged; for
        /// example 100 to 103 is skipped, 100 to 104 is logged.
        /// </summary>
        private short PressureDeltaPSI = 3;
        /// <summary>
        /// While true, RequestPressureData neither reads nor sends anything on the tick.
        /// </summary>
        private bool bLoggerSetupMode = false;
        /// <summary>
        /// Counts calls of AttemptToReOpenSerialPort; it is reset after each reopen try and after a
        /// failed Open.
        /// </summary>
        private int SerialPortOpenRetryCounter = 0;
        /// <summary>
        /// Parsed from the report's start stamp in InitBeforeLogging.
        /// </summary>
        private DateTime LogStartTime = new DateTime();
        //
        private delegate void SetSerialInDeleg(string InText);
        /// <summary>
        /// Set from other forms through RequestToTurnOnGPS and RequestToTurnOffGPS; timerDL4_Tick
        /// acts on them on the UI thread, and TurnOnGPS or TurnOffGPS clears them.
        /// </summary>
        private static bool bRequestToTurnOnGPS = false;
        private static bool bRequestToTurnOffGPS = false;

        // Power button override
        [StructLayout(LayoutKind.Sequential)]
        private class MSGQUEUEOPTIONS
        {
            public int dwSize;
            public int dwFlags;
            public int dwMaxMessages;
            public int cbMaxMessage;
            public int bReadAccess;

            /// <summary>
            /// Defaults for the power queue: the main thread keeps bReadAccess 0 for its write
            /// handle, and WaitMainThreadProc sets it to 1 for its read handle.
            /// </summary>
            public MSGQUEUEOPTIONS()
            {
                dwSize = Marshal.SizeOf(typeof(MSGQUEUEOPTIONS));  //<---- watch out for this on Smartphone!
                dwFlags = 0;             // not used
                dwMaxMessages = 20;      // max messages in queue at one time
                cbMaxMessage = 100;        // maximum size of a single msg - change as needed
                bReadAccess = 0;         // read?
            }
        }
        // Power states
        [FlagsAttribute]
        private enum PowerState : int
        {
            POWER_STATE_ON = 0x10000,
            POWER_STATE_OFF = 0x20000,
            POWER_STATE_CRITICAL = 0x40000,
            POWER_STATE_BOOT = 0x80000,
            POWER_STATE_IDLE = 0x100000,
            POWER_STATE_SUSPEND = 0x200000,
            POWER_STATE_RESET = 0x800000
        }

        // Set the high 13 bits of wMsgFlags to FROM_POWER_NOTIFICATIONS
        // if you have used PowerNotifications to request the message.
        [FlagsAttribute]
        private enum PowerEventType : int
        {
            PBT_TRANSITION = 1,
            PBT_RESUME = 2,
            PBT_POWERSTATUSCHANGE = 4,
            PBT_POWERINFOCHANGE = 8
        }

        /// <summary>
        /// Raw view of one power message: bytes 0, 4 and 8 hold the event type, the state flags and
        /// the length of the system power state name that starts at byte 12.
        /// </summary>
        private class POWER_BROADCAST
        {
            private byte[] m_data;

            public POWER_BROADCAST(int size)
            {
                m_data = new byte[size];
            }

            public byte[] Data
            {
                get { return m_data; }
            }

            public PowerEventType Message
            {
                get { return (PowerEventType)BitConverter.ToInt32(m_data, 0); }
            }
            public PowerState Flags
            {
                get { return (PowerState)BitConverter.ToInt32(m_data, 4); }
            }
            public int Length
            {
                get { return BitConverter.ToInt32(m_data, 8); }
            }
            /// <summary>
            /// Copies Length bytes starting at offset 12 into a new array on every read.
            /// </summary>
            public byte[] SystemPowerState
            {
                get
                {
                    byte[] buf = new byte[this.Length];
                    Buffer.BlockCopy(m_data, 12, buf, 0, this.Length);
                    return buf;
                }
            }
        }

        [DllImport("coredll")]
        private static extern IntPtr CreateMsgQueue(string Name, MSGQUEUEOPTIONS Options);
        [DllImport("coredll")]
        private static extern bool ReadMsgQueue(IntPtr hMsgQ, byte[] lpBuffer, int cbBufferSize, out int lpNumberOfBytesRead, int dwTimeout, out int pdwFlags);
        [DllImport("coredll")]
        private static extern bool CloseMsgQueue(IntPtr hHandle);
        [DllImport("coredll")]
        private static extern IntPtr CreateEvent(int dwReserved1, bool bManualReset, bool bInitialState, string Name);
        /// <summary>
        /// Return value of WaitForSingleObject when the object is signaled; EVENT_SET is the
        /// EventModify code that signals an event.
        /// </summary>
        private const int WAIT_OBJECT_0 = 0;
        private const int EVENT_SET = 3;
        [DllImport("coredll")]
        private static extern bool EventModify(IntPtr hEvent, int func);
        /// <summary>
        /// Bound to the native CloseHandle under the managed name CloseHanlde.
        /// </summary>
        [DllImport("coredll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHanlde(IntPtr h);
        [DllImport("coredll")]
        private static extern IntPtr RequestPowerNotifications(IntPtr hMsgQ, PowerEventType Flags);
        [DllImport("coredll")]
        private static extern IntPtr StopPowerNotifications(IntPtr hMsgQ);
        [DllImport("coredll")]
        private static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        // Designer controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxDL4Logo;
        /// <summary>
        /// Polling timer; its interval is set in the constructor and it is enabled in FormDL5_Load.
        /// </summary>
        private System.Windows.Forms.Timer timerDL4;
        private System.Windows.Forms.OpenFileDialog openFileDialogDL4;
        /// <summary>
        /// Sensor port; configured in SetupSerialPort, opened and closed by
        /// StartSerialPortProcessing and StopSerialPortProcessing.
        /// </summary>
        private System.IO.Ports.SerialPort serialPortDL4;
        private System.Windows.Forms.MainMenu mainMenuDL4;
        private System.Windows.Forms.MenuItem menuItemMenu;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemLanguage;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItemGPSstatus;
        private System.Windows.Forms.MenuItem menuItemSettings;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.MenuItem menuItemSetup;
        private System.Windows.Forms.MenuItem menuItemTools;
        private System.Windows.Forms.MenuItem menuItemDLVault;
        private System.Windows.Forms.MenuItem menuItemVaultAccount;
        private System.Windows.Forms.MenuItem menuItemVaultJointReports;
        private System.Windows.Forms.MenuItem menuItemSendReports;
        /// <summary>
        /// One-shot timer: SetupToSendReportToVault arms it and timerVault_Tick disables it before
        /// uploading.
        /// </summary>
        private System.Windows.Forms.Timer timerVault;
        private System.Windows.Forms.Label labelVaultAccount;
        private System.Windows.Forms.Button buttonGoUpdateSoftware;

        /// <summary>
        /// Returns "---" when no area is stored, otherwise the area followed by in² for unit index
        /// 0 or mm² for any other index.
        /// </summary>
        public static string GetMiterPipeAreaAndUnit()
        {
            if (appRegistry.MiterPipeArea == "")
            {
                return "---";
            }
            else
            {
                return appRegistry.MiterPipeArea + " " + (appRegistry.MiterPipeAreaUnitInx == 0 ? InchSqDisplayedText() : mmSqDisplayedText());
            }
        }

        /// <summary>
        /// Each unit helper returns the Russian abbreviation when the display language is Russian
        /// and the Latin one for every other language.
        /// </summary>
        public static string barSqDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "Бар" : ("bar");
        }
        public static string MPaSqDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "МПа" : ("MPa");
        }
        public static string kg_cmSqDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "кг/см²" : ("kg/cm²");
        }
        public static string mmSqDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "мм²" : ("mm²");
        } 
        public static string mmDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "мм" : ("mm");
        } 
        public static string InchSqDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "дюйм²" : ("in²");
        }
        public static string InchDisplayedText()
        {
            return (strDisplayLanguage == "Русский") ? "Дюйм" : ("in");
        }

        /// <summary>
        /// Looks up text Inx in the table of the current display language; any language name not
        /// listed, English included, falls back to the English table.
        /// </summary>
        public static string GetDisplayText(int Inx)
        {
            switch (strDisplayLanguage)
            {
                case "Español":
                    return SpanishText.GetMessage(Inx);
                case "Português":
                    return PortugeseText.GetMessage(Inx);
                case "简体中文":
                    return ChineseText.GetMessage(Inx);
                case "Русский":
                    return RussianText.GetMessage(Inx);
            }
            return EnglishText.GetMessage(Inx);
        }

        /// <summary>
        /// Used where a value must not depend on the display language, such as the report folder
        /// name in CreateReportFolder.
        /// </summary>
        public static string GetEnglishText(int Inx)
        {
            return EnglishText.GetMessage(Inx);
        }

        /// <summary>
        /// Same lookup as GetDisplayText but keyed on strUsersLanguage, so it stays on the user's
        /// language while the display is toggled to English.
        /// </summary>
        public static string GetUsersLanguageText(int Inx)
        {
            switch (strUsersLanguage)
            {
                case "Español":
                    return SpanishText.GetMessage(Inx);
                case "Português":
                    return PortugeseText.GetMessage(Inx);
                case "简体中文":
                    return ChineseText.GetMessage(Inx);
                case "Русский":
                    return RussianText.GetMessage(Inx);
            }
            return EnglishText.GetMessage(Inx);
        }

        /// <summary>
        /// Reapplies every localized caption; called on load and after each language change so the
        /// menu follows strDisplayLanguage, then refreshes the account label.
        /// </summary>
        private void SetupFormDL4text()
        {
            menuItemMenu.Text = GetDisplayText(0);
            menuItemExit.Text = GetDisplayText(1);
            menuItemSettings.Text = GetDisplayText(2) + "...";
            menuItemSetup.Text = GetDisplayText(6);

            menuItemAbout.Text = GetDisplayText(72) + "...";

            menuItemTools.Text = GetDisplayText(191) + "...";
            menuItemGPSstatus.Text = GetDisplayText(173);

            menuItemVaultAccount.Text = GetDisplayText(233) + "...";
            menuItemVaultJointReports.Text = GetDisplayText(74) + "...";
            menuItemSendReports.Text = GetDisplayText(264);

            buttonGoUpdateSoftware.Text = GetDisplayText(219);

            ShowVaultUserName();

            // Re-hides the Start icon, which FormDL5_Activated also does each time the form is
            // activated.
            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);    // hide start icon

        }

        /// <summary>
        /// Reads local time from the OS and formats it as a four-digit year, two-digit month and
        /// day, two spaces, then HH:mm:ss.
        /// </summary>
        public static string GetCurrentTime()
        {
            // get system time
            SYSTEMTIME systime = new SYSTEMTIME();
            GetLocalTime(ref systime);
            return systime.wYear.ToString("D4") + "-" + systime.wMonth.ToString("D2") + "-" + systime.wDay.ToString("D2") + "  "
                + systime.wHour.ToString("D2") + ":" + systime.wMinute.ToString("D2") + ":" + systime.wSecond.ToString("D2");
        }

        /// <summary>
        /// The language item names the language it would switch to, and is disabled when both
        /// languages are English or toggling to English is not allowed.
        /// </summary>
        private void CheckAndSetLanguageMenuItem()
        {
            if ((strUsersLanguage == "English") && (strDisplayLanguage == "English"))
            {
                menuItemLanguage.Enabled = false;
            }
            else
            {
                menuItemLanguage.Enabled = true;
            }

            // Overrides the first test, so a non-English user without permission cannot toggle
            // either.
            if (bAllowToggleToEnglish == false)
            {
                menuItemLanguage.Enabled = false;
            }

            // only need to know which language to switch to
            if (strDisplayLanguage == "English")
            {
                menuItemLanguage.Text = strUsersLanguage;
            }
            else
            {
                menuItemLanguage.Text = "English";
            }

            // GPS status is offered only on devices whose probe reported a GPS.
            menuItemGPSstatus.Enabled = bHasGPS;
        }

        /// <summary>
        /// Registers the dl5 extension so that opening a report file starts this program with the
        /// file path as its argument.
        /// </summary>
        private void AssociateDataFileTypeWithApp()
        {
            FileAssociation fileAssociation = new FileAssociation();
            fileAssociation.Extension = "dl5";
            fileAssociation.ProperName = "DL5_Joint_Report";
            fileAssociation.FullName = "DL5 Joint Report";
            fileAssociation.IconPath = @"\Program Files\AlreTix\DL5m\DL5m.exe";
            fileAssociation.IconIndex = 0;
            fileAssociation.AddCommand("Open", "\"\\Program Files\\AlreTix\\DL5m\\DL5m.exe\" %1");
            fileAssociation.Create();
        }
    
        /// <summary>
        /// Tracks the lock state so LockStartMenu and UnlockStartMenu run once per transition,
        /// however often EnableStartMenuAndItems is called.
        /// </summary>
        private bool bStartMenuDisabled = false;        
        /// <summary>
        /// Order matters: the update folder is prepared first, then device registries, controls,
        /// GPS and barcode lists, language texts, hardware probe and license, radios, file
        /// association, report folder, photo cleanup and the Start-menu lock.
        /// </summary>
        public FormDL5()
        {
            // Perform set up for software update if necessary BEFORE anything else
            SetupForSoftwareUpdate();

            // Applies device registry settings; CleanUpAndThenExitApp calls RestoreButtons on a
            // new SetupNomad when the app leaves.
            SetupNomad Nomad = new SetupNomad();
            Nomad.SetupNomadRegistries();

            bReportSaved = false;
            // Controls exist only after this call, so every line that touches a timer, menu or
            // label must come later.
            InitializeComponent();
            gps = new Gps();
            barcode.InitBarcodeLists();

            // The timer is configured here but stays off until FormDL5_Load enables it.
            timerDL4.Interval = SamplingIntervalMilliseconds;

            // Language choice comes from the registry; the captions are set before the menu state
            // is computed.
            strDisplayLanguage = appRegistry.strDisplayLanguage;
            strUsersLanguage = appRegistry.strUsersLanguage;
            SetupFormDL4text();
            CheckAndSetLanguageMenuItem();

            Recon rcon = new Recon();
            // Device serial number read once; the license computed from it is compared with the
            // stored one each time Setup starts.
            strReconSerialNumber = rcon.GetReconSerialNumber();         // used to generate software license key

            strSoftwareLicense = licenseDL4m.ComputeLicense(strReconSerialNumber); // compute license key
            //
            bIsNomad = rcon.IsNomad();
            bIsRecon = rcon.IsRecon();
            bHasBluetooth = rcon.bHasBluetooth();
            bHasCamera = rcon.bHasCamera();
            bHasGPS = rcon.bHasGPS();
            bHasBarcodeScanner = rcon.bHasScanner();
            bHasWiFi = rcon.bHasWiFi();
            bHasPhoneRadio = rcon.bHasPhoneRadio();
            bIsJuno = rcon.IsJuno();

            // Needs bHasWiFi and bHasPhoneRadio, so it runs only after the probe above.
            CheckAndSetWiFiAndPhoneRadios();
            bAllowToggleToEnglish = appRegistry.bAllowToggleToEnglish;

            this.Text = strSWname + " " + strSWversion;

            AssociateDataFileTypeWithApp();
            CreateReportFolder();
            RemoveImageFiles();

            // Locks the Start menu for the life of the app; CleanUpAndThenExitApp unlocks it.
            EnableStartMenuAndItems(false);

            //
            labelVaultAccount.Visible = false;
            labelVaultAccount.Text = "";
            // The built-in endpoint is kept when the registry holds no URL.
            if (appRegistry.VaultURL != "")
            {
                VaultURL = appRegistry.VaultURL;
            }
            // Makes the first Setup after start ask for operator and pipe data instead of offering
            // the previous joint's values.
            appRegistry.ParametersEntered = 0;
        }

        /// <summary>
        /// Passing true unlocks and false locks the Start menu, each only when the tracked state
        /// differs.
        /// </summary>
        private void EnableStartMenuAndItems(bool bEnable)
        {
            if (bEnable)
            {
                if (bStartMenuDisabled)
                {
                    UnlockStartMenu();
                    bStartMenuDisabled = false;
                }
            }
            else
            {
                if (!bStartMenuDisabled)
                {
                    LockStartMenu();
                    bStartMenuDisabled = true;
                }
            }
        }

        /// <summary>
        /// Turns WiFi on only when it is off; a failed native call is reported in a message box
        /// rather than thrown to the caller.
        /// </summary>
        public void TurnOnWiFi()
        {
            try
            {
                if (!IsWifiOn())
                {
                    if (!SetWifiState(true))
                    {
                        throw new Exception("SetWifiState failed.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Turn on WiFi");
            }
        }

        /// <summary>
        /// Mirror of TurnOnWiFi: switches off only when on and reports a failure in a message box.
        /// </summary>
        public void TurnOffWiFi()
        {
            try
            {
                if (IsWifiOn())
                {
                    if (!SetWifiState(false))
                    {
                        throw new Exception("SetWifiState failed.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Turn on WiFi");
            }
        }

        /// <summary>
        /// Brings the radios in line with the stored switches; devices without WiFi or phone radio
        /// are left alone.
        /// </summary>
        private void CheckAndSetWiFiAndPhoneRadios()
        {
            if (bHasWiFi)
            {
                if (appRegistry.bSwitchOnWiFi)
                {
                    TurnOnWiFi();
                }
                else
                {
                    TurnOffWiFi();
                }
            }

            //option to power off the radio
            if (bHasPhoneRadio)
            {
                TurnOnPhoneRadio(appRegistry.bSwitchOnPhone);
            }
        }

        /// <summary>
        /// Changes the phone radio only when its current state differs from the requested one.
        /// </summary>
        private void TurnOnPhoneRadio(bool bOn)
        {
            PhoneRadio phoneRadio = new PhoneRadio();
            if (bOn)
            {
                if (SystemState.PhoneRadioOff)
                {
                    phoneRadio.SwitchOn();
                }
            }
            else if (!SystemState.PhoneRadioOff)
            {
                phoneRadio.SwitchOff();
            }
        }

        private void DismissMakeWindowsMobileBetter()
        {
            RegistryKey RemoteControlKey = null;
            string SQMkey = @"\System\SQM";
            // To prevent the Make Windows Mobile Better (SQM) alert if it's currently present and dismiss! 
            // programmatically on the Nomad or Recon powered on. 
            try
            {
                RemoteControlKey = Registry.LocalMachine.OpenSubKey(SQMkey, /*writable*/ true);
                RemoteControlKey.SetValue("DisableToast", 1, RegistryValueKind.DWord);
                RemoteControlKey.SetValue("Enabled", 0, RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Dismiss \"Make Windows Mobile Better\"");
            }
            finally
            {
                if (RemoteControlKey != null)
                {
                    RemoteControlKey.Close();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button; only Yes leads to cleanup and
        /// close.
        /// </summary>
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            DialogResult Result = MessageBox.Show(GetDisplayText(113), GetDisplayText(1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (Result != DialogResult.Yes)
            {
                return;
            }
            CleanUpAndThenExitApp(false);
        }

        /// <summary>
        /// Shutdown order: unlock the Start menu, stop the power thread, restore buttons, turn GPS
        /// off, dispose the step dialogs, then either reboot through FormTools or close this form.
        /// </summary>
        private void CleanUpAndThenExitApp(bool bReset)
        {
            EnableStartMenuAndItems(true);
            StopMainPowerMonitor();

            SetupNomad Nomad = new SetupNomad();
            Nomad.RestoreButtons();

            TurnOffGPS();
            #region Dispose
            dlgAlreTixID.Dispose();
            dlgOperator.Dispose();
            dlgMachine.Dispose();
            dlgPipeButt.Dispose();
            dlgComingSoon.Dispose();
            dlgNotes.Dispose();
            dlgGetDrag.Dispose();
            dlgPrepare.Dispose();
            dlgHeater.Dispose();
            dlgReadyToLog.Dispose();
            dlgLogging.Dispose();
            dlgReport.Dispose();
            dlgFitting.Dispose();
            dlgParameters.Dispose();
            dlgIFP.Dispose();
            dlgGPSstatus.Dispose();
            dlgPhoto.Dispose();
            dlgFuseTo.Dispose();
            #endregion
            if (bReset)
            {
                FormTools.win32.reboot();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Flips the display language: from any other language back to the user's, or from the
        /// user's to English when allowed; if neither applies it stays unchanged.
        /// </summary>
        public static void ToggleDisplayLanguage()
        {
            bool bLoop = true;
            if (bLoop)
            {
                if (strDisplayLanguage != strUsersLanguage)
                {
                    strDisplayLanguage = strUsersLanguage;  // toggle to user's native language
                }
                else if (bAllowToggleToEnglish)
                {
                    strDisplayLanguage = "English";         // toggle to English
                }
            }
            else
            {
                if (strDisplayLanguage == "English")
                {
                    strDisplayLanguage = "Español";
                }
                else if (strDisplayLanguage == "Español")
                {
                    strDisplayLanguage = "Português";
                }
                else if (strDisplayLanguage == "Português")
                {
                    strDisplayLanguage = "Русский";
                }
                else if (strDisplayLanguage == "Русский")
                {
                    strDisplayLanguage = "简体中文";
                }
                else if (strDisplayLanguage == "简体中文")
                {
                    strDisplayLanguage = "English";
                }
            }
        }

        /// <summary>
        /// Toggles first and then refreshes menu state and captions, since both read the new
        /// strDisplayLanguage.
        /// </summary>
        private void menuItemLanguage_Click(object sender, EventArgs e)
        {
            ToggleDisplayLanguage();
            CheckAndSetLanguageMenuItem();
            SetupFormDL4text();
        }

        /// <summary>
        /// After settings close, language, radio and caption state are recomputed from the possibly
        /// changed registry, and an exit request from the settings form is confirmed the same way
        /// as the Exit item.
        /// </summary>
        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            FormSettings dlgSettings = new FormSettings();
            dlgSettings.ShowDialog();
            dlgSettings.Dispose();
            menuItemLanguage.Text = strDisplayLanguage;
            CheckAndSetLanguageMenuItem();
            CheckAndSetWiFiAndPhoneRadios();
            SetupFormDL4text();

            if (dlgSettings.bExitApp)
            {
                DialogResult Result = MessageBox.Show(GetDisplayText(113), GetDisplayText(1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (Result != DialogResult.Yes)
                {
                    return;
                }
                CleanUpAndThenExitApp(false);
            }
        }

        /// <summary>
        /// The folder name comes from English text 74, so reports land in the same folder whatever
        /// language is displayed; the folder and its Sent subfolder are both created if missing.
        /// </summary>
        private void CreateReportFolder()
        {
            strDefaultFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            strDefaultFolder = strDefaultFolder + @"\" + GetEnglishText(74);
            Directory.CreateDirectory(strDefaultFolder);
            //
            strDataLoggerVaultSent = strDefaultFolder + strSentSubFolderName;
            Directory.CreateDirectory(strDataLoggerVaultSent);
        }


        /// <summary>
        /// Runs the joint wizard: Step indexes screens 0 to 12, each case shows one screen, and
        /// StepCode afterwards moves Step up or down with skips; BACK from step 0 gives -1 and NEXT
        /// from 12 gives 13, and both end in the default case.
        /// </summary>
        private void menuItemSetup_Click(object sender, EventArgs e)
        {
            int Step = 0;   // starting point in the SetupProcedure
            // When the stored license differs from the computed one, the license dialog gets one
            // chance; Setup ends if the two still differ.
            if (strSoftwareLicense != appRegistry.strSoftwareLicense)
            {
                FormGetSwLicense dlgGetSWLicense = new FormGetSwLicense();
                dlgGetSWLicense.strSerialNum = strReconSerialNumber;
                dlgGetSWLicense.ShowDialog();
                if (strSoftwareLicense != appRegistry.strSoftwareLicense)
                {
                    return;
                }
            }

            // Recreates the report folders and starts GPS and the calibration reminder before the
            // first screen.
            CreateReportFolder();
            TurnOnGPS();
            CheckSenderCalibDate();

            Step = 0;
            while (true)
            {
                try
                {
                    switch (Step)
                    {
                        // Step 0 may jump Step to 4 when the previous joint's values are reused.
                        case 0:
                            CheckParameters(ref Step);
                            break;
                        case 1:
                            dlgMachine.ShowDialog();
                            break;
                        case 2:
                            GetPipeParameters();
                            break;
                        case 3:
                            dlgFuseTo.ShowDialog();
                            break;
                        case 4:
                            dlgNotes.ShowDialog();
                            break;
                        case 5:
                            TakePic(1);
                            break;
                        case 6:
                            TakePic(2);
                            break;
                        // Screens that show live pressure open the serial port first;
                        // StartSerialPortProcessing also queues fresh identity queries.
                        case 7:
                            StartSerialPortProcessing();
                            dlgGetDrag.ShowDialog();
                            break;
                        case 8:
                            StartSerialPortProcessing();
                            dlgPrepare.ShowDialog();
                            CheckSenderCalibDate();
                            break;
                        case 9:
                            StartSerialPortProcessing();
                            dlgHeater.ShowDialog();
                            break;
                        case 10:
                            StartSerialPortProcessing();
                            dlgReadyToLog.ShowDialog();
                            break;
                        // Clears the stored heater temperatures before each logging run so a new
                        // joint starts without them.
                        case 11:
                            dlgHeater.ClearAll8temps();
                            StartLogging();
                            break;
                        // After the report screen, an upload is armed to fire on the next 200 ms.
                        case 12:
                            ShowJointReport();
                            SetupToSendReportToVault(SamplingIntervalMilliseconds);
                            break;
                        // Reached with Step -1 or 13, which ends Setup and brings the main form
                        // back to the front.
                        default:
                            Activate();
                            return;
                    }

                    Activate();

                    // GPS is restarted on each move, so its 300 s on-time budget counts from the
                    // latest screen.
                    if (StepCode == ActionCode.NEXT)
                    {
                        TurnOnGPS();
                        ++Step;
                        // The second photo is skipped when the first was not taken; e.g. NEXT from
                        // 5 with no Pic1 file moves to 7.
                        if ((Step == 6) && (!File.Exists(GetPhotoFullPathName(1))))
                        {
                            ++Step; // skip if there's no file
                        }
                        // Checked after the photo skip so skips chain: NEXT from 5 can end at 8
                        // when there is no photo and the model needs no drag step.
                        if ((Step == 7) && (appRegistry.MachineModel == FormMachine.strSidewinderMech))
                        {
                            ++Step;     // skip GetDrag for Sidewinder Mech
                            strDragPressure = "0";
                        }
                        // Step 3 is never shown: NEXT from 2 lands on 4.
                        if (Step == 3)
                        {
                            ++Step;     // skip FuseTo
                        }
                    }
                    else if (StepCode == ActionCode.BACK)
                    {
                        TurnOnGPS();
                        // BACK checks the skips in reverse order: from 8 with the drag-less model,
                        // 7 is skipped to 6, then 6 to 5 when there is no first photo.
                        --Step;
                        if ((Step == 7) && (appRegistry.MachineModel == FormMachine.strSidewinderMech))
                        {
                            --Step;     // skip GetDrag for Sidewinder Mech
                            strDragPressure = "0";
                        }
                        if ((Step == 6) && (!File.Exists(GetPhotoFullPathName(1))))
                        {
                            --Step; // skip if there's no file
                        }
                        if (Step == 3)
                        {
                            --Step;     // skip FuseTo
                        }
                    }
                    else
                    {
                        // Any StepCode other than NEXT or BACK, such as CANCEL, leaves the wizard.
                        break;
                    }
                }
                catch (Exception x)
                {
                    // An exception in any step is shown with the step number, and the device is
                    // then rebooted through CleanUpAndThenExitApp(true).
                    MessageBox.Show(x.Message + " Program will close after you tap or press 'OK'", "Program error at StepInx " + Step.ToString());
                    CleanUpAndThenExitApp(true);
                }
            }
       }

        /// <summary>
        /// Warns about sensor calibration: from 320 days after the stamp a plan-soon text, from 365
        /// days a must-calibrate text; at most the first three calls of a day may show it.
        /// </summary>
        private void CheckSenderCalibDate()
        {
            if ((strCalibrationDateStamp != "") && !appRegistry.bCalibrationReminderOff)
            {
                // check date once a day
                try
                {
                    // Takes year, month and day from characters 0–3, 5–6 and 8–9 of the stamp; a
                    // non-date text makes this throw, and the catch returns without a message.
                    DateTime DeltaDate = new DateTime(Convert.ToInt16(strCalibrationDateStamp.Substring(0, 4)),
                        Convert.ToInt16(strCalibrationDateStamp.Substring(5, 2)), Convert.ToInt16(strCalibrationDateStamp.Substring(8, 2)));
                    DateTime Today = DateTime.Now;
                    string format = "yyyy-MM-dd";
                    string strToday = Today.ToString(format);
                    // NumCalibAlerts restarts at 0 on the first call of each day.
                    if (strLastCalibCheckDate != strToday)
                    {
                        strLastCalibCheckDate = strToday;
                        NumCalibAlerts = 0;
                    }
                    if (NumCalibAlerts < 3)
                    {
                        string strAlertMessage = "";
                        // check for new calib date every day for three days
                        if (DateTime.Compare(DeltaDate.AddDays(320), Today) <= 0)
                        {
                            strAlertMessage = GetDisplayText(281);  // warn - plan to calib soon
                            if (DateTime.Compare(DeltaDate.AddDays(365), Today) <= 0)
                            {
                                strAlertMessage = GetDisplayText(282);  // must calib
                            }
                            MessageBox.Show(GetDisplayText(280) + " " + DeltaDate.ToString(format) + "\r\n\r\n" + strAlertMessage + "\r\n\r\n"
                                + GetDisplayText(283) + "\r\n\r\n" + GetDisplayText(284), GetDisplayText(279));
                        }
                        // Counted on every call under the limit whether or not a message was
                        // shown, so the fourth and later calls of a day are silent.
                        ++NumCalibAlerts;
                    }
                }   // inner try
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// True when any one source is usable: a network connection, a cradle with connections,
        /// WiFi powered and connected, or a phone radio with a valid SIM and a signal strength
        /// above 10.
        /// </summary>
        public static bool OKtoConnectToNetwork()
        {
            bool ret = false;
            if (SystemState.ConnectionsNetworkCount > 0)
            {
                ret = true;
            }
            // Check all connections.
            if (SystemState.CradlePresent && SystemState.ConnectionsCount > 0)
            {
                ret = true;
            }
            // must be connected
            if (SystemState.WiFiStatePowerOn && SystemState.WiFiStateConnected)
            {
                ret = true;
            }
            // Check if the phone radio is on and if there is reception.
            if ((SystemState.PhoneRadioOff == false) && (SystemState.PhoneInvalidSim == false) && (SystemState.PhoneNoSim == false) && (SystemState.PhoneSignalStrength > 10))
            {
                ret = true;
            }
            return ret;
        }

        // timer used to send report to DL5 Vault
        private void SetupToSendReportToVault(int TimeInterval)
        {
            // Re-arms the one-shot upload timer with the given delay and clears bReportSaved.
            timerVault.Interval = TimeInterval;
            FormDL5.bReportSaved = false;
            timerVault.Enabled = true;
        }

        /// <summary>
        /// With values saved from the previous joint the user may reuse them; BACK there returns
        /// with Step 0, which the loop turns into -1 and ends, otherwise Step becomes 4 and the
        /// loop's NEXT moves it to 5, the first photo screen.
        /// </summary>
        private void CheckParameters(ref int Step)
        {
            // check if parameters from last joint can be used
            if (appRegistry.ParametersEntered == 1)
            {
                FormNextJointParam dlgNextJointParam = new FormNextJointParam();
                dlgNextJointParam.ShowDialog();
                dlgNextJointParam.Dispose();
                if (StepCode == ActionCode.BACK)
                {
                    return;     // go back to menu
                }
            }
            
            if (appRegistry.ParametersEntered == 1)
            {
                // Screens 1 to 4 are passed over once the loop increments.
                Step = 4;           // skip Operator, Manifold, pipe type, ID, OD, wall thickness
            }
            else
            {
                // A fresh joint starts at the operator screen, and Step stays 0 so NEXT goes to 1.
                dlgOperator.ShowDialog();
            }
            return;
        }

        /// <summary>
        /// The serial port is closed before the camera screen; a later live-pressure step opens it
        /// again.
        /// </summary>
        private void TakePic(int PhotoNum)
        {
            StopSerialPortProcessing();

            dlgPhoto.PhotoNumber = PhotoNum;
            dlgPhoto.bEnableCameraButton = true;
            dlgPhoto.ShowDialog();
        }

        /// <summary>
        /// Wraps the logging screen: power-button control is taken on the flagged devices, logging
        /// state is reset, the serial port and GPS start, and after the screen closes the power
        /// control is released and GPS off is requested.
        /// </summary>
        private void StartLogging()
        {
            if (bIsNomad || bIsJuno)
            {
                // power mgmt
                //
                pboNomad.HookPowerButton();
                pboNomad.DisablePowerButtonSuspend = true;
                pboNomad.DisableBacklightToggle = true;
            }
            //
            InitBeforeLogging();
            // Opened after InitBeforeLogging so no frame is logged against the previous joint's
            // data.
            StartSerialPortProcessing();
            TurnOnGPS();
            dlgLogging.ShowDialog();

            if (bIsNomad || bIsJuno)
            {
                // release power control
                pboNomad.DisablePowerButtonSuspend = false;
                pboNomad.DisableBacklightToggle = false;
                pboNomad.UnhookPowerButton();
            }
            // Deferred so that the timer tick turns GPS off on the UI thread.
            RequestToTurnOffGPS();
            // go on to  review plot and data
            if (GoNoGo.strStatus != "")
            {
                MessageBox.Show(GoNoGo.strStatus, GetDisplayText(67));
            }
        }

        /// <summary>
        /// Closes the serial port before the report screen opens.
        /// </summary>
        private void ShowJointReport()
        {
            StopSerialPortProcessing();
            dlgReport.ShowDialog();
            // Drops the photo from the shared dialog once the report has been shown.
            dlgPhoto.pictureBoxPhoto.Image = null;
        }

        /// <summary>
        /// GPS status opens only on devices with GPS, and opening it turns GPS on with a new 300 s
        /// budget.
        /// </summary>
        private void menuItemGPSstatus_Click(object sender, EventArgs e)
        {
            if (bHasGPS)
            {
                TurnOnGPS();
                dlgGPSstatus.ShowDialog();
                Activate();
            }
        }

        private bool IsButtFusion()
        {
            return (appRegistry.FusionType == GetEnglishText(24) ||  appRegistry.FusionType == GetUsersLanguageText(24));
        }

        private bool IsSidewall()
        {
            return (appRegistry.FusionType == GetEnglishText(25) || appRegistry.FusionType == GetUsersLanguageText(25));
        }

        private bool IsDualContainment()
        {
            return (appRegistry.FusionType == GetEnglishText(26) || appRegistry.FusionType == GetUsersLanguageText(26));
        }

        /// <summary>
        /// True for the two fusion specs that GetPipeParameters handles with the IFP screen before
        /// the pipe screen.
        /// </summary>
        public static bool IsASTMorTR33()
        {
            return ((appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ASTM_F2620) || (appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.PPI_TR_33));
        }

        /// <summary>
        /// Shows the pipe screens for the chosen fusion spec as a small inner wizard: each branch
        /// has a first and a second screen, BACK from the second returns to the first, and BACK
        /// from the first leaves with StepCode BACK.
        /// </summary>
        private void GetPipeParameters()
        {
            // Dual containment: outer pipe, then inner pipe, on the same dialog, told apart by
            // DualContainmentPipeType.
            if (appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.DUAL_CONTAINMENT)   // dual cont
            {
                bool bFromPip = false;

                while (true)    // internal
                {
                    // Entering with BACK from a later step and neither flag set turns StepCode
                    // into NEXT, which opens the inner-pipe screen first; e.g. BACK from notes
                    // with bBackFromNotesForm false shows the inner pipe.
                    if (StepCode == ActionCode.BACK)
                    {
                        if (bFromPip || bBackFromNotesForm)     // dlg pipe
                        {
                            appRegistry.DualContainmentPipeType = (int)FormPipeButt.eDualContainmentPipeType.DUAL_CONTAINMENT_OUTER;
                            dlgPipeButt.ShowDialog();
                        }
                        else    // back to menu
                        {
                            StepCode = ActionCode.NEXT;     // go to GetDrag
                        }
                        bBackFromNotesForm = false;
                    }
                    else
                    {
                        appRegistry.DualContainmentPipeType = (int)FormPipeButt.eDualContainmentPipeType.DUAL_CONTAINMENT_OUTER;
                        dlgPipeButt.ShowDialog();
                    }

                    // Leaves with BACK so the outer loop steps back to the machine screen.
                    if (StepCode != ActionCode.NEXT)
                    {
                        break;  // exit if back
                    }
                    
                    appRegistry.DualContainmentPipeType = (int)FormPipeButt.eDualContainmentPipeType.DUAL_CONTAINMENT_INNER;
                    dlgPipeButt.ShowDialog();
                    if (StepCode == ActionCode.NEXT)
                    {
                        break;  // done
                    }
                    else
                    {
                        // BACK from the inner screen loops round and, with this flag set, shows
                        // the outer screen next.
                        bFromPip = true;    // remembe where we were, loop back to enter internal pipe
                    }
                }
            }
            else if (appRegistry.FusionTypeSpecCode == (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL)   // Sidewall
            {
                // Sidewall: fitting screen, then parameters screen, with the same back-and-forth
                // rules.
                bool bFromPip = false;
                while (true)    // internal
                {
                    if (StepCode == ActionCode.BACK)
                    {
                        if (bFromPip)     // dlg pipe
                        {
                            dlgFitting.ShowDialog();
                        }
                        else    // back to menu
                        {
                            StepCode = ActionCode.NEXT;     // go to GetDrag
                        }
                    }
                    else
                    {
                        dlgFitting.ShowDialog();
                    }

                    if (StepCode != ActionCode.NEXT)
                    {
                        break;  // exit if back
                    }

                    dlgParameters.ShowDialog();     // go to dlgPrepare or loop back
                    if (StepCode == ActionCode.NEXT)
                    {
                        break;  // done
                    }
                    else
                    {
                        bFromPip = true;    // remembe where we were, loop back to enter fitting
                    }
                }
            }
            else
            {
                // Marks the pipe as single so the pipe dialog leaves out the dual-containment
                // variants.
                appRegistry.DualContainmentPipeType = (int)FormPipeButt.eDualContainmentPipeType.NOT_DUAL_CONTAIMENT;
                // These specs put the IFP screen before the pipe screen; all other specs show only
                // the pipe screen.
                if (IsASTMorTR33())
                {
                    bool bFromIFP = false;      // set for ASTM or TR33
                    while (true)    // internal
                    {
                        if (StepCode == ActionCode.BACK)
                        {
                            if (bFromIFP)     // dlg pipe
                            {
                                dlgIFP.ShowDialog();
                            }
                            else    // back to menu
                            {
                                StepCode = ActionCode.NEXT;     // go to GetDrag
                            }
                        }
                        else
                        {
                            dlgIFP.ShowDialog();
                        }

                        if (StepCode != ActionCode.NEXT)
                        {
                            break;  // exit if back
                        }

                        dlgPipeButt.ShowDialog();     // go to dlgPrepare or loop back
                        if (StepCode == ActionCode.NEXT)
                        {
                            break;  // done
                        }
                        else
                        {
                            bFromIFP = true;    // remembe where we were, loop back to enter IFP
                        }
                    }
                }
                else
                {
                    dlgPipeButt.ShowDialog();     // go to dlgPrepare or loop back
                }
            }
        }

        /// <summary>
        /// Load finishes startup: port settings, captions, sensor queries, the power monitor
        /// thread, the polling timer and a first upload attempt 30 seconds later.
        /// </summary>
        private void FormDL5_Load(object sender, EventArgs e)
        {
            SetupSerialPort();

            CheckAndSetLanguageMenuItem();
            SetupFormDL4text();     // set up form label etc.
            SetToGetDLcalandSNstrings();

            StartMainPowerMonitor();

            timerDL4.Enabled = true;

            // timer used to send report to DL5 Vault    
            SetupToSendReportToVault(30 * 1000);
        }

        /// <summary>
        /// Moves the demo reading toward demoPressurePSI by DemoIncr per tick and snaps to the
        /// target after overshooting; e.g. 480 toward 500 with step 30 becomes 510, then 500 on the
        /// next tick.
        /// </summary>
        private void SetupDemoPressure()
        {
            if (CurrentPressureInPSI != demoPressurePSI)
            {
                if (DemoIncr < 0)
                {
                    if (CurrentPressureInPSI < demoPressurePSI)
                    {
                        CurrentPressureInPSI = (short)demoPressurePSI;
                    }
                    else
                    {
                        CurrentPressureInPSI += (short)DemoIncr;
                    }
                }
                else
                {
                    if (CurrentPressureInPSI > demoPressurePSI)
                    {
                        CurrentPressureInPSI = (short)demoPressurePSI;
                    }
                    else
                    {
                        CurrentPressureInPSI += (short)DemoIncr;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every 200 ms on the UI thread: updates or requests the reading, feeds whichever
        /// pressure screen is open, and applies the GPS and bring-to-front requests.
        /// </summary>
        private void timerDL4_Tick(object sender, EventArgs e)
        {

            if (bDemoMode)
            {
                SetupDemoPressure();
            }
            else
            {
                RequestPressureData();
            }

            // Only one open screen is fed per tick, checked in logging, prepare, drag order.
            if (dlgLogging.bFormLoaded)
            {
                dlgLogging.MonitorData();
                dlgLogging.labelPressureGauge.Text = fusionCalc.PSItoUserPressureValue(CurrentPressureInPSI, appRegistry.PressureUnitInx);

                // Serial replies log points themselves; the tick also logs while the reading is a
                // negative code or the machine is manual, where LogDataToFile substitutes the
                // manual force.
                if (CurrentPressureInPSI < 0 || FormMachine.IsManualMachine(appRegistry.MachineModel)) // check for SN2
                {
                    lock (JointReport)  // the serial port's thread logs too
                    {
                        LogDataToFile(CurrentPressureInPSI);
                    }
                }
                // Keeps the device from idling off while logging.
                SystemIdleTimerReset();
                // Once the GPS block has been saved in the report, GPS is no longer needed for
                // this joint.
                if (bGPSdataSaved)
                {
                    TurnOffGPS();
                }
            }
            else if (dlgPrepare.bFormLoaded)
            {
                dlgPrepare.linkLabelPressureGauge.Text = fusionCalc.PSItoUserPressureValue(CurrentPressureInPSI, appRegistry.PressureUnitInx);
            }
            else if (dlgGetDrag.bFormLoaded)
            {
                dlgGetDrag.linkLabelGaugePressure.Text = fusionCalc.PSItoUserPressureValue(CurrentPressureInPSI, appRegistry.PressureUnitInx);
            }

            if (bRequestToTurnOnGPS)
            {
                TurnOnGPS();
            }

            if (bRequestToTurnOffGPS)
            {
                TurnOffGPS();
            }

            // Zero is both the field's start value and the end of the countdown from 300 in
            // gps_LocationChanged; TurnOffGPS sets -1, so this runs once per cycle.
            if (GPSonTimeSec == 0)
            {
                TurnOffGPS();
            }

            // One-shot request from other forms to bring the main screen back.
            if (bBringMainScreenToFront)
            {
                bBringMainScreenToFront = false;    // one-shot
                Activate();
            }
        }

        /// <summary>
        /// After About closes, the port is closed again and the calibration reminder runs with the
        /// date just read.
        /// </summary>
        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            // Opening the port re-queries serial number, calibration date and firmware so the
            // About screen can show them.
            StartSerialPortProcessing();    // to get the DL4 serial number and cal date, and firmware ver#
            FormAbout dlgAbout = new FormAbout();
            dlgAbout.ShowDialog();
            dlgAbout.Dispose();

            StopSerialPortProcessing();  // stop monitoring DL4 when entering dlgSettings and dlgSetup

            CheckSenderCalibDate();
        }

        private void pictureBoxDL4Logo_Click(object sender, EventArgs e)
        {
            menuItemLanguage_Click(sender, e);
        }

        /// <summary>
        /// After Tools closes, a new installer found there is offered for launch.
        /// </summary>
        private void menuItemTools_Click(object sender, EventArgs e)
        {
            FormTools dlgTools = new FormTools();
            dlgTools.ShowDialog();
            dlgTools.Dispose();

            // check if need to update software
            if (dlgTools.bNewSetupFile)
            {
                DialogResult Result = MessageBox.Show(GetDisplayText(232), GetDisplayText(231), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (Result == DialogResult.Yes)
                {
                    ProcessUpdateSoftware();
                }
            }
            dlgTools.Dispose();
        }

        /// <summary>
        /// Restarts the stopwatch from the current counter; LogDataToFile measures
        /// StopWatchMilliseconds from this point.
        /// </summary>
        public static void ResetStopWatch()
        {
            StopWatchMilliseconds = 0;
            if (QueryPerformanceCounter(ref StopWatchCount1) == 0)
            {
                MessageBox.Show("QueryPerformanceCounter(ref count1) returned 0");
            }
        }

        /// <summary>
        /// Adds time–pressure points to JointReport as steps: each accepted change adds the old
        /// value and the new value at the same time stamp, so a plot draws vertical jumps instead
        /// of slopes. Callers hold the JointReport lock.
        /// </summary>
        private void LogDataToFile(Int16 PressurePSI)
        {
            // Values above 8000 psi are stored as 8000.
            if (PressurePSI > 8000)
            {
                PressurePSI = 8000;      // limit pressure plotted to 8,000 psi
            }

            // Manual machines log the force from the logging screen instead of the sensor reading.
            if (FormMachine.IsManualMachine(appRegistry.MachineModel)) // check for SN2
            {
                PressurePSI = (short)FormLogging.ManualCycleForceLBF;
            }

            // The first call stores a point at the current elapsed time, 0 right after
            // InitBeforeLogging, and seeds both the last and peak pressure.
            if (bLoggedFirstPoint == false)
            {
                bLoggedFirstPoint = true;
                JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
                JointReport.aListPressurePSI.Add(PressurePSI);
                nLastSavedPSI = PressurePSI;
                MaxPSI = PressurePSI;
                return;
            }

            // Past 20 hours or 720,000 points nothing more is added, not even time updates.
            if ((ElapsedTimeMilliseconds < MaxLogTimeMS) && (NumDataPoints < MaxNumDataPoints))
            {
                // update stop watch data - in [ms]
                if (freq > 0)
                {
                    // Counter difference times 1000, divided by ticks per second, gives
                    // milliseconds; e.g. 2,500,000 ticks at 1,000,000 per second is 2500 ms.
                    QueryPerformanceCounter(ref StopWatchCount2);
                    long dt = (StopWatchCount2 - StopWatchCount1) * 1000 / freq;
                    StopWatchMilliseconds = (int)dt;

                    QueryPerformanceCounter(ref ElapsedTimeCount2);
                    dt = (ElapsedTimeCount2 - ElapsedTimeCount1) * 1000 / freq;
                    ElapsedTimeMilliseconds = (int)dt;
                }

                // log crude plotted data
                if (Math.Abs(nLastSavedPSI - PressurePSI) > PressureDeltaPSI)
                {
                    // Example: last 100 psi and new 110 psi at 2500 ms add (2500, 100) then (2500,
                    // 110) and count two points.
                    JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
                    JointReport.aListPressurePSI.Add(nLastSavedPSI);
                    ++NumDataPoints;

                    JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
                    JointReport.aListPressurePSI.Add(PressurePSI);
                    ++NumDataPoints;

                    // Changes are measured from the last logged value, not the previous reading,
                    // so a slow drift is logged once its total passes 3 psi; e.g. 100, 102, 104
                    // logs at 104.
                    nLastSavedPSI = PressurePSI;

                    // set max pressure anytime during fusion
                    if (MaxPSI < PressurePSI)
                    {
                        MaxPSI = PressurePSI;
                    }
                }
            }
        }

        /// <summary>
        /// Resets report data and all timing state for a new joint; elapsed time counts from the
        /// ElapsedTimeCount1 reading taken here.
        /// </summary>
        private void InitBeforeLogging()
        {
            dlgReport.strFinalRestingPlaceGPS = "";
            bLoggedFirstPoint = false;
            JointReport.InitReportFileData();

            // The start stamp is set first and then parsed back into LogStartTime.
            JointReport.SetLogStartFileDateAndTime();
            LogStartTime = DateTime.Parse(JointReport.strDateAndTime);

            // A zero return, meaning no performance counter, is reported in a message box.
            if (FormDL5.QueryPerformanceFrequency(ref freq) == 0)
            {
                MessageBox.Show("QueryPerformanceFrequency() returned 0");
            }

            StopWatchCount1 = 0;
            StopWatchCount2 = 0;
            FormDL5.ElapsedTimeCount1 = FormDL5.ElapsedTimeCount2 = 0;
            // ElapsedTimeMilliseconds is measured from this reading.
            FormDL5.QueryPerformanceCounter(ref FormDL5.ElapsedTimeCount1);
            ElapsedTimeMilliseconds = 0;
            NumDataPoints = 0;
            StopWatchMilliseconds = 0;
        }

        /// <summary>
        /// Closes a logging run: adds a final point at the last logged pressure, writes a GPS
        /// status line when no position was recorded, and saves the report.
        /// </summary>
        public static void StopLoggingToFile()
        {
            // save final point
            JointReport.aListTimeMS.Add(ElapsedTimeMilliseconds);
            JointReport.aListPressurePSI.Add(nLastSavedPSI);
            ++NumDataPoints;

            // Text 172 replaces 171 only when the valid-data counter exceeds 10.
            if (JointReport.strLoggedGPSdata.Length == 0)
            {
                string strGPSStatusText = FormDL5.GetDisplayText(171);
                if (GPSdataValidTimeSecCounter > 10)
                {
                    strGPSStatusText = FormDL5.GetDisplayText(172);
                }
                JointReport.strLoggedGPSdata = "GPS:\r\n" + strSpacer + strGPSStatusText;
            }
            //
            SaveReportToFile();         // save final point
        }
        
        /// <summary>
        /// Save report to file
        /// </summary>
        private static void SaveReportToFile()
        {
            // Wait cursor while the report is prepared and written; it is restored after
            // WriteToFile.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;     // this process will take a few seconds

            // Publishes the peak tracked by LogDataToFile before the report data is prepared.
            MaxPressurePSI = MaxPSI;
            JointReport.PrepareDataForNewReportFile();

            // The status code is added only when the spec defines a total time.
            if (JointReport.TotalSpecTimeInSeconds > 0)
            {
                FormReport.SetupFrontEndPoint();
                // GoNoGo only meaningful for IOU procedure requirement
                string strStatus = GoNoGo.GetStatus();
                // An empty status leaves the file name as it is.
                if (strStatus != "")
                {
                    // Insert GoNoGo status code in report file name to distinguish the files saved. 
                    string tmpStr = ReportFile.strReportFileName;
                    int Inx = tmpStr.IndexOf("    ");
                    // Only a run of four spaces found after index 4 in a name longer than 8
                    // characters is replaced; Replace swaps every such run for the code.
                    if ((Inx > 4) && (tmpStr.Length > 8))
                    {
                        tmpStr = tmpStr.Replace("    ", GoNoGo.ReportCode);
                        ReportFile.strReportFileName = tmpStr;
                    }
                }
            }
            // Written in every case, with or without the status code.
            JointReport.WriteToFile();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Photo number n maps to Pic{n}.jpg; e.g. 3 gives Pic3.jpg.
        /// </summary>
        public static string GetPhotoFileName(int PhotoNum)
        {
            return "Pic" + PhotoNum.ToString() + ".jpg";
        }

        /// <summary>
        /// Creates the photo folder under application data on every call, so callers can write to
        /// the returned path right away.
        /// </summary>
        public static string GetTempPhotoFolder()
        {
            string strPicFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "McElroy");    // this API returns a path without a final "\"
            Directory.CreateDirectory(strPicFolder);
            return strPicFolder;
        }

        public static string GetPhotoFullPathName(int PhotoNum)
        {
            return Path.Combine(GetTempPhotoFolder(), GetPhotoFileName(PhotoNum));
        }

        /// <summary>
        /// Deletes Pic1.jpg to Pic8.jpg at startup so photos of an earlier joint do not carry over,
        /// which also makes Setup skip photo 2 until a new Pic1 exists.
        /// </summary>
        public static void RemoveImageFiles()
        {
            for (int i = 1; i <= MaxNumPics; ++i)
            {
                File.Delete(GetPhotoFullPathName(i));
            }
        }

        private static void GetGoogleMap()
        {
            File.Delete(GoogleMap.strPath + GoogleMap.strFileName);
            if ((strLatitude.Length == 0) || (strLongitude.Length == 0))
            {
                return;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;     // this process will take a few seconds
            if (!GoogleMap.GetStaticGoogleMap(strLatitude + "," + strLongitude))
            {
                MessageBox.Show("Google map download failed.");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return;
            }

            if (!File.Exists(GoogleMap.strPath + GoogleMap.strFileName))
            {
                MessageBox.Show("Google map not found");
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// COM1 at 9600 baud, 8 data bits, no parity, one stop bit, no handshake; the 100 ms
        /// timeouts are shorter than the 200 ms poll tick.
        /// </summary>
        private void SetupSerialPort()
        {
            this.serialPortDL4.PortName = "COM1";
            this.serialPortDL4.BaudRate = 9600;
            this.serialPortDL4.Parity = Parity.None;
            this.serialPortDL4.DataBits = 8;
            this.serialPortDL4.StopBits = StopBits.One;
            this.serialPortDL4.Handshake = Handshake.None;
            this.serialPortDL4.ReadTimeout = 100;     // (ms)
            this.serialPortDL4.WriteTimeout = 100;

        }

        /// <summary>
        /// DTR and RTS are raised before opening the port and dropped after closing it.
        /// </summary>
        private void TurnOnDTRandRTS()
        {
            this.serialPortDL4.DtrEnable = true;
            this.serialPortDL4.RtsEnable = true;
        }

        private void TurnOffDTRandRTS()
        {
            this.serialPortDL4.DtrEnable = false;
            this.serialPortDL4.RtsEnable = false;
        }

        /// <summary>
        /// Clears pending bytes, closes the port and detaches the receive handler; errors are
        /// swallowed so callers can call it from any step.
        /// </summary>
        private void StopSerialPortProcessing()
        {
            if (this.serialPortDL4.IsOpen)
            {
                try
                {
                    byteBuffer.Clear();

                    this.serialPortDL4.Close();
                    this.serialPortDL4.DataReceived -= new SerialDataReceivedEventHandler(serialDataRecv);
                    TurnOffDTRandRTS();
                }
                catch (Exception)
                {
                }
            }
        }

        public void StartSerialPortProcessing()
        {
            // Runs even when the port is already open, so every call queues fresh identity
            // queries.
            SetToGetDLcalandSNstrings();    // START
            if (!this.serialPortDL4.IsOpen)
            {
                TurnOnDTRandRTS();


                // A new session starts with an empty frame buffer, a zero reading and a zero error
                // count.
                byteBuffer.Clear();
                CurrentPressureInPSI = 0;
                SerialDataErrorCount = 0;

                try
                {
                    // The handler is attached before Open so no early data event is missed, and
                    // detached again if Open throws.
                    serialPortDL4.DataReceived += new SerialDataReceivedEventHandler(serialDataRecv);
                    this.serialPortDL4.Open();
                }
                catch (Exception)
                {
                    this.serialPortDL4.DataReceived -= new SerialDataReceivedEventHandler(serialDataRecv);

                    // After a failed Open, AttemptToReOpenSerialPort waits a full count before
                    // retrying.
                    SerialPortOpenRetryCounter = 0;
                }

            }
        }

        /// <summary>
        /// Queues firmware, serial number, calibration date and pressure offset queries, in that
        /// priority order, for RequestPressureData.
        /// </summary>
        public static void SetToGetDLcalandSNstrings()
        {
            bRequestFirmwareVersion = true;
            bRequestDLserialNumber = true;
            bRequestCalibrationDate = true;

            bRequestPressureOffset = true;
            // int.MinValue marks the offset as not yet received; ProcessBuffer stores the sensor's
            // value on reply.
            FormDL5.PressureOffset = int.MinValue;

            FWversionMajor = FWversionMinor = 0;
        }

        /// <summary>
        /// Retries opening on every eighth call: the counter climbs from 1 to 7 and the call that
        /// finds it above 6 reopens; at one call per 200 ms tick that is about every 1.6 s.
        /// </summary>
        private void AttemptToReOpenSerialPort()
        {
            if (SerialPortOpenRetryCounter > 6)
            {
                StartSerialPortProcessing();
                SerialPortOpenRetryCounter = 0;
            }
            else
            {
                ++SerialPortOpenRetryCounter;
            }
        }

        /// <summary>
        /// Called each tick: reads any pending bytes, then sends at most one query, the first
        /// flagged of firmware, serial number, calibration date, offset and zero, and finally
        /// counts the tick toward the not-connected limit.
        /// </summary>
        private void RequestPressureData()
        {
            // in proc mode cannot share DL serial port with other functions
            const bool bNormalMode = true;
            if (bNormalMode)
            {
                if (!bLoggerSetupMode)
                {
                    List<byte> byteList = new List<byte>();

                    try
                    {
                        // Lets frames be parsed from the timer tick as well as from the receive
                        // event.
                        if (this.serialPortDL4.IsOpen && this.serialPortDL4.BytesToRead > 0)
                        {
                            serialDataRecv(this.serialPortDL4, null);   // Mono's SerialPort never raises DataReceived: read what has arrived
                        }
                        // Each query frame is [0x3e, 7, command, CRC high, CRC low, 0x0d, 0x0a]:
                        // BuildDLcommand adds four bytes to the three given here, and byte 1 (7)
                        // is the byte count written.
                        if (bRequestFirmwareVersion)
                        {
                            // request firmware version number
                            byteList.Clear();
                            byteList.Add(0x3e);
                            byteList.Add(0x7);
                            byteList.Add(0x10);
                            BuildDLcommand(byteList);

                            if (this.serialPortDL4.IsOpen)
                            {
                                this.serialPortDL4.Write(byteList.ToArray(), 0, (int)byteList[1]);
                            }
                        }
                        else if (bRequestDLserialNumber)
                        {
                            // request DL serial number
                            byteList.Clear();
                            byteList.Add(0x3e);
                            byteList.Add(0x7);
                            byteList.Add(0x12);
                            BuildDLcommand(byteList);
                            if (this.serialPortDL4.IsOpen)
                            {
                                this.serialPortDL4.Write(byteList.ToArray(), 0, (int)byteList[1]);
                            }
                            else
                            {
                                // Only the serial-number query tries to reopen a closed port.
                                AttemptToReOpenSerialPort();
                            }
                        }
                        else if (bRequestCalibrationDate)
                        {
                            // request calibration date stamp
                            byteList.Clear();
                            byteList.Add(0x3e);
                            byteList.Add(0x7);
                            byteList.Add(0x0F);
                            BuildDLcommand(byteList);
                            if (this.serialPortDL4.IsOpen)
                            {
                                this.serialPortDL4.Write(byteList.ToArray(), 0, (int)byteList[1]);
                            }
                        }
                        else if (bRequestPressureOffset)
                        {
                            // request pressure offset
                            byteList.Clear();
                            byteList.Add(0x3e);
                            byteList.Add(0x7);
                            byteList.Add(0x18);
                            BuildDLcommand(byteList);
                            if (this.serialPortDL4.IsOpen)
                            {
                                this.serialPortDL4.Write(byteList.ToArray(), 0, (int)byteList[1]);
                            }
                        }
                        else if (bZeroPressure)
                        {
                            // request zero the pressure o current value
                            byteList.Clear();
                            byteList.Add(0x3e);
                            byteList.Add(0x7);
                            byteList.Add(0x17);
                            BuildDLcommand(byteList);
                            if (this.serialPortDL4.IsOpen)
                            {
                                this.serialPortDL4.Write(byteList.ToArray(), 0, (int)byteList[1]);
                            }
                            // Zeroing is sent once, and the offset is then re-queried and marked
                            // unknown until the reply.
                            bZeroPressure = false;
                            bRequestPressureOffset = true;
                            FormDL5.PressureOffset = int.MinValue;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Every parsed frame resets the count to 0; three ticks without one set the
                    // reading to NOT_CONNECTED.
                    if (SerialDataErrorCount < MAX_SERIAL_DATA_ERROR)    // after MAX_SERIAL_DATA_ERROR then display no comm
                    {
                        ++SerialDataErrorCount;
                    }
                    else
                    {
                        CurrentPressureInPSI = FusionCalc.NOT_CONNECTED;
                    }
                }
            }   // bNormalMode
        }   // RequestPressureData()

        // read data from DL4 serial port
        List<byte> byteBuffer = new List<byte>();
        /// <summary>
        /// Collects bytes until the buffer ends in CR LF with more than five bytes, then parses it
        /// as one frame; it runs both from the DataReceived event and from RequestPressureData.
        /// </summary>
        private void serialDataRecv(object sender, SerialDataReceivedEventArgs e)
        {

            if (this.serialPortDL4.IsOpen)
            {
                try
                {
                    // read serial port
                    while (this.serialPortDL4.BytesToRead > 0)
                    {
                        // Reads byte by byte until the port reports nothing more to read.
                        byteBuffer.Add((byte)this.serialPortDL4.ReadByte());
                    }
                    // A frame of six or more bytes ending in 13, 10 goes to ProcessBuffer and the
                    // buffer restarts empty.
                    if (byteBuffer.Count > 5 && byteBuffer[byteBuffer.Count - 2] == 13 && byteBuffer[byteBuffer.Count - 1] == 10)
                    {
                        ProcessBuffer(byteBuffer);
                        byteBuffer.Clear();
                    }
                    // Past 255 bytes without a frame end the data is dropped, so the next frame
                    // starts clean.
                    if (byteBuffer.Count > 255)
                    {
                        byteBuffer.Clear();
                    }

                }
                catch (Exception x)
                {
                    if (SerialDataErrorCount < MAX_SERIAL_DATA_ERROR)
                    {
                        ++SerialDataErrorCount;
                    }
                    // Any read or parse error shows COMM_ERROR and discards the port buffers.
                    CurrentPressureInPSI = FusionCalc.COMM_ERROR;

                    this.serialPortDL4.DiscardInBuffer();
                    this.serialPortDL4.DiscardOutBuffer();
                    MessageBox.Show("ProcessBuffer() error. Ex message: " + x.Message
                        + "\n(byte Count = " + byteBuffer.Count.ToString() + ")byteBuffer[0] = " + byteBuffer[0].ToString(), GetDisplayText(142));
                }
            }
        }

        /// <summary>
        /// Parses one frame: byte 0 must be the start marker, byte 1 is the frame length, byte 2
        /// the reply type and byte 3 a status, with the payload after it, all checked by
        /// CheckDLresponse against the length each type expects.
        /// </summary>
        private void ProcessBuffer(List<byte> byteBuffer)
        {
            // check protocol header first
            if (byteBuffer[0] != 0x3c)  // '<'
            {
                return;
            }

            // Reply types 10, 15, 16, 18 and 24 are parsed; type 17 and all others are accepted
            // without action.
            switch (byteBuffer[2])
            {
                case 10:    // <0xXXX>\r\n - pressure data output
                    // Pressure frames are 10 bytes; status 0 carries a big-endian value in bytes
                    // 4–5, e.g. 0x03, 0xE8 gives 1000 psi.
                    if (CheckDLresponse(byteBuffer, 10))
                    {
                        switch (byteBuffer[3])
                        {
                            case 0:  // get pressure
                                CurrentPressureInPSI = (short)(byteBuffer[4] * 256 + byteBuffer[5]);
                                break;
                            case 1:  // pres pot err
                                CurrentPressureInPSI = (short)-9001;
                                break;
                            case 2:  // pres adc err
                                CurrentPressureInPSI = (short)-9002;
                                break;
                            case 3:  // sample cnt too low
                                CurrentPressureInPSI = (short)-9003;
                                break;
                            default:
                                CurrentPressureInPSI = FusionCalc.UNKNOWN_ERR;
                                break;
                        }
                        // Logged from this thread under the report lock while the logging screen
                        // is open.
                        if (dlgLogging.bFormLoaded)
                        {
                            lock (JointReport)  // the timer and the stop routine log too
                            {
                                LogDataToFile(CurrentPressureInPSI);
                            }
                        }
                    }
                    break;
                case 15:    // <0xXXX>\r\n - dl4 calibration date
                    // Calibration frames are 14 bytes: bytes 4–5 year, 6 month, 7 day, 8 hour and
                    // 9 minute, formatted with zero padding as yyyy-MM-dd HH:mm.
                    if (CheckDLresponse(byteBuffer, 14))
                    {
                        switch (byteBuffer[3])
                        {
                            case 0:  // calibration date
                                strCalibrationDateStamp = ((short)(byteBuffer[4] * 256 + byteBuffer[5])).ToString().PadLeft(4, '0') + "-"
                                    + ((short)byteBuffer[6]).ToString().PadLeft(2, '0') + "-" + ((short)byteBuffer[7]).ToString().PadLeft(2, '0') + " "
                                    + ((short)byteBuffer[8]).ToString().PadLeft(2, '0') + ":" + ((short)byteBuffer[9]).ToString().PadLeft(2, '0');
                                break;
                            case 1:
                                strCalibrationDateStamp = GetDisplayText(146);     // NO FLASH
                                break;
                            case 2:
                                strCalibrationDateStamp = GetDisplayText(147);     // NON CAL
                                break;
                            default:
                                strCalibrationDateStamp = GetDisplayText(148);         // N/A
                                break;
                        }
                        // Only a valid frame stops the query; a failed check leaves the flag set
                        // so it is asked again on a later tick.
                        bRequestCalibrationDate = false;    // stop requesting when got it
                    }
                    else
                    {
                        // A frame with a failed length or CRC check shows the no-response text.
                        strCalibrationDateStamp = GetDisplayText(149);         // No response
                    }
                    // Copied into the report on each type-15 frame, valid or not.
                    JointReport.strCalibrationDate = strCalibrationDateStamp;
                    break;
                case 16:    // <0xXXX>\r\n - dl4 firmware version number
                    // Firmware frames are 9 bytes, with major and minor in bytes 3 and 4.
                    if (CheckDLresponse(byteBuffer, 9))
                    {
                        FWversionMajor = byteBuffer[3];
                        FWversionMinor = byteBuffer[4];
                        strDL4fmVersionNumber = "v" + FWversionMajor.ToString() + "." + FWversionMinor.ToString();
                        bRequestFirmwareVersion = false;    // stop requesting when got it
                        // Firmware 0.6 and older gets no offset query.
                        if (FWversionMajor == 0 && FWversionMinor <= 6)
                        {
                            bRequestPressureOffset = false;
                        }
                    }
                    else
                    {
                        strDL4fmVersionNumber = GetDisplayText(149);                // No response
                    }
                    JointReport.strDL4fmVersion = strDL4fmVersionNumber;
                    break;
                case 18:    // <0xXXX>\r\n - dl4 serial number
                    if (CheckDLresponse(byteBuffer, 9))
                    {
                        // The prefix follows the firmware major read earlier: 5 gives MDL5-, below
                        // 5 MDL4-, above 5 MDLx-; firmware is queried first, so its reply usually
                        // precedes this one.
                        String serialPrefix = "MDLx-";
                        if (FWversionMajor == 5)
                        {
                            serialPrefix = "MDL5-";
                        }
                        else if (FWversionMajor < 5)
                        {
                            serialPrefix = "MDL4-";
                        }
                        // Bytes 3–4 form the number, padded to four digits; e.g. 0x00, 0x2A gives
                        // 0042.
                        strDL4serialNumber = serialPrefix + (byteBuffer[3] * 256 + byteBuffer[4]).ToString().PadLeft(4, '0');
                        bRequestDLserialNumber = false;         // stop requesting when got it
                    }
                    else
                    {
                        strDL4serialNumber = GetDisplayText(149);         // No response
                    }
                    JointReport.strDL4serialNum = strDL4serialNumber;
                    break;
                case 24:    // <0xXXX>\r\n - minimum pressure (to counter the ambient pressure)
                    if (CheckDLresponse(byteBuffer, 9))
                    {
                        // Bytes 3–4 are read as a signed 16-bit value, so 0xFF, 0xF6 gives -10.
                        FormDL5.PressureOffset = (short)(byteBuffer[3] * 256 + byteBuffer[4]);
                        bRequestPressureOffset = false;
                    }
                    break;
                case 17:    // <0xXXX>\r\n - zero pressure
                    break;
                default:
                    break;
            }
            // Reached for every frame with a valid start marker, even one that failed its check or
            // has an unknown type.
            SerialDataErrorCount = 0;   // kludge - attempt to prevent "N". 
        }

        private void ProcessSerialData(string InString)
        {
            if (bLoggerSetupMode)
            {
                return;
            }

            CurrentPressureInPSI = GetCrystalXP2iGuagePSI(InString);
        }


        private short GetCrystalXP2iGuagePSI(string InString)
        {
            string tmpStr = "";
            short bar = 0;

            // do the conversion if serial data received
            if (InString.IndexOf(',') == 10)
            {
                SerialDataErrorCount = 0;
                try
                {

                    // parse bar
                    tmpStr = InString.Substring(0, InString.LastIndexOf('.')).Trim();
                    bar = (short)Convert.ToDouble(tmpStr);

                }
                catch
                {
                    bar = FusionCalc.UNKNOWN_ERR;
                }
            }
            return bar;
        }

        // Declare and initialize the CRC calculation table.
        private static bool crc_tabccitt_init = false;
        /// <summary>
        /// 256-entry lookup table, built on first use by init_crcccitt_tab.
        /// </summary>
        private static List<ushort> crc_tabccitt = new List<ushort>();
        /// <summary>
        /// Generator polynomial of the 16-bit CRC, processed most significant bit first.
        /// </summary>
        private const ushort P_CCITT = 0x1021;                             // (ushort)4129
        /// <summary>
        /// Entry i is the CRC register after shifting byte i, placed in the high byte, through a
        /// register that starts at zero, one bit at a time for eight bits.
        /// </summary>
        private static void init_crcccitt_tab()
        {
            // 16 bit table for CCITT standard
            // CRC-CCITT = x16 + x12 + x5 + 1
            // poly 4129 AND 8408 OR MAY BE ALTERNATIVE - OLD-Kermit, XMODEM

            crc_tabccitt.Clear();

            for (short i = 0; i < 256; i++)
            {
                short j;
                ushort crc = 0;
                ushort c = (ushort)(((ushort)i) << 8);

                for (j = 0; j < 8; j++)
                {

                    // When the top bit of register XOR data is set, the register shifts and takes
                    // in the polynomial; otherwise it only shifts.
                    ushort xa = (ushort)((crc ^ c) & 0x8000);
                    if (xa > 0)
                    {
                        crc = (ushort)((crc << 1) ^ P_CCITT);
                    }
                    else
                    {
                        crc = (ushort)(crc << 1);
                    }

                    c = (ushort)(c << 1);
                }

                crc_tabccitt.Add(crc);
            }

            crc_tabccitt_init = true;
        }

        /// <summary>
        /// Folds one byte into the CRC: the high byte of the register XOR the data byte selects a
        /// table entry, which is XORed into the register shifted left by eight.
        /// </summary>
        private ushort update_crc_ccitt(ushort crc, byte c)
        {
            ushort tmp;
            ushort short_c = (ushort)(0x00ff & (ushort)c);


            if (!crc_tabccitt_init)
            {
                init_crcccitt_tab();
            }

            tmp = (ushort)((crc >> 8) ^ short_c);
            crc = (ushort)(((crc << 8) & 0xFF00) ^ crc_tabccitt[tmp]);

            return crc;
        }

        /// <summary>
        /// Appends the CRC, started at 0xFFFF over every byte already in the list with header and
        /// length included, high byte first, then CR LF.
        /// </summary>
        private void BuildDLcommand(List<byte> byteList)
        {
            ushort crc = 0xFFFF;

            for (int i = 0; i < byteList.Count; ++i)
            {
                crc = update_crc_ccitt(crc, byteList[i]);
            }

            byteList.Add((byte)(crc >> 8));
            byteList.Add((byte)(crc & 0xFF));

            // constant params
            byteList.Add(0x0d);
            byteList.Add(0x0a);
        }

        /// <summary>
        /// Valid when the buffer holds at least byteCount bytes, byte 1 equals byteCount, CR LF sit
        /// at the end, and the CRC over the first byteCount-4 bytes matches the two bytes before CR
        /// LF; e.g. a 10-byte pressure frame covers bytes 0–5 with the CRC in bytes 6–7.
        /// </summary>
        private bool CheckDLresponse(List<byte> byteList, int byteCount)
        {
            if (byteList.Count >= byteCount && byteList[1] == byteCount && byteList[byteCount - 2] == 0x0d && byteList[byteCount - 1] == 0x0a)
            {
                //CRC data
                ushort crc = 0xFFFF;

                for (int i = 0; i < byteCount - 4; ++i)
                {
                    crc = update_crc_ccitt(crc, byteList[i]);
                }

                // expected CRC
                if (byteList[byteCount - 4] == (byte)(crc >> 8) && byteList[byteCount - 3] == (byte)(crc & 0xFF))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pressure of the last logged point and peak pressure of the joint, both set by
        /// LogDataToFile.
        /// </summary>
        private static short nLastSavedPSI = 0;
        private static short MaxPSI = 0;

        /// <summary>
        /// Only sets a flag; timerDL4_Tick performs the change on its next tick.
        /// </summary>
        public static void RequestToTurnOnGPS()
        {
            bRequestToTurnOnGPS = true;
        }
        public static void RequestToTurnOffGPS()
        {
            bRequestToTurnOffGPS = true;
        }

        /// <summary>
        /// Resets all position strings and the validation counter, gives GPS 300 seconds of on
        /// time, and opens the device with its handlers only when it is not open, so repeated calls
        /// do not stack handlers.
        /// </summary>
        private void TurnOnGPS()
        {
            bRequestToTurnOnGPS = false;
            bGPSdataSaved = false;
            strLatLongUTC = "";
            strLatLong = "";

            GPSonTimeSec = 300;   // [sec] max GPS on time 
            strLatitude = strLongitude = strUTCgps = strLongDMS = strLatDMS = "";
            GPSdataValidTimeSecCounter = 0;    // ready to log on

            if (bHasGPS)
            {
                // Handlers are attached only on opening and removed in TurnOffGPS.
                if (!gps.Opened)
                {
                    strGPSdeviceName = gps.GetDeviceState().FriendlyName;
                    gps.DeviceStateChanged += new DeviceStateChangedEventHandler(gps_DeviceStateChanged);
                    gps.LocationChanged += new LocationChangedEventHandler(gps_LocationChanged);
                    gps.Open();
                }

            }
            else
            {
                dlgLogging.labelEventLog.Text = "";
            }
        }

        /// <summary>
        /// Closes the device and detaches its handlers if open, clears the status strings, and sets
        /// the on-time to -1, which stops both the countdown and the tick's time-out check.
        /// </summary>
        private void TurnOffGPS()
        {
            bRequestToTurnOffGPS = false;

            if (bHasGPS)
            {
                if (gps.Opened)
                {
                    gps.DeviceStateChanged -= new DeviceStateChangedEventHandler(gps_DeviceStateChanged);
                    gps.LocationChanged -= new LocationChangedEventHandler(gps_LocationChanged);
                    gps.Close();
                }
            }
            GPSdataValidTimeSecCounter = 0;    // ready to log on next time
            strGPSdeviceName = strUTCgps = strLatLongUTC = strLatLong = "";
            dlgLogging.labelGPSstatus.Text = "";
            GPSonTimeSec = -1;
        }

        /// <summary>
        /// Both GPS screen updaters run on the UI thread through Invoke from gps_LocationChanged.
        /// </summary>
        private delegate void GPSdataUpdater(string str);
        private void UpdateAllGPSdata(string str)
        {
            if (dlgGPSstatus.bFormLoaded)
            {
                dlgGPSstatus.labelGPSstatus.Text = str;
            }
        }

        /// <summary>
        /// During logging it shows the position and writes the GPS block into the report; when the
        /// report screen asks for coordinates, it prepends the final position to the existing block
        /// and rewrites the report once.
        /// </summary>
        private void UpdateGPSposition(string str)
        {
            if (bGPSdataSaved)
            {
                return;
            }
            if (dlgLogging.bFormLoaded)
            {
                // Nothing is written until the position has been valid for the required seconds;
                // until then the screen shows a waiting text with the count, or nothing when GPS
                // is closed.
                if (GPSdataValidTimeSecCounter >= GPSMinDataValidationTimeSec)
                {
                    dlgLogging.labelGPSstatus.Text = str;
                    if (strLatDMS.Length > 0 && strLongDMS.Length > 0 && strUTCgps.Length > 0)
                    {
                       JointReport.strLoggedGPSdata = strGPStitle + strSpacer + strLatDMS 
                            + strSpacer + strLongDMS + "\r\n" + strSpacer + strUTCgps + " (UTC)";
                    }
                }
                else
                {
                    if (gps.Opened)     // wait for valid data
                    {
                        dlgLogging.labelGPSstatus.Text = FormDL5.GetDisplayText(170) + " " + GPSdataValidTimeSecCounter;
                    }
                    else
                    {
                        dlgLogging.labelGPSstatus.Text = "";
                    }
                }
            }
            else if (dlgReport.bAddGPScoord)
            {
                if (GPSdataValidTimeSecCounter >= GPSMinDataValidationTimeSec)
                {
                    // Cleared first so the report is rewritten only once per request.
                    dlgReport.bAddGPScoord = false;
                    dlgReport.labelGPSstatus.Text = str;
                    if (strLatDMS.Length > 0 && strLongDMS.Length > 0 && strUTCgps.Length > 0)
                    {
                       string strTemp = strGPStitle + strSpacer + dlgReport.strFinalRestingPlaceGPS + strLatDMS + strSpacer + strLongDMS 
                           + "\r\n" + strSpacer + strUTCgps + " (UTC)\r\n" + strSpacer + "*\r\n";
                       // Drops the title from the old block, since the new text already begins
                       // with it, so the title appears once.
                       JointReport.strLoggedGPSdata = strTemp + JointReport.strLoggedGPSdata.Substring(strGPStitle.Length);
                       JointReport.WriteToFile();
                       dlgReport.BuildReportPage4();
                       dlgReport.labelGPSstatus.Visible = false;
                    }
                }
                else
                {
                    if (gps.Opened)     // wait for valid data
                    {
                        dlgReport.labelGPSstatus.Text = FormDL5.GetDisplayText(170) + " " + GPSdataValidTimeSecCounter;
                    }
                    else
                    {
                        dlgReport.labelGPSstatus.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Seconds of GPS on time left: 300 after TurnOnGPS, counted down once per new local second
        /// of position events, -1 after TurnOffGPS.
        /// </summary>
        private int GPSonTimeSec;

        private string strGPStitle = "GPS:\r\n";
        private static string strSpacer = "      ";
        /// <summary>
        /// When true, the tick turns GPS off during logging and UpdateGPSposition stops updating;
        /// TurnOnGPS clears it.
        /// </summary>
        public static bool bGPSdataSaved = false;

        // debounce GPS data
        private static int PreviousSecondsInTime = 0;
        // update GPS info, but local system time may drift off by 1 second - keep max 10 sec 
        private static int LastLocalTimeSeconds = 0;
        /// <summary>
        /// Local seconds since the GPS time last advanced, counted up to 10 and then restarted; a
        /// value above 2 while the GPS second repeats marks the data invalid.
        /// </summary>
        private static int GpsUtcLostTimerCounter = 0;

        /// <summary>
        /// Consecutive local seconds with valid data, capped at GPSMinDataValidationTimeSec and
        /// reset by any invalid second.
        /// </summary>
        private static int GPSdataValidTimeSecCounter = 0;      // debounced GPS data
        /// <summary>
        /// Handles each position event: builds a status text, validates the position, updates the
        /// latitude and longitude strings and the counters once per local second, and passes texts
        /// to the open screens with Invoke.
        /// </summary>
        private void gps_LocationChanged(object sender, LocationChangedEventArgs args)
        {
            GpsPosition position = args.Position;

            DateTime systemTime = DateTime.Now;
            string texts = "";
            if (strGPSdeviceName.Length > 0)
            {
                texts = strGPSdeviceName + "\n";
            }
            texts = texts + "Local Time: " + systemTime.ToString() + "\n";

            // Starts valid; each failed check below clears it.
            bool bGPSdataValid = true;   // init

            //              double version - update GPS info, but local system time may drift off by 1 second
            if (position.TimeValid)
            {
                // A repeated GPS second is tolerated until the lost-time counter passes 2, that is
                // for about three local seconds.
                if (position.Time.Second != PreviousSecondsInTime)
                {
                    PreviousSecondsInTime = position.Time.Second;
                    GpsUtcLostTimerCounter = 0;
                }
                else if (GpsUtcLostTimerCounter > 2)  // give it ~ 3 sec chance to catch up
                {
                    bGPSdataValid = false;
                }
            }
            else
            {
                bGPSdataValid = false;
            }


            if (!position.TimeValid)
            {
                strUTCgps = "";
            }
            else
            {
                strUTCgps = position.Time.Year + "-" + position.Time.Month.ToString("D2") + "-" + position.Time.Day.ToString("D2") + " "
                    + position.Time.Hour.ToString("D2") + ":" + position.Time.Minute.ToString("D2") + ":" + position.Time.Second.ToString("D2");
            }
            texts = texts + "UTC Time: " + strUTCgps + "\n";

            // Satellite data must be valid, with at least four satellites used for a 3-D position.
            if (position.SatellitesInSolutionValid && position.SatellitesInViewValid && position.SatelliteCountValid)
            {
                texts = texts + "Satellite Count: " + position.SatelliteCount + "\n";
                texts = texts + "Signal: ";
                // Lists one signal strength per satellite; an index error stops the list early.
                for (int i = 0; i < position.SatelliteCount; i++)
                {
                    try
                    {
                        texts = texts + position.GetSatellitesInSolution()[i].SignalStrength + ", ";
                    }
                    catch
                    {
                        break;
                    }
                }
                texts = texts + "\n";

                // require 3-D
                if (position.SatelliteCount < 4)
                {
                    bGPSdataValid = false;
                }
            }
            else
            {
                bGPSdataValid = false;
                texts = texts + "Satellite Count: -----\n";
            }

            // Cleared before each event so a position that lost validity leaves empty strings.
            strLatitude = "";
            strLatDMS = "";
            if (position.LatitudeValid)
            {
                strLatDMS = LatLongToDegreesMinutesSeconds(true, position.Latitude);
                strLatitude = position.Latitude.ToString("F8");
            }
            else
            {
                bGPSdataValid = false;
            }
            texts = texts + "Lat.: " + strLatitude + " (" + strLatDMS + ")\n";

            strLongitude = "";
            strLongDMS = "";
            if (position.LongitudeValid)
            {
                strLongDMS = LatLongToDegreesMinutesSeconds(false, position.Longitude);
                strLongitude = position.Longitude.ToString("F8");
            }
            else
            {
                bGPSdataValid = false;
            }
            texts = texts + "Long.: " + strLongitude + " (" + strLongDMS + ")\n";


            string s = "";
            if (position.SeaLevelAltitudeValid)
            {
                // Altitude in metres and in feet at 3.281 ft per metre; e.g. 100 m shows as
                // 328.10ft.
                s = position.SeaLevelAltitude + "m (" + (position.SeaLevelAltitude * 3.281).ToString("F2") + "ft.)";
            }
            else
            {
                bGPSdataValid = false;
            }
            texts = texts + "Altitude: " + s + "\n";

            // All three dilution values must be valid, though their sizes are not checked.
            if (!position.PositionDilutionOfPrecisionValid)
            {
                bGPSdataValid = false;
            }
            texts = texts + "PDOP: " + (!position.PositionDilutionOfPrecisionValid ? "" : position.PositionDilutionOfPrecision + "") + "\n";

            if (!position.HorizontalDilutionOfPrecisionValid)
            {
                bGPSdataValid = false;
            }
            texts = texts + "HDOP: " + (!position.HorizontalDilutionOfPrecisionValid ? "" : position.HorizontalDilutionOfPrecision + "") + "\n";

            if (!position.VerticalDilutionOfPrecisionValid)
            {
                bGPSdataValid = false;
            }
            texts = texts + "VDOP: " + (!position.VerticalDilutionOfPrecisionValid ? "" : position.VerticalDilutionOfPrecision + "") + "\n";

            // debounce GPS data
            if (systemTime.Second != LastLocalTimeSeconds)
            {
                // Runs at most once per local second, so the counters step in seconds however
                // often events arrive.
                LastLocalTimeSeconds = systemTime.Second;
                //
                // update GPS info, but local system time may drift off by 1 second
                if (GpsUtcLostTimerCounter < 10)
                {
                    // Restarts at 0 after reaching 10.
                    ++GpsUtcLostTimerCounter;
                }
                else
                {
                    GpsUtcLostTimerCounter = 0;
                }
                //
                if (bGPSdataValid == true)
                {
                    if (GPSdataValidTimeSecCounter < GPSMinDataValidationTimeSec)
                    {
                        ++GPSdataValidTimeSecCounter;
                    }
                }
                else
                {
                    // One invalid second starts validation over.
                    GPSdataValidTimeSecCounter = 0;
                }

                if (GPSonTimeSec > 0)
                {
                    --GPSonTimeSec;
                }
            }

            texts = texts + "GPS data " + (bGPSdataValid ? "" : "NOT ") + "ready" + "\n";
            texts = texts + "Data validation count = " + GPSdataValidTimeSecCounter + "\n";

            if (dlgGPSstatus.bFormLoaded)
            {
                GPSdataUpdater d = new GPSdataUpdater(UpdateAllGPSdata);
                // Invoke blocks this thread until the UI thread has applied the text.
                this.Invoke(d, new object[] { texts });
            }
            if (dlgLogging.bFormLoaded || dlgReport.bAddGPScoord)
            {
                GPSdataUpdater d = new GPSdataUpdater(UpdateGPSposition);
                this.Invoke(d, new object[] { strLatDMS + "\n" + strLongDMS });
            }

            // Once validated, strLatLong holds latitude and longitude with eight decimals and
            // strLatLongUTC a multi-line block with the device name when known; before that,
            // strLatLong holds a waiting text with the count.
            if (GPSdataValidTimeSecCounter >= GPSMinDataValidationTimeSec)
            {
                strLatLong = strLatitude + " " + strLongitude;
                strLatLongUTC = "GPS:\r\n" + (strGPSdeviceName.Length > 0 ? strSpacer : "") + strGPSdeviceName + (strGPSdeviceName.Length > 0 ? "\r\n" : "") + strSpacer
                    + strLatitude + "\r\n" + strSpacer + strLongitude + "\r\n" + strSpacer + strUTCgps + " (UTC)";
            }
            else
            {
                strLatLong = FormDL5.GetDisplayText(170) + " " + GPSdataValidTimeSecCounter;
                strLatLongUTC = "";
            }

            // prevent screen from blacking out
            FormDL5.SystemIdleTimerReset();

        }

        /// <summary>
        /// Converts decimal degrees to degrees, minutes and seconds plus N/S or E/W, working in
        /// tenths of a second: 12.3456 × 36000 rounds to 444442, giving 12°, remainder 12442 gives
        /// 20', and (12442 − 12000) / 10 gives 44.2", so 12°20'44.2"N.
        /// </summary>
        private string LatLongToDegreesMinutesSeconds(bool bLatitude, double decimalDegrees)
        {
            String minutes;
            String cardinalDirection = "";

            // Zero counts as not positive, so 0.0 is marked S or W.
            bool signPositive = (decimalDegrees > 0) ? true : false;

            if (bLatitude)
            {
                if (signPositive)
                {
                    cardinalDirection = "N";
                }
                else
                {
                    cardinalDirection = "S";
                }
            }
            else if (signPositive)
            {
                cardinalDirection = "E";
            }
            else
            {
                cardinalDirection = "W";
            }

            // Store the absolute number, rounded to tenths of a second.
            decimalDegrees = Math.Round(Math.Abs(decimalDegrees) * 36000d);

            // Calculate the actual degrees as an integer.
            uint deg = (uint)(decimalDegrees / 36000d);

            // Get the remainder, in tenths of a second, by subtracting the integer degrees from the
            // original degrees.
            double remainder = decimalDegrees - deg * 36000d;

            // Divide the remainder by 600 to get minutes.
            double minutes1 = remainder / 600d;
            // Whole minutes; the leftover tenths become seconds with one decimal.
            uint min = (uint)minutes1;

            // The rest, in tenths, gives the seconds.
            double seconds = (remainder - min * 600d) / 10d;

            minutes = Convert.ToString(min);
            // Create a string which includes the calculated values and 
            // symbols for degrees, minutes, and seconds.
            return (deg + "°" + minutes + "'" + seconds.ToString("F1") + "\"" + cardinalDirection);
        }

        /// <summary>
        /// Keeps the device name current for the status texts.
        /// </summary>
        private void gps_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            GpsDeviceState device = args.DeviceState;
            strGPSdeviceName = device.FriendlyName;
        }

        /// <summary>
        /// Guarded so the queue and thread are closed once, even if called again.
        /// </summary>
        private void StopMainPowerMonitor()
        {
            if (bNotificationStopped == false)
            {
                CloseMainQandStopPowerNotification();
            }
        }

        /// <summary>
        /// Write handle of the power queue; WaitMainThreadProc opens its own read handle under the
        /// same name.
        /// </summary>
        IntPtr m_hQueue;
        IntPtr hNotif;
        /// <summary>
        /// Manual-reset event that tells WaitMainThreadProc to stop; the thread closes it on exit.
        /// </summary>
        IntPtr m_hEvtQuit;
        Thread m_th;
        bool bNotificationStopped = false;

        /// <summary>
        /// Creates the quit event, the thread and the named queue, starts the thread, then asks for
        /// resume notices only; returns false when the queue API is missing.
        /// </summary>
        private bool StartMainPowerMonitor()
        {
            bNotificationStopped = false;
            m_hEvtQuit = CreateEvent(0, true, false, null);

            m_th = new Thread(new ThreadStart(WaitMainThreadProc));
            try
            {
                m_hQueue = CreateMsgQueue("PowerEventWaitQueue", new MSGQUEUEOPTIONS());
            }
            catch (MissingMethodException) // not running WM2003 or higher
            {
                MessageBox.Show("This application uses API not available on current platform. "
                    + "Supported platforms are Windows CE.NET 4.1 devices, such as Windows Mobile 2003", "Error");
                return false;
            }

            m_th.Start();
            // Only PBT_RESUME is requested, so every queue message stands for a resume.
            hNotif = RequestPowerNotifications(m_hQueue, PowerEventType.PBT_RESUME);
            return true;
        }

        /// <summary>
        /// Stops notifications, signals quit, waits up to one second for the thread, then closes
        /// the write handle; each step reports its own error, and the later steps still run.
        /// </summary>
        private void CloseMainQandStopPowerNotification()
        {
            bNotificationStopped = true;
            try
            {
                hNotif = StopPowerNotifications(hNotif);
            }
            catch
            {
                MessageBox.Show("Error calling StopPowerNotifications(m_hQueue) in CloseQandStopPowerNotification()");
            }
            try
            {
                EventModify(m_hEvtQuit, EVENT_SET);
            }
            catch
            {
                MessageBox.Show("Error calling EventModify(m_hEvtQuit, EVENT_SET) in CloseQandStopPowerNotification()");
            }
            try
            {
                // The thread tests the quit event between its 100 ms queue waits.
                m_th.Join(1000);    // the thread sees the quit event and closes its handles
            }
            catch
            {
                MessageBox.Show("Error in m_th.Join() in CloseQandStopPowerNotification()");
            }
            try
            {
                CloseMsgQueue(m_hQueue);
            }
            catch
            {
                MessageBox.Show("Error calling CloseHanlde(m_hQueue) in CloseQandStopPowerNotification()");
            }
        }


        /// <summary>
        /// A resume while not logging schedules an upload 20 seconds later; during logging nothing
        /// is scheduled.
        /// </summary>
        private void MainPowerResumeDetected(object sender, EventArgs e)
        {
            // not in logging mode - wait to complete after 20s
            if (!dlgLogging.bFormLoaded)
            {
                SetupToSendReportToVault(20000);
            }
        }

        /// <summary>
        /// Power thread: loops until the quit event is set, waits up to 100 ms on the queue, reads
        /// each message into a 1024-byte buffer and calls MainPowerResumeDetected on the UI thread;
        /// it closes its own handles on exit.
        /// </summary>
        private void WaitMainThreadProc()
        {
            MSGQUEUEOPTIONS op = new MSGQUEUEOPTIONS();
            op.bReadAccess = 1;
            IntPtr hQueue = CreateMsgQueue("PowerEventWaitQueue", op);

            // A zero timeout only tests the event, so the loop never blocks on it.
            while (WaitForSingleObject(m_hEvtQuit, 0) != WAIT_OBJECT_0)
            {
                if (WaitForSingleObject(hQueue, 100) == WAIT_OBJECT_0)  //no reason to wait forever)
                {
                    POWER_BROADCAST pb = new POWER_BROADCAST(1024);
                    int iDummy1, iDummy2;
                    // Reading removes the message from the queue; its contents are not examined.
                    ReadMsgQueue(hQueue, pb.Data, pb.Data.Length, out iDummy1, 0, out iDummy2);
                    // Invoke runs the handler on the UI thread and waits for it, so the upload
                    // timer is re-armed on the thread that owns it.
                    this.Invoke(new EventHandler(MainPowerResumeDetected));
                }
            }
            try
            {
                CloseHanlde(hQueue);
            }
            catch
            {
                MessageBox.Show("Error CloseHandle(hQueue) in WaitThreadProc()");
            }
            try
            {
                CloseHanlde(m_hEvtQuit);
            }
            catch
            {
                MessageBox.Show("Error CloseHanlde(m_hEvtQuit) in WaitThreadProc()");
            }
        }

        private void menuItemVaultAccount_Click(object sender, EventArgs e)
        {
            FormAccount dlgAccount = new FormAccount();
            dlgAccount.ShowDialog();
            dlgAccount.Dispose();
        }

        /// <summary>
        /// Loads a report picked from the vault list into the shared JointReport and shows it; a
        /// report saved there triggers an upload at once.
        /// </summary>
        private void menuItemVaultJointReports_Click(object sender, EventArgs e)
        {
            string strJointReportName = "";

            FormVaultFiles dlgVaultFiles = new FormVaultFiles();
            dlgVaultFiles.ShowDialog();
            strJointReportName = dlgVaultFiles.SelectFileName;
            dlgVaultFiles.Dispose();

            // get joint report from DL5 Vault
            if (strJointReportName != "")
            {
                if (bHasGPS)
                {
                    TurnOnGPS();
                }

                Cursor.Current = Cursors.WaitCursor;
                // The shared report is cleared before reading, so it no longer holds the last
                // logged joint.
                JointReport.InitReportFileData();
                if (JointReport.ReadFromFile(strJointReportName))
                {
                    Cursor.Current = Cursors.Default;
                    dlgReport.ShowDialog();
                }
                else    // error
                {
                    Cursor.Current = Cursors.Default;
                }

                // check if the Joint Report file is sent OK
                if (bReportSaved)
                {
                    SetupToSendReportToVault(FormDL5.SamplingIntervalMilliseconds);
                }
                Activate();
            }
        }

        private void menuItemSendReports_Click(object sender, EventArgs e)
        {
            // check if the param set and the account are right
            if (FormAccount.CheckUserAccount(true))
            {
                FormSendToVault dlgSendReport = new FormSendToVault(false);
                dlgSendReport.ShowDialog();
                dlgSendReport.Dispose();
            }
        }

        /// <summary>
        /// Disables itself first so each arming fires once, and processes pending UI messages
        /// before the upload starts.
        /// </summary>
        private void timerVault_Tick(object sender, EventArgs e)
        {
            timerVault.Enabled = false;
            Application.DoEvents();

            // check for joint report that are not send
            SendLoggedReportToVault();

        }// timerVault_Tick

        /// <summary>
        /// Uploads only with a usable connection: the upload screen opens when the report folder
        /// holds files and the account check passes, and a software check follows either way.
        /// </summary>
        private void SendLoggedReportToVault()
        {
            Directory.CreateDirectory(strDefaultFolder);
            // GetFiles lists only the top folder, so files in the Sent subfolder are not counted.
            string[] strFilenames = Directory.GetFiles(strDefaultFolder);

            if (OKtoConnectToNetwork())
            {
                if ((strFilenames.Length > 0) && FormAccount.CheckUserAccount(false))
                {
                    FormSendToVault dlgSendReport = new FormSendToVault(true);
                    dlgSendReport.ShowDialog();
                    dlgSendReport.Dispose();
                }
                // check for software update
                CheckForSoftwareUpdate();
            }
        }

        /// <summary>
        /// Reloads account details and shows the label only for a non-empty user name.
        /// </summary>
        private void ShowVaultUserName()
        {
            FormAccount.GetVaultUserNamePassword();

            if (VaultUserName.Length > 0)
            {
                labelVaultAccount.Text = GetDisplayText(263) + ":\n" + VaultUserName;
                labelVaultAccount.Visible = true;
            }
            else
            {
                labelVaultAccount.Visible = false;
            }
        }

        /// <summary>
        /// Each activation refreshes the update button from the shared flag, the account label and
        /// the hidden Start icon.
        /// </summary>
        private void FormDL5_Activated(object sender, EventArgs e)
        {
            buttonGoUpdateSoftware.Visible = FormUpdateSoftware.bUpdateAvailable;
            ShowVaultUserName();

            SHapi.SHFullScreen(this.Handle, SHapi.SHFS_HIDESTARTICON);    // hide start icon
        }

        /// <summary>
        /// Starts the installer copy from the update folder and exits; without the copy it shows an
        /// error message instead.
        /// </summary>
        private void ProcessUpdateSoftware()
        {
            string strISexeFullPathName = System.IO.Path.Combine(strISpath, strNewISexeName);

            if (File.Exists(strISexeFullPathName))
            {
                System.Diagnostics.Process Isetup = new System.Diagnostics.Process();
                Isetup.StartInfo.FileName = strISexeFullPathName;
                Isetup.StartInfo.Arguments = "";
                Isetup.Start();
                CleanUpAndThenExitApp(false);
            }
            else
            {
                MessageBox.Show(GetDisplayText(266), GetDisplayText(140));
            }
        }

        /// <summary>
        /// Manual update: needs a usable connection, hides the button, and offers to launch a new
        /// installer if the dialog found one.
        /// </summary>
        private void buttonGoUpdateSoftware_Click(object sender, EventArgs e)
        {
            // check connection
            if (OKtoConnectToNetwork())
            {
                buttonGoUpdateSoftware.Visible = false;
                //
                FormUpdateSoftware dlgUpdateSoftware = new FormUpdateSoftware();
                dlgUpdateSoftware.bCloseFormIfNoUpdate = false;
                dlgUpdateSoftware.ShowDialog();

                // check if need to update software
                if (dlgUpdateSoftware.bNewSetupFile)
                {
                    dlgUpdateSoftware.Dispose();

                    DialogResult Result = MessageBox.Show(GetDisplayText(232), GetDisplayText(231), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (Result == DialogResult.Yes)
                    {
                        ProcessUpdateSoftware();
                        // after this point, it is to end the program, this dlgMenu instance will be disposed and be removed
                    }
                }
                else
                {
                    dlgUpdateSoftware.Dispose();
                }
            }
            else
            {
                MessageBox.Show(GetDisplayText(203));
            }
        }

        /// <summary>
        /// Empties the update folder by deleting and recreating it, then copies into it the
        /// installer under its prefixed name and the Start-lock library, each when it exists beside
        /// this executable.
        /// </summary>
        private void SetupForSoftwareUpdate()
        {
            // get execution path - first, get the folder of DL5m
            string strThisQualifiedAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
            // CodeBase is a URI, so it is turned into a local path before its folder is taken.
            string thisExePath = System.IO.Path.GetDirectoryName(new Uri(strThisQualifiedAssemblyName).LocalPath);
            //
            strISpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\McElroy\ISdl5";
            //Create Update directory
            if (Directory.Exists(strISpath))
            {
                Directory.Delete(strISpath, true);
            }
            Directory.CreateDirectory(strISpath);
            // then check if there's IS exe
            if(Directory.Exists(strISpath))
            {
                string strFullPathOld = System.IO.Path.Combine(thisExePath, strISexeName);
                if (File.Exists(strFullPathOld))
                {
                    File.Copy(strFullPathOld, System.IO.Path.Combine(strISpath, strNewISexeName));
                }
                string strStartLockFullPath = System.IO.Path.Combine(thisExePath, strStartLockName);
                if (File.Exists(strStartLockFullPath))
                {
                    File.Copy(strStartLockFullPath, System.IO.Path.Combine(strISpath, strStartLockName));
                }
            }
        }

        private int SWcheckCount = 0;
        private int MaxSWcheckCount = 5;
        private int LastSWcheckDay = -1;

        /// <summary>
        /// Starts a background check at most five times per day of the month, and only while no
        /// update is known and a connection is usable.
        /// </summary>
        private void CheckForSoftwareUpdate()
        {
            // once day up to max count and no update was found
            if (!FormUpdateSoftware.bUpdateAvailable && OKtoConnectToNetwork())
            {
                // Compares only the day number, resetting the count when it changes.
                if (LastSWcheckDay != DateTime.Now.Day)
                {
                    LastSWcheckDay = DateTime.Now.Day;
                    SWcheckCount = 0;   // new day reset
                }
                if (SWcheckCount < MaxSWcheckCount)
                {
                    ++SWcheckCount;
                    // The check runs on its own thread, and its result comes back through Invoke.
                    System.Threading.Thread t = new System.Threading.Thread(CheckForNewSoftware) { Name = "Check Software Update" };
                    t.Start();
                }
            }
        }

        private delegate void UpdateFlag(bool bFlag);
        private void UpdateSoftwareButtonVisable(bool bFlag)
        {
            buttonGoUpdateSoftware.Visible = bFlag;
        }

        /// <summary>
        /// Background thread body: sets the shared update flag from the server's version string,
        /// stops further checks for the day when the software is the latest, then shows or hides
        /// the button on the UI thread.
        /// </summary>
        private void CheckForNewSoftware()
        {
            FormUpdateSoftware.bUpdateAvailable = FormUpdateSoftware.ExtGetNewSoftwareVersionNum() != "";
            if (FormUpdateSoftware.bLatestSoftware)
            {
                SWcheckCount = MaxSWcheckCount;  // no more
            }
            UpdateFlag d = new UpdateFlag(UpdateSoftwareButtonVisable);
            this.Invoke(d, new object[] { FormUpdateSoftware.bUpdateAvailable });
        }

        /// <summary>
        /// One process object reused by every StartBarcodeScanner call.
        /// </summary>
        private static Process ScannerProcess = new Process();
        /// <summary>
        /// Starts the scanner agent executable; a start failure is shown in a message box rather
        /// than thrown.
        /// </summary>
        public static void StartBarcodeScanner()
        {
            try
            {
                ScannerProcess.StartInfo = new ProcessStartInfo("\\Windows\\ScanAgent.exe", "");
                ScannerProcess.Start();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, GetDisplayText(274));
            }
        }

        /// <summary>
        /// Disposes the designer components; the step dialogs are disposed separately in
        /// CleanUpAndThenExitApp.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code: builds the menu tree with Menu and Setup at the top, sizes the controls
        /// for a 240×268 client area, and wires Load, Activated, the two timers and the menu
        /// handlers, with both timers left off until code enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDL5));
            this.pictureBoxDL4Logo = new System.Windows.Forms.PictureBox();
            this.timerDL4 = new System.Windows.Forms.Timer();
            this.openFileDialogDL4 = new System.Windows.Forms.OpenFileDialog();
            this.serialPortDL4 = new System.IO.Ports.SerialPort(this.components);
            this.mainMenuDL4 = new System.Windows.Forms.MainMenu();
            this.menuItemMenu = new System.Windows.Forms.MenuItem();
            this.menuItemLanguage = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemDLVault = new System.Windows.Forms.MenuItem();
            this.menuItemVaultAccount = new System.Windows.Forms.MenuItem();
            this.menuItemVaultJointReports = new System.Windows.Forms.MenuItem();
            this.menuItemSendReports = new System.Windows.Forms.MenuItem();
            this.menuItemTools = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemGPSstatus = new System.Windows.Forms.MenuItem();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemSetup = new System.Windows.Forms.MenuItem();
            this.timerVault = new System.Windows.Forms.Timer();
            this.labelVaultAccount = new System.Windows.Forms.Label();
            this.buttonGoUpdateSoftware = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBoxDL4Logo
            // 
            this.pictureBoxDL4Logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDL4Logo.Image")));
            this.pictureBoxDL4Logo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxDL4Logo.Name = "pictureBoxDL4Logo";
            this.pictureBoxDL4Logo.Size = new System.Drawing.Size(240, 268);
            this.pictureBoxDL4Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDL4Logo.Click += new System.EventHandler(this.pictureBoxDL4Logo_Click);
            // 
            // timerDL4
            // 
            this.timerDL4.Tick += new System.EventHandler(this.timerDL4_Tick);
            // 
            // openFileDialogDL4
            // 
            this.openFileDialogDL4.Filter = "DL4 Joint Reports|*.dl4";
            // 
            // mainMenuDL4
            // 
            this.mainMenuDL4.MenuItems.Add(this.menuItemMenu);
            this.mainMenuDL4.MenuItems.Add(this.menuItemSetup);
            // 
            // menuItemMenu
            // 
            this.menuItemMenu.MenuItems.Add(this.menuItemLanguage);
            this.menuItemMenu.MenuItems.Add(this.menuItem1);
            this.menuItemMenu.MenuItems.Add(this.menuItemDLVault);
            this.menuItemMenu.MenuItems.Add(this.menuItemTools);
            this.menuItemMenu.MenuItems.Add(this.menuItem2);
            this.menuItemMenu.MenuItems.Add(this.menuItemGPSstatus);
            this.menuItemMenu.MenuItems.Add(this.menuItemSettings);
            this.menuItemMenu.MenuItems.Add(this.menuItemAbout);
            this.menuItemMenu.MenuItems.Add(this.menuItemExit);
            this.menuItemMenu.Text = "Menu";
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.Text = "Language";
            this.menuItemLanguage.Click += new System.EventHandler(this.menuItemLanguage_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItemDLVault
            // 
            this.menuItemDLVault.MenuItems.Add(this.menuItemVaultAccount);
            this.menuItemDLVault.MenuItems.Add(this.menuItemVaultJointReports);
            this.menuItemDLVault.MenuItems.Add(this.menuItemSendReports);
            this.menuItemDLVault.Text = "DataLogger® Vault™...";
            // 
            // menuItemVaultAccount
            // 
            this.menuItemVaultAccount.Text = "Account...";
            this.menuItemVaultAccount.Click += new System.EventHandler(this.menuItemVaultAccount_Click);
            // 
            // menuItemVaultJointReports
            // 
            this.menuItemVaultJointReports.Text = "Joint Reports...";
            this.menuItemVaultJointReports.Click += new System.EventHandler(this.menuItemVaultJointReports_Click);
            // 
            // menuItemSendReports
            // 
            this.menuItemSendReports.Text = "Send Reports...";
            this.menuItemSendReports.Click += new System.EventHandler(this.menuItemSendReports_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.Text = "Tools...";
            this.menuItemTools.Click += new System.EventHandler(this.menuItemTools_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItemGPSstatus
            // 
            this.menuItemGPSstatus.Text = "GPS Status...";
            this.menuItemGPSstatus.Click += new System.EventHandler(this.menuItemGPSstatus_Click);
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Text = "Settings...";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemSetup
            // 
            this.menuItemSetup.Text = "Setup...";
            this.menuItemSetup.Click += new System.EventHandler(this.menuItemSetup_Click);
            // 
            // timerVault
            // 
            this.timerVault.Tick += new System.EventHandler(this.timerVault_Tick);
            // 
            // labelVaultAccount
            // 
            this.labelVaultAccount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelVaultAccount.Location = new System.Drawing.Point(16, 170);
            this.labelVaultAccount.Name = "labelVaultAccount";
            this.labelVaultAccount.Size = new System.Drawing.Size(208, 35);
            this.labelVaultAccount.Text = "Vault™ Account:\r\nxyz";
            this.labelVaultAccount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonGoUpdateSoftware
            // 
            this.buttonGoUpdateSoftware.BackColor = System.Drawing.Color.Yellow;
            this.buttonGoUpdateSoftware.ForeColor = System.Drawing.Color.Navy;
            this.buttonGoUpdateSoftware.Location = new System.Drawing.Point(16, 3);
            this.buttonGoUpdateSoftware.Name = "buttonGoUpdateSoftware";
            this.buttonGoUpdateSoftware.Size = new System.Drawing.Size(208, 35);
            this.buttonGoUpdateSoftware.TabIndex = 2;
            this.buttonGoUpdateSoftware.Text = "Update Software";
            this.buttonGoUpdateSoftware.Visible = false;
            this.buttonGoUpdateSoftware.Click += new System.EventHandler(this.buttonGoUpdateSoftware_Click);
            // 
            // FormDL5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.buttonGoUpdateSoftware);
            this.Controls.Add(this.labelVaultAccount);
            this.Controls.Add(this.pictureBoxDL4Logo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenuDL4;
            this.Name = "FormDL5";
            this.Text = "DL5m";
            this.Load += new System.EventHandler(this.FormDL5_Load);
            this.Activated += new System.EventHandler(this.FormDL5_Activated);
            this.ResumeLayout(false);

        }
    }
}
