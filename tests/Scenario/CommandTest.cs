using System.Linq;
using CriComponent;
using MelsaVia;
using UnityEngine;
using Xunit;

namespace Tests.Scenario
{
	public class CommandTest : ScenarioTest
	{
		static string Playing(SoundType type)
		{
			// This gives the last cue of that type, or null when none of that type is playing.
			return SoundManager.playing.Where(h => h.type == type).Select(h => h.cueName).LastOrDefault();
		}

		[Fact]
		public void VoiceIsPlayedStoppedAndItsLengthSetsTheAutoWait()
		{
			SoundManager.playing.Clear();
			// The 3.2 s play time of v_001 is what the auto wait below is built on.
			WriteResource("master/MasterSound.json", "[{\"soundKey\":\"v_001\",\"playTime\":3.2}]");
			Processor processor = Play(
				Row("SoundPlayerVoiceNew", "name", "voice"),
				Row("SoundPlayerVoicePlay", "name", "voice", "soundKey", "v_001"),
				Row("PopMessageNew", "name", "pop"),
				Row("PopMessageAdd", "name", "pop", "message", "Hello"),
				Row("PopMessageShow", "name", "pop"),
				Row("SoundPlayerVoiceStop", "name", "voice"),
				Row("SoundPlayerVoiceRemove", "name", "voice"),
				Row("SoundPlayerVoiceStop", "name", "voice"),
				Row("SoundPlayerSENew", "name", "se"),
				Row("SoundPlayerMENew", "name", "me"),
				Row("SoundPlayerSERemove", "name", "se"),
				Row("SoundPlayerMERemove", "name", "me"),
				Row("SoundPlayerBGMStop", "time", "0.5", "sync", "True"));
			Assert.Equal("v_001", Playing(SoundType.VOICE));
			// the voice's 3.2 s plus 0.5 s wins over the text's wait
			Assert.Equal(3.7f, processor.localWaitTime, 3);
			Assert.True(processor.isSetAutoWaitTime);
			// The BGM is started by hand, so the BGMStop row has something to stop.
			SoundManager.Play(SoundType.BGM, "bgm_001", true);
			processor.Tap();
			Host.Run(2);
			Assert.Null(Playing(SoundType.VOICE));
			Assert.Null(Playing(SoundType.BGM));
			// After removal, the second stop on the same name runs without failing.
			Assert.Null(Get<SoundPlayerVoiceObject>(processor, "voice"));
			Assert.False(processor.isEnd);
			// 45 frames make 1.5 s in the message tests, so 30 frames are one second. The synced
			// 0.5 s stop needs 15 frames.
			Host.Run(15);
			Assert.True(processor.isEnd);
			// Only the pop message is left, because it is never removed.
			Assert.Single(processor.GetInstances<ScenarioObject>());
		}

		[Fact]
		public void RemovedVoicePlayerStopsItsVoice()
		{
			SoundManager.playing.Clear();
			Play(
				Row("SoundPlayerVoiceNew", "name", "voice"),
				Row("SoundPlayerVoicePlay", "name", "voice", "soundKey", "v_001"),
				Row("SoundPlayerVoiceRemove", "name", "voice"));
			// Removing the player stops its voice without a stop row.
			Assert.Null(Playing(SoundType.VOICE));
		}

