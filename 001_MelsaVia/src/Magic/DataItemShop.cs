/*
 * Serializable record tying a master item shop id to an item group id and a limit count.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataItemShop : IStructure
    {
        public int masterItemShopId;
        public int itemGroupId;
        public int limitCount;
    } //class DataItemShop
} //namespace Magic
