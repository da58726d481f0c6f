namespace LORRIVEX.Framework.Serialization.FileActions
{
    /// <summary>
    /// Appends a text to the file's name, before its extension.
    /// </summary>
    public class SuffixFileAction : FileAction
    {
        public string Suffix { get; set; } = "_processed";

        public override string Name { get { return "Add \"" + Suffix + "\" to the file name"; } }

        public override void Execute(string fileName)
        {
            Rename(fileName, string.Empty, Suffix);
        }
    }
}
