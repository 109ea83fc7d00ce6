namespace com.quavanex.catjsystem.catjsyxmlparser
{
    /// <summary>Keeps one instance of each distinct string, so names read many times share it.</summary>
    public class StringPool
    {
        private StringPool()
        {
        }

        // the pooled instance of s; null stays null
        public static string addString(string s)
        {
            return s == null ? null : string.Intern(s);
        }
    }
}
