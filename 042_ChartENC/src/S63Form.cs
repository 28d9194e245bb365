/*
 * Imports S-63 cell keys from a chosen file, lets the user pick a setup directory, and runs a
 * SetupS63Data job on it while writing progress lines into a read-only text box. The job reports
 * back through its ProcessEvent, which calls UpdateUI. UpdateUI keeps the status field current and
 * moves control updates onto the UI thread. Status decides whether the form may close and whether
 * the exec button starts or stops the job. A directory must be accepted first, because exec does
 * nothing while s63in is null.
 */
using Collector;
using Mariner;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ChartENC;

public class S63Form : System.Windows.Forms.Form
{
    private MapManager manager;

    private SetupInfo s63in;

    private SetupS63Data jnp;

    /// <summary>
    /// Starts as Finish, so the form can close and exec starts a job until the job reports Start.
    /// </summary>
    private ProcessStatus status = ProcessStatus.Finish;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Label hd4;

    private System.Windows.Forms.Label progress;

    private System.Windows.Forms.Label log;

    private System.Windows.Forms.TextBox in_name;

    private System.Windows.Forms.Button in_ref;

    private System.Windows.Forms.Label label2;

    private System.Windows.Forms.TextBox out_name;

    private System.Windows.Forms.Button out_ref;

    private System.Windows.Forms.Button exec;

    private System.Windows.Forms.Label label1;

    private System.Windows.Forms.Panel panel1;

    private System.Windows.Forms.FolderBrowserDialog dialog;

    private System.Windows.Forms.TextBox tbox;

    private System.Windows.Forms.ToolTip toolTip1;

    /// <summary>
    /// Shows the manager's S63 user permit in the progress label and its tooltip, then creates the
    /// job and subscribes UpdateUI so its events reach this form.
    /// </summary>
    public S63Form(MapManager manager)
    {
        InitializeComponent();
        this.manager = manager;
        progress.Text = manager.GetUserpermit(ChartDataType.S63);
        toolTip1.SetToolTip(progress, progress.Text);
        jnp = new SetupS63Data(manager);
        jnp.ProcessEvent += new SetupS63Data.ProcessEventHandle(UpdateUI);
    }

