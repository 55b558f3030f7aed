/*
 * Starts the application with the Teszt window as its main form.
 */
using System;
using System.Windows.Forms;
using service.Forms;

namespace service
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new Teszt());
		}
	}
}
