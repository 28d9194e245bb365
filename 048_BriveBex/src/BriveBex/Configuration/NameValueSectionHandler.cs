/*
 * Builds a key/value table from an XML configuration section, starting from the parent section's
 * table when one is given. Create uses the overridable attribute names, and CreateWithDefaults
 * uses "key" and "value"; both go through BuildCollection. Child elements are applied in document
 * order: add sets or overwrites an entry, remove deletes one, clear empties the table, and any
 * other element name is passed to ThrowInvalidNode. Nodes that IsContentNode accepts are skipped.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using BriveBex.Configuration.XmlNodes;

namespace BriveBex.Configuration
{
    public class NameValueSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Subclasses can override these names to read entries from other attributes; Create passes
        /// them to BuildCollection.
        /// </summary>
        protected virtual string KeyAttributeName { get { return "key"; } }
        protected virtual string ValueAttributeName { get { return "value"; } }

        public virtual object Create(object parent, object context, XmlNode section)
        {
            return BuildCollection(parent, section, KeyAttributeName, ValueAttributeName);
        }

        internal static object CreateWithDefaults(object parent, object section)
        {
            return BuildCollection(parent, section, "key", "value");
        }

        /// <summary>
        /// With a null parent, the table hashes and compares keys case-insensitively under the
        /// invariant culture, so "Key1" and "KEY1" name one entry. Otherwise the table is built
        /// from the parent table.
        /// </summary>
        internal static object BuildCollection(object parent, object section, object keyAttributeName, object valueAttributeName)
        {
            // create a copy of the parent collection that we'll append (or replace) stuff to
            CaseInsensitiveHashtable config = 
                (parent == null)
                ? new CaseInsensitiveHashtable(
                    new System.Collections.CaseInsensitiveHashCodeProvider(System.Globalization.CultureInfo.InvariantCulture),
                    new System.Collections.CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture))
                : new CaseInsensitiveHashtable((CaseInsensitiveHashtable)parent);

            // The section element itself may carry no attributes, and this check runs before any
            // child is applied.
            XmlConfigNavigator.EnsureNoAttributes((XmlNode)section);

            IEnumerator nodes = ((XmlNode)section).ChildNodes.GetEnumerator();

            try
            {
                while (nodes.MoveNext())
                {
                    XmlNode node = (XmlNode)nodes.Current;

                    // Nodes for which IsContentNode is true are skipped, so they never reach the
                    // switch's default branch.
                    if (XmlConfigNavigator.IsContentNode(node))
                    {
                        continue;
                    }

                    // parse node and update config
                    // there are 3 currently supported node types

                    // <add key="key1" value="value1"/>
                    // <remove key="key1"/>
                    // <clear/>

                    switch (node.Name)
                    {
                        case "add":
                            string key = (string)XmlConfigNavigator.GetAttributeText(node, (string)keyAttributeName);
                            string val = (string)XmlConfigNavigator.ResolveAttributeText(node, (string)valueAttributeName, true);
                            XmlConfigNavigator.EnsureNoAttributes(node);
                            // Assigning through the indexer lets a later add win: add key1=a
                            // followed by add key1=b leaves key1 mapped to b.
                            config[key] = val;
                            break;

                        case "remove":
                            key = (string)XmlConfigNavigator.GetAttributeText(node, (string)keyAttributeName);
                            XmlConfigNavigator.EnsureNoAttributes(node);
                            config.Remove(key);
                            break;

                        // Remove and clear act on every entry gathered so far, including entries
                        // from the parent, so order matters: clear followed by add leaves only the
                        // added key.
                        case "clear":
                            XmlConfigNavigator.EnsureNoAttributes(node);
                            config.Clear();
                            break;

                        default:
                            XmlConfigNavigator.ThrowInvalidNode(node);
                            break;
                    }
                }
            }
            finally
            {
                // The ChildNodes enumerator is disposed only when it implements IDisposable, and
                // this runs even if a node handler throws.
                IDisposable disposable = nodes as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            config.vGdglIoNom();
            return config;
        }
    }
}
