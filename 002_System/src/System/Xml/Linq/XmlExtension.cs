/*
 * Resolves dot-separated paths against an XElement tree and builds readable routes from element
 * names. FindObjects splits the path and hands the segments to a recursive private iterator, which
 * yields either matched XObjects or NodeNotFoundException values; each result is wrapped in a
 * FindItem. The first segment stands for the starting element and is never compared with its name.
 * Nothing is searched until Items is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using RenreVex.CodePlus.Extensions;

namespace System.Xml.Linq
{
    public static class XmlExtension
    {
        public static IEnumerable<XElement> GetParents(this XObject xobj)
        {
            List<XElement> list = new List<XElement>();
            // An attribute starts from its owning element, so its route is that element's route
            // without the attribute's name.
            XElement element = xobj is XElement ? (XElement)xobj : xobj.Parent;
            while (element != null)
            {
                list.Add(element);
                element = element.Parent;
            }
            // Reversed so the root comes first, as in "root->a->b".
            list.Reverse();
            return list;
        }

        public static string GetRoute(this XObject xobj, string separator = "->")
        {
            return string.Join(separator, xobj.GetParents().Select(x => x.Name));
        }

        public static FindResult FindObjects(this XElement elem, string path)
        {
            var items = FindObjects(elem, path.Split('.'));
            return new FindResult(path, items.Select(o => o is XObject ? new FindItem((XObject)o) : new FindItem((NodeNotFoundException)o)));
        }

        private static IEnumerable<object> FindObjects(XElement element, IEnumerable<string> routeNodes)
        {
            // With one segment left, the path ends at this element, which is yielded as the match.
            if(routeNodes.Count() == 1)
            {
                yield return element;
                yield break;
            }

            // Drops the segment this element already matched; the remainder, starting with
            // currentNode, is passed down, and each call again skips its own first segment.
            string currentNode = (routeNodes = routeNodes.Skip(1)).First();

            // An attribute ends the walk, so any segments after it are ignored.
            if(currentNode.StartsWith("$")) // Is attribute
            {
                string nodeName = currentNode.Substring(1);

                XAttribute attributes;

                if (nodeName.Contains('*')) // PSE: [$x*]
                    attributes = element.Attributes().FirstOrDefault(e => e.Name.ToString().Wildcard(nodeName));
                else // PSE: [$x]
                    attributes = element.Attribute(nodeName);

                if (attributes == null)
                {
                    // A missing node is yielded as a value rather than thrown, so a failed branch
                    // does not stop its sibling branches.
                    yield return new NodeNotFoundException(element, nodeName);
                    yield break;
                }
                else
                {
                    yield return attributes;
                    yield break;
                }
            }

            // "[]" fans out, so every child of the named element continues the rest of the path:
            // "root.list[].name" yields one result per child of list. An empty list yields
            // nothing, neither a match nor an error.
            if (currentNode.EndsWith("[]")) // PSE: [a[] | a*[]]
            {
                string nodeName = currentNode.Replace("[]", "");

                XElement currentElement;

                if (nodeName.Contains('*')) // a*[]
                    currentElement = element.Elements().FirstOrDefault(e => e.Name.ToString().Wildcard(nodeName));
                else // a[]
                    currentElement = element.Element(nodeName);

                if(currentElement == null)
                {
                    yield return new NodeNotFoundException(element, nodeName);
                    yield break;
                }
                else
                {
                    foreach (var item in currentElement.Elements())
                    {
                        foreach (var o in FindObjects(item, routeNodes))
                            yield return o;
                    }
                }
            }
            else // PSE: [a | a*]
            {
                XElement currentElement;

                // Only the first matching child is followed; later siblings with a matching name
                // are never searched.
                if (currentNode.Contains('*')) // a*
                    currentElement = element.Elements().FirstOrDefault(e => e.Name.ToString().Wildcard(currentNode));
                else // a
                    currentElement = element.Element(currentNode);

                if (currentElement == null)
                {
                    yield return new NodeNotFoundException(element, currentNode);
                    yield break;
                }
                else
                {
                    foreach (var o in XmlExtension.FindObjects(currentElement, routeNodes))
                        yield return o;
                }
            }
        }
    }
}
