// Stand-in for the host program's shared types, which the host hands to the plug-ins it loads.
// It shows its user nothing: each event is written as one line on standard output.
using System;

namespace Utility
{
    /// <summary>
    /// A plug-in that the host opens for one I/O module.
    /// </summary>
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }

    /// <summary>
    /// One I/O module as the host describes it, and the backplane slot it sits in.
    /// </summary>
    public class CIO
    {
        public CModule module;
        public short slotLocate;
    }

    /// <summary>
    /// A module's ID and its input and output channel counts.
    /// </summary>
    public class CModule
    {
        public string ID;
        public int diCh;
        public int doCh;
    }

    /// <summary>
    /// Where the host shows its user what the plug-ins report.
    /// </summary>
    public static class EventCenter
    {
        public static void Raise(string message, string caption)
        {
            Console.WriteLine("Raise: " + message + " | " + caption);
        }

        public static void ActivatedEvent(string id, IntPtr handle)
        {
            Console.WriteLine("ActivatedEvent: " + id + " window " + handle);
        }
    }
}
