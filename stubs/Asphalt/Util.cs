// Small working replacement of Asphalt: world and skill helpers.
using System;
using System.Collections.Generic;
using Eco.Gameplay.Players;
using Eco.Shared.Math;

namespace Asphalt.Util
{
    public static class WorldUtils
    {
        /// <summary>Every position within radius of the center by straight-line distance, the center included.</summary>
        public static List<Vector3i> GetSphereBlock(Vector3i center, int radius)
        {
            List<Vector3i> positions = new List<Vector3i>();
            for (int x = -radius; x <= radius; x++)
                for (int y = -radius; y <= radius; y++)
                    for (int z = -radius; z <= radius; z++)
                    {
                        if (x * x + y * y + z * z <= radius * radius)
                            positions.Add(center + new Vector3i(x, y, z));
                    }
            return positions;
        }
    }

    public static class SkillsUtil
    {
        public static bool HasSkillLevel(this User user, Type skill, int level)
        {
            return user.GetSkillLevel(skill) >= level;
        }

        /// <summary>0 for a skill never learned.</summary>
        public static int GetSkillLevel(this User user, Type skill)
        {
            return user.Skills.Find(s => s.GetType() == skill)?.Level ?? 0;
        }
    }
}
