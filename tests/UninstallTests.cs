/*
 * Checks that running Uninstall.exe's entry point calls msiexec with an uninstall request for one
 * product code, by putting a fake msiexec first on PATH that records its arguments to a file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

// The Uninstall test sets PATH, which is not safe while another test's thread reads the environment.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompressFind.Tests
{
    public class UninstallTests
    {
        [Fact]
        public void MainAsksMsiexecToRemoveTheProduct()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string record = Path.Combine(folder, "args");
            Directory.CreateDirectory(folder);
            // The script writes to a temporary file and then renames it, so the record file only
            // appears once its whole contents are written.
            File.WriteAllText(Path.Combine(folder, "msiexec"), "#!/bin/sh\necho \"$@\" > " + record + ".tmp && mv " + record + ".tmp " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "msiexec")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the folder makes this fake msiexec the first one found.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                Assembly uninstall = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Uninstall.exe"));
                uninstall.EntryPoint.Invoke(null, new object[] { new string[0] });
                // Waits up to 100 tries of 100 ms, about ten seconds, for the fake to write its
                // record.
                for (int i = 0; i < 100 && !File.Exists(record); i++)
                    Thread.Sleep(100);
                Assert.Equal("/uninstall {49E97817-C4B8-4BF1-9473-594435E90300}", File.ReadAllText(record).Trim());
            }
            finally
            {
                // Restores PATH even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
