using System;
using System.Windows.Input;

namespace IntegrationKeyGenerator
{
    /// <summary>
    /// A command whose behavior is given by an action and a predicate
    /// </summary>
    class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        /// <summary>
        /// Both delegates are called as given, so neither may be null.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        // WPF asks CanExecute again whenever it suggests a requery,
        // for instance after the user types in a text box.
        public event EventHandler CanExecuteChanged
        {
            // Handlers go to the static CommandManager event and are not kept here. This class
            // never raises the event itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
