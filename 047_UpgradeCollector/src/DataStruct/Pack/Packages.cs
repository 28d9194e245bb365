/*****             相关命名空间引用              *****/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
#region
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using UpgradeCollector.DataStruct.Patch;
#endregion

/// <summary>
///  补丁包内容定义命名空间
/// </summary>
namespace UpgradeCollector.DataStruct.Pack
{
    /// <summary>
    /// 封装包结构类
    /// </summary>
    public class Packages
    {
        #region 定义系统补丁包内容

        /// <summary>
        /// Top-level descriptor. InitBaseNodeObjects gives it the path "Packages/Package", and
        /// AddBaseMasterInfo adds masterInfo to its subNodes, so it is written and read with
        /// AddElementInfo and FindBaseNodesInfo.
        /// </summary>
        public MasterNode header;       // 补丁包头部信息
        /// <summary>
        /// Software descriptor with the path "Packages/Package/Software". AddSorftwareInfo places
        /// wareInfo in its subNodes list.
        /// </summary>
        public MasterNode sorftware;    // 软件信息
        /// <summary>
        /// Patch descriptor with the path "Packages/Package/Patch". Its parentNodes list collects
        /// the entries passed to AddPatchFile, which is the two-level shape that
        /// AddElementComponent writes and ModifyComptNodeInfo updates.
        /// </summary>
        public MasterNode packs;        // 补丁信息
        /// <summary>
        /// Working parent entry for one numbered pack. InitPatchFileInfo rebuilds it,
        /// AddPatchFileInfo numbers it and fills its subNodes with packInfo, noteFile and sketch,
        /// and AddPatchFile can then hand it to packs.
        /// </summary>
        public ParentNode PackFile;     // 后续包包含内容定义
        /// <summary>
        /// The SubNode fields are leaf entries. masterInfo belongs under header, wareInfo under
        /// sorftware, and packInfo, noteFile and sketch under PackFile.
        /// </summary>
        public SubNode masterInfo;      // 管理节点
        public SubNode wareInfo;        // 版本软件节点
        public SubNode packInfo;        // 系统补丁节点
        public SubNode noteFile;        // 说明文件节点
        public SubNode sketch;          // 关键字节点

        #endregion

        #region 定义硬盘软件结构信息

        /// <summary>
        /// The order matters. The node lists and paths are set up first, and Doc is created before
        /// anything can assign FilePath, whose setter loads into or saves from Doc.
        /// InitPatchFileInfo is not run here, so it must be called before AddPatchFileInfo.
        /// </summary>
        public Packages()
        {
            // 初始各对象结构
            this.InitBaseNodeObjects();
            // Doc must exist before FilePath is set, because the setter calls Doc.Load or
            // CreateFile on it.
            this.InitXMLDocFile();
            this.InitMasterInfo();
            this.InitSorftwareInfo();
        }

        // 初始各对象
        private void InitBaseNodeObjects()
        {
            // 创建头部对象
            this.header.subNodes = new List<SubNode>();
            this.header.parentNodes = new List<ParentNode>();
            // 创建软件对象
            this.sorftware.subNodes = new List<SubNode>();
            this.sorftware.parentNodes = new List<ParentNode>();
            // 创建补丁对象
            this.packs.subNodes = new List<SubNode>();
            this.packs.parentNodes = new List<ParentNode>();
            // 添加配置
            this.header.nodePath = @"Packages/Package";
            this.header.name = @"Packages";
            this.sorftware.nodePath = @"Packages/Package/Software";
            this.sorftware.name = @"Package";
            this.packs.nodePath = @"Packages/Package/Patch";
            this.packs.name = @"Patch";
        }

        // 初始管理信息节点
        public void InitMasterInfo()
        {
            // 初始化属性
            this.masterInfo.attribute = new Dictionary<string, string>();
            // 添加信息节点
            this.masterInfo.nodePath = @"";
            this.masterInfo.name = @"";
            this.masterInfo.attribute.Add("", "");
            this.masterInfo.attribute.Add("", "");
            this.masterInfo.value = Properties.Resources.MasterInfoValue;
        }

        // 初始化版本软件节点
        public void InitSorftwareInfo()
        {
            // 初始化属性
            this.wareInfo.attribute = new Dictionary<string, string>();
            // 添加信息节点
            this.wareInfo.nodePath = @"";
            this.wareInfo.name = @"";
            this.wareInfo.attribute.Add("", Properties.Resources.SoftwareVersion);
            this.wareInfo.value = "";
        }

