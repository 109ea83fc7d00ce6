/*
 * Encodes an object graph as a tag byte followed by the object's data, through a BinaryWriter over
 * the caller's stream, or over a DeflateStream when the form is packed. write dispatches on the
 * runtime type. Null, strings, java.lang boxes and dates are written in full at every occurrence.
 * Byte arrays, arrays, Vectors, Hashtables and Streamable objects receive a handle the first time
 * they are met, and any later occurrence becomes REFERENCE followed by that handle. A Streamable's
 * writeObject calls back into writeObject, writeInt, writeByte and writeBoolean, and its
 * readObject must read them in the same order. finish must come last so that the packed form is
 * completed.
 */
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.binarystream
{
    /// <summary>
    /// Writes objects in the binary form that ObjectInputStream reads: strings, the java.lang
    /// boxes, dates, arrays, Vectors, Hashtables and Streamable objects, each object once (a
    /// second occurrence is written as a reference to the first). Packed, the form is deflated.
    /// </summary>
    public class ObjectOutputStream
    {
        // the tags that begin each object
        internal const byte NULL = 0;
        /// <summary>
        /// ObjectInputStream switches on these same constants, and their values are the tags of
        /// every stream already written, so a new type needs a new number rather than a reused one.
        /// </summary>
        internal const byte REFERENCE = 1;      // handle of an object already in the stream
        internal const byte STRING = 2;
        internal const byte STREAMABLE = 3;     // class name, then what its writeObject wrote
        internal const byte BOOLEAN = 4;
        internal const byte INTEGER = 5;
        internal const byte SHORT = 6;
        internal const byte LONG = 7;
        internal const byte FLOAT = 8;
        internal const byte DOUBLE = 9;
        internal const byte BYTE = 10;
        internal const byte DATE = 11;
        internal const byte BYTES = 12;         // sbyte[]
        internal const byte ARRAY = 13;         // element class name, length, elements
        internal const byte VECTOR = 14;
        internal const byte HASHTABLE = 15;
        internal const byte CHARACTER = 16;

        private Stream _stream;
        private BinaryWriter _out;
        /// <summary>
        /// Keys compare by reference, so two equal but distinct Vectors get separate handles. The
        /// value is the count of objects registered before this one, starting at 0.
        /// </summary>
        private Dictionary<object, int> _handles;

        public ObjectOutputStream(java.io.OutputStream stream, bool bpack)
        {
            Stream target = stream.ToStream();
            // leaveOpen true keeps the caller's stream open when finish disposes the
            // DeflateStream.
            _stream = bpack ? new DeflateStream(target, CompressionLevel.Optimal, true) : target;
            _out = new BinaryWriter(_stream, System.Text.Encoding.UTF8, true);
            _handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeObject(object obj)
        {
            // A .NET IOException from the underlying stream becomes a java.io.IOException with the
            // same message.
            try
            {
                write(obj);
            }
            catch (IOException e)
            {
                throw new java.io.IOException(e.Message);
            }
        }

        private void write(object obj)
        {
            if (obj == null)
            {
                _out.Write(NULL);
                return;
            }
            if (obj is string)
            {
                _out.Write(STRING);
                // Written length-prefixed in UTF-8, as BinaryReader.ReadString expects.
                _out.Write((string) obj);
                return;
            }
            if (obj is java.lang.Boolean)
            {
                _out.Write(BOOLEAN);
                _out.Write(((java.lang.Boolean) obj).booleanValue());
                return;
            }
            if (obj is java.lang.Integer)
            {
                _out.Write(INTEGER);
                _out.Write(((java.lang.Integer) obj).intValue());
                return;
            }
            if (obj is java.lang.Short)
            {
                _out.Write(SHORT);
                _out.Write(((java.lang.Short) obj).shortValue());
                return;
            }
            if (obj is java.lang.Long)
            {
                _out.Write(LONG);
                _out.Write(((java.lang.Long) obj).longValue());
                return;
            }
            if (obj is java.lang.Float)
            {
                _out.Write(FLOAT);
                _out.Write(((java.lang.Float) obj).floatValue());
                return;
            }
            if (obj is java.lang.Double)
            {
                _out.Write(DOUBLE);
                _out.Write(((java.lang.Double) obj).doubleValue());
                return;
            }
            if (obj is java.lang.Byte)
            {
                _out.Write(BYTE);
                // One byte, read back as a signed byte.
                _out.Write((sbyte) ((java.lang.Byte) obj).intValue());
                return;
            }
            if (obj is java.lang.Character)
            {
                _out.Write(CHARACTER);
                // The two bytes of the UTF-16 code unit.
                _out.Write((ushort) ((java.lang.Character) obj).charValue());
                return;
            }
            if (obj is java.util.Date)
            {
                _out.Write(DATE);
                // The milliseconds that Date.getTime returns, read back through the Date(long)
                // constructor.
                _out.Write(((java.util.Date) obj).getTime());
                return;
            }

            int handle;
            // Take a Vector holding one array twice. The Vector gets handle 0 and the array gets
            // handle 1 on its first occurrence, and the second occurrence is written as REFERENCE
            // then 1.
            if (_handles.TryGetValue(obj, out handle))
            {
                _out.Write(REFERENCE);
                _out.Write(handle);
                return;
            }
            // The handle is taken before the contents are written, so a Vector that contains
            // itself writes that element as REFERENCE 0. The reader registers at the same point,
            // which keeps the two numberings equal.
            _handles.Add(obj, _handles.Count);

            if (obj is sbyte[])
            {
                sbyte[] bytes = (sbyte[]) obj;
                _out.Write(BYTES);
                _out.Write(bytes.Length);
                // Write(byte[]) adds no length of its own, hence the count written just before it.
                _out.Write((byte[]) (System.Array) bytes);
            }
            else if (obj is System.Array)
            {
                System.Array array = (System.Array) obj;
                _out.Write(ARRAY);
                // The element class by its Java name, which ObjectInputStream resolves with
                // java.lang.Class.findType to create the array.
                _out.Write(java.lang.Class.FromType(obj.GetType().GetElementType()).getName());
                _out.Write(array.Length);
                for (int i = 0; i < array.Length; i++)
                    write(array.GetValue(i));
            }
            else if (obj is java.util.Vector)
            {
                java.util.Vector vector = (java.util.Vector) obj;
                _out.Write(VECTOR);
                _out.Write(vector.size());
                for (int i = 0; i < vector.size(); i++)
                    write(vector.elementAt(i));
            }
            else if (obj is java.util.Hashtable)
            {
                java.util.Hashtable table = (java.util.Hashtable) obj;
                _out.Write(HASHTABLE);
                _out.Write(table.size());
                // Entries go out in the table's enumeration order, each key followed by its value.
                java.util.Enumeration keys = table.keys();
                while (keys.hasMoreElements())
                {
                    object key = keys.nextElement();
                    write(key);
                    write(table.get(key));
                }
            }
            else if (obj is Streamable)
            {
                _out.Write(STREAMABLE);
                // The reader recreates the object from this name with its parameterless
                // constructor, then calls its readObject.
                _out.Write(java.lang.Class.FromType(obj.GetType()).getName());
                ((Streamable) obj).writeObject(this);
            }
            else
                throw new java.io.IOException("not streamable: " + obj.GetType().FullName);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeInt(int v)
        {
            // writeInt, writeByte and writeBoolean write raw values without a tag, for a
            // Streamable's writeObject. Its readObject must read them back with readInt, readByte
            // and readBoolean.
            _out.Write(v);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeByte(int v)
        {
            // Keeps only the low eight bits of v.
            _out.Write((sbyte) v);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void writeBoolean(bool v)
        {
            _out.Write(v);
        }

        // ends the stream: the packed form is completed and everything is handed on
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void finish()
        {
            try
            {
                // The writer's buffer is flushed first. Disposing the DeflateStream then writes
                // its final block, without which the packed form is incomplete, while leaveOpen
                // keeps the caller's stream open. An unpacked stream only needs a flush.
                _out.Flush();
                if (_stream is DeflateStream)
                    _stream.Dispose();
                else
                    _stream.Flush();
            }
            catch (IOException e)
            {
                throw new java.io.IOException(e.Message);
            }
        }
    }
}
