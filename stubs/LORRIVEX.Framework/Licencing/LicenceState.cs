namespace LORRIVEX.Framework.Licencing
{
    /// <summary>
    /// The state of the product's licence.
    /// </summary>
    public enum LicenceState
    {
        Demo,
        DemoExpired,
        TrialNeedsActivation,
        TrialActivationExpired,
        Valid,
        Unlimited,
        LicenceExpired
    }
}
