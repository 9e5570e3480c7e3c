// Does the host's part for the add-in, as Visual Studio would: hands Connect the stand-in _DTE with
// one document, then runs the commands named on the command line.
using System;
using System.IO;
using System.Linq;
using EnvDTE;
using Extensibility;

namespace SqlParser.Example
{
	/// <summary>
	/// "Example q.sql 10 5 PrettyPrint" selects 5 characters from offset 10 and takes command names
	/// from args[3] on. If args[1] or args[2] is missing or is not a whole number, the whole text
	/// is selected and command names start at args[1].
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if(args.Length == 0)
			{
				Console.Error.WriteLine("usage: Example file.sql [start length] [SqlFormatterOptions|PrettyPrint ...]");
				return 2;
			}
			string text = File.ReadAllText(args[0]);
			int start, length, next = 3;
			if(args.Length < 3 || !int.TryParse(args[1], out start) || !int.TryParse(args[2], out length))
			{
				start = 0;
				length = text.Length;
				next = 1;
			}
			_DTE dte = new _DTE();
			dte.ActiveDocument = new Document(new TextDocument(text, start, length));
			Connect connect = new Connect();
			Array custom = new object[0];
			connect.OnConnection(dte, ext_ConnectMode.ext_cm_Startup, new AddIn("SqlParser.Connect"), ref custom);
			// Shows which commands Connect placed on the Tools and Code Window bars while it was
			// connecting.
			foreach(string bar in new[] { "Tools", "Code Window" })
				Console.WriteLine(bar + ": " + string.Join(", ", dte.CommandBars[bar].Controls.Select(c => c.Name)));

			foreach(string name in args.Length > next ? args.Skip(next) : new[] { "PrettyPrint" })
			{
				// A short name from the command line matches any full name that ends with a dot
				// and that name, and the first match wins.
				Command command = dte.Commands.FirstOrDefault(c => c.Name.EndsWith("." + name));
				vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
				object commandText = null, varIn = null, varOut = null;
				bool handled = false;
				if(command != null)
					connect.QueryStatus(command.Name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref commandText);
				// An unknown name leaves status at Unsupported, so it is reported and skipped just
				// as a command that QueryStatus leaves disabled is. That is why Exec below is only
				// reached with a command that was found.
				if((status & vsCommandStatus.vsCommandStatusEnabled) == 0)
				{
					Console.Error.WriteLine(name + ": not enabled");
					continue;
				}
				connect.Exec(command.Name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
			}
			Console.Write(dte.ActiveDocument.TextDocument.Text);
			connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			return 0;
		}
	}
}
