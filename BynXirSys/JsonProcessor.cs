using Newtonsoft.Json;

namespace Byn.XirSys
{
    /// <summary>
    /// IJsonProcessor over Newtonsoft.Json. Null fields are left out, so a message without m.t
    /// goes to everyone.
    /// </summary>
    public class JsonProcessor : IJsonProcessor
    {
        private static readonly JsonSerializerSettings sSettings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        public T Parse<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, sSettings);
        }
    }
}
