/*
 * Saves the measurement task's parameters into an INI file in one of two layouts. Each method
 * builds an INIClass on the given path and writes key/value pairs section by section. SaveParamV1
 * writes the full set: project, site, instrument, system configuration, screen filters, intensity
 * settings and the device command string. SaveParamV2 writes a shorter layout: version and serial
 * data in the first section, then site details, then the command string. Both read state held on
 * this task and on the static IFlowSys, and both return false on any exception instead of
 * throwing.
 */
namespace FCollector.Functions;

using System;
using System.Security;
using HCollector.FunctionClass;
using System.IO;
using FCollector.DataStruct;
using static FCollector.DataStruct.IFlowSys;
using System.Windows.Forms;

public partial class iFlowTask
{
    /// <summary>
    /// Writes the full parameter layout to filePath and returns true when every write completed, or
    /// false as soon as any step throws. It has one side effect on this task: the SystemConfig
    /// offsets and heading are overwritten before being saved. Because the method is virtual, a
    /// subclass can replace the layout.
    /// </summary>
    public virtual bool SaveParamV1(string filePath)
    {
        try
        {
            // SetDate holds the current INI section name; each block below reassigns it before
            // writing that section's keys.
            string CurDate = "", SetDate = "";
            DateTime dateTime = DateTime.Now;//对时时间
            string CMDs = "";
            string[] cmds;
            int i;
            string cmd;
            INIClass IniFile = new INIClass(filePath);

            // The TestTime section records when the file was saved. interval is written as an
            // empty value and CurDate as local time in yyyy-MM-dd HH:mm:ss form.
            SetDate = "TestTime";
            IniFile.IniWriteValue(SetDate, "interval", "");
            CurDate = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
            IniFile.IniWriteValue(SetDate, "CurDate", CurDate);

            SetDate = "ProjectInfo";
            IniFile.IniWriteValue(SetDate, "ProjectNumber", this.projectInfo.ProjectNumber);
            IniFile.IniWriteValue(SetDate, "ProjectName", this.projectInfo.ProjectName);
            IniFile.IniWriteValue(SetDate, "ProjectTask", this.projectInfo.ProjectTask);
            IniFile.IniWriteValue(SetDate, "ClientName", this.projectInfo.ClientName);

            // Several keys differ from the property they hold, e.g. County comes from Conty and
            // MeasueTime from MeasureDate, so a reader of the file must use the key names written
            // here. Weather and Wind are taken from measureEnvironment but stored in this section.
            SetDate = "MeasureSiteInfo";
            IniFile.IniWriteValue(SetDate, "BOATNUM", this.measureSiteInfo.BoatNum);
            IniFile.IniWriteValue(SetDate, "InstallationMethod", this.measureSiteInfo.InstallationMethod);
            IniFile.IniWriteValue(SetDate, "City", this.measureSiteInfo.City);
            IniFile.IniWriteValue(SetDate, "CompassType", this.measureSiteInfo.CompassType);
            IniFile.IniWriteValue(SetDate, "County", this.measureSiteInfo.Conty);
            IniFile.IniWriteValue(SetDate, "MeasueTime", this.measureSiteInfo.MeasureDate);
            IniFile.IniWriteValue(SetDate, "MeasureNum", this.measureSiteInfo.MeasureNum);
            IniFile.IniWriteValue(SetDate, "MeasureParty", this.measureSiteInfo.MeasureParty);
            IniFile.IniWriteValue(SetDate, "Province", this.measureSiteInfo.Province);
            IniFile.IniWriteValue(SetDate, "MeasureLocation", this.measureSiteInfo.MeasureLocation);
            IniFile.IniWriteValue(SetDate, "SiteName", IFlowSys.IFowTask.measureSiteInfo.SiteName);
            IniFile.IniWriteValue(SetDate, "SiteNumber", this.measureSiteInfo.SiteNumber);
            IniFile.IniWriteValue(SetDate, "StaffNum", this.measureSiteInfo.StaffNum);
            IniFile.IniWriteValue(SetDate, "Weather", this.measureEnvironment.Weather);
            IniFile.IniWriteValue(SetDate, "Wind", this.measureEnvironment.Wind);
            IniFile.IniWriteValue(SetDate, "RiverName", this.measureSiteInfo.RiverName);
            IniFile.IniWriteValue(SetDate, "WaterSystem", this.measureSiteInfo.WaterSystem);
            IniFile.IniWriteValue(SetDate, "Note", this.measureSiteInfo.Note);
            IniFile.IniWriteValue(SetDate, "MeasureUnit", this.measureSiteInfo.MeasureUnit);
            IniFile.IniWriteValue(SetDate, "AffiliationUnit", this.measureSiteInfo.AffiliationUnit);
            IniFile.IniWriteValue(SetDate, "Country", this.measureSiteInfo.Country);

            SetDate = "MeasureInstrument";
            IniFile.IniWriteValue(SetDate, "CompassType", this.measureInstrument.CompassType);
            IniFile.IniWriteValue(SetDate, "DepthMeterType", this.measureInstrument.DepthType);
            IniFile.IniWriteValue(SetDate, "FirmVersion", this.measureInstrument.FirmVersion);
            IniFile.IniWriteValue(SetDate, "GPSType", this.measureInstrument.GPSType);
            IniFile.IniWriteValue(SetDate, "SerialNumber", this.measureInstrument.SerialNum);
            IniFile.IniWriteValue(SetDate, "SoftVersion", this.measureInstrument.SoftVersion);
            IniFile.IniWriteValue(SetDate, "SystemType", this.measureInstrument.SystemType);

            SetDate = "SystemConfig";
            // These three assignments copy the current offset and heading angle into
            // meaSystemConfig as strings, so the X_Offset, Y_Offset and EAheading writes at the
            // end of this section save current values. They must run before those writes, and the
            // new values stay on the object after the method returns.
            this.meaSystemConfig.X_Offset = Offset.x_offset.ToString();
            this.meaSystemConfig.Y_Offset = Offset.y_offset.ToString();
            this.meaSystemConfig.EAheading = EAAngle.ToString();
            // The file's key names differ from the property names here: DepthHeight holds
            // DepthOffset, BlindZone holds BlindZoneDistance, CanBWS holds FuzzySpeed, WaterPC and
            // GroundPC hold the pulse counts, and DepthNums holds FifthBeamNumber.
            IniFile.IniWriteValue(SetDate, "ADCPDepth", this.meaSystemConfig.ADCPDepth);
            IniFile.IniWriteValue(SetDate, "CompassOffset", this.meaSystemConfig.CompassOffSet);
            IniFile.IniWriteValue(SetDate, "Coordinate", this.meaSystemConfig.Coordinate);
            IniFile.IniWriteValue(SetDate, "Declination", this.meaSystemConfig.Declination);
            IniFile.IniWriteValue(SetDate, "Depthmeter", this.meaSystemConfig.DepthMeter);
            IniFile.IniWriteValue(SetDate, "DepthHeight", this.meaSystemConfig.DepthOffset);
            IniFile.IniWriteValue(SetDate, "DepthRatio", this.meaSystemConfig.DepthRatio);
            IniFile.IniWriteValue(SetDate, "EComFlag", this.meaSystemConfig.EComFlag);
            IniFile.IniWriteValue(SetDate, "ExterHeading", this.meaSystemConfig.ExterHeading);
            IniFile.IniWriteValue(SetDate, "GPSMethod", this.meaSystemConfig.GPSMethod);
            IniFile.IniWriteValue(SetDate, "GPSDelayTime", this.meaSystemConfig.GPSTimeDelay);
            IniFile.IniWriteValue(SetDate, "NorthDirect", this.meaSystemConfig.NorthDirect);
            IniFile.IniWriteValue(SetDate, "BlindZone", this.meaSystemConfig.BlindZoneDistance);
            IniFile.IniWriteValue(SetDate, "CeilNum", this.meaSystemConfig.CeilNum);
            IniFile.IniWriteValue(SetDate, "CeilSize", this.meaSystemConfig.CeilSize);
            IniFile.IniWriteValue(SetDate, "CanBWS", this.meaSystemConfig.FuzzySpeed);
            IniFile.IniWriteValue(SetDate, "WaterPC", this.meaSystemConfig.NumberOfWaterPulses);
            IniFile.IniWriteValue(SetDate, "GroundPC", this.meaSystemConfig.NumberOfGroundPulses);
            IniFile.IniWriteValue(SetDate, "DepthNums", this.meaSystemConfig.FifthBeamNumber);
            IniFile.IniWriteValue(SetDate, "SoundVelocity", this.meaSystemConfig.SoundVelocity);
            IniFile.IniWriteValue(SetDate, "X_Offset", this.meaSystemConfig.X_Offset);
            IniFile.IniWriteValue(SetDate, "Y_Offset", this.meaSystemConfig.Y_Offset);
            IniFile.IniWriteValue(SetDate, "EAheading", this.meaSystemConfig.EAheading);

            SetDate = "ScreenConfig";
            // CurDepSet stores BottomError and DepthFilter stores DepthFliter, so the key and
            // property names do not match in this section.
            IniFile.IniWriteValue(SetDate, "Bottom3Beams", this.meaScreenConfig.Bottom3Beams);
            IniFile.IniWriteValue(SetDate, "CurDepSet", this.meaScreenConfig.BottomError);
            IniFile.IniWriteValue(SetDate, "BottomLineType", this.meaScreenConfig.BottomLineType);
            IniFile.IniWriteValue(SetDate, "BottomUp", this.meaScreenConfig.BottomUp);
            IniFile.IniWriteValue(SetDate, "BtmFltrDep", this.meaScreenConfig.BtmFltrDep);
            IniFile.IniWriteValue(SetDate, "DepthFilter", this.meaScreenConfig.DepthFliter);
            IniFile.IniWriteValue(SetDate, "FishStr", this.meaScreenConfig.FishStr);
            IniFile.IniWriteValue(SetDate, "IsEstimate", this.meaScreenConfig.IsEstimate);
            IniFile.IniWriteValue(SetDate, "Water3Beams", this.meaScreenConfig.Water3Beams);
            IniFile.IniWriteValue(SetDate, "WaterError", this.meaScreenConfig.WaterError);
            IniFile.IniWriteValue(SetDate, "WaterUp", this.meaScreenConfig.WaterUp);
            IniFile.IniWriteValue(SetDate, "WeighDepth", this.meaScreenConfig.WeighDepth);

            SetDate = "MeaInten";
            // IntenZero stores Intenscale; the other three keys match their properties apart from
            // letter case.
            IniFile.IniWriteValue(SetDate, "AbsorbCoeff", this.meaIntensity.Absorbcoeff);
            IniFile.IniWriteValue(SetDate, "BackScatter", this.meaIntensity.Backscatter);
            IniFile.IniWriteValue(SetDate, "IntenZero", this.meaIntensity.Intenscale);
            IniFile.IniWriteValue(SetDate, "NearZone", this.meaIntensity.NearZone);

            // The command list is split on commas and rebuilt with a comma after every piece, so
            // the saved value always ends in a comma: "A,B" becomes "A,B," and an empty SendCMD
            // becomes ",". A null SendCMD makes Split throw, and the catch turns that into a false
            // return.
            SetDate = "DeviceCMD";
            CMDs = "";
            cmds = IFlowSys.SendCMD.Split(',');
            for (i = 0; i < cmds.Length; i++)
            {
                cmd = cmds[i];
                CMDs = CMDs + cmd + ",";
            }
            IniFile.IniWriteValue(SetDate, "SendCMD", CMDs);
        }
        catch
        {
            // Any exception, whether from the INI writes or the Split, ends up here. Sections
            // written before the failure are not removed by this method, so the file can hold a
            // partial save.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes the shorter parameter layout to filePath with the same true/false result as
    /// SaveParamV1. Unlike SaveParamV1 it does not change meaSystemConfig and saves no system,
    /// screen or intensity settings.
    /// </summary>
    public virtual bool SaveParamV2(string filePath)
    {
        try
        {
            string CurDate = "", SetDate = "";
            DateTime dateTime = DateTime.Now;//对时时间
            string CMDs = "";
            string[] cmds;
            int i;
            string cmd;
            INIClass IniFile = new INIClass(filePath);

            // As in SaveParamV1, TestTime gets an empty interval and the save time. Here it also
            // stays the active section for the project name, firmware, serial and software keys
            // that follow, because SetDate is not changed until MeasureInfo.
            SetDate = "TestTime";
            IniFile.IniWriteValue(SetDate, "interval", "");
            CurDate = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
            IniFile.IniWriteValue(SetDate, "CurDate", CurDate);

            //工程参数
            IniFile.IniWriteValue(SetDate, "ProjectName", Path.GetFileNameWithoutExtension(filePath));
            // The project name just written comes from the file name without directory or
            // extension, so saving to a path ending in run1.ini records run1. The version and
            // serial values come from the static IFlowSys, not from measureInstrument as in
            // SaveParamV1.
            IniFile.IniWriteValue(SetDate, "FirmVersion", IFlowSys.DSPSoftVersion);
            IniFile.IniWriteValue(SetDate, "SerialNumber", IFlowSys.SerialNum);
            IniFile.IniWriteValue(SetDate, "SoftVersion", IFlowSys.SoftwareVersion);

            // Site details go to a MeasureInfo section, while SaveParamV1 uses MeasureSiteInfo.
            // Weather and Wind are not saved in this layout.
            SetDate = "MeasureInfo";
            IniFile.IniWriteValue(SetDate, "SiteName", this.measureSiteInfo.SiteName);
            IniFile.IniWriteValue(SetDate, "SiteNumber", this.measureSiteInfo.SiteNumber);
            IniFile.IniWriteValue(SetDate, "RiverName", this.measureSiteInfo.RiverName);
            IniFile.IniWriteValue(SetDate, "MeasueTime", this.measureSiteInfo.MeasureDate);
            IniFile.IniWriteValue(SetDate, "MeasureNum", this.measureSiteInfo.MeasureNum);
            IniFile.IniWriteValue(SetDate, "MeasureParty", this.measureSiteInfo.MeasureParty);
            IniFile.IniWriteValue(SetDate, "Country", this.measureSiteInfo.Country);
            IniFile.IniWriteValue(SetDate, "Province", this.measureSiteInfo.Province);
            IniFile.IniWriteValue(SetDate, "City", this.measureSiteInfo.City);
            IniFile.IniWriteValue(SetDate, "County", this.measureSiteInfo.Conty);
            IniFile.IniWriteValue(SetDate, "AffiliationUnit", this.measureSiteInfo.AffiliationUnit);
            IniFile.IniWriteValue(SetDate, "MeasureUnit", this.measureSiteInfo.MeasureUnit);
            IniFile.IniWriteValue(SetDate, "StaffNum", this.measureSiteInfo.StaffNum);
            IniFile.IniWriteValue(SetDate, "InstallationMethod", this.measureSiteInfo.InstallationMethod);
            IniFile.IniWriteValue(SetDate, "BOATNUM", this.measureSiteInfo.BoatNum);
            IniFile.IniWriteValue(SetDate, "MeasureLocation", this.measureSiteInfo.MeasureLocation);
            IniFile.IniWriteValue(SetDate, "WaterSystem", this.measureSiteInfo.WaterSystem);
            IniFile.IniWriteValue(SetDate, "Note", this.measureSiteInfo.Note);

            // This is the same rebuild as in SaveParamV1: each comma-separated piece is written
            // with a trailing comma, so the saved value always ends with one, and a null SendCMD
            // leads to a false return.
            SetDate = "DeviceCMD";
            CMDs = "";
            cmds = IFlowSys.SendCMD.Split(',');
            for (i = 0; i < cmds.Length; i++)
            {
                cmd = cmds[i];
                CMDs = CMDs + cmd + ",";
            }
            IniFile.IniWriteValue(SetDate, "SendCMD", CMDs);
        }
        catch
        {
            // Any failure returns false; keys already written to the file are not rolled back
            // here.
            return false;
        }
        return true;
    }
}
