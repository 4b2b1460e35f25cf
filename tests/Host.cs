using System;
using System.IO;
using Asphalt.Api.Event;
using Asphalt.Api.Event.PlayerEvents;
using Asphalt.Service;
using Eco.Gameplay.Interactions;
using Eco.Gameplay.Items;
using Eco.Gameplay.Players;
using Eco.Shared.Items;
using Eco.Shared.Math;
using Eco.World;
using Newtonsoft.Json.Linq;
using Xunit;

namespace VeinMiner.Tests
{
    /// <summary>
    /// The tests share the world, the handlers and the storage, so they run one at a time in this
    /// collection.
    /// </summary>
    [CollectionDefinition("Host")]
    public class HostCollection : ICollectionFixture<Host>
    {
    }

    /// <summary>
    /// Does the host's part once: the plugin starts on a folder without config.json, and the file
    /// is put back as it was found at the end.
    /// </summary>
    public class Host : IDisposable
    {
        public static readonly string ConfigPath = Path.Combine("Mods", "VeinMiner", "config.json");

        private readonly string found = File.Exists(ConfigPath) ? File.ReadAllText(ConfigPath) : null;

        public Host()
        {
            if (this.found != null)
                File.Delete(ConfigPath);
            ServiceHelper.InjectValues();
            new VeinMinerPlugin().OnEnable();
        }

        public void Dispose()
        {
            if (this.found == null)
                File.Delete(ConfigPath);
            else
                File.WriteAllText(ConfigPath, this.found);
        }

        /// <summary>A player with 1000 calories who has bought these skill levels, in order.</summary>
        public static Player NewPlayer(params Type[] levels)
        {
            Player player = new Player();
            player.User.SkillPoints = 1000;
            player.User.Stomach.Calories = 1000;
            foreach (Type skill in levels)
                Assert.True(player.User.LevelUp(skill));
            return player;
        }

        /// <summary>Sends the interaction event of a player aiming at x on the line y = z = 0.</summary>
        public static void Interact(Player player, InteractionMethod method, int? x, Item item = null)
        {
            Vector3i? position = x.HasValue ? new Vector3i(x.Value, 0, 0) : null;
            EventManager.CallEvent(new PlayerInteractEvent(new InteractionContext { Player = player, Method = method, Block = position.HasValue ? World.GetBlock(position.Value) : null, BlockPosition = position, SelectedItem = item }));
        }

        public static void Line(Type block, int from, int to)
        {
            for (int x = from; x <= to; x++)
                World.SetBlock(block, new Vector3i(x, 0, 0));
        }

        public static Type BlockAt(int x)
        {
            return World.GetBlock(new Vector3i(x, 0, 0)).GetType();
        }

        /// <summary>Starts again with config.json edited, runs the check, then puts the file back.</summary>
        public static void WithConfig(Action<JObject> edit, Action check)
        {
            string defaults = File.ReadAllText(ConfigPath);
            JObject config = JObject.Parse(defaults);
            edit(config);
            try
            {
                File.WriteAllText(ConfigPath, config.ToString());
                ServiceHelper.InjectValues();
                check();
            }
            finally
            {
                File.WriteAllText(ConfigPath, defaults);
                ServiceHelper.InjectValues();
            }
        }
    }
}
