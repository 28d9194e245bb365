/*
 * Nested helper classes that carry captured state into delegates and UI callbacks for MainForm.
 * The connection-watcher helpers each wrap one member access, cast or constant, with inlining
 * turned off. The context classes hold an owner form plus values such as an index, a reference
 * type or an error, and expose methods that fit event-handler or predicate signatures. One helper
 * runs a reference change and then posts its completion back to the form's thread. Two filters and
 * a menu handler match dock content against a shared name table or the clicked menu item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.CompilerServices;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using WareSetter;
using HCollector;
using FSurvey.Controls;
using DeviceDriver;
using FDeviceDriver;
using FCollector;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
        private sealed partial class DeviceConnectionWatcher
        {
            /// <summary>
            /// The parameters here are typed object and cast inside the method, so an argument of
            /// another type throws InvalidCastException at the cast instead of at the call site.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReconnectingText()
            {
                return FCollector.Properties.Resources.strMsg_Reconnecting;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetItemText(object item, object text)
            {
                ((System.Windows.Forms.ToolStripItem)item).Text = (string)text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Drawing.Color OrangeColor(
            )
            {
                return System.Drawing.Color.Orange;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetItemForeColor(object item, System.Drawing.Color color)
            {
                ((System.Windows.Forms.ToolStripItem)item).ForeColor = color;
            }
            /// <summary>
            /// The receiver must be a ReceiveEx over ProtocolIFlow and ADPInfo. Its Comm value is
            /// returned untyped so it can be handed straight to PerformHandshake.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetCommunication(object receiver)
            {
                return ((HCollector.FunctionClass.ReceiveEx<FDeviceDriver.ProtocolIFlow, FCollector.DataStruct.ADPInfo>)receiver).Comm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool PerformHandshake(object protocol, object communication)
            {
                // The result is exactly what Handshake returns for the given communication object,
                // with no retry or extra checks added here.
                return ((FDeviceDriver.ProtocolIFlow)protocol).Handshake((QUADATIA.CommunicationLibrary.ICommunication)communication);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReadyText()
            {
                return IFlow.Properties.Resources.strReady;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Drawing.Color BlueColor(
            )
            {
                return System.Drawing.Color.Blue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ErrorText()
            {
                return IFlow.Properties.Resources.strError;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static System.Drawing.Color RedColor(
            )
            {
                return System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Captures the form and a record index so that the trackbar can be synced later from an
        /// EventHandler callback.
        /// </summary>
        private sealed class PlayBackContext
        {
            public MainForm Owner;
            public int CurIndex;

            /// <summary>
            /// Each guard returns early, so the trackbar moves only while a playback form is open
            /// and the index lies within surveyLine.iFlowRecordList. For example, with 10 records
            /// an index of 10 is ignored and 9 is applied. The equality check skips assigning a
            /// value the bar already holds.
            /// </summary>
            internal void SyncTrackBarToIndex(object sender, EventArgs e)
            {
                if (Owner.playBackForm == null)
                    return;
                if (CurIndex < 0)
                    return;
                if (CurIndex >= Owner.surveyLine.iFlowRecordList.Count)
                    return;
                if (CurIndex == Owner.tbPlyabackBar.Value)
                    return;
                Owner.tbPlyabackBar.Value = CurIndex;
            }
        }

        private sealed class ReferenceRefresher
        {
            public MainForm Owner;
            public int type;
            public SwitchForm form;
            public EventHandler RefreshDoneHandler;

            /// <summary>
            /// ChangeReference runs on the calling thread. The completion handler is queued with
            /// BeginInvoke so that closing the form and clearing threadKey happen on the form's
            /// thread. If the handle was never created, neither step happens.
            /// </summary>
            internal void RefreshReference()
            {
                Owner.ChangeReference(type, Owner.surveyManager.Lines);
                if (!Owner.IsHandleCreated)
                    return;
                // The delegate is created once and cached in RefreshDoneHandler, so later calls
                // reuse the same instance.
                Owner.BeginInvoke(RefreshDoneHandler ?? (RefreshDoneHandler = new EventHandler(OnRefreshCompleted)));
            }

            internal void OnRefreshCompleted(object sender, EventArgs e)
            {
                form.Close();
                Owner.threadKey = false;
            }
        }

        /// <summary>
        /// Shared by FirstNameFilter and FormNameWalker. Row 0 and row 1 are name arrays that both
        /// filters read by the same kind of index.
        /// </summary>
        private sealed class DockNameTable
        {
            public string[][] name;
        }

        private sealed class FirstNameFilter
        {
            public int Index;
            public DockNameTable Names;

            internal bool MatchesFirstRowName(KeyValuePair<ToolStripMenuItem, DockContent> s)
            {
                // A null DockContent yields a null name, which matches only a null table entry. An
                // Index outside row 0 throws.
                return s.Value?.Name == Names.name[0][Index];
            }
        }

        private sealed class FormNameWalker
        {
            public int Index;
            public DockNameTable Names;

            /// <summary>
            /// Same test as MatchesFirstRowName, but it reads row 1 of the table.
            /// </summary>
            internal bool MatchesSecondRowName(KeyValuePair<ToolStripMenuItem, DockContent> s)
            {
                return s.Value?.Name == Names.name[1][Index];
            }
        }

        private sealed class DockMenuHandler
        {
            public object sender;
            public MainForm Owner;

            /// <summary>
            /// Matches by menu item Name, not by reference. The sender must be a ToolStripMenuItem,
            /// because the as-cast otherwise gives null and the Name access throws.
            /// </summary>
            internal bool MatchesClickedItem(KeyValuePair<ToolStripMenuItem, DockContent> s)
            {
                return s.Key.Name == (sender as ToolStripMenuItem).Name;
            }

            internal void ShowDockContent(KeyValuePair<ToolStripMenuItem, DockContent> x)
            {
                // Docks the content into the owner's dockPanel1.
                x.Value.Show(Owner.dockPanel1);
            }
        }

        private sealed class CloseContext
        {
            public MainForm Owner;
            public bool isValid;

            /// <summary>
            /// Forwards the isValid value captured when this context was built.
            /// </summary>
            internal void NotifyCloseAndConnection()
            {
                Owner.MainForm_OnCloseAndDeviceConn(isValid);
            }
        }

        private sealed class ErrorLogContext
        {
            public string loaction;
            public Exception info;

            /// <summary>
            /// The sender and event args are ignored. The EventHandler shape only lets the stored
            /// location and exception be logged through a delegate.
            /// </summary>
            internal void LogError(object sender, EventArgs e)
            {
                LogFunction.WriteRunningErrInfo(loaction, info);
            }
        }

        private sealed class DeveloperModeHandler
        {
            public bool isDeveloperMode;
            public MainForm Owner;

            internal void ApplyDeveloperMode2()
            {
                Owner.ApplyDeveloperMode(isDeveloperMode);
            }
        }

        private sealed class ReferTypeContext
        {
            public ReferType obj;
            public MainForm Owner;

            /// <summary>
            /// Maps the reference type to status-strip text and a colour. For example, Bottom sets
            /// the text for id 15074 in green. Any value not listed leaves the label unchanged.
            /// </summary>
            internal void UpdateStatus(object sender, EventArgs e)
            {
                switch (obj)
                {
                    case ReferType.None:
                        Owner.tssReference.Text = GetLocalizedText(15064);
                        Owner.tssReference.ForeColor = Color.Red;
                        break;
                    case ReferType.Bottom:
                        Owner.tssReference.Text = GetLocalizedText(15074);
                        Owner.tssReference.ForeColor = Color.Green;
                        break;
                    case ReferType.GGA:
                        Owner.tssReference.Text = GetLocalizedText(15084);
                        Owner.tssReference.ForeColor = Color.Orange;
                        break;
                    case ReferType.VTG:
                        Owner.tssReference.Text = GetLocalizedText(15094);
                        Owner.tssReference.ForeColor = Color.Black;
                        break;
                }
            }

            internal static string GetLocalizedText(int id)
            {
                // The returned object is cast to string, so a non-string result throws
                // InvalidCastException.
                return (string)Localization.Messages.ol99ukmDA(id);
            }
        }
    }
}
