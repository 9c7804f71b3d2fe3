/*
 * Names the display-text indices that FormMachine, FormSettings and FormGetDrag pass to
 * FormDL5.GetDisplayText and GetEnglishText. Each value is a position in the language tables
 * (Spanish.cs, Russian.cs and the others).
 */
namespace DL5m
{
    enum displayTextSrns
    {
        iMachine = 15,          // Machine
        iMachineID = 16,        // ID:
        iModel = 17,            // Model:
        iPistonArea = 18,       // Piston Area:
        iBack = 8,              // << Back
        iNext = 9,              // Next >>
        iUnlisted = 19,         // Unlisted
        iFusionType = 21,       // Fusion Type:
        iSpecification = 22,    // Specification:
        iButtFusion = 24,       // Butt Fusion
        iSidewallFusion = 25,   // Sidewall Fusion, FormDL5.GetPipeParameters code 7
        iDualContainment = 26,  // Dual Containment, as FormDL5.IsDualContainment reads it
        iMiter = 160,           // Miter, code 12
        iType1 = 28,            // Single High IP
        iType2 = 29,            // Single Low IP
        iType3 = 30,            // Dual Low IP
        iUnspecified = 154      // Other
    }

    enum UsersLanguageIndexes
    {
        SettingssTitle = 2,     // Settings
        Save = 3,
        Cancel = 4,
        Language = 5,
        AllowToggleToEnglish = 10,
        PressureUnits = 34,
        TemperatureUnits = 35,
        NoCalibReminders = 279  // Calibration Reminder, checked while the reminder is on
    }

    enum DisplayStringCode
    {
        THE_DRAG_TEXTID = 50,           // Drag Pressure
        BACK_CHOICE_TEXTID = 8,         // << Back
        SET_DRAG_TEXTID = 51,           // Set Drag
        TO_30PSI_TEXTID = 52,           // to  (default drag and unit follow)
        TO_DISPLAYED_TEXTID = 53,       // to Displayed
        MEASURE_FOR_DRAG_TEXTID = 54,   // Follow proper procedure ... "Set Drag: to 
        DEFAULTDRAG_TEXTID = 55,        // for default drag ... "Set Drag: to Displayed"
        SET_DEFAULT_DRAG_TEXTID = 278,  // ... tap "Set Drag" and "Next >>" (manual machines)
        RUN_UP_MODE_TEXTID = 9          // Next >>, the item that 278 names
    }
}
