namespace LORRIVEX.Framework.Extensions
{
    public static class StringExtension
    {
        public const string Empty = "";
    }
}
