using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace service
{
	/// <summary>
	/// Runs a test file against the register: one NR330 call a line, its name and then its arguments,
	/// separated by ';'. The buffers and ref arguments are supplied here, the others are read from the line.
	/// </summary>
	public static class AutoTeszt
	{
		public static void OpenTesztFile(ref Label lbFolyamat)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Run(dialog.FileName, lbFolyamat);
				}
			}
		}

		/// <summary>Runs every line of the file and shows the progress, then the refusals, in the label.</summary>
		public static void Run(string path, Label lbFolyamat)
		{
			string[] lines = File.ReadAllLines(path).Where(line => line.Trim() != "").ToArray();
			int refused = 0;
			string firstRefused = "";
			for (int i = 0; i < lines.Length; i++)
			{
				lbFolyamat.Text = (i + 1) + " / " + lines.Length + ": " + lines[i];
				lbFolyamat.Refresh();
				Tuple<int, string> answer = Send(lines[i].Split(';'));
				if (answer.Item1 != 0 && refused++ == 0)
				{
					firstRefused = " Az első: " + lines[i] + " - " + answer.Item2;
				}
			}
			lbFolyamat.Text = lines.Length + " parancsból " + refused + " elutasítva." + firstRefused;
		}

		private static Tuple<int, string> Send(string[] parts)
		{
			MethodInfo call = typeof(NR330).GetMethod(parts[0], BindingFlags.Public | BindingFlags.Static);
			if (call == null)
				return Tuple.Create(-1, parts[0] + ": ismeretlen parancs");
			ParameterInfo[] parameters = call.GetParameters();
			if (parameters.Count(p => p.ParameterType != typeof(StringBuilder) && !p.ParameterType.IsByRef) != parts.Length - 1)
				return Tuple.Create(-1, parts[0] + ": hibás a paraméterek száma");
			object[] args = new object[parameters.Length];
			int next = 1;
			for (int i = 0; i < parameters.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				if (type == typeof(StringBuilder))
					args[i] = new StringBuilder(1024);
				else if (type.IsByRef)
					args[i] = Activator.CreateInstance(type.GetElementType());
				else
					args[i] = Convert.ChangeType(parts[next++], type);
			}
			return (Tuple<int, string>)call.Invoke(null, args);
		}
	}
}
