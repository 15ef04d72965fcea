/*
 * Builds, saves, reads and edits an XML file whose root is UpgdInfo. The root holds a Header
 * section with an updater URL entry and an Informs section of numbered Notice elements, each with
 * a title and content. The Init and Add methods fill in-memory node templates, and AddElementInfo
 * or AddElementComponent turns a template into elements under the root and saves. The Delete and
 * Modify methods find elements by a slash-separated path relative to UpgdInfo, such as
 * "Informs/Notice1/NoticeTitle", and save after each change; the Find methods rebuild templates
 * from such paths. Failures come back as false or as a node with no name, not as exceptions.
 */
using System;
using System.Xml;
using UpgradeCollector.DataStruct.Patch;
using System.Collections.Generic;
using UpgradeCollector.Properties;
using System.IO;
using System.Linq;

namespace UpgradeCollector.DataStruct.Inform
{
    public class InformList
    {
        /// <summary>
        /// 主要设置
        /// </summary>
        public MasterNode header;

        /// <summary>
        /// 通知信息
        /// </summary>
        public MasterNode informs;

        /// <summary>
        /// 通知
        /// </summary>
        public ParentNode Notices;

        /// <summary>
        /// 主信息
        /// </summary>
        public SubNode masterInfo;


        /// <summary>
        /// 通知头(新闻头)
        /// </summary>
        public SubNode noticeTitle;

        /// <summary>
        /// 通知内容(新闻主要内容)
        /// </summary>
        public SubNode noticeContent;

        /// <summary>
        /// Every Save writes to this path. It stays null when the path constructor gets a name that
        /// does not end in .xml, and the Add methods then return false without attaching anything.
        /// </summary>
        private string filePath;

        /// <summary>
        /// The in-memory document that all methods read and change. FilePath and CreateFile decide
        /// whether it is loaded from disk or started empty.
        /// </summary>
        private XmlDocument doc;

        public int type = 0;
        public InformList()
        {
            // InitNodes has to run before the Add methods, because they append to the lists it
            // creates. The document exists before any path is set.
            InitNodes();
            InitXMLDocFile();
            InitMasterInfo();
        }

        //初始化保存的节点
        private void InitNodes()
        {
            // Name and path are the same because both sections sit directly under the root.
            // AddElementInfo and AddElementComponent use nodePath as the element name.
            header.name = "Header";
            header.nodePath = "Header";
            header.parentNodes = new List<ParentNode>();
            header.subNodes = new List<SubNode>();

            informs.name = "Informs";
            informs.nodePath = "Informs";
            informs.parentNodes = new List<ParentNode>();
            informs.subNodes = new List<SubNode>();
        }

        /// <summary>
        /// 初始化主要信息中的网址
        /// </summary>
        public void InitMasterInfo()
        {
            masterInfo.name = "UpdaterURL";
            masterInfo.nodePath = "Header/UpdaterURL";
            // The URL comes from the project resources. AddElementInfo writes the title and type
            // attributes as empty attributes unless a caller fills them first.
            masterInfo.value = Resources.LAUNCHERUPLOADURL;

            masterInfo.attribute = new Dictionary<string, string>();
            masterInfo.attribute.Add("title", "");
            masterInfo.attribute.Add("type", "");


        }

        /// <summary>
        /// 初始化贴子信息
        /// </summary>
        public void InitNoticeInfo()
        {
            // Resets the notice template, including fresh subnode lists, so an earlier title and
            // content are not carried over. AddNoticeInfo appends the number to the name and path,
            // so this must run before each AddNoticeInfo call. Without it, a second call with 2
            // turns Notice1 into Notice12.
            Notices.name = "Notice";
            Notices.nodePath = "Informs/Notice";
            Notices.subNodes = new List<SubNode>();
            Notices.attribute = new Dictionary<string, string>();

            noticeTitle.name = "NoticeTitle";
            noticeTitle.nodePath = "/NoticeTitle";
            noticeTitle.value = "";
            noticeTitle.attribute = new Dictionary<string, string>();
            // keyWords is written as an empty attribute on the title element unless the caller
            // sets it first.
            noticeTitle.attribute.Add("keyWords", "");


            noticeContent.name = "NoticeContent";
            noticeContent.nodePath = "/NoticeContent";
            noticeContent.value = "";
            noticeContent.attribute = new Dictionary<string, string>();
        }

