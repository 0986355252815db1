namespace Shell.NET.WhereW
{
    /// <summary>
    /// Namespace documentation.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
