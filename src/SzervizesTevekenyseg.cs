/*
 * A dialog whose OK sends the technician identifier and activity text, as typed, to
 * NR330.ServiceActivity; Cancel sends nothing and leaves Result null.
 */
using System.Windows.Forms;

namespace service.Forms
{
	/// <summary>Records a service activity with the technician's identifier.</summary>
	public class SzervizesTevekenyseg : RegisterDialog
	{
		private readonly TextBox txtTechnician, txtActivity;

		public SzervizesTevekenyseg() : base("Szerviz tevékenység")
		{
			txtTechnician = AddTextBox("Szerviztechnikus azonosítója:");
			txtActivity = AddTextBox("Tevékenység:");
			AddButtons(() => NR330.ServiceActivity(txtTechnician.Text, txtActivity.Text));
		}
	}
}
