using System.Runtime.InteropServices;
using System.Security;

internal partial class Module {
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe nuint SetTimer(HWND__* p0, nuint p1, uint p2, void* p3);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int AdjustWindowRect(tagRECT* p0, uint p1, int p2);

/// <summary>
/// A zeroed struct on the native heap, as a C++ global of that class starts.
/// </summary>
public static unsafe T* alloc<T>() where T : unmanaged => (T*)NativeMemory.AllocZeroed((nuint)sizeof(T));

/// <summary>
/// Makes and sets up the four structs and connects them: Ce_industry draws into the 640 by 580 play
/// area of the back buffer, and both it and Cf_industry mark the tile grid. Then the stage script
/// and its first phase.
/// </summary>
public static unsafe void create_game() { e_industry = create_effects(alloc<Ce_industry>()); f_industry = create_colours(alloc<Cf_industry>()); j_industry = create_tiles(alloc<Cj_industry>()); s_industry = create_sounds(alloc<Cs_industry>()); HDC__* buffer = bfDC; set_area(e_industry, &buffer, 0, 0, 640, 580); e_industry->dest = *(tagRECT*)&e_industry->x1_; attach_tiles(e_industry, j_industry); attach_tiles(f_industry, j_industry); fixed (HDC__** dc = &bfDC) attach_buffer(f_industry, dc); create_enemys(); start_phase(); }

/// <summary>
/// One tick: the mouse, the stage script, the clocks and the sound queue, then the frame. The tile
/// levels swap, fade_area clears the play area of the back buffer, draw_levels draws levels 0 to 6
/// into it, and copy_changed copies the changed tiles to the window.
/// </summary>
public static unsafe void tick() { move_key(); enemy_move(); tick_clocks(e_industry); play_queued(s_industry); HDC__* buffer = bfDC, window = myDC; swap_tiles(j_industry); fade_area(e_industry, &buffer, 0); draw_levels(e_industry, &buffer, 0, 6); copy_changed(j_industry, &window, 0, 0, 640, 580, &buffer, 0, 0); }

/// <summary>
/// The game's window procedure: a tick on each WM_TIMER, and on WM_DESTROY the timer stops and the
/// message loop ends.
/// </summary>
[UnmanagedCallersOnly] public static unsafe nint wndproc(HWND__* hwnd, uint message, nuint wparam, nint lparam) { if (message == 0x113) tick(); else if (message == 2) { KillTimer(hwnd, 1); PostQuitMessage(0); } else return DefWindowProcA(hwnd, message, wparam, lparam); return 0; }

public static unsafe int Main() { srand(GetTickCount()); fixed (byte* name = "Program"u8) { tagWNDCLASSA wc = default; wc.lpfnWndProc = &wndproc; wc.lpszClassName = (sbyte*)name; RegisterClassA(&wc); tagRECT rect = default; rect.right = 640; rect.bottom = 580; AdjustWindowRect(&rect, 0xCA0000, 0); HWND__* window = CreateWindowExA(0, (sbyte*)name, (sbyte*)name, 0xCA0000, 0, 0, rect.right - rect.left, rect.bottom - rect.top, null, null, null, null); ShowWindow(window, 1); myDC = GetDC(window); create_paint(); create_game(); SetTimer(window, 1, 20, null); tagMSG msg; while (GetMessageA(&msg, null, 0, 0) > 0) DispatchMessageA(&msg); } return 0; }
}
