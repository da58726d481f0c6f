/*
 * Edits a communication configuration through a clone and keeps the original aside, so edits can
 * be saved or rolled back. The original's command flags are exposed as CommandViewModel items
 * ordered by key. Toggling any item marks the edited copy as modified. Save writes the item flags
 * into the copy, saves it and takes a fresh snapshot as the new original. Cancel resets the item
 * flags and restores a clone of the original.
 */
using System.Collections.Generic;
using System.ComponentModel;

using LORRIVEX.Framework.CommunicationInterfaces;
using LORRIVEX.Framework.Entities;
using System.Linq;

namespace LORRIVEX.Framework.UI.ViewModels.CommunicationInterfaces
{
    public class CommunicationConfigurationViewModel : ViewModelBase
    {
        private ICommunicationConfiguration _editing;
        private ICommunicationConfiguration _original;

        public ICommunicationConfiguration Configuration
        {
            get
            {
                return _editing;
            }

            protected set
            {
                _editing = value;
                OnPropertyChanged("Configuration");
            }
        }
        public List<CommandViewModel> CommandListViewModel { get; protected set; }

        public CommunicationConfigurationViewModel(ICommunicationConfiguration configuration)
        {
            _original = configuration;
            _original.IsModified = false;
            // All edits go to this clone, so the original stays untouched until Save replaces it.
            _editing = (ICommunicationConfiguration)configuration.Clone();
            CommandListViewModel = new List<CommandViewModel>();

            CommandViewModel commandViewModel;
            foreach (KeyValuePair<string, bool> command in _original.AvailableCommands.OrderBy(x => x.Key))
            {
                commandViewModel = new CommandViewModel(command.Key, command.Value);
                // Every change to an item is routed to OnCommandChanged, which is how toggles mark
                // the configuration as modified.
                commandViewModel.PropertyChanged += OnCommandChanged;
                CommandListViewModel.Add(commandViewModel);
            }
        }

        public void Save()
        {
            // The item flags reach the configuration only here. Before Save, the copy's
            // AvailableCommands still hold the values from construction or from the last save.
            foreach (CommandViewModel cmd in CommandListViewModel)
            {
                Configuration.AvailableCommands[cmd.CommandName] = cmd.IsSelected;
            }
            
            Configuration.Save();

            // Taking a new snapshot after saving makes a later Cancel roll back to this saved
            // state, not to the state at construction.
            _original = (ICommunicationConfiguration)Configuration.Clone();

            _original.IsModified = false;
            Configuration.IsModified = false;
        }

        public void Cancel()
        {
            foreach (CommandViewModel cmd in CommandListViewModel)
            {
                // Setting IsSelected raises PropertyChanged, so OnCommandChanged marks the old
                // copy modified just before the copy is replaced below.
                cmd.IsSelected = Configuration.AvailableCommands[cmd.CommandName];
            }

            Configuration = (ICommunicationConfiguration)_original.Clone();
        }

        private void OnCommandChanged(object sender, PropertyChangedEventArgs e)
        {
            Configuration.IsModified = true;
        }
    }
}
