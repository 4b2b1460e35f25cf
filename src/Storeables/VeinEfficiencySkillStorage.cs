namespace VeinMiner.Storeables
{
    public class VeinEfficiencySkillStorage
    {
        public VeinEfficiencySkillLevelStorage[] Level
        {
            get;
            set;
        }

        public VeinEfficiencySkillStorage(VeinEfficiencySkillLevelStorage[] level)
        {
            Level = level;
        }

        /*
         * Max level - which means how many skill level is the maximum
         * Length = maximum skill level + 1 (1 is for to access the next level if the player's skill level is 
         */

        public int GetMaxLevel()
        {
            // Level 0 takes an entry of its own, so four entries give a maximum level of 3.
            return Level.Length - 1;
        }

        /// <summary>
        /// Costs are shifted down by one, so costs[n] is the price of going from level n to level
        /// n+1. The default array gives {50, 75, 100, 150, 0}; the last slot always stays 0.
        /// </summary>
        public int[] GetLevelCosts()
        {
            int[] costs = new int[Level.Length];

            for (int i = 1; i < Level.Length; i++)
            {
                /*
                 * Sets the costs
                 * i - 1 because the array starts with 0
                 * Skill level 0 costs 0, there for we have to start with 1
                 */
                costs[i - 1] = Level[i].Cost;
            }

            return costs;
        }
    }
}
