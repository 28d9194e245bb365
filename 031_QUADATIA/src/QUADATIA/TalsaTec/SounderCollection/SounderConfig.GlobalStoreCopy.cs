/*
 * Copies sounder, output, mark, display and colour settings between the caller's parameter objects
 * and the shared static state in DataStructs and Sounder. Each Load method reads those static
 * fields into the passed object, and each Save method writes the object back into them. No file is
 * opened here; only the in-memory fields change. Every method catches any exception, shows an
 * error box made of a fixed prefix plus ex.Message, and returns false (null for LoadColorScheme).
 * Assignments made before the exception stay in place, so a failed Save can leave the globals
 * partly updated. Load and Save pairs are not exact mirrors: several Saves write one value into
 * more fields than the matching Load reads back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SounderCollection;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 参数配置类,用于保存或加载参数文件
    /// </summary>
    public static class SounderConfig
    {
        #region 声呐动控参数信息读取保存
        /// <summary>
        /// 加载声呐动控参数
        /// </summary>
        /// <param name="sounderParam">声呐参数</param>
        /// <param name="control_Param">声呐控制参数</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadSounderParam(SounderParam sounderParam,DFControlStruct control_Param)
        {
            // Values come from three places: the startup parameter block, the control_Param
            // argument (only read here), and the alarm, ruler and boat globals.
            try
            {
                //加载声呐基本参数
                sounderParam.Draft = DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.Draft;

                //获取高低频率
                sounderParam.H_Frequency= UIOperations.ToDouble(DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.StartFrequencyH);  
                // Only the start frequencies are read. SaveSounderParam writes the same value to
                // start and end, so the end value is not needed to rebuild H_Frequency or
                // L_Frequency.
                sounderParam.L_Frequency= UIOperations.ToDouble(DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.StartFrequencyL);
                sounderParam.H_Penetrate = DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.PowerAbsorbSwitchH;
                sounderParam.L_Penetrate = DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.PowerAbsorbSwitchL;

                //获取高低增益
                sounderParam.H_ShallowGain = control_Param.GainManualH;  
                sounderParam.L_ShallowGain = control_Param.GainManualL;

                //获取高低频率TVG
                sounderParam.H_TVG = control_Param.GainTVGBH;            
                sounderParam.L_TVG = control_Param.GainTVGBL;

                //声呐类型，及其查表的速度值
                sounderParam.SounderM = Sounder.SounderModle;
                SounderHelper sounderHelper = new SounderHelper();
                sounderParam.SounderVelocity = sounderHelper.SearchTableVelocity();       

                sounderParam.ShallowWaterAlarm = DataStructs.AlarmSettings.ShallowWaterAlarm;


                sounderParam.DepthChangeAlarm = DataStructs.AlarmSettings.DepthChangeAlarm;

                //是否自动量程
                sounderParam.IsAutoRuler = DataStructs.FormView.m_DrawRuler.IsAutoRuler;
                sounderParam.RulerRange = DataStructs.FormView.m_DrawRuler.ManualRange;
                sounderParam.RulerUnit = DataStructs.FormView.m_DrawRuler.ManualUnit;
               
                sounderParam.ValidRange = DataStructs.FormView.m_DrawRuler.Range; //有效量程

                //测深误差
                sounderParam.HError = DataStructs.GlobalBoatParam.Sounder_HError;
                sounderParam.LError = DataStructs.GlobalBoatParam.Sounder_LError;

               
                // True is returned only after every field has been assigned. If an exception
                // occurs midway, the earlier fields of sounderParam already hold the new values.
                return true;
            }
            catch(Exception ex)
            {
                // The message is the prefix joined directly to ex.Message, with no separator.
                ShowInfo.ShowErrorBox("加载声呐动控参数读取"+ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载自动增益控制参数_高频
        /// </summary>
        /// <param name="autoControlParam">增益控制参数</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadHAutoControlParam(AutoControlParam autoControlParam)
        {
            // Reads Gain, Power and Threshold from the high-frequency block AutoCtrlParamH.
            // LoadLAutoControlParam does the same from AutoCtrlParamL into an object of the same
            // type.
            try
            {
                //加载自动增益控制器参数
                autoControlParam.Gain = DataStructs.AutoCtrlParam.AutoCtrlParamH.Gain;
                autoControlParam.Power = DataStructs.AutoCtrlParam.AutoCtrlParamH.Power;  
                autoControlParam.Threshold=DataStructs.AutoCtrlParam.AutoCtrlParamH.Threshold; ;    //获取主频率门限
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载自动增益控制参数_高频" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载自动增益控制参数_低频
        /// </summary>
        /// <param name="autoControlParam">增益控制参数</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadLAutoControlParam(AutoControlParam autoControlParam)
        {
            try
            {
                //加载自动增益控制器参数
                autoControlParam.Gain = DataStructs.AutoCtrlParam.AutoCtrlParamL.Gain;
                autoControlParam.Power = DataStructs.AutoCtrlParam.AutoCtrlParamL.Power;  
                autoControlParam.Threshold=DataStructs.AutoCtrlParam.AutoCtrlParamL.Threshold; ;    //获取主频率门限
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载自动增益控制参数_低频" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载自动增益控制器参数
        /// </summary>
        /// <param name="dFAutoControlParam">自动增益控制</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadDFAutoControlParam(DFAutoControlParam dFAutoControlParam)
        {
            // Unlike the per-band AutoControlParam loaders, one object carries both band
            // thresholds here.
            try
            {
                //加载门限
                dFAutoControlParam.ThresholdH = DataStructs.HIMAX_INI_DF_AUTO_CTRL_STRUCT.DFThresholdH;
                dFAutoControlParam.ThresholdL = DataStructs.HIMAX_INI_DF_AUTO_CTRL_STRUCT.DFThresholdL;
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载增益控制开关" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载串口设置参数
        /// </summary>
        /// <param name="portsParam">串口设置</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadPortsParam(PortsParam portsParam)
        {
            try
            {
                // These three values describe the sound-velocity serial input: the enable switch,
                // the baud rate and the port.
                portsParam.IsUseSounderV = DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.SVPortSwitch;//加载声速仪串口开关
                portsParam.SVPBaudrate = DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.SVPBaudrate;  //加载串口波特率
                portsParam.SVPPort = DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.SVPPort;  //加载串口端口

                return true;
            }
            catch (Exception ex)
            {
                // The prefix matches the one in LoadDFAutoControlParam, so the message text alone
                // does not tell which of the two failed.
                ShowInfo.ShowErrorBox("加载增益控制开关" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存声呐动控参数
        /// </summary>
        /// <param name="sounderParam">声呐参数</param>
        /// <param name="control_Param">声呐控制参数</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveSounderParam(SounderParam sounderParam, DFControlStruct control_Param)
        {
            // Writes sounderParam into the global blocks and also into control_Param, which is
            // changed in place rather than only read.
            try
            {
                //保存声呐基本参数
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.Draft = sounderParam.Draft;
                // Draft is stored both in the startup parameters and on the drawing ruler, so the
                // ruler gets the new draft along with the saved setting.
                DataStructs.FormView.m_DrawRuler.Draft = sounderParam.Draft;

                //保存高低频率
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.StartFrequencyH = sounderParam.H_Frequency.ToString();
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.EndFrequencyH = sounderParam.H_Frequency.ToString();
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.StartFrequencyL = sounderParam.L_Frequency.ToString();
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.EndFrequencyL = sounderParam.L_Frequency.ToString();
                // Each band's penetrate flag sets two switches: the power-absorb switch here and
                // the diffusion-constant switch two lines below.
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.PowerAbsorbSwitchH = sounderParam.H_Penetrate;
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.PowerAbsorbSwitchL = sounderParam.L_Penetrate;
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.DiffusionConstantSwitch = sounderParam.H_Penetrate;
                DataStructs.HIMAX_INI_DF_STARTUP_PARAMS_V4.init_para.DiffusionConstantSwitchL = sounderParam.L_Penetrate;

                //保存高低增益
                control_Param.GainManualH = sounderParam.H_ShallowGain;
                control_Param.GainAbsorbH = sounderParam.H_ShallowGain;
                control_Param.GainDiffusionH = sounderParam.H_ShallowGain;

                control_Param.GainManualL = sounderParam.L_ShallowGain;
                control_Param.GainAbsorbL= sounderParam.L_ShallowGain;
                control_Param.GainDiffusionL = sounderParam.L_ShallowGain;

                //保存高低频率TVG
                control_Param.GainTVGBH = sounderParam.H_TVG;
                control_Param.GainTVGKH = sounderParam.H_TVG;

                control_Param.GainTVGBL = sounderParam.L_TVG;
                control_Param.GainTVGKL = sounderParam.L_TVG;

                //声呐类型，及其查表的速度值
                Sounder.SounderModle = sounderParam.SounderM;
                Sounder.SounderVelocity = sounderParam.SounderVelocity;
                Sounder.GetVelocityByType();

                // The alarm settings are copied unchanged. No range check is made on them here.
                DataStructs.AlarmSettings.ShallowWaterAlarm = sounderParam.ShallowWaterAlarm;


                DataStructs.AlarmSettings.DepthChangeAlarm = sounderParam.DepthChangeAlarm;

                //是否自动量程
                DataStructs.FormView.m_DrawRuler.IsAutoRuler = sounderParam.IsAutoRuler;
                DataStructs.FormView.m_DrawRuler.ManualRange = sounderParam.RulerRange;
                DataStructs.FormView.m_DrawRuler.ManualUnit = sounderParam.RulerUnit;


                DataStructs.FormView.m_DrawRuler.Range = sounderParam.ValidRange; //有效量程

                //测深误差
                DataStructs.GlobalBoatParam.Sounder_HError = sounderParam.HError;
                DataStructs.GlobalBoatParam.Sounder_LError = sounderParam.LError;


                // True means every assignment completed. An exception midway returns false with
                // earlier globals already replaced.
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存声呐动控参数读取" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存自动增益控制参数_高频
        /// </summary>
        /// <param name="autoControlParam">增益控制参数</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveHAutoControlParam(AutoControlParam autoControlParam)
        {
            // Writes Gain, Power and Threshold into AutoCtrlParamH. SaveLAutoControlParam does the
            // same into AutoCtrlParamL.
            try
            {
                //保存自动增益控制器参数
                DataStructs.AutoCtrlParam.AutoCtrlParamH.Gain=autoControlParam.Gain;
                DataStructs.AutoCtrlParam.AutoCtrlParamH.Power=autoControlParam.Power;
                DataStructs.AutoCtrlParam.AutoCtrlParamH.Threshold = autoControlParam.Threshold;    //保存主频率门限 
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存自动增益控制参数_高频" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存自动增益控制参数_低频
        /// </summary>
        /// <param name="autoControlParam">增益控制参数</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveLAutoControlParam(AutoControlParam autoControlParam)
        {
            try
            {
                //保存自动增益控制器参数
                DataStructs.AutoCtrlParam.AutoCtrlParamL.Gain = autoControlParam.Gain;
                DataStructs.AutoCtrlParam.AutoCtrlParamL.Power = autoControlParam.Power;
                DataStructs.AutoCtrlParam.AutoCtrlParamL.Threshold=autoControlParam.Threshold;    //保存主频率门限 
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存自动增益控制参数_低频" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存自动增益控制器参数
        /// </summary>
        /// <param name="dFAutoControlParam">自动增益控制 </param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveDFAutoControlParam(DFAutoControlParam dFAutoControlParam)
        {
            // Both band thresholds are written from the one object into the DF auto-control block.
            try
            {
                //保存门限
                DataStructs.HIMAX_INI_DF_AUTO_CTRL_STRUCT.DFThresholdH = dFAutoControlParam.ThresholdH;
                DataStructs.HIMAX_INI_DF_AUTO_CTRL_STRUCT.DFThresholdL=dFAutoControlParam.ThresholdL;
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存增益控制开关" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存串口设置参数
        /// </summary>
        /// <param name="portsParam">串口参数  </param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SavePortsParam(PortsParam portsParam)
        {
            try
            {
                // These assignments are the reverse of LoadPortsParam: switch, baud rate and port
                // of the sound-velocity serial input.
                DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.SVPortSwitch = portsParam.IsUseSounderV;//保存声速仪串口开关
                DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.SVPBaudrate = portsParam.SVPBaudrate;  //保存串口波特率
                DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.SVPPort = portsParam.SVPPort;  //保存串口端口

                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存增益控制开关" + ex.Message);
                return false;
            }
        }

        #endregion

        #region 数据输出信息读取保存
        /// <summary>
        /// 加载数据输出参数
        /// </summary>
        /// <param name="outParam">数据输出参数</param>
        /// <param name="dfParams">声呐数据文件输出参数</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadOutputParam(DataStructs.OutputParam outParam, DFParams dfParams)
        {
            // Copies the output port name, baud rate, output format and enable switch from the
            // output parameter block into outParam.
            try
            {

                outParam.PortName = DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.PortName; //加载串口参数
                outParam.BaundRate = DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.BaundRate;

                outParam.OutputFormat = DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.OutputDataFormat;//加载格式参数

                outParam.EnableOutput = DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.EnableOutput;//加载输出开关

                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载额外输出参数设置" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载水深点数据存储参数
        /// </summary>
        /// <param name="dataParam">声呐数据文件输出参数</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadDataParam(DFParams dataParam)
        {
            // Most values come from DFDataParams; power and gain come from
            // HIMAX_INI_DF_CTRL_STRUCT.
            try
            {
                //加载数据类型
                dataParam.DataType = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.DataType;
                dataParam.Range = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.Range;

                // This overwrites the DataType read two lines above. The final value is the plot
                // data type enum from m_IniFile cast to int.
                dataParam.DataType =(int)DataStructs.m_IniFile.m_iDfPlotDataType;//图形数据类型加载

                dataParam.FrameRate = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.FrameRate;//测量频率


                dataParam.SamplingRateL = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.SamplingRateL; //加载采样率范围
                dataParam.SamplingRateH = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.SamplingRateH;

                dataParam.SignalType = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.SignalType; //信号体制

                dataParam.StartFrequencyL = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.StartFrequencyL;//任务文件的采发频率
                dataParam.EndFrequencyL = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.EndFrequencyL;
                dataParam.StartFrequencyH = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.StartFrequencyH;
                dataParam.EndFrequencyH = DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.EndFrequencyH;

                // The stored pulse-width values are cast to SounderParam.PulseModle. An enum cast
                // does not check the range, so any stored number passes through.
                dataParam.PulseWidthModleL = (SounderParam.PulseModle)DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.PulseWidthModleL; //脉宽模式
                dataParam.PulseWidthModleH = (SounderParam.PulseModle)DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.PulseWidthModleH;

                // Power and the three gains per band are taken with explicit int casts.
                dataParam.PowerL = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.PowerL; //L功率
                dataParam.PowerH = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.PowerH;

                dataParam.GainManualL = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainManualL; //L增益
                dataParam.GainAbsorbL = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainAbsorbL;
                dataParam.GainDiffusionL = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainDiffusionL;

                dataParam.GainManualH = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainManualH; //H增益
                dataParam.GainAbsorbH = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainAbsorbH;
                dataParam.GainDiffusionH = (int)DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainDiffusionH;



                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载水深文件输出" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载端面标记开关参数
        /// </summary>
        /// <param name="markParam">端面标记开关参数</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadMarkParam(MarkParam markParam)
        {
            // Copies the mark visibility switches, the two mark colours and the head text from
            // FormView. SaveMarkParam writes back the same nine fields.
            try
            {
                markParam.IsShowMark = DataStructs.FormView.IsShowMark;

                markParam.MarkColor = DataStructs.FormView.MarkColor;
                markParam.MarkLineColor = DataStructs.FormView.MarkLineColor;
                markParam.IsShowMarkCode = DataStructs.FormView.IsShowMarkCode;
                markParam.IsShowMarkCoordinate = DataStructs.FormView.IsShowMarkCoordinate;
                markParam.IsShowMarkDepth = DataStructs.FormView.IsShowMarkDepth;
                markParam.IsShowMarkHead = DataStructs.FormView.IsShowMarkHead;
                markParam.IsShowMarkTime = DataStructs.FormView.IsShowMarkTime;
                markParam.MarkHeadText = DataStructs.FormView.MarkHeadText;



                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载端面标记开关参数" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存数据输出参数
        /// </summary>
        /// <param name="outParam">数据输出参数</param>
        /// <param name="dfParams">声呐数据文件输出参数</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveOutputParam(DataStructs.OutputParam outParam, DFParams dfParams)
        {
            try
            {

                // These are the same four output fields that LoadOutputParam reads.
                DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.PortName=outParam.PortName; //保存串口参数
                DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.BaundRate = outParam.BaundRate;

                DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.OutputDataFormat=outParam.OutputFormat;//保存格式参数

                DataStructs.HIMAX_INI_DF_OUTPUT_PARAMS.EnableOutput = outParam.EnableOutput;//保存输出开关


                // Besides the output settings, this save also clears IsUseNMEA in the serial-port
                // block, a field LoadOutputParam does not read.
                DataStructs.HIMAX_INI_COM_PARAMS_V4.Com_Params.IsUseNMEA = false;//防止再次打开时弹起串口对话框

                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载额外输出参数设置" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存水深点数据存储参数
        /// </summary>
        /// <param name="dataParam">声呐数据文件输出参数</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveDataParam(DFParams dataParam)
        {
            // DataType is written to two places: DFDataParams.DataType and, cast to
            // DfPlotDataType, m_IniFile's plot type. LoadDataParam takes its result from the
            // second.
            try
            {
                //保存数据类型
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.DataType=dataParam.DataType;
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.Range=dataParam.Range;

                // The int-to-enum cast does not validate, so an out-of-range DataType is stored as
                // is without raising an exception.
                DataStructs.m_IniFile.m_iDfPlotDataType=(DataStructs.IniFile.DfPlotDataType)dataParam.DataType;//图形数据类型保存

                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.FrameRate=dataParam.FrameRate;//测量频率


                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.SamplingRateL=dataParam.SamplingRateL; //保存采样率范围
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.SamplingRateH=dataParam.SamplingRateH;

                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.SignalType=dataParam.SignalType; //信号体制

                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.StartFrequencyL=dataParam.StartFrequencyL;//任务文件的采发频率
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.EndFrequencyL=dataParam.EndFrequencyL;
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.StartFrequencyH=dataParam.StartFrequencyH;
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.EndFrequencyH=dataParam.EndFrequencyH;

                // Pulse modes are written back with the same enum cast that LoadDataParam uses.
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.PulseWidthModleL=(SounderParam.PulseModle)dataParam.PulseWidthModleL; //脉宽模式
                DataStructs.HIMAX_INI_DF_DATA_PARAMS_V4.DFDataParams.PulseWidthModleH=(SounderParam.PulseModle)dataParam.PulseWidthModleH;

                // Power and gain values go back to the control block with int casts, mirroring
                // LoadDataParam.
                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.PowerL=(int)dataParam.PowerL; //L功率
                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.PowerH=(int)dataParam.PowerH;

                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainManualL=(int)dataParam.GainManualL; //L增益
                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainAbsorbL=(int)dataParam.GainAbsorbL;
                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainDiffusionL=(int)dataParam.GainDiffusionL;

                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainManualH=(int)dataParam.GainManualH; //H增益
                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainAbsorbH=(int)dataParam.GainAbsorbH;
                DataStructs.HIMAX_INI_DF_CTRL_STRUCT.GainDiffusionH=(int)dataParam.GainDiffusionH;
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存水深文件输出" + ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 保存端面标记开关参数
        /// </summary>
        /// <param name="markParam">端面标记开关参数</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveMarkParam(MarkParam markParam)
        {
            try
            {
                // Writes each mark setting back to FormView, field for field, in the reverse
                // direction from LoadMarkParam.
                DataStructs.FormView.IsShowMark=markParam.IsShowMark;

                DataStructs.FormView.MarkColor=markParam.MarkColor ;
                DataStructs.FormView.MarkLineColor = markParam.MarkLineColor;
                DataStructs.FormView.IsShowMarkCode = markParam.IsShowMarkCode;
                DataStructs.FormView.IsShowMarkCoordinate = markParam.IsShowMarkCoordinate;
                DataStructs.FormView.IsShowMarkDepth = markParam.IsShowMarkDepth;
                DataStructs.FormView.IsShowMarkHead = markParam.IsShowMarkHead;
                DataStructs.FormView.IsShowMarkTime = markParam.IsShowMarkTime;
                DataStructs.FormView.MarkHeadText = markParam.MarkHeadText;



                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存端面标记开关参数" + ex.Message);
                return false;
            }
        }
        #endregion

        #region 显示信息读取保存
        /// <summary>
        /// 加载绘图信息
        /// </summary>
        /// <param name="showParam">绘图信息</param>
        /// <returns>加载成功--true;加载失败--false;</returns>
        public static bool LoadShowParam(ShowParam showParam)
        {
            try
            {
                // FormView stores colours as packed ARGB ints, which Color.FromArgb unpacks. For
                // example, -16777216 (0xFF000000) gives opaque black. A colour built this way does
                // not compare equal to a named colour such as Color.Black, even with the same
                // ARGB.
                showParam.BottomLineColor = Color.FromArgb(DataStructs.FormView.BottomLineColor);
                showParam.IsShowBottomLine = DataStructs.FormView.IsShowBottomLine;

                showParam.HeaveLineColor = Color.FromArgb(DataStructs.FormView.HeaveLineColor);
                showParam.IsShowHeave = DataStructs.FormView.IsShowHeave;

                showParam.TrackGateColor = Color.FromArgb(DataStructs.FormView.TrackGateColor);
                showParam.IsShowTrack = DataStructs.FormView.IsShowTrack;

                showParam.WaveColor = Color.FromArgb(DataStructs.FormView.WaveColor);
                showParam.IsShowWave = DataStructs.FormView.IsShowWave;

                showParam.DraftColor = Color.FromArgb(DataStructs.FormView.DraftColor);
                showParam.IsShowDraft = DataStructs.FormView.IsShowDraft;

                showParam.GridColor = Color.FromArgb(DataStructs.FormView.GridColor);
                showParam.IsShowGrid = DataStructs.FormView.IsShowGrid;

                // IsAcross and WaveVel have no colour, so they are copied unchanged.
                showParam.IsAcross = DataStructs.FormView.IsAcross;
                showParam.WaveVel = DataStructs.FormView.WaveVel;


                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载绘图信息" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 保存绘图信息
        /// </summary>
        /// <param name="showParam">绘图信息</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveShowParam(ShowParam showParam)
        {
            try
            {
                // ToArgb packs alpha, red, green and blue into one int. A colour saved here and
                // loaded by LoadShowParam keeps the same ARGB value.
                DataStructs.FormView.BottomLineColor = showParam.BottomLineColor.ToArgb();
                DataStructs.FormView.IsShowBottomLine = showParam.IsShowBottomLine;

                DataStructs.FormView.HeaveLineColor = showParam.HeaveLineColor.ToArgb();
                DataStructs.FormView.IsShowHeave = showParam.IsShowHeave;

                DataStructs.FormView.TrackGateColor = showParam.TrackGateColor.ToArgb();
                DataStructs.FormView.IsShowTrack = showParam.IsShowTrack;

                DataStructs.FormView.WaveColor = showParam.WaveColor.ToArgb();
                DataStructs.FormView.IsShowWave = showParam.IsShowWave;

                DataStructs.FormView.DraftColor = showParam.DraftColor.ToArgb();
                DataStructs.FormView.IsShowDraft = showParam.IsShowDraft;

                DataStructs.FormView.GridColor = showParam.GridColor.ToArgb();
                DataStructs.FormView.IsShowGrid = showParam.IsShowGrid;

                DataStructs.FormView.IsAcross = showParam.IsAcross;
                DataStructs.FormView.WaveVel = showParam.WaveVel;


                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存绘图信息" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 加载颜色信息
        /// </summary>
        /// <returns>加载成功--颜色方案;加载失败--null;</returns>
        public static ColorScheme LoadColorScheme()
        {
            // Rebuilds a ColorScheme from two comma-separated lists of ARGB ints held in
            // m_IniFile. It returns null, not false, on failure, so callers must check for null.
            ColorScheme colorScheme;
            try
            {
                // The string must hold at least ColorInvalid entries; extra entries are ignored. A
                // missing entry throws IndexOutOfRangeException and an empty or non-numeric one
                // throws FormatException, and either way the method returns null.
                string[] colorZstr=DataStructs.m_IniFile.m_drawingCstr.Split(new char[]{','});
                int iK;
                colorScheme= new ColorScheme();
                for(iK=0;iK<(int)ColorScheme.ColorMode.ColorInvalid;iK++)
                {
                    // Each pass first sets ColorName to the mode for index iK and then assigns
                    // ColorSingal. SaveColorScheme uses the same order when it reads the colours
                    // back.
                    colorScheme.ColorName = (ColorScheme.ColorMode)iK;
                    // int.Parse accepts surrounding spaces and a minus sign. Opaque colours are
                    // negative ints; for example, "-1" gives white (0xFFFFFFFF).
                    int iColor =int.Parse(colorZstr[iK]);
                    colorScheme.ColorSingal = Color.FromArgb(iColor);
                }

                // The gradient list in m_drawingGCstr is read the same way. Its count is
                // GColorInvalid, and it uses the GradientColorName/GradientColorSingal pair.
                colorZstr = DataStructs.m_IniFile.m_drawingGCstr.Split(new char[] { ',' });
                for (iK = 0; iK < (int)ColorScheme.GradientColorMode.GColorInvalid; iK++)
                {
                    colorScheme.GradientColorName = (ColorScheme.GradientColorMode)iK;
                    int iColor = int.Parse(colorZstr[iK]);
                    colorScheme.GradientColorSingal = Color.FromArgb(iColor);
                }

                return colorScheme;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("加载颜色信息" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 保存颜色信息
        /// </summary>
        /// <param name="colorScheme">颜色方案</param>
        /// <returns>保存成功--true;保存失败--false;</returns>
        public static bool SaveColorScheme(ColorScheme colorScheme)
        {

            try
            {

                // Builds one comma-separated string per list, adding a comma only while iK is less
                // than count minus 1, so there is no trailing comma. With two colours, -16777216
                // and -1, the result is "-16777216,-1", which LoadColorScheme can parse back.
                int[] clistZ = new int[(int)ColorScheme.ColorMode.ColorInvalid];
                string strColor;
                int iK;

                string strTemp = "";
                for (iK = 0; iK < (int)ColorScheme.ColorMode.ColorInvalid;iK++)
                {
                    colorScheme.ColorName = (ColorScheme.ColorMode)iK;
                    // The mode is selected before ColorSingal is read, so each slot's colour is
                    // taken for the matching index.
                    clistZ[iK] = ((Color)colorScheme.ColorSingal).ToArgb();
                    strColor = clistZ[iK].ToString();
                    strTemp += strColor;
                    if (iK < (int)ColorScheme.ColorMode.ColorInvalid - 1)
                        strTemp += ',';
                }
                // m_drawingCstr is replaced only after the whole first loop succeeds. If the
                // gradient loop later fails, the plain colours are already saved but
                // m_drawingGCstr keeps its old value.
                DataStructs.m_IniFile.m_drawingCstr=strTemp;

                int[] gclistZ = new int[(int)ColorScheme.GradientColorMode.GColorInvalid];
                string strGColor;
                string strTempG = "";
                for (iK = 0; iK < (int)ColorScheme.GradientColorMode.GColorInvalid; iK++)
                {
                    // The gradient string is built in the same way, with GradientColorName set
                    // before GradientColorSingal is read.
                    colorScheme.GradientColorName = (ColorScheme.GradientColorMode)iK;
                    gclistZ[iK]=((Color)colorScheme.GradientColorSingal).ToArgb();
                    strGColor = gclistZ[iK].ToString();
                    strTempG+=(strGColor);
                    if(iK < (int)ColorScheme.GradientColorMode.GColorInvalid-1)
                        strTempG += ',';
                }
                // Once both strings are stored, LoadColorScheme can rebuild an equal set of ARGB
                // values from them.
                DataStructs.m_IniFile.m_drawingGCstr=strTempG;
                return true;
            }
            catch (Exception ex)
            {
                ShowInfo.ShowErrorBox("保存颜色信息" + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
