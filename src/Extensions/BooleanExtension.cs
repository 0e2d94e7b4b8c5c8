namespace PlausexCentralInfrastructure.Extensions
{
    /// <summary>
    /// Boolean extensions
    /// </summary>
    public static class BooleanExtension
    {
        /// <summary>
        /// Converts a bool to an Integer. 
        /// True = 1; False = 0
        /// </summary>
        /// <param name="value">The string that should be checked.</param>
        /// <returns>Returns the parsed integer.</returns>
        public static int BooleanToInt(this string value)
        {
            if (value.Trim().ToLower().Equals("true") || value.Trim().ToLower().Equals("1"))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
