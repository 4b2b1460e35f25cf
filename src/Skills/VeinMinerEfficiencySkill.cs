/*
 * Defines a skill whose level selects a row of the VeinEfficiencySkill config, which the block
 * listener reads for its calorie, durability and drop values. Both the point costs and the maximum
 * level come from that config.
 */
using Eco.Gameplay.Players;
using Eco.Gameplay.Skills;
using Eco.Gameplay.Systems.Chat;
using Eco.Gameplay.Components.Auth;
using Eco.Core.Plugins.Interfaces;
using Eco.Core.Serialization;
using Eco.Gameplay.Systems.TextLinks;
using Eco.Mods.TechTree;
using Eco.Shared.Math;
using Eco.Shared.Serialization;
using Eco.Shared.Networking;
using Asphalt;
using Asphalt.Storeable;
using Asphalt.Service;
using VeinMiner.Storeables;

namespace VeinMiner.Skills
{
    [Serialized]
    [RequiresSkill(typeof(VeinMinerSkill), 1)]
    public class VeinMinerEfficiencySkill : Skill
    {
        /// <summary>
        /// Read once when the type initializes; entry n is the cost to go from level n to n+1, so
        /// the defaults give 50, 75, 100, 150, 0.
        /// </summary>
        public static int[] SkillPointCost = VeinMinerPlugin.ConfigStorage.Get<VeinEfficiencySkillStorage>("VeinEfficiencySkill").GetLevelCosts();

        public override string FriendlyName
        {
            get
            {
                return "Vein Miner Efficiency";
            }
        }
        public override string Description
        {
            get
            {
                return "Reduces calorie and durability consumption and increases the dropchance";
            }
        }

        public override int RequiredPoint
        {
            get
            {
                // At the maximum level, 4 by default, no further points are required, and the
                // index never reaches past the array.
                return (this.Level < MaxLevel) ? SkillPointCost[this.Level] : 0;
            }
        }

        /// <summary>The tech points required for the technology</summary>
        public override int PrevRequiredPoint
        {
            get
            {
                return (this.Level - 1 >= 0) && ((this.Level - 1) < this.MaxLevel) ? SkillPointCost[this.Level - 1] : 0;
            }
        }

        public override int MaxLevel
        {
            get
            {
                return VeinMinerPlugin.ConfigStorage.Get<VeinEfficiencySkillStorage>("VeinEfficiencySkill").GetMaxLevel();
            }
        }
    }
}
