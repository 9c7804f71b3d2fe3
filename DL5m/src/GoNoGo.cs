using System;

namespace DL5m
{
  public class GoNoGo
  {
    public static string ReportCode = "    ";
    public static string strStatus = "";
    public static Int16 Status = 0;

    // Error codes
    public const Int16 InsufficientData = 0x0001;
    public const Int16 InsufficientBeadupTime = 0x0002;
    public const Int16 InsufficientHeatSoakTime = 0x0004;
    public const Int16 InsufficientFuseTime = 0x0008;
    public const Int16 InsufficientCoolTime = 0x0010;
    public const Int16 BeadupPressureOutOfRange = 0x0020;
    public const Int16 HeatSoakPressureOutOfRange = 0x0040;
    public const Int16 FusePressureOutOfRange = 0x0080;
    public const Int16 CoolPressureOutOfRange = 0x0100;
    public const Int16 ExceededOpenCloseTime = 0x0200;
    public const Int16 Allerrors = 0x03FF;

    private const int _SECONDS = 1000;

    private static int BeadupTimeStartMS;
    private static int BeadupTimeEndMS;
    private static int HeatSoakTimeStartMS;
    private static int HeatSoakTimeEndMS;
    private static int OpenCloseTimeStartMS;
    private static int OpenCloseTimeEndMS;
    private static int FuseTimeStartMS;
    private static int FuseTimeEndMS;
    private static int CoolTimeStartMS;
    private static int CoolTimeEndMS;
    private static int SoakCycleEndInx = 0;

