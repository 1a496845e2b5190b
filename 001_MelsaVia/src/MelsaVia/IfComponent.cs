using System.Collections.Generic;

namespace MelsaVia
{
	/// <summary>
	/// If: goes on with the first branch whose exp holds (If, then each ElseIf), else after Else, else
	/// after the EndIf. An exp is a key of the processor's data (true when its value is "true"), or
	/// "key == value", "key != value", "!exp", joined by "&amp;&amp;" and "||".
	/// </summary>
	public class IfComponent : AbstractComponent
	{
		private string exp;

		public IfComponent(Processor processor, Config config, IfParameter parameter) : base(processor, config)
		{
			exp = parameter.exp;
		}

		public override void Start()
		{
			Dictionary<string, string> data = processor.processerData;
			if (Evaluate(exp, data))
			{
				MoveNext();
				return;
			}
			List<AbstractParameter> parameters = processor.parameters;
			int depth = 0;
			for (int i = processor.currentIndex + 1; i < parameters.Count; i++)
			{
				AbstractParameter p = parameters[i];
				if (p is IfParameter)
				{
					depth++;
					continue;
				}
				bool end = p is EndIfParameter && depth-- == 0;
				var elseIf = p as ElseIfParameter;
				if (end || (depth == 0 && (p is ElseParameter || (elseIf != null && Evaluate(elseIf.exp, data)))))
				{
					processor.Jump(this, i + 1);
					return;
				}
			}
			processor.Jump(this, parameters.Count);
		}

		/// <summary>The index after the EndIf that closes the branch holding the index.</summary>
		public static int FindEndIf(List<AbstractParameter> parameters, int index)
		{
			int depth = 0;
			for (int i = index + 1; i < parameters.Count; i++)
			{
				if (parameters[i] is IfParameter)
				{
					depth++;
				}
				else if (parameters[i] is EndIfParameter && depth-- == 0)
				{
					return i + 1;
				}
			}
			return parameters.Count;
		}

		public static bool Evaluate(string exp, Dictionary<string, string> data)
		{
			foreach (string any in exp.Split("||"))
			{
				bool all = true;
				foreach (string term in any.Split("&&"))
				{
					all &= Term(term.Trim(), data);
				}
				if (all)
				{
					return true;
				}
			}
			return false;
		}

		private static bool Term(string term, Dictionary<string, string> data)
		{
			if (term.StartsWith("!") && !term.StartsWith("!="))
			{
				return !Term(term.Substring(1).Trim(), data);
			}
			string[] sides = term.Split(new[] { "==", "!=" }, 2, System.StringSplitOptions.None);
			string value;
			data.TryGetValue(sides[0].Trim(), out value);
			if (sides.Length == 1)
			{
				return value == "true";
			}
			return (value == sides[1].Trim()) == term.Contains("==");
		}
	}
}
