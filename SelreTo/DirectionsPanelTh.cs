/*
 * Edits one row of a database table on the hosting form: the form's Tag supplies the table name
 * and the row key, and the key "0" means a new row. On load the panel clears the form's bound
 * controls, records each control's column and kind in three parallel lists and, for an existing
 * row, reads the row back into the controls and then looks up display text for each lookup
 * control. On Save the lists are rebuilt from the current control values and turned into an INSERT
 * or an UPDATE. UCFrm must be set before the control loads, because every method reads it.
 */
using System;
using System.Text;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using SelreTo.Zenlerix;

namespace SelreTo
{
    /// <summary>
    /// Обслуживает Справочники
    /// </summary>
    public partial class DirectionsPanelTh : UserControl
    {
        public DirectionsPanelTh()
        {
            InitializeComponent();
        }
        
       
        /// <summary>
        /// Hosting form. Its Tag carries the table name and key in, and "Closed" or "Saved" back
        /// out; its direct child controls are the fields that get loaded and saved.
        /// </summary>
        private Form frm;
        /// <summary>
        /// Форма в которую включен данный контрол
        /// </summary> 
        public Form UCFrm
        {
            get{return frm;}
            set{frm = value;}
        }

        /// <summary>
        /// Three lists filled in step by ControlsRead: the same index in each describes one
        /// control, as its kind ("TEXT", "DATE" or "INTEGER"), its column name and its current
        /// value.
        /// </summary>
        private ArrayList ALControlType;
        private ArrayList ALControlDataField;
        private ArrayList ALControlValue;

        /// <summary>
        /// Index 0 is the table name and index 1 is the row key as text. The key column is the
        /// table name plus "ID", so table "City" uses column "CityID".
        /// </summary>
        private string[] param = new string[2];

        /// <summary>
        /// Приводит значение ключа к целочисленному литералу SQL
        /// </summary>
        private static string IntegerLiteral(object value)
        {
            // NumberStyles.Integer allows surrounding white space and a leading sign, so " 42 "
            // gives "42" and "-7" gives "-7". A null value throws NullReferenceException,
            // non-numeric text throws FormatException and a number outside the long range throws
            // OverflowException; callers catch all of these and show them.
            long number = long.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            return number.ToString(CultureInfo.InvariantCulture);
        }

