using System;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    public class EntryDetailHelper
    {
        public static EntryDetailHelper Instance { get; } = new EntryDetailHelper();

        public bool MessageIsZipped(string message)
        {
            throw new NotImplementedException();
        }

        public bool MessageIsBinarySerialized(string message)
        {
            throw new NotImplementedException();
        }

        public string ConvertText(string message, ConversionType conversionType, int levels, bool showArrays)
        {
            throw new NotImplementedException();
        }
    }
}
