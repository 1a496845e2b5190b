/*
 * Serializable subclass of DataCombinationAbility that adds no members of its own.
 */
using System;
using Aries.Common;

namespace Magic
{
    [Serializable]
    [MsgpackTypemap]
    public class DataCombinationAbilityAll : DataCombinationAbility
    {
    } //class DataCombinationAbilityAll
} //namespace Magic
