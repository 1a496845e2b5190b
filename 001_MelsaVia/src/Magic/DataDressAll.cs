using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Adds no fields; exists so the complete costume list maps to its own type in the MessagePack
    /// typemap.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataDressAll : DataDress
    {
    } //class DataDressAll
} //namespace Magic
