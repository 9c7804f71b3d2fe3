/*
 * Holds every field of one joint report and saves it to, or loads it from, a binary report file.
 * For a new report, PrepareDataForNewReportFile copies values from the registry and from static
 * FormDL5 members, and SetLogStartFileDateAndTime builds the file name in the static
 * strReportFileName. WriteToFile then writes the fields in a fixed order, and ReadFromFile reads
 * them back in the same order, so the two sequences must always change together. Strings are
 * stored as a 32-bit length followed by 16-bit chars; all of them are bit-inverted except the
 * leading data version. Photos follow the readings as MaxNumPics length-prefixed slots, and
 * data-version-3 fields come last. A sticky bError flag, set only by the two string helpers, makes
 * later reads and writes skip until PrepareDataForNewReportFile or InitReportFileData clears it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Collections;
using System.IO;

namespace DL5m
{
	public class ReportFile
	{
		/// <summary>
		/// Read back without inversion and checked by CheckDataVersion, so it must look like "DL5-"
		/// followed by three digits.
		/// </summary>
		public string strDataVersion = "";
		public string strSoftwareVersion = "";
		public string strSoftwareProductName = "";
		public string strSoftwareCopyright = "";
		public string strDateAndTime = "";
		public string strOperatorNumber = "";
		public string strJobNumber = "";
		/// <summary>
		/// Written as a raw Int32 between the string records, not through WriteStringToFile.
		/// </summary>
		public int JointNumber;
		public string strMachineID = "";
		public string strMachineModel = "";
		public string strPistonArea = "";
		public string strFusionTypeAndSpec = "";
		public string strPipeMaterial = "";
		/// <summary>
		/// Written and read as an Int16, so the short type here fixes two bytes of the file layout.
		/// </summary>
		public short PressureUnitInx;
		public string strPressureUnit = "";
		public string strBeadIFP = "";
		public string strSoakIFP = "";
		public string strFuseIFP = "";
		public string strCoolIFP = "";
		public string strRecBeadPressure = "";
		public string strRecSoakPressure = "";
		public string strRecFusePressure = "";
		public string strRecCoolPressure = "";
		public string strMinSpecHeaterTempAndUnit = "";
		public string strRecBeadTime = "";
		public string strRecSoakTime = "";
		public string strRecOpenCloseTime = "";
		public string strRecFuseTime = "";
		public string strRecCoolTime = "";
		public string strDragPressure = "";
		public short MaxPressurePSI = 0;
		public string strNotes = "";
		/// <summary>
		/// Parallel to aListTimeMS: entry i of each list forms one reading. WriteToFile unboxes
		/// these as short and the times as int, so the lists must hold boxed values of exactly
		/// those types, or the casts throw.
		/// </summary>
		public ArrayList aListPressurePSI = new ArrayList();
		public ArrayList aListTimeMS = new ArrayList();
		public string strDiagnosticInfo = "";
		public string strReconSerialNum = "";
		public string strDL4serialNum = "";
		public string strCalibrationDate = "";
		public string strDL4fmVersion = "";
		/// <summary>
		/// Kept as int in memory but stored as Int16 in the file, as are
		/// SidewallEnterForceFromLabel, SpecialCode and the eight Min/Max pressure limits; values
		/// outside the short range would not survive a save and reload.
		/// </summary>
		public int FusionTypeAndSpecCode = 0;
		public int SidewallEnterForceFromLabel = 0;
		public string strExtProbeTemp = "";
		public int SpecialCode = 0;
		public int MaxBeadPressurePSI = 0;
		public int MinBeadPressurePSI = 0;
		public int MaxSoakPressurePSI = 0;
		public int MinSoakPressurePSI = 0;
		public int MaxFusePressurePSI = 0;
		public int MinFusePressurePSI = 0;
		public int MaxCoolPressurePSI = 0;
		public int MinCoolPressurePSI = 0;
		/// <summary>
		/// The five spec times and TotalSpecTimeInSeconds are never stored in the file;
		/// ComputeSpecTimes derives them from the Rec...Time strings after each prepare or read.
		/// </summary>
		public int MinBeadTimeInSeconds = 0;
		public int MinSoakTimeInSeconds = 0;
		public int MaxOpenCloseTimeInSeconds = 0;
		public int MinFuseTimeInSeconds = 0;
		public int MinCoolTimeInSeconds = 0;
		public int TotalSpecTimeInSeconds = 0;
		public string strLoggedGPSdata = "";
		public string strGPSlatLong = "";
		/// <summary>
		/// Counts the photo slots that were really filled during the last write or read, not the
		/// number of slots in the file.
		/// </summary>
		public int NumPicsInReport = 0;
		public bool bUserShowSpecRanges = true;
		public bool bSpecRangesAvailable = false;
		public int MaxSpecTime = 0;	// REMOVED IN VERSION 2.1 --- NO LONGER USED WITH NEW VERSIONS OF REPORT FILES
		/// <summary>
		/// Sticky: once either string helper fails, it stays true, and every later helper call,
		/// WriteToFile and ReadFromFile return early until InitReportFileData or
		/// PrepareDataForNewReportFile resets it.
		/// </summary>
		private bool bError = false;
		public int DataVersionNum;
		/// <summary>
		/// Static, so all ReportFile instances share the current report path; both
		/// SetLogStartFileDateAndTime and ReadFromFile overwrite it.
		/// </summary>
		public static string strReportFileName;
		/// <summary>
		/// Incremented once for each string record passed through the helpers, even when that
		/// record failed.
		/// </summary>
		private int NumRecordsInFile = 0;
		public string strAlreTixID = "";
		/// <summary>
		/// -1 is the reset value used here and in InitReportFileData, as opposed to 0 for the other
		/// indexes.
		/// </summary>
		public short FuseToTypeInx = -1;
		public string strFuseToType = "";
		public string strFuseToPipeMaterial = "";
		public short TR33SecondsPerInchOD = 0;
		public string strCarriageSNbarcode = "";
		public string strCarriageSerialNumber = "";
		public string strMachineSNbarcode = "";
		public string strMachineSerialNumber = "";
		public short MachineTypeInx = 0;




		private AppRegistry theRegistry = new AppRegistry(); // only used as temporary variable for getting data

		/// <summary>
		/// Constructor
		/// </summary>
		public ReportFile()
		{
			// Starts every instance from the same defaults that InitReportFileData restores.
			InitReportFileData();

		}   // end ReportFile()

		/// <summary>
		/// Resets all report data to defaults
		/// </summary>
		public void InitReportFileData()
		{
			// Clearing the flag here lets an instance that failed earlier be reused for a new read
			// or write.
			bError = false;
			strDateAndTime = "";
			strDataVersion = "";
			strSoftwareVersion = "";
			strSoftwareProductName = "";
			strSoftwareCopyright = "";
			strOperatorNumber = "";
			strJobNumber = "";
			JointNumber = 0;
			strMachineID = "";
			strMachineModel = "";
			strPistonArea = "";
			strFusionTypeAndSpec = "";
			strPipeMaterial = "";
			PressureUnitInx = 0;
			strPressureUnit = "";
			strBeadIFP = "";
			strSoakIFP = "";
			strFuseIFP = "";
			strCoolIFP = "";
			strRecBeadPressure = "";
			strRecSoakPressure = "";
			strRecFusePressure = "";
			strRecCoolPressure = "";
			strMinSpecHeaterTempAndUnit = "";
			strRecBeadTime = "";
			strRecSoakTime = "";
			strRecOpenCloseTime = "";
			strRecFuseTime = "";
			strRecCoolTime = "";
			strDragPressure = "";
			MaxPressurePSI = 0;
			strNotes = "";
			// The lists are cleared in place rather than replaced, so any outside reference to
			// them sees them empty.
			aListPressurePSI.Clear();
			aListTimeMS.Clear();
			strDiagnosticInfo = "";
			strReconSerialNum = "";
			strDL4serialNum = "";
			strCalibrationDate = "";
			strDL4fmVersion = "";
			FusionTypeAndSpecCode = 0;
			SidewallEnterForceFromLabel = 0;
			strExtProbeTemp = "";
			SpecialCode = 0;
			MaxBeadPressurePSI = 0;
			MinBeadPressurePSI = 0;
			MaxSoakPressurePSI = 0;
			MinSoakPressurePSI = 0;
			MaxFusePressurePSI = 0;
			MinFusePressurePSI = 0;
			MaxCoolPressurePSI = 0;
			MinCoolPressurePSI = 0;
			MinBeadTimeInSeconds = 0;
			MinSoakTimeInSeconds = 0;
			MaxOpenCloseTimeInSeconds = 0;
			MinFuseTimeInSeconds = 0;
			MinCoolTimeInSeconds = 0;
			strLoggedGPSdata = "";
			strGPSlatLong = "";
			strAlreTixID = "";
			FuseToTypeInx = -1;
			strFuseToType = "";
			strFuseToPipeMaterial = "";
			TR33SecondsPerInchOD = 0;
			strCarriageSNbarcode = "";
			strCarriageSerialNumber = "";
			strMachineSNbarcode = "";
			strMachineSerialNumber = "";
			MachineTypeInx = 0;
			// Spec-range flags go back to their declared defaults; TotalSpecTimeInSeconds,
			// NumPicsInReport and DataVersionNum are not touched here.
			bUserShowSpecRanges = true;
			bSpecRangesAvailable = false;
		}  // end InitReportFileData()


		/// <summary>
		/// Inverts every char of a string
		/// </summary>
		/// <param name="strIn">string to invert</param>
		/// <returns>inverted string or empty string</returns>
		public string InvertString(string strIn)
		{
			char[] c;
			string strOut = "";

			// Null and empty input both give "".
			if ((strIn != null) && (strIn.Length > 0))
			{
				c = strIn.ToCharArray();

				for (int i = 0; i < strIn.Length; i++)
				{
					// Bitwise NOT on each 16-bit char: 'A' (0x0041) becomes 0xFFBE. Applying it
					// twice restores the original, so the same method both hides and reveals.
					c[i] = (char)~c[i];
				}
				strOut = new string(c);
			}

			return strOut;
		}  // end InvertString()


		/// <summary>
		/// Writes a string value to the report file
		/// Stores the length of the string as the first 4 bytes in file
		/// </summary>
		/// <param name="strIn">string to write</param>
		/// <param name="bWriter">binary writer</param>
		/// <param name="bInvert">true to invert chars when writing</param>
		public void WriteStringToFile(string strIn, BinaryWriter bWriter, bool bInvert)
		{
			// After an earlier failure nothing is written, so the file is left short rather than
			// with a misplaced record.
			if (bError)
			{
				return;
			}
			try
			{
				// Record layout is an Int32 char count followed by one UInt16 per char,
				// little-endian. For example, "AB" takes 4 + 2 × 2 = 8 bytes, and an empty string
				// takes only the 4-byte zero count.
				if (strIn.Length > 0)
				{
					bWriter.Write(strIn.Length);

					char[] c = strIn.ToCharArray();

					for (int i = 0; i < strIn.Length; i++)
					{
						if (bInvert)
						{
							// ~ promotes the char to int. The ushort cast keeps the low 16 bits,
							// so 'A' is written as 0xFFBE, which ReadStringFromFile turns back
							// with the same NOT.
							bWriter.Write((ushort)~c[i]);
						}
						else
						{
							bWriter.Write((ushort)c[i]);
						}
					}
				}
				else
				{
					bWriter.Write((int)0);
				}				
			}
			catch (System.Exception ex)
			{
				// The error is shown once, and the flag then silences every later string write for
				// this report.
				bError = true;
				MessageBox.Show(ex.Message, "WriteStringToFile()");
			}
			NumRecordsInFile++;
			
		}  // end WriteStringToFile()


		/// <summary>
		/// Prepares the log start file name with date, time, job number, etc.
		/// </summary>
		public void SetLogStartFileDateAndTime()
		{
			// The offsets below assume the fixed layout returned by GetCurrentTime: year at chars
			// 0-3, month 5-6, day 8-9, hour 12-13, minute 15-16, second 18-19. A shorter string
			// throws ArgumentOutOfRangeException.
			strDateAndTime = FormDL5.GetCurrentTime();
			// The date and time come first, so a plain name sort lists reports in time order. The
			// job and operator text pass through ReplaceNonFileNameChars because users type them
			// freely.
			strReportFileName = FormDL5.strDefaultFolder + "\\DL5 " + 
					strDateAndTime.Substring(0, 4) + "-" +						// yr
					strDateAndTime.Substring(5, 2) + "-" +						// month
					strDateAndTime.Substring(8, 2) + " " +						// day
					strDateAndTime.Substring(12, 2) + "-" +						// hour
					strDateAndTime.Substring(15, 2) + "-" +						// min
					strDateAndTime.Substring(18, 2) + "    " +						// sec
					FormDL5.GetUsersLanguageText(77) /* "Joint #" */ + 
					" " + 
					theRegistry.JointNumber.ToString() + 
					" " +
					FormDL5.GetUsersLanguageText(76) /* "Job" */ + 
					" " + 
					ReplaceNonFileNameChars(theRegistry.JobNumber) +
					" " +
					FormDL5.GetUsersLanguageText(78) /* "Operator" */ + 
					" " + 
					ReplaceNonFileNameChars(theRegistry.OperatorID) + 
					"." +
					FormDL5.strReportFileExt;

		}   // end SetLogStartFileDateAndTime()




		

		/// <summary>
		/// Replaces invalid file name chars with "_"
		/// Used for operator id and job name for log log start file
		/// </summary>
		/// <param name="strText">text to make safe for file name</param>
		/// <returns></returns>
		private string ReplaceNonFileNameChars(string strText)
		{
			// first handle quotes (maybe these are not permitted but they are not handled by following expression)
			strText = strText.Replace("\"", "_");

			// replaces non-permitted file name chars with "_"
			return System.Text.RegularExpressions.Regex.Replace(strText, @"[\\/:*?<>|]", "_");


		}  // end ReplaceNonFileNameChars(()




		/// <summary>
		/// Copies data from main form and Registry
		/// </summary>
		public void PrepareDataForNewReportFile()
		{
			// dl5 machine if not a manual machine
			MachineTypeInx = 0;

			// Decided first, because the drag-pressure text further down picks its unit by
			// MachineTypeInx.
			if (FormMachine.IsManualMachine(theRegistry.MachineModel) == true)
			{
				MachineTypeInx = 1;
			}


			// Starts a fresh count and clears any failure left from an earlier read or write on
			// this instance.
			NumRecordsInFile = 0;
			bError = false;

			// set major data items
			strDataVersion = FormDL5.strDataFileVerNum;
			strSoftwareVersion = FormDL5.strSWversion;
			strSoftwareProductName = FormDL5.strSWname;
			strSoftwareCopyright = FormDL5.strSWcopyright;
			strOperatorNumber = theRegistry.OperatorID;
			strJobNumber = theRegistry.JobNumber;
			JointNumber = theRegistry.JointNumber;

			// The registry counter advances as soon as data is prepared, whether or not
			// WriteToFile later succeeds.
			theRegistry.JointNumber = JointNumber + 1;  // bump for next time

			strMachineID = theRegistry.MachineID;
			strMachineModel = theRegistry.strMachineModelDataForReport;
			strPistonArea = theRegistry.strPistonAreaForReport;
			strFusionTypeAndSpec = theRegistry.FusionType;
			if (theRegistry.Specification != "")
			{
				// The specification goes on its own indented line under the fusion type; with no
				// specification, only the type is stored.
				strFusionTypeAndSpec += "\r\n" + FormDL5.strIndentSpacing + theRegistry.Specification;
			}
			strPipeMaterial = theRegistry.strPipeDataForReport;
			PressureUnitInx = (short)theRegistry.PressureUnitInx;
			strPressureUnit = theRegistry.PressureUnitText;
			strBeadIFP = theRegistry.BeadIFpressure;
			strSoakIFP = theRegistry.SoakIFpressure;
			strFuseIFP = theRegistry.FuseIFpressure;
			strCoolIFP = theRegistry.CoolIFpressure;

			strRecBeadPressure = theRegistry.RecBeadpressure;
			strRecSoakPressure = theRegistry.RecSoakpressure;
			strRecFusePressure = theRegistry.RecFusepressure;
			strRecCoolPressure = theRegistry.RecCoolpressure;

			// Builds one range string of the form "<min><unit> - <max><unit>" from four registry
			// values.
			strMinSpecHeaterTempAndUnit = theRegistry.MinSpecHeaterTemp + theRegistry.TempUnitText + " - " + theRegistry.MaxSpecHeaterTemp + theRegistry.TempUnitText;
			
			strRecBeadTime = theRegistry.RecBeadTime;
			strRecSoakTime = theRegistry.RecSoakTime;
			strRecOpenCloseTime = theRegistry.RecOpenCloseTime;
			strRecFuseTime = theRegistry.RecFuseTime;
			strRecCoolTime = theRegistry.RecCoolTime;

			// The default pairs the drag value with the pressure unit; the manual-machine branch
			// below replaces it with a force unit chosen from the same PressureUnitInx.
			strDragPressure = FormDL5.strDragPressure + " " + strPressureUnit;
			if (MachineTypeInx == 1 /* Manual machine */)
			{
				strDragPressure = FormDL5.strDragPressure + " " + FormGetDrag.GetManualForceUnitText(theRegistry.PressureUnitInx);
			}

			MaxPressurePSI = FormDL5.MaxPressurePSI;
			strNotes = theRegistry.Notes;
			strDiagnosticInfo = FormDL5.strDiagnosticLog;
			strReconSerialNum = FormDL5.strReconSerialNumber;
			strDL4serialNum = FormDL5.strDL4serialNumber;
			strCalibrationDate = FormDL5.strCalibrationDateStamp;
			strDL4fmVersion = FormDL5.strDL4fmVersionNumber;

			FusionTypeAndSpecCode = FormDL5.appRegistry.FusionTypeSpecCode;
			// The bool is stored as 1 or 0 so it fits the Int16 slot in the file.
			SidewallEnterForceFromLabel = (FormDL5.appRegistry.EnterForceFromFittingLabel == true) ? 1 : 0;
			strExtProbeTemp = FormDL5.appRegistry.HeaterTempEight;
			SpecialCode = FormDL5.appRegistry.SpecialCode;
			MaxBeadPressurePSI = FormDL5.appRegistry.MaxBeadPressurePSI;
			MinBeadPressurePSI = FormDL5.appRegistry.MinBeadPressurePSI;
			MaxSoakPressurePSI = FormDL5.appRegistry.MaxSoakPressurePSI;
			MinSoakPressurePSI = FormDL5.appRegistry.MinSoakPressurePSI;
			MaxFusePressurePSI = FormDL5.appRegistry.MaxFusePressurePSI;
			MinFusePressurePSI = FormDL5.appRegistry.MinFusePressurePSI;
			MaxCoolPressurePSI = FormDL5.appRegistry.MaxCoolPressurePSI;
			MinCoolPressurePSI = FormDL5.appRegistry.MinCoolPressurePSI;

			// Must run after the Max...PressurePSI fields above are set, because
			// bSpecRangesAvailable depends on their sum.
			ComputeSpecTimes();

			// Stored as one "latitude,longitude" string.
			strGPSlatLong = FormDL5.strLatitude + "," + FormDL5.strLongitude;

			strAlreTixID = FormDL5.appRegistry.AlreTixID;
			FuseToTypeInx = (short)FormDL5.appRegistry.FuseToTypeInx;
			strFuseToType = FormDL5.appRegistry.strFuseToType;
			strFuseToPipeMaterial = FormDL5.appRegistry.strFuseToPipeDataForReport;
			TR33SecondsPerInchOD = (short)FormDL5.appRegistry.TR33SecondsPerInchOD;
			strCarriageSNbarcode = FormDL5.appRegistry.strCarriageSNbarcode;
			strCarriageSerialNumber = FormDL5.appRegistry.strCarriageSerialNumber;
			strMachineSNbarcode = FormDL5.appRegistry.strMachineSNbarcode;
			strMachineSerialNumber = FormDL5.appRegistry.strMachineSerialNumber;

		}   // end PrepareDataForNewReportFile()

		
		/// <summary>
		/// Writes all report file entries to the file
		/// </summary>
		public void WriteToFile()
		{
			if (bError)
			{
				return;
			}
			// The wait cursor is reset at the end, after the catch, so it is also restored when an
			// exception is caught.
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// FileMode.Create truncates an existing file with the same name, so a rewrite
				// replaces the report completely.
				using (FileStream fs = new FileStream(ReportFile.strReportFileName, FileMode.Create))
				{
					using (BinaryWriter bWriter = new BinaryWriter(fs))
					{
						// Only the version record is left uninverted, so ReadFromFile can check it
						// before decoding anything else.
						WriteStringToFile(strDataVersion, bWriter, false);
						WriteStringToFile(strSoftwareVersion, bWriter, true);
						WriteStringToFile(strSoftwareProductName, bWriter, true);
						WriteStringToFile(strSoftwareCopyright, bWriter, true);
						WriteStringToFile(strDateAndTime, bWriter, true);
						WriteStringToFile(strOperatorNumber, bWriter, true);
						WriteStringToFile(strJobNumber, bWriter, true);
						bWriter.Write(JointNumber);
						WriteStringToFile(strMachineID, bWriter, true);
						WriteStringToFile(strMachineModel, bWriter, true);
						WriteStringToFile(strPistonArea, bWriter, true);
						WriteStringToFile(strFusionTypeAndSpec, bWriter, true);
						WriteStringToFile(strPipeMaterial, bWriter, true);
						bWriter.Write(PressureUnitInx);
						WriteStringToFile(strPressureUnit, bWriter, true);
						WriteStringToFile(strBeadIFP, bWriter, true);
						WriteStringToFile(strSoakIFP, bWriter, true);
						WriteStringToFile(strFuseIFP, bWriter, true);
						WriteStringToFile(strCoolIFP, bWriter, true);
						WriteStringToFile(strRecBeadPressure, bWriter, true);
						WriteStringToFile(strRecSoakPressure, bWriter, true);
						WriteStringToFile(strRecFusePressure, bWriter, true);
						WriteStringToFile(strRecCoolPressure, bWriter, true);
						WriteStringToFile(strMinSpecHeaterTempAndUnit, bWriter, true);
						WriteStringToFile(strRecBeadTime, bWriter, true);
						WriteStringToFile(strRecSoakTime, bWriter, true);
						WriteStringToFile(strRecOpenCloseTime, bWriter, true);
						WriteStringToFile(strRecFuseTime, bWriter, true);
						WriteStringToFile(strRecCoolTime, bWriter, true);
						WriteStringToFile(strDragPressure, bWriter, true);

						bWriter.Write(MaxPressurePSI);
						// The count comes from the pressure list; the time list must have at least
						// as many entries, or indexing it throws.
						int NumItemsToWrite = aListPressurePSI.Count;
						bWriter.Write(NumItemsToWrite);

						// Each reading takes 6 bytes, an Int32 time in ms and then an Int16
						// pressure; ReadFromFile uses the same 6 to check the remaining length.
						for (int i = 0; i < NumItemsToWrite; i++)
						{
							bWriter.Write((int)aListTimeMS[i]);
							bWriter.Write((short)aListPressurePSI[i]);
						}

						WriteStringToFile(strNotes, bWriter, true);
						WriteStringToFile(strDiagnosticInfo, bWriter, true);
						WriteStringToFile(strReconSerialNum, bWriter, true);
						WriteStringToFile(strDL4serialNum, bWriter, true);
						WriteStringToFile(strCalibrationDate, bWriter, true);
						WriteStringToFile(strDL4fmVersion, bWriter, true);

						bWriter.Write((short)FusionTypeAndSpecCode);
						bWriter.Write((short)SidewallEnterForceFromLabel);
						WriteStringToFile(strExtProbeTemp, bWriter, true);
						bWriter.Write((short)SpecialCode);
						bWriter.Write((short)MaxBeadPressurePSI);
						bWriter.Write((short)MinBeadPressurePSI);
						bWriter.Write((short)MaxSoakPressurePSI);
						bWriter.Write((short)MinSoakPressurePSI);
						bWriter.Write((short)MaxFusePressurePSI);
						bWriter.Write((short)MinFusePressurePSI);
						bWriter.Write((short)MaxCoolPressurePSI);
						bWriter.Write((short)MinCoolPressurePSI);

						WriteStringToFile(strLoggedGPSdata, bWriter, true);
						WriteStringToFile(strGPSlatLong, bWriter, true);

						// check every photo possible and write to rep file if good
						NumPicsInReport = 0;
						// Exactly MaxNumPics slots are always written, numbered from 1, each as an
						// Int32 byte count followed by the bytes. A 0 count marks an empty slot,
						// so the reader can keep each photo at its slot number.
						for (int i = 1; i <= FormDL5.MaxNumPics; i++)
						{
							if (File.Exists(FormDL5.GetPhotoFullPathName(i)) == true)
							{
								try
								{
									using (FileStream pictureFile = new FileStream(FormDL5.GetPhotoFullPathName(i), FileMode.Open, FileAccess.Read))
									{
										using (BinaryReader bReader = new BinaryReader(pictureFile))
										{
											// The photo length is cast to int, so the count is
											// written as 4 bytes like every other length.
											int numPicBytesToWrite  = (int)pictureFile.Length;
											bWriter.Write(numPicBytesToWrite);
											bWriter.Write(bReader.ReadBytes(numPicBytesToWrite));
											NumPicsInReport++;
										}
									}
								}
								catch (System.Exception ex)
								{
									MessageBox.Show(ex.Message, "Writing photo to file");
									bWriter.Write((int)0);	// the slot stays, empty
								}

							}
							else  // no pic
							{
								bWriter.Write((int)0);
							}
						}

						// The version-3 block must stay at the very end. Older files stop after
						// the photos, and ReadFromFile reads this block only when DataVersionNum
						// is 3 or more.
						WriteStringToFile(strAlreTixID, bWriter, true);
						bWriter.Write(FuseToTypeInx);
						WriteStringToFile(strFuseToType, bWriter, true);
						WriteStringToFile(strFuseToPipeMaterial, bWriter, true);
						bWriter.Write(TR33SecondsPerInchOD);

						WriteStringToFile(strCarriageSNbarcode, bWriter, true);
						WriteStringToFile(strCarriageSerialNumber, bWriter, true);
						WriteStringToFile(strMachineSNbarcode, bWriter, true);
						WriteStringToFile(strMachineSerialNumber, bWriter, true);

						// MachineTypeInx is a short, so this writes 2 bytes, matching ReadInt16 on
						// the read side.
						bWriter.Write(MachineTypeInx);

					}   // end using bWriter

				}   // end using fs


				// now that the report file is saved, the indication that report params were
				// entered into the app can be set here
				FormDL5.appRegistry.ParametersEntered = 1;

				// The check is needed because WriteStringToFile catches its own exceptions and
				// only sets bError. Without it, a partly written file would be marked as saved and
				// its vault copy removed.
				if(!bError && File.Exists(ReportFile.strReportFileName))
				{
					FormDL5.bReportSaved = true;
					// delete any matching report files in the vault
					// need Path.Combine when source file has path
					File.Delete(Path.Combine(FormDL5.strDataLoggerVaultSent, Path.GetFileName(strReportFileName)));
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "Writing Report Data");
			}

			Cursor.Current = Cursors.Default;
           
		}  // end WriteToFile()





		/// <summary>
		/// Converts image class to byte array
		/// </summary>
		/// <param name="imageIn">input image</param>
		/// <returns>byte array</returns>
		public byte[] imageToByteArray(System.Drawing.Image imageIn)
		{
			// The image is encoded as JPEG and then disposed here, so the caller must not use
			// imageIn after the call.
			byte[] byteArrayOut = null;
			using (MemoryStream ms = new MemoryStream())
			{
				imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
				byteArrayOut = ms.ToArray();
			}
			imageIn.Dispose();

			return byteArrayOut;
		}  // end imageToByteArray()



		/// <summary>
		/// Reads a string from the open log file and builds a string object
		/// </summary>
		/// <param name="strIn">take string from file that may have been inverted</param>
		/// <param name="bReader">binary reader</param>
		/// <param name="bInvert">true - chars from readers need to be inverted back</param>
		public void ReadStringFromFile(ref string strIn, BinaryReader bReader, bool bInvert)
		{
			// After an earlier failure strIn is left unchanged, so the field keeps its previous
			// value.
			if (bError)
			{
				return;
			}

			try
			{
				int strLength = bReader.ReadInt32();

				// Rejects a negative count, or one needing more than the bytes left: a count of
				// 1000 needs 2000 bytes. This is checked before the char array is allocated, so a
				// damaged length fails fast instead of allocating a huge array.
				if ((strLength < 0) || (!HasBytesRemaining(bReader, (long)strLength * 2)))
				{
					throw new EndOfStreamException();
				}

				char[] c = new char[strLength];

				if(strLength == 0)
				{
					strIn = "";
				}
				else
				{ 
					for (int i = 0; i < strLength; i++)
					{
						if (bInvert)
						{
							// Undoes the write-side NOT. ~ on the ushort gives an int whose low 16
							// bits, kept by the char cast, are the original char.
							c[i] = (char)~bReader.ReadUInt16();
						}
						else
						{
							c[i] = (char)bReader.ReadUInt16();
						}
				
					}
					strIn = new string(c);
				}
			}
			catch (Exception ex)
			{
				// Marks the whole read as failed; ReadFromFile returns !bError, so one bad string
				// makes the load report false.
				bError = true;
				MessageBox.Show(ex.Message, "ReadStringFromFile()");
			}
			NumRecordsInFile++;
		}   // end ReadStringFromFile()


		/// <summary>
		/// Checks that the reader's stream still holds the given number of bytes
		/// </summary>
		/// <param name="bReader">binary reader</param>
		/// <param name="numBytes">number of bytes needed</param>
		/// <returns>true if enough bytes remain or the stream length is unknown</returns>
		private bool HasBytesRemaining(BinaryReader bReader, long numBytes)
		{
			Stream s = bReader.BaseStream;
			// Without seeking, the length is unknown, so the check passes and the read itself must
			// fail on short data.
			if (!s.CanSeek)
			{
				return true;
			}
			// Example: length 100, position 90 and 12 bytes needed gives 12 <= 10, which is false.
			return numBytes <= (s.Length - s.Position);
		}   // end HasBytesRemaining()



		/// <summary>
		/// Checks if data version is okay
		/// </summary>
		/// <returns></returns>
		private bool CheckDataVersion()
		{
			// Accepts only exactly seven chars starting "DL5-". "DL5-003" gives DataVersionNum 3;
			// "DL5-0x3" passes this test but fails the conversion below.
			if ((strDataVersion.Length == 7) && (strDataVersion.Substring(0, 4) == "DL5-"))
			{
				// get data version number in case different file formats are needed
				try
				{
					DataVersionNum = Convert.ToInt32(strDataVersion.Substring(4, 3));
				}
				catch (System.Exception ex)
				{
					// "File's data version is corrupt:"
					MessageBox.Show(ex.Message, FormDL5.GetDisplayText(159));
					// Both failure paths show the same message and return false before any other
					// field is read.
					return false;
				}  
			}
			else  // error
			{
				// "File's data version is corrupt:"
				MessageBox.Show(FormDL5.GetDisplayText(159));
				return false; 
			}

			return true;
		}  // end CheckDataVersion()



		/// <summary>
		/// Read all log file entries from the file
		/// Calls appropriate versions based on version stored in the data file
		/// </summary>
		/// <param name="strFileName">the file name/path to read</param>
		/// <returns></returns>
		public bool ReadFromFile(string strFileName)
		{
			// A flag left from an earlier failure makes every later load fail until the flag is
			// reset.
			if(bError)
			{
				return false;
			}

			try
			{
				using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
				{
					using (BinaryReader bReader = new BinaryReader(fs))
					{
						ReadStringFromFile(ref strDataVersion, bReader, false);

						// Stops before the inverted records, so a file of another format is not
						// decoded as a report.
						if(!CheckDataVersion())
						{
							return false;
						}

						ReadStringFromFile(ref strSoftwareVersion, bReader, true);
						ReadStringFromFile(ref strSoftwareProductName, bReader, true);
						ReadStringFromFile(ref strSoftwareCopyright, bReader, true);
						ReadStringFromFile(ref strDateAndTime, bReader, true);
						ReadStringFromFile(ref strOperatorNumber, bReader, true);
						ReadStringFromFile(ref strJobNumber, bReader, true);
						// The raw numeric reads here and below do not check bError, so they still
						// advance the stream after a failed string read; the final return reports
						// the failure.
						JointNumber = bReader.ReadInt32();
						ReadStringFromFile(ref strMachineID, bReader, true);
						ReadStringFromFile(ref strMachineModel, bReader, true);
						ReadStringFromFile(ref strPistonArea, bReader, true);
						ReadStringFromFile(ref strFusionTypeAndSpec, bReader, true);
						ReadStringFromFile(ref strPipeMaterial, bReader, true);
						PressureUnitInx = bReader.ReadInt16();
						ReadStringFromFile(ref strPressureUnit, bReader, true);
						ReadStringFromFile(ref strBeadIFP, bReader, true);
						ReadStringFromFile(ref strSoakIFP, bReader, true);
						ReadStringFromFile(ref strFuseIFP, bReader, true);
						ReadStringFromFile(ref strCoolIFP, bReader, true);
						ReadStringFromFile(ref strRecBeadPressure, bReader, true);
						ReadStringFromFile(ref strRecSoakPressure, bReader, true);
						ReadStringFromFile(ref strRecFusePressure, bReader, true);
						ReadStringFromFile(ref strRecCoolPressure, bReader, true);
						ReadStringFromFile(ref strMinSpecHeaterTempAndUnit, bReader, true);
						ReadStringFromFile(ref strRecBeadTime, bReader, true);
						ReadStringFromFile(ref strRecSoakTime, bReader, true);
						ReadStringFromFile(ref strRecOpenCloseTime, bReader, true);
						ReadStringFromFile(ref strRecFuseTime, bReader, true);
						ReadStringFromFile(ref strRecCoolTime, bReader, true);
						ReadStringFromFile(ref strDragPressure, bReader, true);

						MaxPressurePSI = bReader.ReadInt16();
						int NumReadings = 0;

						aListPressurePSI.Clear();
						aListTimeMS.Clear();

						NumReadings = bReader.ReadInt32();
						// Needs 6 bytes per reading. A zero or negative count skips both the check
						// and the loop, leaving the lists empty.
						if ((NumReadings > 0) && (!HasBytesRemaining(bReader, (long)NumReadings * 6)))
						{
							throw new EndOfStreamException();
						}
						for (int i = 0; i < NumReadings; i++)
						{
							aListTimeMS.Add(bReader.ReadInt32());
							aListPressurePSI.Add(bReader.ReadInt16());
						}
						ReadStringFromFile(ref strNotes, bReader, true);
						ReadStringFromFile(ref strDiagnosticInfo, bReader, true);
						ReadStringFromFile(ref strReconSerialNum, bReader, true);
						ReadStringFromFile(ref strDL4serialNum, bReader, true);
						ReadStringFromFile(ref strCalibrationDate, bReader, true);
						ReadStringFromFile(ref strDL4fmVersion, bReader, true);

						FusionTypeAndSpecCode = (int)bReader.ReadInt16();
						SidewallEnterForceFromLabel = (int)bReader.ReadInt16();
						ReadStringFromFile(ref strExtProbeTemp, bReader, true);
						SpecialCode = (int)bReader.ReadInt16();
						MaxBeadPressurePSI = (int)bReader.ReadInt16();
						MinBeadPressurePSI = (int)bReader.ReadInt16();
						MaxSoakPressurePSI = (int)bReader.ReadInt16();
						MinSoakPressurePSI = (int)bReader.ReadInt16();
						MaxFusePressurePSI = (int)bReader.ReadInt16();
						MinFusePressurePSI = (int)bReader.ReadInt16();
						MaxCoolPressurePSI = (int)bReader.ReadInt16();
						MinCoolPressurePSI = (int)bReader.ReadInt16();

						ReadStringFromFile(ref strLoggedGPSdata, bReader, true);
						ReadStringFromFile(ref strGPSlatLong, bReader, true);

						// pass number of photos
						// if val is not zero, then it is a photo to be saved
						NumPicsInReport = 0;
						for (int i = 1; i <= FormDL5.MaxNumPics; i++)
						{
							int numPicBytes = bReader.ReadInt32();

							// A zero count is an empty slot. A non-zero count overwrites the photo
							// file for slot i, so loading a report replaces the photos on disk.
							if (numPicBytes > 0)
							{								
								try
								{
									if (!HasBytesRemaining(bReader, numPicBytes))
									{
										throw new EndOfStreamException();
									}

									using (FileStream pictureFile = new FileStream(FormDL5.GetPhotoFullPathName(i), FileMode.Create))
									{
										using (BinaryWriter bWriter = new BinaryWriter(pictureFile))
										{
											bWriter.Write(bReader.ReadBytes(numPicBytes));
										}
									}
								}
								catch(System.Exception ex)
								{
									MessageBox.Show(ex.Message, "Reading Photo Data");
									// Aborts mid-file; the fields read so far keep their new
									// values and the spec times are not recomputed.
									return false;
								}

								NumPicsInReport++;
							}

						}   // end photos

						// these items added in Version 3 data version
						if (DataVersionNum >= 3)
						{
							// For files older than version 3, these fields keep whatever values
							// they held before the call.
							ReadStringFromFile(ref strAlreTixID, bReader, true);

							FuseToTypeInx = bReader.ReadInt16();
							ReadStringFromFile(ref strFuseToType, bReader, true);
							ReadStringFromFile(ref strFuseToPipeMaterial, bReader, true);
							TR33SecondsPerInchOD = bReader.ReadInt16();

							ReadStringFromFile(ref strCarriageSNbarcode, bReader, true);
							ReadStringFromFile(ref strCarriageSerialNumber, bReader, true);
							ReadStringFromFile(ref strMachineSNbarcode, bReader, true);
							ReadStringFromFile(ref strMachineSerialNumber, bReader, true);
							MachineTypeInx = bReader.ReadInt16();
						}   // end version 3 items

		
			

						// keep track of which log file is currently displayed
						strReportFileName = Path.Combine(FormDL5.strDefaultFolder, Path.GetFileName(strFileName));


						ComputeSpecTimes();


						// Returns true only if no string record failed during this read.
						return !bError;

					}   // end using BinaryReader
				}   // end using FileStream
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "Reading Report Data");
			}

			// Reached only after an exception has been reported.
			return false;

		}  // end ReadFromFile()



		/// <summary>
		/// Computes the times for min/max spec checking
		/// </summary>
		private void ComputeSpecTimes()
		{
			MinBeadTimeInSeconds = ConvertTimeStringToSeconds(strRecBeadTime);
			MinSoakTimeInSeconds = ConvertTimeStringToSeconds(strRecSoakTime);
			MaxOpenCloseTimeInSeconds = ConvertTimeStringToSeconds(strRecOpenCloseTime);
			MinFuseTimeInSeconds = ConvertTimeStringToSeconds(strRecFuseTime);
			MinCoolTimeInSeconds = ConvertTimeStringToSeconds(strRecCoolTime);

			// Only half of the open/close time counts toward the total. Example: bead 90 s, soak
			// 120 s, open/close 11 s, fuse 180 s, cool 600 s gives 90 + 120 + 5 + 180 + 600 = 995
			// s, with integer division dropping the remainder.
			TotalSpecTimeInSeconds = MinBeadTimeInSeconds + MinSoakTimeInSeconds + (MaxOpenCloseTimeInSeconds/2) + MinFuseTimeInSeconds + MinCoolTimeInSeconds;

			// Spec ranges need both a positive total time and at least one positive maximum
			// pressure; otherwise bSpecRangesAvailable is false.
			if ((TotalSpecTimeInSeconds > 0) && 
				(MaxBeadPressurePSI + MaxSoakPressurePSI + MaxFusePressurePSI + MaxCoolPressurePSI > 0))
			{
				bSpecRangesAvailable = true;
			}
			else
			{
				bSpecRangesAvailable = false;
			}

		}   // end ComputeSpecTimes()



		/// <summary>
		/// Converts a string time to an integer
		/// </summary>
		/// <param name="strTime">time in X:XX:XX format</param>
		/// <returns>seconds or 0 if invalid</returns>
		private int ConvertTimeStringToSeconds(string strTime)
		{
			int numHours;
			int numMins;
			int numSecs;
			int timeInSeconds = 0;

			// Only a single-digit hour is accepted: "1:02:03" gives 3600 + 120 + 3 = 3723, while
			// "10:00:00" (8 chars) gives 0.
			if (strTime.Length == 7)   // time is in X:XX:XX format
			{
				// check time has a colon in it
				if ((strTime[1] == ':') && (strTime[4] == ':'))
				{
					try
					{
						// Minutes and seconds are not range-checked, so "0:75:00" gives 4500.
						// Non-digits throw a FormatException, which is caught below and turned
						// into 0.
						numHours = Convert.ToInt32(strTime.Substring(0, 1));
						numMins = Convert.ToInt32(strTime.Substring(2, 2));
						numSecs = Convert.ToInt32(strTime.Substring(5, 2));

						timeInSeconds = (numHours * 60 * 60) + 
										(numMins * 60) + 
										(numSecs);
					}
					catch (System.Exception)
					{
						timeInSeconds = 0; // means time entry is invalid
					}
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return 0;
			}

			return timeInSeconds;
		}   // end ConvertTimeStringToSeconds()



	}   // end class ReportFile

}   // end namespace DL5m
