using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CompressFind
{
    /// <summary>
    /// Starts a BackgroundWorker when shown, shows its progress, and closes when it completes.
    /// </summary>
    public partial class ProgressDialog : Form
    {
        private BackgroundWorker worker;

        public ProgressDialog(BackgroundWorker worker)
        {
            InitializeComponent();
            this.worker = worker;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        public void UpdateMaxProgress(int max)
        {
            OnUIThread(delegate { progressBar.Maximum = max; });
        }

        public void UpdateLabel(string text)
        {
            OnUIThread(delegate { label.Text = text; });
        }

        private void OnUIThread(MethodInvoker call)
        {
            if (InvokeRequired)
                Invoke(call);
            else
                call();
        }

        private void ProgressDialog_Shown(object sender, EventArgs e)
        {
            worker.RunWorkerAsync();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Min(e.ProgressPercentage, progressBar.Maximum);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            worker.CancelAsync();
        }
    }
}
