/*
 * Tests a process engine that reads process, form and method descriptions as XML files and runs
 * them step by step, and also an expression parser and evaluator. Each test writes its
 * descriptions under the engine's package folder with a fresh prefix u in every file name and
 * object UID, and deletes the files on dispose. A process instance is made with initProcess on a
 * user context. Each run call then feeds the current step's inputs and returns its output object,
 * an error status or the finish status. TotalMethodImpl is the method step, named by class in the
 * descriptions, and it multiplies qty by price.
 */
using System.Collections.Generic;
using Xunit;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.BOInterfaces.exception;
using com.quavanex.corefoundation;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BODataProviderInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;

namespace Enterprise.Tests
{
    /// <summary>The method step of the test processes: total = qty * price.</summary>
    public class TotalMethodImpl : BOMethodStdImpl
    {
        /// <summary>
        /// The engine reads these through the getters after run. A run sets just one of results,
        /// code with messages, or toThrow.
        /// </summary>
        private object[] results;
        /// <summary>
        /// This stays -1 when run succeeds; the tests see NO_ERROR then, and ERROR once it is 3.
        /// </summary>
        private int code = -1;
        private string[] messages;
        private java.lang.Exception toThrow;

        public void attachedOn(BOObject owner) { }
        public void detached() { }
        public void setExecutionContext(BOUserExeAccessContext ctx) { }

        /// <summary>
        /// Inputs arrive in the order of the description's Inputs arguments: qty, then price, both
        /// as strings.
        /// </summary>
        public void run(object[] inputs)
        {
            string qty = (string)inputs[0];
            // "boom" is checked before parsing. The exception it stores is mapped by the
            // description's Exceptions block to code 1 and a Start of the entry form.
            if (qty == "boom") { toThrow = new java.lang.IllegalArgumentException("boom"); return; }
            // A quantity that isn't an int sets code 3 with a message; "three" gives "bad quantity
            // three".
            if (!int.TryParse(qty, out int q)) { code = 3; messages = new[] { "bad quantity " + qty }; return; }
            // qty "3" and price "2" give "6". Price goes through int.Parse, which throws
            // FormatException on a non-integer, and the product is unchecked int arithmetic.
            results = new object[] { (q * int.Parse((string)inputs[1])).ToString() };
        }

        public object[] getResults() => results;
        public int getErrorCode() => code;
        public string[] getErrorMessages() => messages;
        /// <summary>
        /// This step sends no events.
        /// </summary>
        public java.util.EventObject[] getEventsToSend() => null;
        public java.lang.Exception getExceptionToThrow() => toThrow;
    }

    /// <summary>
    /// The descriptions are read as the program reads them: Tasks/&lt;uid&gt;.xml beside the
    /// engine's package folder (com/quavanex/defaultkit/BOEngineImpl) under the program's folder.
    /// </summary>
    [Collection("java.lang.System")]
    public class ProcessEngineTests : System.IDisposable
    {
        /// <summary>
        /// This is the engine's package folder under the test output folder, where the descriptions
        /// are looked up.
        /// </summary>
        private static readonly string Package = System.IO.Path.Combine(System.AppContext.BaseDirectory, "com", "quavanex", "defaultkit", "BOEngineImpl");
        /// <summary>
        /// The prefix starts with a letter, and every file name and object UID carries it; u + "P"
        /// names the process.
        /// </summary>
        private readonly string u = "T" + System.Guid.NewGuid().ToString("N");
        /// <summary>
        /// These are the files to delete on dispose; folders created along the way stay.
        /// </summary>
        private readonly List<string> written = new List<string>();
        /// <summary>
        /// The original stream is saved so Dispose can put it back.
        /// </summary>
        private readonly java.io.PrintStream oldOut = java.lang.System.@out;

        public ProcessEngineTests()
        {
            // The legacy process prints its steps.
            java.lang.System.setOut(new java.io.PrintStream(new java.io.ByteArrayOutputStream(), true));
        }

