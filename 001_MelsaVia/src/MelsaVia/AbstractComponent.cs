using System;
using System.Collections.Generic;

namespace MelsaVia
{
	/// <summary>
	/// Runs one command: Start acts on the processor's objects, MoveNext lets the script go on.
	/// </summary>
	public abstract class AbstractComponent
	{
		protected Processor processor;

		public AbstractComponent(Processor processor, Config config)
		{
			this.processor = processor;
		}

		public virtual void Start()
		{
		}

		protected void MoveNext()
		{
			processor.MoveNext(this);
		}

		/// <summary>
		/// Runs the action on each object; the script goes on at once, or with sync once every object
		/// has called back.
		/// </summary>
		protected void Play<T>(List<T> objects, bool sync, Action<T, Action> action)
		{
			int count = objects.Count;
			Action done = () =>
			{
				if (--count == 0)
				{
					MoveNext();
				}
			};
			foreach (T obj in objects)
			{
				action(obj, sync ? done : null);
			}
			if (!sync || objects.Count == 0)
			{
				MoveNext();
			}
		}

		/// <summary>The named object as a list of one, or an empty list when there is none.</summary>
		protected List<T> Named<T>(string name) where T : class
		{
			T obj = processor.GetInstance<T>(name);
			return obj != null ? new List<T> { obj } : new List<T>();
		}
	}
}
