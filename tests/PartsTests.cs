using Xunit;
using static Module;
using static Paint;

/// <summary>
/// Cf_industry's colour entries and curves, Cj_industry's tile grid and Cs_industry's sound queue.
/// </summary>
public unsafe class PartsTests {
[Fact] public void free_entry_and_next_entry_walk_the_entries_in_use() {
var f = create_colours(alloc<Cf_industry>()); f->MONEYcolor[0] = new() { onoff = 1, level = 1, level2 = 2 }; f->MONEYcolor[1] = new() { onoff = 1, level = 1, level2 = 3 }; f->MONEYcolor[5] = new() { onoff = 1, level = 2, level2 = 3 };
Assert.Equal(2, free_entry(f)); short unit; var found = new System.Collections.Generic.List<int>();
rewind_entries(f); while (next_entry(f, &unit, 1, 0)) found.Add(unit); Assert.Equal(new[] { 0, 1 }, found); Assert.Equal(0, unit);
found.Clear(); rewind_entries(f); while (next_entry(f, &unit, 0, 3)) found.Add(unit); Assert.Equal(new[] { 1, 5 }, found); }

[Fact] public void curve_follows_its_curve_types() {
var f = create_colours(alloc<Cf_industry>());
Assert.Equal(10, curve(f, 10, 0, 5, 0, 0)); Assert.Equal(25, curve(f, 100, 0, 25, 100, 1)); Assert.Equal(100, curve(f, 100, 0, 1, 0, 1)); Assert.Equal(0, curve(f, 100, 0, -5, 100, 1));
Assert.Equal((50, 50, 100, 0), (curve(f, 100, 0, 25, 100, 2), curve(f, 100, 0, 75, 100, 2), curve(f, 100, 0, 0, 100, 2), curve(f, 100, 0, 50, 100, 2)));
Assert.Equal((100, 0, 0, 100, 0), (curve(f, 100, 0, 100, 100, 3), curve(f, 100, 0, 0, 100, 3), curve(f, 100, 0, 0, 100, 4), curve(f, 100, 0, 100, 100, 4), curve(f, 100, 0, 1, 100, 5))); }

[Fact] public void set_entry_fills_entries_by_linear_steps() {
var f = alloc<Cf_industry>(); set_entry(f, 10, 14, 0, 40, 100, 60, 0, 8);
for (int n = 0; n < 5; n++) Assert.Equal((10 * n, 100 - 10 * n, 2 * n), ((int)f->MONEYcolor[10 + n].x, (int)f->MONEYcolor[10 + n].y, (int)f->MONEYcolor[10 + n].angle)); }

[Fact] public void tiles_are_marked_once_and_turned_into_rectangles() {
var j = create_tiles(alloc<Cj_industry>()); Assert.Equal((0, 1, 1020, 48), (j->motionnow, j->soft, j->yoko_size, j->column_x[3]));
mark_changed(j, -5, -5, 20, 10); mark_changed(j, 0, 0, 20, 10); Assert.Equal((1, 1, 2), (j->kurihiroge[1][0][0], j->kurihiroge[1][1][0], j->kurihirogekazu[1]));
j->kurihiroge[0][3][0] = 1; j->kurihiroge[0][4][0] = 1; Assert.True(tile_rects(j, 0, 0, 0, 639, 15));
Assert.Equal((1, 48, 80, 0, 15), (j->kuriout_count, j->kuriout_rectx[0], j->kuriout_rectx2[0], j->kuriout_recty[0], j->kuriout_recty2[0]));
Assert.True(tile_rects_either(j, 0, 0, 639, 15)); Assert.Equal((2, 0, 32), (j->kuriout_count, j->kuriout_rectx[0], j->kuriout_rectx2[0]));
Assert.False(tile_rects(j, 0, 0, 100, 639, 200));
mark_tiles(j, 0, 0, 0, 639, 579); Assert.Equal((1020, 1), (j->kurihirogekazu[0], j->kurihirogeonoff[0])); Assert.True(tile_rects(j, 0, 0, 0, 639, 579)); Assert.Equal((1, 639, 579), (j->kuriout_count, j->kuriout_rectx2[0], j->kuriout_recty2[0]));
swap_tiles(j); Assert.Equal((1, 0, 0, 0, 2), (j->motionnow, j->soft, j->kurihirogekazu[0], j->kurihirogeonoff[0], j->kurihirogekazu[1])); }

[Fact] public void copy_tiles_and_copy_tiles_either_copy_only_the_changed_tiles() {
var j = create_tiles(alloc<Cj_industry>()); var screen = canvas(100, 100); var buffer = canvas(100, 100, 0xFF0062);
mark_changed(j, 16, 16, 30, 30); swap_tiles(j); copy_last_tiles(j, &screen, 0, 0, 99, 99, &buffer, 0, 0); Assert.Equal((0xFFFFFFu, 0u), (GetPixel(screen, 20, 20), GetPixel(screen, 50, 50)));
mark_changed(j, 48, 48, 62, 62); copy_changed(j, &screen, 0, 0, 99, 99, &buffer, 0, 0); Assert.Equal((0xFFFFFFu, 0u), (GetPixel(screen, 50, 50), GetPixel(screen, 90, 90)));
j->kurihirogeonoff[1] = 1; copy_last_tiles(j, &screen, 0, 0, 99, 99, &buffer, 0, 0); Assert.Equal(0xFFFFFFu, GetPixel(screen, 90, 90)); }

[Fact] public void sounds_wait_their_ticks_and_their_rank() {
var s = create_sounds(alloc<Cs_industry>()); s->game_point[3].lasttime = 2; s->game_point[3].poattime = 5000; s->game_point[4].lasttime = 3; s->game_point[4].poattime = 7000; s->game_point[6].lasttime = 1;
queue_sound(s, 3, 2); Assert.Equal((1, 2, 3), (s->playnow[0].no, s->playnow[0].count, s->playnow[0].number));
play_queued(s); Assert.Equal((1, 0), (s->playnow[0].no, s->lastpoint)); play_queued(s); Assert.Equal((0, 2), (s->playnow[0].no, s->lastpoint)); Assert.InRange(s->lasttime - (int)GetTickCount(), 4000, 5000);
play_sound(s, 4, 0); Assert.Equal(2, s->lastpoint); play_sound(s, 4, 1); Assert.Equal(3, s->lastpoint);
int last = s->lasttime; s->game_point[4].poattime = 7001; play_sound(s, 4, 0); Assert.Equal(last, s->lasttime);
play_sound(s, 6, 0); Assert.Equal(1, s->lastpoint); s->onoff = 0; play_sound(s, 4, 1); Assert.Equal(1, s->lastpoint);
for (int n = 0; n < 63; n++) s->playnow[n].no = 1; s->backmaster = 1; queue_sound(s, 5, 1); Assert.Equal(0, s->playnow[63].no); s->backmaster = 0; queue_sound(s, 5, 1); Assert.Equal((1, 5), (s->playnow[63].no, s->playnow[63].number)); }
}
