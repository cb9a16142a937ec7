using System.IO;
using System.Text;

using IkGlobal;
using IkCore.DataFile;

namespace IkCore
{
    /// <summary>
    /// A .kbf file: a tree of named entries and streams under Root, read whole by OpenFile and
    /// written whole by Commit. The file stays open, and locked to other writers, until CloseFile.
    /// </summary>
    public class IkDataFile
    {
        private const string Magic = "IkKbf1";
        // The key IkFile decodes stored items with: text and bytes written here are read there.
        private const string Key = "YOUR_ENCRYPTION_KEY";

        private FileStream _file;
        private readonly IkEncrypt _encoder = new IkEncrypt();

        public string Path { get; private set; }

        public BaseEntry Root { get; private set; }

        /// <summary>
        /// With create set, an empty file is started at the path (an existing one is replaced on
        /// the first Commit); otherwise the file is read. A file that can't be opened, or is no
        /// project, gives Failure and leaves nothing open.
        /// </summary>
        public IkRtn OpenFile(string path, bool create)
        {
            CloseFile();
            try
            {
                _file = new FileStream(path, create ? FileMode.OpenOrCreate : FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                Path = path;
                Root = new BaseEntry();
                if (create)
                    return IkRtn.Ok;

                using (BinaryReader reader = new BinaryReader(_file, Encoding.UTF8, true))
                {
                    if (reader.ReadString() != Magic)
                        throw new InvalidDataException(path);
                    ReadEntry(reader, Root);
                }
            }
            catch
            {
                CloseFile();
                return IkRtn.Failure;
            }
            return IkRtn.Ok;
        }

        public IkRtn CloseFile()
        {
            if (_file != null)
            {
                _file.Dispose();
                _file = null;
            }
            return IkRtn.Ok;
        }

        /// <summary>
        /// The whole tree is built in memory first, so the file is only cut when the new content
        /// is ready.
        /// </summary>
        public IkRtn Commit()
        {
            MemoryStream buffer = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(buffer, Encoding.UTF8, true))
            {
                writer.Write(Magic);
                WriteEntry(writer, Root);
            }
            _file.Position = 0;
            _file.SetLength(0);
            _file.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
            _file.Flush(true);
            return IkRtn.Ok;
        }

        public BaseEntry InsertEntry(BaseEntry parent, string name)
        {
            BaseEntry entry = new BaseEntry();
            entry.Name = name;
            parent.Items.Add(entry);
            return entry;
        }

        public BaseStream InsertData(BaseEntry parent, string name, string text)
        {
            return InsertStream(parent, name, _encoder.EncodeText(Key, text));
        }

        public BaseStream InsertData(BaseEntry parent, string name, byte[] data)
        {
            return InsertStream(parent, name, _encoder.EncodeBinary(Key, data));
        }

        public BaseStream InsertTextData(BaseEntry parent, string name, string text)
        {
            return InsertData(parent, name, text);
        }

        public BaseStream InsertBinaryData(BaseEntry parent, string name, byte[] data)
        {
            return InsertData(parent, name, data);
        }

        public IkRtn SaveTextData(BaseStream stream, string text)
        {
            stream.SetData(IkText.GetBytes(_encoder.EncodeText(Key, text)));
            return IkRtn.Ok;
        }

        public string ReadTextData(BaseStream stream)
        {
            return _encoder.DecodeText(Key, IkText.GetString(stream.GetData()));
        }

        private BaseStream InsertStream(BaseEntry parent, string name, string encoded)
        {
            BaseStream stream = new BaseStream();
            stream.Name = name;
            stream.SetData(IkText.GetBytes(encoded));
            parent.Items.Add(stream);
            return stream;
        }

        private void WriteEntry(BinaryWriter writer, BaseEntry entry)
        {
            writer.Write(entry.Items.Count);
            foreach (BaseItem item in entry.Items)
            {
                BaseEntry child = item as BaseEntry;
                writer.Write(child != null);
                writer.Write(item.Name);
                if (child != null)
                {
                    WriteEntry(writer, child);
                }
                else
                {
                    byte[] data = ((BaseStream)item).GetData();
                    writer.Write(data.Length);
                    writer.Write(data);
                }
            }
        }

        private void ReadEntry(BinaryReader reader, BaseEntry entry)
        {
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                bool isEntry = reader.ReadBoolean();
                string name = reader.ReadString();
                if (isEntry)
                {
                    ReadEntry(reader, InsertEntry(entry, name));
                }
                else
                {
                    BaseStream stream = new BaseStream();
                    stream.Name = name;
                    stream.SetData(reader.ReadBytes(reader.ReadInt32()));
                    entry.Items.Add(stream);
                }
            }
        }
    }
}
