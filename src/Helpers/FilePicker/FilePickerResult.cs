using System;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers.FilePicker
{
    /// <summary>
    /// Defaults to canceled with a null FilePath until a picker fills it in.
    /// </summary>
    public class FilePickerResult
    {
        public String FilePath { get; set; }
        public Boolean IsCanceled { get; set; }

        public FilePickerResult()
        {
            //Should be canceled, if nothing is filled.
            IsCanceled = true;
        }
    }
}
