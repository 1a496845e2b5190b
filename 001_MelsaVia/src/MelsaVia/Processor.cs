using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVia
{
	/// <summary>
	/// Plays one script: runs its commands in order, keeps the objects they make by name, and after a
	/// text is shown waits for a tap (manual) or for localWaitTime (auto) before it goes on.
	/// </summary>
	public class Processor
	{
		private readonly Config config;
		private readonly string path;
		private readonly TextAsset textAsset;
		private readonly Dictionary<string, ScenarioObject> instances = new Dictionary<string, ScenarioObject>();
		private AbstractComponent current;
		private bool isNext;
		private bool isWaitInput;
		private float waitTime;

		/// <summary>The script's commands, in order</summary>
		public List<AbstractParameter> parameters { get; private set; }

		/// <summary>Index of the command running now</summary>
		public int currentIndex { get; private set; }

		/// <summary>Object under which the scenario objects live; tapping it goes on after a text</summary>
		public GameObject root { get; private set; }

		public MelsaViaPlayMode playMode { get; set; }

		/// <summary>Values the If commands test, by key; Device hands in the quest list's</summary>
		public Dictionary<string, string> processerData { get; set; }

		public bool isLoadFinished { get; private set; }

		public bool isEnd { get; private set; }

		/// <summary>Seconds auto mode waits after the text now shown</summary>
		public float localWaitTime { get; set; }

		/// <summary>True once a voice has set localWaitTime, so the text does not set it again</summary>
		public bool isSetAutoWaitTime { get; set; }

		/// <summary>True while the script runs and does not wait for a tap</summary>
		public bool isBusy
		{
			get { return root != null && !isEnd && playMode != MelsaViaPlayMode.Pause && !(isWaitInput && playMode == MelsaViaPlayMode.Manual); }
		}

		public Processor(Config config, string filepath, string filename)
		{
			this.config = config;
			path = filepath + "/" + filename;
		}

		public Processor(Config config, TextAsset textAsset)
		{
			this.config = config;
			this.textAsset = textAsset;
		}

		/// <summary>
		/// Reads the script and turns its rows into commands.
		/// </summary>
		public IEnumerator LoadAsset()
		{
			TextAsset text = textAsset != null ? textAsset : (TextAsset)Resources.Load(path, typeof(TextAsset));
			if (text == null)
			{
				Debug.LogError("Scenario not found: " + path);
				parameters = new List<AbstractParameter>();
			}
			else
			{
				parameters = ADVParser.ExcelScenarioParser.Parse(text.text, 0, new List<string>());
			}
			isLoadFinished = true;
			yield break;
		}

		public void StartScenario()
		{
			root = new GameObject("MelsaVia");
			root.AddComponent<ProcessorBehaviour>().processor = this;
			currentIndex = -1;
			isNext = true;
		}

		public T GetInstance<T>(string name) where T : class
		{
			ScenarioObject obj;
			if (name != null && instances.TryGetValue(name, out obj))
			{
				return obj as T;
			}
			return null;
		}

		/// <summary>Every object of the type, in no set order</summary>
		public List<T> GetInstances<T>() where T : class
		{
			var list = new List<T>();
			foreach (ScenarioObject obj in instances.Values)
			{
				if (obj is T)
				{
					list.Add(obj as T);
				}
			}
			return list;
		}

		/// <summary>
		/// Makes the object a New command asks for, keeps it under the command's name, and goes on.
		/// </summary>
		public void Instantiate<TObject, TComponent>(TComponent component) where TObject : ScenarioObject where TComponent : AbstractComponent, IInstantiateComponent
		{
			var go = new GameObject(component.name);
			go.transform.SetParent(root.transform, false);
			TObject obj = go.AddComponent<TObject>();
			Destroy(component.name);
			instances[component.name] = obj;
			obj.Initialize(this, component);
			MoveNext(component);
		}

		public void Destroy(string name)
		{
			ScenarioObject obj;
			if (name != null && instances.TryGetValue(name, out obj))
			{
				instances.Remove(name);
				Object.Destroy(obj.gameObject);
			}
		}

		/// <summary>Called by the running component when the script may go on; calls from an earlier component are dropped.</summary>
		public void MoveNext(AbstractComponent component)
		{
			if (component == current)
			{
				isNext = true;
			}
		}

		/// <summary>Goes on with the command at the index instead of the next one.</summary>
		public void Jump(AbstractComponent component, int index)
		{
			if (component == current)
			{
				currentIndex = index - 1;
				isNext = true;
			}
		}

		/// <summary>A text is shown: once the command goes on, wait for the reader.</summary>
		public void WaitInput()
		{
			isWaitInput = true;
			waitTime = 0f;
		}

		/// <summary>The reader taps: the wait after a text ends.</summary>
		public void Tap()
		{
			if (isWaitInput)
			{
				isWaitInput = false;
				localWaitTime = 0f;
				isSetAutoWaitTime = false;
			}
		}

		/// <summary>Once a frame: counts the auto wait, then runs commands until one waits.</summary>
		public void Update()
		{
			if (isEnd || playMode == MelsaViaPlayMode.Pause)
			{
				return;
			}
			if (isWaitInput && isNext)
			{
				if (playMode == MelsaViaPlayMode.Manual)
				{
					return;
				}
				waitTime += Time.deltaTime;
				if (playMode == MelsaViaPlayMode.Auto && waitTime < localWaitTime - 1e-4f)
				{
					return;
				}
				Tap();
			}
			while (isNext && !isWaitInput)
			{
				isNext = false;
				currentIndex++;
				if (currentIndex >= parameters.Count)
				{
					isEnd = true;
					current = null;
					return;
				}
				current = parameters[currentIndex].GetComponent(this, config);
				current.Start();
			}
		}

		/// <summary>Removes the objects and the root.</summary>
		public void Remove()
		{
			instances.Clear();
			if (root != null)
			{
				Object.Destroy(root);
			}
			isEnd = true;
		}
	}
}
