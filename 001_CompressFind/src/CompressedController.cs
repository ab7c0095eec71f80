/*
 * Reads ZIP and TAR or gzip-compressed TAR archives through SharpZipLib. It can list their entries
 * into a DataTable, extract them, copy a single entry into a fixed temp folder and optionally open
 * it with the shell, fetch shell icons for entries, and search entry contents for text. The
 * archive kind is picked from substrings of the name ("zip", "tar", ".gz"), never from the file's
 * content. Listing first runs a separate counting pass to size the progress dialog, and these
 * passes share the static numOfFiles. Long work reports through a ProgressDialog and a
 * BackgroundWorker and returns early when cancellation is pending.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CompressFind
{
    /// <summary>
    /// Callback signatures for UI updates; UnzipAllFolder takes the last three to drive a
    /// tool-strip progress bar and its file-name label.
    /// </summary>
    public delegate void MarkText(string lookupStr, bool isMatchCase, RichTextBoxFinds rf);	// Delegate
    public delegate void StopProgress();
    public delegate void AppendText(String text);
    public delegate void ReportProgress();
    public delegate void SetMaxToolStripProgressBar(int max);
    public delegate void UpdateToolStripProgressBar(int counter);
    public delegate void SetToolFileName(string fileName);

    /// <summary>
    /// All public work goes through static methods; the only state carried between calls is in the
    /// static fields bw and numOfFiles.
    /// </summary>
    class CompressedController
    {
        private int nIndex = 0;
        /// <summary>
        /// Entry count from the latest counting or listing pass. The count methods include
        /// directories, while fillTableWithEntries overwrites it with the number of file rows it
        /// added.
        /// </summary>
        private static int numOfFiles = 0;

        public CompressedController()
        {

        }

        /// <summary>
        /// Worker that the stream Unzip overload uses for per-file progress, set through
        /// setBackgoundWorker; when it is null, progress reporting is skipped. Listing and search
        /// methods take their own worker parameter, which hides this field.
        /// </summary>
        private static BackgroundWorker bw;

        /// <summary>
        /// Extracts the whole TAR into destPath. When isCompressed is true the file is wrapped in a
        /// GZip decompressor first, so the TarArchive always reads plain tar data.
        /// </summary>
        public static void ExtractTarGZ(String filename, String destPath, Boolean isCompressed)
        {
            {
                TarArchive tarArchive;

                if (!isCompressed)
                    tarArchive = TarArchive.CreateInputTarArchive(new FileStream(filename, FileMode.Open, FileAccess.Read));
                else tarArchive = TarArchive.CreateInputTarArchive(new GZipInputStream(File.OpenRead(filename)));

                {
                    tarArchive.ExtractContents(destPath);
                    tarArchive.Close();
                }
            }
        }

        /// <summary>
        /// Dispatches on the name. A file name containing "zip" goes to the stream overload.
        /// Otherwise a path containing "tar" goes to ExtractTarGZ, using gzip when ".gz" appears:
        /// "logs.tar.gz" is read as gzip-compressed TAR. A name matching neither extracts nothing,
        /// yet true is still returned, and the TAR branch ignores pd and isWithFullPath.
        /// </summary>
        public static bool Unzip(String strFileName, String strExtractTo, ProgressDialog pd, bool isWithFullPath)
        {
            bool isCompresed = false;

            // Only the file-name part is tested here, whereas the tar test below looks at the
            // whole path; a name such as "zipped.tar" therefore takes the ZIP route.
            if (Path.GetFileName(strFileName).ToLower().Contains("zip"))
            {
                Stream s = File.OpenRead(strFileName);
                return CompressedController.Unzip(s, strExtractTo, pd, isWithFullPath);
            }
            if (strFileName.ToLower().Contains("tar"))
            {
                isCompresed = (strFileName.ToLower().Contains(".gz"));
                ExtractTarGZ(strFileName, strExtractTo, isCompresed);
            }

            return true;
        }

        public static void setBackgoundWorker(BackgroundWorker bWork)
        {
            bw = bWork;
        }
        /// <summary>
        /// Counts every ZIP entry, directories included, by walking all local headers; this is a
        /// full read of the archive, done only to learn the total.
        /// </summary>
        public static int getNumberOfEntries(String strFileName)
        {
            Stream s = File.OpenRead(strFileName);
            ZipInputStream zipInput = new ZipInputStream(s);

            int i = 0;
            ZipEntry entry;
            while ((entry = zipInput.GetNextEntry()) != null)
            {
                i++;
            }
            zipInput.Close();
            numOfFiles = i;
            return i;
        }

        /// <summary>
        /// Same count for TAR, inserting a gzip layer when the path contains ".gz"; every header is
        /// counted, including directories.
        /// </summary>
        public static int getNumberOfTarEntries(String strFileName)
        {
            Stream s = File.OpenRead(strFileName);
            if (strFileName.ToLower().Contains(".gz"))
                s = new GZipInputStream(s);
            int i = 0;
            TarInputStream stream = new TarInputStream(s);
            TarEntry tarEntry;
       
            while ((tarEntry = stream.GetNextEntry()) != null)
            {
                i++;
            }
            stream.Close();
            numOfFiles = i;
            return i;
        }

        /// <summary>
        /// Returns the text after the last '.' anywhere in the string, so "archive.tar.gz" gives
        /// "gz" and "dir.v2/file" gives "v2/file"; the second kind is why getFileType checks for
        /// separators.
        /// </summary>
        private static String getFileExtension(String fileName)
        {
            String s = "";
            char[] c = fileName.ToCharArray();
            int j = 0;
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '.')
                {
                    j = i;
                }
            }
            for (int k = j + 1; k < c.Length; k++)
            {
                s += c[k];
            }

            return s;
        }
        /// <summary>
        /// Turns an extension into a display label; unknown extensions become the extension in
        /// upper case plus " File", e.g. "data.csv" gives "CSV File" and "a.Log" gives "Text File".
        /// </summary>
        private static String getFileType(String filename)
        {
            String type = string.Empty;
            String extention = getFileExtension(filename);

            switch (extention.ToLower())
            {
                case "exe":
                    type = "Execution File";
                    break;

                case "xml":
                    type = "XML Document";
                    break;

                case "html":
                    type = "HTML Document";
                    break;

                case "bak":
                    type = "Backup File";
                    break;

                case "log":
                case "txt":
                    type = "Text File";
                    break;

                case "properties":
                    type = "Propertires Document";
                    break;

                case "cmd":
                    type = "Windows NT Command Script";
                    break;

                default:
                    type = extention.ToUpper().Trim() + " File";
                    break;
            }
         
            // When the last dot lay in a directory name, the "extension" holds a path separator,
            // so the label is dropped and the type left empty.
            if (type.IndexOf("/") != -1 || type.IndexOf("\\") != -1)
                type= string.Empty;

            return type;
        }

        /// <summary>
        /// Hands the file to explorer.exe, which opens it with its associated application. filename
        /// must be the bare name that the extractors wrote at the root of the temp folder.
        /// </summary>
        private static void openFile(string filename)
        {
            Process P = new Process();
            P.StartInfo.FileName = "explorer.exe";
            P.StartInfo.Arguments = @"c:\temp\compressed\" + filename;
            P.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
            P.Start();
        }

        /// <summary>
        /// Walks entries in order until one whose stored name equals fileToOpen exactly (case and
        /// separators included), copies it to the temp folder and, if asked, opens it. When nothing
        /// matches, the stream is just closed.
        /// </summary>
        public static void openZipFile(String strFileName, String fileToOpen, bool needToOpen)
        {
            Stream s = File.OpenRead(strFileName);

            ZipInputStream zipInput = new ZipInputStream(s);
            ZipEntry entry = null;

            while ((entry = zipInput.GetNextEntry()) != null)
            {
                if (entry.Name.Equals(fileToOpen))
                {
                    byte[] data = new byte[2048];
                    int size;

                    // The entry's directory tree is created under the temp folder, but the file is
                    // written by its bare name at the folder root, which is where openFile looks.
                    string dir = Path.GetDirectoryName(entry.Name);
                    string fName = Path.GetFileName(entry.Name);
                    
                    System.IO.Directory.CreateDirectory(@"c:\temp\compressed\" + dir);

                    FileStream stream = new System.IO.FileStream(@"c:\temp\compressed\" + fName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    BinaryWriter writer = new System.IO.BinaryWriter(stream);

                    // ZipInputStream.Read only yields data for the current entry and returns 0 at
                    // its end, so this loop copies exactly one entry in 2048-byte chunks.
                    while (true)
                    {
                        size = zipInput.Read(data, 0, data.Length);

                        if (size > 0)
                        {
                            writer.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    writer.Close();
                    // Closing and returning here stops after the first matching entry.
                    zipInput.Close();
                    if (needToOpen)
                        openFile(fName);

                    return;
                }
            }
            zipInput.Close();
        }

        /// <summary>
        /// Returns one list item per archive entry, in entry order, holding an Icon or null. Each
        /// file entry is briefly extracted to the temp folder so the shell can supply its small
        /// icon, then deleted. Directory entries and names without an extension also get a null
        /// slot instead of being written.
        /// </summary>
        public static ArrayList getFilesIconsList(String strFileName)
        {
            ArrayList iconArray = new ArrayList();
            Stream s = File.OpenRead(strFileName);

            ZipInputStream zipInput = new ZipInputStream(s);
            ZipEntry entry;
            string fName = string.Empty; 
            string dir = string.Empty;
            while ((entry = zipInput.GetNextEntry()) != null)
            {
                try
                {
                    byte[] data = new byte[2048];
                    int size;

                    dir = Path.GetDirectoryName(entry.Name);
                    fName = Path.GetFileName(entry.Name);
                    Icon icon;

                    // A drive prefix such as "C:" in a stored path is cut off. For example, dir
                    // "C:\x" becomes "\x", so the folder is created under the temp folder rather
                    // than on another drive.
                    int indexSeperator = dir.IndexOf(":");

                    if (indexSeperator > -1)
                        dir = dir.Substring(indexSeperator + 1);

                    System.IO.Directory.CreateDirectory(@"c:\temp\compressed\" + dir);

                    FileStream stream;

                    // Such entries are not extracted at all; the null keeps the list positions in
                    // step with the entry order.
                    if (((entry.IsDirectory)) || string.IsNullOrEmpty(Path.GetExtension(fName)))
                    {
                        iconArray.Add(null);
                        continue;
                    }

                    stream = new System.IO.FileStream(@"c:\temp\compressed\" + fName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                    BinaryWriter writer = new System.IO.BinaryWriter(stream);

                    while (true)
                    {
                        size = zipInput.Read(data, 0, data.Length);

                        if (size > 0)
                        {
                            writer.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    writer.Close();

                    // A failure of the shell lookup or the delete adds null rather than stopping
                    // the scan; the outer catch does the same for failures while writing the temp
                    // copy.
                    try
                    {
                        icon = getIcon(@"c:\temp\compressed\" + fName);
                        iconArray.Add(icon);

                        System.IO.File.Delete(@"c:\temp\compressed\" + fName);
                    }
                    catch (Exception)
                    {
                        iconArray.Add(null);
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.StackTrace);
                    iconArray.Add(null);
                }
            }
            zipInput.Close();
            return iconArray;
        }

        /// <summary>
        /// Fills dt with one row per file entry, skipping directories, and returns the rows added,
        /// or 0 when cancelled. A counting pass first sets the dialog maximum to count + 1, then
        /// the archive is read again from s. dt must not already have these column names, because
        /// adding a duplicate column name throws.
        /// </summary>
        public static int fillTableWithEntries(String strFileName, ref System.Data.DataTable dt, BackgroundWorker bw, ProgressDialog pd)
        {
            Stream s = File.OpenRead(strFileName);

            int i = 0;
            int lastSlashIndex = -1;

            string type = null;
            string fileName = string.Empty;
            string path = string.Empty;

            // TAR is chosen when the file name contains "tar", and anything else is read as ZIP;
            // gzip is assumed when the full path contains ".gz".
            bool isTar = Path.GetFileName(strFileName).ToLower().Contains("tar");
            bool isGz = strFileName.ToLower().Contains(".gz");
            
            ZipInputStream zipInput = null;
            TarInputStream stream = null;
            ZipEntry entry = null;
            TarEntry tarEntry = null;
            TarArchive archive = null;
            
            int cIndex = 2;
            bool isFile = false;
            string originalName = string.Empty;
            DateTime dtTime;


            if (isTar)
            {
                numOfFiles = getNumberOfTarEntries(strFileName);
                pd.UpdateMaxProgress(numOfFiles + 1);

                // The gzip case reads headers through the archive object while the plain case uses
                // the TarInputStream directly. Every later advance in this method repeats the same
                // branch, so only one of archive or stream is ever used.
                if (isGz)
                {
                    archive = TarArchive.CreateInputTarArchive(new GZipInputStream(s));
                tarEntry = archive.GetNextEntry();
                }
                else
                {
                    stream = new TarInputStream(s);
                    tarEntry = stream.GetNextEntry();
                }
            }
            else
            {
                numOfFiles = getNumberOfEntries(strFileName);
                pd.UpdateMaxProgress(numOfFiles + 1);
                zipInput = new ZipInputStream(s);
                entry = zipInput.GetNextEntry();
            }
            
            dt.Columns.Add("File Name");
            dt.Columns.Add("Date");

            // Whether the Size and CRC columns exist is decided from the first ZIP entry only;
            // Size is -1 when its local header does not carry it. An empty archive or a TAR gets
            // neither column.
            if (!isTar && entry != null)
            {
                if (entry.Size != -1)
                    dt.Columns.Add("Size");
                if (entry.HasCrc)
                    dt.Columns.Add("CRC");
            }
         
            dt.Columns.Add("Type");
            dt.Columns.Add("Path");

            // Only one of entry and tarEntry is ever set, so the loop ends when the reader in use
            // runs out of headers.
            while ((entry != null) || (tarEntry != null))
            {
                // On cancellation only the file stream is closed and 0 is returned, the same value
                // as for an archive with no file entries.
                if (bw.CancellationPending)
                {
                    s.Close();
                    return 0;
                }
                // Progress is the number of rows added so far, not the number of entries read, so
                // directory entries do not advance it.
                bw.ReportProgress(i);

                originalName = string.Empty;
                path = string.Empty;

                if (isTar)
                    isFile = !tarEntry.IsDirectory;
                else isFile = (entry.IsFile);

                if (isFile)
                {
                    if (isTar)
                        originalName = tarEntry.Name;
                    else originalName = entry.Name;
                
                    // Splits at the last '/' or, when there is none, the last '\'. For example,
                    // "docs/a/readme.txt" gives fileName "readme.txt" and path "docs/a/"; a name
                    // with no separator leaves path empty.
                    lastSlashIndex = originalName.LastIndexOf('/');
                    if (lastSlashIndex == -1)
                        lastSlashIndex = originalName.LastIndexOf('\\');

                    type = getFileType(originalName);

                    if (lastSlashIndex != -1)
                    {
                        fileName = originalName.Substring(lastSlashIndex + 1);
                        path = originalName.Substring(0, lastSlashIndex + 1);
                    }
                    else
                        fileName = originalName;
                    
                }

                // Directory entries are skipped before any row is made and i is not increased, so
                // the returned count covers files only.
                if (isTar)
                {
                    if (tarEntry.IsDirectory)
                    {
                    if (isGz)
                    {
                        tarEntry = archive.GetNextEntry();
                    }
                    else
                        tarEntry = stream.GetNextEntry();

                        continue;
                    }
                }
                else
                {
                if (entry.IsDirectory)
                {
                    entry = zipInput.GetNextEntry();
    
                    continue;
                }
                }
                
                if (isTar)
                {
                    dtTime = tarEntry.ModTime;
                }
                else
                {
                    dtTime = entry.DateTime;
                }

                i++;
                
                DataRow dr = dt.NewRow();
                dr[0] = fileName;
                // Date and time are formatted with the current culture's short patterns.
                dr[1] = dtTime.ToShortDateString() + " " + dtTime.ToShortTimeString();
                
                // cIndex starts after File Name and Date. Size and CRC take the next slots when
                // present, then Type and Path, matching the column order built above.
                cIndex = 2;
                if (!isTar)
                {
                    if (entry.Size != -1)
                        dr[cIndex++] = entry.Size;
                    if (entry.HasCrc)
                        dr[cIndex++] = entry.Crc;
                }

                    dr[cIndex++] = type;
                    dr[cIndex++] = path;
          
                dt.Rows.Add(dr);

                if (isTar)
                {
                    if (isGz)
                        tarEntry = archive.GetNextEntry();
                    else
                        tarEntry = stream.GetNextEntry();
                }
                else
               entry = zipInput.GetNextEntry();
            }

            if (isTar)
            {
                if (isGz)
                    archive.Close();
                else
                stream.Close();
            }
            else
                zipInput.Close();

            numOfFiles = i;

            return i;
        }
 
        /// <summary>
        /// Extracts every ZIP entry below strPathToExtract. Colons are stripped from names, and
        /// IsInsideFolder is checked for both the entry's directory and the final file path, so
        /// entries that climb out of the target are skipped. With isWithFullPath the stored
        /// relative path is kept; otherwise every file lands flat in the target. Each written file
        /// gets the entry time as its creation, access and write time.
        /// </summary>
        private static bool Unzip(Stream stream, string strPathToExtract, ProgressDialog pd, bool isWithFullPath)
        {
            ZipInputStream zipInput = new ZipInputStream(stream);
            ZipEntry entry;
            int i = 0; 
            String destPath = string.Empty;

            while ((entry = zipInput.GetNextEntry()) != null)
            {
               
                string dir = Path.GetDirectoryName(entry.Name);
                string fName = Path.GetFileName(entry.Name);

                dir = dir.Replace(":", "");
                fName = fName.Replace(":", "");

                // Example: target "D:\out" and entry "../../x/y.txt" give dir "..\..\x", which
                // resolves to "D:\x". That lies outside "D:\out\", so the entry is skipped before
                // any folder is created.
                if (!IsInsideFolder(strPathToExtract, strPathToExtract + "\\" + dir))
                    continue;
                
                System.IO.Directory.CreateDirectory(strPathToExtract + "\\" + dir);
            
                // Directory entries have an empty file name, so for them only the folder is
                // created.
                if ((fName != String.Empty) && (fName != null))
                {

                    if (isWithFullPath)
                        fName = entry.Name;
                    else fName = System.IO.Path.GetFileName(entry.Name);

                    fName = fName.Replace(":", "");
                    

                    // Separators are turned into backslashes and a doubled backslash is collapsed,
                    // e.g. "D:\out" + "\" + "a/b.txt" gives "D:\out\a\b.txt".
                    destPath = strPathToExtract + "\\" + fName;
                    destPath = destPath.Replace("/", "\\");
                    destPath = destPath.Replace(@"\\", "\\");

                    if (!IsInsideFolder(strPathToExtract, destPath))
                        continue;

                    Console.WriteLine(destPath);
                
                    pd.UpdateLabel("Extracting File " + fName);
                    FileStream fStream = System.IO.File.Create(destPath);
                    i++;
                    // i counts files created, and progress uses the static worker set through
                    // setBackgoundWorker.
                    if (bw != null)
                    {
                        bw.ReportProgress(i);
                    }
                    int size = 2048;
                    byte[] data = new byte[2048];

                    while (true)
                    {
                        size = zipInput.Read(data, 0, data.Length);
                        if (size > 0)
                            fStream.Write(data, 0, size);
                        else
                            break;
                    }
                    fStream.Close();
                    
                // The same file is addressed here through the path before '/' was replaced, which
                // Windows path APIs also accept.
                System.IO.File.SetCreationTime(strPathToExtract + "\\" + fName, entry.DateTime);
                System.IO.File.SetLastAccessTime(strPathToExtract + "\\" + fName, entry.DateTime);
                System.IO.File.SetLastWriteTime(strPathToExtract + "\\" + fName, entry.DateTime);
            }
            }
            zipInput.Close();
            return true;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath and compares the prefix case-insensitively. The
        /// trailing separator added to root means "D:\outside" does not count as inside "D:\out",
        /// while "D:\out\" itself (an entry with no directory) passes.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            string root = Path.GetFullPath(basePath + "\\");
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the full stored names of file entries whose content contains pattern. Each entry
        /// is decoded as ASCII in 4096-byte chunks and the chunks are joined before matching, so a
        /// match spanning a chunk boundary is still found. Bytes above 127 decode to '?', so only
        /// ASCII text matches reliably.
        /// </summary>
        public static ArrayList searchTextInZip(String strFileName, String pattern, ProgressDialog pd, bool isMatchCase, BackgroundWorker bw)
        {
            Stream s = File.OpenRead(strFileName);

            ZipInputStream zipInput = new ZipInputStream(s);
            ZipEntry entry;
            
            int i = 0;
            String str;
            ArrayList filesList = new ArrayList();
            StringBuilder rawData = new StringBuilder();

            string fileName = string.Empty;
            string originalStr = string.Empty;
            
            while ((entry = zipInput.GetNextEntry()) != null)
            {
                // Cancellation returns the matches found so far.
                if (bw.CancellationPending)
                {
                   zipInput.Close();
                   return filesList;
                }
                string fName = Path.GetFileName(entry.Name);

                pd.UpdateLabel("Searching File " + fName);

                // Directory entries have no file name and are neither read nor counted toward
                // progress.
                if (fName != String.Empty)
                {
                    fileName = entry.Name;

                    i++;

                    if (bw != null)
                    {
                        bw.ReportProgress(i);
                    }

                    int size = 4096;
                    byte[] data = new byte[4096];
                    while ((size = zipInput.Read(data, 0, data.Length)) > 0)
                    {
                        str = Encoding.ASCII.GetString(data, 0, size);
                        rawData.Append(str);
                    }

                    if (isMatchCase)
                    {
                        originalStr = rawData.ToString().Trim();
                        // pattern is overwritten, so after the first file it is already trimmed
                        // (and lowercased), and repeating the step changes nothing; trimming means
                        // leading or trailing spaces in the pattern are ignored.
                        pattern = pattern.Trim();
                    }
                    else
                    {
                        originalStr = rawData.ToString().ToLower().Trim();
                        pattern = pattern.ToLower().Trim();
                    }

                    if (originalStr.Contains(pattern))
                    {
                        filesList.Add(fileName);
                        Console.WriteLine("Find : " + fileName);
                    }
                    // The buffer is emptied so the next entry's text starts fresh.
                    rawData.Remove(0, rawData.Length);
                }
            }
            zipInput.Close();

            return filesList;
        }

        /// <summary>
        /// TAR counterpart of openZipFile: advances until an entry's name equals fileToOpen, reads
        /// its bytes from the archive's TarInputStream, writes them under its bare name in the temp
        /// folder and optionally opens it. If nothing matches, the method just returns.
        /// </summary>
        public static void openTarFile(String strFileName, String fileToOpen, bool needToOpen)
        {
            Stream s = File.OpenRead(strFileName);

            bool isGz = strFileName.ToLower().Contains(".gz");
            TarInputStream stream = null; 
            TarEntry tarEntry = null;
            TarArchive archive = null;

            if (isGz)
            {
                archive = TarArchive.CreateInputTarArchive(new GZipInputStream(s));
                tarEntry = archive.GetNextEntry();
                stream = archive.getTarInputStream();
            }
            else
            {
                archive = TarArchive.CreateInputTarArchive(new TarInputStream(s));
                stream = archive.getTarInputStream();
                if (stream != null)
                    tarEntry = stream.GetNextEntry();
            }
            

            while (tarEntry != null)
            {
                if (tarEntry.Name.Equals(fileToOpen))
                {
                    // The buffer is sized from the header's Size, so the entry's contents are read
                    // with a single call.
                    byte[] data = new byte[tarEntry.Size];

                    string dir = Path.GetDirectoryName(tarEntry.Name);
                    string fName = Path.GetFileName(tarEntry.Name);
                    
                    System.IO.Directory.CreateDirectory(@"c:\temp\compressed\" + dir);
                 
                    FileStream wrintStream = new System.IO.FileStream(@"c:\temp\compressed\" + fName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    BinaryWriter writer = new System.IO.BinaryWriter(wrintStream);

                    stream.Read(data, 0, (int) tarEntry.Size);
                    writer.Write(data, 0 , data.Length);

                    writer.Close();

                    s.Close();
                    if (needToOpen)
                        openFile(fName);

                    return;
                }

                // Each branch advances with the same reader it used for the first header.
                if (isGz)
                {
                    tarEntry = archive.GetNextEntry();
                }
                else
                {
                    tarEntry = stream.GetNextEntry();
                }
            }
        }

        /// <summary>
        /// TAR counterpart of searchTextInZip: headers are advanced through the archive, and
        /// content is read in 2048-byte chunks from its TarInputStream. Here gzip is assumed
        /// whenever "gz" appears anywhere in the path, a looser test than the ".gz" used elsewhere.
        /// </summary>
        public static ArrayList searchTextInTar(String strFileName, String pattern, ProgressDialog pd, bool isMatchCase, BackgroundWorker bw)
        {
            Stream s = File.OpenRead(strFileName);

            TarInputStream stream = null;
            TarEntry tarEntry;
            TarArchive archive = null;
           
            int i = 0;
            String str;
            ArrayList filesList = new ArrayList();
            StringBuilder rawData = new StringBuilder();
            string fName = string.Empty;
            string originalStr = string.Empty;
            bool isTarGz = strFileName.ToLower().Contains("gz");
            
            if (isTarGz)
            {
                archive = TarArchive.CreateInputTarArchive(new GZipInputStream(s));
                stream = archive.getTarInputStream();
                
            }
            else
            {
                archive = TarArchive.CreateInputTarArchive(new TarInputStream(s));
                stream = archive.getTarInputStream();
            }
           
            while ((tarEntry = archive.GetNextEntry()) != null)
            {
                if (bw.CancellationPending)
                {
                    archive.Close();
                    return filesList;
                }
                string fileName = Path.GetFileName(tarEntry.Name);

                pd.UpdateLabel("Searching File " + fileName);

                if (fileName != String.Empty)
                {
                    fName = tarEntry.Name;
                    
                    i++;

                    if (bw != null)
                    {
                        bw.ReportProgress(i);
                    }

                    int size = 2048;
                    byte[] data = new byte[2048];
                    while ((size = stream.Read(data, 0, data.Length)) > 0)
                    {
                        str = Encoding.ASCII.GetString(data, 0, size);
                        rawData.Append(str);
                    }
                    
                    if (isMatchCase)
                    {
                        originalStr = rawData.ToString().Trim();
                        pattern = pattern.Trim();
                    }
                    else
                    {
                        originalStr = rawData.ToString().ToLower().Trim();
                        pattern = pattern.ToLower().Trim();
                    }
                    
                    if (originalStr.IndexOf(pattern) != -1 )
                    {
                        filesList.Add(fName);
                        Console.WriteLine("Find : " + fName);
                    }
                    rawData.Remove(0, rawData.Length);
                }
            }
            archive.Close();

            return filesList;
        }

        /// <summary>
        /// Extracts every "*.zip" entry in the top level of sourceFolder into destFolder. Before
        /// each archive the callbacks get its full path and a 1-based step: with 3 archives the bar
        /// maximum is 3 and the steps run 1, 2, 3, each sent as that extraction starts.
        /// </summary>
        public static void UnzipAllFolder(String sourceFolder, String destFolder, ProgressDialog pd, SetMaxToolStripProgressBar setMax, UpdateToolStripProgressBar steps, SetToolFileName name, bool isWithFullPath)
        {
            string[] files;

            int i = 1;
            files = System.IO.Directory.GetFileSystemEntries(sourceFolder, "*.zip");

            setMax(files.Length);

            foreach (string file in files)
            {
                name(file);
                steps(i++);
                Unzip(file, destFolder, pd, isWithFullPath);
            }
        }

        /// <summary>
        /// Asks the shell for the small icon of an existing file path and returns null when
        /// SHGetFileInfo returns 0. The native handle is cloned into a managed Icon and then
        /// destroyed, since Icon.FromHandle does not take ownership of it.
        /// </summary>
        public static Icon getIcon(String filename)
        {
            IntPtr hImgSmall;
            SHFILEINFO shinfo = new SHFILEINFO();
            Icon myIcon = null;

            //get the small icon
            hImgSmall = Win32.SHGetFileInfo(filename, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), (Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON));

            if (hImgSmall.ToInt32() != 0)
            {
                myIcon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
                Win32.DestroyIcon(shinfo.hIcon);
            }

            return myIcon;
        }
          
        
    }

    /// <summary>
    /// Managed layout of the shell's file-information structure, filled in by SHGetFileInfo; the
    /// fixed-length string buffers must match the native structure for marshalling to work.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;      // out: icon
        public IntPtr iIcon;      // out: icon index
        public uint dwAttributes; // out: SFGAO_ flags
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName; // out: display name (or path)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;  // out: type name
    };

    /// <summary>
    /// P/Invoke declarations for the shell and user32 calls used by getIcon; the flag constants are
    /// OR-ed together into uFlags.
    /// </summary>
    class Win32
    {
        public const uint SHGFI_ICON = 0x000000100;     // get icon
        public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

        /// <summary>
        /// Fills psfi for pszPath; cbSizeFileInfo must be the marshalled size of SHFILEINFO, which
        /// is what getIcon passes.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Frees a native icon handle; getIcon calls it after taking its managed copy.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
    } 
}
