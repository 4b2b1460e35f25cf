/*
 * Plays whole moves through the event handlers. An Interact on a block by a player with the range
 * skill opens a two-second window. A Left strike with a pickaxe inside that window breaks blocks
 * of the struck type within the skill's radius and charges calories and durability per block. Each
 * test builds on its own x range because the world is shared.
 */
using System.Threading;
using Eco.Gameplay.Items;
using Eco.Gameplay.Players;
using Eco.Gameplay.Objects;
using Eco.Mods.TechTree;
using Eco.Shared.Items;
using Eco.World.Blocks;
using VeinMiner.Managers;
using VeinMiner.Skills;
using Xunit;

namespace VeinMiner.Tests
{
    [Collection("Host")]
    public class VeinMiningTests
    {
        [Fact]
        public void StrikeBreaksTheOreWithinTheRadiusAndLeavesTheStone()
        {
            Player player = Host.NewPlayer(typeof(MiningSkill), typeof(VeinMinerSkill));
            Host.Line(typeof(StoneBlock), 298, 307);
            // The ore overwrites 300 to 305, so stone is left only at 298, 299, 306 and 307; 298
            // lies within radius 2 of 300 but stays, since it is stone.
            Host.Line(typeof(IronOreBlock), 300, 305);
            PickaxeItem pickaxe = new PickaxeItem();

            Host.Interact(player, InteractionMethod.Interact, 300);
            Host.Interact(player, InteractionMethod.Left, 300, pickaxe);

            // Range 1 has radius 2, and efficiency level 0 multiplies both costs by 1.
            Assert.Equal(new[] { typeof(StoneBlock), typeof(StoneBlock), typeof(EmptyBlock), typeof(EmptyBlock), typeof(EmptyBlock), typeof(IronOreBlock) },
                new[] { Host.BlockAt(298), Host.BlockAt(299), Host.BlockAt(300), Host.BlockAt(301), Host.BlockAt(302), Host.BlockAt(303) });
            // Three blocks (300 to 302) at 10 calories and 1 durability each give 1000 - 30 = 970
            // and 100 - 3 = 97.
            Assert.Equal(970, player.User.Stomach.Calories);
            Assert.Equal(97, pickaxe.Durability);
        }

        [Fact]
        public void InteractOpensATwoSecondWindowOnlyWithTheSkillAndABlock()
        {
            Host.Line(typeof(StoneBlock), 400, 400);
            Player unskilled = Host.NewPlayer(typeof(MiningSkill));
            Host.Interact(unskilled, InteractionMethod.Interact, 400);
            Assert.False(VeinMiningManager.IsActivated(unskilled));

            Player player = Host.NewPlayer(typeof(MiningSkill), typeof(VeinMinerSkill));
            // A null position leaves Block null, so no window opens.
            Host.Interact(player, InteractionMethod.Interact, null);
            Assert.False(VeinMiningManager.IsActivated(player));

            Host.Interact(player, InteractionMethod.Interact, 400);
            Assert.True(VeinMiningManager.IsActivated(player));
            // 2100 ms passes the two-second window with some margin.
            Thread.Sleep(2100);
            Assert.False(VeinMiningManager.IsActivated(player));
        }

        [Fact]
        public void StrikeNeedsAWindowAPickaxeAndCaloriesAndDropsRubbleFromMinableBlocks()
        {
            Player player = Host.NewPlayer(typeof(MiningSkill), typeof(VeinMinerSkill));
            Host.Line(typeof(IronOreBlock), 500, 502);
            // A strike before any window does nothing; the later strike with a plain Item breaks
            // nothing but leaves the window open, since the pickaxe strike below needs no new
            // Interact.
            Host.Interact(player, InteractionMethod.Left, 500, new PickaxeItem());
            Host.Interact(player, InteractionMethod.Interact, 500);
            Host.Interact(player, InteractionMethod.Left, 500, new Item());
            Assert.Equal(typeof(IronOreBlock), Host.BlockAt(500));

            // Two blocks' worth of calories: the third ore stays.
            player.User.Stomach.Calories = 25;
            Host.Interact(player, InteractionMethod.Left, 500, new PickaxeItem());
            // After two blocks only 5 calories remain, under the 10 a block costs, so 502 stays.
            Assert.Equal(new[] { typeof(EmptyBlock), typeof(EmptyBlock), typeof(IronOreBlock) }, new[] { Host.BlockAt(500), Host.BlockAt(501), Host.BlockAt(502) });

            // Efficiency level 4 has DropChance 1.
            Player miner = Host.NewPlayer(typeof(MiningSkill), typeof(VeinMinerSkill), typeof(VeinMinerEfficiencySkill), typeof(VeinMinerEfficiencySkill), typeof(VeinMinerEfficiencySkill), typeof(VeinMinerEfficiencySkill));
            Host.Line(typeof(StoneBlock), 600, 602);
            Host.Line(typeof(DirtBlock), 700, 702);
            int rubble = RubbleObject.Spawned.Count;
            foreach (int x in new[] { 600, 700 })
            {
                Host.Interact(miner, InteractionMethod.Interact, x);
                Host.Interact(miner, InteractionMethod.Left, x, new PickaxeItem());
            }
            // Dirt lacks [Minable] yet breaks as far as 702.
            Assert.Equal(typeof(EmptyBlock), Host.BlockAt(702));
            // Only the three stone blocks give rubble, the struck one included, and dirt gives
            // none.
            Assert.Equal(3, RubbleObject.Spawned.Count - rubble);
            Assert.All(RubbleObject.Spawned.GetRange(rubble, 3), spawned => Assert.Equal(typeof(StoneBlock), spawned.BlockType));
        }
    }
}
