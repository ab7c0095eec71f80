// Stand-in for SoftwareLocker's TrialMaker, which no package registry serves: only the members
// Program.cs calls. It keeps the trial for real: the first run's date is recorded in the hidden
// file and in the registration file, and each run counts the days since the earliest one.
// It makes no key and accepts no registration.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace SoftwareLocker
{
    public class TrialMaker
    {
        public enum RunTypes
        {
            Trial,
            NoTrial
        }

        private string appName;
        private string[] dateFiles;
        private int trialDays;

        // Kept as Program.cs sets it; TripleDES refuses the all-zero key, so nothing uses it.
        public byte[] TripleDESKey { get; set; }

        public TrialMaker(string appName, string regFilePath, string hiddenFilePath, string text, string website,
            string email, int trialDays, int runs, string id)
        {
            this.appName = appName;
            this.dateFiles = new string[] { hiddenFilePath, regFilePath };
            this.trialDays = trialDays;
        }

        public RunTypes ShowDialog()
        {
            DateTime today = DateTime.Today;
            DateTime first = today;
            bool turnedBack = false;
            foreach (string file in dateFiles)
            {
                if (File.Exists(file))
                {
                    DateTime recorded = DateTime.ParseExact(File.ReadAllText(file).Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    turnedBack |= recorded > today;
                    if (recorded < first)
                        first = recorded;
                }
            }
            foreach (string file in dateFiles)
            {
                if (!File.Exists(file))
                    File.WriteAllText(file, first.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }

            // A date after today means the clock or the files were turned back: the trial is over.
            int daysLeft = turnedBack ? 0 : trialDays - (today - first).Days;
            if (daysLeft <= 0)
            {
                MessageBox.Show("The trial of " + appName + " has ended.", appName);
                return RunTypes.NoTrial;
            }
            DialogResult answer = MessageBox.Show(daysLeft + " days of the trial left. Continue?", appName, MessageBoxButtons.YesNo);
            return answer == DialogResult.Yes ? RunTypes.Trial : RunTypes.NoTrial;
        }
    }
}
