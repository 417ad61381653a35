using System.Runtime.InteropServices;
using System.Security;

internal partial class Module {
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern int rand();
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HBRUSH__* CreateSolidBrush(uint p0);
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern double sin(double p0);
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern double cos(double p0);
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern double tan(double p0);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HPEN__* CreatePen(int p0, int p1, uint p2);
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern double fabs(double p0);
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern int abs(int p0);
[DllImport("msimg32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int AlphaBlend(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, _BLENDFUNCTION p10);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int LineTo(HDC__* p0, int p1, int p2);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int Pie(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int Arc(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int Polygon(HDC__* p0, tagPOINT* p1, int p2);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int Polyline(HDC__* p0, tagPOINT* p1, int p2);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int Ellipse(HDC__* p0, int p1, int p2, int p3, int p4);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe void* SelectObject(HDC__* p0, void* p1);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe void* GetStockObject(int p0);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);
[DllImport("kernel32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int lstrlenA(sbyte* p0);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int TextOutA(HDC__* p0, int p1, int p2, sbyte* p3, int p4);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe uint SetTextColor(HDC__* p0, uint p1);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern short GetKeyState(int p0);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int GetCursorPos(tagPOINT* p0);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe nint DefWindowProcA(HWND__* p0, uint p1, nuint p2, nint p3);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int ChangeDisplaySettingsA(_devicemodeA* p0, uint p1);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int ShowWindow(HWND__* p0, int p1);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int SetWindowLongA(HWND__* p0, int p1, int p2);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int KillTimer(HWND__* p0, nuint p1);
[DllImport("gdi32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int SetBkMode(HDC__* p0, int p1);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe void* LoadImageA(HINSTANCE__* p0, sbyte* p1, uint p2, int p3, int p4, uint p5);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HDC__* GetDC(HWND__* p0);
[DllImport("kernel32.dll"), SuppressUnmanagedCodeSecurity] public static extern uint GetTickCount();
[DllImport("msvcrt.dll"), SuppressUnmanagedCodeSecurity] public static extern void srand(uint p0);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern void PostQuitMessage(int p0);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int DispatchMessageA(tagMSG* p0);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int GetMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);
[DllImport("user32.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe ushort RegisterClassA(tagWNDCLASSA* p0);
[DllImport("winmm.dll"), SuppressUnmanagedCodeSecurity] public static extern unsafe int PlaySoundA(sbyte* p0, HINSTANCE__* p1, uint p2);

public static unsafe HDC__* myDC, bfDC;
public static unsafe HBITMAP__* bfBMP;
public static unsafe Ce_industry* e_industry;
public static unsafe Cf_industry* f_industry;
public static unsafe Cj_industry* j_industry;
public static unsafe Cs_industry* s_industry;
public static int check1, check2, check3, master_count, key_shot, key_check, key_down, now_warning, in_mcount, gameover_check, set_pt_number, set_pt_count, set_stage, phase_count, now_phase = -1;
public static readonly int[,] enemy_value = new int[13, 3], pt_type = new int[100, 16], pt_offset = new int[100, 16], pt_wait = new int[100, 16], bkpt_kind = new int[32, 16], bkpt_wait = new int[32, 16], line_min = new int[64, 10], line_max = new int[64, 10], line_grade = new int[64, 10], line_comes = new int[64, 10];
public static readonly int[] pt_len = new int[100], bkpt_len = new int[32], stage_lines = new int[6], phase_stage = new int[64], phase_length = new int[64], phase_lines = new int[64], line_count_down = new int[10];
public static readonly int[,,] line_pattern = new int[64, 10, 12], line_weight = new int[64, 10, 12];

/// <summary>
/// Float wrappers over the double C functions, so create_math can call tan on a float value.
/// </summary>
public static float fabsf(float _X) => (float)fabs(_X);
public static float tanf(float _X) => (float)tan((double)_X);
public static float abs(float _X) => fabsf(_X);
public static float tan(float _X) => tanf(_X);

/// <summary>
/// Fills the lookup tables. cos and sin have 513 entries, and index n stands for angle (n -
/// 128)/256 * pi. Index 128 is therefore angle 0, and the range runs from -pi/2 to 3*pi/2. a4num
/// rows hold 101 entries built from two mirrored half-tables. Entry 50 is written by both loops,
/// and the second write is the one that stays. slope is tan(h) * 81.4874 / 2, rounded. For example,
/// h = 1.0 gives about 63.5, so slope is 63 and a4num[0][0] = 193.
/// </summary>
public static unsafe void create_math(Ce_industry.Ce_math *a) { int slope; float hanzin; int n = 0; while (n < 513) { a->cos[n] = (float)cos((float)(n - 128) / 256.0 * 3.14159); n++; } n = 0; while (n < 513) { a->sin[n] = (float)sin((float)(n - 128) / 256.0 * 3.14159); n++; } n = 0; while (n < 51) { hanzin = (float)(50.0 - n) * 0.02f; slope = (int)(tan(hanzin) * 81.4874 / 2 + 0.5); a->a4num[0][n] = 256 - slope; a->a4num[1][n] = slope; a->a4num[2][n] = slope + 128; a->a4num[3][n] = 384 - slope; n++; } n = 0; while (n < 51) { hanzin = n * 0.02f; slope = (int)(tan(hanzin) * 81.4874 / 2 + 0.5); a->a4num[0][n + 50] = slope + 256; a->a4num[1][n + 50] = 512 - slope; a->a4num[2][n + 50] = 128 - slope; a->a4num[3][n + 50] = slope + 384; n++; } var heikin = 0; n = 0; while (n <= 512) { heikin += n * (n + 256) / 256; a->binukeri[n] = heikin; n++; } n = 0; while (n <= 512) { a->binuchika[n] = a->binukeri[n] / (float)heikin; n++; } }

/// <summary>
/// Sets Ce_industry up: the Ce_math tables, nami[0] as Ce_math's ease binuchika (0 at index 0 to 1
/// at 512), the black brush and pen 0 with which fade_area clears, and the colour sets that
/// draw_unit draws with. Sets 1 to 12, one per enemy type, are eight pens 3 wide fading from a
/// bright colour to its half; sets 13 to 20, one per background kind, are eight filled brushes from
/// a dark blue to a darker.
/// </summary>
public static unsafe Ce_industry* create_effects(Ce_industry* a) { create_math(&a->math); for (int n = 0; n < 513; n++) a->nami[0][n] = a->math.binuchika[n]; a->bmbrushes[0] = CreateSolidBrush(0); a->bmpens[0] = CreatePen(0, 1, 0); for (short n = 1; n <= 12; n++) { uint c = (uint)(n * 0x2F5A17) & 0xFFFFFF | 0x404040; set_colour_set(a, n, 0, make_pens(a, 8, 3, 3, c, c >> 1 & 0x7F7F7F), 1, 7); } for (short n = 13; n <= 20; n++) set_colour_set(a, n, 1, make_brushes(a, 8, (uint)(0x603820 + (n - 13) * 0x081008), 0x201008), 1, 7); return a; }

public static unsafe void delete_effects(Ce_industry* a) { }

/// <summary>
/// Creates count solid brushes in consecutive slots, starting at the first free one. The colours
/// run evenly from c1 to c2, with each channel truncated to an integer. Example: red from 0 to 255
/// over 3 brushes gives 0, 127, 255. Each slot is marked used by setting inix to 99. A count of 0
/// creates nothing but still returns the start slot.
/// </summary>
public static unsafe short make_brushes(Ce_industry* a, int count, uint c1, uint c2) { int n; int start = free_brush_slot(a); if (count == 1) { a->brushes[start] = CreateSolidBrush(c1); a->inix[start] = 99; return (short)start; } else { short red1 = (byte)c1, green1 = (byte)((ushort)c1 >> 8), blue1 = (byte)(c1 >> 16), red2 = (byte)c2, green2 = (byte)((ushort)c2 >> 8), blue2 = (byte)(c2 >> 16); n = 0; for (int steps = count; n < steps; n++) { a->brushes[start + n] = CreateSolidBrush((byte)(red1 + (red2 - red1) * n / (steps - 1)) | (uint)((byte)(green1 + (green2 - green1) * n / (steps - 1))) << 8 | (uint)((byte)(blue1 + (blue2 - blue1) * n / (steps - 1))) << 16); a->inix[start + n] = 99; } return (short)start; } }

/// <summary>
/// Pen version of make_brushes. It interpolates width from size_1 to size_2 as well as colour. bakending
/// records the width, and a nonzero entry is what marks a slot used for free_pen_slot. A pen stored with width
/// 0 therefore leaves its slot looking free.
/// </summary>
public static unsafe short make_pens(Ce_industry* a, int count, int size_1, int size_2, uint c1, uint c2) { int n, start = free_pen_slot(a), red1 = (byte)c1, green1 = (byte)((ushort)c1 >> 8), blue1 = (byte)(c1 >> 16), red2 = (byte)c2, green2 = (byte)((ushort)c2 >> 8), blue2 = (byte)(c2 >> 16); if (count == 1) { a->pens[start] = CreatePen(0, size_1, (byte)red1 | (uint)((byte)green1) << 8 | (uint)((byte)blue1) << 16); a->bakending[start] = (sbyte)size_1; return (short)start; } else { n = 0; for (int steps = count; n < steps; n++) { a->pens[start + n] = CreatePen(0, size_1 + (size_2 - size_1) * n / (steps - 1), (byte)(red1 + (red2 - red1) * n / (steps - 1)) | (uint)(byte)(green1 + (green2 - green1) * n / (steps - 1)) << 8 | (uint)(byte)(blue1 + (blue2 - blue1) * n / (steps - 1)) << 16); a->bakending[start + n] = (sbyte)(size_1 + (size_2 - size_1) * n / (steps - 1)); } return (short)start; } }

/// <summary>
/// Waits on the flash flag so the clocks do not move while draw_levels is drawing, then advances levels 0
/// through 6 by one tick. The flag is a plain field, not a lock, so this ordering holds only when
/// both sides run on the same loop.
/// </summary>
public static unsafe void tick_clocks(Ce_industry* a) { while (a->flash == 1) { } a->flash = 1; tick_clocks(a, 0, 6); a->flash = 0; }

/// <summary>
/// Eases from s2 toward s1 as c goes from 0 to mc, using shape gpt. gpt 0, or s1 equal to s2,
/// returns s1 without touching mc. Otherwise mc must not be zero. Shapes 2 to 4 index nami[0] from
/// 0 to 512, which needs 0 &lt;= c &lt;= mc. Shape 4 uses abs(c*1024/mc - 512), so it runs back and
/// forth over the table and reaches its ends at c = 0 and c = mc.
/// </summary>
public static unsafe short ease(Ce_industry* a, short gpt, short c, short mc, short s1, short s2) { if (gpt == 0 || s1 == s2) return s1; else switch (gpt - 1) {case 0: return (short)(s2 - (s2 - s1) * c / mc); case 1: return (short)(s2 - (s2 - s1) * a->nami[0][c * 512 / mc]); case 2: return (short)(s1 + (s2 - s1) * a->nami[0][(mc - c) * 512 / mc]); case 3: return (short)(s2 - (s2 - s1) * a->nami[0][abs(c * 1024 / mc - 512)]); default: return 0; } }

/// <summary>
/// Stores a unit without the now_count limit check that add_unit_angles has. It starts at now + wait and ends at
/// now + wait + count, and returns the slot used.
/// </summary>
public static unsafe short add_unit(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short s1, short s2, short c_paturn, short count, short wait, short level) { short slot = find_slot(b, level); b->unit2[level][slot].patu[0] = b_paturn; b->unit2[level][slot].p1x = x; b->unit2[level][slot].p1y = y; b->unit2[level][slot].mx = mx; b->unit2[level][slot].my = my; b->unit2[level][slot].a = a; b->unit2[level][slot].ma = ma; b->unit2[level][slot].r = r1; b->unit2[level][slot].mr = r2; b->unit2[level][slot].p3 = s1; b->unit2[level][slot].p4 = s2; b->unit2[level][slot].patu[1] = c_paturn; b->unit2[level][slot].createtime = b->now_time[level] + wait; b->unit2[level][slot].lifetime = b->now_time[level] + wait + count; return slot; }

/// <summary>
/// Moves from p2 toward p1 as menori2 goes from 0 to 1.
/// </summary>
public static unsafe short ease_by_progress(Ce_industry* a, short p1, short p2) => (short)(p2 - (p2 - p1) * a->menori2);

/// <summary>
/// Draws every unit of levels first_level to finish_level that is active now, meaning createtime
/// &lt;= now_time &lt; lifetime. For each unit it sets draw_hazimari to the ticks left and
/// unit_count to the unit's full duration before calling draw_unit. When touchlist[level] is above zero,
/// every unit of the level is drawn that many times, and touchzan numbers the pass from 1 upward.
/// Otherwise a single pass runs with touchzan 0. The flash flag is held for the whole call so tick_clocks
/// cannot advance the clocks mid-draw.
/// </summary>
public static unsafe void draw_levels(Ce_industry* a, HDC__ **hdc, int first_level, int finish_level) { while (a->flash == 1) { } a->flash = 1; for (int level = first_level; level <= finish_level; level++) { a->touchnow_level = (short)level; short index; if (a->touchlist[level] <= 0) { a->touchzan = 0; for (index = 0; index < 500; index++) if (a->unit2[level][index].createtime <= a->now_time[level] && a->unit2[level][index].lifetime > a->now_time[level]) {a->draw_hazimari = (short)(a->unit2[level][index].lifetime - a->now_time[level]); a->unit_count = (short)(a->unit2[level][index].lifetime - a->unit2[level][index].createtime); draw_unit(a, hdc, &a->unit2[level][index]); } } else { a->touchzan = 1; for (var pass = 0; pass < a->touchlist[level]; pass++) { for (index = 0; index < 500; index++) if (a->unit2[level][index].createtime <= a->now_time[level] && a->unit2[level][index].lifetime > a->now_time[level]) {a->draw_hazimari = (short)(a->unit2[level][index].lifetime - a->now_time[level]); a->unit_count = (short)(a->unit2[level][index].lifetime - a->unit2[level][index].createtime); draw_unit(a, hdc, &a->unit2[level][index]); } a->touchzan = (short)(a->touchzan+1); } } } a->flash = 0; }

/// <summary>
/// Draws one unit as it stands on the clock of touchnow_level, t = unit_count - draw_hazimari ticks
/// after it began; menori and menori2 are that progress from 0 to 1. The low three bits of patu[0]
/// give the shape: 0 Ellipse, 1 Rectangle, 2 Pie and 3 Arc around a centre p1x,p1y moving by mx,my
/// each tick, set at angle a (step ma) and radius r to mr (add_unit, add_unit_angles,
/// add_unit_sizes, add_unit_sizes_random), sized p3 to p4, Pie and Arc running from angle ma2 to
/// angle r2; 4 Polygon and 5 Polyline through the corners p1 to p4 moving by mx,my (add_corners,
/// add_corners_random); 6 Polygon of add_moving_corners's corners, each also moving by its own
/// pair; 7 Polygon of add_points's four points, each at its own angle, angle step, radius and
/// radius step around its corner. Bit 8 sizes the height p5 to p6 (add_unit_sizes,
/// add_unit_sizes_random), and bit 16 adds createtime2 to t (add_unit_sizes_random,
/// add_corners_random). Colour set patu[1] is selected with select_colour, touchzan choosing the
/// pass. With a tile grid attached, the box drawn, widened by pen_width's pen width and cut to the
/// clip, is marked with mark_changed.
/// </summary>
public static unsafe void draw_unit(Ce_industry* a, HDC__ **hdc, Ce_industry.Cunit* unit) { int kind = unit->patu[0] & 7, t = a->unit_count - a->draw_hazimari + ((unit->patu[0] & 16) != 0 ? unit->createtime2 : 0), x1, y1, x2, y2; a->menori = a->menori2 = (float)(a->unit_count - a->draw_hazimari) / a->unit_count; select_colour(a, hdc, unit->patu[1], a->draw_hazimari, a->unit_count, (short)(a->touchzan > 0 ? a->touchzan - 1 : 0)); if (kind < 4) { int angle = (unit->a + unit->ma * t) & 511, radius = ease_by_progress(a, unit->mr, unit->r), x = unit->p1x + unit->mx * t + (int)(a->math.cos[angle] * radius), y = unit->p1y + unit->my * t + (int)(a->math.sin[angle] * radius), w = ease(a, 2, a->draw_hazimari, a->unit_count, unit->p3, unit->p4), h = (unit->patu[0] & 8) != 0 ? ease(a, 2, a->draw_hazimari, a->unit_count, unit->p5, unit->p6) : w; x1 = x - w; y1 = y - h; x2 = x + w; y2 = y + h; int sx = x + (int)(a->math.cos[unit->ma2 & 511] * w), sy = y + (int)(a->math.sin[unit->ma2 & 511] * h), ex = x + (int)(a->math.cos[unit->r2 & 511] * w), ey = y + (int)(a->math.sin[unit->r2 & 511] * h); if (kind == 0) Ellipse(*hdc, x1, y1, x2, y2); else if (kind == 1) Rectangle(*hdc, x1, y1, x2, y2); else if (kind == 2) Pie(*hdc, x1, y1, x2, y2, sx, sy, ex, ey); else Arc(*hdc, x1, y1, x2, y2, sx, sy, ex, ey); } else { tagPOINT* pt = stackalloc tagPOINT[4]; short* px = stackalloc short[] { unit->p1x, unit->p2x, unit->p3x, unit->p4x }, py = stackalloc short[] { unit->p1y, unit->p2y, unit->p3y, unit->p4y }, angle = stackalloc short[] { unit->a, unit->ma, unit->a2, unit->a3 }, radius = stackalloc short[] { unit->r, unit->mr, unit->r3, unit->mr2 }, step = stackalloc short[] { unit->ma2, unit->r2, unit->createtime2, unit->ma4 }, rstep = stackalloc short[] { unit->p3, unit->p4, unit->p5, unit->p6 }; x1 = y1 = int.MaxValue; x2 = y2 = int.MinValue; for (int n = 0; n < 4; n++) { pt[n].x = px[n] + unit->mx * t; pt[n].y = py[n] + unit->my * t; if (kind == 6) { pt[n].x += angle[n] * t; pt[n].y += radius[n] * t; } else if (kind == 7) { int an = (angle[n] + step[n] * t) & 511, r = radius[n] + rstep[n] * t; pt[n].x += (int)(a->math.cos[an] * r); pt[n].y += (int)(a->math.sin[an] * r); } x1 = System.Math.Min(x1, pt[n].x); y1 = System.Math.Min(y1, pt[n].y); x2 = System.Math.Max(x2, pt[n].x); y2 = System.Math.Max(y2, pt[n].y); } if (kind == 5) Polyline(*hdc, pt, 4); else Polygon(*hdc, pt, 4); } if (a->bmdevicepointon == 0) return; int width = pen_width(a, unit); x1 -= width; y1 -= width; x2 += width; y2 += width; if (x1 < a->x2_ && y1 < a->y2_ && x2 > a->x1_ && y2 > a->y1_) mark_changed(a->bmdevicepoint, x1, y1, System.Math.Min(x2, a->x2_), System.Math.Min(y2, a->y2_)); }

/// <summary>
/// Makes two memory DCs and bitmaps the size of the region, with bfDC as the working copy and bf2DC
/// as the scratch layer for fade_area. Each call makes new objects and replaces the stored handles.
/// </summary>
public static unsafe void create_buffers(Ce_industry* a, HDC__ **hdc, int x1, int y1, int x2, int y2) { a->bfDC = CreateCompatibleDC(*hdc); a->bf2DC = CreateCompatibleDC(*hdc); a->bfBMP = CreateCompatibleBitmap(*hdc, x2-x1, y2-y1); a->bf2BMP = CreateCompatibleBitmap(*hdc, x2-x1, y2-y1); SelectObject(a->bfDC, a->bfBMP); SelectObject(a->bf2DC, a->bf2BMP); }

/// <summary>
/// Stores a unit with a second angle pair (ma2, r2). It does nothing when now_count for the level
/// is 500 or more. The unit starts after wait ticks and lasts count ticks.
/// </summary>
public static unsafe void add_unit_angles(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short c_paturn, short count, short wait, short level) { if (b->now_count[level] >= 500) return; short slot = find_slot(b, level); b->unit2[level][slot].patu[0] = b_paturn; b->unit2[level][slot].p1x = x; b->unit2[level][slot].p1y = y; b->unit2[level][slot].mx = mx; b->unit2[level][slot].my = my; b->unit2[level][slot].a = a; b->unit2[level][slot].ma = ma; b->unit2[level][slot].r = r1; b->unit2[level][slot].mr = r2; b->unit2[level][slot].p3 = s1; b->unit2[level][slot].p4 = s2; b->unit2[level][slot].patu[1] = c_paturn; b->unit2[level][slot].createtime = b->now_time[level] + wait; b->unit2[level][slot].lifetime = b->now_time[level] + wait + count; b->unit2[level][slot].ma2 = m_a; b->unit2[level][slot].r2 = m_ma; }

/// <summary>
/// Builds fd_pt gradients of gra_pt brushes each, fd_pt * gra_pt in total. Gradient n runs between
/// colours that move from c1→c3 and c2→c4. With fd_pt 1, only c1 and c2 are used. The returned
/// start is valid as one block only if the slots after the first free one are also free, because
/// each make_brushes call takes the next free slot.
/// </summary>
public static unsafe short make_brush_gradients(Ce_industry* a, int gra_pt, int fd_pt, uint c1, uint c2, uint c3, uint c4) { int n, red1, green1, blue1, red2, green2, blue2; short start = free_brush_slot(a); int fromRed1 = (byte)c1, fromGreen1 = (byte)((ushort)c1 >> 8), fromBlue1 = (byte)(c1 >> 16), fromRed2 = (byte)c2, fromGreen2 = (byte)((ushort)c2 >> 8), fromBlue2 = (byte)(c2 >> 16); int toRed1 = (byte)c3, toGreen1 = (byte)((ushort)c3 >> 8), toBlue1 = (byte)(c3 >> 16), toRed2 = (byte)c4, toGreen2 = (byte)((ushort)c4 >> 8), toBlue2 = (byte)(c4 >> 16); for (n = 0; n < fd_pt; n++) { if (fd_pt > 1) { red1 = fromRed1 + (toRed1 - fromRed1) * n / (fd_pt - 1); green1 = fromGreen1 + (toGreen1 - fromGreen1) * n / (fd_pt - 1); blue1 = fromBlue1 + (toBlue1 - fromBlue1) * n / (fd_pt - 1); red2 = fromRed2 + (toRed2 - fromRed2) * n / (fd_pt - 1); green2 = fromGreen2 + (toGreen2 - fromGreen2) * n / (fd_pt - 1); blue2 = fromBlue2 + (toBlue2 - fromBlue2) * n / (fd_pt - 1); } else { red1 = fromRed1; green1 = fromGreen1; blue1 = fromBlue1; red2 = fromRed2; green2 = fromGreen2; blue2 = fromBlue2; } make_brushes(a, gra_pt, (byte)red1 | (uint)((byte)green1) << 8 | (uint)((byte)blue1) << 16, (byte)red2 | (uint)((byte)green2) << 8 | (uint)((byte)blue2) << 16); } return start; }

public static unsafe void set_colour_set(Ce_industry* a, short c_p, short no, short paturn, short paturn2, short count) { a->colp[c_p].no = no; a->colp[c_p].paturn = paturn; a->colp[c_p].paturn2 = paturn2; a->colp[c_p].count = count; a->colp[c_p].onoff = 1; }

/// <summary>
/// Selects one entry of colour set c_p into the DC, plus a null object on the other side. Stock
/// object 5 is NULL_BRUSH for outline sets, and 8 is NULL_PEN for filled sets. The entry is paturn
/// + pass + (int)(count * menori) * paturn2, so menori must keep count * menori within the set.
/// </summary>
public static unsafe void select_colour(Ce_industry* a, HDC__ **hdc, short c_p, short c, short mc, short pass) { if (a->colp[c_p].no == 0) { SelectObject(*hdc, GetStockObject(5)); SelectObject(*hdc, a->pens[a->colp[c_p].paturn + pass + (int)(a->colp[c_p].count * a->menori) * a->colp[c_p].paturn2]); } else { SelectObject(*hdc, GetStockObject(8)); SelectObject(*hdc, a->brushes[a->colp[c_p].paturn + pass + (int)(a->colp[c_p].count * a->menori) * a->colp[c_p].paturn2]); } }

public static unsafe void set_clip(Ce_industry* a, int x1, int y1, int x2, int y2) { a->x1_ = x1; a->y1_ = y1; a->x2_ = x2; a->y2_ = y2; }

/// <summary>
/// Puts the intersection of dest and clip into a->dest. It returns 0 when they do not overlap.
/// </summary>
public static unsafe int clip_dest(Ce_industry* a, tagRECT dest, tagRECT clip) { a->dest.left = System.Math.Max(dest.left, clip.left); a->dest.top = System.Math.Max(dest.top, clip.top); a->dest.right = System.Math.Min(dest.right, clip.right); a->dest.bottom = System.Math.Min(dest.bottom, clip.bottom); return a->dest.left < a->dest.right && a->dest.top < a->dest.bottom ? 1 : 0; }

/// <summary>
/// Pen version of make_brush_gradients. Pen sizes move from s1→s3 and s2→s4 alongside the colours. It returns the
/// first slot of a run of fd_pt * gra_pt pens when the slots after it are free.
/// </summary>
public static unsafe short make_pen_gradients(Ce_industry* a, int gra_pt, int fd_pt, uint c1, int s1, uint c2, int s2, uint c3, int s3, uint c4, int s4) { int n, red1, green1, blue1, size1, red2, green2, blue2, size2; int start = free_pen_slot(a); int fromRed1 = (byte)c1, fromGreen1 = (byte)((ushort)c1 >> 8), fromBlue1 = (byte)(c1 >> 16), fromRed2 = (byte)c2, fromGreen2 = (byte)((ushort)c2 >> 8), fromBlue2 = (byte)(c2 >> 16); int toRed1 = (byte)c3, toGreen1 = (byte)((ushort)c3 >> 8), toBlue1 = (byte)(c3 >> 16), toRed2 = (byte)c4, toGreen2 = (byte)((ushort)c4 >> 8), toBlue2 = (byte)(c4 >> 16); for (n = 0; n < fd_pt; n++) { if (fd_pt > 1) { red1 = fromRed1 + (toRed1 - fromRed1) * n / (fd_pt - 1); green1 = fromGreen1 + (toGreen1 - fromGreen1) * n / (fd_pt - 1); blue1 = fromBlue1 + (toBlue1 - fromBlue1) * n / (fd_pt - 1); size1 = s1 + (s3 - s1) * n / (fd_pt - 1); red2 = fromRed2 + (toRed2 - fromRed2) * n / (fd_pt - 1); green2 = fromGreen2 + (toGreen2 - fromGreen2) * n / (fd_pt - 1); blue2 = fromBlue2 + (toBlue2 - fromBlue2) * n / (fd_pt - 1); size2 = s2 + (s4 - s2) * n / (fd_pt - 1); } else { red1 = fromRed1; green1 = fromGreen1; blue1 = fromBlue1; size1 = s1; red2 = fromRed2; green2 = fromGreen2; blue2 = fromBlue2; size2 = s2; } make_pens(a, gra_pt, size1, size2, (byte)red1 | (uint)((byte)green1) << 8 | (uint)((byte)blue1) << 16, (byte)red2 | (uint)((byte)green2) << 8 | (uint)((byte)blue2) << 16); } return (short)start; }

/// <summary>
/// The clip rectangle must be stored with set_clip before the buffers are made, because fade_area tests against
/// it.
/// </summary>
public static unsafe void set_area(Ce_industry* a, HDC__ **hdc, int x1, int y1, int x2, int y2) { set_clip(a, x1, y1, x2, y2); create_buffers(a, hdc, x1, y1, x2, y2); }

/// <summary>
/// Scans for the first brush slot with inix 0. The scan has no upper bound, so at least one free
/// slot must exist or it runs past the table.
/// </summary>
public static unsafe short free_brush_slot(Ce_industry* a) { int index = 0; while (a->inix[index] != 0) index++; return (short)index; }

/// <summary>
/// Scans for the first pen slot with a zero width in bakending. Like free_brush_slot, it needs a free slot to
/// exist.
/// </summary>
public static unsafe short free_pen_slot(Ce_industry* a) { int index = 0; while (a->bakending[index] != 0) index++; return (short)index; }

/// <summary>
/// Clears units and counters for levels 1 to 6 only. Level 0 is left as it is.
/// </summary>
public static unsafe void clear_units(Ce_industry* a) { for (int level = 1; level <= 6; level++) { for (int index = 0; index < 500; index++) {a->unit2[level][index].createtime = 0; a->unit2[level][index].lifetime = 0; } a->now_count[level] = 0; } }

/// <summary>
/// Turns off all 256 colour sets and all 128 touch entries.
/// </summary>
public static unsafe void clear_colour_sets(Ce_industry* a) { int index; for (int n = 0; n < 256; n++) a->colp[n].onoff = 0; for (index = 0; index < 128; index++) a->touchnow[index].no = 0; }

/// <summary>
/// Frees every pen and brush slot for free_brush_slot and free_pen_slot. The GDI objects themselves are not deleted here.
/// </summary>
public static unsafe void free_all_slots(Ce_industry* a) { int index; for (int n = 0; n < 256; n++) a->bakending[n] = 0; for (index = 0; index < 256; index++) a->inix[index] = 0; }

/// <summary>
/// Returns the pen width for a unit at its current age. Elapsed time is lifetime - createtime -
/// (lifetime - now), which equals now - createtime, measured on the clock of touchnow_level. draw_levels
/// sets that level before drawing, so this must be called from inside draw_levels's pass. Example: with
/// count 10, a duration of 100 and 50 ticks elapsed, the step is 10 * 50 / 100 = 5. That step is
/// multiplied by paturn2 and added to paturn. Brush entries (no == 1) give width 0.
/// </summary>
public static unsafe short pen_width(Ce_industry* a, Ce_industry.Cunit* unit) { return (short)(a->colp[unit->patu[1]].no == 1 ? 0 : a->bakending[a->colp[unit->patu[1]].paturn + a->colp[unit->patu[1]].count * (unit->lifetime - unit->createtime - (unit->lifetime - a->now_time[a->touchnow_level])) / (unit->lifetime - unit->createtime) * a->colp[unit->patu[1]].paturn2]); }

/// <summary>
/// Four-value form of add_unit. It does not check now_count, and it returns the slot.
/// </summary>
public static unsafe short add_unit_sizes(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short s3, short s4, short c_paturn, short count, short wait, short level) { short slot = find_slot(b, level); b->unit2[level][slot].patu[0] = b_paturn; b->unit2[level][slot].p1x = x; b->unit2[level][slot].p1y = y; b->unit2[level][slot].mx = mx; b->unit2[level][slot].my = my; b->unit2[level][slot].a = a; b->unit2[level][slot].ma = ma; b->unit2[level][slot].r = r1; b->unit2[level][slot].mr = r2; b->unit2[level][slot].p3 = s1; b->unit2[level][slot].p4 = s2; b->unit2[level][slot].p5 = s3; b->unit2[level][slot].p6 = s4; b->unit2[level][slot].patu[1] = c_paturn; b->unit2[level][slot].createtime = b->now_time[level] + wait; b->unit2[level][slot].lifetime = count + b->now_time[level] + wait; b->unit2[level][slot].ma2 = m_a; b->unit2[level][slot].r2 = m_ma; return slot; }

/// <summary>
/// Same as add_unit_angles, with two extra points p5 and p6. It also gives the unit a random createtime2 from 0
/// to 127, so units made together differ.
/// </summary>
public static unsafe void add_unit_sizes_random(Ce_industry* b, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short s3, short s4, short c_paturn, short count, short wait, short level) { if (b->now_count[level] >= 500) return; short slot = find_slot(b, level); b->unit2[level][slot].patu[0] = b_paturn; b->unit2[level][slot].p1x = x; b->unit2[level][slot].p1y = y; b->unit2[level][slot].mx = mx; b->unit2[level][slot].my = my; b->unit2[level][slot].a = a; b->unit2[level][slot].ma = ma; b->unit2[level][slot].r = r1; b->unit2[level][slot].mr = r2; b->unit2[level][slot].p3 = s1; b->unit2[level][slot].p4 = s2; b->unit2[level][slot].p5 = s3; b->unit2[level][slot].p6 = s4; b->unit2[level][slot].patu[1] = c_paturn; b->unit2[level][slot].createtime = b->now_time[level] + wait; b->unit2[level][slot].lifetime = b->now_time[level] + count + wait; b->unit2[level][slot].ma2 = m_a; b->unit2[level][slot].r2 = m_ma; b->unit2[level][slot].createtime2 = (short)(rand() % 128); }

/// <summary>
/// Stores a four-corner unit with a separate angle pair per corner. The pairs reuse fields: a/r for
/// corner 1, ma/mr for 2, a2/r3 for 3 and a3/mr2 for 4. The drawing code must read them in the same
/// way.
/// </summary>
public static unsafe void add_moving_corners(Ce_industry* a, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short ax1, short ay1, short ax2, short ay2, short ax3, short ay3, short ax4, short ay4, short mx, short my, short c_paturn, short count, short wait, short level) { if (a->now_count[level] >= 500) return; short slot = find_slot(a, level); a->unit2[level][slot].patu[0] = b_paturn; a->unit2[level][slot].p1x = x1; a->unit2[level][slot].p1y = y1; a->unit2[level][slot].p2x = x2; a->unit2[level][slot].p2y = y2; a->unit2[level][slot].p3x = x3; a->unit2[level][slot].p3y = y3; a->unit2[level][slot].p4x = x4; a->unit2[level][slot].p4y = y4; a->unit2[level][slot].mx = mx; a->unit2[level][slot].my = my; a->unit2[level][slot].a = ax1; a->unit2[level][slot].r = ay1; a->unit2[level][slot].ma = ax2; a->unit2[level][slot].mr = ay2; a->unit2[level][slot].a2 = ax3; a->unit2[level][slot].r3 = ay3; a->unit2[level][slot].a3 = ax4; a->unit2[level][slot].mr2 = ay4; a->unit2[level][slot].patu[1] = c_paturn; a->unit2[level][slot].createtime = a->now_time[level] + wait; a->unit2[level][slot].lifetime = a->now_time[level] + wait + count; }

public static unsafe void add_corners(Ce_industry* a, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short mx, short my, short c_paturn, short count, short wait, short level) { if (a->now_count[level] >= 500) return; short slot = find_slot(a, level); a->unit2[level][slot].patu[0] = b_paturn; a->unit2[level][slot].p1x = x1; a->unit2[level][slot].p1y = y1; a->unit2[level][slot].p2x = x2; a->unit2[level][slot].p2y = y2; a->unit2[level][slot].p3x = x3; a->unit2[level][slot].p3y = y3; a->unit2[level][slot].p4x = x4; a->unit2[level][slot].p4y = y4; a->unit2[level][slot].mx = mx; a->unit2[level][slot].my = my; a->unit2[level][slot].patu[1] = c_paturn; a->unit2[level][slot].createtime = a->now_time[level] + wait; a->unit2[level][slot].lifetime = a->now_time[level] + wait + count; }

/// <summary>
/// Same as add_corners, plus a random createtime2 from 0 to 127.
/// </summary>
public static unsafe void add_corners_random(Ce_industry* a, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short mx, short my, short c_paturn, short count, short wait, short level) { if (a->now_count[level] >= 500) return; short slot = find_slot(a, level); a->unit2[level][slot].patu[0] = b_paturn; a->unit2[level][slot].p1x = x1; a->unit2[level][slot].p1y = y1; a->unit2[level][slot].p2x = x2; a->unit2[level][slot].p2y = y2; a->unit2[level][slot].p3x = x3; a->unit2[level][slot].p3y = y3; a->unit2[level][slot].p4x = x4; a->unit2[level][slot].p4y = y4; a->unit2[level][slot].mx = mx; a->unit2[level][slot].my = my; a->unit2[level][slot].patu[1] = c_paturn; a->unit2[level][slot].createtime = a->now_time[level] + wait; a->unit2[level][slot].lifetime = a->now_time[level] + wait + count; a->unit2[level][slot].createtime2 = (short)(rand() % 128); }

/// <summary>
/// Packs four points, each with angle, step, radius and radius step, into the unit's fields. The
/// mapping is not uniform: point 3's step goes to createtime2 and point 4's to ma4. b_paturn is the
/// shape, stored in patu[0].
/// </summary>
public static unsafe void add_points(Ce_industry* a, short b_paturn, short x1, short y1, short a1, short ma1, short r1, short ar1, short x2, short y2, short a2, short ma2, short r2, short ar2, short x3, short y3, short a3, short ma3, short r3, short ar3, short x4, short y4, short a4, short ma4, short r4, short ar4, short mx, short my, short c_paturn, short count, short wait, short level) { if (a->now_count[level] >= 500) return; short slot = find_slot(a, level); a->unit2[level][slot].patu[0] = b_paturn; a->unit2[level][slot].p1x = x1; a->unit2[level][slot].p1y = y1; a->unit2[level][slot].a = a1; a->unit2[level][slot].ma2 = ma1; a->unit2[level][slot].r = r1; a->unit2[level][slot].p3 = ar1; a->unit2[level][slot].p2x = x2; a->unit2[level][slot].p2y = y2; a->unit2[level][slot].ma = a2; a->unit2[level][slot].r2 = ma2; a->unit2[level][slot].mr = r2; a->unit2[level][slot].p4 = ar2; a->unit2[level][slot].p3x = x3; a->unit2[level][slot].p3y = y3; a->unit2[level][slot].a2 = a3; a->unit2[level][slot].createtime2 = ma3; a->unit2[level][slot].r3 = r3; a->unit2[level][slot].p5 = ar3; a->unit2[level][slot].p4x = x4; a->unit2[level][slot].p4y = y4; a->unit2[level][slot].a3 = a4; a->unit2[level][slot].ma4 = ma4; a->unit2[level][slot].mr2 = r4; a->unit2[level][slot].p6 = ar4; a->unit2[level][slot].patu[1] = c_paturn; a->unit2[level][slot].createtime = a->now_time[level] + wait; a->unit2[level][slot].lifetime = a->now_time[level] + wait + count; a->unit2[level][slot].mx = mx; a->unit2[level][slot].my = my; }

/// <summary>
/// Stores one unit through add_points from the staging fields that add_from_template fills:
/// m1point..m6point[n] are point n+1's x, y, angle, angle step, radius and radius step, m7point and
/// m8point the motion, m14 the shape, m13 the colour set, xpoint the count and ypoint the wait.
/// </summary>
public static unsafe void add_staged_points(Ce_industry* a, int create_level) { add_points(a, a->m14, a->m1point[0], a->m2point[0], a->m3point[0], a->m4point[0], a->m5point[0], a->m6point[0], a->m1point[1], a->m2point[1], a->m3point[1], a->m4point[1], a->m5point[1], a->m6point[1], a->m1point[2], a->m2point[2], a->m3point[2], a->m4point[2], a->m5point[2], a->m6point[2], a->m1point[3], a->m2point[3], a->m3point[3], a->m4point[3], a->m5point[3], a->m6point[3], a->m7point, a->m8point, a->m13, (short)a->xpoint, (short)a->ypoint, (short)create_level); }

public static unsafe void clear_staging(Ce_industry* a) { int n = 0; while (n < 4) { a->m1point[n] = 0; a->m2point[n] = 0; a->m3point[n] = 0; a->m4point[n] = 0; a->m5point[n] = 0; a->m6point[n] = 0; n++; } a->m7point = 0; a->m8point = 0; a->xpoint = 0; a->ypoint = 0; a->m13 = 0; a->m14 = 0; }

public static unsafe void clear_template(Ce_industry* a, int pointa) { int line = 0; while (line < 3) { int n = 0; while (n < 4) { a->points[pointa].line[line].f1[n] = 0; a->points[pointa].line[line].f2[n] = 0; a->points[pointa].line[line].f3[n] = 0; a->points[pointa].line[line].f4[n] = 0; a->points[pointa].line[line].f5[n] = 0; a->points[pointa].line[line].f6[n] = 0; n++; } a->points[pointa].line[line].mx = 0; a->points[pointa].line[line].my = 0; a->points[pointa].line[line].r = 0; a->points[pointa].line[line].mr = 0; a->points[pointa].line[line].ma = 0; a->points[pointa].line[line].a = 0; line++; } }

/// <summary>
/// Creates `units` units from template pointa. Each field is line[0] + rand() % (line[2] + 1) +
/// line[1] * unit / units. line[0] is the base value, line[2] adds random jitter from 0 up to
/// line[2], and line[1] is spread across the batch. Example: with line[1] = 100 and units = 4, the
/// spread adds 25, 50, 75 and 100. A line[2] value of -1 makes the modulo divide by zero, so jitter
/// values must be 0 or more. clear_staging clears the staging fields once, not between units. Every field is
/// rewritten on each pass anyway.
/// </summary>
public static unsafe void add_from_template(Ce_industry* a, int pointa, int units, int create_level) { clear_staging(a); for (var unit = 1; unit <= units; unit++) { var n = 0; while (n < 4) { a->m1point[n] = (short)(a->points[pointa].line[0].f1[n] + rand() % (a->points[pointa].line[2].f1[n] + 1) + a->points[pointa].line[1].f1[n] * unit / units); a->m2point[n] = (short)(a->points[pointa].line[0].f2[n] + rand() % (a->points[pointa].line[2].f2[n] + 1) + a->points[pointa].line[1].f2[n] * unit / units); a->m3point[n] = (short)(a->points[pointa].line[0].f3[n] + rand() % (a->points[pointa].line[2].f3[n] + 1) + a->points[pointa].line[1].f3[n] * unit / units); a->m4point[n] = (short)(a->points[pointa].line[0].f4[n] + rand() % (a->points[pointa].line[2].f4[n] + 1) + a->points[pointa].line[1].f4[n] * unit / units); a->m5point[n] = (short)(a->points[pointa].line[0].f5[n] + rand() % (a->points[pointa].line[2].f5[n] + 1) + a->points[pointa].line[1].f5[n] * unit / units); a->m6point[n] = (short)(a->points[pointa].line[0].f6[n] + rand() % (a->points[pointa].line[2].f6[n] + 1) + a->points[pointa].line[1].f6[n] * unit / units); n++; } a->m7point = (short)(a->points[pointa].line[0].mx + rand() % (a->points[pointa].line[2].mx + 1) + a->points[pointa].line[1].mx * unit / units); a->m8point = (short)(a->points[pointa].line[0].my + rand() % (a->points[pointa].line[2].my + 1) + a->points[pointa].line[1].my * unit / units); a->xpoint = a->points[pointa].line[0].r + rand() % (a->points[pointa].line[2].r + 1) + a->points[pointa].line[1].r * unit / units; a->ypoint = a->points[pointa].line[0].mr + rand() % (a->points[pointa].line[2].mr + 1) + a->points[pointa].line[1].mr * unit / units; a->m13 = (short)(a->points[pointa].line[0].ma + rand() % (a->points[pointa].line[2].ma + 1) + a->points[pointa].line[1].ma * unit / units); a->m14 = (short)(a->points[pointa].line[0].a + rand() % (a->points[pointa].line[2].a + 1) + a->points[pointa].line[1].a * unit / units); add_staged_points(a, create_level); } }

/// <summary>
/// Like make_brushes, but it writes at slot pointa instead of searching, and it overwrites whatever is there.
/// </summary>
public static unsafe void make_brushes_at(Ce_industry* a, int pointa, int count, uint c1, uint c2) { int n, steps; int start = pointa; if (count == 1) { a->brushes[start] = CreateSolidBrush(c1); a->inix[start] = 99; } else { short blue1, green1; short red1 = (byte)c1; green1 = (byte)((ushort)c1 >> 8); blue1 = (byte)(c1 >> 16); short blue2, green2; short red2 = (byte)c2; green2 = (byte)((ushort)c2 >> 8); blue2 = (byte)(c2 >> 16); n = 0; for (steps = count; n < steps; n++) { a->brushes[n + start] = CreateSolidBrush((byte)(red1 + (red2 - red1) * n / (steps - 1)) | (uint)((byte)(green1 + (green2 - green1) * n / (steps - 1))) << 8 | (uint)((byte)(blue1 + (blue2 - blue1) * n / (steps - 1))) << 16); a->inix[n + start] = 99; } } }

/// <summary>
/// Like make_pens, but it writes at slot pointa instead of searching.
/// </summary>
public static unsafe void make_pens_at(Ce_industry* a, int pointa, int count, uint c1, int size_1, uint c2, int size_2) { int n, steps; int start = pointa; int blue1, green1; int red1 = (byte)c1; green1 = (byte)((ushort)c1 >> 8); blue1 = (byte)(c1 >> 16); int blue2, green2; int red2 = (byte)c2; green2 = (byte)((ushort)c2 >> 8); blue2 = (byte)(c2 >> 16); if (count == 1) { a->pens[start] = CreatePen(0, size_1, (byte)red1 | (uint)((byte)green1) << 8 | (uint)((byte)blue1) << 16); a->bakending[start] = (sbyte)size_1; } else { n = 0; for (steps = count; n < steps; n++) { a->pens[n + start] = CreatePen(0, size_1 + (size_2 - size_1) * n / (steps - 1), (byte)(red1 + (red2 - red1) * n / (steps - 1)) | (uint)(byte)(green1 + (green2 - green1) * n / (steps - 1)) << 8 | (uint)(byte)(blue1 + (blue2 - blue1) * n / (steps - 1)) << 16); a->bakending[n + start] = (sbyte)(size_1 + (size_2 - size_1) * n / (steps - 1)); } } }

public static unsafe void set_count(Ce_industry* a, short count, short renge) { a->count = count; a->count2 = count; a->renge = renge; }

public static unsafe void set_passes(Ce_industry* a, short level, short gra_pt) { a->touchlist[level] = gra_pt; }

/// <summary>
/// Finds a slot for a new unit at this level. It scans round-robin from point[level] and skips
/// slots whose lifetime is still at or after now_time. It makes at most 499 steps. If every slot is
/// busy, it returns the slot where the scan stopped, and the caller overwrites that live unit. The
/// cursor stays on the returned slot. Once the caller gives that slot a future lifetime, the next
/// call steps past it.
/// </summary>
public static unsafe short find_slot(Ce_industry* a, short level) { short tries = 499; while (a->unit2[level][a->point[level]].lifetime >= a->now_time[level] && tries > 0) { a->point[level]++; if (a->point[level] >= 500) a->point[level] = 0; tries--; } return a->point[level]; }

/// <summary>
/// Advances now_time for levels l1 to l2 inclusive. Level 0 also counts the shared count down by
/// one per tick and stops at 0.
/// </summary>
public static unsafe void tick_clocks(Ce_industry* a, short l1, short l2) { for (var level = l1; level <= l2; level++) {if (level == 0) a->count -= (short)(a->count > 0 ? 1 : 0);a->now_time[level]++; } }

public static unsafe void hf(Ce_industry* a, HDC__ **hdc, short x1, short y1, short x2, short y2) { }

/// <summary>
/// Fades the clipped region. Nothing is drawn when clip_dest reports no overlap between dest and the area
/// set by set_clip. The brush rectangle is ORed onto the screen with SRCPAINT. The pen rectangle is ORed
/// into the bfDC copy, and that copy is then ANDed onto the screen with SRCAND. Rectangle excludes
/// its right and bottom edges, so it gets one extra pixel to cover the whole blit. When a tile grid
/// is attached, the area is marked changed so it gets copied later.
/// </summary>
public static unsafe void fade_area(Ce_industry* a, HDC__ **hdc, short alpha_p) { if (clip_dest(a, a->dest, *(tagRECT*)&a->x1_) == 0) return; SelectObject(a->bf2DC, a->bmbrushes[alpha_p]); SelectObject(a->bf2DC, GetStockObject(8)); Rectangle(a->bf2DC, 0, 0, a->dest.right - a->dest.left+1, a->dest.bottom - a->dest.top+1); BitBlt(*hdc, a->dest.left, a->dest.top, a->dest.right - a->dest.left, a->dest.bottom - a->dest.top, a->bf2DC, 0, 0, 15597702); SelectObject(a->bf2DC, a->bmpens[alpha_p]); Rectangle(a->bf2DC, 0, 0, a->dest.right - a->dest.left+1, a->dest.bottom - a->dest.top+1); BitBlt(a->bfDC, 0, 0, a->dest.right - a->dest.left, a->dest.bottom - a->dest.top, a->bf2DC, 0, 0, 15597702); BitBlt(*hdc, a->dest.left, a->dest.top, a->dest.right - a->dest.left, a->dest.bottom - a->dest.top, a->bfDC, 0, 0, 8913094); if (a->bmdevicepointon != 0) {mark_changed(a->bmdevicepoint, a->dest.left, a->dest.top, a->dest.right, a->dest.bottom); } }

/// <summary>
/// Ends all units of levels 1 to 6 by setting their lifetime to 0. This also makes every slot free
/// for find_slot.
/// </summary>
public static unsafe void end_units(Ce_industry* a) { for (var level = 1; level <= 6; level++) for (var index = 0; index < 500; index++) a->unit2[level][index].lifetime = 0; }

public static unsafe void attach_tiles(Ce_industry* a, Cj_industry* j_industry) { a->bmdevicepointon = 1; a->bmdevicepoint = j_industry; }

/// <summary>
/// Sets Cf_industry up: sinparsent runs from 0 at index 0 to 1 at 512 along a quarter sine.
/// </summary>
public static unsafe Cf_industry* create_colours(Cf_industry* a) { for (int n = 0; n < 513; n++) a->sinparsent[n] = (float)sin(n * 3.14159 / 1024); return a; }

public static unsafe void delete_colours(Cf_industry* a) { }

public static unsafe void set_entry(Cf_industry* a, short nom, short x, short y, short an) { a->MONEYcolor[nom].x = x; a->MONEYcolor[nom].y = y; a->MONEYcolor[nom].angle = an; }

/// <summary>
/// Fills entries nom1 to nom2 by linear steps from the given start values to the end values. nom2
/// must be greater than nom1, because a span of 0 divides by zero.
/// </summary>
public static unsafe void set_entry(Cf_industry* a, short nom1, short nom2, short sx1, short sx2, short sy1, short sy2, short sa1, short sa2) { short span = (short)(nom2 - nom1); for (short n = 0; n <= span; n++) set_entry(a, (short)(nom1 + n), (short)((sx2 - sx1) * n / span + sx1), (short)((sy2 - sy1) * n / span + sy1), (short)((sa2 - sa1) * n / span + sa1)); }

/// <summary>
/// Returns the first colour entry that is not in use. The scan has no bound, so a free entry must
/// exist.
/// </summary>
public static unsafe short free_entry(Cf_industry* a) { short index = 0; while (a->MONEYcolor[index].onoff == 1) { index++; } return index; }

public static unsafe void rewind_entries(Cf_industry* a) => a->MONEYnow = 0;

/// <summary>
/// Walks the colour entries from cursor MONEYnow and returns the next one in use whose levels
/// match. A lv1 or lv2 of 0 matches any level. The cursor persists between calls, so rewind_entries must reset
/// it before each new scan. When it reaches 256, the call returns false and sets the output to 0.
/// </summary>
public static unsafe bool next_entry(Cf_industry* a, short* unit_pointa, byte lv1, byte lv2) { while (true) { if (a->MONEYnow >= 256) {*unit_pointa = 0; return false;} else if (a->MONEYcolor[a->MONEYnow].onoff == 1 && (lv1 == 0 || lv1 == a->MONEYcolor[a->MONEYnow].level) && (lv2 == 0 || lv2 == a->MONEYcolor[a->MONEYnow].level2)) { *unit_pointa = a->MONEYnow; a->MONEYnow++; return true; } else a->MONEYnow++; } }

/// <summary>
/// Interpolates between p2 (at count 0) and p1 (at count_max). A count_max of 0 is treated as 1,
/// and a negative count is treated as 0. Type 0 always returns p1. Type 2 is a V shape that is p1
/// at both ends and p2 at the midpoint. Example: with count_max 100, count 25 and count 75 both
/// give p2 + (p1 - p2) / 2. Types 3 and 4 read sinparsent at an index up to 512, so count must not
/// exceed count_max.
/// </summary>
public static unsafe short curve(Cf_industry* a, short p1, short p2, short count, short count_max, sbyte type) { if (count_max == 0) count_max = 1; if (count < 0) count = 0; switch (type) { case 0: return p1; case 1: return (short)((p1 - p2) * count / count_max + p2); case 2: if (count * 2 > count_max) return (short)((p1 - p2) * (count * 2 - count_max) / count_max + p2); else return (short)((p1 - p2) * (count_max - count * 2) / count_max + p2); case 3: return (short)(a->sinparsent[count * 512 / count_max] * (p1 - p2) + p2); case 4: return (short)(a->sinparsent[(count_max - count) * 512 / count_max] * (p2 - p1) + p1); default: return 0; } }

public static unsafe void attach_tiles(Cf_industry* a, Cj_industry* j_industry) { a->bmdevicepointon = 1; a->bmdevicepoint = j_industry; }

public static unsafe void attach_buffer(Cf_industry* a, HDC__ **buffer_dc) { a->bf3DC = buffer_dc; }

/// <summary>
/// Reads the left mouse button (key code 1). Shifting right by one drops GetKeyState's toggle bit,
/// so the result is nonzero only while the button is held. key_shot is 1 for just the first call of
/// each press, and key_down stays 1 for as long as the button is held.
/// </summary>
public static void move_key() { key_shot = 0; if (GetKeyState(1) >> 1 != 0) { if (key_check == 0) { key_check = 1; key_shot = 1; } key_down = 1; } else { key_check = 0; key_down = 0; } }

/// <summary>
/// Runs once per tick. in_mcount counts down only while there is no game over, and the next phase
/// starts when it reaches 0.
/// </summary>
public static void enemy_move() { enemy_move_check(); back_move_check(); now_warning = now_warning - (now_warning > 0 ? 1 : 0); in_mcount = in_mcount - (gameover_check == 0 ? 1 : 0); if (in_mcount <= 0) start_phase(); }

public static void create_stages() { }

/// <summary>
/// The entry_pt and entry_bkpt calls that follow are attached to pattern `number`, starting again
/// from position 0.
/// </summary>
public static void entry_pt_start(int number) { set_pt_number = number; set_pt_count = 0; }

/// <summary>
/// Records enemy type 1 to 12 and its three values, which every enemy of that type reads when it
/// comes: v1 moves where it enters sideways in pixels, v2 adds 2 pixels a tick to the 2 that it
/// falls by with the background, and v3 moves where it enters up or down.
/// </summary>
public static void entry_enemy(int type, int v1, int v2, int v3) { enemy_value[type, 0] = v1; enemy_value[type, 1] = v2; enemy_value[type, 2] = v3; }

/// <summary>
/// The next entry of enemy pattern set_pt_number: an enemy of that type, at that offset, and the
/// ticks to wait before the next entry.
/// </summary>
public static void entry_pt(int type, int offset, int wait) { pt_type[set_pt_number, set_pt_count] = type; pt_offset[set_pt_number, set_pt_count] = offset; pt_wait[set_pt_number, set_pt_count] = wait; pt_len[set_pt_number] = ++set_pt_count; }

/// <summary>
/// The same for background pattern set_pt_number, kept in a table of its own.
/// </summary>
public static void entry_bkpt(int kind, int wait) { bkpt_kind[set_pt_number, set_pt_count] = kind; bkpt_wait[set_pt_number, set_pt_count] = wait; bkpt_len[set_pt_number] = ++set_pt_count; }

/// <summary>
/// Begins stage `number`. Each of its phases has `lines` enemy lines, and the background lines come
/// after them.
/// </summary>
public static void entry_stage(int number, int lines) { set_stage = number; stage_lines[number] = lines; }

/// <summary>
/// The next phase of the current stage, lasting `length` ticks. The lines that follow belong to it.
/// </summary>
public static void entry_newphase(int length) { phase_stage[phase_count] = set_stage; phase_length[phase_count] = length; phase_lines[phase_count++] = 0; }

/// <summary>
/// A line of the current phase, waiting a random min to max ticks between patterns. Its enemies come
/// on level grade, and a background line's on level 0.
/// </summary>
public static void entry_newline(int min, int max, int grade) { int line = phase_lines[phase_count - 1]++; line_min[phase_count - 1, line] = min; line_max[phase_count - 1, line] = max; line_grade[phase_count - 1, line] = grade; line_comes[phase_count - 1, line] = 0; }

/// <summary>
/// A pattern that the last line may bring, with its weight. Pattern 0 brings nothing.
/// </summary>
public static void entry_comeenemy(int pattern, int weight) { int line = phase_lines[phase_count - 1] - 1, come = line_comes[phase_count - 1, line]++; line_pattern[phase_count - 1, line, come] = pattern; line_weight[phase_count - 1, line, come] = weight; }

public static void entry_newbgline(int min, int max) => entry_newline(min, max, 0);

public static void entry_comeback(int pattern, int weight) => entry_comeenemy(pattern, weight);

/// <summary>
/// Moves to the next phase in the script: the first phase of stage 1 on the first call, and past a
/// stage's last phase the first phase of the next; past stage 5 the script starts again. in_mcount
/// takes the phase's length, and each of its lines starts from its wait.
/// </summary>
public static void start_phase() { now_phase = (now_phase + 1) % phase_count; in_mcount = phase_length[now_phase]; for (int line = 0; line < phase_lines[now_phase]; line++) line_count_down[line] = line_wait(line); }

public static int line_wait(int line) => line_min[now_phase, line] + rand() % (line_max[now_phase, line] - line_min[now_phase, line] + 1);

/// <summary>
/// Counts a line of the current phase down. When its wait ends, it picks one of its patterns at
/// random by weight, brings it, and waits for the pattern's waits and then a wait of its own.
/// </summary>
public static void line_move(int line) { if (--line_count_down[line] > 0) return; int total = 0, come; for (come = 0; come < line_comes[now_phase, line]; come++) total += line_weight[now_phase, line, come]; int pick = rand() % total; for (come = 0; pick >= line_weight[now_phase, line, come]; come++) pick -= line_weight[now_phase, line, come]; line_count_down[line] = come_pattern(line_pattern[now_phase, line, come], line_grade[now_phase, line]) + line_wait(line); }

/// <summary>
/// Brings a pattern on a level, each entry after the waits of the entries before it, at a place
/// across the play area that it picks. Level 0 takes the background patterns. It returns the
/// pattern's waits together.
/// </summary>
public static int come_pattern(int pattern, int level) { int place = rand() % 160, wait = 0; for (int n = 0; n < (level == 0 ? bkpt_len[pattern] : pt_len[pattern]); n++) { if (level == 0) back_come(bkpt_kind[pattern, n], place, wait); else enemy_come(pt_type[pattern, n], (place + pt_offset[pattern, n]) % 160, wait, level); wait += level == 0 ? bkpt_wait[pattern, n] : pt_wait[pattern, n]; } return wait; }

/// <summary>
/// An enemy of a type, a unit of e_industry on a level, entering above the play area at x = place *
/// 4 and falling until it has crossed it. Its shape is (type - 1) % 4 (ellipse, box, pie, arc), its
/// colour set its type, and odd types weave around their path.
/// </summary>
public static unsafe void enemy_come(int type, int place, int wait, int level) { int size = 8 + type % 3 * 4, weave = type % 2 * 16, y = enemy_value[type, 2] - size - weave, fall = 2 + 2 * enemy_value[type, 1]; add_unit_angles(e_industry, (short)((type - 1) % 4), (short)(place * 4 + enemy_value[type, 0]), (short)y, 0, (short)fall, (short)(type * 40), (short)(weave / 2), (short)weave, (short)weave, 216, 296, (short)size, (short)size, (short)type, (short)((580 + size + weave - y) / fall + 1), (short)wait, (short)level); }

/// <summary>
/// A background piece of kind 1 to 8 on level 0: a slanted block in colour set 12 + kind, entering
/// above the play area at x = place * 4 and falling 2 pixels a tick until it has crossed it.
/// </summary>
public static unsafe void back_come(int kind, int place, int wait) { int x = place * 4, w = 24 + kind * 8, h = 16 + kind * 6; add_corners(e_industry, 4, (short)x, (short)-h, (short)(x + w), (short)(kind * 4 - h), (short)(x + w), 0, (short)x, (short)(-kind * 4), 0, 2, (short)(12 + kind), (short)((580 + h) / 2 + 1), (short)wait, 0); }

/// <summary>
/// Once a tick, the enemy lines of the current phase.
/// </summary>
public static void enemy_move_check() { for (int line = 0; line < stage_lines[phase_stage[now_phase]]; line++) line_move(line); }

/// <summary>
/// Once a tick, the background lines of the current phase, which follow its enemy lines.
/// </summary>
public static void back_move_check() { for (int line = stage_lines[phase_stage[now_phase]]; line < phase_lines[now_phase]; line++) line_move(line); }

public static void create_paturn() { }

/// <summary>
/// Builds every enemy type, pattern and stage. Each entry_pt_start begins a pattern, and the calls
/// after it fill that pattern, so the order of calls matters.
/// </summary>
public static void create_enemys() {
entry_enemy(1, 0, 1, 0); entry_enemy(5, 0, 1, 0); entry_enemy(6, 0, 1, 0); entry_enemy(9, 0, 0, 0); entry_enemy(7, 0, 0, 0); entry_enemy(8, 0, 0, 0);
entry_enemy(4, -50, 1, 0); entry_enemy(3, 0, 1, 0); entry_enemy(10, 1, 0, -40); entry_enemy(11, 1, 0, 0); entry_enemy(2, 0, 1, 0); entry_enemy(12, 1, 0, 0);

entry_pt_start(55); entry_pt(6, 0, 20);
entry_pt_start(56); entry_pt(6, 0, 8); entry_pt(6, 0, 20);
entry_pt_start(57); entry_pt(6, 0, 8); entry_pt(6, 0, 8); entry_pt(6, 0, 20);
entry_pt_start(58); entry_pt(6, 0, 40); entry_pt(6, 0, 20);
entry_pt_start(59); entry_pt(6, 0, 8); entry_pt(6, 0, 32); entry_pt(6, 0, 8); entry_pt(6, 0, 20);
entry_pt_start(81); entry_pt(6, 0, 8); entry_pt(6, 0, 8); entry_pt(6, 0, 24); entry_pt(6, 0, 8); entry_pt(6, 0, 8); entry_pt(6, 0, 20);
entry_pt_start(50); entry_pt(5, 0, 20);
entry_pt_start(51); entry_pt(5, 0, 8); entry_pt(5, 0, 20);
entry_pt_start(52); entry_pt(5, 0, 8); entry_pt(5, 0, 8); entry_pt(5, 0, 20);
entry_pt_start(53); entry_pt(5, 0, 40); entry_pt(5, 0, 20);
entry_pt_start(54); entry_pt(5, 0, 8); entry_pt(5, 0, 32); entry_pt(5, 0, 8); entry_pt(5, 0, 20);
entry_pt_start(80); entry_pt(5, 0, 8); entry_pt(5, 0, 8); entry_pt(5, 0, 24); entry_pt(5, 0, 8); entry_pt(5, 0, 8); entry_pt(5, 0, 20);
entry_pt_start(1); entry_pt(1, 0, 20);
entry_pt_start(2); entry_pt(1, 0, 20); entry_pt(1, 0, 20);
entry_pt_start(3); entry_pt(1, 0, 20); entry_pt(1, 0, 20); entry_pt(1, 0, 20);
entry_pt_start(4); entry_pt(1, 0, 90); entry_pt(1, 0, 20);
entry_pt_start(5); entry_pt(1, 0, 20); entry_pt(1, 0, 70); entry_pt(1, 0, 20); entry_pt(1, 0, 20);
entry_pt_start(72); entry_pt(1, 0, 20); entry_pt(1, 0, 20); entry_pt(1, 0, 50); entry_pt(1, 0, 20); entry_pt(1, 0, 20); entry_pt(1, 0, 20);
entry_pt_start(21); entry_pt(10, 0, 20);
entry_pt_start(22); entry_pt(10, 0, 20); entry_pt(10, 0, 20);
entry_pt_start(23); entry_pt(10, 0, 20); entry_pt(10, 0, 20); entry_pt(10, 0, 20);
entry_pt_start(24); entry_pt(1, 0, 20); entry_pt(11, 0, 20); entry_pt(11, 0, 20);
entry_pt_start(11); entry_pt(2, 150, 20);
entry_pt_start(13); entry_pt(2, 140, 20); entry_pt(2, 0, 20);
entry_pt_start(15); entry_pt(2, 130, 20); entry_pt(2, 150, 20); entry_pt(2, 10, 20);
entry_pt_start(12); entry_pt(2, 70, 20);
entry_pt_start(14); entry_pt(2, 60, 20); entry_pt(2, 80, 20);
entry_pt_start(16); entry_pt(2, 50, 20); entry_pt(2, 70, 20); entry_pt(2, 90, 20);
entry_pt_start(17); entry_pt(2, 150, 60); entry_pt(2, 50, 20);
entry_pt_start(18); entry_pt(2, 90, 60); entry_pt(2, 150, 60); entry_pt(2, 50, 20);
entry_pt_start(73); entry_pt(2, 140, 20); entry_pt(2, 0, 40); entry_pt(2, 40, 20); entry_pt(2, 60, 20);
entry_pt_start(74); entry_pt(2, 80, 20); entry_pt(2, 100, 40); entry_pt(2, 140, 20); entry_pt(2, 0, 40); entry_pt(2, 40, 20); entry_pt(2, 60, 20);
entry_pt_start(41); entry_pt(4, 0, 20);
entry_pt_start(43); entry_pt(4, 0, 20); entry_pt(4, 0, 20);
entry_pt_start(45); entry_pt(4, 0, 20); entry_pt(4, 0, 20); entry_pt(4, 0, 20);
entry_pt_start(47); entry_pt(4, 0, 60); entry_pt(4, 0, 20);
entry_pt_start(48); entry_pt(4, 0, 20); entry_pt(4, 0, 50); entry_pt(4, 0, 20); entry_pt(4, 0, 20);
entry_pt_start(77); entry_pt(4, 0, 20); entry_pt(4, 0, 20); entry_pt(4, 0, 40); entry_pt(4, 0, 20); entry_pt(4, 0, 20); entry_pt(4, 0, 20);
entry_pt_start(31); entry_pt(3, 90, 20);
entry_pt_start(33); entry_pt(3, 80, 20); entry_pt(3, 100, 20);
entry_pt_start(35); entry_pt(3, 70, 20); entry_pt(3, 90, 20); entry_pt(3, 110, 20);
entry_pt_start(32); entry_pt(3, 30, 20);
entry_pt_start(34); entry_pt(3, 20, 20); entry_pt(3, 40, 20);
entry_pt_start(36); entry_pt(3, 10, 20); entry_pt(3, 30, 20); entry_pt(3, 50, 20);
entry_pt_start(37); entry_pt(3, 90, 60); entry_pt(3, 30, 20);
entry_pt_start(75); entry_pt(3, 80, 20); entry_pt(3, 100, 40); entry_pt(3, 20, 20); entry_pt(3, 40, 20);
entry_pt_start(38); entry_pt(3, 30, 60); entry_pt(3, 90, 60); entry_pt(3, 30, 20);
entry_pt_start(76); entry_pt(3, 20, 20); entry_pt(3, 40, 40); entry_pt(3, 80, 20); entry_pt(3, 100, 40); entry_pt(3, 20, 20); entry_pt(3, 40, 20);
entry_pt_start(25); entry_pt(12, 10, 20);
entry_pt_start(26); entry_pt(12, 0, 20); entry_pt(12, 20, 20);
entry_pt_start(27); entry_pt(12, 110, 20); entry_pt(12, 10, 20); entry_pt(12, 30, 20);
entry_pt_start(28); entry_pt(12, 70, 20);
entry_pt_start(29); entry_pt(12, 60, 20); entry_pt(12, 80, 20);
entry_pt_start(30); entry_pt(12, 50, 20); entry_pt(12, 70, 20); entry_pt(12, 90, 20);
entry_pt_start(61); entry_pt(7, 0, 20);
entry_pt_start(62); entry_pt(8, 0, 20);
entry_pt_start(63); entry_pt(9, 0, 20);
entry_pt_start(67); entry_pt(7, 0, 20); entry_pt(7, 0, 20); entry_pt(7, 0, 20);
entry_pt_start(68); entry_pt(8, 0, 20); entry_pt(8, 0, 20); entry_pt(8, 0, 20);
entry_pt_start(69); entry_pt(9, 0, 20); entry_pt(9, 0, 20); entry_pt(9, 0, 20);
entry_pt_start(65); entry_pt(7, 0, 60); entry_pt(8, 0, 0); entry_pt(9, 0, 60); entry_pt(7, 0, 20);
entry_pt_start(66); entry_pt(7, 0, 20); entry_pt(7, 0, 40); entry_pt(8, 0, 0); entry_pt(9, 0, 20); entry_pt(8, 0, 0); entry_pt(9, 0, 40); entry_pt(7, 0, 20); entry_pt(7, 0, 20);
entry_pt_start(78); entry_pt(7, 0, 20); entry_pt(7, 0, 20); entry_pt(7, 0, 20); entry_pt(8, 0, 0); entry_pt(9, 0, 20); entry_pt(8, 0, 0); entry_pt(9, 0, 20); entry_pt(8, 0, 0); entry_pt(9, 0, 20); entry_pt(7, 0, 20); entry_pt(7, 0, 20); entry_pt(7, 0, 20);
entry_pt_start(64); entry_pt(7, 0, 0); entry_pt(8, 0, 0); entry_pt(9, 0, 20);
entry_pt_start(79); entry_pt(7, 0, 0); entry_pt(8, 0, 0); entry_pt(9, 0, 20); entry_pt(7, 0, 0); entry_pt(8, 0, 0); entry_pt(9, 0, 20); entry_pt(7, 0, 0); entry_pt(8, 0, 0); entry_pt(9, 0, 20);

// These patterns use entry_bkpt. Some of their numbers, 11 to 18, also appear among the entry_pt
// patterns above.
entry_pt_start(7); entry_bkpt(3, 20);
entry_pt_start(8); entry_bkpt(3, 20); entry_bkpt(3, 20);
entry_pt_start(9); entry_bkpt(3, 20); entry_bkpt(3, 20); entry_bkpt(3, 20);
entry_pt_start(10); entry_bkpt(4, 20);
entry_pt_start(11); entry_bkpt(4, 20); entry_bkpt(4, 20);
entry_pt_start(12); entry_bkpt(4, 20); entry_bkpt(4, 20); entry_bkpt(4, 20);
entry_pt_start(13); entry_bkpt(5, 20);
entry_pt_start(14); entry_bkpt(5, 20); entry_bkpt(5, 20);
entry_pt_start(15); entry_bkpt(5, 20); entry_bkpt(5, 20); entry_bkpt(5, 20);
entry_pt_start(1); entry_bkpt(1, 20);
entry_pt_start(2); entry_bkpt(1, 20); entry_bkpt(1, 20);
entry_pt_start(3); entry_bkpt(1, 20); entry_bkpt(1, 20); entry_bkpt(1, 20);
entry_pt_start(4); entry_bkpt(2, 20);
entry_pt_start(5); entry_bkpt(2, 20); entry_bkpt(2, 20);
entry_pt_start(6); entry_bkpt(2, 20); entry_bkpt(2, 20); entry_bkpt(2, 20);
entry_pt_start(16); entry_bkpt(6, 20);
entry_pt_start(17); entry_bkpt(6, 20); entry_bkpt(6, 20);
entry_pt_start(18); entry_bkpt(6, 20); entry_bkpt(6, 20); entry_bkpt(6, 20);
entry_pt_start(23); entry_bkpt(7, 20);
entry_pt_start(20); entry_bkpt(8, 20);

// Each stage is a run of entry_newphase blocks. The lines and background lines after a phase
// belong to that phase until the next one begins.
entry_stage(1, 2);
entry_newphase(1250);
entry_newline(142, 285, 1); entry_comeenemy(1, 100); entry_comeenemy(2, 100);
entry_newline(142, 285, 1); entry_comeenemy(21, 100); entry_comeenemy(22, 100); entry_comeenemy(23, 100);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(1250);
entry_newline(142, 285, 1); entry_comeenemy(1, 50); entry_comeenemy(2, 50); entry_comeenemy(22, 50);
entry_newline(142, 285, 1); entry_comeenemy(2, 100); entry_comeenemy(24, 100);
entry_newbgline(50, 100); entry_comeback(4, 100); entry_newbgline(50, 100); entry_comeback(2, 100); entry_newbgline(50, 100); entry_comeback(6, 100);
entry_newphase(320);
entry_newline(95, 185, 1); entry_comeenemy(0, 100);
entry_newline(95, 185, 1); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(4, 100); entry_newbgline(50, 100); entry_comeback(2, 100); entry_newbgline(50, 100); entry_comeback(6, 100);
entry_newphase(1250);
entry_newline(20, 40, 1); entry_comeenemy(23, 100);
entry_newline(142, 285, 1); entry_comeenemy(11, 50); entry_comeenemy(12, 50);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(1, 100);
entry_newphase(1250);
entry_newline(142, 285, 1); entry_comeenemy(22, 100); entry_comeenemy(11, 100); entry_comeenemy(12, 100);
entry_newline(142, 285, 1); entry_comeenemy(22, 100); entry_comeenemy(11, 100); entry_comeenemy(12, 100);
entry_newbgline(50, 100); entry_comeback(2, 100); entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(5, 100);
entry_newphase(320);
entry_newline(135, 255, 1); entry_comeenemy(0, 100);
entry_newline(95, 175, 1); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(2, 100); entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(5, 100);
entry_newphase(1250);
entry_newline(142, 285, 1); entry_comeenemy(12, 50); entry_comeenemy(11, 50); entry_comeenemy(2, 50); entry_comeenemy(4, 50);
entry_newline(142, 285, 1); entry_comeenemy(21, 100); entry_comeenemy(22, 100); entry_comeenemy(23, 100);
entry_newbgline(50, 100); entry_comeback(6, 100); entry_newbgline(50, 100); entry_comeback(2, 100); entry_newbgline(50, 100); entry_comeback(3, 100);
entry_newphase(1250);
entry_newline(142, 285, 1); entry_comeenemy(22, 100); entry_comeenemy(24, 100); entry_comeenemy(4, 100); entry_comeenemy(11, 100); entry_comeenemy(12, 100);
entry_newline(142, 285, 1); entry_comeenemy(22, 200); entry_comeenemy(4, 100); entry_comeenemy(2, 100); entry_comeenemy(11, 100); entry_comeenemy(12, 100);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(0, 0); entry_comeback(4, 100); entry_newbgline(50, 100); entry_comeback(2, 100);
// The last phase of each stage has a length of 99999.
entry_newphase(99999);
entry_newline(142, 285, 1); entry_comeenemy(4, 100); entry_comeenemy(2, 100);
entry_newline(142, 285, 1); entry_comeenemy(4, 100); entry_comeenemy(2, 100);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_comeback(4, 100);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_comeback(4, 100);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_comeback(4, 100);

entry_stage(2, 3);
entry_newphase(1250);
entry_newline(183, 366, 2); entry_comeenemy(27, 100); entry_comeenemy(30, 100);
entry_newline(183, 366, 2); entry_comeenemy(14, 100); entry_comeenemy(13, 100); entry_comeenemy(17, 100);
entry_newline(183, 366, 2); entry_comeenemy(25, 100); entry_comeenemy(28, 100);
entry_newbgline(50, 100); entry_comeback(4, 100); entry_newbgline(50, 100); entry_comeback(2, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(1, 100);
entry_newphase(1250);
entry_newline(183, 366, 2); entry_comeenemy(17, 100); entry_comeenemy(14, 100); entry_comeenemy(13, 100);
entry_newline(183, 366, 2); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newline(183, 366, 2); entry_comeenemy(14, 100); entry_comeenemy(13, 100); entry_comeenemy(17, 100);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(6, 100); entry_newbgline(50, 100); entry_comeback(1, 100); entry_newbgline(50, 100); entry_comeback(4, 100);
entry_newphase(320);
entry_newline(170, 340, 2); entry_comeenemy(0, 100);
entry_newline(170, 340, 2); entry_comeenemy(0, 100);
entry_newline(170, 340, 2); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(6, 100); entry_newbgline(50, 100); entry_comeback(1, 100); entry_newbgline(50, 100); entry_comeback(4, 100);
entry_newphase(1250);
entry_newline(183, 366, 1); entry_comeenemy(4, 100); entry_comeenemy(2, 100);
entry_newline(183, 366, 1); entry_comeenemy(22, 200);
entry_newline(183, 366, 1); entry_comeenemy(2, 100); entry_comeenemy(4, 100);
entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(0, 0); entry_comeback(7, 100); entry_newbgline(0, 0); entry_comeback(7, 100); entry_newbgline(50, 100); entry_comeback(5, 100);
entry_newphase(160);
entry_newline(40, 1, 1); entry_comeenemy(0, 100);
entry_newline(40, 1, 1); entry_comeenemy(0, 100);
entry_newline(40, 1, 1); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(9, 100);
entry_newphase(480);
entry_newline(50, 100, 1); entry_comeenemy(2, 100);
entry_newline(50, 100, 1); entry_comeenemy(2, 100);
entry_newline(50, 100, 1); entry_comeenemy(2, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(9, 100);
entry_newphase(1250);
entry_newline(183, 366, 1); entry_comeenemy(27, 50); entry_comeenemy(30, 50); entry_comeenemy(4, 100); entry_comeenemy(14, 50); entry_comeenemy(13, 50);
entry_newline(183, 366, 1); entry_comeenemy(26, 50); entry_comeenemy(29, 50); entry_comeenemy(2, 100); entry_comeenemy(12, 50); entry_comeenemy(11, 50);
entry_newline(183, 366, 1); entry_comeenemy(25, 50); entry_comeenemy(28, 50); entry_comeenemy(4, 100); entry_comeenemy(14, 50); entry_comeenemy(13, 50);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(9, 100);
entry_newphase(320);
entry_newline(135, 255, 1); entry_comeenemy(0, 100);
entry_newline(135, 255, 1); entry_comeenemy(0, 100);
entry_newline(135, 255, 1); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(5, 100); entry_newbgline(50, 100); entry_comeback(9, 100);
entry_newphase(1250);
entry_newline(183, 366, 2); entry_comeenemy(37, 50); entry_comeenemy(33, 50); entry_comeenemy(34, 50);
entry_newline(183, 366, 2); entry_comeenemy(26, 50); entry_comeenemy(29, 50);
entry_newline(183, 366, 2); entry_comeenemy(37, 50); entry_comeenemy(33, 50); entry_comeenemy(34, 50);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(366);
entry_newline(0, 1, 2); entry_comeenemy(0, 50);
entry_newline(0, 1, 2); entry_comeenemy(0, 50);
entry_newline(0, 1, 2); entry_comeenemy(0, 50);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(320);
entry_newline(0, 1, 2); entry_comeenemy(32, 50);
entry_newline(0, 1, 2); entry_comeenemy(31, 50);
entry_newline(0, 1, 2); entry_comeenemy(31, 50);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(1250);
entry_newline(183, 366, 2); entry_comeenemy(37, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100); entry_comeenemy(26, 75); entry_comeenemy(29, 75);
entry_newline(183, 366, 2); entry_comeenemy(31, 100); entry_comeenemy(32, 100); entry_comeenemy(33, 100); entry_comeenemy(34, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newline(183, 366, 2); entry_comeenemy(37, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100); entry_comeenemy(26, 75); entry_comeenemy(29, 75);
entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(3, 100); entry_newbgline(50, 100); entry_comeback(8, 100);
entry_newphase(366);
entry_newline(0, 1, 2); entry_comeenemy(0, 50);
entry_newline(0, 1, 2); entry_comeenemy(0, 50);
entry_newline(0, 1, 2); entry_comeenemy(0, 50);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(320);
entry_newline(0, 1, 2); entry_comeenemy(31, 50);
entry_newline(0, 1, 2); entry_comeenemy(31, 50);
entry_newline(0, 1, 2); entry_comeenemy(32, 50);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(8, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(99999);
entry_newline(183, 366, 2); entry_comeenemy(11, 75); entry_comeenemy(12, 75); entry_comeenemy(13, 75); entry_comeenemy(14, 75); entry_comeenemy(37, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100);
entry_newline(183, 366, 2); entry_comeenemy(11, 75); entry_comeenemy(12, 75); entry_comeenemy(13, 75); entry_comeenemy(14, 75); entry_comeenemy(37, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100);
entry_newline(183, 366, 2); entry_comeenemy(11, 75); entry_comeenemy(12, 75); entry_comeenemy(13, 75); entry_comeenemy(14, 75); entry_comeenemy(37, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_comeback(7, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_comeback(7, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_comeback(7, 100);
entry_newbgline(50, 100); entry_comeback(9, 100); entry_comeback(7, 100);

entry_stage(3, 2);
entry_newphase(1250);
entry_newline(107, 213, 3); entry_comeenemy(11, 100); entry_comeenemy(13, 100); entry_comeenemy(12, 100); entry_comeenemy(14, 100);
entry_newline(107, 213, 3); entry_comeenemy(25, 100); entry_comeenemy(26, 100); entry_comeenemy(27, 100); entry_comeenemy(28, 100); entry_comeenemy(29, 100); entry_comeenemy(30, 100);
entry_newbgline(50, 100); entry_comeback(15, 100); entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(14, 100);
entry_newphase(320);
entry_newline(0, 1, 3); entry_comeenemy(27, 75); entry_comeenemy(30, 75);
entry_newline(0, 1, 3); entry_comeenemy(27, 150); entry_comeenemy(30, 150);
entry_newbgline(50, 100); entry_comeback(15, 100); entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(14, 100);
entry_newphase(1250);
entry_newline(107, 213, 3); entry_comeenemy(11, 100); entry_comeenemy(13, 100); entry_comeenemy(12, 100); entry_comeenemy(14, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newline(107, 213, 3); entry_comeenemy(11, 100); entry_comeenemy(13, 100); entry_comeenemy(12, 100); entry_comeenemy(14, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newbgline(50, 100); entry_comeback(11, 100); entry_newbgline(50, 100); entry_comeback(15, 100); entry_newbgline(50, 100); entry_comeback(10, 100);
entry_newphase(320);
entry_newline(135, 255, 3); entry_comeenemy(0, 100);
entry_newline(135, 255, 3); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(11, 100); entry_newbgline(50, 100); entry_comeback(15, 100); entry_newbgline(50, 100); entry_comeback(10, 100);
entry_newphase(1250);
entry_newline(107, 213, 1); entry_comeenemy(13, 100); entry_comeenemy(14, 100); entry_comeenemy(17, 100); entry_comeenemy(22, 150);
entry_newline(107, 213, 2); entry_comeenemy(13, 100); entry_comeenemy(14, 100); entry_comeenemy(17, 100); entry_comeenemy(26, 75); entry_comeenemy(29, 75);
entry_newbgline(50, 100); entry_comeback(0, 100); entry_newbgline(50, 100); entry_comeback(11, 100); entry_newbgline(50, 100); entry_comeback(0, 100);
entry_newphase(1250);
entry_newline(107, 213, 1); entry_comeenemy(13, 100); entry_comeenemy(14, 100); entry_comeenemy(17, 100); entry_comeenemy(3, 150); entry_comeenemy(4, 150); entry_comeenemy(26, 150); entry_comeenemy(29, 150);
entry_newline(107, 213, 2); entry_comeenemy(13, 100); entry_comeenemy(14, 100); entry_comeenemy(17, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100); entry_comeenemy(37, 100); entry_comeenemy(26, 150); entry_comeenemy(29, 150);
entry_newbgline(50, 100); entry_comeback(14, 100); entry_newbgline(50, 100); entry_comeback(15, 100); entry_newbgline(50, 100); entry_comeback(14, 100);
entry_newphase(320);
entry_newline(135, 195, 1); entry_comeenemy(0, 100);
entry_newline(135, 195, 2); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(14, 100); entry_newbgline(50, 100); entry_comeback(15, 100); entry_newbgline(50, 100); entry_comeback(14, 100);
entry_newphase(1250);
entry_newline(107, 213, 3); entry_comeenemy(25, 100); entry_comeenemy(26, 100); entry_comeenemy(27, 100); entry_comeenemy(28, 100); entry_comeenemy(29, 100); entry_comeenemy(30, 100);
entry_newline(107, 213, 3); entry_comeenemy(45, 100); entry_comeenemy(47, 100);
entry_newbgline(50, 100); entry_comeback(12, 100); entry_newbgline(50, 100); entry_comeback(11, 100); entry_newbgline(50, 100); entry_comeback(12, 100);
entry_newphase(480);
entry_newline(20, 60, 3); entry_comeenemy(45, 100);
entry_newline(20, 60, 3); entry_comeenemy(45, 100);
entry_newbgline(50, 100); entry_comeback(12, 100); entry_newbgline(50, 100); entry_comeback(11, 100); entry_newbgline(50, 100); entry_comeback(12, 100);
entry_newphase(1250);
entry_newline(107, 213, 3); entry_comeenemy(26, 75); entry_comeenemy(29, 75); entry_comeenemy(45, 150); entry_comeenemy(48, 150);
entry_newline(107, 213, 3); entry_comeenemy(45, 150); entry_comeenemy(48, 150); entry_comeenemy(26, 75); entry_comeenemy(29, 75);
entry_newbgline(0, 0); entry_comeback(13, 100); entry_newbgline(50, 100); entry_comeback(12, 100); entry_newbgline(0, 0); entry_comeback(13, 100);
entry_newphase(320);
entry_newline(80, 160, 3); entry_comeenemy(0, 75);
entry_newline(80, 160, 3); entry_comeenemy(0, 100);
entry_newbgline(0, 0); entry_comeback(13, 100); entry_newbgline(50, 100); entry_comeback(12, 100); entry_newbgline(0, 0); entry_comeback(13, 100);
entry_newphase(99999);
entry_newline(107, 213, 1); entry_comeenemy(3, 150); entry_comeenemy(4, 150); entry_comeenemy(13, 100); entry_comeenemy(14, 100); entry_comeenemy(17, 100);
entry_newline(107, 213, 3); entry_comeenemy(45, 100); entry_comeenemy(48, 100); entry_comeenemy(13, 100); entry_comeenemy(14, 100); entry_comeenemy(17, 100);
entry_newbgline(50, 100); entry_comeback(15, 100); entry_comeback(10, 50);
entry_newbgline(50, 100); entry_comeback(15, 100); entry_comeback(10, 50);
entry_newbgline(50, 100); entry_comeback(15, 100); entry_comeback(10, 50);

entry_stage(4, 3);
entry_newphase(1250);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(51, 100);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(51, 100);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(51, 100);
entry_newbgline(50, 100); entry_comeback(5, 50); entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(5, 50);
entry_newphase(1250);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(52, 100);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(52, 100);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(52, 100);
entry_newbgline(0, 0); entry_comeback(1, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newphase(160);
entry_newline(0, 1, 4); entry_comeenemy(0, 100);
entry_newline(0, 1, 4); entry_comeenemy(0, 100);
entry_newline(0, 1, 4); entry_comeenemy(0, 100);
entry_newbgline(0, 0); entry_comeback(1, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newphase(480);
entry_newline(30, 50, 4); entry_comeenemy(51, 100);
entry_newline(30, 50, 4); entry_comeenemy(51, 100);
entry_newline(30, 50, 4); entry_comeenemy(51, 100);
entry_newbgline(0, 0); entry_comeback(1, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newphase(320);
entry_newline(135, 195, 4); entry_comeenemy(0, 100);
entry_newline(135, 195, 4); entry_comeenemy(0, 100);
entry_newline(135, 195, 4); entry_comeenemy(0, 100);
entry_newbgline(0, 0); entry_comeback(1, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newphase(1250);
entry_newline(142, 284, 1); entry_comeenemy(3, 100); entry_comeenemy(5, 100); entry_comeenemy(21, 100);
entry_newline(142, 284, 2); entry_comeenemy(35, 100); entry_comeenemy(36, 100); entry_comeenemy(37, 100); entry_comeenemy(38, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newline(142, 284, 3); entry_comeenemy(48, 100); entry_comeenemy(45, 100); entry_comeenemy(27, 50); entry_comeenemy(30, 50);
entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(2, 50);
entry_newphase(1250);
entry_newline(142, 284, 1); entry_comeenemy(3, 150); entry_comeenemy(5, 150); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(27, 150); entry_comeenemy(30, 150);
entry_newline(142, 284, 2); entry_comeenemy(35, 75); entry_comeenemy(36, 75); entry_comeenemy(37, 75); entry_comeenemy(38, 75); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(26, 150); entry_comeenemy(29, 150);
entry_newline(142, 284, 3); entry_comeenemy(48, 150); entry_comeenemy(45, 150); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(25, 150); entry_comeenemy(28, 150);
entry_newbgline(50, 100); entry_comeback(17, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(17, 50);
entry_newphase(320);
entry_newline(135, 195, 1); entry_comeenemy(0, 100);
entry_newline(135, 195, 2); entry_comeenemy(0, 100);
entry_newline(135, 195, 3); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(17, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(17, 50);
entry_newphase(1250);
entry_newline(142, 284, 3); entry_comeenemy(61, 100); entry_comeenemy(63, 100); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newline(213, 426, 4); entry_comeenemy(53, 100); entry_comeenemy(52, 100);
entry_newline(142, 284, 3); entry_comeenemy(61, 100); entry_comeenemy(63, 100); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newbgline(50, 100); entry_comeback(17, 50); entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(2, 50); entry_newbgline(50, 100); entry_comeback(17, 50);
entry_newphase(1250);
entry_newline(142, 284, 3); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(65, 100); entry_comeenemy(26, 75); entry_comeenemy(29, 75);
entry_newline(213, 426, 4); entry_comeenemy(54, 100); entry_comeenemy(52, 100);
entry_newline(142, 284, 3); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(65, 100); entry_comeenemy(26, 75); entry_comeenemy(29, 75);
entry_newbgline(50, 100); entry_comeback(17, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(17, 50);
entry_newphase(320);
entry_newline(135, 195, 3); entry_comeenemy(0, 100);
entry_newline(135, 195, 4); entry_comeenemy(0, 100);
entry_newline(135, 195, 3); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(17, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(17, 50);
entry_newphase(99999);
entry_newline(213, 426, 4); entry_comeenemy(52, 100); entry_comeenemy(54, 100);
entry_newline(142, 284, 3); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(65, 100); entry_comeenemy(48, 150); entry_comeenemy(45, 150);
entry_newline(142, 284, 2); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(65, 100); entry_comeenemy(35, 100); entry_comeenemy(36, 100); entry_comeenemy(37, 100); entry_comeenemy(38, 100);
entry_newbgline(50, 100); entry_comeback(18, 50); entry_comeback(16, 50);
entry_newbgline(50, 100); entry_comeback(18, 50); entry_comeback(16, 50);
entry_newbgline(50, 100); entry_comeback(18, 50); entry_comeback(16, 50);
entry_newbgline(50, 100); entry_comeback(18, 50); entry_comeback(16, 50);

entry_stage(5, 4);
entry_newphase(1250);
entry_newline(170, 340, 3); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(65, 100); entry_comeenemy(25, 150); entry_comeenemy(28, 150);
entry_newline(170, 340, 3); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(65, 100); entry_comeenemy(27, 150); entry_comeenemy(30, 150);
entry_newline(170, 340, 2); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(67, 100); entry_comeenemy(68, 100); entry_comeenemy(65, 100); entry_comeenemy(27, 150); entry_comeenemy(30, 150);
entry_newline(170, 340, 2); entry_comeenemy(15, 100); entry_comeenemy(16, 100); entry_comeenemy(17, 100); entry_comeenemy(67, 100); entry_comeenemy(68, 100); entry_comeenemy(65, 100); entry_comeenemy(25, 150); entry_comeenemy(28, 150);
entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(6, 50); entry_newbgline(50, 100); entry_comeback(0, 50);
entry_newphase(1250);
entry_newline(170, 340, 3); entry_comeenemy(15, 75); entry_comeenemy(16, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(64, 100); entry_comeenemy(27, 150); entry_comeenemy(30, 150);
entry_newline(170, 340, 3); entry_comeenemy(15, 75); entry_comeenemy(16, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75); entry_comeenemy(67, 100); entry_comeenemy(69, 100); entry_comeenemy(64, 100); entry_comeenemy(25, 150); entry_comeenemy(28, 150);
entry_newline(170, 340, 2); entry_comeenemy(15, 75); entry_comeenemy(16, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75); entry_comeenemy(67, 100); entry_comeenemy(68, 100); entry_comeenemy(64, 100); entry_comeenemy(25, 150); entry_comeenemy(28, 150);
entry_newline(170, 340, 2); entry_comeenemy(15, 75); entry_comeenemy(16, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75); entry_comeenemy(67, 100); entry_comeenemy(68, 100); entry_comeenemy(64, 100); entry_comeenemy(27, 150); entry_comeenemy(30, 150);
entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50);
entry_newphase(160);
entry_newline(0, 1, 3); entry_comeenemy(0, 100);
entry_newline(0, 1, 3); entry_comeenemy(0, 100);
entry_newline(0, 1, 2); entry_comeenemy(0, 100);
entry_newline(0, 1, 2); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50);
entry_newphase(320);
entry_newline(10, 11, 3); entry_comeenemy(61, 100); entry_comeenemy(63, 100);
entry_newline(10, 11, 3); entry_comeenemy(61, 100); entry_comeenemy(63, 100);
entry_newline(10, 11, 2); entry_comeenemy(61, 100); entry_comeenemy(62, 100);
entry_newline(10, 11, 2); entry_comeenemy(61, 100); entry_comeenemy(62, 100);
entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50);
entry_newphase(320);
entry_newline(135, 195, 3); entry_comeenemy(0, 100);
entry_newline(135, 195, 3); entry_comeenemy(0, 100);
entry_newline(135, 195, 2); entry_comeenemy(0, 100);
entry_newline(135, 195, 2); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50); entry_newbgline(50, 100); entry_comeback(0, 50); entry_newbgline(50, 100); entry_comeback(3, 50);
entry_newphase(1250);
entry_newline(170, 340, 1); entry_comeenemy(5, 100); entry_comeenemy(3, 100); entry_comeenemy(22, 100);
entry_newline(170, 340, 2); entry_comeenemy(35, 100); entry_comeenemy(36, 100); entry_comeenemy(38, 100); entry_comeenemy(37, 100); entry_comeenemy(26, 100); entry_comeenemy(29, 100);
entry_newline(170, 340, 3); entry_comeenemy(45, 100); entry_comeenemy(48, 100); entry_comeenemy(26, 50); entry_comeenemy(29, 50);
entry_newline(255, 510, 4); entry_comeenemy(52, 100); entry_comeenemy(53, 100);
entry_newbgline(50, 100); entry_comeback(6, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(50, 100); entry_comeback(6, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(50, 100); entry_comeback(6, 50);
entry_newphase(1250);
entry_newline(170, 340, 1); entry_comeenemy(5, 150); entry_comeenemy(3, 150); entry_comeenemy(26, 150); entry_comeenemy(29, 150); entry_comeenemy(13, 75); entry_comeenemy(14, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75);
entry_newline(170, 340, 2); entry_comeenemy(35, 75); entry_comeenemy(36, 75); entry_comeenemy(38, 75); entry_comeenemy(37, 75); entry_comeenemy(26, 150); entry_comeenemy(29, 150); entry_comeenemy(15, 75); entry_comeenemy(16, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75);
entry_newline(170, 340, 3); entry_comeenemy(45, 100); entry_comeenemy(48, 100); entry_comeenemy(26, 150); entry_comeenemy(29, 150); entry_comeenemy(15, 75); entry_comeenemy(16, 75); entry_comeenemy(17, 75); entry_comeenemy(18, 75);
entry_newline(255, 510, 4); entry_comeenemy(52, 100); entry_comeenemy(53, 100);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newphase(510);
entry_newline(0, 1, 1); entry_comeenemy(0, 100);
entry_newline(0, 1, 2); entry_comeenemy(0, 100);
entry_newline(0, 1, 3); entry_comeenemy(0, 100);
entry_newline(0, 1, 4); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newphase(320);
entry_newline(175, 255, 1); entry_comeenemy(0, 100);
entry_newline(0, 1, 2); entry_comeenemy(70, 100);
entry_newline(0, 1, 3); entry_comeenemy(71, 100);
entry_newline(175, 255, 4); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newphase(480);
entry_newline(175, 255, 1); entry_comeenemy(0, 100);
entry_newline(175, 255, 2); entry_comeenemy(0, 100);
entry_newline(175, 255, 3); entry_comeenemy(0, 100);
entry_newline(175, 255, 4); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newphase(1250);
entry_newline(255, 510, 4); entry_comeenemy(55, 100); entry_comeenemy(56, 100); entry_comeenemy(54, 100); entry_comeenemy(52, 100);
entry_newline(255, 510, 4); entry_comeenemy(55, 100); entry_comeenemy(56, 100); entry_comeenemy(54, 100); entry_comeenemy(52, 100);
entry_newline(255, 510, 4); entry_comeenemy(55, 100); entry_comeenemy(56, 100); entry_comeenemy(54, 100); entry_comeenemy(52, 100);
entry_newline(255, 510, 4); entry_comeenemy(55, 100); entry_comeenemy(56, 100); entry_comeenemy(54, 100); entry_comeenemy(52, 100);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(1, 50);
entry_newphase(1250);
entry_newline(255, 510, 4); entry_comeenemy(58, 100); entry_comeenemy(57, 100);
entry_newline(255, 510, 4); entry_comeenemy(58, 100); entry_comeenemy(57, 100);
entry_newline(255, 510, 4); entry_comeenemy(58, 100); entry_comeenemy(57, 100);
entry_newline(255, 510, 4); entry_comeenemy(58, 100); entry_comeenemy(57, 100);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(4, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(4, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newphase(320);
entry_newline(240, 480, 4); entry_comeenemy(0, 100);
entry_newline(240, 480, 4); entry_comeenemy(0, 100);
entry_newline(240, 480, 4); entry_comeenemy(0, 100);
entry_newline(240, 480, 4); entry_comeenemy(0, 100);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(4, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 0); entry_comeback(4, 50);
entry_newbgline(50, 100); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newphase(99999);
entry_newline(384, 768, 4); entry_comeenemy(58, 100); entry_comeenemy(56, 100); entry_comeenemy(53, 100); entry_comeenemy(52, 100);
entry_newline(256, 512, 3); entry_comeenemy(45, 100); entry_comeenemy(47, 100); entry_comeenemy(15, 50); entry_comeenemy(16, 50); entry_comeenemy(17, 50); entry_comeenemy(69, 66); entry_comeenemy(67, 66);
entry_newline(256, 512, 2); entry_comeenemy(15, 50); entry_comeenemy(16, 50); entry_comeenemy(17, 50); entry_comeenemy(35, 50); entry_comeenemy(36, 50); entry_comeenemy(37, 50); entry_comeenemy(68, 66); entry_comeenemy(67, 66);
entry_newline(256, 512, 1); entry_comeenemy(3, 100); entry_comeenemy(4, 100); entry_comeenemy(13, 50); entry_comeenemy(14, 50); entry_comeenemy(17, 50);
entry_newbgline(0, 60); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 60); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 60); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 60); entry_comeback(23, 50); entry_comeback(20, 50);
entry_newbgline(0, 60); entry_comeback(23, 50); entry_comeback(20, 50);
}

/// <summary>
/// Back buffer for the whole 640 by 580 play area, compatible with myDC.
/// </summary>
public static unsafe void create_paint() { bfDC = CreateCompatibleDC(myDC); bfBMP = CreateCompatibleBitmap(myDC, 640, 580); SelectObject(bfDC, bfBMP); }

/// <summary>
/// Tests one master_count window. After the first window that matches, check1 makes later calls do
/// nothing. check3 flips on every call up to and including the match. check2 is 50 inside the
/// window and ramps down to 0 within 50 of either edge. Example: for the window 250..725, a count
/// of 260 gives 10 and 700 gives 25.
/// </summary>
public static void get_endback2(int mn, int mx) { if (check1 == 1) return; check3 = check3 == 0 ? 1 : 0; if (master_count < mn || master_count > mx) return; check1 = 1; if (mn + 50 <= master_count && master_count <= mx - 50) check2 = 50; else if (master_count < mn + 50) check2 = master_count - mn; else check2 = mx - master_count; }

/// <summary>
/// Scans the windows in order: 0..250, six 475-wide windows from 250 to 3100, then 3100..3350 and
/// 3350..3700. Neighbouring windows share their edge, and the earlier one wins because check1 stops
/// the later test.
/// </summary>
public static void get_endback() { check1 = 0; check3 = 1; get_endback2(0, 250); for (int section = 0; section < 6; section++) get_endback2(section * 475 + 250, (section + 1) * 475 + 250); get_endback2(3100, 3350); get_endback2(3350, 3700); }

/// <summary>
/// Sets up a 45 by 45 grid of 16-pixel tiles, which covers 720 pixels on each side. column_x and
/// row_y hold each column's and each row's pixel start. yoko_size, 1200 * 85 / 100 = 1020, is
/// how many marked tiles switch a level to whole-area copying.
/// </summary>
public static unsafe Cj_industry* create_tiles(Cj_industry* a) { a->motionnow = 0; a->soft = 1; a->size = 1200; a->yoko_size = a->size * 85 / 100; int index; for (index = 0; index < 45; index++) a->column_x[index] = index * 16; for (index = 0; index < 45; index++) a->row_y[index] = index * 16; return a; }

public static unsafe void delete_tiles(Cj_industry* a) { }

/// <summary>
/// Clears one level's tile marks, its count and its whole-area flag.
/// </summary>
public static unsafe void clear_tiles(Cj_industry* a, int level) { for (int row = 0; row < 45; row++) for (var col = 0; col < 45; col++) a->kurihiroge[level][row][col] = 0; a->kurihirogekazu[level] = 0; a->kurihirogeonoff[level] = 0; }

/// <summary>
/// Copies changed areas from outdc to putdc with SRCCOPY. If the level is in whole-area mode, the
/// full rectangle is copied in one blit. Otherwise one blit is made per rectangle from tile_rects. The
/// source point is offset by x3 - x1 and y3 - y1, so both DCs keep the same layout.
/// </summary>
public static unsafe void copy_tiles(Cj_industry* a, int level, HDC__ **putdc, int x1, int y1, int x2, int y2, HDC__ **outdc, int x3, int y3) { if (a->kurihirogeonoff[level] != 0) BitBlt(*putdc, x1, y1, x2-x1, y2-y1, *outdc, x3, y3, 13369376); else if (tile_rects(a, level, x1, y1, x2, y2)) for (var n = 0; n < a->kuriout_count; n++) BitBlt(*putdc, a->kuriout_rectx[n], a->kuriout_recty[n], a->kuriout_rectx2[n] - a->kuriout_rectx[n], a->kuriout_recty2[n] - a->kuriout_recty[n], *outdc, a->kuriout_rectx[n]+x3-x1, a->kuriout_recty[n]+y3-y1, 13369376); }

/// <summary>
/// Same as copy_tiles, but a tile counts as changed when either level 0 or level 1 marked it.
/// </summary>
public static unsafe void copy_tiles_either(Cj_industry* a, HDC__ **putdc, int x1, int y1, int x2, int y2, HDC__ **outdc, int x3, int y3) { if (a->kurihirogeonoff[0] != 0 || a->kurihirogeonoff[1] != 0) BitBlt(*putdc, x1, y1, x2-x1, y2-y1, *outdc, x3, y3, 13369376); else if (tile_rects_either(a, x1, y1, x2, y2)) for (var n = 0; n < a->kuriout_count; n++) BitBlt(*putdc, a->kuriout_rectx[n], a->kuriout_recty[n], a->kuriout_rectx2[n] - a->kuriout_rectx[n], a->kuriout_recty2[n] - a->kuriout_recty[n], *outdc, a->kuriout_rectx[n]+x3-x1, a->kuriout_recty[n]+y3-y1, 13369376); }

/// <summary>
/// Swaps the two tile levels once per frame. motionnow and soft always hold opposite values,
/// because create_tiles starts them at 0 and 1 and both toggle together. Drawing then marks into soft, while
/// copying reads motionnow, the level marked during the previous frame. The level that becomes soft
/// is cleared so it can collect this frame's marks.
/// </summary>
public static unsafe void swap_tiles(Cj_industry* a) { a->motionnow = a->motionnow == 0 ? 1 : 0; a->soft = a->soft == 0 ? 1 : 0; clear_tiles(a, a->soft); }

public static unsafe void copy_last_tiles(Cj_industry* a, HDC__ **@out, int x1, int y1, int x2, int y2, HDC__ **indc, int x3, int y3) => copy_tiles(a, a->motionnow, @out, x1, y1, x2, y2, indc, x3, y3);

/// <summary>
/// Turns the marked 16-pixel tiles of one level into a list of rectangles for the area x1,y1 to
/// x2,y2. For each tile row, each run of marked columns becomes one rectangle. Its left edge is
/// column_x[start column] and its right edge is column_x[first unmarked column], clipped to x1 and
/// x2+1. Example: with tiles 3 and 4 marked and x1 = 0, the rectangle spans x = 48 to 80. It
/// returns false when no rectangle was produced. When the level's whole-area flag is set, the
/// single rectangle is the full request.
/// </summary>
public static unsafe bool tile_rects(Cj_industry* a, int level, int x1, int y1, int x2, int y2) { int runStart = 0; if (x1 < 0) x1 = 0; if (y1 < 0) y1 = 0; if (a->kurihirogeonoff[level] != 0) { a->kuriout_rectx[0] = x1; a->kuriout_recty[0] = y1; a->kuriout_rectx2[0] = x2; a->kuriout_recty2[0] = y2; a->kuriout_count = 1; return true; } else { a->kuriout_count = 0; for (int row = y1 / 16; row <= (y2 + 1) / 16; row++) { int inRun = 0, bottom, top = a->row_y[row]; bottom = (row + 1) * 16; if (top < y1) top = y1; if (bottom > y2) bottom = y2; int col; for (col = x1 / 16; col <= (x2 + 1) / 16; col++) if (a->kurihiroge[level][col][row] == 1) { if (inRun == 0) {inRun = 1; runStart = col; } } else if (inRun == 1) { inRun = 0; a->kuriout_rectx[a->kuriout_count] = a->column_x[runStart]; a->kuriout_rectx2[a->kuriout_count] = a->column_x[col]; a->kuriout_recty[a->kuriout_count] = top; a->kuriout_recty2[a->kuriout_count] = bottom; if (a->kuriout_rectx[a->kuriout_count] < x1) a->kuriout_rectx[a->kuriout_count] = x1; if (a->kuriout_rectx2[a->kuriout_count] > x2 + 1) a->kuriout_rectx2[a->kuriout_count] = x2+1; a->kuriout_count++; } if (inRun == 1) { a->kuriout_rectx[a->kuriout_count] = a->column_x[runStart]; a->kuriout_rectx2[a->kuriout_count] = a->column_x[col]; a->kuriout_recty[a->kuriout_count] = top; a->kuriout_recty2[a->kuriout_count] = bottom; if (a->kuriout_rectx[a->kuriout_count] < x1) a->kuriout_rectx[a->kuriout_count] = x1; if (a->kuriout_rectx2[a->kuriout_count] > x2 + 1) a->kuriout_rectx2[a->kuriout_count] = x2+1; a->kuriout_count++; } } if (a->kuriout_count == 0) return false; else return true; } }

/// <summary>
/// Union form of tile_rects. A tile counts when it is marked in level 0 or level 1, and whole-area mode
/// applies if either level is in it.
/// </summary>
public static unsafe bool tile_rects_either(Cj_industry* a, int x1, int y1, int x2, int y2) { int runStart = 0; if (x1 < 0) x1 = 0; if (y1 < 0) y1 = 0; if (a->kurihirogeonoff[0] != 0 || a->kurihirogeonoff[1] != 0) { a->kuriout_rectx[0] = x1; a->kuriout_recty[0] = y1; a->kuriout_rectx2[0] = x2; a->kuriout_recty2[0] = y2; a->kuriout_count = 1; return true; } else { a->kuriout_count = 0; for (int row = y1 / 16; row <= (y2 + 1) / 16; row++) { int inRun = 0, bottom, top = a->row_y[row]; bottom = (row + 1) * 16; if (top < y1) top = y1; if (bottom > y2) bottom = y2; int col; for (col = x1 / 16; col <= (x2 + 1) / 16; col++) if (a->kurihiroge[0][col][row] != 0 || a->kurihiroge[1][col][row] != 0) { if (inRun == 0) {inRun = 1; runStart = col; } } else if (inRun == 1) { inRun = 0; a->kuriout_rectx[a->kuriout_count] = a->column_x[runStart]; a->kuriout_rectx2[a->kuriout_count] = a->column_x[col]; a->kuriout_recty[a->kuriout_count] = top; a->kuriout_recty2[a->kuriout_count] = bottom; if (a->kuriout_rectx[a->kuriout_count] < x1) a->kuriout_rectx[a->kuriout_count] = x1; if (a->kuriout_rectx2[a->kuriout_count] > x2 + 1) a->kuriout_rectx2[a->kuriout_count] = x2+1; a->kuriout_count++; } if (inRun == 1) { a->kuriout_rectx[a->kuriout_count] = a->column_x[runStart]; a->kuriout_rectx2[a->kuriout_count] = a->column_x[col]; a->kuriout_recty[a->kuriout_count] = top; a->kuriout_recty2[a->kuriout_count] = bottom; if (a->kuriout_rectx[a->kuriout_count] < x1) a->kuriout_rectx[a->kuriout_count] = x1; if (a->kuriout_rectx2[a->kuriout_count] > x2 + 1) a->kuriout_rectx2[a->kuriout_count] = x2+1; a->kuriout_count++; } } if (a->kuriout_count == 0) return false; else return true; } }

/// <summary>
/// Marks every 16-pixel tile the rectangle touches as changed, including the tile that holds x2+1
/// and y2+1. The count goes up only for tiles that were clear, so marking the same area twice does
/// not inflate it. When the count reaches yoko_size, the level switches to whole-area mode and
/// marking stops, since later copies take the full rectangle anyway.
/// </summary>
public static unsafe void mark_tiles(Cj_industry* a, int level, int x1, int y1, int x2, int y2) { if (a->kurihirogeonoff[level] != 0) return; for (var col = x1 / 16; col <= (x2 + 1) / 16; col++) {for (var row = y1 / 16; row <= (y2 + 1) / 16; row++) { if (a->kurihiroge[level][col][row] == 0) { a->kurihiroge[level][col][row] = 1; a->kurihirogekazu[level]++; if (a->kurihirogekazu[level] >= a->yoko_size) {a->kurihirogeonoff[level] = 1; return;} } } } }

/// <summary>
/// Marks a rectangle in the level currently receiving marks (soft). Negative corners are clamped to
/// 0 so the tile index cannot go negative.
/// </summary>
public static unsafe void mark_changed(Cj_industry* a, int x1, int y1, int x2, int y2) { if (x1 < 0) x1 = 0; if (y1 < 0) y1 = 0; mark_tiles(a, a->soft, x1, y1, x2, y2); }

public static unsafe void copy_changed(Cj_industry* a, HDC__ **@out, int x1, int y1, int x2, int y2, HDC__ **@in, int x3, int y3) => copy_tiles_either(a, @out, x1, y1, x2, y2, @in, x3, y3);

public static unsafe Cs_industry* create_sounds(Cs_industry* a) { a->onoff = 1; return a; }

public static unsafe void delete_sounds(Cs_industry* a) { }

/// <summary>
/// Plays a sound with PlaySound. The flag value combines SND_FILENAME and SND_ASYNC, so the entry
/// at game_point[number] must begin with the sound's file name, and the call returns at once.
/// lasttime keeps the tick when the current sound is expected to end (now + poattime), and
/// lastpoint keeps that sound's priority. With power 0, a sound is dropped if a higher-ranked one
/// (lower lasttime value) is still playing. It is also dropped if a sound of the same rank started
/// less than 100 ms ago. Any nonzero power always plays.
/// </summary>
public static unsafe void play_sound(Cs_industry* a, short number, sbyte power) { if (a->onoff == 0) return; int now = (int)GetTickCount(); if (power == 0 && a->game_point[number].lasttime > a->lastpoint && now < a->lasttime) return; if (power == 0 && a->game_point[number].lasttime == a->lastpoint && now < a->lasttime - a->game_point[number].poattime + 100) return; a->lasttime = now + a->game_point[number].poattime; a->lastpoint = (short)a->game_point[number].lasttime; PlaySoundA((sbyte*)&a->game_point[number], null, 131073); }

/// <summary>
/// Queues sound `number` to play after `count` ticks. It uses the first free slot among the first
/// 63. When all of them are busy, slot 63 is reused, unless backmaster is 1, in which case the
/// request is dropped.
/// </summary>
public static unsafe void queue_sound(Cs_industry* a, short number, short count) { short slot = 0; while (a->playnow[slot].no != 0 && slot < 63) slot++; if (slot == 63 && a->backmaster == 1) return; a->playnow[slot].no = 1; a->playnow[slot].count = count; a->playnow[slot].number = (sbyte)number; }

/// <summary>
/// Counts down every queued sound by one tick. A sound plays through play_sound with power 0 on the tick
/// its count reaches 0 or below, so a count of 1 plays on the next call.
/// </summary>
public static unsafe void play_queued(Cs_industry* a) { for (short slot = 0; slot < 64; slot++) if (a->playnow[slot].no == 1) {a->playnow[slot].count = a->playnow[slot].count-1; if (a->playnow[slot].count <= 0) { a->playnow[slot].no = 0; play_sound(a, a->playnow[slot].number, 0); } } }
}
