// Part of the stand-in for the parser library, which can't be had: lays out one statement's tokens
// as lines under gFmtOpt, with a clause layout for SELECT, INSERT, UPDATE, DELETE and CREATE TABLE.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using gudusoft.gsqlparser.Units;

namespace gudusoft.gsqlparser
{
	internal class Layout
	{
		// The words that keyword case applies to.
		internal static readonly HashSet<string> Keywords = new HashSet<string>
		{
			"ADD", "ALL", "ALTER", "AND", "ANY", "AS", "ASC", "BEGIN", "BETWEEN", "BY", "CALL", "CASE", "CHECK",
			"COLUMN", "COMMIT", "CONSTRAINT", "CREATE", "CROSS", "DATABASE", "DECLARE", "DEFAULT", "DELETE", "DESC",
			"DESCRIBE", "DISTINCT", "DROP", "ELSE", "END", "EXCEPT", "EXEC", "EXECUTE", "EXISTS", "EXPLAIN", "FOREIGN",
			"FROM", "FULL", "GO", "GRANT", "GROUP", "HAVING", "IF", "IN", "INDEX", "INNER", "INSERT", "INTERSECT",
			"INTO", "IS", "JOIN", "KEY", "LEFT", "LIKE", "LIMIT", "MERGE", "MINUS", "NOT", "NULL", "ON", "OR", "ORDER",
			"OUTER", "PRIMARY", "PRINT", "PROCEDURE", "REFERENCES", "RETURN", "REVOKE", "RIGHT", "ROLLBACK", "SELECT",
			"SET", "SHOW", "TABLE", "THEN", "TOP", "TRUNCATE", "UNION", "UNIQUE", "UPDATE", "USE", "VALUES", "VIEW",
			"WHEN", "WHERE", "WHILE", "WITH",
			"BIGINT", "BIT", "CHAR", "DATE", "DATETIME", "DECIMAL", "FLOAT", "INT", "INTEGER", "NCHAR", "NUMBER",
			"NUMERIC", "NVARCHAR", "REAL", "SMALLINT", "VARCHAR", "VARCHAR2"
		};
		private static readonly HashSet<string> clauseWords = new HashSet<string>
		{
			"SELECT", "FROM", "WHERE", "HAVING", "UNION", "INSERT", "VALUES", "UPDATE", "SET", "DELETE"
		};
		private static readonly HashSet<string> joinWords = new HashSet<string> { "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "JOIN" };
		// Stands as the last token after a clause keyword, so the body always follows a space.
		private static readonly Token keywordMark = new Token { Kind = TokenKind.Symbol, Text = "" };

		public readonly List<string> Lines = new List<string>();
		private readonly List<Token> tokens;
		private readonly TFmtOpt opt;
		private readonly StringBuilder line = new StringBuilder();
		private Token last;
		private bool breakAfter;
		private int indent;
		private int wrap;

		public Layout(List<Token> tokens, TFmtOpt opt)
		{
			this.tokens = tokens;
			this.opt = opt;
			int first = tokens.FindIndex(t => t.Kind != TokenKind.Comment);
			string kind = first < 0 ? "" : tokens[first].Upper;
			if(kind == "CREATE" && (first + 1 == tokens.Count || tokens[first + 1].Upper != "TABLE"))
				kind = "";
			if(opt.CompactMode == TCompactMode.Compact)
			{
				wrap = opt.MaxLengthPerLine;
				kind = "";
			}
			switch(kind)
			{
				case "SELECT": Clauses(opt.Select_keywords_alignOption); break;
				case "INSERT": Clauses(opt.Insert_keywords_alignOption); break;
				case "UPDATE": Clauses(opt.Update_keywords_alignOption); break;
				case "DELETE": Clauses(opt.Delete_keywords_alignOption); break;
				case "CREATE": Clauses(opt.Createtable_Fieldlist_Style_option); break;
				default:
					for(int i = 0; i < tokens.Count; i++)
						Write(i);
					break;
			}
			Flush();
			if(opt.UseTab && opt.TabSize > 0)
			{
				for(int i = 0; i < Lines.Count; i++)
				{
					int spaces = Lines[i].Length - Lines[i].TrimStart(' ').Length;
					Lines[i] = new string('\t', spaces / opt.TabSize) + new string(' ', spaces % opt.TabSize) + Lines[i].Substring(spaces);
				}
			}
		}

		// The clause keyword that starts at tokens[i], and how many tokens it takes.
		private string ClauseAt(int i, out int count)
		{
			string word = tokens[i].Upper;
			string next = i + 1 < tokens.Count ? tokens[i + 1].Upper : "";
			count = 2;
			if((word == "GROUP" || word == "ORDER") && next == "BY" || word == "UNION" && next == "ALL"
				|| word == "INSERT" && next == "INTO" || word == "DELETE" && next == "FROM" || word == "CREATE" && next == "TABLE")
				return word + " " + next;
			count = 1;
			return tokens[i].Kind == TokenKind.Word && clauseWords.Contains(word) ? word : null;
		}

		private void Clauses(TAlignOption align)
		{
			List<int> starts = new List<int>();
			List<int> counts = new List<int>();
			List<string> names = new List<string>();
			int depth = 0;
			for(int i = 0; i < tokens.Count; i++)
			{
				int count = 1;
				string name = depth == 0 ? ClauseAt(i, out count) : null;
				if(name != null)
				{
					starts.Add(i);
					counts.Add(count);
					names.Add(name);
					i += count - 1;
				}
				else if(tokens[i].Text == "(")
					depth++;
				else if(tokens[i].Text == ")")
					depth--;
			}
			int width = names.Max(n => n.Length);
			for(int i = 0; i < starts[0]; i++)
				Write(i);
			for(int c = 0; c < starts.Count; c++)
			{
				NewLine(0);
				string keyword = string.Join(" ", Enumerable.Range(starts[c], counts[c]).Select(Cased));
				line.Append(Pad(keyword, width, align));
				last = keywordMark;
				Body(names[c], starts[c] + counts[c], c + 1 < starts.Count ? starts[c + 1] : tokens.Count, width, align);
			}
		}

		private void Body(string clause, int start, int end, int width, TAlignOption align)
		{
			TAlignStyle? style = null;
			bool parenList = false;
			TLinefeedsCommaOption comma = opt.LinefeedsComma_option;
			switch(clause)
			{
				case "SELECT": style = opt.Select_Columnlist_Style; break;
				case "FROM": style = opt.Select_fromclause_Style; break;
				case "GROUP BY": style = opt.Select_Groupby_Style; break;
				case "ORDER BY": style = opt.Select_Orderby_Style; break;
				case "SET": style = opt.Update_Columnlist_Style; break;
				case "INSERT":
				case "INSERT INTO": style = opt.Insert_Columnlist_Style; parenList = true; break;
				case "VALUES": style = opt.Insert_Valuelist_Style; parenList = true; break;
				case "CREATE TABLE": style = opt.Createtable_Fieldlist_Style; parenList = true; comma = opt.Createtable_Fieldlist_Comma_option; break;
			}
			bool conditions = clause == "WHERE" || clause == "HAVING" || clause == "FROM";
			int bodyColumn = width + 1;
			int itemColumn = bodyColumn;
			int listDepth = style == TAlignStyle.std && !parenList ? 0 : -1;
			bool listOpened = false;
			bool between = false;
			int depth = 0;
			indent = bodyColumn;
			for(int i = start; i < end; i++)
			{
				Token token = tokens[i];
				string word = token.Kind == TokenKind.Word ? token.Upper : "";
				if(token.Text == ")" && --depth == 0 && listDepth == 1)
				{
					listDepth = -1;
					indent = bodyColumn;
				}
				if(token.Text == "," && depth == listDepth)
				{
					Comma(i, comma, itemColumn);
					continue;
				}
				if(depth == 0 && conditions && (word == "AND" || word == "OR") && !(between && word == "AND"))
				{
					if(opt.AndOrUnderWhere)
					{
						NewLine(0);
						line.Append(Pad(Cased(i), width, align));
						last = keywordMark;
					}
					else
					{
						NewLine(bodyColumn);
						Write(i);
					}
					continue;
				}
				if(depth == 0 && (word == "AND" || word == "BETWEEN"))
					between = word == "BETWEEN";
				if(depth == 0 && clause == "FROM" && joinWords.Contains(word) && !joinWords.Contains(tokens[i - 1].Upper)
					&& tokens[i - 1].Upper != "OUTER" && (i + 1 == end || tokens[i + 1].Text != "("))
					NewLine(bodyColumn);
				Write(i);
				if(token.Text == "(" && ++depth == 1 && parenList && !listOpened)
				{
					listOpened = true;
					itemColumn = indent = line.Length;
					if(style == TAlignStyle.std)
						listDepth = 1;
				}
			}
		}

		private void Comma(int i, TLinefeedsCommaOption comma, int itemColumn)
		{
			if(comma == TLinefeedsCommaOption.After)
			{
				Write(i);
				NewLine(itemColumn);
				return;
			}
			string text = comma == TLinefeedsCommaOption.Before ? "," : ", ";
			NewLine(itemColumn - text.Length);
			line.Append(text);
			last = null;
		}

		private static string Pad(string keyword, int width, TAlignOption align)
		{
			return align == TAlignOption.Left ? keyword.PadRight(width) : keyword.PadLeft(width);
		}

		private string Cased(int i)
		{
			Token token = tokens[i];
			if(token.Kind != TokenKind.Word)
				return token.Text;
			if(Keywords.Contains(token.Upper))
				return Case(token.Text, opt.case_keywords);
			string previous = i > 0 ? tokens[i - 1].Upper : "";
			if(i + 1 < tokens.Count && tokens[i + 1].Text == "(" && previous != "INTO" && previous != "TABLE" && previous != "REFERENCES")
				return Case(token.Text, opt.case_funcname);
			return Case(token.Text, opt.case_identifier);
		}

		private static string Case(string text, TCaseOption option)
		{
			switch(option)
			{
				case TCaseOption.coUpper: return text.ToUpperInvariant();
				case TCaseOption.coLower: return text.ToLowerInvariant();
				case TCaseOption.coCap:
					char[] chars = text.ToLowerInvariant().ToCharArray();
					for(int i = 0; i < chars.Length; i++)
						if(i == 0 || !char.IsLetterOrDigit(chars[i - 1]))
							chars[i] = char.ToUpperInvariant(chars[i]);
					return new string(chars);
				default: return text;
			}
		}

		private void Write(int i)
		{
			Token token = tokens[i];
			string text = Cased(i);
			if(breakAfter)
				NewLine(indent);
			bool space = last != null && !(last.Text == "(" || last.Text == "." || token.Text == ")" || token.Text == ","
				|| token.Text == "." || token.Text == ";" || token.Text == "(" && !token.Spaced && (last.Kind == TokenKind.Word || last.Kind == TokenKind.QuotedName));
			if(wrap > 0 && last != null && line.Length + (space ? 1 : 0) + text.Length > wrap)
			{
				NewLine(0);
				space = false;
			}
			if(space)
				line.Append(' ');
			line.Append(text);
			last = token;
			breakAfter = token.IsLineComment;
		}

		private void NewLine(int column)
		{
			Flush();
			line.Append(' ', System.Math.Max(column, 0));
			last = null;
			breakAfter = false;
		}

		private void Flush()
		{
			string text = line.ToString().TrimEnd();
			if(text.Length > 0)
				Lines.Add(text);
			line.Clear();
		}
	}
}
