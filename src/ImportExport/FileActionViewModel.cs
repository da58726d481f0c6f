/*
 * Wraps a FileAction for the post-action choices. InitPostActions may swap in the model's
 * configured action instance.
 */
using LORRIVEX.Framework.Serialization.FileActions;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public class FileActionViewModel
    {
        FileAction _fileAction;
        public FileActionViewModel(FileAction fileAction)
        {
            _fileAction = fileAction;
        }
        public FileAction FileAction
        {
            get { return _fileAction; }
            set { _fileAction = value; }
        }
    }
}
