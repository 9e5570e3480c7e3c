/*
 * Runs PrettyPrint through a Host on a given text and selection and compares the document's text
 * afterwards with the exact expected layout. Each case sets the options on the shared
 * SqlParserOptions instance first, which PrettyPrint reads. The cases cover list stacking, comma
 * placement, AND/OR placement, tabs, compact wrapping, quote trimming and casing, parser errors
 * that leave the document unchanged, and a selection that starts inside a line.
 */
using System;
using Xunit;

namespace SqlParser.Tests
{
	public class PrettyPrintTests
	{
		// Pretty Print on the whole document, or on length characters from start (to the end when
		// none is given), under the dialog's options.
		internal static Host Print(string sql, FormatOption options, int start = 0, int length = -1)
		{
			// The options must be in place before Exec, because PrettyPrint formats under whatever
			// the shared instance holds at that moment.
			SqlParserOptions.GetInstance().FormatOption = options;
			Host host = new Host(sql, start, length);
			host.Exec("PrettyPrint");
			return host;
		}

		[Fact]
		public void PrettyPrint_LaysOutTheSelectionUnderTheDefaultOptions()
		{
			Host host = Print("select A, B from T join U on T.ID = U.ID where A = 1 and B = 2", new FormatOption());

			// The defaults give uppercase keywords, lowercase names and a keyword column 7 wide
			// ("SELECT " or "WHERE  "); with UseTab on by default, continuation lines reach that
			// column with a tab plus three spaces.
			Assert.Equal("SELECT a,\r\n\t   b\r\nFROM   t\r\n\t   JOIN u ON t.id = u.id\r\nWHERE  a = 1\r\n\t   AND b = 2", host.Text);
		}

		[Theory]
		[InlineData(true, "  SELECT a,\r\n         b\r\n    FROM t,\r\n         u\r\n   WHERE a = 1\r\nORDER BY a,\r\n         b")]
		[InlineData(false, "  SELECT a, b\r\n    FROM t, u\r\n   WHERE a = 1\r\nORDER BY a, b")]
		public void PrettyPrint_StacksListsOrKeepsThemOnTheClauseLine_WithKeywordsAlignedRight(bool stacked, string expected)
		{
			// With AlignLeft off, keywords are right-aligned to the longest one, "ORDER BY" with 8
			// characters, so SELECT gets two spaces in front and every item starts at column 9.
			Host host = Print("select a, b from t, u where a = 1 order by a, b", new FormatOption { Stacked = stacked, AlignLeft = false, UseTab = false });

			Assert.Equal(expected, host.Text);
		}

		[Theory]
		[InlineData("Before", "SELECT a\r\n      ,b\r\nFROM   t;\r\nINSERT INTO t (a\r\n              ,b)\r\nVALUES      (1\r\n            ,2)")]
		[InlineData("BeforeWithSpace", "SELECT a\r\n     , b\r\nFROM   t;\r\nINSERT INTO t (a\r\n             , b)\r\nVALUES      (1\r\n           , 2)")]
		public void PrettyPrint_PutsTheCommaBeforeTheNextItem_WithTheItemsLinedUp(string comma, string expected)
		{
			// Before puts the comma one column left of the item column, as in "      ,b";
			// BeforeWithSpace adds a space after it and moves the comma one further left, as in "
			// , b", so the items still line up.
			Host host = Print("select a, b from t; insert into t (a, b) values (1, 2)", new FormatOption { LinebreaksWithComma = comma, UseTab = false });

			Assert.Equal(expected, host.Text);
		}

		[Fact]
		public void PrettyPrint_PutsAndOrInTheKeywordColumn_WithAndOrUnderWhere()
		{
			// BETWEEN's AND stays inside its line, while logical AND and OR take the keyword
			// column as WHERE does.
			Host host = Print("select a from t where a between 1 and 2 or b = 3 and c = 4", new FormatOption { AndOrUnderWhere = true, UseTab = false });

			Assert.Equal("SELECT a\r\nFROM   t\r\nWHERE  a BETWEEN 1 AND 2\r\nOR     b = 3\r\nAND    c = 4", host.Text);
		}

