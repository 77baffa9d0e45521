using System;
using UnityEngine;

/// <summary>
/// The player's duck stats for the game's server: one duckstatus per save slot, the ducks first
/// in slot order, then empty entries (duckindex -1) up to the six slots.
/// status: [0] run, [1] jump, [2] swim, [3] fly, [4] climb, [5] int, [6] energy exp, [7] rating.
/// </summary>
public class PlayerData {

	[Serializable]
	public class duckstatus {
		public int duckindex = -1;
		public float[] status = new float[8];
	}

	[Serializable]
	public class allduckstatus {
		public duckstatus[] ducklists = new duckstatus[0];
	}

	public static string ToJson () {
		DuckCreator.loadData();
		allduckstatus all = new allduckstatus();
		all.ducklists = new duckstatus[6];
		int n = 0;
		for (int slot = 0; slot < 6; slot++) {
			if (!DuckCreator.hasIndexSave(slot))
				continue;
			duckstatus d = new duckstatus();
			d.duckindex = slot;
			d.status[0] = AccessData.getExp(AccessData.typeEXP.expRun);
			d.status[1] = AccessData.getExp(AccessData.typeEXP.expJump);
			d.status[2] = AccessData.getExp(AccessData.typeEXP.expSwim);
			d.status[3] = AccessData.getExp(AccessData.typeEXP.expFly);
			d.status[4] = AccessData.getExp(AccessData.typeEXP.expClimb);
			d.status[5] = AccessData.getExp(AccessData.typeEXP.expInt);
			d.status[6] = AccessData.getExp(AccessData.typeEXP.expEN);
			// the rating is the skill total that friends' ducks are compared by
			d.status[7] = d.status[0] + d.status[1] + d.status[2] + d.status[3] + d.status[4] + d.status[5];
			all.ducklists[n++] = d;
		}
		while (n < 6)
			all.ducklists[n++] = new duckstatus();
		return JsonUtility.ToJson(all);
	}
}
