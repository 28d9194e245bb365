/*
 * Builds the parameter entries shown in the form's info viewer. InitializeViewer creates one
 * InfoDataStruct per parameter, each with a caption and an initial value text. It then configures
 * each entry in turn with infoViewer1.SetBaseInfo, passing a unit string and a shared background
 * color, and appends it to infoList right after. The order of the Add calls fixes each entry's
 * position in infoList, so inserting or moving an entry shifts the index of every entry after it.
 * Several captions and units are read from IFlowSys.IFowTask.CurUnit while the method runs, so
 * they reflect the unit settings in effect at that moment.
 */
using System.Windows.Forms;

using FCollector.DataStruct;
using FCollector.Controls;

namespace FSurvey
{
    public partial class ParameterForm : BaseInfoViewer
    {

        /// <summary>
        /// Relies on infoViewer1 and infoList already existing, since both are used without a null
        /// check. Each call builds fresh entries and appends all of them to infoList again, so
        /// calling it a second time leaves duplicates in the list.
        /// </summary>
        void InitializeViewer()
        {
            // Passed as the last argument of every SetBaseInfo call below, so changing this one
            // constant recolors every entry at once.
            const string InfoBackColor = "#F7EF9C";
            // The second constructor argument is the initial value text. It is empty for every
            // entry except PD Gain and Amp Gain, which start with preset text.
            InfoDataStruct infoDspMaxTrapDelay = new InfoDataStruct("TDMax1", "");
            // (char)0xb5 is the micro sign, so this caption reads "TDMax2(µs)". The interpolation
            // is evaluated once, here.
            InfoDataStruct infoDspMaxTrapDelay2 = new InfoDataStruct($"TDMax2({(char)0xb5}s)", "");
            InfoDataStruct infoDspMaxTrapDelay3 = new InfoDataStruct("TDMax3", "");
            InfoDataStruct infoThreshold = new InfoDataStruct("Threshold", "");
            InfoDataStruct infoDspPowerFreq1 = new InfoDataStruct("Power1(Hz)", "");
            InfoDataStruct infoDspPowerFreq2 = new InfoDataStruct("Power2(Hz)", "");
            InfoDataStruct infoDspImax1 = new InfoDataStruct("IMax1", "");
            InfoDataStruct infoDspImax2 = new InfoDataStruct("IMax2", "");
            InfoDataStruct infoDspDTI = new InfoDataStruct("DP1-I(RF):", "");
            InfoDataStruct infoDspDTV = new InfoDataStruct("DP1-V(RF):", "");
            InfoDataStruct infoDspTAU60 = new InfoDataStruct($"TAU60({(char)0xb5}s)", "");
            InfoDataStruct infoDspTAU1 = new InfoDataStruct("TAU1", "");
            InfoDataStruct infoDspSP = new InfoDataStruct("2D Sp:", "");
            InfoDataStruct infoDspVel = new InfoDataStruct("2Vel(mm/s):", "");
            InfoDataStruct infoDspAmp = new InfoDataStruct("Amp(I/A):", "");
            InfoDataStruct infoDspDelay = new InfoDataStruct("Delay:", "");
            InfoDataStruct infoDspAttenu = new InfoDataStruct("Attenu:", "");
            InfoDataStruct infoDspGain = new InfoDataStruct("Gain:", "");
            InfoDataStruct infoDspVoltage = new InfoDataStruct("Voltage:", "");
            // The caption is concatenated from CurUnit.PDToDiameter_VUnit at this moment. If the
            // unit setting changes later, this caption keeps the old text unless the method runs
            // again. The same applies to the other "Gain(...)" captions built this way.
            InfoDataStruct infoDTIGain = new InfoDataStruct("DTI Gain" + "(" + FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VUnit + ")", "");
            InfoDataStruct infoIITGain = new InfoDataStruct("IIT Gain" + "(" + FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VUnit + ")", "");
            InfoDataStruct infoDoubleVDTGain = new InfoDataStruct("DT Gain" + "(" + FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VUnit + ")", "");
            InfoDataStruct infoFIMax = new InfoDataStruct("FIMax", "");
            InfoDataStruct infoPhase = new InfoDataStruct("Adv. Phase", "");
            InfoDataStruct infoInhTimeMax = new InfoDataStruct("InhTimeMax", "");
            InfoDataStruct infoZeroVelDelay = new InfoDataStruct("PD Off", "");
            InfoDataStruct infoNormalGain = new InfoDataStruct("Normal Gain" + "(" + FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VUnit + ")", "");
            InfoDataStruct infoNoiseGain = new InfoDataStruct("Noise Gain" + "(" + FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VUnit + ")", "");
            InfoDataStruct infoMaxVelGain = new InfoDataStruct("High Vel Gain" + "(" + FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VUnit + ")", "");
            InfoDataStruct infoPDAttenuation = new InfoDataStruct("PD Attenuation", "");
            // One of only two entries with a non-empty initial value. The "dB" text is part of the
            // value string, in addition to the "dB" unit set for this entry further down.
            InfoDataStruct infoPDGain = new InfoDataStruct("PD Gain", "-9.0dB");
            InfoDataStruct infoAmpAttenuation = new InfoDataStruct("Amp Attenuation", "");
            // The other entry with preset value text, again with "dB" included in the string
            // itself.
            InfoDataStruct infoAmpGain = new InfoDataStruct("Amp Gain", "10.0dB");
            InfoDataStruct infoThresholdRF = new InfoDataStruct("Threshold(S)", "");
            InfoDataStruct infoAmpThresholdRF = new InfoDataStruct("Amp Threshold(I)", "");
            InfoDataStruct infoPDThresholdRF = new InfoDataStruct("PD Threshold(V)", "");
            InfoDataStruct infoSytemNoise = new InfoDataStruct("Sytem Noise", "");
            InfoDataStruct infoMeasNoise = new InfoDataStruct("Meas Noise", "");
            InfoDataStruct infoSampleRate = new InfoDataStruct("Sample Rate(MHz)", "");
            InfoDataStruct infoSampleDepth = new InfoDataStruct("Sample Depth", "");

            // A second group of entries, declared here and configured near the end of the method,
            // after the noise and sample settings.
            InfoDataStruct infoDopPeakThres = new InfoDataStruct("DopPeakThres", "");
            InfoDataStruct infoDopStartPower = new InfoDataStruct("DopStartPower(ms)", "");
            InfoDataStruct infoDopPower = new InfoDataStruct("DopPower", "");
            InfoDataStruct infoDopContinuity1 = new InfoDataStruct("DopContinuity1", "");
            InfoDataStruct infoDopContinuity2 = new InfoDataStruct("DopContinuity2", "");
            InfoDataStruct infoDopEnable1 = new InfoDataStruct("Enable1", "");
            InfoDataStruct infoDopEnable2 = new InfoDataStruct("Enable2", "");
            InfoDataStruct infoBinAlgorithm = new InfoDataStruct("BinAlgorithm", "");
            InfoDataStruct infoDspTimeBase = new InfoDataStruct("SampleInterval", "");
            // Every entry follows the same two steps: configure it on the viewer with an empty
            // second argument, a unit string and the shared color, then append it to infoList. The
            // three TDMax entries read their unit from CurUnit.DelayMChar, once per call.
            infoViewer1.SetBaseInfo(infoDspMaxTrapDelay, "", IFlowSys.IFowTask.CurUnit.DelayMChar, InfoBackColor);
            infoList.Add(infoDspMaxTrapDelay);

            infoViewer1.SetBaseInfo(infoDspMaxTrapDelay2, "", IFlowSys.IFowTask.CurUnit.DelayMChar, InfoBackColor);
            infoList.Add(infoDspMaxTrapDelay2);

            infoViewer1.SetBaseInfo(infoDspMaxTrapDelay3, "", IFlowSys.IFowTask.CurUnit.DelayMChar, InfoBackColor);
            infoList.Add(infoDspMaxTrapDelay3);

            // Unit strings from here on are mostly literals such as "mV" or "dB". Literals like
            // these stay fixed whatever unit setting CurUnit holds.
            infoViewer1.SetBaseInfo(infoThreshold, "", "mV", InfoBackColor);
            infoList.Add(infoThreshold);

            infoViewer1.SetBaseInfo(infoDspPowerFreq1, "", "Hz", InfoBackColor);
            infoList.Add(infoDspPowerFreq1);

            infoViewer1.SetBaseInfo(infoDspPowerFreq2, "", "(Hz)", InfoBackColor);
            infoList.Add(infoDspPowerFreq2);

            infoViewer1.SetBaseInfo(infoDspImax1, "", "dB", InfoBackColor);
            infoList.Add(infoDspImax1);

            infoViewer1.SetBaseInfo(infoDspImax2, "", "dB", InfoBackColor);
            infoList.Add(infoDspImax2);


            // The DP1 entries use short literal unit tags ("ID", "VD") rather than physical units.
            // These tags are passed to SetBaseInfo exactly like any other unit string.
            infoViewer1.SetBaseInfo(infoDspDTI, "", "ID", InfoBackColor);
            infoList.Add(infoDspDTI);

            infoViewer1.SetBaseInfo(infoDspDTV, "", "VD", InfoBackColor);
            infoList.Add(infoDspDTV);

            // The unit comes from CurUnit.GTPChar, the same source used for TAU1, Delay,
            // InhTimeMax and PD Off.
            infoViewer1.SetBaseInfo(infoDspTAU60, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.GTPChar, InfoBackColor);
            infoList.Add(infoDspTAU60);

            infoViewer1.SetBaseInfo(infoDspTAU1, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.GTPChar, InfoBackColor);
            infoList.Add(infoDspTAU1);

            infoViewer1.SetBaseInfo(infoDspSP, "", "db/Hz", InfoBackColor);
            infoList.Add(infoDspSP);

            infoViewer1.SetBaseInfo(infoDspVel, "", "m/s", InfoBackColor);
            infoList.Add(infoDspVel);

            infoViewer1.SetBaseInfo(infoDspAmp, "", "A", InfoBackColor);
            infoList.Add(infoDspAmp);


            infoViewer1.SetBaseInfo(infoDspDelay, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.GTPChar, InfoBackColor);
            infoList.Add(infoDspDelay);

            infoViewer1.SetBaseInfo(infoDspAttenu, "", "dB", InfoBackColor);
            infoList.Add(infoDspAttenu);

            infoViewer1.SetBaseInfo(infoDspGain, "", "dB", InfoBackColor);
            infoList.Add(infoDspGain);

            infoViewer1.SetBaseInfo(infoDspVoltage, "", "mV", InfoBackColor);
            infoList.Add(infoDspVoltage);



            // For the gain and noise entries, the caption suffix comes from PDToDiameter_VUnit but
            // the unit text comes from PDToDiameter_VChar. Both are read from CurUnit at this
            // point.
            infoViewer1.SetBaseInfo(infoDTIGain, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoDTIGain);

            // Unlike the neighbouring gain entries, IIT Gain takes the literal "ID" as its unit,
            // even though its caption still carries the CurUnit suffix.
            infoViewer1.SetBaseInfo(infoIITGain, "", "ID", InfoBackColor);
            infoList.Add(infoIITGain);

            infoViewer1.SetBaseInfo(infoDoubleVDTGain, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoDoubleVDTGain);

            infoViewer1.SetBaseInfo(infoFIMax, "", "dB", InfoBackColor);
            infoList.Add(infoFIMax);

            // The unit is a single degree-like character, so only that glyph is shown as the unit
            // for this entry.
            infoViewer1.SetBaseInfo(infoPhase, "", "˚", InfoBackColor);
            infoList.Add(infoPhase);

            infoViewer1.SetBaseInfo(infoInhTimeMax, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.GTPChar, InfoBackColor);
            infoList.Add(infoInhTimeMax);

            infoViewer1.SetBaseInfo(infoZeroVelDelay, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.GTPChar, InfoBackColor);
            infoList.Add(infoZeroVelDelay);

            infoViewer1.SetBaseInfo(infoNormalGain, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoNormalGain);

            infoViewer1.SetBaseInfo(infoNoiseGain, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoNoiseGain);

            infoViewer1.SetBaseInfo(infoMaxVelGain, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoMaxVelGain);

            // PD Attenuation shares the CurUnit-derived unit with the gain entries, while Amp
            // Attenuation below uses the literal "ID".
            infoViewer1.SetBaseInfo(infoPDAttenuation, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoPDAttenuation);

            infoViewer1.SetBaseInfo(infoPDGain, "", "dB", InfoBackColor);
            infoList.Add(infoPDGain);

            infoViewer1.SetBaseInfo(infoAmpAttenuation, "", "ID", InfoBackColor);
            infoList.Add(infoAmpAttenuation);

            infoViewer1.SetBaseInfo(infoAmpGain, "", "dB", InfoBackColor);
            infoList.Add(infoAmpGain);

            infoViewer1.SetBaseInfo(infoThresholdRF, "", "dB", InfoBackColor);
            infoList.Add(infoThresholdRF);

            infoViewer1.SetBaseInfo(infoAmpThresholdRF, "", "I", InfoBackColor);
            infoList.Add(infoAmpThresholdRF);

            // The unit is read through Unit.PDChar rather than through IFlowSys.IFowTask.CurUnit,
            // unlike the other unit-dependent entries.
            infoViewer1.SetBaseInfo(infoPDThresholdRF, "", Unit.PDChar, InfoBackColor);
            infoList.Add(infoPDThresholdRF);


            // The two noise entries also take their unit from CurUnit.PDToDiameter_VChar, matching
            // the gain entries.
            infoViewer1.SetBaseInfo(infoSytemNoise, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoSytemNoise);

            infoViewer1.SetBaseInfo(infoMeasNoise, "", FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.PDToDiameter_VChar, InfoBackColor);
            infoList.Add(infoMeasNoise);

            // The sampling entries use fixed literal units, so they do not follow the CurUnit
            // settings.
            infoViewer1.SetBaseInfo(infoSampleRate, "", "MHz", InfoBackColor);
            infoList.Add(infoSampleRate);

            infoViewer1.SetBaseInfo(infoSampleDepth, "", "Bits", InfoBackColor);
            infoList.Add(infoSampleDepth);


            // Configures the second group of entries in the order they were declared, so they
            // follow Sample Depth in infoList.
            infoViewer1.SetBaseInfo(infoDopPeakThres, "", "%", InfoBackColor);
            infoList.Add(infoDopPeakThres);

            infoViewer1.SetBaseInfo(infoDopStartPower, "", "µs", InfoBackColor);
            infoList.Add(infoDopStartPower);

            infoViewer1.SetBaseInfo(infoDopPower, "", "%", InfoBackColor);
            infoList.Add(infoDopPower);

            // The two continuity entries use "*" as their unit text.
            infoViewer1.SetBaseInfo(infoDopContinuity1, "", "*", InfoBackColor);
            infoList.Add(infoDopContinuity1);

            infoViewer1.SetBaseInfo(infoDopContinuity2, "", "*", InfoBackColor);
            infoList.Add(infoDopContinuity2);

            // Enable1, Enable2 and BinAlgorithm pass a word as their unit string instead of a
            // measurement unit. Enable1 and Enable2 repeat their caption text as that word.
            infoViewer1.SetBaseInfo(infoDopEnable1, "", "Enable1", InfoBackColor);
            infoList.Add(infoDopEnable1);

            infoViewer1.SetBaseInfo(infoDopEnable2, "", "Enable2", InfoBackColor);
            infoList.Add(infoDopEnable2);

            infoViewer1.SetBaseInfo(infoBinAlgorithm, "", "Algorithm", InfoBackColor);
            infoList.Add(infoBinAlgorithm);



            // Added last, so SampleInterval is always the final entry in infoList after this
            // method runs.
            infoViewer1.SetBaseInfo(infoDspTimeBase, "", "ns", InfoBackColor);
            infoList.Add(infoDspTimeBase);

        }
    }
}
