/*
 * Process-wide settings held in mutable static fields: connection parameters, file-transfer buffer
 * size, interface language and error-reporting flags, readable and writable from anywhere. Two
 * helpers sit beside them: one formats a date string as year-month-day, and one shows an exception
 * in a dialog and, when enabled, also mails it and shows the send result.
 */
using System;
using System.Windows.Forms;
using SelreTo.Zenlerix;

namespace SelreTo
{
    public static class Setings
    {

        public static string patch_ZB = "";
        public static string patch_UP = "";
        public static string LanIP = "127.0.0.1";
        public static string LanLogin = "root";
        public static string id_User_Connection = "0";
        public static string LanPassword = "YOUR_DB_PASSWORD";
        public static int LanPort = 13000;
        public static string Prava = "0";
        public static string Application_StartupPath = "";
        /// <summary>
        /// Built once by the static initializer when the class is first used; this class never
        /// rebuilds it when other fields change later.
        /// </summary>
        public static ZenlerixConnectionExecute con_Users = new ZenlerixConnectionExecute(ZenlerixConnectionExecute.Conn.LanBase, "zb");
        public static long bit = 4096;  //размер буфера на чтение передачу файлов по сети (ZenlerixClient-ZenlerixServer)
        public static short Local_Or_Lan = -1;
        //0-русский
        //1-english
        public static short Language = 0;
        public static bool exit = true;
        public static bool MessFull = false;
        public static bool MessSendToMail = false;
        //SMTP-сервер, через который SysSendMessage отправляет сообщения об ошибках
        public static string SmtpServer = "smtp.mail.ru";
        public static int SmtpPort = 25;
        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture, so unparsable text throws. Day
        /// and month are padded to two digits, but the year is not. Example: a date of 5 March 2021
        /// gives "2021-03-05".
        /// </summary>
        public static string DateToZenlerixDate(string data_)
        {
            DateTime dt = Convert.ToDateTime(data_);
            string d = "";
            string m = "";
            string re = "";
            d = dt.Day.ToString();
            m = dt.Month.ToString();
            if (dt.Day.ToString().Length == 1)
                d = "0" + dt.Day.ToString();
            if (dt.Month.ToString().Length == 1)
              m = "0" + dt.Month.ToString();

            re = dt.Year + "-" + m +
                                 "-" + d;
            return re;
        }
        public static void MessageBoxShow(Exception ex, string mess)
        {
            // An exact match on this message shows only the message and returns early, so no mail
            // is sent for it.
            if ("SERVER: Transaction is active. Try to keep the data later. \n Транзакция активна. Попробуйте сохранить позже." == ex.Message)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            else if (mess != "")
            {

                // MessFull picks ex.ToString(), which includes the stack trace, over the shorter
                // ex.Message.
                if (MessFull)
                    MessageBox.Show("Сообщение об ошибке будет отправлено на e-mail errors@mail.example. \n Message №1: \n " + mess + " \n Message №2: \n " + ex.ToString());
                else
                    MessageBox.Show("\n Message №1: \n " + mess + " \n Message №2: \n " + ex.Message);

            }
            else
            {
                if (MessFull)
                    MessageBox.Show("Сообщение об ошибке будет отправлено на e-mail errors@mail.example. \n " + mess + " \n Message №2: \n " + ex.ToString());
                else
                    MessageBox.Show(ex.Message);
            }

            // Runs after every dialog except the early-return case, so the user sees a second box
            // with the text returned by Send.
            if (MessSendToMail)
            {
                SysSendMessage m = new SysSendMessage();
                MessageBox.Show(m.Send("13. Ошибка Едитора Документов.Glav", ex.ToString()));

            }


        }

    }
}
