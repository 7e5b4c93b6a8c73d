/*
 * Implements IJsonSerializable with Newtonsoft.Json on the object itself.
 */
using Newtonsoft.Json;

namespace norletro.Classes.Utilities.Base.Json
{
    public abstract class JsonSerializableBase : IJsonSerializable
    {
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public void Deserialize(string json)
        {
            // PopulateObject sets only the members present in the JSON, so missing keys keep their
            // current values.
            JsonConvert.PopulateObject(json, this);
        }
    }
}
