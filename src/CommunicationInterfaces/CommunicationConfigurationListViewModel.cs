/*
 * Wraps a sequence of communication configurations in item view models, keeps them in an
 * observable list and tracks which one is selected. Save, SaveAll and Cancel pass the work on to
 * each item's own Save or Cancel, which work on the item's edited copy. Each item starts with its
 * modified flag cleared, so a freshly built list shows no pending edits.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using LORRIVEX.Framework.CommunicationInterfaces;
using LORRIVEX.Framework.Collections;

namespace LORRIVEX.Framework.UI.ViewModels.CommunicationInterfaces
{
    public class CommunicationConfigurationListViewModel : ViewModelBase
    {
        private CommunicationConfigurationViewModel _selectedConfiguration;

        public ObservableCollection<CommunicationConfigurationViewModel> ConfigurationList { get; protected set; }

        public CommunicationConfigurationViewModel SelectedConfiguration
        {
            get
            {
                return _selectedConfiguration;
            }

            set
            {
                _selectedConfiguration = value;
                OnPropertyChanged(false,"SelectedConfiguration");
            }
        }

        public CommunicationConfigurationListViewModel(IEnumerable<ICommunicationConfiguration> configurationList)
        {
            ConfigurationList = new ObservableCollection<CommunicationConfigurationViewModel>();
            CommunicationConfigurationViewModel viewModel;
            // A null sequence throws when it is enumerated. An empty one leaves ConfigurationList
            // empty.
            foreach (ICommunicationConfiguration configuration in configurationList)
            {
                viewModel = new CommunicationConfigurationViewModel(configuration);
                // This clears the view model's own modified flag, not the flag on the wrapped
                // configuration.
                viewModel.IsModified = false;
                ConfigurationList.Add(viewModel);
            }
        }
        public void Save(CommunicationConfigurationViewModel configuration)
        {
            // A null argument throws NullReferenceException.
            configuration.Save();
        }

        public void SaveAll()
        {
            // The constructor always assigns the list, so this check only matters if a derived
            // class sets the list to null.
            if (ConfigurationList != null)
            {
                foreach (CommunicationConfigurationViewModel configuration in ConfigurationList)
                {
                    configuration.Save();
                }
            }
        }

        public void Cancel(CommunicationConfigurationViewModel configuration)
        {
            configuration.Cancel();
        }
    }
}
