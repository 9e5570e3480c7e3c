// Part of the stand-in for the parser library, which can't be had: one statement's formatted lines,
// and those lines as code that assigns them to a variable in each output language.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace gudusoft.gsqlparser
{
	public class TCustomSqlStatement
	{
		private readonly List<string> lines;
		private readonly TDbVendor vendor;

		internal TCustomSqlStatement(List<string> lines, TDbVendor vendor)
		{
			this.lines = lines;
			this.vendor = vendor;
		}

		internal string Text
		{
			get{ return string.Join("\r\n", lines); }
		}

		public void ToCSharp(string varName, ref string text)
		{
			text = Code(null, "string " + varName + " = ", "", " +", ";", null, CLiteral);
		}

		public void ToCSharpStringBuilder(string varName, ref string text)
		{
			text = Code("StringBuilder " + varName + " = new StringBuilder();", varName + ".Append(", varName + ".Append(", ");", ");", null, CLiteral);
		}

		public void ToJava(string varName, ref string text)
		{
			text = Code(null, "String " + varName + " = ", "", " +", ";", null, CLiteral);
		}

		public void ToJavaStringBuffer(string varName, ref string text)
		{
			text = Code("StringBuffer " + varName + " = new StringBuffer();", varName + ".append(", varName + ".append(", ");", ");", null, CLiteral);
		}

		public void ToPascal(string varName, ref string text)
		{
			text = Code(null, varName + " := ", "", " +", ";", null, l => "'" + l.Replace("'", "''") + "'");
		}

		public void ToPhp(string varName, ref string text)
		{
			text = Code(null, "$" + varName + " = ", "", " .", ";", null, l => CLiteral(l).Replace("$", "\\$"));
		}

		public void ToVb(string varName, ref string text)
		{
			text = Code(null, varName + " = ", "", " & _", "", null, l => "\"" + l.Replace("\"", "\"\"") + "\"");
		}

		public void ToVc(string varName, ref string text)
		{
			text = Code(null, "const char *" + varName + " = ", "", "", ";", null, CLiteral);
		}

		// varName is a Pro*C VARCHAR host variable.
		public void ToProC(string varName, ref string text)
		{
			text = Code(null, "strcpy((char *)" + varName + ".arr, ", "", "", ");", varName + ".len = strlen((char *)" + varName + ".arr);", CLiteral);
		}

		public void ToProCobol(string varName, ref string text)
		{
			text = Code(null, "STRING ", "", "", "", "DELIMITED BY SIZE INTO " + varName + " END-STRING.", l => "'" + l.Replace("'", "''") + "'");
		}

		public void ToHtml(string varName, ref string text)
		{
			string sql = Text;
			StringBuilder html = new StringBuilder("<pre>\r\n");
			int pos = 0;
			foreach(Token token in Lexer.Tokenize(sql, vendor, new List<string>()))
			{
				string colour = token.Kind == TokenKind.String ? "red" : token.Kind == TokenKind.Comment ? "green"
					: token.Kind == TokenKind.Word && Layout.Keywords.Contains(token.Upper) ? "blue" : null;
				html.Append(WebUtility.HtmlEncode(sql.Substring(pos, token.Pos - pos)));
				html.Append(colour == null ? WebUtility.HtmlEncode(token.Text)
					: "<span style=\"color:" + colour + "\">" + WebUtility.HtmlEncode(token.Text) + "</span>");
				pos = token.Pos + token.Text.Length;
			}
			text = html.Append(WebUtility.HtmlEncode(sql.Substring(pos))).Append("\r\n</pre>").ToString();
		}

		private static string CLiteral(string line)
		{
			return "\"" + line.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		// One literal a line, each with a space at its end so that joined lines keep their words
		// apart.
		private string Code(string header, string first, string before, string after, string last, string footer, Func<string, string> literal)
		{
			List<string> code = new List<string>();
			if(header != null)
				code.Add(header);
			for(int i = 0; i < lines.Count; i++)
				code.Add((i == 0 ? first : before) + literal(lines[i] + " ") + (i == lines.Count - 1 ? last : after));
			if(footer != null)
				code.Add(footer);
			return string.Join("\r\n", code);
		}
	}
}
