using Xunit;
using static Module;
using static Paint;

/// <summary>
/// The game's own functions: the mouse, the background window, the stage script and the start.
/// </summary>
public unsafe class GameTests {
static void script() { phase_count = 0; now_phase = -1; create_enemys(); }
/// <summary>After the script, one phase of one stage: an enemy line on level 3, whose pattern 0 weighs nothing, and a background line, run for 5 ticks.</summary>
static void phase(int enemy_pattern, int back_pattern) { e_industry = engine(); script(); phase_count = 0; now_phase = -1; entry_stage(1, 1); entry_newphase(500); entry_newline(5, 5, 3); entry_comeenemy(0, 0); entry_comeenemy(enemy_pattern, 100); entry_newbgline(5, 5); entry_comeback(back_pattern, 100); start_phase(); for (int n = 0; n < 5; n++) { enemy_move_check(); back_move_check(); } }
static System.Collections.Generic.List<Ce_industry.Cunit> units(int level) { var live = new System.Collections.Generic.List<Ce_industry.Cunit>(); for (int n = 0; n < 500; n++) if (e_industry->unit2[level][n].lifetime > e_industry->now_time[level]) live.Add(e_industry->unit2[level][n]); live.Sort((u, v) => u.createtime - v.createtime); return live; }

[Fact] public void move_key_with_the_button_up() { key_check = 1; key_shot = 1; key_down = 1; move_key(); Assert.Equal((0, 0, 0), (key_check, key_shot, key_down)); }

[Fact] public void get_endback_finds_the_window_of_master_count() {
foreach (var (count, ramp) in new[] { (260, 10), (700, 25), (500, 50), (250, 0), (3500, 50) }) { master_count = count; get_endback(); Assert.Equal((1, ramp), (check1, check2)); }
master_count = 3800; check2 = 7; get_endback(); Assert.Equal((0, 7, 0), (check1, check2, check3));
check1 = 1; check3 = 0; get_endback2(0, 250); Assert.Equal(0, check3); }

[Fact] public void entry_pt_start_begins_a_pattern_at_0() { set_pt_count = 3; entry_pt_start(9); Assert.Equal((9, 0), (set_pt_number, set_pt_count)); }

[Fact] public void create_enemys_builds_the_script_as_written() {
script(); Assert.Equal(62, phase_count); Assert.Equal(new[] { 0, 2, 3, 2, 3, 4 }, stage_lines);
for (int stage = 1; stage <= 5; stage++) Assert.Equal(new[] { 0, 9, 15, 12, 12, 14 }[stage], System.Array.FindAll(phase_stage[..phase_count], s => s == stage).Length);
for (int p = 0; p < phase_count; p++) { Assert.Equal(2 * stage_lines[phase_stage[p]] + 1, phase_lines[p]); Assert.Equal(p + 1 == phase_count || phase_stage[p + 1] != phase_stage[p], phase_length[p] == 99999); }
Assert.Equal((1, 2, 150, 20), (pt_len[11], pt_type[11, 0], pt_offset[11, 0], pt_wait[11, 0])); Assert.Equal((2, 4, 20), (bkpt_len[11], bkpt_kind[11, 1], bkpt_wait[11, 1]));
Assert.Equal((12, 7, 3), (pt_len[78], pt_type[78, 11], bkpt_len[12])); Assert.Equal((-50, 1, -40), (enemy_value[4, 0], enemy_value[4, 1], enemy_value[10, 2]));
Assert.Equal((142, 285, 1, 3, 23), (line_min[0, 1], line_max[0, 1], line_grade[0, 1], line_comes[0, 1], line_pattern[0, 1, 2])); Assert.Equal((0, 2, 5, 100), (line_grade[0, 3], line_comes[61, 8], line_pattern[0, 3, 0], line_weight[0, 3, 0])); }

[Fact] public void start_phase_walks_the_phases_and_stages_in_order() {
script(); var lengths = new System.Collections.Generic.List<int>();
do { start_phase(); lengths.Add(in_mcount); } while (phase_stage[now_phase] == 1);
Assert.Equal(new[] { 1250, 1250, 320, 1250, 1250, 320, 1250, 1250, 99999, 1250 }, lengths); Assert.Equal(2, phase_stage[now_phase]);
for (int p = 10; p < 62; p++) { start_phase(); for (int line = 0; line < phase_lines[now_phase]; line++) Assert.InRange(line_count_down[line], line_min[now_phase, line], line_max[now_phase, line] >= line_min[now_phase, line] ? line_max[now_phase, line] : int.MaxValue); }
start_phase(); Assert.Equal((0, 1250), (now_phase, in_mcount)); Assert.InRange(line_count_down[0], 142, 285); }

[Fact] public void an_enemy_line_brings_a_pattern_with_its_offsets_and_waits() {
entry_pt_start(90); entry_pt(2, 0, 10); entry_pt(2, 150, 30); entry_pt(2, 10, 0); phase(90, 0);
var come = units(3); Assert.Equal(3, come.Count); Assert.Empty(units(0)); Assert.Equal(45, line_count_down[0]);
Assert.Equal(new[] { 0, 10, 40 }, come.ConvertAll(u => u.createtime)); Assert.Equal(new[] { 0, 600, 40 }, come.ConvertAll(u => (u.p1x - come[0].p1x + 640) % 640));
foreach (var u in come) { var unit = u; Assert.Equal((1, 2, 4), (unit.patu[0], unit.patu[1], unit.my)); } }

[Fact] public void a_background_line_brings_its_pattern_on_level_0() {
entry_pt_start(30); entry_bkpt(3, 20); entry_bkpt(3, 20); phase(0, 30);
var come = units(0); var last = come[1]; Assert.Equal(2, come.Count); Assert.Empty(units(3));
Assert.Equal((0, 20, come[0].p1x, 15, 2), (come[0].createtime, come[1].createtime, come[1].p1x, last.patu[1], come[1].my)); }

[Fact] public void enemy_move_holds_the_phase_while_the_game_is_over() {
phase(0, 0); in_mcount = 3; now_warning = 1; gameover_check = 1; enemy_move(); enemy_move(); Assert.Equal((3, 0), (in_mcount, now_warning));
gameover_check = 0; enemy_move(); enemy_move(); Assert.Equal(1, in_mcount); enemy_move(); Assert.Equal(500, in_mcount); }

[Fact] public void the_start_draws_enemies_and_background_into_the_back_buffer() {
myDC = canvas(640, 580); phase_count = 0; now_phase = -1; create_paint(); create_game();
for (int n = 0; n < 290; n++) tick();
var pens = new System.Collections.Generic.HashSet<uint>(); var brushes = new System.Collections.Generic.HashSet<uint>();
for (int n = 0; n < 96; n++) pens.Add(colour(e_industry->pens[n], 3)); for (int n = 0; n < 64; n++) brushes.Add(colour(e_industry->brushes[n], 1));
bool enemy = false, back = false; for (int y = 0; y < 580; y += 2) for (int x = 0; x < 640; x += 2) { uint c = GetPixel(bfDC, x, y); enemy |= pens.Contains(c); back |= brushes.Contains(c); }
Assert.NotEmpty(units(0)); Assert.NotEmpty(units(1)); Assert.True(enemy && back); }
}
