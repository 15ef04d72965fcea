/*
 * Wraps one outcome of a dotted-path XML lookup: either a found element or attribute with its
 * text, or the NodeNotFoundException saying where the walk stopped. IsSuccess decides which side
 * is filled, and each constructor fills only its own side.
 */
using System;
using System.Xml.Linq;

namespace RenreVex.CodePlus.Extensions
{
    public class FindItem
    {
        public bool IsSuccess { get; }

        public XObject Node { get; }

        public string Value { get; }

        public NodeNotFoundException Exception { get; }

        /// <summary>
        /// On failure, the route is the parent element's route plus the missing name; for example,
        /// parent route "root-&gt;a" and name "b" give "root-&gt;a-&gt;b(NotFound)".
        /// </summary>
        public string Route => IsSuccess ? Node.GetRoute() : $"{Exception.Element.GetRoute()}->{Exception.NodeName}(NotFound)";

        internal FindItem(XObject node)
        {
            this.IsSuccess = true;
            this.Node = node;

            if(Node is XElement)
                Value = ((XElement)Node).Value;
            else if(Node is XAttribute)
                Value = ((XAttribute)Node).Value;
        }

        internal FindItem(NodeNotFoundException exception)
        {
            this.IsSuccess = false;
            this.Exception = exception;
        }
    }

    public class NodeNotFoundException : Exception
    {
        public XElement Element { get; }

        public string NodeName { get; }

        public NodeNotFoundException(XElement element, string nodeName) : base($"Failed to find node [{nodeName}] in path [{element.GetRoute()}].")
        {
            this.Element = element;
            this.NodeName = nodeName;
        }
    }
}
