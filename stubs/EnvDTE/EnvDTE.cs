// Stand-in for the part of Visual Studio's automation API (Extensibility, EnvDTE and
// Microsoft.Office.Core) that Connect calls. Visual Studio, the host, is not rebuilt here: this
// holds the commands, the two command bars and one text document that a host hands the add-in.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Extensibility
{
	public enum ext_ConnectMode
	{
		ext_cm_AfterStartup,
		ext_cm_Startup,
		ext_cm_UISetup
	}

	public enum ext_DisconnectMode
	{
		ext_dm_HostShutdown
	}

	public interface IDTExtensibility2
	{
		void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom);
		void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom);
		void OnAddInsUpdate(ref Array custom);
		void OnStartupComplete(ref Array custom);
		void OnBeginShutdown(ref Array custom);
	}
}

namespace Microsoft.Office.Core
{
	public class CommandBar
	{
		public readonly List<EnvDTE.Command> Controls = new List<EnvDTE.Command>();
	}

	public class _CommandBars
	{
		private readonly Dictionary<string, CommandBar> bars = new Dictionary<string, CommandBar>();

		public _CommandBars(params string[] names)
		{
			foreach(string name in names)
				bars[name] = new CommandBar();
		}

		public CommandBar this[string name]
		{
			get{ return bars[name]; }
		}
	}
}

namespace EnvDTE
{
	using Microsoft.Office.Core;

	[Flags]
	public enum vsCommandStatus
	{
		vsCommandStatusUnsupported = 0,
		vsCommandStatusSupported = 1,
		vsCommandStatusEnabled = 2
	}

	public enum vsCommandStatusTextWanted
	{
		vsCommandStatusTextWantedNone
	}

	public enum vsCommandExecOption
	{
		vsCommandExecOptionDoDefault
	}

	public enum vsInsertFlags
	{
		vsInsertFlagsInsertAtStart = 2
	}

	public interface IDTCommandTarget
	{
		void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText);
		void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled);
	}

	public class AddIn
	{
		public readonly string ProgID;

		public AddIn(string progID)
		{
			ProgID = progID;
		}
	}

	public class Command
	{
		public readonly string Name;
		private readonly Commands commands;
		private readonly List<CommandBar> bars = new List<CommandBar>();

		internal Command(Commands commands, string name)
		{
			this.commands = commands;
			Name = name;
		}

		/// <summary>
		/// In this stub the position is ignored and the command always goes at the end of the bar's
		/// controls. Visual Studio instead places the control at the given position on the bar.
		/// </summary>
		public void AddControl(object owner, int position)
		{
			CommandBar bar = (CommandBar)owner;
			bar.Controls.Add(this);
			bars.Add(bar);
		}

		public void Delete()
		{
			foreach(CommandBar bar in bars)
				bar.Controls.Remove(this);
			bars.Clear();
			commands.Remove(this);
		}
	}

	public class Commands : IEnumerable<Command>
	{
		private readonly List<Command> commands = new List<Command>();

		// A command's full name is the add-in's ProgID, ".", and the name given; a name that is
		// there already is refused.
		public Command AddNamedCommand(AddIn addInInstance, string name, string buttonText, string tooltip, bool msoButton, int bitmap, ref object[] contextUIGUIDs, int disabledFlags)
		{
			string fullName = addInInstance.ProgID + "." + name;
			if(commands.Exists(c => c.Name == fullName))
				throw new ArgumentException("A command named " + fullName + " already exists.");
			Command command = new Command(this, fullName);
			commands.Add(command);
			return command;
		}

		internal void Remove(Command command)
		{
			commands.Remove(command);
		}

		public IEnumerator<Command> GetEnumerator()
		{
			return commands.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class VirtualPoint
	{
		public readonly int DisplayColumn;

		internal VirtualPoint(int displayColumn)
		{
			DisplayColumn = displayColumn;
		}
	}

	public class TextSelection
	{
		private readonly TextDocument document;
		private int start;
		private int length;

		internal TextSelection(TextDocument document, int start, int length)
		{
			this.document = document;
			this.start = start;
			this.length = length;
		}

		public string Text
		{
			get{ return document.Text.Substring(start, length); }
		}

		// The 1-based column of the line where the selection starts.
		public VirtualPoint TopPoint
		{
			// In this stub every character, a tab included, counts as one column. Visual Studio's
			// DisplayColumn instead counts a tab as the columns it fills on screen.
			get{ return new VirtualPoint(start - document.Text.Substring(0, start).LastIndexOf('\n')); }
		}

		public void Delete(int count)
		{
			document.Text = document.Text.Remove(start, length);
			length = 0;
		}

		// The text goes where the selection starts, and the selection then holds it.
		public void Insert(string text, int options)
		{
			document.Text = document.Text.Insert(start, text);
			length += text.Length;
		}
	}

	public class TextDocument
	{
		public string Text;
		public readonly TextSelection Selection;

		public TextDocument(string text, int selectionStart, int selectionLength)
		{
			Text = text;
			Selection = new TextSelection(this, selectionStart, selectionLength);
		}
	}

	public class Document
	{
		public readonly TextDocument TextDocument;

		public Document(TextDocument textDocument)
		{
			TextDocument = textDocument;
		}

		public object Selection
		{
			get{ return TextDocument.Selection; }
		}

		public object Object(string modelKind)
		{
			return modelKind == "TextDocument" ? TextDocument : null;
		}
	}

	public class _DTE
	{
		public readonly Commands Commands = new Commands();
		public readonly _CommandBars CommandBars = new _CommandBars("Tools", "Code Window");
		public Document ActiveDocument;
	}
}