		[Fact]
		public void PrettyPrint_StartsLinesWithTabsOfTheTabSize()
		{
			// With TabSize 2 the column of 7 is reached with three tabs, worth 6 columns, plus one
			// space.
			Host host = Print("select a, b from t", new FormatOption { UseTab = true, TabSize = 2 });

			Assert.Equal("SELECT a,\r\n\t\t\t b\r\nFROM   t", host.Text);
		}

		[Fact]
		public void PrettyPrint_WrapsCompactOutputAtTheMaximumLength_AndEndsTheLineAfterALineComment()
		{
			// Compact output keeps a clause on one line; "SELECT alpha, beta" is 18 characters,
			// which fits within 20, and the line comment still forces its own line.
			Host host = Print("select alpha, beta -- first\nfrom some_table where alpha = 1", new FormatOption { Compact = true, MaxLengthPerLine = 20 });

			Assert.Equal("SELECT alpha, beta\r\n-- first\r\nFROM some_table\r\nWHERE alpha = 1", host.Text);
		}

		[Fact]
		public void PrettyPrint_TrimsTheQuoteOfEachLine_AndRemovesLineBreaks()
		{
			// The quotes and outer spaces of each line are trimmed and the line break is removed
			// before parsing, so "b from t" joins the line of the comment and ends up inside its
			// text.
			string sql = "\"select a, -- note\"\r\n  \"b from t\"  ";
			Host host = Print(sql, new FormatOption { TrimQuotedCharofEachLine = true, RemoveLineBreakBeforeParse = true, QuotedChar = '"', UseTab = false });

			Assert.Equal("SELECT a,\r\n       -- note b from t", host.Text);
		}

		[Theory]
		[InlineData("InitCap", "Uppercase", "Lowercase", "Select MY_COL,\r\n       count(X)\r\nFrom   MY_TABLE")]
		[InlineData("Lowercase", "InitCap", "Uppercase", "select My_Col,\r\n       COUNT(X)\r\nfrom   My_Table")]
		[InlineData("Unchanged", "Unchanged", "Unchanged", "sELect my_Col,\r\n       Count(x)\r\nFROM   my_TABLE")]
		public void PrettyPrint_CasesKeywordsNamesAndFunctionsApart(string keywords, string identifier, string function, string expected)
		{
			// Keywords, identifiers and function names are cased separately; InitCap turns
			// "my_TABLE" into "My_Table", and Unchanged keeps the text as typed.
			Host host = Print("sELect my_Col, Count(x) FROM my_TABLE", new FormatOption { KeyWords = keywords, Identifier = identifier, Function = function, UseTab = false });

			Assert.Equal(expected, host.Text);
		}

		[Fact]
		public void PrettyPrint_ReportsAQuoteTheDialectLacksAsFatal_AndLeavesTheDocument()
		{
			Host mssql = Print("select [a] from t", new FormatOption { DataBase = "MSSQL", UseTab = false });
			Assert.Equal("SELECT [a]\r\nFROM   t", mssql.Text);

			// Oracle lacks square-bracket quoting, so the parser reports a fatal error at the "["
			// in column 8 and the document is left as it was.
			Host oracle = Print("select [a] from t", new FormatOption { DataBase = "Oracle" });
			Assert.Equal("select [a] from t", oracle.Text);
			Assert.Contains("fatal error:line 1, column 8: a quote this dialect lacks near \"[\"", oracle.Messages);
		}

		[Fact]
		public void PrettyPrint_ShowsTheParserMessagesAlone_ForUnbalancedParentheses()
		{
			// The errors of both statements arrive joined by CRLF in one message, and the text is
			// not touched.
			Host host = Print("select a) from t; select count(b from u", new FormatOption());

			Assert.Equal("select a) from t; select count(b from u", host.Text);
			Assert.Contains("line 1, column 9: unbalanced parenthesis near \")\"\r\nline 1, column 31: unbalanced parenthesis near \"(\"", host.Messages);
		}

		[Fact]
		public void PrettyPrint_CarriesTheSelectionsColumnToEveryLaterLine()
		{
			// "-- q\n" plus four spaces puts the selection at 9, and its 18 characters are "select
			// a, b from t"; each later line gets the four-space column as a prefix, while the text
			// outside the selection keeps its LF breaks.
			Host host = Print("-- q\n    select a, b from t\nprint 1", new FormatOption { UseTab = false }, 9, 18);

			Assert.Equal("-- q\n    SELECT a,\r\n           b\r\n    FROM   t\nprint 1", host.Text);
		}
	}
}
