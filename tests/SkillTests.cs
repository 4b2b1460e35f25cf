/*
 * Checks the plugin's skills through the stub's LevelUp: prices in skill points, required skills
 * and level caps, on fresh Users with no world.
 */
using Eco.Gameplay.Players;
using Eco.Gameplay.Skills;
using Eco.Mods.TechTree;
using VeinMiner.Skills;
using Xunit;

namespace VeinMiner.Tests
{
    [Collection("Host")]
    public class SkillTests
    {
        [Fact]
        public void LevelsAreBoughtWithSkillPoints()
        {
            // MiningSkill costs nothing, so three range levels take 450 of the 500 points; the
            // second cost 150, and at the cap RequiredPoint reads 0.
            User user = new User { SkillPoints = 500 };
            Assert.True(user.LevelUp(typeof(MiningSkill)));
            Assert.True(user.LevelUp(typeof(VeinMinerSkill)));
            Assert.True(user.LevelUp(typeof(VeinMinerSkill)));
            Skill range = user.Skills.Find(s => s is VeinMinerSkill);
            Assert.Equal(150, range.PrevRequiredPoint);
            Assert.True(user.LevelUp(typeof(VeinMinerSkill)));
            Assert.Equal(50, user.SkillPoints);
            Assert.Equal(0, range.RequiredPoint);
            Assert.Equal("Vein Miner Range", range.FriendlyName);

            // 375 points buy exactly the four efficiency levels, leaving 0.
            user.SkillPoints = 375;
            for (int level = 1; level <= 4; level++)
                Assert.True(user.LevelUp(typeof(VeinMinerEfficiencySkill)));
            Skill efficiency = user.Skills.Find(s => s is VeinMinerEfficiencySkill);
            Assert.Equal(0, user.SkillPoints);
            Assert.Equal(4, efficiency.MaxLevel);
            Assert.Equal("Vein Miner Efficiency", efficiency.FriendlyName);
        }

        [Fact]
        public void LevelsAreRefusedWithoutTheRequiredSkillPointsOrRoom()
        {
            User user = new User { SkillPoints = 1000 };
            // The range skill needs Mining, and efficiency needs more than Mining; 49 points fall
            // short of range level 1, and a refusal spends nothing.
            Assert.False(user.LevelUp(typeof(VeinMinerSkill)));
            Assert.True(user.LevelUp(typeof(MiningSkill)));
            Assert.False(user.LevelUp(typeof(VeinMinerEfficiencySkill)));
            user.SkillPoints = 49;
            Assert.False(user.LevelUp(typeof(VeinMinerSkill)));
            Assert.Equal(49, user.SkillPoints);

            user.SkillPoints = 1000;
            for (int level = 1; level <= 3; level++)
                Assert.True(user.LevelUp(typeof(VeinMinerSkill)));
            // A fourth level is refused at the cap, and 1000 - 450 = 550.
            Assert.False(user.LevelUp(typeof(VeinMinerSkill)));
            Assert.Equal(550, user.SkillPoints);
        }
    }
}