        private void UCDir_Panel_Load(object sender, EventArgs e)
        {
                        
            // Without a hosting form there is nothing to bind to, so the panel only warns and
            // leaves every control untouched.
            if (frm == null) 
            {
                MessageBox.Show("Заполните свойство Properties.UCFrm !!!");
                return;
            }
            // A form with no Tag gets no loading at all: the controls are not cleared, and param
            // keeps its two null entries.
            if (frm.Tag == null) return;
            // The cast throws InvalidCastException if Tag holds anything other than a string
            // array, and Load does not catch it.
            param = (string[])frm.Tag;
            // Tag now marks the form state: "Closed" after load, and a successful save sets "Saved".
            frm.Tag = "Closed";

            
            //----Очищаем текст в контролах----
            ControlsRead(true);

            //ID > 0 загружаем данные
            if(param[1] != "0")
            {//если ID > 0 то находим DataSet        
                ZenlerixConnectionExecute Conn = null;//объявляем коннект
                try
                {          
                    //выбираем все поля которые указаны в контроллах
                    string selectPole = "";
                    // Joins the columns gathered by ControlsRead. For an existing row the key
                    // column is among them, so ["CityID", "CityName"] gives "CityID, CityName".
                    for (int i = 0; i < ALControlDataField.Count; i++)
                    {
                        selectPole += ALControlDataField[i].ToString();
                        if (i != ALControlDataField.Count -1) selectPole += ", ";
                    }

                    // With param {"City", "5"} this gives "SELECT CityID, CityName FROM City WHERE
                    // CityID=5".
                    string sqlStrUC = "SELECT " + selectPole + " FROM " + param[0] + " WHERE " + param[0] + "ID=" + IntegerLiteral(param[1]);

                    Conn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);//имя сервера
                    //открываем коннект
                    Conn.Open();
                    ZenlerixCommandExecute cmd = new ZenlerixCommandExecute(sqlStrUC, Conn);

                    ZenlerixDataReaderExecute dr = cmd.ExecuteReader();
                    // Only the first row is used. When no row matches, the controls stay as
                    // ControlsRead cleared them and no error is shown.
                    if (dr.Read())
                    {                            
                        //перепаковуем                   
                        foreach (Control c in frm.Controls)
                        {
                            // Controls are matched by exact runtime type name, so a subclass of
                            // one of these controls is skipped. Each column is read by the
                            // control's own UCDataField, so a field missing from the result set
                            // throws and ends the load in the catch.
                            if (c.GetType().FullName == "SelreTo.TextBoxTh")
                            {
                                TextBoxTh tb = c as TextBoxTh;
                                tb.UCDirPanel = this;
                                tb.textBox1.Text = dr[tb.UCDataField].ToString();
                            }

                            if (c.GetType().FullName == "SelreTo.DateTimePickerTh")
                            {
                                DateTimePickerTh tb = c as DateTimePickerTh;
                                tb.UCDirPanel = this;
                                //показываем текущую дату
                                string date = dr[tb.UCDataField].ToString();
                                // An empty or single-space value keeps the picker at the current
                                // time that ControlsRead set. Any other text must be readable by
                                // Convert.ToDateTime, or the load ends in the catch.
                                if (date != "" && date != " " && date != null)
                                    tb.dateTimePicker1.Value = Convert.ToDateTime(dr[tb.UCDataField].ToString());
                            }

                            if (c.GetType().FullName == "SelreTo.TextBoxButtonTh")
                            {
                                TextBoxButtonTh tb = c as TextBoxButtonTh;
                                tb.UCDirPanel = this;
                                // A lookup control keeps the stored key in Tag, not in its text.
                                // ControlsRead saves Tag, and the second pass below turns the key
                                // into display text.
                                tb.textBox1.Tag = dr[tb.UCDataField].ToString();
                            }
                        }
                    }
                    // The connection is closed and opened again before the lookup queries. The
                    // first reader is never closed explicitly, so each lookup reader runs on the
                    // reopened connection.
                    Conn.Close();
                    //заполем контролы которые зависят от других справочников
                    Conn.Open();
                    // Runs one query per lookup control that holds a key, each against the table
                    // named by that control's UCDirection.
                    foreach (Control c in frm.Controls)
                        if (c.GetType().FullName == "SelreTo.TextBoxButtonTh")
                        {
                            TextBoxButtonTh tb = c as TextBoxButtonTh;
                            // A NULL lookup column leaves the control empty.
                            if (Convert.ToString(tb.textBox1.Tag).Trim() == "")
                                continue;
                            // E.g. UCDirection "Country", UCDirDataFieldName "CountryName", Tag
                            // "3": "SELECT CountryName FROM Country WHERE CountryID=3". A Tag that
                            // is not an integer ends the whole pass in the catch below.
                            string sqlStrUC_Z = "SELECT " + tb.UCDirDataFieldName + " FROM " +
                            tb.UCDirection + " WHERE " + tb.UCDirection + "ID=" + IntegerLiteral(tb.textBox1.Tag);

                            cmd = new ZenlerixCommandExecute(sqlStrUC_Z, Conn);                        
                            dr = cmd.ExecuteReader();
                            if (dr.Read())
                            {
                                tb.textBox1.Text = dr[tb.UCDirDataFieldName].ToString();
                            }
                        }
                    Conn.Close();
                }
                catch (System.Exception ex)
                {
                    //ошибка типа Connection must be valid and open
                    try { Conn.Close(); }
                    catch { }
                    // Conn is still null when the error happens before the connection is built.
                    // The Close call then throws, and the empty inner catch swallows that, so the
                    // original error is still shown.
                    MessageBox.Show(ex.ToString());
                }
            }//если ID > 0 то закончили

            
        }

        /// <summary>
        /// читаем данные в контролах
        /// </summary>
        /// <param name="ClearControlsValue">очищать или нет</param>
        private void ControlsRead(bool ClearControlsValue)
        {
            // Fresh lists on every call, so a save always works on the values the controls hold
            // right now and not on those read at load time.
            ALControlType = new ArrayList();
            ALControlDataField = new ArrayList();
            ALControlValue = new ArrayList();

            // Only direct children of the form are seen; bound controls inside panels or group
            // boxes are neither cleared nor saved.
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().FullName == "SelreTo.TextBoxTh")
                {
                    TextBoxTh tb = c as TextBoxTh;
                    tb.UCDirPanel = this;
                    if (ClearControlsValue)
                    {
                        tb.textBox1.Text = "";
                        tb.textBox1.Tag = null;
                    }
                    // The key column is made read-only. This match is case-sensitive for plain
                    // text boxes, while the date and lookup controls below compare in upper case.
                    if (param[0] + "ID" == tb.UCDataField)
                    {
                        tb.textBox1.ReadOnly = true;
                    }

                
                    //чтоб под собой не перетереть ставим условие
                    if (param[1] != "0" || param[0] + "ID" != tb.UCDataField)
                    {
                        // For a new row (key "0") the key column is left out of the lists. For an
                        // existing row it is kept, so the SELECT in Load reads it back; InsertDB
                        // and UpdateDB skip it by name either way.
                        ALControlType.Add("TEXT");
                        ALControlDataField.Add(tb.UCDataField);
                        ALControlValue.Add(tb.textBox1.Text);
                    }
                }

