// Issue 4, the setup wizard: a joint logged through FormDL5's own steps after the licence check
// (FormPrepare's parameters, InitBeforeLogging, LogDataToFile every 200 ms, FormLogging's Stop) is saved
// under the name ReportFile gives it, with GoNoGo's code, and reads back with the wizard's values;
// FusionCalc's recommended gauge pressure in each unit; Barcode.ParseBarcode; the Pipe step's material and
// barcode; a GPS fix in degrees, minutes and seconds; the fitting step's units; a stored material that
// is no list entry.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DL5m;
using Microsoft.WindowsMobile.Samples.Location;
using Xunit;

namespace DL5m.Tests
{
    [Collection("FormDL5 statics")]
    public class SetupWizardTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        FormDL5 form;
        FormLogging logging;
        readonly bool bHadGPS = FormDL5.bHasGPS;   // FormDL5() sets it from the hand-held; other tests' forms have no GPS

        public void Dispose()
        {
            form?.Dispose();
            FormDL5.bHasGPS = bHadGPS;
            FormDL5.RemoveImageFiles();
        }

        // The wizard's entries for a 4" IPS DR 11 butt fusion joint to ASTM F2620 on a 6.01 in² machine
        // with 20 psi drag, then FormPrepare's parameters from them.
        void EnterJoint()
        {
            form = new FormDL5();
            AppRegistry r = FormDL5.appRegistry;
            r.OperatorID = "OP-7"; r.JobNumber = "J/42"; r.JointNumber = 3; r.Notes = "valve pit";
            r.MachineID = "TK-28"; r.MachineModel = r.strMachineModelDataForReport = "#618 MF";
            r.PistonArea = "6.01"; r.PistonAreaUnit = FormDL5.InchSqDisplayedText(); r.strPistonAreaForReport = "6.01 in²";
            r.FusionType = "Butt Fusion"; r.Specification = "ASTM F2620"; r.FusionTypeSpecCode = 0; r.ASTM_IFPpsi = 75;
            r.PipeSize = "4"; r.PipeSizeUnit = "\" IPS"; r.WallThickness = "11"; r.WallThicknessUnit = "DR";
            r.ODinMM = "114.3"; r.wallThicknessInMM = "10.39"; r.pipeAreaInInches = (5.257).ToString();
            r.strPipeDataForReport = "PE4710 4\" IPS DR 11"; r.PressureUnitInx = 0; r.TempUnitInx = 0;
            FormDL5.strDragPressure = "20";
            object prepare = typeof(FormDL5).GetField("dlgPrepare", Any).GetValue(form);
            prepare.GetType().GetMethod("FormConfirm_Load", Any).Invoke(prepare, new object[] { null, EventArgs.Empty });
        }

        // Logs a profile of (seconds, psi) corners, straight between them as the DataLogger stand-in
        // sends it, on FormLogging, and saves the report with its Stop
        string LogJoint(params int[] corners)
        {
            typeof(FormDL5).GetMethod("InitBeforeLogging", Any).Invoke(form, null);
            logging = StartupTests.Field<FormLogging>(form, "dlgLogging");
            typeof(Form).GetMethod("OnLoad", Any).Invoke(logging, new object[] { EventArgs.Empty });
            typeof(FormDL5).GetField("freq", Any).SetValue(null, 0L);   // the elapsed time comes from here
            MethodInfo log = typeof(FormDL5).GetMethod("LogDataToFile", Any);
            for (int ms = 0, i = 0; ms <= corners[corners.Length - 2] * 1000; ms += FormDL5.SamplingIntervalMilliseconds)
            {
                while (corners[i + 2] * 1000 < ms) i += 2;
                double f = (ms - corners[i] * 1000) / (1000.0 * (corners[i + 2] - corners[i]));
                FormDL5.ElapsedTimeMilliseconds = ms;
                log.Invoke(form, new object[] { (short)Math.Round(corners[i + 1] + f * (corners[i + 3] - corners[i + 1])) });
            }
            StartupTests.Field<MenuItem>(logging, "menuItemYes").PerformClick();   // Stop > Yes
            return ReportFile.strReportFileName;
        }

        // bead-up, heat soak at drag, 6 s open/close, fuse for fuseSeconds, release
        static int[] Joint(int soakSeconds, int fuseSeconds)
        {
            int s = 27 + soakSeconds, f = s + 7;
            return new[] { 0, 20, 5, 20, 7, 86, 25, 86, 27, 16, s, 16, s + 1, 0, f, 0, f + 1, 86, f + 1 + fuseSeconds, 86, f + 4 + fuseSeconds, 0, f + 10 + fuseSeconds, 0 };
        }

