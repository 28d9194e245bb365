namespace FSurvey
{
    /// <summary>
    /// RateOfFlowTable类
    /// </summary>
    partial class RateOfFlowTable
    {
        /// <summary>
        /// 组件设计器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary>
        /// 控件示意图信息
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RateOfFlowTable));
            this.cmsMenuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTimeOfGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStartTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTransducerDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDataFileName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStartingBank = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLeftDis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRightDis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlowSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlowReference = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDepthReference = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVelocityReference = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeviceSerialNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDspVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEnsembleCount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDuration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTotalQ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTopQ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiQReal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBtmQ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLeftQ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRightQ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTotalArea = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLineDis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPathLength = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrackDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiActualTrafficRate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMaxWaterDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAverageWaterDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurWaterDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMaxVelocity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeanWaterVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeanWaterDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentWaterVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentWaterDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBoatVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeanBoatVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMeanBoatDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentBoatVel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentBoatDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSensor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHeading = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPitch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRoll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTemperature = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPressureSensorDepth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAcousticPara = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterLayerThicknessK = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWaterLayerCountK = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCellSize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBinsNum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFuzzySpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingSurface = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImpulseNumToWater = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiImpulseNumToEarth = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPingNumOfFifthBeam = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenuList.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenuList
            // 
            resources.ApplyResources(this.cmsMenuList, "cmsMenuDgvHeadTitle");
            this.cmsMenuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTimeOfGroup,
            this.tsmiStartTime,
            this.tsmiTransducerDepth,
            this.tsmiDataFileName,
            this.tsmiStartingBank,
            this.tsmiLeftDis,
            this.tsmiRightDis,
            this.tsmiFlowSet,
            this.tsmiDevice,
            this.tsmiEnsembleCount,
            this.tsmiDuration,
            this.tsmiCurTime,
            this.tsmiFlow,
            this.tsmiTotalArea,
            this.tsmiWidth,
            this.tsmiLineDis,
            this.tsmiPathLength,
            this.tsmiTrackDir,
            this.tsmiActualTrafficRate,
            this.tsmiDepth,
            this.tsmiVel,
            this.tsmiBoatVel,
            this.tsmiSensor,
            this.tsmiAcousticPara,
            this.tsmiExportToExcel});
            this.cmsMenuList.Name = "cmsMenuDgvHeadTitle";
            // 
            // tsmiTimeOfGroup
            // 
            resources.ApplyResources(this.tsmiTimeOfGroup, "tsmiTimeOfGroup");
            this.tsmiTimeOfGroup.Checked = true;
            this.tsmiTimeOfGroup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTimeOfGroup.Name = "tsmiTimeOfGroup";
            this.tsmiTimeOfGroup.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiStartTime
            // 
            resources.ApplyResources(this.tsmiStartTime, "tsmiStartTime");
            this.tsmiStartTime.Checked = true;
            this.tsmiStartTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiStartTime.Name = "tsmiStartTime";
            this.tsmiStartTime.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTransducerDepth
            // 
            resources.ApplyResources(this.tsmiTransducerDepth, "tsmiTransducerDepth");
            this.tsmiTransducerDepth.Checked = true;
            this.tsmiTransducerDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTransducerDepth.Name = "tsmiTransducerDepth";
            this.tsmiTransducerDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDataFileName
            // 
            resources.ApplyResources(this.tsmiDataFileName, "tsmiDataFileName");
            this.tsmiDataFileName.Checked = true;
            this.tsmiDataFileName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDataFileName.Name = "tsmiDataFileName";
            this.tsmiDataFileName.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiStartingBank
            // 
            resources.ApplyResources(this.tsmiStartingBank, "tsmiStartingBank");
            this.tsmiStartingBank.Checked = true;
            this.tsmiStartingBank.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiStartingBank.Name = "tsmiStartingBank";
            this.tsmiStartingBank.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLeftDis
            // 
            resources.ApplyResources(this.tsmiLeftDis, "tsmiLeftDis");
            this.tsmiLeftDis.Checked = true;
            this.tsmiLeftDis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLeftDis.Name = "tsmiLeftDis";
            this.tsmiLeftDis.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRightDis
            // 
            resources.ApplyResources(this.tsmiRightDis, "tsmiRightDis");
            this.tsmiRightDis.Checked = true;
            this.tsmiRightDis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRightDis.Name = "tsmiRightDis";
            this.tsmiRightDis.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiFlowSet
            // 
            resources.ApplyResources(this.tsmiFlowSet, "tsmiFlowSet");
            this.tsmiFlowSet.Checked = true;
            this.tsmiFlowSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFlowSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFlowReference,
            this.tsmiDepthReference,
            this.tsmiVelocityReference});
            this.tsmiFlowSet.Name = "tsmiFlowSet";
            this.tsmiFlowSet.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiFlowReference
            // 
            resources.ApplyResources(this.tsmiFlowReference, "tsmiFlowReference");
            this.tsmiFlowReference.Checked = true;
            this.tsmiFlowReference.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFlowReference.Name = "tsmiFlowReference";
            this.tsmiFlowReference.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDepthReference
            // 
            resources.ApplyResources(this.tsmiDepthReference, "tsmiDepthReference");
            this.tsmiDepthReference.Checked = true;
            this.tsmiDepthReference.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDepthReference.Name = "tsmiDepthReference";
            this.tsmiDepthReference.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVelocityReference
            // 
            resources.ApplyResources(this.tsmiVelocityReference, "tsmiVelocityReference");
            this.tsmiVelocityReference.Checked = true;
            this.tsmiVelocityReference.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVelocityReference.Name = "tsmiVelocityReference";
            this.tsmiVelocityReference.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDevice
            // 
            resources.ApplyResources(this.tsmiDevice, "tsmiDevice");
            this.tsmiDevice.Checked = true;
            this.tsmiDevice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDeviceSerialNum,
            this.tsmiModel,
            this.tsmiDspVersion});
            this.tsmiDevice.Name = "tsmiDevice";
            this.tsmiDevice.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiDeviceSerialNum
            // 
            resources.ApplyResources(this.tsmiDeviceSerialNum, "tsmiDeviceSerialNum");
            this.tsmiDeviceSerialNum.Checked = true;
            this.tsmiDeviceSerialNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDeviceSerialNum.Name = "tsmiDeviceSerialNum";
            this.tsmiDeviceSerialNum.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiModel
            // 
            resources.ApplyResources(this.tsmiModel, "tsmiModel");
            this.tsmiModel.Checked = true;
            this.tsmiModel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiModel.Name = "tsmiModel";
            this.tsmiModel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDspVersion
            // 
            resources.ApplyResources(this.tsmiDspVersion, "tsmiDspVersion");
            this.tsmiDspVersion.Checked = true;
            this.tsmiDspVersion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDspVersion.Name = "tsmiDspVersion";
            this.tsmiDspVersion.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiEnsembleCount
            // 
            resources.ApplyResources(this.tsmiEnsembleCount, "tsmiEnsembleCount");
            this.tsmiEnsembleCount.Checked = true;
            this.tsmiEnsembleCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiEnsembleCount.Name = "tsmiEnsembleCount";
            this.tsmiEnsembleCount.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDuration
            // 
            resources.ApplyResources(this.tsmiDuration, "tsmiDuration");
            this.tsmiDuration.Checked = true;
            this.tsmiDuration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDuration.Name = "tsmiDuration";
            this.tsmiDuration.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurTime
            // 
            resources.ApplyResources(this.tsmiCurTime, "tsmiCurTime");
            this.tsmiCurTime.Checked = true;
            this.tsmiCurTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurTime.Name = "tsmiCurTime";
            this.tsmiCurTime.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiFlow
            // 
            resources.ApplyResources(this.tsmiFlow, "tsmiFlow");
            this.tsmiFlow.Checked = true;
            this.tsmiFlow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFlow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTotalQ,
            this.tsmiTopQ,
            this.tsmiQReal,
            this.tsmiBtmQ,
            this.tsmiLeftQ,
            this.tsmiRightQ});
            this.tsmiFlow.Name = "tsmiFlow";
            this.tsmiFlow.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiTotalQ
            // 
            resources.ApplyResources(this.tsmiTotalQ, "tsmiTotalQ");
            this.tsmiTotalQ.Checked = true;
            this.tsmiTotalQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTotalQ.Name = "tsmiTotalQ";
            this.tsmiTotalQ.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTopQ
            // 
            resources.ApplyResources(this.tsmiTopQ, "tsmiTopQ");
            this.tsmiTopQ.Checked = true;
            this.tsmiTopQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTopQ.Name = "tsmiTopQ";
            this.tsmiTopQ.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiQReal
            // 
            resources.ApplyResources(this.tsmiQReal, "tsmiQReal");
            this.tsmiQReal.Checked = true;
            this.tsmiQReal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiQReal.Name = "tsmiQReal";
            this.tsmiQReal.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBtmQ
            // 
            resources.ApplyResources(this.tsmiBtmQ, "tsmiBtmQ");
            this.tsmiBtmQ.Checked = true;
            this.tsmiBtmQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBtmQ.Name = "tsmiBtmQ";
            this.tsmiBtmQ.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLeftQ
            // 
            resources.ApplyResources(this.tsmiLeftQ, "tsmiLeftQ");
            this.tsmiLeftQ.Checked = true;
            this.tsmiLeftQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLeftQ.Name = "tsmiLeftQ";
            this.tsmiLeftQ.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRightQ
            // 
            resources.ApplyResources(this.tsmiRightQ, "tsmiRightQ");
            this.tsmiRightQ.Checked = true;
            this.tsmiRightQ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRightQ.Name = "tsmiRightQ";
            this.tsmiRightQ.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTotalArea
            // 
            resources.ApplyResources(this.tsmiTotalArea, "tsmiTotalArea");
            this.tsmiTotalArea.Checked = true;
            this.tsmiTotalArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTotalArea.Name = "tsmiTotalArea";
            this.tsmiTotalArea.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWidth
            // 
            resources.ApplyResources(this.tsmiWidth, "tsmiWidth");
            this.tsmiWidth.Checked = true;
            this.tsmiWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWidth.Name = "tsmiWidth";
            this.tsmiWidth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiLineDis
            // 
            resources.ApplyResources(this.tsmiLineDis, "tsmiLineDis");
            this.tsmiLineDis.Checked = true;
            this.tsmiLineDis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiLineDis.Name = "tsmiLineDis";
            this.tsmiLineDis.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPathLength
            // 
            resources.ApplyResources(this.tsmiPathLength, "tsmiPathLength");
            this.tsmiPathLength.Checked = true;
            this.tsmiPathLength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPathLength.Name = "tsmiPathLength";
            this.tsmiPathLength.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTrackDir
            // 
            resources.ApplyResources(this.tsmiTrackDir, "tsmiTrackDir");
            this.tsmiTrackDir.Checked = true;
            this.tsmiTrackDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTrackDir.Name = "tsmiTrackDir";
            this.tsmiTrackDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiActualTrafficRate
            // 
            resources.ApplyResources(this.tsmiActualTrafficRate, "tsmiActualTrafficRate");
            this.tsmiActualTrafficRate.Checked = true;
            this.tsmiActualTrafficRate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiActualTrafficRate.Name = "tsmiActualTrafficRate";
            this.tsmiActualTrafficRate.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiDepth
            // 
            resources.ApplyResources(this.tsmiDepth, "tsmiDepth");
            this.tsmiDepth.Checked = true;
            this.tsmiDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDepth.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMaxWaterDepth,
            this.tsmiAverageWaterDepth,
            this.tsmiCurWaterDepth});
            this.tsmiDepth.Name = "tsmiDepth";
            this.tsmiDepth.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiMaxWaterDepth
            // 
            resources.ApplyResources(this.tsmiMaxWaterDepth, "tsmiMaxWaterDepth");
            this.tsmiMaxWaterDepth.Checked = true;
            this.tsmiMaxWaterDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMaxWaterDepth.Name = "tsmiMaxWaterDepth";
            this.tsmiMaxWaterDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAverageWaterDepth
            // 
            resources.ApplyResources(this.tsmiAverageWaterDepth, "tsmiAverageWaterDepth");
            this.tsmiAverageWaterDepth.Checked = true;
            this.tsmiAverageWaterDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAverageWaterDepth.Name = "tsmiAverageWaterDepth";
            this.tsmiAverageWaterDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurWaterDepth
            // 
            resources.ApplyResources(this.tsmiCurWaterDepth, "tsmiCurWaterDepth");
            this.tsmiCurWaterDepth.Checked = true;
            this.tsmiCurWaterDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurWaterDepth.Name = "tsmiCurWaterDepth";
            this.tsmiCurWaterDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiVel
            // 
            resources.ApplyResources(this.tsmiVel, "tsmiVel");
            this.tsmiVel.Checked = true;
            this.tsmiVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMaxVelocity,
            this.tsmiMeanWaterVel,
            this.tsmiMeanWaterDir,
            this.tsmiCurrentWaterVel,
            this.tsmiCurrentWaterDir});
            this.tsmiVel.Name = "tsmiVel";
            this.tsmiVel.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiMaxVelocity
            // 
            resources.ApplyResources(this.tsmiMaxVelocity, "tsmiMaxVelocity");
            this.tsmiMaxVelocity.Checked = true;
            this.tsmiMaxVelocity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMaxVelocity.Name = "tsmiMaxVelocity";
            this.tsmiMaxVelocity.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiMeanWaterVel
            // 
            resources.ApplyResources(this.tsmiMeanWaterVel, "tsmiMeanWaterVel");
            this.tsmiMeanWaterVel.Checked = true;
            this.tsmiMeanWaterVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMeanWaterVel.Name = "tsmiMeanWaterVel";
            this.tsmiMeanWaterVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiMeanWaterDir
            // 
            resources.ApplyResources(this.tsmiMeanWaterDir, "tsmiMeanWaterDir");
            this.tsmiMeanWaterDir.Checked = true;
            this.tsmiMeanWaterDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMeanWaterDir.Name = "tsmiMeanWaterDir";
            this.tsmiMeanWaterDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurrentWaterVel
            // 
            resources.ApplyResources(this.tsmiCurrentWaterVel, "tsmiCurrentWaterVel");
            this.tsmiCurrentWaterVel.Checked = true;
            this.tsmiCurrentWaterVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurrentWaterVel.Name = "tsmiCurrentWaterVel";
            this.tsmiCurrentWaterVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurrentWaterDir
            // 
            resources.ApplyResources(this.tsmiCurrentWaterDir, "tsmiCurrentWaterDir");
            this.tsmiCurrentWaterDir.Checked = true;
            this.tsmiCurrentWaterDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurrentWaterDir.Name = "tsmiCurrentWaterDir";
            this.tsmiCurrentWaterDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBoatVel
            // 
            resources.ApplyResources(this.tsmiBoatVel, "tsmiBoatVel");
            this.tsmiBoatVel.Checked = true;
            this.tsmiBoatVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBoatVel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMeanBoatVel,
            this.tsmiMeanBoatDir,
            this.tsmiCurrentBoatVel,
            this.tsmiCurrentBoatDir});
            this.tsmiBoatVel.Name = "tsmiBoatVel";
            this.tsmiBoatVel.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiMeanBoatVel
            // 
            resources.ApplyResources(this.tsmiMeanBoatVel, "tsmiMeanBoatVel");
            this.tsmiMeanBoatVel.Checked = true;
            this.tsmiMeanBoatVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMeanBoatVel.Name = "tsmiMeanBoatVel";
            this.tsmiMeanBoatVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiMeanBoatDir
            // 
            resources.ApplyResources(this.tsmiMeanBoatDir, "tsmiMeanBoatDir");
            this.tsmiMeanBoatDir.Checked = true;
            this.tsmiMeanBoatDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMeanBoatDir.Name = "tsmiMeanBoatDir";
            this.tsmiMeanBoatDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurrentBoatVel
            // 
            resources.ApplyResources(this.tsmiCurrentBoatVel, "tsmiCurrentBoatVel");
            this.tsmiCurrentBoatVel.Checked = true;
            this.tsmiCurrentBoatVel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurrentBoatVel.Name = "tsmiCurrentBoatVel";
            this.tsmiCurrentBoatVel.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCurrentBoatDir
            // 
            resources.ApplyResources(this.tsmiCurrentBoatDir, "tsmiCurrentBoatDir");
            this.tsmiCurrentBoatDir.Checked = true;
            this.tsmiCurrentBoatDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCurrentBoatDir.Name = "tsmiCurrentBoatDir";
            this.tsmiCurrentBoatDir.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiSensor
            // 
            resources.ApplyResources(this.tsmiSensor, "tsmiSensor");
            this.tsmiSensor.Checked = true;
            this.tsmiSensor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSensor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHeading,
            this.tsmiPitch,
            this.tsmiRoll,
            this.tsmiTemperature,
            this.tsmiPressureSensorDepth});
            this.tsmiSensor.Name = "tsmiSensor";
            this.tsmiSensor.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiHeading
            // 
            resources.ApplyResources(this.tsmiHeading, "tsmiHeading");
            this.tsmiHeading.Checked = true;
            this.tsmiHeading.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiHeading.Name = "tsmiHeading";
            this.tsmiHeading.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPitch
            // 
            resources.ApplyResources(this.tsmiPitch, "tsmiPitch");
            this.tsmiPitch.Checked = true;
            this.tsmiPitch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPitch.Name = "tsmiPitch";
            this.tsmiPitch.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiRoll
            // 
            resources.ApplyResources(this.tsmiRoll, "tsmiRoll");
            this.tsmiRoll.Checked = true;
            this.tsmiRoll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiRoll.Name = "tsmiRoll";
            this.tsmiRoll.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiTemperature
            // 
            resources.ApplyResources(this.tsmiTemperature, "tsmiTemperature");
            this.tsmiTemperature.Checked = true;
            this.tsmiTemperature.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiTemperature.Name = "tsmiTemperature";
            this.tsmiTemperature.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPressureSensorDepth
            // 
            resources.ApplyResources(this.tsmiPressureSensorDepth, "tsmiPressureSensorDepth");
            this.tsmiPressureSensorDepth.Checked = true;
            this.tsmiPressureSensorDepth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPressureSensorDepth.Name = "tsmiPressureSensorDepth";
            this.tsmiPressureSensorDepth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiAcousticPara
            // 
            resources.ApplyResources(this.tsmiAcousticPara, "tsmiAcousticPara");
            this.tsmiAcousticPara.Checked = true;
            this.tsmiAcousticPara.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAcousticPara.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBlank,
            this.tsmiWaterLayerThicknessK,
            this.tsmiWaterLayerCountK,
            this.tsmiCellSize,
            this.tsmiBinsNum,
            this.tsmiFuzzySpeed,
            this.tsmiPingSurface,
            this.tsmiImpulseNumToWater,
            this.tsmiImpulseNumToEarth,
            this.tsmiPingNumOfFifthBeam});
            this.tsmiAcousticPara.Name = "tsmiAcousticPara";
            this.tsmiAcousticPara.Click += new System.EventHandler(this.RefreshTable_Click1);
            // 
            // tsmiBlank
            // 
            resources.ApplyResources(this.tsmiBlank, "tsmiBlank");
            this.tsmiBlank.Checked = true;
            this.tsmiBlank.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBlank.Name = "tsmiBlank";
            this.tsmiBlank.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterLayerThicknessK
            // 
            resources.ApplyResources(this.tsmiWaterLayerThicknessK, "tsmiWaterLayerThicknessK");
            this.tsmiWaterLayerThicknessK.Checked = true;
            this.tsmiWaterLayerThicknessK.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterLayerThicknessK.Name = "tsmiWaterLayerThicknessK";
            this.tsmiWaterLayerThicknessK.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiWaterLayerCountK
            // 
            resources.ApplyResources(this.tsmiWaterLayerCountK, "tsmiWaterLayerCountK");
            this.tsmiWaterLayerCountK.Checked = true;
            this.tsmiWaterLayerCountK.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiWaterLayerCountK.Name = "tsmiWaterLayerCountK";
            this.tsmiWaterLayerCountK.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiCellSize
            // 
            resources.ApplyResources(this.tsmiCellSize, "tsmiCellSize");
            this.tsmiCellSize.Checked = true;
            this.tsmiCellSize.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiCellSize.Name = "tsmiCellSize";
            this.tsmiCellSize.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiBinsNum
            // 
            resources.ApplyResources(this.tsmiBinsNum, "tsmiBinsNum");
            this.tsmiBinsNum.Checked = true;
            this.tsmiBinsNum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiBinsNum.Name = "tsmiBinsNum";
            this.tsmiBinsNum.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiFuzzySpeed
            // 
            resources.ApplyResources(this.tsmiFuzzySpeed, "tsmiFuzzySpeed");
            this.tsmiFuzzySpeed.Checked = true;
            this.tsmiFuzzySpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFuzzySpeed.Name = "tsmiFuzzySpeed";
            this.tsmiFuzzySpeed.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingSurface
            // 
            resources.ApplyResources(this.tsmiPingSurface, "tsmiPingSurface");
            this.tsmiPingSurface.Checked = true;
            this.tsmiPingSurface.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingSurface.Name = "tsmiPingSurface";
            this.tsmiPingSurface.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiImpulseNumToWater
            // 
            resources.ApplyResources(this.tsmiImpulseNumToWater, "tsmiImpulseNumToWater");
            this.tsmiImpulseNumToWater.Checked = true;
            this.tsmiImpulseNumToWater.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiImpulseNumToWater.Name = "tsmiImpulseNumToWater";
            this.tsmiImpulseNumToWater.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiImpulseNumToEarth
            // 
            resources.ApplyResources(this.tsmiImpulseNumToEarth, "tsmiImpulseNumToEarth");
            this.tsmiImpulseNumToEarth.Checked = true;
            this.tsmiImpulseNumToEarth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiImpulseNumToEarth.Name = "tsmiImpulseNumToEarth";
            this.tsmiImpulseNumToEarth.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiPingNumOfFifthBeam
            // 
            resources.ApplyResources(this.tsmiPingNumOfFifthBeam, "tsmiPingNumOfFifthBeam");
            this.tsmiPingNumOfFifthBeam.Checked = true;
            this.tsmiPingNumOfFifthBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPingNumOfFifthBeam.Name = "tsmiPingNumOfFifthBeam";
            this.tsmiPingNumOfFifthBeam.Click += new System.EventHandler(this.RefreshTable_Click);
            // 
            // tsmiExportToExcel
            // 
            resources.ApplyResources(this.tsmiExportToExcel, "tsmiExportToExcel");
            this.tsmiExportToExcel.Name = "tsmiExportToExcel";
            this.tsmiExportToExcel.Click += new System.EventHandler(this.tsmiExportToExcel_Click);
            // 
            // RateOfFlowTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "RateOfFlowTable";
            this.DockStateChanged += new System.EventHandler(this.RateOfFlowTable_DockStateChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RateOfFlowTable_FormClosing);
            this.cmsMenuList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsMenuList;
        private System.Windows.Forms.ToolStripMenuItem tsmiFlowSet;
        private System.Windows.Forms.ToolStripMenuItem tsmiFlowReference;
        private System.Windows.Forms.ToolStripMenuItem tsmiDepthReference;
        private System.Windows.Forms.ToolStripMenuItem tsmiVelocityReference;
        private System.Windows.Forms.ToolStripMenuItem tsmiDevice;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeviceSerialNum;
        private System.Windows.Forms.ToolStripMenuItem tsmiModel;
        private System.Windows.Forms.ToolStripMenuItem tsmiDspVersion;
        private System.Windows.Forms.ToolStripMenuItem tsmiFlow;
        private System.Windows.Forms.ToolStripMenuItem tsmiTotalQ;
        private System.Windows.Forms.ToolStripMenuItem tsmiTopQ;
        private System.Windows.Forms.ToolStripMenuItem tsmiBtmQ;
        private System.Windows.Forms.ToolStripMenuItem tsmiVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiBoatVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiSensor;
        private System.Windows.Forms.ToolStripMenuItem tsmiAcousticPara;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeanWaterVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeanWaterDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeanBoatVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiMeanBoatDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiHeading;
        private System.Windows.Forms.ToolStripMenuItem tsmiPitch;
        private System.Windows.Forms.ToolStripMenuItem tsmiRoll;
        private System.Windows.Forms.ToolStripMenuItem tsmiTemperature;
        private System.Windows.Forms.ToolStripMenuItem tsmiPressureSensorDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiBlank;
        private System.Windows.Forms.ToolStripMenuItem tsmiCellSize;
        private System.Windows.Forms.ToolStripMenuItem tsmiBinsNum;
        private System.Windows.Forms.ToolStripMenuItem tsmiFuzzySpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmiWaterLayerThicknessK;
        private System.Windows.Forms.ToolStripMenuItem tsmiWaterLayerCountK;
        private System.Windows.Forms.ToolStripMenuItem tsmiPingSurface;
        private System.Windows.Forms.ToolStripMenuItem tsmiLeftQ;
        private System.Windows.Forms.ToolStripMenuItem tsmiRightQ;
        private System.Windows.Forms.ToolStripMenuItem tsmiQReal;
        private System.Windows.Forms.ToolStripMenuItem tsmiImpulseNumToWater;
        private System.Windows.Forms.ToolStripMenuItem tsmiImpulseNumToEarth;
        private System.Windows.Forms.ToolStripMenuItem tsmiPingNumOfFifthBeam;
        private System.Windows.Forms.ToolStripMenuItem tsmiTimeOfGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiStartTime;
        private System.Windows.Forms.ToolStripMenuItem tsmiTransducerDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiDataFileName;
        private System.Windows.Forms.ToolStripMenuItem tsmiStartingBank;
        private System.Windows.Forms.ToolStripMenuItem tsmiLeftDis;
        private System.Windows.Forms.ToolStripMenuItem tsmiRightDis;
        private System.Windows.Forms.ToolStripMenuItem tsmiEnsembleCount;
        private System.Windows.Forms.ToolStripMenuItem tsmiDuration;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurTime;
        private System.Windows.Forms.ToolStripMenuItem tsmiTotalArea;
        private System.Windows.Forms.ToolStripMenuItem tsmiWidth;
        private System.Windows.Forms.ToolStripMenuItem tsmiLineDis;
        private System.Windows.Forms.ToolStripMenuItem tsmiPathLength;
        private System.Windows.Forms.ToolStripMenuItem tsmiTrackDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiActualTrafficRate;
        private System.Windows.Forms.ToolStripMenuItem tsmiDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiMaxWaterDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiAverageWaterDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurWaterDepth;
        private System.Windows.Forms.ToolStripMenuItem tsmiMaxVelocity;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrentWaterVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrentWaterDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrentBoatVel;
        private System.Windows.Forms.ToolStripMenuItem tsmiCurrentBoatDir;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToExcel;
    }
}
