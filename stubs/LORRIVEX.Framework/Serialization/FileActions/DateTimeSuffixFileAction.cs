using System;

namespace LORRIVEX.Framework.Serialization.FileActions
{
    /// <summary>
    /// Appends the current time stamp to the file's name, before its extension.
    /// </summary>
    public class DateTimeSuffixFileAction : FileAction
    {
        public string Format { get; set; } = "_yyyyMMdd_HHmmss";

        public override string Name { get { return "Add the date and time to the file name"; } }

        public override void Execute(string fileName)
        {
            Rename(fileName, string.Empty, DateTime.Now.ToString(Format));
        }
    }
}