                if (c.GetType().FullName == "SelreTo.DateTimePickerTh")
                {
                    DateTimePickerTh tb = c as DateTimePickerTh;
                    tb.UCDirPanel = this;
                    if (ClearControlsValue)
                    {
                        // Clearing a picker means setting it to the current time, so an unset date
                        // is saved as "now".
                        tb.dateTimePicker1.Value = DateTime.Now;
                        tb.dateTimePicker1.Tag = null;
                    }
                    if ((param[0] + "ID").ToUpper() == tb.UCDataField.ToUpper())
                    {
                        tb.dateTimePicker1.Enabled = false;
                    }

                   
                    //чтоб под собой не перетереть ставим условие
                    if (param[1] != "0" || param[0] + "ID" != tb.UCDataField)
                    {
                        ALControlType.Add("DATE");
                        ALControlDataField.Add(tb.UCDataField);
                        // The stored value has already been passed through
                        // Setings.DateToZenlerixDate.
                        ALControlValue.Add(
                        Setings.DateToZenlerixDate(tb.dateTimePicker1.Value.ToString()));
                    }
                }

                if (c.GetType().FullName == "SelreTo.TextBoxButtonTh")
                {
                    TextBoxButtonTh tb = c as TextBoxButtonTh;
                    tb.UCDirPanel = this;
                    if (ClearControlsValue)
                    {
                        tb.textBox1.Text = "";
                        tb.textBox1.Tag = null;
                    }
                    if ((param[0] + "ID").ToUpper() == tb.UCDataField.ToUpper())
                    {
                        tb.textBox1.ReadOnly = true;
                    }

                    //чтоб под собой не перетереть ставим условие
                    if (param[1] != "0" || (param[0] + "ID").ToUpper() != tb.UCDataField.ToUpper())
                    {
                        ALControlType.Add("INTEGER");
                        ALControlDataField.Add(tb.UCDataField);
                        // A lookup control with no selection has a null Tag, so a null value goes
                        // in the list. IntegerLiteral then throws on it at save time, and the save
                        // ends in its catch.
                        if (tb.textBox1.Tag != null)
                        {
                            ALControlValue.Add(tb.textBox1.Tag.ToString());
                        }
                        else
                        {
                            ALControlValue.Add(null);
                        }
                    }
                }
            }
        }
        
        
        //Сохраняем данные контрола в БД
        private void InsertDB()
        {
            ZenlerixConnectionExecute Conn = null;//объявляем коннект
            try
            {
                
                //объявляем пераметры
                int Param = 0;
                // Parameter slots are used from index 1 up to Param, and index 0 stays empty, so
                // one statement can bind at most 998 text fields.
                ZenlerixParameterExecute[] parameter = new ZenlerixParameterExecute[999];
                //объявляем массив параметров
                string[] strPar = new string[999];

                //пишем поля и значения
                string selectPole = "";
                string selectValue = "";
                for (int i = 0; i < ALControlDataField.Count; i++)
                {
                    // The key column is never written. Its control is already read-only.
                    if (ALControlDataField[i].ToString().ToUpper() != (param[0] + "ID").ToUpper())
                    {
                        selectPole += ALControlDataField[i].ToString();

                        if (ALControlType[i].ToString() == "TEXT")
                        {
                            // Text goes in as a named parameter "@" plus the column name, with its
                            // value bound after the command is built. Dates and keys are written
                            // into the SQL as literals.
                            selectValue = selectValue + "@" + ALControlDataField[i].ToString();
                            Param = Param + 1;
                            parameter[Param] = new ZenlerixParameterExecute("@" + ALControlDataField[i].ToString(), System.Data.DbType.String);
                            strPar[Param] = ALControlValue[i].ToString();
                        }
                        else if (ALControlType[i].ToString() == "DATE")
                        {
                            // The date goes into the SQL in single quotes as the text returned by
                            // Setings.DateToZenlerixDate.
                            selectValue = selectValue + "'" + Setings.DateToZenlerixDate(ALControlValue[i].ToString()) + "'";
                        }
                        else if (ALControlType[i].ToString() == "INTEGER")
                        {
                            selectValue += IntegerLiteral(ALControlValue[i]);
                        }

                        // The separator is decided by position in the full list, including the
                        // skipped key column.
                        if (i != ALControlDataField.Count - 1)
                        {
                            selectPole += ", ";
                            selectValue += ", ";
                        }
                    }
                }

                // E.g. table "City" with Name (TEXT) and CountryID (INTEGER, Tag "3") gives
                // "INSERT INTO City (Name, CountryID)values(@Name, 3)".
                string sqlStrUC = "INSERT INTO " + param[0] + " (" + selectPole + ")" + "values" + "(" + selectValue + ")";

                Conn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);//имя сервера
                //открываем коннект
                Conn.Open();

                ZenlerixCommandExecute cmd = new ZenlerixCommandExecute(sqlStrUC, Conn);
                
                //заполняем параметры
                for (int i = 1; i <= Param; i++)
                {
                    // Parameters are added in the order they were created, each value as UTF-16
                    // (Encoding.Unicode) bytes.
                    cmd.ParametersAdd(parameter[i], System.Text.Encoding.Unicode.GetBytes(strPar[i]));
                }

                cmd.ExecuteNonQuery();
                Conn.Close();
                 
                //закрываем форму
                MessageBox.Show("Данные сохранены !!!");
                // The form closes, marked saved, only after the command succeeds. On failure the
                // catch shows the error and the form stays open.
                frm.Tag = "Saved";
                frm.Close();

            }
            catch (System.Exception ex)
            {
                //ошибка типа Connection must be valid and open
                try { Conn.Close(); }
                catch { }
                MessageBox.Show(ex.ToString());
            }
        }

        //Изменяем данные контрола в БД
        private void UpdateDB()
        {
            ZenlerixConnectionExecute Conn = null;//объявляем коннект
            try
            {
                //объявляем пераметры
                int Param = 0;
                ZenlerixParameterExecute[] parameter = new ZenlerixParameterExecute[999];
                //объявляем массив параметров
                string[] strPar = new string[999];

                //пишем поля и значения
                string selectPole = "";
                string selectValue = "";
                // Collects one "column=value" pair per written column, so the separators can be
                // added afterwards without depending on where the key column falls in the list.
                ArrayList s = new ArrayList();

                for (int i = 0; i < ALControlDataField.Count; i++)
                {
                    if (ALControlDataField[i].ToString().ToUpper() != (param[0] + "ID").ToUpper())
                    {
                        if (ALControlType[i].ToString() == "TEXT")
                        {
                            // selectValue is overwritten for each column, not appended, because
                            // each value goes into its own pair in s.
                            selectValue = "@" + ALControlDataField[i].ToString();
                            Param = Param + 1;
                            parameter[Param] = new ZenlerixParameterExecute("@" + ALControlDataField[i].ToString(), System.Data.DbType.String);
                            strPar[Param] = ALControlValue[i].ToString();
                        }
                        else if (ALControlType[i].ToString() == "DATE")
                        {
                            selectValue =  "'" + Setings.DateToZenlerixDate(ALControlValue[i].ToString()) + "'";
                        }
                        else if (ALControlType[i].ToString() == "INTEGER")
                        {
                            selectValue = IntegerLiteral(ALControlValue[i]);
                        }
                        
                        // E.g. "Name=@Name", "CountryID=3" or "Born='…'" with the converted date.
                        s.Add(ALControlDataField[i].ToString() + "=" + selectValue);
                    }
                }

                for (int i = 0; i < s.Count; i++)
                {
                    selectPole += s[i].ToString();
                    if (i != s.Count - 1) selectPole += ", ";
                }


                // With table "City", key "5" and the pairs above, this gives "UPDATE City SET
                // Name=@Name, CountryID=3 WHERE CityID=5".
                string sqlStrUC = "UPDATE " + param[0] + " SET " + selectPole + " WHERE " + param[0] + "ID=" + IntegerLiteral(param[1]);

                Conn = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);//имя сервера
                //открываем коннект
                Conn.Open();
                ZenlerixCommandExecute cmd = new ZenlerixCommandExecute(sqlStrUC, Conn);
                
                //заполняем параметры
                for (int i = 1; i <= Param; i++)
                {
                    cmd.ParametersAdd(parameter[i], System.Text.Encoding.Unicode.GetBytes(strPar[i]));
                }

                cmd.ExecuteNonQuery();
                Conn.Close();
                
                //закрываем форму
                MessageBox.Show("Данные сохранены !!!");
                frm.Tag = "Saved";
                frm.Close();
            }
            catch (System.Exception ex)
            {
                //ошибка типа Connection must be valid and open
                try { Conn.Close(); }
                catch { }
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// A save reads the controls again without clearing them, then takes the path chosen by the
        /// key the form passed in: "0" inserts a new row, and any other key updates that row.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            ControlsRead(false);            
            if (param[1] == "0")
                InsertDB();
            else
                UpdateDB();
        }

    }
}
