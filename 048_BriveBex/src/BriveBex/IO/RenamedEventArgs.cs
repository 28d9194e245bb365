namespace BriveBex.IO
{
    /// <summary>
    /// Provides data for the Renamed event.
    /// </summary>
    public class RenamedEventArgs : FileSystemEventArgs
    {
        private string oldFullPath;
        private string oldName;

        /// <summary>
        /// Internal, so only this assembly creates rename events. The base constructor builds Name
        /// and FullPath from the new name and the directory; OldFullPath is built the same way from
        /// the old name.
        /// </summary>
        internal RenamedEventArgs(WatcherChangeTypes changeType, string directory, string name, string oldName)
            : base(changeType, directory, name)
        {
            if (!directory.EndsWith(@"\"))
                directory += @"\";
            this.oldName = oldName;
            oldFullPath = directory + oldName;
        }

        /// <summary>
        /// Gets the old full path of the renamed directory or file.
        /// </summary>
        public string OldFullPath
        {
            get { return oldFullPath; }
        }

        /// <summary>
        /// Gets the old name of the renamed directory or file.
        /// </summary>
        public string OldName
        {
            get { return oldName; }
        }
    }
}
