/*
 * Tests three list view models. The first is an entity filter with a search and a selection
 * summary. The second is a list of communication configurations whose command flags can be saved
 * or rolled back. The third is a task list that edits a copy of the selected task. Small private
 * doubles stand in for the framework types: Part, Configuration (which records a snapshot at each
 * Save), and PlainTask with TaskList.
 */
using System.Collections.Generic;
using System.Linq;
using LORRIVEX.Framework.Collections;
using LORRIVEX.Framework.CommunicationInterfaces;
using LORRIVEX.Framework.Entities;
using LORRIVEX.Framework.Tasks;
using LORRIVEX.Framework.UI.ViewModels.CommunicationInterfaces;
using LORRIVEX.Framework.UI.ViewModels.Filters;
using LORRIVEX.Framework.UI.ViewModels.Tasks;
using Xunit;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    public class ListViewModelTests
    {
        /// <summary>
        /// ToString returns Name, so a part reads as its name wherever it is turned into text.
        /// </summary>
        private class Part : EntityBase<int>
        {
            public string Name { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        [Fact]
        public void EntityFilterSearchesSelectsAndDescribesTheSelection()
        {
            var parts = new[] { "Cable", "Screw", "Table" }.Select((n, i) => new Part { RecordId = i, Name = n });
            var filter = new SelectableEntityCollectionViewModel<Part, int>(parts);
            var changed = new List<string>();
            int selectionChanges = 0;
            filter.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            filter.ItemsSelectionChanged += (s, e) => selectionChanges++;

            // The search ignores case and matches substrings: "AB" matches Cable and Table but not
            // Screw. Items that do not match stay in the list, marked invisible.
            filter.SearchString = "AB";
            Assert.Equal(new[] { true, false, true }, filter.Items.Select(i => i.IsVisible));

            // Clearing SelectAll unchecks only the visible items, so the hidden Screw stays
            // checked. The batch raises a single ItemsSelectionChanged event and a DisplayText
            // change.
            filter.SelectAll = false;
            Assert.Equal(new[] { false, true, false }, filter.Items.Select(i => i.IsChecked));
            Assert.Equal("Screw", filter.DisplayText);
            Assert.Contains("DisplayText", changed);
            Assert.Equal(1, selectionChanges);

            // Checking one item directly also updates DisplayText and raises one more selection
            // event.
            filter.Items[2].IsChecked = true;
            Assert.Equal("Screw, Table", filter.DisplayText);
            Assert.Equal(2, selectionChanges);
        }

        private class Configuration : ICommunicationConfiguration
        {
            public List<Dictionary<string, bool>> Saved = new List<Dictionary<string, bool>>();

            public bool IsModified { get; set; }

            public Dictionary<string, bool> AvailableCommands { get; set; }

            public void Save()
            {
                // Save stores a copy of the flags, so later edits to AvailableCommands do not
                // alter snapshots already recorded.
                Saved.Add(new Dictionary<string, bool>(AvailableCommands));
            }

            public object Clone()
            {
                // A clone shares the Saved list but copies the dictionary. Saves made through a
                // clone are therefore recorded on the original, while edits to the flags stay
                // separate.
                return new Configuration { Saved = Saved, IsModified = IsModified, AvailableCommands = new Dictionary<string, bool>(AvailableCommands) };
            }
        }

        [Fact]
        public void CommunicationCommandsAreSavedAndCancelled()
        {
            var original = new Configuration { AvailableCommands = new Dictionary<string, bool> { { "write", false }, { "read", true } } };
            var list = new CommunicationConfigurationListViewModel(new[] { original });
            CommunicationConfigurationViewModel configuration = list.ConfigurationList.Single();
            CommandViewModel write = configuration.CommandListViewModel.Single(c => c.CommandName == "write");
            // The commands are listed sorted by name, not in the dictionary's order.
            Assert.Equal(new[] { "read", "write" }, configuration.CommandListViewModel.Select(c => c.CommandName));

            // Selecting a command marks the configuration as modified. Save then records the flag
            // on the original and clears IsModified.
            write.IsSelected = true;
            Assert.True(configuration.Configuration.IsModified);
            list.Save(configuration);
            Assert.True(original.Saved.Single()["write"]);
            Assert.False(configuration.Configuration.IsModified);

            write.IsSelected = false;
            // Cancel restores the last saved state: write comes back selected in both the command
            // view model and the configuration.
            list.Cancel(configuration);
            Assert.True(write.IsSelected);
            Assert.True(configuration.Configuration.AvailableCommands["write"]);
        }

        private class PlainTask : ITask
        {
            public int TaskId { get; set; }
            public bool Configurable { get; set; }
            public string Name { get; set; }
        }

        private class TaskList : TaskListViewModelBase
        {
            public TaskList(params ITask[] tasks)
            {
                // Tasks gets a new collection before the tasks are added to it.
                Tasks = new SyncObservableCollection<ITask>();
                foreach (ITask task in tasks)
                {
                    Tasks.Add(task);
                }
            }

            public override void Save()
            {
            }
        }

        [Fact]
        public void TaskListEditsACopyOfAConfigurableTask()
        {
            var backup = new PlainTask { TaskId = 1, Configurable = true, Name = "Backup" };
            var cleanup = new PlainTask { TaskId = 2, Configurable = false, Name = "Cleanup" };
            var list = new TaskList(backup, cleanup);

            list.SelectedTask = backup;
            // Selecting a task exposes a copy, not the instance held in the list.
            Assert.NotSame(backup, list.SelectedTask);
            list.Edit();
            Assert.True(list.AllowEdit);
            ((PlainTask)list.SelectedTask).Name = "Nightly backup";
            // Cancel throws away the edit to the copy, and the original was never changed.
            list.Cancel();
            Assert.Equal("Backup", ((PlainTask)list.SelectedTask).Name);
            Assert.Equal("Backup", backup.Name);
            Assert.False(list.AllowEdit);

            list.SelectedTask = cleanup;
            list.Edit();
            // Edit does nothing for a task that is not configurable, so AllowEdit stays false.
            Assert.False(list.AllowEdit);
        }
    }
}
