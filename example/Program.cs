// The start: does the host program's part and no more. It describes one module from its
// arguments and opens the plug-in's window for it.
using System;
using LANNOTRA;
using Utility;

namespace Example
{
    /// <summary>
    /// Opens the plug-in for the module named on the command line.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: Example.exe <module ID> <DI channels> <DO channels> <slot>");
                return 1;
            }
            CIO io = new CIO
            {
                module = new CModule { ID = args[0], diCh = int.Parse(args[1]), doCh = int.Parse(args[2]) },
                slotLocate = short.Parse(args[3])
            };
            new I8KDIO().Execute(io, false);
            return 0;
        }
    }
}
