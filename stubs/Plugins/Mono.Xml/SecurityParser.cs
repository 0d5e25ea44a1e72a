// Replaces Mono's internal Mono.Xml.SecurityParser: reads XML with System.Xml into a System.Security.SecurityElement tree.
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;

namespace Mono.Xml
{
	public class SecurityParser
	{
		SecurityElement root;

		/// <summary>
		/// Text and attribute values are stored escaped, so SecurityElement's Text and Attribute(name)
		/// give back the text as written in the document (entities resolved).
		/// </summary>
		public void LoadXml(string xml)
		{
			root = null;
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.IgnoreComments = true;
			settings.IgnoreProcessingInstructions = true;
			settings.IgnoreWhitespace = true;
			Stack<SecurityElement> open = new Stack<SecurityElement>();
			using (XmlReader reader = XmlReader.Create(new StringReader(xml.TrimStart('\uFEFF', ' ', '\t', '\r', '\n')), settings))
			{
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
					case XmlNodeType.Element:
						SecurityElement element = new SecurityElement(reader.Name);
						bool empty = reader.IsEmptyElement;
						while (reader.MoveToNextAttribute())
							element.AddAttribute(reader.Name, SecurityElement.Escape(reader.Value));
						if (open.Count > 0)
							open.Peek().AddChild(element);
						else
							root = element;
						if (!empty)
							open.Push(element);
						break;
					case XmlNodeType.EndElement:
						open.Pop();
						break;
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
					case XmlNodeType.SignificantWhitespace:
						SecurityElement current = open.Peek();
						current.Text = SecurityElement.Escape(current.Text + reader.Value);
						break;
					}
				}
			}
		}

		public SecurityElement ToXml()
		{
			return root;
		}
	}
}
