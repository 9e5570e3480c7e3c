// Stand-in for the parser library, which can't be had: the members Connect calls. PrettyPrint splits
// the SQL text into statements, reports what it rejects and lays out the rest under gFmtOpt.
using System.Collections.Generic;
using System.Linq;
using gudusoft.gsqlparser.Units;

namespace gudusoft.gsqlparser
{
	public enum TDbVendor { dbvmssql, dbvoracle, dbvmysql, dbvaccess }

	public class TSqlText
	{
		public string Text = "";
	}

	public class TSqlStatements
	{
		internal readonly List<TCustomSqlStatement> Statements = new List<TCustomSqlStatement>();

		public TCustomSqlStatement get_Statements(int index)
		{
			return Statements[index];
		}
	}

	public class TGSqlParser
	{
		private static readonly HashSet<string> statementKeywords = new HashSet<string>
		{
			"SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "TRUNCATE", "WITH", "DECLARE", "SET",
			"EXEC", "EXECUTE", "BEGIN", "END", "COMMIT", "ROLLBACK", "GRANT", "REVOKE", "USE", "IF", "WHILE", "RETURN",
			"MERGE", "CALL", "SHOW", "DESCRIBE", "EXPLAIN", "PRINT", "GO"
		};

		private readonly TDbVendor vendor;
		public readonly TSqlText SqlText = new TSqlText();
		public readonly TSqlText FormattedSqlText = new TSqlText();
		public readonly TSqlStatements SqlStatements = new TSqlStatements();
		public string ErrorMessages = "";

		public TGSqlParser(TDbVendor vendor)
		{
			this.vendor = vendor;
		}

		// 0 when every statement was laid out, -1 for a fault in the tokens, else the number of
		// syntax faults.
		public int PrettyPrint()
		{
			TFmtOpt opt = lzbasetype.gFmtOpt;
			string text = SqlText.Text;
			if(opt.TrimQuotedCharOfEachLine)
				text = string.Join("\n", text.Split('\n').Select(l => l.Trim().Trim(opt.QuotedCharOfEachLine)));
			if(opt.RemoveLinebreakBeforeParse)
				text = text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');

			List<string> faults = new List<string>();
			List<Token> tokens = Lexer.Tokenize(text, vendor, faults);
			int tokenFaults = faults.Count;

			SqlStatements.Statements.Clear();
			List<Token> statement = new List<Token>();
			Stack<Token> open = new Stack<Token>();
			for(int i = 0; i < tokens.Count; i++)
			{
				Token token = tokens[i];
				statement.Add(token);
				if(token.Text == "(")
					open.Push(token);
				else if(token.Text == ")" && open.Count == 0)
					faults.Add(Lexer.Message(token, "unbalanced parenthesis"));
				else if(token.Text == ")")
					open.Pop();
				if(token.Text == ";" && open.Count == 0 || i == tokens.Count - 1)
				{
					foreach(Token unclosed in open.Reverse())
						faults.Add(Lexer.Message(unclosed, "unbalanced parenthesis"));
					open.Clear();
					Token first = statement.FirstOrDefault(t => t.Kind != TokenKind.Comment && t.Text != ";");
					if(first != null && !statementKeywords.Contains(first.Upper))
						faults.Add(Lexer.Message(first, "not a statement keyword"));
					SqlStatements.Statements.Add(new TCustomSqlStatement(new Layout(statement, opt).Lines, vendor));
					statement = new List<Token>();
				}
			}

			FormattedSqlText.Text = string.Join("\r\n", SqlStatements.Statements.Select(s => s.Text));
			ErrorMessages = string.Join("\r\n", faults);
			return tokenFaults > 0 ? -1 : faults.Count;
		}
	}
}
