/*
 * Supplies a "do nothing" entry among the file actions. It passes null to the base and offers a
 * FakeFileAction whose only member, Name, returns the localized do-nothing text.
 */
using LORRIVEX.Framework.Resources;

namespace LORRIVEX.Framework.UI.ViewModels.ImportExport
{
    public class NullObjectFileActionViewModel : FileActionViewModel
    {
        #region Construction
        public NullObjectFileActionViewModel()
            : base(null)
        {
        }
        #endregion
        #region Public properties
        public FakeFileAction FileAction
        {
            // Returns a new instance on each read.
            get { return new FakeFileAction(); }
        }

        #endregion

        #region Nested classes
        /// <summary>
        /// "null object" for FileAction
        /// </summary>
        public class FakeFileAction
        {
            public string Name
            {
                get { return LocalizableStrings.importexport_flatfilehandlingdonothing; }
            }
        }
        #endregion
    }
}
