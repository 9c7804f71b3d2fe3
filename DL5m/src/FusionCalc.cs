/*
 * Converts pressures between PSI and the user's unit, and works out the machine gauge pressure
 * that produces a given interface pressure. Values stay in PSI inside the calculation and are
 * converted only at the edges. Unit index 0 is PSI, 1 is bar, 2 is kg/cm² and 3 is MPa; any other
 * index is treated as PSI. RecommendedPressure is the main path, and it formats its result through
 * PSItoUserPressureValue.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace DL5m
{
    public class FusionCalc
    {
        public enum eFusionTypeAndSpecCode
        {
            BUTT_ASTM_F2620, //0
            BUTT_ISO21307_SINGLE_HIGH_IP, //1
            BUTT_ISO21307_SINGLE_LOW_IP, //2
            BUTT_ISO21307_DUAL_LOW_IP, //3
            BUTT_GIS_PL2_3, //4
            BUTT_PROFUSE, //5
            BUTT_WIS_04_32_08, //6
            SIDEWALL, //7
            DUAL_CONTAINMENT, //8
            OTHER, //9
            DVS_2207_1, //10
            DVS_2207_11, //11
            MITER, //12
            DS_INF_70_2_PE_HD, //13
            DS_INF_70_2_PP, //14
            PPI_TR_33 //15
        };
        /// <summary>
        /// These are reserved readings that PSItoUserPressureValue turns into status text instead
        /// of pressures. They are matched exactly, so they must stay outside the ±8000 range that
        /// counts as a real reading.
        /// </summary>
        public const short NOT_CONNECTED = -9000;
        public const short AD_TIMEOUT = -9001;
        public const short NACK_FROM_AD = -9002;
        public const short ADS1100_CONFIG_ERR = -9003;
        public const short NEEDS_CALIBRATION = -9006;
        public const short COMM_ERROR = -9020;
        public const short UNKNOWN_ERR = -9021;

        /// <summary>
        /// Status codes are checked first because they lie outside ±8000 and would otherwise show
        /// as "??". For example, 1450 psi shows as "1450", "100.0", "102.1" or "10.00" for units 0
        /// to 3.
        /// </summary>
        public string PSItoUserPressureValue(double PSItoConvert, int UnitInx)
        {
            if (PSItoConvert == NOT_CONNECTED)
            {
                return "---"; //--- dots
            }
            if (PSItoConvert == AD_TIMEOUT)
            {
                return FormDL5.GetDisplayText(140) + "(1)";
            }
            if (PSItoConvert == NACK_FROM_AD)
            {
                return FormDL5.GetDisplayText(140) + "(2)";
            }
            if (PSItoConvert == ADS1100_CONFIG_ERR)
            {
                return FormDL5.GetDisplayText(140) + "(3)";
            }
            if (PSItoConvert == UNKNOWN_ERR)
            {
                return FormDL5.GetDisplayText(140) + "(X)";
            }
            if (PSItoConvert == COMM_ERROR)
            {
                return FormDL5.GetDisplayText(142); //"CommErr";
            }
            if (PSItoConvert == NEEDS_CALIBRATION)
            {
                return FormDL5.GetDisplayText(141); //"NeedCalib";
            }
            if ((PSItoConvert < -8000) || (PSItoConvert > 8000))
            {
                return "??";
            }

            switch (UnitInx)
            {
                case 0: //"PSI"
                    return PSItoConvert.ToString("F0");
                case 1: //"bar"
                    return (PSItoConvert / 14.5).ToString("F1");
                case 2: //kgcm2
                    return (PSItoConvert / 14.2).ToString("F1");
                case 3: //MPa
                    return (PSItoConvert / 145).ToString("F2");
            }
            return PSItoConvert.ToString("F0");
        }
        public string IFPpsiToUserPressureValue(string strPSItoConvert, int UnitInx)
        {
            double PSItoConvert = ConvertStringToDouble(strPSItoConvert);

            switch (UnitInx)
            {
                case 0: //"PSI"
                    return PSItoConvert.ToString("F2");
                case 1: //"bar"
                    return (PSItoConvert / 14.5).ToString("F2");
                case 2: //kgcm2
                    return (PSItoConvert / 14.2).ToString("F2");
                case 3: //MPa
                    return (PSItoConvert / 145).ToString("F2");
            }
            return PSItoConvert.ToString("F2");
        }
        /// <summary>
        /// The cast truncates toward zero rather than rounding, so 10.5 bar × 14.5 = 152.25 becomes
        /// 152.
        /// </summary>
        public int ConvertPressureToPSI(double PressureToConvert, int UnitInx)
        {
            switch (UnitInx)
            {
                case 0: //"PSI"
                    return (int)PressureToConvert;
                case 1: //"bar"
                    return (int)(PressureToConvert * 14.5);
                case 2: //kgcm2
                    return (int)(PressureToConvert * 14.2);
                case 3: //MPa
                    return (int)(PressureToConvert * 145);
            }
            return (int)PressureToConvert;
        }

        /// <summary>
        /// This is the inverse of IFPpsiToUserPressureValue, with no rounding. strConvertIFPtoPSI
        /// does the same multiplication but returns text with two decimals.
        /// </summary>
        public static double ConvertIFPtoPSI(string PressureToConvert, int UnitInx)
        {

            double dblValue = ConvertStringToDouble(PressureToConvert);

            switch (UnitInx)
            {
                case 0: //"PSI"
                    return dblValue;
                case 1: //"bar"
                    return dblValue * 14.5;
                case 2: //kgcm2
                    return dblValue * 14.2;
                case 3: //MPa
                    return dblValue * 145;
            }
            return dblValue;
        }
        public static string strConvertIFPtoPSI(string PressureToConvert, int UnitInx)
        {
            double dblValue = ConvertStringToDouble(PressureToConvert);

            switch (UnitInx)
            {
                case 1: //"bar"
                    dblValue *= 14.5;
                    break;
                case 2: //kgcm2
                    dblValue *= 14.2;
                    break;
                case 3: //MPa
                    dblValue *= 145;
                    break;
            }
            return dblValue.ToString("F2");
        }

        /// <summary>
        /// Any parse failure gives 0, so callers cannot tell "0" apart from bad text.
        /// </summary>
        public static double ConvertStringToDouble(string strIn)
        {
            double di = 0;
            try
            {
                di = Convert.ToDouble(strIn, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                di = 0;
            }
            return di;
        }

        /// <summary>
        /// Gauge pressure = drag + interface pressure × pipe area ÷ piston area, in PSI and square
        /// inches. Example: drag 30, IFP 75, pipe area 1.669 and piston area 3.14 give about 69.87,
        /// shown as "70" with DemoPSI 69. Max and min use the limit pressures in the same formula.
        /// </summary>
        public string RecommendedPressure(double IFPpsi, string strIFP,
            int UnitInx, string strDragPressure, bool bIsManualMachine,
            double pipeAreaInInches, string strPistonArea, string strPistonAreaUnit,
            double MaxIFPpsi, double MinIFPpsi,
            out int MaxGaugePSI, out int MinGaugePSI, out int DemoPSI)
        {
            // The outputs are set first so every early return hands back 0.
            MaxGaugePSI = 0;
            MinGaugePSI = 0;
            DemoPSI = 0;

            if (strIFP == "")
            {
                return "-----";
            }
            if (pipeAreaInInches > 0)
            {
                double dblDragPressure = 0;
                // A manual machine's drag text is already in PSI; otherwise it is converted from
                // the user's unit and truncated. These parses are not in a try block, so bad text
                // throws to the caller.
                if (bIsManualMachine)
                {
                    dblDragPressure = Convert.ToDouble(strDragPressure, CultureInfo.CurrentCulture);
                }
                else
                {
                    dblDragPressure = ConvertPressureToPSI(Convert.ToDouble(strDragPressure, CultureInfo.CurrentCulture),
                                                           UnitInx);
                }

                double dblPistonArea = Convert.ToDouble(strPistonArea, CultureInfo.CurrentCulture);
                if (strPistonAreaUnit ==
                    FormDL5.mmSqDisplayedText())
                {
                    // 645.16 is 25.4², which turns square millimetres into square inches.
                    dblPistonArea /= 645.16;
                }

                MaxGaugePSI = (int)(dblDragPressure + MaxIFPpsi * pipeAreaInInches / dblPistonArea);
                MinGaugePSI = (int)(dblDragPressure + MinIFPpsi * pipeAreaInInches / dblPistonArea);

                double RecPressure = dblDragPressure + IFPpsi * pipeAreaInInches / dblPistonArea;
                DemoPSI = (int)RecPressure;
                return PSItoUserPressureValue(RecPressure, UnitInx);
            }
            return "-----";
        }
    }
}
