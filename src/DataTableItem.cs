namespace service
{
	/// <summary>
	/// A row of the register's data tables, as kept in Teszt's list.
	/// </summary>
	public class DataTableItem
	{
	}
}
