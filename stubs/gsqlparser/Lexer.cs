// Part of the stand-in for the parser library, which can't be had: splits SQL text into tokens
// under the quote and comment forms of each dialect.
using System;
using System.Collections.Generic;

namespace gudusoft.gsqlparser
{
	internal enum TokenKind { Word, QuotedName, String, Number, Comment, Symbol }

	internal class Token
	{
		public TokenKind Kind;
		public string Text;
		public int Pos, Line, Column;
		// Whether white space stood before the token in the input.
		public bool Spaced;

		public string Upper
		{
			get{ return Kind == TokenKind.Word ? Text.ToUpperInvariant() : Text; }
		}

		public bool IsLineComment
		{
			get{ return Kind == TokenKind.Comment && !Text.StartsWith("/*"); }
		}
	}

	internal static class Lexer
	{
		private static readonly string[] pairs = { "<>", "<=", ">=", "!=", "||", "::", ":=" };

		// Each fault in the tokens adds one message to faults; the token then runs on as far as the
		// text allows, so the statements can still be split.
		public static List<Token> Tokenize(string text, TDbVendor vendor, List<string> faults)
		{
			List<Token> tokens = new List<Token>();
			bool mysql = vendor == TDbVendor.dbvmysql;
			bool brackets = vendor == TDbVendor.dbvmssql || vendor == TDbVendor.dbvaccess;
			int i = 0, line = 1, lineStart = 0;
			bool spaced = false;
			while(i < text.Length)
			{
				char c = text[i];
				char next = i + 1 < text.Length ? text[i + 1] : '\0';
				if(char.IsWhiteSpace(c))
				{
					if(c == '\n')
					{
						line++;
						lineStart = i + 1;
					}
					i++;
					spaced = true;
					continue;
				}
				Token token = new Token { Pos = i, Line = line, Column = i - lineStart + 1, Spaced = spaced };
				string fault = null;
				if(c == '-' && next == '-' || c == '#' && mysql)
				{
					token.Kind = TokenKind.Comment;
					while(i < text.Length && text[i] != '\r' && text[i] != '\n')
						i++;
				}
				else if(c == '/' && next == '*')
				{
					token.Kind = TokenKind.Comment;
					int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
					if(end < 0)
						fault = "unterminated comment";
					i = end < 0 ? text.Length : end + 2;
				}
				else if(c == '\'' || c == '"' || c == '[' && brackets || c == '`' && mysql)
				{
					token.Kind = c == '\'' ? TokenKind.String : TokenKind.QuotedName;
					char close = c == '[' ? ']' : c;
					i++;
					while(i < text.Length && !(text[i] == close && (i + 1 == text.Length || text[i + 1] != close)))
						i += text[i] == close || text[i] == '\\' && mysql ? 2 : 1;
					if(i >= text.Length)
						fault = c == '\'' ? "unterminated string" : "unterminated quoted identifier";
					i = Math.Min(i + 1, text.Length);
				}
				else if(char.IsDigit(c))
				{
					token.Kind = TokenKind.Number;
					while(i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '.'))
						i++;
				}
				else if(IsWordChar(c, mysql))
				{
					token.Kind = TokenKind.Word;
					while(i < text.Length && IsWordChar(text[i], mysql))
						i++;
				}
				else
				{
					token.Kind = TokenKind.Symbol;
					i += Array.IndexOf(pairs, text.Substring(i, Math.Min(2, text.Length - i))) >= 0 ? 2 : 1;
					if(c == '[' || c == '`')
						fault = "a quote this dialect lacks";
				}
				token.Text = text.Substring(token.Pos, i - token.Pos);
				if(fault != null)
					faults.Add(Message(token, fault));
				for(int k = token.Pos; k < i; k++)
				{
					if(text[k] == '\n')
					{
						line++;
						lineStart = k + 1;
					}
				}
				tokens.Add(token);
				spaced = false;
			}
			return tokens;
		}

		// Outside MySQL, # is a name character, as in SQL Server's temporary tables.
		private static bool IsWordChar(char c, bool mysql)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '$' || c == '#' && !mysql;
		}

		public static string Message(Token token, string fault)
		{
			string near = token.Text.Split('\r', '\n')[0];
			return "line " + token.Line + ", column " + token.Column + ": " + fault + " near \"" + near + "\"";
		}
	}
}
