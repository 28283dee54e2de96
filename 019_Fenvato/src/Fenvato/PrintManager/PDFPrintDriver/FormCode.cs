/*
 * Holds the print settings for one form code ID: paper bin, scaling and rotation text, and
 * placement, size and scale percentage. Only the ID is set by the constructor; the rest come
 * through setters.
 */
namespace Fenvato.PrintManager.PDFPrintDriver
{
    public class FormCode
    {
        public FormCode(string formCodeID)
        {
            FormCodeID = formCodeID;
        }

        public string FormCodeID { get; set; }

        public int PaperBin { get; set; }

        public string PageScaling { get; set; }

        public string AutoRotate { get; set; }

        public double XPosition { get; set; }

        public double YPosition { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public double ScalePercentage { get; set; }
    }
}
