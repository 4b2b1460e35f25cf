/*
 * Serves as the plugin's entry point. It exposes the injected config storage that the skills and
 * the listener read, supplies that storage's defaults, and registers the block interaction
 * listener when the plugin is enabled.
 */
using Asphalt;
using Asphalt.Api.Event;
using Asphalt.Api.Event.PlayerEvents;
using Asphalt.Service;
using Asphalt.Storeable;
using Eco.Core.Plugins.Interfaces;
using VeinMiner.Listeners;
using Asphalt.Api.Chat;
using VeinMiner.Managers;
using Eco.Shared.Math;
using Eco.Shared.Items;
using Asphalt.Util;
using Eco.World;
using Eco.Mods.TechTree;
using VeinMiner.Storeables;
using VeinMiner.Skills;
using Eco.World.Blocks;
using Eco.Gameplay.Items;
using Eco.Gameplay.Objects;

namespace VeinMiner
{
    [AsphaltPlugin("VeinMiner")]
    public class VeinMinerPlugin : IModKitPlugin, IServerPlugin
    {
        /// <summary>
        /// Filled by injection from the "config" storage location, falling back to the arrays from
        /// GetConfigValues, which DefaultValues names; the keys there must match the Get calls in
        /// the skills and the listener.
        /// </summary>
        [Inject]
        [StorageLocation("config")]
        [DefaultValues("GetConfigValues")]
        public static IStorage ConfigStorage;

        string IServerPlugin.GetStatus()
        {
            return "[v.1.0.0] Running...";
        }

        /// <summary>
        /// Skill types read ConfigStorage in their static field initializers, so the static
        /// constructor requests injection when the field is still null.
        /// </summary>
        static VeinMinerPlugin()
        {
            if (ConfigStorage == null)
                ServiceHelper.InjectValues();
        }

        [Inject]
        public void OnEnable()
        {
            EventManager.RegisterListener(new PlayerListener());
        }

        /// <summary>
        /// The array index is the skill level, and row 0 costs 0 for the unskilled level; adding a
        /// row raises MaxLevel by one.
        /// </summary>
        public static KeyDefaultValue[] GetConfigValues()
        {
            return new KeyDefaultValue[]
            {
              new KeyDefaultValue("VeinRangeSkill", new VeinRangeSkillStorage(new VeinRangeSkillLevelStorage[]
              {
                  new VeinRangeSkillLevelStorage(0, 0),
                  new VeinRangeSkillLevelStorage(50, 2),
                  new VeinRangeSkillLevelStorage(150, 3),
                  new VeinRangeSkillLevelStorage(250, 4)
              })),
              new KeyDefaultValue("VeinEfficiencySkill", new VeinEfficiencySkillStorage(new VeinEfficiencySkillLevelStorage[]
              {
                  new VeinEfficiencySkillLevelStorage(0, 1.0f, 1.0f, 0.2f),
                  new VeinEfficiencySkillLevelStorage(50, 0.9f, 0.9f, 0.4f),
                  new VeinEfficiencySkillLevelStorage(75, 0.8f, 0.75f, 0.6f),
                  new VeinEfficiencySkillLevelStorage(100, 0.65f, 0.55f, 0.8f),
                  new VeinEfficiencySkillLevelStorage(150, 0.5f, 0.3f, 1.0f)
              })),
            };
        }
    }
}
