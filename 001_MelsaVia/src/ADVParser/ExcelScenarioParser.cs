using System;
using System.Collections.Generic;
using LitJson;
using MelsaVia;

namespace ADVParser
{
	/// <summary>
	/// Reads a script exported from the spreadsheet: a JSON array of rows, each read by
	/// ExcelScenarioTag. A row's command name X is run by the class MelsaVia.XParameter.
	/// </summary>
	public static class ExcelScenarioParser
	{
		public static List<AbstractParameter> Parse(string text, int instanceCounter, List<string> argumentList)
		{
			var parameters = new List<AbstractParameter>();
			JsonData rows = JsonMapper.ToObject(text);
			for (int i = 0; i < rows.Count; i++)
			{
				var tag = new ExcelScenarioTag(rows[i], instanceCounter, argumentList);
				Type type = typeof(AbstractParameter).Assembly.GetType("MelsaVia." + tag.Name + "Parameter");
				if (type == null || type.IsAbstract || !typeof(AbstractParameter).IsAssignableFrom(type))
				{
					Debug.LogWarning("Unknown command [" + tag.Name + "] in row " + i);
					continue;
				}
				parameters.Add((AbstractParameter)Activator.CreateInstance(type, tag, i));
			}
			return parameters;
		}
	}
}
