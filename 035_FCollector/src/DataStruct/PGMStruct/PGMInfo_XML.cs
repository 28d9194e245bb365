/*
 * Keeps an XML document of PGM records in memory and mirrors it to a file. Assigning FilePath
 * either loads an existing file or builds a new one with a PGMFile root carrying the type value.
 * Add methods turn PGMNode, PGMLineNode and SubPGMNode objects into elements under that root,
 * Modify methods rewrite text and attributes at a location, and Find methods read elements back
 * into those same objects. Every path is an XPath expression evaluated from the root element, so
 * "Pipe1/Diameter" means PGMFile/Pipe1/Diameter. All methods share m_Doc and most save it to
 * m_Path after each change; errors are caught, written to the console and reported as false or as
 * a partly filled result object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;

namespace FCollector.DataStruct.PGMStruct
{
    /// <summary>
    /// Set type before FilePath so that a newly created file gets the right root attribute. Set
    /// FilePath before any other call, because the edit and find methods use DocumentElement, which
    /// is null until a file is loaded or created; a null root ends in false or in an unfilled
    /// result.
    /// </summary>
    public class PGMInfo_XML
    {
        //文件存储路径
        private string m_Path;
        /// <summary>
        /// One document shared by all methods; the FilePath setter reloads or clears it in place
        /// rather than creating a new one.
        /// </summary>
        private XmlDocument m_Doc;
        /// <summary>
        /// Written into the root's type attribute only when CreateFile runs; changing it later does
        /// not alter an already loaded document.
        /// </summary>
        public int type;
        public string FilePath { 
           [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Path; } 
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Stored before loading so that CreateFile, called below, saves to this new
                // location.
                m_Path = value;
                if (File.Exists(m_Path))
                {
                    // Load replaces the whole content of m_Doc with the file's tree.
                    m_Doc.Load(m_Path);
                }
                else
                {
                    // Clearing comes first because CreateFile appends a declaration and a root,
                    // and an XmlDocument accepts only one root element; without this, switching
                    // from a loaded file to a new path would make CreateFile fail.
                    m_Doc.RemoveAll();
                    CreateFile();
                }
            }
        }
        /// <summary>
        /// Exposes the live document, so edits made through it reach disk only when one of the
        /// saving methods runs next.
        /// </summary>
        public XmlDocument Doc
        { 
              [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Doc; }
              [MethodImpl(MethodImplOptions.NoInlining)]
             private set { m_Doc = value; } 
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PGMInfo_XML()
        {
            m_Doc = new XmlDocument();
        }

        //初始化文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateFile()
        {
            try
            {
                // Expects an empty document; on one that already has a root, AppendChild throws
                // and the method returns false.
                XmlDeclaration dec = m_Doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                m_Doc.AppendChild(dec);
                XmlElement xmlElem = m_Doc.CreateElement("PGMFile");
                // For example, type 3 gives <PGMFile type="3"/> as the root.
                xmlElem.SetAttribute("type",type.ToString());
                m_Doc.AppendChild(xmlElem);
                m_Doc.Save(m_Path);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }

        //为某个节点增加公共属性节点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddSubPGMNode(SubPGMNode subPGMNode, string parentPath)
        {
            try
            {
                // parentPath is relative to the root, and only the first matching node receives
                // the new child.
                XmlNode ParentNode = m_Doc.DocumentElement.SelectSingleNode(parentPath);
                
                if (ParentNode == null)
                {
                    
                    Console.WriteLine("找不到要添加属性的节点" + parentPath);
                    return false;
                }

                // Element name: an explicit name wins, otherwise the last segment of nodePath,
                // e.g. "Pipe1/Diameter" gives "Diameter". If name is empty and nodePath has no
                // slash, the name stays empty, CreateElement throws and the call returns false.
                string name = subPGMNode.name;
                //没有name时，取nodePath的最后一级
                if (string.IsNullOrEmpty(name) && subPGMNode.nodePath.Contains('/'))
                {
                    string[] nameArray = subPGMNode.nodePath.Split('/');
                    name = nameArray[nameArray.Length - 1];
                }
                XmlElement ele = m_Doc.CreateElement(name);
                ele.InnerText = subPGMNode.value;
                // A null attribute dictionary is simply skipped here, unlike in the other add
                // methods.
                if (subPGMNode.attribute != null && subPGMNode.attribute.Count>0)
                {
                    foreach (var att in subPGMNode.attribute)
                    {
                        ele.SetAttribute(att.Key, att.Value);
                    }

                }
                ParentNode.AppendChild(ele);
                // With no path set the element stays in memory only and is written by the next
                // call that saves.
                if(m_Path!=null)
                {
                    m_Doc.Save(m_Path);
                }
                return true;
                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }
       

        //增加一个元素信息节点（相当于节点信息）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddElementInfo(PGMNode pgmnode)
        {
            try
            {
                // The record becomes a direct child of the root named after nodePath, so nodePath
                // must be a single valid element name such as "Pipe1"; a value with a slash makes
                // CreateElement throw and the method return false.
                XmlNode node = m_Doc.CreateElement(pgmnode.nodePath);
                //是一个元素
                if (pgmnode.subPGMNodes.Count > 0)
                {
                    foreach (var sub in pgmnode.subPGMNodes)
                    {
                        // Child tag is the last segment of the sub's nodePath, or the whole
                        // nodePath when it has no slash; "Pipe1/Material" becomes <Material>.
                        string tag = sub.nodePath;
                        if (sub.nodePath.Contains('/'))
                        {
                            string[] tagArray = sub.nodePath.Split('/');
                            if (tagArray.Length != 0)
                            {
                                tag = tagArray[tagArray.Length - 1];
                            }
                            else
                            {
                                tag = sub.name;
                            }
                        }
                        XmlElement xmlSub = m_Doc.CreateElement(tag);
                        xmlSub.InnerText = sub.value;
                        // Here attribute must be non-null; a null dictionary throws and the whole
                        // call returns false.
                        if (sub.attribute.Count > 0)
                        {
                            foreach (var kv in sub.attribute)
                            {
                                xmlSub.SetAttribute(kv.Key, kv.Value);
                            }
                        }
                        node.AppendChild(xmlSub);
                    }
                }
               
                // The element is attached and saved only when a path is set; with no path it is
                // built, left unattached, and true is still returned.
                if (m_Path != null)
                {
                    // Records are appended as siblings, so a second call with the same nodePath
                    // adds another element of that name instead of replacing the first.
                    m_Doc.DocumentElement.AppendChild(node);
                    m_Doc.Save(m_Path);
                }
                
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        //增加一个元素线信息节点（相当于节点线加节点信息）
        public bool AddElementLines(PGMNode linesnode)
        {

            try
            {
                // Builds three levels: this element under the root, one child per line node, and
                // under each line one grandchild per sub node, e.g. PGMFile/Lines1/L1/Diameter.
                XmlNode node = m_Doc.CreateElement(linesnode.nodePath);
                if (linesnode.lineNodes.Count > 0)
                {
                    foreach (var kv in linesnode.lineNodes)
                    {
                        // Line tags follow the same last-segment rule as the sub-node tags below.
                        string linetag = kv.nodePath;
                        if (kv.nodePath.Contains('/'))
                        {
                            string[] tagArray = kv.nodePath.Split('/');
                            if (tagArray.Length != 0)
                            {
                                linetag = tagArray[tagArray.Length - 1];
                            }
                            else
                            {
                                linetag = kv.name;
                            }
                        }
                        // Line elements get attributes only; their content is the sub-node
                        // children appended next.
                        XmlElement linexml = m_Doc.CreateElement(linetag);
                        if (kv.attribute.Count > 0)
                        {
                            foreach (var att in kv.attribute)
                            {
                                linexml.SetAttribute(att.Key, att.Value);
                            }
                        }
                        if (kv.subPGMNodes.Count > 0)
                        {
                            foreach (SubPGMNode subnode in kv.subPGMNodes)
                            {
                                string tag = subnode.nodePath;
                                if (subnode.nodePath.Contains('/'))
                                {
                                    string[] tagArray = subnode.nodePath.Split('/');
                                    if (tagArray.Length != 0)
                                    {
                                        tag = tagArray[tagArray.Length - 1];
                                    }
                                    else
                                    {
                                        tag = subnode.name;
                                    }
                                }
                                XmlElement xmlSub = m_Doc.CreateElement(tag);
                                xmlSub.InnerText = subnode.value;
                                if (subnode.attribute.Count > 0)
                                {
                                    foreach (var att in subnode.attribute)
                                    {
                                        xmlSub.SetAttribute(att.Key, att.Value);
                                    }
                                }
                                linexml.AppendChild(xmlSub);
                            }
                        }
                        node.AppendChild(linexml);
                    }
                }
                
                // Same rule as AddElementInfo: without a path nothing is attached, yet true is
                // returned.
                if (m_Path != null)
                {
                    m_Doc.DocumentElement.AppendChild(node);
                    m_Doc.Save(m_Path);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        //删除文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteFile()
        {
            try
            {
                // Only the file on disk is removed; m_Doc keeps its content, and any later save
                // writes it back.
                File.Delete(m_Path);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        
        
        //删除某个元素节点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteElementInfo(PGMNode pgmnode)
        {
            try
            {
                // Only the first match is removed; if the match is not an element the cast throws
                // and false is returned.
                XmlElement node = (XmlElement)m_Doc.DocumentElement.SelectSingleNode(pgmnode.nodePath);
                if (node != null)
                {
                    node.ParentNode.RemoveChild(node);//删除子节点
                }
                // Saves and returns true whether or not a match was found, so true does not mean
                // anything was deleted.
                m_Doc.Save(m_Path);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        //修改某个节点值：具体某个节点地址（如果存在就修改值）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ModifyNodeInfo(SubPGMNode subPGMNode)
        {
            try
            {
               
                // InnerText replaces every child of the matched node with one text node, so aiming
                // this at a record element such as "Pipe1" would wipe its sub-elements.
                XmlNode node = m_Doc.DocumentElement.SelectSingleNode(subPGMNode.nodePath);
                if (node != null)
                {
                    node.InnerText = subPGMNode.value;
                }
                // Also true when the path matched nothing.
                m_Doc.Save(m_Path);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

        }

        //修改一个具体的管线信息（如果存在就修改最后一级目录值及属性）
        public bool ModifyNodeInfo(PGMNode pgmNode)
        {
            try
            {
                // Each sub node is written in two steps, value then attributes, each step saving
                // the file. Returns true only when the list is non-empty and every step succeeded;
                // an empty list gives false. Because the single-node overloads report true for
                // paths that match nothing, missing elements still count as success.
                if (pgmNode.subPGMNodes.Count > 0)
                {
                    int count = 0;
                    foreach (var sub in pgmNode.subPGMNodes)
                    {
                        if (ModifyNodeInfo(sub))
                        {
                            if (ModifyAttributeInfo(sub))
                            {
                                count++;
                            }
                        }
                    }
                    if (pgmNode.subPGMNodes.Count == count)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        //修改一个具体的线信息（如果存在就修改最后一级目录值及属性）
        public bool ModifyNodeInfo(PGMLineNode pgmLineNode)
        {
            try
            {
                // Counts like the PGMNode overload, but the line's own attributes are re-applied
                // inside the loop, once per sub node: three sub nodes mean three identical
                // attribute passes on the line element. If the line has attributes and its path
                // matches nothing, that pass fails, no sub is counted and the result is false,
                // although the sub values are already saved.
                if (pgmLineNode.subPGMNodes.Count > 0)
                {
                    int count = 0;
                    foreach (var sub in pgmLineNode.subPGMNodes)
                    {
                        if (ModifyNodeInfo(sub))
                        {
                            if (ModifyAttributeInfo(sub))
                            {
                                if (ModifyAttributeInfo(pgmLineNode))
                                {
                                    count++;
                                }
                            }

                        }
                    }
                    if (pgmLineNode.subPGMNodes.Count == count)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        //修改一个节点的属性信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ModifyAttributeInfo(SubPGMNode subPGMNode)
        {
            try
            {
                // Attributes not named in the dictionary stay, and matching names are overwritten.
                // When nothing matches or the dictionary is empty, the document is still saved and
                // true returned. The bare catch reports failures, such as a non-element match,
                // only as false with no console output.
                XmlElement node = (XmlElement)m_Doc.DocumentElement.SelectSingleNode(subPGMNode.nodePath);
                if (subPGMNode.attribute.Count > 0 && node != null)
                {
                    foreach (var kv in subPGMNode.attribute)
                    {
                        node.SetAttribute(kv.Key, kv.Value);
                    }

                }
                m_Doc.Save(m_Path);
                return true;
            }
            catch
            {
                return false;
            }

        }
        //修改一个节点的属性信息
        public bool ModifyAttributeInfo(PGMLineNode pGMLineNode)
        {
            try
            {
                // There is no null check on the match: with attributes present and no matching
                // node, SetAttribute on null throws and false is returned; with an empty
                // dictionary a missing path is harmless.
                XmlElement node = (XmlElement)m_Doc.DocumentElement.SelectSingleNode(pGMLineNode.nodePath);
                if (pGMLineNode.attribute.Count > 0)
                {
                    foreach (var kv in pGMLineNode.attribute)
                    {
                        node.SetAttribute(kv.Key, kv.Value);
                    }
                }
                m_Doc.Save(m_Path);
                return true;
            }
            catch
            {
                return false;
            }

        }

        //查找具体一个节点信息(xml编号)路径不存在返回空的名称
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubPGMNode FindSubPGMNodesInfo(string nodePath)
        {
            SubPGMNode subPGM;

            // Always returns an object with a non-null attribute dictionary; value, nodePath and
            // name are filled only when the path matches, which is why callers test name for null
            // or empty to detect a miss.
            subPGM = new SubPGMNode();
            try
            {

                subPGM.attribute = new Dictionary<string, string>();

                XmlElement node = (XmlElement)m_Doc.DocumentElement.SelectSingleNode(nodePath);

                if (node != null)
                {
                    // InnerText joins the text of all descendants, so for an element with child
                    // elements the value is their concatenated text.
                    subPGM.value = node.InnerText;
                    XmlAttributeCollection lineAtt = node.Attributes;
                    //是否有属性
                    if (lineAtt != null && lineAtt.Count > 0)
                    {
                        foreach (XmlAttribute xmlAttribute in lineAtt)
                        {
                            subPGM.attribute.Add(xmlAttribute.Name, xmlAttribute.Value);
                        }
                    }
                    subPGM.nodePath = nodePath;
                    // Name is the last path segment: "Pipe1/Diameter" gives "Diameter", and a path
                    // without a slash is its own name.
                    if (nodePath.Contains('/'))
                    {
                        string[] nameArray = nodePath.Split('/');
                        if (nameArray.Length != 0) subPGM.name = nameArray[nameArray.Length - 1];
                        else
                            subPGM.name = "";
                    }
                    else
                    {
                        subPGM.name = nodePath;
                    }
                }

            }
            catch (Exception ex)
            {
                // An invalid path or a non-element match lands here and returns the object as
                // filled up to that point.
                Console.WriteLine(ex.Message);
            }

            return subPGM;
        }

        //查找管线一段信息，如果节点不存在那么节点属性返回为null
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PGMNode FindPGMNodesInfo(string nodePath)
        {
            PGMNode pgmnode;

            pgmnode = new PGMNode();
            try
            {

                // A non-element match throws at this cast, and the object is returned before its
                // list, path or name are set here.
                XmlElement pgm = (XmlElement)m_Doc.DocumentElement.SelectSingleNode(nodePath);
                XmlNode pgmnodes = m_Doc.DocumentElement.SelectSingleNode(nodePath);
                pgmnode.subPGMNodes = new List<SubPGMNode>();
                // Not found: the result has an empty list and no nodePath or name, so callers see
                // name unset.
                if (pgm == null)
                {
                    return pgmnode;
                }

                if (pgm.ChildNodes.Count > 0)
                {
                    foreach (XmlNode node in pgm.ChildNodes)
                    {

                        //其中有子结构节点 管径节点 材质节点
                        SubPGMNode subxml = new SubPGMNode();
                        // Each child is looked up again by name, and the lookup takes the first
                        // child with that name, so two <Point> children both yield the first
                        // Point's data. Children whose lookup leaves the name unset are dropped by
                        // the check below.
                        string subpath = nodePath + "/" + node.Name;
                        subxml = FindSubPGMNodesInfo(subpath);
                        if (subxml.name != null && subxml.name != "" && subxml.name != "")
                        {
                            pgmnode.subPGMNodes.Add(subxml);
                        }
                    }
                }

                pgmnode.nodePath = nodePath;
                if (nodePath.Contains('/'))
                {
                    string[] nameArray = nodePath.Split('/');
                    if (nameArray.Length != 0) pgmnode.name = nameArray[nameArray.Length - 1];
                    else
                        pgmnode.name = "";
                }
                else
                {
                    pgmnode.name = nodePath;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return pgmnode;
        }

        //查找某一段线的信息
        public PGMLineNode FindLineNodeInfo(string linePath)
        {
            PGMLineNode pgmlineNode;
            pgmlineNode = new PGMLineNode();

            try
            {
                //character：特性点,话说字面量太极端了
                XmlNode character = m_Doc.DocumentElement.SelectSingleNode(linePath);
                pgmlineNode.subPGMNodes = new List<SubPGMNode>();
                if (character.ChildNodes.Count > 0)
                {
                    for (int i = 0; i < character.ChildNodes.Count; i++)
                    {
                        if (character.ChildNodes[i] != null)
                        {
                            // Same first-match-by-name rule as in FindPGMNodesInfo.
                            string l_catpath = linePath + "/" + character.ChildNodes[i].Name;
                            SubPGMNode subtte = FindSubPGMNodesInfo(l_catpath);
                            //那么小子节点为空
                            if (subtte.name != "" && subtte.name != null)
                            {
                                pgmlineNode.subPGMNodes.Add(subtte);
                            }
                        }
                    }
                }

                // Assigned only after the children are read, so an exception above leaves this
                // dictionary unset in the result.
                pgmlineNode.attribute = new Dictionary<string, string>();
                //有可能会返回空
                XmlAttributeCollection lineAtt = character.Attributes;
                //获取特性节点属性的详细信息
                if (lineAtt.Count > 0)
                {
                    //遍历管线节点属性XmlAttribute类型 返回结果为XmlAttributeCollection类型（属性集合类，和XmlAttribute类型有点区别）
                    foreach (XmlAttribute xmlAttribute in lineAtt)
                    {
                        pgmlineNode.attribute.Add(xmlAttribute.Name, xmlAttribute.Value);
                    }
                }


                pgmlineNode.nodePath = linePath;
                if (linePath.Contains('/'))
                {
                    // Same last-segment naming as FindSubPGMNodesInfo.
                    string[] nameArray = linePath.Split('/');
                    if (nameArray.Length != 0) pgmlineNode.name = nameArray[nameArray.Length - 1];
                    else
                        pgmlineNode.name = "";
                }
                else
                {
                    pgmlineNode.name = linePath;
                }


            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
            }
            return pgmlineNode;
        }

        //查找特性点node节点
        public PGMNode FindLinesNodeInfo(string linesPath)
        {
            PGMNode linesnode;
            PGMLineNode pgmlineNode = new PGMLineNode();
            linesnode = new PGMNode();
            try
            {

                // A missing path is tolerated: the list stays empty, yet nodePath and name are
                // still set, unlike FindPGMNodesInfo, which leaves them unset on a miss.
                XmlNode lines = m_Doc.DocumentElement.SelectSingleNode(linesPath);

                linesnode.lineNodes = new List<PGMLineNode>();
                if (lines != null && lines.ChildNodes.Count > 0)
                {
                    //轮询元素下面的每一条线
                    foreach (XmlNode lineNode in lines.ChildNodes)
                    {
                        // Each child is read as a line through FindLineNodeInfo, giving back the
                        // three-level shape written by AddElementLines; lines whose name comes
                        // back unset are skipped.
                        pgmlineNode = FindLineNodeInfo(linesPath + "/" + lineNode.Name);
                        if (pgmlineNode.name != "" && pgmlineNode.name != null)
                        {
                            linesnode.lineNodes.Add(pgmlineNode);
                        }
                    }
                }
                linesnode.nodePath = linesPath;
                if (linesPath.Contains('/'))
                {
                    string[] nameArray = linesPath.Split('/');
                    if (nameArray.Length != 0) linesnode.name = nameArray[nameArray.Length - 1];
                    else
                        linesnode.name = "";
                }
                else
                {
                    linesnode.name = linesPath;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return linesnode;
        }
    }
}
