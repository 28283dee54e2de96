namespace DebenuPDFLibraryDLL1115
{
    public partial class PDFLibrary
    {
        /// <summary>
        /// PDFLibrary - UseUnsafeContentStreams
        /// Sets the safety level used when decoding content streams.
        /// </summary>
        /// <param name="SafetyLevel"></param>
        /// <returns>0 when the library is not loaded, otherwise the library's result.</returns>
        public int UseUnsafeContentStreams(int SafetyLevel)
        {
            // Returns 0 without calling into the library when the native DLL was never loaded, so
            // callers cannot tell that case apart from a library result of 0.
            if (dll == null) return 0;
            return dll.DebenuPDFLibraryUseUnsafeContentStreams(instanceID, SafetyLevel);
        }
    }
}
