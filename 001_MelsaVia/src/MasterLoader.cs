/*
 * Serves master tables and id-keyed row lookups, caching each after its first build. A table
 * property calls Table, which on a cache miss runs Load. Load turns each JSON row, column by
 * column through ColumnValue, into a SerializationInfo, then constructs the rows and then the
 * whole table. The id properties get their table the same way, and Dictionary then indexes its
 * rows into a second cache. Clear empties both caches together.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.Json;
using UnityEngine;
using LANVETIALib;

/// <summary>
/// Master data. Each table is read on first use from the resource "master/&lt;TableClass&gt;", a JSON
/// array of rows; every row is built through its class's serialization constructor, so a missing
/// column throws as those constructors do. A table with no resource is empty.
/// </summary>
public class MasterLoader : InvariablyStaticMonoBehaviour<MasterLoader>
{
	/// <summary>
	/// Lets a row constructor's own exception reach the caller.
	/// </summary>
	private const BindingFlags Unwrapped = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DoNotWrapExceptions;

	/// <summary>
	/// Loaded tables, keyed by their class. An entry is added only after Load returns, so a table
	/// whose load throws is read again on the next access.
	/// </summary>
	private readonly Dictionary<Type, object> tables = new Dictionary<Type, object>();
	/// <summary>
	/// Id indexes, keyed by the table class rather than the row class. They are built from the rows
	/// cached in tables, so Clear must empty both or an index would outlive its table.
	/// </summary>
	private readonly Dictionary<Type, object> dictionaries = new Dictionary<Type, object>();

	/// <summary>
	/// Each property goes through Table, so the first access reads and parses the resource and
	/// later ones return the cached object.
	/// </summary>
	public MasterAchievementTrigger AchievementTrigger { get { return Table<MasterAchievementTrigger>(); } }
	public MasterAdventure Adventure { get { return Table<MasterAdventure>(); } }
	public MasterAdventureOpenTrigger AdventureOpenTrigger { get { return Table<MasterAdventureOpenTrigger>(); } }
	public MasterBattle Battle { get { return Table<MasterBattle>(); } }
	public MasterBattleMission BattleMission { get { return Table<MasterBattleMission>(); } }
	public MasterBattleOpenTrigger BattleOpenTrigger { get { return Table<MasterBattleOpenTrigger>(); } }
	public MasterBattleStartCondition BattleStartCondition { get { return Table<MasterBattleStartCondition>(); } }
	public MasterCommonConfig CommonConfig { get { return Table<MasterCommonConfig>(); } }
	public MasterDress Dress { get { return Table<MasterDress>(); } }
	public MasterDressEvolve DressEvolve { get { return Table<MasterDressEvolve>(); } }
	public MasterDressLeaderSkill DressLeaderSkill { get { return Table<MasterDressLeaderSkill>(); } }
	public MasterDressLevel DressLevel { get { return Table<MasterDressLevel>(); } }
	public MasterDressNoteSkill DressNoteSkill { get { return Table<MasterDressNoteSkill>(); } }
	public MasterDressRetype DressRetype { get { return Table<MasterDressRetype>(); } }
	public MasterDressSpell DressSpell { get { return Table<MasterDressSpell>(); } }
	public MasterEnemy Enemy { get { return Table<MasterEnemy>(); } }
	public MasterEventEspecialDress EventEspecialDress { get { return Table<MasterEventEspecialDress>(); } }
	public MasterEventRaid EventRaid { get { return Table<MasterEventRaid>(); } }
	public MasterEventRankingDisplayRange EventRankingDisplayRange { get { return Table<MasterEventRankingDisplayRange>(); } }
	public MasterFriendHelperReward FriendHelperReward { get { return Table<MasterFriendHelperReward>(); } }
	public MasterItemShop ItemShop { get { return Table<MasterItemShop>(); } }
	public MasterItemShopList ItemShopList { get { return Table<MasterItemShopList>(); } }
	public MasterLive2d Live2d { get { return Table<MasterLive2d>(); } }
	public MasterQuest Quest { get { return Table<MasterQuest>(); } }
	public MasterQuestReleaseTrigger QuestReleaseTrigger { get { return Table<MasterQuestReleaseTrigger>(); } }
	public MasterRewardDress RewardDress { get { return Table<MasterRewardDress>(); } }
	public MasterRewardItem RewardItem { get { return Table<MasterRewardItem>(); } }
	public MasterRewardLive2d RewardLive2d { get { return Table<MasterRewardLive2d>(); } }
	public MasterSchedule Schedule { get { return Table<MasterSchedule>(); } }
	public MasterStory Story { get { return Table<MasterStory>(); } }
	public MasterStoryDifficulty StoryDifficulty { get { return Table<MasterStoryDifficulty>(); } }
	public MasterTipEventAdventure TipEventAdventure { get { return Table<MasterTipEventAdventure>(); } }
	public MasterWorld World { get { return Table<MasterWorld>(); } }

	/// <summary>
	/// Each index maps a row's id to the row. The table is fetched on every access to pass its
	/// list, but the index is built once, and all callers share the same Dictionary object.
	/// </summary>
	public Dictionary<int, MasterAchievementTrigger.Param> masterAchievementTrigger { get { return Dictionary<MasterAchievementTrigger, MasterAchievementTrigger.Param>(AchievementTrigger.param, x => x.masterAchievementId); } }
	public Dictionary<int, MasterAdventure.Param> masterAdventure { get { return Dictionary<MasterAdventure, MasterAdventure.Param>(Adventure.param, x => x.masterAdventureId); } }
	public Dictionary<int, MasterCharacter.Param> masterCharacter { get { return Dictionary<MasterCharacter, MasterCharacter.Param>(Table<MasterCharacter>().param, x => x.masterCharacterId); } }
	public Dictionary<int, MasterDress.Param> masterDress { get { return Dictionary<MasterDress, MasterDress.Param>(Dress.param, x => x.masterDressId); } }
	public Dictionary<int, MasterDressNoteStep.Param> masterDressNoteStep { get { return Dictionary<MasterDressNoteStep, MasterDressNoteStep.Param>(Table<MasterDressNoteStep>().param, x => x.masterDressNoteStepId); } }
	public Dictionary<int, MasterEventRankingReward.Param> masterEventRankingReward { get { return Dictionary<MasterEventRankingReward, MasterEventRankingReward.Param>(Table<MasterEventRankingReward>().param, x => x.masterEventRankingRewardId); } }
	public Dictionary<int, MasterEventReward.Param> masterEventReward { get { return Dictionary<MasterEventReward, MasterEventReward.Param>(Table<MasterEventReward>().param, x => x.masterEventRewardId); } }
	public Dictionary<int, MasterItem.Param> masterItem { get { return Dictionary<MasterItem, MasterItem.Param>(Table<MasterItem>().param, x => x.masterItemId); } }
	public Dictionary<int, MasterSchedule.Param> masterSchedule { get { return Dictionary<MasterSchedule, MasterSchedule.Param>(Schedule.param, x => x.masterScheduleId); } }
	public Dictionary<int, MasterWorld.Param> masterWorld { get { return Dictionary<MasterWorld, MasterWorld.Param>(World.param, x => x.masterWorldId); } }

	/// <summary>
	/// Drops every table read so far, so the next use reads the resources again.
	/// </summary>
	public void Clear()
	{
		tables.Clear();
		dictionaries.Clear();
	}

	private T Table<T>() where T : new()
	{
		object table;
		if (!tables.TryGetValue(typeof(T), out table))
		{
			table = Load<T>();
			tables[typeof(T)] = table;
		}
		return (T)table;
	}

	/// <summary>
	/// Builds the index by assignment, so a duplicate id keeps the later row: rows with ids 7, 9, 7
	/// give two entries, and key 7 holds the third row.
	/// </summary>
	private Dictionary<int, TParam> Dictionary<TTable, TParam>(List<TParam> rows, Func<TParam, int> key)
	{
		object dictionary;
		if (!dictionaries.TryGetValue(typeof(TTable), out dictionary))
		{
			var built = new Dictionary<int, TParam>();
			foreach (TParam row in rows)
			{
				built[key(row)] = row;
			}
			dictionary = built;
			dictionaries[typeof(TTable)] = dictionary;
		}
		return (Dictionary<int, TParam>)dictionary;
	}

	private static T Load<T>() where T : new()
	{
		TextAsset asset = Resources.Load<TextAsset>("master/" + typeof(T).Name);
		if (asset == null)
		{
			return new T();
		}
		// Finds the row class by the nested name Param; the array created from it has the exact
		// Param[] type the table constructor casts to.
		Type paramType = typeof(T).GetNestedType("Param");
		var context = new StreamingContext(StreamingContextStates.All);
		// The document is disposed when parsing ends; every value is copied out as a string, bool
		// or number before that.
		using (JsonDocument document = JsonDocument.Parse(asset.text))
		{
			// Sizing the array with GetArrayLength requires the root to be a JSON array; any other
			// root throws here.
			var rows = Array.CreateInstance(paramType, document.RootElement.GetArrayLength());
			int index = 0;
			foreach (JsonElement row in document.RootElement.EnumerateArray())
			{
				// Uses a fresh SerializationInfo per row. Adding the same column name twice in one
				// row throws, while columns the row constructor never reads are ignored.
				var info = new SerializationInfo(paramType, new FormatterConverter());
				foreach (JsonProperty column in row.EnumerateObject())
				{
					info.AddValue(column.Name, ColumnValue(column.Value));
				}
				// Rows are constructed in file order, so param keeps the JSON order; a row
				// constructor that throws stops the whole table from loading.
				rows.SetValue(Activator.CreateInstance(paramType, Unwrapped, null, new object[] { info, context }, null), index++);
			}
			var tableInfo = new SerializationInfo(typeof(T), new FormatterConverter());
			tableInfo.AddValue("param", rows);
			return (T)Activator.CreateInstance(typeof(T), Unwrapped, null, new object[] { tableInfo, context }, null);
		}
	}

	/// <summary>
	/// Maps a JSON value to a boxed type that the row constructors' converter can change. A whole
	/// number 40 becomes long 40, which an int column narrows; 1.5 becomes a double, which a float
	/// column takes as 1.5f. Null, arrays and objects become null.
	/// </summary>
	private static object ColumnValue(JsonElement value)
	{
		switch (value.ValueKind)
		{
			case JsonValueKind.String:
				return value.GetString();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return value.GetBoolean();
			case JsonValueKind.Number:
				long integer;
				// A whole number beyond the long range, or one with a fraction, falls through to
				// double.
				if (value.TryGetInt64(out integer))
				{
					return integer;
				}
				return value.GetDouble();
			default:
				return null;
		}
	}
}