		[Fact]
		public void IfRunsTheFirstBranchWhoseExpHolds()
		{
			string[] script =
			{
				"{\"command\":\"If\",\"exp\":{\"value\":\"openMasterQuestId.00000001\"}}",
				Row("MonologMessageNew", "name", "if"),
				"{\"command\":\"If\",\"exp\":{\"value\":\"openMasterQuestId.00000002 == true\"}}",
				Row("MonologMessageNew", "name", "inner"),
				Row("EndIf"),
				"{\"command\":\"ElseIf\",\"exp\":{\"value\":\"!openMasterQuestId.00000001 && openMasterQuestId.00000002 != false\"}}",
				Row("MonologMessageNew", "name", "elseif"),
				Row("Else"),
				Row("MonologMessageNew", "name", "else"),
				Row("EndIf"),
				Row("MonologMessageNew", "name", "after"),
			};
			string[] Run(string first, string second)
			{
				Host.Reset();
				WriteScript("adv/test", script);
				Processor processor = Device.CreateInstance("adv", "test");
				// The processor shares the storage's dictionary. The values set below are what the
				// If expressions read.
				Assert.Same(QuestListDataStorage.Instance.talksessionProcesserData, processor.processerData);
				processor.processerData.Clear();
				processor.processerData["openMasterQuestId.00000001"] = first;
				processor.processerData["openMasterQuestId.00000002"] = second;
				// The load is enumerated to its end at once, so the script is ready before it
				// starts.
				var load = processor.LoadAsset();
				while (load.MoveNext())
				{
				}
				processor.StartScenario();
				Host.Step();
				Assert.True(processor.isEnd);
				return processor.GetInstances<ScenarioObject>().Select(o => o.gameObject.name).OrderBy(n => n).ToArray();
			}
			// The inner If is reached only when its outer branch is taken.
			Assert.Equal(new[] { "after", "if", "inner" }, Run("true", "true"));
			Assert.Equal(new[] { "after", "if" }, Run("true", "false"));
			// The ElseIf runs only when the first If failed and its own expression holds.
			Assert.Equal(new[] { "after", "elseif" }, Run("false", "true"));
			Assert.Equal(new[] { "after", "else" }, Run("false", "false"));
		}

		[Fact]
		public void PictureFadesAndMovesWithSyncWaitingForIt()
		{
			Processor processor = Play(
				Row("AnimatorNew", "name", "chara"),
				Row("AnimatorAlpha", "name", "chara", "alpha", "0.25", "time", "0.5", "sync", "True"),
				Row("AnimatorTrans", "name", "chara", "x", "100", "y", "-20", "time", "0.5"),
				Row("AnimatorAlpha", "name", "chara", "alpha", "1", "time", "0.5", "sync", "True"),
				Row("AnimatorRemove", "name", "chara"));
			var chara = Get<AnimatorObject>(processor, "chara");
			Host.Run(8);
			// 8 frames are about 0.27 s of the synced 0.5 s fade, so the alpha is still between
			// 0.25 and 1.
			Assert.True(chara.alpha < 1f && chara.alpha > 0.25f);
			// The move waits for the synced fade, so x has not changed yet.
			Assert.Equal(0f, chara.transform.localPosition.x);
			Host.RunUntil(() => processor.isEnd, 30);
			Assert.Equal(new Vector3(100f, -20f, 0f), chara.transform.localPosition);
			Assert.Equal(1f, chara.alpha);
			Host.Step();
			// Unity's overloaded == reports a destroyed object as null. Assert.Null would not see
			// this.
			Assert.True(chara == null);
		}

		[Fact]
		public void FacesAreLayeredAndOrderedAndScreensAreMadeAndRemoved()
		{
			Processor processor = Play(
				Row("BalloonfaceNew", "name", "face"),
				Row("BalloonfaceLayer", "name", "face", "layer", "2"),
				Row("BalloonfaceOrder", "name", "face", "order", "5"),
				Row("AdvUiNew", "name", "advui"),
				Row("BattleUiNew", "name", "battleui"),
				Row("TutorialBattleNew", "name", "tutorial"),
				Row("ReverseColliderNew", "name", "collider"),
				Row("PopMessageNew", "name", "pop"),
				Row("PopMessageShow", "name", "pop"),
				Row("BalloonfaceRemove", "name", "face"),
				Row("AdvUiRemove", "name", "advui"),
				Row("BattleUiRemove", "name", "battleui"),
				Row("TutorialBattleRemove", "name", "tutorial"),
				Row("ReverseColliderRemove", "name", "collider"),
				Row("PopMessageRemove", "name", "pop"));
			var face = Get<BalloonFaceObject>(processor, "face");
			Assert.Equal(2, face.sortingLayer);
			Assert.Equal(5, face.orderInLayer);
			// Six objects: face, adventure UI, battle UI, tutorial, collider and pop message.
			Assert.Equal(6, processor.GetInstances<ScenarioObject>().Count);
			// a tap on the adventure UI turns auto mode on: the script goes on by itself
			GameObject.Find("advui").SendMessage("OnClick");
			Assert.Equal(MelsaViaPlayMode.Auto, processor.playMode);
			Host.RunUntil(() => processor.isEnd, 100);
			Assert.Empty(processor.GetInstances<ScenarioObject>());
		}
	}
}
