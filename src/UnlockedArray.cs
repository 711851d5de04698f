using UnityEngine;

/// <summary>
/// Games played at which each item opens, one array a list, indexed by the list's scrollerNo:
/// 0 flavours, 1 sticks, 2 wraps, 3 toppings.
/// </summary>
public class UnlockedArray {
	
	public static int[][] ItemsList = new int[][] {
		new int[] {1, 1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10},
		new int[] {1, 1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10},
		new int[] {1, 1, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7},
		new int[] {1, 1, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7}
	};
}
