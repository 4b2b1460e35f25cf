// Small working replacement of Asphalt: the attributes that mark a plugin and its injected storage.
using System;

namespace Asphalt
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AsphaltPluginAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
    public class InjectAttribute : Attribute
    {
    }
}

namespace Asphalt.Storeable
{
    public interface IStorage
    {
        T Get<T>(string key);
    }

    /// <summary>The storage file's name, without ".json".</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StorageLocationAttribute(string location) : Attribute
    {
        public string Location { get; } = location;
    }

    /// <summary>Names the public static method that returns the storage's defaults.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultValuesAttribute(string methodName) : Attribute
    {
        public string MethodName { get; } = methodName;
    }
}
