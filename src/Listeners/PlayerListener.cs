/*
 * Lets players who have the vein miner skill remove a whole cluster of matching blocks in one
 * swing. An Interact on a block arms vein mining for two seconds through VeinMiningManager. A left
 * click made with a pickaxe while it is armed clears every block of the clicked type within a
 * sphere. The range skill's config row sets the radius, and the efficiency skill's row sets the
 * calorie, durability and drop values.
 */
using System;
using Asphalt;
using Asphalt.Api.Event;
using Asphalt.Api.Event.BlockEvents;
using Asphalt.Api.Event.PlayerEvents;
using Eco.World.Blocks;
using VeinMiner.Managers;
using Eco.Gameplay.Players;
using System.Collections.Generic;
using Eco.Shared.Math;
using Asphalt.Util;
using Eco.Core.Plugins.Interfaces;
using VeinMiner.Skills;
using Eco.Gameplay.Items;
using Eco.Mods.TechTree;
using Eco.Gameplay.Objects;
using Eco.World;
using VeinMiner.Storeables;

namespace VeinMiner.Listeners
{
    public class PlayerListener
    {
        [EventHandler(Priority = EventPriority.Low)]
        public void OnToggleVeinMining(PlayerInteractEvent evt)
        {
            if (!evt.Context.HasBlock)
                return;

            Player player = evt.Context.Player;

            if (!player.User.HasSkillLevel(typeof(VeinMinerSkill), 1))
                return;

            // Interact arms vein mining by storing an expiry two seconds ahead, so the left click
            // must come within that window.
            if (evt.Context.Method.Equals(Eco.Shared.Items.InteractionMethod.Interact))
            {
                if (VeinMiningManager.IsActivated(player))
                {
                    VeinMiningManager.SetActivated(player, true);
                }
                else
                {
                    VeinMiningManager.SetActivated(player, true);
                }
            }
            else if (evt.Context.Method.Equals(Eco.Shared.Items.InteractionMethod.Left)) {
                  
               if (!VeinMiningManager.IsActivated(player))
                   return;

               Vector3i? blockPosition = evt.Context.BlockPosition;

               if (!blockPosition.HasValue)
                   return;

                Item currentItem = evt.Context.SelectedItem;

                if (!(currentItem is PickaxeItem))
                    return;

                ToolItem currentToolitem = (ToolItem) currentItem;

                // Skill levels index the config arrays directly: with the defaults, range level 1
                // gives radius 2, and efficiency level 0 gives multipliers of 1.0 and a drop
                // chance of 0.2.
                int radius = VeinMinerPlugin.ConfigStorage.Get<Storeables.VeinRangeSkillStorage>("VeinRangeSkill").Level[player.User.GetSkillLevel(typeof(VeinMinerSkill))].Radius;
                VeinEfficiencySkillLevelStorage efficiencyLevel = VeinMinerPlugin.ConfigStorage.Get<VeinEfficiencySkillStorage>("VeinEfficiencySkill").Level[player.User.GetSkillLevel(typeof(VeinMinerEfficiencySkill))];

                List<Vector3i> blocks = WorldUtils.GetSphereBlock(blockPosition.Value, radius);

                Random random = new Random();
                foreach(Vector3i block in blocks)
                {
                
                    Block worldBlock = World.GetBlock(block);

                    // Only blocks of exactly the clicked block's type are mined, and other blocks
                    // in the sphere cost nothing.
                    if (!worldBlock.GetType().Equals(evt.Context.Block.GetType()))
                        continue;

                     // Each block costs the base burn times the multiplier, so a base of 20 at
                     // 0.65 costs 13; when calories run short the loop ends, and blocks already
                     // removed stay removed.
                     if (player.User.Stomach.Calories < efficiencyLevel.CalorieMultiplier * currentToolitem.CaloriesBurn.GetBaseValue)
                         return;

                     player.User.Stomach.UseCalories(efficiencyLevel.CalorieMultiplier * currentToolitem.CaloriesBurn.GetBaseValue);
                     currentToolitem.UseDurability(efficiencyLevel.DurabilityMultiplier, player);

                     World.DeleteBlock(block);

                     // worldBlock was read before the delete, so its type still drives the spawn.
                     // random.Next(100) yields 0 to 99, so a DropChance of 0.2 passes on 0 to 19
                     // (20%) and 1.0 always passes.
                     if ((random.Next(100) < (efficiencyLevel.DropChance * 100)) && worldBlock.Is<Minable>())
                     RubbleObject.TrySpawnFromBlock(worldBlock.GetType(), block);
                }
            }
        }
    }
}
