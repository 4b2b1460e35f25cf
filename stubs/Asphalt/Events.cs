// Small working replacement of Asphalt: listeners registered by their [EventHandler] methods, and
// events dispatched to them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Eco.Gameplay.Interactions;

namespace Asphalt.Api.Event
{
    public interface IEvent
    {
    }

    public enum EventPriority
    {
        Lowest,
        Low,
        Normal,
        High,
        Highest
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class EventHandlerAttribute : Attribute
    {
        public EventPriority Priority { get; set; } = EventPriority.Normal;
    }

    public static class EventManager
    {
        private static readonly List<(object Listener, MethodInfo Method, EventPriority Priority)> handlers = new List<(object, MethodInfo, EventPriority)>();

        /// <summary>Takes every public instance method with [EventHandler] and one IEvent parameter.</summary>
        public static void RegisterListener(object listener)
        {
            foreach (MethodInfo method in listener.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                EventHandlerAttribute handler = method.GetCustomAttribute<EventHandlerAttribute>();
                ParameterInfo[] parameters = method.GetParameters();
                if (handler != null && parameters.Length == 1 && typeof(IEvent).IsAssignableFrom(parameters[0].ParameterType))
                    handlers.Add((listener, method, handler.Priority));
            }
        }

        /// <summary>Calls the handlers of the event's type, Lowest priority first.</summary>
        public static void CallEvent(IEvent evt)
        {
            foreach (var handler in handlers.Where(h => h.Method.GetParameters()[0].ParameterType.IsInstanceOfType(evt)).OrderBy(h => h.Priority).ToList())
                handler.Method.Invoke(handler.Listener, new object[] { evt });
        }
    }
}

namespace Asphalt.Api.Event.PlayerEvents
{
    public class PlayerInteractEvent(InteractionContext context) : IEvent
    {
        public InteractionContext Context { get; } = context;
    }
}
