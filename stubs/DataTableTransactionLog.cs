// Stand-in for Clifton.Data's DataTableTransactionLog: nothing calls a member of it.
namespace Clifton.Data
{
	public class DataTableTransactionLog
	{
	}
}
