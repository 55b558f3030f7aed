using System.Windows.Forms;

namespace service.Forms
{
	/// <summary>Starts the export of the AEE log files to USB for a range of files.</summary>
	public class usbrementes : RegisterDialog
	{
		private readonly TextBox txtFrom, txtTo;

		public usbrementes() : base("AEE naplófájlok USB-re mentése")
		{
			txtFrom = AddTextBox("Első naplófájl:");
			txtTo = AddTextBox("Utolsó naplófájl:");
			AddButtons(() => NR330.XML2USB_start(txtFrom.Text, txtTo.Text));
		}
	}
}
