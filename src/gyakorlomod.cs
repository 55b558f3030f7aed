using System.Windows.Forms;

namespace service.Forms
{
	/// <summary>Switches the register's practice mode on or off.</summary>
	public class gyakorlomod : RegisterDialog
	{
		private readonly CheckBox cbPractice;

		public gyakorlomod() : base("Gyakorló üzemmód")
		{
			cbPractice = Add(new CheckBox { Text = "Gyakorló üzemmód bekapcsolva" });
			AddButtons(() => NR330.SetPracticeMode(cbPractice.Checked));
		}
	}
}
