namespace Magic
{
    /// <summary>
    /// The state of a world as the quest list works it out: 1 shown, 0 hidden.
    /// </summary>
    public class ResultDataWorldState
    {
        public int masterWorldId;
        public int state;
    } //class ResultDataWorldState
} //namespace Magic
