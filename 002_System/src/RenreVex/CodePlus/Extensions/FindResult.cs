/*
 * Pairs the dotted path given to FindObjects with its per-match results, which are kept lazy, so
 * each enumeration of Items reruns the lookup.
 */
using System.Collections.Generic;

namespace RenreVex.CodePlus.Extensions
{
    public class FindResult
    {
        public string NodePath { get; }

        public IEnumerable<FindItem> Items { get; }

        internal FindResult(string nodePath, IEnumerable<FindItem> items)
        {
            this.NodePath = nodePath;
            this.Items = items;
        }
    }
}
