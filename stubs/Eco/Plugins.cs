// Plain stand-in of the Eco server: the plugin interfaces that the server loads a mod by.
namespace Eco.Core.Plugins.Interfaces
{
    public interface IModKitPlugin
    {
    }

    public interface IServerPlugin
    {
        string GetStatus();
    }
}
