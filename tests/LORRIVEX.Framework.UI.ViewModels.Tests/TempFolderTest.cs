using System;
using System.IO;

namespace LORRIVEX.Framework.UI.ViewModels.Tests
{
    /// <summary>
    /// Gives each test a folder of its own, deleted after the test.
    /// </summary>
    public abstract class TempFolderTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        protected TempFolderTest()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
