/*
 * Checks that the name converters list what the loaded schema.xml holds and that rendering from
 * data.xml shows only the rows whose keys are passed. Both files are read from the working
 * directory.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ROPLib;
using ROPLib.UIRendering;
using Xunit;

public class Tests
{
	static Schema Load()
	{
		return (Schema)new XmlSerializer(typeof(Schema)).Deserialize(File.OpenRead("schema.xml"));
	}

	static string[] Names(StringConverter converter, ITypeDescriptorContext context = null)
	{
		return converter.GetStandardValues(context).Cast<string>().ToArray();
	}

	[Fact]
	public void ConvertersListTheLoadedSchema()
	{
		// The result is discarded, and the assertions rely on the converters seeing the schema
		// this call just loaded.
		Load();
		Assert.Equal(new[] { "Email", "Name" }, Names(new AttributeNameConverter()));
		Assert.Equal(new[] { "Company", "Person" }, Names(new EntityNameConverter()));
		Assert.Equal(new[] { "Colors" }, Names(new ListOfItemsNameConverter()));
		Assert.Equal(new[] { "States" }, Names(new ListOfPairsNameConverter()));
	}

	[Fact]
	public void EntityAttributesOfRelationshipEntityA()
	{
		PropertyGrid grid = new PropertyGrid() { SelectedObject = Load().EntitiesContainer[0].Relationships[0] };
		// The PropertyGrid's selected item is passed as the context, so the converter gets the
		// relationship shown in the grid.
		Assert.Equal(new[] { "Email", "Name" }, Names(new EntityAttributesConverter(), (ITypeDescriptorContext)grid.SelectedGridItem));
	}

	[Theory]
	[InlineData("Ann,Cy", 1, 3)]
	[InlineData("")]
	public void GridShowsOnlyListedRows(string names, params int[] keys)
	{
		DataSet dataSet = new DataSet();
		dataSet.ReadXml("data.xml");
		Render.RenderEntity(dataSet, 1, Mode.Grid, keys.ToList());
		Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Person");
		DataGridView grid = form.Controls.OfType<DataGridView>().Single();
		// Skips the grid's new-row placeholder and joins the first column's values, so keys 1 and
		// 3 should give Ann,Cy.
		Assert.Equal(names, string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value)));
		form.Close();
	}
}
