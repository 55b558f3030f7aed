/*
 * A dialog with one text box whose OK sends its text, as typed, to NR330.SetApNumber as the
 * register's AP number.
 */
using System.Windows.Forms;

namespace service.Forms
{
	/// <summary>Programs the register's AP number.</summary>
	public class APszamprogramozas : RegisterDialog
	{
		private readonly TextBox txtApNumber;

		public APszamprogramozas() : base("AP szám programozása")
		{
			txtApNumber = AddTextBox("AP szám (betű és nyolc számjegy):");
			AddButtons(() => NR330.SetApNumber(txtApNumber.Text));
		}
	}
}
