/*
 * Describes a leaf element of the patch XML: the element's text in value, its attributes, and the
 * path used to find it again from the root. Clone copies the attribute dictionary, so the copy can
 * be changed on its own.
 */
using System;
using System.Collections.Generic;
namespace UpgradeCollector.DataStruct.Patch
{
    //数据项
    public struct SubNode: ICloneable
    {
        public string name;

        public string nodePath;

        public string value;

        public Dictionary<string, string> attribute;
        public object Clone()
        {
            SubNode GeneralDataParaInfo = new SubNode();

            GeneralDataParaInfo.name = name;
            GeneralDataParaInfo.nodePath = nodePath;
            GeneralDataParaInfo.value = value;
            if (attribute != null)
            {
                GeneralDataParaInfo.attribute = new Dictionary<string, string>();
                if (attribute.Count > 0)
                {
                    foreach (string key in attribute.Keys)
                    {
                        GeneralDataParaInfo.attribute.Add(key, attribute[key]);
                    }
                }
            }

            return GeneralDataParaInfo;
        }


    }

}
