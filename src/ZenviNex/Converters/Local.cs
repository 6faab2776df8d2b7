namespace ZenviNex.Converters
{
    /// <summary>
    /// Parameter names that the converters report in their argument exceptions.
    /// </summary>
    internal static class Local
    {
        /// <summary>
        /// The converted byte array, the <c>value</c> parameter of ConvertFromByteArray.
        /// </summary>
        internal const string Undefined = "value";
    }
}
