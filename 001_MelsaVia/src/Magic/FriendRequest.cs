/*
 * Two friend requests that take the list type as an int and cast it to eFriendUserListType; the
 * second also names one friend by id.
 */
using Aries.Http;

namespace Magic
{
	public class FriendUserListRequest : ReqBase, TelvonexReqBase
	{
		public eFriendUserListType listType;

		public FriendUserListRequest(int type)
		{
			// The cast does not check the int against the defined enum members, so any value is
			// stored as is.
			listType = (eFriendUserListType)type;
		}
	}

	public class FriendUserRequest : ReqBase, TelvonexReqBase
	{
		public eFriendUserListType listType;
		public ulong fid;

		public FriendUserRequest(int type, ulong friendUserId)
		{
			listType = (eFriendUserListType)type;
			fid = friendUserId;
		}
	}
}
