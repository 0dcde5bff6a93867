// The agent tests' host process: runs the client as its Program.Main does, on this process's
// main thread, and answers the test on stdin/stdout with what a person at the screen would see
// or do (the tray menu's Exit, the answer to a message box, the parking list). Compiled by the
// tests (AgentProcess) beside a copy of the client; not part of the test assembly.
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.WinUI;

static class AgentRunner
{
	[STAThread]
	static void Main()
	{
		Thread reader = new Thread(Serve);
		reader.IsBackground = true;
		reader.Start();
		Program.Main();
	}

	static void Serve()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string answer;
			try
			{
				answer = Do(line);
			}
			catch (Exception ex)
			{
				answer = "error " + ex.GetBaseException().Message;
			}
			Console.WriteLine("> " + answer);
		}
	}

	static string Do(string line)
	{
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string argument = space < 0 ? string.Empty : line.Substring(space + 1);
		Form agent = Find("LornenoAgent");
		switch (command)
		{
			case "exit":
				// The tray menu's Exit, as the user clicks it, once this answer is out (the exit may
				// end the process at once).
				MenuItem exit = (MenuItem)typeof(LornenoAgent).GetField("mnuExit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(agent);
				new Thread(delegate() { Thread.Sleep(500); agent.BeginInvoke(new MethodInvoker(exit.PerformClick)); }).Start();
				return "ok";
			case "answer":
				// The first button (OK, Yes) of the open message box, once this answer is out.
				Form box = Find("MessageBoxForm");
				if (box == null)
					return "none";
				new Thread(delegate() { Thread.Sleep(500); box.BeginInvoke(new MethodInvoker(delegate { Press(box); })); }).Start();
				return "ok";
			case "box":
				// The text of the open message box.
				Form question = Find("MessageBoxForm");
				return question == null ? "none" : (string)question.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(question);
			case "alert":
				// The texts of the open alert (the alert manager's plain form), or none.
				Form alert = Find("Form");
				if (alert == null)
					return "none";
				string texts = string.Empty;
				foreach (Control control in alert.Controls)
					texts += control.Text + ";";
				return texts;
			case "size":
				// The size the backup list holds for the file of the path that follows.
				LornenoFile listed = Lorneno.Client.BusinessObjects.LornenoListManager.CreateLornenoListManager().GetLornenoFileByPath(argument);
				return listed == null ? "none" : listed.Size.ToString();
			case "parking":
				LornenoFilesEx parking = Globals.arrParkingFiles;
				string names = string.Empty;
				if (parking != null)
					foreach (LornenoFile file in parking)
						names += file.Name + ";";
				return "parking " + names;
			default:
				return "unknown";
		}
	}

	static Form Find(string typeName)
	{
		foreach (Form form in Application.OpenForms)
			if (form.GetType().Name == typeName)
				return form;
		return null;
	}

	static void Press(Control parent)
	{
		foreach (Control control in parent.Controls)
		{
			Button button = control as Button;
			if (button != null)
			{
				button.PerformClick();
				return;
			}
		}
	}
}
