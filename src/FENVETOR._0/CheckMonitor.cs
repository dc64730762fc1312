/*
 * Counts and describes the attached displays through the Win32 EnumDisplayMonitors and
 * GetMonitorInfo calls. GetDisplays passes an anonymous callback that Windows invokes once per
 * monitor. Each invocation fills a MonitorInfo, turns its rectangle into width and height strings,
 * and appends a DisplayInfo to a collection captured from the enclosing method. GetTotalMonitors
 * re-runs the full enumeration on every call and returns the number collected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FENVETOR._0 {
    class CheckMonitor {
        

        delegate bool MonitorEnumDelegate(IntPtr hMonitor, IntPtr hdcMonitor, ref Rect lprcMonitor, IntPtr dwData); 

        [DllImport("user32.dll")]
        static extern bool EnumDisplayMonitors(IntPtr hdc, IntPtr lprcClip, MonitorEnumDelegate lpfnEnum, IntPtr dwData);

        [DllImport("user32.dll")]
        static extern bool GetMonitorInfo(IntPtr hMonitor, ref MonitorInfoEx lpmi);

        [DllImport("user32.dll")]
        static extern bool GetMonitorInfo(IntPtr hMonitor, ref MonitorInfo lpmi);

        public struct Rect {
            public int left, top, right, bottom;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct MonitorInfoEx {
            public int Size;
            public Rect Monitor;
            public Rect WorkArea;
            public uint Flags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string DeviceName;

            public void Init() {
                // 72 is the 40-byte MonitorInfo layout plus CCHDEVICENAME (32) one-byte
                // characters.
                this.Size = 72;
                this.DeviceName = string.Empty;
            }
        }

        internal struct MonitorInfo {
            public int Size;
            public Rect Monitor;
            public Rect WorkArea;
            public uint Flags;
            /// <summary>
            /// 40 bytes = Size (4) + two Rects of four ints (16 each) + Flags (4).
            /// </summary>
            public void Init() => this.Size = 40;
        }

        const int CCHDEVICENAME = 32;

        public class DisplayInfo {
            public string Availability { get; set; }
            public string ScreenHeight { get; set; }
            public string ScreenWidth { get; set; }
            public Rect MonitorArea { get; set; }
            public Rect WorkArea { get; set; }
        }

        public class DisplayInfoCollection : List<DisplayInfo> {
        }


        public DisplayInfoCollection GetDisplays() {
            var col = new DisplayInfoCollection();

            // Null hdc and clip rectangle ask Windows for every monitor on the desktop. The call
            // is synchronous, so col is complete when it returns.
            EnumDisplayMonitors(IntPtr.Zero, IntPtr.Zero,
                delegate (IntPtr hMonitor, IntPtr hdcMonitor, ref Rect lprcMonitor, IntPtr dwData) {
                    MonitorInfo mi = new MonitorInfo();
                    // Windows requires the size field to be set before GetMonitorInfo;
                    // Marshal.SizeOf yields the same 40 as Init.
                    mi.Size = Marshal.SizeOf(mi);
                    bool success = GetMonitorInfo(hMonitor, ref mi);
                    // Monitors whose query fails are left out, so the count only includes
                    // successful lookups.
                    if (success) {
                        DisplayInfo di = new DisplayInfo();
                        // Example: left 1920, right 3840 gives "1920".
                        di.ScreenWidth = (mi.Monitor.right - mi.Monitor.left).ToString();
                        di.ScreenHeight = (mi.Monitor.bottom - mi.Monitor.top).ToString();
                        di.MonitorArea = mi.Monitor;
                        di.WorkArea = mi.WorkArea;
                        // The raw flag value as text; MONITORINFOF_PRIMARY makes this "1" for the
                        // primary display.
                        di.Availability = mi.Flags.ToString();
                        col.Add(di);
                    }
                    // Returning true keeps the enumeration going to the next monitor.
                    return true;
                }, IntPtr.Zero);

            return col;
        }

        public int GetTotalMonitors() {
            DisplayInfoCollection col = GetDisplays();
            return col.Count;
        }

    }
}
