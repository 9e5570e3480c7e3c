/*
 * Keeps one shared dialog instance whose controls edit a FormatOption and store it to a file. When
 * the form loads and the file exists, the stored options are read back, pushed into the controls
 * and kept in the public FormatOption field. Each time the form becomes visible, that field is
 * pushed into the controls again, so edits that were never saved are dropped. Save builds a new
 * FormatOption from the controls, writes it out and then replaces the field. Three string
 * properties turn the radio-button groups to and from the names that are stored.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SqlParser
{
	/// <summary>
	/// Summary description for SqlParserOptions.
	/// </summary>
	public class SqlParserOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbxKeyWords;
		private System.Windows.Forms.ComboBox cbxIdentifier;
		private System.Windows.Forms.ComboBox cbxFunction;
		private System.Windows.Forms.RadioButton radAfter;
		private System.Windows.Forms.RadioButton radBefore;
		private System.Windows.Forms.RadioButton radBeforeWithSpace;
		private System.Windows.Forms.RadioButton radStacked;
		private System.Windows.Forms.RadioButton radNotStacked;
		private System.Windows.Forms.RadioButton radAlignLeft;
		private System.Windows.Forms.RadioButton radAlignRight;
		private System.Windows.Forms.CheckBox ckxAndOrUnderWhere;
		private System.Windows.Forms.CheckBox ckxRemoveLinebreak;
		private System.Windows.Forms.RadioButton radDBMSSQL;
		private System.Windows.Forms.RadioButton radDBOracle;
		private System.Windows.Forms.RadioButton radDBMySQL;
		private System.Windows.Forms.RadioButton radDBMSACCESS;
		private System.Windows.Forms.RadioButton radDBGeneric;
		private System.Windows.Forms.RadioButton rad_SQL;
		private System.Windows.Forms.RadioButton rad_CS;
		private System.Windows.Forms.RadioButton rad_CSStringBuilder;
		private System.Windows.Forms.RadioButton rad_Delphi;
		private System.Windows.Forms.RadioButton rad_Java;
		private System.Windows.Forms.RadioButton rad_JavaStringBuilder;
		private System.Windows.Forms.RadioButton rad_PHP;
		private System.Windows.Forms.RadioButton rad_VBASP;
		private System.Windows.Forms.RadioButton rad_VC;
		private System.Windows.Forms.RadioButton rad_ProCobol;
		private System.Windows.Forms.RadioButton rad_Html;
		private System.Windows.Forms.RadioButton rad_ProC;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox tbxQuotedChar;
		private System.Windows.Forms.CheckBox ckxTrim;
		private System.Windows.Forms.TextBox tbxMaxLength;
		private System.Windows.Forms.CheckBox ckxCompact;
		private System.Windows.Forms.TextBox tbxTabSize;
		private System.Windows.Forms.CheckBox ckxUseTab;
		private System.Windows.Forms.TextBox tbxOutputVariable;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Holds the options last loaded or saved, not what is on screen now. Only LoadSavedOptions
		/// and SaveCurrentOptions replace it.
		/// </summary>
		public FormatOption			FormatOption = new FormatOption();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor is private, so the static field below holds the only instance. The combo
		/// selections are set after InitializeComponent because the designer adds the items but
		/// selects none.
		/// </summary>
		private SqlParserOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			cbxKeyWords.SelectedItem = "Uppercase";
			cbxIdentifier.SelectedItem = "Lowercase";
			cbxFunction.SelectedItem = "InitCap";

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SqlParserOptions));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbxKeyWords = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxIdentifier = new System.Windows.Forms.ComboBox();
			this.cbxFunction = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radAfter = new System.Windows.Forms.RadioButton();
			this.radBefore = new System.Windows.Forms.RadioButton();
			this.radBeforeWithSpace = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radStacked = new System.Windows.Forms.RadioButton();
			this.radNotStacked = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.radAlignLeft = new System.Windows.Forms.RadioButton();
			this.radAlignRight = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.ckxAndOrUnderWhere = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.ckxRemoveLinebreak = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.radDBMSSQL = new System.Windows.Forms.RadioButton();
			this.radDBOracle = new System.Windows.Forms.RadioButton();
			this.radDBMySQL = new System.Windows.Forms.RadioButton();
			this.radDBMSACCESS = new System.Windows.Forms.RadioButton();
			this.radDBGeneric = new System.Windows.Forms.RadioButton();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.rad_SQL = new System.Windows.Forms.RadioButton();
			this.rad_CS = new System.Windows.Forms.RadioButton();
			this.rad_CSStringBuilder = new System.Windows.Forms.RadioButton();
			this.rad_Delphi = new System.Windows.Forms.RadioButton();
			this.rad_Java = new System.Windows.Forms.RadioButton();
			this.rad_JavaStringBuilder = new System.Windows.Forms.RadioButton();
			this.rad_PHP = new System.Windows.Forms.RadioButton();
			this.rad_VBASP = new System.Windows.Forms.RadioButton();
			this.rad_VC = new System.Windows.Forms.RadioButton();
			this.rad_ProCobol = new System.Windows.Forms.RadioButton();
			this.rad_Html = new System.Windows.Forms.RadioButton();
			this.rad_ProC = new System.Windows.Forms.RadioButton();
			this.btnSave = new System.Windows.Forms.Button();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.tbxQuotedChar = new System.Windows.Forms.TextBox();
			this.ckxTrim = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.tbxMaxLength = new System.Windows.Forms.TextBox();
			this.ckxCompact = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.tbxTabSize = new System.Windows.Forms.TextBox();
			this.ckxUseTab = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.tbxOutputVariable = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnDefault = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbxKeyWords);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.cbxIdentifier);
			this.groupBox1.Controls.Add(this.cbxFunction);
			this.groupBox1.Location = new System.Drawing.Point(4, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(192, 142);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Syntax Case:";
			// 
			// cbxKeyWords
			// 
			this.cbxKeyWords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxKeyWords.Items.AddRange(new object[] {
															 "Uppercase",
															 "Lowercase",
															 "InitCap",
															 "Unchanged"});
			this.cbxKeyWords.Location = new System.Drawing.Point(88, 26);
			this.cbxKeyWords.Name = "cbxKeyWords";
			this.cbxKeyWords.Size = new System.Drawing.Size(96, 20);
			this.cbxKeyWords.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Keywords";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 66);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "Identifier";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 108);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Function";
			// 
			// cbxIdentifier
			// 
			this.cbxIdentifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxIdentifier.Items.AddRange(new object[] {
															   "Uppercase",
															   "Lowercase",
															   "InitCap",
															   "Unchanged"});
			this.cbxIdentifier.Location = new System.Drawing.Point(88, 64);
			this.cbxIdentifier.Name = "cbxIdentifier";
			this.cbxIdentifier.Size = new System.Drawing.Size(96, 20);
			this.cbxIdentifier.TabIndex = 1;
			// 
			// cbxFunction
			// 
			this.cbxFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFunction.Items.AddRange(new object[] {
															 "Uppercase",
															 "Lowercase",
															 "InitCap",
															 "Unchanged"});
			this.cbxFunction.Location = new System.Drawing.Point(88, 106);
			this.cbxFunction.Name = "cbxFunction";
			this.cbxFunction.Size = new System.Drawing.Size(96, 20);
			this.cbxFunction.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radAfter);
			this.groupBox2.Controls.Add(this.radBefore);
			this.groupBox2.Controls.Add(this.radBeforeWithSpace);
			this.groupBox2.Location = new System.Drawing.Point(4, 158);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(192, 116);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Linebreaks with comma:";
			// 
			// radAfter
			// 
			this.radAfter.Checked = true;
			this.radAfter.Location = new System.Drawing.Point(10, 28);
			this.radAfter.Name = "radAfter";
			this.radAfter.Size = new System.Drawing.Size(128, 17);
			this.radAfter.TabIndex = 0;
			this.radAfter.TabStop = true;
			this.radAfter.Text = "After";
			// 
			// radBefore
			// 
			this.radBefore.Location = new System.Drawing.Point(10, 58);
			this.radBefore.Name = "radBefore";
			this.radBefore.Size = new System.Drawing.Size(128, 17);
			this.radBefore.TabIndex = 0;
			this.radBefore.Text = "Before";
			// 
			// radBeforeWithSpace
			// 
			this.radBeforeWithSpace.Location = new System.Drawing.Point(10, 88);
			this.radBeforeWithSpace.Name = "radBeforeWithSpace";
			this.radBeforeWithSpace.Size = new System.Drawing.Size(128, 17);
			this.radBeforeWithSpace.TabIndex = 0;
			this.radBeforeWithSpace.Text = "Before with space";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.radStacked);
			this.groupBox3.Controls.Add(this.radNotStacked);
			this.groupBox3.Location = new System.Drawing.Point(206, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(220, 70);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "List and Parameters Style:";
			// 
			// radStacked
			// 
			this.radStacked.Checked = true;
			this.radStacked.Location = new System.Drawing.Point(10, 22);
			this.radStacked.Name = "radStacked";
			this.radStacked.Size = new System.Drawing.Size(90, 17);
			this.radStacked.TabIndex = 2;
			this.radStacked.TabStop = true;
			this.radStacked.Text = "Stacked ";
			// 
			// radNotStacked
			// 
			this.radNotStacked.Location = new System.Drawing.Point(10, 44);
			this.radNotStacked.Name = "radNotStacked";
			this.radNotStacked.Size = new System.Drawing.Size(90, 17);
			this.radNotStacked.TabIndex = 1;
			this.radNotStacked.Text = "Not Stacked ";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.radAlignLeft);
			this.groupBox4.Controls.Add(this.radAlignRight);
			this.groupBox4.Location = new System.Drawing.Point(206, 82);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(220, 68);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Stacked align:";
			// 
			// radAlignLeft
			// 
			this.radAlignLeft.Checked = true;
			this.radAlignLeft.Location = new System.Drawing.Point(10, 22);
			this.radAlignLeft.Name = "radAlignLeft";
			this.radAlignLeft.Size = new System.Drawing.Size(124, 17);
			this.radAlignLeft.TabIndex = 4;
			this.radAlignLeft.TabStop = true;
			this.radAlignLeft.Text = "Align left";
			// 
			// radAlignRight
			// 
			this.radAlignRight.Location = new System.Drawing.Point(10, 44);
			this.radAlignRight.Name = "radAlignRight";
			this.radAlignRight.Size = new System.Drawing.Size(124, 17);
			this.radAlignRight.TabIndex = 3;
			this.radAlignRight.Text = "Align right";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.ckxAndOrUnderWhere);
			this.groupBox5.Location = new System.Drawing.Point(206, 158);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(220, 48);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "And/Or under Where Clause:";
			// 
			// ckxAndOrUnderWhere
			// 
			this.ckxAndOrUnderWhere.Location = new System.Drawing.Point(10, 22);
			this.ckxAndOrUnderWhere.Name = "ckxAndOrUnderWhere";
			this.ckxAndOrUnderWhere.Size = new System.Drawing.Size(152, 17);
			this.ckxAndOrUnderWhere.TabIndex = 0;
			this.ckxAndOrUnderWhere.Text = "And/Or under Where ";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.ckxRemoveLinebreak);
			this.groupBox6.Location = new System.Drawing.Point(206, 212);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(220, 62);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Remove linebreak before Parse:";
			// 
			// ckxRemoveLinebreak
			// 
			this.ckxRemoveLinebreak.Location = new System.Drawing.Point(8, 24);
			this.ckxRemoveLinebreak.Name = "ckxRemoveLinebreak";
			this.ckxRemoveLinebreak.Size = new System.Drawing.Size(204, 24);
			this.ckxRemoveLinebreak.TabIndex = 0;
			this.ckxRemoveLinebreak.Text = "Remove Linebreak before Parse ";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.radDBMSSQL);
			this.groupBox7.Controls.Add(this.radDBOracle);
			this.groupBox7.Controls.Add(this.radDBMySQL);
			this.groupBox7.Controls.Add(this.radDBMSACCESS);
			this.groupBox7.Controls.Add(this.radDBGeneric);
			this.groupBox7.Location = new System.Drawing.Point(438, 10);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(156, 276);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Database";
			// 
			// radDBMSSQL
			// 
			this.radDBMSSQL.Checked = true;
			this.radDBMSSQL.Location = new System.Drawing.Point(16, 28);
			this.radDBMSSQL.Name = "radDBMSSQL";
			this.radDBMSSQL.Size = new System.Drawing.Size(132, 24);
			this.radDBMSSQL.TabIndex = 4;
			this.radDBMSSQL.TabStop = true;
			this.radDBMSSQL.Text = " MSSQL";
			// 
			// radDBOracle
			// 
			this.radDBOracle.Location = new System.Drawing.Point(16, 81);
			this.radDBOracle.Name = "radDBOracle";
			this.radDBOracle.Size = new System.Drawing.Size(132, 24);
			this.radDBOracle.TabIndex = 3;
			this.radDBOracle.Text = " Oracle";
			// 
			// radDBMySQL
			// 
			this.radDBMySQL.Location = new System.Drawing.Point(16, 134);
			this.radDBMySQL.Name = "radDBMySQL";
			this.radDBMySQL.Size = new System.Drawing.Size(132, 24);
			this.radDBMySQL.TabIndex = 4;
			this.radDBMySQL.Text = " MySQL";
			// 
			// radDBMSACCESS
			// 
			this.radDBMSACCESS.Location = new System.Drawing.Point(16, 187);
			this.radDBMSACCESS.Name = "radDBMSACCESS";
			this.radDBMSACCESS.Size = new System.Drawing.Size(132, 24);
			this.radDBMSACCESS.TabIndex = 3;
			this.radDBMSACCESS.Text = " MSACCESS";
			// 
			// radDBGeneric
			// 
			this.radDBGeneric.Location = new System.Drawing.Point(16, 240);
			this.radDBGeneric.Name = "radDBGeneric";
			this.radDBGeneric.Size = new System.Drawing.Size(132, 24);
			this.radDBGeneric.TabIndex = 3;
			this.radDBGeneric.Text = " Generic";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.rad_SQL);
			this.groupBox8.Controls.Add(this.rad_CS);
			this.groupBox8.Controls.Add(this.rad_CSStringBuilder);
			this.groupBox8.Controls.Add(this.rad_Delphi);
			this.groupBox8.Controls.Add(this.rad_Java);
			this.groupBox8.Controls.Add(this.rad_JavaStringBuilder);
			this.groupBox8.Controls.Add(this.rad_PHP);
			this.groupBox8.Controls.Add(this.rad_VBASP);
			this.groupBox8.Controls.Add(this.rad_VC);
			this.groupBox8.Controls.Add(this.rad_ProCobol);
			this.groupBox8.Controls.Add(this.rad_Html);
			this.groupBox8.Controls.Add(this.rad_ProC);
			this.groupBox8.Location = new System.Drawing.Point(610, 8);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(182, 278);
			this.groupBox8.TabIndex = 2;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Output";
			// 
			// rad_SQL
			// 
			this.rad_SQL.Checked = true;
			this.rad_SQL.Location = new System.Drawing.Point(8, 20);
			this.rad_SQL.Name = "rad_SQL";
			this.rad_SQL.Size = new System.Drawing.Size(146, 16);
			this.rad_SQL.TabIndex = 4;
			this.rad_SQL.TabStop = true;
			this.rad_SQL.Text = " SQL";
			// 
			// rad_CS
			// 
			this.rad_CS.Location = new System.Drawing.Point(8, 41);
			this.rad_CS.Name = "rad_CS";
			this.rad_CS.Size = new System.Drawing.Size(146, 16);
			this.rad_CS.TabIndex = 3;
			this.rad_CS.Text = " C#";
			// 
			// rad_CSStringBuilder
			// 
			this.rad_CSStringBuilder.Location = new System.Drawing.Point(8, 62);
			this.rad_CSStringBuilder.Name = "rad_CSStringBuilder";
			this.rad_CSStringBuilder.Size = new System.Drawing.Size(146, 16);
			this.rad_CSStringBuilder.TabIndex = 4;
			this.rad_CSStringBuilder.Text = " C# String Builder";
			// 
			// rad_Delphi
			// 
			this.rad_Delphi.Location = new System.Drawing.Point(8, 83);
			this.rad_Delphi.Name = "rad_Delphi";
			this.rad_Delphi.Size = new System.Drawing.Size(146, 16);
			this.rad_Delphi.TabIndex = 3;
			this.rad_Delphi.Text = " Delphi";
			// 
			// rad_Java
			// 
			this.rad_Java.Location = new System.Drawing.Point(8, 104);
			this.rad_Java.Name = "rad_Java";
			this.rad_Java.Size = new System.Drawing.Size(146, 16);
			this.rad_Java.TabIndex = 3;
			this.rad_Java.Text = " Java";
			// 
			// rad_JavaStringBuilder
			// 
			this.rad_JavaStringBuilder.Location = new System.Drawing.Point(8, 125);
			this.rad_JavaStringBuilder.Name = "rad_JavaStringBuilder";
			this.rad_JavaStringBuilder.Size = new System.Drawing.Size(146, 16);
			this.rad_JavaStringBuilder.TabIndex = 3;
			this.rad_JavaStringBuilder.Text = " Java String Builder";
			// 
			// rad_PHP
			// 
			this.rad_PHP.Location = new System.Drawing.Point(8, 146);
			this.rad_PHP.Name = "rad_PHP";
			this.rad_PHP.Size = new System.Drawing.Size(146, 16);
			this.rad_PHP.TabIndex = 3;
			this.rad_PHP.Text = " PHP";
			// 
			// rad_VBASP
			// 
			this.rad_VBASP.Location = new System.Drawing.Point(8, 167);
			this.rad_VBASP.Name = "rad_VBASP";
			this.rad_VBASP.Size = new System.Drawing.Size(146, 16);
			this.rad_VBASP.TabIndex = 3;
			this.rad_VBASP.Text = " VB/ASP";
			// 
			// rad_VC
			// 
			this.rad_VC.Location = new System.Drawing.Point(8, 188);
			this.rad_VC.Name = "rad_VC";
			this.rad_VC.Size = new System.Drawing.Size(146, 16);
			this.rad_VC.TabIndex = 3;
			this.rad_VC.Text = " VC";
			// 
			// rad_ProCobol
			// 
			this.rad_ProCobol.Location = new System.Drawing.Point(8, 230);
			this.rad_ProCobol.Name = "rad_ProCobol";
			this.rad_ProCobol.Size = new System.Drawing.Size(146, 16);
			this.rad_ProCobol.TabIndex = 3;
			this.rad_ProCobol.Text = " Pro*Cobol";
			// 
			// rad_Html
			// 
			this.rad_Html.Location = new System.Drawing.Point(8, 251);
			this.rad_Html.Name = "rad_Html";
			this.rad_Html.Size = new System.Drawing.Size(146, 16);
			this.rad_Html.TabIndex = 3;
			this.rad_Html.Text = " Html";
			// 
			// rad_ProC
			// 
			this.rad_ProC.Location = new System.Drawing.Point(8, 209);
			this.rad_ProC.Name = "rad_ProC";
			this.rad_ProC.Size = new System.Drawing.Size(146, 16);
			this.rad_ProC.TabIndex = 3;
			this.rad_ProC.Text = " Pro*C";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(714, 298);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(78, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.tbxQuotedChar);
			this.groupBox9.Controls.Add(this.ckxTrim);
			this.groupBox9.Controls.Add(this.label4);
			this.groupBox9.Location = new System.Drawing.Point(206, 282);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(220, 72);
			this.groupBox9.TabIndex = 1;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Trim Quoted Char of Each Line: ";
			// 
			// tbxQuotedChar
			// 
			this.tbxQuotedChar.Enabled = false;
			this.tbxQuotedChar.Location = new System.Drawing.Point(170, 44);
			this.tbxQuotedChar.MaxLength = 1;
			this.tbxQuotedChar.Name = "tbxQuotedChar";
			this.tbxQuotedChar.Size = new System.Drawing.Size(20, 21);
			this.tbxQuotedChar.TabIndex = 1;
			this.tbxQuotedChar.Text = "\"";
			// 
			// ckxTrim
			// 
			this.ckxTrim.Location = new System.Drawing.Point(8, 22);
			this.ckxTrim.Name = "ckxTrim";
			this.ckxTrim.Size = new System.Drawing.Size(206, 17);
			this.ckxTrim.TabIndex = 0;
			this.ckxTrim.Text = "Trim Quoted Char of Each Line";
			this.ckxTrim.CheckedChanged += new System.EventHandler(this.ckx_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(153, 17);
			this.label4.TabIndex = 0;
			this.label4.Text = "quoted char of eachline:";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.tbxMaxLength);
			this.groupBox10.Controls.Add(this.ckxCompact);
			this.groupBox10.Controls.Add(this.label5);
			this.groupBox10.Location = new System.Drawing.Point(4, 360);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(238, 78);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Compact mode:";
			// 
			// tbxMaxLength
			// 
			this.tbxMaxLength.Enabled = false;
			this.tbxMaxLength.Location = new System.Drawing.Point(144, 48);
			this.tbxMaxLength.Name = "tbxMaxLength";
			this.tbxMaxLength.Size = new System.Drawing.Size(24, 21);
			this.tbxMaxLength.TabIndex = 1;
			this.tbxMaxLength.Text = "80";
			// 
			// ckxCompact
			// 
			this.ckxCompact.Location = new System.Drawing.Point(8, 24);
			this.ckxCompact.Name = "ckxCompact";
			this.ckxCompact.Size = new System.Drawing.Size(222, 17);
			this.ckxCompact.TabIndex = 0;
			this.ckxCompact.Text = "Compact the output of sql output";
			this.ckxCompact.CheckedChanged += new System.EventHandler(this.ckx_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 17);
			this.label5.TabIndex = 0;
			this.label5.Text = "Max length per line:";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.tbxTabSize);
			this.groupBox11.Controls.Add(this.ckxUseTab);
			this.groupBox11.Controls.Add(this.label6);
			this.groupBox11.Location = new System.Drawing.Point(4, 282);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(192, 72);
			this.groupBox11.TabIndex = 1;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Use Tab: ";
			// 
			// tbxTabSize
			// 
			this.tbxTabSize.Enabled = false;
			this.tbxTabSize.Location = new System.Drawing.Point(76, 44);
			this.tbxTabSize.Name = "tbxTabSize";
			this.tbxTabSize.Size = new System.Drawing.Size(38, 21);
			this.tbxTabSize.TabIndex = 1;
			this.tbxTabSize.Text = "10";
			// 
			// ckxUseTab
			// 
			this.ckxUseTab.Location = new System.Drawing.Point(10, 22);
			this.ckxUseTab.Name = "ckxUseTab";
			this.ckxUseTab.Size = new System.Drawing.Size(104, 17);
			this.ckxUseTab.TabIndex = 0;
			this.ckxUseTab.Text = "Use Tab:";
			this.ckxUseTab.CheckedChanged += new System.EventHandler(this.ckx_CheckedChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 46);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(60, 17);
			this.label6.TabIndex = 0;
			this.label6.Text = "Tab Size:";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.tbxOutputVariable);
			this.groupBox12.Controls.Add(this.label7);
			this.groupBox12.Location = new System.Drawing.Point(248, 362);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(178, 76);
			this.groupBox12.TabIndex = 4;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Output variable Name:";
			// 
			// tbxOutputVariable
			// 
			this.tbxOutputVariable.Location = new System.Drawing.Point(8, 48);
			this.tbxOutputVariable.Name = "tbxOutputVariable";
			this.tbxOutputVariable.Size = new System.Drawing.Size(136, 21);
			this.tbxOutputVariable.TabIndex = 1;
			this.tbxOutputVariable.Text = "varName1";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(134, 17);
			this.label7.TabIndex = 0;
			this.label7.Text = "Output variable Name:";
			// 
			// btnDefault
			// 
			this.btnDefault.Location = new System.Drawing.Point(614, 298);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(88, 23);
			this.btnDefault.TabIndex = 3;
			this.btnDefault.Text = "&Load Default";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(714, 336);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(78, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// SqlParserOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(804, 448);
			this.Controls.Add(this.groupBox12);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox10);
			this.Controls.Add(this.groupBox11);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SqlParserOptions";
			this.Text = "Format Options";
			this.Load += new System.EventHandler(this.SqlParserOptions_Load);
			this.VisibleChanged += new System.EventHandler(this.SqlParserOptions_VisibleChanged);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Built when the type initializes, so every GetInstance call returns the same form, along
		/// with the control state it kept from its last display.
		/// </summary>
		static private SqlParserOptions sqlParserOptions = new SqlParserOptions();
		static public SqlParserOptions GetInstance()
		{
			return sqlParserOptions;
		}
		private void SqlParserOptions_Load(object sender, System.EventArgs e)
		{
			// With no saved file, the field keeps its new FormatOption and the controls keep their
			// designer values.
			if(!System.IO.File.Exists(SqlParser.FormatOption.FileName))
				return;

			LoadSavedOptions();
		}

		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			LoadDefaultOptions();
		}

		/// <summary>
		/// Failures are caught here, so the dialog stays open instead of the exception escaping the
		/// click handler.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// A box that holds no number, or no single quote character, stops the save; the user is
			// told why and the dialog stays open to mend it.
			try
			{
				SaveCurrentOptions();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text);
			}
		}

		private void LoadSavedOptions()
		{
			// The result is applied to the controls before it is stored in the field.
			FormatOption fo = SqlParser.FormatOption.DeserializeFormatOption();
			SetControlValue(fo);
			this.FormatOption = fo;
		}

		private void LoadDefaultOptions()
		{
			// Only the controls change; the field keeps the old options. Defaults last only if
			// Save is pressed, and showing the form again without saving restores the previous
			// values.
			FormatOption fo = new FormatOption();
			SetControlValue(fo);
		}

		/// <summary>
		/// FindString is a case-insensitive prefix search starting from the first item when given
		/// -1. A stored name that begins no item leaves that combo's current choice in place. The
		/// method always returns true.
		/// </summary>
		private bool SetControlValue(FormatOption fo)
		{
			if(cbxKeyWords.FindString(fo.KeyWords,-1)>=0)
				cbxKeyWords.SelectedItem = fo.KeyWords;
			if(cbxIdentifier.FindString(fo.Identifier,-1)>=0)
				cbxIdentifier.SelectedItem = fo.Identifier;
			if(cbxFunction.FindString(fo.Function,-1)>=0)
				cbxFunction.SelectedItem = fo.Function;
			// Setting one radio button to checked clears the others in the same group box, so each
			// string property only needs to check one button.
			this.OptionLinebreaksWithComma = fo.LinebreaksWithComma;
			// Both buttons of each pair are set explicitly, so the pair matches fo even if neither
			// button was checked before.
			this.radStacked.Checked = fo.Stacked;
			this.radNotStacked.Checked = !fo.Stacked;
			this.radAlignLeft.Checked = fo.AlignLeft;
			this.radAlignRight.Checked = !fo.AlignLeft;
			this.ckxAndOrUnderWhere.Checked = fo.AndOrUnderWhere;
			this.ckxRemoveLinebreak.Checked = fo.RemoveLineBreakBeforeParse;
			this.ckxTrim.Checked = fo.TrimQuotedCharofEachLine;
			this.tbxQuotedChar.Text = fo.QuotedChar.ToString();
			// The text boxes are enabled from the check boxes here because the values are set
			// directly and do not rely on ckx_CheckedChanged having run.
			this.tbxQuotedChar.Enabled = this.ckxTrim.Checked;
			this.ckxUseTab.Checked = fo.UseTab;
			this.tbxTabSize.Text = fo.TabSize.ToString();
			this.tbxTabSize.Enabled = this.ckxUseTab.Checked;
			this.ckxCompact.Checked = fo.Compact;
			this.tbxMaxLength.Text = fo.MaxLengthPerLine.ToString();
			this.tbxMaxLength.Enabled = this.ckxCompact.Checked;
			this.OptionDataBase = fo.DataBase;
			this.OptionOutput = fo.Output;
			this.tbxOutputVariable.Text = fo.OutputVariableName;
			return true;
		}
		private void SaveCurrentOptions()
		{
			// All parsing happens before SerializeFormatOption, so any failed conversion leaves
			// both the file and the field unchanged.
			FormatOption fo = new FormatOption();

			fo.KeyWords = this.cbxKeyWords.Text;
			fo.Identifier = this.cbxIdentifier.Text;
			fo.Function = this.cbxFunction.Text;
			fo.LinebreaksWithComma = this.OptionLinebreaksWithComma;
			fo.Stacked = this.radStacked.Checked;
			fo.AlignLeft = this.radAlignLeft.Checked;
			fo.AndOrUnderWhere = this.ckxAndOrUnderWhere.Checked;
			fo.RemoveLineBreakBeforeParse = this.ckxRemoveLinebreak.Checked;
			fo.TrimQuotedCharofEachLine = this.ckxTrim.Checked;
			// Convert.ToChar needs a string of exactly one character. A box holding only a space
			// trims to "" and throws, which btnSave_Click then reports.
			fo.QuotedChar = Convert.ToChar(tbxQuotedChar.Text.Trim());
			fo.UseTab = this.ckxUseTab.Checked;
			// The text is trimmed first, so "4 " saves as 4. Non-numeric text throws
			// FormatException and a value beyond Int32 throws OverflowException.
			fo.TabSize = Convert.ToInt32(this.tbxTabSize.Text.Trim());
			fo.Compact = this.ckxCompact.Checked;
			fo.MaxLengthPerLine = Convert.ToInt32(this.tbxMaxLength.Text.Trim());
			fo.DataBase = this.OptionDataBase;
			fo.Output = this.OptionOutput;
			fo.OutputVariableName = this.tbxOutputVariable.Text.Trim();
			SqlParser.FormatOption.SerializeFormatOption(fo);
			this.FormatOption = fo;
		}

		/// <summary>
		/// The getter tests buttons in a fixed order and returns "Generic" when no earlier button
		/// is checked. The setter's switch is case-sensitive, and any other name checks MSSQL. For
		/// example, setting "oracle" checks MSSQL, and the getter then returns "MSSQL".
		/// </summary>
		public string OptionDataBase
		{
			get
			{
				if(this.radDBMSSQL.Checked)
					return "MSSQL";
				if(this.radDBMSACCESS.Checked)
					return "MSACCESS";
				if(this.radDBMySQL.Checked)
					return "MySQL";
				if(this.radDBOracle.Checked)
					return "Oracle";
				return "Generic";
			}
			set
			{
				switch(value)
				{
					case "Generic":
						this.radDBGeneric.Checked = true;
						break;
					case "Oracle":
						this.radDBOracle.Checked = true;
						break;
					case "MySQL":
						this.radDBMySQL.Checked = true;
						break;
					case "MSACCESS":
						this.radDBMSACCESS.Checked = true;
						break;
					default:
						this.radDBMSSQL.Checked = true;
						break;
				}
			}
		}
		/// <summary>
		/// Reads and writes the output-format names. An unknown name and an unmatched getter both
		/// fall back to SQL, so "sql" in lower case also ends up as "SQL".
		/// </summary>
		public string OptionOutput
		{
			get
			{
				if(this.rad_CS.Checked)
					return "CS";
				if(this.rad_CSStringBuilder.Checked)
					return "CSStringBuilder";
				if(this.rad_Delphi.Checked)
					return "Delphi";
				if(this.rad_Html.Checked)
					return "Html";
				if(this.rad_Java.Checked)
					return "Java";
				if(this.rad_JavaStringBuilder.Checked)
					return "JavaStringBuilder";
				if(this.rad_PHP.Checked)
					return "PHP";
				if(this.rad_ProC.Checked)
					return "ProC";
				if(this.rad_ProCobol.Checked)
					return "ProCobol";
				if(this.rad_VBASP.Checked)
					return "VBASP";
				if(this.rad_VC.Checked)
					return "VC";
				// Reached when rad_SQL is checked or when no button in the group is checked.
				return "SQL";
			}
			set
			{
				switch(value)
				{
					case "SQL":
						this.rad_SQL.Checked = true;
						break;
					case "CS":
						this.rad_CS.Checked = true;
						break;
					case "CSStringBuilder":
						this.rad_CSStringBuilder.Checked = true;
						break;
					case "Delphi":
						this.rad_Delphi.Checked = true;
						break;
					case "Html":
						this.rad_Html.Checked = true;
						break;
					case "Java":
						this.rad_Java.Checked = true;
						break;
					case "JavaStringBuilder":
						this.rad_JavaStringBuilder.Checked = true;
						break;
					case "PHP":
						this.rad_PHP.Checked = true;
						break;
					case "ProC":
						this.rad_ProC.Checked = true;
						break;
					case "ProCobol":
						this.rad_ProCobol.Checked = true;
						break;
					case "VBASP":
						this.rad_VBASP.Checked = true;
						break;
					case "VC":
						this.rad_VC.Checked = true;
						break;
					default:
						this.rad_SQL.Checked = true;
						break;
				}
			}
		}
		/// <summary>
		/// Missing, null or unknown values fall to After in both directions, so a value not in the
		/// switch reads back as "After".
		/// </summary>
		public string OptionLinebreaksWithComma
		{
			get
			{
				if(this.radBefore.Checked)
					return "Before";
				if(this.radBeforeWithSpace.Checked)
					return "BeforeWithSpace";
				return "After";
			}
			set
			{
				switch(value)
				{
					case "BeforeWithSpace":
						this.radBeforeWithSpace.Checked = true;
						break;
					case "Before":
						this.radBefore.Checked = true;
						break;
					default:
						this.radAfter.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// Fires on hide as well as show. Only a show reapplies the stored options, which discards
		/// edits made before a close without saving.
		/// </summary>
		private void SqlParserOptions_VisibleChanged(object sender, System.EventArgs e)
		{
			if(this.Visible)
				this.SetControlValue(this.FormatOption);
		}

		/// <summary>
		/// All three check boxes share this handler. It recomputes every text box's Enabled state,
		/// whichever box changed.
		/// </summary>
		private void ckx_CheckedChanged(object sender, System.EventArgs e)
		{
			this.tbxQuotedChar.Enabled = this.ckxTrim.Checked;
			this.tbxMaxLength.Enabled = this.ckxCompact.Checked;
			this.tbxTabSize.Enabled = this.ckxUseTab.Checked;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


	}
}
