namespace NORREVO.Common.File
{
    /// <summary>
    /// Paths given relative to a base folder, and the folder of a file path.
    /// </summary>
    public static class Path
    {
        /// <summary>The path itself when rooted, else the path under baseFolder.</summary>
        public static string GetFullPath(string path, string baseFolder)
        {
            if (System.IO.Path.IsPathRooted(path))
            {
                return path;
            }
            return System.IO.Path.Combine(baseFolder, path);
        }

        /// <summary>The folder of a file path (isFile), or the path itself when it names a folder on disk.</summary>
        public static string GetPath(string path, bool isFile = false)
        {
            return isFile || !System.IO.Directory.Exists(path) ? System.IO.Path.GetDirectoryName(path) : path;
        }
    }
}
