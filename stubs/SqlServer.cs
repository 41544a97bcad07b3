// Stand-in for SQL Server on 127.0.0.1:1433: a plain TDS 7.4 server without encryption that accepts
// any login and answers the one call that DemoAuth makes, the stored procedure SaveDemoAuthLog
// (001_DemoAuth/src/DemoAuth.sql). It keeps the rows in memory and answers IsExists by the same
// rule: 'y' when that AadharNo has a 'y' STATUS on record, else 'n'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Stubs
{
    class SqlServer
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly List<Dictionary<string, string>> demoAuthLog = new List<Dictionary<string, string>>();

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte type = 0;
                        MemoryStream message = new MemoryStream();
                        byte[] header = new byte[8];
                        do
                        {
                            if (!ReadFully(stream, header))
                                return;
                            type = header[0];
                            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                            ReadFully(stream, body);
                            message.Write(body, 0, body.Length);
                        } while ((header[1] & 1) == 0);

                        byte[] reply;
                        switch (type)
                        {
                            case 0x12: reply = PreloginReply(); break;
                            case 0x10: reply = LoginReply(); break;
                            case 0x03: lock (demoAuthLog) reply = RpcReply(message.ToArray()); break;
                            // Every other message type, an SQL batch included, gets an empty DONE
                            // token and nothing is run, whereas SQL Server would execute the
                            // batch.
                            default: reply = Done(0xFD, 0, 0); break;
                        }
                        // Each reply goes out as one packet of whatever size it has, while SQL
                        // Server splits replies at the negotiated packet size.
                        byte[] packet = new byte[reply.Length + 8];
                        packet[0] = 0x04;
                        packet[1] = 0x01;
                        packet[2] = (byte)(packet.Length >> 8);
                        packet[3] = (byte)packet.Length;
                        packet[6] = 1;
                        reply.CopyTo(packet, 8);
                        stream.Write(packet, 0, packet.Length);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("SQL stand-in: " + ex.Message);
                }
            }
        }

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                    return false;
            return true;
        }

        // VERSION, ENCRYPTION = NOT_SUP, INSTOPT, THREADID, MARS off.
        static byte[] PreloginReply() => new byte[] {
            0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF,
            16, 0, 0, 0, 0, 0, 2, 0, 0 };

        static byte[] LoginReply()
        {
            MemoryStream tokens = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(tokens);
            writer.Write((byte)0xE3);
            writer.Write((ushort)(3 + Collation.Length));
            writer.Write((byte)7);
            writer.Write((byte)Collation.Length);
            writer.Write(Collation);
            writer.Write((byte)0);
            byte[] name = Encoding.Unicode.GetBytes("SQL stand-in");
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            writer.Write((byte)1);
            writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            writer.Write((byte)(name.Length / 2));
            writer.Write(name);
            writer.Write(new byte[] { 16, 0, 0, 0 });
            writer.Write(Done(0xFD, 0, 0));
            return tokens.ToArray();
        }

        static byte[] Done(byte token, ushort status, long rows)
        {
            MemoryStream done = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(done);
            writer.Write(token);
            writer.Write(status);
            writer.Write((ushort)0);
            writer.Write(rows);
            return done.ToArray();
        }

        byte[] RpcReply(byte[] request)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(request));
            reader.ReadBytes(reader.ReadInt32() - 4);
            string procedure = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadUInt16() * 2));
            reader.ReadUInt16();
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                reader.ReadByte();
                if (reader.ReadByte() != 0xE7)
                    throw new InvalidDataException("only NVARCHAR parameters are supported");
                reader.ReadBytes(2 + Collation.Length);
                ushort length = reader.ReadUInt16();
                parameters[name] = length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
            }
            Console.WriteLine("EXEC " + procedure + " " + string.Join(", ", parameters.Select(p => p.Key + "='" + p.Value + "'")));
            if (procedure != "SaveDemoAuthLog" || !parameters.TryGetValue("@Flag", out string flag) || flag != "Save")
                return Done(0xFE, 0, 0);

            parameters.Remove("@Flag");
            demoAuthLog.Add(parameters);
            string isExists = demoAuthLog.Any(row => row["@AadharNo"] == parameters["@AadharNo"] && row["@STATUS"] == "y") ? "y" : "n";
            Console.WriteLine("SaveDemoAuthLog saved a row, IsExists=" + isExists);

            MemoryStream tokens = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(tokens);
            byte[] column = Encoding.Unicode.GetBytes("IsExists");
            writer.Write((byte)0x81);
            writer.Write((ushort)1);
            writer.Write(0);
            writer.Write((ushort)0x0001);
            writer.Write((byte)0xE7);
            writer.Write((ushort)2);
            writer.Write(Collation);
            writer.Write((byte)(column.Length / 2));
            writer.Write(column);
            writer.Write((byte)0xD1);
            writer.Write((ushort)2);
            writer.Write(Encoding.Unicode.GetBytes(isExists));
            writer.Write(Done(0xFE, 0x0010, 1));
            return tokens.ToArray();
        }
    }
}
