// Plays the host's part: XTree shows a schema node in a PropertyGrid, a program renders an entity.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using ROPLib;
using ROPLib.UIRendering;

static class Program
{
	static void Main(string[] args)
	{
		// The arguments are the schema XML, the data XML, the entity type ID and a Mode name.
		// Deserializing sets Schema.Instance, which the property drop-downs read.
		Schema schema = (Schema)new XmlSerializer(typeof(Schema)).Deserialize(File.OpenRead(args[0]));
		DataSet dataSet = new DataSet();
		dataSet.ReadXml(args[1]);
		Render.RenderEntity(dataSet, int.Parse(args[2]), (Mode)Enum.Parse(typeof(Mode), args[3]));
		Form form = new Form() { StartPosition = FormStartPosition.CenterScreen };
		// This needs at least one entities container holding at least one relationship.
		form.Controls.Add(new PropertyGrid() { Dock = DockStyle.Fill, SelectedObject = schema.EntitiesContainer[0].Relationships[0] });
		Application.Run(form);
	}
}
