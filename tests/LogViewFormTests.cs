/*
 * Writes two log files named by tick count, one with two entries and one empty. It then opens
 * LogViewForm and checks the listed files, the grid built from the first file's entries and their
 * row colours, and the message box shown for the empty file. The files are deleted in the finally
 * block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WebScanCaptureLogView;
using Xunit;

public class LogViewFormTests
{
    [Fact]
    public void ListsTheLogFilesAndShowsAFilesEntriesColouredByCategory()
    {
        var dir = Ui.Data + "/log";
        Directory.CreateDirectory(dir);
        // ticks and ticks + 1 give two distinct file names, and the combo entry for each ends in
        // its tick count in brackets.
        long ticks = DateTime.Now.Ticks;
        var file = dir + "/log_" + ticks + ".txt";
        var empty = dir + "/log_" + (ticks + 1) + ".txt";
        // Each entry carries a category, a month/day/year time with milliseconds, and a message;
        // categories 1 and 8 are expected to colour their rows differently.
        File.WriteAllLines(file, new[]
        {
            "<line><cat>1</cat><dt>12/13/2026 05:30:00.125</dt><msg>Exception at 'InitScan()':  no scanner</msg></line>",
            "<line><cat>8</cat><dt>12/13/2026 05:30:01.250</dt><msg>WebScanHub received ItemScanned() msg</msg></line>",
        });
        File.WriteAllText(empty, "");
        try
        {
            Ui.Run(() =>
            {
                var form = new LogViewForm();
                form.Show();
                // The form's private file list shares its indexes with the combo, so an index
                // found here selects the same file there.
                var files = Ui.Get<System.Collections.Generic.List<string>>(form, "logFileList");
                var combo = Ui.Get<ComboBox>(form, "selectLogComboBox");
                Assert.Equal(files.Count, combo.Items.Count);
                int index = files.FindIndex(f => Path.GetFileName(f) == Path.GetFileName(file));
                Assert.EndsWith("[" + ticks + "]", (string)combo.Items[index]);

                combo.SelectedIndex = index;
                Ui.Click(form, "loadLogButton");
                var grid = Ui.Get<DataGridView>(form, "consoleDataGridView");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("WebScanHub received ItemScanned() msg", grid.Rows[1].Cells[1].Value);
                // Column 0 holds the parsed DateTime, milliseconds included, and column 1 holds
                // the message text.
                Assert.Equal(new DateTime(2026, 12, 13, 5, 30, 1, 250), grid.Rows[1].Cells[0].Value);
                Assert.Equal(Color.FromArgb(242, 87, 95), grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.FromArgb(126, 231, 157), grid.Rows[1].DefaultCellStyle.BackColor);

                combo.SelectedIndex = files.FindIndex(f => Path.GetFileName(f) == Path.GetFileName(empty));
                // An empty file yields a single message box rather than rows; the texts of the
                // boxes shown are collected.
                var boxes = Ui.BoxesDuring(() => Ui.Click(form, "loadLogButton"));
                Assert.Equal(new[] { "No log information is stored in this log." }, boxes);
                form.Close();
            });
        }
        finally
        {
            // Runs even if an assertion failed, so the test files never stay in the log folder.
            File.Delete(file);
            File.Delete(empty);
        }
    }
}
