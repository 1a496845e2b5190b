using System.Collections.Generic;
using Magic;
using Tests.Server;
using Xunit;

namespace Tests.Quest
{
	public class FriendTaskTests : ServerTest
	{
		[Fact]
		public void Friend_detail_fetched_twice_keeps_one_game_row_for_the_friend()
		{
			StartServer("""{"friends":[{"listType":0,"userId":6,"masterCharacterId":4}]}""");
			Run(new FriendUserTask(new FriendUserRequest(0, 6), null));
			Run(new FriendUserTask(new FriendUserRequest(0, 6), null));
			// Two fetches of user 6 still leave one DataUserGameFollow row.
			Assert.Equal(6UL, Assert.Single(Store.GetModel<DataUserGameFollow[]>()).userId);
			Assert.False(Store.GetModel<DataFriendUserUpdate>().isDataUpdate);
		}

		[Fact]
		public void Helper_refresh_of_a_recommended_helper_with_no_followed_list_updates_the_dress()
		{
			StartServer("""{"dataQuestHelperListRecommend":[{"userId":5,"dataDressId":70,"masterDressId":3,"dressLevel":3}]}""");
			bool prepared = false;
			QuestPrepareDataStorage.Instance.Connection(9, () => prepared = true);
			Wait(() => prepared);
			Store.SetModel<DataUserFollow[]>(null); // as a reply without the followed list
			// Edits the server's helper row so the refresh below has new dress values, which are
			// stored as long values.
			var helper = (Dictionary<string, object>)((List<object>)server.player["dataQuestHelperListRecommend"])[0];
			helper["masterDressId"] = 4L;
			helper["dressLevel"] = 4L;
			DataDressRecommend[] seen = null;
			// 9, 5 and 70 match the quest prepared above and the helper's userId and dataDressId.
			// The callback reads the dress model once the task is done.
			Run(new QuestHelperTask(new QuestHelperRequest(9, 5, 70), () => seen = Store.GetModel<DataDressRecommend[]>()));
			Assert.Equal((4, 4), (seen[0].masterDressId, seen[0].dressLevel));
		}
	}
}
