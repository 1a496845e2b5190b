/*
 * Friend responses: a list of friend users, or one friend with event, ranking score and raid count
 * data.
 */
namespace Magic
{
	public class FriendUserListResponse : MagicResBase
	{
		public DataFriendUser[] dataFriendUserList;
	}

	public class FriendUserResponse : MagicResBase
	{
		public DataFriendUser dataFriendUser;
		public DataUserEventFriend dataUserEvent;
		public DataEventRankingScoreFriend[] dataEventRankingScoreList;
		public DataRaidCountFriend dataRaidCount;
	}
}
