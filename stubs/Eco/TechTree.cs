// Plain stand-in of the Eco server: the skill, tool and blocks of the game that the mod names.
using Eco.Gameplay.Items;
using Eco.Gameplay.Skills;
using Eco.World.Blocks;

namespace Eco.Mods.TechTree
{
    public class MiningSkill : Skill
    {
        public override string FriendlyName => "Mining";
    }

    public class PickaxeItem : ToolItem
    {
    }

    [Minable]
    public class IronOreBlock : Block
    {
    }

    [Minable]
    public class StoneBlock : Block
    {
    }

    public class DirtBlock : Block
    {
    }
}
