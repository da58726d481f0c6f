namespace LORRIVEX.Framework.Serialization.FileActions
{
    /// <summary>
    /// Puts a text before the file's name.
    /// </summary>
    public class PrefixFileAction : FileAction
    {
        public string Prefix { get; set; } = "processed_";

        public override string Name { get { return "Put \"" + Prefix + "\" before the file name"; } }

        public override void Execute(string fileName)
        {
            Rename(fileName, Prefix, string.Empty);
        }
    }
}
