// STAND-IN: a small SMTP receiver in place of the mail server that SysSendMessage sends the error
// reports to, which no run here can reach. It answers the greeting, EHLO/HELO, MAIL FROM, RCPT
// TO, DATA and QUIT, offers no authentication, and writes each message it receives, as it came,
// to a file in its folder.
//
// Start: mono MailServer.exe <port> <folder>   (listens on 127.0.0.1)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MailServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string folder = args[1];
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SMTP stand-in listening on 127.0.0.1:" + port + ", mail to " + folder);
            int count = 0;
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream(), folder, ref count);
                    }
                    catch (IOException)
                    {
                        // The client went away; wait for the next one.
                    }
                }
            }
        }

        private static void Serve(NetworkStream stream, string folder, ref int count)
        {
            StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.NewLine = "\r\n";
            writer.AutoFlush = true;
            writer.WriteLine("220 localhost SMTP stand-in ready");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                switch (command)
                {
                    case "EHLO":
                    case "HELO":
                        writer.WriteLine("250 localhost");
                        break;
                    case "MAIL":
                    case "RCPT":
                    case "RSET":
                    case "NOOP":
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            // A leading dot was doubled by the sender.
                            message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                        }
                        count++;
                        File.WriteAllText(Path.Combine(folder, "mail-" + count + "-" + Guid.NewGuid().ToString("N") + ".eml"), message.ToString());
                        writer.WriteLine("250 OK: queued");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 Bye");
                        return;
                    default:
                        writer.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }
    }
}
