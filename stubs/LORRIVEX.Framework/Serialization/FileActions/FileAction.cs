namespace LORRIVEX.Framework.Serialization.FileActions
{
    /// <summary>
    /// Something done to a file after it was imported or exported.
    /// </summary>
    public abstract class FileAction
    {
        /// <summary>
        /// The action's name for display.
        /// </summary>
        public abstract string Name { get; }

        public abstract void Execute(string fileName);

        /// <summary>
        /// Renames the file within its folder, keeping its extension.
        /// </summary>
        protected static void Rename(string fileName, string prefix, string suffix)
        {
            string newName = prefix + System.IO.Path.GetFileNameWithoutExtension(fileName) + suffix + System.IO.Path.GetExtension(fileName);
            System.IO.File.Move(fileName, System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName)), newName));
        }
    }
}