        [Fact]
        public void LoggedJointIsSavedInJointReportsAndReadsBackWithTheWizardsValues()
        {
            EnterJoint();
            Assert.Equal(new[] { "86", "20", "86", "-----" }, new[] { FormDL5.appRegistry.RecBeadpressure, FormDL5.appRegistry.RecSoakpressure, FormDL5.appRegistry.RecFusepressure, FormDL5.appRegistry.RecCoolpressure });
            new System.Drawing.Bitmap(4, 3).Save(FormDL5.GetPhotoFullPathName(1));   // photo 1 taken
            string strName = LogJoint(Joint(115, 280));   // a go: no code in the name, no message

            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Joint Reports"), Path.GetDirectoryName(strName.Replace('\\', '/')));
            Assert.Matches(@"DL5 \d{4}-\d\d-\d\d \d\d-\d\d-\d\d    Joint 3 Job J_42 By OP-7\.DL5$", strName);
            Assert.Equal(new[] { 4, 1 }, new[] { FormDL5.appRegistry.JointNumber, FormDL5.appRegistry.ParametersEntered });  // the next joint is offered these
            Assert.True(File.Exists(strName.Replace('\\', '/')));
            ReportFile read = new ReportFile();
            Assert.True(read.ReadFromFile(strName));
            Assert.Equal(new[] { "OP-7", "J/42", "TK-28", "#618 MF", "Butt Fusion\r\n" + FormDL5.strIndentSpacing + "ASTM F2620", "PE4710 4\" IPS DR 11", "valve pit", "20 psi", "0:01:50", "0:04:29" },
                new[] { read.strOperatorNumber, read.strJobNumber, read.strMachineID, read.strMachineModel, read.strFusionTypeAndSpec, read.strPipeMaterial, read.strNotes, read.strDragPressure, read.strRecSoakTime, read.strRecFuseTime });
            Assert.Equal(new[] { 3, 0, 1, 86 }, new[] { read.JointNumber, read.FusionTypeAndSpecCode, read.NumPicsInReport, read.MaxPressurePSI });
            Assert.Equal(new[] { 98, 72 }, new[] { read.MaxFusePressurePSI, read.MinFusePressurePSI });
            Assert.StartsWith("GPS:", read.strLoggedGPSdata);
            Assert.Equal("", GoNoGo.strStatus);
            Assert.True(StartupTests.Field<Thread>(logging, "m_th").Join(5000));   // the power thread ends and closes its quit event
            Assert.False((bool)typeof(FormLogging).GetMethod("EventModify", Any).Invoke(null, new object[] { StartupTests.Field<IntPtr>(logging, "m_hEvtQuit"), 3 }));
        }

        // GoNoGo's status of the logged joint: its message, and its code in the report's file name
        [Theory]
        [InlineData(115, 150, "Insufficient Fuse Time!", " x4 ")]
        [InlineData(60, 280, "Insufficient Heat Soak Time!", " x3 ")]
        public void LoggedJointGetsItsGoNoGoStatusAndFileNameCode(int soakSeconds, int fuseSeconds, string strStatus, string strCode)
        {
            EnterJoint();
            string strName = LogJoint(Joint(soakSeconds, fuseSeconds));
            Assert.Equal(strStatus, GoNoGo.strStatus);
            Assert.Contains(strCode + "Joint 3 ", strName);
        }

        // The report's GPS lines (and GPS Status) round the seconds before splitting off the minutes
        [Fact]
        public void GpsFixSecondsCarryIntoTheMinutes()
        {
            form = new FormDL5();
            FormDL5.strGPSdeviceName = "";   // as TurnOnGPS leaves it
            GpsPosition fix = new GpsPosition { LatitudeValid = true, Latitude = -33.9, LongitudeValid = true, Longitude = 151.2 };
            typeof(FormDL5).GetMethod("gps_LocationChanged", Any).Invoke(form, new object[] { null, new LocationChangedEventArgs(fix) });
            Assert.Equal(new[] { "33°54'0.0\"S", "151°12'0.0\"E" }, new[] { FormDL5.strLatDMS, FormDL5.strLongDMS });
        }

