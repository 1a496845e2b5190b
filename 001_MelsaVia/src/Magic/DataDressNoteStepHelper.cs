using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// Same shape as DataDressNoteStep, kept as its own type for steps belonging to a helper's
    /// costume.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataDressNoteStepHelper : DataDressNoteStep
    {
    } //class DataDressNoteStepHelper
} //namespace Magic
