/*
 * Two picker modes; Save is zero, so it is the default value.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Helpers.FilePicker
{
  public enum FilePickerTypeEnum
  {
    Save,

    Open
  }
}
