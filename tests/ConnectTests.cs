/*
 * Tests how Connect behaves inside a Host: which command lands on which command bar, that
 * disconnecting removes the commands, that the parser library is written next to the test binaries
 * when it is absent, and how QueryStatus depends on the selection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EnvDTE;
using Xunit;

namespace SqlParser.Tests
{
	public class ConnectTests
	{
		/// <summary>
		/// Returns the control names of the named command bar in their order, so a test can compare
		/// the exact list.
		/// </summary>
		private static string[] OnBar(Host host, string bar)
		{
			return host.Dte.CommandBars[bar].Controls.Select(c => c.Name).ToArray();
		}

		[Fact]
		public void Connect_PutsEachCommandOnItsBar_AndDisconnectTakesThemOff()
		{
			Host host = new Host("select 1");
			Assert.Equal(new[] { "SqlParser.Connect.SqlFormatterOptions" }, OnBar(host, "Tools"));
			Assert.Equal(new[] { "SqlParser.Connect.PrettyPrint" }, OnBar(host, "Code Window"));

			// Dispose calls OnDisconnection in host-shutdown mode, after which both bars and the
			// command collection must be empty.
			host.Dispose();
			Assert.Empty(OnBar(host, "Tools"));
			Assert.Empty(OnBar(host, "Code Window"));
			Assert.Empty(host.Dte.Commands);
		}

		[Fact]
		public void Connect_WritesOutTheParserLibrary_WhenTheHostLacksIt()
		{
			string library = AppDomain.CurrentDomain.BaseDirectory + "gudusoft.gsqlparser.yyrec.dll";
			// Deleting the library first makes Connect produce it during OnConnection; no message
			// box may show, and both commands must still be registered.
			File.Delete(library);

			using(Host host = new Host("select 1"))
			{
				Assert.Empty(host.Messages);
				Assert.Equal("gudusoft.gsqlparser.yyrec", AssemblyName.GetAssemblyName(library).Name);
				Assert.Equal(2, host.Dte.Commands.Count());
			}
		}

		[Fact]
		public void QueryStatus_EnablesOptionsAlways_AndPrettyPrintOnlyWithASelection()
		{
			vsCommandStatus enabled = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
			using(Host host = new Host("select 1"))
			{
				Assert.Equal(enabled, host.Status("SqlFormatterOptions"));
				Assert.Equal(enabled, host.Status("PrettyPrint"));
			}
			// Start 3 with length 0 is an empty selection, so PrettyPrint is unsupported while the
			// options command stays enabled.
			using(Host host = new Host("select 1", 3, 0))
			{
				Assert.Equal(enabled, host.Status("SqlFormatterOptions"));
				Assert.Equal(vsCommandStatus.vsCommandStatusUnsupported, host.Status("PrettyPrint"));
			}
		}
	}
}
