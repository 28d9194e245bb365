/*
 * Keeps an in-memory XmlDocument in sync with an alarm/upgrade XML file and fills in template node
 * descriptors (MasterNode, ParentNode, SubNode) that describe what to write into it. The
 * constructor fills the header and informs templates, creates the empty document and prepares the
 * master template. Setting FilePath then loads the file or creates it with an "upgrade" root. The
 * Add, Delete and Modify methods locate or build elements by the descriptors' nodePath, relative
 * to that root, and save the whole document after each change. The Find methods go the other way
 * and rebuild descriptors from existing elements, returning false or partly filled results instead
 * of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

using UpgradeCollector.DataStruct.Patch;

namespace UpgradeCollector.DataStruct.Inform
{
    /// <summary>
    /// 报警列表对象
    /// </summary>
    public class InformList
    {
        /// <summary>
        /// 报警表头
        /// </summary>
        public MasterNode header;

        /// <summary>
        /// 报警对象
        /// </summary>
        public MasterNode informs;

        /// <summary>
        /// 报警阐述
        /// </summary>
        public ParentNode Notices;

        /// <summary>
        /// 表头循环节点
        /// </summary>
        public SubNode masterInfo;

        /// <summary>
        /// 报警标题
        /// </summary>
        public SubNode noticeTitle;

        /// <summary>
        /// 报警阐述
        /// </summary>
        public SubNode noticeContent;

        /// <summary>
        /// 文件路径
        /// </summary>
        private string _filePath;

        /// <summary>
        /// xml文档对象
        /// </summary>
        private XmlDocument _doc;

        /// <summary>
        /// 报警类型
        /// </summary>
        public int type;

        /// <summary>
        /// 构造
        /// </summary>
        public InformList()
        {
            // The order matters: InitXMLDocFile must run before FilePath is set, because the
            // FilePath setter loads into or saves from _doc.
            InitPatchMasterInfo();
            InitXMLDocFile();
            InitMasterInfo();
        }

        /// <summary>
        /// 初始化报警文件表头节点
        /// </summary>
        private void InitPatchMasterInfo()
        {
            // header and informs get empty lists here, so AddBaseMasterInfo and AddNotice can
            // append to them without null checks.
            this.header.name = Properties.Resources.HeadName;
            this.header.nodePath = Properties.Resources.HeadPath;
            this.header.parentNodes = new List<ParentNode>();
            this.header.subNodes = new List<SubNode>();

            // informs collects per-component alarm entries as ParentNodes through AddNotice;
            // header collects plain SubNodes through AddBaseMasterInfo.
            this.informs.name = Properties.Resources.Inform;
            this.informs.nodePath = Properties.Resources.Informs;
            this.informs.parentNodes = new List<ParentNode>();
            this.informs.subNodes = new List<SubNode>();
        }

        /// <summary>
        /// 初始化主表头节点
        /// </summary>
        public void InitMasterInfo()
        {
            // The master template starts with a fixed value and two version attributes with empty
            // values, which callers fill in before writing.
            this.masterInfo.name = Properties.Resources.Master;
            this.masterInfo.value = Properties.Resources.MasterVersion;
            this.masterInfo.nodePath = Properties.Resources.VerStatusPath;

            // A new dictionary is created here, so calling InitMasterInfo again resets the
            // attributes instead of making Add throw on duplicate keys.
            this.masterInfo.attribute = new Dictionary<string, string>();
            this.masterInfo.attribute.Add(Properties.Resources.newVersion, "");
            this.masterInfo.attribute.Add(Properties.Resources.oldVersion, "");
        }

        /// <summary>
        /// 初始化阐述信息表
        /// </summary>
        public void InitNoticeInfo()
        {
            // The constructor does not call this method, so it must run before AddNoticeInfo,
            // which appends to Notices.subNodes and extends the paths set here.
            this.Notices.name = Properties.Resources.Notices;
            this.Notices.nodePath = Properties.Resources.MasterMessageNotices;
            this.Notices.subNodes = new List<SubNode>();
            this.Notices.attribute = new Dictionary<string, string>();

            // The title carries a time attribute with an empty value. Its nodePath here is only a
            // suffix; AddNoticeInfo prefixes it with the numbered Notices path.
            this.noticeTitle.name = Properties.Resources.Message;
            this.noticeTitle.value = "";
            this.noticeTitle.nodePath = Properties.Resources.MessageTitle;
            this.noticeTitle.attribute = new Dictionary<string, string>();
            this.noticeTitle.attribute.Add(Properties.Resources.MessageTime, "");

            // The content node has no attributes. Like the title, its nodePath is a suffix that
            // AddNoticeInfo completes.
            this.noticeContent.name = Properties.Resources.MessageContent;
            this.noticeContent.value = "";
            this.noticeContent.nodePath = Properties.Resources.MessageMessage;
            this.noticeContent.attribute = new Dictionary<string, string>();
        }

        /// <summary>
        /// 增加主表头信息
        /// </summary>
        public void AddBaseMasterInfo()
        {
            // Each call appends masterInfo again, so calling it twice writes two master children
            // when the header is passed to AddElementInfo.
            this.header.subNodes.Add(this.masterInfo);
        }

        /// <summary>
        /// 增加报警信息
        /// </summary>
        /// <param name="num"></param>
        public void AddNoticeInfo(int num)
        {
            // The number is appended to the current name and path, so the template must be reset
            // with InitNoticeInfo before each call. For example, with path P and num 3, the path
            // becomes P3, and the title path becomes P3 followed by the title suffix; a second
            // call with 4 would give P34.
            this.Notices.name = this.Notices.name + num;
            this.Notices.nodePath = this.Notices.nodePath + num;

            // The title and content paths are built from the already numbered Notices path, so
            // they point inside that numbered notice element.
            this.noticeTitle.nodePath = this.Notices.nodePath + this.noticeTitle.nodePath;
            this.Notices.subNodes.Add(this.noticeTitle);

            this.noticeContent.nodePath = this.Notices.nodePath + this.noticeContent.nodePath;
            this.Notices.subNodes.Add(this.noticeContent);
        }

        /// <summary>
        /// 增加构件报警信息节点
        /// </summary>
        /// <param name="notice"></param>
        public void AddNotice(ParentNode notice)
        {
            // Only stored in memory; nothing reaches the file until informs is passed to
            // AddElementComponent.
            this.informs.parentNodes.Add(notice);
        }

        #region 方法
        /// <summary>
        /// 文件路径属性
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                // The path is stored before the load or create, so it stays set even if Doc.Load
                // throws on a malformed file; that exception is not caught here and leaves the
                // setter.
                _filePath = value;
                // An existing file replaces the contents of _doc; a missing one is created with
                // just a declaration and an empty root element.
                if (File.Exists(_filePath))
                {
                    Doc.Load(_filePath);
                }
                else
                {
                    // The false return of CreateFile is ignored, so a failed create leaves _doc in
                    // whatever state the failed call reached.
                    CreateFile();
                }
            }
        }
        /// <summary>
        /// xml文档属性
        /// </summary>
        public XmlDocument Doc
        {
            get { return _doc; }
            private set { _doc = value; }
        }

        /// <summary>
        /// 初始化xml文档
        /// </summary>
        public void InitXMLDocFile()
        {
            // Every other method assumes _doc is not null, so this has to run before FilePath or
            // any Add, Modify or Find call.
            _doc = new XmlDocument();
        }

        /// <summary>
        /// 新建报警文件
        /// </summary>
        /// <returns></returns>
        public bool CreateFile()
        {
            try
            {
                // This works only while _doc has no root yet; appending a second root element
                // throws, and the method then returns false.
                XmlDeclaration xmldecl = this._doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root = this._doc.CreateElement("upgrade");

                this._doc.AppendChild(xmldecl);
                this._doc.AppendChild(root);

                // Saves straight away, so after the FilePath setter the file exists with an
                // "upgrade" root that later appends attach to.
                this._doc.Save(this._filePath);

                return true;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 增加报警节点信息
        /// </summary>
        /// <param name="mnode"></param>
        /// <returns></returns>
        public bool AddElementInfo(MasterNode mnode)
        {
            try
            {
                // The outer element takes mnode.nodePath unchanged as its name, unlike the
                // children, so that path must already be a single element name.
                XmlNode parent = this._doc.CreateElement(mnode.nodePath);
                if(mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    foreach (SubNode snode in mnode.subNodes)
                    {
                        // Only the text after the last '/' becomes the child's element name; for
                        // example "Informs/Item/Title" gives "Title", and a path without '/' is
                        // used as is.
                        string nodepath = snode.nodePath;
                        if (nodepath.Contains('/'))
                        {
                            string[] nodepathterms = nodepath.Split('/');
                            if (nodepathterms.Length != 0)
                            {
                                nodepath = nodepathterms[nodepathterms.Length - 1];
                            }
                            else
                            {
                                nodepath = snode.name;
                            }
                        }
                        XmlElement child = this._doc.CreateElement(nodepath);

                        // The value becomes the element's text, and each attribute is copied onto
                        // it; a null or empty attribute map adds no attributes.
                        child.InnerText = snode.value;
                        if (snode.attribute != null && snode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> attr in snode.attribute)
                            {
                                child.SetAttribute(attr.Key, attr.Value);
                            }
                        }

                        parent.AppendChild(child);
                    }
                }

                // Without a file path, the new element is built but never attached or saved, and
                // the method still returns true.
                if (this._filePath != null)
                {
                    this._doc.DocumentElement.AppendChild(parent);

                    this._doc.Save(this._filePath);
                }
    
                // True means no exception was thrown. A missing root (DocumentElement null) or a
                // failed save lands in the catch and returns false.
                return true;
            }
            catch(Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 增加构件节点信息
        /// </summary>
        /// <param name="compt"></param>
        /// <returns></returns>
        public bool AddElementComponent(MasterNode compt)
        {
            try
            {
                // Builds three levels: the compt.nodePath element, one child per ParentNode with
                // its attributes, and inside each child one grandchild per SubNode with text and
                // attributes.
                XmlNode parent = this._doc.CreateElement(compt.nodePath);
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    foreach (ParentNode pnode in compt.parentNodes)
                    {
                        // As in AddElementInfo, the child name is the last '/' segment of the
                        // parent node's path, so full paths can be kept in the descriptors.
                        string nodepath = pnode.nodePath;

                        #region 子节点处理
                        if (nodepath.Contains('/'))
                        {
                            string[] nodepathterms = nodepath.Split('/');
                            if (nodepathterms.Length != 0)
                            {
                                nodepath = nodepathterms[nodepathterms.Length - 1];
                            }
                            else
                            {
                                nodepath = pnode.name;
                            }
                        }
                        // ParentNode values are not written as text; only their attributes and
                        // their SubNodes reach the file.
                        XmlElement child = this._doc.CreateElement(nodepath);

                        if (pnode.attribute != null && pnode.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> attr in pnode.attribute)
                            {
                                child.SetAttribute(attr.Key, attr.Value);
                            }
                        }
                        #endregion

                        #region 孙节点处理
                        if (pnode.subNodes != null && pnode.subNodes.Count > 0)
                        {
                            foreach (SubNode snode in pnode.subNodes)
                            {
                                string nodeupathterms = snode.nodePath;
                                if (nodeupathterms.Contains('/'))
                                {
                                    string[] foonodeupathtermsterms = nodeupathterms.Split('/');
                                    if (foonodeupathtermsterms.Length != 0)
                                    {
                                        nodeupathterms = foonodeupathtermsterms[foonodeupathtermsterms.Length - 1];
                                    }
                                    else
                                    {
                                        nodeupathterms = snode.name;
                                    }
                                }

                                // The grandchild name is taken from the last segment of the
                                // SubNode path in the same way, e.g. "A/B/Title" becomes "Title".
                                XmlElement supChild = this._doc.CreateElement(nodeupathterms);

                                supChild.InnerText = snode.value;
                                if (snode.attribute != null && snode.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> valarry in snode.attribute)
                                    {
                                        supChild.SetAttribute(valarry.Key, valarry.Value);
                                    }
                                }

                                child.AppendChild(supChild);
                            }
                        }
                        #endregion

                        parent.AppendChild(child);
                    }
                }
                

                // As in AddElementInfo, the built element is attached and saved only when a file
                // path has been set.
                if(this._filePath != null)
                {
                   
                    this._doc.DocumentElement.AppendChild(parent);

                    this._doc.Save(this._filePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除报警文件
        /// </summary>
        /// <returns></returns>
        public bool DeleteFile()
        {
            try
            {
                // Only the file is removed; _doc keeps its contents and _filePath stays set, so a
                // later save would write the file back.
                File.Delete(this._filePath);

                return true;
            }
            catch(Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除特定报警节点信息
        /// </summary>
        /// <param name="mnode"></param>
        /// <returns></returns>
        public bool DeleteElementInfo(MasterNode mnode)
        {
            try
            {
                // The path is an XPath evaluated from the root element, and only the first match
                // is removed. No match gives a null xe, so the next line throws and the method
                // returns false.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(mnode.nodePath);
                xe.ParentNode.RemoveChild(xe);

                // Saves the whole document, so the removal is in the file as soon as this returns
                // true.
                this._doc.Save(this._filePath);

                return true;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除特定父类报警节点信息
        /// </summary>
        /// <param name="pnode"></param>
        /// <returns></returns>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            try
            {

                // Same lookup as the MasterNode overload: only the first match of pnode.nodePath
                // under the root is removed, and a missing node returns false.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(pnode.nodePath);
                xe.ParentNode.RemoveChild(xe);

                this._doc.Save(this._filePath);

                return true;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除特定子类报警节点信息
        /// </summary>
        /// <param name="snode"></param>
        /// <returns></returns>
        public bool DeleteElementInfo(SubNode snode)
        {
            try
            {

                // Same pattern for a single SubNode; only the path is used, and the node's value
                // and attributes are not compared with the file.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(snode.nodePath);
                xe.ParentNode.RemoveChild(xe);

                this._doc.Save(this._filePath);

                return true;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改报警节点的数据
        /// </summary>
        /// <param name="subNode"></param>
        /// <returns></returns>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            try
            {
                // A missing node gives null here, so setting InnerText throws and the method
                // returns false.
                XmlNode xe = this._doc.DocumentElement.SelectSingleNode(subNode.nodePath);

                // Setting InnerText replaces all of the element's content, child elements
                // included, with this single text value.
                xe.InnerText = subNode.value;

                // Each successful call saves the file, so batch updates through ModifyBaseNodeInfo
                // save once per node.
                this._doc.Save(this._filePath);

                return true;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改节点的属性，仅属性
        /// </summary>
        /// <param name="subNode"></param>
        /// <returns></returns>
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            try
            {
                // Attributes are only added or overwritten. Attributes on the element that are
                // absent from the map stay as they are.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                if (subNode.attribute != null && subNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> attr in subNode.attribute)
                    {
                        xe.SetAttribute(attr.Key, attr.Value);
                    }
                }

                // With a null or empty map nothing changes, but the file is still saved and true
                // is returned as long as the node exists and is an element.
                this._doc.Save(this._filePath);

                return true;
            }
            catch
            {
                // Covers a missing node, a node that is not an element (failed cast) and save
                // errors.
                return false;
            }
        }

        /// <summary>
        /// 修改父节点属性
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            try
            {
                // Same rules as the SubNode overload, applied to a parent element's attributes
                // only; its children are not touched.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(parentNode.nodePath);
                if (parentNode.attribute != null && parentNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> attr in parentNode.attribute)
                    {
                        xe.SetAttribute(attr.Key, attr.Value);
                    }
                }

                this._doc.Save(this._filePath);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改报警构件
        /// </summary>
        /// <param name="mnode"></param>
        /// <returns></returns>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            try
            {
                // A null or empty sub-node list returns false, so "nothing to update" is reported
                // the same way as a failure.
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    int i = 0;
                    foreach (SubNode childNode in mnode.subNodes)
                    {
                        // Text is updated first, then attributes. A node only counts as done if
                        // both succeed; a failure skips it without undoing changes already saved
                        // for other nodes.
                        if (!ModifyNodeInfo(childNode))
                        {
                            continue;
                        }

                        if (!ModifyAttributeInfo(childNode))
                        {
                            continue;
                        }

                        i++;
                    }
                    // For example, with three sub nodes and one missing path, i ends at 2 and the
                    // method returns false, even though the other two nodes were changed and
                    // saved.
                    if (mnode.subNodes.Count == i)
                    {
                        return true;
                    }
                }
                // This is also the result when the list is null or empty.
                return false;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 修改构件属性
        /// </summary>
        /// <param name="compt"></param>
        /// <returns></returns>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {
                #region 修改父节点属性
                // Returns true only if every parent's attributes and all of its sub nodes update;
                // an empty or null parent list returns false.
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    int pn = 0;
                    foreach (ParentNode pnode in compt.parentNodes)
                    {
                        // If the parent's attributes cannot be updated, its sub nodes are skipped
                        // and the parent is not counted.
                        if (ModifyAttributeInfo(pnode))
                        {
                            int i = 0;
                            #region 修改子节点信息
                            // Sub nodes are counted as in ModifyBaseNodeInfo: text and attributes
                            // must both succeed.
                            if (pnode.subNodes != null && pnode.subNodes.Count > 0)
                            {
                                foreach (SubNode snode in pnode.subNodes)
                                {
                                    if (!ModifyNodeInfo(snode))
                                    {
                                        continue;
                                    }

                                    if (!ModifyAttributeInfo(snode))
                                    {
                                        continue;
                                    }
                                    i++;
                                }
                            }
                            #endregion
                            // A null sub-node list counts as no sub nodes to update.
                            if ((pnode.subNodes == null ? 0 : pnode.subNodes.Count) != i)
                            {
                                continue;
                            }
                            pn++;
                        }
                    }
                    // For example, with two parents where the second has one failing sub node, pn
                    // ends at 1 and the result is false, but the first parent's changes are
                    // already saved.
                    if (compt.parentNodes.Count == pn)
                    {
                        return true;
                    } 
                }
                #endregion

                return false;
            }
            catch (Exception ex)
            {
                string no = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 查找特定子类节点
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            // A failed lookup does not throw. It returns this object with only the fields assigned
            // before the exception, so name may still hold whatever new SubNode() gave it.
            SubNode temp = new SubNode();
            try
            {
                // A missing path gives null and a non-element match makes the cast throw; both end
                // in the catch before name is set.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(nodePath);
                temp.value = xe.InnerText;
                
                // Every attribute of the element is copied into a new map, keyed by its qualified
                // name.
                temp.attribute = new Dictionary<string, string>();
                XmlAttributeCollection xac = xe.Attributes;
                if (xac.Count > 0)
                {
                    IEnumerator ie = xac.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        XmlAttribute xa = (XmlAttribute)ie.Current;
                        temp.attribute.Add(xa.Name, xa.Value);
                    }  
                }

                // The name is the last '/' segment of the path, e.g. "Header/Master" gives
                // "Master". A path ending in '/' gives an empty name, which callers treat as
                // "skip".
                temp.nodePath = nodePath;
                if(nodePath.Contains('/'))
                {
                    string[] terms = nodePath.Split('/');
                    if(terms.Length != 0)
                    {
                        temp.name = terms[terms.Length - 1];
                    }
                    else
                    {
                        temp.name = "";
                    }
                }
                else
                {
                    temp.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string no = ex.Message;
            }

            return temp;
        }

        /// <summary>
        /// 查找特定父节点
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            // Rebuilds a parent descriptor with the parent's attributes and one SubNode per child
            // that can be looked up. On failure it returns a partly filled object, as
            // FindSubNodesInfo does.
            ParentNode temp = new ParentNode();

            try
            {
                XmlNode xe = this._doc.DocumentElement.SelectSingleNode(nodePath);

                // The sub-node list is created before the children are read, so a parent with no
                // children returns an empty list rather than null.
                temp.subNodes = new List<SubNode>();
                if (xe.ChildNodes.Count > 0)
                {
                    IEnumerator ie = xe.ChildNodes.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        XmlNode xn = (XmlNode)ie.Current;
                        // Child paths are built from the parent path, the root resource separator
                        // and the child's name. Children that share a name get the same lookup
                        // path and so the same result.
                        string ptname = nodePath + Properties.Resources.root + xn.Name;

                        SubNode sub = FindSubNodesInfo(ptname);
                        // Results with an empty or null name are dropped. This excludes children
                        // whose lookup threw before the name was set.
                        if (sub.name == "")
                        {
                            continue;
                        }

                        if (sub.name != null)
                        {
                            temp.subNodes.Add(sub);
                        }
                    }
                }

                // The parent's own attributes are read after its children, into a new map.
                temp.attribute = new Dictionary<string, string>();
                XmlAttributeCollection xac = xe.Attributes;
                if(xac.Count > 0)
                {
                    IEnumerator ie = xac.GetEnumerator();
                    while(ie.MoveNext())
                    {
                        XmlAttribute xa = (XmlAttribute)ie.Current;
                        temp.attribute.Add(xa.Name, xa.Value);
                    }  
                }

                // The name comes from the path in the same way as in FindSubNodesInfo.
                temp.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] terms = nodePath.Split('/');
                    if (terms.Length != 0)
                    {
                        temp.name = terms[terms.Length - 1];
                    }
                    else
                    {
                        temp.name = "";
                    }
                }
                else
                {
                    temp.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string no = ex.Message;
            }

            return temp;
        }

        /// <summary>
        /// 查找特定基类节点
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            MasterNode temp = new MasterNode();

            try
            {
                // Rebuilds a master descriptor from direct children only. Its own attributes are
                // not read and parentNodes is left as new MasterNode() sets it.
                XmlElement xe = (XmlElement)this._doc.DocumentElement.SelectSingleNode(nodePath);

                XmlNode baseNode = this._doc.DocumentElement.SelectSingleNode(nodePath);
                // A new list is created here, so a node with no usable children returns an empty
                // subNodes list rather than null.
                temp.subNodes = new List<SubNode>();
                if (xe.ChildNodes.Count > 0)
                {
                    IEnumerator ie = xe.ChildNodes.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        XmlNode xn = (XmlNode)ie.Current;
                        // Children are resolved one level deep through FindSubNodesInfo, using the
                        // same path-joining and skip rules as FindParentNodeInfo.
                        string ptname = nodePath + Properties.Resources.root + xn.Name;

                        SubNode sub = FindSubNodesInfo(ptname);
                        if (sub.name == "")
                        {
                            continue;
                        }

                        if (sub.name != null)
                        {
                            temp.subNodes.Add(sub);
                        }
                    }
                }

                // The name is the last '/' segment of the path, as in the other Find methods.
                temp.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] terms = nodePath.Split('/');
                    if (terms.Length != 0)
                    {
                        temp.name = terms[terms.Length - 1];
                    }
                    else
                    {
                        temp.name = "";
                    }
                }
                else
                {
                    temp.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string no = ex.Message;
            }

            return temp;
        }

        /// <summary>
        /// 查找特定报警节点
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public MasterNode FindInformNodeInfo(string nodePath)
        {
            // Reads three levels: each child of the node becomes a ParentNode through
            // FindParentNodeInfo, and each grandchild becomes a SubNode inside it.
            MasterNode temp = new MasterNode();

            try
            {
                XmlNode xe = this._doc.DocumentElement.SelectSingleNode(nodePath);

                temp.subNodes = new List<SubNode>();
                // Both lists are created, but only parentNodes is filled; subNodes stays empty for
                // the caller.
                temp.parentNodes = new List<ParentNode>();
                if (xe.ChildNodes.Count > 0)
                {
                    for (int i = 0; i < xe.ChildNodes.Count; i++)
                    {
                        if (xe.ChildNodes[i] == null)
                        {
                            continue;
                        }

                        // The child path is joined with the root resource separator, the same way
                        // FindParentNodeInfo builds its sub-node paths.
                        string ptname = nodePath + Properties.Resources.root + xe.ChildNodes[i].Name;
                        ParentNode sub = FindParentNodeInfo(ptname);
                        // Children whose lookup failed (empty or null name) are left out, so the
                        // list can be shorter than the element's child count.
                        if (sub.name == "")
                        {
                            continue;
                        }

                        if (sub.name != null)
                        {
                            temp.parentNodes.Add(sub);
                        }
                    }
                }

                temp.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] terms = nodePath.Split('/');
                    if (terms.Length != 0)
                    {
                        temp.name = terms[terms.Length - 1];
                    }
                    else
                    {
                        temp.name = "";
                    }
                }
                else
                {
                    temp.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string no = ex.Message;
            }

            // On a missing path the result has no name or nodePath set, so callers can tell a
            // failed lookup by checking name.
            return temp;
        }
        #endregion
    }
}
