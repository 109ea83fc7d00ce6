/*
 * Exercises a record-list library, a script server and an ISO 8601 helper through xUnit tests.
 * NewList builds a four-column mutable list wired to one Listener, which logs each record, value
 * and column event into Seen; the tests then read Seen to check which events fired and in what
 * order. Ids and Ids2 drain iterators so their contents can be compared. The record-list tests
 * cover sorting, filtering, grouping by a column-name prefix, vetoes, clearing and garbage
 * collection of removed records. The server tests start a JalvoVanServer on a temporary folder,
 * open a context through Connect, and run scripts, faults and uploads against it.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using com.jalvovan.client.api.embeddedscripts;
using com.jalvovan.client.api.embeddedscripts.soap;
using com.jalvovan.client.api.recordlist;
using com.jalvovan.client.api.recordlist.events;
using com.jalvovan.client.api.util;
using com.jalvovan.client.exceptions;
using JalvoVan.Server;

namespace Enterprise.Tests
{
    // The sorted and filtered iterators print to java.lang.System.out when told of a new record.
    [Collection("java.lang.System")]
    public class JalvoVanTests
    {
        /// <summary>
        /// Column types passed to addColumn; Int is java.lang.Integer, so setValueAsInt values fit
        /// column n, while a string put there is refused, as a later test shows.
        /// </summary>
        private static readonly java.lang.Class Str = java.lang.Class.FromType(typeof(string));
        private static readonly java.lang.Class Int = java.lang.Class.FromType(typeof(java.lang.Integer));

        /// <summary>
        /// One instance can be registered for record, value and column events at once. VetoAdd and
        /// VetoRemoveColumn make the before-hooks call stop(), which the tests expect to surface as
        /// VetoException from the call that caused the event.
        /// </summary>
        private sealed class Listener : RecordListChangeListener, RecordListValueChangeListener, ColumnsChangeListener
        {
            public readonly List<string> Seen = new List<string>();
            public bool VetoAdd, VetoRemoveColumn;
            /// <summary>
            /// The tag is logged before the veto, so a refused add still leaves "beforeAdd" in
            /// Seen; the event-order check in the first test relies on this.
            /// </summary>
            public void beforeAdd(RecordListChangeEvent e) { Seen.Add("beforeAdd"); if (VetoAdd) e.stop(); }
            public void afterAdd(RecordListChangeEvent e) { Seen.Add("afterAdd"); }
            public void beforeRemove(RecordListChangeEvent e) { Seen.Add("beforeRemove"); }
            public void afterRemove(RecordListChangeEvent e) { Seen.Add("afterRemove"); }
            public void beforeChange(RecordListValueChangeEvent e) { }
            /// <summary>
            /// Only the column index is logged, so "change 1" means column n changed, whichever
            /// record it was.
            /// </summary>
            public void afterChange(RecordListValueChangeEvent e) { Seen.Add("change " + e.getIndex()); }
            public void beforeAdd(ColumnsChangeEvent e) { }
            public void afterAdd(ColumnsChangeEvent e) { Seen.Add("column added"); }
            public void beforeRemove(ColumnsChangeEvent e) { if (VetoRemoveColumn) e.stop(); }
            public void afterRemove(ColumnsChangeEvent e) { Seen.Add("column removed"); }
        }

        private sealed class Above : ICondition
        {
            /// <summary>
            /// The null check runs first, so getValueAsInt is never reached for a record whose n is
            /// empty; for n values 1, 3, 2 it keeps 3 and 2.
            /// </summary>
            public bool evaluate(object o) => ((IRecord)o).getValue(1) != null && ((IRecord)o).getValueAsInt(1) > 1;
        }

        private sealed class Descending : java.util.Comparator
        {
            /// <summary>
            /// A missing n counts as -1, so such records sort last; compare returns N(b) - N(a),
            /// e.g. a=3, b=1 gives 1 - 3 = -2, so 3 comes before 1.
            /// </summary>
            private static int N(object r) => ((IRecord)r).getValue(1) == null ? -1 : ((IRecord)r).getValueAsInt(1);
            public int compare(object a, object b) => N(b) - N(a);
        }

        /// <summary>
        /// Listeners are attached before the columns are added, so each of the four addColumn calls
        /// is logged as "column added". Each number n becomes a record "r" + n, n, "city" + n,
        /// "zip" + n, written through the index, int, name and index setters in turn.
        /// </summary>
        private static IMutableRecordList NewList(Listener listener, params int[] numbers)
        {
            IMutableRecordList list = new MutableRecordList();
            list.addRecordListChangeListener(listener);
            list.addRecordListValueChangeListener(listener);
            list.getColumns().addColumnsChangeListener(listener);
            list.getColumns().addColumn("id", Str);
            list.getColumns().addColumn("n", Int);
            list.getColumns().addColumn("addr.city", Str);
            list.getColumns().addColumn("addr.zip", Str);
            foreach (int n in numbers)
            {
                IMutableRecord r = list.addRecord();
                r.setValue(0, "r" + n);
                r.setValueAsInt(1, n);
                r.setValueByName("addr.city", "city" + n);
                r.setValue(3, "zip" + n);
            }
            return list;
        }

        /// <summary>
        /// The pattern match calls IMutableRecord's getValue when the iterator yields mutable
        /// records and IRecord's otherwise. Draining consumes the iterator, so each call needs a
        /// fresh one.
        /// </summary>
        private static List<string> Ids(java.util.Iterator it, int column = 0)
        {
            var ids = new List<string>();
            while (it.hasNext())
            {
                object r = it.next();
                ids.Add((string)(r is IMutableRecord m ? m.getValue(column) : ((IRecord)r).getValue(column)));
            }
            return ids;
        }

        [Fact]
        public void RecordListsTellListenersSortFilterGroupAndVeto()
        {
            // A record made by the factory starts with no columns at all.
            IMutableRecord single = RecordsFactory.getInstance().createMutableRecord();
            Assert.Equal(0, single.getColumns().size());

            var listener = new Listener();
            IMutableRecordList list = NewList(listener, 1, 3, 2);
            IRecordList readOnly = list.getRecordList();
            // One event per addColumn call made in NewList.
            Assert.Equal(4, listener.Seen.FindAll(s => s == "column added").Count);
            Assert.Contains("change 1", listener.Seen);
            Assert.Equal(3, readOnly.size());
            // Ids2 keeps insertion order, so index 1 is the record built from 3.
            Assert.Equal("city3", ((IRecord)Ids2(readOnly)[1]).getValueByName("addr.city"));

            // Descending over 1, 3, 2 gives 3, 2, 1.
            Assert.Equal(new[] { "r3", "r2", "r1" }, Ids(list.getSortedIterator(new Descending(), true)));
            // Above drops r1 (n = 1); the rest stay in insertion order.
            Assert.Equal(new[] { "r3", "r2" }, Ids(readOnly.getFilteredIterator(new Above(), false)));

            // Grouping by "addr." keeps only the two columns with that prefix and strips it from
            // their names, so group column 0 is city and column 1 is zip.
            IMutableRecordList group = RecordListUtils.getRecordListByGroup(list, "addr.");
            Assert.Equal(2, group.getColumns().size());
            Assert.Equal("zip", group.getColumns().get(1).getName());
            var first = (IMutableRecord)group.iterator().next();
            Assert.Equal("city1", first.getValue(0));
            // Group column 1 maps to list column 3, so the write lands on the first base record.
            first.setValue(1, "75001");
            Assert.Equal("75001", ((IMutableRecord)list.iterator().next()).getValue(3));
            IRecordList readOnlyGroup = RecordListUtils.getRecordListByGroup(readOnly, "addr.");
            // The read-only group over readOnly sees the same value, in insertion order.
            Assert.Equal(new[] { "75001", "zip3", "zip2" }, Ids(readOnlyGroup.iterator(), 1));
            var inGroup = new Listener();
            // inGroup listens on both group lists; the single write below is expected to reach it
            // three times, each reported at group index 1, where zip sits.
            group.addRecordListValueChangeListener(inGroup);
            readOnlyGroup.addRecordListValueChangeListener(inGroup);
            ((IMutableRecord)list.iterator().next()).setValue(3, "75002");
            Assert.Equal(new[] { "change 1", "change 1", "change 1" }, inGroup.Seen);
            Assert.Equal("addr", RecordListUtils.getGroupName(list, 0));

            // A vetoed add throws and leaves the size at 3.
            listener.VetoAdd = true;
            Assert.Throws<VetoException>(() => list.addRecord());
            Assert.Equal(3, list.size());
            listener.VetoAdd = false;
            var veto = new Listener { VetoAdd = true };
            // A veto on the mutable group blocks adds made through the group. The same listener on
            // the read-only group blocks adds to the base list, so these groups pass the base
            // list's add events on to their own listeners.
            group.addRecordListChangeListener(veto);
            Assert.Throws<VetoException>(() => group.addRecord());
            group.removeRecordListChangeListener(veto);
            readOnlyGroup.addRecordListChangeListener(veto);
            Assert.Throws<VetoException>(() => list.addRecord());
            readOnlyGroup.removeRecordListChangeListener(veto);
            Assert.Equal(3, list.size());
            IMutableRecord added = list.addRecord();
            added.setValueAsInt(1, 7);
            // The tail of Seen: the add vetoed at the read-only group still logged beforeAdd here,
            // then the real add logs beforeAdd and afterAdd, and setting n logs change 1.
            Assert.Equal(new[] { "beforeAdd", "beforeAdd", "afterAdd", "change 1" }, listener.Seen.GetRange(listener.Seen.Count - 4, 4));

            // Removing through this iterator fires remove events and takes the list from 4 records
            // back to 3.
            java.util.Iterator it = list.getIterator(false);
            it.next();
            it.remove();
            Assert.Equal(3, readOnly.size());
            Assert.Contains("afterRemove", listener.Seen);
            // An iterator over the read-only view refuses remove.
            Assert.Throws<java.lang.UnsupportedOperationException>(() => readOnly.iterator().remove());

            // With events off, neither the add nor the value set is logged, yet readOnlyGroup
            // still counts the new record, giving 4.
            list.enableMutableRecordListEvents(false);
            list.addRecord().setValueAsInt(1, 0);
            list.enableMutableRecordListEvents(true);
            Assert.Equal(4, readOnlyGroup.size());

            // Removing column 0 shifts n to index 0; r1 is already gone, so the first record is r3
            // with n = 3.
            list.getColumns().removeColumn(0);
            Assert.Equal("n", list.getColumns().get(0).getName());
            Assert.Equal(3, ((IMutableRecord)list.iterator().next()).getValueAsInt(0));
            Assert.Contains("column removed", listener.Seen);
        }

        /// <summary>
        /// Collects the records themselves rather than one column, for tests that need the whole
        /// record.
        /// </summary>
        private static List<object> Ids2(IRecordList list)
        {
            var records = new List<object>();
            for (java.util.Iterator it = list.iterator(); it.hasNext();) records.Add(it.next());
            return records;
        }

        [Fact]
        public void RecordsCanBeAddedAfterClearAndAfterSynchronizedIterators()
        {
            // A sorted iterator over an empty list has nothing to return.
            Assert.False(new MutableRecordList().getSortedIterator(new Descending(), true).hasNext());
            var listener = new Listener();
            IMutableRecordList list = NewList(listener, 5, 1);
            // sorted is created before the add and the clear so that it is told of both.
            IRecordListIterator sorted = list.getSortedIterator(new Descending(), true);
            list.getFilteredIterator(new Above(), true);
            list.addRecord().setValueAsInt(1, 9);
            Assert.Equal(3, list.size());
            list.clear();
            Assert.Equal(0, list.size());
            // clear logs one afterRemove per record: two from NewList plus the one with n = 9.
            Assert.Equal(3, listener.Seen.FindAll(s => s == "afterRemove").Count);
            list.addRecord();
            Assert.Equal(1, list.size());
            Assert.Equal(4, Ids(sorted.cloneIterator()).Count);
        }

        [Fact]
        public void VetoedColumnRemovalKeepsTheColumn()
        {
            // The veto is set before NewList so it is in place when the listener is registered.
            var listener = new Listener { VetoRemoveColumn = true };
            IMutableRecordList list = NewList(listener, 1);
            // Refusing the removal throws; the column count stays 4 and n keeps index 1.
            Assert.Throws<VetoException>(() => list.getColumns().removeColumn(1));
            Assert.Equal(4, list.getColumns().size());
            Assert.Equal("n", list.getColumns().get(1).getName());
            Assert.DoesNotContain("column removed", listener.Seen);
        }

        [Fact]
        public void ARemovedRecordIsNotKeptByTheGroupLists()
        {
            // Both group lists are iterated inside RemoveFirst, so they have seen the record
            // before it is removed. The weak reference then shows they do not hold it.
            IMutableRecordList list = NewList(new Listener(), 1, 2);
            IMutableRecordList group = RecordListUtils.getRecordListByGroup(list, "addr.");
            IRecordList readOnlyGroup = RecordListUtils.getRecordListByGroup(list.getRecordList(), "addr.");
            System.WeakReference removed = RemoveFirst(list, group, readOnlyGroup);
            // Collect, wait for finalizers, then collect again, so objects freed only after
            // finalizing are also reclaimed before IsAlive is read.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
            Assert.False(removed.IsAlive);
            Assert.Equal(new[] { "zip2" }, Ids(group.iterator(), 1));
            Assert.Equal(new[] { "zip2" }, Ids(readOnlyGroup.iterator(), 1));
        }

        /// <summary>
        /// NoInlining keeps the iterator and record locals in this frame, so no strong reference to
        /// the removed record outlives the call in the test method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static System.WeakReference RemoveFirst(IMutableRecordList list, IMutableRecordList group, IRecordList readOnlyGroup)
        {
            Ids(group.iterator(), 1);
            Ids(readOnlyGroup.iterator(), 1);
            java.util.Iterator it = list.getIterator(false);
            var removed = new System.WeakReference(it.next());
            it.remove();
            return removed;
        }

        [Fact]
        public void AValueOfAnotherTypeThanItsColumnIsRefused()
        {
            IMutableRecordList list = NewList(new Listener(), 1);
            IMutableRecord record = (IMutableRecord)list.iterator().next();
            // A string for the Integer column and a name with no column both throw
            // MutableRecordException; the stored value stays 1.
            Assert.Throws<MutableRecordException>(() => record.setValue(1, "one"));
            Assert.Throws<MutableRecordException>(() => record.setValueByName("missing", "x"));
            Assert.Equal(1, record.getValueAsInt(1));
        }

        /// <summary>
        /// execute needs a context, so Connect creates one from a connection string built for fixed
        /// credentials and the database "parts".
        /// </summary>
        private static ConnectionModel Connect(JalvoVanServer server)
        {
            var model = new ConnectionModel(server.BaseUrl);
            var connection = new JalvoVanConnectionString();
            connection.setUserName("alice");
            connection.setUserPassword("secret");
            connection.setDatabaseName("parts");
            Assert.NotNull(model.createContext(connection.ToString()));
            return model;
        }

        [Fact]
        public void ScriptsRunInAContextWithTheirParameters()
        {
            // The store folder is a fresh random path under the temp folder; using disposes the
            // server when the test ends.
            using var server = new JalvoVanServer(0, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            ConnectionModel model = Connect(server);
            // Each Parameter becomes a script variable by name, and session exposes the context's
            // database name: 6 * 7 + ':' + 'bob' + ':' + 'parts' gives "42:bob:parts".
            object result = model.execute("JavaScript", "a * b + ':' + who + ':' + session.DatabaseName",
                new[] { new Parameter("a", new java.lang.Integer(6)), new Parameter("b", new java.lang.Integer(7)), new Parameter("who", "bob") });
            Assert.Equal("42:bob:parts", result);
            // Double, Integer and Boolean values come back in the same Java box types; a null
            // parameter array is accepted.
            Assert.Equal(2.5, ((java.lang.Double)model.execute("JavaScript", "x / 4", new[] { new Parameter("x", new java.lang.Double(10)) })).doubleValue());
            Assert.Equal(7, ((java.lang.Integer)model.execute("JavaScript", "x + 1", new[] { new Parameter("x", new java.lang.Integer(6)) })).intValue());
            Assert.True(((java.lang.Boolean)model.execute("JavaScript", "!flag", new[] { new Parameter("flag", new java.lang.Boolean(false)) })).booleanValue());
            Assert.Null(model.execute("JavaScript", "null", null));
            var today = new java.sql.Date(new java.util.Date().getTime());
            object date = model.execute("JavaScript", "d", new[] { new Parameter("d", today) });
            // A java.sql.Date comes back as a Timestamp, so only the date part is compared.
            Assert.IsType<java.sql.Timestamp>(date);
            Assert.Equal(DateTimeUtils.dateToISO8601String(today), DateTimeUtils.dateToISO8601String((java.util.Date)date));
            model.releaseContext();
            // Once the context is released, execute fails with a SOAPException.
            Assert.Throws<SOAPException>(() => model.execute("JavaScript", "1", null));
            var connection = new JalvoVanConnectionString();
            // The semicolons and quote in the credentials check that the connection string
            // survives them; the user name must read back intact.
            connection.setUserName("Smith; John");
            connection.setUserPassword("pa;ss\"word");
            connection.setDatabaseName("parts");
            Assert.NotNull(model.createContext(connection.ToString()));
            Assert.Equal("Smith; John:parts", model.execute("JavaScript", "session.Username + ':' + session.DatabaseName", null));
        }

        [Fact]
        public void AServerFaultComesBackAsSOAPException()
        {
            using var server = new JalvoVanServer(0, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            ConnectionModel model = Connect(server);
            // A script error comes back as a server fault that carries the script's message.
            var e = Assert.Throws<SOAPException>(() => model.execute("JavaScript", "throw new Error('boom')", null));
            Assert.Equal("boom", e.getMessage());
            Assert.Equal(SOAPConstants.FAULT_CODE_SERVER, e.getFault().getCode());
            // An unsupported script language is a client fault.
            e = Assert.Throws<SOAPException>(() => model.execute("VBScript", "1", null));
            Assert.Equal(SOAPConstants.FAULT_CODE_CLIENT, e.getFault().getCode());
            // A connection string with an unknown protocol is refused before any script runs.
            e = Assert.Throws<SOAPException>(() => new ConnectionModel(server.BaseUrl).createContext("Protocol=Other;Username=x"));
            Assert.Contains("protocol", e.getFault().getDescription());
        }

        [Fact]
        public void UploadSendsTheFileAndReturnsItsId()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "notes.txt");
            // The text holds a non-ASCII character and newlines, so both must come back byte for
            // byte.
            File.WriteAllText(file, "first line\nsecond line é\n");
            using var server = new JalvoVanServer(0, Path.Combine(folder, "store"));

            // The upload goes to the server's upload URL and returns a non-empty id; readFile then
            // gives the same text whether passed that id or an AttachedFile.
            string id = new FileUploader(server.BaseUrl + SOAPConstants.URL_UPLOAD).upload(file);
            Assert.False(string.IsNullOrEmpty(id));
            ConnectionModel model = Connect(server);
            Assert.Equal("first line\nsecond line é\n", model.execute("JavaScript", "readFile(id)", new[] { new Parameter("id", id) }));
            Assert.Equal("first line\nsecond line é\n", model.execute("JavaScript", "readFile(f)", new[] { new Parameter("f", new AttachedFile(file)) }));
        }

        [Fact]
        public void DateTimeUtilsConvertIso8601BothWays()
        {
            var now = new java.util.Date();
            string stamp = DateTimeUtils.timeStampToISO8601String(now);
            // A timestamp has milliseconds and no zone suffix.
            Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.\d{3}$", stamp);
            Assert.Equal(now.getTime(), DateTimeUtils.ISO8601StringToTimeStamp(stamp).getTime());
            string date = DateTimeUtils.dateToISO8601String(now);
            // The date string is the first 10 characters of the timestamp, and the time string is
            // everything after the 'T' at index 10.
            Assert.Equal(date, stamp.Substring(0, 10));
            Assert.Equal(date, DateTimeUtils.dateToISO8601String(DateTimeUtils.ISO8601StringToDate(date)));
            string time = DateTimeUtils.timeToISO8601String(now);
            Assert.Equal(stamp.Substring(11), time);
            Assert.Equal(time, DateTimeUtils.timeToISO8601String(DateTimeUtils.ISO8601StringToTime(time)));
            // Parsing accepts a trailing Z or a numeric offset on either side of UTC.
            Assert.True(DateTimeUtils.isISO8601DateTimeString(stamp + "Z"));
            Assert.True(DateTimeUtils.isISO8601DateTimeString(stamp + "+02:00"));
            Assert.True(DateTimeUtils.isISO8601TimeString(time + "-05:30"));
            Assert.True(DateTimeUtils.isISO8601DateString(date));
        }
    }
}
