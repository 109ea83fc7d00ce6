// Stand-in of the JalvoVan PDM server: the record list a script makes with
// Context.CreateObject('SmRecList.SmRecordList') (typed columns, records, values), and its form in a
// SOAP answer: xsi:type="sof:recordlist" holding the XML document of a replica (its schema inline,
// one <Record> a record), which part 019's client reads back as a replica.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace JalvoVan.Server
{
    public sealed class SmRecordList
    {
        public const string NsReplica = "http://pprschemas.com.quavanex/PPRREPLICA";
        private readonly List<(string Name, int Type)> columns = new List<(string, int)>();
        private readonly List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();

        public Dictionary<string, object> Constants { get; } = new Dictionary<string, object>
        {
            ["sdtChar"] = Sdt.Char, ["sdtInteger"] = Sdt.Integer, ["sdtBoolean"] = Sdt.Boolean, ["sdtObjectIdentifier"] = Sdt.ObjectIdentifier,
        };

        /// <summary>Adds a column of that name, size (-1: the type's) and type.</summary>
        public void AddHeader(string name, int size, int type)
        {
            if (columns.Any(c => c.Name == name)) throw new ArgumentException("The record list has a column " + name + " already.");
            columns.Add((name, type));
        }
        /// <summary>The same for a long text column.</summary>
        public void AddHeader2(string name, int size, int type) => AddHeader(name, size, type);

        /// <summary>Adds an empty record; its index is its handle.</summary>
        public int AddRecord() { records.Add(new Dictionary<string, object>()); return records.Count - 1; }
        public void DeleteRecord(int index) => records.RemoveAt(Check(index));
        public int RecordCount => records.Count;

        /// <summary>Sets a value (a script's "list.Value(name, record) = value"), in its column's type.</summary>
        public void SetValue(string name, int record, object value)
        {
            int column = columns.FindIndex(c => c.Name == name);
            if (column < 0) throw new ArgumentException("The record list has no column " + name + ".");
            int type = columns[column].Type;
            records[Check(record)][name] = value == null ? null : XsdType(type) switch
            {
                "xs:int" => Convert.ToInt32(value, CultureInfo.InvariantCulture),
                "xs:double" => Convert.ToDouble(value, CultureInfo.InvariantCulture),
                "xs:boolean" => Convert.ToBoolean(value, CultureInfo.InvariantCulture),
                "xs:dateTime" => value is DateTime ? value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture),
                _ => Convert.ToString(value, CultureInfo.InvariantCulture),
            };
        }

        private int Check(int index) => index >= 0 && index < records.Count ? index
            : throw new ArgumentOutOfRangeException(nameof(index), "No record " + index + " in a record list of " + records.Count + ".");

        private static string XsdType(int sdt) => sdt switch
        {
            Sdt.SmallInt or Sdt.Integer or Sdt.ObjectIdentifier => "xs:int",
            Sdt.Double or Sdt.Money => "xs:double",
            Sdt.Boolean => "xs:boolean",
            Sdt.Date or Sdt.Time or Sdt.Timestamp or Sdt.EffectiveFrom or Sdt.EffectiveUntil => "xs:dateTime",
            _ => "xs:string",
        };

        /// <summary>
        /// &lt;RecordList&gt;: the replica's schema (a class Record, a column an element), then a &lt;Record&gt; a record;
        /// a text cell without a value is empty, as the server's record lists have it.
        /// </summary>
        public void Write(XmlWriter w)
        {
            const string xs = "http://www.w3.org/2001/XMLSchema";
            w.WriteStartElement("RecordList");
            w.WriteStartElement("xs", "schema", xs);
            w.WriteAttributeString("id", "RecordList");
            w.WriteAttributeString("xmlns", NsReplica);
            w.WriteAttributeString("targetNamespace", NsReplica);
            w.WriteAttributeString("attributeFormDefault", "qualified");
            w.WriteAttributeString("elementFormDefault", "qualified");
            w.WriteStartElement("element", xs);
            w.WriteAttributeString("name", "RecordList");
            w.WriteStartElement("complexType", xs);
            w.WriteStartElement("choice", xs);
            w.WriteAttributeString("maxOccurs", "unbounded");
            w.WriteStartElement("element", xs);
            w.WriteAttributeString("name", "Record");
            w.WriteAttributeString("type", "Record");
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteStartElement("complexType", xs);
            w.WriteAttributeString("name", "Record");
            w.WriteStartElement("sequence", xs);
            foreach (var (name, type) in columns)
            {
                w.WriteStartElement("element", xs);
                w.WriteAttributeString("name", XmlConvert.EncodeLocalName(name));
                w.WriteAttributeString("minOccurs", "0");
                w.WriteAttributeString("type", XsdType(type));
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            foreach (var record in records)
            {
                w.WriteStartElement("Record");
                foreach (var (name, type) in columns)
                    if ((record.GetValueOrDefault(name) ?? (XsdType(type) == "xs:string" ? "" : null)) is object value)
                        w.WriteElementString(XmlConvert.EncodeLocalName(name), value switch
                        {
                            bool b => b ? "true" : "false",
                            double d => d.ToString("R", CultureInfo.InvariantCulture),
                            DateTime t => t.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture),
                            _ => Convert.ToString(value, CultureInfo.InvariantCulture),
                        });
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }
}
