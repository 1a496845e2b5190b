/*
 * Holds event dress rows tying a battle, quest and dress to a valueType and five addValue columns.
 * Rows live in a list that round-trips through SerializationInfo under "param".
 * HasValueTypeFromMasterBattleId tests whether any row matches a battle id and value type,
 * HasRaidPointFromMasterBattleId applies that test with the ValueType enum, and GetAddValue turns
 * an index into one of the five addValue columns.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterEventEspecialDress : IMaster<MasterEventEspecialDress.Param> 
{

    public MasterEventEspecialDress()
    {
        param = new List<Param>();
    }
    public MasterEventEspecialDress(SerializationInfo info, StreamingContext context)
    {
        param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
    }

    public List<Param> param { get; private set; }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("param", param.ToArray());
    }

    public bool HasValueTypeFromMasterBattleId(int masterBattleId, int valueType)
    {
        // List.Find returns the first row matching both ids, or null, so the result is true when
        // at least one row matches and false on an empty list. With rows (battle 10, type 1) and
        // (battle 10, type 2), the pair (10, 1) gives true and (10, 0) gives false.
        return param.Find(x => x.masterBattleId == masterBattleId && x.valueType == valueType) != null;
    }

    public bool HasRaidPointFromMasterBattleId(int masterBattleId)
    {
        // Same test as HasValueTypeFromMasterBattleId, with valueType fixed at InregularBattle.
        return HasValueTypeFromMasterBattleId(masterBattleId, (int)ValueType.InregularBattle);
    }

    public static int GetAddValue(Param masterParam,int index)
    {
        // Indexes 0 to 4 select addValue0 to addValue4, so index 3 returns addValue3. Any other
        // index, negative or 5 and above, returns 0, which looks the same as a stored 0. A null
        // masterParam throws for indexes 0 to 4 but returns 0 for any other index, since the
        // default branch never touches it.
        switch(index)
        {
            case 0:
                return masterParam.addValue0;
            case 1:
                return masterParam.addValue1;
            case 2:
                return masterParam.addValue2;
            case 3:
                return masterParam.addValue3;
            case 4:
                return masterParam.addValue4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Param.valueType: what a row's points count for; 1 is the raid point, as
    /// HasRaidPointFromMasterBattleId reads it.
    /// </summary>
    public enum ValueType
    {
        /// <summary>
        /// Members take the implicit values 0, 1 and 2 in declaration order and are compared as
        /// ints with Param.valueType. Inserting a member before an existing one shifts its number
        /// and changes which stored rows it matches.
        /// </summary>
        None,
        InregularBattle,
        StampCampBattle,
    }

    [Serializable]
    public class Param
    {

        public Param()
        {
        }
        public Param(SerializationInfo info, StreamingContext context)
        {
            masterEventEspecialDressId = (int)info.GetValue("masterEventEspecialDressId", typeof(int));
            masterBattleId = (int)info.GetValue("masterBattleId", typeof(int));
            masterQuestId = (int)info.GetValue("masterQuestId", typeof(int));
            masterDressId = (int)info.GetValue("masterDressId", typeof(int));
            valueType = (int)info.GetValue("valueType", typeof(int));
            addValue0 = (int)info.GetValue("addValue0", typeof(int));
            addValue1 = (int)info.GetValue("addValue1", typeof(int));
            addValue2 = (int)info.GetValue("addValue2", typeof(int));
            addValue3 = (int)info.GetValue("addValue3", typeof(int));
            addValue4 = (int)info.GetValue("addValue4", typeof(int));
        }

        public int masterEventEspecialDressId { get; private set; }
        public int masterBattleId { get; private set; }
        public int masterQuestId { get; private set; }
        public int masterDressId { get; private set; }
        public int valueType { get; private set; }
        public int addValue0 { get; private set; }
        public int addValue1 { get; private set; }
        public int addValue2 { get; private set; }
        public int addValue3 { get; private set; }
        public int addValue4 { get; private set; }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterEventEspecialDressId", masterEventEspecialDressId);
            info.AddValue("masterBattleId", masterBattleId);
            info.AddValue("masterQuestId", masterQuestId);
            info.AddValue("masterDressId", masterDressId);
            info.AddValue("valueType", valueType);
            info.AddValue("addValue0", addValue0);
            info.AddValue("addValue1", addValue1);
            info.AddValue("addValue2", addValue2);
            info.AddValue("addValue3", addValue3);
            info.AddValue("addValue4", addValue4);
        }
    }
}