        public void Dispose()
        {
            // The stream is restored before the files are deleted.
            java.lang.System.setOut(oldOut);
            foreach (string f in written) System.IO.File.Delete(f);
        }

        private void Write(string rel, string text)
        {
            // "{u}" is replaced in both the path and the text, so "Tasks/{u}P.xml" becomes Tasks/T
            // followed by 32 hex digits and P.xml.
            string path = System.IO.Path.Combine(Package, rel.Replace("{u}", u));
            // This creates the Tasks or forms subfolder on first use.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text.Replace("{u}", u));
            written.Add(path);
        }

        private static java.util.Hashtable Inputs(params string[] kv)
        {
            var h = new java.util.Hashtable();
            // The arguments are key, value pairs; an odd count throws.
            for (int i = 0; i < kv.Length; i += 2) h.put(kv[i], kv[i + 1]);
            return h;
        }

        /// <summary>
        /// Attributes are keyed by a StringBOuid of kind "XML" with the attribute name.
        /// </summary>
        private static object Attr(BOObject o, string name) => o.getAttributeValue(new StringBOuid("XML", name));

        /// <summary>
        /// This method description is shared by both grammars. It names the class to create and
        /// maps IllegalArgumentException to code 1 and a Start of form F1. It also declares inputs
        /// qty and price and output total.
        /// </summary>
        private const string Method = @"<Implementation language=""Java"" class=""Enterprise.Tests.TotalMethodImpl"">
            <Exceptions><exception uid=""IllegalArgumentException""><errorcode code=""1"">
              <action value=""Start"" ObjectUID=""{u}F1"" ObjectName=""Entry"" ObjectType=""BOForm""/>
            </errorcode></exception></Exceptions>
          </Implementation>
          <Inputs><argument uid=""qty""/><argument uid=""price""/></Inputs>
          <Outputs><argument uid=""total""/></Outputs>";

