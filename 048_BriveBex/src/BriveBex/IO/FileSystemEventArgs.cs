using System;

namespace BriveBex.IO
{
    /// <summary>
    /// Provides data for directory events: Changed, Created, and Deleted.
    /// </summary>
    public class FileSystemEventArgs
    {
        /// <summary>
        /// The constructor always overwrites this default with the reported change type.
        /// </summary>
        internal WatcherChangeTypes changeKind = WatcherChangeTypes.All;
        private string name = "";
        private string fullPath = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemEventArgs"></see> class.
        /// </summary>
        /// <param name="directory">The specific directory that is being monitored for changes.</param>
        /// <param name="name">The name of the file or directory that changed.</param>
        /// <param name="changeType">One of the <see cref="WatcherChangeTypes"></see> values that represents the kind of change that occurred.</param>
        public FileSystemEventArgs(WatcherChangeTypes changeType, string directory, string name)
        {
            changeKind = changeType;
            this.name = name;

            // A backslash is added only when missing, so "\Temp" and "\Temp\" both give
            // "\Temp\a.txt". A null directory throws here.
            if (!directory.EndsWith(@"\"))
                directory += @"\";

            // The path is built once here, so FullPath stays fixed even if the directory changes
            // later.
            fullPath = directory + name;
        }

        /// <summary>
        /// Gets the type of directory event that occurred.
        /// </summary>
        public WatcherChangeTypes ChangeType
        {
            get { return changeKind; }
        }

        /// <summary>
        /// Gets the full path of the directory or file involved in the event.
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
        }

        /// <summary>
        /// Gets the name of the directory or file involved in the event.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }
}
