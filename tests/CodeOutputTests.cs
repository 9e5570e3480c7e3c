/*
 * Formats one SELECT whose string literal holds a double quote, a backslash and a dollar sign. For
 * each output setting, it compares the host's text with the code the formatted lines should be
 * wrapped in. Print hands the output name and variable name to PrettyPrintTests.Print with tabs
 * turned off.
 */
using Xunit;

namespace SqlParser.Tests
{
	public class CodeOutputTests
	{
		/// <summary>
		/// Each language escapes a different set of these characters. C#, Java and C put a
		/// backslash before the double quote and double the backslash, PHP also escapes the dollar,
		/// and Delphi, VB and COBOL only double their own quote character.
		/// </summary>
		private const string Sql = "select 'a\"b\\c$' from t";

		private static Host Print(string output, string varName)
		{
			return PrettyPrintTests.Print(Sql, new FormatOption { Output = output, OutputVariableName = varName, UseTab = false });
		}

		[Fact]
		public void PrettyPrint_AsCSharp_AssignsTheFormattedSqlToTheVariable()
		{
			Host host = Print("CS", "query");

			Assert.Equal("string query = \"SELECT 'a\\\"b\\\\c$' \" +\r\n\"FROM   t \";", host.Text);
		}

		/// <summary>
		/// The empty variable name in the first row comes out as sql, and in every row FROM is
		/// padded to the width of SELECT.
		/// </summary>
		[Theory]
		[InlineData("CS", "", "string sql = \"SELECT 'a\\\"b\\\\c$' \" +\r\n\"FROM   t \";")]
		[InlineData("CSStringBuilder", "q", "StringBuilder q = new StringBuilder();\r\nq.Append(\"SELECT 'a\\\"b\\\\c$' \");\r\nq.Append(\"FROM   t \");")]
		[InlineData("Java", "q", "String q = \"SELECT 'a\\\"b\\\\c$' \" +\r\n\"FROM   t \";")]
		[InlineData("JavaStringBuilder", "q", "StringBuffer q = new StringBuffer();\r\nq.append(\"SELECT 'a\\\"b\\\\c$' \");\r\nq.append(\"FROM   t \");")]
		[InlineData("Delphi", "q", "q := 'SELECT ''a\"b\\c$'' ' +\r\n'FROM   t ';")]
		[InlineData("PHP", "q", "$q = \"SELECT 'a\\\"b\\\\c\\$' \" .\r\n\"FROM   t \";")]
		[InlineData("VBASP", "q", "q = \"SELECT 'a\"\"b\\c$' \" & _\r\n\"FROM   t \"")]
		[InlineData("VC", "q", "const char *q = \"SELECT 'a\\\"b\\\\c$' \"\r\n\"FROM   t \";")]
		[InlineData("ProC", "q", "strcpy((char *)q.arr, \"SELECT 'a\\\"b\\\\c$' \"\r\n\"FROM   t \");\r\nq.len = strlen((char *)q.arr);")]
		[InlineData("ProCobol", "q", "STRING 'SELECT ''a\"b\\c$'' '\r\n'FROM   t '\r\nDELIMITED BY SIZE INTO q END-STRING.")]
		[InlineData("Html", "q", "<pre>\r\n<span style=\"color:blue\">SELECT</span> <span style=\"color:red\">&#39;a&quot;b\\c$&#39;</span>\r\n<span style=\"color:blue\">FROM</span>   t\r\n</pre>")]
		public void PrettyPrint_WritesEachOutputLanguagesLiterals(string output, string varName, string expected)
		{
			Assert.Equal(expected, Print(output, varName).Text);
		}
	}
}
