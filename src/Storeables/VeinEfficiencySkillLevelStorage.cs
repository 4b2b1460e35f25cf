/*
 * Holds one level row of the efficiency config: the point cost to reach that level, the
 * multipliers applied to a pickaxe's calorie burn and durability use, and the chance, from 0 to 1,
 * that a mined block spawns rubble.
 */
namespace VeinMiner.Storeables
{
    public class VeinEfficiencySkillLevelStorage
    {
        public int Cost
        {
            get;
            set;
        }

        public float CalorieMultiplier
        {
            get;
            set;
        }

        public float DurabilityMultiplier
        {
            get;
            set;
        }

        public float DropChance
        {
            get;
            set;
        }

        public VeinEfficiencySkillLevelStorage(int cost, float calorie, float durability, float dropchance)
        {
            Cost = cost;
            CalorieMultiplier = calorie;
            DurabilityMultiplier = durability;
            DropChance = dropchance;
        }
    }
}
