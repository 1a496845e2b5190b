using System;
using System.Linq;
using System.Text.Json;
using Magic;
using UnityEngine;

namespace Tests.Dress
{
	/// <summary>
	/// Runs the dress screens' state machines (with the view root GameUIRoot and the back key) over the
	/// master rows of two dresses: 10 (level type 1, note 5, one retype row) evolves into 11.
	/// </summary>
	public abstract class DressTest : Tests.Server.ServerTest
	{
		protected const string Roots = """{ "name": "GameUIRoot", "components": [ { "type": "MagicViewManager" } ] }, { "name": "BackKey", "components": [ { "type": "BackKeyHandler" } ] }""";

		protected DressTest()
		{
			Table<MasterDress>(
				new { masterDressId = 10, dressName = "春のドレス", rarity = 3, masterCharacterId = 1, dressAssetId = 100, battleCharacterAssetId = 200, dressLevelType = 1, masterDressNoteId = 5, dressSpellId = 7, masterDressLeaderSkillId = 8, battleAttribute = 2, hp = 100, mp = 50, baseAttack = 30, baseDefense = 20 },
				new { masterDressId = 11, dressName = "夏のドレス", rarity = 4, masterCharacterId = 1, dressAssetId = 110, battleCharacterAssetId = 210, dressLevelType = 1, masterDressNoteId = 5, dressSpellId = 7, masterDressLeaderSkillId = 8, battleAttribute = 2, hp = 300, mp = 60, baseAttack = 40, baseDefense = 10 });
			Table<MasterCharacter>(new { masterCharacterId = 1, characterType = 4, fullName = "星野ひかり" });
			Table<MasterDressLevel>(
				new { dressLevelType = 1, level = 1 },
				new { dressLevelType = 1, level = 2, addHp = 10, addMp = 1, addAttack = 2, addDefense = 3, addComboCount = 4 },
				new { dressLevelType = 1, level = 3, addHp = 20 },
				new { dressLevelType = 2, level = 9 });
			Table<MasterDressSpell>(new { masterDressSpellId = 7, dressSpellName = "スターライト", dressSpellText = "敵全体に攻撃" });
			Table<MasterDressLeaderSkill>(new { masterDressLeaderSkillId = 8, masterDressLeaderSkillName = "応援", description = "味方の攻撃アップ" });
			Table<MasterDressNoteStep>(
				new { masterDressNoteStepId = 51, masterDressNoteId = 5, masterDressNoteSkillId = 9 },
				new { masterDressNoteStepId = 52, masterDressNoteId = 5 },
				new { masterDressNoteStepId = 53, masterDressNoteId = 5 },
				new { masterDressNoteStepId = 61, masterDressNoteId = 6 });
			Table<MasterDressNoteSkill>(new { masterDressNoteSkillId = 9, skillName = "根性", description = "HPが1残る" });
			Table<MasterDressRetype>(new { masterDressRetypeId = 1, masterDressId = 10 });
			Table<MasterDressEvolve>(new { masterDressEvolveId = 1, beforeMasterDressId = 10, afterMasterDressId = 11 });
		}

		/// <summary>Writes a master table of rows given as objects; a column a row leaves out is 0 (or "", false).</summary>
		protected void Table<TMaster>(params object[] rows)
		{
			var columns = typeof(TMaster).GetNestedType("Param").GetProperties();
			var table = rows.Select(row => columns.ToDictionary(c => c.Name, c => row.GetType().GetProperty(c.Name)?.GetValue(row)
				?? (c.PropertyType == typeof(string) ? "" : Activator.CreateInstance(c.PropertyType))));
			WriteResource("master/" + typeof(TMaster).Name + ".json", JsonSerializer.Serialize(table));
		}

		/// <summary>Makes the scene's roots (after Roots) live and runs it until nothing is pending.</summary>
		protected static void Load(string scene)
		{
			foreach (var go in Prefab.Load("[" + Roots + "," + scene + "]")) Host.Activate(go);
			Settle();
		}

		protected static void BackKey()
		{
			Input.keysDown.Add(KeyCode.Escape);
			Settle();
		}

		protected static bool Shown(string name)
		{
			return GameObject.Find(name) != null;
		}
	}
}
