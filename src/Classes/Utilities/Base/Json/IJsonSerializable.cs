/*
 * Contract for objects that write themselves to JSON text and refill themselves from it.
 */
namespace norletro.Classes.Utilities.Base.Json
{
    public interface IJsonSerializable
    {
        string Serialize();
        void Deserialize(string json);
    }
}
