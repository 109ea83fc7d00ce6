namespace com.quavanex.catjsystem.catjsyreplica
{
    /// <summary>
    /// The type of an attribute's values: String (System.String), Integer (java.lang.Integer),
    /// Date (java.util.Date) and Binary (sbyte[]).
    /// </summary>
    public enum AttributeType
    {
        String,
        Integer,
        Date,
        Binary
    }
}
