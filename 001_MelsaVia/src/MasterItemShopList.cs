/*
 * Holds the shop list master table, where each row gives a list ID, a shop group ID, a display
 * name, a sort key, a banner asset ID and a schedule ID. The outer list is serialized as a single
 * Param array under "param" and rebuilt into a new list. Each row writes its six values under
 * property-named keys, and its deserializing constructor reads them back with the same names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// マスター
/// </summary>
[Serializable]
public class MasterItemShopList : IMaster<MasterItemShopList.Param>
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
        public int masterItemShopListId
        {
            get;
            private set;
        }

        /// <summary>
        /// ストアグループID
        /// </summary>
        public int itemShopGroupId
        {
            get;
            private set;
        }

        /// <summary>
        /// ストア名
        /// </summary>
        public string itemShopListName
        {
            get;
            // The name is the only string in a row and is null on a row made by the parameterless
            // constructor.
            private set;
        }


        /// <summary>
        /// ソート順
        /// </summary>
        public int sort
        {
            get;
            private set;
        }

        /// <summary>
        /// バナー画像
        /// </summary>
        public int bannerAssetId
        {
            get;
            private set;
        }

        /// <summary>
        /// スケジュール
        /// </summary>
        public int masterScheduleId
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
            masterItemShopListId = (int)info.GetValue("masterItemShopListId", typeof(int));
            itemShopGroupId = (int)info.GetValue("itemShopGroupId", typeof(int));
            // A stored null name passes through the string cast, while the int reads on either
            // side throw if their value is null or absent.
            itemShopListName = (string)info.GetValue("itemShopListName", typeof(string));
            sort = (int)info.GetValue("sort", typeof(int));
            bannerAssetId = (int)info.GetValue("bannerAssetId", typeof(int));
            masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));
        }

        //============================================================
        //    IMaster<MasterItemShopList.Param>
        //============================================================
        /// <summary>
        /// 内部データのシリアライズ情報を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys here and in the constructor above form one contract; renaming a key on only one
            // side makes loading throw for that field.
            info.AddValue("masterItemShopListId", masterItemShopListId);
            info.AddValue("itemShopGroupId", itemShopGroupId);
            info.AddValue("itemShopListName", itemShopListName);
            info.AddValue("sort", sort);
            info.AddValue("bannerAssetId", bannerAssetId);
            info.AddValue("masterScheduleId", masterScheduleId);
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
    public MasterItemShopList()
    {
        // Starts empty so param is not null after the parameterless constructor.
        param = new List<Param>();
    }

    public MasterItemShopList(SerializationInfo info, StreamingContext context)
    {
        // A null stored array makes the List constructor throw ArgumentNullException; otherwise
        // the rows keep the array's order.
        param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
    }

    //============================================================
    //    IMaster<MasterItemShopList.Param>
    //============================================================
    /// <summary>
    /// 内部データのシリアライズ情報を取得
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // The array taken here is what the constructor above casts back to Param[], so both sides
        // must use that element type.
        info.AddValue("param", param.ToArray());
    }
};
