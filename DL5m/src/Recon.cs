/*
 * Reports which hardware the handheld has and which model it is, mixing platform status properties
 * with calls into the native awclib.dll library. Each native call sits in a try block, so a
 * missing library or export gives false or an empty string instead of an exception. The methods
 * share no state and can be called in any order.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.WindowsMobile.Status;

namespace DL5m
{
	public class Recon
	{
		[DllImport("awclib.dll")]
		static extern bool GetSerialNumber(byte[] pUnitSerialNumber, int size);

		[DllImport("awclib.dll")]
		static extern int GetModelNumber();

		[DllImport("awclib.dll")]
		static extern bool BuiltInBluetoothAvailable();
		[DllImport("awclib.dll", EntryPoint = "CardportCameraAvailable")]
		static extern bool BuiltInCameraAvailable();
		[DllImport("awclib.dll")]
		static extern bool BuiltInGPSAvailable();

		[DllImport("awclib.dll", EntryPoint = "CardportScannerAvailable")]
		static extern bool BuiltInScannerAvailable();
		[DllImport("awclib.dll", EntryPoint = "BuiltInWiFiAvailable")]
		static extern bool BuiltInWLANAvailable();

		public bool bHasBluetooth()
		{

			return SystemState.BluetoothStateHardwarePresent;
		}
		public bool bHasGPS()
		{

			return true;
		}

		public bool bHasCamera()
		{

			return SystemState.CameraPresent;
		}

		public bool bHasWiFi()
		{
			return SystemState.WiFiStateHardwarePresent;
		}

		public bool bHasScanner()
		{

			// A missing export in the native library throws MissingMethodException, which is
			// reported as no scanner.
			try
			{
				return BuiltInScannerAvailable();
			}
			catch (System.MissingMethodException)
			{
				return false;
			}
		}

		public bool bHasPhoneRadio()
		{

			return SystemState.PhoneRadioPresent;
		}

		public string GetReconSerialNumber()
		{

			byte[] aSerialNumber = new byte[30];
			bool bRtnInit = false;
			try
			{
				bRtnInit = GetSerialNumber(aSerialNumber, 30);
			}
			catch
			{
				bRtnInit = false;
			}

			if (bRtnInit)
			{
				string SerNumber = "";
				for (int kk = 0; kk < 30; kk = kk + 2)  // Unicode 2 bytes - Picks from first of pair...
				{
					// The buffer holds two bytes per character, and only the first byte of each
					// pair is kept as one ASCII character. A zero byte ends the number by pushing
					// kk past the loop limit. For example, bytes A,0,B,0,0,0 give "AB".
					if (aSerialNumber[kk] == 0)
					{
						kk = 31;
					}
					else
					{
						string temp = System.Text.Encoding.ASCII.GetString(aSerialNumber, kk, 1);
						SerNumber = SerNumber + temp;
					}
				}
				return SerNumber;
			}
			else
				return "";
		}

		public bool IsNomad()
		{

			// Any failure of the native call, including a missing library, counts as a different
			// model.
			try
			{
				int modelNumber = GetModelNumber();
				return modelNumber == 8;
			}
			catch
			{
				return false;
			}
		}

		public bool IsRecon()
		{

			try
			{
				int modelNumber = GetModelNumber();
				return modelNumber == 4;
			}
			catch
			{
				return false;
			}
		}

		public bool IsJuno()
		{

			try
			{
				int modelNumber = GetModelNumber();
				return modelNumber == 14;
			}
			catch
			{
				return false;
			}
		}
	}
}
