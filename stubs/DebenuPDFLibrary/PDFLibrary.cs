// Stand-in for the outside part of DebenuPDFLibraryDLL1115.PDFLibrary, the managed wrapper of the
// licensed native Debenu PDF Library DLL (Windows only; it can't be had here). 019 holds one method
// of the class (UseUnsafeContentStreams); this file holds the rest that 019 uses: the fields dll
// and instanceID, the constructor taking the DLL's file name, and each member the PDF driver calls.
// The library is licence-locked: UnlockKey refuses every key (the driver's key is a placeholder and
// the licence check stays in force), and a locked library does nothing else, so every other member
// returns its failure value (0, an empty string or no bytes).
using System.Threading;

namespace DebenuPDFLibraryDLL1115
{
    public partial class PDFLibrary
    {
        private static int lastInstanceID;
        private readonly LockedLibrary dll;
        private readonly int instanceID;

        public PDFLibrary(string dllFileName)
        {
            dll = new LockedLibrary();
            instanceID = Interlocked.Increment(ref lastInstanceID);
        }

        /// <summary>
        /// Returns 1 when the key unlocks the library; no key does here, so it returns 0.
        /// </summary>
        public int UnlockKey(string licenseKey) => 0;

        public int LoadFromString(byte[] source, string password) => 0;

        public int NewPage() => 0;

        public int CapturePage(int pageNumber) => 0;

        public int SetOrigin(int origin) => 0;

        public int SetMeasurementUnits(int measurementUnits) => 0;

        public int DrawCapturedPage(int captureID, double left, double top, double width, double height) => 0;

        public int DrawText(double xPos, double yPos, string text) => 0;

        public string GetDefaultPrinterName() => string.Empty;

        public string NewCustomPrinter(string originalPrinterName) => string.Empty;

        public int SetupCustomPrinter(string customPrinterName, int setting, int value) => 0;

        public int PrintOptions(int pageScaling, int autoRotateCenter, string title) => 0;

        public int PrintDocument(string printerName, int startPage, int endPage, int options) => 0;

        public byte[] SaveToString() => new byte[0];

        public int ReleaseLibrary() => 0;

        /// <summary>
        /// The library named by the constructor, as loaded for one instance. Locked, it refuses
        /// every call.
        /// </summary>
        private sealed class LockedLibrary
        {
            public int DebenuPDFLibraryUseUnsafeContentStreams(int instanceID, int safetyLevel) => 0;
        }
    }
}
