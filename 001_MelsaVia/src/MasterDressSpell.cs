/*
 * Holds spell rows. Each Param gives a spell id, an asset id, an MP amount and a type as integers,
 * and a name, text, voice and two list-like columns as strings. The table round-trips its rows
 * through SerializationInfo under "param", and each Param reads and writes its nine fields under
 * keys spelled like the properties.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressSpell
{

    public MasterDressSpell()
    {
        param = new List<Param>();
    }
    public MasterDressSpell(SerializationInfo info, StreamingContext context)
    {
        param = new List<Param>((Param[])info.GetValue("param",typeof(Param[])));
    }

    public List<Param> param { get; private set; }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("param", param.ToArray());
    }


    [Serializable]
    public class Param
    {

        public Param()
        {
        }
        public Param(SerializationInfo info, StreamingContext context)
        {
            masterDressSpellId = (int)info.GetValue("masterDressSpellId",typeof(int));
            dressSpellAssetId = (int)info.GetValue("dressSpellAssetId",typeof(int));
            dressSpellName = (string)info.GetValue("dressSpellName",typeof(string));
            // delMp is a plain int with no range check, so zero or negative values pass through
            // unchanged.
            delMp = (int)info.GetValue("delMp",typeof(int));
            dressSpellText = (string)info.GetValue("dressSpellText",typeof(string));
            // attackIdList and attackerConditionAndList stay the raw strings read here. This class
            // splits and checks neither of them, so any format they follow is up to whoever reads
            // them.
            attackIdList = (string)info.GetValue("attackIdList",typeof(string));
            attackerConditionAndList = (string)info.GetValue("attackerConditionAndList",typeof(string));
            dressSpellType = (int)info.GetValue("dressSpellType",typeof(int));
            // Reading a key that GetObjectData did not write, for example after renaming
            // dressSpellVoice on one side only, throws here and no row is built.
            dressSpellVoice = (string)info.GetValue("dressSpellVoice",typeof(string));
        }

        public int masterDressSpellId { get; private set; } 
        public int dressSpellAssetId { get; private set; } 
        public string dressSpellName { get; private set; } 
        public int delMp { get; private set; } 
        public string dressSpellText { get; private set; } 
        public string attackIdList { get; private set; } 
        public string attackerConditionAndList { get; private set; } 
        public int dressSpellType { get; private set; } 
        public string dressSpellVoice { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterDressSpellId",masterDressSpellId);
            info.AddValue("dressSpellAssetId",dressSpellAssetId);
            info.AddValue("dressSpellName",dressSpellName);
            info.AddValue("delMp",delMp);
            info.AddValue("dressSpellText",dressSpellText);
            info.AddValue("attackIdList",attackIdList);
            info.AddValue("attackerConditionAndList",attackerConditionAndList);
            info.AddValue("dressSpellType",dressSpellType);
            info.AddValue("dressSpellVoice",dressSpellVoice);
        }
    }
}
