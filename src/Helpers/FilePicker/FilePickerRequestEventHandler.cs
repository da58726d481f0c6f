/*
 * Synchronous callback taking FilePickerParameters and returning a FilePickerResult.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Helpers.FilePicker
{
  public delegate FilePickerResult FilePickerRequestEventHandler(FilePickerParameters parameters);
}
