/*
 * Turns a pipe's size and wall entries, given as text plus a unit label, into outside diameter and
 * wall thickness in inches, and then into the area of the pipe wall. GetPipeODinInches picks a
 * lookup table or a plain conversion by the exact unit label. GetPipeWTinInches needs that OD for
 * ratio walls, so the OD must be found first, and CalculatePipeArea combines the two. Empty,
 * unparsable, non-positive or unlisted input gives 0 rather than an exception, and a 0 anywhere
 * makes the area 0.
 */
using System;

using System.Windows.Forms;

namespace DL5m
{
    public class PipeMaterial
    {
        /// <summary>
        /// Fills the list only when it is empty, so calling it again does not add duplicate
        /// entries. The order of the Add calls is the order the user sees.
        /// </summary>
        public void LoadPipeMaterialList(ComboBox comboBoxMaterial)
        {
            if (comboBoxMaterial.Items.Count == 0)
            {
                comboBoxMaterial.Items.Add("EXEL");
                comboBoxMaterial.Items.Add("KPE");
                comboBoxMaterial.Items.Add("PA11");
                comboBoxMaterial.Items.Add("PA12");
                comboBoxMaterial.Items.Add("PE100");
                comboBoxMaterial.Items.Add("PE80");
                comboBoxMaterial.Items.Add("PE2406");
                comboBoxMaterial.Items.Add("PE2602");
                comboBoxMaterial.Items.Add("PE2606");
                comboBoxMaterial.Items.Add("PE2706");
                comboBoxMaterial.Items.Add("PE2708");
                comboBoxMaterial.Items.Add("PE3408");
                comboBoxMaterial.Items.Add("PE3608");
                comboBoxMaterial.Items.Add("PE3708");
                comboBoxMaterial.Items.Add("PE3710");
                comboBoxMaterial.Items.Add("PE4608");
                comboBoxMaterial.Items.Add("PE4708");
                comboBoxMaterial.Items.Add("PE4710");
                comboBoxMaterial.Items.Add("Unlisted");
            }
        }
        /// <summary>
        /// Returns the ring area π/4 × (OD² − ID²) in square inches, with ID = OD − 2·WT and π
        /// taken as 3.1416. Example: OD 2.375 and WT 0.25 give ID 1.875, and 5.640625 − 3.515625 =
        /// 2.125, so the area is about 1.669. A zero or negative input returns 0, which
        /// RecommendedPressure treats as no result.
        /// </summary>
        public double CalculatePipeArea(double WTinInches, double ODinInches)
        {
            if (WTinInches <= 0 || ODinInches <= 0)
            {
                return 0;
            }
            double IDinInches = ODinInches - 2 * WTinInches;
            double PipeArea =
                ((ODinInches * ODinInches) - (IDinInches * IDinInches)) * 3.1416 / 4;

            return PipeArea;
        }

