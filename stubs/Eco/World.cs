// Plain stand-in of the Eco server: a world that is a map of positions to blocks.
using System;
using System.Collections.Generic;
using Eco.Shared.Math;
using Eco.World.Blocks;

namespace Eco.World.Blocks
{
    public class Block
    {
        /// <summary>True when the block's class carries the attribute T.</summary>
        public bool Is<T>() where T : Attribute
        {
            return this.GetType().IsDefined(typeof(T), true);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class Minable : Attribute
    {
    }

    public class EmptyBlock : Block
    {
    }
}

namespace Eco.World
{
    public static class World
    {
        private static readonly Dictionary<Vector3i, Block> blocks = new Dictionary<Vector3i, Block>();

        public static void SetBlock(Type type, Vector3i position)
        {
            blocks[position] = (Block)Activator.CreateInstance(type);
        }

        /// <summary>An EmptyBlock where nothing stands.</summary>
        public static Block GetBlock(Vector3i position)
        {
            return blocks.TryGetValue(position, out Block block) ? block : new EmptyBlock();
        }

        public static void DeleteBlock(Vector3i position)
        {
            blocks.Remove(position);
        }
    }
}
