/*
 * Builds and shows a form for one entity type from a DataSet. The type's name comes from the
 * EntityType table, its columns from the Attribute table and its rows from the table named after
 * the type. One BindingSource, optionally filtered by PKList, feeds a grid, a field panel with a
 * navigator, or both, so every control shares one current row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ROPLib.UIRendering
{
	public class RenderEntity
	{
		protected DataSet dataSet;
		protected int entityTypeID;

		/// <summary>
		/// When set, limits the rows to these ID values. Null shows every row and an empty list
		/// shows none.
		/// </summary>
		public List<int> PKList { get; set; }

		public RenderEntity(DataSet dataSet, int entityTypeID)
		{
			this.dataSet = dataSet;
			this.entityTypeID = entityTypeID;
		}

		public void Go(Mode renderMode)
		{
			string name = null;
			GridInfo gridInfo = new GridInfo() { Attributes = new List<AttributeInfo>() };

			// Keeps the name of the last matching row. That name is both the form title and the
			// key of the data table to show.
			foreach (DataRow row in dataSet.Tables["EntityType"].Rows)
				if (Convert.ToInt32(row["ID"]) == entityTypeID)
					name = row["Name"].ToString();

			foreach (DataRow row in dataSet.Tables["Attribute"].Rows)
				if (Convert.ToInt32(row["EntityTypeID"]) == entityTypeID)
					gridInfo.Attributes.Add(new AttributeInfo() { Name = row["Name"].ToString(), Length = Convert.ToInt32(row["Length"]) });

			gridInfo.DataTable = dataSet.Tables[name];
			gridInfo.DataView = new DataView(gridInfo.DataTable);
			gridInfo.BindingSource = new BindingSource() { DataSource = gridInfo.DataView };

			if (PKList != null)
				gridInfo.BindingSource.Filter = PKList.Count > 0 ? "ID IN (" + string.Join(",", PKList) + ")" : "false";

			Form form = new Form() { Text = name };

			// Any mode but Discrete gets the grid and any mode but Grid gets the fields, so any
			// other mode gets both.
			if (renderMode != Mode.Discrete)
			{
				gridInfo.Grid = new DataGridView() { Dock = DockStyle.Fill, AutoGenerateColumns = false, DataSource = gridInfo.BindingSource };
				// AutoGenerateColumns is off, so only Attribute rows become columns, each capped
				// at the attribute's Length.
				gridInfo.Attributes.ForEach(a => gridInfo.Grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = a.Name, DataPropertyName = a.Name, MaxInputLength = a.Length }));
				form.Controls.Add(gridInfo.Grid);
			}

			if (renderMode != Mode.Grid)
			{
				TableLayoutPanel fields = new TableLayoutPanel() { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };

				foreach (AttributeInfo attribute in gridInfo.Attributes)
				{
					TextBox textBox = new TextBox() { MaxLength = attribute.Length };
					textBox.DataBindings.Add("Text", gridInfo.BindingSource, attribute.Name);
					fields.Controls.Add(new Label() { Text = attribute.Name });
					fields.Controls.Add(textBox);
				}

				form.Controls.Add(fields);
				form.Controls.Add(new BindingNavigator(gridInfo.BindingSource) { Dock = DockStyle.Top });
			}

			form.Show();
		}
	}
}