        // The wizard's Pipe step, loaded, with the material that the hand-held has stored
        FormPipeButt LoadPipeStep(string strStoredMaterial)
        {
            EnterJoint();
            FormDL5.appRegistry.PipeMaterial = strStoredMaterial;
            FormDL5.appRegistry.MaterialInx = 0;
            FormPipeButt pipe = new FormPipeButt();
            typeof(Form).GetMethod("OnLoad", Any).Invoke(pipe, new object[] { EventArgs.Empty });
            return pipe;
        }

        [Fact]
        public void FreshHandheldsPipeStepKeepsTheMaterialShown()
        {
            using (FormPipeButt pipe = LoadPipeStep(""))
            {
                StartupTests.Field<MenuItem>(pipe, "menuItemNext").PerformClick();
                Assert.Equal("EXEL", FormDL5.appRegistry.PipeMaterial);
                Assert.StartsWith("EXEL\r\n", FormDL5.appRegistry.strPipeDataForReport);
            }
        }

        [Fact]
        public void SizeTypedAfterABarcodeDropsTheScannedPipe()
        {
            using (FormPipeButt pipe = LoadPipeStep("PE4710"))
            {
                StartupTests.Field<CheckBox>(pipe, "checkBoxScanBarcode").Checked = true;
                StartupTests.Field<TextBox>(pipe, "textBoxBarcodeText").Text = "PE00013XyH1100J0\r\n";   // the scanner types the code and Enter
                TextBox size = StartupTests.Field<TextBox>(pipe, "textBoxSize");
                KeyPressEventArgs letter = new KeyPressEventArgs('x');
                typeof(Control).GetMethod("OnKeyPress", Any).Invoke(size, new object[] { letter });
                Assert.True(letter.Handled);
                size.Text = "6";
                StartupTests.Field<MenuItem>(pipe, "menuItemNext").PerformClick();
                Assert.False(StartupTests.Field<CheckBox>(pipe, "checkBoxScanBarcode").Checked);
                Assert.Equal("PE4710\r\n" + FormDL5.strIndentSpacing + "6 \" IPS DR 11", FormDL5.appRegistry.strPipeDataForReport);
            }
        }

