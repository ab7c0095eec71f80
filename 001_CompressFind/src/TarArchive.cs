using System.IO;
using ICSharpCode.SharpZipLib.Tar;

namespace CompressFind
{
    /// <summary>
    /// SharpZipLib's TarArchive with access to the tar stream it reads, entry by entry.
    /// </summary>
    class TarArchive : ICSharpCode.SharpZipLib.Tar.TarArchive
    {
        private TarInputStream tarInput;

        private TarArchive(TarInputStream stream)
            : base(stream)
        {
            tarInput = stream;
        }

        public static new TarArchive CreateInputTarArchive(Stream inputStream)
        {
            TarInputStream stream = inputStream as TarInputStream;
            return new TarArchive(stream ?? new TarInputStream(inputStream));
        }

        public TarEntry GetNextEntry()
        {
            return tarInput.GetNextEntry();
        }

        public TarInputStream getTarInputStream()
        {
            return tarInput;
        }
    }
}
