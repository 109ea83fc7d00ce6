/*
 * Checks that Launcher.Main, given a class name it cannot resolve, returns a nonzero exit code and
 * writes a usage line to standard error.
 */
using Xunit;

namespace Enterprise.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void UnknownClassPrintsUsageAndFails()
        {
            var err = new System.IO.StringWriter();
            var old = System.Console.Error;
            System.Console.SetError(err);
            try { Assert.NotEqual(0, Launcher.Main(new[] { "no.such.Class" })); }
            finally { System.Console.SetError(old); }
            Assert.Contains("usage:", err.ToString());
        }
    }
}
