/*
 * Shows a layer property object in a property grid and turns edits of two of its properties into
 * events. The layer passed to the constructor is stored, and on Load it becomes the grid's
 * selected object. Each edit raises ShowStateChange with a bool or TransparentColorChange with a
 * Color, and closing the form clears both subscriber lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SingleSurvey.Controls
{
    public class FrmPropertyLayer : Form
    {
        public event Action<bool> ShowStateChange;
        public event Action<Color> TransparentColorChange;

        public FrmPropertyLayer()
        {
            InitializeComponent();
        }

        public FrmPropertyLayer(Collector.LayerProperty layer)
        {
            property = layer;
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor keeps this plain object, so the grid then has no
        /// properties to edit.
        /// </summary>
        private object property = new object();
        private void FrmPropertyLayer_Load(object sender, EventArgs e)
        {
            this.propertyGrid1.SelectedObject = property;
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Label is the property's display name in the grid, so the two strings below must
            // match it exactly; edits to any other property raise nothing.
            string key = e.ChangedItem.Label;
            if (key == "状态")
            {
                // The cast assumes the edited value is a bool; any other type throws
                // InvalidCastException.
                if (ShowStateChange != null)
                    ShowStateChange((bool)e.ChangedItem.Value);
            }
            else if (key == "透明颜色")
            {
                if (TransparentColorChange != null)
                    TransparentColorChange((Color)e.ChangedItem.Value);
            }
        }

        private void FrmPropertyLayer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Dropping the subscribers releases references to the listeners once the form closes.
            ShowStateChange = null;
            TransparentColorChange = null;
        }

        private IContainer components = null;
        private PropertyGrid propertyGrid1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPropertyLayer));
            this.propertyGrid1 = new PropertyGrid();
            this.SuspendLayout();
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.propertyGrid1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmPropertyLayer";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.FrmPropertyLayer_FormClosing);
            this.Load += new EventHandler(this.FrmPropertyLayer_Load);
            this.ResumeLayout(false);
        }
    }
}
