/*
 * Forwards a file picker request to the handler subscribed to FilePickerRequestEvent and returns
 * its result, or null when no handler is attached.
 */
using LORRIVEX.Framework.UI.ViewModels.Helpers.FilePicker;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
    public static class FilePickerServiceHelper
    {
        public static event FilePickerRequestEventHandler FilePickerRequestEvent;

        public static FilePickerResult RegisterFilePicker(FilePickerParameters parameters)
        {
            return FilePickerRequestEvent != null ? FilePickerRequestEvent(parameters) : null;
        }
    }
}
