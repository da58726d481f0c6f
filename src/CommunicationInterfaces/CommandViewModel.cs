/*
 * Holds one named command and its selection flag, which raises a change notification on every set,
 * even when the value is unchanged.
 */
namespace LORRIVEX.Framework.UI.ViewModels.CommunicationInterfaces
{
    public class CommandViewModel : ViewModelBase
    {
        private bool _isSelected;

        public string CommandName { get; protected set; }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public CommandViewModel(string commandName, bool isSelected)
        {
            // The constructor writes the field directly, so setting the initial value raises no
            // notification.
            _isSelected = isSelected;
            CommandName = commandName;
        }
    }
}
