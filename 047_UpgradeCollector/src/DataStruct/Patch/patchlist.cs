/*
 * Keeps a patch-list XML document in memory and on disk, modelling it as records in three levels:
 * MasterNode sections that hold SubNode leaves or ParentNode groups, and ParentNode groups that
 * hold SubNode leaves in turn. The constructors prepare section templates and an empty
 * XmlDocument, and assigning FilePath then loads that file or creates one holding just a
 * declaration and a root element. The Init and Add methods fill in template records, and
 * AddElementInfo and AddElementComponent write such records as new elements under the root. The
 * Modify and Delete methods find existing elements by XPath relative to the root, and the Find
 * methods rebuild records from the loaded document. Most writes save the whole document at once,
 * and most failures come back as false or as records whose name was never assigned, rather than as
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace UpgradeCollector.DataStruct.Patch
{
    /// <summary>
    /// 补丁信息XML文件
    /// </summary>
    public class PatchList
    {
        /// <summary>
        /// 主通用数据域（从PatchList.xml中读取）
        /// 文件头部分
        /// </summary>
        public MasterNode header;

        /// <summary>
        /// 介质信息
        /// 配置文件PatchList.xml中的<Sorftware>信息
        /// </summary>
        public MasterNode sorftware;

        /// <summary>
        /// 补丁信息
        /// 配置文件PatchList.xml中的<Patchs>信息
        /// </summary>
        public MasterNode patchs;

        /// <summary>
        /// 补丁文件信息
        /// 配置文件PatchList.xml中的<PatchXX>信息
        /// </summary>
        public ParentNode PatchFile;

        /// <summary>
        /// 基础信息
        /// 主要配置信息
        /// 文件头部磁盘路径:PatchList/MasterInfo
        /// </summary>
        public SubNode masterInfo;

        /// <summary>
        /// 附加信息
        /// 附加配置信息
        /// 文件头部磁盘路径:PatchList/WareInfo
        /// </summary>
        public SubNode wareInfo;

        /// <summary>
        /// 补丁信息
        /// 产品补丁信息
        /// 文件头部磁盘路径:PatchList/Patchs/PatchXX/PatchInfo
        /// </summary>
        public SubNode patchInfo;

        /// <summary>
        /// 补丁注释信息
        /// 版本发布说明信息
        /// 文件头部磁盘路径:PatchList/Patchs/PatchXX/PatchNote
        /// </summary>
        public SubNode patchNote;

        /// <summary>
        /// 文件路径
        /// </summary>
        private string filePath;
        /// <summary>
        /// XML文档
        /// </summary>
        private XmlDocument doc;

        /// <summary>
        /// 补丁文件类型
        /// </summary>
        public int type;//0为文件夹类型补丁  1为压缩包类型补丁

        /// <summary>
        /// 初始化PatchList
        /// </summary>
        public PatchList()
        {
            // InitXMLDocFile must run before any member touches doc, and FilePath does touch it.
            // The patch-file templates are not prepared here, so InitPatchFileInfo has to be
            // called before AddPatchFileInfo uses PatchFile.subNodes.
            InitComponent();

            // 初始化XML文档
            this.InitXMLDocFile();
            //初始化补丁头基础信息
            this.InitMasterInfo();
            //初始化目标软件信息
            this.InitSorftwareInfo();

        }

        /// <summary>
        /// 初始化PatchList并载入(不存在时创建)指定的补丁文件
        /// </summary>
        public PatchList(string filePath)
            : this()
        {
            // Chaining to the parameterless constructor means doc exists before this setter loads
            // or creates the file. At this point type is still 0, so a file created here always
            // gets 0 in its root type attribute.
            this.FilePath = filePath;
        }

        /// <summary>
        /// 初始化通用文件头数据域
        /// </summary>
        void InitComponent()
        {
            //初始化<Header>子元素
            this.header.subNodes = new List<SubNode>();

            //初始化<Sorftware>子元素
            this.sorftware.subNodes = new List<SubNode>();

            //初始化<Patch>子元素
            this.patchs.subNodes = new List<SubNode>();


            //初始化<Header> 元素
            this.header.nodePath = Properties.Resources.Header;
            // header, sorftware and patchs get empty subNodes and parentNodes lists so the Add
            // methods can append without null checks. name and nodePath start equal, and nodePath
            // is what AddElementInfo and AddElementComponent use as the element name.
            this.header.name = Properties.Resources.Header;//Header
            this.header.parentNodes = new List<ParentNode>();

            //初始化<PatchList>/<Sorftware> 元素
            this.sorftware.nodePath = Properties.Resources.Sorftware;
            this.sorftware.name = Properties.Resources.Sorftware;
            this.sorftware.parentNodes = new List<ParentNode>();

            //初始化<PatchList>/<Patchs> 元素
            this.patchs.nodePath = Properties.Resources.Patchs;
            this.patchs.name = Properties.Resources.Patchs;
            this.patchs.parentNodes = new List<ParentNode>();
        }

        /// <summary>
        /// 初始化<Header>/<Master> 元素
        /// </summary>
        public void InitMasterInfo()
        {
            // Both MasterInfo attributes exist from the start with empty values, so AddElementInfo
            // writes both even before real values are assigned, and ModifyAttributeInfo can later
            // overwrite them in place.
            this.masterInfo.value = Properties.Resources.MasterInfo;
            this.masterInfo.nodePath = Properties.Resources.MasterInfo_NP;
            this.masterInfo.name = Properties.Resources.MasterInfo_N;
            this.masterInfo.attribute = new Dictionary<string, string>();
            this.masterInfo.attribute.Add(Properties.Resources.MasterInfo_A_V, "");
            this.masterInfo.attribute.Add(Properties.Resources.MasterInfo_A_R, "");

        }

        /// <summary>
        /// 初始化目标软件信息节点
        /// </summary>
        public void InitSorftwareInfo()
        {
            // Unlike masterInfo, wareInfo takes its name from the same path resource as its
            // nodePath, and its single attribute is preset to a resource value instead of an empty
            // string.
            this.wareInfo.name = Properties.Resources.WareInfo_NP;
            this.wareInfo.nodePath = Properties.Resources.WareInfo_NP;
            this.wareInfo.value = "";
            this.wareInfo.attribute = new Dictionary<string, string>();
            this.wareInfo.attribute.Add(Properties.Resources.WareInfo_A, Properties.Resources.WareInfo);
        }

        /// <summary>
        /// 初始化补丁文件信息
        /// </summary>
        public void InitPatchFileInfo()
        {
            //初始化补丁文件名称
            this.PatchFile.nodePath = Properties.Resources.Patchs_NP;
            // PatchFile starts with its name equal to its nodePath, and AddPatchFileInfo later
            // appends the patch number to both.
            this.PatchFile.name = Properties.Resources.Patchs_NP;

            // New collections and unnumbered paths are set on every call. AddPatchFileInfo appends
            // num to the existing paths each time, so it should follow a fresh call to this
            // method. For example, num 3 and then 4 without re-initialising turns a path P into P3
            // and then P34, and adds PatchInfo and PatchNote to subNodes twice.
            this.PatchFile.attribute = new Dictionary<string, string>();
            this.PatchFile.subNodes = new List<SubNode>();

            this.patchInfo.nodePath = Properties.Resources.PatchInfo_NP;
            this.patchInfo.name = Properties.Resources.PatchInfo_N;
            this.patchInfo.value = "";
            this.patchInfo.attribute = new Dictionary<string, string>();
            // All six PatchInfo attributes are preset to empty strings so the written element
            // always carries the full set. Their values must be filled in before writing, or
            // changed afterwards with ModifyAttributeInfo.
            this.patchInfo.attribute.Add(Properties.Resources.PatchInfo_A_NM, "");
            this.patchInfo.attribute.Add(Properties.Resources.PatchInfo_A_DT, "");
            this.patchInfo.attribute.Add(Properties.Resources.PatchInfo_A_SZ, "");
            this.patchInfo.attribute.Add(Properties.Resources.PatchInfo_A_FL, "");
            this.patchInfo.attribute.Add(Properties.Resources.PatchInfo_A_VR, "");
            this.patchInfo.attribute.Add(Properties.Resources.PatchInfo_A_TP, "");

            this.patchNote.nodePath = Properties.Resources.PatchNote_NP;
            this.patchNote.name = Properties.Resources.PatchNote_N;
            this.patchNote.value = "";
            // PatchNote starts with empty text and no attributes.
            this.patchNote.attribute = new Dictionary<string, string>();

        }

        /// <summary>
        /// 添加[基础信息]子节点
        /// </summary>
        public void AddBaseMasterInfo()
        {
            //[基础信息]
            this.header.subNodes.Add(this.masterInfo);
        }

        /// <summary>
        /// 添加[附加信息]子节点
        /// </summary>
        public void AddSorftwareInfo()
        {
            //[附加信息] 子节点
            this.sorftware.subNodes.Add(this.wareInfo);

        }

        /// <summary>
        /// 添加[文件信息]子节点
        /// </summary>
        /// <param name="num"></param>
        public void AddPatchFileInfo(int num)
        {
            //产生的对象名
            this.PatchFile.name = this.PatchFile.name + num;

            //文件补丁全称
            this.PatchFile.nodePath = this.PatchFile.nodePath + num;

            //子元素[PatchInfo]的短节点路径
            this.patchInfo.nodePath = this.PatchFile.nodePath + this.patchInfo.nodePath;

            //PatchFile子节点添加 PatchInfo
            this.PatchFile.subNodes.Add(this.patchInfo);

            //注释节点路径
            this.patchNote.nodePath = this.PatchFile.nodePath + this.patchNote.nodePath;

            //PatchFile子节点添加 PatchNote
            this.PatchFile.subNodes.Add(this.patchNote);

        }

        /// <summary>
        /// 添加补丁
        /// </summary>
        /// <param name="patch"></param>
        public void AddPatchFile(ParentNode patch)
        {
            // Only the in-memory patchs record changes here. Nothing reaches the XML until patchs
            // is passed to AddElementComponent, which writes every ParentNode in the list in one
            // call.
            this.patchs.parentNodes.Add(patch);
        }
        /// <summary>
        /// XML文档文件路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }

            // Assigning the path touches disk at once. If the file exists it is loaded into doc,
            // and a malformed file throws out of the setter because Load is not wrapped in a try.
            // Otherwise CreateFile writes a new file. The path is stored first because CreateFile
            // saves to filePath.
            set
            {
                this.filePath = value;

                // Load replaces whatever doc held before. If the file is missing but doc already
                // holds content from an earlier assignment, CreateFile fails on appending a second
                // declaration and returns false, so no file is written.
                if (File.Exists(filePath))
                {
                    //读取XML文档
                    this.doc.Load(filePath);

                }
                else
                {
                    //创建XML文档
                    this.CreateFile();

                }
            }
        }

        /// <summary>
        /// XmlDocument类对象
        /// WEB客户端由xml文件读取的对象
        /// </summary>
        public XmlDocument Doc
        {
            get { return doc; }
            private set { doc = value; }
        }

        /// <summary>
        /// 初始化XML文档
        /// </summary>
        public void InitXMLDocFile()
        {
            // 创建XML文档对象
            this.doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file
            // references.
            this.doc.XmlResolver = null;
        }


        /// <summary>
        /// 创建XML文件
        /// </summary>
        /// <returns></returns>
        public bool CreateFile()
        {
            try
            {
                // The three declaration parts (version, encoding, standalone) come from resources.
                // The root element records the current type value, so type has to be set before
                // FilePath is assigned if a value other than 0 is wanted.
                XmlDeclaration xmldecl = this.doc.CreateXmlDeclaration(Properties.Resources.XMLDeclarationNode1,
                    Properties.Resources.XMLDeclarationNode2, Properties.Resources.XMLDeclarationNode3);
                XmlElement root = this.doc.CreateElement(Properties.Resources.RootME);
                root.SetAttribute(Properties.Resources.RootME_Version, type.ToString()); //补丁类型

                //加XML声明

                this.doc.AppendChild(xmldecl);

                //加根目录节点
                this.doc.AppendChild(root);

                // The declaration is appended before the root because XML requires it to come
                // first. Saving writes the whole document, and any failure, such as an unwritable
                // path, is caught and reported as false.
                this.doc.Save(filePath);

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;

                return false;
            }
        }

        /// <summary>
        /// 添加MasterNode子节点
        /// </summary>
        /// <param name="mnode"></param>
        /// <returns></returns>
        public bool AddElementInfo(MasterNode mnode)
        {
            try
            {
                // The MasterNode's nodePath is used as the element name as it stands, so it must
                // be a valid XML name without '/'. Otherwise CreateElement throws and the method
                // returns false without changing the file.
                XmlNode node = this.doc.CreateElement(mnode.nodePath);

                //补丁头属性信息
                //子元素插入
                if (mnode.subNodes != null)
                {
                    if (mnode.subNodes.Count > 0)
                    {
                        // Each SubNode becomes a direct child element carrying the node's value as
                        // its text and each entry of its dictionary as an attribute. A null or
                        // empty dictionary simply gives no attributes.
                        foreach (SubNode snode in mnode.subNodes)
                        {
                            
                            // Only the last path segment names the element. For example, a
                            // nodePath of Patchs/Patch3/PatchInfo yields an element named
                            // PatchInfo.
                            string nodePath = snode.nodePath;

                            //截取最后节点
                            if (nodePath.Contains('/'))
                            {
                                //获取最后的子节点
                                string[] temp = nodePath.Split('/');
                                if (temp.Length != 0)
                                {
                                    nodePath = temp[temp.Length - 1];
                                }
                                else
                                {
                                    nodePath = snode.name;
                                }

                            }

                            //子节点
                            XmlElement root = this.doc.CreateElement(nodePath);
                            //特征值
                            root.InnerText = snode.value;
                            //添加子节点属性
                            if (snode.attribute != null)
                            {
                                if (snode.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> kvp in snode.attribute)
                                    {
                                        root.SetAttribute(kvp.Key, kvp.Value);
                                    }
                                }

                            }

                            node.AppendChild(root);

                        }

                    }

                }
                // Without a file path the element is built but never attached or saved, yet the
                // method still returns true. Otherwise it is appended after any existing children
                // of the root, so writing the same record twice produces duplicate sibling
                // elements.
                if (filePath != null)
                {


                    // DocumentElement is the root that CreateFile wrote or Load read. A document
                    // without a root makes this line throw, which is caught and returned as false.
                    this.doc.DocumentElement.AppendChild(node);
                    doc.Save(filePath);


                }




                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 增加补丁等元素(子孙元素)
        /// </summary>
        /// <returns></returns>
        public bool AddElementComponent(MasterNode compt)
        {
            try
            {
                // The section element is named by compt.nodePath as it stands, as in
                // AddElementInfo. It gains one child per ParentNode, and each of those gets its
                // own SubNode children, building a section, parent, leaf tree under the root.
                XmlNode node = this.doc.CreateElement(compt.nodePath);

                //component
                //有补丁添加
                //补丁属性
                if (compt.parentNodes != null)
                {
                    if (compt.parentNodes.Count > 0)
                    {
                        foreach(ParentNode pnode in compt.parentNodes)
                        {

                            // A ParentNode path is cut to its last segment the same way, so a path
                            // built by AddPatchFileInfo names the element after the numbered
                            // patch.
                            string nodePath = pnode.nodePath;

                            //截取最后节点
                            if (nodePath.Contains('/'))
                            {
                                //获取最后的子节点
                                string[] temp = nodePath.Split('/');
                                if (temp.Length != 0)
                                {
                                    nodePath = temp[temp.Length - 1];

                                }
                                else
                                {
                                    nodePath = pnode.name;
                                }

                            }

                            XmlElement root = this.doc.CreateElement(nodePath);

                            //添加子节点属性
                            if (pnode.attribute != null)
                            {
                                if (pnode.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> kvp in pnode.attribute)
                                    {
                                        // Parent elements get attributes but no text, unlike
                                        // SubNodes, and their attributes are set before any child
                                        // is appended.
                                        root.SetAttribute(kvp.Key, kvp.Value);
                                    }
                                }

                            }

                            if (pnode.subNodes != null)
                            {
                                if (pnode.subNodes.Count > 0)
                                {
                                    foreach (SubNode snode in pnode.subNodes)
                                    {
                                        // Leaves are handled as in AddElementInfo: the last path
                                        // segment becomes the name, the value becomes the text,
                                        // and each dictionary entry becomes an attribute.
                                        string nodePathA = snode.nodePath;

                                        //截取最后节点
                                        if (nodePathA.Contains('/'))
                                        {
                                            //获取最后的子节点
                                            string[] temp = nodePathA.Split('/');
                                            if (temp.Length != 0)
                                            {
                                                nodePathA = temp[temp.Length - 1];
                                            }
                                            else
                                            {
                                                nodePathA = snode.name;
                                            }

                                        }

                                        //子节点
                                        XmlElement sron = this.doc.CreateElement(nodePathA);
                                        //特征值
                                        sron.InnerText = snode.value;
                                        //添加子节点属性
                                        if (snode.attribute != null)
                                        {
                                            if (snode.attribute.Count > 0)
                                            {
                                                foreach (KeyValuePair<string, string> kvp in snode.attribute)
                                                {
                                                    sron.SetAttribute(kvp.Key, kvp.Value);
                                                }
                                            }

                                        }

                                        root.AppendChild(sron);

                                    }

                                }

                            }


                            node.AppendChild(root);

                        }

                    }

                }

                // As in AddElementInfo, nothing is attached or saved without a file path, and the
                // result is still true.
                if (filePath != null)
                {
                    this.doc.DocumentElement.AppendChild(node);
                    doc.Save(filePath);
                }

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;

            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <returns></returns>

        public bool DeleteFile()
        {
            try
            {
                // File.Delete does not throw when the file is already gone, so that case returns
                // true. doc and filePath are left as they were, so any later write saves the file
                // again.
                File.Delete(filePath);

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }

        }


        /// <summary>
        /// 删除节点(补丁头信息,介质类型信息)
        /// </summary>
        /// <param name="mnode"></param>
        /// <returns></returns>

        public bool DeleteElementInfo(MasterNode mnode)
        {
            try
            {
                // nodePath is evaluated as an XPath relative to the root element, and only the
                // first match is removed. A path that matches nothing yields null, so the next
                // line throws and the method returns false without saving.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(mnode.nodePath);

                elementComponent.ParentNode.RemoveChild(elementComponent);

                doc.Save(filePath);

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除父节点
        /// </summary>
        /// <param name="pnode"></param>
        /// <returns></returns>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            try
            {
                // The lookup and removal work as in the MasterNode overload, and removing a parent
                // element takes its leaf children with it.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(pnode.nodePath);

                elementComponent.ParentNode.RemoveChild(elementComponent);

                doc.Save(filePath);

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除子节点
        /// </summary>
        /// <param name="snode"></param>
        /// <returns></returns>
        public bool DeleteElementInfo(SubNode snode)
        {
            try
            {
                // The match must be an element. If the XPath selects something else, such as an
                // attribute, the cast to XmlElement fails and the method returns false.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(snode.nodePath);

                elementComponent.ParentNode.RemoveChild(elementComponent);

                doc.Save(filePath);

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 修改属性信息
        /// 修改的节点存在的话
        /// </summary>
        /// <param name="subNode"></param>
        /// <returns></returns>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            try
            {


                // Setting InnerText replaces all content of the element, including any child
                // elements, with the single text value, while attributes stay untouched. A path
                // that matches nothing throws and gives false.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                elementComponent.InnerText = subNode.value;

                doc.Save(filePath);

                return true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }

        }
        /// <summary>
        /// SubNode节点属性修改
        /// </summary>
        /// <param name="subNode"></param>
        /// <returns></returns>

        public bool ModifyAttributeInfo(SubNode subNode)
        {

            //SubNode节点属性修改
            try
            {
                // SetAttribute adds missing attributes and overwrites existing ones. Attributes
                // not in the dictionary stay as they are, so nothing is ever removed here.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(subNode.nodePath);

                // If the element is missing but the dictionary is null or empty, the null
                // reference is never used, so the document is saved unchanged and the result is
                // true.
                if (subNode.attribute != null)
                {
                    if (subNode.attribute.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> kvp in subNode.attribute)
                        {
                            elementComponent.SetAttribute(kvp.Key, kvp.Value);
                        }
                    }

                }


                // The whole document is saved even when no attribute changed.
                doc.Save(filePath);
                return true;



            }
            catch
            {
                return false;
            }


        }


        /// <summary>
        /// ParentNode父节点属性修改
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>

        public bool ModifyAttributeInfo(ParentNode parentNode)
        {

            //ParentNode节点属性修改
            try
            {
                // The same rules as the SubNode overload apply, here to a parent element. Its
                // child leaves are not touched.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(parentNode.nodePath);

                if (parentNode.attribute != null)
                {
                    if (parentNode.attribute.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> kvp in parentNode.attribute)
                        {
                            elementComponent.SetAttribute(kvp.Key, kvp.Value);
                        }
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
        /// 修改基础头信息
        /// </summary>
        /// <param name="mnode"></param>
        /// <returns></returns>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            try
            {


                // A null or empty sub-node list falls through to the final false, so a section
                // without leaves never counts as modified.
                if (mnode.subNodes != null)
                {
                    if (mnode.subNodes.Count > 0)
                    {
                        int result = 0;

                        // A leaf counts only if both its text and its attributes update. A failure
                        // skips to the next leaf rather than stopping, so earlier successes stay
                        // saved, and each leaf triggers two saves of the whole file.
                        foreach (SubNode snode in mnode.subNodes)
                        {




                            //修改补丁头的值
                            if (!ModifyNodeInfo(snode))
                            {
                                continue;
                            }
                            //修改补丁的属性
                            if (!ModifyAttributeInfo(snode))
                            {
                                continue;
                            }

                            result++;
                        }

                        // The result is true only when every leaf succeeded. For example, with 3
                        // leaves where one is missing from the file, result is 2 and the method
                        // returns false, even though the other two were already written.
                        if (mnode.subNodes.Count == result)
                        {
                            return true;
                        }


                    }

                }

                return false;


            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }

        }










        /// <summary>
        /// 修改附加信息
        /// </summary>
        /// <param name="compt"></param>
        /// <returns></returns>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {



                // As in ModifyBaseNodeInfo, a null or empty parent list gives false.
                if (compt.parentNodes != null)
                {
                    if (compt.parentNodes.Count > 0)
                    {
                        int result = 0;



                        // A parent counts only if its attributes update and then each of its
                        // leaves updates both text and attributes. If the parent's attributes
                        // fail, its leaves are not tried at all.
                        foreach (ParentNode pnode in compt.parentNodes)
                        {

                            //修改父数据的属性

                            if (ModifyAttributeInfo(pnode))
                            {
                                // A parent with no leaves counts as soon as its attributes are
                                // set.
                                if (pnode.subNodes != null)
                                {
                                    if (pnode.subNodes.Count > 0)
                                    {
                                        int sresult = 0;

                                        foreach (SubNode snode in pnode.subNodes)
                                        {

                                            //修改子节点信息
                                            if (!ModifyNodeInfo(snode))
                                            {
                                                continue;
                                            }
                                            //修改子节点属性
                                            if (!ModifyAttributeInfo(snode))
                                            {
                                                continue;
                                            }

                                            sresult++;


                                        }

                                        // One failed leaf makes this continue skip result++, so
                                        // the parent is not counted, but the leaves that did
                                        // succeed stay changed on disk.
                                        if (sresult != pnode.subNodes.Count)
                                        {
                                            continue;
                                        }


                                    }

                                }

                                result++;
                            }


                        }//end foreach



                        // For example, with 2 patches where one patch's PatchNote element is
                        // missing, result ends at 1 and the method returns false.
                        if (compt.parentNodes.Count == result)
                        {
                            return true;
                        }
                    }



                }

                return false;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                return false;
            }

        }


        /// <summary>
        /// 获取子(孙)节点值(父节点由ParentNode对象读取)
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            // The record is filled step by step inside the try, so a failure keeps whatever fields
            // were already set. name is assigned last, and FindParentNodeInfo and
            // FindBaseNodesInfo treat a null name as a failed read.
            SubNode subNode = new SubNode();
            try
            {
                // nodePath is an XPath relative to the root. An invalid expression throws here,
                // and a path that matches nothing leaves elementComponent null, so the next line
                // throws; both cases end in the catch.
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(nodePath);
                // InnerText joins all descendant text, so a leaf that has child elements of its
                // own returns their text run together.
                subNode.value = elementComponent.InnerText;

                subNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection attributeCollection = elementComponent.Attributes;
                if (attributeCollection.Count > 0)
                {
                    foreach (XmlAttribute oXmlAttribute in attributeCollection)
                    {
                        // Attribute names are unique within one element, so Add cannot meet a
                        // duplicate key here.
                        subNode.attribute.Add(oXmlAttribute.Name, oXmlAttribute.Value);
                    }

                }

                subNode.nodePath = nodePath;

                // The name is the last path segment. For example, Patchs/Patch3/PatchNote gives
                // PatchNote.
                if (nodePath.Contains('/'))
                {
                    string[] arry = nodePath.Split('/');
                    if (arry.Length != 0)
                    {
                        subNode.name = arry[arry.Length - 1];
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
                string msg = ex.Message;

            }



            return subNode;
        }

        /// <summary>
        /// 获取父节点信息
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            ParentNode parentNode = new ParentNode();
            try
            {
                // A path that matches nothing leaves node null, and the ChildNodes access then
                // throws, so the record comes back with no name assigned.
                XmlNode node = this.doc.DocumentElement.SelectSingleNode(nodePath);
                parentNode.subNodes = new List<SubNode>();

                if (node.ChildNodes.Count > 0)
                {
                    foreach (XmlNode itemNode in node.ChildNodes)
                    {
                        // Each child is found again by a path rebuilt from its name rather than
                        // read directly. With several siblings of the same name, each lookup
                        // returns the first of them. A text child's name, #text, makes an invalid
                        // XPath that FindSubNodesInfo catches, and the null name that results gets
                        // the child skipped.
                        string nodePathC = nodePath + "/" + itemNode.Name;


                        SubNode itemSubNode = this.FindSubNodesInfo(nodePathC);
                        if (itemSubNode.name == null)
                        {
                            continue;
                        }

                        //排除空对象(孙对象)
                        if (itemSubNode.name == "")
                        {
                            continue;
                        }

                        //添加子节点
                        parentNode.subNodes.Add(itemSubNode);
                    }

                }

                // The parent's own attributes are read here. nodePath and name are set only after
                // all earlier reading has succeeded.
                parentNode.attribute = new Dictionary<string, string>();
                XmlAttributeCollection attributeCollection = node.Attributes;
                if (attributeCollection.Count > 0)
                {
                    foreach (XmlAttribute oXmlAttribute in attributeCollection)
                    {
                        parentNode.attribute.Add(oXmlAttribute.Name, oXmlAttribute.Value);
                    }

                }


                parentNode.nodePath = nodePath;

                // As in FindSubNodesInfo, the name is the last path segment, so a patch at
                // Patchs/Patch3 is named Patch3.
                if (nodePath.Contains('/'))
                {
                    string[] arry = nodePath.Split('/');
                    if (arry.Length != 0)
                    {
                        parentNode.name = arry[arry.Length - 1];
                    }
                    else
                    {
                        parentNode.name = "";
                    }

                }
                else
                {
                    parentNode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;

            }



            return parentNode;
        }


        /// <summary>
        /// 获取数据域 目标软件信息（产品信息）
        /// 子节点由SubNode对象读取
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            // Reads a section whose children are leaves. Only subNodes, nodePath and name are
            // filled; the section element's own attributes are not copied.
            MasterNode opmnode = new MasterNode();
            try
            {
                XmlElement elementComponent = (XmlElement)this.doc.DocumentElement.SelectSingleNode(nodePath);

                XmlElement element = (XmlElement)this.doc.DocumentElement.SelectSingleNode(nodePath);


                opmnode.subNodes = new List<SubNode>();

                // A section that is not found makes element null, and this access throws, so the
                // returned record has an empty subNodes list and no name.
                if (element.ChildNodes.Count > 0)
                {
                    foreach (XmlNode itemNode in element.ChildNodes)
                    {
                        // The child path is rebuilt and looked up again, as in FindParentNodeInfo,
                        // with the same handling of repeated names and text children.
                        string itemNodePath = nodePath + "/" + itemNode.Name;
                        SubNode subNode = this.FindSubNodesInfo(itemNodePath);

                        if (subNode.name == null)
                        {
                            continue;
                        }

                        //排除空对象(孙对象)
                        if (subNode.name == "")
                        {
                            continue;
                        }

                        opmnode.subNodes.Add(subNode);
                    }

                }

                opmnode.nodePath = nodePath;

                if (nodePath.Contains('/'))
                {
                    string[] arry = nodePath.Split('/');
                    if (arry.Length != 0)
                    {
                        opmnode.name = arry[arry.Length - 1];
                    }
                    else
                    {
                        opmnode.name = "";
                    }

                }
                else
                {
                    opmnode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;

            }



            return opmnode;
        }


        /// <summary>
        /// 获取补丁信息（子孙节点有两层）
        /// 父节点由ParentNode对象读取
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public MasterNode FindPatchNodeInfo(string nodePath)
        {
            // Reads a section two levels deep. Each child becomes a ParentNode through
            // FindParentNodeInfo, which in turn reads that child's leaves. subNodes is created but
            // stays empty, and the section's own attributes are not read.
            MasterNode patch = new MasterNode();
            try
            {
                XmlNode node = this.doc.DocumentElement.SelectSingleNode(nodePath);

                patch.subNodes = new List<SubNode>();

                patch.parentNodes = new List<ParentNode>();

                if (node.ChildNodes.Count > 0)
                {
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {


                        if (node.ChildNodes[i] == null)
                        {
                            continue;
                        }

                        // A child whose lookup fails comes back with a null name and is skipped.
                        // So does a non-element child such as text, whose #text name makes an
                        // invalid path.
                        string pNodePath = nodePath + "/" + node.ChildNodes[i].Name;

                        ParentNode parentNode = this.FindParentNodeInfo(pNodePath);

                        if (parentNode.name == null)
                        {
                            continue;
                        }

                        //排除空对象(孙对象)
                        if (parentNode.name == "")
                        {
                            continue;
                        }

                        //添加补丁节点信息
                        patch.parentNodes.Add(parentNode);

                    }

                }

                //获取补丁列表节点信息
                patch.nodePath = nodePath;

                //获取补丁列表名称
                if (nodePath.Contains('/'))
                {
                    string[] arry = nodePath.Split('/');
                    if (arry.Length != 0)
                    {
                        patch.name = arry[arry.Length - 1];
                    }
                    else
                    {
                        patch.name = "";
                    }

                }
                else
                {
                    patch.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;

            }



            // A missing section still returns a record rather than throwing. Its name is left
            // unassigned, and its lists are empty if they were created before the failure, so
            // callers have to check name to tell success from failure.
            return patch;
        }

    }
}
