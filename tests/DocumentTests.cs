/*
 * Exercises the power-of-attorney document end to end: its list, its edit form with a template of
 * [[[tag]]] placeholders bound to fields, and the Document viewer's print, Word export, zoom and
 * clipboard commands. Tables creates the employee and document tables. Design then stores a
 * template and one placeholder per field through Save Design, and Fill enters a record's values so
 * that Save and Show can put them into the text. LanTests calls Tables and Design too, so both run
 * after either Local.Start or a server login. The print and Word facts use a bare Document with no
 * database and check the files it writes; the print fact reads its result with the pdfinfo and
 * pdftotext tools.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelreTo;
using Test;
using Xunit;

namespace Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Six placeholders in triple brackets: num, date, dir, user, adr and till. The text
        /// expected after Save and Show is this template with each placeholder replaced by a field
        /// value.
        /// </summary>
        private const string Template = "[[[num]]] is the power of attorney of [[[date]]]\nDirector [[[dir]]] trusts [[[user]]], [[[adr]]], until [[[till]]]";

        /// <summary>
        /// Employee IDs come out as 1 for Ivanov and 2 for Petrov. The document table stores the
        /// director and the users as INTEGER employee IDs, which the list later joins to names.
        /// </summary>
        internal static void Tables()
        {
            Local.Sql("CREATE TABLE DirEmployees (DirEmployeesID INTEGER PRIMARY KEY AUTOINCREMENT, DirEmployeesDel INTEGER DEFAULT 0 NOT NULL, DirEmployeesFIOSmal TEXT, DirEmployeesFIO TEXT, DirEmployeesBirthDate DATE)");
            Local.Sql("INSERT INTO DirEmployees (DirEmployeesFIOSmal, DirEmployeesFIO, DirEmployeesBirthDate) VALUES ('Ivanov I.', 'Ivanov Ivan', '1980-02-01'), ('Petrov P.', 'Petrov Petr', '1985-03-04')");
            Local.Sql("CREATE TABLE DocPowerOfAttorney (DocPowerOfAttorneyID INTEGER PRIMARY KEY AUTOINCREMENT, DocPowerOfAttorneyDel INTEGER DEFAULT 0 NOT NULL, DocPowerOfAttorneyNumber TEXT, DocPowerOfAttorneyDate DATE, DocPowerOfAttorneyAdress TEXT, DocPowerOfAttorneyGenDirFIO INTEGER, DocPowerOfAttorneyUsers INTEGER, DocPowerOfAttorneyPeriodOf DATE)");
        }

        /// <summary>
        /// The first item of a field's context menu opens a UCSS dialog. The tag typed there and
        /// confirmed with OK binds the field to that placeholder, and a reloaded form later shows
        /// it as the control's Tag.
        /// </summary>
        private static void Placeholder(Control field, string tag)
        {
            new Modals().On<UCSS>(f =>
            {
                f.textBox1.Text = tag;
                Modals.Press(f, "OK");
            }).Run(() => field.ContextMenuStrip.Items[0].PerformClick());
        }

        /// <summary>Opens the edit form for a new record, writes the template and its placeholders, and saves the design.</summary>
        internal static void Design()
        {
            DocPowerOfAttorneyNewEdit form = new DocPowerOfAttorneyNewEdit();
            form.Tag = new string[] { "DocPowerOfAttorney", "0" };
            // The form is shown with ShowDialog, so the whole design runs inside this handler.
            // f.Close ends the dialog and lets ShowDialog return.
            new Modals().On<DocPowerOfAttorneyNewEdit>(f =>
            {
                // The Document button opens the viewer. The template is typed into its rich text
                // box, and bSave hands it back to the form.
                new Modals().On<Document>(d =>
                {
                    d.sysRichTextBoxEvd1.Text = Template;
                    Modals.Click(d, "bSave");
                }).Run(() => Modals.Press(f, "Document"));
                Placeholder(Local.Field<TextBoxTh>(f, "DocPowerOfAttorneyNumber"), "num");
                Placeholder(Local.Field<DateTimePickerTh>(f, "DocPowerOfAttorneyDate"), "date");
                Placeholder(Local.Field<TextBoxTh>(f, "DocPowerOfAttorneyAdress"), "adr");
                Placeholder(Local.Field<TextBoxButtonTh>(f, "DocPowerOfAttorneyGenDirFIO"), "dir");
                Placeholder(Local.Field<TextBoxButtonTh>(f, "DocPowerOfAttorneyUsers"), "user");
                Placeholder(Local.Field<DateTimePickerTh>(f, "DocPowerOfAttorneyPeriodOf"), "till");
                // Save Design asks a question mentioning DocSys, answered Yes. It then shows boxes
                // mentioning a DELETE FROM DocSys and an INSERT INTO DocSysDocuments, and a final
                // box. After that, DocSys holds one row per placeholder and DocSysDocuments holds
                // the template.
                new Modals().Box("DocSys", "Yes").Box("DELETE FROM DocSys").Box("INSERT INTO DocSysDocuments").Box("успешно")
                    .Run(() => Modals.Press(f, "Save Design"));
                f.Close();
            }).Run(() => form.ShowDialog());
        }

        /// <summary>
        /// Writes the values straight into the inner controls. The two lookups get both Text and
        /// Tag, as if an employee had been picked, with Tag holding the ID: 1 for Ivanov, 2 for
        /// Petrov. A null user leaves Users with empty text and a null Tag.
        /// </summary>
        private static void Fill(Form f, string number, string user)
        {
            Local.Field<TextBoxTh>(f, "DocPowerOfAttorneyNumber").textBox1.Text = number;
            Local.Field<TextBoxTh>(f, "DocPowerOfAttorneyAdress").textBox1.Text = "Kyiv";
            Local.Field<DateTimePickerTh>(f, "DocPowerOfAttorneyDate").dateTimePicker1.Value = new DateTime(2026, 1, 15);
            Local.Field<DateTimePickerTh>(f, "DocPowerOfAttorneyPeriodOf").dateTimePicker1.Value = new DateTime(2026, 12, 31);
            TextBoxButtonTh dir = Local.Field<TextBoxButtonTh>(f, "DocPowerOfAttorneyGenDirFIO");
            dir.textBox1.Tag = "1";
            dir.textBox1.Text = "Ivanov I.";
            TextBoxButtonTh users = Local.Field<TextBoxButtonTh>(f, "DocPowerOfAttorneyUsers");
            users.textBox1.Tag = user == null ? null : "2";
            users.textBox1.Text = user ?? "";
        }

        [Fact]
        public void ListJoinsTheDirectorsAndUsersNames()
        {
            Local.Start();
            Tables();
            // The director is employee 1 and the user is employee 2.
            Local.Sql("INSERT INTO DocPowerOfAttorney (DocPowerOfAttorneyNumber, DocPowerOfAttorneyDate, DocPowerOfAttorneyGenDirFIO, DocPowerOfAttorneyUsers) VALUES ('7', '2026-01-15', 1, 2)");
            DocPowerOfAttorney list = new DocPowerOfAttorney();
            list.Show();
            Assert.Equal(new[] { "7" }, Local.Column(list, "DocPowerOfAttorneyNumber"));
            Assert.Equal(new[] { "2026-01-15" }, Local.Column(list, "DocPowerOfAttorneyDate"));
            // The list shows the director by short name and the user by full name, so the join
            // reads a different column for each.
            Assert.Equal(new[] { "Ivanov I." }, Local.Column(list, "DocPowerOfAttorneyGenDirFIO"));
            Assert.Equal(new[] { "Petrov Petr" }, Local.Column(list, "DocPowerOfAttorneyUsers"));
            list.Close();
        }

        [Fact]
        public void SaveDesignStoresPlaceholdersAndTemplateThatTheFormLoadsAgain()
        {
            Local.Start();
            Tables();
            Design();
            // Both sides are sorted because the order of rows in DocSys is not part of the check.
            Assert.Equal(new[] { "dir", "user", "adr", "date", "num", "till" }.OrderBy(s => s), Local.Sql("SELECT DocSys_SS FROM DocSys WHERE DocSys_Form='DocPowerOfAttorneyNewEdit'").OrderBy(s => s));
            Assert.Single(Local.Sql("SELECT DocSysDocuments_Form FROM DocSysDocuments"));

            // A fresh form for a new record must restore each field's placeholder into its Tag and
            // the template into the DocumentsPanelTh.
            DocPowerOfAttorneyNewEdit again = new DocPowerOfAttorneyNewEdit();
            again.Tag = new string[] { "DocPowerOfAttorney", "0" };
            again.Show();
            Assert.Equal("num", Local.Field<TextBoxTh>(again, "DocPowerOfAttorneyNumber").Tag);
            Assert.Equal("user", Local.Field<TextBoxButtonTh>(again, "DocPowerOfAttorneyUsers").Tag);
            Assert.Contains("[[[till]]]", Modals.All<DocumentsPanelTh>(again).Single().Rtf);
            again.Close();
        }

        [Fact]
        public void SaveAndShowFillsThePlaceholdersThenInsertsAndUpdates()
        {
            Local.Start();
            Tables();
            Design();
            DocPowerOfAttorney list = new DocPowerOfAttorney();
            list.Show();
            string shown = null;
            // The New button opens the edit form. Save and Show asks whether to save the record,
            // answered Yes, then confirms the save and opens the viewer. The viewer's text is
            // captured and the viewer closed.
            new Modals().On<DocPowerOfAttorneyNewEdit>(f =>
            {
                Fill(f, "15", "Petrov Petr");
                Modals.Press(f, "Save and Show");
            }).On<Document>(d =>
            {
                shown = d.sysRichTextBoxEvd1.Text;
                d.Close();
            }).Box("Сохранить запись", "Yes").Box("Данные сохранены").Run(() => Modals.Click(list, "bNew"));
            // Dates are expected in DateTime.ToString()'s default form for the current culture,
            // time part included.
            Assert.StartsWith("15 is the power of attorney of " + new DateTime(2026, 1, 15).ToString(), shown);
            Assert.Contains("Director Ivanov I. trusts Petrov Petr, Kyiv, until " + new DateTime(2026, 12, 31).ToString(), shown);
            // No placeholder is left unreplaced.
            Assert.DoesNotContain("[[[", shown);
            Assert.Equal(new[] { "15" }, Local.Column(list, "DocPowerOfAttorneyNumber"));

            // F2 on the saved row reloads it, with the user lookup showing Petrov Petr again.
            new Modals().On<DocPowerOfAttorneyNewEdit>(f =>
            {
                Assert.Equal("Petrov Petr", Local.Field<TextBoxButtonTh>(f, "DocPowerOfAttorneyUsers").textBox1.Text);
                Local.Field<TextBoxTh>(f, "DocPowerOfAttorneyNumber").textBox1.Text = "16";
                Modals.Press(f, "Save and Show");
            }).On<Document>(d =>
            {
                shown = d.sysRichTextBoxEvd1.Text;
                d.Close();
            }).Box("Сохранить запись", "Yes").Box("Данные сохранены").Run(() => Modals.Key(Local.Grid(list), Keys.F2));
            Assert.StartsWith("16 is", shown);
            Assert.Equal(new[] { "16" }, Local.Column(list, "DocPowerOfAttorneyNumber"));
            // The period date is stored as the text 2026-12-31.
            Assert.Equal(new[] { "2026-12-31" }, Local.Sql("SELECT DocPowerOfAttorneyPeriodOf || '' FROM DocPowerOfAttorney"));
            list.Close();
        }

        [Fact]
        public void SaveAndShowRefusesWithoutTemplateAndShowsAnEmptyLookupsError()
        {
            Local.Start();
            Tables();
            DocPowerOfAttorneyNewEdit form = new DocPowerOfAttorneyNewEdit();
            form.Tag = new string[] { "DocPowerOfAttorney", "0" };
            new Modals().On<DocPowerOfAttorneyNewEdit>(f =>
            {
                // Before any template exists, Save and Show only shows a box and opens no
                // document.
                new Modals().Box("Нет документа !!!").Run(() => Modals.Press(f, "Save and Show"));
                // A throwaway RichTextBox turns the plain template into RTF for the form's
                // document panel.
                Modals.All<DocumentsPanelTh>(f).Single().Rtf = new RichTextBox { Text = Template }.Rtf;
                Fill(f, "15", null);
                // With an empty Users lookup, confirming the save leads to a box mentioning
                // FormatException. The form stays visible, and the final check finds no saved row.
                new Modals().On<Document>(d => d.Close()).Box("Сохранить запись", "Yes").Box("FormatException")
                    .Run(() => Modals.Press(f, "Save and Show"));
                Assert.True(f.Visible);
                f.Close();
            }).Run(() => form.ShowDialog());
            Assert.Empty(Local.Sql("SELECT * FROM DocPowerOfAttorney"));
        }

        [Fact]
        public void PrintGivesAPageForEachScreenfulOfLines()
        {
            // This is the folder the fact polls for the printed PDF; it is created in case it does
            // not exist yet.
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(pdfs);
            // Starting one second back keeps a file whose timestamp falls in the same second from
            // being missed.
            DateTime start = DateTime.Now.AddSeconds(-1);
            Document d = new Document(null);
            // A hundred short lines, which the check below expects to fill exactly two pages.
            d.sysRichTextBoxEvd1.Text = string.Join("\n", Enumerable.Range(1, 100).Select(i => "Line " + i));
            d.Show();
            new Modals().On(f => f.Text == "Print", f => Modals.Press(f, "OK"), "print dialog").Run(() => Modals.Click(d, "bPrint1"));
            d.Close();

            string pdf = null;
            // Polls up to 60 times at 500 ms intervals, about 30 seconds in all, and takes the
            // first PDF written since start.
            for (int i = 0; i < 60 && pdf == null; i++)
            {
                Thread.Sleep(500);
                pdf = new DirectoryInfo(pdfs).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).Select(f => f.FullName).FirstOrDefault();
            }
            Assert.NotNull(pdf);
            // The extra second gives the writer time to finish the file before pdfinfo reads it.
            Thread.Sleep(1000);
            // pdfinfo pads the value after "Pages:" with spaces, so the expected text includes
            // that padding.
            Assert.Contains("Pages:           2", Run("pdfinfo", pdf));
            // An output name of "-" makes pdftotext write the text to standard output.
            string text = Run("pdftotext", pdf, "-");
            Assert.Contains("Line 1", text);
            Assert.Contains("Line 100", text);
        }

        /// <summary>
        /// Quotes each argument and returns only standard output. The output is read to the end
        /// before WaitForExit so the child cannot block on a full pipe.
        /// </summary>
        private static string Run(string program, params string[] args)
        {
            Process p = Process.Start(new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        [Fact]
        public void MsWordSavesTheRtfAsDoc()
        {
            // The name has no extension; the test then reads the same name with .doc appended.
            string name = Path.Combine(Path.GetTempPath(), "poa-" + Guid.NewGuid().ToString("N"));
            Document d = new Document(null);
            d.sysRichTextBoxEvd1.Text = "Word export";
            d.Show();
            new Modals().On(f => f.GetType().Name == "DialogForm", f =>
            {
                // The file name box is the dialog's editable combo box of exact type ComboBox with
                // the DropDown style, which sets it apart from the others.
                Modals.All<ComboBox>(f).Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                Modals.Press(f, "Save");
            }, "save dialog").Run(() =>
            {
                // The shell open that follows the save can't run under Mono.
                try { Modals.Click(d, "bMSWord1"); }
                catch (Win32Exception) { }
            });
            d.Close();
            string saved = File.ReadAllText(name + ".doc");
            // The .doc file holds the RTF text itself, as its opening "{\rtf" shows.
            Assert.StartsWith("{\\rtf", saved);
            Assert.Contains("Word export", saved);
        }

        [Fact]
        public void ZoomStepsInAndOutAndBackTo100()
        {
            Document d = new Document(null);
            d.Show();
            Modals.Click(d, "tBFontUp");
            Modals.Click(d, "tBFontUp");
            // Each zoom-in step multiplies the zoom by 1.07, so two steps give about 1.1449,
            // compared to 3 decimals.
            Assert.Equal(1.07f * 1.07f, d.sysRichTextBoxEvd1.ZoomFactor, 3);
            Modals.Click(d, "tBFontDown");
            // One zoom-out step divides by 1.07 again, leaving 1.07.
            Assert.Equal(1.07f, d.sysRichTextBoxEvd1.ZoomFactor, 3);
            Modals.Click(d, "tBFont");
            // tBFont sets the zoom back to exactly 1.
            Assert.Equal(1f, d.sysRichTextBoxEvd1.ZoomFactor);
            d.Close();
        }

        [Fact]
        public void ClipboardSymbolStripsTheMarkers()
        {
            Document d = new Document(null);
            // In the text read back from the clipboard's RTF, "$^^", the span from "&&&" through
            // "&&#", and "**123" are all gone, leaving "Hello world!".
            d.clipboard_Symbol1("{\\rtf1\\ansi $^^Hello &&&hidden&&#world**123!}");
            string rtf = (string)Clipboard.GetData(DataFormats.Rtf);
            RichTextBox box = new RichTextBox();
            box.Rtf = rtf;
            Assert.Equal("Hello world!", box.Text.Trim());
            // Without its closing marker "&&&" is plain text.
            d.clipboard_Symbol1("{\\rtf1\\ansi $^^R&&&D}");
            box.Rtf = (string)Clipboard.GetData(DataFormats.Rtf);
            Assert.Equal("R&&&D", box.Text.Trim());
        }
    }
}
