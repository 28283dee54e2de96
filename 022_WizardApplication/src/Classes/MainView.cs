/*
 * Gives one process-wide access point that lazily creates the shared wizard state object and PDF
 * printer object on first request and returns the same instances on every later call. Pages reach
 * both through GetInstance, so they share one AggregateWizardSteps.
 */
using System;
using System.Windows;
using Fenvato.PrintManager.Logging;

namespace WizardApplication.Classes
{
    /// <summary>
    /// MainView class
    /// Singelton class
    /// </summary>
    public class MainView
    {
        private static MainView getInstance;

        private AggregateWizardSteps aggregateWizardSteps;
        private PDFPrinter pdfPrinter;

        public static MainView GetInstance
        {
            get
            {
                if (getInstance == null)
                {
                    // If the constructor throws, the message goes to a message box and null is
                    // returned; the field stays null, so the next call tries to construct again.
                    try
                    {
                        getInstance = new MainView();
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }
                return getInstance;
            }
        }

        /// <summary>
        ///  aggegate Wizard Steps
        /// </summary>
        public AggregateWizardSteps AggregateWizardSteps
        {
            get
            {
                // Created on first access and then kept, so later callers get the same object and
                // see values that earlier pages set.
                if (aggregateWizardSteps == null)
                {
                    aggregateWizardSteps = new AggregateWizardSteps();
                }
                return aggregateWizardSteps;
            }
        }

        /// <summary>
        /// pdf printer
        /// </summary>
        public PDFPrinter PDFPrinter
        {
            get
            {
                if (pdfPrinter == null)
                {
                    pdfPrinter = new PDFPrinter();
                }
                return pdfPrinter;
            }
        }
    }
}
