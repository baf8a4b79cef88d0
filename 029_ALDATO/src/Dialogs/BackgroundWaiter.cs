/*
 * Runs a caller-supplied action on a background worker and shows this form as a modal wait dialog
 * only if the work is still running when the timer first ticks, after the 2000 ms interval set in
 * the designer. When the work finishes, the form closes and subscribers get the worker's
 * completion arguments.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALDATO.Dialogs
{
    public partial class BackgroundWaiter : Form
    {
        private Action<object, DoWorkEventArgs> _action;
        private IWin32Window _parent;

        public event EventHandler<RunWorkerCompletedEventArgs> RunWorkerCompleted;

        private void OnRunWorkerCompleted(
            BackgroundWorker sender, 
            RunWorkerCompletedEventArgs e)
        {
            var handler = RunWorkerCompleted;

            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// A null parent falls back to Program.mainForm as the dialog owner.
        /// </summary>
        public void Run(
            Action<Object, DoWorkEventArgs> action, 
            IWin32Window parent = null)
        {
            if (parent == null)
                _parent = Program.mainForm;
            else
                _parent = parent;

            _action = action;

            backgroundWorker.RunWorkerAsync();

            timer.Start();
        }

        public BackgroundWaiter()
        {
            InitializeComponent();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _action(sender, e);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stopping the timer first means work that ends before the first tick never shows the
            // dialog.
            timer.Stop();

            // Forces creation of the window handle before closing.
            var x = this.Handle;

            Close();

            OnRunWorkerCompleted(backgroundWorker, e);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the dialog show once; ShowDialog blocks until the completion
            // handler calls Close.
            timer.Stop();

            ShowDialog(_parent);
        }
    }
}
