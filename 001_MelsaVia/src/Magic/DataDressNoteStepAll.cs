using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Adds no fields; names the full set of costume upgrade steps separately from helper-owned
    /// steps.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataDressNoteStepAll : DataDressNoteStep
    {
    } //class DataDressNoteStepAll
} //namespace Magic
