/*
 * Carries the file filter and picker type for one file picker request.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Helpers.FilePicker
{
    public class FilePickerParameters
    {
        public string Filter { get; set; }
        public FilePickerTypeEnum Type { get; set; }
    }
}
