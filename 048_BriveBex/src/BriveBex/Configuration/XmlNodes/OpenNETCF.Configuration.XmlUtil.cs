/*
 * Reads and validates the attributes and child nodes of XML configuration elements, raising
 * ConfigurationException on anything missing, malformed or unexpected. Each reader removes the
 * attribute as it reads it, so EnsureNoAttributes, called last, rejects whatever is left over. The
 * readers are layered: SelectNode finds an attribute, the String, Bool, Int and Type readers parse
 * it, and SelectIntInRange adds a non-negative check. Optional and Required wrappers decide
 * whether absence throws, and an absent optional attribute leaves the ref value unchanged.
 */
using System;
using System.Xml;
using System.Globalization;

namespace BriveBex.Configuration.XmlNodes
{
	internal class XmlConfigNavigator
	{
		/// <summary>
		/// The attribute is removed rather than merely read, which is what lets EnsureNoAttributes
		/// detect leftovers. A second call for the same name returns null.
		/// </summary>
		private static XmlNode SelectNode(XmlNode node, string name, bool required)
		{
			XmlNode xnode = node.Attributes.RemoveNamedItem(name);
		    if (xnode == null && required)
		        throw new ConfigurationException(@"Required configuration attribute does not exist in " + node.Name, node);
		    return xnode;
		}

	    private static XmlNode SelectString(XmlNode node, string name, bool required, ref string value)
		{
			XmlNode xnode = SelectNode(node, name, required);
			if (xnode != null)
				value = xnode.Value;
			return xnode;
		}

		internal static XmlNode SelectOptionalString(XmlNode node, string name, ref string value)
		{
			return SelectString(node, name, false, ref value);
		}

		internal static XmlNode SelectRequiredString(XmlNode node, string name, ref string value)
		{
			return SelectString(node, name, true, ref value);
		}

		private static XmlNode SelectBool(XmlNode node, string name, bool required, ref bool value)
		{
			XmlNode xnode = SelectNode(node, name, required);
			if (xnode == null)
				return xnode;

			try
			{
				// Boolean.Parse accepts "true" or "false" in any letter case. Values such as "1"
				// or "yes" fail and are wrapped in ConfigurationException.
				value = Boolean.Parse(xnode.Value);
			}
			catch (Exception ex)
			{
				throw new ConfigurationException(@"Boolean '" + xnode.Name + @"' attribute is not valid", ex, xnode);
			}
			return xnode;
		}

		internal static XmlNode SelectOptionalBool(XmlNode node, string name, ref bool value)
		{
			return SelectBool(node, name, false, ref value);
		}

		internal static XmlNode SelectRequiredBool(XmlNode node, string name, ref bool value)
		{
			return SelectBool(node, name, true, ref value);
		}

