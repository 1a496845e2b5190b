/*
 * Holds drop rows of five integers: a drop id, a weight, a type, a value and a count. The table
 * keeps them in list order and converts them to and from SerializationInfo as a Param array under
 * "param".
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDrop
{

    public MasterDrop()
    {
        param = new List<Param>();
    }
    public MasterDrop(SerializationInfo info, StreamingContext context)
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
            // Several rows may share one dropId; nothing here enforces uniqueness, and the list
            // keeps them in the order they were read.
            dropId = (int)info.GetValue("dropId",typeof(int));
            weight = (int)info.GetValue("weight",typeof(int));
            type = (int)info.GetValue("type",typeof(int));
            value = (int)info.GetValue("value",typeof(int));
            num = (int)info.GetValue("num",typeof(int));
        }

        public int dropId { get; private set; } 
        public int weight { get; private set; } 
        public int type { get; private set; } 
        public int value { get; private set; } 
        /// <summary>
        /// num has no lower bound, so a count of 0 or below is stored as given.
        /// </summary>
        public int num { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("dropId",dropId);
            info.AddValue("weight",weight);
            info.AddValue("type",type);
            info.AddValue("value",value);
            info.AddValue("num",num);
        }
    }
}
