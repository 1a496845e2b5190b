/*
 * Builds one scenario command from a JSON object. The entry under the configured command key
 * becomes the name, and every other entry becomes a string parameter. GetJsonValue resolves each
 * parameter from one of three forms: a literal value with an optional numbered suffix, an index
 * into the caller's argument list, or a combination string that mixes literal text with argument
 * references. Newlines in the result are replaced by the configured delimiter, and empty results
 * are dropped. GetValue later converts the stored string to the requested type on every call.
 */
using System.Collections.Generic;
using ADVParser;
using LitJson;

namespace MelsaVia
{
    public class ExcelScenarioTag : IScenarioTag
    {
        private string name = string.Empty;
        private Dictionary<string, string> dicParam = new Dictionary<string, string>();

        /// <summary>
        /// Largest suffix offset seen so far. It records the suffix alone, not instanceCounter plus
        /// suffix, and because it starts at 0 a negative suffix never raises it.
        /// </summary>
        private int _highestInstaceNumber;

        public int highestInstaceNumber { get { return _highestInstaceNumber; } }

        private static ExcelConfig config { get { return ExcelConfig.instance; } }

        public string Name { get { return name; } }

        /// <summary>
        /// A non-command key whose resolved value is null or empty is left out of dicParam, so
        /// GetValue with a default returns that default for it.
        /// </summary>
        public ExcelScenarioTag(JsonData data, int instanceCounter, List<string> argumentList)
        {
            foreach (string key in data.Keys)
            {
                if (key == config.commandKey)
                {
                    name = data[key].ToString();
                }
                else
                {
                    string jsonValue = GetJsonValue(data[key], instanceCounter, argumentList);

                    if (!string.IsNullOrEmpty(jsonValue))
                    {
                        dicParam[key] = jsonValue;
                    }
                }
            }
        }

        private string GetJsonValue(JsonData data, int instanceCounter, List<string> argumentList)
        {
            string jdata = string.Empty;
            if (data.Keys.Contains("value"))
            {
                jdata = GetStringFromValue(data, data["value"].ToString(), instanceCounter);
            }
            else if (data.Keys.Contains("argument"))
            {
                jdata = GetStringFromArgument(data, (int)data["argument"], argumentList);
            }
            else if (data.Keys.Contains("combination"))
            {
                jdata = GetStringFromCombination(data, instanceCounter, argumentList);
            }
            else
            {
                // An entry in none of the three forms keeps jdata empty, and the constructor then
                // drops it.
                Debug.LogWarning("Invalid data");
            }

            // Null comes from an argument lookup whose default is JSON null, and returning here
            // avoids calling Replace on it.
            if (jdata == null)
                return null;

            return jdata.Replace("\n", config.magicConfig.newLineDelimiter);
        }

        private string GetStringFromValue(JsonData data, string str, int instanceCounter)
        {
            string ret = str;

            if (data.Keys.Contains("suffix"))
            {
                int suffix = (int)data["suffix"];
                // With instanceCounter 3 and suffix 2, the value "Chara" becomes "Chara_5".
                ret += "_" + (instanceCounter + suffix).ToString();

                if (highestInstaceNumber < suffix)
                {
                    _highestInstaceNumber = suffix;
                }
            }

            return ret;
        }

        private string GetStringFromArgument(JsonData data, int argumentIndex, List<string> argumentList)
        {
            string retVal = string.Empty;

            // An index at or past the end of the list leaves retVal empty, so only the default
            // below can supply a value.
            if (argumentList.Count > argumentIndex)
            {
				// argumentからキャラID取得するためのファイルを参照
                if (data.Keys.Contains("config"))
                {
					// Object名を指定し、argumentからkeyを取得しキャラID取得
                    string jsonPath = data["config"].ToString();
                    string key = argumentList[argumentIndex];
                    string returnKey = data["return"].ToString();

                    // The config JSON is loaded from Resources under configJsonRoot and parsed
                    // again on every call.
                    UnityEngine.TextAsset text = (UnityEngine.TextAsset)UnityEngine.Resources.Load(config.configJsonRoot + "/" + jsonPath);
                    if (text != null && !string.IsNullOrEmpty(text.text))
                    {
                        JsonData json = JsonMapper.ToObject(text.text);

                        // The argument string is used as a top-level key. When that key or its
                        // return key is missing, the same return key under "Default" is tried.
                        if (json.Keys.Contains(key) && json[key].Keys.Contains(returnKey))
                        {
                            retVal = json[key][returnKey].ToString();
                        }
                        else if (json["Default"].Keys.Contains(returnKey))
                        {
                            retVal = json["Default"][returnKey].ToString();
                        }
                        else
                            Debug.LogWarning("Can't find return key [" + returnKey + "] in [" + jsonPath + "]");
                    }
                    else
                        Debug.LogWarning("Can't find " + data["config"].ToString() + " Config");
                }
                else
                    retVal = argumentList[argumentIndex];
            }

            // A default applies to any empty result, including an out-of-range index or a failed
            // config lookup. A JSON null default yields null, and the constructor then drops the
            // parameter.
            if (string.IsNullOrEmpty(retVal) && data.Keys.Contains("default"))
            {
                if (data["default"] == null)
                {
                    retVal = null;
                }
                else
                {
                    retVal = data["default"].ToString();
                }
            }

            return retVal;
        }

        private string GetStringFromCombination(JsonData data, int instanceCounter, List<string> argumentList)
        {
            string str = data["combination"].ToString();
            string ret = string.Empty;

            // Each reference goes through GetStringFromArgument with this same data object, so its
            // config and default keys apply to every reference. For example, with D standing for
            // the definer character, "aD1b" and the arguments ["x","y"] give "ayb": the digits
            // after D are read, argument 1 is put in, and i skips past the digits.
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i].Equals(config.combinationArgumentDefinder))
                {
                    int argumentIndex = GetIndexFromString(str, i + 1);
                    ret += GetStringFromArgument(data, argumentIndex, argumentList);
                    i += argumentIndex.ToString().Length;
                }
                else
                {
                    ret += str[i];
                }
            }

            // The suffix rule is applied to the whole combined text, not to each piece.
            return GetStringFromValue(data, ret, instanceCounter);
        }

        private int GetIndexFromString(string str, int startIndex)
        {
            string tmp = string.Empty;

            for (int i = startIndex; i < str.Length; i++)
            {
                if (char.IsNumber(str[i]))
                {
                    tmp += str[i];
                }
                else
                {
                    break;
                }
            }

            // If no digit follows the definer, tmp stays empty and int.Parse throws a
            // FormatException.
            return int.Parse(tmp);
        }

        public object GetValue(string key, System.Type type)
        {
            // Unlike the overload below, a key missing from dicParam throws a
            // KeyNotFoundException.
            return Parse(dicParam[key], type);
        }

        public object GetValue(string key, object defaultValue, System.Type type)
        {
            string str = null;

            if (dicParam.TryGetValue(key, out str))
            {
                return Parse(str, type);
            }

            return defaultValue;
        }

        private object Parse(string value, System.Type type)
        {
            // The type's TypeDescriptor converter does the conversion, so "12" with typeof(int)
            // gives the int 12. A string the converter cannot handle throws an exception.
            return System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromString(value);
        }

        public string GetDebugString()
        {
            return string.Empty;
        }
    }
}
