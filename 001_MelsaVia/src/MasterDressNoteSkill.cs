/*
 * Holds skill rows: integer ids, a condition type and value, a skill type and four value columns,
 * plus two strings for name and description. The table keeps rows in an ordered list. Its
 * SerializationInfo constructor restores that list from a Param array, and GetObjectData writes a
 * copy of the list back as an array under the same "param" key. Each Param reads and writes its
 * eleven fields under keys spelled exactly like its properties.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressNoteSkill
{

    public MasterDressNoteSkill()
    {
        // A table built this way starts with zero rows, so GetObjectData on it stores an empty
        // array rather than null.
        param = new List<Param>();
    }
    public MasterDressNoteSkill(SerializationInfo info, StreamingContext context)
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

        /// <summary>
        /// Leaves both strings null and every integer 0. The setters are private, so in this class
        /// only the SerializationInfo constructor fills a row's values.
        /// </summary>
        public Param()
        {
        }
        public Param(SerializationInfo info, StreamingContext context)
        {
            masterDressNoteSkillId = (int)info.GetValue("masterDressNoteSkillId",typeof(int));
            assetId = (int)info.GetValue("assetId",typeof(int));
            skillName = (string)info.GetValue("skillName",typeof(string));
            skillConditionalType = (int)info.GetValue("skillConditionalType",typeof(int));
            skillConditionalValue1 = (int)info.GetValue("skillConditionalValue1",typeof(int));
            skillType = (int)info.GetValue("skillType",typeof(int));
            value1 = (int)info.GetValue("value1",typeof(int));
            value2 = (int)info.GetValue("value2",typeof(int));
            value3 = (int)info.GetValue("value3",typeof(int));
            value4 = (int)info.GetValue("value4",typeof(int));
            // A stored null string is read back as null, and GetObjectData writes it out again as
            // null, so a missing description survives a round trip unchanged.
            description = (string)info.GetValue("description",typeof(string));
        }

        public int masterDressNoteSkillId { get; private set; } 
        public int assetId { get; private set; } 
        public string skillName { get; private set; } 
        public int skillConditionalType { get; private set; } 
        public int skillConditionalValue1 { get; private set; } 
        public int skillType { get; private set; } 
        public int value1 { get; private set; } 
        public int value2 { get; private set; } 
        public int value3 { get; private set; } 
        public int value4 { get; private set; } 
        public string description { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterDressNoteSkillId",masterDressNoteSkillId);
            info.AddValue("assetId",assetId);
            info.AddValue("skillName",skillName);
            info.AddValue("skillConditionalType",skillConditionalType);
            info.AddValue("skillConditionalValue1",skillConditionalValue1);
            info.AddValue("skillType",skillType);
            info.AddValue("value1",value1);
            info.AddValue("value2",value2);
            info.AddValue("value3",value3);
            info.AddValue("value4",value4);
            info.AddValue("description",description);
        }
    }
}
