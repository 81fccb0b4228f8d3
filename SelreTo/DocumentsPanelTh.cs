/*
 * Binds a host form's input controls to a database record and to an RTF document template. The
 * panel scans the form's TextBoxTh, DateTimePickerTh and TextBoxButtonTh children into parallel
 * lists. On load it reads each control's placeholder symbol from DocSys and the template from
 * DocSysDocuments, and for an existing record it also reads the field values and lookup texts.
 * "Save Design" writes the control-to-symbol map and the template back inside a transaction. "Save
 * and Show" fills every "[[[symbol]]]" in a read-only copy of the template, shows it, then inserts
 * or updates the record. The form's Tag brings in a string array with the table name and record
 * id, and the panel later replaces it with a status string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using SelreTo.Zenlerix;

namespace SelreTo
{
    /// <summary>
    /// UCFrm must be set before the Load event fires. Every method here works only on that form's
    /// direct child controls, not on controls nested inside containers.
    /// </summary>
    public class DocumentsPanelTh : UserControl
    {
        Form frm;
        /// <summary>
        /// The five lists are parallel: ControlsRead fills them together, and InsertDB and UpdateDB
        /// read them by the same index i.
        /// </summary>
        ArrayList ALControlName;     //Колекция с именами контролов
        ArrayList ALControlType;     //Колекция с типами контролов
        ArrayList ALControlSS;       //Колекция со специсимволами контролов
        ArrayList ALControlDataField;//Колекция со свойством контрола DataField (наименованиеполя в таблице DB)
        ArrayList ALControlValue;    //Колекция с актуалными значениями контрола в формата БД

        /// <summary>
        /// Filled from DocSysDocuments on load and stored back as ASCII bytes by CreateTableDocSys;
        /// bSave_Click refuses to run while it is empty.
        /// </summary>
        public string Rtf = "";      //Переменная для хранения текущего документа

        /// <summary>
        /// Replaced by the string array taken from frm.Tag on load; index 0 is the table name and
        /// index 1 the record id, where "0" means a new record.
        /// </summary>
        private string[] param = new string[3];    //Массив со служебными параметрами формы и передачами параметров с панели DataGridView

        public DocumentsPanelTh()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Стстема свойств UCDocPanel
        /// </summary>
        public Form UCFrm
        {
            get { return frm; }
            // When this is still null at load time, the panel shows a message and does nothing
            // else.
            set { frm = value; }
        }
  
        /// <summary>
        /// Собираем все контроли на форме и записываем в колекции
        /// </summary>
        /// <param name="ClearControlsValue">Очитска полей (форма раздельно FILL или для Документа SYSTEM)</param>
        private void ControlsRead(bool ClearControlsValue)
        {
            //Инициализация колекций
            ALControlName     = new ArrayList();
            // Each call recreates all lists, so nothing from an earlier scan survives; the new
            // entries describe the controls as they are at this moment.
            ALControlType     = new ArrayList();
            ALControlSS       = new ArrayList();
            ALControlDataField= new ArrayList();
            ALControlValue     = new ArrayList();

            //Сканируем (читаем) контрол основной формы
            foreach (Control o in frm.Controls)
            {
                //----------------------------------------------------------
                //Читем значения Контлоа TextBoxTh в массивы
                if (o.GetType().FullName == "SelreTo.TextBoxTh" )
                {
                    // Controls are recognised by their exact type name, so a class derived from
                    // these three is not picked up.
                    TextBoxTh textbox = o as TextBoxTh;


                     
                    // Gives the control a reference back to this panel.
                    textbox.UCDocPanel = this;

                    //Присвоение пустот КОНТРОЛУ
                    if (ClearControlsValue == true)
                    {
                        // Clearing empties both the text and the Tag, because for lookup controls
                        // the Tag holds the chosen id.
                        textbox.textBox1.Text = "";
                        textbox.textBox1.Tag = null;
                    }

                    //Выявляем первичный ключ и запрещают его редактирование
                    if ((this.param[0] + "ID").ToUpper() == textbox.UCDataField.ToUpper())
                    {
                        // The key field is the table name plus "ID", compared without case: for
                        // param[0] "Client", a data field "ClientId" matches "CLIENTID".
                        textbox.textBox1.ReadOnly = true;
                    }

                    //Формируем массивы со значениями контроллов для последующей записи в таблице
                    if (this.param[1] == "0" && (this.param[0] + "ID").ToUpper() == textbox.UCDataField.ToUpper())
                    {
                        //Ничего не добавляем
                    }
                    else
                    {
                        // For a new record (param[1] "0") the key field is left out of the lists;
                        // for an existing one it is kept, and InsertDB and UpdateDB skip it
                        // themselves.
                        ALControlName.Add(o.Name);
                        ALControlType.Add("TEXT");
                        // The control's Tag holds its placeholder symbol and must not be null
                        // here, or ToString throws; an empty symbol is accepted now and reported
                        // by CreateTableDocSys.
                        ALControlSS.Add(o.Tag.ToString());
                        ALControlDataField.Add(textbox.UCDataField);
                        ALControlValue.Add(textbox.textBox1.Text);
                    }
                }

                                //----------------------------------------------------------
                //Читем значения Контлоа DateTimePickerTh в массивы
                if (o.GetType().FullName == "SelreTo.DateTimePickerTh")
                {
                    DateTimePickerTh datetimepicker = o as DateTimePickerTh;

                    datetimepicker.UCDocPanel = this;

                    //Присвоение пустот КОНТРОЛУ
                    if (ClearControlsValue == true)
                    {
                        // A DateTimePicker cannot be empty, so clearing sets it to the current
                        // date and time.
                        datetimepicker.dateTimePicker1.Value = DateTime.Now;
                        datetimepicker.dateTimePicker1.Tag = null;
                    }

                    //Выявляем первичный ключ и запрещают его редактирование
                    if ((this.param[0] + "ID").ToUpper() == datetimepicker.UCDataField.ToUpper())
                    {
                        // The picker has no read-only mode, so the key field is disabled instead.
                        datetimepicker.dateTimePicker1.Enabled = false;
                    }


                    //Формируем массивы со значениями контроллов для последующей записи в таблице
                    if (this.param[1] == "0" && (this.param[0] + "ID").ToUpper() == datetimepicker.UCDataField.ToUpper())
                    {
                        //Ничего не добавляем
                    }
                    else
                    {
                        ALControlName.Add(o.Name);
                        ALControlType.Add("DATE");
                        ALControlSS.Add(o.Tag.ToString());
                        ALControlDataField.Add(datetimepicker.UCDataField);

                        try
                        {
                            // The value is stored already converted by Setings.DateToZenlerixDate
                            // from the picker's culture-formatted string.
                            ALControlValue.Add(Setings.DateToZenlerixDate(datetimepicker.dateTimePicker1.Value.ToString()));
                        }
                        catch
                        {
                            ;
                        }
                    }
                }



                //----------------------------------------------------------
                //Читем значения Контлоа TextBoxButtonTh в массивы
                if (o.GetType().FullName == "SelreTo.TextBoxButtonTh")
                {
                    TextBoxButtonTh textboxbutton = o as TextBoxButtonTh;

                    textboxbutton.UCDocPanel = this;

                    //Присвоение пустот КОНТРОЛУ
                    if (ClearControlsValue == true)
                    {
                        textboxbutton.textBox1.Text = "";
                        textboxbutton.textBox1.Tag = null;
                    }

                    //Выявляем первичный ключ и запрещают его редактирование
                    if ((this.param[0] + "ID").ToUpper() == textboxbutton.UCDataField.ToUpper())
                    {
                        textboxbutton.textBox1.ReadOnly = true;
                    }

                    //Формируем массивы со значениями контроллов для последующей записи в таблице
                    if (this.param[1] == "0" && (this.param[0] + "ID").ToUpper() == textboxbutton.UCDataField.ToUpper())
                    {
                        //Ничего не добавляем
                    }
                    else
                    {
                        ALControlName.Add(o.Name);
                        // The stored value is the Tag, the id of the chosen lookup record, not the
                        // displayed text; null when nothing was chosen.
                        ALControlType.Add("INTEGER");
                        ALControlSS.Add(o.Tag.ToString());
                        ALControlDataField.Add(textboxbutton.UCDataField);

                        if (textboxbutton.textBox1.Tag != null)
                        {
                            ALControlValue.Add(textboxbutton.textBox1.Tag.ToString());
                        }
                        else
                        {
                            ALControlValue.Add(null);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Создание таблицы DocSys (запись в таблице) 
        /// SQL запрос для создания таблицы в БД
        /// </summary>
        private void CreateTableDocSys()
        {
            // Runs only after the user confirms; otherwise nothing is written.
            DialogResult result = MessageBox.Show("Создать записи в таблице DocSys ???", "Legal Office", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                RichTextBox f = new RichTextBox();
                // The RTF is loaded into a throwaway RichTextBox only to measure its plain text:
                // "Contract" (8 characters) passes, while "Hello" (5) is rejected as no document.
                f.Rtf = Rtf;

                if (f.Text.Length < 8)
                {
                    MessageBox.Show("Вы не выбрали документ !!");
                    return;
                }


                //Объявление объектов CONNECT, COMMAND, READER
                ZenlerixConnectionExecute      con = null;
                ZenlerixTransactionExecute     tran = null;  

                try
                {
                    //Формируем SQL запрос для создания таблицы
                    String com = "";
                    // The batch first deletes this form's rows, so saving the design again
                    // replaces the map instead of adding duplicates.
                    com += "DELETE FROM DocSys WHERE DocSys_Form='" + frm.Name + "'; ";
                    //Добавляем запись
                    for (int i = 0; i < ALControlName.Count; i++)
                    {
                        if ((ALControlSS[i] == null) || (ALControlSS[i].ToString() == ""))
                        {
                            // A control without a symbol is reported and skipped; the rows for the
                            // other controls are still written.
                            MessageBox.Show("Не всем полям присвоены спецсимволы !!! \n Контрол: " + ALControlName[i].ToString());
                        }
                        else
                        {
                            // The fourth column joins form name, control name and symbol: form
                            // "fClient", control "tbName", symbol "N1" give "fClienttbNameN1".
                            com += "INSERT INTO DocSys (DocSys_Form, DocSys_Controls, DocSys_SS, DocSys_FormControlsSS)values('" + frm.Name + "', '" + ALControlName[i].ToString() + "', '" + ALControlSS[i].ToString() + "', '" + frm.Name + ALControlName[i].ToString() + ALControlSS[i].ToString() + "'); ";
                        }
                    }

                    // Removes the stored template so the single insert below leaves one document
                    // row for this form.
                    com += "DELETE FROM DocSysDocuments WHERE DocSysDocuments_Form='" + frm.Name + "'";

                    // Shows the full SQL text to the user before it is sent.
                    MessageBox.Show(com);

                    //Посылаем SQL Запрос в БД
                    con = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                    con.Open();

                    //Формирование Transaction
                    tran = new ZenlerixTransactionExecute(con);
                    // Dcom and Icom are built only from the connection, with no link to tran.
                    // Whether they join the transaction depends on the Zenlerix wrappers.
                    tran.TransactionBegin();

                    // The deletes and inserts built above go to the database as one command text.
                    ZenlerixCommandExecute Dcom = new ZenlerixCommandExecute(com, con);
                    Dcom.ExecuteNonQuery();

                    //Вставка документов
                    com = "INSERT INTO DocSysDocuments (DocSysDocuments_Form, DocSysDocuments_Documents)values('" + frm.Name + "' ,@DocSysDocuments_Documents)";

                    MessageBox.Show(com);

                    // ASCII encoding turns any character above 127 into "?"; UCForm_Load decodes
                    // the bytes with ASCII as well.
                    byte[] rtfBytes = Encoding.ASCII.GetBytes(Rtf);

                    ZenlerixParameterExecute Param1 = new ZenlerixParameterExecute("@DocSysDocuments_Documents", DbType.Binary);

                    ZenlerixCommandExecute Icom = new ZenlerixCommandExecute(com, con);
                    Icom.ParametersAdd(Param1, rtfBytes );

                    Icom.ExecuteNonQuery();

                    // The success message appears only after the commit and close have both
                    // returned.
                    tran.TransactionCommit();
                    con.Close();
                    MessageBox.Show("Операции выполнены успешно !!!");

                }
                catch (Exception ex)
                {
                     // Rollback and close each sit in their own try, since tran or con is still
                     // null when the failure came earlier, and the original exception must still
                     // reach the message below.
                     try
                     {
                         tran.TransactionRollback();
                     }
                     catch
                     {
                     }
                     try
                     {
                         con.Close();
                     }
                     catch
                     {
                     }
                    MessageBox.Show(ex.ToString());
                }
            }
        }



        /// <summary>
        /// Загрузка назначений контроллов из таблицы
        /// </summary>
        private void UCForm_Load(object sender, EventArgs e)
        {
     
           
            if (frm == null)
            {
                MessageBox.Show("Заполните свойство Properties.UCFrm !!!");
                return;
            }

            // With no Tag on the form, the panel leaves the controls untouched and loads nothing.
            if (frm.Tag == null) return;

            //Считываем парамитры и присваиваем параметру объекта UserContol
            param = (string[])frm.Tag;

            // This first scan runs before the symbols are read from DocSys, so every scanned
            // control must already carry a non-null Tag.
            ControlsRead(true);

            //Объявление объектов CONNECT, COMMAND, READER
            ZenlerixConnectionExecute con = null;

            try
            {
                //Объявление объектов CONNECT, COMMAND, READER
                ZenlerixCommandExecute Com1 = null;
                ZenlerixDataReaderExecute Reader1 = null;

                if (frm == null)
                {
                    MessageBox.Show("Заполните свойство Properties.UCFrm !!!");
                    return;
                }

                // A table name is required; null, empty or a single space stops loading.
                if (param[0] == null || param[0] == "" || param[0] == " ")
                {
                    MessageBox.Show("Заполните свойство " + frm.Name + ".Properties.UCTable !!!");
                    return;
                }

                if (frm.Tag == null || frm.Tag.ToString() == "" || frm.Tag.ToString() == "Closed")
                {
                    if (param[0] == "")
                    {
                        MessageBox.Show("Вы не прописалы ссылку на контрол 'uc_DataGridView' !!!");
                        return;
                    }

                    // For a Tag that is empty or "Closed", the id is reset to "0", so the form is
                    // treated as a new record, and the array is written back to the Tag.
                    param[1] = "0";
                    frm.Tag = param;
                }

                param = (string[])frm.Tag;
                // "Closed" marks that the parameters were used. A successful save later sets
                // "Saved" so the grid knows to refresh.
                frm.Tag = "Closed";

                // Scans and clears the controls again using the parameters just re-read.
                ControlsRead(true);

                try
                {
                    // If the connection object cannot be built, loading stops without a message,
                    // leaving the controls cleared and no template loaded.
                    con = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                }
                catch
                {
                    return;
                }
                con.Open();
                // For each DocSys row of this form, the control with the matching name receives
                // the stored symbol in its Tag; rows naming no control change nothing.
                Com1 = new ZenlerixCommandExecute("SELECT DocSys_Controls, DocSys_SS FROM DocSys WHERE DocSys_Form='" + frm.Name + "'", con);
                Reader1 = Com1.ExecuteReader();
                while (Reader1.Read())
                {
                   foreach (Control  o in frm.Controls)
                        {
                            if (o.Name == Reader1["DocSys_Controls"].ToString())
                            {
                                o.Tag = Reader1["DocSys_SS"].ToString();
                            }
                        }
                }
                //------------------------------------------------------------------
                /*Открытие текущего документа*/
                ZenlerixCommandExecute Com2 = new ZenlerixCommandExecute("SELECT DocSysDocuments_Documents FROM DocSysDocuments WHERE DocSysDocuments_Form='" + frm.Name + "'", con);
                // The Rtf field is not reset first: rows of 8 bytes or fewer are ignored, so
                // without a longer row the earlier value stays, and with several rows the last
                // long one wins.
                ZenlerixDataReaderExecute Reader2 = Com2.ExecuteReader();
                while (Reader2.Read())
                {
                    byte[] rtfBytes = Reader2.GetBytes(0);
                    if (rtfBytes.Length > 8)
                    {
                        Rtf = Encoding.ASCII.GetString(rtfBytes);
                    }
                }
                //------------------------------------------------------------------

                

                con.Close();

                // Only an existing record has values to read; a new one keeps the cleared
                // controls.
                if (param[1] != "0")
                {
                    //Читаем данные с таблицы

                    //Формируем цепочку DataField
                    string commDataField = "";
                    // Joins the data fields with ", ": fields Name, BirthDate and CityID become
                    // "Name, BirthDate, CityID".
                    for (int i = 0; i < ALControlDataField.Count; i++)
                    {
                        commDataField += ALControlDataField[i].ToString();
                        if (i != ALControlDataField.Count - 1)
                        {
                            commDataField += ", ";
                        }

                    }
                    // For table "Client" and id "15" this gives "SELECT Name, BirthDate, CityID
                    // FROM Client WHERE CLIENTID=15".
                    String com = "SELECT " + commDataField + " FROM " + param[0] + " WHERE " + (param[0] + "ID").ToUpper() + "=" + ToSqlInteger(param[1]);


                    //Объявление объектов CONNECT, COMMAND, READER
                    ZenlerixConnectionExecute con110 = null;
                    ZenlerixCommandExecute Com110 = null;
                    ZenlerixDataReaderExecute Reader110 = null;
                    try
                    {
                        //Считываем данные с таблицы
                        con110 = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                        con110.Open();
                        Com110 = new ZenlerixCommandExecute(com, con110);
                        Reader110 = Com110.ExecuteReader();
                        // Only the first row is used; with no row the controls stay as cleared.
                        if (Reader110.Read())
                        {
                            //Заполняем все поля на форме
                            foreach (Control o in frm.Controls)
                            {
                                //----------------------------------------------------------
                                if (o.GetType().FullName == "SelreTo.TextBoxTh")
                                {
                                    TextBoxTh textbox = o as TextBoxTh;
                                    // Each control reads the column named by its own data field.
                                    textbox.textBox1.Text = Reader110[textbox.UCDataField].ToString();
                                }

                                if (o.GetType().FullName == "SelreTo.DateTimePickerTh")
                                {
                                    DateTimePickerTh datetimepicker = o as DateTimePickerTh;
                                    // The column goes through its string form and
                                    // Convert.ToDateTime, which parses it with the current
                                    // culture.
                                    datetimepicker.dateTimePicker1.Value = Convert.ToDateTime(Reader110[datetimepicker.UCDataField].ToString() );
                                }

                                //----------------------------------------------------------
                                if (o.GetType().FullName == "SelreTo.TextBoxButtonTh")
                                {
                                    TextBoxButtonTh textboxbutton = o as TextBoxButtonTh;
                                    // Only the id is set here; the lookup loop below fills the
                                    // visible text from it.
                                    textboxbutton.textBox1.Tag = Reader110[textboxbutton.UCDataField].ToString();
                                }
                            }

                        }
                        // The connection is closed here and reopened for each lookup below, one
                        // query per lookup control.
                        con110.Close();

                        //Заполняем поля TextBoxButton которые заполняются из справочника
                        foreach (Control o in frm.Controls)
                        {
                            if (o.GetType().FullName == "SelreTo.TextBoxButtonTh")
                            {
                                TextBoxButtonTh textboxbutton = o as TextBoxButtonTh;
                                // A NULL lookup column leaves the control empty.
                                if (Convert.ToString(textboxbutton.textBox1.Tag).Trim() == "")
                                    continue;

                                //Формируем запрос для заполнения поля из справочника
                                string com2 = "SELECT " + textboxbutton.UCDirDataFieldName + " FROM " + textboxbutton.UCDirection + " WHERE " + textboxbutton.UCDirection + "ID=" + ToSqlInteger(textboxbutton.textBox1.Tag);

                                //Считываем данные с таблицы
                                con110.Open();
                                // For UCDirection "City", UCDirDataFieldName "CityName" and Tag
                                // "3" the query is "SELECT CityName FROM City WHERE CityID=3"; a
                                // Tag that is not an integer makes ToSqlInteger throw into the
                                // catch below.
                                Com110 = new ZenlerixCommandExecute(com2, con110);
                                Reader110 = Com110.ExecuteReader();
                                if (Reader110.Read())
                                {
                                    // Only the first row is used; with no matching row the text
                                    // stays empty.
                                    textboxbutton.textBox1.Text = Reader110[textboxbutton.UCDirDataFieldName].ToString();
                                }
                                con110.Close();
                            }
                        }


                    }
                    catch (Exception ex)
                    {

                        try
                        {
                            // con110 is still null when the failure came before it was built, so
                            // this close is wrapped in its own try.
                            con110.Close();
                        }
                        catch
                        {
                        }

                        MessageBox.Show(ex.ToString());
                    }

                 }
           
            }
            catch (Exception ex)
            {
                try
                {
                    con.Close();
                }
                catch
                {
                }
                MessageBox.Show(ex.ToString());
            }

            // Paths that reach this line, including those whose errors were caught above, leave
            // the form's Tag as the string "Closed".
            frm.Tag = "Closed";
        }

        /// <summary>
        /// Сохранить текущее состояние формы для разработки
        /// </summary>
        private void bSaveDesign_Click(object sender, EventArgs e)
        {
            if (frm == null)
            {
                MessageBox.Show("Вы не указали главную Форму: Properties.Frm");
                return;
            }
            // Values are read without clearing, so the form keeps what the user entered while the
            // design is saved.
            ControlsRead(false);
            CreateTableDocSys();

        }




        /// <summary>
        /// Работа с документом
        /// </summary>
        private void bDocOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // The editor receives this panel, and the current template is loaded into it only
                // when one exists; it is shown modally.
                Document f = new Document(this);
                if (Rtf != "")
                {
                    f.sysRichTextBoxEvd1.Rtf = Rtf;
                }
                f.ShowDialog();
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }



        /// <summary>
        /// Prints an integer back in invariant form so only digits and a sign reach SQL text: " 42"
        /// becomes "42" and "-7" stays "-7". Null becomes "", which long.Parse rejects with
        /// FormatException; text like "4a" also throws, and values outside the long range throw
        /// OverflowException.
        /// </summary>
        private static string ToSqlInteger(object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Inserts the form's values as a new row in table param[0] from the lists ControlsRead
        /// filled, then marks the form "Saved" and closes it; on failure it shows the error and
        /// leaves the form open.
        /// </summary>
        private void InsertDB()
        {
            //Объявление объектов CONNECT, COMMAND, READER
            ZenlerixConnectionExecute con = null;

            try
            {
                int CountParam = 0;
                // CountParam is increased before each use, so slot 0 stays empty and at most 998
                // text fields fit.
                ZenlerixParameterExecute[] MyParam = new ZenlerixParameterExecute[999];
                string[] ValueParam = new string[999];


                //Формируем цепочку запроса на БД
                String Df = "";
                String TEXT = "";

                //Col1,Col1,Col1
                for (int i = 0; i < ALControlDataField.Count; i++)
                {
                    // The key column is never written by this insert.
                    if (ALControlDataField[i].ToString().ToUpper() != (this.param[0] + "ID").ToUpper())
                    {
                        Df += ALControlDataField[i].ToString();
                        if (this.ALControlType[i].ToString() == "TEXT")
                        {
                            // Text values go through named parameters; date and integer values are
                            // put into the SQL as literals.
                            TEXT += "@" + ALControlDataField[i].ToString();
                            CountParam++;
                            MyParam[CountParam] = new ZenlerixParameterExecute("@" + ALControlDataField[i].ToString(), DbType.String);
                            ValueParam[CountParam] = ALControlValue[i].ToString();
                        }
                        else if (this.ALControlType[i].ToString() == "DATE")
                        {
                            // The stored value is passed through Setings.DateToZenlerixDate again
                            // and wrapped in single quotes.
                            TEXT += "'" + Setings.DateToZenlerixDate(ALControlValue[i].ToString()) + "'";
                        }
                        else if (this.ALControlType[i].ToString() == "INTEGER")
                        {
                            // An INTEGER field needs a chosen id: a null value reaches
                            // ToSqlInteger as "" and the save ends in the catch below.
                            TEXT += ToSqlInteger(ALControlValue[i]);
                        }
                        if (i != ALControlDataField.Count - 1)
                        {
                            Df += ", ";
                            TEXT += ", ";
                        }
                    }
                }

                //Формируем SQL запрос
                String com = "INSERT INTO " + this.param[0] + " (" + Df + ")values(" + TEXT + ")";

                //Считываем данные с таблицы
                con = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                con.Open();
                ZenlerixCommandExecute Dcom = new ZenlerixCommandExecute(com, con);
               

                // Parameters are added in the order their placeholders were built, each value
                // given as UTF-16 (Encoding.Unicode) bytes.
                for (int i = 1; i <= CountParam; i++)
                {
                    Dcom.ParametersAdd(MyParam[i], Encoding.Unicode.GetBytes(ValueParam[i]));
                }

                Dcom.ExecuteNonQuery();
                con.Close();

                MessageBox.Show("Данные сохранены !!!");

                // The form is closed, marked saved, only after a successful save. On an error it
                // stays open with the entered data.
                frm.Tag = "Saved";//Семафор для обновления таблици в грид
                frm.Close();

            }
            catch (Exception ex)
            {

                // con is still null when the failure came before the connection was built, hence
                // the separate try.
                try
                {
                    con.Close();
                }
                catch
                {
                }

                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>
        /// Writes the form's values back to the row whose key equals param[1], using the same lists
        /// and the same value handling as InsertDB.
        /// </summary>
        private void UpdateDB()
        {
            //Объявление объектов CONNECT, COMMAND, READER
            ZenlerixConnectionExecute con = null;

            try
            {
                int CountParam = 0;
                ZenlerixParameterExecute[] MyParam = new ZenlerixParameterExecute[999];
                string[] ValueParam = new string[999];


                /* Формируем цепочку запроса на БД*/
                string Df = "";
                string TEXT = "";

                /*Формируем массив значений*/
                ArrayList AL = new ArrayList();
                // Each non-key field becomes one "field=value" entry in AL; for text fields the
                // value is the "@field" placeholder.
                for (int i = 0; i < ALControlDataField.Count; i++)
                {
                    if (ALControlDataField[i].ToString().ToUpper() != (this.param[0] + "ID").ToUpper())
                    {
                        if (this.ALControlType[i].ToString() == "TEXT")
                        {

                            // TEXT is reassigned for each field, not appended, because each entry
                            // already carries its own pair.
                            TEXT = "@" + ALControlDataField[i].ToString();

                            CountParam++;
                            MyParam[CountParam] = new ZenlerixParameterExecute("@" + ALControlDataField[i].ToString(), DbType.String);
                            ValueParam[CountParam] = ALControlValue[i].ToString();
                        }
                        else if (this.ALControlType[i].ToString() == "DATE")
                        {
                            TEXT = "'" + Setings.DateToZenlerixDate(ALControlValue[i].ToString())  + "'";
                        }
                        else if (this.ALControlType[i].ToString() == "INTEGER")
                        {
                            TEXT = ToSqlInteger(ALControlValue[i]);
                        }

                        AL.Add(ALControlDataField[i].ToString() + "=" + TEXT);
                    }
                }

                // Joining AL with ", " puts separators only between entries: "Name=@Name" and
                // "CityID=3" become "Name=@Name, CityID=3".
                for (int i = 0; i < AL.Count; i++)
                {
                    Df += AL[i].ToString();
                    if (i != AL.Count - 1)
                    {
                        Df += ", ";
                    }
                }

                //Формируем SQL запрос
                String com = "UPDATE " + this.param[0] + " SET " + Df + " WHERE " + (this.param[0] + "ID").ToUpper() + "=" + ToSqlInteger(this.param[1]);

                //Считываем данные с таблицы
                con = new ZenlerixConnectionExecute(Setings.Local_Or_Lan, Setings.patch_ZB);
                // The statement reads, for example, "UPDATE Client SET Name=@Name, CityID=3 WHERE
                // CLIENTID=15", with the id passed through ToSqlInteger.
                con.Open();
                ZenlerixCommandExecute Dcom = new ZenlerixCommandExecute(com, con);

                for (int i = 1; i <= CountParam; i++)
                {
                    Dcom.ParametersAdd(MyParam[i], Encoding.Unicode.GetBytes(ValueParam[i]));
                }
               
                Dcom.ExecuteNonQuery();
                con.Close();

                MessageBox.Show("Данные сохранены !!!");

                // On success the form gets the same "Saved" status and is closed, as after an
                // insert.
                frm.Tag = "Saved";//Семафор для обновления таблици в грид
                frm.Close();

            }
            catch (Exception ex)
            {

                try
                {
                    con.Close();
                }
                catch
                {
                }

                MessageBox.Show(ex.ToString());
            }

        }

        //-----------------------------------------------------------------

        /// <summary>
        /// Сохранить и показать текущее состояние формы для запонения
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            try
            {

                // Without a template there is nothing to fill, so focus moves to the Document
                // button.
                if (Rtf == "")
                {
                    MessageBox.Show("Нет документа !!!");
                    this.bDocOpen.Focus();
                    return;
                }

                //Открытие пользовательского документа
                Document f = new Document(this);
                // The preview is read-only; replacements happen only in this copy, and the Rtf
                // field is not changed by them.
                f.sysRichTextBoxEvd1.ReadOnly = true;
                if (Rtf != "")
                {
                    f.sysRichTextBoxEvd1.Rtf = Rtf;
                }

                //Заполняем поля на документах
                foreach (Control o in frm.Controls)
                {
                    //----------------------------------------------------------
                    if (o.GetType().FullName == "SelreTo.TextBoxTh")
                    {
                        TextBoxTh textbox = o as TextBoxTh;

                        // Each control's search starts from the top again; its placeholder is its
                        // symbol in triple brackets, so Tag "N1" is searched as "[[[N1]]]".
                        f.sysRichTextBoxEvd1.SelectionStart = 0;
                        // Each match selects the "[[[tag]]]" text and the next line replaces it.
                        // The search then goes on from the caret left after the inserted value, so
                        // a value that itself contains the placeholder is not searched again.
                        while (f.sysRichTextBoxEvd1.Find("[[[" + o.Tag.ToString() + "]]]", f.sysRichTextBoxEvd1.SelectionStart, RichTextBoxFinds.None) != -1)
                        {
                            f.sysRichTextBoxEvd1.SelectedText = textbox.textBox1.Text;
                        }

                    }
                    //----------------------------------------------------------
                    if (o.GetType().FullName == "SelreTo.DateTimePickerTh")
                    {
                        DateTimePickerTh datetimepicker = o as DateTimePickerTh;

                        f.sysRichTextBoxEvd1.SelectionStart = 0;
                        while (f.sysRichTextBoxEvd1.Find("[[[" + o.Tag.ToString() + "]]]", f.sysRichTextBoxEvd1.SelectionStart, RichTextBoxFinds.None) != -1)
                        {
                            // The date is written with DateTime.ToString, which uses the current
                            // culture and includes the time of day.
                            f.sysRichTextBoxEvd1.SelectedText = datetimepicker.dateTimePicker1.Value.ToString();
                        }

                    }

                    //----------------------------------------------------------
                    if (o.GetType().FullName == "SelreTo.TextBoxButtonTh")
                    {
                        TextBoxButtonTh textboxbutton = o as TextBoxButtonTh;

                        f.sysRichTextBoxEvd1.SelectionStart = 0;
                        while (f.sysRichTextBoxEvd1.Find("[[[" + o.Tag.ToString() + "]]]", f.sysRichTextBoxEvd1.SelectionStart, RichTextBoxFinds.None) != -1)
                        {
                            // Lookup placeholders receive the displayed text, not the stored id.
                            f.sysRichTextBoxEvd1.SelectedText = textboxbutton.textBox1.Text;
                        }
                    }
                }

                // Hides these two parts of the Document form for the preview.
                f.toolStrip2.Visible = false;
                f.sysRTBPanel1.Visible = false;

                f.WindowState = FormWindowState.Maximized;
                f.StartPosition = FormStartPosition.CenterScreen;


                // ShowDialog blocks, so the save question comes only after the preview is closed.
                f.ShowDialog();

                /*Выход*/
                DialogResult result = MessageBox.Show("Сохранить запись в Базе Данных ???", "Legal Office", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // The lists are rebuilt from the current control values without clearing them;
                    // id "0" means insert, any other id means update.
                    ControlsRead(false);
                    if (param[1] == "0")
                    {
                        InsertDB();
                    }
                    else
                    {
                        UpdateDB();
                        
                    }
                }
        
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private IContainer components = null;
        private StatusStrip statusStrip1;
        private Panel panelButton;
        private Button bSaveShowDoc;
        private Button bSaveDesignDoc;
        private Button bDocOpen;
        private GroupBox groupBoxDoc;

        /// <summary>
        /// Disposes the designer components container if one was created, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the button panel and wires the three buttons and the Load event to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusStrip1 = new StatusStrip();
            this.panelButton = new Panel();
            this.groupBoxDoc = new GroupBox();
            this.bDocOpen = new Button();
            this.bSaveDesignDoc = new Button();
            this.bSaveShowDoc = new Button();
            this.panelButton.SuspendLayout();
            this.groupBoxDoc.SuspendLayout();
            this.SuspendLayout();
            //
            // statusStrip1
            //
            this.statusStrip1.Location = new Point(0, 285);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(564, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            //
            // panelButton
            //
            this.panelButton.BorderStyle = BorderStyle.FixedSingle;
            this.panelButton.Controls.Add(this.groupBoxDoc);
            this.panelButton.Controls.Add(this.bSaveShowDoc);
            this.panelButton.Dock = DockStyle.Bottom;
            this.panelButton.Location = new Point(0, 247);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new Size(564, 38);
            this.panelButton.TabIndex = 1;
            //
            // groupBoxDoc
            //
            this.groupBoxDoc.Controls.Add(this.bDocOpen);
            this.groupBoxDoc.Controls.Add(this.bSaveDesignDoc);
            this.groupBoxDoc.Location = new Point(205, -2);
            this.groupBoxDoc.Name = "groupBoxDoc";
            this.groupBoxDoc.Size = new Size(251, 37);
            this.groupBoxDoc.TabIndex = 3;
            this.groupBoxDoc.TabStop = false;
            this.groupBoxDoc.Text = "Design for Documents";
            //
            // bDocOpen
            //
            this.bDocOpen.Image = Properties.Resources.EditInformationHS;
            this.bDocOpen.ImageAlign = ContentAlignment.MiddleLeft;
            this.bDocOpen.Location = new Point(6, 13);
            this.bDocOpen.Name = "bDocOpen";
            this.bDocOpen.Size = new Size(81, 23);
            this.bDocOpen.TabIndex = 1001;
            this.bDocOpen.Text = "Document";
            this.bDocOpen.TextAlign = ContentAlignment.MiddleRight;
            this.bDocOpen.UseVisualStyleBackColor = true;
            this.bDocOpen.Click += new EventHandler(this.bDocOpen_Click);
            //
            // bSaveDesignDoc
            //
            this.bSaveDesignDoc.Image = Properties.Resources.saveHS;
            this.bSaveDesignDoc.ImageAlign = ContentAlignment.MiddleLeft;
            this.bSaveDesignDoc.Location = new Point(136, 13);
            this.bSaveDesignDoc.Name = "bSaveDesignDoc";
            this.bSaveDesignDoc.Size = new Size(94, 23);
            this.bSaveDesignDoc.TabIndex = 1002;
            this.bSaveDesignDoc.Text = "Save Design";
            this.bSaveDesignDoc.TextAlign = ContentAlignment.MiddleRight;
            this.bSaveDesignDoc.UseVisualStyleBackColor = true;
            this.bSaveDesignDoc.Click += new EventHandler(this.bSaveDesign_Click);
            //
            // bSaveShowDoc
            //
            this.bSaveShowDoc.Image = Properties.Resources.saveHS;
            this.bSaveShowDoc.ImageAlign = ContentAlignment.MiddleLeft;
            this.bSaveShowDoc.Location = new Point(12, 7);
            this.bSaveShowDoc.Name = "bSaveShowDoc";
            this.bSaveShowDoc.Size = new Size(107, 23);
            this.bSaveShowDoc.TabIndex = 1000;
            this.bSaveShowDoc.Text = "Save and Show";
            this.bSaveShowDoc.TextAlign = ContentAlignment.MiddleRight;
            this.bSaveShowDoc.UseVisualStyleBackColor = true;
            this.bSaveShowDoc.Click += new EventHandler(this.bSave_Click);
            //
            // DocumentsPanelTh
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.statusStrip1);
            this.Name = "DocumentsPanelTh";
            this.Size = new Size(564, 307);
            this.Load += new EventHandler(this.UCForm_Load);
            this.panelButton.ResumeLayout(false);
            this.groupBoxDoc.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
