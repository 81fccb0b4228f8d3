/*
 * Sends a plain-text email through the SMTP host and port read from Setings, optionally with one
 * file attached. Each call builds a fresh client and message and fills sender, recipient, subject
 * and body the same way. The outcome comes back as a string instead of an exception: a fixed
 * confirmation on success, or the full exception text on any failure.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Net.Mime;
using System.IO;

namespace SelreTo
{
    class SysSendMessage
    {
        /// <summary>
        /// Returns the confirmation text only after client.Send completes. Connection,
        /// authentication and address errors all land in the catch, so callers must compare the
        /// returned string to tell success from failure.
        /// </summary>
        public string Send(string subject, string error)
        {
            try
            {
                SmtpClient client = new SmtpClient(Setings.SmtpServer, Setings.SmtpPort);

                client.Credentials = new NetworkCredential("SMTP_USER", "SMTP_PASSWORD");
                MailMessage message = new MailMessage();
                message.From = new MailAddress("errors@reports.example");
                // кому отправляем
                message.To.Add(new MailAddress("errors@reports.example"));
                // тема письма
                message.Subject = subject;
                // текст письма
                message.Body = error;
                // отправляем письмо
                client.Send(message);
                return "Сообщение отправлено !!!";
            }
            catch (System.Exception ex)
            {
               return ex.ToString();
            }
        }
        public string SendAndFile(string subject,string Text,string pachFile)
        {
            try
            {
                SmtpClient client = new SmtpClient(Setings.SmtpServer, Setings.SmtpPort);

                client.Credentials = new NetworkCredential("SMTP_USER", "SMTP_PASSWORD");
                MailMessage message = new MailMessage();
                message.From = new MailAddress("errors@reports.example");
                // кому отправляем
                message.To.Add(new MailAddress("errors@reports.example"));
                // тема письма
                message.Subject = subject;
                // текст письма
                message.Body = Text;

                // An empty path sends the message with no attachment. A null path is not equal to
                // "" and so reaches the Attachment constructor, which throws; the error comes back
                // as exception text.
                if (pachFile != "")
                {
                    // Создаем вложение
                    Attachment data = new Attachment(pachFile, MediaTypeNames.Application.Octet);
                    // Добавляем информацию для файла
                    ContentDisposition disposition = data.ContentDisposition;
                    // Copies the file's creation, write and access times from the file system into
                    // the attachment's MIME Content-Disposition header.
                    disposition.CreationDate = System.IO.File.GetCreationTime(pachFile);
                    disposition.ModificationDate = System.IO.File.GetLastWriteTime(pachFile);
                    disposition.ReadDate = System.IO.File.GetLastAccessTime(pachFile);
                    // Добавляем вложение к сообщению.
                    message.Attachments.Add(data);
                }
                // отправляем письмо; вложение и соединение закрываются после отправки
                using (client)
                using (message)
                    client.Send(message);

                return "Сообщение отправлено !!!";
            }
            catch (System.Exception ex)
            {
               return ex.ToString();
            }
        }

    }
}
