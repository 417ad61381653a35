using System.Runtime.CompilerServices;

// The four C++ classes of Module as structs, with the members that its functions read and write.
// Their member functions are Module's statics that take the struct pointer first.

/// <summary>
/// Effect units drawn with GDI: 500 units on each of levels 0 to 6, 256 brushes, pens and colour
/// sets, and the tables of Ce_math.
/// </summary>
public unsafe struct Ce_industry {
public unsafe struct Ce_math { public fixed float cos[513]; public fixed float sin[513]; public Arr4<Arr101<int>> a4num; public fixed int binukeri[513]; public fixed float binuchika[513]; }
public struct Cunit { public fixed short patu[2]; public short p1x, p1y, p2x, p2y, p3x, p3y, p4x, p4y, mx, my, a, ma, r, mr, p3, p4, p5, p6, ma2, r2, createtime2, a2, r3, a3, mr2, ma4; public int createtime, lifetime; }
public struct Colp { public short no, paturn, paturn2, count, onoff; }
public struct Touchnow { public short no; }
public struct Line { public fixed short f1[4]; public fixed short f2[4]; public fixed short f3[4]; public fixed short f4[4]; public fixed short f5[4]; public fixed short f6[4]; public short mx, my, r, mr, ma, a; }
public struct Points { public Arr3<Line> line; }
public Ce_math math;
public Arr1<Arr513<float>> nami;
public Handles<HBRUSH__> brushes, bmbrushes; public Handles<HPEN__> pens, bmpens;
public fixed byte inix[256]; public fixed sbyte bakending[256];
public Arr256<Colp> colp; public Arr128<Touchnow> touchnow; public Arr256<Points> points;
public Arr7<Arr500<Cunit>> unit2;
public fixed int now_time[7]; public fixed short now_count[7], point[7], touchlist[7];
public int flash; public float menori, menori2; public short touchnow_level, touchzan, draw_hazimari, unit_count, count, count2, renge;
public HDC__* bfDC, bf2DC; public HBITMAP__* bfBMP, bf2BMP;
public int x1_, y1_, x2_, y2_; public tagRECT dest;
public fixed short m1point[4], m2point[4], m3point[4], m4point[4], m5point[4], m6point[4]; public short m7point, m8point, m13, m14; public int xpoint, ypoint;
public int bmdevicepointon; public Cj_industry* bmdevicepoint;
}

/// <summary>
/// Colour entries and curves: 256 MONEYcolor entries and the quarter-sine table.
/// </summary>
public unsafe struct Cf_industry {
public struct Entry { public byte onoff, level, level2; public short x, y, angle; }
public Arr256<Entry> MONEYcolor; public short MONEYnow; public fixed float sinparsent[513];
public int bmdevicepointon; public Cj_industry* bmdevicepoint; public HDC__** bf3DC;
}

/// <summary>
/// 16-pixel dirty tiles: a 45 by 45 grid with two levels, and the rectangles that tile_rects and
/// tile_rects_either make.
/// </summary>
public unsafe struct Cj_industry {
public int motionnow, soft, size, yoko_size, kuriout_count;
public fixed int column_x[45], row_y[45], kurihirogekazu[2], kurihirogeonoff[2];
public Arr2<Arr45<Arr45<byte>>> kurihiroge;
public fixed int kuriout_rectx[2025], kuriout_recty[2025], kuriout_rectx2[2025], kuriout_recty2[2025];
}

/// <summary>
/// Sounds: the game_point entries, each beginning with its file name, and 64 queued sounds.
/// </summary>
public unsafe struct Cs_industry {
public struct Game_point { public fixed sbyte name[64]; public int lasttime, poattime; }
public struct Playnow { public sbyte no, number; public int count; }
public sbyte onoff, backmaster; public int lasttime; public short lastpoint;
public Arr128<Game_point> game_point; public Arr64<Playnow> playnow;
}

public unsafe struct Handles<T> where T : unmanaged { Arr256<nint> e; public T* this[int n] { get => (T*)e[n]; set => e[n] = (nint)value; } }
[InlineArray(1)] public struct Arr1<T> { T e; }
[InlineArray(2)] public struct Arr2<T> { T e; }
[InlineArray(3)] public struct Arr3<T> { T e; }
[InlineArray(4)] public struct Arr4<T> { T e; }
[InlineArray(7)] public struct Arr7<T> { T e; }
[InlineArray(45)] public struct Arr45<T> { T e; }
[InlineArray(64)] public struct Arr64<T> { T e; }
[InlineArray(101)] public struct Arr101<T> { T e; }
[InlineArray(128)] public struct Arr128<T> { T e; }
[InlineArray(256)] public struct Arr256<T> { T e; }
[InlineArray(500)] public struct Arr500<T> { T e; }
[InlineArray(513)] public struct Arr513<T> { T e; }
