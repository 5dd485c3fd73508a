// Stand-in for the vendor's DevExpress.Xpf.Core.Commands.DelegateCommand<T>: written from its callers here.
using System;
using System.Windows.Input;

namespace DevExpress.Xpf.Core.Commands {
    public class DelegateCommand<T> : ICommand {
        readonly Action<T> executeMethod;
        readonly Func<T, bool> canExecuteMethod;

        public event EventHandler CanExecuteChanged;

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null) {
        }
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod) {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }
        public bool CanExecute(T parameter) {
            return canExecuteMethod == null || canExecuteMethod(parameter);
        }
        public void Execute(T parameter) {
            if(executeMethod != null && CanExecute(parameter))
                executeMethod(parameter);
        }
        public void RaiseCanExecuteChanged() {
            if(CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }
        bool ICommand.CanExecute(object parameter) {
            return CanExecute(ConvertParameter(parameter));
        }
        void ICommand.Execute(object parameter) {
            Execute(ConvertParameter(parameter));
        }
        static T ConvertParameter(object parameter) {
            if(parameter == null)
                return default(T);
            if(parameter is T)
                return (T)parameter;
            return (T)Convert.ChangeType(parameter, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }
    }
}
