namespace LORRIVEX.Framework.Serialization.FileActions
{
    public abstract class FileAction
    {
        public abstract string Name { get; }

        public abstract void Execute(string fileName);
    }
}
