using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Extensibility;
using Xunit;

namespace SqlParser.Tests
{
	// Does the host's part as the example does: the stand-in _DTE with one document, and Connect
	// connected at startup. Each message box that shows is closed and its text kept.
	internal sealed class Host : IDisposable
	{
		public readonly _DTE Dte = new _DTE();
		public readonly Connect Connect = new Connect();
		public readonly List<string> Messages = new List<string>();

		public Host(string text, int start = 0, int length = -1)
		{
			Dte.ActiveDocument = new Document(new TextDocument(text, start, length < 0 ? text.Length - start : length));
			Array custom = new object[0];
			Run(() => Connect.OnConnection(Dte, ext_ConnectMode.ext_cm_Startup, new AddIn("SqlParser.Connect"), ref custom), null);
		}

		public string Text
		{
			get{ return Dte.ActiveDocument.TextDocument.Text; }
		}

		public vsCommandStatus Status(string command)
		{
			vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
			object commandText = null;
			Connect.QueryStatus("SqlParser.Connect." + command, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref commandText);
			return status;
		}

		// Runs the command; dialog works the options dialog once it shows, which is then closed.
		public void Exec(string command, Action<Form> dialog = null)
		{
			object varIn = null, varOut = null;
			bool handled = false;
			Run(() => Connect.Exec("SqlParser.Connect." + command, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled), dialog);
			Assert.True(handled);
		}

		private void Run(Action action, Action<Form> dialog)
		{
			Exception failure = null;
			Timer timer = new Timer { Interval = 50 }, boxes = new Timer { Interval = 50 };
			// Message boxes have a timer of their own, so that one the dialog shows is closed too.
			boxes.Tick += (sender, e) =>
			{
				foreach(Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is SqlParserOptions)).ToList())
				{
					Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
					form.Close();
				}
			};
			timer.Tick += (sender, e) =>
			{
				foreach(Form form in Application.OpenForms.OfType<SqlParserOptions>().Where(f => f.Visible).ToList())
				{
					timer.Stop();
					try
					{
						dialog?.Invoke(form);
					}
					catch(Exception ex)
					{
						failure = ex;
					}
					form.Close();
					timer.Start();
				}
			};
			timer.Start();
			boxes.Start();
			action();
			timer.Dispose();
			boxes.Dispose();
			if(failure != null)
				throw failure;
		}

		public static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		public void Dispose()
		{
			Array custom = new object[0];
			Connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		}
	}
}