        // The decimal mark that this machine's numbers don't use is refused, as a letter is
        [Theory]
        [InlineData("en-US", ',')]
        [InlineData("de-DE", '.')]
        public void NumericBoxRefusesTheOtherDecimalMark(string strCulture, char key)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(strCulture);
            try
            {
                using (FormPipeButt pipe = LoadPipeStep("PE4710"))
                {
                    KeyPressEventArgs mark = new KeyPressEventArgs(key);
                    typeof(Control).GetMethod("OnKeyPress", Any).Invoke(StartupTests.Field<TextBox>(pipe, "textBoxSize"), new object[] { mark });
                    Assert.True(mark.Handled);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // A hand-held that stored index -1 starts, and its material steps show the stored or the first material
        [Fact]
        public void StoredMaterialIndexOfNoEntryFallsBackToTheList()
        {
            AppRegistry r = FormDL5.appRegistry;
            r.MaterialInx = r.FuseToMaterialInx = -1;
            r.PipeMaterial = "PE4710";
            try
            {
                form = new FormDL5();
                Assert.Equal(new[] { "PE4710", "PE4710", "EXEL" }, new[] { "dlgPipeButt", "dlgFitting", "dlgFuseTo" }
                    .Select(dlg => StartupTests.Field<ComboBox>(StartupTests.Field<Form>(form, dlg), "comboBoxMaterial").Text));
            }
            finally
            {
                r.MaterialInx = r.FuseToMaterialInx = 0;
            }
        }

        // The fitting's dimensions are reported in the unit picked on the form
        [Fact]
        public void FittingDimensionsTakeTheUnitPickedOnTheForm()
        {
            form = new FormDL5();
            AppRegistry r = FormDL5.appRegistry;
            r.EnterForceFromFittingLabel = false; r.FittingBaseTypeInx = 0; r.FittingInches = true;
            r.FittingOD = "114.3"; r.FittingWT = "10.4"; r.strPipeDataForReport = "PE4710";
            FormParameters parameters = StartupTests.Field<FormParameters>(form, "dlgParameters");
            typeof(Form).GetMethod("OnLoad", Any).Invoke(parameters, new object[] { EventArgs.Empty });
            StartupTests.Field<RadioButton>(parameters, "radioButtonMM").Checked = true;
            StartupTests.Field<MenuItem>(parameters, "menuItemNext").PerformClick();
            Assert.False(r.FittingInches);
            Assert.EndsWith(": 114.3mm\r\n" + FormDL5.strIndentSpacing + FormDL5.GetDisplayText(38) + "10.4mm", r.strPipeDataForReport);
        }

        [Fact]
        public void TooShortALogIsInsufficientData()
        {
            EnterJoint();
            Assert.Contains(" x1 Joint", LogJoint(0, 20, 3, 86, 4, 86));
            Assert.Equal("Insufficient Data!", GoNoGo.strStatus);
        }

        // Gauge = drag (entered in the user's unit) + IFP × pipe area ÷ piston area, shown in the user's unit
        [Theory]
        [InlineData(0, "20", "6.01", "in²", "95", 110, 80)]
        [InlineData(1, "2", "6.01", "in²", "7.2", 119, 89)]
        [InlineData(2, "2", "6.01", "in²", "7.3", 118, 88)]
        [InlineData(3, "0.2", "6.01", "in²", "0.72", 119, 89)]
        [InlineData(0, "20", "3877.41", "mm²", "95", 110, 80)]
        public void RecommendedPressureIsInTheUsersUnit(int unit, string strDrag, string strPiston, string strPistonUnit, string strGauge, int maxPSI, int minPSI)
        {
            int max, min, demo;
            Assert.Equal(strGauge, new FusionCalc().RecommendedPressure(75, "75", unit, strDrag, false, 6.01, strPiston, strPistonUnit, 90, 60, out max, out min, out demo));
            Assert.Equal(new[] { maxPSI, minPSI }, new[] { max, min });
        }

        [Fact]
        public void RecommendedPressureOfAManualMachineTakesTheDragInPsi()
        {
            int max, min, demo;
            Assert.Equal("7.2", new FusionCalc().RecommendedPressure(75, "75", 1, "29", true, 6.01, "6.01", "in²", 90, 60, out max, out min, out demo));
        }

        [Fact]
        public void BarcodeGivesMaterialSizeAndDR()
        {
            Barcode barcode = new Barcode();
            barcode.InitBarcodeLists();
            Assert.True(barcode.ParseBarcode("PE00013XyH1100J0"));
            Assert.Equal(new[] { "Performance Pipe", "2024/05/31", "PE4710", "Pipe - Straight", "4", "\" IPS", "11", "DR" },
                new[] { barcode.strCompManufacturer, barcode.strProductionDate, barcode.strMaterial, barcode.strComponentType, barcode.strPipeSizeValue, barcode.strPipeSizeUnit, barcode.strDRwtValue, barcode.strDRwtUnit });
        }

        // The size code names a main size and, for a fitting, an outlet; copper sizes are in CTS or IPS
        [Theory]
        [InlineData("PE00013XyH1100a0", "1", "\" CTS", "0.062", "\" WT", "1\" CTS  \" WT 0.062")]
        [InlineData("PE00013XyH113Kp0", "4", "\" IPS", "11", "DR", "4\" IPS  DR 11 x 2\" IPS DR 11")]
        public void BarcodeSizeCodeGivesTheMainSizeAndTheOutlet(string strCode, string strSize, string strSizeUnit, string strWall, string strWallUnit, string strSizeInfo)
        {
            Barcode barcode = new Barcode();
            barcode.InitBarcodeLists();
            Assert.True(barcode.ParseBarcode(strCode));
            Assert.Equal(new[] { strSize, strSizeUnit, strWall, strWallUnit, strSizeInfo },
                new[] { barcode.strPipeSizeValue, barcode.strPipeSizeUnit, barcode.strDRwtValue, barcode.strDRwtUnit, barcode.strPipeSizeInfo });
        }

        [Theory]
        [InlineData("PE00013XyH1100J")]     // 15 characters
        [InlineData("PE00013XyH1100J1")]    // does not end in 0
        [InlineData("ZZ00013XyH1100J0")]    // no such manufacturer
        [InlineData("PE00013XyW1100J0")]    // no such material
        [InlineData("PE00013XyH1100!0")]    // not a base-62 size code
        public void BadBarcodeIsRefused(string strCode)
        {
            Barcode barcode = new Barcode();
            barcode.InitBarcodeLists();
            Assert.False(barcode.ParseBarcode(strCode));
        }
    }
}