    public static string GetStatus()
    {
      // all errors
      Status = Allerrors;

      if (FormReport.FrontEndTime > 5000 && FormDL5.JointReport.aListPressurePSI.Count > 5 && FormReport.FrontEndPlotStartInx > 2)
      {
        // data exists
        Status &= ~InsufficientData;

        // use integer for MS
        int t = FormReport.FrontEndTime;

        if (FormDL5.JointReport.bSpecRangesAvailable && FormDL5.JointReport.bUserShowSpecRanges)
        {
          BeadupTimeStartMS = t - (FormDL5.JointReport.MinSoakTimeInSeconds + FormDL5.JointReport.MinBeadTimeInSeconds + FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS;
          BeadupTimeEndMS = t - (FormDL5.JointReport.MinSoakTimeInSeconds + FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS;
          HeatSoakTimeStartMS = t - (FormDL5.JointReport.MinSoakTimeInSeconds + FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS;
          HeatSoakTimeEndMS = t - (FormDL5.JointReport.MaxOpenCloseTimeInSeconds / 2) * _SECONDS;
          OpenCloseTimeStartMS = t - FormDL5.JointReport.MaxOpenCloseTimeInSeconds * _SECONDS;
          OpenCloseTimeEndMS = OpenCloseTimeStartMS + FormDL5.JointReport.MaxOpenCloseTimeInSeconds * _SECONDS;
          FuseTimeStartMS = t;
          FuseTimeEndMS = FuseTimeStartMS + FormDL5.JointReport.MinFuseTimeInSeconds * _SECONDS;
          CoolTimeStartMS = t + FormDL5.JointReport.MinFuseTimeInSeconds * _SECONDS;
          CoolTimeEndMS = CoolTimeStartMS + FormDL5.JointReport.MinCoolTimeInSeconds * _SECONDS;

          CheckBeadupCycle();
          CheckHeatSoakCycle();
          CheckFuseCycle();
          CheckCoolCycle();
          CheckOpenCloseCycle();
        }
      }

      return StatusString(Status);
    }

    private static string StatusString(int StatusCode)
    {
      strStatus = "";
      ReportCode = "    ";

      if ((StatusCode & InsufficientData) != 0)
      {
        strStatus = FormDL5.GetDisplayText(287);
        ReportCode = " x1 ";
      }
      else if ((StatusCode & InsufficientBeadupTime) != 0)
      {
        strStatus = FormDL5.GetDisplayText(288);
        ReportCode = " x2 ";
      }
      else if ((StatusCode & InsufficientHeatSoakTime) != 0)
      {
        strStatus = FormDL5.GetDisplayText(289);
        ReportCode = " x3 ";
      }
      else if ((StatusCode & InsufficientFuseTime) != 0)
      {
        strStatus = FormDL5.GetDisplayText(290);
        ReportCode = " x4 ";
      }
      else if ((StatusCode & InsufficientCoolTime) != 0)
      {
        strStatus = FormDL5.GetDisplayText(291);
        ReportCode = " x5 ";
      }
      else if ((StatusCode & ExceededOpenCloseTime) != 0)
      {
        strStatus = FormDL5.GetDisplayText(292);
        ReportCode = " x6 ";
      }

      return strStatus;
    }

    private static void CheckBeadupCycle()
    {
      if (FormDL5.JointReport.MinBeadTimeInSeconds == 0)
      {
        Status &= ~InsufficientBeadupTime;
        Status &= ~BeadupPressureOutOfRange;
      }
    }

    private static void CheckHeatSoakCycle()
    {
      int HeatSoakStartTime = 0, HeatSoakEndTime = 0;

      SoakCycleEndInx = 0;
      if ((short)FormDL5.JointReport.aListPressurePSI[FormReport.FrontEndPlotStartInx] <= FormDL5.JointReport.MaxSoakPressurePSI)
      {
        // soak may occur before front end - scan forward to find last instant before 
        // rising towards soak pressury - otherwise it can be confused by a fuse or cool dip
        for (int i = FormReport.FrontEndPlotStartInx; i < FormDL5.JointReport.aListPressurePSI.Count - 1; ++i)
        {
          if ((short)FormDL5.JointReport.aListPressurePSI[i] <= FormDL5.JointReport.MaxSoakPressurePSI
              && (short)FormDL5.JointReport.aListPressurePSI[i + 1] > FormDL5.JointReport.MaxSoakPressurePSI)
          {
            // instant before the B to S transition
            HeatSoakEndTime = (int)FormDL5.JointReport.aListTimeMS[i];  // used for out of range detection
            SoakCycleEndInx = i;    // used for open/close limit detection
            break;
          }
        }
      }
      else
      {
        // soak after front end - scan backward from first value below the point to ignore the fuse or cool dip
        // after soak the pressure may rise with frost or other issues
        // so as soon as we find the pressure dips to the bottom level we stop looking
        for (int i = FormReport.FrontEndPlotStartInx; i > 2; --i)
        {
          if ((short)FormDL5.JointReport.aListPressurePSI[i] <= FormDL5.JointReport.MaxSoakPressurePSI
                && (short)FormDL5.JointReport.aListPressurePSI[i - 1] <= (short)FormDL5.JointReport.aListPressurePSI[i])
          {
            // instant before the B to S transition
            HeatSoakEndTime = (int)FormDL5.JointReport.aListTimeMS[i]; // used for out of range detection
            SoakCycleEndInx = i;    // used for open/close limit detection
            break;
          }
        }
      }

      // last check: did we find the end somewhere?
      if (HeatSoakEndTime > 0)
      {
        // scan back for start of B to S curve
        // This tolerance is 1 PSI to stop detecting initial pressure increase from ambient to valve close time
        // in case the user specified a height correction of say 0.3 PSI)
        for (int i = SoakCycleEndInx; i > 0; --i)
        {
          if ((short)FormDL5.JointReport.aListPressurePSI[i] > (FormDL5.JointReport.MaxSoakPressurePSI + 1))
          {
            HeatSoakStartTime = (int)FormDL5.JointReport.aListTimeMS[i];
            break;
          }
        }
      }

      // verify that heat soak cycle was sufficient
      if (HeatSoakStartTime > 0)
      {
        int SpecifiedHeatSoakTime = HeatSoakTimeEndMS - HeatSoakTimeStartMS;
        int ActualHeatSoakTime = HeatSoakEndTime - HeatSoakStartTime;
        // we need to verify that the test subject spent as much time in the heat soak range as desired
        // but we allow for one second less than that if reduced by the open/close time (it doesn't take away
        // from the heat soak range time, but it does from the difference between heat soak end and test end
        // in this case, HeatSoakTimeEndMS has already been reduced by the open-close so the heat soak has a full
        // minute in the B to S range, but the detected HeatSoakEndTime is one second earlier - unavoidable unless
        // the one second penalty has to be put into every spec range
        if (ActualHeatSoakTime >= (SpecifiedHeatSoakTime - _SECONDS))
        {
          Status &= ~InsufficientHeatSoakTime;
          Status &= ~HeatSoakPressureOutOfRange;
        }
      }
    }

    static void CheckOpenCloseCycle()
    {
      // direct from front to heat soak indicates no fuse/cool, so no open/close time
      // other wise if there is a switch over index and a last heat soak index, EACH switch over point should have taken 
      // less time to complete than the maximum allowed
      if ((SoakCycleEndInx > 0) && (FormReport.SwitchOverInx > 0))
      {
        int OpenCloseTime = (int)FormDL5.JointReport.aListTimeMS[FormReport.SwitchOverInx] - (int)FormDL5.JointReport.aListTimeMS[SoakCycleEndInx];
        if (OpenCloseTime <= (FormDL5.JointReport.MaxOpenCloseTimeInSeconds * _SECONDS))
        { // no Error!
          Status &= ~ExceededOpenCloseTime;
        }
      }
    }

    static void CheckFuseCycle()
    {
      if (FormDL5.JointReport.MinFuseTimeInSeconds == 0)
      { // no Error all pressure ranges and times are OK
        Status &= ~InsufficientFuseTime;
        Status &= ~FusePressureOutOfRange;
      }
      else
      {
        int FuseCycleStartTime = 0, FuseCycleEndTime = 0;

        // we must start looking after the switch over is completed
        // set a start marker at the first instant the fuse pressure is reached
        // and end marker at the first instant it falls back from the fuse range
        // with that we can compute the time spent in the fuse range an see if the spec is conformed to
        int i;
        for (i = FormReport.SwitchOverInx; i < FormDL5.JointReport.aListPressurePSI.Count; ++i)
        {
          int testPressurePSI = (short)FormDL5.JointReport.aListPressurePSI[i];
          if (testPressurePSI <= FormDL5.JointReport.MaxFusePressurePSI && testPressurePSI >= FormDL5.JointReport.MinFusePressurePSI)
          {
            FuseCycleStartTime = (int)FormDL5.JointReport.aListTimeMS[i];
            break;
          }
        }

        if (FuseCycleStartTime > 0 && i < FormDL5.JointReport.aListPressurePSI.Count - 1)
        {
          for (; i < FormDL5.JointReport.aListPressurePSI.Count; ++i)
          {
            int testPressurePSI = (short)FormDL5.JointReport.aListPressurePSI[i];
            if (testPressurePSI > FormDL5.JointReport.MaxFusePressurePSI || testPressurePSI < FormDL5.JointReport.MinFusePressurePSI && FuseCycleEndTime == 0)
            {
              FuseCycleEndTime = (int)FormDL5.JointReport.aListTimeMS[i];
              break;
            }
          }
          if (FuseCycleEndTime == 0 && i == FormDL5.JointReport.aListPressurePSI.Count)
          {
            FuseCycleEndTime = (int)FormDL5.JointReport.aListTimeMS[i-1];
          }
        }

        // last check: did we find the end somewhere?
        if (FuseCycleStartTime > 0 && FuseCycleEndTime > 0)
        {
          int SpecifiedFuseTime = FuseTimeEndMS - FuseTimeStartMS;
          int ActualFuseTime = FuseCycleEndTime - FuseCycleStartTime;
          // we need to verify that the test subject spent as much time in the fuse range as desired
          // but we allow for one second less than that if there was in initial pressure increase 
          if (ActualFuseTime >= (SpecifiedFuseTime - _SECONDS))
          { // no Error! all pressure ranges and times are OK
            Status &= ~InsufficientFuseTime;
            Status &= ~FusePressureOutOfRange;
          }
        }
      }
    }

    static void CheckCoolCycle()
    {
      if (FormDL5.JointReport.MinCoolTimeInSeconds == 0)
      {
        Status &= ~InsufficientCoolTime;
        Status &= ~CoolPressureOutOfRange;
      }
      else
      {
        if (FormDL5.JointReport.MinFuseTimeInSeconds == 0)
        { // fuse separated cool: we need to find the actual cool cycle
          // duplicated because it was too much trouble finding a general solution

          int CoolCycleStartTime = 0;
          int CoolCycleEndTime = 0;

          int i;
          for (i = FormReport.SwitchOverInx; i < FormDL5.JointReport.aListPressurePSI.Count; ++i)
          {
            int testPressurePSI = (short)FormDL5.JointReport.aListPressurePSI[i];
            if (testPressurePSI <= FormDL5.JointReport.MaxCoolPressurePSI && testPressurePSI >= FormDL5.JointReport.MinCoolPressurePSI)
            {
              CoolCycleStartTime = (int)FormDL5.JointReport.aListTimeMS[i];
              break;
            }
          }

          if (CoolCycleStartTime > 0 && i < FormDL5.JointReport.aListPressurePSI.Count - 1)
          {
            for (; i < FormDL5.JointReport.aListPressurePSI.Count; ++i)
            {
              int testPressurePSI = (short)FormDL5.JointReport.aListPressurePSI[i];
              if (testPressurePSI > FormDL5.JointReport.MaxCoolPressurePSI || testPressurePSI < FormDL5.JointReport.MinCoolPressurePSI && CoolCycleEndTime == 0)
              {
                CoolCycleEndTime = (int)FormDL5.JointReport.aListTimeMS[i];
                break;
              }
            }
            if (CoolCycleEndTime == 0 && i == FormDL5.JointReport.aListPressurePSI.Count)
            {
              CoolCycleEndTime = (int)FormDL5.JointReport.aListTimeMS[i-1];
            }
          }

          // last check: did we find the end somewhere?
          if (CoolCycleStartTime > 0 && CoolCycleEndTime > 0)
          {
            int SpecifiedCoolTime = CoolTimeEndMS - CoolTimeStartMS;
            int ActualCoolTime = CoolCycleEndTime - CoolCycleStartTime;
            // we need to verify that the test subject spent as much time in the cool range as desired
            // but we allow for one second less than that if there was in initial pressure increase 
            if (ActualCoolTime >= (SpecifiedCoolTime - _SECONDS))
            {
              Status &= ~InsufficientCoolTime;
              Status &= ~CoolPressureOutOfRange;
            }
          }
        }
      }
    }
  } // Class
} // Namespace
