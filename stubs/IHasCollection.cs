// Stand-in for XTree's IHasCollection: the tree editor lists a node's children by type name.
using System.Collections.Generic;

namespace XTreeInterfaces
{
	public interface IHasCollection
	{
		Dictionary<string, object> Collection { get; }
	}
}
