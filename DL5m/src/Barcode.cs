/*
 * Decodes a 16-character component barcode into readable fields: a two-character maker code, a
 * four-digit base-62 lot number, a three-digit base-62 production date, a one-character material
 * code, a two-character component type, a three-digit base-62 size code and a final literal '0'.
 * InitBarcodeLists must fill the private lookup tables first. ParseBarcode then runs one getter
 * per field in order, stops at the first failure, and each getter writes its result into the
 * public string fields. GetComponentSize runs last because it splits its code into a main and an
 * outlet index, resolves both through LookupCompInfo, and builds a summary text from every field
 * set before it.
 */
using System;
using System.Collections.Generic;

namespace DL5m
{
    public class Barcode
    {
        /// <summary>
        /// Each maker entry is a two-character code, an '=' and a name. GetCompManufacturer matches
        /// the first two characters and returns the text from index 3 onward, so every entry must
        /// keep that layout.
        /// </summary>
        List<string> listMfgCode = new List<string>();
        /// <summary>
        /// Material entries have a one-character key at index 0 and the name from index 2 onward,
        /// which is how GetMaterial reads them.
        /// </summary>
        List<string> listCompMaterial = new List<string>();
        /// <summary>
        /// General type entries have a one-character key. GetComponentType matches it against
        /// barcode position 10 before it searches the subtype table.
        /// </summary>
        List<string> listCatTypeGeneral = new List<string>();
        /// <summary>
        /// Subtype keys are two characters: the general type character followed by a sub-code. They
        /// are matched against barcode positions 10 and 11 together, and the first matching key
        /// wins.
        /// </summary>
        List<string> listCatSubType = new List<string>();
        /// <summary>
        /// Rows are comma-separated: size index, nominal size, a unit letter, then a DR number, '-'
        /// or 'D', then a wall thickness. LookupCompInfo reads these by position for indices below
        /// 37.
        /// </summary>
        List<string> listCTS_IPSfact = new List<string>();
        /// <summary>
        /// Rows are comma-separated: size index, nominal size, DR number, wall thickness.
        /// LookupCompInfo reads them for indices 37 to 92.
        /// </summary>
        List<string> listIPSfact = new List<string>();
        /// <summary>
        /// These public fields are the parse results. ParseBarcode empties every field from here
        /// through strOutletUnit before decoding, so after a failed parse they hold only what the
        /// steps before the failing one produced.
        /// </summary>
        public string strCompManufacturer;
        public string strMfgLotCode;		// Manufacturing Lot Code
        public string strProductionDate;
        public string strMaterial;
        public string strComponentType;
        public string strPipeSizeValue;
        public string strPipeSizeUnit;
        /// <summary>
        /// Holds either a DR number, with strDRwtUnit set to "DR", or a wall thickness, with
        /// strDRwtUnit set to an inch mark plus "WT", depending on the size table row.
        /// </summary>
        public string strDRwtValue;
        public string strDRwtUnit;
        public string strMainSize;
        public string strMainUnit;
        /// <summary>
        /// Overwritten by every successful LookupCompInfo call. After a parse it describes the
        /// outlet when one was resolved, and otherwise the main size.
        /// </summary>
        public string strOutletSize;
        public string strOutletUnit;

        /// <summary>
        /// These two are set only when GetComponentSize succeeds, and ParseBarcode does not empty
        /// them. After a failed parse they still carry the previous successful result.
        /// </summary>
        public string strPipeSizeInfo;
        public string strPipeGeneralInfo;
        public string strFittingMainAndOutletSizes;

        /// <summary>
        /// Must run before ParseBarcode, since every lookup scans these lists and an empty list
        /// makes its step fail. Each initializer clears its list first, so calling this again
        /// rebuilds the tables without duplicating entries.
        /// </summary>
        public void InitBarcodeLists()
        {
            InitMfgCodeList();
            InitCompMaterialList();
            InitCatTypeGeneral();
            InitCatSubType();
            InitCTS_IPSfact();
            InitIPSfact();
        }

        void InitMfgCodeList()
        {
            listMfgCode.Clear();
            listMfgCode.Add( "35=Industrial Pipe Fittings");
            listMfgCode.Add( "73=Plasson Sam Carter");
            listMfgCode.Add( "AD=A-D Technologies");
            listMfgCode.Add( "AY=A.Y. McDonald Mfg. Co");
            listMfgCode.Add( "CH=Charter Plastics, Inc.");
            listMfgCode.Add( "CI=Continental Industries Inc");
            listMfgCode.Add( "CP=Georg Fischer Central Plastics, LLC");
            listMfgCode.Add( "EL=Elster Perfection");
            listMfgCode.Add( "EN=Endot Industries, Inc.");
            listMfgCode.Add( "FR=IPEX inc");
            listMfgCode.Add( "GB=Gas Breaker, Inc");
            listMfgCode.Add( "JM=J-M Manufacturing Co., Inc. dba JM Eagle");
            listMfgCode.Add( "KT=Kerotest Manufacturing Corp");
            listMfgCode.Add( "MT=M. T. DEASON COMPANY, INC.");
            listMfgCode.Add( "NG=Nupi Americas");
            listMfgCode.Add( "PE=Performance Pipe");
            listMfgCode.Add( "PP=DuraLine");
            listMfgCode.Add( "RW=R.W. Lyall");
            listMfgCode.Add( "WL=WL Plastics");
            listMfgCode.Add( "SB=Simth-Blair, Inc.");
            listMfgCode.Add( "D5=Manufacturer Name");
        }

