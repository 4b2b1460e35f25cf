/*
 * Holds one level row of the range config: the point cost to reach that level and the radius of
 * the sphere that is mined.
 */
namespace VeinMiner.Storeables
{
    public class VeinRangeSkillLevelStorage
    {
        public int Cost
        {
            get;
            set;
        }

        public int Radius
        {
            get;
            set;
        }

        public VeinRangeSkillLevelStorage(int cost, int radius)
        {
            Cost = cost;
            Radius = radius;
        }
    }
}
