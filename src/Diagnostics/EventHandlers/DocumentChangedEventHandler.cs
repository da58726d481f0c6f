namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers
{
    /// <summary>
    /// Delegate representing a method that handles the DocumentChangedEvent
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers.DocumentChangedEventArgs"/> instance containing the event data.</param>
    public delegate void DocumentChangedEventHandler(object sender, DocumentChangedEventArgs e);
}