        /// <summary>
        /// 添加升级信息配置
        /// </summary>
        public void AddBaseMasterInfo()
        {
            // Each call appends another copy, so calling it twice gives two UpdaterURL elements.
            // Path lookups only ever reach the first of them.
            header.subNodes.Add(masterInfo);
        }

        /// <summary>
        /// 添加通知头信息
        /// </summary>
        public void AddNoticeInfo(int num)
        {
            // Example: after InitNoticeInfo, num 3 gives the name Notice3 and the path
            // Informs/Notice3.
            Notices.name = Notices.name + num;
            Notices.nodePath = Notices.nodePath + num;

            // The notice path is joined in front of the child's own step, giving
            // "Informs/Notice1/NoticeTitle", which the Modify, Delete and Find methods resolve from
            // UpgdInfo. AddElementComponent keeps only the text after the last slash.
            noticeTitle.nodePath = Notices.nodePath + noticeTitle.nodePath;

            Notices.subNodes.Add(noticeTitle);

            noticeContent.nodePath = Notices.nodePath + noticeContent.nodePath;

            Notices.subNodes.Add(noticeContent);
        }

        /// <summary>
        /// 添加通知信息
        /// </summary>
        public void AddNotice(ParentNode notice)
        {
            // Expects the Notices template after AddNoticeInfo. Nothing reaches the document until
            // AddElementComponent(informs) runs.
            informs.parentNodes.Add(notice);
        }

        /// <summary>
        /// 获取或设置Xml文件路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            // An existing file is loaded into the current document, which throws away what the
            // document held. A missing path gets a fresh document with only the declaration and an
            // empty UpgdInfo root, saved at once.
            set
            {
                filePath = value;
                if (File.Exists(filePath))
                {
                    doc.Load(filePath);
                }
                else
                {
                    InitXMLDocFile();
                    CreateFile();
                }
            }
        }

        /// <summary>
        /// 获取Xml文档对象
        /// </summary>

        public XmlDocument Doc
        {
            get { return doc; }
            private set { doc = value; }
        }

        /// <summary>
        /// 构造函数，参数传递Xml文件的路径
        /// </summary>
        /// <param name="filePath">Xml的文件路径</param>
        public InformList(String filePath) : this()
        {
            // The extension test ignores case, so .xml and .XML both pass. CreateFile then saves a
            // new empty UpgdInfo document to that path even if a file is already there, replacing
            // its contents. Use the FilePath setter to keep an existing file.
            if(Path.GetExtension(filePath).ToUpper() == ".XML")
            {
                this.filePath = filePath;
                CreateFile();
            }
        }

        /// <summary>
        /// 初始化 XmlDocument
        /// </summary>
        public void InitXMLDocFile()
        {
            doc = new XmlDocument();
            // With no resolver, loading a file does not fetch external DTDs or entities that the
            // file refers to.
            doc.XmlResolver = null;
        }

