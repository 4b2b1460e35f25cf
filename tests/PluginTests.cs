/*
 * Checks that the first start writes config.json with defaults and registers the listener, and
 * that an edited or shortened file is read at the next InjectValues. The tests share the Host
 * world and storage, so each builds its blocks on its own x range.
 */
using System.IO;
using System.Linq;
using Eco.Gameplay.Players;
using Eco.Mods.TechTree;
using Eco.Shared.Items;
using Eco.World.Blocks;
using Newtonsoft.Json.Linq;
using VeinMiner.Managers;
using VeinMiner.Skills;
using VeinMiner.Storeables;
using Xunit;

namespace VeinMiner.Tests
{
    [Collection("Host")]
    public class PluginTests
    {
        [Fact]
        public void StartWritesTheDefaultsAndRegistersTheListener()
        {
            JObject config = JObject.Parse(File.ReadAllText(Host.ConfigPath));
            // One entry per skill level, level 0 included: four range entries give MaxLevel 3 and
            // five efficiency entries give MaxLevel 4, as SkillTests show.
            Assert.Equal(4, config["VeinRangeSkill"]["Level"].Count());
            Assert.Equal(5, config["VeinEfficiencySkill"]["Level"].Count());
            Assert.Equal(4, VeinMinerPlugin.ConfigStorage.Get<VeinRangeSkillStorage>("VeinRangeSkill").Level[3].Radius);
            Assert.Equal(0.3f, VeinMinerPlugin.ConfigStorage.Get<VeinEfficiencySkillStorage>("VeinEfficiencySkill").Level[4].DurabilityMultiplier);

            Player player = Host.NewPlayer(typeof(MiningSkill), typeof(VeinMinerSkill));
            Host.Line(typeof(StoneBlock), 100, 100);
            // The window opens only if the plugin's handler got the event, so this shows the
            // listener was registered.
            Host.Interact(player, InteractionMethod.Interact, 100);
            Assert.True(VeinMiningManager.IsActivated(player));
        }

        [Fact]
        public void EditedConfigCountsAtTheNextStart()
        {
            Player player = Host.NewPlayer(typeof(MiningSkill), typeof(VeinMinerSkill));
            Host.Line(typeof(IronOreBlock), 200, 203);
            Host.WithConfig(config =>
            {
                // Level 1 radius drops from 2 to 1, and the appended entry raises MaxLevel from 3
                // to 4; the player made before the edit still gets the new radius.
                config["VeinRangeSkill"]["Level"][1]["Radius"] = 1;
                ((JArray)config["VeinRangeSkill"]["Level"]).Add(new JObject { ["Cost"] = 300, ["Radius"] = 5 });
            }, () =>
            {
                Assert.Equal(4, new VeinMinerSkill().MaxLevel);
                Host.Interact(player, InteractionMethod.Interact, 200);
                Host.Interact(player, InteractionMethod.Left, 200, new PickaxeItem());
                // 201 lies at distance 1 and breaks; 202 lies at distance 2 and now stays.
                Assert.Equal(typeof(EmptyBlock), Host.BlockAt(201));
                Assert.Equal(typeof(IronOreBlock), Host.BlockAt(202));
            });
        }

        [Fact]
        public void KeyMissingFromTheFileFallsBackToItsDefault()
        {
            Host.WithConfig(config =>
            {
                // The storage refills this missing key from its defaults, so DropChance 0.4 comes
                // back while radius 7 is read from the file.
                config.Remove("VeinEfficiencySkill");
                config["VeinRangeSkill"]["Level"][1]["Radius"] = 7;
            }, () =>
            {
                Assert.Equal(7, VeinMinerPlugin.ConfigStorage.Get<VeinRangeSkillStorage>("VeinRangeSkill").Level[1].Radius);
                Assert.Equal(0.4f, VeinMinerPlugin.ConfigStorage.Get<VeinEfficiencySkillStorage>("VeinEfficiencySkill").Level[1].DropChance);
            });
        }
    }
}
