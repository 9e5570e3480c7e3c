// Stand-in for the parser library's format options: the shared gFmtOpt that Connect fills in before
// each Pretty Print. The library itself can't be had; TGSqlParser reads these fields.
namespace gudusoft.gsqlparser.Units
{
	public enum TCaseOption { coUpper, coLower, coCap, coNoChange }

	public enum TAlignStyle { std, clause }

	public enum TAlignOption { Left, Right }

	public enum TLinefeedsCommaOption { After, Before, BeforeWithSpace }

	public enum TCompactMode { Compact, NoCompact }

	public class TFmtOpt
	{
		public TCaseOption case_keywords = TCaseOption.coUpper;
		public TCaseOption case_identifier = TCaseOption.coNoChange;
		public TCaseOption case_funcname = TCaseOption.coNoChange;

		public TAlignStyle Select_Columnlist_Style, Select_fromclause_Style, Select_Groupby_Style, Select_Orderby_Style;
		public TAlignStyle Insert_Columnlist_Style, Insert_Valuelist_Style, Update_Columnlist_Style, Createtable_Fieldlist_Style;
		public TAlignStyle Expression_Align_Style, Parameters_Style;

		public TAlignOption Select_keywords_alignOption, Insert_keywords_alignOption, Update_keywords_alignOption, Delete_keywords_alignOption;
		public TAlignOption VarAlign_option, Parameters_align_option, Createtable_Fieldlist_Style_option;

		public TLinefeedsCommaOption LinefeedsComma_option, Createtable_Fieldlist_Comma_option, Parameters_LinefeedsComma_option;

		public bool AndOrUnderWhere;
		public bool UseTab;
		public int TabSize = 4;
		public TCompactMode CompactMode = TCompactMode.NoCompact;
		public int MaxLengthPerLine = 80;

		public bool RemoveLinebreakBeforeParse;
		public bool TrimQuotedCharOfEachLine;
		public char QuotedCharOfEachLine = '"';
		public string OutputVarname = "";
	}

	public static class lzbasetype
	{
		public static TFmtOpt gFmtOpt = new TFmtOpt();
	}
}
