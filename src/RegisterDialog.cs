using System;
using System.Windows.Forms;

namespace service.Forms
{
	/// <summary>
	/// The frame of the dialogs that send one register command: labelled fields, OK sends the command
	/// and keeps its answer in Result, Cancel sends nothing.
	/// </summary>
	public class RegisterDialog : Form
	{
		public Tuple<int, string> Result;
		private readonly FlowLayoutPanel fields = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown };

		protected RegisterDialog(string text)
		{
			Text = text;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(fields);
		}

		protected T Add<T>(T control) where T : Control
		{
			control.AutoSize = true;
			fields.Controls.Add(control);
			return control;
		}

		protected TextBox AddTextBox(string label)
		{
			Add(new Label { Text = label });
			return Add(new TextBox());
		}

		/// <summary>Adds OK, which sends the command and closes with OK even when the register refused it, and Cancel.</summary>
		protected void AddButtons(Func<Tuple<int, string>> send)
		{
			Button ok = Add(new Button { Text = "OK" });
			ok.Click += (sender, e) =>
			{
				Result = send();
				DialogResult = DialogResult.OK;
			};
			AcceptButton = ok;
			CancelButton = Add(new Button { Text = "Mégse", DialogResult = DialogResult.Cancel });
		}
	}
}
