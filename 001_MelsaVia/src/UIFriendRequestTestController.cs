/*
 * Test harness that fills the dialog from friendData set in the inspector on Start and logs which
 * button was chosen.
 */
using UnityEngine;

public class UIFriendRequestTestController : UITestControllerBase
{
    [SerializeField]
    private UIFriendRequest view;
    [SerializeField]
    private UIFriendRequest.FriendData friendData;

	private void Start ()
	{
	    view.Initialize(friendData, OnTapBtnNo, OnTapBtnYes);
	    view.Show();
	}
	
    private void OnTapBtnNo()
    {
        Debug.Log("いいえが押されました");
    }

    private void OnTapBtnYes()
    {
        Debug.Log("はいが押されました");
    }
}
