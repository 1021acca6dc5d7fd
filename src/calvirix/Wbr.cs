using System.IO;

namespace calvirix
{
    /// <summary>
    /// A file by its path: whether it exists, its length and its name.
    /// </summary>
    internal sealed class Wbr
    {
        private readonly string path;

        public Wbr(string ac)
        {
            path = ac ?? "";
        }

        public bool F()
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Length in bytes; 0 when the file does not exist.
        /// </summary>
        public long p()
        {
            FileInfo info = new FileInfo(path);
            return info.Exists ? info.Length : 0L;
        }

        /// <summary>
        /// The file name without its directory.
        /// </summary>
        public string k()
        {
            return Path.GetFileName(path);
        }
    }
}