        // 初始化数据包节点
        public void InitPatchFileInfo()
        {
            // 定义包信息节点
            this.PackFile.nodePath = @"";
            this.PackFile.name = @"";
            // AddPatchFileInfo appends to these lists and extends these paths. Resetting them here
            // therefore starts each numbered pack afresh.
            this.PackFile.subNodes = new List<SubNode>();
            this.PackFile.attribute = new Dictionary<string, string>();
            // 定义补丁包信息节点
            this.packInfo.nodePath = @"";
            this.packInfo.name = @"";
            this.packInfo.attribute = new Dictionary<string, string>();
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.attribute.Add("", "");
            this.packInfo.value = "";
            // 定义说明文件节点
            this.noteFile.nodePath = @"";
            this.noteFile.name = @"";
            this.noteFile.attribute = new Dictionary<string, string>();
            this.noteFile.attribute.Add("", "");
            this.noteFile.attribute.Add("", "");
            this.noteFile.value = "";
            // 定义关键字节点
            this.sketch.nodePath = @"";
            this.sketch.name = @"";
            this.sketch.attribute = new Dictionary<string, string>();
            this.sketch.value = "";
        }

        // 添加管理信息节点
        public void AddBaseMasterInfo()
        {
            // masterInfo is filled by InitMasterInfo, which the constructor runs, so it is ready
            // before this is called.
            this.header.subNodes.Add(this.masterInfo);
        }

        // 添加版本软件节点
        public void AddSorftwareInfo()
        {
            this.sorftware.subNodes.Add(this.wareInfo);
        }

        // 添加数据包节点
        public void AddPatchFileInfo(int num)
        {
            // 添加节点信息
            this.PackFile.nodePath = this.PackFile.nodePath + num;
            // num is appended to whatever path is current. Calling this twice without
            // InitPatchFileInfo compounds it: with a base path "F", num 1 and then num 2 give "F1"
            // and then "F12".
            this.PackFile.name = this.PackFile.name + num;
            // 添加软件版本信息节点
            this.packInfo.nodePath = this.PackFile.nodePath + this.packInfo.nodePath;
            this.PackFile.subNodes.Add(this.packInfo);
            // 添加文本说明节点
            this.noteFile.nodePath = this.PackFile.nodePath + this.noteFile.nodePath;
            this.PackFile.subNodes.Add(this.noteFile);
            // 添加摘要信息节点
            this.sketch.nodePath = this.PackFile.nodePath + this.sketch.nodePath;
            this.PackFile.subNodes.Add(this.sketch);
        }

        // 添加补丁包节点
        public void AddPatchFile(ParentNode pack)
        {
            // Once added here, the entry is written under the Patch element when
            // AddElementComponent is given packs.
            this.packs.parentNodes.Add(pack);
        }

        #endregion

        #region 定义patch.xml读写操作，封装压缩包结构节点操作

        /// <summary>
        /// 获取设置文件路径对象名称
        /// </summary>
        public string FilePath
        {
            get
            {
                return filePath;
            }

            // The type field should be set before this setter runs, because creating a new file
            // writes type into the root element's Type attribute.
            set
            {
                this.filePath = value;
                // 添加验证文件是否存在功能
                if (File.Exists(this.filePath))
                {
                    // Load replaces everything Doc held with the file's contents.
                    this.Doc.Load(this.filePath);
                }
                else
                {
                    // The result of CreateFile is ignored. If it fails, filePath stays set while
                    // the file may not exist on disk.
                    this.CreateFile();
                }
            }
        }

        /// <summary>
        /// This stays null until FilePath is set. The Add methods then build elements without
        /// attaching or saving them. The Delete and Modify methods pass it to Doc.Save, whose
        /// failure is reported as false.
        /// </summary>
        private string filePath;  // 保存我的文件路径

        /// <summary>
        /// CreateFile writes this value as the Type attribute of the root Package element.
        /// </summary>
        public int type;          // 补丁包类型

        /// <summary>
        /// 文档读写对象
        /// </summary>
        public XmlDocument Doc
        {
            get;
            private set;
        }

        /// <summary>
        /// 初始类库对象
        /// </summary>
        public void InitXMLDocFile()
        {
            // 声明文档对象
            this.Doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that a file
            // refers to.
            this.Doc.XmlResolver = null;
        }

