/*
 * Decodes the tagged binary form that ObjectOutputStream writes, inflating it first when it is
 * packed. readObject reads one tag byte and dispatches on it. Containers and Streamable objects
 * recurse through read for their contents, and a Streamable's own readObject pulls its fields back
 * through readObject, readInt, readByte and readBoolean in the order its writeObject wrote them.
 * Each byte array, array, Vector, Hashtable and Streamable is appended to _handles as soon as it
 * is created, so the index carried by a REFERENCE tag matches the order in which the writer
 * numbered them. finish ends the reading.
 */
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.binarystream
{
    /// <summary>
    /// Reads back the objects that ObjectOutputStream wrote; a Streamable object is created by
    /// its class name and fills itself through its readObject.
    /// </summary>
    public class ObjectInputStream
    {
        /// <summary>
        /// The stream the reader draws from: the caller's stream itself, or a DeflateStream over it
        /// when the form is packed.
        /// </summary>
        private Stream _stream;
        private BinaryReader _in;
        /// <summary>
        /// Objects in the order they were first met; REFERENCE n returns entry n. Strings, boxes
        /// and dates are not added here, because the writer does not number them either.
        /// </summary>
        private List<object> _handles;

        public ObjectInputStream(java.io.InputStream stream, bool bpack)
        {
            Stream source = stream.ToStream();
            // The true leaveOpen flags on the DeflateStream and the reader keep the caller's
            // stream open after finish.
            _stream = bpack ? new DeflateStream(source, CompressionMode.Decompress, true) : source;
            _in = new BinaryReader(_stream, System.Text.Encoding.UTF8, true);
            _handles = new List<object>();
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual object readObject()
        {
            // An exception already of type java.io.IOException, such as an unknown class, a type
            // that is not streamable or a bad tag, passes unchanged. The listed .NET failures of a
            // damaged stream, such as a short read, a handle outside _handles or a negative array
            // length, become a java.io.IOException carrying the cause's message.
            try
            {
                return read();
            }
            catch (java.io.IOException)
            {
                throw;
            }
            catch (System.Exception e) when (e is IOException || e is InvalidDataException ||
                                             e is System.InvalidCastException ||
                                             e is System.ArgumentException ||
                                             e is System.MissingMethodException)
            {
                throw new java.io.IOException("invalid binary stream: " + e.Message);
            }
        }

        private object read()
        {
            byte tag = _in.ReadByte();
            switch (tag)
            {
                case ObjectOutputStream.NULL:
                    return null;
                case ObjectOutputStream.REFERENCE:
                    // A handle at or past the number of registered objects throws
                    // ArgumentOutOfRangeException, which readObject reports as a damaged stream.
                    return _handles[_in.ReadInt32()];
                case ObjectOutputStream.STRING:
                    // A length-prefixed UTF-8 string, in the form BinaryWriter.Write(string)
                    // produces.
                    return _in.ReadString();
                case ObjectOutputStream.BOOLEAN:
                    return java.lang.Boolean.valueOf(_in.ReadBoolean());
                case ObjectOutputStream.INTEGER:
                    return new java.lang.Integer(_in.ReadInt32());
                case ObjectOutputStream.SHORT:
                    return new java.lang.Short(_in.ReadInt16());
                case ObjectOutputStream.LONG:
                    return new java.lang.Long(_in.ReadInt64());
                case ObjectOutputStream.FLOAT:
                    return new java.lang.Float(_in.ReadSingle());
                case ObjectOutputStream.DOUBLE:
                    return new java.lang.Double(_in.ReadDouble());
                case ObjectOutputStream.BYTE:
                    return new java.lang.Byte(_in.ReadSByte());
                case ObjectOutputStream.CHARACTER:
                    return new java.lang.Character((char) _in.ReadUInt16());
                case ObjectOutputStream.DATE:
                    return new java.util.Date(_in.ReadInt64());
                case ObjectOutputStream.BYTES:
                {
                    int length = _in.ReadInt32();
                    // ReadBytes returns fewer bytes when the stream ends early, so the count is
                    // checked against the announced length.
                    byte[] bytes = _in.ReadBytes(length);
                    if (bytes.Length != length)
                        throw new EndOfStreamException();
                    object result = (sbyte[]) (System.Array) bytes;
                    _handles.Add(result);
                    return result;
                }
                case ObjectOutputStream.ARRAY:
                {
                    System.Type type = findType(_in.ReadString());
                    System.Array array = System.Array.CreateInstance(type, _in.ReadInt32());
                    // The array is registered before its elements are read, so an element that
                    // refers back to it reads as this same array.
                    _handles.Add(array);
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(read(), i);
                    return array;
                }
                case ObjectOutputStream.VECTOR:
                {
                    java.util.Vector vector = new java.util.Vector();
                    _handles.Add(vector);
                    int count = _in.ReadInt32();
                    for (int i = 0; i < count; i++)
                        vector.addElement(read());
                    return vector;
                }
                case ObjectOutputStream.HASHTABLE:
                {
                    java.util.Hashtable table = new java.util.Hashtable();
                    _handles.Add(table);
                    int count = _in.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        // In the stream, each key comes before its value.
                        object key = read();
                        table.put(key, read());
                    }
                    return table;
                }
                case ObjectOutputStream.STREAMABLE:
                {
                    System.Type type = findType(_in.ReadString());
                    if (!typeof(Streamable).IsAssignableFrom(type))
                        throw new java.io.IOException("not streamable: " + type.FullName);
                    // The class must implement Streamable and have a public parameterless
                    // constructor. Without one, Activator throws MissingMethodException, which
                    // readObject turns into an IOException.
                    Streamable obj = (Streamable) System.Activator.CreateInstance(type);
                    // registered before its fields are read, so that they may point back to it
                    _handles.Add(obj);
                    obj.readObject(this);
                    return obj;
                }
                default:
                    throw new java.io.IOException("invalid binary stream: tag " + tag);
            }
        }

        private static System.Type findType(string name)
        {
            System.Type type = java.lang.Class.findType(name);
            if (type == null)
                throw new java.io.IOException("unknown class " + name);
            return type;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual int readInt()
        {
            // readInt, readByte and readBoolean serve a Streamable's readObject for its untagged
            // fields. guard turns a short or damaged stream into a java.io.IOException.
            return guard(_in.ReadInt32);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual sbyte readByte()
        {
            return guard(_in.ReadSByte);
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual bool readBoolean()
        {
            return guard(_in.ReadBoolean);
        }

        /// <summary>A failing read of the underlying stream is the damaged stream's IOException.</summary>
        private static T guard<T>(System.Func<T> read)
        {
            try
            {
                return read();
            }
            catch (System.Exception e) when (e is IOException || e is InvalidDataException)
            {
                throw new java.io.IOException("invalid binary stream: " + e.Message);
            }
        }

        // ends the reading
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void finish()
        {
            // Disposing the DeflateStream releases it without closing the caller's stream, which
            // was opened with leaveOpen. An unpacked stream is left as it is.
            if (_stream is DeflateStream)
                _stream.Dispose();
        }
    }
}
