/*
 * Keeps the program's settings and its current job, pipe, fitting and fusion data as named values
 * under HKEY_CURRENT_USER\Software\AlreTix\DL5\Data, with one property for each value. The
 * constructor opens or creates that chain of keys once and keeps the innermost key. The properties
 * read and write that key directly, with no cached copy, so a value set through one instance is
 * seen by a later read through any instance. When a value is missing, each getter returns a
 * fallback. Text comes back through ToString, numbers are cast to int, and flags go through
 * Convert.ToBoolean. PressureUnitText and TempUnitText are not stored at all; they are worked out
 * from the stored unit indexes.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DL5m
{
    /// <summary>
    /// Holds no setting values in fields, only open registry keys, so the registry is the only
    /// store and two instances share state through the same Data key.
    /// </summary>
    public class AppRegistry
    {
        /// <summary>
        /// HKEY_CURRENT_USER\Software, opened first because each later CreateSubKey call is made
        /// relative to the key before it.
        /// </summary>
        RegistryKey regKeySoftware;

        /// <summary>
        /// The AlreTix subkey under Software, the parent of the program's own key.
        /// </summary>
        RegistryKey regKeyAlreTix;

        /// <summary>
        /// Holds the DL5 subkey under AlreTix, whatever the field's name, and is the parent of the
        /// Data key.
        /// </summary>
        RegistryKey regKeySidewinder;

        /// <summary>
        /// The Data subkey that all stored properties read and write, so it must be set before any
        /// property is used; the constructor sets it.
        /// </summary>
        RegistryKey regKeyData;

        /// <summary>
        /// Builds the key path one level at a time. CreateSubKey opens a subkey that already
        /// exists, or creates it if it is missing, and returns it writable, so the first run on a
        /// machine starts from an empty Data key. If the registry refuses any step, CreateSubKey
        /// throws and the instance is never constructed.
        /// </summary>
        public AppRegistry()
        {
            regKeySoftware   = Registry.CurrentUser.CreateSubKey("Software");

            regKeyAlreTix    = regKeySoftware.CreateSubKey("AlreTix");

            regKeySidewinder = regKeyAlreTix.CreateSubKey("DL5");

            // Everything below the constructor works on this key only; the three outer keys serve
            // only as steps toward it.
            regKeyData       = regKeySidewinder.CreateSubKey("Data");
        }

        /// <summary>
        /// Text pattern used throughout: GetValue returns the given default, here empty, when the
        /// name is missing, and ToString turns whatever was stored into text, so a DWORD stored
        /// under this name reads back as its decimal digits.
        /// </summary>
        public string MiterPipeArea
        {
            get
            {
                return regKeyData.GetValue("Miter Pipe Area", "").ToString();
            }

            set
            {
                // SetValue with a string stores a REG_SZ value; passing null makes SetValue throw
                // ArgumentNullException instead of clearing the value.
                regKeyData.SetValue("Miter Pipe Area", value);
            }
        }

        /// <summary>
        /// Integer pattern used throughout: the setter stores an int as a DWORD, and the getter
        /// unboxes it with a cast, which works for that DWORD or the int default of 0 but throws
        /// InvalidCastException if a string was stored under the same name.
        /// </summary>
        public int MiterPipeAreaUnitInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Miter Pipe Area Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Miter Pipe Area Inx", value);
            }
        }

        /// <summary>
        /// Stored integer with a default of 0 on a fresh key; no meaning is given to its values in
        /// this class.
        /// </summary>
        public int SpecialCode
        {
            get
            {
                return (int) (regKeyData.GetValue("Special Code", 0));
            }

            set
            {
                regKeyData.SetValue("Special Code", value);
            }
        }

        /// <summary>
        /// Stored integer, default 0, written and read under the name "Parameters Entered".
        /// </summary>
        public int ParametersEntered
        {
            get
            {
                return (int) (regKeyData.GetValue("Parameters Entered", 0));
            }

            set
            {
                regKeyData.SetValue("Parameters Entered", value);
            }
        }

        /// <summary>
        /// The "&amp;" in the value name is an ordinary character for a registry value name, and it
        /// must be matched exactly by anything else reading this value.
        /// </summary>
        public int FusionTypeSpecCode
        {
            get
            {
                return (int) (regKeyData.GetValue("Fusion Type & Spec Code", 0));
            }

            set
            {
                regKeyData.SetValue("Fusion Type & Spec Code", value);
            }
        }


        /// <summary>
        /// Text value with an empty default; the class stores it as given and does not check its
        /// contents.
        /// </summary>
        public string strSoftwareLicense
        {
            get
            {
                return regKeyData.GetValue("Software License", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Software License", value);
            }
        }


        /// <summary>
        /// Defaults to "English" rather than empty, so a fresh key yields a usable language name.
        /// </summary>
        public string strUsersLanguage
        {
            get
            {
                return regKeyData.GetValue("User's Language", "English").ToString();
            }

            set
            {
                regKeyData.SetValue("User's Language", value);
            }
        }

        /// <summary>
        /// Stored apart from strUsersLanguage with the same "English" default; setting one does not
        /// change the other.
        /// </summary>
        public string strDisplayLanguage
        {
            get
            {
                return regKeyData.GetValue("Display Language", "English").ToString();
            }

            set
            {
                regKeyData.SetValue("Display Language", value);
            }
        }

        /// <summary>
        /// Flag pattern: the setter stores true as DWORD 1 and false as 0 through Convert.ToInt32,
        /// and Convert.ToBoolean maps any nonzero number to true; with the default 0 a fresh key
        /// reads false.
        /// </summary>
        public bool bAllowToggleToEnglish
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Allow Toggle to English", 0)) );
            }

            set
            {
                regKeyData.SetValue("Allow Toggle to English", Convert.ToInt32(value));
            }
        }

        /// <summary>
        /// Text value with an empty default, stored under "Machine ID".
        /// </summary>
        public string MachineID
        {
            get
            {
                return regKeyData.GetValue("Machine ID", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Machine ID", value);
            }
        }

        /// <summary>
        /// Machine model text as chosen; MachineModelInEnglish and MachineModelInx are separate
        /// values that this setter does not update.
        /// </summary>
        public string MachineModel
        {
            get
            {
                return regKeyData.GetValue("Machine Model", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Machine Model", value);
            }
        }

        /// <summary>
        /// Unlike most indexes here the default is 6, so a fresh key reports index 6 rather than 0.
        /// </summary>
        public int MachineModelInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Machine Model Inx", 6));
            }

            set
            {
                regKeyData.SetValue("Machine Model Inx", value);
            }
        }

        /// <summary>
        /// Stored text kept only as a value; nothing in this class builds or parses it.
        /// </summary>
        public string strMachineModelDataForReport
        {
            get
            {
                return regKeyData.GetValue("Machine Model Data For Report", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Machine Model Data For Report", value);
            }
        }


        /// <summary>
        /// Piston area kept as text, not a number, with an empty default; any parsing is left to
        /// callers.
        /// </summary>
        public string PistonArea
        {
            get
            {
                return regKeyData.GetValue("Piston Area", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Piston Area", value);
            }
        }

        /// <summary>
        /// Defaults to "in²"; REG_SZ values hold Unicode text, so the superscript character is
        /// stored and read back unchanged.
        /// </summary>
        public string PistonAreaUnit
        {
            get
            {
                return regKeyData.GetValue("Piston Area Unit", "in²").ToString();
            }

            set
            {
                regKeyData.SetValue("Piston Area Unit", value);
            }
        }

        public string strPistonAreaForReport
        {
            get
            {
                return regKeyData.GetValue("Piston Area For Report", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Piston Area For Report", value);
            }
        }

        /// <summary>
        /// The Unlisted values live under names separate from MachineModel, PistonArea and
        /// PistonAreaUnit, so writing one group leaves the other group's stored values in place.
        /// </summary>
        public string UnlistedMachineModel
        {
            get
            {
                return regKeyData.GetValue("Unlisted Machine Model", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Unlisted Machine Model", value);
            }
        }

        public string UnlistedPistonArea
        {
            get
            {
                return regKeyData.GetValue("Unlisted Piston Area", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Unlisted Piston Area", value);
            }
        }

        /// <summary>
        /// Shares the "in²" default with PistonAreaUnit but is stored under its own name.
        /// </summary>
        public string UnlistedPistonAreaUnit
        {
            get
            {
                return regKeyData.GetValue("Unlisted Piston Area Unit", "in²").ToString();
            }

            set
            {
                regKeyData.SetValue("Unlisted Piston Area Unit", value);
            }
        }

        /// <summary>
        /// Nothing here ties FusionType, FusionTypeInEnglish and FusionTypeInx together; each has
        /// its own setter, so a caller changing the selection must write each value it wants kept
        /// in step.
        /// </summary>
        public string FusionType
        {
            get
            {
                return regKeyData.GetValue("Fusion Type", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fusion Type", value);
            }
        }

        public string FusionTypeInEnglish
        {
            get
            {
                return regKeyData.GetValue("Fusion Type in English", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fusion Type in English", value);
            }
        }

        /// <summary>
        /// Index with default 0, stored apart from the FusionType text.
        /// </summary>
        public int FusionTypeInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fusion Type Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fusion Type Inx", value);
            }
        }

        /// <summary>
        /// Index with default 0; as with fusion type, the matching Specification texts are separate
        /// values.
        /// </summary>
        public int SpecificationInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Specification Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Specification Inx", value);
            }
        }

        public string Specification
        {
            get
            {
                return regKeyData.GetValue("Specification", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Specification", value);
            }
        }

        /// <summary>
        /// English text kept apart from Specification, with an empty default.
        /// </summary>
        public string SpecificationInEnglish
        {
            get
            {
                return regKeyData.GetValue("Specification in English", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Specification in English", value);
            }
        }

        /// <summary>
        /// Stored under the value name "Heater Temp", which differs from the property name;
        /// anything reading the registry directly must use that value name.
        /// </summary>
        public string MinSpecHeaterTemp
        {
            get
            {
                return regKeyData.GetValue("Heater Temp", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Heater Temp", value);
            }
        }

        /// <summary>
        /// The matching maximum is stored under "Heater Temp 2".
        /// </summary>
        public string MaxSpecHeaterTemp
        {
            get
            {
                return regKeyData.GetValue("Heater Temp 2", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Heater Temp 2", value);
            }
        }

        /// <summary>
        /// Integer, default 0, under "External Probe Temp"; unlike the two heater values above it
        /// is held as a number, not text.
        /// </summary>
        public int ExtProbeTemp
        {
            get
            {
                return (int) (regKeyData.GetValue("External Probe Temp", 0));
            }

            set
            {
                regKeyData.SetValue("External Probe Temp", value);
            }
        }

        /// <summary>
        /// One text value under "Eight Heater Temps"; the class does not split it, so any layout of
        /// the eight readings inside it is up to callers.
        /// </summary>
        public string HeaterTempEight
        {
            get
            {
                return regKeyData.GetValue("Eight Heater Temps", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Eight Heater Temps", value);
            }
        }

        /// <summary>
        /// Text value with an empty default.
        /// </summary>
        public string OperatorID
        {
            get
            {
                return regKeyData.GetValue("Operator ID", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Operator ID", value);
            }
        }

        /// <summary>
        /// Stored under the shorter value name "Job Num".
        /// </summary>
        public string JobNumber
        {
            get
            {
                return regKeyData.GetValue("Job Num", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Job Num", value);
            }
        }

        /// <summary>
        /// Defaults to 1, not 0, so the first read on a fresh key gives joint 1.
        /// </summary>
        public int JointNumber
        {
            get
            {
                return (int) (regKeyData.GetValue("Joint Num", 1));
            }

            set
            {
                regKeyData.SetValue("Joint Num", value);
            }
        }

        /// <summary>
        /// English form of the machine model, stored separately and written only by its own setter.
        /// </summary>
        public string MachineModelInEnglish
        {
            get
            {
                return regKeyData.GetValue("Machine Model in English", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Machine Model in English", value);
            }
        }

        /// <summary>
        /// Index with default 0, not linked to the PipeMaterial texts.
        /// </summary>
        public int MaterialInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Material Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Material Inx", value);
            }
        }

        /// <summary>
        /// Pipe material text; the English form and the unlisted material are separate values.
        /// </summary>
        public string PipeMaterial
        {
            get
            {
                return regKeyData.GetValue("Pipe Material", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Material", value);
            }
        }

        public string PipeMaterialInEnglish
        {
            get
            {
                return regKeyData.GetValue("Pipe Material in English", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Material in English", value);
            }
        }

        /// <summary>
        /// Empty default; kept apart from PipeMaterial so both can be held at once.
        /// </summary>
        public string UnlistedMaterial
        {
            get
            {
                return regKeyData.GetValue("Unlisted Material", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Unlisted Material", value);
            }
        }

        /// <summary>
        /// Text stored under "Pipe Data For Report"; this class does not compose it.
        /// </summary>
        public string strPipeDataForReport
        {
            get
            {
                return regKeyData.GetValue("Pipe Data For Report", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Data For Report", value);
            }
        }


        /// <summary>
        /// Index with default 0.
        /// </summary>
        public int FittingTypeInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fitting Type Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fitting Type Inx", value);
            }
        }

        /// <summary>
        /// Main fitting size kept as text with an empty default.
        /// </summary>
        public string FittingMainSize
        {
            get
            {
                return regKeyData.GetValue("Fitting Main Size","").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Main Size",value);
            }
        }

        /// <summary>
        /// Default is the text made of a double-quote character followed by " IPS"; the backslash
        /// in the literal only escapes the quote in C#.
        /// </summary>
        public string FittingMainUnit
        {
            get
            {
                return regKeyData.GetValue("Fitting Main Unit","\" IPS").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Main Unit",value);
            }
        }

        /// <summary>
        /// Outlet size, text, empty default, paired with the outlet unit below.
        /// </summary>
        public string FittingOutletSize
        {
            get
            {
                return regKeyData.GetValue("Fitting Outlet Size","").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Outlet Size",value);
            }
        }

        /// <summary>
        /// Same double-quote and IPS default as the main unit, stored under its own name.
        /// </summary>
        public string FittingOutletUnit
        {
            get
            {
                return regKeyData.GetValue("Fitting Outlet Unit","\" IPS").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Outlet Unit",value);
            }
        }

        /// <summary>
        /// Index with default 0.
        /// </summary>
        public int FittingBaseTypeInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fitting Base Type Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fitting Base Type Inx", value);
            }
        }

        /// <summary>
        /// One of the few flags that default to DWORD 1, so a fresh key reads true here while most
        /// other flags read false.
        /// </summary>
        public bool EnterForceFromFittingLabel
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Enter Force From Fitting Label", 1)) );
            }

            set
            {
                regKeyData.SetValue("Enter Force From Fitting Label", Convert.ToInt32(value));
            }
        }

        /// <summary>
        /// Pipe size text, empty default; PipeSizeUnit holds its unit separately.
        /// </summary>
        public string PipeSize
        {
            get
            {
                return regKeyData.GetValue("Pipe Size", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Size", value);
            }
        }

        /// <summary>
        /// Same double-quote and IPS default as the fitting units.
        /// </summary>
        public string PipeSizeUnit
        {
            get
            {
                return regKeyData.GetValue("Pipe Size Unit", "\" IPS").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Size Unit", value);
            }
        }

        /// <summary>
        /// Wall thickness text; its unit is held in WallThicknessUnit.
        /// </summary>
        public string WallThickness
        {
            get
            {
                return regKeyData.GetValue("Wall Thickness", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Wall Thickness", value);
            }
        }

        /// <summary>
        /// Defaults to "DR" when the value is missing.
        /// </summary>
        public string WallThicknessUnit
        {
            get
            {
                return regKeyData.GetValue("Wall Thickness Unit", "DR").ToString();
            }

            set
            {
                regKeyData.SetValue("Wall Thickness Unit", value);
            }
        }

        /// <summary>
        /// Defaults to the text "0" rather than empty, so a missing value reads as zero text.
        /// </summary>
        public string pipeAreaInInches
        {
            get
            {
                return regKeyData.GetValue("Pipe Area In Inches", "0").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Area In Inches", value);
            }
        }

        /// <summary>
        /// Value name matches the property name exactly, unlike most entries here; the default is
        /// "0".
        /// </summary>
        public string wallThicknessInMM
        {
            get
            {
                return regKeyData.GetValue("wallThicknessInMM", "0").ToString();
            }

            set
            {
                regKeyData.SetValue("wallThicknessInMM", value);
            }
        }

        /// <summary>
        /// Text value with a "0" default, stored under "OD in MM".
        /// </summary>
        public string ODinMM
        {
            get
            {
                return regKeyData.GetValue("OD in MM", "0").ToString();
            }

            set
            {
                regKeyData.SetValue("OD in MM", value);
            }
        }

        /// <summary>
        /// Integer, default 0, under "Dual Containment Pipe Type".
        /// </summary>
        public int DualContainmentPipeType
        {
            get
            {
                return (int) (regKeyData.GetValue("Dual Containment Pipe Type", 0));
            }

            set
            {
                regKeyData.SetValue("Dual Containment Pipe Type", value);
            }
        }

        /// <summary>
        /// The inner pipe values mirror the outer pipe set under "Inner" names with the same
        /// defaults, so the two pipes are stored independently.
        /// </summary>
        public string InnerPipeSize
        {
            get
            {
                return regKeyData.GetValue("Inner Pipe Size", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Inner Pipe Size", value);
            }
        }

        public string InnerPipeSizeUnit
        {
            get
            {
                return regKeyData.GetValue("Inner Pipe Size Unit", "\" IPS").ToString();
            }

            set
            {
                regKeyData.SetValue("Inner Pipe Size Unit", value);
            }
        }

        /// <summary>
        /// Inner wall thickness text, with its unit defaulting to "DR" below.
        /// </summary>
        public string InnerWallThickness
        {
            get
            {
                return regKeyData.GetValue("Inner Wall Thickness", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Inner Wall Thickness", value);
            }
        }

        public string InnerWallThicknessUnit
        {
            get
            {
                return regKeyData.GetValue("Inner Wall Thickness Unit", "DR").ToString();
            }

            set
            {
                regKeyData.SetValue("Inner Wall Thickness Unit", value);
            }
        }

        /// <summary>
        /// Index read by PressureUnitText, default 0.
        /// </summary>
        public int PressureUnitInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Pressure Unit Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Pressure Unit Inx", value);
            }
        }

        /// <summary>
        /// Has no setter and stores nothing; it maps the stored index to a label. The default label
        /// shares case 0, so any index outside 1 to 3 also yields "psi"; for example 2 gives
        /// "kg/cm²" and 7 gives "psi".
        /// </summary>
        public string PressureUnitText
        {
            get
            {
                switch( PressureUnitInx )
                {
                    case 0: default: return "psi";
                    case 1: return "bar";
                    case 2: return "kg/cm²";
                    case 3: return "MPa";
                }
            }
        }


        /// <summary>
        /// Index read by TempUnitText, default 0.
        /// </summary>
        public int TempUnitInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Temp Unit Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Temp Unit Inx", value);
            }
        }

        /// <summary>
        /// Has no setter; index 1 gives "°C", and 0 or any other value, such as 5, falls to "°F".
        /// </summary>
        public string TempUnitText
        {
            get
            {
                switch( TempUnitInx )
                {
                    case 0: default: return "°F";
                    case 1: return "°C";
                }
            }
        }

        /// <summary>
        /// Defaults to 75 rather than 0 when the value is missing.
        /// </summary>
        public int ASTM_IFPpsi
        {
            get
            {
                return (int) (regKeyData.GetValue("ASTM IFP", 75));
            }

            set
            {
                regKeyData.SetValue("ASTM IFP", value);
            }
        }

        /// <summary>
        /// The four IF pressure texts, one for each phase, are stored under names apart from the
        /// four "IFP psi" values below; setting one group does not touch the other.
        /// </summary>
        public string BeadIFpressure
        {
            get
            {
                return regKeyData.GetValue("Bead IF Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Bead IF Pressure", value);
            }
        }

        public string SoakIFpressure
        {
            get
            {
                return regKeyData.GetValue("Soak IF Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Soak IF Pressure", value);
            }
        }

        public string FuseIFpressure
        {
            get
            {
                return regKeyData.GetValue("Fuse IF Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse IF Pressure", value);
            }
        }

        public string CoolIFpressure
        {
            get
            {
                return regKeyData.GetValue("Cool IF Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Cool IF Pressure", value);
            }
        }

        /// <summary>
        /// Stored as text, empty default, under "Bead IFP psi".
        /// </summary>
        public string BeadIFPpsi
        {
            get
            {
                return regKeyData.GetValue("Bead IFP psi", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Bead IFP psi", value);
            }
        }

        public string SoakIFPpsi
        {
            get
            {
                return regKeyData.GetValue("Soak IFP psi", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Soak IFP psi", value);
            }
        }

        public string FuseIFPpsi
        {
            get
            {
                return regKeyData.GetValue("Fuse IFP psi", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse IFP psi", value);
            }
        }

        public string CoolIFPpsi
        {
            get
            {
                return regKeyData.GetValue("Cool IFP psi", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Cool IFP psi", value);
            }
        }

        /// <summary>
        /// Recorded pressures, one text value per phase, each with an empty default.
        /// </summary>
        public string RecBeadpressure
        {
            get
            {
                return regKeyData.GetValue("Rec Bead Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Bead Pressure", value);
            }
        }

        public string RecSoakpressure
        {
            get
            {
                return regKeyData.GetValue("Rec Soak Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Soak Pressure", value);
            }
        }

        public string RecFusepressure
        {
            get
            {
                return regKeyData.GetValue("Rec Fuse Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Fuse Pressure", value);
            }
        }

        public string RecCoolpressure
        {
            get
            {
                return regKeyData.GetValue("Rec Cool Pressure", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Cool Pressure", value);
            }
        }

        /// <summary>
        /// Recorded times are text; the hyphen in this value name and the slash in "Rec Open/Close
        /// Time" are ordinary characters in a registry value name.
        /// </summary>
        public string RecBeadTime
        {
            get
            {
                return regKeyData.GetValue("Rec Bead-up Time", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Bead-up Time", value);
            }
        }

        public string RecSoakTime
        {
            get
            {
                return regKeyData.GetValue("Rec Soak Time", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Soak Time", value);
            }
        }

        /// <summary>
        /// Text value with an empty default, stored between the soak and fuse times.
        /// </summary>
        public string RecOpenCloseTime
        {
            get
            {
                return regKeyData.GetValue("Rec Open/Close Time", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Open/Close Time", value);
            }
        }

        public string RecFuseTime
        {
            get
            {
                return regKeyData.GetValue("Rec Fuse Time", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Fuse Time", value);
            }
        }

        public string RecCoolTime
        {
            get
            {
                return regKeyData.GetValue("Rec Cool Time", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Rec Cool Time", value);
            }
        }

        /// <summary>
        /// Notes and AppendedNotes are separate values; setting one leaves the other as it was.
        /// </summary>
        public string Notes
        {
            get
            {
                return regKeyData.GetValue("Notes","").ToString();
            }

            set
            {
                regKeyData.SetValue("Notes",value);
            }
        }

        public string AppendedNotes
        {
            get
            {
                return regKeyData.GetValue("Appended Notes", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Appended Notes", value);
            }
        }


        /// <summary>
        /// Stored under the longer name "Fitting Base Hold Diameter".
        /// </summary>
        public string FittingBHD
        {
            get
            {
                return regKeyData.GetValue("Fitting Base Hold Diameter", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Base Hold Diameter", value);
            }
        }


        /// <summary>
        /// Fitting base length, text, empty default.
        /// </summary>
        public string FittingBaseLen
        {
            get
            {
                return regKeyData.GetValue("Fitting Base Length", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Base Length", value);
            }
        }


        /// <summary>
        /// Fitting base width, text, empty default.
        /// </summary>
        public string FittingBaseWidth
        {
            get
            {
                return regKeyData.GetValue("Fitting Base Width", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Base Width", value);
            }
        }


        /// <summary>
        /// Fitting outside diameter, text, empty default.
        /// </summary>
        public string FittingOD
        {
            get
            {
                return regKeyData.GetValue("Fitting OD", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting OD", value);
            }
        }


        /// <summary>
        /// Stored under "Fitting Wall Thickness".
        /// </summary>
        public string FittingWT
        {
            get
            {
                return regKeyData.GetValue("Fitting Wall Thickness", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fitting Wall Thickness", value);
            }
        }


        /// <summary>
        /// Defaults to DWORD 1, so a fresh key reads true; it is stored as 0 or 1 like the other
        /// Convert.ToInt32 flags.
        /// </summary>
        public bool FittingInches
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Fitting Diamensions Unit in inches", 1)) );
            }

            set
            {
                regKeyData.SetValue("Fitting Diamensions Unit in inches", Convert.ToInt32(value));
            }
        }


        /// <summary>
        /// The min and max values for the four phases are plain DWORDs defaulting to 0; the setters
        /// store whatever they are given, so min not above max holds only if callers keep it.
        /// </summary>
        public int MaxBeadPressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Max Bead Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Max Bead Pressure in PSI", value);
            }
        }

        public int MinBeadPressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Min Bead Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Min Bead Pressure in PSI", value);
            }
        }

        public int MaxSoakPressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Max Soak Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Max Soak Pressure in PSI", value);
            }
        }

        public int MinSoakPressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Min Soak Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Min Soak Pressure in PSI", value);
            }
        }

        /// <summary>
        /// Max fuse pressure in psi, integer, default 0.
        /// </summary>
        public int MaxFusePressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Max Fuse Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Max Fuse Pressure in PSI", value);
            }
        }

        public int MinFusePressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Min Fuse Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Min Fuse Pressure in PSI", value);
            }
        }

        public int MaxCoolPressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Max Cool Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Max Cool Pressure in PSI", value);
            }
        }

        /// <summary>
        /// Min cool pressure in psi, integer, default 0.
        /// </summary>
        public int MinCoolPressurePSI
        {
            get
            {
                return (int) (regKeyData.GetValue("Min Cool Pressure in PSI", 0));
            }

            set
            {
                regKeyData.SetValue("Min Cool Pressure in PSI", value);
            }
        }


        /// <summary>
        /// Miter angle kept as text with an empty default.
        /// </summary>
        public string MiterAngle
        {
            get
            {
                return regKeyData.GetValue("Miter Angle", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Miter Angle", value);
            }
        }

        /// <summary>
        /// Flag stored as 0 or 1, default false.
        /// </summary>
        public bool bForFirstWyeJoint
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("For first wye joint", 0)) );
            }

            set
            {
                regKeyData.SetValue("For first wye joint", Convert.ToInt32(value));
            }
        }


        /// <summary>
        /// Flag stored as 0 or 1, default false.
        /// </summary>
        public bool bUseAngleForMiterCalculation
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Use Angle For Miter Calculation", 0)) );
            }

            set
            {
                regKeyData.SetValue("Use Angle For Miter Calculation", Convert.ToInt32(value));
            }
        }


        /// <summary>
        /// Stored under the shorter name "Pipe Area Per Miter Angle".
        /// </summary>
        public string PipeAreaInInchesSqPerMiterAngle
        {
            get
            {
                return regKeyData.GetValue("Pipe Area Per Miter Angle", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Pipe Area Per Miter Angle", value);
            }
        }

        /// <summary>
        /// Unlike the flags above, the setter passes the bool straight to SetValue, which stores it
        /// as the REG_SZ text "True" or "False"; Convert.ToBoolean parses that text on read, and
        /// the int default 0 still gives false on a fresh key.
        /// </summary>
        public bool bMultipleTemperaturePoints
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Do Multiple Temperature points", 0)) );
            }

            set
            {
                regKeyData.SetValue("Do Multiple Temperature points", value);
            }
        }


        /// <summary>
        /// Text value with an empty default.
        /// </summary>
        public string VaultUserName
        {
            get
            {
                return regKeyData.GetValue("Vault User Name", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Vault User Name", value);
            }

        }

        /// <summary>
        /// Stored as REG_BINARY; when the value is missing, the default null passes through the
        /// cast, so the getter can return null and callers must allow for it. A null value given to
        /// the setter makes SetValue throw.
        /// </summary>
        public byte[] VaultPassword
        {
            get
            {
                return (byte[])regKeyData.GetValue("Vault Password", null);
            }

            set
            {
                regKeyData.SetValue("Vault Password", value, RegistryValueKind.Binary);
            }
        }

        /// <summary>
        /// Has no setter, so this class never writes it; a missing value reads as empty text.
        /// </summary>
        public string VaultURL
        {
            get
            {
                return regKeyData.GetValue("Vault URL", "").ToString();
            }
        }

        /// <summary>
        /// Read-only like VaultURL, with an empty default.
        /// </summary>
        public string UpdateURL
        {
            get
            {
                return regKeyData.GetValue("Update URL", "").ToString();
            }
        }

        /// <summary>
        /// The setter stores the bool as "True" or "False" text, as bMultipleTemperaturePoints
        /// does, and the getter parses it back.
        /// </summary>
        public bool bSwitchOnWiFi
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Switch On WiFi", 0)) );
            }

            set
            {
                regKeyData.SetValue("Switch On WiFi", value);
            }

        }

        /// <summary>
        /// Same text-stored flag pattern as bSwitchOnWiFi, default false.
        /// </summary>
        public bool bSwitchOnPhone
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Switch On Phone", 0)) );
            }

            set
            {
                regKeyData.SetValue("Switch On Phone", value);
            }

        }


        /// <summary>
        /// Text with a "0" default, under "OD in inches For TR33".
        /// </summary>
        public string ODinchesForTR33
        {
            get
            {
                return regKeyData.GetValue("OD in inches For TR33", "0").ToString();
            }

            set
            {
                regKeyData.SetValue("OD in inches For TR33", value);
            }
        }

        /// <summary>
        /// The Fuse To values repeat the main pipe's material, size, unit and wall settings under
        /// their own names and defaults, so the second pipe is stored apart from the first.
        /// </summary>
        public string FuseToPipeMaterial
        {
            get
            {
                return regKeyData.GetValue("Fuse To Pipe Material", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Pipe Material", value);
            }
        }

        public int FuseToMaterialInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fuse To Material Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fuse To Material Inx", value);
            }
        }

        public string FuseToPipeSize
        {
            get
            {
                return regKeyData.GetValue("Fuse To Pipe Size", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Pipe Size", value);
            }
        }

        /// <summary>
        /// Index for the fuse-to pipe size value, default 0.
        /// </summary>
        public int FuseToPipeSizeValueInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fuse To Pipe Size Value Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fuse To Pipe Size Value Inx", value);
            }
        }

        /// <summary>
        /// Same double-quote and IPS default as PipeSizeUnit.
        /// </summary>
        public string FuseToPipeSizeUnit
        {
            get
            {
                return regKeyData.GetValue("Fuse To Pipe Size Unit", "\" IPS").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Pipe Size Unit", value);
            }
        }

        /// <summary>
        /// Index for the fuse-to size unit, kept apart from the unit text above.
        /// </summary>
        public int FuseToPipeSizeUnitInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fuse To Pipe Size Unit Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fuse To Pipe Size Unit Inx", value);
            }
        }

        /// <summary>
        /// Index for the fuse-to wall thickness unit, default 0.
        /// </summary>
        public int FuseToWTunitInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fuse To WT Unit Inx", 0));
            }

            set
            {
                regKeyData.SetValue("Fuse To WT Unit Inx", value);
            }
        }

        public string FuseToUnlistedMaterial
        {
            get
            {
                return regKeyData.GetValue("Fuse To Unlisted Material", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Unlisted Material", value);
            }
        }

        public string FuseToWallThickness
        {
            get
            {
                return regKeyData.GetValue("Fuse To Wall Thickness", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Wall Thickness", value);
            }
        }

        /// <summary>
        /// Defaults to "DR", matching WallThicknessUnit.
        /// </summary>
        public string FuseToWallThicknessUnit
        {
            get
            {
                return regKeyData.GetValue("Fuse To Wall Thickness Unit", "DR").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Wall Thickness Unit", value);
            }
        }

        /// <summary>
        /// The only index here that defaults to -1, so a fresh key can be told apart from a stored
        /// selection of 0.
        /// </summary>
        public int FuseToTypeInx
        {
            get
            {
                return (int) (regKeyData.GetValue("Fuse To Type Inx", -1));
            }

            set
            {
                regKeyData.SetValue("Fuse To Type Inx", value);
            }
        }

        /// <summary>
        /// Text value with an empty default, stored under "AlreTix ID".
        /// </summary>
        public string AlreTixID
        {
            get
            {
                return regKeyData.GetValue("AlreTix ID", "").ToString();
            }

            set
            {
                regKeyData.SetValue("AlreTix ID", value);
            }
        }

        /// <summary>
        /// Report text for the fuse-to pipe, separate from strPipeDataForReport.
        /// </summary>
        public string strFuseToPipeDataForReport
        {
            get
            {
                return regKeyData.GetValue("Fuse To Pipe Data For Report", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Pipe Data For Report", value);
            }
        }

        /// <summary>
        /// Text form kept apart from FuseToTypeInx; neither setter updates the other.
        /// </summary>
        public string strFuseToType
        {
            get
            {
                return regKeyData.GetValue("Fuse To Type String", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Fuse To Type String", value);
            }
        }

        /// <summary>
        /// Integer, default 0.
        /// </summary>
        public int TR33SecondsPerInchOD
        {
            get
            {
                return (int) (regKeyData.GetValue("TR33 Seconds Per Inch OD", 0));
            }

            set
            {
                regKeyData.SetValue("TR33 Seconds Per Inch OD", value);
            }
        }

        /// <summary>
        /// The scanned barcode text and the serial number text are stored under separate names for
        /// both the carriage and the machine, so each pair can hold different contents.
        /// </summary>
        public string strCarriageSNbarcode
        {
            get
            {
                return regKeyData.GetValue("Carriage SN barcode", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Carriage SN barcode", value);
            }
        }

        public string strCarriageSerialNumber
        {
            get
            {
                return regKeyData.GetValue("Carriage serial number", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Carriage serial number", value);
            }
        }

        public string strMachineSNbarcode
        {
            get
            {
                return regKeyData.GetValue("Machine serial number barcode", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Machine serial number barcode", value);
            }
        }

        public string strMachineSerialNumber
        {
            get
            {
                return regKeyData.GetValue("Machine serial number", "").ToString();
            }

            set
            {
                regKeyData.SetValue("Machine serial number", value);
            }
        }


        /// <summary>
        /// Stored as "True" or "False" text like the other bool-through setters; a missing value
        /// reads false.
        /// </summary>
        public bool bCalibrationReminderOff
        {
            get
            {
                return ( Convert.ToBoolean(regKeyData.GetValue("Calibration Reminder Off", 0)) );
            }

            set
            {
                regKeyData.SetValue("Calibration Reminder Off", value);
            }
        }
    }
}
