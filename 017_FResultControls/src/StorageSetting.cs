using System.Windows.Forms;
using FResult.DataStruct;

namespace FResult.Controls
{
    /// <summary>
    /// Sets whether and where the data that arrives during a survey is stored: the choice made on
    /// OK goes to PD7DataSaveParams.
    /// </summary>
    public class StorageSetting : ResultDataSave
    {
        public StorageSetting() : base(PD7DataSaveParams.IsSave, PD7DataSaveParams.FileSaveDirectory)
        {
            FormClosed += delegate
            {
                if (DialogResult == DialogResult.OK)
                {
                    PD7DataSaveParams.IsSave = IsSave;
                    PD7DataSaveParams.FileSaveDirectory = PD7SaveDirectory;
                }
            };
        }
    }
}
