/*
 * A user control that shows one SQLite table in a grid, keeps the table's columns in line with a
 * list of column descriptions, and lets the user add, edit, mark as removed, search and pick
 * records. On load it checks that the host form, the table name and the column list are set,
 * builds the grid columns, then calls RefreshDG. RefreshDG creates the table if it is missing, or
 * offers to add, drop or retype fields, and then runs a SELECT that joins a lookup table for each
 * column with a Direction. Each table carries two system columns named after it: table+"ID" as the
 * key and table+"Del" as the removal flag. Grid column 0 holds that ID, and editing, deleting and
 * picking all read it. Toolbar buttons, keys and double-click all route to the same few methods,
 * which pass data to the edit form and the host form through their Tag properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelreTo.Zenlerix;
using System.Collections;

namespace SelreTo
{
    [ToolboxBitmap(typeof(DataGridView))]
    public partial class DataGridViewTh : UserControl
    {
        /// <summary>
        /// InitializeComponent creates the toolbar, status bar and grid and hooks up their events.
        /// No data is read until the Load event.
        /// </summary>
        public DataGridViewTh()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Describes one field of the table. It holds the SQL name and type used to build and
        /// compare the schema, and how the field appears in the grid. A non-empty Direction makes
        /// the field a key into another table named by Direction, and the grid then shows that
        /// table's DirDataFieldName column instead of the raw value.
        /// </summary>
        public class Column
        {
            /// <summary>
            /// The member names reach SQL through ToString, both as column types in the DDL and in
            /// the type comparison in RefreshDG, so renaming a member changes both. CreateTable
            /// also indexes INTEGER and DATE fields.
            /// </summary>
            public enum FildsTypes
            {
                NULL=0, 
                TEXT=1,
                DATE=2,
                INTEGER=3
            }

            private string fieldName;
            /// <summary>
            /// The column read from the Direction table. It is used only when Direction is
            /// non-empty, and the reader looks it up by this bare name.
            /// </summary>
            private string DataFieldName = "";
            private FildsTypes fType;
            private string fieldHeader;
            private bool readOnly;
            private bool showInDataGrid;
            private DataGridViewAutoSizeColumnMode autoSizeColumnMode;
            /// <summary>
            /// A width of 0 leaves the grid's default width in place; see DataGridViewFill.
            /// </summary>
            private int width;
            /// <summary>
            /// Empty means a plain field of the main table. Otherwise it is the name of the joined
            /// table, whose key is taken to be Direction + "ID" and is matched against this
            /// column's FieldName.
            /// </summary>
            private string direction = "";

            public string Direction
            {
                get { return direction; }
                set { direction = value; }
            }
            public string DirDataFieldName
            {
                get { return DataFieldName; }
                set { DataFieldName = value; }
            }
            public string FieldName
            {
                get { return fieldName; }
                set { fieldName = value; }
            }
            public FildsTypes FieldType
            {
                get { return fType; }
                set { fType = value; }
            }
            public string FieldHeader
            {
                get { return fieldHeader; }
                set { fieldHeader = value; }
            }
            public bool ReadOnly
            {
                get { return readOnly; }
                set { readOnly = value; }
            }
            public bool ShowInDataGrid
            {
                get { return showInDataGrid; }
                set { showInDataGrid = value; }
            }
            public DataGridViewAutoSizeColumnMode AutoSizeColumnMode
            {
                get { return autoSizeColumnMode; }
                set { autoSizeColumnMode = value; }
            }
            public int Width 
            {
                get { return width; }
                set { width = value; } 
            }
        }

        /// <summary>
        /// The host form. Load stops without it, Escape closes it, and in pick mode its Tag carries
        /// both the request and the result.
        /// </summary>
        private Form frm;
        /// <summary>
        /// The base name for the SQL table and for the system columns table+"ID" and table+"Del".
        /// It can be set directly or through UCTable.
        /// </summary>
        public string table = "";
        private List<Column> columns = new List<Column>();

        /// <summary>
        /// Setting the form fills in table from the form's Name only while table is still empty. A
        /// UCTable value set earlier therefore wins, and one set later overrides it. Example: form
        /// "Org" with no table gives table "Org", with system columns OrgID and OrgDel.
        /// </summary>
        public Form UCForm
        {
            get { return frm; }
            set
            {
                frm = value;
                if (table == "" && value != null)
                {
                    table = value.Name;
                }
            }
        }
        public string UCTable 
        {
            get { return table; }
            set { table = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<Column> UCColumns
        {
            get { return columns; }
            set
            {
                // The designer fills the Content-serialized list through the getter; code may also
                // assign a whole list.
                if (value != null)
                {
                    columns = value;
                    // Invalidate only repaints. The grid columns are rebuilt from the list only by
                    // DataGridViewFill during Load.
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Content serialization lets the designer persist the inner grid's settings through this
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataGridView UCDataGridView
        {
            get { return dG; }
            set { dG = value; }
        }      
        /// <summary>
        /// Rebuilds the grid columns from the column list. It first adds a read-only key column
        /// named table+"ID" (header "№", width 50), then one text column for each entry with
        /// ShowInDataGrid, in list order. Column 0 is thus the ID that RefreshDG, Edit, Del and
        /// pick mode read. Each other column is named by FieldName, and RefreshDG places values by
        /// that name. It does nothing when the list is empty, and any error is shown as a message.
        /// </summary>
        private void DataGridViewFill() 
        {
            try
            {
                if (columns.Count > 0)
                {                    
                    this.dG.Columns.Clear();

                    DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn();
                    // The Name must equal table+"ID", because the read loop writes the key cell by
                    // that name.
                    textBoxColumn.DataPropertyName = this.table + "ID";
                    textBoxColumn.Name = this.table + "ID";
                    textBoxColumn.HeaderText = "№";
                    textBoxColumn.ValueType = typeof(int);
                    textBoxColumn.Width = 50;
                    textBoxColumn.ReadOnly = true;
                    this.dG.Columns.Add(textBoxColumn);

                    for (int i = 0; i < columns.Count; i++)
                    {
                        // Entries with ShowInDataGrid false get no grid column, but they still
                        // take part in the schema checks and in CreateTable.
                        if (columns[i].ShowInDataGrid == true)
                        {
                            textBoxColumn = new DataGridViewTextBoxColumn();
                            textBoxColumn.DataPropertyName = columns[i].FieldName;
                            textBoxColumn.Name = columns[i].FieldName;
                            textBoxColumn.HeaderText = columns[i].FieldHeader;
                            textBoxColumn.ValueType = typeof(string);
                            textBoxColumn.AutoSizeMode = columns[i].AutoSizeColumnMode;
                            // Width 0 keeps the default width; the grid rejects widths under MinimumWidth.
                            if (columns[i].Width > 0) textBoxColumn.Width = columns[i].Width;
                            textBoxColumn.ReadOnly = columns[i].ReadOnly;
                            this.dG.Columns.Add(textBoxColumn);
                        }
                    }
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
            }
        }
        /// <summary>
        /// Each failed precondition shows a message and stops. The grid stays empty and the delete
        /// filter is not armed, so later combo changes do not reload. Columns are built only while
        /// the grid has no rows.
        /// </summary>
        private void UCDir_DataGridViewDB_Load(object sender, EventArgs e)
        {
            if (frm == null)
            {
                MessageBox.Show("Заполните свойство Properties.UCFrm !!!");
                return;
            }
            // A single space also counts as unset.
            if (table == null || table == "" || table == " ")
            {
                MessageBox.Show("Заполните свойство " + frm.Name + ".Properties.UCTable !!!");
                return;
            }
            if (columns.Count == 0) // Когда создается контрол со всеми свойствами
            {
                return;
            }

            if (dG.Rows.Count == 0) 
            {
                DataGridViewFill();
            }            

            // Setting the index before b_RefreshDG is true raises SelectedIndexChanged without
            // reloading, so the initial load runs only once, already hiding deleted rows.
            this.cBDel.SelectedIndex = 1;
            RefreshDG();
            b_RefreshDG = true;
        }

        /// <summary>
        /// Asks the user first. On Yes it creates the table in one transaction: the two system
        /// columns come first, then the listed fields, plus an index on each INTEGER or DATE field.
        /// It returns false only when the user answers No. A failed execution is reported and still
        /// returns true, so RefreshDG goes on to the SELECT. Example for table Org with Name TEXT
        /// and Made DATE: "CREATE TABLE 'Org' (OrgID INTEGER PRIMARY KEY AUTOINCREMENT, OrgDel
        /// INTEGER DEFAULT 0 NOT NULL, Name TEXT, Made DATE); CREATE INDEX [Org_Made_idx] ON [Org]
        /// ([Made]);".
        /// </summary>
        private bool CreateTable(bool ExistTable)
        {
            string s = "BEGIN TRANSACTION; ";
            string sIndex = "";
            string sFields = "";
            string smessage = "Таблица - '" + table + "' не найдена !!! \n Создать её ???";
            // With ExistTable the script starts by dropping the old table. RefreshDG passes false.
            if (ExistTable) // Если таблица существует
            {
                s = "DROP TABLE '" + table + "'; ";
                smessage = "Таблица - '" + table + "' найдена !!! \n Удалить старую и создать новую ???";
            }

            DialogResult dialogResult = MessageBox.Show(smessage, "Zenlerix", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                ZenlerixConnectionExecute vCn = null;
                try
                {
                    s = s + "CREATE TABLE '" + table + "' (";
                    if (columns.Count > 0)
                    {
                        sFields = sFields + table + "ID INTEGER PRIMARY KEY AUTOINCREMENT, "; // Добавление системного поля
                        sFields = sFields + table + "Del INTEGER DEFAULT 0 NOT NULL, "; // Добавление системного поля
                    }
                    for (int i = 0; i < columns.Count; i++)
                    {
                        sFields = sFields + columns[i].FieldName + " " + columns[i].FieldType;

                        if (i != columns.Count - 1)
                        {
                            sFields = sFields + ", ";
                        }

                        // The test uses the enum name, so only INTEGER and DATE fields get an
                        // index, named table_field_idx.
                        if (columns[i].FieldType.ToString() == "INTEGER" || columns[i].FieldType.ToString() == "DATE")
                        {
                            // Добавляем индекс для этого поля
                            sIndex = sIndex + "CREATE INDEX [" + table + "_" + columns[i].FieldName + "_idx] ON ["
                                + table + "] ([" + columns[i].FieldName + "]); ";
                        }
                    }
                    s = s + sFields + "); ";
                    s = s + sIndex;
                    s = s + "COMMIT; ";
                    // The whole script is shown to the user before it runs.
                    MessageBox.Show("SQL запрос: \n " + s);

                    vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                    vCn.Open();
                    ZenlerixCommandExecute vCmd = new ZenlerixCommandExecute(s, vCn);
                    vCmd.ExecuteNonQuery();
                    vCn.Close();
                }
                catch (Exception ee1)
                {
                    try
                    {
                        // Close can throw here, for example when vCn is still null because the
                        // connection constructor failed. The empty catch keeps the original error
                        // as the one shown. The other methods that talk to the database use the
                        // same pattern.
                        vCn.Close();
                    }
                    catch { }
                    MessageBox.Show(ee1.ToString());
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        // Добавление недостающих полей в существующую таблицу
        private void AddedFields(ArrayList alAddedFields, ArrayList alAddedFieldsType)
        {
            // The two lists are parallel: index i holds a field name and its type. The prompt
            // lists them as "name TYPE, ...". On Yes, one ALTER TABLE ADD per field runs inside a
            // single transaction, for example "ALTER TABLE Org ADD Phone TEXT; ".
            string smessage = "";
            for (int i = 0; i < alAddedFields.Count; i++)
            {
                smessage = smessage + alAddedFields[i].ToString() + " " + alAddedFieldsType[i].ToString();

                if (i != alAddedFields.Count - 1)
                {
                    smessage = smessage + ", ";
                }
            }
            DialogResult dialogResult = MessageBox.Show("Добавить поля: '" + smessage + "' из таблицы ???", "Important Question", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                ZenlerixConnectionExecute vCn = null;
                ZenlerixCommandExecute vCmd = null;
                try
                {
                    string s = "BEGIN TRANSACTION; ";
                    for (int i = 0; i < alAddedFields.Count; i++)
                    {
                        s = s + "ALTER TABLE " + table + " ADD " + alAddedFields[i].ToString() + " " + alAddedFieldsType[i].ToString() + "; ";
                    }
                    s = s + "COMMIT; ";

                    vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                    vCn.Open();
                    vCmd = new ZenlerixCommandExecute(s, vCn);
                    vCmd.ExecuteNonQuery();
                    vCn.Close();
                }
                catch (Exception ee1)
                {
                    try
                    {
                        vCn.Close();
                    }
                    catch { }
                    MessageBox.Show(ee1.ToString());
                }
            }
        }
        /// <summary>
        /// The names passed in only fill the prompt. On Yes the table is rebuilt through a
        /// temporary copy that declares the two system columns plus every field in the current
        /// column list. Any stored field not in the list is therefore left behind, while IDs and
        /// removal flags carry over. The copy selects every listed field from the old table, which
        /// is why RefreshDG runs the additions first.
        /// </summary>
        private void DeleteFields(ArrayList alDeletedFields)
        {
            string smessage = "";
            for (int i = 0; i < alDeletedFields.Count; i++)
            {
                smessage = smessage + alDeletedFields[i].ToString();

                if (i != alDeletedFields.Count - 1)
                {
                    smessage = smessage + ", ";
                }
            }
            DialogResult dialogResult = MessageBox.Show("Удалить поля: '" + smessage + "' из таблицы ???", "Important Question", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                ZenlerixConnectionExecute vCn = null;
                ZenlerixCommandExecute vCmd = null;
                try
                {
                    string sFields = "";
                    string sFields2 = "";

                    string s = "BEGIN TRANSACTION; ";
                    s = s + "CREATE TEMPORARY TABLE t1_backup(";

                    sFields = sFields + table + "ID INTEGER PRIMARY KEY AUTOINCREMENT, "; // Добавление системного поля
                    sFields2 = sFields2 + table + "ID, ";

                    sFields = sFields + table + "Del INTEGER DEFAULT 0 NOT NULL, "; // Добавление системного поля
                    sFields2 = sFields2 + table + "Del, ";

                    // The declarations and the field list in sFields2 are built in the same loop,
                    // so they share one order. The INSERT ... SELECT copies values by position.
                    for (int i = 0; i < columns.Count; i++)
                    {
                        sFields = sFields + columns[i].FieldName + " " + columns[i].FieldType;
                        sFields2 = sFields2 + columns[i].FieldName + " ";

                        if (i != columns.Count - 1)
                        {
                            sFields = sFields + ", ";
                            sFields2 = sFields2 + ", ";
                        }
                    }
                    s = s + sFields + "); ";
                    // Example for Org with Name: "INSERT INTO t1_backup SELECT OrgID, OrgDel, Name
                    // FROM Org; ".
                    s = s + "INSERT INTO t1_backup SELECT " + sFields2 + " FROM " + table + "; ";
                    s = s + "DROP TABLE " + table + "; ";
                    // The recreated table declares the key and the default again, so later inserts
                    // still autoincrement the ID and set the flag to 0.
                    s = s + "CREATE TABLE " + table + "(" + sFields + "); ";
                    s = s + "INSERT INTO " + table + " SELECT " + sFields2 + " FROM t1_backup; ";
                    s = s + "DROP TABLE t1_backup; ";
                    s = s + "COMMIT; ";

                    vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                    vCn.Open();
                    vCmd = new ZenlerixCommandExecute(s, vCn);
                    vCmd.ExecuteNonQuery();
                    vCn.Close();
                }
                catch (Exception ee1)
                {
                    try
                    {
                        vCn.Close();
                    }
                    catch { }
                    MessageBox.Show(ee1.ToString());
                }
            }
        }
        /// <summary>
        /// The same rebuild as DeleteFields. The arguments only fill the prompt, and the new table
        /// declares each field with the type now set in the column list. Stored rows are copied
        /// across by position, keeping their IDs and removal flags.
        /// </summary>
        private void UpdateFields(ArrayList alUpdateFields, ArrayList alUpdateType)
        {
            string smessage = "";
            for (int i = 0; i < alUpdateFields.Count; i++)
            {
                smessage = smessage + alUpdateFields[i].ToString();

                if (i != alUpdateFields.Count - 1)
                {
                    smessage = smessage + ", ";
                }
            }
            DialogResult dialogResult = MessageBox.Show("Изменить тип поля поля: '" + smessage + "'", "Important Question", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                ZenlerixConnectionExecute vCn = null;
                ZenlerixCommandExecute vCmd = null;
                try
                {
                    string sFields = "";
                    string sFields2 = "";

                    string s = "BEGIN TRANSACTION; ";
                    s = s + "CREATE TEMPORARY TABLE t1_backup(";

                    sFields = sFields + table + "ID INTEGER PRIMARY KEY AUTOINCREMENT, "; // Добавление системного поля
                    sFields2 = sFields2 + table + "ID, ";

                    sFields = sFields + table + "Del INTEGER DEFAULT 0 NOT NULL, "; // Добавление системного поля
                    sFields2 = sFields2 + table + "Del, ";

                    for (int i = 0; i < columns.Count; i++)
                    {
                        sFields = sFields + columns[i].FieldName + " " + columns[i].FieldType;
                        sFields2 = sFields2 + columns[i].FieldName + " ";

                        if (i != columns.Count - 1)
                        {
                            sFields = sFields + ", ";
                            sFields2 = sFields2 + ", ";
                        }
                    }
                    s = s + sFields + "); ";
                    s = s + "INSERT INTO t1_backup SELECT " + sFields2 + " FROM " + table + "; ";
                    s = s + "DROP TABLE " + table + "; ";
                    s = s + "CREATE TABLE " + table + "(" + sFields + "); ";
                    s = s + "INSERT INTO " + table + " SELECT " + sFields2 + " FROM t1_backup; ";
                    s = s + "DROP TABLE t1_backup; ";
                    s = s + "COMMIT; ";

                    vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                    vCn.Open();
                    vCmd = new ZenlerixCommandExecute(s, vCn);
                    vCmd.ExecuteNonQuery();
                    vCn.Close();
                }
                catch (Exception ee1)
                {
                    try
                    {
                        vCn.Close();
                    }
                    catch { }
                    MessageBox.Show(ee1.ToString());
                }
            }            
        }

        /// <summary>
        /// Reloads the grid in stages. It checks the settings, builds the parts of the SELECT from
        /// the column list, makes sure the table exists and matches the list, then reads every row
        /// and puts the cursor back on the record it was on. It returns silently when Local_Or_Lan
        /// is -1 or when reading patch_ZB throws. Each stage opens and closes the same connection
        /// object.
        /// </summary>
        public void RefreshDG() 
        {
            if (Setings.Local_Or_Lan == -1)
            {
                return;
            }
            ZenlerixConnectionExecute vCn = null;
            try
            {
                try
                {
                    if (Setings.patch_ZB == null)
                    {
                        MessageBox.Show("Путь к БД не прописан !!!");
                        return;
                    }
                }
                catch 
                { 
                    return; 
                }

                vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);           
                #region Собираем необходимую информацию для выполнения запроса
                    if (table == "" || table == null)
                    {
                        MessageBox.Show("Не задана таблица для контрола !!!");
                        return;
                    }
                    if (columns.Count == 0) 
                    {
                        MessageBox.Show("Нет полей ДатаГрида !!!");
                        return;
                    }
                #endregion

                #region Собираем строку запроса
                // alColumns collects the select expressions. alDirections collects the FROM
                // entries, starting with the main table. wheres collects one join condition per
                // column with a Direction.
                ArrayList alColumns = new ArrayList(); 
                ArrayList alDirections = new ArrayList(); 
                alDirections.Add(table); 
                int AliasCounter = 0;
                ArrayList wheres = new ArrayList();

                for (int i = 0; i < columns.Count; i++)
                {
                    if (columns[i].ShowInDataGrid == true)
                    {
                        if (columns[i] == null || columns[i].FieldName == null)
                        {
                            MessageBox.Show("Нет записи в поле FieldName ДатаГрида !!!");
                            return;
                        }

                        // Направление данных
                        if (columns[i].Direction != null && columns[i].Direction != "") 
                        {
                            // Each column with a Direction gets its own alias, Alias_n_Direction,
                            // so two columns pointing at the same table join it separately.
                            // Example: table Goods, column OrgRef with Direction Org and
                            // DirDataFieldName OrgName. This gives the select item
                            // Alias_1_Org.OrgName, the FROM entry "Org Alias_1_Org" and the
                            // condition Alias_1_Org.OrgID=Goods.OrgRef.
                            AliasCounter++;
                            string alias = "Alias_" + AliasCounter + "_" + columns[i].Direction;
                            alColumns.Add(alias + "." + columns[i].DirDataFieldName);
                            alDirections.Add(columns[i].Direction + " " + alias);

                            wheres.Add(alias + "." + columns[i].Direction + "ID=" + table + "." + columns[i].FieldName);
                        }
                        else
                        {
                            alColumns.Add(table + "." + columns[i].FieldName);
                        }
                    }
                }
                string sColumns = "";
                for (int i = 0; i < alColumns.Count; i++)
                {
                    sColumns = sColumns + alColumns[i].ToString();
                    if (i != alColumns.Count - 1)
                    {
                        sColumns = sColumns + ", ";
                    }
                }
                // Each entry ends in a space before its comma, for example "Goods , Org
                // Alias_1_Org ", which SQL accepts.
                string sDirections = "";
                for (int i = 0; i < alDirections.Count; i++)
                {
                    sDirections = sDirections + alDirections[i].ToString() + " ";
                    if (i != alDirections.Count - 1)
                    {
                        sDirections = sDirections + ", ";
                    }
                }
                // Conditions are wrapped in parentheses and joined with "and" without spaces, as
                // in " WHERE (a=b)and(c=d)". The parentheses keep that valid.
                string sWhere = "";
                if (wheres.Count > 0)
                {
                    sWhere = sWhere + " WHERE ";
                }

                for (int i = 0; i < wheres.Count; i++)
                {
                    sWhere = sWhere + "(" + wheres[i].ToString() + ")";
                    if (i != wheres.Count - 1)
                    {
                        sWhere = sWhere + "and";
                    }
                }

                #endregion

                #region Проверка есть ли таблицы в БД или нет, если нет создаем новую

                // The count from sqlite_master is 0 or 1 and decides between creating the table
                // and reconciling its columns.
                int iTableCount = 0;
                vCn.Open();
                ZenlerixCommandExecute vCmd = new ZenlerixCommandExecute("SELECT COUNT(*) FROM sqlite_master WHERE (type='table')and(tbl_name='"+table+"')", vCn);
                ZenlerixDataReaderExecute vdr = vCmd.ExecuteReader();
                if (vdr.Read())
                {
                    Application.DoEvents();
                    iTableCount = Convert.ToInt32(vdr[0].ToString());
                }
                vCn.Close();

                if (iTableCount == 0) // Если такой таблицы еще нет
                {
                    // Declining to create the table stops the refresh, since the SELECT would fail
                    // on a missing table.
                    if (!CreateTable(false))
                    {
                        return;
                    }
                }

                #endregion
                #region Проверка изменений в структуре таблицы и обновление таблиц
                else
                {
                    ArrayList allDBFields = new ArrayList(); // Здесь будут имена полей из текущей таблицы
                    ArrayList allDBType = new ArrayList(); // Здесь будут типы полей из текущей таблицы

                    vCn.Open();
                    vCmd = new ZenlerixCommandExecute("PRAGMA table_info('" + table + "')", vCn);
                    vdr = vCmd.ExecuteReader();
                    string field = "";

                    while (vdr.Read())
                    {
                        field = vdr["name"].ToString();
                        // The system columns are left out, so they are never offered for adding,
                        // dropping or retyping.
                        if (field != table + "ID" && field != (table + "Del"))
                        {
                            allDBFields.Add(field);
                            allDBType.Add(vdr["type"].ToString());
                        }
                    }
                    vCn.Close();
                    bool bExist = false;
                    ArrayList alAddedFields = new ArrayList(); // Здесь будут имена добавляемых полей
                    ArrayList alAddedFieldsType = new ArrayList();
                    // Ищем добавленные поля в структуру
                    for (int i = 0; i < columns.Count; i++) 
                    {
                        // Names are compared case-insensitively. bExist is reset after each column
                        // so each search starts false. A listed field with no stored counterpart
                        // goes into the add lists with its enum type.
                        for (int j = 0; j < allDBFields.Count; j++)
                        {
                            string dbf = allDBFields[j].ToString().ToUpper();
                            string f = columns[i].FieldName.ToUpper();

                            if (dbf == f)
                            {
                                bExist = true;
                                break;
                            }                            
                        }
                        if (bExist == false)
                        {
                            alAddedFields.Add(columns[i].FieldName);
                            alAddedFieldsType.Add(columns[i].FieldType);
                        }
                        else 
                        {
                            bExist = false;
                        }
                    }
                    if (alAddedFields.Count > 0)
                    {
                        AddedFields(alAddedFields, alAddedFieldsType);
                    }

                    // Ищем удаленные поля в структуре
                    bExist = false;
                    ArrayList alDeletedFields = new ArrayList(); // Здесь будут имена удаляемых полей
                    // The reverse check: stored fields, system ones excluded, that no listed
                    // column names.
                    for (int i = 0; i < allDBFields.Count; i++) 
                    {
                        for (int j = 0; j < columns.Count; j++)
                        {
                            string dbf = allDBFields[i].ToString().ToUpper();
                            string f = columns[j].FieldName.ToUpper();

                            if (dbf == f)
                            {
                                bExist = true;
                                break;
                            }
                        }
                        if (bExist == false)
                        {
                            alDeletedFields.Add(allDBFields[i].ToString());
                        }
                        else
                        {
                            bExist = false;
                        }
                    }
                    if (alDeletedFields.Count > 0)
                    {
                        DeleteFields(alDeletedFields);
                    }

                    // Ищем измененные поля в структуре 
                    bExist = false;
                    ArrayList alUpdateFields = new ArrayList(); // Здесь будут имена изменяемых полей
                    ArrayList alUpdateType = new ArrayList();

                    // A stored field is queued for retyping unless some listed column matches both
                    // its name and its declared type, compared in upper case against the enum
                    // name. Example: a stored "Made TEXT" against a column Made of type DATE is
                    // queued. A stored field with no column of that name lands here too, so a
                    // dropped field raises this prompt as well.
                    for (int i = 0; i < allDBFields.Count; i++)
                    {
                        for (int j = 0; j < columns.Count; j++)
                        {
                            string dbf = allDBFields[i].ToString().ToUpper();
                            string f = columns[j].FieldName.ToUpper();
                            string typedb = allDBType[i].ToString().ToUpper();
                            string type = columns[j].FieldType.ToString().ToUpper();

                            // A column named like the key column is compared as INTEGER, whatever
                            // its enum type.
                            if ((table + "ID").ToUpper() == f)
                            {
                                type = "INTEGER";
                            }

                            if (dbf == f && typedb == type)
                            {
                                bExist = true;
                                break;
                            }
                        }
                        if (bExist == false)
                        {
                            alUpdateFields.Add(allDBFields[i].ToString()); 
                            alUpdateType.Add(allDBType[i].ToString()); 
                        }
                        else
                        {
                            bExist = false;
                        }
                    }
                    if (alUpdateFields.Count > 0)
                    {
                        UpdateFields(alUpdateFields, alUpdateType);
                    }
                }
                #endregion
                
                #region Загружаем данные из БД в DataGridView
                // "0" is the fallback when the grid is empty; no row has that ID.
                string currentID="0"; // Будет хранить индентификатор для той строки на которой стоит сейчас курсор
                if (dG.Rows.Count > 0)
                {
                    // Column 0 is the ID column built by DataGridViewFill. It is read before the
                    // rows are cleared.
                    currentID = dG.CurrentRow.Cells[0].Value.ToString();
                }
                
                // The grid is hidden while rows are added one by one and shown again once the
                // cursor is restored, or by the catch below.
                dG.Visible = false;
                dG.Rows.Clear();

                // Index 1 of the filter combo hides rows whose removal flag is 1, and index 0
                // shows them too. Example with no joins: the filter becomes " WHERE
                // (GoodsDel<>1)".
                if (this.cBDel.SelectedIndex == 1)
                {
                    if (sWhere == "")
                    {
                        sWhere = sWhere + " WHERE (" + table + "Del<>1)";
                    }
                    else
                    {
                        sWhere = sWhere + "and" + "(" + table + "Del<>1)";
                    }
                }

                // The key is selected first under its own name, table+"ID", which the read loop
                // looks up. Example: "SELECT Goods.GoodsID, Goods.Name FROM Goods  WHERE
                // (GoodsDel<>1)".
                String selectCommandStr =
                    "SELECT " + table + "." + table + "ID, " +
                    sColumns +
                    " FROM " +
                    sDirections + sWhere;

                vCn.Open();
                vCmd = new ZenlerixCommandExecute(selectCommandStr, vCn);
                vdr = vCmd.ExecuteReader();

                while (vdr.Read())
                {
                    // Each reader row becomes a new last row of the grid, and its cells are then
                    // filled by grid column name.
                    dG.Rows.Add();
                    if (columns.Count > 0)
                    {
                        for (int i = 0; i < columns.Count; i++)
                        {
                            this.dG.Rows[this.dG.RowCount - 1].Cells[this.table + "ID"].Value = vdr[this.table + "ID"].ToString();

                            if (columns[i].ShowInDataGrid == true)
                            {
                                string fieldName = "";
                                // Columns with a Direction are read from the reader by the joined
                                // field's bare name but written to the grid column named by
                                // FieldName.
                                if (columns[i].Direction != null && columns[i].Direction != "")
                                {
                                    fieldName = columns[i].DirDataFieldName;
                                }
                                else
                                {
                                    fieldName = columns[i].FieldName;
                                }
                                string valueSrt = vdr[fieldName].ToString();
                                // DATE values pass through the date conversion in Setings before
                                // display. Other types are shown as the reader's string.
                                if (columns[i].FieldType.ToString() == "DATE")
                                {
                                    valueSrt = Setings.DateToZenlerixDate(valueSrt);
                                }
                                this.dG.Rows[this.dG.RowCount - 1].Cells[columns[i].FieldName].Value = valueSrt;
                            }
                        }
                    }
                }
                vCn.Close();

                for (int t = 0; t < dG.RowCount; t++) // Устанавливаем курсор в DG на запись, если это возможно
                {
                    // Ищем нужную запись
                    if (this.dG[0, t].FormattedValue.ToString() == currentID.Trim())
                    {
                        this.dG.CurrentCell = this.dG[0, t];
                    }
                }
                dG.Visible = true;
                #endregion
            }
            catch (Exception ec)
            {
                try
                {
                    vCn.Close();
                }
                catch { }
                dG.Visible = true;
                MessageBox.Show(ec.Message);
            }
        }
        private void bRefresh_Click(object sender, EventArgs e)
        {
            RefreshDG();
        }

        /// <summary>
        /// Scans rows from the top in the current cell's column and moves to the first row whose
        /// displayed text contains the trimmed search text. The match is case-sensitive, and an
        /// empty search text matches the first row. Since each search starts at row 0, repeating it
        /// finds the same row.
        /// </summary>
        private void Search()
        {
            try
            {
                for (int t = 0; t < dG.RowCount; t++) 
                {
                    if (this.dG[this.dG.CurrentCell.ColumnIndex, t].FormattedValue.ToString().Contains(tBSearch.Text.Trim()))
                    {
                        this.dG.CurrentCell = this.dG[this.dG.CurrentCell.ColumnIndex, t];
                        this.dG.Focus();
                        return;
                    }
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
            }
        }
        private void bSearch_Click(object sender, EventArgs e)
        {
            this.Search();
        }
        private void tBSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the search box runs the search.
            if (e.KeyChar == (char)Keys.Enter)
            {
                Search();
            }
        }
        
        /// <summary>
        /// Это свойство должна быть прописана, перед нажатием кнопки редактирвоания записи.
        /// Пример this.FormEdit = "это ссылка на вашу форму редактирования записи в словаре";
        /// </summary>
        public Form FormEdit;
        /// <summary>
        /// Opens FormEdit modally with Tag set to {table, ID of the current row}. The edit form
        /// reports a save by setting its Tag to the string "Saved". A Tag still holding the array
        /// prints as "System.String[]" and skips the reload. Afterwards the cursor goes back to the
        /// edited row's ID if it is still shown. With no rows nothing happens, and without FormEdit
        /// a usage message is shown.
        /// </summary>
        private void Edit()
        {
            try
            {
                if (FormEdit != null)
                {
                    if (dG.Rows.Count == 0)
                    {
                        return;
                    }
                    string currentID = this.dG.CurrentRow.Cells[0].Value.ToString();

                    FormEdit.Tag = new string[] { table, this.dG.CurrentRow.Cells[table + "ID"].Value.ToString() };
                    FormEdit.ShowDialog();
                    if (FormEdit.Tag.ToString() == "Saved")
                    {
                        RefreshDG();
                    }
                    for (int t = 0; t < dG.RowCount; t++) // Устанавливаем курсор в DG на редактированную запись, если это возможно
                    {
                        // Ищем нужную запись
                        if (this.dG[0, t].FormattedValue.ToString() == currentID.Trim())
                        {
                            this.dG.CurrentCell = this.dG[0, t];
                            break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Вы забыли прописать Справочник !!! \n Например: \n DirOrg dirOrg = new DorOrg(); \n this.ucTextBoxButton1.FormEdit = dirOrg; \n dirOrg.ucDir_DataGridView1.UCtextBoxButton = ucTextBoxButton1;");
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
            }
        }
        private void bEdit_Click(object sender, EventArgs e)
        {
            this.Edit();
        }

        /// <summary>
        /// Opens FormEdit with "0" in place of a row ID. The grid reloads only if the form reports
        /// "Saved", and the cursor then moves to the last row whether or not anything was saved.
        /// </summary>
        private void New()
        {
            try
            {
                if (FormEdit != null)
                {
                    FormEdit.Tag = new string[] { table, "0" };
                    FormEdit.ShowDialog();
                    if (FormEdit.Tag.ToString() == "Saved")
                    {
                        RefreshDG();
                    }
                    if (dG.Rows.Count > 0)
                    {
                        this.dG.CurrentCell = this.dG[0, dG.RowCount - 1];
                    }
                }
                else
                {
                    MessageBox.Show("Вы забыли прописать Справочник !!! \n Например: \n DirOrg dirOrg = new DorOrg(); \n this.ucTextBoxButton1.FormEdit = dirOrg; \n dirOrg.ucDir_DataGridView1.UCtextBoxButton = ucTextBoxButton1;");
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
            }
        }
        private void bNew_Click(object sender, EventArgs e)
        {
            New();
        }

        /// <summary>
        /// Marks a record as removed rather than deleting it. After the user confirms, it sets the
        /// table+"Del" flag to 1 for the current row's ID from grid column 0, then takes the row
        /// out of the grid without reloading. The record stays in the table and shows again when
        /// the filter combo is set to index 0. Example: table Org, ID 7 gives "UPDATE 'Org' SET
        /// OrgDel=1 WHERE OrgID=7".
        /// </summary>
        private void Del()
        {
            if (columns.Count == 0)
            {
                return;
            }
            if (dG.Rows.Count == 0)
            {
                return;
            }
            DialogResult dialogResult = MessageBox.Show("To mark on removal the selected record ???", "Zenlerix", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                ZenlerixConnectionExecute vCn = null;
                try
                {                    
                    string commandstr = "UPDATE '" + table + "' SET " + table + "Del=1 WHERE " + table + "ID=" + this.dG.CurrentRow.Cells[0].Value.ToString();
                    vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                    vCn.Open();
                    ZenlerixCommandExecute vCmd = new ZenlerixCommandExecute(commandstr, vCn);
                    vCmd.ExecuteNonQuery();
                    vCn.Close();
                    this.dG.Rows.Remove(this.dG.CurrentRow);
                    MessageBox.Show("Record is marked on removal.");
                }
                catch (Exception ee1)
                {
                    try
                    {
                        vCn.Close();
                    }
                    catch { }
                    MessageBox.Show(ee1.ToString());
                }
                // This repaints the control; it does not reload the data.
                this.Refresh();
            }
        }
        private void bDel_Click(object sender, EventArgs e)
        {
            Del();
        }

        /// <summary>
        /// A shared KeyDown handler for the toolbar, status bar and grid, so the shortcuts work
        /// from any of them. F3 jumps to the search box, Enter picks or edits, Escape closes the
        /// host form, F2 edits, F5 reloads, F6 or Insert adds, and F8 or Delete marks the record
        /// removed.
        /// </summary>
        private void toolStrip1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                this.tBSearch.Focus();
                e.SuppressKeyPress = true; // Запрет на звук "ДЗЫНЬ!" при нажатии (Enter, либо Ctrl и Enter, либо Alt и Enter)                
            }
            if (e.KeyCode == Keys.Return)
            {
                Vibor_Or_Edit();
                e.SuppressKeyPress = true; // Запрет на звук "ДЗЫНЬ!" при нажатии (Enter, либо Ctrl и Enter, либо Alt и Enter)                
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.frm.Close();
                e.SuppressKeyPress = true; // Запрет на звук "ДЗЫНЬ!" при нажатии (Enter, либо Ctrl и Enter, либо Alt и Enter)                
            }
            if (e.KeyCode == Keys.F2)
            {
                Edit();
            }
            if (e.KeyCode == Keys.F5)
            {
                RefreshDG();
            }
            if (e.KeyCode == Keys.F6 || e.KeyCode == Keys.Insert)
            {
                New();
            }
            if (e.KeyCode == Keys.F8 || e.KeyCode == Keys.Delete)
            {
                Del();
            }
        }
        /// <summary>
        /// Pick mode applies when the host form's Tag is a string array whose first item is
        /// "Vibor": item 1 names the table and item 2 the field to return. The field is read for
        /// the current row's ID, then the array is rewritten in place to {ID, value, item 2} and
        /// the form closes, so the caller reads the result from Tag. Example:
        /// {"Vibor","Org","Name"} on row 5 runs "SELECT Name FROM Org WHERE OrgID=5". A null Tag
        /// opens the editor instead, and a Tag of another type fails the cast and is reported.
        /// </summary>
        private void Vibor_Or_Edit()
        {
            try
            {
                string[] pp = (string[])frm.Tag;
                if (pp != null && pp[0] == "Vibor")
                {
                    string valueStr = "";
                    ZenlerixConnectionExecute vCn = null;
                    try
                    {
                        string commandstr = "SELECT " + pp[2] + " FROM " + pp[1] + " WHERE " + pp[1] + "ID=" + this.dG.CurrentRow.Cells[pp[1] + "ID"].Value.ToString();
                        vCn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                        vCn.Open();
                        ZenlerixCommandExecute vCmd = new ZenlerixCommandExecute(commandstr, vCn);
                        ZenlerixDataReaderExecute vdr = vCmd.ExecuteReader();
                        if (vdr.Read())
                        {
                            valueStr = vdr[0].ToString();
                        }
                        vCn.Close();
                    }
                    catch (Exception ec)
                    {
                        try
                        {
                            vCn.Close();
                        }
                        catch { }
                        MessageBox.Show(ec.ToString());
                    }
                    // If the read failed, valueStr stays empty and the form still closes with the
                    // ID.
                    pp[0] = this.dG.CurrentRow.Cells[pp[1] + "ID"].Value.ToString();
                    pp[1] = valueStr;
                    frm.Tag = pp;
                    frm.Close();
                }
                else
                {
                    Edit();
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.ToString());
            }
        }

        private void dG_DoubleClick(object sender, EventArgs e)
        {
            Vibor_Or_Edit();
        }

        private void cBDel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Обновляем справочник только после того, как сработало событие UCDir_DataGridViewDB_Load
            if (b_RefreshDG)
            {
                RefreshDG();
            }
        }

        /// <summary>
        /// Stays false until Load finishes its first refresh, so combo changes before that point do
        /// not reload.
        /// </summary>
        private bool b_RefreshDG = false;
        public TextBoxButtonTh UCtextBoxButton;
    }
}
