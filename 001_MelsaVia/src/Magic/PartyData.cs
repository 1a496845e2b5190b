namespace Magic
{
    /// <summary>
    /// A player's party as the battle screens show it: the dress of its leader.
    /// </summary>
    public class PartyData
    {
        public DressData dressData;
    } //class PartyData
} //namespace Magic
