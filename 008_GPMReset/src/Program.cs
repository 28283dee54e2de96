/*
 * Stops a Windows service and kills a monitor process, waiting for each to end, then starts one of
 * them again. The restart choice in Main rests on the two results: a null service and an empty
 * path both mean nothing was running, and then nothing is restarted. The tray lookup walks the
 * taskbar window tree through Win32 calls.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

namespace GPMReset
{
  class Program
  {
    /// <summary>
    /// Toolbar message numbers are offsets from WM_USER, where Win32 control-specific messages
    /// begin.
    /// </summary>
    private static int WM_USER = 0x400;
    private static int TB_DELETEBUTTON = WM_USER + 22;
    private static int TB_GETBUTTON = WM_USER + 23;
    private static int TB_BUTTONCOUNT = WM_USER + 24;

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

    [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr FindWindowEx(IntPtr hWndParent, IntPtr hWndChildAfter, string lpClassName, string lpWindowName);

    [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

    static void Main(string[] args)
    {
      ServiceController service = StopGPMService();
      string appLocation = StopGPMMonitor();

      if ((service == null) && string.IsNullOrEmpty(appLocation)){ return; }

      // If the monitor was running, only it is relaunched from its saved path; the service is
      // started only when no monitor process was found.
      if (!string.IsNullOrEmpty(appLocation))
      {
        System.Diagnostics.Process.Start(appLocation);
      }
      else if (service != null)
      {
        service.Start();
      }
    }

    /// <summary>
    /// Stops the Service
    /// </summary>
    private static ServiceController StopGPMService()
    {
      ServiceController service = new ServiceController("GPM_Service.exe");

      // Exit if it's not found or already stopped
      try
      {
        // Reading Status throws InvalidOperationException when no service of that name exists, so
        // a missing service and a stopped one both return null.
        if (service.Status == ServiceControllerStatus.Stopped) { return null;}
      }
      catch (InvalidOperationException)
      {
        return null;
      }

      if ((service.Status != ServiceControllerStatus.Stopped) && (service.Status != ServiceControllerStatus.StopPending))
      {
        service.Stop();
      }

      // Status is cached, so Refresh is needed for the loop to see the change; the wait has no
      // time limit.
      while (service.Status != ServiceControllerStatus.Stopped)
      {
        Thread.Sleep(1000);
        service.Refresh();
      }
      return service;
    }

    /// <summary>
    /// Stops the monitor and waits until it has exited.
    /// 
    /// Returns: The app location
    /// </summary>
    /// <returns> </returns>
    private static string StopGPMMonitor()
    {
      Process[] gpmProcesses = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor");
      var process = gpmProcesses.Length > 0 ? gpmProcesses[0] : null;

      if (process == null) { return string.Empty; }

      // The path is read before the kill, since an exited process can no longer report its module.
      string appLocation = process.MainModule.FileName;
      foreach (Process gpmProcess in gpmProcesses) { gpmProcess.Kill(); }

      // Run the Loop for awhile
      while (process != null)
      {
        Thread.Sleep(1000);
        gpmProcesses = Process.GetProcessesByName("Fenvato.PrintManager.TPMServiceMonitor");
        process = gpmProcesses.Length > 0 ? gpmProcesses[0] : null;
      }
      return appLocation;
    }

    /// <summary>
    /// Returns the Sys Tray Window
    /// </summary>
    /// <returns></returns>
    private static IntPtr GetSystemTrayHandle()
    {
      // Each FindWindowEx searches only the children of the previous handle, so a zero at any step
      // returns IntPtr.Zero.
      IntPtr systrayHandle = FindWindow("Shell_TrayWnd", null);

      if (systrayHandle != IntPtr.Zero)
      {
        systrayHandle = FindWindowEx(systrayHandle, IntPtr.Zero, "TrayNotifyWnd", null);

        if (systrayHandle != IntPtr.Zero)
        {
          systrayHandle = FindWindowEx(systrayHandle, IntPtr.Zero, "SysPager", null);

          if (systrayHandle != IntPtr.Zero)
          {
            systrayHandle = FindWindowEx(systrayHandle, IntPtr.Zero, "ToolbarWindow32", null);
            return systrayHandle;
          }
        }
      }
      return IntPtr.Zero;
    }
  }
}
