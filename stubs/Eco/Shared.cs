// Plain stand-in of the Eco server: the shared types that the mod names.
using System;

namespace Eco.Shared.Math
{
    public record struct Vector3i(int X, int Y, int Z)
    {
        public static Vector3i operator +(Vector3i a, Vector3i b)
        {
            return new Vector3i(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }
    }
}

namespace Eco.Shared.Items
{
    public enum InteractionMethod
    {
        None,
        Left,
        Right,
        Interact
    }
}

namespace Eco.Shared.Serialization
{
    public class SerializedAttribute : Attribute
    {
    }
}
