namespace NationalInstruments.VisionCommon
{
    /// <summary>
    /// Information on the Vision Common refnum
    /// </summary>
    internal static class VisionCommonRefnumInformation
    {
        /// <summary>
        /// Gets the namespace
        /// </summary>
        public const string Namespace = "VisionCommon";

        /// <summary>
        /// Gets the class
        /// </summary>
        public const string ClassName = "IMAQImage";
    }
}