    /// <summary>
    /// Closing is cancelled with a warning whenever status is not Finish, so the form stays open
    /// while a job can still report into it.
    /// </summary>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        if (status != ProcessStatus.Finish)
        {
            e.Cancel = true;
            MessageBox.Show(GetErrorCaption(), GetWarningText(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        base.OnClosing(e);
    }

    private void in_ref_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = GetLocalizedString(2318);
        if (openFileDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        // A failed key import only warns; the chosen path is still shown in in_name below.
        if (!manager.ImportCellKeys(openFileDialog.FileName, ChartDataType.S63))
        {
            MessageBox.Show(Path.GetFileName(openFileDialog.FileName) + GetDefaultFileTitle(), GetWarningText(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        in_name.Text = openFileDialog.FileName;
    }

    private void out_ref_Click(object sender, EventArgs e)
    {
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        // A null result rejects the folder: a message is shown and out_name and s63in keep their
        // previous values.
        SetupInfo setupInfo = SetupS63Data.SearchSetupDirectory(dialog.SelectedPath);
        if (setupInfo == null)
        {
            MessageBox.Show(GetLogHeader());
            return;
        }
        out_name.Text = dialog.SelectedPath;
        s63in = setupInfo;
    }

    /// <summary>
    /// The same button starts and stops the job. While status is not Finish, a click logs a line
    /// and calls Stop. Otherwise it starts only after a directory has been accepted.
    /// </summary>
    private void exec_Click(object sender, EventArgs e)
    {
        if (status != ProcessStatus.Finish)
        {
            tbox.AppendText(GetStartingMessage() + GetLocalizedString(1892));
            tbox.ScrollToCaret();
            jnp.Stop();
            return;
        }
        if (s63in == null)
        {
            return;
        }
        jnp.Start(s63in, true);
    }

    /// <summary>
    /// The job may raise this off the UI thread, so control changes go through Invoke, which is
    /// skipped while no window handle exists. Start disables both pickers, Finish re-enables them,
    /// and any other status appends tip to the log.
    /// </summary>
    private void UpdateUI(ProcessStatus _status, string tip)
    {
        if (_status == ProcessStatus.Start)
        {
            status = ProcessStatus.Start;
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate
                {
                    out_ref.Enabled = false;
                    in_ref.Enabled = false;
                    exec.Text = GetStartingText();
                }));
            }
            return;
        }
        if (_status == ProcessStatus.Finish)
        {
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate
                {
                    out_ref.Enabled = true;
                    in_ref.Enabled = true;
                    exec.Text = GetStopText();
                }));
            }
            // Set only after the pickers are re-enabled; this unlocks closing and lets the next
            // exec click start a new job.
            status = ProcessStatus.Finish;
            return;
        }
        if (IsHandleCreated)
        {
            Invoke(new EventHandler(delegate
            {
                tbox.AppendText(tip + GetLocalizedString(1892));
                tbox.ScrollToCaret();
            }));
        }
    }

    /// <summary>
    /// Returns the catalog string for id; the text for id 1892 follows every log line this form
    /// writes.
    /// </summary>
    private static string GetLocalizedString(int id)
    {
        return ResourceStrings.StringCatalog.e3WeKkWt0u(id);
    }

    private static string GetErrorCaption()
    {
        return Properties.Resources.A1qL9x9d5M();
    }

    private static string GetWarningText()
    {
        return Properties.Resources.yTqe3FuiJ9();
    }

    private static string GetDefaultFileTitle()
    {
        return Properties.Resources.KjoeeAdEF4();
    }

    private static string GetLogHeader()
    {
        return Properties.Resources.uw4emiwT16();
    }

    private static string GetStartingMessage()
    {
        return Properties.Resources.SeMLpI5D9K();
    }

    private static string GetStartingText()
    {
        return Properties.Resources.d4jePeq4r2();
    }

    private static string GetStopText()
    {
        return Properties.Resources.xcEeGIjHwD();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, applies resources and tooltips, wires the three button click handlers
    /// and places every control in panel1, with layout suspended until the end.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S63Form));
        hd4 = new System.Windows.Forms.Label();
        progress = new System.Windows.Forms.Label();
        log = new System.Windows.Forms.Label();
        in_name = new System.Windows.Forms.TextBox();
        in_ref = new System.Windows.Forms.Button();
        label2 = new System.Windows.Forms.Label();
        out_name = new System.Windows.Forms.TextBox();
        out_ref = new System.Windows.Forms.Button();
        exec = new System.Windows.Forms.Button();
        label1 = new System.Windows.Forms.Label();
        panel1 = new System.Windows.Forms.Panel();
        tbox = new System.Windows.Forms.TextBox();
        dialog = new System.Windows.Forms.FolderBrowserDialog();
        toolTip1 = new System.Windows.Forms.ToolTip(components);
        panel1.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(hd4, GetLocalizedString(168));
        hd4.Name = GetLocalizedString(168);
        toolTip1.SetToolTip(hd4, resources.GetString(GetLocalizedString(2360)));
        resources.ApplyResources(progress, GetLocalizedString(2392));
        progress.Name = GetLocalizedString(2392);
        toolTip1.SetToolTip(progress, resources.GetString(GetLocalizedString(2418)));
        resources.ApplyResources(log, GetLocalizedString(2460));
        log.Name = GetLocalizedString(2460);
        toolTip1.SetToolTip(log, resources.GetString(GetLocalizedString(2476)));
        resources.ApplyResources(in_name, GetLocalizedString(2508));
        in_name.Name = GetLocalizedString(2508);
        in_name.ReadOnly = true;
        toolTip1.SetToolTip(in_name, resources.GetString(GetLocalizedString(2546)));
        resources.ApplyResources(in_ref, GetLocalizedString(2600));
        in_ref.Name = GetLocalizedString(2600);
        toolTip1.SetToolTip(in_ref, resources.GetString(GetLocalizedString(2634)));
        in_ref.UseVisualStyleBackColor = true;
        in_ref.Click += new EventHandler(in_ref_Click);
        resources.ApplyResources(label2, GetLocalizedString(2684));
        label2.Name = GetLocalizedString(2684);
        toolTip1.SetToolTip(label2, resources.GetString(GetLocalizedString(2700)));
        resources.ApplyResources(out_name, GetLocalizedString(2732));
        out_name.Name = GetLocalizedString(2732);
        out_name.ReadOnly = true;
        toolTip1.SetToolTip(out_name, resources.GetString(GetLocalizedString(2776)));
        resources.ApplyResources(out_ref, GetLocalizedString(2836));
        out_ref.Name = GetLocalizedString(2836);
        toolTip1.SetToolTip(out_ref, resources.GetString(GetLocalizedString(2872)));
        out_ref.UseVisualStyleBackColor = true;
        out_ref.Click += new EventHandler(out_ref_Click);
        resources.ApplyResources(exec, GetLocalizedString(1964));
        exec.Name = GetLocalizedString(1964);
        toolTip1.SetToolTip(exec, resources.GetString(GetLocalizedString(2924)));
        exec.UseVisualStyleBackColor = true;
        exec.Click += new EventHandler(exec_Click);
        resources.ApplyResources(label1, GetLocalizedString(2968));
        label1.Name = GetLocalizedString(2968);
        toolTip1.SetToolTip(label1, resources.GetString(GetLocalizedString(2984)));
        resources.ApplyResources(panel1, GetLocalizedString(70));
        panel1.Controls.Add(tbox);
        panel1.Controls.Add(label1);
        panel1.Controls.Add(hd4);
        panel1.Controls.Add(progress);
        panel1.Controls.Add(exec);
        panel1.Controls.Add(log);
        panel1.Controls.Add(out_ref);
        panel1.Controls.Add(in_name);
        panel1.Controls.Add(out_name);
        panel1.Controls.Add(in_ref);
        panel1.Controls.Add(label2);
        panel1.Name = GetLocalizedString(70);
        toolTip1.SetToolTip(panel1, resources.GetString(GetLocalizedString(614)));
        resources.ApplyResources(tbox, GetLocalizedString(1900));
        tbox.Name = GetLocalizedString(1900);
        tbox.ReadOnly = true;
        toolTip1.SetToolTip(tbox, resources.GetString(GetLocalizedString(3016)));
        resources.ApplyResources(dialog, GetLocalizedString(2256));
        dialog.ShowNewFolderButton = false;
        resources.ApplyResources(this, GetLocalizedString(410));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        BackColor = System.Drawing.SystemColors.Control;
        Controls.Add(panel1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        Name = GetLocalizedString(3058);
        toolTip1.SetToolTip(this, resources.GetString(GetLocalizedString(1322)));
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        ResumeLayout(false);
    }
}
