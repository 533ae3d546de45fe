namespace MAT.Application
{
    /// <summary>
    /// Message texts with values: "&amp;%ST1" .. "&amp;%ST9" in the format take the '%'-separated
    /// values, as lng.SetStrings does.
    /// </summary>
    public static class MakeMsg
    {
        public static string MakeStrings(string format, string values)
        {
            return lng.SetStrings(format, values);
        }
    }
}
