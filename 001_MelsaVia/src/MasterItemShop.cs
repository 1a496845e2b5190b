/*
 * Holds the shop master table: each row gives an item group and count, a currency item ID and
 * price, a purchase limit, an asset ID, a sort key, a sale value, three display strings, a shop
 * group ID and a schedule ID. The itemGroupId and itemShopGroupId fields share their names with
 * fields in the item group and shop list tables. Serialization keeps the same two-layer shape as
 * those tables: the list goes out as one Param array under "param", and every row writes its
 * fourteen values under property-named keys that its deserializing constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// マスター
/// </summary>
[Serializable]
public class MasterItemShop : IMaster<MasterItemShop.Param>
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
        public int masterItemShopId
        {
            get;
            private set;
        }

        /// <summary>
        /// アイテムグループID
        /// </summary>
        public int itemGroupId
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
        /// 通貨ID
        /// </summary>
        public int currencyItemId
        {
            get;
            private set;
        }

        /// <summary>
        /// 価格
        /// </summary>
        public int price
        {
            get;
            private set;
        }

        /// <summary>
        /// 購入制限数 0で無制限
        /// </summary>
        public int limit
        {
            get;
            private set;
        }
        
        /// <summary>
        /// アセットID
        /// </summary>
        public int assetId
        {
            get;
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
        /// セール
        /// </summary>
        public int sale
        {
            get;
            private set;
        }
        
        /// <summary>
        /// The three text properties are the only strings in a row, so they default to null and can
        /// round-trip as null, while every int field defaults to 0.
        /// </summary>
        public string itemtext{get;private set;}
        public string pricetext{get;private set;}
        public string infotext{get;private set;}

        
        /// <summary>
        /// ストアグループID
        /// </summary>
        public int itemShopGroupId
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
            masterItemShopId = (int)info.GetValue("masterItemShopId", typeof(int));
            itemGroupId = (int)info.GetValue("itemGroupId", typeof(int));
            num = (int)info.GetValue("num", typeof(int));
            currencyItemId = (int)info.GetValue("currencyItemId", typeof(int));
            price = (int)info.GetValue("price", typeof(int));
            limit = (int)info.GetValue("limit", typeof(int));
            assetId = (int)info.GetValue("assetId", typeof(int));
            sort = (int)info.GetValue("sort", typeof(int));
            sale = (int)info.GetValue("sale", typeof(int));
            // Lookup is by key, not position, so the read order here need not follow the write
            // order; only the key strings have to match.
            itemtext = (string)info.GetValue("itemtext", typeof(string));
            pricetext = (string)info.GetValue("pricetext", typeof(string));
            infotext = (string)info.GetValue("infotext", typeof(string));
            itemShopGroupId = (int)info.GetValue("itemShopGroupId", typeof(int));
            // Any key missing from the stored data makes GetValue throw, so adding a field here
            // means stored rows without that key fail to load.
            masterScheduleId = (int)info.GetValue("masterScheduleId", typeof(int));

        }

        //============================================================
        //    IMaster<MasterItemShop.Param>
        //============================================================
        /// <summary>
        /// 内部データのシリアライズ情報を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each AddValue key may appear only once; SerializationInfo throws
            // SerializationException when the same name is added twice, so a copied line with an
            // unchanged key breaks serialization.
            info.AddValue("masterItemShopId", masterItemShopId);
            info.AddValue("itemGroupId", itemGroupId);
            info.AddValue("num", num);
            info.AddValue("currencyItemId", currencyItemId);
            info.AddValue("price", price);
            info.AddValue("limit", limit);
            info.AddValue("assetId", assetId);
            info.AddValue("sort", sort);
            info.AddValue("sale", sale);
            info.AddValue("itemtext", itemtext);
            info.AddValue("pricetext", pricetext);
            info.AddValue("infotext", infotext);
            info.AddValue("itemShopGroupId", itemShopGroupId);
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
    public MasterItemShop()
    {
        // An empty list, not null, so param can be enumerated or appended to straight after
        // construction.
        param = new List<Param>();
    }

    public MasterItemShop(SerializationInfo info, StreamingContext context)
    {
        // A null stored array makes the List constructor throw ArgumentNullException; otherwise
        // the rows keep the array's order.
        param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
    }

    //============================================================
    //    IMaster<MasterItemShop.Param>
    //============================================================
    /// <summary>
    /// 内部データのシリアライズ情報を取得
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // ToArray snapshots the rows, and the Param[] type here must match the cast in the
        // deserializing constructor.
        info.AddValue("param", param.ToArray());
    }
};
