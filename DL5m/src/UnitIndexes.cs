/*
 * Names the unit indices stored in FormDL5.appRegistry.PressureUnitInx and TempUnitInx, in the
 * order that AppRegistry.PressureUnitText and TempUnitText decode them, and the FormTools
 * selection that its timer runs.
 */
namespace DL5m
{
    enum UserPressureUnitIndexes
    {
        Psi = 0,
        Bar = 1,
        Kg_Cm2 = 2,
        MPa = 3
    }

    enum UserTempUnitIndexes
    {
        DegreesF = 0,
        DegreesC = 1
    }

    // A manual machine reads force: lbf in the psi slot, N in the others
    enum UNIT_TYPE
    {
        LBF = (int)UserPressureUnitIndexes.Psi
    }

    enum SelectionIndex
    {
        UpdareSoftware,
        CopyReportFiles
    }
}
