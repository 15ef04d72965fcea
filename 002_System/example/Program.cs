using System;
using System.Xml.Linq;
using RenreVex.CodePlus.Extensions;

namespace RenreVex.CodePlus.Example
{
    /// <summary>
    /// Prints what a dotted path finds in an XML file: FindObjects.exe FILE PATH
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: FindObjects.exe FILE PATH   (e.g. config.servers[].$name)");
                return 2;
            }
            foreach (FindItem item in XElement.Load(args[0]).FindObjects(args[1]).Items)
            {
                Console.WriteLine(item.IsSuccess ? item.Route + " = " + item.Value : item.Route);
            }
            return 0;
        }
    }
}
