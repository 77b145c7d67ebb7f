using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace Allalia.Json.Example
{
    /// <summary>
    /// Prints the tree that Node.FromJson builds from the JSON file named on the command line.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            object obj = JsonConvert.DeserializeObject(File.ReadAllText(args[0]));
            Print(new Node().FromJson(Path.GetFileName(args[0]), obj), 0);
        }

        private static void Print(TreeNode node, int level)
        {
            Console.WriteLine(new string(' ', level * 2) + node.Text);
            foreach (TreeNode child in node.Nodes)
            {
                Print(child, level + 1);
            }
        }
    }
}
