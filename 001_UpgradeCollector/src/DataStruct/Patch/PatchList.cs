/*
 * Maintains a patch description stored as XML under a Root element, with the MasterNode,
 * ParentNode and SubNode structs as its in-memory form. The tree is three levels deep: a
 * MasterNode element such as Header or Patchs under Root, ParentNode elements below it, and
 * SubNode leaves holding text and attributes. A file path, given to the constructor or to
 * FilePath, creates or loads the document. The Add methods then append element trees, while the
 * Delete, Modify and Find methods locate elements by an XPath taken from Root. Each successful
 * change saves the whole document, and most XML methods turn exceptions into false or an empty
 * struct.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

namespace UpgradeCollector.DataStruct.Patch
{
    public class PatchList
    {
        /// <summary>
        /// The three MasterNode fields mirror the elements directly under Root. The constructor
        /// gives each of them empty lists, because AddBaseMasterInfo, AddSorftwareInfo and
        /// AddPatchFile append to those lists without null checks.
        /// </summary>
        public MasterNode header;//文件头部信息

        public MasterNode sorftware;//软件信息
        
        public MasterNode patchs;//补丁内容

        /// <summary>
        /// Template for one PatchFile entry. InitPatchFileInfo resets it and AddPatchFileInfo
        /// numbers it, after which AddPatchFile can store a copy of it in patchs.
        /// </summary>
        public ParentNode PatchFile;

        /// <summary>
        /// Leaf templates. Because SubNode is a struct, adding one to a list stores a copy of its
        /// fields, but the copy shares the same attribute dictionary.
        /// </summary>
        public SubNode masterInfo;//产品信息

        public SubNode wareInfo;//软件信息


        public SubNode patchInfo;//补丁信息

        public SubNode patchNote;//补丁描述
                

        /// <summary>
        /// Null until a path is set. AddElementInfo and AddElementComponent attach and save their
        /// element only when this field is set.
        /// </summary>
        private string filePath;

        /// <summary>
        /// The one in-memory document that all Add, Delete, Modify and Find methods work on.
        /// Changes reach disk only through the saves those methods make.
        /// </summary>
        private XmlDocument doc;

        /// <summary>
        /// Written as Root's type attribute by CreateFile, so it must be set before CreateFile
        /// runs. The path-taking constructor calls CreateFile while this is still 0.
        /// </summary>
        public int type;
        //初始化补丁信息表格
        public PatchList()
        {
            // The document exists in memory from here on, even if no file path is ever set; it has
            // no Root until CreateFile runs or a file is loaded.
            InitXMLDocFile();

            //Header
            header.name = "Header";
            // AddElementInfo creates an element with nodePath as its name, so these paths are
            // plain element names directly under Root.
            header.nodePath = "Header";
            header.parentNodes = new List<ParentNode>();
            header.subNodes = new List<SubNode>();
            //Sorftware
            sorftware.name = "Sorftware";
            sorftware.nodePath = "Sorftware";
            sorftware.parentNodes = new List<ParentNode>();
            sorftware.subNodes = new List<SubNode>();
            //Patchs
            patchs.name = "Patchs";
            patchs.nodePath = "Patchs";
            patchs.parentNodes = new List<ParentNode>();
            patchs.subNodes = new List<SubNode>();

            //产品信息
            InitMasterInfo();
            //软件信息
            InitSorftwareInfo();
        }
        //初始化产品信息
        public void InitMasterInfo()
        {
            // The path "Header/Master" is relative to Root and matches where
            // AddElementInfo(header) places the Master element, so the Modify and Find methods can
            // locate it. The text comes from the project resources, and the type and id attributes
            // start empty.
            masterInfo.name = "Master";
            masterInfo.nodePath = "Header/Master";
            masterInfo.value = Properties.Resources.MasterName;
            masterInfo.attribute = new Dictionary<string,string>();
            masterInfo.attribute.Add("type", "");
            masterInfo.attribute.Add("id", "");
        }
        //初始化软件信息
        public void InitSorftwareInfo()
        {            
            wareInfo.name = "Sorftware";
            // Only the last segment, "Sorftware", becomes the element name. This gives
            // Root/Sorftware/Sorftware, and the path finds it again from Root.
            wareInfo.nodePath = "Sorftware/Sorftware";
            wareInfo.value = "";
            wareInfo.attribute = new Dictionary<string, string>();
            wareInfo.attribute.Add("type", Properties.Resources.PatchType);
        }

        //初始化补丁描述
        public void InitPatchFileInfo()
        {
            // Must run before each AddPatchFileInfo call. It resets the name and paths that
            // AddPatchFileInfo extends, and it creates a new list and new dictionaries, so entries
            // already passed to AddPatchFile keep their own.
            PatchFile.name = "PatchFile";
            PatchFile.nodePath = "PatchFile";
            PatchFile.subNodes = new List<SubNode>();
            PatchFile.attribute = new Dictionary<string, string>();

            patchInfo.name = "PatchInfo";
            // The leading slash lets AddPatchFileInfo join the path by plain concatenation, for
            // example "PatchFile3" + "/PatchInfo".
            patchInfo.nodePath = "/PatchInfo";
            patchInfo.value = "";
            patchInfo.attribute = new Dictionary<string, string>();
            patchInfo.attribute.Add("databasePath", "");
            patchInfo.attribute.Add("adjunct", "");
            patchInfo.attribute.Add("FileGUID", "");
            patchInfo.attribute.Add("CompressSize", "");
            patchInfo.attribute.Add("OriginalSize", "");
            patchInfo.attribute.Add("SaveTime", "");

            patchNote.name = "PatchNote";
            patchNote.nodePath = "/PatchNote";
            patchNote.value = "";
            patchNote.attribute = new Dictionary<string, string>();
        }
        ////添加产品信息到表格
        public void AddBaseMasterInfo()
        {
            // Adds a copy of masterInfo. Its attribute dictionary is shared, so later edits to
            // that dictionary also show in header, while a new value string assigned to masterInfo
            // does not.
            header.subNodes.Add(masterInfo);
        }
        //添加软件信息到表格
        public void AddSorftwareInfo()
        {
            // Like AddBaseMasterInfo, this stores a copy that shares wareInfo's attribute
            // dictionary.
            sorftware.subNodes.Add(wareInfo);
        }
        //添加补丁信息到表格
        public void AddPatchFileInfo(int num)
        {
            // Appends num to the name and path, so num 3 turns "PatchFile" into "PatchFile3". A
            // second call without InitPatchFileInfo in between would extend the already numbered
            // values, giving "PatchFile34", and would add the leaf items twice.
            PatchFile.name += num;
            PatchFile.nodePath += num;
            //补丁数据项
            patchInfo.nodePath = PatchFile.nodePath + patchInfo.nodePath;
            // patchInfo's path is prefixed first, giving for example "PatchFile3/PatchInfo",
            // because the list stores the struct's fields as they are at this moment.
            // AddElementComponent later uses only the last segment as the element name.
            PatchFile.subNodes.Add(patchInfo);
            //补丁描述项
            patchNote.nodePath = PatchFile.nodePath + patchNote.nodePath;
            PatchFile.subNodes.Add(patchNote);
        }
        
        public void AddPatchFile(ParentNode patch)
        {
            // Stores a copy of the struct, and that copy shares the passed value's subNodes list.
            patchs.parentNodes.Add(patch);
        }
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {//保存补丁文件
                filePath = value;
                // An existing file is loaded into the current document. Otherwise a fresh document
                // receives a new declaration and Root element and is saved to the path.
                if (System.IO.File.Exists(filePath))
                {
                    // Unlike the XML methods below, a load error is not caught here and reaches
                    // the caller.
                    Doc.Load(filePath);
                }
                else
                {
                    // A new document is needed because CreateFile appends a declaration and a
                    // Root, and those appends throw on a document that already has them.
                    InitXMLDocFile();
                    CreateFile();
                }
            }
        }

        public XmlDocument Doc
        {
            get
            {
                return doc;
            }
            private set
            {
                doc = value;
            }
        } 
        //创建补丁文件，默认只会创建一个数据作为文件头
        public PatchList(string filePath) : this()
        {

            // The extension test ignores case, so "a.xml" and "a.XML" both pass. Any other
            // extension leaves filePath null and writes nothing, so later AddElementInfo and
            // AddElementComponent calls return false.
            if (System.IO.Path.GetExtension(filePath).ToUpper() != ".XML")
                return;
            this.filePath = filePath;
            CreateFile();
        }

        public void InitXMLDocFile()
        {
            // Replaces the in-memory document with an empty one, and anything not yet saved is
            // dropped. CreateFile or a load through FilePath must follow before the Add methods
            // run, because they append to the Root element.
            doc = new XmlDocument();            
        }
        //创建补丁信息表格文件
        public bool CreateFile()
        {
            try
            {
                // A document holds only one declaration and one root, so calling this again on the
                // same document throws, and the method returns false.
                XmlDeclaration xmlDec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmlDec);

                XmlElement root = doc.CreateElement("Root");                
                root.SetAttribute("type", type.ToString());
                doc.AppendChild(root);

                // Saving overwrites any file already at filePath. The path-taking constructor
                // therefore replaces an existing file with an empty Root, whereas FilePath loads
                // the existing file instead.
                doc.Save(filePath);
                return true;
            }
            catch (Exception e)
            {
                // The message is kept only in a local variable, so callers see just false; the
                // other catch blocks in this class follow the same pattern.
                string error = e.Message;
                return false;
            }
        }
        //添加信息到表格，按行存储
        public bool AddElementInfo(MasterNode mnode)
        {
            // The MasterNode's nodePath becomes the element name, so it must be a single valid XML
            // name such as "Header". A name containing '/' makes CreateElement throw, and the
            // method returns false.
            try
            {

                //下一级节点元素
                XmlNode mnodeOfxmlNode = doc.CreateElement(mnode.nodePath);

                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in mnode.subNodes)
                    {
                        string nodePath = subNode.nodePath;
                        // Only the last path segment is used as the child's element name. For
                        // example "Header/Master" becomes "Master".
                        if (nodePath.Contains('/'))
                        {
                            string[] substrs = nodePath.Split('/');
                            if (substrs.Length != 0)
                            {
                                nodePath = substrs[substrs.Length - 1];
                            }
                            else
                            {
                                nodePath = subNode.name;
                            }

                        }
                        XmlElement el = doc.CreateElement(nodePath);

                        // Setting InnerText escapes markup characters in value instead of parsing
                        // them as XML.
                        el.InnerText = subNode.value;

                        if (subNode.attribute != null && subNode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> kv in subNode.attribute)
                            {
                                el.SetAttribute(kv.Key, kv.Value);
                            }
                        }

                        //添加到Master节点中
                        mnodeOfxmlNode.AppendChild(el);
                    }
                }

                // The element is attached and saved only when a file path is known. Otherwise the
                // built element is dropped and the method returns false.
                if (filePath != null)
                {
                    // The new element goes after any existing children of Root. Calling this twice
                    // with the same MasterNode therefore adds a second copy rather than replacing
                    // the first.
                    doc.DocumentElement.AppendChild(mnodeOfxmlNode);
                    doc.Save(filePath);
                }
                return filePath != null;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //添加信息到表格，按行存储
        public bool AddElementComponent(MasterNode compt)
        {
            // Builds three levels: compt itself, one element per ParentNode carrying its
            // attributes, and below each of those one element per SubNode with its text and
            // attributes. For the patch layout this gives Root/Patchs/PatchFile3/PatchInfo and
            // Root/Patchs/PatchFile3/PatchNote.
            try
            {
                //下一级节点元素
                XmlNode masterNodeParent = doc.CreateElement(compt.nodePath);
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    foreach (ParentNode subNode in compt.parentNodes)
                    {
                        string nodePath = subNode.nodePath;
                        if (nodePath.Contains('/'))
                        {
                            string[] substrs = nodePath.Split('/');
                            if (substrs.Length != 0)
                            {
                                nodePath = substrs[substrs.Length - 1];
                            }
                            else
                            {
                                nodePath = subNode.name;
                            }
                        }

                        XmlElement el = doc.CreateElement(nodePath);

                        if (subNode.attribute != null && subNode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> kv in subNode.attribute)
                            {
                                el.SetAttribute(kv.Key, kv.Value);
                            }
                        }
                        //第二级节点
                        if (subNode.subNodes != null && subNode.subNodes.Count > 0)
                        {
                            foreach (SubNode sn in subNode.subNodes)
                            {
                                // The same last-segment rule applies at this level, so
                                // "PatchFile3/PatchNote" becomes "PatchNote".
                                string nodePathChild = sn.nodePath;
                                if (nodePathChild.Contains('/'))
                                {
                                    string[] substrs = nodePathChild.Split('/');
                                    if (substrs.Length != 0)
                                    {
                                        nodePathChild = substrs[substrs.Length - 1];
                                    }
                                    else
                                    {
                                        nodePathChild = sn.name;
                                    }

                                }
                                XmlElement els = doc.CreateElement(nodePathChild);

                                els.InnerText = sn.value;

                                if (sn.attribute != null && sn.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> kv in sn.attribute)
                                    {
                                        els.SetAttribute(kv.Key, kv.Value);
                                    }
                                }

                                el.AppendChild(els);
                            }
                        }
                        //添加到Master节点中
                        masterNodeParent.AppendChild(el);
                    }
                }
                if (filePath != null)
                {
                    // As in AddElementInfo, nothing is attached or saved when no file path is set.
                    doc.DocumentElement.AppendChild(masterNodeParent);
                    doc.Save(filePath);
                }
                return filePath != null;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }

        //删除补丁信息表格文件
        public bool DeleteFile()
        {
            try
            {
                // File.Delete does not throw for a missing file, so that case also returns true,
                // while a null path throws and returns false. The in-memory document stays as it
                // was.
                System.IO.File.Delete(filePath);
                return true;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //删除数据信息表(节点以及其子节点)
        public bool DeleteElementInfo(MasterNode mnode)
        {
            // The path is an XPath taken from Root, for example "Header". A path with no match
            // gives null, the removal step then throws, and the method returns false.
            try
            {
                //主节点
                XmlElement mmnode = (XmlElement)doc.DocumentElement.SelectSingleNode(mnode.nodePath);

                //在xml文件中根节点下删除该节点
                mmnode.ParentNode.RemoveChild(mmnode);
                // If saving throws, the node is already gone from the in-memory document, even
                // though the method returns false.
                doc.Save(filePath);
                return true;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //删除数据项表(节点以及其子节点)
        public bool DeleteElementInfo(ParentNode pnode)
        {
            // A ParentNode returned by FindPatchNodeInfo("Patchs") carries a path like
            // "Patchs/PatchFile3", which this lookup finds. Removing it also removes its PatchInfo
            // and PatchNote children.
            try
            {
                //父
                XmlElement mpnode = (XmlElement)doc.DocumentElement.SelectSingleNode(pnode.nodePath);

                //在xml文件中根节点下删除该节点
                mpnode.ParentNode.RemoveChild(mpnode);

                doc.Save(filePath);
                return true;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //删除数据子项表(节点以及其子节点)
        public bool DeleteElementInfo(SubNode snode)
        {
            // Paths produced by FindBaseNodesInfo, such as "Header/Master", are found from Root
            // directly.
            try
            {
                //子
                XmlElement mpnode = (XmlElement)doc.DocumentElement.SelectSingleNode(snode.nodePath);

                //在xml文件中根节点下删除该节点
                mpnode.ParentNode.RemoveChild(mpnode);

                doc.Save(filePath);
                return true;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //修改节点信息
        public bool ModifyNodeInfo(SubNode subNode)
        {
            // Setting InnerText replaces all of the element's children with one text node, so this
            // method suits leaf elements. A missing path throws on the null result and gives
            // false.
            try
            {                
                doc.DocumentElement.SelectSingleNode(subNode.nodePath).InnerText = subNode.value;

                // Each call saves the whole file, so a batch run through ModifyBaseNodeInfo writes
                // the file twice per item.
                doc.Save(filePath);
                return true;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //修改节点属性信息
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            // Attributes are set or overwritten one by one, and attributes on the element that are
            // not in the dictionary are kept. With a null or empty dictionary the element is never
            // touched, so the call returns true whenever the save succeeds, even for a path with
            // no match.
            try
            {
                XmlElement xmlNode = (XmlElement)doc.DocumentElement.SelectSingleNode(subNode.nodePath);

                if (subNode.attribute != null && subNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kv in subNode.attribute)
                    {
                        xmlNode.SetAttribute(kv.Key, kv.Value);                        
                    }
                }
                doc.Save(filePath);
                return true;
            }
            catch 
            {                
                return false;
            }
        }
        //修改节点属性信息
        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            // The same rules as the SubNode overload apply here, for a ParentNode path such as
            // "Patchs/PatchFile3".
            try
            {
                XmlElement mmapiNode = (XmlElement)doc.DocumentElement.SelectSingleNode(parentNode.nodePath);

                if (parentNode.attribute != null && parentNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kv in parentNode.attribute)
                    {
                        mmapiNode.SetAttribute(kv.Key, kv.Value);
                    }
                }
                doc.Save(filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }
        //修改子节点内容信息
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            try
            {
                // Returns true only when every SubNode has both its text and its attributes
                // written, and a null or empty list returns false. Each step saves the file on its
                // own, so items written before and after a failed one stay saved. For example,
                // three items with the second path missing give a count of 2, not 3, so the result
                // is false.
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    int count = 0;
                    foreach (SubNode subNode in mnode.subNodes)
                    {
                        if (ModifyNodeInfo(subNode))
                        {
                            //modify attribute info                            
                            if (ModifyAttributeInfo(subNode))
                                count++;
                        }
                    }
                    //判断数据是否修改完成
                    if (mnode.subNodes.Count == count)
                        return true;
                }
                return false;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //修改父子节点信息修改
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    int count = 0;
                    foreach (ParentNode parentNode in compt.parentNodes)
                    {
                        // A ParentNode whose attributes cannot be written is skipped and not
                        // counted. Later ParentNodes are still written, but the method returns
                        // false.
                        if (!ModifyAttributeInfo(parentNode))
                            continue;
                        int subCount = 0;
                        if (parentNode.subNodes != null && parentNode.subNodes.Count > 0)
                        {
                            foreach (SubNode subNode in parentNode.subNodes)
                            {
                                if (ModifyNodeInfo(subNode))
                                {
                                    //modify attribute info                                
                                    if (ModifyAttributeInfo(subNode))
                                        subCount++;
                                }
                            }
                        }
                        // A SubNode that cannot be written stops the loop, so the method then
                        // returns false.
                        if (parentNode.subNodes != null && parentNode.subNodes.Count != subCount)
                            break;
                        // A ParentNode with a null subNodes list skips the check above and counts
                        // as done. An empty list also passes, because 0 equals 0.
                        count++;
                    }
                    //判断数据是否修改完成
                    if (compt.parentNodes.Count == count)
                        return true;
                }
                return false;
            }
            catch (Exception e)
            {
                string error = e.Message;
                return false;
            }
        }
        //查询数据子项
        public SubNode FindSubNodesInfo(string nodePath)
        {
            // If any step fails, for example when a path has no match or XPath cannot parse it,
            // the name is still unset and stays null. The Find callers rely on that null name to
            // drop the entry.
            SubNode sNode = new SubNode();
            try
            {
                XmlElement xmlNode = (XmlElement)doc.DocumentElement.SelectSingleNode(nodePath);
                // InnerText joins the text of all descendants, so for an element that has children
                // the value is their combined text.
                sNode.value = xmlNode.InnerText;
                #region 属性
                sNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection list = xmlNode.Attributes;
                //hasAttribute属性
                if (list.Count > 0)
                {
                    foreach (XmlAttribute attri in list)
                    {
                        sNode.attribute.Add(attri.Name, attri.Value);
                    }
                }
                #endregion
                //Master列表类型信息
                sNode.nodePath = nodePath;
                // The name is the last path segment: "Header/Master" gives "Master", and a path
                // without '/' is its own name. The other Find methods use the same rule.
                if (nodePath.Contains('/'))
                {
                    string[] substrs = nodePath.Split('/');
                    if (substrs.Length != 0)
                    {
                        sNode.name = substrs[substrs.Length - 1];
                    }
                    else
                    {
                        sNode.name = "";
                    }
                }
                else
                {
                    sNode.name = nodePath;
                }
            }
            catch (Exception e)
            {
                string error = e.Message;
            }
            return sNode;
        }
        //查询数据项
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            ParentNode pnode = new ParentNode();
            try
            {
                // Each child becomes a SubNode, looked up again by the path nodePath + "/" + its
                // name. SelectSingleNode returns the first match, so two children with the same
                // name would both read the first one.
                XmlNode xmlNode = doc.DocumentElement.SelectSingleNode(nodePath);

                // subNodes is set before the lookup can fail, so a missing path still returns an
                // empty list, with a null name.
                pnode.subNodes = new List<SubNode>();
                if (xmlNode.ChildNodes.Count > 0)
                {                   
                    foreach (XmlNode sxmlNode in xmlNode.ChildNodes)
                    {
                        // Text or comment children have names such as "#text", which make the
                        // XPath invalid. FindSubNodesInfo then returns an unnamed SubNode, and the
                        // name check drops it.
                        string childPath = nodePath + "/" + sxmlNode.Name;
                        SubNode sNode = FindSubNodesInfo(childPath);
                        if (sNode.name != "" && sNode.name != null)
                        {
                            pnode.subNodes.Add(sNode);
                        }
                    }
                }

                #region 属性
                pnode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection list = xmlNode.Attributes;
                //hasAttribute属性
                if (list.Count > 0)
                {
                    foreach (XmlAttribute attri in list)
                    {
                        pnode.attribute.Add(attri.Name, attri.Value);
                    }
                }
                #endregion
                //Master列表类型信息
                pnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] substrs = nodePath.Split('/');
                    if (substrs.Length != 0)
                    {
                        pnode.name = substrs[substrs.Length - 1];
                    }
                    else
                    {
                        pnode.name = "";
                    }
                }
                else
                {
                    pnode.name = nodePath;
                }
            }
            catch (Exception e)
            {
                string error = e.Message;
            }
            return pnode;
        }
        //查询目录下补丁信息，标签为非MasterNode
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            MasterNode myNode = new MasterNode();
            try
            {
                // Reads a two-level element such as "Header": its children become SubNodes, while
                // the element's own attributes are not read and parentNodes stays null.
                XmlElement xmlNodes = (XmlElement)doc.DocumentElement.SelectSingleNode(nodePath);

                myNode.subNodes = new List<SubNode>();
                if (xmlNodes.ChildNodes.Count > 0)
                {                    
                    foreach (XmlNode sxmlNode in xmlNodes.ChildNodes)
                    {
                        string childPath = nodePath + "/" + sxmlNode.Name;
                        SubNode sNode = FindSubNodesInfo(childPath);
                        if (sNode.name != null && sNode.name != "")
                        {
                            myNode.subNodes.Add(sNode);
                        }
                    }
                }
                //Master列表类型信息
                myNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] substrs = nodePath.Split('/');
                    if (substrs.Length != 0)
                    {
                        myNode.name = substrs[substrs.Length - 1];
                    }
                    else
                    {
                        myNode.name = "";
                    }
                }
                else
                {
                    myNode.name = nodePath;
                }
            }
            catch (Exception e)
            {
                string error = e.Message;
            }
            return myNode;
        }
        //查询补丁信息内容
        public MasterNode FindPatchNodeInfo(string nodePath)
        {
            MasterNode cpNode = new MasterNode();

            try
            {

                // Reads a three-level element such as "Patchs". Each child becomes a ParentNode
                // through FindParentNodeInfo, which in turn reads that child's SubNodes, and
                // subNodes here stays an empty list.
                XmlNode xmlNode = doc.DocumentElement.SelectSingleNode(nodePath);

                cpNode.subNodes = new List<SubNode>();

                cpNode.parentNodes = new List<ParentNode>();


                if (xmlNode.ChildNodes.Count > 0)
                {                    
                    for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                    {
                        if (xmlNode.ChildNodes[i] != null)
                        {
                            // The numeric suffix from AddPatchFileInfo gives each PatchFile child
                            // a distinct name, such as PatchFile1 and PatchFile2. This by-name
                            // lookup needs distinct names to reach each child.
                            string childPath = nodePath + "/" + xmlNode.ChildNodes[i].Name;
                            ParentNode pNode = FindParentNodeInfo(childPath);
                            if (pNode.name != "" && pNode.name != null)
                            {
                                cpNode.parentNodes.Add(pNode);
                            }
                        }                        
                    }
                }
                //Master列表类型信息
                cpNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] substrs =nodePath.Split('/');
                    if (substrs.Length != 0)
                    {
                        cpNode.name = substrs[substrs.Length - 1];
                    }
                    else
                    {
                        cpNode.name = "";
                    }
                }
                else
                {
                    cpNode.name = nodePath;
                }

            }
            catch (Exception e)
            {
                string error = e.Message;
            }

            return cpNode;
        }
    }
}
