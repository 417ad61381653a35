// The Win32 handle and structure types that Module's declarations use, with their windows.h layouts.
public struct HDC__ { public int unused; }
public struct HWND__ { public int unused; }
public struct HBRUSH__ { public int unused; }
public struct HPEN__ { public int unused; }
public struct HBITMAP__ { public int unused; }
public struct HFONT__ { public int unused; }
public struct HMENU__ { public int unused; }
public struct HINSTANCE__ { public int unused; }
public struct tagPOINT { public int x, y; }
public struct tagRECT { public int left, top, right, bottom; }
public struct tagMSG { public unsafe HWND__* hwnd; public uint message; public nuint wParam; public nint lParam; public uint time; public tagPOINT pt; public uint lPrivate; }
public unsafe struct tagWNDCLASSA { public uint style; public delegate* unmanaged<HWND__*, uint, nuint, nint, nint> lpfnWndProc; public int cbClsExtra, cbWndExtra; public HINSTANCE__* hInstance; public void* hIcon, hCursor; public HBRUSH__* hbrBackground; public sbyte* lpszMenuName, lpszClassName; }
public struct _BLENDFUNCTION { public byte BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat; }
public unsafe struct _devicemodeA { public fixed byte dmDeviceName[32]; public ushort dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra; public uint dmFields; public int dmPositionX, dmPositionY; public uint dmDisplayOrientation, dmDisplayFixedOutput; public short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate; public fixed byte dmFormName[32]; public ushort dmLogPixels; public uint dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency, dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2, dmPanningWidth, dmPanningHeight; }
