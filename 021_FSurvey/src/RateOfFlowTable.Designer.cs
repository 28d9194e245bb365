namespace FSurvey
{
    public partial class RateOfFlowTable : FCollector.Controls.BaseGridViewer
    {
        private void RefreshTable_Click(object sender, System.EventArgs e)
        {
            var tsmi = sender as System.Windows.Forms.ToolStripMenuItem;
            if (tsmi.Checked)
            {
                tsmi.Checked = false;

                if (tsmi.Name == this.tsmiFlowReference.Name
                    || tsmi.Name == this.tsmiDepthReference.Name
                    || tsmi.Name == this.tsmiVelocityReference.Name)
                    this.tsmiFlowSet.Checked = false;

                if (tsmi.Name == this.tsmiDeviceSerialNum.Name
                    || tsmi.Name == this.tsmiModel.Name
                    || tsmi.Name == this.tsmiDspVersion.Name)
                    this.tsmiDevice.Checked = false;

                if (tsmi.Name == this.tsmiTotalQ.Name
                    || tsmi.Name == this.tsmiTopQ.Name
                    || tsmi.Name == this.tsmiQReal.Name
                    || tsmi.Name == this.tsmiBtmQ.Name
                    || tsmi.Name == this.tsmiLeftQ.Name
                    || tsmi.Name == this.tsmiRightQ.Name)
                    this.tsmiFlow.Checked = false;

                if (tsmi.Name == this.tsmiMaxWaterDepth.Name
                    || tsmi.Name == this.tsmiAverageWaterDepth.Name
                    || tsmi.Name == this.tsmiCurWaterDepth.Name)
                    this.tsmiDepth.Checked = false;

                if (tsmi.Name == this.tsmiMaxVelocity.Name
                    || tsmi.Name == this.tsmiMeanWaterVel.Name
                    || tsmi.Name == this.tsmiMeanWaterDir.Name
                    || tsmi.Name == this.tsmiCurrentWaterVel.Name
                    || tsmi.Name == this.tsmiCurrentWaterDir.Name)
                    this.tsmiVel.Checked = false;

                if (tsmi.Name == this.tsmiMeanBoatVel.Name
                    || tsmi.Name == this.tsmiMeanBoatDir.Name
                    || tsmi.Name == this.tsmiCurrentBoatVel.Name
                    || tsmi.Name == this.tsmiCurrentBoatDir.Name)
                    this.tsmiBoatVel.Checked = false;

                if (tsmi.Name == this.tsmiHeading.Name
                    || tsmi.Name == this.tsmiPitch.Name
                    || tsmi.Name == this.tsmiRoll.Name
                    || tsmi.Name == this.tsmiTemperature.Name
                    || tsmi.Name == this.tsmiPressureSensorDepth.Name)
                    this.tsmiSensor.Checked = false;

                if (tsmi.Name == this.tsmiBlank.Name
                    || tsmi.Name == this.tsmiWaterLayerThicknessK.Name
                    || tsmi.Name == this.tsmiWaterLayerCountK.Name
                    || tsmi.Name == this.tsmiCellSize.Name
                    || tsmi.Name == this.tsmiBinsNum.Name
                    || tsmi.Name == this.tsmiFuzzySpeed.Name
                    || tsmi.Name == this.tsmiPingSurface.Name
                    || tsmi.Name == this.tsmiImpulseNumToWater.Name
                    || tsmi.Name == this.tsmiImpulseNumToEarth.Name
                    || tsmi.Name == this.tsmiPingNumOfFifthBeam.Name)
                    this.tsmiAcousticPara.Checked = false;
            }
            else
            {
                tsmi.Checked = true;

                if (this.tsmiFlowReference.Checked
                    && this.tsmiDepthReference.Checked
                    && this.tsmiVelocityReference.Checked)
                    this.tsmiFlowSet.Checked = true;

                if (this.tsmiDeviceSerialNum.Checked
                    && this.tsmiModel.Checked
                    && this.tsmiDspVersion.Checked)
                    this.tsmiDevice.Checked = true;

                if (this.tsmiTotalQ.Checked
                    && this.tsmiTopQ.Checked
                    && this.tsmiQReal.Checked
                    && this.tsmiBtmQ.Checked
                    && this.tsmiLeftQ.Checked
                    && this.tsmiRightQ.Checked)
                    this.tsmiFlow.Checked = true;

                if (this.tsmiMaxWaterDepth.Checked
                    && this.tsmiAverageWaterDepth.Checked
                    && this.tsmiCurWaterDepth.Checked)
                    this.tsmiDepth.Checked = true;

                if (this.tsmiMaxVelocity.Checked
                    && this.tsmiMeanWaterVel.Checked
                    && this.tsmiMeanWaterDir.Checked
                    && this.tsmiCurrentWaterVel.Checked
                    && this.tsmiCurrentWaterDir.Checked)
                    this.tsmiVel.Checked = true;

                if (this.tsmiMeanBoatVel.Checked
                    && this.tsmiMeanBoatDir.Checked
                    && this.tsmiCurrentBoatVel.Checked
                    && this.tsmiCurrentBoatDir.Checked)
                    this.tsmiBoatVel.Checked = true;

                if (this.tsmiHeading.Checked
                    && this.tsmiPitch.Checked
                    && this.tsmiRoll.Checked
                    && this.tsmiTemperature.Checked
                    && this.tsmiPressureSensorDepth.Checked)
                    this.tsmiSensor.Checked = true;

                if (this.tsmiBlank.Checked
                    && this.tsmiWaterLayerThicknessK.Checked
                    && this.tsmiWaterLayerCountK.Checked
                    && this.tsmiCellSize.Checked
                    && this.tsmiBinsNum.Checked
                    && this.tsmiFuzzySpeed.Checked
                    && this.tsmiPingSurface.Checked
                    && this.tsmiImpulseNumToWater.Checked
                    && this.tsmiImpulseNumToEarth.Checked
                    && this.tsmiPingNumOfFifthBeam.Checked)
                    this.tsmiAcousticPara.Checked = true;
            }
            this.DataDisplay();
        }
    }
}