        private void WriteOrderProcess()
        {
            // In the order process, Entry puts qty and price into the context, and Total reads
            // them and writes total. The BOContext copies total into the process output
            // Order.total, and Result shows total. customer is the one mandatory input.
            Write("Tasks/{u}P.xml", @"<?xml version=""1.0""?>
<BPModeler versionGrammar=""1.1"">
  <BOProcess alias=""Order"">
    <Inputs><argument uid=""customer"" mandatory=""true""/></Inputs>
    <Outputs><argument uid=""total""/></Outputs>
    <Implemented><BPScript>
      <BOProcessStep ObjectUID=""{u}F1"" ObjectName=""Entry"" ObjectType=""BOForm"">
        <outelementmap IdinComponent=""qty"" IdinContext=""qty""/>
        <outelementmap IdinComponent=""price"" IdinContext=""price""/>
      </BOProcessStep>
      <BOProcessStep ObjectUID=""{u}M1"" ObjectName=""Total"" ObjectType=""BOMethod"">
        <inelementmap IdinComponent=""qty"" IdinContext=""qty""/>
        <inelementmap IdinComponent=""price"" IdinContext=""price""/>
        <outelementmap IdinComponent=""total"" IdinContext=""total""/>
      </BOProcessStep>
      <BOContext><SetOutContext IdinContext=""total"" IdinComponent=""Order.total""/></BOContext>
      <BOProcessStep ObjectUID=""{u}F2"" ObjectName=""Result"" ObjectType=""BOForm"">
        <inelementmap IdinComponent=""total"" IdinContext=""total""/>
      </BOProcessStep>
    </BPScript></Implemented>
  </BOProcess>
</BPModeler>");
            // Entry is rendered from the HTML file, whose text the first run returns as the form's
            // representation.
            Write("Tasks/{u}F1.xml", @"<BOForm><Form name=""Entry"" uid=""{u}F1"" rendererType=""HTML"" rendererFile=""forms/{u}entry.html""/></BOForm>");
            Write("forms/{u}entry.html", "<form>qty <input name=\"qty\"/></form>");
            Write("Tasks/{u}M1.xml", @"<BPModeler versionGrammar=""1.1""><BOMethod alias=""Total"">" + Method + "</BOMethod></BPModeler>");
            // Result is rendered by XSL and declares the total attribute that the method's output
            // fills.
            Write("Tasks/{u}F2.xml", @"<BOForm><Form name=""Result"" uid=""{u}F2"" rendererType=""XSL""><Attribute uid=""total"" name=""Total"" datatype=""STRING""/></Form></BOForm>");
        }

        [Fact]
        public void ProcessRunsStepByStepToTheEnd()
        {
            WriteOrderProcess();
            BOProcessContext ctx = ProcessManager.getProcessManager().getProcessUserContext(new java.util.Hashtable());
            // The instance UID is the prototype's UID with "/1" appended.
            BOuid uid = ctx.initProcess(new DefaultBOuid(u + "P"), null);
            Assert.Equal(u + "P/1", uid.getAsString());

            // The first run takes the process inputs and stops at the first form, where going back
            // isn't possible.
            BOResult r = ctx.run(uid, Inputs("customer", "ACME"));
            Assert.Equal(BOResult.NO_ERROR, r.getStatus());
            var entry = Assert.IsType<DefaultBOForm>(r.getOutputs());
            Assert.Equal("<form>qty <input name=\"qty\"/></form>", entry.getRepresentation());
            Assert.False(ctx.isBackSupported(uid));
            Assert.False(ctx.isLastProcessStep(uid));

            // With qty 3 and price 2, Total runs and the result form shows 3 * 2 = 6, both in one
            // run.
            r = ctx.run(uid, Inputs("qty", "3", "price", "2"));
            Assert.Equal(BOResult.NO_ERROR, r.getStatus());
            Assert.Equal("6", Attr(Assert.IsType<DefaultBOForm>(r.getOutputs()), "total"));
            Assert.True(ctx.isLastProcessStep(uid));
            Assert.True(ctx.isBackSupported(uid));

            // Back returns to the same entry form instance, F1/1.
            r = ctx.back(uid);
            Assert.Equal(u + "F1/1", r.getOutputs().getBOuid().getAsString());
            // Running again replaces the total: 5 * 2 = 10.
            r = ctx.run(uid, Inputs("qty", "5", "price", "2"));
            Assert.Equal("10", Attr(r.getOutputs(), "total"));

            // A run past the last step gives FINISH with the process as output; its total is the
            // last value, 10.
            r = ctx.run(uid, new java.util.Hashtable());
            Assert.Equal(BOResult.FINISH, r.getStatus());
            var process = Assert.IsType<DefaultBOProcessV11>(r.getOutputs());
            Assert.Equal("10", process.getOutputValues().get("total"));
            // The finished instance is dropped, so another run throws with "not found".
            var gone = Assert.Throws<BOException>(() => ctx.run(uid, new java.util.Hashtable()));
            Assert.Contains("not found", gone.getMessage());
        }

        [Fact]
        public void ProcessErrorsAbortOrStartTheDeclaredAction()
        {
            WriteOrderProcess();
            BOProcessContext ctx = ProcessManager.getProcessManager().getProcessUserContext(new java.util.Hashtable());
            var proto = new DefaultBOuid(u + "P");

            // A prototype with no description file throws at init.
            Assert.Throws<BOException>(() => ctx.initProcess(new DefaultBOuid(u + "none"), null));
            BOuid uid = ctx.initProcess(proto, null);
            // The mandatory customer is missing, so the first run throws.
            Assert.Contains("Missing parameter", Assert.Throws<BOException>(() => ctx.run(uid, Inputs("other", "x"))).getMessage());

            // an error code of the method is the error status, and the process is gone
            uid = ctx.initProcess(proto, null);
            ctx.run(uid, Inputs("customer", "ACME"));
            // "three" makes the method return code 3, so the run ends in ERROR with the message in
            // the XML description.
            BOResult r = ctx.run(uid, Inputs("qty", "three", "price", "2"));
            Assert.Equal(BOResult.ERROR, r.getStatus());
            Assert.Contains("bad quantity three", r.getXMLDescription());
            // After an error the instance is gone.
            Assert.Throws<BOException>(() => ctx.run(uid, new java.util.Hashtable()));

            // a message keeps its characters in the XML of the error
            uid = ctx.initProcess(proto, null);
            ctx.run(uid, Inputs("customer", "ACME"));
            // The "&" has to be escaped in the XML; parsing the description back gives the raw
            // text.
            r = ctx.run(uid, Inputs("qty", "3 & 4", "price", "2"));
            Assert.Equal("bad quantity 3 & 4", System.Xml.Linq.XElement.Parse(r.getXMLDescription()).Element("Message").Attribute("value").Value);

            // the method's exception starts the action its description gives: the entry form again
            uid = ctx.initProcess(proto, null);
            ctx.run(uid, Inputs("customer", "ACME"));
            // "boom" makes the method throw. The mapped action starts the entry form again, so the
            // run succeeds with that form's second instance, F1/2.
            r = ctx.run(uid, Inputs("qty", "boom", "price", "2"));
            Assert.Equal(BOResult.NO_ERROR, r.getStatus());
            Assert.Equal(u + "F1/2", r.getOutputs().getBOuid().getAsString());

            uid = ctx.initProcess(proto, null);
            ctx.run(uid, Inputs("customer", "ACME"));
            // After abort the instance reports being at its last step, and a run throws.
            ctx.abortProcess(uid);
            Assert.True(ctx.isLastProcessStep(uid));
            Assert.Throws<BOException>(() => ctx.run(uid, new java.util.Hashtable()));
        }

        [Fact]
        public void StepNamingAnUnknownObjectGivesTheErrorStatus()
        {
            // The process's only step names an object with no description file.
            Write("Tasks/{u}X.xml", @"<BPModeler versionGrammar=""1.1""><BOProcess alias=""X""><Implemented><BPScript>
                <BOProcessStep ObjectUID=""{u}missing"" ObjectType=""BOForm""/></BPScript></Implemented></BOProcess></BPModeler>");
            BOProcessContext ctx = ProcessManager.getProcessManager().getProcessUserContext(new java.util.Hashtable());
            BOuid uid = ctx.initProcess(new DefaultBOuid(u + "X"), null);
            BOResult r = ctx.run(uid, new java.util.Hashtable());
            Assert.Equal(BOResult.ERROR, r.getStatus());
            // The error XML names the missing UID followed by "not found".
            Assert.Contains(u + "missing not found", r.getXMLDescription());
        }

        [Fact]
        public void LegacyProcessLinksStepsByUid()
        {
            // In the legacy grammar, linkstep names a source: a step instance such as LF/1, or
            // "inContext". uidstep names the source element and uidelem the target. A value
            // attribute gives a constant, a linkstep without uidstep passes the whole object, and
            // outelementmap sets an alias.
            Write("Tasks/{u}L.xml", @"<BOProcess name=""Legacy""><BOProcess>
                <BOProcessStep ObjectUID=""{u}LF"" ObjectName=""Ask"" ObjectType=""BOForm""/>
                <BOProcessStep ObjectUID=""{u}LM"" ObjectName=""Total"" ObjectType=""BOMethod"">
                  <inelementmap linkstep=""{u}LF/1"" uidstep=""qty"" uidelem=""qty""/>
                  <inelementmap linkstep=""inContext"" uidstep=""price"" uidelem=""price""/>
                </BOProcessStep>
                <BOProcessStep ObjectUID=""{u}LR"" ObjectName=""Show"" ObjectType=""BOForm"">
                  <inelementmap linkstep=""{u}LM/1"" uidstep=""total"" uidelem=""total""/>
                  <inelementmap uidelem=""note"" value=""checked""/>
                  <inelementmap linkstep=""{u}LF/1"" uidelem=""asked""/>
                  <outelementmap uidelem=""total"" alias=""Sum""/>
                </BOProcessStep>
              </BOProcess></BOProcess>");
            Write("Tasks/{u}LF.xml", @"<BOForm><Form name=""Ask"" uid=""{u}LF"" rendererType=""XSL""/></BOForm>");
            // This is the same method description without the BPModeler wrapper.
            Write("Tasks/{u}LM.xml", "<BOMethod>" + Method + "</BOMethod>");
            Write("Tasks/{u}LR.xml", @"<BOForm><Form name=""Show"" uid=""{u}LR"" rendererType=""XSL""><Attribute uid=""total"" name=""Total"" datatype=""STRING""/></Form>
                <Attribute uid=""total"" name=""Total"" datatype=""STRING""/></BOForm>");

            BOProcessContext ctx = ProcessManager.getProcessManager().getProcessUserContext(new java.util.Hashtable());
            BOuid uid = ctx.initProcess(new DefaultBOuid(u + "L"), null);
            // The process inputs reach the first form, so customer appears as one of its
            // attributes.
            BOResult r = ctx.run(uid, Inputs("customer", "ACME"));
            Assert.Equal(u + "LF/1", r.getOutputs().getBOuid().getAsString());
            Assert.Equal("ACME", Attr(r.getOutputs(), "customer"));

            // qty 4 comes from the Ask form's inputs and price 5 from the context, so Show
            // receives 4 * 5 = 20.
            r = ctx.run(uid, Inputs("qty", "4", "price", "5"));
            var show = Assert.IsType<DefaultBOForm>(r.getOutputs());
            Assert.Equal("20", Attr(show, "total"));
            Assert.Equal("checked", Attr(show, "note"));
            // "asked" holds the Ask form object itself, not one of its values.
            Assert.Equal(u + "LF/1", ((BOObject)Attr(show, "asked")).getBOuid().getAsString());
            Assert.True(ctx.isLastProcessStep(uid));
            // The XSL representation nests the value inside the attribute's element.
            Assert.Contains("<Attribute uid=\"total\" name=\"Total\" datatype=\"STRING\">\n<BOValue value=\"20\"/>", show.getRepresentation());
            // The alias comes from the outelementmap.
            Assert.Equal("Sum", show.getAttributeDefinition(new StringBOuid("XML", "total")).getAlias());

            Assert.Equal(BOResult.FINISH, ctx.run(uid, new java.util.Hashtable()).getStatus());
        }

        [Fact]
        public void LegacyProcessStartedAgainWalksFromItsDescription()
        {
            // Ask sits outside the nested BOProcess and Show inside it. The first run is expected
            // to stop at Show.
            Write("Tasks/{u}S.xml", @"<BOProcess name=""Again""><BOProcessStep ObjectUID=""{u}LF"" ObjectName=""Ask"" ObjectType=""BOForm""/>
                <BOProcess><BOProcessStep ObjectUID=""{u}LR"" ObjectName=""Show"" ObjectType=""BOForm""/></BOProcess></BOProcess>");
            Write("Tasks/{u}LF.xml", @"<BOForm><Form name=""Ask"" uid=""{u}LF"" rendererType=""XSL""/></BOForm>");
            Write("Tasks/{u}LR.xml", @"<BOForm><Form name=""Show"" uid=""{u}LR"" rendererType=""XSL""/></BOForm>");
            BOProcessContext ctx = ProcessManager.getProcessManager().getProcessUserContext(new java.util.Hashtable());
            BOuid uid = ctx.initProcess(new DefaultBOuid(u + "S"), null);
            Assert.Equal(u + "LR/1", ctx.run(uid, new java.util.Hashtable()).getOutputs().getBOuid().getAsString());
            // The process object is fetched from the register by instance UID and modeler UID,
            // then started again. The next run again ends at an instance of Show, whose number
            // isn't fixed.
            BOProcess process = ProcessRegister.getProcessRegister().getProcess(uid, new DefaultBOuid("BPProcessModeler"));
            process.start(new java.util.Hashtable());
            Assert.StartsWith(u + "LR/", ctx.run(uid, new java.util.Hashtable()).getOutputs().getBOuid().getAsString());
        }

        /// <summary>
        /// StreamTokenizer splits the text into tokens, and expression builds a tree from them.
        /// </summary>
        private static Expression Parse(string text) =>
            ParseExpression.expression(new java.io.StreamTokenizer(new java.io.StringReader(text)));

        [Fact]
        public void ExpressionsEvaluateOverTheirVariables()
        {
            // Variables are keyed by full name; the numbers are java Doubles and city is a string.
            var vars = new java.util.Hashtable();
            vars.put("BOVariable.qty", new java.lang.Double(3));
            vars.put("BO.F1.1.price", new java.lang.Double(4));
            vars.put("BOColumn.city", "Paris");

            // 3 + 2 = 5, then 5 * 4 = 20, then 20 - 1 = 19.
            Expression e = Parse("(BOVariable.qty + 2) * BO.F1.1.price - 1");
            Assert.Equal(19.0, e.value(vars));
            // unparse brackets every binary operation, which shows * binding before the trailing
            // -.
            Assert.Equal("(((BOVariable.qty + 2) * BO.F1.1.price) - 1)", e.unparse());
            // The variable names are collected into the given vector in order of appearance; the
            // constant 2 is left out.
            var names = e.getVariableExpression(new java.util.Vector());
            Assert.Equal(2, names.size());
            Assert.Equal("BO.F1.1.price", names.elementAt(1));

            // A comparison gives 1.0 for true and 0.0 for false; qty is 3, not 4.
            Assert.Equal(1.0, Parse("BOColumn.city = Paris").value(vars));
            Assert.Equal(0.0, Parse("BOVariable.qty = 4").value(vars));
            // With a string on the left, + joins text, and the bare word London is taken as text.
            Assert.Equal("ParisLondon", Parse("BOColumn.city + London").stringValue(vars));
            // 512 is 2^(3^2) = 2^9, so ^ groups right to left; grouping left to right would give
            // 64.
            Assert.Equal(512.0, Parse("2 ^ 3 ^ 2").value(vars));
            // -3 is the bitwise complement of 2.
            Assert.Equal(-3.0, Parse("! 2").value(vars));
            Assert.Equal(-3.0, Parse("- BOVariable.qty").value(vars));
            Assert.Equal(7.0, Parse("5 # 3 | 1").value(vars));
        }

        [Fact]
        public void ExpressionErrorsAreReported()
        {
            // An unclosed bracket, and an operator with nothing on its left, each fail at parse
            // time.
            Assert.Equal("Mismatched parenthesis.", Assert.Throws<SyntaxError>(() => Parse("(1 + 2")).getMessage());
            Assert.Equal("Unexpected symbol on input.", Assert.Throws<SyntaxError>(() => Parse("* 2")).getMessage());

            var vars = new java.util.Hashtable();
            vars.put("BOColumn.city", "Paris");
            // An unknown variable fails at evaluation, not at parsing.
            Assert.Throws<BOEvaluateExpressionError>(() => Parse("BOVariable.none + 1").value(vars));
            // Comparing the string in city with a number fails.
            Assert.Throws<BOEvaluateExpressionError>(() => Parse("BOColumn.city = 2").value(vars));
            // The expression is built by hand from two constants, and the division by zero is
            // reported as an error rather than returned as a result.
            var div = new Expression(Expression.OP_DIV, new ConstantExpression(1), new ConstantExpression(0));
            Assert.Equal("divide by zero!", Assert.Throws<BOEvaluateExpressionError>(() => div.value(vars)).getMessage());
        }
    }
}
