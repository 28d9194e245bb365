/*
 * Three value types describe a node tree. A master node holds sub nodes and parent nodes, and each
 * parent node holds its own sub nodes and attribute map. Each type has a Clone that builds a deep
 * copy, with MasterNode.Clone and ParentNode.Clone calling Clone on every child. The copy
 * therefore shares no list or dictionary with its source, while strings are shared because they
 * are immutable.
 */
using System;
using System.Collections.Generic;

namespace UpgradeCollector.DataStruct.Patch
{
    public struct MasterNode : ICloneable
    {
        public string name;
        public string nodePath;
        public List<SubNode> subNodes;
        public List<ParentNode> parentNodes;

        /// <summary>
        /// A null list stays null in the copy, while an empty list becomes a new empty list, so
        /// callers can still tell the two apart.
        /// </summary>
        public object Clone()
        {
            MasterNode node = new MasterNode();
            node.name = this.name;
            node.nodePath = this.nodePath;
            if (this.subNodes != null)
            {
                node.subNodes = new List<SubNode>();
                if (this.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in this.subNodes)
                    {
                        // Copying the struct alone would leave both copies sharing its attribute
                        // dictionary, so each child is cloned and unboxed from the object that
                        // Clone returns.
                        node.subNodes.Add((SubNode)subNode.Clone());
                    }
                }
            }
            if (this.parentNodes != null)
            {
                node.parentNodes = new List<ParentNode>();
                if (this.parentNodes.Count > 0)
                {
                    foreach (ParentNode parentNode in this.parentNodes)
                    {
                        node.parentNodes.Add((ParentNode)parentNode.Clone());
                    }
                }
            }
            return node;
        }
    }

    public struct ParentNode : ICloneable
    {
        public string name;
        public string nodePath;
        public Dictionary<string, string> attribute;
        public List<SubNode> subNodes;

        public object Clone()
        {
            ParentNode node = new ParentNode();
            node.name = this.name;
            node.nodePath = this.nodePath;
            if (this.attribute != null)
            {
                node.attribute = new Dictionary<string, string>();
                if (this.attribute.Count > 0)
                {
                    foreach (string item in this.attribute.Keys)
                    {
                        // Each pair goes into a fresh dictionary. A source with keys "a" and "b"
                        // gives a new map with the same two pairs, so later edits to either map do
                        // not reach the other.
                        node.attribute.Add(item, this.attribute[item]);
                    }
                }
            }
            if (this.subNodes != null)
            {
                node.subNodes = new List<SubNode>();
                if (this.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in this.subNodes)
                    {
                        node.subNodes.Add((SubNode)subNode.Clone());
                    }
                }
            }
            return node;
        }
    }

    public struct SubNode : ICloneable
    {
        public string name;
        public string nodePath;
        public string value;
        public Dictionary<string, string> attribute;

        public object Clone()
        {
            SubNode node = new SubNode();
            node.name = this.name;
            node.nodePath = this.nodePath;
            node.value = this.value;
            if (this.attribute != null)
            {
                node.attribute = new Dictionary<string, string>();
                if (this.attribute.Count > 0)
                {
                    foreach (string at in this.attribute.Keys)
                    {
                        node.attribute.Add(at, this.attribute[at]);
                    }
                }
            }
            return node;
        }
    }
}
