/*
 * Implements ICommand by wrapping an execute delegate and an optional predicate, both supplied at
 * construction. CanExecute falls back to true when no predicate was given, and Execute checks it
 * again before running the action. CanExecuteChanged forwards subscriptions to WPF's
 * CommandManager.RequerySuggested, so bound controls re-query whenever WPF suggests a requery;
 * nothing here raises the event directly.
 */
using System;
using System.Windows.Input;

namespace BrataTix.Module.CaptureScreen.Model
{
    public class CommandBase : ICommand
    {
        #region ICommand members

        /// <summary>
        /// Handlers are attached only when a predicate exists, and removal follows the same check.
        /// Without a predicate CanExecute is constantly true, so subscriptions are simply dropped.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (null != this._canExecute)
                {
                    CommandManager.RequerySuggested += value;
                }
            }

            remove
            {
                if (null != this._canExecute)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Both fields are set once in the constructor; a null _execute makes Execute a no-op.
        /// </summary>
        Func<object, bool> _canExecute;
        Action<object> _execute;
        #endregion

        #region Constructors
        public CommandBase(Action<object> execute) : this(execute, null) { }
        public CommandBase(Action<object> execute, Func<object, bool> canExecute)
        {
            this._execute = execute;
            this._canExecute = canExecute;
        }
        #endregion

        #region ICommand members
        public bool CanExecute(object parameter)
        {
            if (null == this._canExecute) return true;
            return this._canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // The predicate is evaluated again here, so calling Execute directly while CanExecute
            // is false does nothing.
            if (null != this._execute && this.CanExecute(parameter))
            {
                this._execute(parameter);
            }
        }
        #endregion
    }
}
