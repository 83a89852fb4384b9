// Stand-in for the KBEngine client plugin's MemoryStream and Bundle: little-endian values, strings ending in
// a zero byte, unicode as a length-prefixed UTF-8 blob.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace KBEngine
{
    /// <summary>
    /// The plugin's MemoryStream works on a fixed byte buffer. This one grows a list of bytes
    /// instead and offers only the reads and writes this game uses.
    /// </summary>
    public class MemoryStream
    {
        List<byte> data = new List<byte>();
        int rpos;

        public uint length() => (uint)(data.Count - rpos);

        byte[] read(int n) { var b = data.GetRange(rpos, n).ToArray(); rpos += n; return b; }
        public byte readUint8() => read(1)[0];
        public ushort readUint16() => BitConverter.ToUInt16(read(2), 0);
        public uint readUint32() => BitConverter.ToUInt32(read(4), 0);
        public ulong readUint64() => BitConverter.ToUInt64(read(8), 0);
        public int readInt32() => BitConverter.ToInt32(read(4), 0);
        public float readFloat() => BitConverter.ToSingle(read(4), 0);
        public string readString()
        {
            int end = data.IndexOf(0, rpos);
            string s = Encoding.UTF8.GetString(read(end - rpos));
            rpos++;
            return s;
        }
        public string readUnicode() => Encoding.UTF8.GetString(read((int)readUint32()));
        public Vector3 readVector3() => new Vector3(readFloat(), readFloat(), readFloat());

        public void writeUint8(byte v) => data.Add(v);
        public void writeUint32(uint v) => data.AddRange(BitConverter.GetBytes(v));
        public void writeUint64(ulong v) => data.AddRange(BitConverter.GetBytes(v));
        public void writeInt32(int v) => data.AddRange(BitConverter.GetBytes(v));
        public void writeString(string v) { data.AddRange(Encoding.UTF8.GetBytes(v)); data.Add(0); }
        public void writeUnicode(string v) { var b = Encoding.UTF8.GetBytes(v); writeUint32((uint)b.Length); data.AddRange(b); }
    }

    public class Bundle
    {
        public MemoryStream stream = new MemoryStream();
        public void writeUint64(ulong v) => stream.writeUint64(v);
        public void writeInt32(int v) => stream.writeInt32(v);
        public void writeString(string v) => stream.writeString(v);
        public void writeUnicode(string v) => stream.writeUnicode(v);
    }
}