        void InitCompMaterialList()
        {
            listCompMaterial.Clear();
            listCompMaterial.Add("A=PE2406");
            listCompMaterial.Add("B=PE2708");
            listCompMaterial.Add("C=PE3408");
            listCompMaterial.Add("D=PE3608");
            listCompMaterial.Add("E=PE3708");
            listCompMaterial.Add("F=PE3710");
            listCompMaterial.Add("G=PE4608");
            listCompMaterial.Add("H=PE4710");
            listCompMaterial.Add("J=Poly (Vinyl Chloride) – PVC");
            listCompMaterial.Add("K=Polyamide 11 – PA11");
            listCompMaterial.Add("L=Polyamide 12 – PA12");
            listCompMaterial.Add("M=Steel");
            listCompMaterial.Add("N=Stainless Steel");
            listCompMaterial.Add("O=Cast Iron");
            listCompMaterial.Add("P=Copper");
            listCompMaterial.Add("Q=Brass");
            listCompMaterial.Add("R=Malleable Iron");
            listCompMaterial.Add("S=Ductile Iron");
            listCompMaterial.Add("T=Reinforced Epoxy Resin");
            listCompMaterial.Add("U=Nylon");
            listCompMaterial.Add("V=Glass Filled Nylon");
            listCompMaterial.Add("X=Other");
        }

