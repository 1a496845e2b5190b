/*
 * Holds retype rows linking a dress id and group number to an item id and item count, all
 * integers. The table stores rows in a List and converts them to and from SerializationInfo
 * through the "param" key. Each Param reads and writes its five fields by name.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterDressRetype
{

    public MasterDressRetype()
    {
        param = new List<Param>();
    }
    public MasterDressRetype(SerializationInfo info, StreamingContext context)
    {
        param = new List<Param>((Param[])info.GetValue("param",typeof(Param[])));
    }

    public List<Param> param { get; private set; }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // ToArray copies the rows at the moment of the call, so later changes to param are not
        // reflected in what info holds.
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
            // SerializationInfo finds entries by name, so the order of these GetValue calls need
            // not match the order of the AddValue calls below.
            masterDressRetypeId = (int)info.GetValue("masterDressRetypeId",typeof(int));
            masterDressId = (int)info.GetValue("masterDressId",typeof(int));
            groupNo = (int)info.GetValue("groupNo",typeof(int));
            masterItemId = (int)info.GetValue("masterItemId",typeof(int));
            itemNum = (int)info.GetValue("itemNum",typeof(int));
        }

        public int masterDressRetypeId { get; private set; } 
        public int masterDressId { get; private set; } 
        public int groupNo { get; private set; } 
        public int masterItemId { get; private set; } 
        public int itemNum { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterDressRetypeId",masterDressRetypeId);
            info.AddValue("masterDressId",masterDressId);
            info.AddValue("groupNo",groupNo);
            info.AddValue("masterItemId",masterItemId);
            info.AddValue("itemNum",itemNum);
        }
    }
}
