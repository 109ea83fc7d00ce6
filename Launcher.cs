// The program's start: `dotnet run --project Enterprise.csproj -- <full.class.Name> [args]` finds that
// class and calls its static main(string[] args), as `java ClassName` did for these classes.
public static class Launcher
{
    public static int Main(string[] args)
    {
        System.Type type = args.Length > 0 ? java.lang.Class.findType(args[0]) : null;
        System.Reflection.MethodInfo main = type?.GetMethod("main", new[] { typeof(string[]) });
        if (main == null || !main.IsStatic)
        {
            System.Console.Error.WriteLine("usage: Enterprise <full.class.Name> [args...]");
            return 2;
        }
        string[] rest = new string[args.Length - 1];
        System.Array.Copy(args, 1, rest, 0, rest.Length);
        try
        {
            main.Invoke(null, new object[] { rest });
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            java.lang.System.@out.flush();
            System.Console.Error.WriteLine("Exception in thread \"main\" " + e.InnerException);
            return 1;
        }
        com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
        return 0;
    }
}
