/*
 * Starts the application behind a trial-licence check. It builds a TrialMaker with the application
 * name, a registration file beside the executable and a data file in the system folder, sets its
 * TripleDES key and shows its dialog. The returned run type decides whether Main exits or opens
 * the main form with a flag.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SoftwareLocker;

namespace CompressFind
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                FileInfo fi;//for hide file

                // The data file lives in the system folder, outside the install folder.
                string DBPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\LTMStp.dbf";
                TrialMaker trial = new TrialMaker("CompressFind", Application.StartupPath + @"\RegFile.reg", DBPath, "", "http://www.vendor.example",
                    "support@vendor.example", 30, -99999, "523");
                byte[] chLogKey2 = new byte[]{0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                                             0x00,0x00,0x00,0x00,0x00};
                trial.TripleDESKey = chLogKey2;

                TrialMaker.RunTypes reslt;
                reslt = trial.ShowDialog();

                //hide dbfile for trial
                if (File.Exists(DBPath))
                {
                    fi = new FileInfo(DBPath);
                    // Assigning Attributes replaces every existing attribute with Hidden alone.
                    fi.Attributes = FileAttributes.Hidden;
                }


                // A NoTrial result ends Main here, so the main form never opens.
                if (reslt == TrialMaker.RunTypes.NoTrial)
                    return;

                bool blnTrial;
                if (reslt == TrialMaker.RunTypes.Trial)
                {
                    // Main receives false for a Trial result and true for any other result that
                    // gets this far. Only the Trial case hides the registration file, and that
                    // assignment throws if the file is missing, which the catch below reports.
                    blnTrial = false;

                    fi = new FileInfo(Application.StartupPath + @"\RegFile.reg");
                    fi.Attributes = FileAttributes.Hidden;
                }
                else blnTrial = true;


                Application.Run(new Main(blnTrial));
            }
            catch(Exception exp)
            {
                // The full exception text, including its stack trace, is shown, and then Main
                // returns.
                MessageBox.Show(exp.ToString());
            }
        }
    }
}
