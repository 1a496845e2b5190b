/*
 * Serializable data record pairing a master item id with a count, num.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataBattleBoostItem : IStructure
    {
        public int masterItemId;
        public int num;
    } //class DataBattleBoostItem
} //namespace Magic
