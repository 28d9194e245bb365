// Stand-in for the outside shared-resource library (namespace ShareResource) that 030_FProjectTask
// calls: LibStrDic (texts by their key), FormManager (which window is shown alone), MessageBoxHelp
// (a message box) and the library's resource singleton ShareResource.Instance.FlowData (texts of
// the flow-data import; no texts are shipped, so each reads its own name).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ShareResource
{
    public static partial class LibStrDic
    {
        /// <summary>
        /// The text for a key in the current language; no dictionaries are shipped, so the key.
        /// </summary>
        public static string Str(string key)
        {
            return key;
        }
    }

    public static partial class FormManager
    {
        private static readonly Dictionary<Type, Form> onlyForms = new Dictionary<Type, Form>();

        /// <summary>
        /// Makes form the window of its type that is shown (show true: in front, above the others;
        /// false: it stays as it is). value is the progress maximum it reports, not used here.
        /// </summary>
        public static void AddOnlyForm(Type type, Form form, bool show, int value)
        {
            onlyForms[type] = form;
            if (show && !form.IsDisposed)
                form.BringToFront();
        }

        public static Form GetOnlyForm(Type type)
        {
            Form form;
            return onlyForms.TryGetValue(type, out form) ? form : null;
        }
    }

    public static partial class MessageBoxHelp
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }
    }

    public partial class ShareResource
    {
        public static readonly ShareResource Instance = new ShareResource();

        public FlowDataTexts FlowData { get; } = new FlowDataTexts();

        public partial class FlowDataTexts
        {
            public string LoadSectionDataFail { get { return "LoadSectionDataFail"; } }
            public string LoadSectionDataSuc { get { return "LoadSectionDataSuc"; } }
            public string HelpDescribe { get { return "HelpDescribe"; } }
        }
    }
}
