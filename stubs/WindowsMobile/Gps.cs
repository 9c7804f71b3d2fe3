// Stand-in for Microsoft.WindowsMobile.Samples.Location, the hand-held's GPS receiver (see README).
// Open() reads fixes from the file that DL5M_GPS_FILE names, one a line:
//   UTC time (yyyy-MM-ddTHH:mm:ss), latitude, longitude, altitude (m), satellites, PDOP, HDOP, VDOP
// and raises LocationChanged about once a second, going round the file; Close() stops.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Microsoft.WindowsMobile.Samples.Location
{
    /// <summary>
    /// Satellites are made up in this stub, one per counted satellite, with a signal strength taken
    /// from the index (30, 37, 44, 31 for i = 0 to 3). A real receiver reports the strength it
    /// measures for each satellite.
    /// </summary>
    public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs args);
    public delegate void LocationChangedEventHandler(object sender, LocationChangedEventArgs args);

    public class GpsDeviceState
    {
        public GpsDeviceState(string friendlyName)
        {
            FriendlyName = friendlyName;
        }

        public string FriendlyName { get; private set; }
    }

    public class DeviceStateChangedEventArgs : EventArgs
    {
        public DeviceStateChangedEventArgs(GpsDeviceState deviceState)
        {
            DeviceState = deviceState;
        }

        public GpsDeviceState DeviceState { get; private set; }
    }

    public class LocationChangedEventArgs : EventArgs
    {
        public LocationChangedEventArgs(GpsPosition position)
        {
            Position = position;
        }

        public GpsPosition Position { get; private set; }
    }

    public class Satellite
    {
        public int SignalStrength { get; set; }
    }

    public class GpsPosition
    {
        public bool TimeValid, SatellitesInSolutionValid, SatellitesInViewValid, SatelliteCountValid;
        public bool LatitudeValid, LongitudeValid, SeaLevelAltitudeValid;
        public bool PositionDilutionOfPrecisionValid, HorizontalDilutionOfPrecisionValid, VerticalDilutionOfPrecisionValid;
        public DateTime Time;
        public int SatelliteCount;
        public double Latitude, Longitude;
        public float SeaLevelAltitude, PositionDilutionOfPrecision, HorizontalDilutionOfPrecision, VerticalDilutionOfPrecision;
        private Satellite[] satellites = new Satellite[0];

        public Satellite[] GetSatellitesInSolution()
        {
            return satellites;
        }

        // One line of the fix file; a field that is empty or unreadable is not valid.
        internal static GpsPosition Parse(string line)
        {
            string[] f = line.Split(',');
            GpsPosition p = new GpsPosition();
            CultureInfo ci = CultureInfo.InvariantCulture;
            double d = 0;
            p.TimeValid = f.Length > 0 && DateTime.TryParse(f[0].Trim(), ci, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out p.Time);
            p.LatitudeValid = f.Length > 1 && double.TryParse(f[1], NumberStyles.Float, ci, out p.Latitude);
            p.LongitudeValid = f.Length > 2 && double.TryParse(f[2], NumberStyles.Float, ci, out p.Longitude);
            if (p.SeaLevelAltitudeValid = f.Length > 3 && double.TryParse(f[3], NumberStyles.Float, ci, out d))
                p.SeaLevelAltitude = (float)d;
            if (f.Length > 4 && int.TryParse(f[4].Trim(), out p.SatelliteCount))
            {
                p.SatellitesInSolutionValid = p.SatellitesInViewValid = p.SatelliteCountValid = true;
                p.satellites = new Satellite[p.SatelliteCount];
                for (int i = 0; i < p.SatelliteCount; i++)
                    p.satellites[i] = new Satellite { SignalStrength = 30 + (i * 7) % 20 };
            }
            if (p.PositionDilutionOfPrecisionValid = f.Length > 5 && double.TryParse(f[5], NumberStyles.Float, ci, out d))
                p.PositionDilutionOfPrecision = (float)d;
            if (p.HorizontalDilutionOfPrecisionValid = f.Length > 6 && double.TryParse(f[6], NumberStyles.Float, ci, out d))
                p.HorizontalDilutionOfPrecision = (float)d;
            if (p.VerticalDilutionOfPrecisionValid = f.Length > 7 && double.TryParse(f[7], NumberStyles.Float, ci, out d))
                p.VerticalDilutionOfPrecision = (float)d;
            return p;
        }
    }

    public class Gps
    {
        private Thread readThread;
        private volatile bool bOpened;

        public event DeviceStateChangedEventHandler DeviceStateChanged;
        public event LocationChangedEventHandler LocationChanged;

        public bool Opened
        {
            get { return bOpened; }
        }

        private static string FixFile
        {
            get { return Environment.GetEnvironmentVariable("DL5M_GPS_FILE") ?? ""; }
        }

        public GpsDeviceState GetDeviceState()
        {
            return new GpsDeviceState(FixFile == "" ? "No GPS" : "GPS file " + Path.GetFileName(FixFile));
        }

        public void Open()
        {
            bOpened = true;
            readThread = new Thread(ReadFixes);
            readThread.IsBackground = true;
            readThread.Start();
            if (DeviceStateChanged != null)
                DeviceStateChanged(this, new DeviceStateChangedEventArgs(GetDeviceState()));
        }

        public void Close()
        {
            bOpened = false;
        }

        private void ReadFixes()
        {
            string[] lines = File.Exists(FixFile) ? File.ReadAllLines(FixFile) : new string[0];
            for (int i = 0; bOpened; i++)
            {
                Thread.Sleep(1000);
                if (lines.Length > 0 && bOpened && LocationChanged != null)
                    LocationChanged(this, new LocationChangedEventArgs(GpsPosition.Parse(lines[i % lines.Length])));
            }
        }
    }
}
