/*
 * Keeps a per-player expiry time that marks vein mining as armed; the listener arms it on Interact
 * and checks it on left click.
 */
using Eco.Core.Plugins.Interfaces;
using Eco.Gameplay.Players;
using Eco.Gameplay.Systems.Chat;
using Eco.Gameplay.Systems.TextLinks;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace VeinMiner.Managers
{
    public static class VeinMiningManager
    {
        private static Dictionary<Player, DateTime> cooldowns = new Dictionary<Player, DateTime>();

        public static bool IsActivated(Player player)
        {
            if (!cooldowns.ContainsKey(player))
                return false;

            // An entry found expired is removed here, so stale entries are cleared once checked.
            if(cooldowns[player] < DateTime.Now)
            {
                SetActivated(player, false);
                return false;
            }
            return true;
        }

        public static void SetActivated(Player player, bool status)
        {
            // Removing first stops Dictionary.Add from throwing on a duplicate key when a player
            // is armed again.
            cooldowns.Remove(player);

            if (!status)
                return;

            DateTime time = DateTime.Now.Add(TimeSpan.FromMilliseconds(2000));

            cooldowns.Add(player, time);
        }
    }
}
