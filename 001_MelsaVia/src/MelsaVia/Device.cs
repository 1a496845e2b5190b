using System.Collections.Generic;
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// Makes and removes processors, and holds the settings they share.
	/// </summary>
	public static class Device
	{
		public static Config config = new MagicConfig();

		private static readonly List<Processor> instances = new List<Processor>();

		static Device()
		{
			Host.onReset += () => instances.Clear();
			// Auto waits and running scripts keep the frame loop going.
			Host.pendingChecks.Add(() => instances.Exists(p => p.isBusy));
		}

		public static Processor CreateInstance(string filepath, string filename)
		{
			return Add(new Processor(config, filepath, filename));
		}

		public static Processor CreateInstance(TextAsset textAsset)
		{
			return Add(new Processor(config, textAsset));
		}

		/// <summary>
		/// If and ElseIf test the values the game stores for scenarios (the open quests).
		/// </summary>
		private static Processor Add(Processor processor)
		{
			processor.processerData = QuestListDataStorage.Instance.talksessionProcesserData;
			instances.Add(processor);
			return processor;
		}

		public static void RemoveInstance(Processor processor)
		{
			instances.Remove(processor);
			processor.Remove();
		}
	}
}
