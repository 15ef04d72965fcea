/*
 * Holds one top-level element of the patch XML: its name, its path below the root, and its child
 * SubNode and ParentNode entries. Clone builds a deep copy, and PatchList both fills these structs
 * from the document and writes them back to it.
 */
using System;
using System.Collections.Generic;

namespace UpgradeCollector.DataStruct.Patch
{
    //补丁头
    public struct MasterNode: ICloneable
    {
        public string name;

        public string nodePath;

        public List<SubNode> subNodes;

        public List<ParentNode> parentNodes;

        public object Clone()
        {
            MasterNode GeneralDataInfo = new MasterNode();
            GeneralDataInfo.name = name;
            GeneralDataInfo.nodePath = nodePath;
            // A null list stays null in the copy, while an empty list becomes a new empty list.
            // Callers can therefore still tell the two cases apart after cloning.
            if (subNodes != null)
            {
                GeneralDataInfo.subNodes = new List<SubNode>();

                if (subNodes.Count > 0)
                {
                    foreach (SubNode subNode in subNodes)
                    {
                        GeneralDataInfo.subNodes.Add((SubNode)subNode.Clone());
                   }
                }
            }
            if (parentNodes != null)
            {
                GeneralDataInfo.parentNodes = new List<ParentNode>();
                if (parentNodes.Count > 0)
                {
                    foreach (ParentNode parentNode in parentNodes)
                    {
                        GeneralDataInfo.parentNodes.Add((ParentNode)parentNode.Clone());
                    }
                }
            }
            return GeneralDataInfo;
        }

    }    
}
