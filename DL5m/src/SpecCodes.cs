/*
 * Names that FormMachine and FormLogging use for the fusion type and specification code kept in
 * FormDL5.appRegistry.FusionTypeSpecCode. Every value is a code of FusionCalc.eFusionTypeAndSpecCode,
 * which FormPrepare, FormDL5.GetPipeParameters and FormReport also follow.
 */
namespace DL5m
{
    enum specCode
    {
        iASTM = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ASTM_F2620,
        iISO_Type1 = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP,
        iISO_Type2 = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_LOW_IP,
        iISO_Type3 = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_DUAL_LOW_IP,
        iGIS = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_GIS_PL2_3,
        iProfuse = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_PROFUSE,
        iWIS = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_WIS_04_32_08,
        iDVS1_PE = (int)FusionCalc.eFusionTypeAndSpecCode.DVS_2207_1,
        iDVS11_PP = (int)FusionCalc.eFusionTypeAndSpecCode.DVS_2207_11,
        iDSINF_PE = (int)FusionCalc.eFusionTypeAndSpecCode.DS_INF_70_2_PE_HD,
        iDSINF_PP = (int)FusionCalc.eFusionTypeAndSpecCode.DS_INF_70_2_PP,
        iUnspecified = (int)FusionCalc.eFusionTypeAndSpecCode.OTHER,
        iSidewall = (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL,                // FormFitting, FormParameters
        iDualContainment = (int)FusionCalc.eFusionTypeAndSpecCode.DUAL_CONTAINMENT, // outer, then inner pipe
        iMiter = (int)FusionCalc.eFusionTypeAndSpecCode.MITER                       // FormPipeButt's Miter button
    }

    /// <summary>
    /// FormLogging's screen follows FormPrepare's: PEXPIPE is the code that adds the bead line
    /// (FormPrepare's code 1), and the other four are the codes whose FormPrepare screen hides
    /// the time column and the open/close time.
    /// </summary>
    static class BaseFusionType
    {
        public const int PEXPIPE = (int)FusionCalc.eFusionTypeAndSpecCode.BUTT_ISO21307_SINGLE_HIGH_IP;
        public const int HDPE_ASTM_TI = (int)FusionCalc.eFusionTypeAndSpecCode.SIDEWALL;
        public const int PVDF = (int)FusionCalc.eFusionTypeAndSpecCode.DUAL_CONTAINMENT;
        public const int HDPE_IF_ERIKS = (int)FusionCalc.eFusionTypeAndSpecCode.OTHER;
        public const int HDPE_EF_ERIKS = (int)FusionCalc.eFusionTypeAndSpecCode.MITER;
    }
}
