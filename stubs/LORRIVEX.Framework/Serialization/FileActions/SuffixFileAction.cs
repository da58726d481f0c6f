using System;

namespace LORRIVEX.Framework.Serialization.FileActions
{
    public class SuffixFileAction : FileAction
    {
        public override string Name { get { throw new NotImplementedException(); } }

        public override void Execute(string fileName)
        {
            throw new NotImplementedException();
        }
    }
}