        /// <summary>
        /// 创建XML文件系统
        /// </summary>
        public bool CreateFile()
        {
            try
            {
                XmlElement root;
                // Save(string) writes the file in the encoding that this declaration names,
                // gb2312.
                XmlDeclaration dec = this.Doc.CreateXmlDeclaration(@"1.0", @"gb2312", null);
                // A document can hold only one declaration and one root element. Calling
                // CreateFile again on the same Doc therefore throws at one of these appends and
                // returns false.
                this.Doc.AppendChild(dec);

                root = this.Doc.CreateElement(@"Package");
                root.SetAttribute(@"Type", this.type.ToString());
                this.Doc.AppendChild(root);

                // Save writes to filePath. If filePath is null or the path cannot be written, the
                // exception turns into a false result.
                this.Doc.Save(this.filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 添加节点数据（须先初始化对象数据）
        /// </summary>
        public bool AddElementInfo(MasterNode mnode)
        {
            // 验证输入数据
            try
            {
                // 获取通行文档结构
                XmlNode mn = this.Doc.CreateElement(mnode.nodePath.Substring(mnode.nodePath.LastIndexOf('/') + 1));

                // 视节点中的数据而定
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    // Each subnode becomes one child element. Its text comes from value and its
                    // attributes from the attribute dictionary, and the children are appended in
                    // list order.
                    foreach (SubNode sn in mnode.subNodes)
                    {
                        // 定义临时节点
                        XmlElement el;

                        // 截取xml节点名称
                        string mName = sn.nodePath;
                        // The element name is the last slash segment of the path, so
                        // "Packages/Package/Software" yields "Software". A path with no slash is
                        // used whole as the name.
                        if (mName.Contains('/'))
                        {
                            string[] tName = mName.Split('/');
                            if (tName.Length > 0)
                            {
                                mName = tName[tName.Length - 1];
                            }
                            else
                            {
                                mName = sn.name;
                            }
                        }
                        // CreateElement throws on a name that is not a valid XML name. The catch
                        // then returns false, and nothing is attached.
                        el = this.Doc.CreateElement(mName);
                        // 处理节点中“文本信息”相关内容
                        el.InnerText = sn.value;
                        // 处理节点中“属性信息”相关内容
                        if (sn.attribute != null && sn.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> kvp in sn.attribute)
                            {
                                // SetAttribute overwrites an attribute of the same name, so the
                                // last value for a key wins.
                                el.SetAttribute(kvp.Key, kvp.Value);
                            }
                        }
                        // 将该节点添加到父节点向下
                        mn.AppendChild(el);
                    }
                }

                // Without a file path, the built element is simply dropped, and the method still
                // returns true.
                if (this.filePath != null)
                {
                    // 附加该节点到doc节点之下
                    this.GetPathParent(mnode.nodePath).AppendChild(mn);
                    // 保存xml文档
                    this.Doc.Save(this.filePath);
                }

                // The element is appended rather than merged. Calling this twice with the same
                // descriptor leaves two sibling elements of the same name.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The element named by the last segment of a slash path goes under the elements its
        /// leading segments name, created when missing, so it sits at the path the Find methods read.
        /// </summary>
        private XmlNode GetPathParent(string nodePath)
        {
            // Walking starts at the root element. A Doc with nothing loaded has no root, and the
            // resulting exception is caught by the calling Add method.
            XmlNode parent = this.Doc.DocumentElement;
            // For "Packages/Package/Patch", the loop visits "Packages" and then "Package" and
            // returns the latter, under which Patch is appended.
            string[] names = nodePath.Split('/');
            // The last segment is excluded, because the caller creates and appends that element
            // itself.
            for (int i = 0; i < names.Length - 1; i++)
            {
                // SelectSingleNode returns the first matching child, so when duplicates exist the
                // walk always descends into the earliest one. A missing segment is created and
                // appended, and descent continues into it.
                parent = parent.SelectSingleNode(names[i]) ?? parent.AppendChild(this.Doc.CreateElement(names[i]));
            }
            return parent;
        }

        /// <summary>
        ///  添加软件构件信息（须先初始化对象数据）
        /// </summary>
        public bool AddElementComponent(MasterNode compt)
        {
            // 验证输入数据
            try
            {
                // 获取通行文档结构
                XmlNode mn = this.Doc.CreateElement(compt.nodePath.Substring(compt.nodePath.LastIndexOf('/') + 1));

                // 视节点中的数据而定
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    // Each ParentNode becomes an element carrying its attributes and one child
                    // element per SubNode. This two-level shape is what FindPatchNodeInfo reads
                    // back.
                    foreach (ParentNode pn in compt.parentNodes)
                    {
                        // 定义临时节点
                        XmlElement el;

                        // 截取xml节点名称
                        string mName = pn.nodePath;
                        // Names are derived the same way as in AddElementInfo. The last slash
                        // segment is used, or the whole path when there is no slash.
                        if (mName.Contains('/'))
                        {
                            string[] tName = mName.Split('/');
                            if (tName.Length > 0)
                            {
                                mName = tName[tName.Length - 1];
                            }
                            else
                            {
                                mName = pn.name;
                            }
                        }
                        // The attributes are set before the children are appended, but the XML
                        // result is the same in either order.
                        el = this.Doc.CreateElement(mName);

                        // 处理节点中“属性信息”相关内容
                        if (pn.attribute != null && pn.attribute.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> kvp in pn.attribute)
                            {
                                el.SetAttribute(kvp.Key, kvp.Value);
                            }
                        }

                        // 处理节点中“节点信息”相关内容
                        if (pn.subNodes != null && pn.subNodes.Count > 0)
                        {
                            // Subnode text and attributes are applied exactly as in
                            // AddElementInfo, one level deeper.
                            foreach (SubNode sn in pn.subNodes)
                            {
                                // 定义临时节点
                                XmlElement @in;

                                // 截取xml节点名称
                                string nName = sn.nodePath;
                                if (nName.Contains('/'))
                                {
                                    string[] tName = nName.Split('/');
                                    if (tName.Length > 0)
                                    {
                                        nName = tName[tName.Length - 1];
                                    }
                                    else
                                    {
                                        nName = sn.name;
                                    }
                                }
                                // An invalid name throws here and aborts the whole call with
                                // false, before anything is attached or saved.
                                @in = this.Doc.CreateElement(nName);

                                // 处理节点中“文本信息”相关内容
                                @in.InnerText = sn.value;

                                // 处理节点中“属性信息”相关内容
                                if (sn.attribute != null && sn.attribute.Count > 0)
                                {
                                    foreach (KeyValuePair<string, string> kvp in sn.attribute)
                                    {
                                        @in.SetAttribute(kvp.Key, kvp.Value);
                                    }
                                }

                                // 将该节点添加到父节点向下
                                el.AppendChild(@in);
                            }
                        }

                        // 将该节点添加到父节点向下
                        mn.AppendChild(el);
                    }
                }

                // As in AddElementInfo, a null filePath leaves the tree unattached and unsaved but
                // still returns true.
                if (this.filePath != null)
                {
                    // 附加该节点到doc节点之下
                    this.GetPathParent(compt.nodePath).AppendChild(mn);
                    // 保存xml文档
                    this.Doc.Save(this.filePath);
                }

                return true;
            }
            catch (Exception)
            {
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
                // File.Delete does not throw when the file is absent, so a missing file still
                // returns true. A null path throws and returns false. Doc keeps its in-memory
                // content either way.
                File.Delete(this.filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除节点结构.
        /// </summary>
        /// <param name="mnode">Modify a node.</param>
        public bool DeleteElementInfo(MasterNode mnode)
        {
            try
            {
                // Only the first element matching the path is removed. A path with no match gives
                // null and ends in false. The document is then saved to filePath.
                XmlElement el = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(mnode.nodePath);
                el.ParentNode.RemoveChild(el);
                this.Doc.Save(this.filePath);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除节点结构.
        /// </summary>
        /// <param name="pnode">Modify a node.</param>
        public bool DeleteElementInfo(ParentNode pnode)
        {
            try
            {
                // Same as the MasterNode overload, using the parent entry's path.
                XmlElement el = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(pnode.nodePath);
                el.ParentNode.RemoveChild(el);
                this.Doc.Save(this.filePath);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除节点结构.
        /// </summary>
        /// <param name="snode">Modify a node.</param>
        public bool DeleteElementInfo(SubNode snode)
        {
            try
            {
                // Same as the other overloads, using the leaf entry's path. A node that is not an
                // element fails the cast and returns false.
                XmlElement el = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(snode.nodePath);

                el.ParentNode.RemoveChild(el);
                this.Doc.Save(this.filePath);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 修改节点信息结构.
        /// </summary>
        /// <param name="subNode">Modify a node.</param>
        public bool ModifyNodeInfo(SubNode subNode)
        {
            try
            {
                // 获取该节点，完成内容修改
                XmlNode el = this.Doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                // Setting InnerText replaces all of the element's children with one text node, so
                // any nested elements are lost.
                el.InnerText = subNode.value;

                // 保存文档对象
                this.Doc.Save(this.filePath);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 修改节点属性结构.
        /// </summary>
        /// <param name="subNode">Modify a node.</param>
        public bool ModifyAttributeInfo(SubNode subNode)
        {
            try
            {
                // 获取该节点，完成内容修改
                XmlElement el = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(subNode.nodePath);
                // Only the listed attributes are set or overwritten. Attributes absent from the
                // dictionary stay on the element. An empty dictionary still saves and returns
                // true.
                if (subNode.attribute != null && subNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvp in subNode.attribute)
                    {
                        el.SetAttribute(kvp.Key, kvp.Value);
                    }
                }

                // 保存文档对象
                this.Doc.Save(this.filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改节点属性结构.
        /// </summary>
        /// <param name="parentNode">Modify a node.</param>
        public bool ModifyAttributeInfo(ParentNode parentNode)
        {
            try
            {
                // 获取该节点，完成内容修改
                XmlElement el = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(parentNode.nodePath);
                // This is the same rule as the SubNode overload. It touches attributes only and
                // never the parent's children.
                if (parentNode.attribute != null && parentNode.attribute.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kvp in parentNode.attribute)
                    {
                        el.SetAttribute(kvp.Key, kvp.Value);
                    }
                }

                // 保存文档对象
                this.Doc.Save(this.filePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改基本节点信息.
        /// </summary>
        /// <param name="mnode">Modify a node.</param>
        public bool ModifyBaseNodeInfo(MasterNode mnode)
        {
            try
            {
                // A null or empty subnode list returns false even though nothing failed.
                if (mnode.subNodes != null && mnode.subNodes.Count > 0)
                {
                    // This counts subnodes whose text and attributes were both written. With 3
                    // subnodes where the second path is missing, the count ends at 2 and the
                    // result is false.
                    int updatedCount = 0;
                    foreach (SubNode sn in mnode.subNodes)
                    {
                        // 修改节点
                        if (this.ModifyNodeInfo(sn) == false)
                        {
                            // A failed subnode is skipped and the rest are still processed.
                            // Changes already saved are not undone, so a false result can follow
                            // partial updates.
                            continue;
                        }

                        // 修改节点属性
                        if (this.ModifyAttributeInfo(sn) == false)
                        {
                            // The text change from ModifyNodeInfo has already been saved even if
                            // the attribute step fails here.
                            continue;
                        }

                        updatedCount++;
                    }

                    // True is returned only when every subnode succeeded on both steps.
                    if (mnode.subNodes.Count == updatedCount)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 修改软件构件信息.
        /// </summary>
        /// <param name="compt">Modify a node.</param>
        public bool ModifyComptNodeInfo(MasterNode compt)
        {
            try
            {
                if (compt.parentNodes != null && compt.parentNodes.Count > 0)
                {
                    int updatedParentCount = 0;
                    foreach (ParentNode pn in compt.parentNodes)
                    {
                        // 修改父节点属性
                        if (this.ModifyAttributeInfo(pn) == false)
                        {
                            // A parent whose attributes fail is skipped along with all of its
                            // children.
                            continue;
                        }

                        // 修改相关子节点
                        int updatedChildCount = 0;
                        // Children are updated independently of one another. A failing child does
                        // not stop its siblings, and earlier saves remain.
                        if (pn.subNodes != null && pn.subNodes.Count > 0)
                        {
                            foreach (SubNode sn in pn.subNodes)
                            {
                                // 修改节点
                                if (this.ModifyNodeInfo(sn) == false)
                                {
                                    continue;
                                }

                                // 修改子节点属性
                                if (this.ModifyAttributeInfo(sn))
                                {
                                    updatedChildCount++;
                                }
                            }
                        }

                        // A parent counts as updated only when all its children succeeded. A
                        // parent with no subnodes compares 0 with 0, so it counts once its
                        // attributes succeed.
                        if ((pn.subNodes == null ? 0 : pn.subNodes.Count) != updatedChildCount)
                        {
                            continue;
                        }

                        updatedParentCount++;
                    }

                    // True requires every parent, and every child under it, to succeed. A null or
                    // empty parentNodes list returns false.
                    if (compt.parentNodes.Count == updatedParentCount)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 查找子节点信息([节点名称保存在文件属性当中])
        /// </summary>
        /// <param name="nodePath">查找的节点</param>
        public SubNode FindSubNodesInfo(string nodePath)
        {
            // The lookup is relative to the root element. On any failure this object is returned
            // with whatever was filled before the failing step, and name is assigned last. Callers
            // therefore test name to tell a hit from a miss.
            SubNode subNode = new SubNode();
            try
            {
                // 获取该节点
                XmlElement el = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(nodePath);

                // 获取该子节点文本
                subNode.value = el.InnerText;

                // 初始化属性结构
                subNode.attribute = new Dictionary<string, string>();

                // 读取该子节点属性
                XmlAttributeCollection xac = el.Attributes;

                if (xac.Count > 0)
                {
                    // Attribute names are unique within an XML element, so these Add calls cannot
                    // meet a duplicate key.
                    foreach (XmlNode xn in xac)
                    {
                        // 读取相关属性名称与属性的值
                        subNode.attribute.Add(xn.Name, xn.Value);
                    }
                }

                // 读取节点名称
                subNode.nodePath = nodePath;
                // The name is the last slash segment of the path, so "Packages/Package/Software"
                // gives "Software". A path with no slash is used as the name.
                if (nodePath.Contains('/'))
                {
                    string[] strName = nodePath.Split('/');
                    if (strName.Length > 0)
                    {
                        subNode.name = strName[strName.Length - 1];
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

                // Only the first element matching the path is read. Same-named siblings cannot be
                // told apart.
                return subNode;
            }
            catch (Exception)
            {
                return subNode;
            }
        }

        /// <summary>
        /// 查找父节点信息([节点名称保存在路径当中])
        /// </summary>
        /// <param name="nodePath">查找的节点</param>
        public ParentNode FindParentNodeInfo(string nodePath)
        {
            // On a missing path, xn is null and the catch returns this object with an empty
            // subNodes list and no name set. FindPatchNodeInfo uses the name to skip such entries.
            ParentNode parentNode = new ParentNode();
            try
            {
                // 如果文件存在
                XmlNode xn = this.Doc.DocumentElement.SelectSingleNode(nodePath);

                // 定义子节点相关内容
                parentNode.subNodes = new List<SubNode>();

                // 读取目录文件
                if (xn.ChildNodes.Count > 0)
                {
                    // Each child is re-found by the path "nodePath/childName". With two <File>
                    // children, both paths select the first one, so its data is read twice.
                    foreach (XmlNode xmlnode in xn.ChildNodes)
                    {
                        // 存在子节点
                        string subpath = nodePath + @"/" + xmlnode.Name;

                        // A text child is named "#text", so its lookup path fails inside
                        // FindSubNodesInfo. The result comes back with no name and is filtered out
                        // below.
                        SubNode sNode = this.FindSubNodesInfo(subpath);

                        // 验证是否有效
                        if (sNode.name == "")
                        {
                            // Together with the null check that follows, this keeps only children
                            // whose lookup reached the point of setting a name.
                            continue;
                        }

                        if (sNode.name != null)
                        {
                            // 保存子节点
                            parentNode.subNodes.Add(sNode);
                        }
                    }
                }

                // 读取相关属性
                parentNode.attribute = new Dictionary<string, string>();
                // Attributes are read from the parent element itself, separately from its
                // children's attributes.
                XmlAttributeCollection xac = xn.Attributes;
                if (xac.Count > 0)
                {
                    foreach (XmlNode xmlnode in xac)
                    {
                        // 读取相关属性名称与属性的值
                        parentNode.attribute.Add(xmlnode.Name, xmlnode.Value);
                    }
                }

                // 读取节点名称
                parentNode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] strName = nodePath.Split('/');
                    if (strName.Length > 0)
                    {
                        parentNode.name = strName[strName.Length - 1];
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

                // The name follows the same last-segment rule used by FindSubNodesInfo.
                return parentNode;
            }
            catch (Exception)
            {
                return parentNode;
            }
        }

        /// <summary>
        /// 查找子节点信息([节点名称保存在路径当中])
        /// </summary>
        /// <param name="nodePath">查找的节点</param>
        public MasterNode FindBaseNodesInfo(string nodePath)
        {
            // Only subNodes are filled, one per child element, which matches the shape that
            // AddElementInfo writes. A missing path leaves the object unnamed with an empty list,
            // through the catch.
            MasterNode masterNode = new MasterNode();
            try
            {
                // 如果文件存在
                XmlElement xn = (XmlElement)this.Doc.DocumentElement.SelectSingleNode(nodePath);
                this.Doc.DocumentElement.SelectSingleNode(nodePath);

                // 定义子节点相关内容
                masterNode.subNodes = new List<SubNode>();

                // 读取目录文件
                if (xn.ChildNodes.Count > 0)
                {
                    string spath;
                    SubNode subpath;
                    // Children are re-found by name, so same-named siblings all read the first
                    // match, as in FindParentNodeInfo.
                    foreach (XmlNode xmlnode in xn.ChildNodes)
                    {
                        // 存在子节点
                        spath = nodePath + @"/" + xmlnode.Name;

                        subpath = this.FindSubNodesInfo(spath);

                        // 验证是否有效
                        if (subpath.name == null || subpath.name == "")
                        {
                            // A child whose lookup failed before its name was set is skipped.
                            continue;
                        }

                        // 保存子节点
                        masterNode.subNodes.Add(subpath);
                    }
                }

                // 读取节点名称
                masterNode.nodePath = nodePath;
                // This is the same last-segment naming rule as the other Find methods.
                if (nodePath.Contains('/'))
                {
                    string[] strName = nodePath.Split('/');
                    if (strName.Length > 0)
                    {
                        masterNode.name = strName[strName.Length - 1];
                    }
                    else
                    {
                        masterNode.name = "";
                    }
                }
                else
                {
                    masterNode.name = nodePath;
                }

                return masterNode;
            }
            catch (Exception)
            {
                return masterNode;
            }
        }

        /// <summary>
        /// 查找节点信息
        /// </summary>
        /// <param name="nodePath">查找的节点</param>
        public MasterNode FindPatchNodeInfo(string nodePath)
        {
            // This reads the two-level shape written by AddElementComponent. Each child becomes a
            // ParentNode holding its own children, while subNodes stays empty.
            MasterNode pn = new MasterNode();
            string[] tmpName;
            try
            {
                // 如果文件存在
                XmlNode xn = this.Doc.DocumentElement.SelectSingleNode(nodePath);

                // 定义子节点相关内容
                pn.subNodes = new List<SubNode>();
                // Both lists are created before the lookup. A missing path therefore still returns
                // empty lists, but no name.
                pn.parentNodes = new List<ParentNode>();

                // 获取父节点的子节点
                if (xn.ChildNodes.Count > 0)
                {
                    // This covers the same ground as the foreach loops elsewhere, but indexes
                    // ChildNodes directly.
                    for (int i = 0; i < xn.ChildNodes.Count; i++)
                    {
                        if (xn.ChildNodes[i] != null)
                        {
                            string subnode = nodePath + @"/" + xn.ChildNodes[i].Name;
                            // Each child path is resolved again with SelectSingleNode, so
                            // duplicate child names all map to the first such child.
                            ParentNode parentNode = this.FindParentNodeInfo(subnode);

                            // 验证是否有效
                            if (parentNode.name != "" && parentNode.name != null)
                            {
                                // Only children with a name are kept. That excludes lookups that
                                // failed, including text children.
                                pn.parentNodes.Add(parentNode);
                            }
                        }
                    }
                }

                // 读取节点名称
                pn.nodePath = nodePath;

                // 验证路径是否包含节点名称
                if (nodePath.Contains(@"/") == true)
                {
                    tmpName = nodePath.Split('/');
                    if (tmpName.Length > 0)
                    {
                        pn.name = tmpName[tmpName.Length - 1];
                    }
                    else
                    {
                        pn.name = "";
                    }
                }
                else
                {
                    pn.name = nodePath;
                }

                // The name comes from the last slash segment of nodePath, or from the whole path
                // when it contains no slash.
                return pn;
            }
            catch (Exception)
            {
                // On failure, the caller gets the partly filled result, which can be recognised by
                // its missing name.
                return pn;
            }
        }

        #endregion
    }
}
