/*
 * Five licencing screens; LicenceOverview is zero, so it is the default.
 */
namespace LORRIVEX.Framework.UI.ViewModels.Licencing
{
  public enum ViewContext
  {
    LicenceOverview,
    LicenceDetails,
    AddLicence,
    ActivationOverview,
    AddActivation
  }
}
