/*
 * Builds, saves and reads back an XML upgrade manifest whose root is a package element with a type
 * attribute. The Init methods fill the public node fields with names, paths, text and attributes,
 * and the Add...Info methods group them. AddElementInfo or AddElementComponent then turn a group
 * into elements under the root. Each write, modify and delete call saves the whole document to the
 * stored path at once, and the Modify, Delete and Find methods locate elements by XPath relative
 * to the root. A document and a path must exist first, from the path constructor or the FilePath
 * setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.Xml;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Properties;

namespace UpgradeCollector.DataStruct.Pack
{
    /// <summary>
    /// 合包XML
    /// </summary>
    public class Packages
    {
        #region 变量
        /// <summary>
        /// The three MasterNode fields describe the top-level groups under the root. InitNodes
        /// gives each a path equal to its name and empty child lists, which AddBaseMasterInfo,
        /// AddSorftwareInfo and AddPatchFile then fill.
        /// </summary>
        public MasterNode header;//包头节点
        public MasterNode sorftware; //升级系统
        public MasterNode packs;//补丁包节点
        /// <summary>
        /// PackFile and the SubNode fields after it describe one patch entry. InitPatchFileInfo
        /// fills them, and AddPatchFileInfo then gives the entry its index.
        /// </summary>
        public ParentNode PackFile;//补丁包
        public SubNode masterInfo;//母盘体系信息
        public SubNode wareInfo;//升级版本
        public SubNode packInfo;//补丁包属性
        public SubNode noteFile;//补丁包版本日志文件
        public SubNode sketch;
        #endregion

        #region 公有属性
        /// <summary>
        /// Stays null until a path is given. The Add...Element methods attach and save only when it
        /// is non-null.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// XML路径
        /// </summary>
        public string FilePath
        {
            // Setting the path loads the file if it exists and otherwise writes a new manifest.
            // Either way the document is replaced immediately.
            get { return _filePath; }
            set
            {
                _filePath = value;
                if (File.Exists(_filePath))
                {
                    doc.Load(_filePath);
                }
                else
                {
                    // A fresh document is needed here because CreateFile appends a declaration and
                    // a root element. On a document that already has a root, that append throws,
                    // and CreateFile returns false without writing.
                    InitXMLDocFile();
                    CreateFile();
                }
            }
        }

        private XmlDocument doc;
        /// <summary>
        /// XML对象
        /// </summary>
        public XmlDocument Doc
        {
            get { return doc; }
            private set { doc = value; }
        }

        /// <summary>
        /// 补丁包类型，1-全量，2-增量
        /// </summary>
        public int type;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Packages()
        {
            // The order matters: the node lists must exist before any Add call, and the document
            // must exist before CreateFile. The type field is still 0 at this point.
            InitNodes();
            InitXMLDocFile();
            InitMasterInfo();
            InitSorftwareInfo();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath">XML路径</param>
        public Packages(string filePath) : this()
        {
            // ToUpper makes the extension check case-insensitive, so "a.xml" and "A.XML" both
            // pass. Any other extension leaves _filePath null, writes no file, and makes the later
            // Add...Element calls return false.
            if (Path.GetExtension(filePath).ToUpper() == ".XML")
            {
                _filePath = filePath;
                // This runs before a caller can set type, so the root is written with type="0". It
                // saves a new document and never loads one, so an existing file at this path is
                // overwritten.
                CreateFile();
            }
        }

        /// <summary>
        /// Each call replaces the child lists with new empty ones, so calling it again drops any
        /// sub or parent nodes added earlier.
        /// </summary>
        private void InitNodes()
        {
            header.name = "header";
            header.nodePath = "header";
            header.parentNodes = new List<ParentNode>();
            header.subNodes = new List<SubNode>();

            sorftware.name = "sorftware";
            sorftware.nodePath = "sorftware";
            sorftware.parentNodes = new List<ParentNode>();
            sorftware.subNodes = new List<SubNode>();

            packs.name = "packs";
            packs.nodePath = "packs";
            packs.parentNodes = new List<ParentNode>();
            packs.subNodes = new List<SubNode>();
        }

        /// <summary>
        /// 初始化母盘信息节点
        /// </summary>
        public void InitMasterInfo()
        {
            // The path "master" becomes the element name under header. The text comes from the
            // resources, and the version and PackPath attributes start empty until a caller fills
            // them before writing.
            masterInfo.name = "BaseInfoPath";
            masterInfo.nodePath = "master";
            masterInfo.value = Resources.MasterInfo;
            masterInfo.attribute = new Dictionary<string, string>();
            masterInfo.attribute.Add("version", "");
            masterInfo.attribute.Add("PackPath", "");
        }

        /// <summary>
        /// 初始化升级包信息节点
        /// </summary>
        public void InitSorftwareInfo()
        {
            // The element carries a single attribute whose value comes from the resources, and its
            // text is empty.
            wareInfo.name = "softwareInfo";
            wareInfo.nodePath = "software";
            wareInfo.value = "";
            wareInfo.attribute = new Dictionary<string, string>();
            wareInfo.attribute.Add("RLynl0E3E", Resources.SoftwareInfo);
        }

        /// <summary>
        /// 初始化补丁包信息节点
        /// </summary>
        public void InitPatchFileInfo()
        {
            // This must run before AddPatchFileInfo. It creates new lists and dictionaries, so it
            // also clears the entry left by a previous patch.
            PackFile.name = "patchFile";
            PackFile.nodePath = "patchFile";
            PackFile.subNodes = new List<SubNode>();
            PackFile.attribute = new Dictionary<string, string>();

            packInfo.name = "Path";
            packInfo.nodePath = "patchFile/path";
            packInfo.value = "";
            packInfo.attribute = new Dictionary<string, string>();
            packInfo.attribute.Add("checkMD5", "");
            packInfo.attribute.Add("patchkCount", "");
            packInfo.attribute.Add("dateTime", "");
            packInfo.attribute.Add("dateTimeStamp", "");
            packInfo.attribute.Add("type", "");
            packInfo.attribute.Add("size", "");
            packInfo.attribute.Add("display", "");
            packInfo.attribute.Add("version", "");

            noteFile.name = "dnoteFile";
            noteFile.nodePath = "patchFile/noteFile";
            noteFile.value = "";
            noteFile.attribute = new Dictionary<string, string>();
            noteFile.attribute.Add("dispName", "");
            noteFile.attribute.Add("display", "");

            sketch.name = "Sketch";
            sketch.nodePath = "patchFile/Sketch";
            sketch.value = "";
            sketch.attribute = new Dictionary<string, string>();
        }

        /// <summary>
        /// 添加母盘基础信息到Node
        /// </summary>
        public void AddBaseMasterInfo()
        {
            header.subNodes.Add(masterInfo);
        }

        /// <summary>
        /// 添加升级包信息到Node
        /// </summary>
        public void AddSorftwareInfo()
        {
            sorftware.subNodes.Add(wareInfo);
        }

        /// <summary>
        /// 添加补丁包信息到Node
        /// </summary>
        /// <param name="num">补丁包索引</param>
        public void AddPatchFileInfo(int num)
        {
            // The index is appended to the current name and path, not to a fixed base. With num =
            // 2 the name becomes "patchFile2". A second call with 3 and no InitPatchFileInfo in
            // between gives "patchFile23".
            PackFile.name += num;
            PackFile.nodePath += num;

            // Each sub node's path is changed in place to start with the parent path. The writers
            // use only the last '/' segment of a path as the element name.
            packInfo.nodePath = PackFile.nodePath + packInfo.nodePath;
            PackFile.subNodes.Add(packInfo);

            noteFile.nodePath = PackFile.nodePath + noteFile.nodePath;
            PackFile.subNodes.Add(noteFile);

            sketch.nodePath = PackFile.nodePath + sketch.nodePath;
            PackFile.subNodes.Add(sketch);
        }

        /// <summary>
        /// 添加补丁包信息到包节点
        /// </summary>
        /// <param name="pack">补丁包节点</param>
        public void AddPatchFile(ParentNode pack)
        {
            // The entry is only collected here. Nothing reaches the XML until
            // AddElementComponent(packs) is called.
            packs.parentNodes.Add(pack);
        }

        /// <summary>
        /// 初始化XML
        /// </summary>
        public void InitXMLDocFile()
        {
            doc = new XmlDocument();
            // With no resolver, Load and other parsing on this document do not fetch external DTDs
            // or entities.
            doc.XmlResolver = null;
        }

        /// <summary>
        /// 创建XML
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                //写入一个文档声明
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                // The declaration is appended before the root so that it comes first in the saved
                // file.
                doc.AppendChild(dec);

                XmlElement root = doc.CreateElement("package");
                // The type field is read at the time of this call, so it must be set beforehand to
                // be recorded.
                root.SetAttribute("type", type.ToString());
                doc.AppendChild(root);

                doc.Save(_filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 追加XML母盘信息节点
        /// </summary>
        /// <param name="mnode">母盘基本信息节点</param>
        public bool AddElementInfo(MasterNode mnode)
        {
            try
            {
                // The group's whole nodePath is used as the element name. A path containing '/' is
                // not a valid XML name, so the call throws and the method returns false.
                XmlNode parentnode = doc.CreateElement(mnode.nodePath);

                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    foreach (SubNode snode in mnode.subNodes)
                    {
                        string nodePath = snode.nodePath;
                        // Only the last segment names the element, so "patchFile/noteFile"
                        // produces <noteFile>. A path without '/' is used unchanged.
                        if (nodePath.Contains('/'))
                        {
                            string[] keys = nodePath.Split('/');
                            if (keys.Length > 0)
                            {
                                nodePath = keys[keys.Length - 1];
                            }
                            else
                            {
                                nodePath = snode.name;
                            }
                        }

                        // Example with header after AddBaseMasterInfo: this produces <master
                        // version="" PackPath="">, whose text is the master resource, inside
                        // <header>.
                        XmlElement element = doc.CreateElement(nodePath);
                        element.InnerText = snode.value;
                        if (snode.attribute != null && snode.attribute.Count > 0)
                        {
                            foreach (var attr in snode.attribute)
                            {
                                element.SetAttribute(attr.Key, attr.Value);
                            }
                        }
                        // Children appear in the same order as in the subNodes list.
                        parentnode.AppendChild(element);
                    }
                }

                // If no path is set, the element is built but is neither attached to the root nor
                // saved, and the call returns false.
                if (_filePath != null)
                {
                    // The group is appended and not merged. Calling twice with the same group
                    // gives two sibling elements, and later XPath lookups by that path reach only
                    // the first.
                    doc.DocumentElement.AppendChild(parentnode);
                    doc.Save(_filePath);
                }

                return _filePath != null;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 追加XML子节点信息
        /// </summary>
        /// <param name="compt">组件节点</param>
        public bool AddElementComponent(MasterNode compt)
        {
            try
            {
                // For packs this is <packs>. Each ParentNode becomes a child element of it, and
                // each of that node's SubNodes becomes a grandchild.
                XmlNode parentnode = doc.CreateElement(compt.nodePath);

                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    foreach (ParentNode pNode in compt.parentNodes)
                    {
                        string nodePath = pNode.nodePath;
                        if (nodePath.Contains('/'))
                        {
                            string[] keys = nodePath.Split('/');
                            if (keys.Length > 0)
                            {
                                nodePath = keys[keys.Length - 1];
                            }
                            else
                            {
                                nodePath = pNode.name;
                            }
                        }

                        // A parent element gets attributes and child elements but no text of its
                        // own.
                        XmlElement element = doc.CreateElement(nodePath);

                        if (pNode.attribute != null && pNode.attribute.Count > 0)
                        {
                            foreach (var attr in pNode.attribute)
                            {
                                element.SetAttribute(attr.Key, attr.Value);
                            }
                        }

                        if (pNode.subNodes != null && pNode.subNodes.Count > 0)
                        {
                            foreach (SubNode snode in pNode.subNodes)
                            {
                                string subNodePath = snode.nodePath;
                                if (subNodePath.Contains('/'))
                                {
                                    string[] keys = subNodePath.Split('/');
                                    if (keys.Length > 0)
                                    {
                                        subNodePath = keys[keys.Length - 1];
                                    }
                                    else
                                    {
                                        subNodePath = snode.name;
                                    }
                                }

                                // Sub elements are named after the last path segment, such as
                                // "path", "noteFile" or "Sketch". They carry both text and
                                // attributes.
                                XmlElement subElement = doc.CreateElement(subNodePath);
                                subElement.InnerText = snode.value;

                                if (snode.attribute != null && snode.attribute.Count > 0)
                                {
                                    foreach (var attr in snode.attribute)
                                    {
                                        subElement.SetAttribute(attr.Key, attr.Value);
                                    }
                                }
                                element.AppendChild(subElement);
                            }
                        }
                        parentnode.AppendChild(element);
                    }
                }

                if (_filePath != null)
                {
                    doc.DocumentElement.AppendChild(parentnode);
                    doc.Save(_filePath);
                }

                return _filePath != null;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除XML文件
        /// </summary>
        public bool DeleteFile()
        {
            try
            {
                // File.Delete does not throw when the file is missing, so that case still returns
                // true. A null path throws and returns false. The in-memory document is left
                // unchanged.
                File.Delete(_filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除母盘节点
        /// </summary>
        /// <param name="mnode">母盘节点</param>
        public bool DeleteElementInfo(MasterNode mnode)
        {
            try
            {
                // The path is relative to the package root, for example "header". With no match,
                // the cast yields null, the next line throws, and the method returns false. Only
                // the first match is removed.
                XmlElement element = (XmlElement)doc.DocumentElement.SelectSingleNode(mnode.nodePath);
                element.ParentNode.RemoveChild(element);
                doc.Save(_filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除母盘、补丁包父节点
        /// </summary>
        /// <param name="pnode">母盘、补丁包节点</param>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            try
            {
                // Works the same way as the MasterNode overload; a parent path such as
                // "packs/patchFile2" removes that entry and all its children.
                XmlElement element = (XmlElement)doc.DocumentElement.SelectSingleNode(pnode.nodePath);
                element.ParentNode.RemoveChild(element);
                doc.Save(_filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除母盘、补丁包子节点
        /// </summary>
        /// <param name="snode">补丁包节点</param>
        public bool DeleteElementInfo(SubNode snode)
        {
            try
            {
                // Works the same way for a single sub element, for example "header/master".
                XmlElement element = (XmlElement)doc.DocumentElement.SelectSingleNode(snode.nodePath);
                element.ParentNode.RemoveChild(element);
                doc.Save(_filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改节点Text值
        /// </summary>
        /// <param name="subNode">节点</param>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            try
            {
                // Setting InnerText replaces all content of the element, so any child elements
                // under it are removed. A missing path throws and returns false.
                doc.DocumentElement.SelectSingleNode(subNode.nodePath).InnerText = subNode.value;
                doc.Save(_filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改节点属性
        /// </summary>
        /// <param name="subNode">节点</param>
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            try
            {
                // SetAttribute adds or overwrites each listed attribute. Attributes already on the
                // element but absent from the dictionary are kept.
                XmlElement element = (XmlElement)doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                if (subNode.attribute != null && subNode.attribute.Count > 0)
                {
                    foreach (var attr in subNode.attribute)
                    {
                        element.SetAttribute(attr.Key, attr.Value);
                    }
                }
                doc.Save(_filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改节点属性
        /// </summary> 
        /// <param name="parentNode">父节点</param>
        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            try
            {
                XmlElement element = (XmlElement)doc.DocumentElement.SelectSingleNode(parentNode.nodePath);
                if (parentNode.attribute != null && parentNode.attribute.Count > 0)
                {
                    foreach (var attr in parentNode.attribute)
                    {
                        element.SetAttribute(attr.Key, attr.Value);
                    }
                }
                doc.Save(_filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改节点信息
        /// </summary>
        /// <param name="mnode">母盘节点</param>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            try
            {
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    // i counts sub nodes whose text and attributes were both written. Each of
                    // those calls saves the file, so earlier writes stay on disk even when a later
                    // one fails. With three sub nodes where the second fails, i ends at 2 and the
                    // method returns false.
                    int i = 0;
                    foreach (SubNode snode in mnode.subNodes)
                    {
                        //修改节点值与属性
                        if (ModifyNodeInfo(snode) && ModifyAttributeInfo(snode))
                        {
                            i++;
                        }
                    }
                    if (mnode.subNodes.Count == i)
                    {
                        return true;
                    }
                }
                // A group with a null or empty subNodes list also ends here and returns false.
                return false;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改合包节点信息
        /// </summary>
        /// <param name="compt">组件节点</param>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    int i = 0;
                    foreach (ParentNode pNode in compt.parentNodes)
                    {
                        // The parent's attributes are saved before its children. The sub node
                        // results are counted in j, and the parent counts only when all succeed.
                        if (ModifyAttributeInfo(pNode))
                        {
                            // A parent whose own attributes fail to save is not counted, but the
                            // loop continues with the next parent.
                            int j = 0;
                            if (pNode.subNodes != null && pNode.subNodes.Count > 0)
                            {
                                foreach (SubNode snode in pNode.subNodes)
                                {
                                    //修改节点值与属性
                                    if (ModifyNodeInfo(snode) && ModifyAttributeInfo(snode))
                                    {
                                        j++;
                                    }
                                }
                            }
                            // When a sub node of this parent was not written, the loop stops early.
                            if (pNode.subNodes != null && pNode.subNodes.Count != j)
                            {
                                break;//补丁包子节点未全部修改,跳出循环
                            }
                            else
                            {
                                // A parent with a null subNodes list falls through to here,
                                // because the count check above requires a non-null list.
                                i++;//补丁包修改完成,进入下一循环
                            }
                        }
                    }


                    // Example: with two parents where the first breaks out on a failed child, i
                    // stays 0 and the result is false. Only a full pass over every parent returns
                    // true.
                    if (compt.parentNodes.Count == i)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 查询子节点
        /// </summary>
        /// <param name="nodePath">节点值</param>
        /// <returns></returns>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            SubNode subNode = new SubNode();
            try
            {
                // If the path matches nothing or matches a non-element, the exception is caught,
                // and the returned SubNode has no name. The Find callers below use that missing
                // name to drop such entries.
                XmlElement xmlElement = (XmlElement)doc.DocumentElement.SelectSingleNode(nodePath);
                subNode.value = xmlElement.InnerText;
                subNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection collection = xmlElement.Attributes;
                if (collection.Count > 0)
                {
                    foreach (XmlAttribute attribute in collection)
                    {
                        // Every attribute on the element is copied, not just those the Init
                        // methods declared.
                        subNode.attribute.Add(attribute.Name, attribute.Value);
                    }
                }

                subNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] keys = nodePath.Split('/');
                    if (keys.Length > 0)
                    {
                        // The name is the last segment of the path, so "header/master" gives
                        // "master". A path without '/' is its own name.
                        subNode.name = keys[keys.Length - 1];
                    }
                    else
                    {
                        subNode.name = "";
                    }
                }
                else
                {
                    subNode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
            }
            return subNode;
        }

        /// <summary>
        /// 查询父级节点
        /// </summary>
        /// <param name="nodePath">节点值</param>
        /// <returns></returns>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            ParentNode pNode = new ParentNode();
            try
            {
                XmlNode xmlElement = doc.DocumentElement.SelectSingleNode(nodePath);

                pNode.subNodes = new List<SubNode>();
                if (xmlElement.ChildNodes.Count > 0)
                {
                    foreach (XmlNode node in xmlElement.ChildNodes)
                    {
                        // Each child is looked up again by its name under this path. Children
                        // whose lookup fails come back without a name and are skipped by the check
                        // below.
                        string key = nodePath + "/" + node.Name;
                        SubNode subNode = FindSubNodesInfo(key);
                        if (subNode.name != "" && subNode.name != null)
                        {
                            pNode.subNodes.Add(subNode);
                        }
                    }
                }

                // Besides its sub elements, a parent node also keeps all attributes of its own
                // element.
                pNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection collection = xmlElement.Attributes;
                if (collection.Count > 0)
                {
                    foreach (XmlAttribute attribute in collection)
                    {
                        pNode.attribute.Add(attribute.Name, attribute.Value);
                    }
                }

                pNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] keys = nodePath.Split('/');
                    if (keys.Length > 0)
                    {
                        pNode.name = keys[keys.Length - 1];
                    }
                    else
                    {
                        pNode.name = "";
                    }
                }
                else
                {
                    pNode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
            }
            return pNode;
        }


        /// <summary>
        /// 查询母盘节点
        /// </summary>
        /// <param name="nodePath">节点值</param>
        /// <returns></returns>
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            MasterNode mnode = new MasterNode();
            try
            {
                // The cast requires the match to be an element, otherwise the exception leaves
                // only an empty MasterNode.
                XmlElement xmlElement = (XmlElement)doc.DocumentElement.SelectSingleNode(nodePath);
                // Only child elements are read here, as SubNodes. The attributes of the group
                // element itself are not read, and parentNodes is left unset.
                mnode.subNodes = new List<SubNode>();
                if (xmlElement.ChildNodes.Count > 0)
                {
                    foreach (XmlNode node in xmlElement.ChildNodes)
                    {
                        string key = nodePath + "/" + node.Name;
                        SubNode subNode = FindSubNodesInfo(key);
                        if (subNode.name != null && subNode.name != "")
                        {
                            mnode.subNodes.Add(subNode);
                        }
                    }
                }

                mnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] keys = nodePath.Split('/');
                    if (keys.Length > 0)
                    {
                        mnode.name = keys[keys.Length - 1];
                    }
                    else
                    {
                        mnode.name = "";
                    }
                }
                else
                {
                    mnode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
            }
            return mnode;
        }

        /// <summary>
        /// 查询合包节点
        /// </summary>
        /// <param name="nodePath">节点</param>
        /// <returns></returns>
        public MasterNode FindPatchNodeInfo(string nodePath)
        {
            MasterNode mnode = new MasterNode();
            try
            {
                // Two levels are read here: each child becomes a ParentNode through
                // FindParentNodeInfo, which in turn reads that child's own children as SubNodes.
                // subNodes stays an empty list.
                XmlNode xmlElement = doc.DocumentElement.SelectSingleNode(nodePath);
                mnode.subNodes = new List<SubNode>();
                mnode.parentNodes = new List<ParentNode>();
                if (xmlElement.ChildNodes.Count > 0)
                {
                    for (int i = 0; i < xmlElement.ChildNodes.Count; i++)
                    {
                        if (xmlElement.ChildNodes[i] != null)
                        {
                            string key = nodePath + "/" + xmlElement.ChildNodes[i].Name;
                            ParentNode pNode = FindParentNodeInfo(key);
                            // Children that cannot be resolved as parent nodes come back without a
                            // name and are left out.
                            if (pNode.name != "" && pNode.name != null)
                            {
                                mnode.parentNodes.Add(pNode);
                            }
                        }
                    }
                }

                mnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] keys = nodePath.Split('/');
                    if (keys.Length > 0)
                    {
                        mnode.name = keys[keys.Length - 1];
                    }
                    else
                    {
                        mnode.name = "";
                    }
                }
                else
                {
                    mnode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string errorMsg = ex.Message;
            }
            return mnode;
        }
    }
}
