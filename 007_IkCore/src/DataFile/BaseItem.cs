using System.Collections.Generic;
using System.Linq;

namespace IkCore.DataFile
{
    /// <summary>
    /// A named item of a data file: an entry (a folder of items) or a stream (bytes).
    /// </summary>
    public abstract class BaseItem
    {
        public string Name { get; set; }
    }

    public class BaseEntry : BaseItem
    {
        public List<BaseItem> Items { get; } = new List<BaseItem>();

        /// <summary>
        /// Null when the entry holds no stream of that name.
        /// </summary>
        public BaseStream GetStream(string name)
        {
            return Items.OfType<BaseStream>().FirstOrDefault(p => p.Name == name);
        }

        public BaseEntry GetEntry(string name)
        {
            return Items.OfType<BaseEntry>().FirstOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// Removes the entries and streams of that name; none is not an error.
        /// </summary>
        public void Remove(string name)
        {
            Items.RemoveAll(p => p.Name == name);
        }
    }

    public class BaseStream : BaseItem
    {
        private byte[] _data = new byte[0];

        public byte[] GetData()
        {
            return _data;
        }

        public void SetData(byte[] data)
        {
            _data = data;
        }
    }
}
