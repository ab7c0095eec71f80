using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace CompressFind.Tests
{
    // Run with MONO_IOMAP=all under a display (xvfb-run), as the README says.
    public class CompressedControllerTests
    {
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        private readonly ProgressDialog pd;

        public CompressedControllerTests()
        {
            pd = new ProgressDialog(worker);
            CompressedController.setBackgoundWorker(worker);
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        }

        // Writes a .zip, .tar or .tar.gz of "name=text" entries; a name ending in "/" is a folder.
        private static string MakeArchive(string folder, string name, params string[] entries)
        {
            string file = Path.Combine(folder, name);
            using (Stream output = File.Create(file))
            {
                ZipOutputStream zip = name.EndsWith(".zip") ? new ZipOutputStream(output) : null;
                TarOutputStream tar = zip != null ? null
                    : new TarOutputStream(name.EndsWith(".gz") ? new GZipOutputStream(output) : output, Encoding.ASCII);
                foreach (string entry in entries)
                {
                    string[] parts = entry.Split('=');
                    byte[] data = Encoding.ASCII.GetBytes(parts.Length > 1 ? parts[1] : "");
                    if (zip != null)
                    {
                        zip.PutNextEntry(new ZipEntry(parts[0]));
                        zip.Write(data, 0, data.Length);
                        continue;
                    }
                    TarEntry tarEntry = TarEntry.CreateTarEntry(parts[0]);
                    tarEntry.Size = data.Length;
                    tarEntry.TarHeader.TypeFlag = parts[0].EndsWith("/") ? TarHeader.LF_DIR : TarHeader.LF_NORMAL;
                    tar.PutNextEntry(tarEntry);
                    tar.Write(data, 0, data.Length);
                    tar.CloseEntry();
                }
                ((Stream)zip ?? tar).Close();
            }
            return file;
        }

        private static readonly string[] Entries = { "a.txt=Hello World", "sub/", "sub/b.log=nothing here", "sub/c.xml=hello there" };

        [Theory]
        [InlineData("x.zip")]
        [InlineData("x.tar.gz")]
        public void ListsTheArchivesFiles(string name)
        {
            DataTable table = new DataTable();
            int count = CompressedController.fillTableWithEntries(MakeArchive(NewFolder(), name, Entries), ref table, worker, pd);

            Assert.Equal(3, count);
            Assert.Equal(new[] { "a.txt|Text File|", "b.log|Text File|sub/", "c.xml|XML Document|sub/" },
                table.Rows.Cast<DataRow>().Select(row => row["File Name"] + "|" + row["Type"] + "|" + row["Path"]));
        }

        [Theory]
        [InlineData("x.zip")]
        [InlineData("x.tar")]
        public void OpensAnEntryIntoTheTempFolder(string name)
        {
            string archive = MakeArchive(NewFolder(), name, Entries);
            Directory.CreateDirectory("c:/temp/compressed");
            File.Delete("c:/temp/compressed/b.log");

            if (name.EndsWith(".tar"))
                CompressedController.openTarFile(archive, "sub/b.log", false);
            else
                CompressedController.openZipFile(archive, "sub/b.log", false);

            Assert.Equal("nothing here", File.ReadAllText("c:/temp/compressed/b.log"));
        }

        [Theory]
        [InlineData("x.zip")]
        [InlineData("x.tar")]
        [InlineData("x.tar.gz")]
        public void FindsTheEntriesThatHoldTheText(string name)
        {
            string archive = MakeArchive(NewFolder(), name, Entries);
            Func<bool, ArrayList> search = isMatchCase => name.Contains("tar")
                ? CompressedController.searchTextInTar(archive, "Hello", pd, isMatchCase, worker)
                : CompressedController.searchTextInZip(archive, "Hello", pd, isMatchCase, worker);

            Assert.Equal(new[] { "a.txt" }, search(true).Cast<string>());
            Assert.Equal(new[] { "a.txt", "sub/c.xml" }, search(false).Cast<string>());
        }
    }
}
