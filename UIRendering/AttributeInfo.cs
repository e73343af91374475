/*
 * Describes one attribute of an entity type: its ID, name, data type and length.
 */
namespace ROPLib.UIRendering
{
	public class AttributeInfo
	{
		public int ID { get; set; }
		public int EntityTypeID { get; set; }
		public string Name { get; set; }
		public string DataType { get; set; }
		public int Length { get; set; }
	}
}
