namespace Magic
{
    /// <summary>
    /// Which of the player's friend lists a request is about.
    /// </summary>
    public enum eFriendUserListType
    {
        FOLLOW,
        FOLLOWER,
        RECOMMEND,
    }
}