        /// <summary>
        /// A "DR" value is a ratio, so the wall is OD divided by it: OD 2.375 at DR 11 gives about
        /// 0.216 in. An inch value passes through unchanged, and a millimetre value is divided by
        /// 25.4. An unknown label returns 0.
        /// </summary>
        public double GetPipeWTinInches(string strWTvalue, string strWTunit,
                          double ODinInches, int SpecStandard)
        {
            if (strWTvalue == "")
            {
                return 0;
            }
            double dblWTval = 0;
            try
            {
                // Parsing uses the current culture, so the decimal separator must match the
                // device's regional settings. A failed parse becomes 0, which the next check
                // returns.
                dblWTval = Convert.ToDouble(strWTvalue);
            }
            catch
            {
                dblWTval = 0;
            }

            if (dblWTval <= 0)
            {
                return 0;
            }

            switch (strWTunit)
            {
                case "DR":
                    // A DR of exactly 17 is replaced only when SpecStandard is 6; every other
                    // standard divides by the ratio as entered.
                    if ((SpecStandard == (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_WIS_04_32_08) && (dblWTval == 17))
                    { //DS/INF-55/DR17 to DR17.6
                        dblWTval = 17.6;
                    }
                    return ODinInches / dblWTval;
                case "\" WT":
                    return dblWTval;
                case "mm WT":
                    return dblWTval / FormDL5.INCH_MM;
            }
            return 0;
        }

        /// <summary>
        /// The size is read according to its exact unit label, which must match character for
        /// character, including the inch mark and the space. Nominal IPS, DIPS, JIS and CTS sizes
        /// go through the tables below. An entered OD is taken as inches, or divided by 25.4 from
        /// millimetres, so 110 mm gives about 4.331 in.
        /// </summary>
        public double GetPipeODinInches(string strPipeSize, string strPipeSizeUnit)
        {
            if (strPipeSize == "")
            {
                return 0;
            }
            double dblSize = 0;

            switch (strPipeSizeUnit)
            {
                case "\" IPS":
                    return GetPipeODfromIPS(strPipeSize);
                case "\" DIPS":
                    return GetPipeODfromDIPS(strPipeSize);
                case "\" OD":
                    try
                    {
                        dblSize = Convert.ToDouble(strPipeSize);
                    }
                    catch
                    {
                        dblSize = 0;
                    }
                    return dblSize;
                case "mm OD":
                    try
                    {
                        dblSize = Convert.ToDouble(strPipeSize) / FormDL5.INCH_MM;
                    }
                    catch
                    {
                        dblSize = 0;
                    }
                    return dblSize;
                case "mm JIS":
                    return GetPipeODfromJIS(strPipeSize);
                case "\" CTS":
                    return GetPipeODfromCTS(strPipeSize);
            }
            return 0;
        }

        /// <summary>
        /// Looks up the parsed nominal size with exact equality tests. "1", "1.0" and "1.00" all
        /// parse to 1.0 and match. An unlisted size such as 3 returns 0, the same as unparsable
        /// text.
        /// </summary>
        public double GetPipeODfromCTS(string strPipeSize)
        {
            if (strPipeSize == "")
            {
                return 0;
            }
            double dblNominalPipeSize = 0;

            try
            {
                dblNominalPipeSize = Convert.ToDouble(strPipeSize);
            }
            catch
            {
                dblNominalPipeSize = 0;
            }

            if (dblNominalPipeSize == .5) { return .63; }
            if (dblNominalPipeSize == .75) { return .88; }
            if (dblNominalPipeSize == 1.0) { return 1.13; }
            if (dblNominalPipeSize == 1.25) { return 1.38; }
            if (dblNominalPipeSize == 1.5) { return 1.63; }
            if (dblNominalPipeSize == 2.0) { return 2.13; }

            return 0;
        }

        /// <summary>
        /// Follows the same pattern as the CTS table. For example, 2 gives 2.375 in, sizes from 14
        /// upward return the nominal value itself, and an unlisted size such as 7 gives 0.
        /// </summary>
        public double GetPipeODfromIPS(string strPipeSize)
        {
            if (strPipeSize == "")
            {
                return 0;
            }
            double dblNominalPipeSize = 0;

            try
            {
                dblNominalPipeSize = Convert.ToDouble(strPipeSize);
            }
            catch
            {
                dblNominalPipeSize = 0;
            }

            if (dblNominalPipeSize == .5) { return .84; }
            if (dblNominalPipeSize == .75) { return 1.05; }
            if (dblNominalPipeSize == 1.0) { return 1.32; }
            if (dblNominalPipeSize == 1.25) { return 1.66; }
            if (dblNominalPipeSize == 1.5) { return 1.9; }
            if (dblNominalPipeSize == 2.0) { return 2.375; }
            if (dblNominalPipeSize == 2.5) { return 2.875; }
            if (dblNominalPipeSize == 3.0) { return 3.5; }
            if (dblNominalPipeSize == 3.5) { return 4.0; }
            if (dblNominalPipeSize == 4.0) { return 4.5; }
            if (dblNominalPipeSize == 5.0) { return 5.563; }
            if (dblNominalPipeSize == 6.0) { return 6.625; }
            if (dblNominalPipeSize == 8.0) { return 8.625; }
            if (dblNominalPipeSize == 10.0) { return 10.75; }
            if (dblNominalPipeSize == 12.0) { return 12.75; }
            if (dblNominalPipeSize == 14.0) { return 14.0; }
            if (dblNominalPipeSize == 16.0) { return 16.0; }
            if (dblNominalPipeSize == 18.0) { return 18.0; }
            if (dblNominalPipeSize == 20.0) { return 20.0; }
            if (dblNominalPipeSize == 22.0) { return 22.0; }
            if (dblNominalPipeSize == 24.0) { return 24.0; }
            if (dblNominalPipeSize == 26.0) { return 26.0; }
            if (dblNominalPipeSize == 28.0) { return 28.0; }
            if (dblNominalPipeSize == 30.0) { return 30.0; }
            if (dblNominalPipeSize == 32.0) { return 32.0; }
            if (dblNominalPipeSize == 34.0) { return 34.0; }
            if (dblNominalPipeSize == 36.0) { return 36.0; }
            if (dblNominalPipeSize == 42.0) { return 42.0; }
            if (dblNominalPipeSize == 46.0) { return 46.0; }
            if (dblNominalPipeSize == 48.0) { return 48.0; }
            if (dblNominalPipeSize == 52.0) { return 52.0; }
            if (dblNominalPipeSize == 54.0) { return 54.0; }
            if (dblNominalPipeSize == 63.0) { return 63.0; }
            if (dblNominalPipeSize == 65.0) { return 65.0; }

            return 0;
        }

        public double GetPipeODfromDIPS(string strPipeSize)
        {

            double dblNominalPipeSize = 0;

            try
            {
                dblNominalPipeSize = Convert.ToDouble(strPipeSize);
            }
            catch
            {
                dblNominalPipeSize = 0;
            }

            if (dblNominalPipeSize == 3.0) { return 3.96; }
            if (dblNominalPipeSize == 4.0) { return 4.80; }
            if (dblNominalPipeSize == 6.0) { return 6.90; }
            if (dblNominalPipeSize == 8.0) { return 9.05; }
            if (dblNominalPipeSize == 10.0) { return 11.10; }
            if (dblNominalPipeSize == 12.0) { return 13.20; }
            if (dblNominalPipeSize == 14.0) { return 15.30; }
            if (dblNominalPipeSize == 16.0) { return 17.40; }
            if (dblNominalPipeSize == 18.0) { return 19.50; }
            if (dblNominalPipeSize == 20.0) { return 21.60; }
            if (dblNominalPipeSize == 24.0) { return 25.80; }
            if (dblNominalPipeSize == 30.0) { return 32.00; }
            if (dblNominalPipeSize == 36.0) { return 38.30; }
            if (dblNominalPipeSize == 42.0) { return 44.50; }
            if (dblNominalPipeSize == 48.0) { return 50.80; }
            if (dblNominalPipeSize == 54.0) { return 57.10; }
            if (dblNominalPipeSize == 60.0) { return 61.61; }
            if (dblNominalPipeSize == 64.0) { return 65.64; }

            return 0;
        }
        /// <summary>
        /// The key here is the nominal size in millimetres, but the result is still OD in inches;
        /// for example, 100 gives 4.49. Empty text falls through to 0 as in the DIPS table.
        /// </summary>
        public double GetPipeODfromJIS(string strPipeSize)
        {

            double dblNominalPipeSize = 0;

            try
            {
                dblNominalPipeSize = Convert.ToDouble(strPipeSize);
            }
            catch
            {
                dblNominalPipeSize = 0;
            }
            if (dblNominalPipeSize == 20) { return 1.06; }
            if (dblNominalPipeSize == 25) { return 1.34; }
            if (dblNominalPipeSize == 30) { return 1.65; }
            if (dblNominalPipeSize == 40) { return 1.89; }
            if (dblNominalPipeSize == 50) { return 2.36; }
            if (dblNominalPipeSize == 75) { return 3.50; }
            if (dblNominalPipeSize == 100) { return 4.49; }
            if (dblNominalPipeSize == 125) { return 5.51; }
            if (dblNominalPipeSize == 150) { return 6.49; }
            if (dblNominalPipeSize == 175) { return 7.48; }
            if (dblNominalPipeSize == 200) { return 8.50; }
            if (dblNominalPipeSize == 250) { return 10.51; }
            if (dblNominalPipeSize == 300) { return 12.52; }
            if (dblNominalPipeSize == 350) { return 14.57; }
            if (dblNominalPipeSize == 400) { return 16.54; }

            return 0;
        }
    }
}
