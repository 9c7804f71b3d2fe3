/*
 * Names the display-text indices that FormReport passes to FormDL5.GetDisplayText. Each value is
 * a position in the language tables (Spanish.cs, Russian.cs and the others), mostly from the
 * joint report block 81-105 and the cycle names that FormPrepare and FormLogging show.
 */
namespace DL5m
{
    public static class IniFile
    {
        public static class LabelNames
        {
            public const int JOINT_REPORT = 67;             // Joint Report (form title)
            public const int REPORT = 68;                   // Report (page title + " 1:")
            // page 1
            public const int PA_DATE = 81;                  // Date/Time:
            public const int JOINT_NO = 82;                 // Joint No.:
            public const int JOB_NO = 83;                   // Job No.:
            public const int OPERATOR_NO = 84;              // Operator:
            public const int MACHINE_ID = 85;               // Machine ID:
            public const int MACHINE_MODEL = 86;            // Model:
            public const int PISTON_AREA = 87;              // Piston Area:
            public const int PIPE_MATERIAL = 88;            // Pipe:
            // page 2
            public const int FUSE_TO_TYPE = 267;            // Fuse To:
            public const int SPEC_TYPE = 21;                // Fusion Type: (type and specification follow)
            // page 3
            public const int MIN_HEATER_TEMP = 23;          // Heater: min - max
            public const int HEATER_TEMPS = 153;            // External Gauge: the measured heater temperatures
            public const int PEAK_FUSION_PRESSURE = 50;     // Drag Pressure (the line shows strDragPressure)
            public const int FUSION_IFP = 158;              // Interfacial Pressure
            public const int PER_INCH_OD = 277;             // sec/inch of diameter
            public const int IFP_USING_SDR = 91;            // Pressures (unit)
            public const int ENTERED_FORCE = 138;           // Forces (unit)
            public const int AND_TIME_FOR = 114;            // and times (the caller adds the space)
            public const int CALCULATED_PRESSURE = 93;      // IFP, header of the IFP column
            public const int BEAD_UP_AND_DRAG = 162;        // Bead-up
            public const int SOAK_PRESSURE = 163;           // Heat Soak
            public const int BEAD_FIRST_INTERRUPTION = 164; // Min. Bead
            public const int FUSION = 42;                   // Fuse
            public const int POST = 43;                     // Cool
            public const int FUSION_PRESSURE = 165;         // Fuse/Cool, when only one of them is given
            public const int MAXIMUM_MELT_REMOVAL_AND_CHANGEOVER = 75;  // Open/Close
            // page 4
            public const int RECON_SERIAL_NUM = 95;         // Computer:
            public const int SOFTWARE = 96;                 // Software:
            public const int FIRMWARE = 97;                 // Firmware:
            public const int CALIBRATION_DATE = 98;         // Calibration:
            // page 5, photos and graphs
            public const int NOTES = 90;                    // Notes
            public const int APPEND_NOTES = 108;            // Append Notes
            public const int PHOTO = 174;                   // Photo
            public const int ADD_PHOTO = 184;               // Add Photo (Optional)
            public const int FRONT_END_OF_TRACE = 99;       // Front-end graph
            public const int READ = 100;                    // (search) Range
            public const int OPEN_CLOSE_PERIOD_OF_TRACE = 101;  // Heater removal graph (estimated location)
            public const int SUMMARY_OF_TRACE = 102;        // Summary graph
            public const int READINGS = 103;                // data points
            // menu
            public const int BACK = 8;                      // << Back
            public const int NEXT = 9;                      // Next >>
            public const int QUIT = 107;                    // End
            // GPS and photo message boxes
            public const int CONFIRM_YESNO = 113;           // Please Confirm
            public const int GPS_RECORDING = 178;           // Warning!
            public const int WAITING_FOR_GPS = 170;         // Acquiring GPS Fix...
        }
    }
}
