using System.IO;

namespace LORRIVEX.Framework.Serialization.FileActions
{
    /// <summary>
    /// Deletes the file.
    /// </summary>
    public class DeleteFileAction : FileAction
    {
        public override string Name { get { return "Delete the file"; } }

        public override void Execute(string fileName)
        {
            File.Delete(fileName);
        }
    }
}
