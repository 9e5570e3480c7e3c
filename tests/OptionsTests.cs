/*
 * Tests the options dialog and FormatOption storage through Host.Exec, which hands the visible
 * SqlParserOptions form to a lambda and closes it afterwards. The shared SqlParserOptions instance
 * and the options file outlive a single test, so every test starts and ends with no file and a
 * fresh FormatOption.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SqlParser.Tests
{
	public class OptionsTests : IDisposable
	{
		public OptionsTests()
		{
			// xUnit builds this class for each test and disposes it afterwards, so calling Dispose
			// here also clears whatever an earlier test or run left behind.
			Dispose();
		}

		public void Dispose()
		{
			File.Delete(FormatOption.FileName);
			SqlParserOptions.GetInstance().FormatOption = new FormatOption();
		}

		[Fact]
		public void OptionsDialog_SavesTheOptions_AndShowsThemWhenOpenedAgain()
		{
			using(Host host = new Host("select 1"))
			{
				host.Exec("SqlFormatterOptions", dialog =>
				{
					Host.Find<ComboBox>(dialog, "cbxKeyWords").SelectedItem = "Lowercase";
					Host.Find<RadioButton>(dialog, "radBefore").Checked = true;
					Host.Find<RadioButton>(dialog, "rad_Java").Checked = true;
					Host.Find<Button>(dialog, "btnSave").PerformClick();
				});
				// Reading back from the file rather than from the dialog shows that Save wrote it,
				// while the shared instance gets the same values.
				FormatOption saved = FormatOption.DeserializeFormatOption();
				Assert.Equal("Lowercase", saved.KeyWords);
				Assert.Equal("Before", saved.LinebreaksWithComma);
				Assert.Equal("Java", saved.Output);
				Assert.Equal("Java", SqlParserOptions.GetInstance().FormatOption.Output);

				host.Exec("SqlFormatterOptions", dialog =>
				{
					Assert.Equal("Lowercase", Host.Find<ComboBox>(dialog, "cbxKeyWords").SelectedItem);
					Assert.True(Host.Find<RadioButton>(dialog, "radBefore").Checked);
					Assert.True(Host.Find<RadioButton>(dialog, "rad_Java").Checked);

					// The second Exec opens the dialog anew, which must show the saved values;
					// Default then resets the controls to FormatOption's defaults of Uppercase,
					// After and SQL.
					Host.Find<Button>(dialog, "btnDefault").PerformClick();
					Assert.Equal("Uppercase", Host.Find<ComboBox>(dialog, "cbxKeyWords").SelectedItem);
					Assert.True(Host.Find<RadioButton>(dialog, "radAfter").Checked);
					Assert.True(Host.Find<RadioButton>(dialog, "rad_SQL").Checked);
				});
			}
		}

		[Fact]
		public void OptionsDialog_EnablesTabSizeWithUseTab_AndRefusesATabSizeThatIsNoNumber()
		{
			// With UseTab false the tab size box starts disabled, so checking the box must enable
			// it.
			SqlParserOptions.GetInstance().FormatOption = new FormatOption { UseTab = false };
			using(Host host = new Host("select 1"))
			{
				host.Exec("SqlFormatterOptions", dialog =>
				{
					CheckBox useTab = Host.Find<CheckBox>(dialog, "ckxUseTab");
					TextBox tabSize = Host.Find<TextBox>(dialog, "tbxTabSize");
					Assert.False(tabSize.Enabled);
					useTab.Checked = true;
					Assert.True(tabSize.Enabled);

					// "four" is no number, so Save shows exactly one message box, which Host
					// closes and records; afterwards neither the file nor the shared UseTab has
					// changed.
					tabSize.Text = "four";
					Host.Find<Button>(dialog, "btnSave").PerformClick();
					Assert.Single(host.Messages);
				});
			}
			Assert.False(File.Exists(FormatOption.FileName));
			Assert.False(SqlParserOptions.GetInstance().FormatOption.UseTab);
		}

		[Fact]
		public void FormatOption_GivesTheDefaultsAndDeletesADamagedFile()
		{
			// Truncated XML makes deserializing fall back to the defaults and delete the file.
			File.WriteAllText(FormatOption.FileName, "<FormatOption><KeyWords>Lowercase");

			Assert.Equal("Uppercase", FormatOption.DeserializeFormatOption().KeyWords);
			Assert.False(File.Exists(FormatOption.FileName));
		}
	}
}
