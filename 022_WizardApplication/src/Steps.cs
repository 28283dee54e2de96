/*
 * Names the wizard's steps: one shared dialog, an add and a finish step for each of six printer or
 * driver kinds, and closing.
 */
using System.ServiceProcess;
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Win32;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;
using Orientation = System.Windows.Controls.Orientation;
using TextBox = System.Windows.Controls.TextBox;
namespace WizardApplication
{
    /// <summary>
    /// Implicit values count up from zero in declared order, so inserting a member renumbers every
    /// later one.
    /// </summary>
    public enum Steps
    {
        CommonDialog,
        AddATB,
        AddPDF,
        AddMIR,
        AddItineraryDriver,
        FinishATB,
        FinishMIR,
        FinishItineraryDriver,
        FinishPDF,
        AddOPTAT,
        FinishOPTAT,
        AddNULL,
        FinishNULL,
        Close
    }
}
