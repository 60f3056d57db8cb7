using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a game's own Program, in its folder, on the input lines the Otter stand-in reads.
    /// </summary>
    static class Run
    {
        /// <summary>
        /// Starts the game with a fixed random seed and returns what it printed.
        /// </summary>
        public static string Program(Assembly game, string folder, params string[] lines)
        {
            var root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, folder))) root = Path.GetDirectoryName(root);
            Directory.SetCurrentDirectory(Path.Combine(root, folder));
            Otter.Rand.Random = new Random(1);
            return Printed(lines, () => game.EntryPoint.Invoke(null, new object[] { new string[0] }));
        }

        /// <summary>
        /// Runs more frames of the game that is running and returns what it printed.
        /// </summary>
        public static string Frames(params string[] lines) => Printed(lines, () => Otter.Global.GAME.Start());

        public static Otter.Scene Scene => Otter.Global.GAME.scenes.Peek();

        public static List<T> All<T>() => Scene.entities.OfType<T>().ToList();

        private static string Printed(string[] lines, Action run)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetIn(new StringReader(string.Concat(lines.Select(line => line + "\n"))));
            Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Replace("\r\n", "\n");
        }
    }
}
