/*
 * Saves custom toolboxes to an XML config file and loads them back. SerializeToolboxesInFile
 * writes Root/Toolboxes/Toolbox elements, each with a name, hidden and expanded flags, and a
 * ToolboxItems list in which every item's content is stored as XAML text. Loading walks the same
 * element path and parses flags, sizes and XAML back into objects.
 */
#region

using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;

#endregion

namespace MockupDesigner.AppItems.Services
{
	public class ConfigFileSerializationService
	{
		public IList<CustomToolbox> DeserializeToolboxesFromFile(string configPath)
		{
			IList<CustomToolbox> toolboxes = new List<CustomToolbox>();
			// A missing file gives an empty list rather than an error.
			if (!File.Exists(configPath))
				return toolboxes;

			XElement rootElement = XElement.Load(configPath);
			var toolboxesXML = rootElement.Elements("Toolboxes").Elements("Toolbox");

			 
			foreach (var e in toolboxesXML)
			{
				var deserializedToolbox = DeserializeToolbox(e);
				if(deserializedToolbox != null)
					toolboxes.Add(deserializedToolbox);
			}
			return toolboxes;
		}
        
		public CustomToolbox DeserializeToolbox(XElement toolboxXML)
		{
			var deserializedToolbox = new CustomToolbox();

			// These child elements must exist, because Element returns null for a missing one and
			// reading Value then throws. bool.Parse accepts the "true"/"false" text that XElement
			// writes for bools.
			deserializedToolbox.ToolboxName = toolboxXML.Element("ToolboxName").Value;
			deserializedToolbox.IsHidden = bool.Parse(toolboxXML.Element("IsHidden").Value);
			deserializedToolbox.IsExpanded = bool.Parse(toolboxXML.Element("IsExpanded").Value);

			var toolboxItemsXml = toolboxXML.Elements("ToolboxItems").Elements("ToolboxItem");

			foreach (var toolboxItem in toolboxItemsXml)
			{
				deserializedToolbox.Items.Add(DeserializeToolboxItem(toolboxItem));
			}
			return deserializedToolbox;
		}

		public static ToolboxItem DeserializeToolboxItem(XElement toolboxItemXML)
		{
			// Sizes parse with the invariant culture to match the culture-neutral text XElement
			// writes for doubles, so "12.5" reads back the same on a comma-decimal machine.
			// Content holds XAML text that XamlReader turns into a new object.
			var toolboxItem = new ToolboxItem
			{
				Width = double.Parse(toolboxItemXML.Element("Width").Value, CultureInfo.InvariantCulture),
				Height = double.Parse(toolboxItemXML.Element("Height").Value, CultureInfo.InvariantCulture),
				Content = XamlReader.Load(XmlReader.Create(new StringReader(toolboxItemXML.Element("Content").Value)))
			};
			return toolboxItem;
		}

		/// <summary>
		/// Only entries of Items that are ToolboxItem are written, and any other entries are
		/// dropped.
		/// </summary>
		public void SerializeToolboxesInFile(IList<CustomToolbox> toolboxes,string configPath)
		{

			// serialize toolboxes
			var toolboxesXml = new XElement("Toolboxes", toolboxes.Select(item => new XElement("Toolbox",
				new XElement("ToolboxName", item.ToolboxName),
				new XElement("IsHidden", item.IsHidden),
				new XElement("IsExpanded", item.IsExpanded),
				SerializeToolboxItems(item.Items.OfType<ToolboxItem>()))));

			XElement rootElement = new XElement("Root");
			rootElement.Add(toolboxesXml);

			// Save replaces whatever file already exists at configPath.
			rootElement.Save(configPath);
		}

		public static XElement SerializeToolboxItems(IEnumerable<ToolboxItem> toolboxItems)
		{

			// Each item's Content is converted to a XAML string first and stored as escaped
			// element text, which DeserializeToolboxItem reads back through Value.
			var xml = new XElement("ToolboxItems", toolboxItems.Select(item =>new{item,contentXaml = XamlWriter.Save(item.Content)})
			.Select(e => new XElement("ToolboxItem",
				new XElement("Width", e.item.Width),
				new XElement("Height", e.item.Height),
				new XElement("Content", e.contentXaml))));
			return xml;
		}
	}
}
