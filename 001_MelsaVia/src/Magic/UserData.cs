namespace Magic
{
    /// <summary>
    /// Another player as the battle screens show them, with the follow relation either way.
    /// </summary>
    public class UserData
    {
        public DataUser dataUser;
        public DataUserGame dataUserGame;
        public DataFollow dataFollow;
        public DataFollower dataFollower;
        public PartyData partyData;
    } //class UserData
} //namespace Magic
