/*
 * Exercises the CATTools helpers: reading lines and then the rest of a byte stream, printing a
 * framed message to the console, and giving a throwable's stack as text. Console output goes
 * through the Java-side System.out, which CaptureOut swaps for an in-memory stream and restores in
 * finally.
 */
using Xunit;
using com.quavanex.catjsystem.catjsyodt;

namespace Enterprise.Tests
{
    public class OdtTests
    {
        private static string CaptureOut(System.Action action)
        {
            var old = java.lang.System.@out;
            var bytes = new java.io.ByteArrayOutputStream();
            java.lang.System.setOut(new java.io.PrintStream(bytes, true));
            try { action(); }
            finally { java.lang.System.setOut(old); }
            // The captured bytes are decoded as UTF-8 and CRLF becomes LF, so the expected strings
            // can use \n whatever line separator the print stream writes.
            return bytes.toString("UTF-8").Replace("\r\n", "\n");
        }

        [Fact]
        public void ReadsLinesThenTheRestOfAStream()
        {
            var input = new java.io.ByteArrayInputStream((sbyte[])(System.Array)System.Text.Encoding.ASCII.GetBytes("first\r\n\nsecond\nrest\nof it"));
            Assert.Equal("first\r", CATTools.readLine(input));
            Assert.Equal("", CATTools.readLine(input));
            Assert.Equal("second", CATTools.readLine(input));
            Assert.Equal("rest\nof it", CATTools.readAll(input));
            Assert.Null(CATTools.readLine(input));
            Assert.Equal("", CATTools.readAll(input));
        }

        [Fact]
        public void PrintsAFramedMessage()
        {
            string text = CaptureOut(() => CATTools.printFramed("ab\nlonger", true, true));
            // The bar is as wide as the longest line plus four spaces on each side: "longer" gives
            // 4 + 6 + 4 = 14 dashes, and "ab" is padded out to that width.
            string border = "> *" + new string('-', 14) + "*\n";
            Assert.Equal(border + "> \u00A6    ab        \u00A6\n" + "> \u00A6    longer    \u00A6\n" + border, text);
        }

        [Fact]
        public void FramesWithoutTopOrRightBar()
        {
            string text = CaptureOut(() => CATTools.printFramed("x", false, false));
            Assert.Equal("> \u00A6    x\n> *" + new string('-', 9) + "*\n", text);
        }

        [Fact]
        public void GivesTheStackOfAThrowable()
        {
            string stack = CATTools.getStack(new java.io.IOException("disk gone"));
            Assert.StartsWith("java.io.IOException: disk gone", stack);
        }
    }
}
