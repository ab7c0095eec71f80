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
            string folder = Directory.CreateDirectory(Path.Combine(NewFolder(), "tar")).FullName; // the folder's name is no archive type
            int count = CompressedController.fillTableWithEntries(MakeArchive(folder, name, Entries), ref table, worker, pd);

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

        [Theory]
        [InlineData(true, "sub/b.log")]
        [InlineData(false, "b.log")]
        public void ExtractsAZipWithOrWithoutItsFolders(bool isWithFullPath, string extracted)
        {
            string folder = NewFolder();
            string destination = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

            CompressedController.Unzip(MakeArchive(folder, "x.zip", Entries), destination, pd, isWithFullPath);

            Assert.Equal("nothing here", File.ReadAllText(Path.Combine(destination, extracted)));
            Assert.Equal(isWithFullPath, File.Exists(Path.Combine(destination, "sub", "b.log")));
        }

        [Fact]
        public void ExtractsATarGz()
        {
            string folder = NewFolder();

            CompressedController.Unzip(MakeArchive(folder, "x.tar.gz", Entries), Path.Combine(folder, "out"), pd, false);

            Assert.Equal("hello there", File.ReadAllText(Path.Combine(folder, "out", "sub", "c.xml")));
        }

        [Fact]
        public void WritesNoZipEntryOutsideTheFolder()
        {
            string folder = NewFolder();
            string destination = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

            CompressedController.Unzip(MakeArchive(folder, "x.zip", "../x.txt=out", "a.txt=in"), destination, pd, true);

            Assert.False(File.Exists(Path.Combine(folder, "x.txt")));
            Assert.True(File.Exists(Path.Combine(destination, "a.txt")));
        }

        [Fact]
        public void ExtractsEveryZipOfAFolder()
        {
            string source = NewFolder();
            string destination = NewFolder();
            MakeArchive(source, "one.zip", "a.txt=1", "b.txt=2");
            MakeArchive(source, "two.zip", "c.txt=3", "d.txt=4");
            List<string> seen = new List<string>();
            pd.UpdateMaxProgress(1);

            CompressedController.UnzipAllFolder(source, destination, pd, max => seen.Add("max " + max),
                counter => seen.Add("step " + counter), file => seen.Add(Path.GetFileName(file)), false);

            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "d.txt" }, Directory.GetFiles(destination).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new[] { "max 2", "step 1", "step 2" }, seen.Where(s => !s.EndsWith(".zip")));
            Assert.Equal(new[] { "one.zip", "two.zip" }, seen.Where(s => s.EndsWith(".zip")).OrderBy(s => s));
        }
    }
}
