// Stand-in for ZipStorer, the outside zip class the Driver Simulation wizard uses, which can't be had
// here. It holds only the members the wizard calls and hands the work on to the framework's
// System.IO.Compression.ZipArchive.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression : ushort { Store = 0, Deflate = 8 }

        /// <summary>An entry of the zip file's central directory.</summary>
        public class ZipFileEntry
        {
            public string FilenameInZip;
        }

        private ZipArchive archive;

        private ZipStorer(ZipArchive archive) { this.archive = archive; }

        /// <summary>Creates a new zip file (an existing one is overwritten); the comment is not kept.</summary>
        public static ZipStorer Create(string filename, string comment)
        {
            return new ZipStorer(new ZipArchive(new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), ZipArchiveMode.Create));
        }

        public static ZipStorer Open(string filename, FileAccess access)
        {
            FileStream stream = new FileStream(filename, FileMode.Open, access);
            return new ZipStorer(new ZipArchive(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update));
        }

        /// <summary>Adds a file under its name in the zip ('/' separated, no leading separator).</summary>
        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            string name = filenameInZip.Replace('\\', '/').TrimStart('/');
            ZipArchiveEntry entry = archive.CreateEntry(name, method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
            entry.LastWriteTime = File.GetLastWriteTime(pathname);
            using (Stream source = File.OpenRead(pathname))
            using (Stream target = entry.Open())
            {
                source.CopyTo(target);
            }
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> entries = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                entries.Add(new ZipFileEntry { FilenameInZip = entry.FullName });
            }
            return entries;
        }

        /// <summary>Writes an entry to a file (a folder entry makes the folder).</summary>
        public bool ExtractFile(ZipFileEntry zfe, string filename)
        {
            if (zfe.FilenameInZip.EndsWith("/"))
            {
                Directory.CreateDirectory(filename);
                return true;
            }
            ZipArchiveEntry entry = archive.GetEntry(zfe.FilenameInZip);
            if (entry == null)
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
            using (Stream source = entry.Open())
            using (Stream target = File.Create(filename))
            {
                source.CopyTo(target);
            }
            File.SetLastWriteTime(filename, entry.LastWriteTime.DateTime);
            return true;
        }

        public void Dispose()
        {
            if (archive != null)
            {
                archive.Dispose();
                archive = null;
            }
        }
    }
}
