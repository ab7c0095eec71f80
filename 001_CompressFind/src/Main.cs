using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace CompressFind
{
    public partial class Main : Form
    {
        private delegate object Job(BackgroundWorker worker, ProgressDialog pd);

        private string archive;

        /// <param name="blnTrial">Program's value: false after a Trial answer.</param>
        public Main(bool blnTrial)
        {
            InitializeComponent();
            if (!blnTrial)
                Text = "CompressFind - Trial";
        }

        private bool IsTar
        {
            get { return Path.GetFileName(archive).ToLower().Contains("tar"); }
        }

        private int CountEntries()
        {
            return IsTar ? CompressedController.getNumberOfTarEntries(archive) : CompressedController.getNumberOfEntries(archive);
        }

        private static string EntryName(DataGridViewRow row)
        {
            return row.Cells["Path"].Value + "" + row.Cells["File Name"].Value;
        }

        private string AskFolder(string description)
        {
            folderBrowserDialog.Description = description;
            return folderBrowserDialog.ShowDialog(this) == DialogResult.OK ? folderBrowserDialog.SelectedPath : null;
        }

        // Runs the job on a BackgroundWorker behind a ProgressDialog, then hands its result to done
        // unless it failed or was cancelled.
        private void RunWithProgress(Job job, Action<object> done)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            ProgressDialog pd = new ProgressDialog(worker);
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = job(worker, pd);
                e.Cancel = worker.CancellationPending;
            };
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error != null)
                    MessageBox.Show(e.Error.Message, Text);
                else if (!e.Cancelled)
                    done(e.Result);
            };
            pd.ShowDialog(this);
        }

        // getFilesIconsList holds a slot for every zip entry, folders included; the table a row for every other entry.
        private void AddIcons(DataTable table)
        {
            ArrayList icons = CompressedController.getFilesIconsList(archive);
            DataColumn column = table.Columns.Add("Icon", typeof(Icon));
            column.SetOrdinal(0);
            ZipInputStream zipInput = new ZipInputStream(File.OpenRead(archive));
            ZipEntry entry;
            int row = 0;
            for (int slot = 0; slot < icons.Count && (entry = zipInput.GetNextEntry()) != null; slot++)
            {
                if (!entry.IsDirectory)
                    table.Rows[row++][column] = icons[slot] ?? DBNull.Value;
            }
            zipInput.Close();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            archive = openFileDialog.FileName;
            dataGridView.DataSource = null;
            RunWithProgress(delegate(BackgroundWorker worker, ProgressDialog pd)
            {
                DataTable table = new DataTable();
                CompressedController.fillTableWithEntries(archive, ref table, worker, pd);
                if (!IsTar && !worker.CancellationPending)
                    AddIcons(table);
                return table;
            }, delegate(object table)
            {
                dataGridView.DataSource = table;
                if (!IsTar)
                    dataGridView.Columns["Icon"].DefaultCellStyle.NullValue = null;
                toolStripStatusLabel.Text = archive;
            });
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            string entry = EntryName(dataGridView.Rows[e.RowIndex]);
            if (IsTar)
                CompressedController.openTarFile(archive, entry, true);
            else
                CompressedController.openZipFile(archive, entry, true);
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            if (archive == null)
                return;
            string text = searchTextBox.Text;
            bool isMatchCase = matchCaseCheckBox.Checked;
            RunWithProgress(delegate(BackgroundWorker worker, ProgressDialog pd)
            {
                pd.UpdateMaxProgress(CountEntries());
                if (IsTar)
                    return CompressedController.searchTextInTar(archive, text, pd, isMatchCase, worker);
                return CompressedController.searchTextInZip(archive, text, pd, isMatchCase, worker);
            }, delegate(object result)
            {
                ArrayList found = (ArrayList)result;
                foreach (DataGridViewRow row in dataGridView.Rows)
                    row.Selected = found.Contains(EntryName(row));
                if (found.Count == 0)
                    toolStripStatusLabel.Text = "No entry holds \"" + text + "\"";
                else
                    toolStripStatusLabel.Text = "Found in: " + string.Join(", ", (string[])found.ToArray(typeof(string)));
            });
        }

        private void extractToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string folder = archive == null ? null : AskFolder("Extract to");
            if (folder == null)
                return;
            bool isWithFullPath = fullPathsToolStripMenuItem.Checked;
            RunWithProgress(delegate(BackgroundWorker worker, ProgressDialog pd)
            {
                CompressedController.setBackgoundWorker(worker);
                pd.UpdateMaxProgress(CountEntries());
                return CompressedController.Unzip(archive, folder, pd, isWithFullPath);
            }, delegate { toolStripStatusLabel.Text = "Extracted to " + folder; });
        }

        private void extractAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string source = AskFolder("Folder of the zip files");
            string dest = source == null ? null : AskFolder("Extract to");
            if (dest == null)
                return;
            bool isWithFullPath = fullPathsToolStripMenuItem.Checked;
            RunWithProgress(delegate(BackgroundWorker worker, ProgressDialog pd)
            {
                CompressedController.setBackgoundWorker(worker);
                CompressedController.UnzipAllFolder(source, dest, pd, SetMaxToolStripProgressBar,
                    UpdateToolStripProgressBar, SetToolFileName, isWithFullPath);
                return null;
            }, delegate { toolStripStatusLabel.Text = "Extracted to " + dest; });
        }

        // The three below are called from the worker's thread.
        private void SetMaxToolStripProgressBar(int max)
        {
            Invoke((MethodInvoker)delegate { toolStripProgressBar.Maximum = max; });
        }

        private void UpdateToolStripProgressBar(int counter)
        {
            Invoke((MethodInvoker)delegate { toolStripProgressBar.Value = counter; });
        }

        private void SetToolFileName(string fileName)
        {
            Invoke((MethodInvoker)delegate { toolStripStatusLabel.Text = fileName; });
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
