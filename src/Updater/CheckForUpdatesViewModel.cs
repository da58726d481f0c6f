/*
 * Asks the updater manager whether updates are available, either directly or on a thread-pool
 * thread through CheckForUpdatesAsync.
 */
using System;
using System.Threading.Tasks;

using LORRIVEX.Framework.Updater;
using LORRIVEX.Framework.UI.ViewModels.Updater.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Updater
{
    public class CheckForUpdatesViewModel : ViewModelBase, ICheckForUpdatesViewModel
    {
        protected IUpdaterManager Manager { get; private set; }
        public CheckForUpdatesViewModel(IUpdaterManager manager)
        {
            // The manager is checked here, at construction, so a missing manager fails immediately
            // rather than at the first update check.
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            Manager = manager;
        }

        public async Task<CheckForUpdatesResult> CheckForUpdatesAsync()
        {
            return await Task.Run(()=> this.CheckForUpdates());
        }
        
        public CheckForUpdatesResult CheckForUpdates()
        {
            return Manager.CheckForUpdates();
        }
    }
}
