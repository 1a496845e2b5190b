/*
 * Holds a table as a list of Param rows of five integers each, and converts the table to and from
 * a SerializationInfo by name. The table constructor and GetObjectData exchange the whole list
 * under the single key "param" as a Param array, and each Param does the same for its own fields,
 * so both sides must use identical key strings.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressNoteOpen
{

    public MasterDressNoteOpen()
    {
        param = new List<Param>();
    }
    public MasterDressNoteOpen(SerializationInfo info, StreamingContext context)
    {
        // A missing "param" entry makes GetValue throw, and a null array makes the List
        // constructor throw, so a table read this way never ends up with a null list.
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
            masterDressNoteOpenId = (int)info.GetValue("masterDressNoteOpenId",typeof(int));
            dressNoteOpenType = (int)info.GetValue("dressNoteOpenType",typeof(int));
            openCategory = (int)info.GetValue("openCategory",typeof(int));
            masterItemId = (int)info.GetValue("masterItemId",typeof(int));
            value1 = (int)info.GetValue("value1",typeof(int));
        }

        public int masterDressNoteOpenId { get; private set; } 
        public int dressNoteOpenType { get; private set; } 
        public int openCategory { get; private set; } 
        public int masterItemId { get; private set; } 
        public int value1 { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterDressNoteOpenId",masterDressNoteOpenId);
            info.AddValue("dressNoteOpenType",dressNoteOpenType);
            info.AddValue("openCategory",openCategory);
            info.AddValue("masterItemId",masterItemId);
            info.AddValue("value1",value1);
        }
    }
}
