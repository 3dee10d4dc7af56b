// Stand-in for the mail provider's SMTP server: EHLO, STARTTLS, AUTH LOGIN/PLAIN (any account), MAIL, RCPT, DATA, QUIT; each message kept as {dir}/mail/{time}_{n}.eml.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace SmtpStandIn
{
    /// <summary>
    /// Each connection is served on its own background thread. Any username and password are read
    /// and thrown away. Mail goes only into the folder and is never sent on to the RCPT addresses,
    /// unlike a real SMTP server, which checks credentials and delivers or relays what it accepts.
    /// </summary>
    public static class Program
    {
        static X509Certificate2 cert;
        static string mailDir;
        static int count;

        // args: port (25), data folder holding cert.pfx (.), where mail/ is written
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 25;
            string dir = args.Length > 1 ? args[1] : ".";
            cert = new X509Certificate2(Path.Combine(dir, "cert.pfx"), "");
            mailDir = Directory.CreateDirectory(Path.Combine(dir, "mail")).FullName;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SMTP 127.0.0.1:{port} -> {mailDir}");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream s = client.GetStream();
                    Send(s, "220 localhost ESMTP stand-in");
                    string from = null, line;
                    int rcpt = 0;
                    while ((line = ReadLine(s)) != null)
                    {
                        string cmd = line.ToUpperInvariant();
                        if (cmd.StartsWith("EHLO"))
                        {
                            Send(s, "250-localhost");
                            Send(s, s is SslStream ? "250-AUTH LOGIN PLAIN" : "250-STARTTLS");
                            Send(s, "250 8BITMIME");
                        }
                        else if (cmd.StartsWith("HELO") || cmd.StartsWith("NOOP"))
                            Send(s, "250 OK");
                        else if (cmd == "STARTTLS" && !(s is SslStream))
                        {
                            Send(s, "220 Ready to start TLS");
                            SslStream ssl = new SslStream(s);
                            ssl.AuthenticateAsServer(cert);
                            s = ssl;
                        }
                        else if (cmd == "AUTH LOGIN")
                        {
                            Send(s, "334 VXNlcm5hbWU6");
                            ReadLine(s);
                            Send(s, "334 UGFzc3dvcmQ6");
                            ReadLine(s);
                            Send(s, "235 Authentication successful");
                        }
                        else if (cmd.StartsWith("AUTH PLAIN"))
                        {
                            if (cmd == "AUTH PLAIN")
                            {
                                Send(s, "334 ");
                                ReadLine(s);
                            }
                            Send(s, "235 Authentication successful");
                        }
                        else if (cmd.StartsWith("MAIL FROM:"))
                        {
                            from = line.Substring(10).Trim();
                            rcpt = 0;
                            Send(s, "250 OK");
                        }
                        else if (cmd.StartsWith("RCPT TO:"))
                        {
                            Send(s, from == null ? "503 MAIL first" : "250 OK");
                            if (from != null) rcpt++;
                        }
                        else if (cmd == "DATA")
                        {
                            if (rcpt == 0)
                            {
                                Send(s, "503 RCPT first");
                                continue;
                            }
                            Send(s, "354 End data with <CR><LF>.<CR><LF>");
                            MemoryStream mail = new MemoryStream();
                            byte[] raw;
                            while ((raw = ReadRaw(s)) != null && Encoding.ASCII.GetString(raw).TrimEnd('\r', '\n') != ".")
                            {
                                int dot = raw[0] == '.' ? 1 : 0;
                                mail.Write(raw, dot, raw.Length - dot);
                            }
                            string name = $"{DateTime.Now:yyyyMMddHHmmssfff}_{Interlocked.Increment(ref count)}.eml";
                            // The message is only written to this file; nothing is sent to the
                            // recipients named by RCPT, whatever their address.
                            File.WriteAllBytes(Path.Combine(mailDir, name), mail.ToArray());
                            from = null;
                            Send(s, "250 OK queued as " + name);
                        }
                        else if (cmd == "RSET")
                        {
                            from = null;
                            Send(s, "250 OK");
                        }
                        else if (cmd == "QUIT")
                        {
                            Send(s, "221 Bye");
                            break;
                        }
                        else
                            Send(s, "502 Command not implemented");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("SMTP: " + ex.Message);
            }
        }

        static void Send(Stream s, string line)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
            s.Write(bytes, 0, bytes.Length);
            s.Flush();
        }

        // One line as received, with its line end, or null at end of stream.
        static byte[] ReadRaw(Stream s)
        {
            MemoryStream buf = new MemoryStream();
            int b;
            while ((b = s.ReadByte()) != -1)
            {
                buf.WriteByte((byte)b);
                if (b == '\n') break;
            }
            return buf.Length == 0 ? null : buf.ToArray();
        }

        static string ReadLine(Stream s)
        {
            byte[] raw = ReadRaw(s);
            return raw == null ? null : Encoding.UTF8.GetString(raw).TrimEnd('\r', '\n');
        }
    }
}
