// Plain stand-in: namespaces of the Eco server and of Asphalt that the mod imports and calls
// nothing from, one empty type each, so that its using lines resolve.
namespace Eco.Gameplay.Systems.Chat
{
    public class Chat { }
}

namespace Eco.Gameplay.Systems.TextLinks
{
    public class TextLinks { }
}

namespace Eco.Gameplay.Components.Auth
{
    public class Auth { }
}

namespace Eco.Core.Serialization
{
    public class Serialization { }
}

namespace Eco.Shared.Networking
{
    public class Networking { }
}

namespace Asphalt.Api.Chat
{
    public class Chat { }
}

namespace Asphalt.Api.Event.BlockEvents
{
    public class BlockEvents { }
}
