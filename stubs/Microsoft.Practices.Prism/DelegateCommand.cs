// Stand-in for Prism's DelegateCommand and DelegateCommand<T> (Microsoft.Practices.Prism.Commands), as the client
// calls them: made from an action only, always executable.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action _executeMethod;

        public DelegateCommand(Action executeMethod)
        {
            // A null action is stored here, unlike Prism, which throws ArgumentNullException.
            _executeMethod = executeMethod;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are dropped in this stub, unlike Prism, which keeps them and raises them
            // through RaiseCanExecuteChanged.
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _executeMethod();
        }
    }

    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _executeMethod;

        public DelegateCommand(Action<T> executeMethod)
        {
            _executeMethod = executeMethod;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _executeMethod((T)parameter);
        }
    }
}
