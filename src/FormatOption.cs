/*
 * Holds the SQL formatting settings as plain properties with built-in defaults and saves them to
 * or loads them from one XML file in the application base directory using XmlSerializer. The
 * string properties hold option names that the pretty-print code matches by exact text, and any
 * unrecognized name falls back to a default there. Loading never throws: a missing or unreadable
 * file yields a fresh default instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace SqlParser
{
	[System.Serializable]
	public class FormatOption
	{
		private readonly static Type FormatOptionType;
		private readonly static string fileName;
		/// <summary>
		/// The file path is computed once per AppDomain and shared by both serialization methods.
		/// </summary>
		static FormatOption()
		{
			FormatOptionType = typeof(FormatOption);
			fileName = AppDomain.CurrentDomain.BaseDirectory + "SqlParser_FormatOption.xml";
		}

		public static string FileName
		{
			get{ return fileName; } 
		}

		/// <summary>
		/// KeyWords, Identifier and Function expect "Uppercase", "Lowercase", "InitCap" or
		/// "Unchanged"; any other value formats as uppercase.
		/// </summary>
		public string KeyWords
		{
			get{ return this._KeyWords; }
			set{ _KeyWords = value; }
		}
		private string _KeyWords = "Uppercase";

		public string Identifier
		{
			get{ return this._Identifier; }
			set{ _Identifier = value; }
		}
		private string _Identifier = "Lowercase";

		public string Function
		{
			get{ return this._Function; }
			set{ _Function = value; }
		}
		private string _Function = "InitCap";

		public string LinebreaksWithComma
		{
			get{ return this._LinebreaksWithComma; }

			set{ _LinebreaksWithComma = value; }
		}
		private string _LinebreaksWithComma = "After";

		public bool Stacked
		{
			get{ return this._Stacked; }
			set{ _Stacked = value; }
		}
		private bool _Stacked = true;

		public bool AlignLeft
		{
			get{ return _AlignLeft; }
			set{ _AlignLeft = value; }
		}
		private bool _AlignLeft = true;

		public bool AndOrUnderWhere
		{
			get{ return _AndOrUnderWhere; }
			set{ _AndOrUnderWhere = value; }
		}
		private bool _AndOrUnderWhere = false;

		public bool RemoveLineBreakBeforeParse
		{
			get{ return _RemoveLineBreakBeforeParse; }
			set{ _RemoveLineBreakBeforeParse = value; }
		}
		private bool _RemoveLineBreakBeforeParse = false;

		public bool TrimQuotedCharofEachLine
		{
			get{ return _TrimQuotedCharofEachLine; }
			set{ _TrimQuotedCharofEachLine = value; }
		}
		private bool _TrimQuotedCharofEachLine = false;

		public char QuotedChar
		{
			get{ return _QuotedChar; }
			set{ _QuotedChar = value; }
		}
		private char _QuotedChar = '"';

		public bool UseTab
		{
			get{ return _UseTab; }
			set{ _UseTab = value; }
		}
		private bool _UseTab = true;

		/// <summary>
		/// Applied to the formatter only while UseTab is true.
		/// </summary>
		public int TabSize
		{
			get{ return _TabSize; }
			set{ _TabSize = value; }
		}
		private int _TabSize = 4;

		public bool Compact
		{
			get{ return _Compact; }
			set{ _Compact = value; }
		}
		private bool _Compact = false;

		/// <summary>
		/// Applied to the formatter only while Compact is true.
		/// </summary>
		public int MaxLengthPerLine
		{
			get{ return _MaxLengthPerLine; }
			set{ _MaxLengthPerLine = value; }
		}
		private int _MaxLengthPerLine = 80;

		/// <summary>
		/// Recognized values are "MSSQL", "Oracle", "MySQL" and "MSACCESS"; anything else parses as
		/// MSSQL.
		/// </summary>
		public string DataBase
		{
			get{ return _DataBase; }
			set{ _DataBase = value; }
		}
		private string _DataBase = "MSSQL";

		/// <summary>
		/// Any value other than "SQL" emits code for only the first parsed statement, named by
		/// OutputVariableName, which becomes "sql" when null or empty.
		/// </summary>
		public string Output
		{
			get{ return _Output; }
			set{ _Output = value; }
		}
		private string _Output = "SQL";

		public string OutputVariableName
		{
			get{ return _OutputVariableName; }
			set{ _OutputVariableName = value; }
		}
		private string _OutputVariableName = "varName1";

		public static void SerializeFormatOption(FormatOption formatOption)
		{
			XmlSerializer ser = new XmlSerializer(FormatOptionType);
			// Passing false overwrites any existing file instead of appending.
			StreamWriter sw =new StreamWriter(fileName, false, System.Text.Encoding.UTF8); 
			ser.Serialize(sw, formatOption);
			sw.Close();
		}

		public static FormatOption DeserializeFormatOption()
		{
			try
			{
				FormatOption formatOption;

				XmlSerializer ser = new XmlSerializer(FormatOptionType);
				using(FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, 8, false))
				{
					formatOption = ser.Deserialize(fs) as FormatOption;
					fs.Close();
				}
				return formatOption;
			}
			catch(System.Exception)
			{
				// On any failure, such as a missing file or malformed XML, the file is removed so
				// the next save starts clean, and defaults are returned.
				File.Delete(FormatOption.fileName);
				return new FormatOption();
			}
		}
	}
}
