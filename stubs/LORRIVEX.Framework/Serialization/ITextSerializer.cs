using System.Text;

namespace LORRIVEX.Framework.Serialization
{
    public interface ITextSerializer : ISerializer
    {
        Encoding Encoding { get; set; }
    }
}