        /// <summary>
        /// 创建Xml文件
        /// </summary>
        public bool CreateFile()
        {
            // If doc already has a declaration or root element, the AppendChild calls throw. The
            // method then returns false and nothing is saved. The FilePath setter starts a new doc
            // first.
            try
            {
                //加入XML的声明段落
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);

                // The declaration is appended before the root so it comes first in the saved file.
                doc.AppendChild(xmldecl);
                //加入一个根元素
                XmlElement xmlelem = doc.CreateElement("UpgdInfo");

                doc.AppendChild(xmlelem);
                //保存创建好的XML文档
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by Save, reaches the caller only as false.
                String errorLog = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 按照指定节点添加元素
        /// </summary>
        /// <param name="mnode">父节点</param>
        /// <returns>添加成功返回true，不成功则返回false</returns>
        public bool AddElementInfo(MasterNode mnode)
        {
            // mnode.nodePath, such as "Header", is passed to CreateElement as the name of an element
            // directly under UpgdInfo, so it holds no slash.
            try
            {
                //创建节点
                XmlNode root = doc.CreateElement(mnode.nodePath);
                //创建子节点
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    // Each SubNode becomes a child element, in list order, with its value as text
                    // and its dictionary entries as attributes.
                    foreach (SubNode subNode in mnode.subNodes)
                    {
                        string nodePath = subNode.nodePath;
                        // Only the last path step becomes the element name:
                        // "Header/UpdaterURL" gives UpdaterURL. A path without a slash is
                        // used whole.
                        if (nodePath.Contains('/'))
                        {
                            string[] paths = nodePath.Split('/');
                            if (paths.Length > 0)
                            {
                                nodePath = paths[paths.Length - 1];
                            }
                            else
                            {
                                nodePath = subNode.name;
                            }
                        }
                        // CreateElement throws for an empty or invalid name. For example,
                        // "Header/" trims to an empty last step, so the catch returns false and
                        // nothing is saved.
                        XmlElement element = doc.CreateElement(nodePath);
                        element.InnerText = subNode.value;
                        if (subNode.attribute != null && subNode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> keyValue in subNode.attribute)
                            {
                                element.SetAttribute(keyValue.Key, keyValue.Value);
                            }
                        }

                        root.AppendChild(element);
                    }
                }

                // The new element is attached under the root and saved only when a path is set.
                // Otherwise false is returned, since the document is unchanged.
                if (filePath != null)
                {
                    // DocumentElement is null when the document has no root yet, which throws into
                    // the catch. Each call appends another section, so adding Header twice creates
                    // two Header elements.
                    doc.DocumentElement.AppendChild(root);
                    doc.Save(filePath);
                }
                return filePath != null;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }

        }


        /// <summary>
        /// 添加构件节点
        /// </summary>
        public bool AddElementComponent(MasterNode compt)
        {
            // Works like AddElementInfo but one level deeper: each ParentNode becomes an element
            // under the section, and its SubNodes become elements under that. Example: informs
            // holding Notice1 gives Informs, then Notice1, then NoticeTitle and NoticeContent. The
            // parent path Informs/Notice1 is trimmed to Notice1.
            try
            {
                //创建节点
                XmlNode root = doc.CreateElement(compt.nodePath);
                //创建子节点
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    foreach (ParentNode parent in compt.parentNodes)
                    {
                        string nodePath = parent.nodePath;
                        if (nodePath.Contains('/'))
                        {
                            string[] paths = nodePath.Split('/');
                            if (paths.Length > 0)
                            {
                                nodePath = paths[paths.Length - 1];
                            }
                            else
                            {
                                nodePath = parent.name;
                            }
                        }
                        XmlElement element = doc.CreateElement(nodePath);
                        // Notice elements get only attributes and no text; only their subnodes
                        // carry values.
                        if (parent.attribute != null && parent.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> keyValue in parent.attribute)
                            {
                                element.SetAttribute(keyValue.Key, keyValue.Value);
                            }
                        }

                        if (parent.subNodes != null && parent.subNodes.Count > 0)
                        {
                            foreach (SubNode subNode in parent.subNodes)
                            {
                                string subNodePath = subNode.nodePath;
                                if (subNodePath.Contains('/'))
                                {
                                    string[] paths = subNodePath.Split('/');
                                    if (paths.Length > 0)
                                    {
                                        subNodePath = paths[paths.Length - 1];
                                    }
                                    else
                                    {
                                        subNodePath = subNode.name;
                                    }
                                }
                                XmlElement sub = doc.CreateElement(subNodePath);
                                sub.InnerText = subNode.value;
                                if (subNode.attribute != null && subNode.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> keyValue in subNode.attribute)
                                    {
                                        sub.SetAttribute(keyValue.Key, keyValue.Value);
                                    }
                                }

                                element.AppendChild(sub);
                            }
                        }

                        root.AppendChild(element);
                    }
                }

                if (filePath != null)
                {
                    doc.DocumentElement.AppendChild(root);
                    doc.Save(filePath);
                }
                return filePath != null;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public bool DeleteFile()
        {
            try
            {
                // Only the file on disk is removed; doc and filePath keep their contents, so a
                // later Save by a Modify or Delete method writes the file again. File.Delete does
                // not throw for a missing file, so that case also returns true.
                File.Delete(filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 根据指定节点路径删除节点(升级配置和提示信息使用)
        /// </summary>
        /// <param name="mnode">节点</param>
        /// <returns>删除成功则返回true，不成功则返回false</returns>
        public bool DeleteElementInfo(MasterNode mnode)
        {
            try
            {
                // SelectSingleNode resolves the path from UpgdInfo and returns only the first
                // match, so duplicate sections need repeated calls. A path that matches nothing
                // gives null, and reading ParentNode then throws, so the method returns false
                // without saving.
                XmlElement element = (XmlElement)(doc.DocumentElement.SelectSingleNode(mnode.nodePath));
                element.ParentNode.RemoveChild(element);
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 根据路径删除 构建配置 父节点信息
        /// </summary>
        /// <param name="pnode">父节点路径</param>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            try
            {
                // Same lookup and removal as the MasterNode overload. With a notice path such as
                // Informs/Notice1, it removes the notice together with its title and content.
                XmlElement element = (XmlElement)(doc.DocumentElement.SelectSingleNode(pnode.nodePath));
                element.ParentNode.RemoveChild(element);
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 根据路径删除 构建配置 父节点子节点信息
        /// </summary>
        /// <param name="snode">子节点路径</param>
        public bool DeleteElementInfo(SubNode snode)
        {
            try
            {
                // Removes a single child, for example Informs/Notice1/NoticeContent, and leaves
                // its notice in place.
                XmlElement element = (XmlElement)(doc.DocumentElement.SelectSingleNode(snode.nodePath));
                element.ParentNode.RemoveChild(element);
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 根据指定节点修改节点内容
        /// </summary>
        /// <param name="subNode">传入节点信息实体类对象</param>
        /// <returns>修改成功则返回true，不成功则返回false</returns>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            try
            {
                // Setting InnerText replaces all children of the element with one text node, so
                // aiming this at a notice path would erase its title and content. A missing path
                // throws, and the method returns false.
                doc.DocumentElement.SelectSingleNode(subNode.nodePath).InnerText = subNode.value;
                doc.Save(filePath);
                return true;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改属性信息
        /// </summary>
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            try
            {
                // Attributes with the same name are overwritten and new ones are added; attributes
                // not in the dictionary stay as they are. With a null or empty dictionary the
                // element is never touched, so even a path that matches nothing saves and returns
                // true.
                XmlElement element = (XmlElement)(doc.DocumentElement.SelectSingleNode(subNode.nodePath));
                if (subNode.attribute != null && subNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> attr in subNode.attribute)
                    {
                        element.SetAttribute(attr.Key, attr.Value);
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

        /// <summary>
        /// 修改属性
        /// </summary>
        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            try
            {
                // Same rules as the SubNode overload. Only the notice element's own attributes
                // change, not its children.
                XmlElement element = (XmlElement)(doc.DocumentElement.SelectSingleNode(parentNode.nodePath));
                if (parentNode.attribute != null && parentNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> attr in parentNode.attribute)
                    {
                        element.SetAttribute(attr.Key, attr.Value);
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


        /// <summary>
        /// 根据指定基础节点修改节点内容
        /// </summary>
        /// <param name="mnode">传入节点信息实体类对象</param>
        /// <returns>修改成功则返回true，不成功则返回false</returns>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            // Each subnode gets its text written first, then its attributes, and each of those
            // calls saves the file by itself, so earlier changes stay on disk when a later one
            // fails. Example: with three subnodes and the second path missing, count is 2 of 3 and
            // the result is false, but the first and third are saved. No subnodes also returns
            // false.
            try
            {
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    int count = 0;
                    foreach (SubNode subNode in mnode.subNodes)
                    {


                        if (ModifyNodeInfo(subNode))
                        {
                            if (ModifyAttributeInfo(subNode))
                            {
                                count++;
                            }
                        }

                    }
                    if (mnode.subNodes.Count == count)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改构件数据
        /// </summary>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {
                // The count only rises when a parent's attributes are written and all of its
                // subnodes were written too.
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    int count = 0;
                    foreach (ParentNode parent in compt.parentNodes)
                    {
                        // A parent whose attributes cannot be written is skipped without ending
                        // the loop. Later parents are still written, but count falls short, so the
                        // result is false.
                        if (ModifyAttributeInfo(parent))
                        {
                            int subCount = 0;
                            if (parent.subNodes != null && parent.subNodes.Count > 0)
                            {
                                foreach (SubNode subNode in parent.subNodes)
                                {
                                    if (ModifyNodeInfo(subNode))
                                    {
                                        if (ModifyAttributeInfo(subNode))
                                        {
                                            subCount++;
                                        }
                                    }
                                }
                            }
                            // When a subnode of this parent was not written, the loop stops and the
                            // total no longer matches, so the method returns false.
                            if (parent.subNodes != null && parent.subNodes.Count != subCount)
                            {
                                break;
                            }
                            else
                            {
                                // Once its attributes succeed, a parent with null subNodes or an
                                // empty list counts as fully written.
                                count++;
                            }
                        }
                    }
                    if (compt.parentNodes.Count == count)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                string errMess = ex.Message;
                return false;
            }
        }



        /// <summary>
        /// 根据节点路径查询子节点
        /// </summary>
        /// <param name="nodePath">节点路径</param>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            // On any failure the default node comes back with its fields unset. The callers below
            // drop it because its name is null.
            SubNode sNode = new SubNode();
            try
            {
                // A missing path gives null, and the InnerText read then throws; a path that
                // reaches a non-element node fails at the cast.
                XmlElement xe = (XmlElement)(doc.DocumentElement.SelectSingleNode(nodePath));

                sNode.value = xe.InnerText;

                sNode.attribute = new Dictionary<string, string>();

                XmlAttributeCollection mCollection = xe.Attributes;
                if (mCollection.Count > 0)
                {
                    foreach (XmlAttribute xa in mCollection)
                    {
                        // An element cannot have two attributes with the same name, so Add never
                        // meets a duplicate key here.
                        sNode.attribute.Add(xa.Name, xa.Value);
                    }
                }

                sNode.nodePath = nodePath;
                // The name is the last path step: Informs/Notice1/NoticeTitle gives NoticeTitle,
                // and Header gives Header.
                if (nodePath.Contains('/'))
                {
                    string[] paths = nodePath.Split('/');
                    if (paths.Length > 0)
                    {
                        sNode.name = paths[paths.Length - 1];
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
            catch (Exception ex)
            {
                String errMess = ex.Message;
            }
            return sNode;
        }

        /// <summary>
        /// 根据父节点查子节点
        /// </summary>
        /// <param name="nodePath">父节点路径</param>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            ParentNode pNode = new ParentNode();
            try
            {
                // A missing path leaves node null. subNodes is already set to an empty list when
                // node.ChildNodes throws, so the result keeps a null name and FindInformNodeInfo
                // drops it.
                XmlNode node = doc.DocumentElement.SelectSingleNode(nodePath);
                pNode.subNodes = new List<SubNode>();

                if (node.ChildNodes.Count > 0)
                {
                    //循环当前子节点
                    foreach (XmlNode o in node.ChildNodes)
                    {
                        // Children are found by name, so two siblings with the same name both
                        // resolve to the first and come back as two copies of it. A text child
                        // gives the step #text, which is not a valid XPath step, so that lookup
                        // fails and the name check filters it out.
                        string path = nodePath + "/" + o.Name;

                        SubNode snode = FindSubNodesInfo(path);

                        if (snode.name != "" && snode.name != null)
                        {
                            pNode.subNodes.Add(snode);
                        }
                    }
                }

                pNode.attribute = new Dictionary<string, string>();

                XmlAttributeCollection mCollection = node.Attributes;
                if (mCollection.Count > 0)
                {
                    foreach (XmlAttribute xa in mCollection)
                    {
                        pNode.attribute.Add(xa.Name, xa.Value);
                    }
                }

                pNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] paths = nodePath.Split('/');
                    if (paths.Length > 0)
                    {
                        pNode.name = paths[paths.Length - 1];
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
                String errMess = ex.Message;
            }
            return pNode;
        }

        /// <summary>
        /// 根据主要设置寻找
        /// </summary>
        /// <param name="nodePath">节点路径</param>
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            MasterNode mNode = new MasterNode();
            try
            {
                // Reads a section such as Header: its direct children become subnodes. Unlike
                // FindParentNodeInfo, it does not read the section's own attributes.
                XmlElement element = (XmlElement)(doc.DocumentElement.SelectSingleNode(nodePath));

                mNode.subNodes = new List<SubNode>();

                if (element.ChildNodes.Count > 0)
                {

                    //循环当前子节点
                    foreach (XmlNode o in element.ChildNodes)
                    {
                        string path = nodePath + "/" + o.Name;

                        SubNode snode = FindSubNodesInfo(path);

                        if (snode.name != null && snode.name != "")
                        {
                            mNode.subNodes.Add(snode);
                        }
                    }
                }
                mNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] paths = nodePath.Split('/');
                    if (paths.Length > 0)
                    {
                        mNode.name = paths[paths.Length - 1];
                    }
                    else
                    {
                        mNode.name = "";
                    }
                }
                else
                {
                    mNode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                String errMess = ex.Message;
            }
            return mNode;
        }


        /// <summary>
        /// 查询通知
        /// </summary>
        /// <param name="nodePath">父节点路径</param>

        public MasterNode FindInformNodeInfo(string nodePath)
        {
            // Reads three levels. Each child of the section, such as Informs/Notice1, is rebuilt
            // by FindParentNodeInfo, which builds its subnodes through FindSubNodesInfo.
            // parentNodes is filled and subNodes stays empty, the same layout AddElementComponent
            // writes.
            MasterNode mNode = new MasterNode();
            try
            {
                XmlNode node = doc.DocumentElement.SelectSingleNode(nodePath);
                mNode.subNodes = new List<SubNode>();
                mNode.parentNodes = new List<ParentNode>();

                //循环当前通知
                if (node.ChildNodes.Count > 0)
                {
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        if (node.ChildNodes[i] != null)
                        {
                            //子节点路径
                            string path = nodePath + "/" + node.ChildNodes[i].Name;

                            //添加到父节点类型中
                            ParentNode pnode = FindParentNodeInfo(path);
                            // Children that failed to resolve come back with a null name and are
                            // skipped. Notices with the same name all resolve to the first one, as
                            // in FindParentNodeInfo.
                            if (pnode.name != "" && pnode.name != null)
                            {
                                mNode.parentNodes.Add(pnode);
                            }
                        }
                    }
                }
                //保存路径
                mNode.nodePath = nodePath;
                //截取名字
                if (nodePath.Contains('/'))
                {
                    //截取名字
                    string[] paths = nodePath.Split('/');
                    if (paths.Length > 0)
                    {
                        // With the input Informs the name is Informs; a nested path keeps only its
                        // last step.
                        mNode.name = paths[paths.Length - 1];
                    }
                    else
                    {
                        mNode.name = "";
                    }
                }
                else
                {
                    //赋值名字
                    mNode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                String errMess = ex.Message;
            }
            return mNode;
        }
    }
}
