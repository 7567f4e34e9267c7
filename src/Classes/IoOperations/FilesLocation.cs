using System.IO;

namespace Password.Classes.IoOperations
{
    public static class FilesLocation
    {
        /// <summary>
        /// A data file copied into the program's folder is recorded in the user log with this
        /// prefix and its bare name.
        /// </summary>
        const string DefaultPrefix = "(Default)";

        /// <summary>
        /// The root element of a decrypted password data file.
        /// </summary>
        public const string DataFileRoot = "passwords";

        public static string UserLogFilePath
        {
            get
            {
                return OpenFiles.startupPath + "users.xml";
            }
        }

        /// <summary>
        /// The folder is created when it does not exist yet.
        /// </summary>
        public static string BackupFolderPath
        {
            get
            {
                string path = OpenFiles.startupPath + "Backup\\";
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Turns a data file path as stored in the user log into a real path:
        /// "(Default)bob.psm" gives startupPath + "bob.psm", and any other path stays as it is.
        /// </summary>
        public static string GetFullPath(string StoredPath)
        {
            if (StoredPath.StartsWith(DefaultPrefix))
            {
                return OpenFiles.startupPath + StoredPath.Substring(DefaultPrefix.Length);
            }
            return StoredPath;
        }
    }
}
