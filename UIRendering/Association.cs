/*
 * Holds an entity type's numeric ID paired with its name.
 */
namespace ROPLib.UIRendering
{
	public class Association
	{
		public int EntityTypeID { get; set; }
		public string EntityTypeName { get; set; }
	}
}
