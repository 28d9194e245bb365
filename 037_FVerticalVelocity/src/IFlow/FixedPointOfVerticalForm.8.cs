using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


using DeviceDriver;
using FDeviceDriver;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        // 归位后续处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiPostProcessing_Click(object sender, EventArgs e)
        {
            // Asks for confirmation first; anything other than OK leaves settings and processes
            // untouched, so nothing is recorded for a cancelled launch.
            if (RTAfTFrgUxwtsyYkgiQ(Ld8ry1rE5VVnso1k9q2(), GDWjEHrNQD7chlkVM6H(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // Records the chosen program in the last-used configuration before launching, so the
            // choice is kept even if the launch below returns early.
            XX9p373ju7DrfPkAjpw(new FCollector.Functions.LastConfig((string)doVA4jG7teB87W5Qyx9(Fq8ASSG1SvMIvWJXCXf(), K0BqYsGT1e55qSXs8vD(1682))), K0BqYsGT1e55qSXs8vD(2144), K0BqYsGT1e55qSXs8vD(2170), K0BqYsGT1e55qSXs8vD(2246));

            string softPath = (string)doVA4jG7teB87W5Qyx9(Fq8ASSG1SvMIvWJXCXf(), K0BqYsGT1e55qSXs8vD(2252));

            // An unusable program path ends the handler silently, with no message to the user.
            if (!Ldnt5F3sF7tRDC0WE6L(softPath))
            {
                return;
            }
            // Launches only when no running process already matches this path, so a second click
            // never starts a second copy while one is open.
            if (((Array)JtkTRdrbMDq2dhPS7X4(Ykr6BYqfhshJpQVK9wD(softPath))).Length >= 1)
            {
                return;
            }

            UAVnghrWJXWWU5kjwQU(softPath);

            // Runs only after a new launch, never when a copy was already running or the path
            // failed the check.
            T7bVLmrYqKdfLcnGMjr(this);
        }

        // 双频求和超宽带软件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiFlowSoftware_Click(object sender, EventArgs e)
        {

            if (RTAfTFrgUxwtsyYkgiQ(Ld8ry1rE5VVnso1k9q2(), GDWjEHrNQD7chlkVM6H(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // Same flow as post-processing; only the last argument differs, marking which program
            // was chosen.
            XX9p373ju7DrfPkAjpw(new FCollector.Functions.LastConfig((string)doVA4jG7teB87W5Qyx9(Fq8ASSG1SvMIvWJXCXf(), K0BqYsGT1e55qSXs8vD(1682))), K0BqYsGT1e55qSXs8vD(2144), K0BqYsGT1e55qSXs8vD(2170), K0BqYsGT1e55qSXs8vD(2028));

            // The path key differs from the other two launch handlers, so each menu item starts
            // its own program.
            string softPath = (string)doVA4jG7teB87W5Qyx9(Fq8ASSG1SvMIvWJXCXf(), K0BqYsGT1e55qSXs8vD(2222));

            if (!Ldnt5F3sF7tRDC0WE6L(softPath))
            {
                return;
            }
            if (((Array)JtkTRdrbMDq2dhPS7X4(Ykr6BYqfhshJpQVK9wD(softPath))).Length >= 1)
            {
                return;
            }
            UAVnghrWJXWWU5kjwQU(softPath);

            T7bVLmrYqKdfLcnGMjr(this);
        }

        // 双频求和高分辨软件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiiFlowH_Click(object sender, EventArgs e)
        {
            if (RTAfTFrgUxwtsyYkgiQ(Ld8ry1rE5VVnso1k9q2(), GDWjEHrNQD7chlkVM6H(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            // Same sequence as the other launch handlers: confirm, record choice, check path, skip
            // if running, start.
            XX9p373ju7DrfPkAjpw(new FCollector.Functions.LastConfig((string)doVA4jG7teB87W5Qyx9(Fq8ASSG1SvMIvWJXCXf(), K0BqYsGT1e55qSXs8vD(1682))), K0BqYsGT1e55qSXs8vD(2144), K0BqYsGT1e55qSXs8vD(2170), K0BqYsGT1e55qSXs8vD(2190));

            string softPath = (string)doVA4jG7teB87W5Qyx9(Fq8ASSG1SvMIvWJXCXf(), K0BqYsGT1e55qSXs8vD(2196));
            if (!Ldnt5F3sF7tRDC0WE6L(softPath))
            {
                return;
            }
            if (((Array)JtkTRdrbMDq2dhPS7X4(Ykr6BYqfhshJpQVK9wD(softPath))).Length >= 1)
            {
                return;
            }
            UAVnghrWJXWWU5kjwQU(softPath);

            T7bVLmrYqKdfLcnGMjr(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FixedPointOfVerticalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        // 保存工程文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmSaveProject_Click(object sender, EventArgs e)
        {
            // Without a survey manager there are no survey lines to write, so the user is told and
            // nothing is saved.
            if (null == surveyManager)
            {
                OUFDLbUC5TOMRgCimon(bC9UytrlwaPBFJiSMNu());
                return;
            }

            // If the current project path fails this check, the user chooses a location instead of
            // overwriting in place.
            if (!SwqtMP3pKj8tr0PN77H(LV0BgWrPG1SQtFUeraR(FCollector.DataStruct.IFlowSys.CurProjectPath), K0BqYsGT1e55qSXs8vD(2296)))
            {
                SaveProjectInfoByCustomPath();
                return;
            }

            // Declining to overwrite in place is not a cancel; it falls through to choosing a
            // custom path.
            if (LCyQUmrZLvKcVk2Ck0G(sqNDEDrxQI9oS7YrsX2(), GDWjEHrNQD7chlkVM6H(), MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                SaveProjectInfoByCustomPath();
                return;
            }

            string path = FCollector.DataStruct.IFlowSys.CurProjectPath;

            // Each survey line is written separately into the same folder; with zero lines nothing
            // is written.
            FSurveyLine[] fSurveyLines = (FSurveyLine[])dolhZdqRUWK1O3FZLJK(surveyManager);
            for (int i = 0; i < fSurveyLines.Length; i++)
            {
                FSurveyLine fSurveyLine = fSurveyLines[i];

                // The trailing 0 is passed the same way here and in the custom-path save, so both
                // write lines alike.
                MfjKbbqXdGoq2lkCuIL(FCollector.DataStruct.IFlowSys.IFowTask, path, fSurveyLine.BackPara, fSurveyLine.FileName, fSurveyLine.BackGPSOffset, fSurveyLine.BackEA, 0);
            }
        }

        // 选择目录路径并保存
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveProjectInfoByCustomPath()
        {
            string path = "";
            // Suggests the current project's name as the default file name in the dialog.
            string fileName = (string)cDORsnrvrLBcnG8xmkT(QRex7frMF99xGft1UpQ(new DirectoryInfo(FCollector.DataStruct.IFlowSys.CurProjectPath)));

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            mCkTE5rDQdmDPPsSmHJ(saveFileDialog, DRyGjDrjRLECeyUHhDB());
            Hn6rwsr5Yu2FNS0BVSw(saveFileDialog, K0BqYsGT1e55qSXs8vD(2310));
            esclT2rAZWbWTosYBl0(saveFileDialog, "");
            V6l59tr4QIjmZdvJwvc(saveFileDialog, true);
            EAu5fhrVnDr0hjUaTB5(saveFileDialog, fileName);

            // Cancelling the dialog returns before the task is pointed at a new path, so the
            // project location is unchanged.
            if (FKT9ZprfHnuMAdsWuCF(saveFileDialog) != DialogResult.OK)
                return;

            path = (string)oQINFXrQ8bXavL4q8nT(saveFileDialog);

            // The task is repointed to the chosen path before the lines are written, so later
            // saves target the new location.
            VBfwnEr2a6WHKtePvGH(FCollector.DataStruct.IFlowSys.IFowTask, path);

            FSurveyLine[] fSurveyLines = (FSurveyLine[])dolhZdqRUWK1O3FZLJK(surveyManager);
            for (int i = 0; i < fSurveyLines.Length; i++)
            {
                FSurveyLine fSurveyLine = fSurveyLines[i];
                MfjKbbqXdGoq2lkCuIL(FCollector.DataStruct.IFlowSys.IFowTask, path, fSurveyLine.BackPara, fSurveyLine.FileName, fSurveyLine.BackGPSOffset, fSurveyLine.BackEA, 0);
            }

            // The confirmation shows only on this path; the in-place save above ends without a
            // message.
            OUFDLbUC5TOMRgCimon(rkOHuQrRcVHnsKPqeW5());
        }

        // 英文
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiEnglish_Click(object sender, EventArgs e)
        {
            // Returns early when the English item fails this check, so repeated clicks do not
            // reload the language.
            if (ykFQa2UYv8LduR5UHoI(tsmiEnglish))
                return;

            // Language cannot change while acquiring, complete or loading; each of these states
            // gives the same message.
            if (w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Accquiring || w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Complete || w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Laoding)
            {
                OUFDLbUC5TOMRgCimon(P7IV1Xro07ekKg8nku1());
                return;
            }
            // Saving and paused states give a different message, but likewise block the switch.
            if (w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Saving || w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Pause)
            {
                OUFDLbUC5TOMRgCimon(GwtfYhrKF2vebRQPHlG());
                return;
            }

            // The language flag is set before LanguageSet so code it runs sees English as current.
            FCollector.DataStruct.IFlowSys.CurrentLanguage = 1;
            LanguageSet((string)K0BqYsGT1e55qSXs8vD(2344));
            rwn5HDGzHDTMCbcDWlp(tsmiEnglish, true);
            rwn5HDGzHDTMCbcDWlp(tsmiChinese, false);
            // Replays the current status so the status bar, buttons and title are redrawn in the
            // new language.
            IFowTask_OnSurveyStatusChange(w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask));
        }

        // 测量状态改变
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IFowTask_OnSurveyStatusChange(SurveyStatusType obj)
        {
            switch (obj)
            {
                case SurveyStatusType.Accquiring:
                    hP9MuSGFUtDQUQWE9FV(tssCollectState, iwtjYxrwoYH4VWgBJX1());
                    lm19cgr7NwNIFv4mJRJ(tssCollectState, CJtutxrzTnyOd26Qhiy());
                    break;
                case SurveyStatusType.New:
                    hP9MuSGFUtDQUQWE9FV(tssCollectState, cIxnUHr1RlVyUJPIXfZ());
                    lm19cgr7NwNIFv4mJRJ(tssCollectState, lybuQ9rTslgGXkxvV0N());
                    // Record is enabled for a new survey only once the analyzer is connected or
                    // receiving; otherwise buttons keep their previous state.
                    if (iflowDevice != null)
                    {
                        if (ob1WRSUfpw7KqldPk8f(iflowDevice.DataAnalyzer) == DeviceState.CONNECTED || ob1WRSUfpw7KqldPk8f(iflowDevice.DataAnalyzer) == DeviceState.RECEIVEDATA)
                        {
                            zLTXwWqrAon63ELXdCZ(tsbRecord, true);
                            zLTXwWqrAon63ELXdCZ(tsbStopSend, false);
                        }
                    }
                    break;
                case SurveyStatusType.Pause:
                    hP9MuSGFUtDQUQWE9FV(tssCollectState, A4fe2Sop4dsIGb82Dhj());
                    lm19cgr7NwNIFv4mJRJ(tssCollectState, CJtutxrzTnyOd26Qhiy());
                    if (iflowDevice != null)
                    {
                        // Resuming from pause is offered only while data is arriving; a merely
                        // connected device leaves the buttons unchanged.
                        if (ob1WRSUfpw7KqldPk8f(iflowDevice.DataAnalyzer) == DeviceState.RECEIVEDATA)
                        {
                            zLTXwWqrAon63ELXdCZ(tsbRecord, true);
                            zLTXwWqrAon63ELXdCZ(tsmiRecord, true);
                            zLTXwWqrAon63ELXdCZ(tsmiStopSend, false);
                            zLTXwWqrAon63ELXdCZ(tsbStopSend, false);
                        }
                    }
                    break;
                case SurveyStatusType.Complete:
                    hP9MuSGFUtDQUQWE9FV(tssCollectState, iPv5herXpN3hfDBvcfH());
                    lm19cgr7NwNIFv4mJRJ(tssCollectState, Pt35pArFvWr4ob6j44T());
                    // The timer stops once the survey completes; no other state here restarts it.
                    Y19ACU3FOmGmjhrPbBQ(timer1, false);
                    break;
                case SurveyStatusType.Saving:
                    hP9MuSGFUtDQUQWE9FV(tssCollectState, njEnr0okILJJcK0jEDV());
                    lm19cgr7NwNIFv4mJRJ(tssCollectState, CJtutxrzTnyOd26Qhiy());
                    if (iflowDevice != null)
                    {
                        // While saving, record and stop are both disabled so no new recording
                        // starts mid-save.
                        if (ob1WRSUfpw7KqldPk8f(iflowDevice.DataAnalyzer) == DeviceState.RECEIVEDATA)
                        {
                            zLTXwWqrAon63ELXdCZ(tsbRecord, false);
                            zLTXwWqrAon63ELXdCZ(tsmiRecord, false);
                            zLTXwWqrAon63ELXdCZ(tsmiStopSend, false);
                            zLTXwWqrAon63ELXdCZ(tsbStopSend, false);
                        }
                    }
                    break;
                default:
                    break;
            }


            // Results are disabled only during acquisition and enabled in every other state,
            // including ones without a case above.
            if (obj == SurveyStatusType.Accquiring)
            {
                zLTXwWqrAon63ELXdCZ(tsmiResult, false);
            }
            else
            {
                zLTXwWqrAon63ELXdCZ(tsmiResult, true);
            }

            // The title is refreshed last so it reflects the status after the buttons are set.
            ShowProjectInfoInWindowsFormTittle();
        }

        // 显示工程信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowProjectInfoInWindowsFormTittle()
        {
            string statename = "";
            SurveyStatusType tempState = w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask);
            switch (tempState)
            {
                case SurveyStatusType.Pause:
                    {
                        statename = (string)LnFrZQoU3NZpILlpt2B();
                        break;
                    }
                case SurveyStatusType.Accquiring:
                    {
                        statename = (string)r3hf70orfaCwxJpCUik();
                        break;
                    }
                case SurveyStatusType.Complete:
                    {
                        statename = (string)jj7O2VoqPZVd91ob04m();
                        break;
                    }
                case SurveyStatusType.Saving:
                    {
                        statename = (string)ILVRYio33HfvrNiArXK();
                        break;
                    }
                case SurveyStatusType.Laoding:
                    {
                        statename = (string)noXRy0oGkrbmZtRJybb();
                        break;
                    }
                case SurveyStatusType.New:
                    {
                        statename = (string)qAS2VMo8m3cxhiMcuMI();
                        break;
                    }
                default:
                    {
                        statename = "";
                        break;
                    }
            }

            // While loading, the title shows only the base text, since the project path may not be
            // settled yet.
            if (w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.Laoding)
            {
                j77xnbohMfYa8QPclWt(this, HH1E9VoKeePp9HNd5CC());
                return;
            }
            if (w5lhyYqLaJOvWJWedai(FCollector.DataStruct.IFlowSys.IFowTask) == SurveyStatusType.New)
            {
                // A new survey without a survey manager has no project to show, so only the base
                // text is used.
                if (null == surveyManager)
                {
                    j77xnbohMfYa8QPclWt(this, HH1E9VoKeePp9HNd5CC());
                    return;
                }
            }
            // States without a name fall back to the base title rather than showing an empty
            // status.
            if (PO8Uxboonkl7aMwTlTB(statename, ""))
            {
                j77xnbohMfYa8QPclWt(this, HH1E9VoKeePp9HNd5CC());
                return;
            }

            // The title joins the base text, project path and state name with fixed separators
            // between them.
            j77xnbohMfYa8QPclWt(this, C0yDWCU6VUxB6aiLKAn(new string[] { (string)HH1E9VoKeePp9HNd5CC(), (string)K0BqYsGT1e55qSXs8vD(2352), FCollector.DataStruct.IFlowSys.CurProjectPath, (string)K0BqYsGT1e55qSXs8vD(2362), statename, (string)K0BqYsGT1e55qSXs8vD(2372) }));
        }
    }
}
