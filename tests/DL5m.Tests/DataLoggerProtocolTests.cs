/*
 * Runs FormDL5's serial-protocol methods by reflection on an instance whose constructor never ran.
 * It feeds ProcessBuffer reply frames built by the same BuildDLcommand that frames the program's
 * requests, then checks the static fields each reply sets. Reply gives a good frame, BadCrc spoils
 * one CRC bit of it and Receive hands it over, so each test reads as a short exchange with the
 * DataLogger. The constructor resets the shared statics before every test, and the collection
 * keeps these tests from running alongside others that touch the same statics.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DL5m;
using Xunit;

namespace DL5m.Tests
{
    // The DataLogger protocol round trip through FormDL5's own BuildDLcommand, CheckDLresponse and
    // ProcessBuffer: replies are framed with the program's CRC and land in the fields that FormAbout,
    // the gauges and the report read.
    [Collection("FormDL5 statics")]
    public class DataLoggerProtocolTests : IDisposable
    {
        /// <summary>
        /// Takes public and non-public instance members alike, so private handlers and fields of
        /// FormDL5 and the forms can be reached by name.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// GetUninitializedObject returns a FormDL5 with every field null or zero and none of its
        /// constructor's work done; the test constructor fills in just the fields the protocol path
        /// needs.
        /// </summary>
        readonly FormDL5 dl = (FormDL5)FormatterServices.GetUninitializedObject(typeof(FormDL5));
        readonly FormLogging dlgLogging = new FormLogging();

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before each one. It puts in an
        /// unopened SerialPort and a real logging dialog, resets the DataLogger info requests and
        /// zeroes the pressure, so a value left by an earlier test can't pass an assertion.
        /// </summary>
        public DataLoggerProtocolTests()
        {
            GC.SuppressFinalize(dl);    // made without its constructor: only the protocol members are used
            typeof(FormDL5).GetField("dlgLogging", Any).SetValue(dl, dlgLogging);
            typeof(FormDL5).GetField("serialPortDL4", Any).SetValue(dl, new SerialPort());
            FormDL5.SetToGetDLcalandSNstrings();
            FormDL5.CurrentPressureInPSI = 0;
        }

        public void Dispose()
        {
            dlgLogging.Dispose();
        }

        /// <summary>
        /// GetMethod returns null for a name that isn't there, and Invoke then throws; an exception
        /// thrown inside the method comes out wrapped in a TargetInvocationException.
        /// </summary>
        object Call(string method, params object[] args)
        {
            return typeof(FormDL5).GetMethod(method, Any).Invoke(dl, args);
        }

        /// <summary>
        /// The length byte counts the whole frame: start byte, length, code, the data, two CRC
        /// bytes and CR LF, so data.Length + 7. For example, Reply(0x10, 5, 7) starts as 3C 09 10
        /// 05 07, and BuildDLcommand adds the CRC and 0D 0A in place to make nine bytes.
        /// </summary>
        List<byte> Reply(byte code, params byte[] data)
        {
            List<byte> frame = new List<byte> { 0x3C, (byte)(data.Length + 7), code };
            frame.AddRange(data);
            Call("BuildDLcommand", frame);
            return frame;
        }

        /// <summary>
        /// Count - 3 is the low CRC byte, just before CR LF. Flipping its lowest bit keeps the
        /// length and ending right, so the CRC check is what must refuse the frame; the list is
        /// changed in place and returned.
        /// </summary>
        List<byte> BadCrc(List<byte> frame)
        {
            frame[frame.Count - 3] ^= 0x01;
            return frame;
        }

        void Receive(List<byte> frame)
        {
            Call("ProcessBuffer", frame);
        }

        [Fact]
        public void RequestsAreFramedWithLengthCrcCcittAndCrLf()
        {
            // Request codes the program sends; each is framed with the request start byte 0x3E and
            // a length of 7, since requests carry no data.
            foreach (byte cmd in new byte[] { 0x10, 0x12, 0x0F, 0x18, 0x17 })
            {
                List<byte> request = new List<byte> { 0x3E, 0x07, cmd };
                Call("BuildDLcommand", request);
                Assert.Equal(7, request.Count);
                Assert.Equal(new byte[] { 0x0D, 0x0A }, request.GetRange(5, 2));
                // The same list, after BadCrc, must now fail; the loop makes a fresh request each
                // time, so the spoiled byte doesn't carry over.
                Assert.True((bool)Call("CheckDLresponse", request, 7));
                Assert.False((bool)Call("CheckDLresponse", BadCrc(request), 7));
            }
            // The CRC covers every byte already in the list, as these nine ASCII digits have no
            // framing: the standard check value 0x29B1 lands right after them, high byte first.
            List<byte> check = new List<byte>(System.Text.Encoding.ASCII.GetBytes("123456789"));
            Call("BuildDLcommand", check);
            Assert.Equal(new byte[] { 0x29, 0xB1 }, check.GetRange(9, 2));   // CRC-16/CCITT-FALSE check value
        }

        [Fact]
        public void FirmwareVersionReplyGivesVersionAndStopsAsking()
        {
            // The major and then the minor data byte give the version text, and a firmware this
            // new leads on to asking for the pressure offset.
            Receive(Reply(0x10, 5, 7));
            Assert.Equal("v5.7", FormDL5.strDL4fmVersionNumber);
            Assert.False(FormDL5.bRequestFirmwareVersion);
            Assert.True(FormDL5.bRequestPressureOffset);

            FormDL5.SetToGetDLcalandSNstrings();
            Receive(Reply(0x10, 0, 6));     // v0.6 and older have no pressure offset
            Assert.False(FormDL5.bRequestPressureOffset);

            FormDL5.SetToGetDLcalandSNstrings();
            // After the reset, a reply with a bad CRC sets the version to display text 149 and
            // leaves the request set, so the version is asked for again.
            Receive(BadCrc(Reply(0x10, 5, 7)));
            Assert.Equal(FormDL5.GetDisplayText(149), FormDL5.strDL4fmVersionNumber);
            Assert.True(FormDL5.bRequestFirmwareVersion);
        }

        [Fact]
        public void SerialNumberReplyIsPrefixedByFirmwareMajor()
        {
            // The serial number needs the firmware major from an earlier version reply: 0x10E1,
            // read high byte first, is 4321, which gives MDL5-4321.
            Receive(Reply(0x10, 5, 2));
            Receive(Reply(0x12, 0x10, 0xE1));
            Assert.Equal("MDL5-4321", FormDL5.strDL4serialNumber);
            Assert.False(FormDL5.bRequestDLserialNumber);
            Receive(Reply(0x10, 4, 1));
            // 0x002A is 42, padded to four digits, and the major 4 from the reply before gives the
            // MDL4 prefix.
            Receive(Reply(0x12, 0, 42));
            Assert.Equal("MDL4-0042", FormDL5.strDL4serialNumber);

            // The good reply above cleared the request, so it is set again by hand to check that a
            // broken reply keeps it set.
            FormDL5.bRequestDLserialNumber = true;
            Receive(BadCrc(Reply(0x12, 0, 42)));
            Assert.Equal(FormDL5.GetDisplayText(149), FormDL5.strDL4serialNumber);
            Assert.True(FormDL5.bRequestDLserialNumber);
        }

        [Fact]
        public void CalibrationDateReplyEachStatus()
        {
            // Status 0, then the year high byte first (0x07E9 = 2025), month, day, hour and
            // minute.
            Receive(Reply(0x0F, 0, 0x07, 0xE9, 3, 14, 9, 26));
            Assert.Equal("2025-03-14 09:26", FormDL5.strCalibrationDateStamp);
            Assert.False(FormDL5.bRequestCalibrationDate);
            Receive(Reply(0x0F, 1, 0, 0, 0, 0, 0, 0));
            Assert.Equal(FormDL5.GetDisplayText(146), FormDL5.strCalibrationDateStamp);     // no flash
            Receive(Reply(0x0F, 2, 0, 0, 0, 0, 0, 0));
            Assert.Equal(FormDL5.GetDisplayText(147), FormDL5.strCalibrationDateStamp);     // not calibrated
            Receive(Reply(0x0F, 9, 0, 0, 0, 0, 0, 0));
            Assert.Equal(FormDL5.GetDisplayText(148), FormDL5.strCalibrationDateStamp);     // n/a
            Receive(BadCrc(Reply(0x0F, 0, 0x07, 0xE9, 3, 14, 9, 26)));
            Assert.Equal(FormDL5.GetDisplayText(149), FormDL5.strCalibrationDateStamp);     // no response
        }

        [Fact]
        public void PressureFrameEachStatus()
        {
            // Status 0, then a signed 16-bit pressure, high byte first: 0x012C is 300 and 0xFFC0
            // is -64.
            Receive(Reply(10, 0, 0x01, 0x2C));
            Assert.Equal(300, FormDL5.CurrentPressureInPSI);
            Receive(Reply(10, 0, 0xFF, 0xC0));
            Assert.Equal(-64, FormDL5.CurrentPressureInPSI);
            // Each nonzero status shown replaces the pressure with its own fixed negative value
            // instead of reading the data bytes, which are zero here.
            Receive(Reply(10, 1, 0, 0));
            Assert.Equal(-9001, FormDL5.CurrentPressureInPSI);
            Receive(Reply(10, 2, 0, 0));
            Assert.Equal(-9002, FormDL5.CurrentPressureInPSI);
            Receive(Reply(10, 3, 0, 0));
            Assert.Equal(-9003, FormDL5.CurrentPressureInPSI);
            Receive(Reply(10, 4, 0, 0));
            Assert.Equal(-9021, FormDL5.CurrentPressureInPSI);
        }

        [Fact]
        public void BrokenFramesLeaveThePressureAlone()
        {
            // 0x0064 sets a known 100 psi, which none of the three spoiled frames below may
            // change.
            Receive(Reply(10, 0, 0x00, 0x64));
            Receive(BadCrc(Reply(10, 0, 0x01, 0x2C)));
            List<byte> wrongLength = Reply(10, 0, 0x01, 0x2C);
            // The frame is ten bytes long, but its length byte now says 9.
            wrongLength[1] = 9;
            Receive(wrongLength);
            List<byte> notAReply = Reply(10, 0, 0x01, 0x2C);
            // 0x3E starts a request, not a reply; replies start with 0x3C.
            notAReply[0] = 0x3E;
            Receive(notAReply);
            Assert.Equal(100, FormDL5.CurrentPressureInPSI);
        }

        [Fact]
        public void ZeroIsSentOnceThenTheNewOffsetIsAskedFor()
        {
            // 0xFFFD as a signed 16-bit value is -3.
            Receive(Reply(0x18, 0xFF, 0xFD));
            Assert.Equal(-3, FormDL5.PressureOffset);
            Assert.False(FormDL5.bRequestPressureOffset);
            FormDL5.bRequestFirmwareVersion = FormDL5.bRequestDLserialNumber = FormDL5.bRequestCalibrationDate = false;

            // RequestPressureData clears bZeroPressure once, sets bRequestPressureOffset and marks
            // the offset unknown with int.MinValue until a new 0x18 reply comes.
            FormDL5.bZeroPressure = true;
            Call("RequestPressureData");
            Assert.False(FormDL5.bZeroPressure);
            Assert.True(FormDL5.bRequestPressureOffset);
            Assert.Equal(int.MinValue, FormDL5.PressureOffset);

            Receive(Reply(0x17, 0x00, 0x11));   // ignored by the program
            Assert.Equal(int.MinValue, FormDL5.PressureOffset);
            // Only the 0x18 reply sets the offset: 0x0011 is 17.
            Receive(Reply(0x18, 0x00, 0x11));
            Assert.Equal(17, FormDL5.PressureOffset);
            Receive(BadCrc(Reply(0x18, 0x00, 0x05)));
            Assert.Equal(17, FormDL5.PressureOffset);
        }

        [Fact]
        public void AboutClearsTheDataLoggerWhenNothingArrives()
        {
            // Version v5.2 and serial 0x04D2 = 1234 are what the About text shows on the first
            // tick.
            Receive(Reply(0x10, 5, 2));
            Receive(Reply(0x12, 0x04, 0xD2));
            using (FormAbout about = new FormAbout())
            {
                Label text = (Label)typeof(FormAbout).GetField("labelCopyright", Any).GetValue(about);
                Action tick = () => typeof(FormAbout).GetMethod("timerAbout_Tick", Any).Invoke(about, new object[] { null, EventArgs.Empty });
                tick();
                Assert.Contains("DataLogger®: MDL5-1234\r\nFirmware: v5.2", text.Text);
                for (int i = 0; i < 4; i++)
                    Call("RequestPressureData");     // nothing arrives: not connected after MAX_SERIAL_DATA_ERROR ticks
                tick();
                tick();
                // Once the DataLogger counts as not connected, its serial number and firmware go
                // blank and the pressure shows as dashes.
                Assert.Contains("DataLogger®: \r\nFirmware: \r\n", text.Text);
                Assert.EndsWith("---psi", text.Text);
            }
        }

        [Theory]
        [InlineData(0, "1450")]
        [InlineData(1, "100.0")]
        [InlineData(2, "102.1")]
        [InlineData(3, "10.00")]
        public void GaugeShowsThePressureInTheChosenUnit(int unit, string shown)
        {
            // The gauge lives on FormPrepare, which is put in as dlgPrepare together with a
            // FusionCalc, so timerDL4_Tick finds both.
            FormPrepare prepare = new FormPrepare { bFormLoaded = true };
            typeof(FormDL5).GetField("dlgPrepare", Any).SetValue(dl, prepare);
            typeof(FormDL5).GetField("fusionCalc", Any).SetValue(dl, new FusionCalc());
            FormDL5.appRegistry.PressureUnitInx = unit;
            // 0x05AA is 1450. The expected strings show each unit index's own decimals: none for
            // 0, one for 1 and 2, two for 3.
            Receive(Reply(10, 0, 0x05, 0xAA));     // 1450 psi
            Call("timerDL4_Tick", null, EventArgs.Empty);
            // The unit is put back before the assertion, so a failing case still leaves index 0
            // for the next test.
            FormDL5.appRegistry.PressureUnitInx = 0;
            prepare.Dispose();
            Assert.Equal(shown, prepare.linkLabelPressureGauge.Text);
        }
    }
}
