/*
 * Builds a measurement XML document from template files and saves it to disk. CreateMeaStruct
 * starts a new document with a site block and four empty summary blocks; LoadMeaFile opens an
 * existing one instead. AddTransect then builds a transect element from one survey line's
 * parameters and results, appends that line's values to the shared MEAResultList collections,
 * copies the recomputed FlowSum statistics into the summary blocks, appends the transect and saves
 * the file again. Settings and results are read from the shared IFlowSys.IFowTask objects, and
 * WriteConfig also writes into them. The four result slots first, middle, last and mean map to
 * indexes 0 to 3 through JudgeReference.
 */
using FCollector.Functions;
using FCollector.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace FCollector.DataStruct
{
	public class MeaHandle
	{
		/// <summary>
		/// Target of every save. CreateMeaStruct and LoadMeaFile set it, and AddTransect saves to
		/// whatever it holds at that moment.
		/// </summary>
		private string m_FilePath = string.Empty;

		private XmlDocument m_XmlDoc;

		/// <summary>
		/// The document being built and saved. LoadMeaFile replaces it, and every imported node
		/// must belong to it before it can be appended.
		/// </summary>
		private XmlDocument m_MEAFile;

		/// <summary>
		/// Template documents loaded once in the constructor. They serve only as sources for
		/// ImportNode, so each import yields a fresh copy and the templates themselves stay
		/// unchanged.
		/// </summary>
		private XmlDocument m_Config;

		private XmlDocument m_Result;

		private XmlDocument m_SiteInfo;

		private XmlDocument m_Summary;

		/// <summary>
		/// Working document for the transect being built. AddTransect reloads it from the template
		/// each time, because WriteConfig and WriteResult only ever append to it.
		/// </summary>
		private XmlDocument m_Transect;

		/// <summary>
		/// Set by AddTransect before any helper runs. WriteConfig, WriteResult and CalSunm read it,
		/// so they must not be called on their own.
		/// </summary>
		private FSurveyLine surveyLine;

		/// <summary>
		/// Loads every XML template from the application folder. m_XmlDoc and m_MEAFile read the
		/// same file into separate documents, so changes made to the output document leave
		/// m_XmlDoc untouched. A missing template throws from the constructor.
		/// </summary>
		public MeaHandle()
		{
			string templatePath = Application.StartupPath + Resources.MeaVer424Path;
			this.m_XmlDoc = new XmlDocument();
			this.m_XmlDoc.Load(templatePath);
			templatePath = Application.StartupPath + Resources.MeaVer424Path;
			this.m_MEAFile = new XmlDocument();
			this.m_MEAFile.Load(templatePath);
			templatePath = Application.StartupPath + Resources.MeaConfigPath;
			this.m_Config = new XmlDocument();
			this.m_Config.Load(templatePath);
			templatePath = Application.StartupPath + Resources.MeaResultPath;
			this.m_Result = new XmlDocument();
			this.m_Result.Load(templatePath);
			templatePath = Application.StartupPath + Resources.MeaSiteInfoPath;
			this.m_SiteInfo = new XmlDocument();
			this.m_SiteInfo.Load(templatePath);
			templatePath = Application.StartupPath + Resources.MeaSummaryPath;
			this.m_Summary = new XmlDocument();
			this.m_Summary.Load(templatePath);
			templatePath = Application.StartupPath + Resources.MeaTransectPath;
			this.m_Transect = new XmlDocument();
			this.m_Transect.Load(templatePath);
		}

		/// <summary>
		/// Path of the file last created, loaded or saved. Setting it here changes where the next
		/// AddTransect saves.
		/// </summary>
		public string FilePath
		{
			get
			{
				return this.m_FilePath;
			}
			set
			{
				this.m_FilePath = value;
			}
		}

		/// <summary>
		/// Exposes the separately loaded template copy. No code in this class reads m_XmlDoc after
		/// the constructor.
		/// </summary>
		public XmlDocument XmlDoc
		{
			get
			{
				return this.m_XmlDoc;
			}
			set
			{
				this.m_XmlDoc = value;
			}
		}

		/// <summary>
		/// 创建meastruct文件
		/// </summary>
		/// <param name="savePath">文件保存路径</param>
		public void CreateMeaStruct(string savePath)
		{
			// Any failure is shown in a message box and written to the console, never rethrown, so
			// the caller cannot tell whether the save succeeded. Calling this twice on the same
			// document appends a second site block and a second set of summaries.
			try
			{
				this.WriteSiteInfo();
				this.WriteSummary("first");
				this.WriteSummary("middle");
				this.WriteSummary("last");
				this.WriteSummary("mean");
				this.m_FilePath = savePath;
				// Takes the text after the last backslash as the title. For "D:\data\river.mea"
				// this gives "river.mea"; with no backslash, LastIndexOf returns -1, the start
				// index becomes 0, and the whole path is used.
				string title = savePath.Substring(savePath.LastIndexOf("\\") + 1);
				// Requires the template's MEASURESTRUCT root to carry a Title attribute; if it is
				// missing, GetNamedItem returns null and the catch below handles the exception.
				this.m_MEAFile.SelectSingleNode("MEASURESTRUCT").Attributes.GetNamedItem("Title").InnerText = title;
				this.m_MEAFile.Save(savePath);
			}
			catch (Exception ex)
			{
				// The message box blocks until the user closes it, so this method must run on the
				// UI thread.
				MessageBox.Show(ex.Message);
				Console.WriteLine(ex.Message);
			}
		}

		public bool LoadMeaFile(string path)
		{
			bool result;
			try
			{
				// The field is replaced before parsing. If Load fails, m_MEAFile is left as an
				// empty document, m_FilePath keeps its old value, and the method returns false.
				this.m_MEAFile = new XmlDocument();
				this.m_MEAFile.Load(path);
				this.m_FilePath = path;
				result = true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// 新增断面
		/// </summary>
		public void AddTransect(int transectNumber, FSurveyLine line)
		{
			// A null line does nothing at all: no reload, no save and no message.
			if (line != null)
			{
				this.surveyLine = line;
				// Starting from a fresh template keeps the config and result nodes of an earlier
				// transect from piling up under eTRANSECT.
				this.m_Transect = new XmlDocument();
				this.m_Transect.Load(Application.StartupPath + Resources.MeaTransectPath);
				try
				{
					// Passes 0, so the Reference attribute of every config node written here is
					// "0".
					this.WriteConfig(0, line.CurParaSet);
					this.WriteResult("first", line.CurParaSet);
					this.WriteResult("middle", line.CurParaSet);
					this.WriteResult("last", line.CurParaSet);
					this.WriteResult("mean", line.CurParaSet);
					// Must run before the four ModifySummary calls. It appends this line's values
					// to MEAResultList and calls GetMeaSummary, and only afterwards are the
					// FlowSum arrays copied into the summary blocks.
					this.CalSunm();
					// Each call looks up an existing TRANSECTSUM block by its type. The blocks
					// must already be in m_MEAFile, from CreateMeaStruct or from a loaded file; a
					// missing block makes parentNode null, which throws and ends up in the catch.
					this.ModifySummary("first");
					this.ModifySummary("middle");
					this.ModifySummary("last");
					this.ModifySummary("mean");
					// A node from m_Transect has to be imported before it can be appended to
					// m_MEAFile, because XmlDocument does not accept children owned by another
					// document. The true flag copies the config and result subtree as well.
					XmlNode xmlNode = this.m_MEAFile.ImportNode(this.m_Transect.SelectSingleNode("eTRANSECT"), true);
					xmlNode.Attributes.GetNamedItem("TransectNum").InnerText = transectNumber.ToString();
					xmlNode.Attributes.GetNamedItem("FilePath").InnerText = string.Empty;
					// Drops the extension: "line01.dat" becomes "line01". A path with no dot makes
					// LastIndexOf return -1, so Substring throws and the transect is neither
					// appended nor saved.
					xmlNode.SelectSingleNode("Title").InnerText = this.surveyLine.FilePath.Substring(0, this.surveyLine.FilePath.LastIndexOf("."));
					this.m_MEAFile.SelectSingleNode("MEASURESTRUCT").AppendChild(xmlNode);
					// The whole file is rewritten on every added transect. With an empty
					// m_FilePath the save throws, but the node has already been appended to the
					// in-memory document.
					this.m_MEAFile.Save(this.m_FilePath);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					Console.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// 修改断面信息
		/// </summary>
		public void ModifyTransect()
		{
		}

		/// <summary>
		/// 删除某一个断面
		/// </summary>
		public void DeleteTransect()
		{
		}

		/// <summary>
		/// Maps the numeric codes in para to display strings, stores them in the shared
		/// IFlowSys.IFowTask config objects, and then writes those objects into a copy of the
		/// TRANSECTCONFIG template. Other parts of the program that read those shared objects will
		/// therefore see this line's settings afterwards.
		/// </summary>
		private void WriteConfig(int reference, ParaSet para)
		{
			// The copy is imported into m_Transect so that it can be appended to eTRANSECT at the
			// end of this method.
			XmlNode xmlNode = this.m_Transect.ImportNode(this.m_Config.SelectSingleNode("TRANSECTCONFIG"), true);
			xmlNode.Attributes.GetNamedItem("Reference").InnerText = reference.ToString();
			// Only these fields are overwritten from para. Values such as Coordinate, Salinity or
			// Declination are written out exactly as the shared object already holds them.
			IFlowSys.IFowTask.meaSystemConfig.ADCPDepth = para.Dadcp.ToString();
			IFlowSys.IFowTask.meaSystemConfig.Reference = this.GetReference(para.Reference);
			IFlowSys.IFowTask.meaSystemConfig.ExterHeading = para.ExternalFlag.ToString();
			IFlowSys.IFowTask.meaFlowConfig.TopMethod = this.GetTopMethod(para.Topmethod);
			IFlowSys.IFowTask.meaFlowConfig.BtmMethod = this.GetBtmMethod(para.Btmmethod);
			IFlowSys.IFowTask.meaFlowConfig.PowerTop = para.CoeffTop.ToString();
			IFlowSys.IFowTask.meaFlowConfig.PowerBtm = para.CoeffBtm.ToString();
			IFlowSys.IFowTask.meaFlowConfig.TopDelNum = para.Deltopcell.ToString();
			IFlowSys.IFowTask.meaFlowConfig.BtmDelNum = para.Delbtmcell.ToString();
			IFlowSys.IFowTask.meaFlowConfig.ProjAngel = para.Angle.ToString();
			IFlowSys.IFowTask.meaFlowConfig.SectArea = para.Sectarea.ToString();
			IFlowSys.IFowTask.meaScreenConfig.BottomLineType = this.StringToBadline(para.Badline);
			IFlowSys.IFowTask.meaScreenConfig.Bottom3Beams = this.StringToThree(para.Boatthree);
			IFlowSys.IFowTask.meaScreenConfig.Water3Beams = this.StringToThree(para.Waterthree);
			IFlowSys.IFowTask.meaScreenConfig.DepthFliter = this.StringToDepthFliter(para.Depthfilter);
			IFlowSys.IFowTask.meaScreenConfig.WeighDepth = this.StringToWeighDepth(para.Weighdepth);
			IFlowSys.IFowTask.meaScreenConfig.BtmFltrDep = this.StringToBtmFltrDep(para.Btmfltrdep);
			IFlowSys.IFowTask.meaScreenConfig.BottomError = para.Boaterror.ToString();
			IFlowSys.IFowTask.meaScreenConfig.WaterError = para.Watererror.ToString();
			IFlowSys.IFowTask.meaScreenConfig.BottomUp = para.Boatup.ToString();
			IFlowSys.IFowTask.meaScreenConfig.WaterUp = para.Waterup.ToString();
			IFlowSys.IFowTask.meaScreenConfig.FishStr = para.Fishstr.ToString();
			// Every path below must exist under the template node. SelectSingleNode returns null
			// for a missing element, and setting InnerText on it throws.
			string systemConfig = "meaSystemConfig/";
			xmlNode.SelectSingleNode(systemConfig + "ADCP_Depth").InnerText = IFlowSys.IFowTask.meaSystemConfig.ADCPDepth;
			xmlNode.SelectSingleNode(systemConfig + "Coordinat").InnerText = IFlowSys.IFowTask.meaSystemConfig.Coordinate;
			xmlNode.SelectSingleNode(systemConfig + "Reference").InnerText = IFlowSys.IFowTask.meaSystemConfig.Reference;
			xmlNode.SelectSingleNode(systemConfig + "Salinity").InnerText = IFlowSys.IFowTask.meaSystemConfig.Salinity;
			xmlNode.SelectSingleNode(systemConfig + "Sound_Velocity").InnerText = IFlowSys.IFowTask.meaSystemConfig.SoundVelocity;
			xmlNode.SelectSingleNode(systemConfig + "Depth_Meter").InnerText = IFlowSys.IFowTask.meaSystemConfig.DepthMeter;
			xmlNode.SelectSingleNode(systemConfig + "Depth_Offset").InnerText = IFlowSys.IFowTask.meaSystemConfig.DepthOffset;
			xmlNode.SelectSingleNode(systemConfig + "DepthRatio").InnerText = IFlowSys.IFowTask.meaSystemConfig.DepthRatio;
			xmlNode.SelectSingleNode(systemConfig + "SoundCorrect").InnerText = IFlowSys.IFowTask.meaSystemConfig.SoundCorrect;
			xmlNode.SelectSingleNode(systemConfig + "Exter_Heading").InnerText = IFlowSys.IFowTask.meaSystemConfig.ExterHeading;
			xmlNode.SelectSingleNode(systemConfig + "Compass_Off_Set").InnerText = IFlowSys.IFowTask.meaSystemConfig.CompassOffSet;
			xmlNode.SelectSingleNode(systemConfig + "GPSTimeDelay").InnerText = IFlowSys.IFowTask.meaSystemConfig.GPSTimeDelay;
			xmlNode.SelectSingleNode(systemConfig + "Declination").InnerText = IFlowSys.IFowTask.meaSystemConfig.Declination;
			xmlNode.SelectSingleNode(systemConfig + "North_Direct").InnerText = IFlowSys.IFowTask.meaSystemConfig.NorthDirect;
			xmlNode.SelectSingleNode(systemConfig + "GPS_Method").InnerText = IFlowSys.IFowTask.meaSystemConfig.GPSMethod;
			xmlNode.SelectSingleNode(systemConfig + "E_Com_Flag").InnerText = IFlowSys.IFowTask.meaSystemConfig.EComFlag;
			xmlNode.SelectSingleNode(systemConfig + "EA_Heading").InnerText = IFlowSys.IFowTask.meaSystemConfig.EAheading;
			xmlNode.SelectSingleNode(systemConfig + "X_Offset").InnerText = IFlowSys.IFowTask.meaSystemConfig.X_Offset;
			xmlNode.SelectSingleNode(systemConfig + "Y_Offset").InnerText = IFlowSys.IFowTask.meaSystemConfig.Y_Offset;
			string bankConfig = "meaBankConfig/";
			// Index 0 of Dist and Alpha is the left bank and index 1 the right, so both arrays
			// need at least two entries.
			xmlNode.SelectSingleNode(bankConfig + "Left_Bank_Position").InnerText = para.Leftstart.ToString();
			xmlNode.SelectSingleNode(bankConfig + "Sidenum").InnerText = para.Sidenum.ToString();
			xmlNode.SelectSingleNode(bankConfig + "Distance_Left").InnerText = para.Dist[0].ToString();
			xmlNode.SelectSingleNode(bankConfig + "Alpha_Left").InnerText = para.Alpha[0].ToString();
			xmlNode.SelectSingleNode(bankConfig + "Distance_Right").InnerText = para.Dist[1].ToString();
			xmlNode.SelectSingleNode(bankConfig + "Alpha_Right").InnerText = para.Alpha[1].ToString();
			string flowConfig = "meaFlowConfig/";
			xmlNode.SelectSingleNode(flowConfig + "Top_Mode").InnerText = IFlowSys.IFowTask.meaFlowConfig.TopMethod;
			xmlNode.SelectSingleNode(flowConfig + "Bottom_Mode").InnerText = IFlowSys.IFowTask.meaFlowConfig.BtmMethod;
			xmlNode.SelectSingleNode(flowConfig + "Power_Index_Top").InnerText = IFlowSys.IFowTask.meaFlowConfig.PowerTop;
			xmlNode.SelectSingleNode(flowConfig + "Power_Index_Bottom").InnerText = IFlowSys.IFowTask.meaFlowConfig.PowerBtm;
			xmlNode.SelectSingleNode(flowConfig + "Num_Top_Cell_Del").InnerText = IFlowSys.IFowTask.meaFlowConfig.TopDelNum;
			xmlNode.SelectSingleNode(flowConfig + "Num_Bot_Cell_Del").InnerText = IFlowSys.IFowTask.meaFlowConfig.BtmDelNum;
			xmlNode.SelectSingleNode(flowConfig + "Project_Angle").InnerText = IFlowSys.IFowTask.meaFlowConfig.ProjAngel;
			xmlNode.SelectSingleNode(flowConfig + "Area").InnerText = IFlowSys.IFowTask.meaFlowConfig.SectArea;
			string screenConfig = "meaScreenConfig/";
			xmlNode.SelectSingleNode(screenConfig + "Left_Start_Bank").InnerText = IFlowSys.IFowTask.meaScreenConfig.BottomLineType;
			xmlNode.SelectSingleNode(screenConfig + "Boat_Track").InnerText = IFlowSys.IFowTask.meaScreenConfig.Bottom3Beams;
			xmlNode.SelectSingleNode(screenConfig + "Water_Track").InnerText = IFlowSys.IFowTask.meaScreenConfig.Water3Beams;
			xmlNode.SelectSingleNode(screenConfig + "Ev_Track").InnerText = IFlowSys.IFowTask.meaScreenConfig.DepthFliter;
			xmlNode.SelectSingleNode(screenConfig + "Weight_Method").InnerText = IFlowSys.IFowTask.meaScreenConfig.WeighDepth;
			xmlNode.SelectSingleNode(screenConfig + "Bot_Tk_Fliter_Depth").InnerText = IFlowSys.IFowTask.meaScreenConfig.BtmFltrDep;
			xmlNode.SelectSingleNode(screenConfig + "Boat_Error").InnerText = IFlowSys.IFowTask.meaScreenConfig.BottomError;
			xmlNode.SelectSingleNode(screenConfig + "Water_Error").InnerText = IFlowSys.IFowTask.meaScreenConfig.WaterError;
			xmlNode.SelectSingleNode(screenConfig + "Boat_Speed").InnerText = IFlowSys.IFowTask.meaScreenConfig.BottomUp;
			xmlNode.SelectSingleNode(screenConfig + "Water_Dir").InnerText = IFlowSys.IFowTask.meaScreenConfig.WaterUp;
			xmlNode.SelectSingleNode(screenConfig + "Fish_Symbol").InnerText = IFlowSys.IFowTask.meaScreenConfig.FishStr;
			string intensityConfig = "meaIntensity/";
			xmlNode.SelectSingleNode(intensityConfig + "Near_Zone").InnerText = IFlowSys.IFowTask.meaIntensity.NearZone;
			xmlNode.SelectSingleNode(intensityConfig + "Inten_Scale").InnerText = IFlowSys.IFowTask.meaIntensity.Intenscale;
			xmlNode.SelectSingleNode(intensityConfig + "Absorb_Coeff").InnerText = IFlowSys.IFowTask.meaIntensity.Absorbcoeff;
			xmlNode.SelectSingleNode(intensityConfig + "Backscatter").InnerText = IFlowSys.IFowTask.meaIntensity.Backscatter;
			string fileInfoConfig = "meaFileInfo/";
			xmlNode.SelectSingleNode(fileInfoConfig + "FileName").InnerText = this.surveyLine.FileName;
			xmlNode.SelectSingleNode(fileInfoConfig + "FilePath").InnerText = this.surveyLine.FilePath;
			// The config node is the first child appended to eTRANSECT. The four result nodes
			// follow it in first, middle, last, mean order.
			this.m_Transect.SelectSingleNode("eTRANSECT").AppendChild(xmlNode);
		}

		/// <summary>
		/// Codes 1 and 2 select the 3-point slope and constant strings; 0 and any other value give
		/// strPower.
		/// </summary>
		private string GetTopMethod(int method)
		{
			if (method != 0)
			{
				if (method != 1)
				{
					if (method == 2)
					{
						return Resources.strConstant;
					}
					return Resources.strPower;
				}
				return Resources.str3ptSlope;
			}
			return Resources.strPower;
		}

		/// <summary>
		/// Only code 1 selects strNoSlip; every other value, including negative ones, gives
		/// strPower.
		/// </summary>
		private string GetBtmMethod(int method)
		{
			if (method == 0)
			{
				return Resources.strPower;
			}
			if (method == 1)
			{
				return Resources.strNoSlip;
			}
			return Resources.strPower;
		}

		/// <summary>
		/// 0 selects bottom depth and 1 river depth; any other value falls through to max cell
		/// depth.
		/// </summary>
		private string StringToBadline(int str)
		{
			if (str == 0)
			{
				return Resources.strBottomDepth;
			}
			if (str == 1)
			{
				return Resources.strRiverDepth;
			}
			return Resources.strMaxCellDepth;
		}

		/// <summary>
		/// Any nonzero code means the 3-beam solution, and only 0 means 4-beam.
		/// </summary>
		private string StringToThree(int str)
		{
			if (str != 0)
			{
				return Resources.str3BeamSolution;
			}
			return Resources.str4BeamSolution;
		}

		/// <summary>
		/// This helper and the two below it treat only 1 as "on". Values such as 2 or -1 produce
		/// the unscreened or mean option.
		/// </summary>
		private string StringToDepthFliter(int str)
		{
			if (str != 1)
			{
				return Resources.strNoScreenDepth;
			}
			return Resources.strScreenDepth;
		}

		private string StringToWeighDepth(int str)
		{
			if (str != 1)
			{
				return Resources.strMeanDepth;
			}
			return Resources.strWeightedDepth;
		}

		private string StringToBtmFltrDep(int str)
		{
			if (str != 1)
			{
				return Resources.strBottomTrackNoScreenDepth;
			}
			return Resources.strScreenBtmTrack;
		}

		/// <summary>
		/// Appends one TRANSECTRESULT node per call, tagged with the type word. If the line has no
		/// result for that slot, the node keeps the template's values and only its Reference
		/// attribute is changed.
		/// </summary>
		private void WriteResult(string type, ParaSet para)
		{
			XmlNode xmlNode = this.m_Transect.ImportNode(this.m_Result.SelectSingleNode("TRANSECTRESULT"), true);
			xmlNode.Attributes.GetNamedItem("Reference").InnerText = type;
			// "first" maps to 0, "middle" to 1, "last" to 2 and "mean" to 3, which picks the
			// matching CurResultData entry.
			int referenceIndex = this.JudgeReference(type);
			// The null checks run left to right, so CurResultData is indexed only when
			// CurIflowInfo exists. The array must still have at least referenceIndex + 1 entries.
			if (this.surveyLine.CurIflowInfo != null && this.surveyLine.CurIflowInfo.CurResultData[referenceIndex] != null)
			{
				xmlNode.SelectSingleNode("Vessel_Speed_Track_Pos").InnerText = para.Leftstart.ToString();
				xmlNode.SelectSingleNode("Vessel_Speed_Heading").InnerText = para.Waterthree.ToString();
				xmlNode.SelectSingleNode("Ek_WK_Threshold").InnerText = para.Boatthree.ToString();
				xmlNode.SelectSingleNode("Ek_Total").InnerText = this.surveyLine.DataCount.ToString();
				xmlNode.SelectSingleNode("Ek_Number").InnerText = this.surveyLine.DataCount.ToString();
				xmlNode.SelectSingleNode("Boat_Delay").InnerText = IFlowSys.IFowTask.SysPara.WS.ToString();
				xmlNode.SelectSingleNode("WN").InnerText = IFlowSys.IFowTask.SysPara.WN.ToString();
				xmlNode.SelectSingleNode("Time_Delay").InnerText = IFlowSys.IFowTask.SysPara.WF.ToString();
				xmlNode.SelectSingleNode("StartRecordTime").InnerText = this.surveyLine.StartRecordTime.ToString();
				xmlNode.SelectSingleNode("EndRecordTime").InnerText = this.surveyLine.EndRecordTime.ToString();
				xmlNode.SelectSingleNode("Sec_Total_Time").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Time.ToString();
				xmlNode.SelectSingleNode("Good_Ek_Number").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].PingNum.ToString();
				xmlNode.SelectSingleNode("Avg_Ek_Error_Rate").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].BadPing.ToString();
				xmlNode.SelectSingleNode("Qt").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QTotal.ToString();
				xmlNode.SelectSingleNode("QU_Cells").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QTop.ToString();
				xmlNode.SelectSingleNode("QL_Cells").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QBottom.ToString();
				xmlNode.SelectSingleNode("Q_Without_Top").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QReal.ToString();
				xmlNode.SelectSingleNode("Q_Top").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QStart.ToString();
				xmlNode.SelectSingleNode("Q_Bot").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QEnd.ToString();
				xmlNode.SelectSingleNode("Distance_Station_Left").InnerText = para.Dist[0].ToString();
				xmlNode.SelectSingleNode("Distance_Station_Right").InnerText = para.Dist[1].ToString();
				xmlNode.SelectSingleNode("Start_Edge").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].SideDepth[0].ToString();
				xmlNode.SelectSingleNode("End_Edge").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].SideDepth[1].ToString();
				xmlNode.SelectSingleNode("Effect_Wide").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Wide.ToString();
				xmlNode.SelectSingleNode("Effect_Area_R").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].SArea.ToString();
				xmlNode.SelectSingleNode("Avg_Q_a").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].QPerS.ToString();
				// Writes "None" when Wide is exactly 0. Otherwise it writes SArea divided by Wide:
				// an area of 120 over a width of 40 gives 3.
				xmlNode.SelectSingleNode("Effect_Area").InnerText = (this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Wide == 0f) ? "None" : (this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].SArea / this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Wide).ToString();
				xmlNode.SelectSingleNode("Avg_Q_R").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].VboatMean.ToString();
				xmlNode.SelectSingleNode("Track_Water").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Drtrack.ToString();
				xmlNode.SelectSingleNode("Track_Land").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Distrack.ToString();
				xmlNode.SelectSingleNode("Stream_Length").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].Disline.ToString();
				xmlNode.SelectSingleNode("Avg_Water_Speed").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].VelMean.ToString();
				xmlNode.SelectSingleNode("Avg_Night_Ek").InnerText = this.surveyLine.CurIflowInfo.CurResultData[referenceIndex].DirMean.ToString();
				xmlNode.SelectSingleNode("Avg_Ek_Wk_Err").InnerText = "None";
				xmlNode.SelectSingleNode("Avg_Ek_Error_Dir").InnerText = "None";
				xmlNode.SelectSingleNode("Avg_Ship_Wk").InnerText = "None";
			}
			// Appended even when no data was filled in, so each transect always gets four result
			// nodes.
			this.m_Transect.SelectSingleNode("eTRANSECT").AppendChild(xmlNode);
		}

		/// <summary>
		/// Copies the shared site and environment details into a fresh SStation node and appends it
		/// to MEASURESTRUCT. Tidal and Water_Degree are always written as "None".
		/// </summary>
		private void WriteSiteInfo()
		{
			XmlNode xmlNode = this.m_MEAFile.ImportNode(this.m_SiteInfo.SelectSingleNode("SStation"), true);
			xmlNode.SelectSingleNode("Site_Name").InnerText = IFlowSys.IFowTask.measureSiteInfo.SiteName;
			xmlNode.SelectSingleNode("Site_Number").InnerText = IFlowSys.IFowTask.measureSiteInfo.SiteNumber;
			xmlNode.SelectSingleNode("Measure_Date").InnerText = IFlowSys.IFowTask.measureSiteInfo.MeasureDate;
			xmlNode.SelectSingleNode("Measure_Location").InnerText = IFlowSys.IFowTask.measureSiteInfo.MeasureLocation;
			xmlNode.SelectSingleNode("Measure_Party").InnerText = IFlowSys.IFowTask.measureSiteInfo.MeasureParty;
			xmlNode.SelectSingleNode("Instal_Method").InnerText = IFlowSys.IFowTask.measureSiteInfo.InstallationMethod;
			xmlNode.SelectSingleNode("BoatNum").InnerText = IFlowSys.IFowTask.measureSiteInfo.BoatNum;
			xmlNode.SelectSingleNode("Staff_Num").InnerText = IFlowSys.IFowTask.measureSiteInfo.StaffNum;
			xmlNode.SelectSingleNode("Frequency").InnerText = IFlowSys.Frequency;
			// The serial prefix depends on the frequency string: "5M" with serial "123" gives
			// "DSPRAM123", and any other frequency gives "DSP123". The comparison is exact and
			// case-sensitive.
			xmlNode.SelectSingleNode("ADCP_Serial").InnerText = (IFlowSys.Frequency == "5M") ? ("DSPRAM" + IFlowSys.SerialNum) : ("DSP" + IFlowSys.SerialNum);
			xmlNode.SelectSingleNode("ADCP_Frequency").InnerText = IFlowSys.Frequency;
			xmlNode.SelectSingleNode("DPS_Soft_Version").InnerText = IFlowSys.DSPSoftVersion;
			xmlNode.SelectSingleNode("Tidal").InnerText = "None";
			xmlNode.SelectSingleNode("CompassType").InnerText = IFlowSys.IFowTask.measureSiteInfo.CompassType;
			xmlNode.SelectSingleNode("Water_Degree").InnerText = "None";
			xmlNode.SelectSingleNode("Weather").InnerText = IFlowSys.IFowTask.measureEnvironment.Weather;
			xmlNode.SelectSingleNode("Wind").InnerText = IFlowSys.IFowTask.measureEnvironment.Wind;
			xmlNode.SelectSingleNode("Measure_Num").InnerText = IFlowSys.IFowTask.measureSiteInfo.MeasureNum;
			xmlNode.SelectSingleNode("Province").InnerText = IFlowSys.IFowTask.measureSiteInfo.Province;
			xmlNode.SelectSingleNode("City").InnerText = IFlowSys.IFowTask.measureSiteInfo.City;
			xmlNode.SelectSingleNode("Conty").InnerText = IFlowSys.IFowTask.measureSiteInfo.Conty;
			this.m_MEAFile.SelectSingleNode("MEASURESTRUCT").AppendChild(xmlNode);
		}

		/// <summary>
		/// Appends an unfilled summary block whose Reference attribute carries the type word.
		/// ModifySummary later finds the block through that attribute.
		/// </summary>
		private void WriteSummary(string type)
		{
			XmlNode xmlNode = this.m_MEAFile.ImportNode(this.m_Summary.SelectSingleNode("TRANSECTSUM"), true);
			// GetParentNode matches on Attributes[0], so Reference has to be the first attribute
			// in the TRANSECTSUM template for this lookup to work.
			xmlNode.Attributes.GetNamedItem("Reference").InnerText = type;
			this.m_MEAFile.SelectSingleNode("MEASURESTRUCT").AppendChild(xmlNode);
		}

		/// <summary>
		/// Overwrites every statistic field of one summary block with FlowSum values at the slot
		/// index. For "last" that is index 2 of each array, so each FlowSum array needs four
		/// entries.
		/// </summary>
		private void ModifySummary(string type)
		{
			int referenceIndex = this.JudgeReference(type);
			// When duplicate blocks of the same type exist, only the first one found is updated.
			XmlNode parentNode = this.GetParentNode("MEASURESTRUCT", "TRANSECTSUM", type);
			parentNode.SelectSingleNode("Mean_Flow").InnerText = FlowSum.MeanFlow[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Area").InnerText = FlowSum.MeanArea[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_q_a").InnerText = FlowSum.MeanQPerA[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Water").InnerText = FlowSum.MeanWater[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Water_Dir").InnerText = FlowSum.MeanWaterDirection[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Max_Water").InnerText = FlowSum.MeanMaxWater[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Boat").InnerText = FlowSum.MeanBoat[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Boat_Dir").InnerText = FlowSum.MeanBoatDirection[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Speed").InnerText = FlowSum.MeanSPerW[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Depth").InnerText = FlowSum.MeanDepth[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Max_Depth").InnerText = FlowSum.MeanMaxDepth[referenceIndex].ToString();
			parentNode.SelectSingleNode("Mean_Width").InnerText = FlowSum.MeanWide[referenceIndex].ToString();
			parentNode.SelectSingleNode("Track_Length").InnerText = FlowSum.MeanTrackLength[referenceIndex].ToString();
			parentNode.SelectSingleNode("Line_Length").InnerText = FlowSum.MeanLineLength[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Flow").InnerText = FlowSum.StdFlow[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Area").InnerText = FlowSum.StdArea[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_q_a").InnerText = FlowSum.StdQperArea[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Water").InnerText = FlowSum.StdWater[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Water_Dir").InnerText = FlowSum.SWaterDir[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Max_Water").InnerText = FlowSum.SMaxWater[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Boat").InnerText = FlowSum.StdBoat[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Boat_Dir").InnerText = FlowSum.SBoatDir[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Speed").InnerText = FlowSum.StdSperW[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Mean_Depth").InnerText = FlowSum.StdMeanDepth[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Max_Depth").InnerText = FlowSum.StdMaxDepth[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Width").InnerText = FlowSum.StdWide[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Track_Length").InnerText = FlowSum.StdTrackLength[referenceIndex].ToString();
			parentNode.SelectSingleNode("Std_Line_Length").InnerText = FlowSum.StdLineLength[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Flow").InnerText = FlowSum.FlowError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Area").InnerText = FlowSum.AreaError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_q_a").InnerText = FlowSum.QperAreaError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Water").InnerText = FlowSum.WaterError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Water_Dir").InnerText = FlowSum.WaterDirError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Max_Water").InnerText = FlowSum.MaxWaterError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Boat").InnerText = FlowSum.BoatError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Boat_Dir").InnerText = FlowSum.BoatDirError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Speed").InnerText = FlowSum.SperWError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Mean_Depth").InnerText = FlowSum.DepthError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Max_Depth").InnerText = FlowSum.MaxDepthError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Width").InnerText = FlowSum.WideError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Track_Length").InnerText = FlowSum.TrackLengthError[referenceIndex].ToString();
			parentNode.SelectSingleNode("Error_Line_Length").InnerText = FlowSum.LineLengthError[referenceIndex].ToString();
		}

		/// <summary>
		/// Appends one entry per list for the current survey line and then calls GetMeaSummary. The
		/// CalSummary instance is created even when the early return below skips all of this.
		/// </summary>
		private void CalSunm()
		{
			CalSummary calSummary = new CalSummary();
			// Without result info nothing is appended and GetMeaSummary is not called. The later
			// ModifySummary calls then copy whatever FlowSum already holds.
			if (this.surveyLine.CurIflowInfo == null)
			{
				return;
			}
			// Each list gains one array with one element per CurResultData slot. A null slot is
			// stored as -32768, and total flow is stored as its absolute value, so -250 becomes
			// 250.
			MEAResultList.TotalFlowList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : Math.Abs(t.QTotal)).ToArray<float>());
			MEAResultList.TotalAreaList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.SArea).ToArray<float>());
			MEAResultList.RiverWideList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.Wide).ToArray<float>());
			MEAResultList.QPerAList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768.0 : t.QPerS).ToArray<double>());
			// Unlike the Effect_Area field written in WriteResult, this ratio has no check for a
			// zero width.
			MEAResultList.SperWList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768.0 : (t.SArea / t.Wide)).ToArray<double>());
			MEAResultList.MeanBoatList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.VboatMean).ToArray<float>());
			MEAResultList.BoatDireList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.Drtrack).ToArray<float>());
			MEAResultList.TrackLengthList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.Distrack).ToArray<float>());
			MEAResultList.LineLengthList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.Disline).ToArray<float>());
			MEAResultList.MeanWaterList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.VelMean).ToArray<float>());
			MEAResultList.WaterDireList.Add(this.surveyLine.CurIflowInfo.CurResultData.Select((ResultData t) => (t == null) ? -32768f : t.DirMean).ToArray<float>());
			// Four elements, one per reference slot, indexed the same way as JudgeReference.
			float[] meanDepths = new float[4];
			float[] maxWaters = new float[4];
			float[] maxDepths = new float[4];
			int j = 0;
			// Average and Max run each Select immediately inside the loop, so the lambdas read the
			// current j before it is incremented. Deferring them would make every lambda see j =
			// 4.
			while (j < 4)
			{
				// Covers every record in iFlowRecordList, not just the current one. A record whose
				// slot is null contributes -32768 to the average. An empty list makes Average and
				// Max throw, which aborts AddTransect through its catch.
				meanDepths[j] = this.surveyLine.iFlowRecordList.Select((iFlowInfo t) =>
				{
					if (t.CurResultData[j] != null)
					{
						return t.CurResultData[j].Hmean;
					}
					return -32768f;
				}).Average();
				maxWaters[j] = this.surveyLine.iFlowRecordList.Select((iFlowInfo t) =>
				{
					if (t.CurResultData[j] != null)
					{
						return t.CurResultData[j].CurVel;
					}
					return -32768f;
				}).Max();
				maxDepths[j] = this.surveyLine.iFlowRecordList.Select((iFlowInfo t) =>
				{
					if (t.CurResultData[j] != null)
					{
						return t.CurResultData[j].Hmean;
					}
					return -32768f;
				}).Max();
				j++;
			}
			MEAResultList.OneTimeMeanDepthList.Add(meanDepths);
			MEAResultList.MaxWaterList.Add(maxWaters);
			MEAResultList.MaxDepthList.Add(maxDepths);
			// Runs after all fourteen lists have grown by one entry, so the summary covers this
			// line together with every transect added earlier.
			calSummary.GetMeaSummary();
		}

		/// <summary>
		/// 子节点查询父节点
		/// </summary>
		public XmlNode GetParentNode(string parentname, string name, string typeart)
		{
			XmlNode result;
			
			// Searches only the direct children of the first element named parentname. If no such
			// element exists, the indexer yields null and reading ChildNodes throws.
			foreach (object childNode in this.m_MEAFile.GetElementsByTagName(parentname)[0].ChildNodes)
			{
				XmlNode xmlNode = (XmlNode)childNode;
				// The name test comes first, so Attributes[0] is read only for nodes with the
				// requested element name. A matching node with no attributes would still throw.
				if (xmlNode.Name.Equals(name) && xmlNode.Attributes[0].InnerText.Equals(typeart))
				{
					result = xmlNode;
					return result;
				}
			}
			// Null when no child matches. Callers such as ModifySummary dereference the result
			// without checking it.
			result = null;

			return result;
		}

		/// <summary>
		/// Maps the slot words to array indexes. Unknown words, including a different letter case
		/// such as "Mean", fall back to 0, the same index as "first".
		/// </summary>
		private int JudgeReference(string type)
		{
			int result;
			if (type == "mean")
			{
				result = 3;
			}
			else if (type == "last")
			{
				result = 2;
			}
			else if (type == "first")
			{
				result = 0;
			}
			else if (type == "middle")
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Codes 1, 2 and 3 give the literal words "middle", "last" and "mean". Code 0 and any
		/// value outside 1 to 3 give Resources.strPower.
		/// </summary>
		private string GetReference(int type)
		{
			string result;
			if (type != 0)
			{
				if (type != 1)
				{
					if (type != 2)
					{
						if (type != 3)
						{
							result = Resources.strPower;
						}
						else
						{
							result = "mean";
						}
					}
					else
					{
						result = "last";
					}
				}
				else
				{
					result = "middle";
				}
			}
			else
			{
				result = Resources.strPower;
			}
			return result;
		}
	}
}
