/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace IkIde.Sdk
{
    public class IkIdeSdk
    {
        public IkIdeSdk()
        {
        }
    }
}
