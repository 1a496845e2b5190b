using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A combination ability a player has.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataCombinationAbility : IStructure
    {
    } //class DataCombinationAbility
} //namespace Magic
