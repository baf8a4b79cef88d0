/*
 * Wraps an execute delegate and an optional can-execute predicate as an ICommand. It also carries
 * a shortcut definition whose gesture text and description are copied into properties that notify
 * bindings when they change. Every constructor leads to the three-argument one that takes a
 * ShortcutDefinition. The overloads that take a description string build a definition with
 * Key.None. With no predicate the command always reports it can run. CanExecuteChanged fires only
 * when the owner calls OnCanExecuteChanged.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;

namespace ALDATO.Dialogs
{
    public class DelegateCommand : ICommand, INotifyPropertyChanged
    {
        private string gestureText;
        private string description;

        public DelegateCommand(Action<object> executeDelegate) : this(executeDelegate, null, string.Empty)
        {

        }

        public DelegateCommand(Action<object> executeDelegate, Predicate<object> canExecuteDelegate)
            : this(executeDelegate, canExecuteDelegate, string.Empty)
        {

        }

        public DelegateCommand(Action<object> executeDelegate, string description)
            : this(executeDelegate, null, description)
        {

        }

        public DelegateCommand(Action<object> executeDelegate, Predicate<object> canExecuteDelegate, string description)
            : this(executeDelegate, canExecuteDelegate, new ShortcutDefinition(Key.None, description))
        {
        }

        public DelegateCommand(Action<object> executeDelegate, ShortcutDefinition shortcutDefinition)
            : this(executeDelegate, null, shortcutDefinition)
        {
        }

        public DelegateCommand(Action<object> executeDelegate, Predicate<object> canExecuteDelegate, ShortcutDefinition shortcutDefinition)
        {
            this.executeDelegate = executeDelegate;
            this.canExecuteDelegate = canExecuteDelegate;
            this.ShortcutDefinition = shortcutDefinition;
            // The values are copied once, so later setters change only this command's copies and
            // leave ShortcutDefinition untouched. No listener can be attached yet, so these
            // notifications reach no one.
            this.GestureText = this.ShortcutDefinition.GestureText;
            this.Description = this.ShortcutDefinition.Description;
        }

        public ShortcutDefinition ShortcutDefinition { get; }

        public string GestureText
        {
            get
            {
                return this.gestureText;
            }
            set
            {
                // Skipping equal values keeps bindings quiet, so setting "Ctrl+S" twice raises
                // PropertyChanged only once.
                if (this.gestureText != value)
                {
                    this.gestureText = value;
                    this.NotifyPropertyChanged(nameof(GestureText));
                }
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.NotifyPropertyChanged(nameof(Description));
                }
            }
        }

        private readonly Action<object> executeDelegate;
        private readonly Predicate<object> canExecuteDelegate;

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // The predicate is not consulted here, so a caller that skips CanExecute runs the
            // delegate regardless.
            this.executeDelegate(parameter);
        }

        public bool CanExecute(object parameter)
        {
            if (this.canExecuteDelegate != null)
            {
                return this.canExecuteDelegate(parameter);
            }

            return true;
        }

        /// <summary>
        /// Command sources re-query CanExecute only when this is called, since nothing raises the
        /// event automatically when the predicate's inputs change.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
