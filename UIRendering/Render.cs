/*
 * Static entry points that create a RenderEntity for one entity type in a data set and run it in
 * the requested mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace ROPLib.UIRendering
{
	public class Render
	{
		public static void RenderEntity(DataSet dataSet, int entityTypeID, Mode renderMode)
		{
			RenderEntity renderEntity = new RenderEntity(dataSet, entityTypeID);
			renderEntity.Go(renderMode);
		}

		public static void RenderEntity(DataSet dataSet, int entityTypeID, Mode renderMode, List<int> pkList)
		{
			RenderEntity renderEntity = new RenderEntity(dataSet, entityTypeID);
			// PKList is assigned before Go runs, so that call can use it.
			renderEntity.PKList = pkList;
			renderEntity.Go(renderMode);
		}
	}
}
