/*
 * Holds step rows. Each row pairs a step id with a note id, a step number and start value, four
 * openStepNo columns, an evolve flag, an open type and a skill id, all integers. The table
 * round-trips its row list through SerializationInfo under "param", and each Param reads and
 * writes its eleven fields under keys matching the property names. masterDressNoteSkillId and
 * dressNoteOpenType share their names with fields of MasterDressNoteSkill.Param and
 * MasterDressNoteOpen.Param.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressNoteStep
{

    public MasterDressNoteStep()
    {
        param = new List<Param>();
    }
    public MasterDressNoteStep(SerializationInfo info, StreamingContext context)
    {
        // The array from info is copied into a new List, so adding or removing rows afterwards
        // does not change the array held by info.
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
            masterDressNoteStepId = (int)info.GetValue("masterDressNoteStepId",typeof(int));
            masterDressNoteId = (int)info.GetValue("masterDressNoteId",typeof(int));
            stepNo = (int)info.GetValue("stepNo",typeof(int));
            stepStart = (int)info.GetValue("stepStart",typeof(int));
            // The openStepNo values are four fixed columns, so a row holds at most four. A fifth
            // needs a new property plus matching lines here and in GetObjectData.
            openStepNo1 = (int)info.GetValue("openStepNo1",typeof(int));
            openStepNo2 = (int)info.GetValue("openStepNo2",typeof(int));
            openStepNo3 = (int)info.GetValue("openStepNo3",typeof(int));
            openStepNo4 = (int)info.GetValue("openStepNo4",typeof(int));
            // openDressEvolveFlag is an int, not a bool, so any stored value, not just 0 or 1, is
            // kept exactly as read.
            openDressEvolveFlag = (int)info.GetValue("openDressEvolveFlag",typeof(int));
            dressNoteOpenType = (int)info.GetValue("dressNoteOpenType",typeof(int));
            masterDressNoteSkillId = (int)info.GetValue("masterDressNoteSkillId",typeof(int));
        }

        public int masterDressNoteStepId { get; private set; } 
        public int masterDressNoteId { get; private set; } 
        public int stepNo { get; private set; } 
        public int stepStart { get; private set; } 
        public int openStepNo1 { get; private set; } 
        public int openStepNo2 { get; private set; } 
        public int openStepNo3 { get; private set; } 
        public int openStepNo4 { get; private set; } 
        public int openDressEvolveFlag { get; private set; } 
        public int dressNoteOpenType { get; private set; } 
        public int masterDressNoteSkillId { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterDressNoteStepId",masterDressNoteStepId);
            info.AddValue("masterDressNoteId",masterDressNoteId);
            info.AddValue("stepNo",stepNo);
            info.AddValue("stepStart",stepStart);
            info.AddValue("openStepNo1",openStepNo1);
            info.AddValue("openStepNo2",openStepNo2);
            info.AddValue("openStepNo3",openStepNo3);
            info.AddValue("openStepNo4",openStepNo4);
            info.AddValue("openDressEvolveFlag",openDressEvolveFlag);
            info.AddValue("dressNoteOpenType",dressNoteOpenType);
            info.AddValue("masterDressNoteSkillId",masterDressNoteSkillId);
        }
    }
}
