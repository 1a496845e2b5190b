/*
 * Holds one master table as a list of rows, each linking an item group ID to a master item ID and
 * count along with a Live2D ID and a dress ID. Serialization works in two layers: the table's
 * GetObjectData stores the whole list as a single Param array under "param", and each row's
 * GetObjectData stores its six ints under keys named like the properties. The two constructors
 * taking SerializationInfo reverse this, and they must read exactly the keys the writers add.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
/// マスター
/// </summary>
[Serializable]
public class MasterItemGroup : IMaster<MasterItemGroup.Param>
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
        public int masterItemGroupId
        {
            get;
            // Private setters leave the deserializing constructor as the only writer in this
            // class, so a row built with the parameterless constructor keeps 0 in every field.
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
        /// Live2DID
        /// </summary>
        public int masterLive2dId
        {
            get;
            private set;
        }

        /// <summary>
        /// ドレスID
        /// </summary>
        public int masterDressId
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

        //============================================================
        //    Constructor
        //============================================================
        public Param()
        {
        }

        public Param(SerializationInfo info, StreamingContext context)
        {
            // Each key must match the string used in GetObjectData. A missing key makes GetValue
            // throw SerializationException, and the (int) cast unboxes the stored value.
            masterItemGroupId = (int)info.GetValue("masterItemGroupId", typeof(int));
            itemGroupId = (int)info.GetValue("itemGroupId", typeof(int));
            masterLive2dId = (int)info.GetValue("masterLive2dId", typeof(int));
            masterDressId = (int)info.GetValue("masterDressId", typeof(int));
            masterItemId = (int)info.GetValue("masterItemId", typeof(int));
            num = (int)info.GetValue("num", typeof(int));
        }

        //============================================================
        //    IMaster<MasterItemGroup.Param>
        //============================================================
        /// <summary>
        /// 内部データのシリアライズ情報を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These key strings are the stored format, so renaming a property needs no change
            // here, but changing a key string here must be mirrored in the constructor above.
            info.AddValue("masterItemGroupId", masterItemGroupId);
            info.AddValue("itemGroupId", itemGroupId);
            info.AddValue("masterLive2dId", masterLive2dId);
            info.AddValue("masterDressId", masterDressId);
            info.AddValue("masterItemId", masterItemId);
            info.AddValue("num", num);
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
    public MasterItemGroup()
    {
        param = new List<Param>();
    }

    public MasterItemGroup(SerializationInfo info, StreamingContext context)
    {
        // The array is copied into a fresh list; if the stored value is null, the List constructor
        // throws ArgumentNullException.
        param = new List<Param>((Param[])info.GetValue("param", typeof(Param[])));
    }

    //============================================================
    //    IMaster<MasterItemGroup.Param>
    //============================================================
    /// <summary>
    /// 内部データのシリアライズ情報を取得
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // ToArray copies the rows at this moment, and the element type Param[] must match the cast
        // in the deserializing constructor.
        info.AddValue("param", param.ToArray());
    }
};