		private static XmlNode SelectInt(XmlNode node, string name, bool required, ref int value)
		{
			XmlNode xnode = SelectNode(node, name, required);
			if (xnode == null)
				return xnode;

			try
			{
				// The invariant culture keeps parsing independent of machine locale. "42" yields
				// 42, while "4.2" or a number beyond the Int32 range throws and is wrapped.
				value = Int32.Parse(xnode.Value, CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				throw new ConfigurationException(@"Integer '" + xnode.Name + @"' attribute is not valid", ex, xnode);
			}
			return xnode;
		}

		internal static XmlNode SelectOptionalInt(XmlNode node, string name, ref int value)
		{
			return SelectInt(node, name, false, ref value);
		}

		internal static XmlNode SelectRequiredInt(XmlNode node, string name, ref int value)
		{
			return SelectInt(node, name, true, ref value);
		}

		private static XmlNode SelectIntInRange(XmlNode node, string name, bool required, ref int value)
		{
			XmlNode xnode = SelectInt(node, name, required, ref value);
			if (xnode != null)
			{
				// SelectInt has already written value before this check runs. So 0 passes, while
				// -1 throws, and the caller's variable then already holds -1.
				if (!(value >= 0))
				{
					throw new ConfigurationException(@"Attribute has illegal value, should be greater than or equal to 0: " + name, node);
				}
			}
			return xnode;
		}

		internal static XmlNode SelectOptionalIntInRange(XmlNode node, string name, ref int value)
		{
			return SelectIntInRange(node, name, false, ref value);
		}

		internal static XmlNode SelectRequiredIntInRange(XmlNode node, string name, ref int value)
		{
			return SelectIntInRange(node, name, true, ref value);
		}

		// Remove an attribute and verify that it's a Type.
		private static XmlNode SelectType(XmlNode node, string name, bool required, ref Type type)
		{
			XmlNode xnode = SelectNode(node, name, required);
			if (xnode == null)
				return xnode;

			try
			{
				// Passing true makes Type.GetType throw instead of returning null for an
				// unresolvable name, so an unknown type surfaces as ConfigurationException.
				type = Type.GetType(xnode.Value, true);
			}
			catch (Exception ex)
			{
				throw new ConfigurationException(@"Type '" + xnode.Name + @"' is not valid", ex, xnode);
			}

			return xnode;
		}

		internal static XmlNode SelectOptionalType(XmlNode node, string name, ref Type type)
		{
			return SelectType(node, name, false, ref type);
		}

		internal static XmlNode SelectRequiredType(XmlNode node, string name, ref Type type)
		{
			return SelectType(node, name, true, ref type);
		}

		// Make sure there are no more attributes left
		internal static void EnsureNoAttributes(XmlNode node)
		{
            // Only the first remaining attribute is named in the message.
            if (node.Attributes.Count != 0)
                throw new ConfigurationException(@"Unrecognized attribute '" + node.Attributes.Item(0).Name + @"'", node);
		}

		internal static string GetAttributeValue(XmlNode node, string name)
		{
			// Unlike the Select readers, this never throws. A missing attribute yields null, and a
			// present one is still removed.
			XmlNode xnode = node.Attributes.RemoveNamedItem(name);
			if (xnode != null)
				return xnode.Value;
			return null;
		}

		internal static string GetAttributeText(XmlNode node, string name)
		{
			return ResolveAttributeText(node, name, false);
		}

		internal static string ResolveAttributeText(XmlNode node, string name, bool allowEmpty)
		{
			XmlNode xnode = node.Attributes.RemoveNamedItem(name);
			if (xnode == null)
				throw new ConfigurationException(@"Required configuration attribute '" + name + @"' does not exist", node);
			// An empty value is returned only when allowEmpty is true. GetAttributeText passes
			// false, so it rejects empty values as well as missing ones.
			if (xnode.Value != string.Empty || allowEmpty)
				return xnode.Value;
			throw new ConfigurationException(@"Attribute '" + name + @"' cannot be empty", node);
		}

		internal static void EnsureElementNode(XmlNode node)
		{
			if (node.NodeType != XmlNodeType.Element)
				throw new ConfigurationException(@"Only elements are allowed", node);
		}

		// Check for comments and whitespace, but throw if there is anything else,
		// including non-whitespace text.
		internal static bool IsContentNode(XmlNode node)
		{
			// Comments and whitespace return true and can be skipped. An element returns false,
			// and any other node type, such as text or CDATA, throws.
			switch (node.NodeType)
			{
				case XmlNodeType.Comment:
					return true;
				case XmlNodeType.Whitespace:
					return true;
			}
			EnsureElementNode(node);
			return false;
		}

		// Check if there are any child element in the node.  If so, throw an exception.
		internal static void EnsureEmptyNode(XmlNode node)
		{
            // Any child counts, including whitespace or a comment, and the first child is the one
            // reported.
            if (node.HasChildNodes)
                throw new ConfigurationException(@"Unrecognized element", node.FirstChild);
		}

		internal static void ThrowInvalidNode(XmlNode node)
		{
            throw new ConfigurationException(@"Unrecognized element", node);
		}
	}


}
