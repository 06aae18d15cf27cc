using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Game.Tests {

	// Level and arena grids, read the way MapInit reads them, must each be playable.
	public class MapDataTests {

		static int[,] Field(Type type, string name) {
			FieldInfo f = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
			Assert.True(f != null, type.Name + "." + name + " is missing");
			return (int[,])f.GetValue(null);
		}

		static int Count(int[,] map, int code) {
			int n = 0;
			foreach (int v in map) if (v == code) n++;
			return n;
		}

		// Walls, trees, stones, boxes, traps and water block; monsters too when avoidMonster.
		static bool[,] Reach(int[,] a, int[,] b, bool avoidMonster) {
			int rows = b.GetLength(0), cols = b.GetLength(1);
			bool[,] seen = new bool[rows, cols];
			Queue<int[]> q = new Queue<int[]>();
			for (int r = 0; r < rows; r++) for (int c = 0; c < cols; c++) if (b[r, c] == 13) { seen[r, c] = true; q.Enqueue(new[] { r, c }); }
			int[] dr = { 1, -1, 0, 0 }, dc = { 0, 0, 1, -1 };
			while (q.Count > 0) {
				int[] p = q.Dequeue();
				for (int d = 0; d < 4; d++) {
					int r = p[0] + dr[d], c = p[1] + dc[d];
					if (r < 0 || c < 0 || r >= rows || c >= cols || seen[r, c]) continue;
					int t = b[r, c];
					if (Array.IndexOf(new[] { 1, 18, 15, 19, 11, 7, 8, 9, 10 }, t) >= 0 || a[r, c] == 17 || (avoidMonster && t == 16)) continue;
					seen[r, c] = true;
					q.Enqueue(new[] { r, c });
				}
			}
			return seen;
		}

		static void Check(string name, int[,] a, int[,] b, int rows, int cols, bool arena, bool first) {
			Assert.True(a.GetLength(0) == rows && a.GetLength(1) == cols && b.GetLength(0) == rows && b.GetLength(1) == cols, name + " size");
			Assert.True(Count(b, 13) == 1, name + ": one start");
			bool[,] reach = Reach(a, b, first);
			bool freeCell = false;
			for (int r = 0; r < rows; r++) {
				for (int c = 0; c < cols; c++) {
					int g = a[r, c], t = b[r, c];
					string at = name + " (" + r + "," + c + ") ";
					if (r == 0 || c == 0 || r == rows - 1 || c == cols - 1) Assert.True(t == 1 || t == 18, at + "border not wall");
					if (g == 17 || (g >= 3 && g <= 6)) Assert.True(t == 0, at + "water or plate under a layer-2 object");
					else if (t != 1 && t != 18) Assert.True(g == 2, at + "no floor");
					if (g >= 3 && g <= 6) Assert.True(Count(b, g + 4) == 1, at + "plate without its trap");
					if (t == 12 || t == 14 || (arena && t >= 20)) Assert.True(reach[r, c], at + "unreachable");
					if (g == 2 && t == 0 && r >= 1 && r <= 13 && c >= 1 && c <= 13) freeCell = true;
				}
			}
			Assert.True(freeCell, name + ": no free floor for items");
			if (arena) {
				Assert.True(Count(b, 22) == 1 && Count(b, 21) >= 1 && Count(b, 20) >= 1 && Count(b, 14) == 0, name + ": start, boss, spawns, no door");
				return;
			}
			int crystals = Count(b, 12);
			Assert.True(crystals >= 1 && crystals <= 3 && Count(b, 14) == 1, name + ": 1-3 crystals and one door");
			Assert.True(Count(b, 20) + Count(b, 21) + Count(b, 22) == 0, name + ": arena codes in a level");
			if (!first) return;
			Assert.True(crystals == 3 && Count(b, 15) > 0 && Count(a, 17) > 0 && Count(b, 19) > 0 && Count(b, 16) > 0, name + ": level 1 elements");
			for (int k = 7; k <= 10; k++) Assert.True(Count(b, k) == 1 && Count(a, k - 4) == 1, name + ": trap and plate " + k);
			// a box the mage can reach and push onto a free cell
			bool push = false;
			for (int r = 1; r < rows - 1; r++) for (int c = 1; c < cols - 1; c++) {
				if (b[r, c] != 11) continue;
				if (reach[r, c - 1] && b[r, c + 1] == 0 && a[r, c + 1] != 17) push = true;
				if (reach[r, c + 1] && b[r, c - 1] == 0 && a[r, c - 1] != 17) push = true;
				if (reach[r - 1, c] && b[r + 1, c] == 0 && a[r + 1, c] != 17) push = true;
				if (reach[r + 1, c] && b[r - 1, c] == 0 && a[r - 1, c] != 17) push = true;
			}
			Assert.True(push, name + ": no pushable box");
		}

		[Fact]
		public void EveryLevelAndArenaIsPlayable() {
			Type[] worlds = { typeof(MapWorldOne), typeof(MapWorldTwo), typeof(MapWorldThree), typeof(MapWorldFour) };
			HashSet<object> arrays = new HashSet<object>(ReferenceEqualityComparer.Instance);
			// MapInit.LoadMap: level index i reads LevelN, N = i + 1, from world min(i / 15, 3)
			for (int i = 0; i <= 60; i++) {
				Type w = worlds[Math.Min(i / 15, 3)];
				int[,] a = Field(w, "Level" + (i + 1) + "_layer1"), b = Field(w, "Level" + (i + 1) + "_layer2");
				Assert.True(arrays.Add(a) && arrays.Add(b), "level " + (i + 1) + " shares an array");
				Check("Level" + (i + 1), a, b, 15, 20, false, i == 0 || i == 15 || i == 30 || i == 45);
			}
			// MapInit.LoadBloodMap: arena 0-3
			foreach (string n in new[] { "one", "two", "three", "four" }) {
				int[,] a = Field(typeof(MapWorldBlood), "Blood_World_" + n + "_Layer1"), b = Field(typeof(MapWorldBlood), "Blood_World_" + n + "_Layer2");
				Assert.True(arrays.Add(a) && arrays.Add(b), "arena " + n + " shares an array");
				Check("Blood " + n, a, b, 25, 30, true, false);
			}
		}
	}
}
