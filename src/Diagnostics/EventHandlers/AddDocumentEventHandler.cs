namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers
{
    /// <summary>
    /// Delegate representing a method that responds to the AddDocumentEvent
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="LORRIVEX.Framework.UI.ViewModels.Diagnostics.EventHandlers.AddDocumentEventArgs"/> instance containing the event data.</param>
    public delegate void AddDocumentEventHandler(object sender, AddDocumentEventArgs e);

}
