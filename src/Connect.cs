using System;
using Extensibility;
using EnvDTE;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using gudusoft.gsqlparser;
using gudusoft.gsqlparser.Units;
using static gudusoft.gsqlparser.Units.lzbasetype;

namespace SqlParser
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("F860AF23-7C2A-4C94-ADB2-AD54F44E2DD1"), ProgId("SqlParser.Connect")]
	public class Connect : IDTExtensibility2 , IDTCommandTarget
	{
		private _DTE applicationObject;
		private AddIn addInInstance;

		private Command cmdFormatOptions = null;
		private Command cmdPrettyPrint = null;

		public Connect()
		{
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			try
			{
				// The parser library is written out beside the host's base directory only when it
				// is not already there, so later loads reuse the existing file.
				string libPath = AppDomain.CurrentDomain.BaseDirectory + "gudusoft.gsqlparser.yyrec.dll";
				if(!File.Exists(libPath))
				{
					//如果文件不存在，则进行释放。
					Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SqlParser.gudusoft.gsqlparser.yyrec.dll");
					BinaryReader br = new BinaryReader(stream);
					FileStream fs = new FileStream(libPath, FileMode.Create);
					BinaryWriter writer = new BinaryWriter(fs);
					writer.Write(br.ReadBytes((int)stream.Length));
					writer.Close();
					fs.Close();
					stream.Close();
				}
			}
			catch(Exception ex)
			{
				// Returning here leaves the application and add-in fields unset and registers no
				// commands, so neither menu entry appears in this session.
				MessageBox.Show(ex.ToString(), ex.Source);
				return;
			}

			applicationObject = (_DTE)application;
			addInInstance = (AddIn)addInInst;
			// Commands are created and placed on the Tools menu and code-window context menu only
			// in these connect modes.
			if(connectMode == ext_ConnectMode.ext_cm_UISetup || 
				connectMode == ext_ConnectMode.ext_cm_Startup || 
				connectMode == ext_ConnectMode.ext_cm_AfterStartup)
			{
				object []contextGUIDS = new object[] { };
				Commands commands = applicationObject.Commands;
				Microsoft.Office.Core._CommandBars cmdBars = applicationObject.CommandBars;
				try
				{
					// AddNamedCommand throws if the command already exists. The empty catch below
					// then leaves both command fields null, so OnDisconnection deletes nothing.
					cmdFormatOptions= commands.AddNamedCommand(addInInstance, "SqlFormatterOptions", "SqlFormatter Options", "sqlformatter options", true, 0, ref contextGUIDS, (int)(vsCommandStatus.vsCommandStatusSupported|vsCommandStatus.vsCommandStatusEnabled));
					Microsoft.Office.Core.CommandBar toolsCmdBar = cmdBars["Tools"];
					cmdFormatOptions.AddControl(toolsCmdBar, 1);

					cmdPrettyPrint = commands.AddNamedCommand(addInInstance, "PrettyPrint", "Pretty Print", "Sql Pretty Print", true, 0, ref contextGUIDS, (int)(vsCommandStatus.vsCommandStatusSupported|vsCommandStatus.vsCommandStatusEnabled));
					Microsoft.Office.Core.CommandBar codeWindowCmdBar = cmdBars["Code Window"];
					cmdPrettyPrint.AddControl(codeWindowCmdBar, 1);
				}
				catch(System.Exception)
				{
				}
			}
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
			// Deleting the commands here means the next UI setup or startup registers them again
			// from scratch.
			if(cmdFormatOptions != null)
				cmdFormatOptions.Delete();
			if(cmdPrettyPrint != null)
				cmdPrettyPrint.Delete();
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref Array custom)
		{
		}

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref Array custom)
		{
		}
		
		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, EnvDTE.vsCommandStatusTextWanted neededText, ref EnvDTE.vsCommandStatus status, ref object commandText)
		{
			if(neededText == EnvDTE.vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
				// Command names arrive as the ProgId plus "." plus the name given to
				// AddNamedCommand, so these strings must track both.
				if(commandName == "SqlParser.Connect.SqlFormatterOptions")
				{
					status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
					return;
				}
				if (commandName == "SqlParser.Connect.PrettyPrint")
				{
					// Pretty Print is offered only while the active document has a non-empty
					// selection.
					EnvDTE.Document doc = applicationObject.ActiveDocument;
					TextSelection ts = doc == null ? null : doc.Selection as TextSelection;
					if(ts != null && ts.Text.Length > 0)
					{
						status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
					}
					else
					{
						status = vsCommandStatus.vsCommandStatusUnsupported;
					}
					return;
				}
			}
		}

		/// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
		/// <param term='commandName'>The name of the command to execute.</param>
		/// <param term='executeOption'>Describes how the command should be run.</param>
		/// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
		/// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
		/// <param term='handled'>Informs the caller if the command was handled or not.</param>
		/// <seealso class='Exec' />
		public void Exec(string commandName, EnvDTE.vsCommandExecOption executeOption,ref object varIn, ref object varOut, ref bool handled)
		{
			// The wait cursor is set before the command name is checked, so it is set for every
			// invocation.
			Cursor.Current = Cursors.WaitCursor;
			handled = false;
			if(executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				if(commandName == "SqlParser.Connect.SqlFormatterOptions")
				{
					SqlParserOptions paraDlg = SqlParserOptions.GetInstance();
					paraDlg.ShowDialog();
					handled = true;
					return;
				}
				if (commandName == "SqlParser.Connect.PrettyPrint")
				{
					// Parser and editor errors are reported in a message box instead of reaching
					// the host.
					try
					{
						PrettyPrint();
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.ToString(), ex.Source);
					}
					handled = true;
				}
			}
		}

		private void PrettyPrint()
		{
			//装载格式化选项
			FormatOption formatOption = SqlParserOptions.GetInstance().FormatOption;

			//解析器引用
			gudusoft.gsqlparser.TGSqlParser sqlparser;
			// Any unrecognized or missing database name falls back to the SQL Server dialect.
			switch(formatOption.DataBase)
			{
				case "MSSQL" : sqlparser = new gudusoft.gsqlparser.TGSqlParser(TDbVendor.dbvmssql); break;
				case "Oracle" : sqlparser = new gudusoft.gsqlparser.TGSqlParser(TDbVendor.dbvoracle); break;
				case "MySQL" : sqlparser = new gudusoft.gsqlparser.TGSqlParser(TDbVendor.dbvmysql); break;
				case "MSACCESS" : sqlparser = new gudusoft.gsqlparser.TGSqlParser(TDbVendor.dbvaccess); break;
				default: sqlparser = new gudusoft.gsqlparser.TGSqlParser(TDbVendor.dbvmssql); break;
			}
            
			//关键字
			switch(formatOption.KeyWords)
			{
				// gFmtOpt is static state shared by every parse, so each setting is rewritten on
				// every run. Unknown casing values fall back to upper case.
				case "Uppercase" : gFmtOpt.case_keywords = TCaseOption.coUpper; break;
				case "Lowercase" : gFmtOpt.case_keywords = TCaseOption.coLower; break;
				case "InitCap" : gFmtOpt.case_keywords = TCaseOption.coCap; break;
				case "Unchanged" : gFmtOpt.case_keywords = TCaseOption.coNoChange; break;
				default: gFmtOpt.case_keywords = TCaseOption.coUpper; break;
			}
			//标识符
			switch(formatOption.Identifier)
			{
				case "Uppercase" : gFmtOpt.case_identifier = TCaseOption.coUpper; break;
				case "Lowercase" : gFmtOpt.case_identifier = TCaseOption.coLower; break;
				case "InitCap" : gFmtOpt.case_identifier = TCaseOption.coCap; break;
				case "Unchanged" : gFmtOpt.case_identifier = TCaseOption.coNoChange; break;
				default: gFmtOpt.case_identifier = TCaseOption.coUpper; break;
			}
			//函数名
			switch(formatOption.Function)
			{
				case "Uppercase" : gFmtOpt.case_funcname = TCaseOption.coUpper; break;
				case "Lowercase" : gFmtOpt.case_funcname = TCaseOption.coLower; break;
				case "InitCap" : gFmtOpt.case_funcname = TCaseOption.coCap; break;
				case "Unchanged" : gFmtOpt.case_funcname = TCaseOption.coNoChange; break;
				default: gFmtOpt.case_funcname = TCaseOption.coUpper; break;
			}

			//写入子句是否换行
			if(formatOption.Stacked)
			{
				// Stacked puts list items on separate lines (std). Otherwise they stay on the
				// clause line.
				gFmtOpt.Select_Columnlist_Style = TAlignStyle.std;
				gFmtOpt.Insert_Columnlist_Style = TAlignStyle.std;
				gFmtOpt.Insert_Valuelist_Style = TAlignStyle.std;
				gFmtOpt.Select_fromclause_Style = TAlignStyle.std;
				gFmtOpt.Select_Orderby_Style = TAlignStyle.std;
				gFmtOpt.Select_Groupby_Style = TAlignStyle.std;
				gFmtOpt.Update_Columnlist_Style = TAlignStyle.std;
				gFmtOpt.Expression_Align_Style = TAlignStyle.std;
				gFmtOpt.Parameters_Style = TAlignStyle.std;
				gFmtOpt.Createtable_Fieldlist_Style = TAlignStyle.std;
			}
			else
			{
				gFmtOpt.Select_Columnlist_Style = TAlignStyle.clause;
				gFmtOpt.Insert_Columnlist_Style = TAlignStyle.clause;
				gFmtOpt.Insert_Valuelist_Style = TAlignStyle.clause;
				gFmtOpt.Select_fromclause_Style = TAlignStyle.clause;
				gFmtOpt.Select_Orderby_Style = TAlignStyle.clause;
				gFmtOpt.Select_Groupby_Style = TAlignStyle.clause;
				gFmtOpt.Update_Columnlist_Style = TAlignStyle.clause;
				gFmtOpt.Expression_Align_Style = TAlignStyle.clause;
				gFmtOpt.Parameters_Style = TAlignStyle.clause;
				gFmtOpt.Createtable_Fieldlist_Style = TAlignStyle.clause;
			}
			
			//关键字对齐方式
			if(formatOption.AlignLeft)
			{
				gFmtOpt.Select_keywords_alignOption = TAlignOption.Left;
				gFmtOpt.Insert_keywords_alignOption = TAlignOption.Left;
				gFmtOpt.Delete_keywords_alignOption = TAlignOption.Left;
				gFmtOpt.Update_keywords_alignOption = TAlignOption.Left;
				gFmtOpt.VarAlign_option = TAlignOption.Left;
				gFmtOpt.Parameters_align_option = TAlignOption.Left;
				gFmtOpt.Createtable_Fieldlist_Style_option = TAlignOption.Left;
			}
			else
			{
				gFmtOpt.Select_keywords_alignOption = TAlignOption.Right;
				gFmtOpt.Insert_keywords_alignOption = TAlignOption.Right;
				gFmtOpt.Delete_keywords_alignOption = TAlignOption.Right;
				gFmtOpt.Update_keywords_alignOption = TAlignOption.Right;
				gFmtOpt.VarAlign_option = TAlignOption.Right;
				gFmtOpt.Parameters_align_option = TAlignOption.Right;
				gFmtOpt.Createtable_Fieldlist_Style_option = TAlignOption.Right;
			}

			//逗号应该出现在换行前还是换行后。
			switch(formatOption.LinebreaksWithComma)
			{
				// The same comma placement is applied to column lists, parameter lists and CREATE
				// TABLE field lists. Unknown values mean After.
				case "After" : gFmtOpt.LinefeedsComma_option = TLinefeedsCommaOption.After; gFmtOpt.Parameters_LinefeedsComma_option = TLinefeedsCommaOption.After; gFmtOpt.Createtable_Fieldlist_Comma_option = TLinefeedsCommaOption.After; break;
				case "Before" : gFmtOpt.LinefeedsComma_option = TLinefeedsCommaOption.Before; gFmtOpt.Parameters_LinefeedsComma_option = TLinefeedsCommaOption.Before; gFmtOpt.Createtable_Fieldlist_Comma_option = TLinefeedsCommaOption.Before; break;
				case "BeforeWithSpace" : gFmtOpt.LinefeedsComma_option = TLinefeedsCommaOption.BeforeWithSpace; gFmtOpt.Parameters_LinefeedsComma_option = TLinefeedsCommaOption.BeforeWithSpace; gFmtOpt.Createtable_Fieldlist_Comma_option = TLinefeedsCommaOption.BeforeWithSpace; break;
				default: gFmtOpt.LinefeedsComma_option = TLinefeedsCommaOption.After; gFmtOpt.Parameters_LinefeedsComma_option = TLinefeedsCommaOption.After; gFmtOpt.Createtable_Fieldlist_Comma_option = TLinefeedsCommaOption.After; break;
			}

			//设置是否使用Tab键
			gFmtOpt.UseTab = formatOption.UseTab;
			// TabSize is copied only when tabs are on. Otherwise the static value from an earlier
			// run or the library default stays in effect.
			if(formatOption.UseTab)
				gFmtOpt.TabSize = formatOption.TabSize;

			//And、Or是否缩进
			gFmtOpt.AndOrUnderWhere = formatOption.AndOrUnderWhere;
			//解析之前去掉所有换行符
			gFmtOpt.RemoveLinebreakBeforeParse = formatOption.RemoveLineBreakBeforeParse;
			//是否去掉每行客户端传递过来的引号
			gFmtOpt.TrimQuotedCharOfEachLine = formatOption.TrimQuotedCharofEachLine;
			gFmtOpt.QuotedCharOfEachLine = formatOption.QuotedChar;
			gFmtOpt.OutputVarname = formatOption.OutputVariableName;
			// MaxLengthPerLine is copied only in compact mode, so it has no effect otherwise.
			if(formatOption.Compact)
			{
				gFmtOpt.CompactMode = TCompactMode.Compact;
				gFmtOpt.MaxLengthPerLine = formatOption.MaxLengthPerLine;
			}
			else
			{
				gFmtOpt.CompactMode = TCompactMode.NoCompact;
			}

			TextDocument td = applicationObject.ActiveDocument.Object("TextDocument") as TextDocument;
            
			//保存开始处理SQL的光标显示列
			int columnNum = td.Selection.TopPoint.DisplayColumn;
			string indent = "";
			//给解析器赋值
			sqlparser.SqlText.Text = td.Selection.Text;
			string returnText = string.Empty;
			//调用Pretty Print处理SQL
			int result = sqlparser.PrettyPrint();

			// Null or empty falls back to "sql". The stored option defaults to "varName1", so this
			// fallback applies only when the user clears the field.
			string varName = formatOption.OutputVariableName;
			if(varName == string.Empty || varName == null)
				varName = "sql";

			//根据不同的输出选项输出文本
			switch(formatOption.Output)
			{
				// Only "SQL" and unknown values return the plain formatted text. The
				// code-generation outputs below use statement 0 only, so any further statements in
				// the selection are dropped.
				case "SQL" : returnText = sqlparser.FormattedSqlText.Text; break;
				case "CS" : sqlparser.SqlStatements.get_Statements(0).ToCSharp(varName, ref returnText); break;
				case "CSStringBuilder" : sqlparser.SqlStatements.get_Statements(0).ToCSharpStringBuilder(varName, ref returnText); break;
				case "Delphi" : sqlparser.SqlStatements.get_Statements(0).ToPascal(varName, ref returnText); break;
				case "Html" : sqlparser.SqlStatements.get_Statements(0).ToHtml(varName, ref returnText); break;
				case "Java" : sqlparser.SqlStatements.get_Statements(0).ToJava(varName, ref returnText); break;
				case "JavaStringBuilder" : sqlparser.SqlStatements.get_Statements(0).ToJavaStringBuffer(varName, ref returnText); break;
				case "PHP" : sqlparser.SqlStatements.get_Statements(0).ToPhp(varName, ref returnText); break;
				case "ProC" : sqlparser.SqlStatements.get_Statements(0).ToProC(varName, ref returnText); break;
				case "ProCobol" : sqlparser.SqlStatements.get_Statements(0).ToProCobol(varName, ref returnText); break;
				case "VBASP" : sqlparser.SqlStatements.get_Statements(0).ToVb(varName, ref returnText); break;
				case "VC" : sqlparser.SqlStatements.get_Statements(0).ToVc(varName, ref returnText); break;
				default : returnText = sqlparser.FormattedSqlText.Text; break;
			}
            
			//产生一个1到19的数，如果该数大于14就出现注册提醒对话框。
			//减低试用版的用户体验
			System.Random r = new Random();
			// Next(1, 20) returns 1 to 19, so values 15 to 19 show the reminder, about 5 runs in
			// 19.
			int n2 = r.Next(1, 20);
			if(n2 > 14)
			{
				MessageBox.Show("Trail version, register a full version($29.95) here: http://www.sqltool-vendor.example/registration.php");
			}


			//如果格式化成功
			if(result == 0)
			{
				//删除当前选中的SQL文本
				td.Selection.Delete(-1);
				//补齐格式化后的SQL得开头和SQL在编辑器中光标处开始显示的列，以好格式化后的SQL能和格式化之前的SQL对齐显示
				if(columnNum > 1)
				{
					// Example: a selection starting at display column 5 gives four spaces, added
					// after every CRLF. The first line needs none because it is inserted at the
					// cursor, which is already in that column.
					indent = indent.PadLeft(columnNum -1, ' ');
					returnText = returnText.Replace("\r\n", "\r\n" + indent);
				}
				//将格式化后的SQL插入编辑器
				td.Selection.Insert(returnText, (int)EnvDTE.vsInsertFlags.vsInsertFlagsInsertAtStart);
			}
			//如果格式化失败(一般来说是SQL不正确)
			else if(result == -1)
			{
				// -1 is reported as fatal. Any other nonzero result shows the parser's messages
				// alone.
				MessageBox.Show("fatal error:" + sqlparser.ErrorMessages);
			}
			//无法识别SQL
			else
			{
				MessageBox.Show(sqlparser.ErrorMessages);
			}
		}
	}
}
