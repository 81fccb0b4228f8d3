/*
 * Checks that an exception passed to Setings.MessageBoxShow is only shown while MessSendToMail is
 * false, and is shown, mailed and confirmed once it is true. The MailServer.exe process started
 * through Stub leaves each received message as a file in a fresh temp folder, so the test counts
 * and reads those files. Decode turns the encoded Subject back into text for the comparison.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SelreTo;
using Xunit;

namespace Tests
{
    public class MailTests
    {
        /// <summary>Decodes the =?utf-8?Q?...?= words of a header.</summary>
        private static string Decode(string header)
        {
            return Regex.Replace(header, @"=\?utf-8\?Q\?(.*?)\?=", m =>
            {
                string q = m.Groups[1].Value.Replace('_', ' ');
                // Splits the Q text into =XX escapes or single characters, with the escape tried
                // first, so "=C3=A9x" gives the bytes C3, A9 and 'x', which decode to "éx".
                byte[] bytes = Regex.Matches(q, "=[0-9A-F]{2}|.").Cast<Match>()
                    .Select(c => c.Value.Length == 3 ? Convert.ToByte(c.Value.Substring(1), 16) : (byte)c.Value[0]).ToArray();
                return Encoding.UTF8.GetString(bytes);
            }, RegexOptions.IgnoreCase);
        }

        [Fact]
        public void AnErrorIsShownAndMailedOnlyWhenMessSendToMailIsSet()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));
            int port;
            Process server = Stub.Start("MailServer.exe", out port, "\"" + folder + "\"");
            try
            {
                Setings.SmtpServer = "127.0.0.1";
                Setings.SmtpPort = port;
                Setings.MessSendToMail = false;
                new Modals().Box("quiet failure").Run(() => Setings.MessageBoxShow(new InvalidOperationException("quiet failure"), ""));
                Assert.Empty(Directory.GetFiles(folder));

                Setings.MessSendToMail = true;
                new Modals().Box("disk is full").Box("Сообщение отправлено !!!")
                    .Run(() => Setings.MessageBoxShow(new InvalidOperationException("disk is full"), ""));
                string mail = File.ReadAllText(Directory.GetFiles(folder).Single());
                string subject = Regex.Match(mail, @"^Subject: (.*)", RegexOptions.Multiline).Groups[1].Value;
                Assert.Equal("13. Ошибка Едитора Документов.Glav", Decode(subject).Trim());
                Assert.Contains("System.InvalidOperationException: disk is full", mail);
            }
            finally
            {
                // Setings is static and shared with the other tests, so the flag is reset even
                // when an assert above fails.
                Setings.MessSendToMail = false;
                server.Kill();
            }
        }
    }
}
