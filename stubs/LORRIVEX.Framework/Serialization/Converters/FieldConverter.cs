namespace LORRIVEX.Framework.Serialization.Converters
{
    public class FieldConverter
    {
    }
}
