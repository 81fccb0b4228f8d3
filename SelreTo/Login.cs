/*
 * Loads and saves the login panel's choices in a five-line text file in a Set folder beside the
 * executable, and copies the entered values into the shared Setings class when the user logs in.
 * Login_Load creates the folder and file if they are missing, then reads the server, database
 * index, language index, Lan/Local index and login name in that order. Vxod is reached from the OK
 * button, from Enter in the password box or from Input. It checks the fields, fills Setings,
 * rewrites the file in the same order and closes the host form, so ThForm must be assigned before
 * a login.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SelreTo
{
    public partial class Login : UserControl
    {
        private const string big = "ZenlerixFoundation617414";
        private const string logo = "FuNy785";
        private const string sigma = "HolY894";
        private const string detect = "5236478";
        private const string generic = "23652147";

        /// <summary>
        /// Vxod goes on only when run holds exactly the value it compares against. The text the
        /// constructor appends does not match, so a caller must assign run before a login can
        /// succeed.
        /// </summary>
        public string run = "";
        public Login()
        {
            InitializeComponent();
            run += "Zenlerix Foundation";
        }
        private Form form;

        /// <summary>
        /// If an exception occurs partway through, its text is shown and the fields not yet read
        /// keep their designer defaults.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            try
            {
                Setings.Application_StartupPath = Application.StartupPath;
                string iml = Setings.Application_StartupPath + "\\Set";
                string im = Setings.Application_StartupPath + "\\Set\\set.tn";	//Путь к файлу настроек
                if (!Directory.Exists(iml))		//Если папки Set нет , то создать  папку Set
                {
                    Directory.CreateDirectory(iml);
                }
                FileStream isfs = null;
                StreamWriter issw = null;
                StreamReader isr = null;

                // A new file has only four blank lines, so the fields keep their defaults.
                if (!File.Exists(im))		//Если файла настроек нету , то создаём его с пустыми параметрами 
                {
                    isfs = new FileStream(im, FileMode.Create, FileAccess.Write);
                    issw = new StreamWriter(isfs);
                    issw.WriteLine(" ");
                    issw.WriteLine(" ");
                    issw.WriteLine(" ");
                    issw.WriteLine(" ");
                    issw.Close();
                    issw.Dispose();
                    isfs.Close();
                    isfs.Dispose();
                }

                isfs = new FileStream(im, FileMode.Open);
                isr = new StreamReader(isfs);

                string Server = isr.ReadLine();	//ID сервера
                // Blank lines are skipped so that the designer default server address stays.
                if (Server != "" && Server != " ")
                {
                    tBServer.Text = Server;
                }

                string DB = isr.ReadLine();
                if (DB != "" && DB != " ")
                {
                    // A non-numeric line or an index outside the item list throws, and the empty
                    // catch keeps the current selection. A saved "-1" clears the selection.
                    try { cBDB.SelectedIndex = Convert.ToInt16(DB); }
                    catch { }
                }

                string Language = isr.ReadLine();
                if (Language != "" && Language != " ")
                {
                    try { cBLanguage.SelectedIndex = Convert.ToInt16(Language); }
                    catch { }
                }

                string LanLocal = isr.ReadLine();		//Тип Предриятия [Local (локальная)  или Lan  (сетевая) ]
                if (LanLocal != "" && LanLocal != " ")
                {
                    try { cBLanLocal.SelectedIndex = Convert.ToInt16(LanLocal); }
                    catch { }
                }

                // A newly created file has no fifth line, so ReadLine returns null and the
                // designer default login is kept.
                tBLogin.Text = isr.ReadLine() ?? tBLogin.Text;

                isr.Close();
                isr.Dispose();
                isfs.Close();
                isfs.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        public System.Windows.Forms.Form ThForm
        {
            set { form = value; }
            get { return form; }
        }
        public void Vxod(bool Open_Users)
        {
            try
            {
                // The checks run in this order and stop at the first failure, so nothing is saved
                // and the form stays open.
                if (run != "HolY497 FuNy 89325417536254 ")
                {
                    return;
                }
                if (tBServer.Text == "")
                {
                    MessageBox.Show("Заповніть поле IP-адреса !!!");
                    return;
                }
                if (tBLogin.Text == "")
                {
                    MessageBox.Show("Введіть Логин !!!");
                    return;
                }
                if (tBPassword.Text == "")
                {
                    MessageBox.Show("Введіть Пароль !!!");
                    return;
                }
                Setings.Application_StartupPath = Application.StartupPath;
                // SelectedIndex is -1 when nothing is chosen, and that value is stored as it is.
                Setings.Language = Convert.ToInt16(cBLanguage.SelectedIndex);		//Выбранный язык в форме выбора пользователя
                Setings.Local_Or_Lan = Convert.ToInt16(cBLanLocal.SelectedIndex);	//Локальная или сетевая ли данная программа
                Setings.LanLogin = tBLogin.Text;
                Setings.LanPassword = tBPassword.Text;
                Setings.LanIP = tBServer.Text;
                string FileName;		//Путь к файлу настроек
                FileStream fsplcat;		//Файл настроек
                StreamWriter ssw;		//Запись в файл настроек

                // Only index 0 sets a database path; any other value leaves patch_ZB as it was.
                int sel = cBDB.SelectedIndex;
                switch (sel)
                {
                    case 0:
                        Setings.patch_ZB = "\\Get\\lo.dat";
                        break;
                }

                // Index 1 is "Lan" in cBLanLocal's items. Open_Users is false when Vxod is called
                // from Input, so the user list is not opened in that case.
                if (Setings.Local_Or_Lan == 1)		//Если НЕ локальная база, загрузить базу Users 
                {
                    if (Open_Users)
                    {
                        Setings.con_Users.Open_Users();
                    }
                    Setings.exit = false;
                }
                else
                {
                    Setings.exit = false;
                }

                FileName = Setings.Application_StartupPath + "\\Set\\set.tn";	//Путь к файлу настроек
                // FileMode.Create truncates the file. The write order must match the read order in
                // Login_Load, with the login name as the fifth line.
                fsplcat = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                ssw = new StreamWriter(fsplcat);
                ssw.WriteLine(tBServer.Text);		//Запись IP - сервера базы данных
                ssw.WriteLine(cBDB.SelectedIndex.ToString());
                ssw.WriteLine(cBLanguage.SelectedIndex.ToString());		//Запись выбранного языка в форме Login
                ssw.WriteLine(cBLanLocal.SelectedIndex.ToString());		//Запись локальной базы или сетевой
                ssw.WriteLine(tBLogin.Text);
                ssw.Close();
                ssw.Dispose();
                fsplcat.Close();
                fsplcat.Dispose();

                // If ThForm was never set, this throws and the catch shows the message, but the
                // settings are already saved by then.
                ThForm.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// arg needs at least seven entries, and only indexes 3 to 6 are used. Setting cBLanLocal
        /// raises cBLanLocal_SelectedIndexChanged, which may overwrite the password, so the
        /// password is assigned after it. The method returns true even if Vxod stopped early.
        /// </summary>
        public bool Input(string[] arg)
        {
            cBDB.SelectedIndex = 0;
            cBLanguage.SelectedIndex = 0;
            cBLanLocal.SelectedIndex = Convert.ToInt16(arg[3]);
            tBServer.Text = arg[4];
            tBLogin.Text = arg[5];
            tBPassword.Text = arg[6];

            Vxod(false);
            return true;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            Vxod(true);
        }

        private void tBPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                Vxod(true);
            }
        }

        private void cBLanLocal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Local mode disables the connection fields and fills in a fixed password so that the
            // empty-password check in Vxod passes. Switching to Lan clears the password for the
            // user to type.
            if (cBLanLocal.SelectedIndex == 0)
            {
                tBServer.Enabled = false;
                tBLogin.Enabled = false;
                tBPassword.Enabled = false;
                tBPassword.Text = "<local-db-password>";
            }
            else
            {
                tBServer.Enabled = true;
                tBLogin.Enabled = true;
                tBPassword.Text = "";
                tBPassword.Enabled = true;
            }
        }
    }
}
