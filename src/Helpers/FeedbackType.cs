namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
  /// <summary>
  /// What a feedback mail is about; only application feedback carries a rating.
  /// </summary>
  public enum FeedbackType
  {
    ApplicationFeedback,

    ProblemReport
  }
}
