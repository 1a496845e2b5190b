using System;
using Aries.Common;

namespace Magic
{
    /// <summary>
    /// A step of a dress's note; stepStatus 2 is done.
    /// </summary>
    [Serializable]
    [MsgpackTypemap]
    public class DataDressNoteStep : IStructure
    {
        public ulong userId;
        public ulong dataDressId;
        public int masterDressId;
        public int masterDressNoteStepId;
        public int stepStatus;
    } //class DataDressNoteStep
} //namespace Magic
