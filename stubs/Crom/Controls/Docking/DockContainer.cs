// Stand-in for the Crom.Controls.Docking docking library (not served by any registry): a plain host panel
// that takes forms as child windows and docks them; only the members 039's PlanLineFormContainer calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Crom.Controls.Docking
{
    /// <summary>Sides a hosted form may dock to (flags).</summary>
    [Flags]
    public enum zAllowedDock
    {
        None = 0,
        Left = 2,
        Right = 4,
        Top = 8,
        Bottom = 16,
        Fill = 32,
        All = Left | Right | Top | Bottom | Fill
    }

    /// <summary>How a form is docked.</summary>
    public enum zDockMode
    {
        Outer = 0,
        Inner = 1
    }

    /// <summary>What the container keeps about one hosted form.</summary>
    public partial class DockableFormInfo
    {
        public DockableFormInfo(Form form, zAllowedDock allowedDock, Guid identifier)
        {
            DockableForm = form;
            AllowedDock = allowedDock;
            Id = identifier;
        }

        public Form DockableForm { get; private set; }
        public zAllowedDock AllowedDock { get; private set; }
        public Guid Id { get; private set; }
        public DockStyle DockMode { get; set; }
    }

    /// <summary>The docking host: hosted forms become child windows of this control.</summary>
    public partial class DockContainer : UserControl
    {
        private readonly List<DockableFormInfo> _forms = new List<DockableFormInfo>();

        /// <summary>Takes a non-top-level form into the container, hidden until it is docked.</summary>
        public DockableFormInfo Add(Form form, zAllowedDock allowedDock, Guid identifier)
        {
            DockableFormInfo info = new DockableFormInfo(form, allowedDock, identifier);
            form.TopLevel = false;
            _forms.Add(info);
            Controls.Add(form);
            return info;
        }

        /// <summary>Docks a form taken in by Add and shows it.</summary>
        public void DockForm(DockableFormInfo info, DockStyle dock, zDockMode mode)
        {
            info.DockMode = dock;
            info.DockableForm.Dock = dock;
            if (mode == zDockMode.Inner)
                info.DockableForm.BringToFront();
            else
                info.DockableForm.SendToBack();
            info.DockableForm.Show();
        }
    }

    /// <summary>Saves/restores the container layout; the container here keeps no layout to save.</summary>
    public partial class DockStateSerializer
    {
    }
}
