/*
 * Drives the directory list forms through their grids and edit dialogs, then checks the results
 * both on screen and in the database through direct SQL. The helpers at the top open the
 * organizations list, add an organization through the New button, make a grid cell current and
 * rename a row. LanTests calls the same helpers, so these steps also run after a server login.
 * Each fact here starts with Local.Start and then works only on rows it created itself, so row
 * indexes 0, 1 and 2 follow the order in which those rows were added. Any step that raises a modal
 * form or message box is wrapped in a Modals chain, whose Run call performs the triggering action.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelreTo;
using Test;
using Xunit;

namespace Tests
{
    public class DirectoryTests
    {
        /// <summary>
        /// Shows a new organizations list after Local.Start and expects two boxes: one whose text
        /// contains the first fragment, answered Yes, and one mentioning SQL. The schema test
        /// further down creates the table first and expects a different set of boxes. The list is
        /// returned open, so NewOrganization, Select and Rename can act on its grid.
        /// </summary>
        internal static DirOrg OpenOrganizations()
        {
            DirOrg list = new DirOrg();
            new Modals().Box("не найдена", "Yes").Box("SQL").Run(() => list.Show());
            return list;
        }

        /// <summary>
        /// Clicks bNew and fills the name and account fields of the DirOrgNewEdit form that opens.
        /// Pressing Save is expected to raise a confirmation box. Fields are found by their control
        /// names, and text goes into the inner textBox1 of each TextBoxTh.
        /// </summary>
        internal static void NewOrganization(DirOrg list, string name, string account)
        {
            new Modals().On<DirOrgNewEdit>(f =>
            {
                Local.Field<TextBoxTh>(f, "DirOrgName").textBox1.Text = name;
                Local.Field<TextBoxTh>(f, "Account").textBox1.Text = account;
                Modals.Press(f, "Save");
            }).Box("Данные сохранены").Run(() => Modals.Click(list, "bNew"));
        }

        /// <summary>
        /// Makes the given cell current in the list's grid; the F2, Enter and Delete keys pressed
        /// later act on this current cell. Row is a zero-based index into the rows as shown, so 0
        /// is the first row added in these tests.
        /// </summary>
        internal static void Select(DirOrg list, int row, string column = "DirOrgName")
        {
            DataGridView grid = Local.Grid(list);
            grid.CurrentCell = grid.Rows[row].Cells[column];
        }

        /// <summary>Edits a row with F2: the form shows the row's name, and Save stores the new one.</summary>
        internal static void Rename(DirOrg list, int row, string from, string to)
        {
            Select(list, row);
            // Checking the old name before typing shows that the form was loaded from the selected
            // row rather than opened empty.
            new Modals().On<DirOrgNewEdit>(f =>
            {
                TextBoxTh name = Local.Field<TextBoxTh>(f, "DirOrgName");
                Assert.Equal(from, name.textBox1.Text);
                name.textBox1.Text = to;
                Modals.Press(f, "Save");
            }).Box("Данные сохранены").Run(() => Modals.Key(Local.Grid(list), Keys.F2));
        }

        /// <summary>
        /// Edits the first row with F2 and the second with Enter, which shows that both keys open
        /// the same DirOrgNewEdit form filled from the current row.
        /// </summary>
        [Fact]
        public void OrganizationsCreateTheirTableAndEditEachRowInTheOneForm()
        {
            Local.Start();
            DirOrg list = OpenOrganizations();
            NewOrganization(list, "Acme", "UA-1");
            NewOrganization(list, "Beta", "UA-2");
            // The grid lists rows in the order they were added: Acme, then Beta.
            Assert.Equal(new[] { "Acme", "Beta" }, Local.Column(list, "DirOrgName"));

            Rename(list, 0, "Acme", "Acme Ltd");
            // Row 1 is Beta; the Enter key below edits it, and only its Account changes.
            Select(list, 1);
            new Modals().On<DirOrgNewEdit>(f =>
            {
                Assert.Equal("Beta", Local.Field<TextBoxTh>(f, "DirOrgName").textBox1.Text);
                Local.Field<TextBoxTh>(f, "Account").textBox1.Text = "UA-9";
                Modals.Press(f, "Save");
            }).Box("Данные сохранены").Run(() => Modals.Key(Local.Grid(list), Keys.Enter));

            // Only the name of row 0 and the account of row 1 changed, so the result is Acme
            // Ltd/UA-1 and Beta/UA-9.
            Assert.Equal(new[] { "Acme Ltd", "Beta" }, Local.Column(list, "DirOrgName"));
            Assert.Equal(new[] { "UA-1", "UA-9" }, Local.Column(list, "Account"));
            list.Close();
        }

        [Fact]
        public void EmployeesKeepTheirBirthDateThroughNewAndEdit()
        {
            Local.Start();
            DirEmployees list = new DirEmployees();
            new Modals().Box("не найдена", "Yes").Box("SQL").Run(() => list.Show());
            // Insert opens DirSotrudnikyNewEdit for a new employee; the birth date goes into the
            // inner dateTimePicker1 of the DateTimePickerTh.
            new Modals().On<DirSotrudnikyNewEdit>(f =>
            {
                Local.Field<TextBoxTh>(f, "DirEmployeesFIO").textBox1.Text = "Ivanov Ivan";
                Local.Field<TextBoxTh>(f, "DirEmployeesFIOSmal").textBox1.Text = "Ivanov I.";
                Local.Field<DateTimePickerTh>(f, "DirEmployeesBirthDate").dateTimePicker1.Value = new DateTime(1980, 2, 1);
                Modals.Press(f, "Save");
            }).Box("Данные сохранены").Run(() => Modals.Key(Local.Grid(list), Keys.Insert));
            // Concatenating with an empty string makes SQLite return the stored value as text, so
            // the check sees the stored 1980-02-01 rather than a converted value.
            Assert.Equal(new[] { "1980-02-01" }, Local.Sql("SELECT DirEmployeesBirthDate || '' FROM DirEmployees"));

            // No Select call is made here, so the edit acts on the grid's current row, which is
            // the only employee.
            new Modals().On<DirSotrudnikyNewEdit>(f =>
            {
                // Only the Date part is compared, since the picker's value may carry a time of
                // day.
                Assert.Equal(new DateTime(1980, 2, 1), Local.Field<DateTimePickerTh>(f, "DirEmployeesBirthDate").dateTimePicker1.Value.Date);
                Assert.Equal("Ivanov I.", Local.Field<TextBoxTh>(f, "DirEmployeesFIOSmal").textBox1.Text);
                Local.Field<TextBoxTh>(f, "DirEmployeesFIO").textBox1.Text = "Ivanov Ivan Petrovich";
                Modals.Press(f, "Save");
            }).Box("Данные сохранены").Run(() => typeof(DataGridView).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Local.Grid(list), new object[] { EventArgs.Empty }));
            Assert.Equal(new[] { "Ivanov Ivan Petrovich" }, Local.Column(list, "DirEmployeesFIO"));
            list.Close();
        }

        [Fact]
        public void DeleteMarksTheRowWhichShowsAgainWithTheRemote()
        {
            Local.Start();
            DirOrg list = OpenOrganizations();
            NewOrganization(list, "Acme", "1");
            NewOrganization(list, "Beta", "2");
            Select(list, 0);
            // Delete asks for confirmation, answered Yes, and then reports that the record is
            // marked.
            new Modals().Box("To mark on removal", "Yes").Box("Record is marked").Run(() => Modals.Key(Local.Grid(list), Keys.Delete));
            Assert.Equal(new[] { "Beta" }, Local.Column(list, "DirOrgName"));
            // The row is kept in the table with DirOrgDel set to 1. Ordering by ID puts Acme
            // first, giving 1 then 0.
            Assert.Equal(new[] { "1", "0" }, Local.Sql("SELECT DirOrgDel FROM DirOrg ORDER BY DirOrgID"));

            // The first combo box on any of the list's tool strips chooses which rows are shown.
            // Index 0 brings the marked Acme back, and index 1 hides it again.
            ToolStripComboBox shown = Modals.All<ToolStrip>(list).SelectMany(s => s.Items.OfType<ToolStripComboBox>()).First();
            shown.SelectedIndex = 0;
            Assert.Equal(new[] { "Acme", "Beta" }, Local.Column(list, "DirOrgName"));
            shown.SelectedIndex = 1;
            Assert.Equal(new[] { "Beta" }, Local.Column(list, "DirOrgName"));
            list.Close();
            // A fresh list shows only Beta, so a newly opened list hides marked rows. Because the
            // table already exists, no boxes are expected when it is shown.
            DirOrg again = new DirOrg();
            again.Show();
            Assert.Equal(new[] { "Beta" }, Local.Column(again, "DirOrgName"));
            again.Close();
        }

        [Fact]
        public void FindGoesToTheFirstMatchF5ShowsNewRowsAndEscCloses()
        {
            Local.Start();
            DirOrg list = OpenOrganizations();
            NewOrganization(list, "Acme", "1");
            NewOrganization(list, "Beta", "2");
            NewOrganization(list, "Gamma", "3");
            // A row inserted straight into the database appears in the grid only after F5 reloads
            // it; Delta gets ID 4.
            Local.Sql("INSERT INTO DirOrg (DirOrgName, Account) VALUES ('Delta', '4')");
            Modals.Key(Local.Grid(list), Keys.F5);
            Assert.Equal(new[] { "Acme", "Beta", "Gamma", "Delta" }, Local.Column(list, "DirOrgName"));
            // The refresh keeps the cursor on its row (ID 2), not on ID 12.
            Local.Sql("INSERT INTO DirOrg (DirOrgName, Account) VALUES " + string.Join(", ", Enumerable.Range(5, 8).Select(i => "('Org " + i + "', '" + i + "')")));
            // Row 1 is Beta, ID 2. After F5 reloads the eight new rows, the current cell must
            // still be on index 1.
            Select(list, 1);
            Modals.Key(Local.Grid(list), Keys.F5);
            Assert.Equal(1, Local.Grid(list).CurrentCell.RowIndex);

            Select(list, 0);
            ToolStripTextBox search = Modals.All<ToolStrip>(list).SelectMany(s => s.Items.OfType<ToolStripTextBox>()).First();
            // Among the names, only Gamma (row 2) contains "mm"; Acme has just one m.
            search.Text = "mm";
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            // Character 13 is Enter. OnKeyPress is protected, so reflection raises the key press
            // on the inner TextBox to start the search.
            onKeyPress.Invoke(search.TextBox, new object[] { new KeyPressEventArgs((char)13) });
            Assert.Equal(2, Local.Grid(list).CurrentCell.RowIndex);
            // The search moves the current cell to the name column of the first match.
            Assert.Equal("DirOrgName", Local.Grid(list).CurrentCell.OwningColumn.Name);
            Modals.Key(Local.Grid(list), Keys.Escape);
            // Escape closes the list; a form shown with Show is disposed when it closes, so
            // IsDisposed is true.
            Assert.True(list.IsDisposed);
        }

        [Fact]
        public void SchemaChangesAddDropAndRetypeColumnsKeepingRows()
        {
            Local.Start();
            // Builds a table that differs from what the list needs: Account is absent, Old is
            // extra, and DirOrgEDRPO is INTEGER.
            Local.Sql("CREATE TABLE DirOrg (DirOrgID INTEGER PRIMARY KEY AUTOINCREMENT, DirOrgDel INTEGER DEFAULT 0 NOT NULL, DirOrgName TEXT, DirOrgEDRPO INTEGER, DirOrgAdress TEXT, Old TEXT)");
            Local.Sql("INSERT INTO DirOrg (DirOrgName, DirOrgEDRPO, DirOrgAdress, Old) VALUES ('Acme', 12345, 'Kyiv', 'x')");
            DirOrg list = new DirOrg();
            // Showing the list raises three prompts, each answered Yes: one to add Account TEXT,
            // one to drop Old, and one to change a column type.
            new Modals().Box("Добавить поля: 'Account TEXT'", "Yes").Box("Удалить поля: 'Old'", "Yes").Box("Изменить тип", "Yes").Run(() => list.Show());
            Assert.Equal(new[] { "DirOrgID", "DirOrgDel", "DirOrgName", "DirOrgEDRPO", "DirOrgAdress", "Account" }, Local.Sql("SELECT name FROM pragma_table_info('DirOrg')"));
            Assert.Equal("TEXT", Local.Sql("SELECT type FROM pragma_table_info('DirOrg') WHERE name='DirOrgEDRPO'").Single());
            // The existing row survives the rebuild with all three values, including 12345 in the
            // retyped column.
            Assert.Equal(new[] { "Acme|12345|Kyiv" }, Local.Sql("SELECT DirOrgName || '|' || DirOrgEDRPO || '|' || DirOrgAdress FROM DirOrg"));
            Assert.Equal(new[] { "Acme" }, Local.Column(list, "DirOrgName"));
            list.Close();
        }

        [Fact]
        public void PickFromEmployeesFillsTheButtonBox()
        {
            Local.Start();
            Local.Sql("CREATE TABLE DirEmployees (DirEmployeesID INTEGER PRIMARY KEY AUTOINCREMENT, DirEmployeesDel INTEGER DEFAULT 0 NOT NULL, DirEmployeesFIOSmal TEXT, DirEmployeesFIO TEXT, DirEmployeesBirthDate DATE)");
            // Two employees are inserted, so Petrov Petr gets ID 2 and sits at grid row 1.
            Local.Sql("INSERT INTO DirEmployees (DirEmployeesFIOSmal, DirEmployeesFIO, DirEmployeesBirthDate) VALUES ('Ivanov I.', 'Ivanov Ivan', '1980-02-01'), ('Petrov P.', 'Petrov Petr', '1985-03-04')");
            DocPowerOfAttorneyNewEdit form = new DocPowerOfAttorneyNewEdit();
            form.Show();
            TextBoxButtonTh users = Local.Field<TextBoxButtonTh>(form, "DocPowerOfAttorneyUsers");
            // Pressing the "..." button of the Users lookup opens a DirEmployees list, and Enter
            // on row 1 picks Petrov.
            new Modals().On<DirEmployees>(list =>
            {
                Local.Grid(list).CurrentCell = Local.Grid(list).Rows[1].Cells["DirEmployeesFIO"];
                Modals.Key(Local.Grid(list), Keys.Enter);
            }).Run(() => Modals.Press(users, "..."));
            // The box shows the full name, not the short one, and its Tag holds the picked ID as
            // the string "2".
            Assert.Equal("Petrov Petr", users.textBox1.Text);
            Assert.Equal("2", users.textBox1.Tag);
            form.Close();
        }
    }
}
