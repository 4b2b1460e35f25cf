// Small working replacement of Asphalt: injects each plugin's storage, kept as a JSON file.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Asphalt.Storeable;
using Newtonsoft.Json.Linq;

namespace Asphalt.Service
{
    public record KeyDefaultValue(string Key, object DefaultValue);

    public static class ServiceHelper
    {
        /// <summary>
        /// Gives each static [Inject] IStorage field of every loaded [AsphaltPlugin] class the storage
        /// at Mods/&lt;plugin name&gt;/&lt;storage location&gt;.json.
        /// </summary>
        public static void InjectValues()
        {
            foreach (Type type in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()))
            {
                AsphaltPluginAttribute plugin = type.GetCustomAttribute<AsphaltPluginAttribute>();
                if (plugin == null)
                    continue;

                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    string location = field.GetCustomAttribute<StorageLocationAttribute>()?.Location;
                    if (!field.IsDefined(typeof(InjectAttribute)) || field.FieldType != typeof(IStorage) || location == null)
                        continue;

                    string method = field.GetCustomAttribute<DefaultValuesAttribute>()?.MethodName;
                    KeyDefaultValue[] defaults = method == null ? new KeyDefaultValue[0] : (KeyDefaultValue[])type.GetMethod(method).Invoke(null, null);
                    field.SetValue(null, new JsonFileStorage(Path.Combine("Mods", plugin.Name, location + ".json"), defaults));
                }
            }
        }
    }

    /// <summary>
    /// Read from its file when the file exists, else the defaults are written to it. A key that the
    /// file lacks falls back to its default.
    /// </summary>
    public class JsonFileStorage : IStorage
    {
        private readonly JObject values;

        public JsonFileStorage(string path, KeyDefaultValue[] defaults)
        {
            bool exists = File.Exists(path);
            this.values = exists ? JObject.Parse(File.ReadAllText(path)) : new JObject();

            foreach (KeyDefaultValue value in defaults)
            {
                if (this.values[value.Key] == null)
                    this.values[value.Key] = JToken.FromObject(value.DefaultValue);
            }

            if (!exists)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, this.values.ToString());
            }
        }

        public T Get<T>(string key)
        {
            return this.values[key].ToObject<T>();
        }
    }
}