        /// <summary>
        /// Returns true only when every field decodes; the first failing step returns false and
        /// later steps do not run. Positions used: 0-1 maker, 2-5 lot, 6-8 date, 9 material, 10-11
        /// type, 12-14 size, and 15 the literal '0'.
        /// </summary>
        public bool ParseBarcode(string strBarcode)
        {
            // The reset does more than clear old output. LookupCompInfo treats an empty
            // strPipeSizeValue as the sign that it is resolving the main size, so without this a
            // second parse would keep the first barcode's main size and update only the outlet
            // text.
            strCompManufacturer = "";
            strMfgLotCode = "";
            strProductionDate = "";
            strMaterial = "";
            strComponentType = "";
            strPipeSizeValue = "";
            strPipeSizeUnit = "";
            strDRwtValue = "";
            strDRwtUnit = "";
            strMainSize = "";
            strMainUnit = "";
            strOutletSize = "";
            strOutletUnit = "";

            // Every getter takes fixed substrings up to index 14, and this check keeps them in
            // range. A null argument throws here rather than returning false.
            if ( strBarcode.Length != 16)
            {
                return false;
            }

            if ( strBarcode[15] != '0')
            {
                return false;
            }

            // Order matters mainly for the last step, because GetComponentSize copies the results
            // of all earlier steps into strPipeGeneralInfo.
            if ( ! GetCompManufacturer(strBarcode))
            {
                return false;
            }

            if ( ! GetMfgLotCode(strBarcode))
            {
                return false;
            }

            if ( ! GetProductionDate(strBarcode))
            {
                return false;
            }

            if ( ! GetMaterial(strBarcode))
            {
                return false;
            }

            if ( ! GetComponentType(strBarcode))
            {
                return false;
            }

            if ( ! GetComponentSize(strBarcode))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Linear search over the maker table. A code that matches no entry leaves
        /// strCompManufacturer empty and fails the parse.
        /// </summary>
        bool GetCompManufacturer(string strBarcode)
        {
            foreach (string strData in listMfgCode)
            {
                // found
                if (strData.Substring(0, 2) == strBarcode.Substring(0, 2))
                {
                    strCompManufacturer = strData.Substring(3);
                    // Returns at the first match, so a repeated code would resolve to its earliest
                    // entry.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads positions 2-5 as a four-digit base-62 number, most significant digit first, and
        /// stores its decimal text. For "0012" the digits are 0, 0, 1, 2, giving 1*62 + 2 = 64,
        /// stored as "64".
        /// </summary>
        bool GetMfgLotCode(string strBarcode)
        {
            int v62_1 = 0;
            int v62_2 = 0;
            int v62_3 = 0;
            int v62_4 = 0;
            string strMfgCode;

            strMfgCode = strBarcode.Substring(2, 4);

            // GetBase62Value returns 62 for any character outside 0-9, a-z and A-Z, so each check
            // rejects such a character before the sum is built.
            if ((v62_1 = GetBase62Value(strMfgCode[0])) >= 62)
            {
                return false;
            }
            if ((v62_2 = GetBase62Value(strMfgCode[1])) >= 62)
            {
                return false;
            }
            if ((v62_3 = GetBase62Value(strMfgCode[2])) >= 62)
            {
                return false;
            }
            if ((v62_4 = GetBase62Value(strMfgCode[3])) >= 62)
            {
                return false;
            }

            // The largest value, from "ZZZZ", is 62^4 - 1 = 14776335, well within int range.
            strMfgLotCode = (v62_1 * 62 * 62 * 62 + v62_2 * 62 * 62 + v62_3 * 62 + v62_4)
                .ToString();
            return true;
        }

        // yyyy/mm/dd
        bool GetProductionDate(string strBarcode)
        {
            // Decodes positions 6-8 as a three-digit base-62 number. The last two digits of its
            // decimal text are a year after 2000, and the digits before them are the day of that
            // year. The result is stored as yyyy/MM/dd.
            int v62_1 = 0;
            int v62_2 = 0;
            int v62_3 = 0;

            string strprodDate;

            strprodDate = strBarcode.Substring(6, 3);

            if ((v62_1 = GetBase62Value(strprodDate[0])) >= 62)
            {
                return false;
            }
            if ((v62_2 = GetBase62Value(strprodDate[1])) >= 62)
            {
                return false;
            }
            if ((v62_3 = GetBase62Value(strprodDate[2])) >= 62)
            {
                return false;
            }

            // For example, "1aX" gives 1*3844 + 10*62 + 59 = 4523. The last two digits "23" become
            // year 2023, and the leading "45" becomes day 45, which is 2023/02/14.
            strProductionDate = (v62_1 * 62 * 62 + v62_2 * 62 + v62_3).ToString();

            // Values below 100 leave no day digits once the year is taken, so they fail. The
            // maximum value, 238327, splits into day 2383 and year 27.
            if ( strProductionDate.Length > 2)
            {
                string strYear;
                string strDayOfYear;

                strYear = strProductionDate.Substring(strProductionDate.Length - 2);
                strDayOfYear = strProductionDate.Substring(0, strProductionDate.Length - 2);
                // Starts on January 1 of the year and adds day - 1 days, so day 1 stays January 1.
                // Day 0 lands on December 31 of the year before, and a day past the year's end
                // rolls into later years rather than failing. The time of day never shows, because
                // only the date is formatted.
                DateTime dt = new DateTime(Convert.ToInt32(strYear) + 2000, 1, 1, 1, 1, 1);
                dt = dt.AddDays(Convert.ToInt32(strDayOfYear) - 1);
                // In a .NET custom format string, '/' stands for the current culture's date
                // separator, so the text uses whatever separator that culture defines.
                strProductionDate = dt.ToString("yyyy/MM/dd");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the character at position 9 with each entry's key. No match leaves strMaterial
        /// empty and fails the parse.
        /// </summary>
        bool GetMaterial(string strBarcode)
        {
            foreach (string strData in listCompMaterial)
            {
                if ( strData[0] == strBarcode[9])
                {
                    strMaterial = strData.Substring(2);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches position 10 against the general type keys, then positions 10-11 against the
        /// subtype keys, and joins both names with " - ". For "11" this gives "Pipe - Straight".
        /// </summary>
        bool GetComponentType(string strBarcode)
        {
            foreach (string strData in listCatTypeGeneral)
            {
                // found
                if (strData[0] == strBarcode[10])
                {
                    strComponentType = strData.Substring(2) + " - ";
                    foreach ( string strData2 in listCatSubType)
                    {
                        // Every subtype key starts with the same character that matched position
                        // 10, so comparing both characters finds only subtypes of the matched
                        // type.
                        if ( strData2.Substring(0, 2) == strBarcode.Substring(10, 2))
                        {
                            strComponentType += strData2.Substring(3);
                            return true;
                        }
                    }
                }
            }
            // Reached when no type matches, or when a type matches but none of its subtypes does.
            // Clearing here drops the partial "Type - " text built above.
            strComponentType = "";
            return false;
        }

        /// <summary>
        /// Decodes positions 12-14 into one index that packs a main size and an outlet size. It
        /// resolves both through LookupCompInfo and, on success, builds strPipeSizeInfo and the
        /// multi-line strPipeGeneralInfo.
        /// </summary>
        bool GetComponentSize(string strBarcode)
        {
            int v62_1 = 0;
            int v62_2 = 0;
            int v62_3 = 0;
            int iIndex;
            int FC;
            int O_D;
            string strSizeCode;

            strSizeCode = strBarcode.Substring(12, 3);

            if ((v62_1 = GetBase62Value(strSizeCode[0])) >= 62)
            {
                return false;
            }
            if ((v62_2 = GetBase62Value(strSizeCode[1])) >= 62)
            {
                return false;
            }
            if ((v62_3 = GetBase62Value(strSizeCode[2])) >= 62)
            {
                return false;
            }

            // Ranges from 0 up to 238327, the value of "ZZZ".
            iIndex = v62_1 * 62 * 62 + v62_2 * 62 + v62_3;

            // Splits index - 1 so that FC is the remainder by 378 and O_D the quotient, giving
            // index = O_D * 378 + FC + 1. Index 1179 gives 1178 = 3 * 378 + 44, so FC is 44 and
            // O_D is 3. Index 0 yields FC -1, which matches no row and fails.
            FC = (iIndex - 1) % 378;
            O_D = ((iIndex - 1) - FC) / 378;

            // Only FC values 1 to 92 match a table row; any other remainder fails the size step.
            // This first call fills the main size fields, because ParseBarcode left
            // strPipeSizeValue empty.
            if ( LookupCompInfo(FC) )
            {
                // For FC 44 this gives 4" IPS  DR 11, with two spaces before the DR part. A
                // wall-thickness row such as FC 3 gives 0.5" CTS  " WT 0.062.
                strPipeSizeInfo = strPipeSizeValue + strPipeSizeUnit + "  " + strDRwtUnit + " " + strDRwtValue;
                // An outlet is appended only when O_D is smaller than FC and also resolves. O_D 0
                // never matches, so any index from 1 to 378 yields the main size alone. In the
                // example, O_D 3 appends " x 0.5"CTS 0.062"". The main fields stay unchanged
                // because strPipeSizeValue is no longer empty.
                if ( FC > O_D )
                {
                    if (LookupCompInfo(O_D))
                    {
                        strPipeSizeInfo += " x " + strOutletSize;
                    }
                }
                // Lines are joined with CRLF, and the raw barcode ends the text inside brackets,
                // padded with two spaces on each side.
                strPipeGeneralInfo = strPipeSizeInfo +
                    "\r\n" +
                    strCompManufacturer + "\r\n" +
                    strMfgLotCode + "\r\n" +
                    strProductionDate + "\r\n" +
                    strMaterial + "\r\n" +
                    strComponentType + "\r\n" +
                    "[  " + strBarcode + "  ]\r\n";
                return true;
            }
            return false;
        }

        //1-36 Size Codes (Copper Pipe) (CTS),
        //37 - 77 Size Codes (Plastic Pipe) (PIPE)
        // 78 - 92 Size Codes
        bool LookupCompInfo(int FC)
        {
            // Resolves one size index: values below 37 go to the CTS_IPS table, 37 to 92 to the
            // IPS table, and any other value returns false. Each hit sets strOutletSize. The main
            // size fields are set only while strPipeSizeValue is still empty, which makes the
            // first call in GetComponentSize the main size and the second the outlet.
            string strFC = FC.ToString();
            string[] strarrData;
            string strCTSUnit;

            // Copper Pipe (CTS)
            if ( FC < 37)
            {
                foreach (string strData in listCTS_IPSfact)
                {
                    // The trailing empty entry splits into a single empty field, which never
                    // equals a number's text. Fields 1 to 4 are therefore read only from full
                    // rows.
                    strarrData = strData.Split(new char[] { ',' });

                    if ( strarrData[0] == strFC)
                    {
                        // Only 'C' gives CTS; every other letter, which is 'I' in the rows shown,
                        // gives IPS.
                        if ( strarrData[2] == "C")
                            strCTSUnit = "CTS";
                        else
                            strCTSUnit = "IPS";

                        string strDRWT = "";
                        // strarrData[3] chooses the label. 'D' gives "D " plus the wall and an
                        // inch mark, '-' gives the wall and an inch mark alone, and any other
                        // value is shown as a DR number. Row 21 gives D 0.090", and row 18 gives
                        // DR 9.3.
                        if (strarrData[3] == "D")
                            strDRWT = "D " + strarrData[4] + "\"";
                        else if (strarrData[3] == "-")    //Wall
                            strDRWT = strarrData[4] + "\"";
                        else
                        {
                            strDRWT = "DR " + strarrData[3];
                        }

                        strOutletSize = strarrData[1] + "\"" + strCTSUnit + " " + strDRWT;
                        if (strPipeSizeValue == "")     // the main size; an outlet is looked up after it
                        {
                            strPipeSizeValue = strarrData[1];
                            strPipeSizeUnit = "\" " + strCTSUnit;
                            // Rows marked 'D' or '-' report the wall thickness from strarrData[4]
                            // with the unit " WT; all other rows report the DR number from
                            // strarrData[3].
                            strDRwtUnit = (strarrData[3] == "D" || strarrData[3] == "-") ? "\" WT" : "DR";
                            strDRwtValue = (strDRwtUnit == "DR") ? strarrData[3] : strarrData[4];
                        }
                        return true;
                    }
                }
            }
            // Plastic PIPE
            else if (FC < 93)
            {
                foreach (string strData in listIPSfact)
                {
                    string[] strarr1 = strData.Split(new char[] { ',' });

                    if ( strarr1[0] == strFC)
                    {
                        // IPS rows always read as a DR number. For FC 38 the text is 2" IPS DR 11.
                        strOutletSize = strarr1[1] + "\" IPS DR " + strarr1[2];
                        if (strPipeSizeValue == "")     // the main size; an outlet is looked up after it
                        {
                            strPipeSizeValue = strarr1[1];
                            strPipeSizeUnit = "\" IPS";
                            strDRwtUnit = "DR";
                            strDRwtValue = strarr1[2];
                        }
                        return true;
                    }
                }
            }
            // Also reached for FC values of 93 and up, and for zero or negative values, since no
            // row key matches them.
            return false;
        }

        /// <summary>
        /// Maps one character to its base-62 digit: '0'-'9' to 0-9, 'a'-'z' to 10-35 and 'A'-'Z' to
        /// 36-61. So 'z' is 35 and 'A' is 36; lowercase ranks below uppercase.
        /// </summary>
        int GetBase62Value(char InChar)
        {
            if ((InChar <= '9') && (InChar >= '0'))		// 0 ~ 9
            {
                return InChar - '0';
            }
            else if ((InChar <= 'z') && (InChar >= 'a'))	// a ~ z
            {
                return InChar - 'a' + 10;
            }
            else if ((InChar <= 'Z') && (InChar >= 'A'))	// A ~ Z
            {
                return InChar - 'A' + 36;
            }
            // 62 is one past the highest digit and serves as the invalid mark that every caller
            // tests with >= 62.
            return 62;
        }

        /// <summary>
        /// Keys are single characters, the digits 1-9 and letters, compared directly with barcode
        /// position 10.
        /// </summary>
        void InitCatTypeGeneral()
        {
            listCatTypeGeneral.Clear();
            listCatTypeGeneral.Add("1=Pipe");
            listCatTypeGeneral.Add("2=Coupling");
            listCatTypeGeneral.Add("3=Adapter Coupling");
            listCatTypeGeneral.Add("4=End Caps");
            listCatTypeGeneral.Add("5=Elbows");
            listCatTypeGeneral.Add("6=3-Way Tees");
            listCatTypeGeneral.Add("7=Reducer");
            listCatTypeGeneral.Add("8=Tapping Tees");
            listCatTypeGeneral.Add("9=High Volume Tapping Tees");
            listCatTypeGeneral.Add("B=Branch Saddle");
            listCatTypeGeneral.Add("S=Mechanical Saddle");
            listCatTypeGeneral.Add("D=Service Tee or Valve Tee");
            listCatTypeGeneral.Add("E=Service Saddles");
            listCatTypeGeneral.Add("T=Transition Fitting");
            listCatTypeGeneral.Add("R=Riser");
            listCatTypeGeneral.Add("V=Valve");
            listCatTypeGeneral.Add("M=Meter Set Assembly and Components");
            listCatTypeGeneral.Add("F=Filter");
            listCatTypeGeneral.Add("A=Anode");
            listCatTypeGeneral.Add("P=Pressure Control Fitting");
            listCatTypeGeneral.Add("U=Union");
            listCatTypeGeneral.Add("C=Repair Clamp");
        }

        /// <summary>
        /// Lookup is a linear scan that returns the first key match, so the order of entries
        /// matters only where a key repeats.
        /// </summary>
        void InitCatSubType()
        {
            listCatSubType.Clear();
            listCatSubType.Add("10=Other");
            listCatSubType.Add("11=Straight");
            listCatSubType.Add("12=Coiled");
            listCatSubType.Add("13=Casing");

            listCatSubType.Add("20=Other");
            listCatSubType.Add("21=Socket fusion");
            listCatSubType.Add("22=Socket fusion with EFV");
            listCatSubType.Add("23=Electrofusion");
            listCatSubType.Add("24=Electrofusion with EFV");
            listCatSubType.Add("25=Mechanical compression or nut follower");
            listCatSubType.Add("26=Mechanical compression or nut follower with EFV");
            listCatSubType.Add("27=Mechanical stab");
            listCatSubType.Add("28=Mechanical stab with EFV");
            listCatSubType.Add("29=Mechanical interference fit");
            listCatSubType.Add("2A=Mechanical interference fit with EFV");
            listCatSubType.Add("2B=Welded");
            listCatSubType.Add("2C=Threaded");
            listCatSubType.Add("2D=Flanged");

            listCatSubType.Add("30=Other");
            listCatSubType.Add("31=Compression by male pipe thread");
            listCatSubType.Add("32=Compression by female pipe thread");
            listCatSubType.Add("33=Compression by butt fusion");
            listCatSubType.Add("34=Compression by butt welded");
            listCatSubType.Add("35=Compression by solvent welded");
            listCatSubType.Add("39=Compression by stab");
            listCatSubType.Add("36=Stab by male pipe thread");
            listCatSubType.Add("37=Stab by female pipe thread");
            listCatSubType.Add("38=Stab by solvent welded");

            listCatSubType.Add("40=Other");
            listCatSubType.Add("41=Butt fusion");
            listCatSubType.Add("42=Socket fusion");
            listCatSubType.Add("43=Electrofusion");
            listCatSubType.Add("44=Mechanical compression or nut follower");
            listCatSubType.Add("45=Mechanical stab");
            listCatSubType.Add("46=Mechanical interference fit");
            listCatSubType.Add("47=Welded");
            listCatSubType.Add("48=Threaded");
            listCatSubType.Add("49=Fabricated");

            listCatSubType.Add("50=Other");
            listCatSubType.Add("51=Butt fusion 90");
            listCatSubType.Add("52=Socket fusion 90");
            listCatSubType.Add("53=Electrofusion 90");
            listCatSubType.Add("54=Mechanical compression or nut follower 90");
            listCatSubType.Add("55=Mechanical stab 90");
            listCatSubType.Add("56=Mechanical interference fit 90");
            listCatSubType.Add("57=Welded 90");
            listCatSubType.Add("58=Threaded 90");
            listCatSubType.Add("59=Fabricated 90");

            listCatSubType.Add("5A=Butt fusion 45");
            listCatSubType.Add("5B=Socket fusion 45");
            listCatSubType.Add("5C=Electrofusion 45");
            listCatSubType.Add("5D=Mechanical compression or nut follower 45");
            listCatSubType.Add("5E=Mechanical stab 45");
            listCatSubType.Add("5F=Mechanical interference fit 45");
            listCatSubType.Add("5G=Welded 45");
            listCatSubType.Add("5H=Threaded 45");
            listCatSubType.Add("5J=Fabricated 45");

            listCatSubType.Add("60=Other");
            listCatSubType.Add("61=Butt fusion");
            listCatSubType.Add("62=Socket fusion");
            listCatSubType.Add("63=Electrofusion");
            listCatSubType.Add("64=Mechanical compression or nut follower");
            listCatSubType.Add("65=Mechanical stab");
            listCatSubType.Add("66=Mechanical interference fit ");
            listCatSubType.Add("67=Welded");
            listCatSubType.Add("68=Threaded");
            listCatSubType.Add("69=Fabricated");

            listCatSubType.Add("70=Other");
            listCatSubType.Add("71=Butt fusion");
            listCatSubType.Add("72=Socket fusion");
            listCatSubType.Add("73=Electrofusion");
            listCatSubType.Add("74=Mechanical compression or nut follower");
            listCatSubType.Add("75=Mechanical stab");
            listCatSubType.Add("76=Mechanical interference fit");
            listCatSubType.Add("77=Welded");
            listCatSubType.Add("78=Threaded");
            listCatSubType.Add("79=Fabricated");

            listCatSubType.Add("80=Other");
            listCatSubType.Add("81=Saddle heat fusion by butt fusion outlet");
            listCatSubType.Add("82=Saddle heat fusion by butt fusion outlet with EFV");
            listCatSubType.Add("83=Saddle heat fusion by socket outlet");
            listCatSubType.Add("84=Saddle heat fusion by socket outlet with EFV");
            listCatSubType.Add("85=Saddle heat fusion by mechanical compression outlet");
            listCatSubType.Add("86=Saddle heat fusion by mechanical compression outlet with EFV");
            listCatSubType.Add("87=Saddle heat fusion by stab outlet");
            listCatSubType.Add("88=Saddle heat fusion by stab outlet with EFV");

            listCatSubType.Add("89=Electrofusion by butt fusion outlet");
            listCatSubType.Add("8A=Electrofusion by butt fusion outlet with EFV");
            listCatSubType.Add("8B=Electrofusion by socket outlet");
            listCatSubType.Add("8C=Electrofusion by socket outlet with EFV");
            listCatSubType.Add("8D=Electrofusion by mechanical compression outlet");
            listCatSubType.Add("8E=Electrofusion by mechanical compression outlet with EFV");
            listCatSubType.Add("8F=Electrofusion by stab outlet");
            listCatSubType.Add("8G=Electrofusion by stab outlet with EFV");

            listCatSubType.Add("8H=Mechanical by butt fusion outlet");
            listCatSubType.Add("8J=Mechanical by butt fusion outlet with EFV");
            listCatSubType.Add("8K=Mechanical by socket outlet");
            listCatSubType.Add("8L=Mechanical by socket outlet with EFV");
            listCatSubType.Add("8M=Mechanical by mechanical compression outlet");
            listCatSubType.Add("8N=Mechanical by mechanical compression outlet with EFV");
            listCatSubType.Add("8P=Mechanical by stab outlet");
            listCatSubType.Add("8Q=Mechanical by stab outlet with EFV");
            listCatSubType.Add("8R=Mechanical by mechanical interference fit");
            listCatSubType.Add("8S=Mechanical by mechanical interference fit with EFV");

            listCatSubType.Add("90=Other");
            listCatSubType.Add("91=Electrofusion by butt fusion");
            listCatSubType.Add("92=Saddle heat fusion by butt fusion");
            listCatSubType.Add("93=Mechanical by compression outlet");
            listCatSubType.Add("94=Electrofusion by socket outlet");
            listCatSubType.Add("95=Saddle heat fusion by socket outlet");
            listCatSubType.Add("96=Mechanical by stab outlet");
            listCatSubType.Add("97=Mechanical by mechanical interference fit");

            listCatSubType.Add("B0=Other");
            listCatSubType.Add("B1=Electrofusion");
            listCatSubType.Add("B2=Saddle heat fusion");
            listCatSubType.Add("B3=Mechanical");

            listCatSubType.Add("S1=No outlet");

            listCatSubType.Add("D0=Other");
            listCatSubType.Add("D1=Welded by welded");
            listCatSubType.Add("D2=Welded by butt fusion");
            listCatSubType.Add("D3=Welded by thread");
            listCatSubType.Add("D4=Welded by compression or nut follower");
            listCatSubType.Add("D5=Welded by mechanical interference fit");
            listCatSubType.Add("DD=Welded by stab");
            listCatSubType.Add("D6=Thread by welded");
            listCatSubType.Add("D7=Thread by compression or nut follower");
            listCatSubType.Add("DE=Thread by mechanical interference fit");
            listCatSubType.Add("DF=Thread by stab");
            listCatSubType.Add("DG=Thread by thread");
            listCatSubType.Add("DH=Thread by butt fusion");

            listCatSubType.Add("D8=Mechanical saddle by welded");
            listCatSubType.Add("D9=Mechanical saddle by Butt fusion");
            listCatSubType.Add("DA=Mechanical saddle by thread");
            listCatSubType.Add("DB=Mechanical saddle by compression or nut follower");
            listCatSubType.Add("DC=Mechanical saddle by mechanical interference fit");
            listCatSubType.Add("DJ=Mechanical saddle by stab");

            listCatSubType.Add("E0=Other");
            listCatSubType.Add("E1=Single strap");
            listCatSubType.Add("E2=Double strap");

            listCatSubType.Add("T0=Other");
            listCatSubType.Add("T1=Welded end");
            listCatSubType.Add("T2=Thread end");
            listCatSubType.Add("T3=Flanged end");

            listCatSubType.Add("R0=Other");
            listCatSubType.Add("R1=Factory Assembled, Anodeless");
            listCatSubType.Add("R2=Factory Assembled, Anodeless, Flexible");
            listCatSubType.Add("R3=Factory Assembled, Non-Anodeless");
            listCatSubType.Add("R4=Field Assembled. Anodeless");
            listCatSubType.Add("R5=Field Assembled, Anodeless, Flexible");
            listCatSubType.Add("R6=Field Assembled, Non-Anodeless");

            listCatSubType.Add("V0=Other");
            listCatSubType.Add("V1=Ball valve");
            listCatSubType.Add("V2=Butterfly valve");
            listCatSubType.Add("V3=Check valve");
            listCatSubType.Add("V4=Relief valve");
            listCatSubType.Add("V5=Gate valve");
            listCatSubType.Add("V6=Needle valve");
            listCatSubType.Add("V7=Plug valve");
            listCatSubType.Add("EF=Excess flow valve");

            listCatSubType.Add("M0=Other");
            listCatSubType.Add("M3=Meter set assembly");
            listCatSubType.Add("M4=Meter bar");
            listCatSubType.Add("M5=Meter swivel");
            listCatSubType.Add("M6=Meter nut");

            listCatSubType.Add("F0=Other");
            listCatSubType.Add("F1=Pilot");
            listCatSubType.Add("F2=Service and mains");
            listCatSubType.Add("F3=Strainer");

            listCatSubType.Add("A1=Cast iron");
            listCatSubType.Add("A2=Graphite");
            listCatSubType.Add("A3=Magnesium");
            listCatSubType.Add("A4=Zinc");

            listCatSubType.Add("P0=Other");
            listCatSubType.Add("P1=Split repair");
            listCatSubType.Add("P2=Bottom out");
            listCatSubType.Add("P3=Top tap");

            listCatSubType.Add("U1=Non-insulated");
            listCatSubType.Add("UX=Insulated");

            listCatSubType.Add("C0=Other");
            listCatSubType.Add("C1=Repair clamps");
        }

        /// <summary>
        /// Holds indices 1 to 36, each matched by the text of its first field. The final empty
        /// string never matches a size index.
        /// </summary>
        void InitCTS_IPSfact()
        {
            listCTS_IPSfact.Clear();

            listCTS_IPSfact.Add("1,0.25,C,-,0.062");
            listCTS_IPSfact.Add("2,0.375,C,-,0.062");
            listCTS_IPSfact.Add("3,0.5,C,-,0.062");
            listCTS_IPSfact.Add("4,0.5,C,-,0.090");
            listCTS_IPSfact.Add("5,0.5,C,-,0.104");
            listCTS_IPSfact.Add("6,0.75,C,-,0.062");
            listCTS_IPSfact.Add("7,0.75,C,-,0.077");
            listCTS_IPSfact.Add("8,0.75,C,-,0.090");
            listCTS_IPSfact.Add("9,1,C,-,0.062");
            listCTS_IPSfact.Add("10,1,C,-,0.090");
            listCTS_IPSfact.Add("11,1,C,-,0.099");
            listCTS_IPSfact.Add("12,1,C,-,0.101");
            listCTS_IPSfact.Add("13,1,C,-,0.121");
            listCTS_IPSfact.Add("14,1.25,C,-,0.062");
            listCTS_IPSfact.Add("15,1.25,C,-,0.090");
            listCTS_IPSfact.Add("16,1.25,C,-,0.121");
            listCTS_IPSfact.Add("17,1.75,C,-,0.062");
            listCTS_IPSfact.Add("18,0.5,I,9.3,0.090");
            listCTS_IPSfact.Add("19,0.5,I,11,0.076");
            listCTS_IPSfact.Add("20,0.75,I,11,0.095");
            listCTS_IPSfact.Add("21,0.75,I,D,0.090");
            listCTS_IPSfact.Add("22,1,I,9.33,0.140");
            listCTS_IPSfact.Add("23,1,I,9.9,0.133");
            listCTS_IPSfact.Add("24,1,I,11,0.120");
            listCTS_IPSfact.Add("25,1,I,13.5,0.097");
            listCTS_IPSfact.Add("26,1,I,D,0.090");
            listCTS_IPSfact.Add("27,1.25,I,9.33,0.178");
            listCTS_IPSfact.Add("28,1.25,I,10,0.166");
            listCTS_IPSfact.Add("29,1.25,I,11,0.151");
            listCTS_IPSfact.Add("30,1.25,I,13.5,0.123");
            listCTS_IPSfact.Add("31,1.25,I,17,0.098");
            listCTS_IPSfact.Add("32,1.25,I,D,0.090");
            listCTS_IPSfact.Add("33,1.5,I,11,0.173");
            listCTS_IPSfact.Add("34,1.5,I,13.5,0.141");
            listCTS_IPSfact.Add("35,1.5,I,17,0.112");
            listCTS_IPSfact.Add("36,1.5,I,D,0.090");
            listCTS_IPSfact.Add("");
        }

        /// <summary>
        /// Holds indices 37 to 92; the final empty entry never matches a size index.
        /// </summary>
        void InitIPSfact()
        {
            listIPSfact.Clear();

            listIPSfact.Clear();
            listIPSfact.Add("37,2,9.33,0.255");
            listIPSfact.Add("38,2,11,0.216");
            listIPSfact.Add("39,2,13.5,0.176");
            listIPSfact.Add("40,3,11,0.318");
            listIPSfact.Add("41,3,11.5,0.304");
            listIPSfact.Add("42,3,13.5,0.259");
            listIPSfact.Add("43,4,9.33,0.482");
            listIPSfact.Add("44,4,11,0.409");
            listIPSfact.Add("45,4,11.5,0.391");
            listIPSfact.Add("46,4,13.5,0.333");
            listIPSfact.Add("47,4,15.5,0.290");
            listIPSfact.Add("48,4,17,0.265");
            listIPSfact.Add("49,6,11,0.602");
            listIPSfact.Add("50,6,11.5,0.576");
            listIPSfact.Add("51,6,13.5,0.491");
            listIPSfact.Add("52,6,17,0.390");
            listIPSfact.Add("53,6,21,0.315");
            listIPSfact.Add("54,8,11,0.784");
            listIPSfact.Add("55,8,11.5,0.750");
            listIPSfact.Add("56,8,13.5,0.639");
            listIPSfact.Add("57,8,17,0.507");
            listIPSfact.Add("58,8,21,0.411");
            listIPSfact.Add("59,10,11,0.977");
            listIPSfact.Add("60,10,11.5,0.935");
            listIPSfact.Add("61,10,13.5,0.796");
            listIPSfact.Add("62,10,17,0.632");
            listIPSfact.Add("63,10,21,0.512");
            listIPSfact.Add("64,12,11,1.159");
            listIPSfact.Add("65,12,11.5,1.109");
            listIPSfact.Add("66,12,13.5,0.944");
            listIPSfact.Add("67,12,17,0.750");
            listIPSfact.Add("68,12,21,0.607");
            listIPSfact.Add("69,14,11,1.273");
            listIPSfact.Add("70,14,13.5,1.037");
            listIPSfact.Add("71,14,17,0.824");
            listIPSfact.Add("72,14,21,0.667");
            listIPSfact.Add("73,16,11,1.455");
            listIPSfact.Add("74,16,13.5,1.185");
            listIPSfact.Add("75,16,17,0.941");
            listIPSfact.Add("76,16,21,0.762");
            listIPSfact.Add("77,18,11,1.636");
            listIPSfact.Add("78,18,13.5,1.333");
            listIPSfact.Add("79,18,17,1.059");
            listIPSfact.Add("80,18,21,0.857");
            listIPSfact.Add("81,20,11,1.818");
            listIPSfact.Add("82,20,13.5,1.481");
            listIPSfact.Add("83,20,17,1.176");
            listIPSfact.Add("84,20,21,0.952");
            listIPSfact.Add("85,22,11,2.000");
            listIPSfact.Add("86,22,13.5,1.630");
            listIPSfact.Add("87,22,17,1.294");
            listIPSfact.Add("88,22,21,1.048");
            listIPSfact.Add("89,24,11,2.182");
            listIPSfact.Add("90,24,13.5,1.778");
            listIPSfact.Add("91,24,17,1.412");
            listIPSfact.Add("92,24,21,1.143");
            listIPSfact.Add("");
        }
    }
}
