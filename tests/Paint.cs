using System.Runtime.InteropServices;
using Xunit;
using static Module;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

/// <summary>
/// Real memory DCs to draw into and the structs made as the program makes them.
/// </summary>
internal static unsafe class Paint {
[DllImport("gdi32.dll")] public static extern uint GetPixel(HDC__* dc, int x, int y);
[DllImport("gdi32.dll")] public static extern int GetObjectA(void* handle, int size, void* buffer);
[DllImport("gdi32.dll")] public static extern int PatBlt(HDC__* dc, int x, int y, int w, int h, uint rop);
public static Ce_industry* engine() => create_effects(alloc<Ce_industry>());
/// <summary>A colour memory DC of w by h, black, or white with PatBlt's WHITENESS.</summary>
public static HDC__* canvas(int w, int h, uint rop = 0x42) { HDC__* screen = GetDC(null), dc = CreateCompatibleDC(screen); SelectObject(dc, CreateCompatibleBitmap(screen, w, h)); PatBlt(dc, 0, 0, w, h, rop); return dc; }
/// <summary>The width of a pen (LOGPEN's lopnWidth.x) and the colour of a brush (LOGBRUSH's lbColor).</summary>
public static int width(HPEN__* pen) { int* logpen = stackalloc int[4]; GetObjectA(pen, 16, logpen); return logpen[1]; }
public static uint colour(void* handle, int at) { uint* log = stackalloc uint[4]; GetObjectA(handle, 16, log); return log[at]; }
public static tagRECT rect(int left, int top, int right, int bottom) => new() { left = left, top = top, right = right, bottom = bottom };
}
