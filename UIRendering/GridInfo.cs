/*
 * Groups one grid control with its data table, view, binding source, attribute list and
 * transaction logger, so code handling that grid can reach all of them together.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Clifton.Data;

namespace ROPLib.UIRendering
{
	public class GridInfo
	{
		public DataTableTransactionLog Logger { get; set; }
		public DataGridView Grid { get; set; }
		public DataTable DataTable { get; set; }
		public DataView DataView { get; set; }
		public BindingSource BindingSource { get; set; }
		public List<AttributeInfo> Attributes { get; set; }
	}
}
