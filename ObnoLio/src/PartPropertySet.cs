namespace ObnoLio
{
    /// <summary>
    /// Keys of the file properties every part carries.
    /// </summary>
    public static class PartPropertySet
    {
        public const string NameKey = "Name";
        public const string FullNameKey = "FullName";
        public const string ExtensionKey = "Extension";
    }
}
