/*
 * Holds a master table of present-set rows, each carrying a present-set ID, a present ID, a master
 * item ID with its count, a message string and an asset ID for the item image. Like the other
 * master tables, the outer class writes its rows as one Param array under "param" and rebuilds a
 * list from that array, while each row writes and reads its six values by name. The keys in each
 * GetObjectData and in the matching deserializing constructor have to stay identical for stored
 * data to load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// マスター
/// </summary>
[Serializable]
public class MasterItemPresentSet
{
    /// <summary>
    /// 定義
    /// </summary>
    [Serializable]
    public class Param
    {
        //============================================================
        //    プロパティ
        //============================================================
        /// <summary>
        /// ID
        /// </summary>
        public int masterItemPresentSetId
        {
            get;
            private set;
        }

        /// <summary>
        /// ID
        /// </summary>
        public int masterItemPresentId
        {
            get;
            private set;
        }

        /// <summary>
        /// アイテムID
        /// </summary>
        public int masterItemId
        {
            get;
            private set;
        }

        /// <summary>
        /// アイテム数
        /// </summary>
        public int num
        {
            get;
            private set;
        }

        /// <summary>
        /// プレゼントに送るメッセージ
        /// </summary>
        public string description
        {
            get;
            // Of the six values this is the only reference type, so a row made with the
            // parameterless constructor has description null.
            private set;
        }

        /// <summary>
        /// アイテムの画像ID
        /// </summary>
        public int assetId
        {
            get;
            private set;
        }

        //============================================================
        //    Constructor
        //============================================================
        public Param()
        {
        }

        public Param(SerializationInfo info, StreamingContext context)
        {
            masterItemPresentSetId = (int)info.GetValue("masterItemPresentSetId", typeof(int));
            masterItemPresentId = (int)info.GetValue("masterItemPresentId", typeof(int));
            masterItemId = (int)info.GetValue("masterItemId", typeof(int));
            num = (int)info.GetValue("num", typeof(int));
            // Casting to string lets a stored null pass through, whereas the int casts around it
            // fail on a missing or null value.
            description = (string)info.GetValue("description", typeof(string));
            assetId = (int)info.GetValue("assetId", typeof(int));
        }

        //============================================================
        //    IMaster<MasterItemPresentSet.Param>
        //============================================================
        /// <summary>
        /// 内部データのシリアライズ情報を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("masterItemPresentSetId", masterItemPresentSetId);
            info.AddValue("masterItemPresentId", masterItemPresentId);
            info.AddValue("masterItemId", masterItemId);
            info.AddValue("num", num);
            // A null description is written as-is and comes back as null through the constructor
            // above.
            info.AddValue("description", description);
            info.AddValue("assetId", assetId);
        }
    };
    //============================================================
    //    プロパティ
    //============================================================
    /// <summary>
    /// パラメータ
    /// </summary>
    public List<Param> param
    {
        get;
        private set;
    }

    //============================================================
    //    Constructor
    //============================================================
    public MasterItemPresentSet()
    {
        // Starts empty instead of null so rows can be added or enumerated at once.
        param = new List<Param>();
    }

    public MasterItemPresentSet(SerializationInfo info, StreamingContext context)
    {
        // Builds a new list from the stored array, so the list and the deserialized array are
        // separate containers holding the same Param objects.
        param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
    }

    //============================================================
    //    IMaster<MasterItemPresentSet.Param>
    //============================================================
    /// <summary>
    /// 内部データのシリアライズ情報を取得
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // Rows are copied into an array at call time, so edits to param after this call are not in
        // the stored data.
        info.AddValue("param", param.ToArray());
    }
};
