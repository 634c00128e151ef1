using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// Lets Mono's System.Windows.Forms and System.Drawing run on CoreCLR under X11.
/// Call MonoWinForms.Init() first thing in Main, before any Windows Forms type is used.
/// </summary>
internal static class MonoWinForms
{
    // The same mapping as Mono's dllmap configuration.
    private static readonly Dictionary<string, string> Map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        ["gdiplus"] = "libgdiplus.so.0", ["gdiplus.dll"] = "libgdiplus.so.0",
        ["libX11"] = "libX11.so.6", ["X11"] = "libX11.so.6",
        ["libXcursor"] = "libXcursor.so.1", ["libXinerama"] = "libXinerama.so.1",
        ["libc"] = "libc.so.6", ["libcups"] = "libcups.so.2",
        ["libglib-2.0"] = "libglib-2.0.so.0", ["libglib-2.0.so"] = "libglib-2.0.so.0",
        ["libgobject-2.0"] = "libgobject-2.0.so.0", ["libgobject-2.0.so"] = "libgobject-2.0.so.0",
        ["libgdk-x11-2.0"] = "libgdk-x11-2.0.so.0", ["libgdk-x11-2.0.so"] = "libgdk-x11-2.0.so.0",
        ["libgtk-x11-2.0"] = "libgtk-x11-2.0.so.0", ["libgtk-x11-2.0.so"] = "libgtk-x11-2.0.so.0",
        ["libgdk_pixbuf-2.0"] = "libgdk_pixbuf-2.0.so.0", ["libgdk_pixbuf-2.0.so"] = "libgdk_pixbuf-2.0.so.0",
    };

    private static bool initialized;

    public static void Init()
    {
        if (initialized)
        {
            return;
        }
        initialized = true;
        // CoreCLR rejects the structure Mono's X11 keyboard reads for input methods: no XIM.
        if (Environment.GetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE") == null)
        {
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }
        // Mono's RichTextBox reads and writes RTF in code page 1252, which .NET provides only through this provider.
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        foreach (var assembly in new[] { typeof(System.Windows.Forms.Form).Assembly, typeof(System.Drawing.Graphics).Assembly })
        {
            NativeLibrary.SetDllImportResolver(assembly, Resolve);
        }
    }

    private static IntPtr Resolve(string name, Assembly assembly, DllImportSearchPath? path)
    {
        return Map.TryGetValue(name, out var target) && NativeLibrary.TryLoad(target, out var handle) ? handle : IntPtr.Zero;
    }
}
