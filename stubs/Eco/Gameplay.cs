// Plain stand-in of the Eco server: players, their stomach and skills, tools, interactions and
// rubble, with only what the mod, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;
using Eco.Gameplay.Items;
using Eco.Gameplay.Players;
using Eco.Gameplay.Skills;
using Eco.Shared.Items;
using Eco.Shared.Math;
using Eco.World.Blocks;

namespace Eco.Gameplay.Items
{
    public class Item
    {
    }

    /// <summary>A value of a tool; GetBaseValue is its amount for one use.</summary>
    public record ToolValue(float GetBaseValue);

    public class ToolItem : Item
    {
        public ToolValue CaloriesBurn { get; set; } = new ToolValue(10);

        public float Durability { get; set; } = 100;

        public void UseDurability(float multiplier, Player player)
        {
            this.Durability -= multiplier;
        }
    }
}

namespace Eco.Gameplay.Players
{
    public class Player
    {
        public User User { get; } = new User();
    }

    public class Stomach
    {
        public float Calories { get; set; }

        public void UseCalories(float calories)
        {
            this.Calories -= calories;
        }
    }

    public class User
    {
        public Stomach Stomach { get; } = new Stomach();

        public int SkillPoints { get; set; }

        /// <summary>The skills learned, one object each.</summary>
        public List<Skill> Skills { get; } = new List<Skill>();

        /// <summary>
        /// The skill screen buying one level: refused unless every required skill is met, the skill
        /// is below its MaxLevel and the points cover its RequiredPoint.
        /// </summary>
        public bool LevelUp(Type type)
        {
            Skill skill = this.Skills.Find(s => s.GetType() == type) ?? (Skill)Activator.CreateInstance(type);

            foreach (RequiresSkillAttribute required in type.GetCustomAttributes<RequiresSkillAttribute>())
            {
                if ((this.Skills.Find(s => s.GetType() == required.Skill)?.Level ?? 0) < required.Level)
                    return false;
            }

            if (skill.Level >= skill.MaxLevel || this.SkillPoints < skill.RequiredPoint)
                return false;

            this.SkillPoints -= skill.RequiredPoint;
            skill.Level++;
            if (!this.Skills.Contains(skill))
                this.Skills.Add(skill);
            return true;
        }
    }
}

namespace Eco.Gameplay.Skills
{
    public abstract class Skill
    {
        public int Level { get; set; }

        public virtual string FriendlyName => this.GetType().Name;

        public virtual string Description => "";

        public virtual int RequiredPoint => 0;

        public virtual int PrevRequiredPoint => 0;

        public virtual int MaxLevel => 1;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequiresSkillAttribute(Type skill, int level) : Attribute
    {
        public Type Skill { get; } = skill;

        public int Level { get; } = level;
    }
}

namespace Eco.Gameplay.Interactions
{
    /// <summary>What a player's interaction aimed at, and with what.</summary>
    public class InteractionContext
    {
        public Player Player { get; set; }

        public InteractionMethod Method { get; set; }

        public Block Block { get; set; }

        public Vector3i? BlockPosition { get; set; }

        public Item SelectedItem { get; set; }

        public bool HasBlock => this.Block != null;
    }
}

namespace Eco.Gameplay.Objects
{
    public class RubbleObject
    {
        /// <summary>Every rubble spawned, so that it can be seen.</summary>
        public static readonly List<(Type BlockType, Vector3i Position)> Spawned = new List<(Type, Vector3i)>();

        public static bool TrySpawnFromBlock(Type blockType, Vector3i position)
        {
            Spawned.Add((blockType, position));
            return true;
        }
    }
}
