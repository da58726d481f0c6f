namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
  /// <summary>
  /// Explicit values keep each result stable if members are reordered or new ones are inserted.
  /// </summary>
  public enum MessageResult
  {
    //
    // Summary:
    //     The result value of the message box is OK.
    Ok = 0,
    //
    // Summary:
    //     The result value of the message box is Cancel.
    Cancel = 1,
    //
    // Summary:
    //     The result value of the message box is Yes.
    Yes = 2,
    //
    // Summary:
    //     The result value of the message box is No.
    No = 3,
  }
}
