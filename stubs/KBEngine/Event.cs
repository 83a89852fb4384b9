// Stand-in for the KBEngine client plugin's Event: out-events call each registered object's method by name.
using System.Collections.Generic;
using System.Reflection;

namespace KBEngine
{
    public class Event
    {
        class Pair { public object obj; public MethodInfo method; }
        static Dictionary<string, List<Pair>> outs = new Dictionary<string, List<Pair>>();

        public static bool registerOut(string eventname, object obj, string funcname)
        {
            MethodInfo method = obj.GetType().GetMethod(funcname, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) { UnityEngine.Debug.Log("Event::registerOut: " + obj + " has no method " + funcname); return false; }
            if (!outs.ContainsKey(eventname)) outs[eventname] = new List<Pair>();
            outs[eventname].Add(new Pair { obj = obj, method = method });
            return true;
        }

        public static void deregisterOut(object obj)
        {
            foreach (var pairs in outs.Values) pairs.RemoveAll(p => p.obj == obj);
        }

        /// <summary>
        /// Calls each handler at once. This differs from the plugin, where fireOut queues the event
        /// and handlers run when out-events are processed.
        /// </summary>
        public static void fireOut(string eventname, params object[] args)
        {
            if (!outs.TryGetValue(eventname, out var pairs)) return;
            foreach (var p in pairs.ToArray())
            {
                try { p.method.Invoke(p.obj, args); }
                catch (TargetInvocationException e) { UnityEngine.Debug.LogException(e.InnerException); }
            }
        }

        public static void clearAll() => outs.Clear();
    }
}
