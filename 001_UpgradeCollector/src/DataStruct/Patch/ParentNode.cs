/*
 * Describes a middle-level element of the patch XML, such as a numbered PatchFile entry, with its
 * attributes and its child SubNode items. Clone returns a boxed copy whose dictionary and list are
 * new objects, so changes to the copy leave the original untouched.
 */
using System;
using System.Collections.Generic;
namespace UpgradeCollector.DataStruct.Patch
{
    //补丁内容
    public struct ParentNode : ICloneable
    {
        public string name;

        public string nodePath;

        public Dictionary<string, string> attribute;

        public List<SubNode> subNodes;

        public object Clone()
        {
            ParentNode GeneralDataRowInfo = new ParentNode();

            GeneralDataRowInfo.name = name;
            GeneralDataRowInfo.nodePath = nodePath;
            if (attribute != null)
            {
                GeneralDataRowInfo.attribute = new Dictionary<string, string>();
                if (attribute.Count > 0)
                {
                    // Entries are copied one by one. Keys and values are immutable strings, so
                    // copying the references is enough.
                    foreach (string key in attribute.Keys)
                    {
                        GeneralDataRowInfo.attribute.Add(key, attribute[key]);
                    }
                }
            }
            if (subNodes != null)
            {
                GeneralDataRowInfo.subNodes = new List<SubNode>();
                if (subNodes.Count > 0)
                {
                    foreach (SubNode subNode in subNodes)
                    {
                        GeneralDataRowInfo.subNodes.Add((SubNode)subNode.Clone());
                    }
                }
            }

            return GeneralDataRowInfo;
        }

    }
}
